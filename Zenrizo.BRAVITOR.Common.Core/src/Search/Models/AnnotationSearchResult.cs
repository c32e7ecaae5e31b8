/*
 * Data carried into and out of the search: AnnotationData describes an annotation with its chapter
 * and start and end ids, while SearchResult and AnnotationSearchResult hold a hit's chapter,
 * marked locations and preview text parts. Equality of results is built on their string form.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Zenrizo.BRAVITOR.Common.Core.Search.Models
{
    public class AnnotationData
    {
        public string Text { get; set; }
        public string MarkedText { get; set; }
        public int ChapterNumber { get; set; }
        public Zenrizo.BRAVITOR.Common.Core.BookContent.BravitorId StartId { get; set; }
        public Zenrizo.BRAVITOR.Common.Core.BookContent.BravitorId EndId { get; set; }
        public Guid Id { get; set; }
        public string AuthorFirstName { get; set; }
        public string AuthorLastName { get; set; }
        public DateTime Created { get; set; }
    }

    public class SearchResult
    {
        public int ChapterNumber { get; set; }
        public int[] MarkedLocations { get; set; }
        public ResultTextPart[] ResultText { get; set; }

        /// <summary>
        /// Equals calls the virtual ToString, so an AnnotationSearchResult also compares its
        /// annotation text, and ResultText must be non-null or Select throws.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj == null)
            {
                return false;
            }

            var result = obj as SearchResult;
            if (result == null)
            {
                return false;
            }

            return result.ToString().Equals(ToString());
        }

        /// <summary>
        /// Hashes the same string Equals compares, keeping the two consistent.
        /// </summary>
        public override int GetHashCode()
        {
            return ToString().GetHashCode();
        }

        public override string ToString()
        {           
            return string.Format("{0}, Chapter: {1}, Locations: [{2}]",
                string.Join(" | ", ResultText.Select(x => x.ToString())), ChapterNumber,
                string.Join(",", MarkedLocations));
        }
    }

    public class AnnotationSearchResult : SearchResult
    {
        public AnnotationData Annotation { get; set; }
        public IList<ResultTextPart> AnnotationText { get; set; }

        /// <summary>
        /// A result with no annotation text parts counts as a highlight.
        /// </summary>
        public bool IsHighlight { get { return AnnotationText == null || AnnotationText.Count == 0; } }

        public override string ToString()
        {        
            // A null AnnotationText prints like an empty one, as IsHighlight treats both alike.
            return base.ToString() + " || " + string.Join(" | ", (AnnotationText ?? Enumerable.Empty<ResultTextPart>()).Select(x => x.ToString()));
        }
    }

}
