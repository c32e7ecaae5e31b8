using System.Diagnostics.CodeAnalysis;

namespace Zenrizo.BRAVITOR.Clients.Core.WebServiceClients.Internal.Interfaces
{
    /// <summary>
    /// Service client for calls that need a signed-in user; every request sends the stored token.
    /// </summary>
    [SuppressMessage("Microsoft.Maintainabilit", "CA1515:ConsiderMakingPublicTypesInternal", Justification = "Used for uncoupling of type unncessary")]
    internal interface ILoggedInServiceClient : IServiceClient
    {
    }
}
