namespace Zenrizo.BRAVITOR.Clients.Core.WebServiceClients.Internal.DTOs.BookLicenses
{
    /// <summary>
    /// The environment identifier starts as an empty string, not null, so it is always serialised
    /// with a value.
    /// </summary>
    internal class GetBookLicensesRequest
    {
        public GetBookLicensesRequest()
        {
            EnvironmentIdentifier = string.Empty;
        }

        /// <summary>
        /// String to uniquely identify a device/environment.
        /// </summary>
        public string EnvironmentIdentifier { get; set; }
    }
}
