using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Xunit;
using Zenrizo.BRAVITOR.Common.Core.BookContent;
using Zenrizo.BRAVITOR.Common.Core.Search;
using Zenrizo.BRAVITOR.Common.Core.Search.Exceptions;
using Zenrizo.BRAVITOR.Common.Core.Search.Models;
using Zenrizo.BRAVITOR.Common.Infrastructure;

namespace Common.Tests
{
	public class SearchTests
	{
		// Chapter 1 preview: "An alpha beta gamma. Delta beta gamma" (word offsets 0,3,9,14,21,27,32);
		// chapter 2 is stored with an entity and a no-break space and reads "Gamma & rays".
		private static readonly BookSearchIndex Index = new Indexer(new[]
		{
			Chapter(1, "An ", "alpha ", "beta ", "gamma. ", "Delta ", "beta ", "gamma"),
			Chapter(2, "Gamma&nbsp;", "&amp; ", "rays")
		}).CreateIndex();

		internal static BravitorId Id(int location)
		{
			return BravitorId.Parse("0123456789ABCDEF0123456789ABCDEF" + location.ToString("X5"));
		}

		private static ChapterData Chapter(int number, params string[] words)
		{
			return Chapter(number, words.Select((w, i) => i).ToArray(), words);
		}

		private static ChapterData Chapter(int number, int[] locations, string[] words)
		{
			var html = string.Concat(words.Select((w, i) => "<p><span class=\"bravitor-word\" id=\"" + Id(locations[i]) + "\">" + w + "</span></p>"));
			return new ChapterData { ChapterNumber = number, Html = html };
		}

		private static BookContentFinder Finder(bool allowWordBased, int maxPreview = 100, int wordsBefore = 1, BookSearchIndex index = null)
		{
			return new BookContentFinder(index ?? Index, new ResultPreviewConfiguration(maxPreview, wordsBefore),
				new SearchAlgorithmConfiguration(3, allowWordBased, 5));
		}

		private static string Hits(IEnumerable<SearchResult> results)
		{
			return string.Join("|", results.Select(r => r.ChapterNumber + ":" + string.Join(",", r.MarkedLocations)
				+ (r is AnnotationSearchResult a ? (a.IsHighlight ? "H" : "N") : "")));
		}

		[Theory]
		[InlineData(true, "beta gamma", null, "1:2,3|1:5,6")] // word-based: consecutive terms
		[InlineData(true, "gamma beta", null, "")] // terms must follow in query order
		[InlineData(true, "beta omega", null, "")] // every term must be indexed
		[InlineData(true, "beta gamma", 1, "1:2,3")] // word-based cap
		[InlineData(false, "amma", null, "1:3|1:6|2:0")] // word-based off: exact, any substring, all chapters
		[InlineData(false, "amma", 1, "1:3")] // exact cap
		[InlineData(true, "gamma.", null, "1:3")] // non-indexable character: exact
		[InlineData(true, "Gamma & rays", null, "2:0,1,2")] // stored text entity-decoded, white space collapsed
		[InlineData(true, "lpha beta", null, "")] // spaces alone keep word-based
		[InlineData(true, "amma", null, "")] // below exact-match minimum: word-based
		[InlineData(true, "An", null, "")] // below minimum query length: no search
		[InlineData(false, "     ", null, "")] // blank query: no search
		public void BookContentSearchSelectsFinderAndFindsHits(bool allowWordBased, string query, int? max, string expected)
		{
			Assert.Equal(expected, Hits(Finder(allowWordBased).Search(query, max)));
		}

		[Theory]
		[InlineData("beta gamma", 100, 1, "'alpha ' | 'beta gamma. ' [QueryPart] | 'Delta beta gamma', Chapter: 1, Locations: [2,3]\n'Delta ' | 'beta gamma' [QueryPart], Chapter: 1, Locations: [5,6]")]
		[InlineData("beta gamma", 20, 0, "'beta gamma. ' [QueryPart] | 'Delta be', Chapter: 1, Locations: [2,3]\n'beta gamma' [QueryPart], Chapter: 1, Locations: [5,6]")]
		[InlineData("gamma. Del", 100, 1, "'beta ' | 'gamma. Del' [QueryPart] | 'ta beta gamma', Chapter: 1, Locations: [3,4]")]
		public void ResultPreviewShowsWordsBeforeHitAndAfterTextWithinBudget(string query, int maxPreview, int wordsBefore, string expected)
		{
			Assert.Equal(expected, string.Join("\n", Finder(true, maxPreview, wordsBefore).Search(query, null)));
		}

		[Fact]
		public void IndexerRejectsGapInWordIds()
		{
			var chapter = Chapter(1, new[] { 0, 2 }, new[] { "one ", "two" });
			Assert.Throws<DiscontinuedBravitorIdsException>(() => new Indexer(new[] { chapter }).CreateIndex());
		}

		[Fact]
		public void SerializedIndexSearchesLikeTheOriginal()
		{
			var serializer = new BookIndexSerializer();
			var stream = new MemoryStream();
			serializer.Serialize(stream, Index);
			stream.Position = 0;
			var copy = serializer.Deserialize(stream);

			foreach (var query in new[] { "beta gamma", "gamma. Del", "Gamma & rays" })
			{
				Assert.Equal(Finder(true).Search(query, null), Finder(true, index: copy).Search(query, null));
			}
		}

		private static readonly AnnotationData[] Annotations =
		{
			Annotation(1, 0, 0, "Note: beta gamma here"), // matched by its text only
			Annotation(1, 2, 3, null), // highlight on "beta gamma."
			Annotation(1, 5, 6, ""), // highlight ending on the chapter's last word
			Annotation(1, 4, 4, "unrelated"),
			Annotation(9, 0, 0, "beta gamma") // chapter not in the book
		};

		private static AnnotationData Annotation(int chapter, int start, int end, string text)
		{
			return new AnnotationData { ChapterNumber = chapter, StartId = Id(start), EndId = Id(end), Text = text, Id = Guid.NewGuid() };
		}

		private static AnnotationsFinder AnnotationsFinder(bool allowWordBased)
		{
			return new AnnotationsFinder(Index, new ResultPreviewConfiguration(100, 1), new SearchAlgorithmConfiguration(3, allowWordBased, 5));
		}

		[Theory]
		[InlineData(true, "beta gamma", null, "1:0N|1:2,3H|1:5,6H")] // word-based book hits inside spans, then note texts
		[InlineData(false, "beta gamma", null, "1:0N|1:2,3H|1:5,6H")] // exact book hits inside spans, then note texts
		[InlineData(true, "beta gamma", 1, "1:2,3H")] // cap reached by the book pass skips note texts
		[InlineData(true, "be", null, "")] // below minimum query length
		public void AnnotationSearchMatchesHighlightsByBookAndNotesByText(bool allowWordBased, string query, int? max, string expected)
		{
			Assert.Equal(expected, Hits(AnnotationsFinder(allowWordBased).Search(query, Annotations, max)));
		}

		[Fact]
		public void NoteMatchedByTextShowsQueryInNoteAndChapterTextFromItsStart()
		{
			var note = AnnotationsFinder(true).Search("beta gamma", Annotations, null)[0];
			Assert.Equal("'An alpha beta gamma. Delta beta gamma', Chapter: 1, Locations: [0] || 'Note: ' | 'beta gamma' [QueryPart] | ' here'", note.ToString());
		}
	}
}
