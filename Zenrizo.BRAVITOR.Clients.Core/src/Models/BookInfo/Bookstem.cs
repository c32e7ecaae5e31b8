/*
 * Groups a list of BookshelfBook entries under one id, short name and title. Books has no default
 * and starts null.
 */
using System;
using System.Collections.Generic;

namespace Zenrizo.BRAVITOR.Clients.Core.Models.BookInfo
{
    public class Bookstem
    {
        public IList<BookshelfBook> Books { get; set; }

        public Guid Id { get; set; }

        public string ShortName { get; set; }

        public string Title { get; set; }
    }
}
