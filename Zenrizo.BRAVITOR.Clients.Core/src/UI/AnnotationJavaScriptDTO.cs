/*
 * Holds one highlight or note as plain settable properties, plus constants naming the two
 * annotation types and three author kinds, each author kind given as a number and a matching
 * class-name string.
 */
using Zenrizo.BRAVITOR.Common.Core.BookContent;
using System;

namespace Zenrizo.BRAVITOR.Clients.Core.UI
{
    public class AnnotationJavaScriptDTO
    {
        public const string AnnotationTypeHighlight = "highlight";
        public const string AnnotationTypeNote = "note";
        /// <summary>
        /// Author kinds pair up as 0 with "own", 1 with "teacher" and 2 with "class". Nothing here
        /// keeps AuthorType and AuthorTypeClassName in step, so whoever fills the object must set
        /// both.
        /// </summary>
        public const int AuthorTypeClassmates = 2;
        public const string AuthorTypeClassmatesClassname = "class";
        public const int AuthorTypeOwn = 0;
        public const string AuthorTypeOwnClassname = "own";
        public const int AuthorTypeTrainer = 1;
        public const string AuthorTypeTrainerClassname = "teacher";

        /// <summary>
        /// Note or highlight
        /// </summary>
        public string AnnotationType { get; set; }
        /// <summary>
        /// Expected to hold one of the author type numbers above, though any int is accepted.
        /// </summary>
        public int AuthorType { get; set; }
        public string AuthorTypeClassName { get; set; }
        public short BookVersion { get; set; }
        public int ChapterNumber { get; set; }
        public string ChapterTitle { get; set; }
        public DateTime Created { get; set; }
        public BravitorId EndId { get; set; }
        public string FirstName { get; set; }
        public Guid Id { get; set; }
        public string LastName { get; set; }
        public string LocalizedPositionText { get; set; }
        public string LocalizedRightsNote { get; set; }
        /// <summary>
        /// The selected text
        /// </summary>
        public string MarkedText { get; set; }
        public string MarkedTextTruncated { get; set; }
        public DateTime Modified { get; set; }
        public bool NoteIsCreatedByMe { get; set; }
        public int Rights { get; set; }
        public BravitorId StartId { get; set; }
        public string Text { get; set; }
    }
}
