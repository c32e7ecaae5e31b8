/*
 * Declares fetching ConfigurationData from the server, with an optional tenant id that defaults to
 * null.
 */
using System.Threading.Tasks;
using Zenrizo.BRAVITOR.Clients.Core.Models.Application.Internal;

namespace Zenrizo.BRAVITOR.Clients.Core.DomainServices
{
    internal interface IInternalConfigurationProvider
    {
        Task<ConfigurationData> GetConfigurationFromServerAsync(string tenantId = null);
    }
}
