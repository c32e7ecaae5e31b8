/*
 * Annotation record that spans a start and an end BravitorId. Equality is identity-based: two
 * annotations are equal when their Id and BookVersion match, regardless of text, rights,
 * timestamps or deletion flag.
 */
using System;

using Zenrizo.BRAVITOR.Common.Core.BookContent;

namespace Zenrizo.BRAVITOR.Clients.Core.Models.UserContent
{
    public class Annotation : IEquatable<Annotation>
    {
        /// <summary>
        /// RightPrivate and RightPublic are the only values for Rights that are defined here.
        /// </summary>
        public const int RightPrivate = 0;

        public const int RightPublic = 1;

        public string AuthorFirstName { get; set; }

        public string AuthorLastName { get; set; }

        public short BookVersion { get; set; }

        public int ChapterNumber { get; set; }

        public DateTime Created { get; set; }

        public BravitorId EndId { get; set; }

        public Guid Id { get; set; }

        public bool IsDeleted { get; set; }

        public string MarkedText { get; set; }

        public DateTime Modified { get; set; }

        public int Rights { get; set; }

        public BravitorId StartId { get; set; }

        public string Text { get; set; }

        public bool Equals(Annotation other)
        {
            return Id == other.Id && BookVersion == other.BookVersion;
        }

        public override bool Equals(object obj)
        {
            var otherAnnotation = obj as Annotation;
            if (otherAnnotation == null)
            {
                return false;
            }

            return Id == otherAnnotation.Id && BookVersion == otherAnnotation.BookVersion;
        }

        public override int GetHashCode()
        {
            // Appends the version digits to the Guid text, so an Id with version 3 hashes
            // "<guid>3". Equal Id and version give equal strings, which keeps the hash consistent
            // with Equals.
            string idString = string.Concat(this.Id.ToString(), this.BookVersion);
            return idString.GetHashCode(); 
        }
    }
}
