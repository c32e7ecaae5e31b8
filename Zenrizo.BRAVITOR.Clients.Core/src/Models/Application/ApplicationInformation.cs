/*
 * Plain holder for the client's name, its version string and an Assembly reference; it has no
 * behavior.
 */
using System.Reflection;

namespace Zenrizo.BRAVITOR.Clients.Core.Models.Application
{
    public class ApplicationInformation
    {
        public string ClientName { get; set; }

        public string ClientVersion { get; set; }

        public Assembly ExecutingAssembly { get; set; }
    }
}
