/*
 * Top of the bookshelf tree: a list of Category entries, which starts null.
 */
using System.Collections.Generic;

namespace Zenrizo.BRAVITOR.Clients.Core.Models.BookInfo
{
    public class UserBookshelfInformation
    {
        public IList<Category> Categories { get; set; }
    }
}
