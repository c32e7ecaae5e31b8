/*
 * Recursive chapter node: each chapter has a number, a navigation hash, a title and a SubChapters
 * list that the constructor starts empty.
 */
using System.Collections.Generic;

namespace Zenrizo.BRAVITOR.Clients.Core.Models.BookInfo
{
    public class Chapter
    {
        public Chapter()
        {
            SubChapters = new List<Chapter>();
        }

        public int ChapterNumber { get; set; }

        public string NavigationHash { get; set; }

        public IList<Chapter> SubChapters { get; set; }

        public string Title { get; set; }
    }
}
