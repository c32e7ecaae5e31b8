/*
 * Unit tests for the list helpers that turn annotations into grouped, captioned rows, and for the
 * bookshelf book comparer. Note builds an annotation whose chapter number and start id both come
 * from the length of the chapter title. Translate returns keys unchanged except for the subtitle
 * pattern, so grouping, decoding and captions can be read straight from keys and sample text.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Galnevo.PCL.Infrastructure;
using Xunit;
using Zenrizo.BRAVITOR.Clients.Core.Models.BookInfo;
using Zenrizo.BRAVITOR.Clients.Core.UI;
using Zenrizo.BRAVITOR.Common.Core.BookContent;

namespace PCL.Tests
{
	public class ListTests
	{
		/// <summary>
		/// Created for its constructor, which registers it with the service locator for code that
		/// resolves services that way.
		/// </summary>
		private readonly Fake fake = new Fake();

		private static AnnotationJavaScriptDTO Note(string chapter, string text, int rights = 0, string type = "note") => new AnnotationJavaScriptDTO
		{
			Id = Guid.NewGuid(), ChapterTitle = chapter, ChapterNumber = chapter.Length, Text = text, MarkedTextTruncated = "&lt;" + text,
			StartId = BravitorId.Parse(new string('a', 32) + "0000" + chapter.Length), AuthorType = 2, Rights = rights, AnnotationType = type,
			Modified = new DateTime(2020, 1, 2), FirstName = "Anna", LastName = "Berg"
		};

		/// <summary>
		/// Only the subtitle pattern gets a value, with its three placeholders separated by spaces,
		/// so a subtitle reads as kind, date and author.
		/// </summary>
		private static string Translate(string key) => key == "BookDetails_AnnotationCreatedPattern_Text" ? "{type} {time} {author}" : key;

		[Fact]
		public void AnnotationsAreGroupedByChapterTitleInOrderOfFirstAppearanceWithDecodedTexts()
		{
			var one = Note("One", "a &amp; b");
			var annotations = new List<AnnotationJavaScriptDTO> { one, Note("Three", "c"), Note("One", "d") };

			// The two notes in "One" form one group ahead of "Three", in order of first
			// appearance, and the hints are decoded, so "a &amp; b" becomes "a & b".
			var groups = ExpandableListParentItem.ConvertToReaderParentItems(annotations, Translate, d => d.ToString("yyyy-MM-dd"));

			Assert.Equal("One:a & b,d Three:c", string.Join(" ", groups.Select(g => g.Title + ":" + string.Join(",", g.ReaderListItems.Select(i => i.Hint)))));
			Assert.False(groups[0].IsEmptyPlaceholder);
			var row = groups[0].ReaderListItems[0];
			// The message is the marked text "&lt;a &amp; b" decoded to "<a & b", and chapter
			// number 3 is the length of "One".
			Assert.Equal((one.Id, "<a & b", one.StartId.ToString(), 3, 2), (row.Id, row.Message, row.StartId, row.ChapterNumber, row.AuthorType));
		}

		/// <summary>
		/// Rights 0 gives a private kind and rights 1 or 2 a public one, while the annotation type
		/// picks highlight or note.
		/// </summary>
		[Theory]
		[InlineData(0, "highlight", "Annotation_PrivateHighlight_Text")]
		[InlineData(0, "note", "Annotation_PrivateNote_Text")]
		[InlineData(1, "highlight", "Annotation_PublicHighlight_Text")]
		[InlineData(2, "note", "Annotation_PublicNote_Text")]
		public void AnnotationSubtitleNamesKindVisibilityTimeAndAuthor(int rights, string type, string kind)
		{
			var subtitle = ExpandableListParentItem.GenerateAnnotationSubtitle(Note("One", "x", rights, type), Translate, d => d.ToString("yyyy-MM-dd"));

			Assert.Equal(kind + " 2020-01-02 Anna Berg", subtitle);
		}

		[Fact]
		public void NoAnnotationsGiveOneEmptyPlaceholderGroup()
		{
			var groups = ExpandableListParentItem.ConvertToReaderParentItems(new List<AnnotationJavaScriptDTO>(), Translate, d => "");

			// An empty list still yields one group, flagged as a placeholder and titled with the
			// no-content key.
			var group = Assert.Single(groups);
			Assert.True(group.IsEmptyPlaceholder);
			Assert.Equal("ErrorMessages_SidePanel_NoContent_Text", group.Title);
			Assert.Empty(group.ReaderListItems);
		}

		[Fact]
		public void BookshelfBooksAreTheSameBookWhenTheirIdsAre()
		{
			var id = Guid.NewGuid();
			var books = new[] { new BookshelfBook { Id = id, Title = "a" }, new BookshelfBook { Id = Guid.NewGuid() }, new BookshelfBook { Id = id, Title = "b" } };

			// Equality goes by id alone: the first and third books differ in title but share an
			// id, which leaves two distinct books.
			Assert.Equal(2, books.Distinct(new BookshelfBookComparer()).Count());
		}
	}
}
