/*
 * Named category with an id that holds a list of Bookstem entries; the list starts null.
 */
using System;
using System.Collections.Generic;

namespace Zenrizo.BRAVITOR.Clients.Core.Models.BookInfo
{
    public class Category
    {
        public IList<Bookstem> Bookstems { get; set; }

        public Guid CategoryId { get; set; }

        public string CategoryName { get; set; }
    }
}
