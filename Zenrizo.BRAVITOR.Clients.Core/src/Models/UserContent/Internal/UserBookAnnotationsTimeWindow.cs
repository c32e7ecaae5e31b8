/*
 * Read-only bundle of three annotation lists plus the since and until server timestamps that bound
 * them. The constructor stores the list references as given, so a null list stays null and later
 * changes to the caller's lists show through the properties. Unlike UserBookAnnotations, it does
 * no keying and does not replace null lists.
 */
using System;
using System.Collections.Generic;

namespace Zenrizo.BRAVITOR.Clients.Core.Models.UserContent.Internal
{
    public class UserBookAnnotationsTimeWindow
    {
        private readonly IEnumerable<Annotation> classmatesPublicAnnotations;

        private readonly IEnumerable<Annotation> readingUserAnnotations;

        /// <summary>
        /// Nothing checks that the since timestamp comes before the until timestamp.
        /// </summary>
        private readonly DateTime sinceServerTimeStamp;

        private readonly IEnumerable<Annotation> trainerPublicAnnotations;

        private readonly DateTime untilServerTimeStamp;

        public UserBookAnnotationsTimeWindow(IList<Annotation> readingUserAnnotations, IList<Annotation> trainerPublicAnnotations, IList<Annotation> classmatesPublicAnnotations, DateTime sinceServerTimeStamp, DateTime untilServerTimeStamp)
        {
            this.readingUserAnnotations = readingUserAnnotations;
            this.classmatesPublicAnnotations = classmatesPublicAnnotations;
            this.trainerPublicAnnotations = trainerPublicAnnotations;

            this.untilServerTimeStamp = untilServerTimeStamp;
            this.sinceServerTimeStamp = sinceServerTimeStamp;
        }

        public IEnumerable<Annotation> ClassmatesPublicAnnotations
        {
            get { return classmatesPublicAnnotations; }
        }

        public IEnumerable<Annotation> ReadingUserAnnotations
        {
            get { return readingUserAnnotations; }
        }

        public DateTime SinceServerTimeStamp
        {
            get { return sinceServerTimeStamp; }
        }

        public IEnumerable<Annotation> TrainerPublicAnnotations
        {
            get { return trainerPublicAnnotations; }
        }

        public DateTime UntilServerTimeStamp
        {
            get { return untilServerTimeStamp; }
        }
    }
}
