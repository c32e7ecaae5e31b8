namespace Zenrizo.BRAVITOR.Clients.Core.WebServiceClients.Internal.DTOs.BookUserSettings
{
    /// <summary>
    /// Stored reading position. A null ChapterNumber means no chapter has been recorded.
    /// </summary>
    internal class GetBookUserSettingsResponse
    {
        /// <summary>
        /// Current chapter number
        /// </summary>
        public int? ChapterNumber { get; set; }

        /// <summary>
        /// Current element id
        /// </summary>
        public string CurrentElementId { get; set; }

        /// <summary>
        /// Gets or sets the CurrentVersion.
        /// </summary>
        /// <value>
        /// The CurrentVersion.
        /// </value>
        public short CurrentVersion { get; set; }

        /// <summary>
        /// I user is currently reading
        /// </summary>
        public bool CurrentlyReading { get; set; }
    }
}
