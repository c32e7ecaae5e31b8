using System.Diagnostics.CodeAnalysis;

namespace Zenrizo.BRAVITOR.Clients.Core.WebServiceClients.Internal.Interfaces
{
    /// <summary>
    /// Service client for the login call; it stores the auth token the main server sends back.
    /// </summary>
    [SuppressMessage("Microsoft.Maintainabilit", "CA1515:ConsiderMakingPublicTypesInternal", Justification = "Used for uncoupling of type unncessary")]
    internal interface ILoggingInServiceClient : IServiceClient
    {
    }
}
