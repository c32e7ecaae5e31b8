using System;
using Zenrizo.BRAVITOR.Clients.Core.Models.UserContent;
using Zenrizo.BRAVITOR.Common.Core.BookContent;

namespace Zenrizo.BRAVITOR.Clients.Core.WebServiceClients.Internal.DTOs.Bookmarks
{
    /// <summary>
    /// Wire form of a bookmark. It has only a start position, unlike an annotation, which has a
    /// range.
    /// </summary>
    internal class BookmarkDTO
    {
        /// <summary>
        /// The id of the associated book
        /// </summary>
        public Guid BookId { get; set; }

        /// <summary>
        /// The chapter number of the bookmark
        /// </summary>
        public int ChapterNumber { get; set; }

        /// <summary>
        /// The date and time of the first saving of the bookmark
        /// </summary>
        public DateTime Created { get; set; }

        /// <summary>
        /// The element id that is bookmarked
        /// </summary>
        public string StartId { get; set; }

        /// <summary>
        /// Guid of the bookmark
        /// </summary>
        public Guid Id { get; set; }

        /// <summary>
        /// The text of the element that is bookmarked. Used to show the bookmarks in a list.
        /// </summary>
        public string Text { get; set; }

        /// <summary>
        /// Is the bookmark deleted.
        /// This flags is needed because on the server bookmarks that were set on different
        /// for different users on different devices must be combined into one list.
        /// In the first step there is no actual deletion.
        /// Instead the deleted flag is set to true and the data is excluded from sync but not deleted.
        /// </summary>
        public bool IsDeleted { get; set; }

        /// <summary>
        /// Server timestamp of the last save on the server.
        /// Is null for new bookmarks.
        /// </summary>
        public DateTime ServerTimeStamp { get; set; }

        /// <summary>
        /// The version of the book the bookmark was created in.
        /// </summary>
        public short BookVersion { get; set; }

        /// <summary>
        /// Parameterless constructor kept for deserialisation.
        /// </summary>
        public BookmarkDTO()
        {
            
        }

        /// <summary>
        /// The book id is taken from the caller, since the bookmark model does not supply it here.
        /// </summary>
        public BookmarkDTO(Bookmark bookmark, Guid currentBookId)
        {
            BookId = currentBookId;
            ChapterNumber = bookmark.ChapterNumber;
            Created = bookmark.Created;
            Id = bookmark.Id;
            IsDeleted = bookmark.IsDeleted;
            // StartId is sent in its ToString form and read back with BravitorId.Parse in
            // GetAsBookmark, so both sides must agree.
            StartId = bookmark.StartId.ToString();
            Text = bookmark.Text;
            // ServerTimeStamp is left at its default on outgoing DTOs.
            BookVersion = bookmark.BookVersion;
        }

        /// <summary>
        /// Converts to the client model. BookId and ServerTimeStamp are dropped, and StartId must
        /// be in a form BravitorId.Parse accepts.
        /// </summary>
        public Bookmark GetAsBookmark()
        {
            Bookmark bookmark = new Bookmark
            {
                ChapterNumber = this.ChapterNumber,
                Created = this.Created,
                Id = this.Id,
                IsDeleted = this.IsDeleted,
                StartId = BravitorId.Parse(this.StartId),
                Text = this.Text,
                BookVersion = this.BookVersion
            };

            return bookmark;

        }
    }
}
