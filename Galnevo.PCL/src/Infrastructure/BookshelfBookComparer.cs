/*
 * Compares bookshelf books by the string form of their Id; the hash sums that string's character
 * codes, skipping hyphens, so equal Ids hash alike.
 */
using System.Collections.Generic;
using Zenrizo.BRAVITOR.Clients.Core.Models.BookInfo;

namespace Galnevo.PCL.Infrastructure
{
    public class BookshelfBookComparer : IEqualityComparer<BookshelfBook>

    {
        #region IEqualityComparer<BookshelfBook> Members

        public bool Equals(BookshelfBook x, BookshelfBook y)
        {
            return x.Id.ToString() == y.Id.ToString();
        }

        public int GetHashCode(BookshelfBook obj)
        {
            int hash = 0;
            for (int i = 0; i < obj.Id.ToString().Length; i++)
            {
                // For example, "a-b" gives 97 + 98 = 195.
                if (obj.Id.ToString()[i] != '-') hash += obj.Id.ToString()[i];
            }

            return hash;
        }

        #endregion
    }
}    
