/*
 * Searches a set of annotations for a query in two passes. First the query runs against the book
 * index with the exact-match or word-based finder chosen by SearchAlgorithmSelector, and an
 * annotation matches when a hit lies wholly inside its marked location range in the same chapter.
 * Annotations left unmatched are then searched by looking for the cleaned query in their own Text.
 * One optional result cap is shared across both passes, and the combined results are sorted by
 * chapter and first marked location.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Zenrizo.BRAVITOR.Common.Core.Search.Internal;
using Zenrizo.BRAVITOR.Common.Core.Search.Internal.Models;
using Zenrizo.BRAVITOR.Common.Core.Search.Models;

namespace Zenrizo.BRAVITOR.Common.Core.Search
{
    public class AnnotationsFinder
    {
        private readonly BookSearchIndex bookSearchIndex;
        private readonly ResultPreviewConfiguration resultPreviewConfiguration;
        private readonly SearchResultBuilder searchResultBuilder;
        private readonly TextCleaner textCleaner;
        private readonly SearchAlgorithmSelector searchAlgorithmSelector;

        public AnnotationsFinder(BookSearchIndex bookSearchIndex, ResultPreviewConfiguration resultPreviewConfiguration,
            SearchAlgorithmConfiguration searchAlgorithmConfiguration)
        {
            this.bookSearchIndex = bookSearchIndex;
            this.resultPreviewConfiguration = resultPreviewConfiguration;
            textCleaner = new TextCleaner();
            searchResultBuilder = new SearchResultBuilder(resultPreviewConfiguration);
            searchAlgorithmSelector = new SearchAlgorithmSelector(searchAlgorithmConfiguration);
        }

        /// <summary>
        /// With a positive cap the two passes together return at most that many results; a null cap
        /// means no limit.
        /// </summary>
        public IList<AnnotationSearchResult> Search(string query, IList<AnnotationData> annotations, int? maxSearchResults)
        {
            var searchAlgorithm = searchAlgorithmSelector.SelectSearchAlgorithm(query);
            // None ends the search before the index is touched, since MatchAnnotationsByBookIndex
            // would throw for it.
            if (searchAlgorithm == SearchAlgorithm.None)
            {
                return new AnnotationSearchResult[0];
            }

            var resultFromBook = MatchAnnotationsByBookIndex(annotations, query, searchAlgorithm, maxSearchResults);

            // When the book pass used up the whole cap the text pass is skipped; annotations it
            // never reached sit in neither list, so only matched ones are returned.
            if (resultFromBook.ReachedMaxSearchResults)
            {
                return
                    resultFromBook.MatchedAnnotations.OrderBy(x => x.ChapterNumber)
                        .ThenBy(x => x.MarkedLocations[0])
                        .ToList();
            }

            // Holds the count of annotations already matched through the index, so a cap of 10
            // with 4 such matches leaves resultsLeft at 6 for the text pass.
            var notMatchedCount = resultFromBook.MatchedAnnotations.Count;
            var resultsLeft = maxSearchResults.HasValue
                ? maxSearchResults - notMatchedCount
                : (int?)null;


            // Only annotations the index pass left unmatched are tried here, so an index match is
            // not searched again.
            var annotationsMatchedByText =
                DirectMatchAnnotationsByQueryInAnnotationText(resultFromBook.NotMatchedAnnotations, query, resultsLeft);

            var result = new List<AnnotationSearchResult>(resultFromBook.MatchedAnnotations);
            result.AddRange(annotationsMatchedByText);

            return SortAnnotationsSearchResults(result);
        }

        private ResultFromMatchingTheBookIndex MatchAnnotationsByBookIndex(IList<AnnotationData> annotations, string query,
            SearchAlgorithm searchAlgorithm, int? maxSearchResults)
        {
            // Search filters out None beforehand, so any value other than the two listed throws
            // here.
            switch (searchAlgorithm)
            {
                case SearchAlgorithm.ExactMatchBased:
                    return ExactMatchAnnotationsByBookIndex(annotations, query, maxSearchResults);
                case SearchAlgorithm.WordBased:
                    return WordMatchAnnotationsByBookIndex(annotations, query, maxSearchResults);
                default:
                    throw new ArgumentOutOfRangeException("searchAlgorithm");
            }
        }

        private IList<AnnotationSearchResult> DirectMatchAnnotationsByQueryInAnnotationText(
            IEnumerable<AnnotationData> annotations, string query, int? maxSearchResults)
        {
            // annotationText and its length hold the cleaned query, which is compared with each
            // annotation's Text cleaned with the flag set to true.
            var annotationText = textCleaner.CleanTextForPreview(query, false);
            var annotationTextLenght = annotationText.Length;

            var result = new List<AnnotationSearchResult>();

            var resultCount = 0;

            foreach (var annotation in annotations)
            {
                var match = MatchSingleAnnotation(annotation, annotationText, annotationTextLenght);

                if (match != null)
                {
                    result.Add(searchResultBuilder.BuildResult(match));
                    resultCount++;

                    // The cap here is what Search left over after the index pass.
                    if (resultCount == maxSearchResults && maxSearchResults != null)
                    {
                        //We found enough hits
                        break;
                    }
                }
            }

            return result;
        }

        private ResultFromMatchingTheBookIndex WordMatchAnnotationsByBookIndex(IList<AnnotationData> annotations, string query,
            int? maxSearchResults)
        {
            // A new finder is made per call, and only its per-chapter hits are used.
            var wordBasedFinder = new WordBasedFinder(bookSearchIndex, resultPreviewConfiguration);
            var hits = wordBasedFinder.SearchForHitsOnly(query);

            var groupedAnnotations = GroupAnnotationsByChapters(annotations);
            // The static type of hits selects the word-based overload of
            // MatchChapterGroupedAnnotationsWithHits.
            return MatchChapterGroupedAnnotationsWithHits(groupedAnnotations, hits, maxSearchResults);
        }

        private ResultFromMatchingTheBookIndex ExactMatchAnnotationsByBookIndex(IList<AnnotationData> annotations, string query,
            int? maxSearchResults)
        {
            var exactMatchFinder = new ExactMatchBasedFinder(bookSearchIndex, resultPreviewConfiguration);

            var groupedAnnotations = GroupAnnotationsByChapters(annotations);
            var hits = exactMatchFinder.SearchForHitsOnly(query);

            // ExactMatchSearchHitsInChapters selects the exact-match overload, which also reads
            // the chapter index maps.
            return MatchChapterGroupedAnnotationsWithHits(groupedAnnotations, hits, maxSearchResults);
        }

        /// <summary>
        /// For each chapter group, looks up that chapter's hits and sends each annotation to the
        /// matched or unmatched list; a chapter without hits sends all its annotations to
        /// unmatched.
        /// </summary>
        private ResultFromMatchingTheBookIndex MatchChapterGroupedAnnotationsWithHits(ILookup<int, AnnotationData> groupedAnnotations,
            WordBasedSearchHitsInChapters hits, int? maxSearchResults)
        {
            var result = new ResultFromMatchingTheBookIndex();
            var resultCount = 0;

            foreach (var annotation in groupedAnnotations)
            {
                var chapterIndex = annotation.Key;
                IList<WordBasedSearchHit> exactMatchSearchHits;

                if (!hits.HitsInChapter.TryGetValue(chapterIndex, out exactMatchSearchHits))
                {
                    //Query is not contained in the chapter => all annotations are unmatched
                    AddAnnotationGroupToList(annotation, result.NotMatchedAnnotations);
                    continue;
                }

                foreach (var annotationData in annotation)
                {
                    var hit = MatchSingleAnnotation(annotationData, exactMatchSearchHits);

                    var addedResult = AddMatchingAnnotationToResult(result, hit, annotationData);

                    // Only added results count toward the cap, and nothing is counted when there
                    // is no cap.
                    if (addedResult && maxSearchResults != null)
                    {
                        resultCount++;

                        if (resultCount == maxSearchResults)
                        {
                            // Returning here leaves the rest of this chapter and all later
                            // chapters in neither list; Search uses the flag to skip the text
                            // pass.
                            result.ReachedMaxSearchResults = true;
                            return result;
                        }
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Same loop as the word-based overload, except that annotation locations are turned into
        /// chapter-text offsets through the chapter's preview index map before being compared with
        /// hits.
        /// </summary>
        private ResultFromMatchingTheBookIndex MatchChapterGroupedAnnotationsWithHits(ILookup<int, AnnotationData> groupedAnnotations,
            ExactMatchSearchHitsInChapters hits, int? maxSearchResults)
        {
            var result = new ResultFromMatchingTheBookIndex();
            var resultCount = 0;

            foreach (var annotation in groupedAnnotations)
            {
                var chapterIndex = annotation.Key;
                IList<ExactMatchSearchHit> exactMatchSearchHits;

                if (!hits.HitsInChapter.TryGetValue(chapterIndex, out exactMatchSearchHits))
                {
                    //Query is not contained in the chapter => all annotations are unmatched
                    AddAnnotationGroupToList(annotation, result.NotMatchedAnnotations);
                    continue;
                }

                // The indexer throws KeyNotFoundException when a chapter has hits but no map, so
                // the index must hold a map for each chapter with hits.
                var chapterIndexMap = bookSearchIndex.ChapterPreviewIndexMap[chapterIndex];
                var chapterIndexLenght = chapterIndexMap.Length;

                foreach (var annotationData in annotation)
                {
                    var hit = MatchSingleAnnotation(annotationData, exactMatchSearchHits, chapterIndexMap, chapterIndexLenght);

                    var addedResult = AddMatchingAnnotationToResult(result, hit, annotationData);

                    if (addedResult && maxSearchResults != null)
                    {
                        resultCount++;

                        if (resultCount == maxSearchResults)
                        {
                            result.ReachedMaxSearchResults = true;
                            return result;
                        }
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// A null hit files the annotation as unmatched; otherwise a result is built from the hit
        /// and the annotation's cleaned Text. The bool tells the caller whether to count it toward
        /// the cap.
        /// </summary>
        private bool AddMatchingAnnotationToResult(ResultFromMatchingTheBookIndex result,
             ExactMatchSearchHit annotationMatchInBook, AnnotationData annotation)
        {
            if (annotationMatchInBook == null)
            {
                result.NotMatchedAnnotations.Add(annotation);
                return false;
            }

            var cleanedAnnotationText = textCleaner.CleanTextForPreview(annotation.Text, true);
            var searchResult = searchResultBuilder.BuildAnnotationResultByHitInBookIndex(annotationMatchInBook, annotation,
                cleanedAnnotationText);

            result.MatchedAnnotations.Add(searchResult);

            return true;

        }

        /// <summary>
        /// Same as the exact-match overload, for word-based hits.
        /// </summary>
        private bool AddMatchingAnnotationToResult(ResultFromMatchingTheBookIndex result,
         WordBasedSearchHit annotationMatchInBook, AnnotationData annotation)
        {
            if (annotationMatchInBook == null)
            {
                result.NotMatchedAnnotations.Add(annotation);
                return false;
            }

            var cleanedAnnotationText = textCleaner.CleanTextForPreview(annotation.Text, true);
            var searchResult = searchResultBuilder.BuildAnnotationResultByHitInBookIndex(annotationMatchInBook, annotation,
                cleanedAnnotationText);

            result.MatchedAnnotations.Add(searchResult);

            return true;
        }

        /// <summary>
        /// A word hit matches when it starts at or after the start location and its last term, at
        /// HitLocation + QueryTermsCount - 1, is at or before the end location. E.g. start 10, end
        /// 15: a 3-term hit at 12 spans 12..14 and matches; one at 14 spans 14..16 and is passed
        /// over; one at 16 returns null.
        /// </summary>
        private WordBasedSearchHit MatchSingleAnnotation(AnnotationData annotation,
            IList<WordBasedSearchHit> wordBasedSearchHits)
        {
            var annotationStartIndex = annotation.StartId.LocationPart;
            var annotationEndIndex = annotation.EndId.LocationPart;

            // Hits before the start are skipped; the early null relies on hits coming in ascending
            // HitLocation order, so later ones lie even further past the end.
            foreach (var wordHit in wordBasedSearchHits)
            {
                if (annotationStartIndex <= wordHit.HitLocation)
                {
                    if (annotationEndIndex >= wordHit.HitLocation + wordHit.QueryTermsCount - 1)
                    {
                        return wordHit;
                    }

                    if (annotationEndIndex < wordHit.HitLocation)
                    {
                        return null;
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Compares in chapter-text offsets: the start location maps through chapterIndexMap, and
        /// the end bound is the mapped offset of the location after the end, exclusive. E.g. with
        /// 50 map entries and end 30, the bound is chapterIndexMap[31].
        /// </summary>
        private ExactMatchSearchHit MatchSingleAnnotation(AnnotationData annotation,
           IList<ExactMatchSearchHit> exactMatchSearchHits, int[] chapterIndexMap, int chapterIndexLenght)
        {
            var annotationStartIndex = annotation.StartId.LocationPart;
            var annotationEndIndex = annotation.EndId.LocationPart;

            if (annotationStartIndex >= chapterIndexLenght || annotationEndIndex >= chapterIndexLenght)
            {
                //These locations don't belong to this chapter => annotation cannot be matched.
                return null;
            }

            // The last location has no following entry to serve as end bound, so the chapter's
            // last hit is used instead, accepted when it starts at or after the mapped start.
            var lastAnnotationLocation = chapterIndexLenght == annotationEndIndex + 1;

            var mappedStartIndex = chapterIndexMap[annotationStartIndex];
            if (lastAnnotationLocation)
            {
                var lastHit = exactMatchSearchHits.LastOrDefault();
                if (lastHit != null && mappedStartIndex <= lastHit.IndexOfQueryInChapterText)
                {
                    return lastHit;
                }

                return null;
            }

            var mappedEndIndex = chapterIndexMap[annotationEndIndex + 1];
            return MatchExactHitByAnnotationLocation(mappedStartIndex, mappedEndIndex, exactMatchSearchHits);
        }

        /// <summary>
        /// The hit's span from hitIndex to hitIndex + CleanedQueryLength must fit before the
        /// exclusive end. E.g. start 100, end 120: a hit at 105 of length 10 reaches 115 and
        /// matches, one at 115 reaches 125 and is passed over, one at 125 returns null.
        /// </summary>
        private ExactMatchSearchHit MatchExactHitByAnnotationLocation(int annotationStartIndexInText, int annotationEndIndexInText,
            IList<ExactMatchSearchHit> exactMatchSearchHits)
        {
            foreach (var exactMatchHit in exactMatchSearchHits)
            {
                var hitIndex = exactMatchHit.IndexOfQueryInChapterText;

                if (annotationStartIndexInText <= hitIndex)
                {
                    if (annotationEndIndexInText >= hitIndex + exactMatchHit.CleanedQueryLength)
                    {
                        return exactMatchHit;
                    }

                    if (annotationEndIndexInText < hitIndex)
                    {
                        return null;
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Text-pass match: null when the chapter has no index map or the locations fall outside
        /// it; otherwise the cleaned query is looked up in the cleaned annotation Text with
        /// ordinal, case-ignoring comparison.
        /// </summary>
        private AnnotationSearchHit MatchSingleAnnotation(AnnotationData annotation, string cleanedQuery, int cleanedQueryLength)
        {
            var chapterNumber = annotation.ChapterNumber;
            int[] chapterIndexMap;

            if (!bookSearchIndex.ChapterPreviewIndexMap.TryGetValue(chapterNumber, out chapterIndexMap))
            {
                return null;
            }

            var chapterIndexLenght = chapterIndexMap.Length;

            if (annotation.StartId.LocationPart >= chapterIndexLenght || annotation.EndId.LocationPart >= chapterIndexLenght)
            {
                //These locations don't belong to this chapter => annotation cannot be matched.
                return null;
            }
          
            var cleanedAnnotationText = textCleaner.CleanTextForPreview(annotation.Text, true);
            var indexOfQueryInText = cleanedAnnotationText.IndexOf(cleanedQuery, StringComparison.OrdinalIgnoreCase);

            if (indexOfQueryInText > -1)
            {
                // ChapterPreviewStrings is read with the indexer, so a chapter with a map but no
                // preview string throws KeyNotFoundException.
                var hit = new AnnotationSearchHit
                {
                    IndexOfQueryInText = indexOfQueryInText,
                    CleanedAnnotationText = cleanedAnnotationText,
                    CleanedQueryLenght = cleanedQueryLength,
                    Annotation = annotation,
                    ChapterIndexMap = chapterIndexMap,
                    ChapterText = bookSearchIndex.ChapterPreviewStrings[chapterNumber]
                };
                // Set after the initializer because it is derived from ChapterText.
                hit.ChapterTextLength = hit.ChapterText.Length;

                return hit;
            }

            return null;
        }

        /// <summary>
        /// ToLookup keeps a chapter's annotations in input order and orders groups by where their
        /// chapter first appears, which decides who fills the cap.
        /// </summary>
        private ILookup<int, AnnotationData> GroupAnnotationsByChapters(IList<AnnotationData> annotations)
        {
            return annotations.ToLookup(x => x.ChapterNumber);
        }

        /// <summary>
        /// OrderBy and ThenBy are stable, so ties keep their order; every result needs at least one
        /// marked location or indexing [0] throws.
        /// </summary>
        private IList<AnnotationSearchResult> SortAnnotationsSearchResults(IEnumerable<AnnotationSearchResult> data)
        {
            return data.OrderBy(x => x.ChapterNumber).ThenBy(x => x.MarkedLocations[0]).ToList();
        }

        private void AddAnnotationGroupToList(IEnumerable<AnnotationData> annotations, IList<AnnotationData> list)
        {
            foreach (var annotation in annotations)
            {
                list.Add(annotation);
            }
        }

        /// <summary>
        /// Output of the book index pass; when ReachedMaxSearchResults is set, the lists cover only
        /// annotations visited before the cap.
        /// </summary>
        private class ResultFromMatchingTheBookIndex
        {
            public ResultFromMatchingTheBookIndex()
            {
                NotMatchedAnnotations = new List<AnnotationData>();
                MatchedAnnotations = new List<AnnotationSearchResult>();
            }

            public IList<AnnotationData> NotMatchedAnnotations { get; set; }
            public IList<AnnotationSearchResult> MatchedAnnotations { get; set; }
            public bool ReachedMaxSearchResults { get; set; }
        }
    }
}
