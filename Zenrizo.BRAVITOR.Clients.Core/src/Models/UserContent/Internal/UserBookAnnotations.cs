/*
 * Indexes three annotation lists (the reader's own, the trainer's and the classmates') into
 * dictionaries keyed by "Id|BookVersion", the same identity that Annotation.Equals uses. A null
 * list becomes an empty dictionary. The properties return the stored dictionaries themselves, so
 * every caller shares them and sees any changes made to them.
 */
using System.Collections.Generic;
using System.Linq;

namespace Zenrizo.BRAVITOR.Clients.Core.Models.UserContent.Internal
{
    public class UserBookAnnotations
    {
        private const string IdPattern = "{0}|{1}";
        private readonly IDictionary<string, Annotation> classmatesAnnotations;
        private readonly IDictionary<string, Annotation> readingUserAnnotations;
        private readonly IDictionary<string, Annotation> trainerAnnotations;

        public UserBookAnnotations(IList<Annotation> readingUserAnnotations, IList<Annotation> trainerAnnotations, IList<Annotation> classmatesAnnotations)
        {
            IList<Annotation> safeReadingUserAnnotations = readingUserAnnotations ?? new List<Annotation>();
            // ToDictionary throws ArgumentException if two annotations in one list share Id and
            // BookVersion. A key is the Guid text, a bar and the version, for example ending in
            // "|2" for version 2.
            this.readingUserAnnotations = safeReadingUserAnnotations.ToDictionary(annotation => string.Format(IdPattern, annotation.Id, annotation.BookVersion), annotation => annotation);

            IList<Annotation> safeClassmatesAnnotations = classmatesAnnotations ?? new List<Annotation>();
            this.classmatesAnnotations = safeClassmatesAnnotations.ToDictionary(annotation => string.Format(IdPattern, annotation.Id, annotation.BookVersion), annotation => annotation);

            IList<Annotation> safeTrainerAnnotations = trainerAnnotations ?? new List<Annotation>();
            this.trainerAnnotations = safeTrainerAnnotations.ToDictionary(annotation => string.Format(IdPattern, annotation.Id, annotation.BookVersion), annotation => annotation);
        }

        /// <summary>
        /// No filtering by Rights happens here; the dictionary holds whatever classmate list was
        /// passed in.
        /// </summary>
        public IDictionary<string, Annotation> ClassmatesPublicAnnotations
        {
            get { return classmatesAnnotations; }
        }

        public IDictionary<string, Annotation> ReadingUserAnnotations
        {
            get { return readingUserAnnotations; }
        }

        public IDictionary<string, Annotation> TrainerPublicAnnotations
        {
            get { return trainerAnnotations; }
        }
    }
}
