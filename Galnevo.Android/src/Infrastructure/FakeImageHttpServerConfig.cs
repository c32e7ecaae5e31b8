/*
 * Supplies an image-server configuration whose BasePath is a fixed custom-scheme prefix and whose
 * Port cannot be read, because the getter throws NotSupportedException.
 */
using Zenrizo.BRAVITOR.Clients.Core.Infrastructure;

namespace Galnevo.Android.Infrastructure
{
    public class FakeImageHttpServerConfig : IImageHttpServerConfig
    {
        public int Port
        {
            get { throw new System.NotSupportedException(); }
        }

        public string BasePath
        {
            get { return "galnevo://"; }
        }
    }
}
