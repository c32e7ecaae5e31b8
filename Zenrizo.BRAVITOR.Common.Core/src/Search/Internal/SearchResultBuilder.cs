/*
 * Turns search hits into display results. Each hit kind (word-based, exact-match, annotation) is
 * mapped to a chapter number, a range of marked word locations and preview text. The preview text
 * is split into before, hit and after parts, with lengths bounded by the
 * ResultPreviewConfiguration passed to the constructor. Chapter index maps take word locations to
 * character offsets in the cleaned chapter text. Word-based hits move forward through that map,
 * while exact-match hits turn a character offset back into locations through sorted-array
 * searches.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Zenrizo.BRAVITOR.Common.Core.Search.Exceptions;
using Zenrizo.BRAVITOR.Common.Core.Search.Internal.Models;
using Zenrizo.BRAVITOR.Common.Core.Search.Models;

namespace Zenrizo.BRAVITOR.Common.Core.Search.Internal
{
    internal class SearchResultBuilder
    {
        /// <summary>
        /// Only WordsBeforeHit and MaxPreviewTextCharacters are read from this configuration.
        /// </summary>
        private readonly ResultPreviewConfiguration resultPreviewConfiguration;

        public SearchResultBuilder(ResultPreviewConfiguration resultPreviewConfiguration)
        {
            this.resultPreviewConfiguration = resultPreviewConfiguration;
        }

        /// <summary>
        /// The annotation text is shown whole (up to the preview cap) and marked locations come
        /// from the annotation's ids. Only the preview text is built from the word-based hit.
        /// </summary>
        internal AnnotationSearchResult BuildAnnotationResultByHitInBookIndex(WordBasedSearchHit searchHit, AnnotationData annotationData, string cleanedAnnotationText)
        {
            AnnotationSearchResult annotationSearchResult = MapAnnotationDataToSearchResult(annotationData, cleanedAnnotationText);
            annotationSearchResult.ResultText = ComposeResultTextParts(searchHit);
            return annotationSearchResult;
        }

        /// <summary>
        /// The locations computed from the hit are discarded here, because marking follows the
        /// annotation's own start and end ids.
        /// </summary>
        internal AnnotationSearchResult BuildAnnotationResultByHitInBookIndex(ExactMatchSearchHit searchHit, AnnotationData annotationData, string cleanedAnnotationText)
        {
            AnnotationSearchResult annotationSearchResult = MapAnnotationDataToSearchResult(annotationData, cleanedAnnotationText);
            int hitStartLocation, hitEndLocation;
            annotationSearchResult.ResultText = ComposeResultTextParts(searchHit, out hitStartLocation, out hitEndLocation);
            return annotationSearchResult;
        }

        /// <summary>
        /// Marks QueryTermsCount consecutive locations from HitLocation; for example, HitLocation
        /// 10 with 3 terms gives [10, 11, 12].
        /// </summary>
        internal SearchResult BuildResult(WordBasedSearchHit searchHit)
        {
            return new SearchResult()
            {
                ChapterNumber = searchHit.ChapterNumber,
                MarkedLocations = GetMarkedLocations(searchHit.HitLocation, searchHit.HitLocation + searchHit.QueryTermsCount - 1),
                ResultText = ComposeResultTextParts(searchHit),
            };
        }

        /// <summary>
        /// The hit locations are produced as out values while ResultText is built. An object
        /// initializer assigns members in written order, so ResultText must stay above
        /// MarkedLocations.
        /// </summary>
        internal SearchResult BuildResult(ExactMatchSearchHit searchHit)
        {
            int hitStartLocation, hitEndLocation;
            return new SearchResult()
            {
                ChapterNumber = searchHit.ChapterNumber,
                ResultText = ComposeResultTextParts(searchHit, out hitStartLocation, out hitEndLocation),
                MarkedLocations = GetMarkedLocations(hitStartLocation, hitEndLocation),
            };
        }

        /// <summary>
        /// Builds a result for a query found inside an annotation's own text. The annotation text
        /// is split around the query, while the chapter preview starts at the annotation's first
        /// word and has no highlighted part.
        /// </summary>
        internal AnnotationSearchResult BuildResult(AnnotationSearchHit searchHit)
        {
            AnnotationSearchResult result = new AnnotationSearchResult();
            result.ChapterNumber = searchHit.Annotation.ChapterNumber;
            result.Annotation = searchHit.Annotation;
            result.MarkedLocations = GetMarkedLocations(searchHit.Annotation.StartId.LocationPart, searchHit.Annotation.EndId.LocationPart);

            string before;
            string hit;
            string after;
            GetResultStringParts(searchHit.CleanedAnnotationText, searchHit.IndexOfQueryInText, searchHit.CleanedQueryLenght, out before, out hit, out after);
            result.AnnotationText = ComposeResultTextParts(before, hit, after);

            // The annotation's start location is turned into a character offset. The preview
            // length is clipped to the text that remains, so Substring stays in range: a
            // 500-character chapter, start 450 and a cap of 200 give 50.
            int startLocationIndexInChapter = searchHit.ChapterIndexMap[searchHit.Annotation.StartId.LocationPart];
            string chapterText = searchHit.ChapterText;
            int previewLength = Math.Min(resultPreviewConfiguration.MaxPreviewTextCharacters, chapterText.Length - startLocationIndexInChapter);
            result.ResultText = ComposeSingleResultTextPart(chapterText.Substring(startLocationIndexInChapter, previewLength));

            return result;
        }

        /// <summary>
        /// The whole cleaned annotation text becomes a single unhighlighted part, cut to the
        /// preview cap.
        /// </summary>
        internal AnnotationSearchResult MapAnnotationDataToSearchResult(AnnotationData annotationData, string cleanedAnnotationText)
        {
            return new AnnotationSearchResult()
            {
                ChapterNumber = annotationData.ChapterNumber,
                Annotation = annotationData,
                MarkedLocations = GetMarkedLocations(annotationData.StartId.LocationPart, annotationData.EndId.LocationPart),
                AnnotationText = ComposeSingleResultTextPart(cleanedAnnotationText),
            };
        }

        /// <summary>
        /// An empty before or after part is dropped, but the match part is always added, so the
        /// result has one to three parts.
        /// </summary>
        private ResultTextPart[] ComposeResultTextParts(string before, string match, string after)
        {
            List<ResultTextPart> resultText = new List<ResultTextPart>(3);

            if (!string.IsNullOrEmpty(before))
                resultText.Add(new ResultTextPart()
                {
                    IsPartOfSearchQuery = false,
                    Text = before,
                });

            resultText.Add(new ResultTextPart()
            {
                IsPartOfSearchQuery = true,
                Text = match,
            });

            if (!string.IsNullOrEmpty(after))
                resultText.Add(new ResultTextPart()
                {
                    IsPartOfSearchQuery = false,
                    Text = after,
                });

            return resultText.ToArray();
        }

        /// <summary>
        /// The before text starts WordsBeforeHit locations ahead of the hit, clamped at 0; with
        /// WordsBeforeHit 3 and HitLocation 1 it starts at location 0. The hit covers
        /// QueryTermsCount locations up to the next word's offset. The before and hit parts are not
        /// capped; only the after part is limited.
        /// </summary>
        private ResultTextPart[] ComposeResultTextParts(WordBasedSearchHit searchHit)
        {
            int beforeHitStartLocation = searchHit.HitLocation - resultPreviewConfiguration.WordsBeforeHit;
            if (beforeHitStartLocation < 0)
            {
                beforeHitStartLocation = 0;
            }

            int textAfterEndLocation = searchHit.HitLocation + searchHit.QueryTermsCount;

            int beforeHitStartIndex = searchHit.ChapterIndexMap[beforeHitStartLocation];
            int hitStartIndex = searchHit.ChapterIndexMap[searchHit.HitLocation];

            int beforeHitLength = hitStartIndex - beforeHitStartIndex;

            int hitEndIndex;
            int hitLength;
            int textLength;

            // When the hit reaches the chapter's last word there is no next offset, so the hit
            // runs to the end of the text. The after part is then empty, since Substring(0, 0)
            // yields "".
            if (textAfterEndLocation >= ((ICollection<int>)searchHit.ChapterIndexMap).Count)
            {
                hitLength = searchHit.ChapterTextLength - hitStartIndex;
                textLength = 0;
                hitEndIndex = 0;
            }
            else
            {
                hitEndIndex = searchHit.ChapterIndexMap[textAfterEndLocation];
                hitLength = hitEndIndex - hitStartIndex;

                // The after part gets whatever is left of MaxPreviewTextCharacters once before and
                // hit are counted, limited by the characters remaining. With a cap of 100, before
                // 30 and hit 12, that leaves 58. When before and hit already exceed the cap, the
                // result is negative and is clamped to 0.
                textLength = Math.Min(resultPreviewConfiguration.MaxPreviewTextCharacters - beforeHitLength - hitLength, searchHit.ChapterTextLength - hitEndIndex);
                if (textLength < 0)
                    textLength = 0;
            }

            var beforeText = searchHit.ChapterText.Substring(beforeHitStartIndex, beforeHitLength);
            var afterText = searchHit.ChapterText.Substring(hitEndIndex, textLength);
            var hitText = searchHit.ChapterText.Substring(hitStartIndex, hitLength);

            return ComposeResultTextParts(beforeText, hitText, afterText);
        }

        /// <summary>
        /// An exact-match hit is given as a character offset and length in the cleaned chapter
        /// text. hitStartLocation is the last word whose start offset is at or below the hit's
        /// start; with the map [0, 6, 12] and an offset of 8, that is location 1. hitEndLocation is
        /// looked up from the offset just past the hit, with hitStartLocation passed as an extra
        /// argument.
        /// </summary>
        private ResultTextPart[] ComposeResultTextParts(ExactMatchSearchHit searchHit, out int hitStartLocation, out int hitEndLocation)
        {
            hitStartLocation = SortedArrayLogic.LastIndexOfLowerOrEqualValue(searchHit.ChapterIndexMap, searchHit.IndexOfQueryInChapterText);
            hitEndLocation = SortedArrayLogic.NextLastIndexOfLowerOrEqualValue(searchHit.ChapterIndexMap, searchHit.IndexOfQueryInChapterText + searchHit.CleanedQueryLength, hitStartLocation);

            int resultStartLocation = hitStartLocation - resultPreviewConfiguration.WordsBeforeHit;
            if (resultStartLocation < 0)
            {
                resultStartLocation = 0;
            }

            // The highlighted text is exactly the query span, which may start or end inside a
            // word, while the before text begins on a word start taken from the map.
            int hitStartIndex = searchHit.IndexOfQueryInChapterText;

            int beforeHitStartIndex = searchHit.ChapterIndexMap[resultStartLocation];
            int hitEndIndex = hitStartIndex + searchHit.CleanedQueryLength;
            int beforeHitLength = hitStartIndex - beforeHitStartIndex;
            int hitLength = searchHit.CleanedQueryLength;

            int textLength = Math.Min(resultPreviewConfiguration.MaxPreviewTextCharacters - beforeHitLength - hitLength,
                searchHit.ChapterTextLength - hitEndIndex);

            if (textLength < 0)
                textLength = 0;

            string beforeText = searchHit.ChapterText.Substring(beforeHitStartIndex, beforeHitLength);
            string afterText = searchHit.ChapterText.Substring(hitEndIndex, textLength);

            string hitText = searchHit.ChapterText.Substring(hitStartIndex, hitLength);

            return ComposeResultTextParts(beforeText, hitText, afterText);
        }

        /// <summary>
        /// Null or whitespace-only text gives an empty array. Any other text becomes one
        /// unhighlighted part cut to MaxPreviewTextCharacters.
        /// </summary>
        private ResultTextPart[] ComposeSingleResultTextPart(string text)
        {
            if (String.IsNullOrWhiteSpace(text))
                return new ResultTextPart[0];

            ResultTextPart[] result = new ResultTextPart[1];

            string resultText = text;
            if (resultText.Length > resultPreviewConfiguration.MaxPreviewTextCharacters)
            {
                resultText = resultText.Substring(0, resultPreviewConfiguration.MaxPreviewTextCharacters);
            }

            result[0] = new ResultTextPart()
            {
                IsPartOfSearchQuery = false,
                Text = resultText,
            };

            return result;
        }

        /// <summary>
        /// The range is inclusive at both ends: 5 and 7 give [5, 6, 7], and equal bounds give a
        /// single location.
        /// </summary>
        private int[] GetMarkedLocations(int startMarkedLocation, int endMarkedLocation)
        {
            int markedRange = endMarkedLocation - startMarkedLocation + 1;
            int[] result = new int[markedRange];
            for (int i = 0; i < markedRange; i++)
            {
                result[i] = i + startMarkedLocation;
            }
            return result;
        }

        /// <summary>
        /// Splits plain text around a query without a location map. The before part reaches back to
        /// a position found by StringLogic.RepeatedLastIndexOf over spaces, with a repeat count of
        /// WordsBeforeHit + 1. If that position is itself a space it is skipped, so the before text
        /// starts on a word. The after part uses the same length budget as the chapter previews.
        /// </summary>
        private void GetResultStringParts(string textSource, int indexOfQuery, int queryLength, out string before, out string match, out string after)
        {
            int hitStart = indexOfQuery;
            int beforeHitStartIndex = StringLogic.RepeatedLastIndexOf(textSource, ' ', hitStart, this.resultPreviewConfiguration.WordsBeforeHit + 1);

            if (textSource[beforeHitStartIndex] == ' ')
            {
                beforeHitStartIndex++;
            }
            int hitEnd = hitStart + queryLength;

            int beforeHitLength = hitStart - beforeHitStartIndex;
            int hitLength = queryLength;

            int textLength = Math.Min(resultPreviewConfiguration.MaxPreviewTextCharacters - beforeHitLength - hitLength, textSource.Length - hitEnd);
            if (textLength < 0)
                textLength = 0;

            before = textSource.Substring(beforeHitStartIndex, beforeHitLength);
            after = textSource.Substring(hitEnd, textLength);

            match = textSource.Substring(hitStart, hitLength);
        }
    }
}
