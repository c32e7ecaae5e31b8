using System;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Text;
using System.Text.Json;
using System.Text.Json.Nodes;
using System.Text.RegularExpressions;
using Android.App;
using Android.Content;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Galnevo.Android;
using Galnevo.Android.Views.Activities;
using Galnevo.Android.Views.Components;
using Galnevo.PCL.Infrastructure;
using Ninject;
using Zenrizo.BRAVITOR.Clients.Core.BackgroundWork;
using Zenrizo.BRAVITOR.Clients.Core.DomainServices;
using Zenrizo.BRAVITOR.Common.Core.BookContent;
using Xunit;

namespace Jobs.Tests
{
	/// <summary>
	/// The reader, on anna's "Basic Physics, 2nd edition" (BP-2) as <see cref="Books"/> built it. The stand-in web view
	/// runs no script, so the test sends the page's messages (its bridge calls) as the page would. Each test leaves
	/// the reader with the back key, as the user does.
	/// </summary>
	[Collection("app")]
	public partial class ReaderJobs : IDisposable
	{
		private const string Physics = "84dbacd7-c8ab-4603-9b23-952e18c8ec58";

		private readonly App app;

		public ReaderJobs(App app)
		{
			this.app = app;
		}

		[Fact]
		public void OpenReadsTheBookTurnsTheChapterAndResumesThePosition()
		{
			Open();
			Assert.Equal("Basic Physics, 2nd edition", Device.CurrentActivity.Title);
			App.On<Button>(Resource.Id.reader_nextChapter, v => v.PerformClick());
			Loaded(2);
			Send("notifyPositionChanged", "3", Word(3), string.Empty);
			using (var http = Server())
			{
				App.WaitFor(() => JsonNode.Parse(http.GetStringAsync(App.Server + "v1/BookUserSettings?BookId=" + Physics).Result) is var saved && (int)saved["ChapterNumber"] == 2 && (string)saved["CurrentElementId"] == Word(3));
			}

			Leave();
			Open(false);
			Loaded(2);
			Told("scrollToElementByBravitorId", $"'{Word(3)}',-80");
		}

		[Fact]
		public void TheContentsPanelListsTheChaptersAndAnInBookLinkLoadsItsChapter()
		{
			Open();
			App.On<Button>(Resource.Id.bottomPanel_contents, v => v.PerformClick());
			App.On<ExpandableListView>(Resource.Id.sidepanel_listview, v => v.PerformItemClick(null, 1, 1));
			Assert.Equal(new[] { "Chapter 1", "Chapter 2", "The storm" }, Rows(Resource.Id.sidepanel_listview));
			App.On<ExpandableListView>(Resource.Id.sidepanel_listview, v => v.PerformItemClick(null, 2, 2));
			Loaded(2);
			Told("handleInBookLink", $"'#{Word(1)}'");

			Send("navigateToChapter", "1", "#" + Word(5));
			Loaded(1);
			Told("handleInBookLink", $"'#{Word(5)}'");
		}

		[Fact]
		public void BookmarksFromTheServerAreListedJumpedToAndDeleted()
		{
			Open();
			var id = Guid.NewGuid();
			Save(Server(), "Bookmarks", "ChangedBookmark", new JsonObject { ["Id"] = id, ["BookId"] = Physics, ["ChapterNumber"] = 2, ["Created"] = DateTime.UtcNow, ["StartId"] = Word(4), ["Text"] = "Storm scene", ["IsDeleted"] = false, ["BookVersion"] = 2 });
			app.RunJob("SyncUserContentWithServerJob");

			App.On<Button>(Resource.Id.bottomPanel_bookmarks, v => v.PerformClick());
			RowsAre(Resource.Id.bookmarksSidePanelListView, "Chapter 2", "Storm scene");
			App.On<ExpandableListView>(Resource.Id.bookmarksSidePanelListView, v => v.PerformItemClick(null, 1, 1));
			Loaded(2);
			App.WaitFor(() => Device.Run(() => Device.CurrentActivity.FindViewById(Resource.Id.sidePanel).Visibility == ViewStates.Gone));

			App.On<Button>(Resource.Id.bottomPanel_bookmarks, v => v.PerformClick());
			RowsAre(Resource.Id.bookmarksSidePanelListView, "Chapter 2", "Storm scene");
			App.On<ExpandableListView>(Resource.Id.bookmarksSidePanelListView, v => v.GetChildAt(1).FindViewById<ImageView>(Resource.Id.TrashCanBin).PerformClick());
			RowsAre(Resource.Id.bookmarksSidePanelListView, "No entries");
			app.RunJob("SaveUserContentJob");
			app.RunJob("SyncUserContentWithServerJob");
			Assert.True((bool)Saved("Bookmarks", "ReadingUserBookmarks", i => (Guid)i["Id"] == id)["IsDeleted"]);
		}

		[Fact]
		public void HighlightsAndNotesAreListedFilteredByAuthorJumpedToAndDeleted()
		{
			Open();
			var highlight = Guid.NewGuid();
			Save(Server(), "Annotations", "ChangedAnnotation", Annotation(highlight, 1, 1, 2, "keeper climbed", string.Empty, 0));
			Save(App.LogInElsewhere("tom@example.com", "tom-secret"), "Annotations", "ChangedAnnotation", Annotation(Guid.NewGuid(), 2, 1, 1, "storm", "Mind the storm", 1));

			app.RunJob("SyncUserContentWithServerJob");
			App.On<Button>(Resource.Id.bottomPanel_highlightsAndNotes, v => v.PerformClick());
			string[] own = { "Chapter 1", "[...] keeper climbed [...]" }, trainer = { "Chapter 2", "[...] storm [...]" }, both = own.Concat(trainer).ToArray();
			foreach (var (personal, trainers, classmates, rows) in new[] { (true, false, false, own), (true, true, false, both), (false, true, false, trainer), (false, true, true, trainer), (true, true, true, both) })
			{
				Check(Resource.Id.buttonPersonal, personal);
				Check(Resource.Id.buttonTrainer, trainers);
				Check(Resource.Id.buttonClassmate, classmates);
				RowsAre(Resource.Id.sidepanel_listview, rows);
			}

			App.On<ExpandableListView>(Resource.Id.sidepanel_listview, v => v.PerformItemClick(null, 3, 3));
			Loaded(2);
			App.WaitFor(() => Device.Run(() => Device.CurrentActivity.FindViewById(Resource.Id.sidePanel).Visibility == ViewStates.Gone));

			App.On<Button>(Resource.Id.bottomPanel_highlightsAndNotes, v => v.PerformClick());
			RowsAre(Resource.Id.sidepanel_listview, both);
			App.On<ExpandableListView>(Resource.Id.sidepanel_listview, v => v.GetChildAt(1).FindViewById<ImageView>(Resource.Id.TrashCanBin).PerformClick());
			RowsAre(Resource.Id.sidepanel_listview, trainer);
			app.RunJob("SaveUserContentJob");
			app.RunJob("SyncUserContentWithServerJob");
			Assert.True((bool)Saved("Annotations", "ReadingUserAnnotations", i => (Guid)i["Id"] == highlight)["IsDeleted"]);
		}

		[Theory]
		[InlineData("", "Please enter at least 1 characters.", "Book")]
		[InlineData("storm", null, "Book (1)", "Chapter 2", "A storm came over the sea and the light kept the ships away from the rocks. ")]
		public void SearchInTheBookListsTheHitsOfAWordByChapter(string query, string toast, string tab, params string[] rows)
		{
			Open();
			App.On<Button>(Resource.Id.readerMenu_loupe, v => v.PerformClick());
			App.On<EditText>(Resource.Id.sidepanel_search_edit_view, v => v.Text = query);
			App.On<Button>(Resource.Id.sidepanel_search_button, v => v.PerformClick());

			App.WaitFor(() => Device.Run(() => Device.CurrentActivity.FindViewById<Button>(Resource.Id.sidepanel_search_tabbar_buch_button).Text) == tab);
			Assert.Equal(toast, toast == null ? null : Device.LastToast);
			RowsAre(Resource.Id.sidepanel_book_listview, rows);
		}

		[Fact]
		public void SearchInTheNotesFindsTheWordOfAnOwnNote()
		{
			Open();
			var note = Guid.NewGuid();
			Save(Server(), "Annotations", "ChangedAnnotation", Annotation(note, 1, 4, 4, "stairs", "Count the pulleys", 0));
			app.RunJob("SyncUserContentWithServerJob");
			try
			{
				App.On<Button>(Resource.Id.readerMenu_loupe, v => v.PerformClick());
				App.On<EditText>(Resource.Id.sidepanel_search_edit_view, v => v.Text = "pulleys");
				App.On<Button>(Resource.Id.sidepanel_search_button, v => v.PerformClick());

				App.WaitFor(() => Device.Run(() => Device.CurrentActivity.FindViewById<Button>(Resource.Id.sidepanel_search_tabbar_notizen_button).Text) == "Notes (1)");
				App.On<ExpandableListView>(Resource.Id.sidepanel_notes_listview, v => Assert.Equal(ViewStates.Visible, v.Visibility));
				RowsAre(Resource.Id.sidepanel_notes_listview, "Chapter 1", "stairs of the lighthouse every evening. ");
			}
			finally
			{
				Save(Server(), "Annotations", "ChangedAnnotation", new JsonObject { ["Id"] = note, ["BookId"] = Physics, ["StartId"] = Word(4), ["EndId"] = Word(4), ["IsDeleted"] = true, ["BookVersion"] = 2 });
				app.RunJob("SyncUserContentWithServerJob");
			}
		}

		[Fact]
		public void TheInformationPanelShowsTheBooksMetaData()
		{
			Open();
			App.On<Button>(Resource.Id.readerMenu_info, v => v.PerformClick());

			App.On<TextView>(Resource.Id.BookInfo_Title, v => Assert.Equal("Basic Physics, 2nd edition", v.Text));
			App.On<TextView>(Resource.Id.BookInfo_Identifier, v => Assert.Equal("84db", v.Text));
			App.On<TextView>(Resource.Id.BookInfo_Version, v => Assert.Equal("Version: 2", v.Text));
			App.On<TextView>(Resource.Id.BookInfo_Author, v => Assert.Equal("Authors: Ada Writer", v.Text));
			App.On<TextView>(Resource.Id.BookInfo_Abstract, v => Assert.Equal("A book to read in tests.", v.Text));
		}

		/// <summary>The server has two files for BP-2; the trainers' one is not for anna. A tap on a file downloads it; one that the server fails to give is not reported as saved.</summary>
		[Fact]
		public void TheFilesPanelListsTheServersAdditionalFilesOfTheBook()
		{
			Open();
			app.RunJob("UpdateAdditionalContentJob");
			App.On<Button>(Resource.Id.readerMenu_paperclip, v => v.PerformClick());
			App.On<Button>(Resource.Id.reader_nextChapter, v => v.PerformClick());
			Loaded(2);

			App.WaitFor(() => Device.Run(() =>
			{
				var list = Device.CurrentActivity.FindViewById<ListView>(Resource.Id.Additional_Files_ListView);
				return Enumerable.Range(0, list.ChildCount).Select(i => list.GetChildAt(i).FindViewById<TextView>(Resource.Id.title).Text).SequenceEqual(new[] { "Formula sheet" });
			}));

			var downloaded = Path.Combine(Android.OS.Environment.GetExternalStoragePublicDirectory(Android.OS.Environment.DirectoryDownloads).ToString(), "formulas.txt");
			var served = Path.Combine(app.ServerFiles, "formulas.txt");
			var bytes = File.ReadAllBytes(served);
			File.Delete(served);
			try
			{
				// A file that the server fails to give is not reported as saved.
				App.On<ListView>(Resource.Id.Additional_Files_ListView, v => v.PerformItemClick(null, 0, 0));
				App.WaitFor(() => Device.Run(() => AndroidHUD.AndHUD.Shared.CurrentStatus) == null);
				Assert.NotEqual("formulas.txt", Device.LastToast);
			}
			finally
			{
				File.WriteAllBytes(served, bytes);
			}

			File.Delete(downloaded);
			App.On<ListView>(Resource.Id.Additional_Files_ListView, v => v.PerformItemClick(null, 0, 0));
			App.WaitFor(() => Device.LastToast == "formulas.txt");
			Assert.Equal(File.ReadAllBytes(Path.Combine(app.ServerFiles, "formulas.txt")), File.ReadAllBytes(downloaded));
		}

		/// <summary>The image of chapter 1 is served to the page by the reader's web view client, and a tap on it shows it in a dialog; a tap on one the book lacks shows nothing, and the reader goes on.</summary>
		[Fact]
		public void ABookImageIsServedToThePageAndShownWhenTapped()
		{
			Open();
			var src = Regex.Match(WebView.Data, "<img src=\"([^\"]+)\"").Groups[1].Value;
			var image = File.ReadAllBytes(Path.Combine(app.ServerFiles, Physics + ".png"));
			var served = Device.Run(() => WebView.WebViewClient.ShouldInterceptRequest(WebView, src));
			using (var data = served.Data)
			using (var bytes = new MemoryStream())
			{
				data.CopyTo(bytes);
				Assert.Equal("image/png", served.MimeType);
				Assert.Equal(image, bytes.ToArray());
			}

			Assert.True(Send("bookImageClicked", src.Substring(0, src.LastIndexOf('/') + 1) + "missing.png"));
			Assert.Null(Device.Run(() => Device.CurrentDialog));
			Assert.IsType<ReaderActivity>(Device.CurrentActivity);
			Assert.True(Send("bookImageClicked", src));
			var dialog = Device.Run(() => (AlertDialog)Device.CurrentDialog);
			Assert.Equal(image, Device.Run(() => dialog.ContentView.FindViewById<ImageView>(Resource.Id.bookImageView).Bitmap.Data));
			Device.Run(() => dialog.GetButton((int)DialogButtonType.Negative).PerformClick());
		}

		/// <summary>The page as the reader builds it from the book's chapter: the words in their spans, the reader's script, style and templates.</summary>
		[Fact]
		public void TheChapterPageHoldsTheBooksWordsWithTheReadersScriptAndStyle()
		{
			Open();
			var html = WebView.Data;
			foreach (var (word, n) in Books.Chapters[0].Split(' ').Select((w, n) => (w, n)))
			{
				Assert.Contains($"<span class=\"bravitor-word\" id=\"{Word(n)}\">{word} </span>", html);
			}

			Assert.Contains("fromClient: { call: function (module, method, args)", html);
			Assert.Contains(".annotation.own {", html);
			Assert.Contains("id=\"annotator-menu\"", html);
			Assert.Matches(@"window\.defaultAnnotationRights = \d+;", html);
			Assert.DoesNotMatch(@"\[\w+_Text\]|<%", html);
		}

		/// <summary>The page's bridge calls are the reader's: one it does not know, or with the wrong number of arguments, changes nothing; a link within the chapter is left to the web view.</summary>
		[Fact]
		public void ThePagesUnknownOrMalformedBridgeCallsAreIgnored()
		{
			Open();
			Assert.True(Send("noSuchCall", "2"));
			Assert.True(Send("navigateToChapter", "2"));
			Assert.False(Device.Run(() => ((ReaderActivity)Device.CurrentActivity).HandleLink("#" + Word(2))));
			Assert.Equal(1, Device.Run(() => ((ReaderActivity)Device.CurrentActivity).ViewModel.CurrentChapter));
		}

		/// <summary>After the page's bridge is ready the reader hands it the display and annotation settings, and the search hits of the chapter shown.</summary>
		[Fact]
		public void TheReaderHandsThePageItsSettingsAndTheSearchHitsInTheBridgesFormat()
		{
			Open();
			Told("applySettings", @"\d,'(times|segoe|verdana)','white'", true);
			Told("applyAnnotationSettings", "'(true|false)','(true|false)','(true|false)'", true);

			App.On<Button>(Resource.Id.readerMenu_loupe, v => v.PerformClick());
			App.On<EditText>(Resource.Id.sidepanel_search_edit_view, v => v.Text = "storm");
			App.On<Button>(Resource.Id.sidepanel_search_button, v => v.PerformClick());
			RowsAre(Resource.Id.sidepanel_book_listview, "Chapter 2", "A storm came over the sea and the light kept the ships away from the rocks. ");
			App.On<ExpandableListView>(Resource.Id.sidepanel_book_listview, v => v.PerformItemClick(null, 1, 1));
			Loaded(2);
			Told("attentionToByPositions", "[1]");
		}

		/// <summary>Opening a side panel replaces the open one; the back key closes it before it leaves the reader.</summary>
		[Fact]
		public void ASidePanelReplacesTheOpenOneAndBackClosesItFirst()
		{
			Open();
			App.On<Button>(Resource.Id.bottomPanel_contents, v => v.PerformClick());
			App.On<ExpandableListView>(Resource.Id.sidepanel_listview, v => { });
			App.On<Button>(Resource.Id.readerMenu_info, v => v.PerformClick());
			App.On<TextView>(Resource.Id.BookInfo_Title, v => { });
			Assert.Null(Device.Run(() => Device.CurrentActivity.FindViewById(Resource.Id.sidepanel_listview)));

			Device.Back();
			App.WaitFor(() => Device.Run(() => Device.CurrentActivity.FindViewById(Resource.Id.sidePanel).Visibility == ViewStates.Gone && Device.CurrentActivity.FindViewById(Resource.Id.BookInfo_Title) == null));
			Assert.IsType<ReaderActivity>(Device.CurrentActivity);
			Device.Back();
			App.WaitFor(() => Device.CurrentActivity is BookshelfActivity);
		}

		private static HybridWebView WebView => Device.Run(() => Device.CurrentActivity.FindViewById<HybridWebView>(Resource.Id.reader_webview));

		/// <summary>The text of the page the reader has loaded.</summary>
		private static string Page() => Regex.Replace(WebView.Data ?? string.Empty, "<[^>]*>", string.Empty);

		/// <summary>The id of the n-th word's span, as <see cref="Books"/> numbers them in each chapter.</summary>
		private static string Word(int n) => BravitorId.Parse(new Guid(Physics).ToString("N").ToUpperInvariant() + "00000").SetLocationPart(n).ToString();

		/// <summary>Sends a message of the page to the app, as appAndroid.js does; true if the reader took it as its own.</summary>
		private static bool Send(string function, params string[] parameters)
			=> Device.Run(() => ((ReaderActivity)Device.CurrentActivity).HandleLink("bridge:" + function + "?" + Uri.EscapeDataString(JsonSerializer.Serialize(parameters))));

		/// <summary>Waits for the reader to hand the web view its call of the page's method (of bookContent unless given) with these arguments (a pattern if asked).</summary>
		private static void Told(string method, string arguments, bool pattern = false, string module = "bookContent")
		{
			var call = Regex.Escape($"bridge.fromClient.call('{module}', '{method}', [") + (pattern ? arguments : Regex.Escape(arguments)) + Regex.Escape("]);");
			var view = WebView;
			try
			{
				App.WaitFor(() => Device.Run(() => view.Scripts.Any(s => Regex.IsMatch(s, "^" + call + "$"))));
			}
			catch (Exception)
			{
				Assert.Contains(Device.Run(() => view.Scripts.ToArray()), s => Regex.IsMatch(s, "^" + call + "$"));
			}
		}

		/// <summary>Waits for the chapter's page, then sends its "bridge initialised" message.</summary>
		private static void Loaded(int chapter)
		{
			App.WaitFor(() => Page().Contains(Books.Chapters[chapter - 1]));
			Send("notifyJavaScriptBridgeInitialized");
		}

		/// <summary>The texts of a side panel's list rows (chapter titles, then entries), with all groups expanded.</summary>
		private static string[] Rows(int list) => Device.Run(() =>
		{
			var view = Device.CurrentActivity.FindViewById<ExpandableListView>(list);
			TextView Title(int i) => view.GetChildAt(i).FindViewById<TextView>(Resource.Id.TitleTextField);
			for (var group = Enumerable.Range(0, view.ChildCount).Count(i => Title(i) != null) - 1; group >= 0; group--)
			{
				view.ExpandGroup(group);
			}

			return Enumerable.Range(0, view.ChildCount).Select(i => (Title(i) ?? view.GetChildAt(i).FindViewById<TextView>(Resource.Id.HighlightText)).Text).ToArray();
		});

		/// <summary>Sets a check box of the open side panel as the user does, by tapping it.</summary>
		private static void Check(int box, bool on) => App.On<CheckBox>(box, v =>
		{
			if (v.Checked != on)
			{
				v.PerformClick();
			}
		});

		/// <summary>Waits for a side panel's list to show these rows.</summary>
		private static void RowsAre(int list, params string[] rows)
		{
			try
			{
				App.WaitFor(() => Rows(list).SequenceEqual(rows));
			}
			catch (Exception)
			{
				Assert.Equal(rows, Rows(list));
			}
		}

		/// <summary>Logs anna in, goes on to the bookshelf, downloads BP-2 if needed and opens it from its menu, at chapter 1 unless resuming.</summary>
		private void Open(bool atStart = true)
		{
			App.LogInToBookshelf();
			var books = app.Get<BookProvider>();
			if (books.GetBookState(Physics) != BookProvider.BookState.Downloaded)
			{
				BookshelfJobs.BookMenu("BP-2", Resource.Id.action_download);
				App.WaitFor(() => books.GetBookState(Physics) == BookProvider.BookState.Downloaded);
			}

			BookshelfJobs.BookMenu("BP-2", Resource.Id.action_open);
			App.WaitFor(() => Device.CurrentActivity is ReaderActivity);
			if (atStart)
			{
				App.WaitFor(() => Page().Length > 0);
				var chapter = Page().Contains(Books.Chapters[0]) ? 1 : 2;
				Loaded(chapter);
				if (chapter == 2)
				{
					App.On<Button>(Resource.Id.reader_previousChapter, v => v.PerformClick());
					Loaded(1);
				}
			}
		}

		/// <summary>Leaves the reader with the back key (which first closes an open side panel).</summary>
		private static void Leave()
		{
			if (Device.CurrentActivity is ReaderActivity reader)
			{
				Device.Run(() => reader.CloseSidePanel(false));
				Device.Back();
				App.WaitFor(() => Device.CurrentActivity is BookshelfActivity);
			}
		}

		public void Dispose() => Leave();


		/// <summary>A client of the server with the app's session token (a second login would end the app's session).</summary>
		private HttpClient Server()
		{
			var storage = typeof(ILoginService).Assembly.GetType("Zenrizo.BRAVITOR.Clients.Core.WebServiceClients.Internal.Interfaces.IWebServiceAuthenticationStorage");
			var http = new HttpClient();
			http.DefaultRequestHeaders.TryAddWithoutValidation("Authorization", (string)storage.GetProperty("CurrentToken").GetValue(app.Kernel.Get(storage)));
			return http;
		}

		/// <summary>Puts a bookmark or annotation on the server, as another device of the client's user would.</summary>
		private static void Save(HttpClient client, string service, string kind, JsonObject item)
		{
			using (var http = client)
			{
				var body = new JsonObject { [kind] = item }.ToJsonString();
				Assert.True(http.PutAsync(App.Server + "v1/" + service, new StringContent(body, Encoding.UTF8, "application/json")).Result.IsSuccessStatusCode);
			}
		}

		private static JsonObject Annotation(Guid id, int chapter, int start, int end, string marked, string text, int rights) => new JsonObject
		{
			["Id"] = id, ["BookId"] = Physics, ["ChapterNumber"] = chapter, ["Created"] = DateTime.UtcNow, ["Modified"] = DateTime.UtcNow, ["StartId"] = Word(start), ["EndId"] = Word(end),
			["MarkedText"] = marked, ["Text"] = text, ["Rights"] = rights, ["IsDeleted"] = false, ["BookVersion"] = 2
		};

		/// <summary>The server's copy of the app user's bookmark or annotation that fits, if it has one.</summary>
		private JsonNode Saved(string service, string list, Func<JsonNode, bool> which)
		{
			using (var http = Server())
			{
				return JsonNode.Parse(http.GetStringAsync(App.Server + "v1/" + service + "?BookId=" + Physics).Result)[list].AsArray().SingleOrDefault(i => which(i));
			}
		}
	}
}
