namespace Zenrizo.BRAVITOR.Clients.Core.WebServiceClients.Internal.DTOs
{
    /// <summary>
    /// Discovery result. Exactly one of the two strings is expected to be set: the URL on success,
    /// the error message on failure.
    /// </summary>
    internal class DiscoveryResponse
    {
        /// <summary>
        /// The configuration service URL if the request was successful; otherwise <c>null</c>.
        /// </summary>
        public string ConfigurationServiceUrl { get; set; }

        /// <summary>
        /// The error message if the request was not successful; otherwise <c>null</c>.
        /// </summary>
        public string ErrorMessage { get; set; }
    }
}
