/*
 * Bookmark record anchored at one BravitorId within a chapter. Equality and hashing use only Id
 * and BookVersion, so changing the text or the deleted flag does not change a bookmark's identity.
 */
using System;

using Zenrizo.BRAVITOR.Common.Core.BookContent;

namespace Zenrizo.BRAVITOR.Clients.Core.Models.UserContent
{
    public class Bookmark : IEquatable<Bookmark>
    {
        public Guid BookId { get; set; }

        public short BookVersion { get; set; }

        public int ChapterNumber { get; set; }

        public DateTime Created { get; set; }

        public Guid Id { get; set; }

        public bool IsDeleted { get; set; }

        public BravitorId StartId { get; set; }

        public string Text { get; set; }

        public bool Equals(Bookmark other)
        {
            return Id == other.Id && BookVersion == other.BookVersion;
        }

        public override bool Equals(object obj)
        {
            var otherBookmark = obj as Bookmark;
            if (otherBookmark == null)
            {
                return false;
            }

            return Id == otherBookmark.Id && BookVersion == otherBookmark.BookVersion;
        }

        public override int GetHashCode()
        {
            // Builds the hash from the Guid text followed by the version digits, the same pair
            // that Equals compares.
            string idString = string.Concat(this.Id.ToString(), this.BookVersion);
            return idString.GetHashCode();
        }
    }
}
