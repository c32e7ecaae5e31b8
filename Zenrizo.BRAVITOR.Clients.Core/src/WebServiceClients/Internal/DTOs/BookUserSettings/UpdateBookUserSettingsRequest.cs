using System;

namespace Zenrizo.BRAVITOR.Clients.Core.WebServiceClients.Internal.DTOs.BookUserSettings
{
    /// <summary>
    /// Updates the reading position. Unlike the response, ChapterNumber here is not nullable.
    /// </summary>
    internal class UpdateBookUserSettingsRequest
    {
        /// <summary>
        /// The Bookid.
        /// </summary>
        /// <value>
        /// The Id.
        /// </value>
        public Guid BookId { get; set; }

        /// <summary>
        /// The ChapterNumber.
        /// </summary>
        /// <value>
        /// The ChapterNumber.
        /// </value>
        public int ChapterNumber { get; set; }

        /// <summary>
        /// The CurrentElementId.
        /// </summary>
        /// <value>
        /// The CurrentElementId.
        /// </value>
        public string CurrentElementId { get; set; }

        /// <summary>
        /// The CurrentlyReading.
        /// </summary>
        /// <value>
        /// The CurrentlyReading.
        /// </value>
        public bool CurrentlyReading { get; set; }

        /// <summary>
        /// The CurrentVersion.
        /// </summary>
        /// <value>
        /// The CurrentVersion.
        /// </value>
        public short CurrentVersion { get; set; }
    }
}
