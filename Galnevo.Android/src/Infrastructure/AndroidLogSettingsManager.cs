/*
 * Meets the log settings contract with empty methods, so enabling, disabling or initializing
 * remote logging changes nothing.
 */
using Zenrizo.BRAVITOR.Clients.Core.Infrastructure;

namespace Galnevo.Android.Infrastructure
{
    public class AndroidLogSettingsManager : ILogSettingsManager
    {
        public void DisableRemoteLogging()
        {
        }

        public void EnableRemoteLogging()
        {
        }

        public void InitializeConfiguration()
        {
        }
    }
}
