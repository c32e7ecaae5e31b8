/*
 * Request that names one book by id. Two requests are equal exactly when their BookId values
 * match, and GetHashCode uses that same id.
 */
using System;

namespace Zenrizo.BRAVITOR.Clients.Core.WebServiceClients.Internal.DTOs.AdditionalContent
{
    internal class GetAddtionalContentRequest
    {
        /// <summary>
        /// The book id.
        /// </summary>
        public Guid BookId { get; set; }

        /// <summary>
        /// equals
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public override bool Equals(object obj)
        {
            // The as cast gives null for a null argument or any other type, so both cases return
            // false.
            GetAddtionalContentRequest actual = obj as GetAddtionalContentRequest;

            if (actual == null)
            {
                return false;
            }

            return BookId == actual.BookId;
        }

        public override int GetHashCode()
        {
            // Hashing only BookId gives equal requests equal hash codes, which set and dictionary
            // lookups rely on.
            return BookId.GetHashCode();
        }
    }
}
