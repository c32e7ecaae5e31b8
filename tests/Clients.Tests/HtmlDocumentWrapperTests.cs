/*
 * Tests ClientReaderHtmlDocumentWrapper by loading a page, changing it and comparing the
 * serialized string. Most tests compare the whole output, so they pin exact placement and
 * formatting as well as content. Each test loads a document before it edits or reads anything.
 */
using System;
using System.Threading.Tasks;
using Xunit;
using Zenrizo.BRAVITOR.Clients.Infrastructure;
using Zenrizo.BRAVITOR.Common.Core.BookContent;

namespace Clients.Tests
{
	public class HtmlDocumentWrapperTests
	{
		/// <summary>
		/// The body tag carries an attribute, so BodyTop content has to go after the whole opening
		/// tag, not straight after "&lt;body".
		/// </summary>
		private const string Page = "<html><head><title>t</title></head><body class=\"c\"><p>a</p></body></html>";
		private readonly ClientReaderHtmlDocumentWrapper wrapper = new ClientReaderHtmlDocumentWrapper();

		/// <summary>
		/// The rows pin the three insertion points: just before &lt;/head&gt;, just after the
		/// opening body tag, and just before &lt;/body&gt;.
		/// </summary>
		[Theory]
		[InlineData(DomPosition.Head, "<html><head><title>t</title><i/></head><body class=\"c\"><p>a</p></body></html>")]
		[InlineData(DomPosition.BodyTop, "<html><head><title>t</title></head><body class=\"c\"><i/><p>a</p></body></html>")]
		[InlineData(DomPosition.BodyBottom, "<html><head><title>t</title></head><body class=\"c\"><p>a</p><i/></body></html>")]
		public void ContentGoesToTheChosenPosition(DomPosition position, string expected)
		{
			wrapper.LoadHtmlDocument(Page);

			wrapper.AddStringContent("<i/>", position);

			Assert.Equal(expected, wrapper.GetDocumentAsString());
		}

		[Fact]
		public void UnknownPositionIsRefused()
		{
			wrapper.LoadHtmlDocument(Page);

			// 99 is cast to DomPosition but matches none of the positions handled above, so the
			// insert is refused instead of being placed somewhere.
			Assert.Throws<ArgumentOutOfRangeException>(() => wrapper.AddStringContent("<i/>", (DomPosition)99));
		}

		[Fact]
		public void CssAndScriptAreWrappedInTypedElements()
		{
			wrapper.LoadHtmlDocument(Page);

			wrapper.AddCssElement("p{}", DomPosition.Head);
			wrapper.AddScriptElement("f()", DomPosition.BodyBottom);

			// Each block is added as one element with its type attribute, directly before the
			// closing tag of the position chosen.
			Assert.Contains("<style type=\"text/css\">p{}</style></head>", wrapper.GetDocumentAsString());
			Assert.Contains("<script type=\"text/javascript\">f()</script></body>", wrapper.GetDocumentAsString());
		}

		/// <summary>
		/// Every expected string is the whole document, so content placed at the wrong tag would
		/// change the output and fail the row.
		/// </summary>
		[Theory]
		[InlineData("<p>no body</p>", "<p>no body</p>")] // without the tag the insert is dropped
		[InlineData("<body><script>\n// </body>\n</script></body>", "<body><script>\n// </body>\n</script><i/></body>")] // a tag in a // comment line is skipped
		[InlineData("<body><a href=\"http://x.de/\">x</a></body>", "<body><a href=\"http://x.de/\">x</a><i/></body>")] // a link's // opens no comment
		public void OnlyARealTagTakesTheContent(string page, string expected)
		{
			wrapper.LoadHtmlDocument(page);

			wrapper.AddStringContent("<i/>", DomPosition.BodyBottom);

			Assert.Equal(expected, wrapper.GetDocumentAsString());
		}

		/// <summary>
		/// A src is rewritten to the given prefix plus the path parts plus the file name alone:
		/// "images/a.png" becomes "local/b/1/a.png", and single quotes become double quotes. Other
		/// attributes are left as they are, and an &lt;image&gt; tag is not treated as an image.
		/// </summary>
		[Theory]
		[InlineData("<img alt=\"x\" src='images/a.png'>", "<img alt=\"x\" src=\"local/b/1/a.png\">")]
		[InlineData("<img src=\"a.png\">", "<img src=\"local/b/1/a.png\">")]
		[InlineData("<IMG src=\"\">", "<IMG src=\"\">")] // an empty source stays untouched
		[InlineData("<image src=\"a.png\">", "<image src=\"a.png\">")]
		public async Task ImageSourcesPointToTheImageServer(string page, string expected)
		{
			wrapper.LoadHtmlDocument(page);

			await Wait.Within(wrapper.RedirectImageReferences("local", new[] { "b", "1" }));

			Assert.Equal(expected, wrapper.GetDocumentAsString());
		}

		[Fact]
		public async Task PlainTextDropsTheMarkup()
		{
			wrapper.LoadHtmlDocument(Page);

			Task<string> text = wrapper.GetPlainInnerTextFromDocument();
			await Wait.Within(text);

			// The title text "t" and the paragraph text "a" are joined with no separator.
			Assert.Equal("ta", text.Result);
		}
	}
}
