/*
 * Mutable data holder for message, hint and added text, plus an id, start id, chapter number and
 * author type; every property has a public setter, so either constructor's values can be changed
 * later.
 */
using System;

namespace Galnevo.PCL.Infrastructure
{
    public class ExpandableListChildItem
    {
        /// <summary>
        /// Sets only the three text properties; the other four keep their type defaults, such as
        /// null for StartId and zero for both ints.
        /// </summary>
        public ExpandableListChildItem(string message, string hint, string added)
        {
            this.Message = message;
            this.Hint = hint;
            this.Added = added;
        }

        public ExpandableListChildItem(Guid id, string message, string hint, string added, string startId, int chapterNumber, int authorType)
        {
            this.Id = id;
            this.Message = message;
            this.Hint = hint;
            this.Added = added;
            this.StartId = startId;
            this.ChapterNumber = chapterNumber;
            this.AuthorType = authorType;
        }

        public string Added { get; set; }
        public int AuthorType { get; set; }
        public int ChapterNumber { get; set; }
        public string Hint { get; set; }
        public Guid Id { get; set; }
        public string Message { get; set; }
        public string StartId { get; set; }
    }
}
