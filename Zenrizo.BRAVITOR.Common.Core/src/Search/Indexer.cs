/*
 * Builds a full-text search index for a book from chapter HTML. CreateIndex walks the chapters in
 * order, and a regex picks out each word span together with its id. Each span's text is cleaned
 * for preview and appended to a chapter preview string, and its start offset is stored in a
 * per-chapter position map. Its stemmed indexing form is then added to a word vector keyed by that
 * form. Word ids in a chapter must run 0, 1, 2 and so on without gaps.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using Zenrizo.BRAVITOR.Common.Core.BookContent;
using Zenrizo.BRAVITOR.Common.Core.Search.Exceptions;
using Zenrizo.BRAVITOR.Common.Core.Search.Internal;
using Zenrizo.BRAVITOR.Common.Core.Search.Models;

namespace Zenrizo.BRAVITOR.Common.Core.Search
{
	public class Indexer
	{
		/// <summary>
		/// Vector positions encode chapter and word location in one int: chapter 3, location 42
		/// gives 3000042. A position stays unambiguous only while location parts remain below this
		/// multiplier.
		/// </summary>
		public const int ChapterNumberMultiplier = 1000000;

		private readonly IEnumerable<ChapterData> chapters;
		private readonly TextCleaner textCleaner;

		public Indexer(IEnumerable<ChapterData> chapters)
		{
			this.chapters = chapters;
			this.textCleaner = new TextCleaner();
		}

		public BookSearchIndex CreateIndex()
		{
			BookSearchIndex result = new BookSearchIndex();

			foreach (ChapterData chapter in chapters)
			{
				AddChapterToBookIndex(chapter, result);
			}

			return result;
		}

		/// <summary>
		/// Group 1 captures the word id and group 2 the span text. Spans holding nested tags do not
		/// match because the text group excludes '&lt;'.
		/// </summary>
		private static readonly Regex WordIdsExtractorRegex = new Regex(@"<span class=""bravitor-word"" id=""([^""]*)"">([^<]*)</span>");

		private void AddChapterToBookIndex(ChapterData chapter, BookSearchIndex index)
		{
			string chapterHtml = chapter.Html;

			// We extract word IDs only from word spans, which means: we cannot use <see cref="HtmlDomProcessor"/> for this purpose, because
			// the span is already replaced with underlines on some words.
			MatchCollection wordIdsMatches = WordIdsExtractorRegex.Matches(chapterHtml);

			StringBuilder chapterText = new StringBuilder();
			int resultPosition = 0;
			// The map is indexed by location part. Since ids are checked to run consecutively from
			// 0, the ids 0 to Count-1 fill exactly the slots of this array.
			int[] chapterPositionMap = new int[wordIdsMatches.Count];
			int expectedLocationId = 0;

			foreach (Match m in wordIdsMatches)
			{
				BravitorId id = BravitorId.Parse(m.Groups[1].Value);
				string phrase = m.Groups[2].Value;
				int locationPart = id.LocationPart;

				// A gap or repeat in ids stops indexing here. The same check also keeps the
				// chapterPositionMap write below within bounds.
				if (expectedLocationId != id.LocationPart)
				{
					throw new DiscontinuedBravitorIdsException("Ids are discontinued in chapter on position: " + locationPart);
				}
				expectedLocationId++;

				string cleanedPhrase = textCleaner.CleanTextForPreview(phrase, true);
				chapterText.Append(cleanedPhrase);
				// The map holds each word's start offset in the preview string. For example,
				// phrases cleaned to "Hello " and "world" give the map [0, 6] and the text "Hello
				// world".
				chapterPositionMap[locationPart] = resultPosition;
				resultPosition += cleanedPhrase.Length;

				string cleanedManyWordPhrase = textCleaner.CleanTextForIndexing(phrase, enableStemming: true);

				// A word that cleans to nothing for indexing still keeps its preview text and map
				// slot, but it gets no vector entry.
				if (string.IsNullOrWhiteSpace(cleanedManyWordPhrase))
					continue;

				int vectorPositionId = chapter.ChapterNumber*ChapterNumberMultiplier + locationPart;

				if (index.Vectors.ContainsKey(cleanedManyWordPhrase))
				{
					// Add returns false when the position is already in the vector, which means
					// one position would be indexed twice for the same word.
					bool positionAddedSuccessfuly = index.Vectors[cleanedManyWordPhrase].Vector.Add(vectorPositionId);

					if (!positionAddedSuccessfuly)
						throw new InvalidOperationException("Two words on the same position are indexed - probably corrupterd Bravitor-Ids in the Chapter");
				}
				else
				{
				    WordVector wordVector = new WordVector() { IndexedWord = cleanedManyWordPhrase };
				    wordVector.Vector.Add(vectorPositionId);
                    index.Vectors[cleanedManyWordPhrase] = wordVector;
				}
			}

			// Both entries are keyed by chapter number, so a later chapter with the same number
			// replaces the earlier one's preview data.
			index.ChapterPreviewStrings[chapter.ChapterNumber] = chapterText.ToString();
			index.ChapterPreviewIndexMap[chapter.ChapterNumber] = chapterPositionMap;
		}
	}
}
