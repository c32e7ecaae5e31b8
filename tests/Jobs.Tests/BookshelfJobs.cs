/*
 * Drives the bookshelf screen as a user would, checking the category list, sorting, the grid/list
 * toggle, cover thumbnails, and the download, stop, removal and import of one book file. UI reads
 * and clicks run through Device.Run and are polled with App.WaitFor. Shown, Cell and BookMenu find
 * views in the visible grid or list by title or short name, while State and Local ask the
 * BookProvider about The Lighthouse. Tests that fetch the book delete the local copy before and
 * after, so each starts with it not downloaded. OpenBookshelf and BookMenu are internal so other
 * test classes can use them.
 */
using System;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Galnevo.Android;
using Galnevo.Android.Views.Activities;
using Galnevo.Android.Views.Components;
using Galnevo.PCL.Infrastructure;
using Zenrizo.BRAVITOR.Clients.Core.Storage;
using Xunit;

namespace Jobs.Tests
{
	/// <summary>
	/// The bookshelf of anna (Fiction: "The Lighthouse" LH-1; Science: "Basic Physics" BP-2), whose book files
	/// the fixture has put into the server's copy of its data folder.
	/// </summary>
	[Collection("app")]
	public class BookshelfJobs
	{
		/// <summary>
		/// The one book whose file the download, stop, remove and import tests work on.
		/// </summary>
		private const string Lighthouse = "3af04779-cda4-4553-bbef-d17d7efee640";

		private readonly App app;

		public BookshelfJobs(App app)
		{
			this.app = app;
		}

		[Fact]
		public void BookshelfListsTheUsersBooksByCategorySortsTogglesAndLoadsCovers()
		{
			// No book is being read, which the bookshelf would put first whatever the order.
			CurrentlyReadingHelper.SetCurrentlyReadingBookId(BaseApp.SettingsStore, "anna@example.com", string.Empty);
			OpenBookshelf();
			var bar = Device.Run(() => Device.CurrentActivity.ActionBar);
			var categories = (ArrayAdapter<string>)bar.NavigationAdapter;
			// The navigation list starts with "All", followed by the categories.
			Assert.Equal(new[] { "All", "Fiction", "Science" }, Enumerable.Range(0, categories.Count).Select(categories.GetItem));
			// The default order lists Basic Physics before The Lighthouse.
			Assert.Equal(new[] { "Basic Physics, 2nd edition", "The Lighthouse" }, Shown(Resource.Id.title));
			// Item 2 is Science, which leaves one book.
			Device.Run(() => bar.SetSelectedNavigationItem(2));
			Assert.Equal(new[] { "Basic Physics, 2nd edition" }, Shown(Resource.Id.title));
			// Back to "All", which Cell and BookMenu look in.
			Device.Run(() => bar.SetSelectedNavigationItem(0));

			Device.Run(() => Device.CurrentActivity.OptionsMenu.PerformIdentifierAction(Resource.Id.book_shelf_action_sort, 0));
			var sort = (AlertDialog)Dialog("Sort by");
			// Choosing the second sort entry reverses the default order, as the short names LH-1
			// then BP-2 show.
			Device.Run(() => sort.ListView.PerformItemClick(null, 1, 1));
			Assert.Equal(new[] { "LH-1", "BP-2" }, Shown(Resource.Id.subtitle));

			// The layout action toggles between grid and list; the second press restores the grid,
			// which later helpers need.
			Device.Run(() => Device.CurrentActivity.OptionsMenu.PerformIdentifierAction(Resource.Id.book_shelf_action_layout, 0));
			App.On<ListView>(Resource.Id.listViewBooks, v => Assert.Equal(ViewStates.Visible, v.Visibility));
			App.On<GridView>(Resource.Id.gridViewBooks, v => Assert.Equal(ViewStates.Gone, v.Visibility));
			Device.Run(() => Device.CurrentActivity.OptionsMenu.PerformIdentifierAction(Resource.Id.book_shelf_action_layout, 0));
			App.On<GridView>(Resource.Id.gridViewBooks, v => Assert.Equal(ViewStates.Visible, v.Visibility));

			var storage = app.Get<IOfflineStorageConfiguration>();
			foreach (var id in new[] { Lighthouse, "84dbacd7-c8ab-4603-9b23-952e18c8ec58" })
			{
				var cover = Path.Combine(storage.StoragePathForAllThumbnails, storage.GetFileNameForThumbnail(Guid.Parse(id)));
				// Polled until each stored thumbnail is byte for byte the server's PNG for that
				// book.
				App.WaitFor(() => File.ReadAllBytes(cover).SequenceEqual(File.ReadAllBytes(Path.Combine(app.ServerFiles, id + ".png"))));
			}
		}

		[Fact]
		public void DownloadFetchesTheBookFileAndShowsItReady()
		{
			File.Delete(Local());
			OpenBookshelf();
			BookMenu("LH-1", Resource.Id.action_download);
			// Waits on the provider's state, then compares the bytes, then waits for the cell's
			// fade overlay to go invisible once the book is ready.
			App.WaitFor(() => State() == BookProvider.BookState.Downloaded);
			Assert.Equal(File.ReadAllBytes(Served), File.ReadAllBytes(Local()));
			App.WaitFor(() => Cell<View>(Resource.Id.fade).Visibility == ViewStates.Invisible);
			// Leaves the book not downloaded for the next test.
			File.Delete(Local());
		}

		/// <summary>The served file is a named pipe that gives nothing until the test writes to it, so the download runs until stopped.</summary>
		[Fact]
		public async Task StopDownloadCancelsTheRunningDownload()
		{
			var book = File.ReadAllBytes(Served);
			File.Delete(Served);
			// "644" read in base 8 is 6*64 + 4*8 + 4 = 420, the usual rw-r--r-- mode; mkfifo
			// returns 0 on success.
			Assert.Equal(0, mkfifo(Served, Convert.ToInt32("644", 8)));
			try
			{
				File.Delete(Local());
				OpenBookshelf();
				BookMenu("LH-1", Resource.Id.action_download);
				// While nothing is written to the pipe, the download stays in Downloading, with
				// the cell's progress bar visible.
				App.WaitFor(() => State() == BookProvider.BookState.Downloading);
				App.WaitFor(() => Cell<ProgressBar>(Resource.Id.progress).Visibility == ViewStates.Visible);
				BookMenu("LH-1", Resource.Id.action_stop_download);
				// Stopping takes a confirmation; the positive button confirms it.
				Device.Run(() => ((AlertDialog)Dialog("Stop download")).GetButton((int)DialogButtonType.Positive).PerformClick());
				App.WaitFor(() => State() == BookProvider.BookState.NotDownloaded);
				App.WaitFor(() => Cell<ProgressBar>(Resource.Id.progress).Visibility == ViewStates.Invisible);
				// A stopped download must leave no partial local file.
				Assert.False(File.Exists(Local()));
			}
			finally
			{
				// Opening a FIFO for writing blocks until something opens it for reading, so the
				// write of zero bytes is bounded by 2 s; if a reader is still open, it then gets
				// end of file.
				await Task.WhenAny(Task.Run(() => File.WriteAllBytes(Served, new byte[0])), Task.Delay(2000));
				File.Delete(Served);
				// Replaces the pipe with the real book file for later tests.
				File.WriteAllBytes(Served, book);
			}
		}

		[Fact]
		public void RemoveDeletesTheBookFile()
		{
			File.Delete(Local());
			OpenBookshelf();
			BookMenu("LH-1", Resource.Id.action_download);
			// The fade overlay going invisible marks the download as finished before removal.
			App.WaitFor(() => Cell<View>(Resource.Id.fade).Visibility == ViewStates.Invisible);
			BookMenu("LH-1", Resource.Id.action_remove);
			Device.Run(() => ((AlertDialog)Dialog("Remove book")).GetButton((int)DialogButtonType.Positive).PerformClick());
			App.WaitFor(() => State() == BookProvider.BookState.NotDownloaded);
			Assert.False(File.Exists(Local()));
			// After removal the cell fades again, showing the book is not on the device.
			App.WaitFor(() => Cell<View>(Resource.Id.fade).Visibility == ViewStates.Visible);
		}

		[Fact]
		public void ImportCopiesTheChosenBdb2FileIntoTheBookshelf()
		{
			// A fresh temporary folder per run, deleted recursively in finally.
			var folder = Directory.CreateTempSubdirectory("galnevo-import").FullName;
			var file = Path.Combine(folder, "lighthouse.bdb2");
			File.Copy(Served, file);
			try
			{
				File.Delete(Local());
				OpenBookshelf();
				BookMenu("LH-1", Resource.Id.action_import);
				var dialog = Dialog("Choose a .bdb2 file");
				// Splitting the absolute path on '/' gives the folders from the root down and then
				// the file name; RemoveEmptyEntries drops the empty part before the leading slash,
				// so "/tmp/x/lighthouse.bdb2" gives "tmp", "x", "lighthouse.bdb2".
				foreach (var name in file.Split('/', StringSplitOptions.RemoveEmptyEntries))
				{
					Device.Run(() =>
					{
						var list = dialog.ContentView.FindViewById<ListView>(Resource.Id.fileList_listView);
						var files = (FileListAdapter)list.Adapter;
						// Single fails the test if the chooser lists the name not once but never
						// or twice.
						list.PerformItemClick(null, Enumerable.Range(0, files.Count).Single(i => files.GetFileItemAtIndex(i).FileName == name), 0);
					});
				}

				// The import is done when the local copy matches the chosen file byte for byte.
				App.WaitFor(() => File.ReadAllBytes(Local()).SequenceEqual(File.ReadAllBytes(file)));
				App.WaitFor(() => Cell<View>(Resource.Id.fade).Visibility == ViewStates.Invisible);
				File.Delete(Local());
			}
			finally
			{
				Directory.Delete(folder, true);
			}
		}

		/// <summary>
		/// The server's copy of The Lighthouse, which the stop test swaps for a pipe.
		/// </summary>
		private string Served => Path.Combine(app.ServerFiles, Lighthouse + ".bdb2");

		/// <summary>Logs anna in (with keep-signed-in if asked) and waits on the bookshelf for her books.</summary>
		internal static void OpenBookshelf(bool keepSignedIn = false)
		{
			App.LogInToBookshelf(keepSignedIn: keepSignedIn);
			// Done once the visible list has at least one title.
			App.WaitFor(() => Shown(Resource.Id.title).Length > 0);
		}

		/// <summary>The open dialog with this title (the server's notification may pop up over it).</summary>
		private static Dialog Dialog(string title)
		{
			Dialog dialog = null;
			// The predicate stores the match as a side effect, so the dialog found by the last
			// check is the one returned.
			App.WaitFor(() => (dialog = Device.Dialogs.FirstOrDefault(d => d.Title == title)) != null);
			return dialog;
		}

		/// <summary>The texts of the views with this id in the visible book list.</summary>
		private static string[] Shown(int id) => Device.Run(() =>
		{
			var activity = Device.CurrentActivity;
			var grid = activity.FindViewById<GridView>(Resource.Id.gridViewBooks);
			AdapterView list = grid.Visibility == ViewStates.Visible ? grid : activity.FindViewById<ListView>(Resource.Id.listViewBooks);
			return Enumerable.Range(0, list.ChildCount).Select(i => list.GetChildAt(i).FindViewById<TextView>(id).Text).ToArray();
		});

		/// <summary>A view of The Lighthouse's cell in the "All" grid.</summary>
		private static T Cell<T>(int id) where T : View => Device.Run(() =>
		{
			var grid = Device.CurrentActivity.FindViewById<GridView>(Resource.Id.gridViewBooks);
			// Single fails the test if the grid shows no cell titled The Lighthouse, or more than
			// one.
			return Enumerable.Range(0, grid.ChildCount).Select(grid.GetChildAt).Single(c => c.FindViewById<TextView>(Resource.Id.title).Text == "The Lighthouse").FindViewById<T>(id);
		});

		/// <summary>Chooses an item of a book's menu (its dots button) in the "All" grid.</summary>
		internal static void BookMenu(string shortName, int item)
		{
			// The whole lookup, click and menu choice is retried until PerformIdentifierAction
			// reports the item was handled.
			App.WaitFor(() => Device.Run(() =>
			{
				var grid = Device.CurrentActivity.FindViewById<GridView>(Resource.Id.gridViewBooks);
				var cell = Enumerable.Range(0, grid.ChildCount).Select(grid.GetChildAt).Single(c => c.FindViewById<TextView>(Resource.Id.subtitle).Text == shortName);
				cell.FindViewById<ImageButton>(Resource.Id.dots).PerformClick();
				return Device.CurrentPopupMenu.Menu.PerformIdentifierAction(item, 0);
			}));
		}

		private BookProvider.BookState State() => app.Get<BookProvider>().GetBookState(Lighthouse);

		private string Local() => app.Get<BookProvider>().GetBookFilePath(Lighthouse);

		/// <summary>
		/// SetLastError keeps errno available through Marshal.GetLastWin32Error when mkfifo returns
		/// -1.
		/// </summary>
		[DllImport("libc", SetLastError = true)]
		private static extern int mkfifo(string path, int mode);
	}
}
