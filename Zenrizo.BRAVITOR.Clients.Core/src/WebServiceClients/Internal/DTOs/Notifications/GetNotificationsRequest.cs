namespace Zenrizo.BRAVITOR.Clients.Core.WebServiceClients.Internal.DTOs.Notifications
{
    /// <summary>
    /// Notification request keyed by application id and a three-part version.
    /// </summary>
    internal class GetNotificationsRequest
    {
        /// <summary>
        /// The application id.
        /// </summary>
        public string ApplicationId { get; set; }

        /// <summary>
        /// The major version.
        /// </summary>
        public int MajorVersion { get; set; }

        /// <summary>
        /// The minor version.
        /// </summary>
        public int MinorVersion { get; set; }

        /// <summary>
        /// The build version.
        /// </summary>
        public int BuildVersion { get; set; }
    }
}
