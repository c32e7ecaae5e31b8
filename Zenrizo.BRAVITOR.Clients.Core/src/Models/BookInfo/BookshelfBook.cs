/*
 * Plain data for one bookshelf entry: book id, short name, title, thumbnail URL and offline book
 * URL.
 */
using System;

namespace Zenrizo.BRAVITOR.Clients.Core.Models.BookInfo
{
    public class BookshelfBook
    {
        public Guid Id { get; set; }

        public string ShortName { get; set; }

        public string Title { get; set; }

        public string ThumbnailUrl { get; set; }

        public string OfflineBookUrl { get; set; }
    }
}
