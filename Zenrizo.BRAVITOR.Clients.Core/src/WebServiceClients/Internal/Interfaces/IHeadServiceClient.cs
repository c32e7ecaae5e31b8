/*
 * Sends a HEAD request to a URL and returns an int? that may be null, so callers must handle a
 * missing value.
 */
using System.Diagnostics.CodeAnalysis;
using System.Threading.Tasks;

namespace Zenrizo.BRAVITOR.Clients.Core.WebServiceClients.Internal.Interfaces
{
    [SuppressMessage("Microsoft.Maintainabilit", "CA1515:ConsiderMakingPublicTypesInternal", Justification = "Used for uncoupling of type unncessary")]
    internal interface IHeadServiceClient
    {
        Task<int?> HeadAsync(string url);
    }
}
