using Zenrizo.BRAVITOR.Common.Core.BookContent;

namespace Zenrizo.BRAVITOR.Clients.Core.Models.BookInfo
{
    /// <summary>
    /// Where the reader is inside a book, by chapter, location and topmost element.
    /// </summary>
    public class ReadingPosition
    {
        public int ChapterNumber { get; set; }

        public int Location { get; set; }

        /// <summary>
        /// Null when no element is known for the position.
        /// </summary>
        public BravitorId? TopMostElementId { get; set; }

        // element id and reference to the topmost annotation in the current chapter
        public string TopmostAnotationId { get; set; }

    }
}
