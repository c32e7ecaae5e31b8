namespace Zenrizo.BRAVITOR.Clients.Core.WebServiceClients.Internal.DTOs.Notifications
{
    /// <summary>
    /// Notification request keyed by application id and a three-part version. The properties have
    /// no access modifier, so they are private.
    /// </summary>
    internal class GetNotificationsRequest
    {
        /// <summary>
        /// The application id.
        /// </summary>
        string ApplicationId { get; set; }

        /// <summary>
        /// The major version.
        /// </summary>
        int MajorVersion { get; set; }

        /// <summary>
        /// The minor version.
        /// </summary>
        int MinorVersion { get; set; }

        /// <summary>
        /// The build version.
        /// </summary>
        int BuildVersion { get; set; }
    }
}
