/*
 * Collects annotation and bookmark changes as separate sequences: new annotations for each author
 * group, modified annotations, deleted annotations, new bookmarks and deleted bookmarks. Any of
 * these sequences may be null.
 */
using System.Collections.Generic;
using System.Linq;

namespace Zenrizo.BRAVITOR.Clients.Core.Models.UserContent
{
    public class UserContentDiff
    {
        /// <summary>
        /// True when at least one of the seven sequences is non-null and non-empty; if every
        /// sequence is null or empty the result is false. Any() reads each lazy sequence only up to
        /// its first item, and evaluation stops at the first non-empty sequence.
        /// </summary>
        public bool ContainsChanges
        {
            get
            {
                return
                    (NewReadingUserAnnotations != null && NewReadingUserAnnotations.Any()) ||
                    (NewTrainerUserAnnotations != null && NewTrainerUserAnnotations.Any()) ||
                    (NewClassmateAnnotations != null && NewClassmateAnnotations.Any()) ||
                    (ModifiedAnnotations != null && ModifiedAnnotations.Any()) ||
                    (DeletedAnnotations != null && DeletedAnnotations.Any()) ||
                    (NewBookmarks != null && NewBookmarks.Any()) ||
                    (DeletedBookmarks != null && DeletedBookmarks.Any());
            }
        }

        public IEnumerable<Annotation> DeletedAnnotations { get; set; }

        public IEnumerable<Bookmark> DeletedBookmarks { get; set; }

        public IEnumerable<Annotation> ModifiedAnnotations { get; set; }

        public IEnumerable<Bookmark> NewBookmarks { get; set; }

        public IEnumerable<Annotation> NewClassmateAnnotations { get; set; }

        public IEnumerable<Annotation> NewReadingUserAnnotations { get; set; }

        public IEnumerable<Annotation> NewTrainerUserAnnotations { get; set; }
    }
}
