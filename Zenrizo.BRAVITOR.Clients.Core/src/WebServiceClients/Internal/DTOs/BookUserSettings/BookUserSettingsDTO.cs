using System;

namespace Zenrizo.BRAVITOR.Clients.Core.WebServiceClients.Internal.DTOs.BookUserSettings
{
    /// <summary>
    /// Reading position of a user in one book. ChapterNumber is nullable, so "no chapter yet" can
    /// be told apart from chapter zero.
    /// </summary>
    internal class BookUserSettingsDTO
    {
        /// <summary>
        /// Gets or sets the BookId.
        /// </summary>
        /// <value>
        /// The BookId.
        /// </value>
        public Guid BookId { get; set; }

        /// <summary>
        /// Gets or sets the ChapterNumber.
        /// </summary>
        /// <value>
        /// The ChapterNumber.
        /// </value>
        public int? ChapterNumber { get; set; }

        /// <summary>
        /// Gets or sets the CurrentElementId.
        /// </summary>
        /// <value>
        /// The CurrentElementId.
        /// </value>
        public string CurrentElementId { get; set; }

        /// <summary>
        /// Gets or sets the CurrentlyReading.
        /// </summary>
        /// <value>
        /// The CurrentlyReading.
        /// </value>
        public bool CurrentlyReading { get; set; }

        /// <summary>
        /// Gets or sets the CurrentVersion.
        /// </summary>
        /// <value>
        /// The CurrentVersion.
        /// </value>
        public short CurrentVersion { get; set; }
    }
}
