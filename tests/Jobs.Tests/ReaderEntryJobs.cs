/*
 * Exercises the reader's entries that create or change user content: bookmarks, highlights and
 * notes from a page selection, notes tapped in the page, display settings, go to position and the
 * settings screen. Page events such as notifyPositionChanged are passed with Send, and what the
 * reader asks of the page is checked with Told. Synced reruns the sync job until the server holds
 * a matching item. Each test that adds content removes it again in a finally block and syncs, so
 * other reader tests find the same items. The dialog helpers work on Device.CurrentDialog, so they
 * only see the dialog on top.
 */
using System;
using System.Linq;
using System.Text.Json.Nodes;
using Android.App;
using Android.Content;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Galnevo.Android;
using Galnevo.Android.Views.Activities;
using Zenrizo.BRAVITOR.Clients.Core.DomainServices;
using Zenrizo.BRAVITOR.Clients.Core.UI;
using Xunit;

namespace Jobs.Tests
{
	/// <summary>
	/// The reader's entries that make something: a bookmark, a highlight or note from a selection of the page, a
	/// note tapped in the page, the display settings, go to position and the settings screen. What a test adds is
	/// taken away again, as the other reader tests count the items of the book.
	/// </summary>
	public partial class ReaderJobs
	{
		[Fact]
		public void AnAddedBookmarkIsListedAndSyncedToTheServer()
		{
			Open();
			// Sets the reading position to word 3, which the new bookmark then takes as its
			// StartId.
			Send("notifyPositionChanged", "3", Word(3), string.Empty);
			App.On<Button>(Resource.Id.bottomPanel_addBookmark, v => v.PerformClick());
			var dialog = Dialog("Add bookmark");
			Device.Run(() => In<EditText>(dialog, Resource.Id.bookmarkDialog_descriptionInput).Text = "The stairs");
			Press(dialog, DialogButtonType.Positive);
			try
			{
				App.On<Button>(Resource.Id.bottomPanel_bookmarks, v => v.PerformClick());
				// The bookmarks panel lists a chapter row and then the new bookmark's text.
				RowsAre(Resource.Id.bookmarksSidePanelListView, "Chapter 1", "The stairs");
				// Synced waits for a live server bookmark with this text; its StartId must be the
				// position set above.
				Assert.Equal(Word(3), (string)Synced("Bookmarks", "ReadingUserBookmarks", i => Live(i) && (string)i["Text"] == "The stairs")["StartId"]);
			}
			finally
			{
				// Every bookmark with the test's text is removed, so a failed earlier run cannot
				// leave extras behind.
				foreach (var bookmark in Device.Run(() => ((ReaderActivity)Device.CurrentActivity).ViewModel.Bookmarks.Where(b => b.Text == "The stairs").ToArray()))
				{
					app.Get<IUserContentManager>().DeleteBookmark(bookmark.Id);
				}

				app.RunJob("SyncUserContentWithServerJob");
			}
		}

		[Fact]
		public void ASelectionBecomesAHighlightOrASharedNoteOnTheServer()
		{
			Open();
			// Both start as null, so the finally block can pass whatever was created; Delete skips
			// nulls.
			JsonNode highlight = null, note = null;
			try
			{
				Select(1, 2, "keeper climbed", Resource.Id.add_highlight);
				highlight = Synced("Annotations", "ReadingUserAnnotations", i => Live(i) && (string)i["MarkedText"] == "keeper climbed");
				// After a highlight the reader tells the page's annotations module to drop the
				// selection.
				Told("removeSelection", string.Empty, module: "annotations");
				// A plain highlight has no text and Rights 0.
				Assert.Equal((Word(1), Word(2), string.Empty, 0), ((string)highlight["StartId"], (string)highlight["EndId"], (string)highlight["Text"], (int)highlight["Rights"]));

				Select(5, 6, "of the", Resource.Id.add_note);
				var dialog = Dialog("Note");
				Device.Run(() => In<EditText>(dialog, Resource.Id.noteDialog_editField).Text = "Count the steps");
				// Choosing the class-and-trainer option gives the saved note Rights 1.
				Device.Run(() => In<RadioButton>(dialog, Resource.Id.noteDialog_classAndTrainerRadio).PerformClick());
				Press(dialog, DialogButtonType.Positive);
				note = Synced("Annotations", "ReadingUserAnnotations", i => Live(i) && (string)i["MarkedText"] == "of the");
				Assert.Equal((Word(5), Word(6), "Count the steps", 1), ((string)note["StartId"], (string)note["EndId"], (string)note["Text"], (int)note["Rights"]));
			}
			finally
			{
				Delete((string)highlight?["Id"], (string)note?["Id"]);
			}
		}

		/// <summary>Tom's note comes from the server; the reader shows trainers' notes once the user asks for them.</summary>
		[Fact]
		public void AnOwnNoteTappedInThePageIsEditedOrDeletedAnothersIsOnlyShown()
		{
			Open();
			var trainers = Guid.NewGuid();
			string own = null;
			// Another user saves a Rights 1 annotation on the server under a fresh id, and the
			// sync below brings it into this app.
			Save(App.LogInElsewhere("tom@example.com", "tom-secret"), "Annotations", "ChangedAnnotation", Annotation(trainers, 1, 7, 7, "every", "Read this twice", 1));
			app.RunJob("SyncUserContentWithServerJob");
			try
			{
				App.On<Button>(Resource.Id.bottomPanel_highlightsAndNotes, v => v.PerformClick());
				// Turns on the trainers' notes in the side panel; Back closes the panel again.
				Check(Resource.Id.buttonTrainer, true);
				Device.Back();
				Select(4, 4, "stairs", Resource.Id.add_note);
				var dialog = Dialog("Note");
				Device.Run(() => In<EditText>(dialog, Resource.Id.noteDialog_editField).Text = "Count the steps");
				Press(dialog, DialogButtonType.Positive);
				own = (string)Synced("Annotations", "ReadingUserAnnotations", i => Live(i) && (string)i["MarkedText"] == "stairs")["Id"];
				// Both annotations must reach the page before either can be tapped.
				Shown(own);
				Shown(trainers.ToString());

				Send("annotationClicked", trainers.ToString(), "1");
				dialog = Dialog("View note");
				Device.Run(() =>
				{
					// Another user's note shows its marked text and note but cannot be edited, and
					// is marked public.
					Assert.Equal(("every", "Read this twice", false, "Public note"), (In<TextView>(dialog, Resource.Id.noteDialog_noteText).Text, In<EditText>(dialog, Resource.Id.noteDialog_editField).Text, In<EditText>(dialog, Resource.Id.noteDialog_editField).Enabled, In<TextView>(dialog, Resource.Id.noteDialog_publicStateText).Text));
					Assert.Equal(new[] { ViewStates.Gone, ViewStates.Gone }, new[] { In<View>(dialog, Resource.Id.noteDialog_radioGroup).Visibility, In<View>(dialog, Resource.Id.viewAndEditNote_trashCan).Visibility });
					// GetButton returns null here, as the view-only dialog has no confirm button.
					Assert.Null(dialog.GetButton((int)DialogButtonType.Positive));
				});
				Press(dialog, DialogButtonType.Negative);

				Send("annotationClicked", own, "0");
				dialog = Dialog("View and edit note");
				Device.Run(() => In<EditText>(dialog, Resource.Id.noteDialog_editField).Text = "Count the pulleys");
				Press(dialog, DialogButtonType.Positive);
				Synced("Annotations", "ReadingUserAnnotations", i => Live(i) && (string)i["Text"] == "Count the pulleys");

				Send("annotationClicked", own, "0");
				dialog = Dialog("View and edit note");
				Device.Run(() => In<ImageView>(dialog, Resource.Id.viewAndEditNote_trashCan).PerformClick());
				// After the trash can, the server keeps the item with this id, marked deleted.
				Synced("Annotations", "ReadingUserAnnotations", i => (string)i["Id"] == own && !Live(i));
			}
			finally
			{
				// The other user marks their annotation deleted, so later syncs drop it from this
				// app.
				Save(App.LogInElsewhere("tom@example.com", "tom-secret"), "Annotations", "ChangedAnnotation", new JsonObject { ["Id"] = trainers, ["BookId"] = Physics, ["StartId"] = Word(7), ["EndId"] = Word(7), ["IsDeleted"] = true, ["BookVersion"] = 2 });
				Delete(own);
			}
		}

		[Fact]
		public void DisplaySettingsGoToThePageAndAreKeptForTheNextOpening()
		{
			Open();
			App.On<Button>(Resource.Id.bottomPanel_textSize, v => v.PerformClick());
			var dialog = Dialog("Display settings");
			Device.Run(() =>
			{
				// Spinner positions 2 and 4 are the font and size that the stored settings show as
				// Verdana and VeryLarge.
				In<Spinner>(dialog, Resource.Id.displaySettingsDialog_fontSelection).SetSelection(2);
				In<Spinner>(dialog, Resource.Id.displaySettingsDialog_sizeSelection).SetSelection(4);
			});
			Press(dialog, DialogButtonType.Positive);
			Told("applySettings", "5,'verdana','white'");
			// Besides what the page is told, the choice must also be saved in the local user
			// settings.
			var stored = app.Get<ILocalUserSettingsService>().LoadSettingsOrDefaultAsync().Result;
			Assert.Equal((FontFamily.Verdana, FontSize.VeryLarge), (stored.SelectedFontFamily, stored.SelectedFontSize));

			Leave();
			Open();
			// After leaving and reopening, the reader sends the same settings to the page again.
			Told("applySettings", "5,'verdana','white'");
		}

		[Fact]
		public void GoToPositionShowsWhereTheReaderIsAndScrollsThePageToTheWord()
		{
			Open();
			Send("notifyPositionChanged", "3", Word(3), string.Empty);
			// The bottom panel shows the position set by the page message.
			App.On<TextView>(Resource.Id.bottomPanel_readingPosition, v => Assert.Equal("1 - 3", v.Text));
			App.On<Button>(Resource.Id.bottomPanel_goToPosition, v => v.PerformClick());
			var dialog = Dialog("Go to position");
			// The dialog's example shows the current position.
			Device.Run(() => Assert.Equal("3", In<TextView>(dialog, Resource.Id.goToPositionDialog_example).Text));
			Device.Run(() => In<EditText>(dialog, Resource.Id.goToPositionDialog_positionCodeInput).Text = "7");
			Press(dialog, DialogButtonType.Positive);
			Told("scrollTo", "7,-80");
		}

		[Fact]
		public void TheSettingsOfTheReaderWarnThatClearingTheCacheRemovesTheBookBeingRead()
		{
			Open();
			App.On<Button>(Resource.Id.readerMenu_settings, v => v.PerformClick());
			App.WaitFor(() => Device.CurrentActivity is SettingsActivity);
			App.On<LinearLayout>(Resource.Id.settingsClearCache, v => v.PerformClick());
			var dialog = Dialog("Clear cache");
			Assert.Equal("Delete all downloaded books and cached data from this device? This also removes the book you are reading.", dialog.Message);
			// Cancelling keeps the cache and the book open in the reader.
			Press(dialog, DialogButtonType.Negative);
			Device.Back();
			// Back must return to the reader, not to the bookshelf.
			App.WaitFor(() => Device.CurrentActivity is ReaderActivity);
		}

		/// <summary>Refused input keeps its dialog open with the reason, and nothing is added.</summary>
		[Fact]
		public void ABookmarkNoteOrPositionThatIsRefusedSaysWhyAndAddsNothing()
		{
			Open();
			App.On<Button>(Resource.Id.bottomPanel_addBookmark, v => v.PerformClick());
			var dialog = Dialog("Add bookmark");
			// 401 characters is one more than the 400 the refusal names.
			Device.Run(() => In<EditText>(dialog, Resource.Id.bookmarkDialog_descriptionInput).Text = new string('a', 401));
			Refused(dialog, "Bookmark Validation Failed: Bookmark text is longer then 400 chars");

			Select(1, 1, "keeper", Resource.Id.add_note);
			dialog = Dialog("Note");
			// Markup in the note text is refused.
			Device.Run(() => In<EditText>(dialog, Resource.Id.noteDialog_editField).Text = "<b>Keeper</b>");
			Refused(dialog, "Annotation Validation Failed: Annotation contains malicious text");

			App.On<Button>(Resource.Id.bottomPanel_goToPosition, v => v.PerformClick());
			dialog = Dialog("Go to position");
			Device.Run(() => In<EditText>(dialog, Resource.Id.goToPositionDialog_positionCodeInput).Text = "seven");
			Refused(dialog, "This is not a valid position.");

			// Confirms that none of the refused inputs reached the reader's lists or the page.
			var reader = Device.Run(() => ((ReaderActivity)Device.CurrentActivity).ViewModel);
			Assert.DoesNotContain(reader.Bookmarks, b => b.Text.Length > 400);
			Assert.DoesNotContain(reader.GetAnnotationList().Result, a => a.MarkedText == "keeper");
			Assert.DoesNotContain(Device.Run(() => WebView.Scripts.ToArray()), s => s.Contains("'scrollTo'"));
		}

		/// <summary>Waits for the open dialog with this title.</summary>
		private static AlertDialog Dialog(string title)
		{
			AlertDialog dialog = null;
			// The as-cast gives null when no dialog is open or it is not an AlertDialog, so the
			// wait keeps polling.
			App.WaitFor(() => (dialog = Device.CurrentDialog as AlertDialog)?.Title == title);
			return dialog;
		}

		private static T In<T>(AlertDialog dialog, int id) where T : View => dialog.ContentView.FindViewById<T>(id);

		/// <summary>
		/// Throws if the dialog has no such button, so use it only where the button exists.
		/// </summary>
		private static void Press(AlertDialog dialog, DialogButtonType button) => Device.Run(() => dialog.GetButton((int)button).PerformClick());

		/// <summary>Confirms the dialog, which stays open with the reason as a toast, then cancels it.</summary>
		private static void Refused(AlertDialog dialog, string reason)
		{
			Press(dialog, DialogButtonType.Positive);
			// The dialog must still be the current one after the confirm press, with the reason
			// shown as the last toast.
			Assert.Equal((reason, dialog), (Device.LastToast, Device.CurrentDialog));
			// Cancelling closes the dialog, so the next step starts with none open.
			Press(dialog, DialogButtonType.Negative);
		}

		/// <summary>Selects words of the page as the user does, chooses an entry of the menu shown by the selection, and answers the reader's question for it as the page does.</summary>
		private static void Select(int first, int last, string text, int entry)
		{
			// The order matters: the selection begins and ends, then the menu entry is chosen,
			// then the reader asks the page for the selected text, and only the answer to that
			// question yields the start word, end word and text.
			Send("selectionBegan");
			Send("selectionEnded", "12;40;180;58");
			App.On<Button>(entry, v => v.PerformClick());
			Told("getSelectedText", string.Empty, module: "annotations");
			Send("notifySelectedText", Word(first), Word(last), text);
		}

		/// <summary>
		/// A missing or null IsDeleted counts as live.
		/// </summary>
		private static bool Live(JsonNode item) => (bool?)item["IsDeleted"] != true;

		/// <summary>Waits for the reader to give the page the annotation, which the page can then be tapped on.</summary>
		private static void Shown(string id) => App.WaitFor(() => Device.Run(() => WebView.Scripts.Any(s => s.Contains("'addAnnotationsFromList'") && s.Contains(id))));

		/// <summary>Runs the app's sync until the server has the app user's item that fits.</summary>
		private JsonNode Synced(string service, string list, Func<JsonNode, bool> which)
		{
			JsonNode item = null;
			App.WaitFor(() =>
			{
				// Each poll syncs once more and then looks on the server, so items saved late are
				// still found.
				app.RunJob("SyncUserContentWithServerJob");
				return (item = Saved(service, list, which)) != null;
			});
			return item;
		}

		/// <summary>Deletes the app user's annotations (those given) and syncs.</summary>
		private void Delete(params string[] annotations)
		{
			// Null ids are skipped, so the finally blocks work when a test failed before creating
			// an item.
			foreach (var id in annotations.Where(id => id != null))
			{
				app.Get<IUserContentManager>().DeleteAnnotation(Guid.Parse(id));
			}

			// Syncs even when nothing was deleted.
			app.RunJob("SyncUserContentWithServerJob");
		}
	}
}
