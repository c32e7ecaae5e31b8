/*
 * Runs the client's background jobs one at a time through the shared app fixture, then checks what
 * each wrote to disk or sent to the test server. Each test first deletes the file its job writes,
 * so an assertion can only pass on what that run produced. Jobs that need a user first go through
 * BookshelfJobs.OpenBookshelf, and the content jobs also open a book with OpenBook. Server checks
 * reuse the authentication token the session job stored in ps.v1. Sharing the "app" collection
 * keeps xUnit from running these tests in parallel with the other tests of that collection.
 */
using System;
using System.IO;
using System.Net.Http;
using System.Text.Json.Nodes;
using System.Threading.Tasks;
using Galnevo.Android;
using Zenrizo.BRAVITOR.Clients.Core.BackgroundWork;
using Zenrizo.BRAVITOR.Clients.Core.DomainServices;
using Zenrizo.BRAVITOR.Clients.Core.Messages;
using Zenrizo.BRAVITOR.Clients.Core.Models.UserContent;
using Zenrizo.BRAVITOR.Clients.Core.Storage;
using Zenrizo.BRAVITOR.Common.Core.BookContent;
using Xunit;

namespace Jobs.Tests
{
	/// <summary>
	/// The background jobs, each run now through the program's job runner as its timer would run it; the
	/// test deletes what the job writes, then finds the server's data in the app's offline store (plain JSON,
	/// as the test double's "encryption" keeps it as it is) or its own data on the server.
	/// </summary>
	[Collection("app")]
	public class BackgroundJobs
	{
		/// <summary>
		/// Ids of the two books on the test server; OpenBook downloads files/&lt;id&gt;.bdb2 for
		/// them.
		/// </summary>
		private const string Lighthouse = "3af04779-cda4-4553-bbef-d17d7efee640";
		private const string Physics = "84dbacd7-c8ab-4603-9b23-952e18c8ec58";
		private readonly App app;

		public BackgroundJobs(App app)
		{
			this.app = app;
		}

		/// <summary>
		/// Resolved from the app on every access, so each test sees the app's current storage
		/// settings.
		/// </summary>
		private IOfflineStorageConfiguration Storage => app.Get<IOfflineStorageConfiguration>();

		private string User => Storage.GetStoragePathForUser("anna@example.com");

		[Fact]
		public void ConfigurationJobStoresTheServersConfiguration()
		{
			// The configuration file lives in the base path, not in a user folder; File.Delete
			// does nothing when the file is missing, so the first run works too.
			var file = Path.Combine(Storage.LocalStorageBasePath, "cd.v4");
			File.Delete(file);
			app.RunJob("UpdateConfigurationJob");
			Assert.Contains("\"BookshelfServiceUrl\":\"http://localhost:12346/v1/Bookshelf\"", File.ReadAllText(file));
			// Checks that the provider reads the newly stored configuration, not only that the
			// file was written.
			Assert.Equal(16, app.Get<IConfigurationProvider>().GetTimerConfiguration().OnlineSessionCheckIntervalSeconds);
		}

		[Fact]
		public async Task KeepAliveAndReachabilityKeepTheSessionAndJobsPauseInTheBackground()
		{
			// Logs in with keep-signed-in before the session job runs and writes ps.v1.
			BookshelfJobs.OpenBookshelf(true);
			var file = Path.Combine(Storage.LocalStorageBasePath, "ps.v1");
			File.Delete(file);
			app.RunJob("OpenSessionJob");
			using (var http = new HttpClient())
			{
				// The token is taken from the stored ps.v1 JSON; TryAddWithoutValidation skips
				// header format checks, so the bare token is sent as it is.
				http.DefaultRequestHeaders.TryAddWithoutValidation("Authorization", (string)JsonNode.Parse(File.ReadAllText(file))["AuthenticationToken"]);
				Assert.True((await http.GetAsync(App.Server + "v1/UserSessions")).IsSuccessStatusCode);
			}

			// The reachability and session checks find the server and the session as they are.
			app.RunJob("TryReconnectToServerJob");
			// Running the reachability job first and then the session check leaves
			// LoggedInToServer true only if both succeed against the live session.
			app.RunJob("CheckSessionStateJob");
			Assert.True(app.Get<IServerConnectionStateProvider>().LoggedInToServer);

			// What every screen's OnPause and OnResume call, with the app 5 s in the background between them.
			var stderr = Console.Error;
			var log = new StringWriter();
			// The synchronized wrapper lets other threads write log lines while WaitFor reads
			// log.ToString() on this one.
			Console.SetError(TextWriter.Synchronized(log));
			try
			{
				BaseApp.LeaveActivity();
				App.WaitFor(() => log.ToString().Contains("jobs paused"));
				BaseApp.EnterActivity();
				App.WaitFor(() => log.ToString().Contains("jobs resumed"));
			}
			finally
			{
				Console.SetError(stderr);
				// Puts the real stderr back and replays the captured lines into it, even when a
				// wait fails.
				stderr.Write(log);
			}
		}

		[Fact]
		public async Task UserContentIsSavedOfflineAndSyncedToTheServer()
		{
			BookshelfJobs.OpenBookshelf(true);
			OpenBook(Lighthouse);
			// StartId follows the form of the book's word span ids: the book id as 32 upper-case
			// hex digits plus a five-digit suffix.
			var bookmark = new Bookmark { BookId = Guid.Parse(Lighthouse), BookVersion = 1, ChapterNumber = 1, Created = DateTime.Now, Id = Guid.NewGuid(), StartId = BravitorId.Parse(Guid.Parse(Lighthouse).ToString("N").ToUpperInvariant() + "00003"), Text = "Keeper" };
			var content = app.Get<IUserContentManager>();
			content.AddBookmark(bookmark);
			try
			{
				app.RunJob("SaveUserContentJob");
				// SaveUserContentJob writes ucs.v1 into this book's own content folder, not the
				// user folder.
				Assert.Contains(bookmark.Id.ToString(), File.ReadAllText(Path.Combine(Storage.GetStoragePathForUserBookContent("anna@example.com", bookmark.BookId), "ucs.v1")));
				app.RunJob("SyncUserContentWithServerJob");
				using (var http = new HttpClient())
				{
					http.DefaultRequestHeaders.TryAddWithoutValidation("Authorization", (string)JsonNode.Parse(File.ReadAllText(Path.Combine(Storage.LocalStorageBasePath, "ps.v1")))["AuthenticationToken"]);
					Assert.Contains(bookmark.Id.ToString(), await http.GetStringAsync(App.Server + "v1/Bookmarks?bookId=" + Lighthouse));
				}
			}
			finally
			{
				// Runs even on failure; deleting and syncing again keeps the bookmark off the
				// server for later tests.
				content.DeleteBookmark(bookmark.Id);
				app.RunJob("SyncUserContentWithServerJob");
			}
		}

		[Fact]
		public void UpdateJobsStoreTheUsersLicencesBookshelfProfileDevicesAndAttachments()
		{
			BookshelfJobs.OpenBookshelf();
			// Each tuple names a job, the file it writes in the user folder and a text that file
			// must then contain.
			foreach (var (job, file, text) in new[] { ("UpdateLicensesJob", "l.v2", "u+X2S5plfIgiA69mI1IAcg=="), ("UpdateUserBookshelfJob", "ubi.v1", "The Lighthouse"), ("UpdateUserProfileJob", "p.v1", "Berger"), ("UpdateActivatedDevicesJob", "ad.v1", "Stand-in Android device") })
			{
				File.Delete(Path.Combine(User, file));
				app.RunJob(job);
				Assert.Contains(text, File.ReadAllText(Path.Combine(User, file)));
			}

			OpenBook(Physics);
			var attachments = Path.Combine(Storage.GetStoragePathForUserBookContent("anna@example.com", Guid.Parse(Physics)), "ac.v1");
			// The existence check also keeps File.Delete from throwing when the book's content
			// folder does not exist yet.
			if (File.Exists(attachments))
			{
				File.Delete(attachments);
			}

			app.RunJob("UpdateAdditionalContentJob");
			Assert.Contains("Formula sheet", File.ReadAllText(attachments));
			Assert.DoesNotContain("Teaching notes", File.ReadAllText(attachments));
		}

		/// <summary>Opens the downloaded book as the reader does, which completes the user context.</summary>
		private void OpenBook(string id)
		{
			// Blocks on .Result and .Wait because this helper is synchronous; the downloaded bytes
			// go to the coordinator as a stream.
			using (var book = new MemoryStream(new HttpClient().GetByteArrayAsync(App.Server + "files/" + id + ".bdb2").Result))
			{
				app.Get<IUserContextChangeCoordinator>().OpenOrChangeBookAsync(book, new Progress<ReaderBusyProgressInfo>()).Wait();
			}
		}

	}
}
