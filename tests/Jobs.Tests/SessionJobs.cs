/*
 * Drives the running app through its sign-in lifecycle: automatic login with and without
 * keep-signed-in, logout, the language switch, the start screen's news and links, the device limit
 * on the DRM screen, forced sign-outs, the server notice, the about dialog and a server outage.
 * Each test works through the shared App fixture. It changes views and dialogs on the UI thread
 * with Device.Run and polls with App.WaitFor until the expected screen or state appears.
 * Background jobs are started by name with RunJob instead of waiting for their schedule.
 * Server-side changes go through ActivateElsewhere and App.LogInElsewhere, which use their own
 * HTTP login instead of the app's client.
 */
using System;
using System.Linq;
using System.Net.Http;
using System.Text;
using System.Text.Json;
using Android.App;
using Android.Content;
using Android.Runtime;
using Android.Views;
using Android.Webkit;
using Android.Widget;
using Galnevo.Android;
using Galnevo.Android.Views.Activities;
using Galnevo.PCL.Infrastructure;
using Zenrizo.BRAVITOR.Clients.Core.BackgroundWork;
using Zenrizo.BRAVITOR.Clients.Core.DomainServices;
using Zenrizo.BRAVITOR.Clients.Core.Infrastructure;
using Zenrizo.BRAVITOR.Clients.Core.MemoryStorage;
using Zenrizo.BRAVITOR.Clients.Core.Messages;
using Zenrizo.BRAVITOR.Clients.Core.Models.Application;
using Xunit;

namespace Jobs.Tests
{
	/// <summary>
	/// Tests in one xUnit collection share the App fixture and run one after another, so each test
	/// can rely on the app state the previous one left.
	/// </summary>
	[Collection("app")]
	public class SessionJobs
	{
		private readonly App app;

		public SessionJobs(App app)
		{
			this.app = app;
		}

		[Theory]
		[InlineData(true)]
		[InlineData(false)]
		public void AutoLoginLogsInAgainOnlyWithKeepSignedIn(bool keepSignedIn)
		{
			App.LogInToBookshelf(keepSignedIn: keepSignedIn);

			// What MainActivity runs on the next start: the auto login, the device activation, then the DRM step.
			var login = app.Get<ILoginService>();
			// Without keep-signed-in, automatic login must fail, and the test ends there because
			// the activation and DRM steps only follow a successful automatic login.
			if (!keepSignedIn)
			{
				Assert.Equal(LoginStatus.Failed, login.AutoLoginAsync().Result.Status);
				return;
			}

			// WaitFor repeats the whole automatic login until it reports success, so a status that
			// only settles later does not fail the test.
			App.WaitFor(() => login.AutoLoginAsync().Result.Status == LoginStatus.Successfull);
			Assert.Equal("anna@example.com", app.Get<Func<UserContext>>()().User.UserName);
			Assert.Equal(DeviceActivationStatus.Activated, app.Get<IDeviceActivationService>().AutoActivateCurrentDeviceAsync().Result);
			// The forwardToDrm extra makes StartActivity go on to DrmActivity, as after a real
			// start, and the wait below checks that it does.
			Device.Run(() => Application.Context.StartActivity(new Intent(Application.Context, typeof(StartActivity)).PutExtra("forwardToDrm", true)));
			App.WaitFor(() => Device.CurrentActivity is DrmActivity);
		}

		[Fact]
		public void LogOutFromTheBookshelfMenuEndsTheSession()
		{
			App.LogInToBookshelf(keepSignedIn: true);
			// This first proves that automatic login works, so its failure after logout shows that
			// logout cleared the stored login.
			App.WaitFor(() => app.Get<ILoginService>().AutoLoginAsync().Result.Status == LoginStatus.Successfull);

			Device.Run(() => Device.CurrentActivity.OptionsMenu.PerformIdentifierAction(Resource.Id.book_shelf_action_logout, 0));

			App.WaitFor(() => Device.CurrentActivity is StartActivity && !app.Get<Func<UserContext>>()().IsLoggedInUser);
			Assert.False(app.Get<IServerConnectionStateProvider>().LoggedInToServer);
			Assert.Equal(LoginStatus.Failed, app.Get<ILoginService>().AutoLoginAsync().Result.Status);
		}

		[Fact]
		public void ChoosingALanguageAppliesAndKeepsItAndRestartsTheScreen()
		{
			// Choosing a language recreates the activity, so the wait below looks for a
			// StartActivity instance other than the one saved here.
			App.Show(typeof(StartActivity));
			var before = Device.CurrentActivity;
			Device.Run(() => before.OptionsMenu.PerformIdentifierAction(Resource.Id.Login_Language_German_DE, 0));

			App.WaitFor(() => Device.CurrentActivity is StartActivity && Device.CurrentActivity != before);
			var resolver = app.Get<CultureInfoResolver>();
			try
			{
				Assert.Equal("de-DE", resolver.CurrentCultureInfo.Name);
				// The choice is stored in the userDetails preferences under appLanguage, so it is
				// still there on the next start.
				Assert.Equal("de-DE", Application.Context.GetSharedPreferences("userDetails", FileCreationMode.Private).GetString("appLanguage", null));
				Device.Run(() => Assert.Equal("DEUTSCH", Device.CurrentActivity.OptionsMenu.FindItem(Resource.Id.Login_Language).Title));
				Assert.Equal("de", Device.CurrentActivity.Resources.Configuration.Locale.Language);
			}
			finally
			{
				// English has no item id in the menu.
				var german = Device.CurrentActivity;
				Device.Run(() => german.OptionsMenu.PerformIdentifierAction(0, 0));
				// This waits for the resolver to be back on en-GB, so later tests in the
				// collection see English texts and URLs.
				App.WaitFor(() => Device.CurrentActivity != german && resolver.CurrentCultureInfo.Name == "en-GB");
			}
		}

		[Fact]
		public void TheStartScreenShowsTheNewsAndOpensAnItemInTheWebView()
		{
			App.Show(typeof(StartActivity));
			ListView list = null;
			// The lambda keeps the found list in the local variable for the later steps and waits
			// until both news rows exist.
			App.WaitFor(() => Device.Run(() => (list = Device.CurrentActivity.FindViewById<ListView>(Resource.Id.newsFeed_newsList)).Visibility == ViewStates.Visible && list.ChildCount == 2));
			Device.Run(() => Assert.Equal("Bookmarks now sync between devices", list.GetChildAt(1).FindViewById<TextView>(Resource.Id.newsFeed_entryTitle).Text));

			// Row 1 is the second news item, whose title was checked above.
			Device.Run(() => list.PerformItemClick(list.GetChildAt(1), 1, 1));

			App.WaitFor(() => Device.CurrentActivity is WebViewActivity);
			App.On<WebView>(Resource.Id.hybridWebView, v => Assert.Equal("http://localhost:12346/en-GB/News/ExportNews", v.Url));
			Assert.Equal("Bookmarks now sync between devices", Device.CurrentActivity.Title);
		}

		[Theory]
		[InlineData(Resource.Id.faq, "Faq")]
		[InlineData(Resource.Id.termsOfService, "PrivacyStatement")]
		[InlineData(Resource.Id.registerNow, "Account/Register")]
		[InlineData(Resource.Id.forgottenPassword, "Account/ForgottenPassword")]
		public void TheLoginScreensLinksOpenTheirPageInTheWebView(int link, string page)
		{
			App.Show(typeof(StartActivity));
			App.On<TextView>(link, v => v.PerformClick());

			App.WaitFor(() => Device.CurrentActivity is WebViewActivity);
			// The expected URL takes the current culture name as its first path segment. With
			// en-GB, for example, the FAQ row expects .../en-GB/Faq.
			App.On<WebView>(Resource.Id.hybridWebView, v => Assert.Equal($"http://localhost:12345/{app.Get<CultureInfoResolver>().CurrentCultureInfo.Name}/{page}", v.Url));
			// The Home item works as Up here and leads back to the login screen.
			Device.Run(() => Device.CurrentActivity.OptionsMenu.PerformIdentifierAction(global::Android.Resource.Id.Home, 0));
			App.WaitFor(() => Device.CurrentActivity is StartActivity);
		}

		[Fact]
		public void TheDrmScreenListsTheDevicesAndReplacesOneAtTheLimit()
		{
			// Tom's phone fills the second of the server's two places, where this device may have been.
			App.ShowStartScreen();
			var thisDevice = app.Get<ISystemInfoProvider>().GetSystemHardwareIdAsync().Result;
			ActivateElsewhere("tom@example.com", "tom-secret", "9d3b3c4e-54a4-4f4e-8a43-3f2d8d0c1a77", "Phone", thisDevice);

			App.LogIn("tom@example.com", "tom-secret");
			ListView list = null;
			App.WaitFor(() => Device.Run(() => (list = Device.CurrentActivity.FindViewById<ListView>(Resource.Id.drm_config_list)).ChildCount == 2));
			// This finds the row titled Phone among the two rows, because their order on the
			// screen is not relied on.
			var phone = Device.Run(() => Enumerable.Range(0, 2).Select(list.GetChildAt).Single(r => r.FindViewById<TextView>(Resource.Id.drm_device_item_title).Text == "Phone"));

			Device.Run(() => phone.FindViewById<Button>(Resource.Id.drm_device_item_delete).PerformClick());
			// The delete asks for confirmation first, and the positive button confirms it, which
			// frees the place for this device.
			Device.Run(() => ((AlertDialog)Device.CurrentDialog).GetButton((int)DialogButtonType.Positive).PerformClick());

			App.WaitFor(() => Device.CurrentActivity is BookshelfActivity);
			var devices = app.Get<IDeviceActivationService>().GetActivatedDevicesAsync().Result.ActivatedDevices.Select(d => d.EnvironmentIdentifier);
			// The other device was already on the server, and this device has taken the place of
			// Phone.
			Assert.Equal(new[] { "4e593739-882d-47be-aac9-f3dadc800dca", thisDevice }, devices);
		}

		[Fact]
		public void ASecondLoginElsewhereKicksTheSessionWithItsDialog()
		{
			App.LogIn();
			// The same user signs in on a second client, which is disposed at once. The new server
			// session alone is what ends the app's session.
			App.LogInElsewhere("anna@example.com", "anna-secret").Dispose();

			// The app's session check, which runs every few seconds, now.
			app.RunJob("CheckSessionStateJob");

			App.WaitFor(() => Device.CurrentDialog is AlertDialog d && d.Message == "You have been signed out because your account was signed in on another device.");
			Assert.False(app.Get<IServerConnectionStateProvider>().LoggedInToServer);
			Device.Run(() => ((AlertDialog)Device.CurrentDialog).GetButton((int)DialogButtonType.Positive).PerformClick());
			App.WaitFor(() => Device.CurrentActivity is StartActivity);
		}

		[Fact]
		public void TheServersNotificationPopsUpOnceOnTheStartScreen()
		{
			// Once per run of the app: as on a fresh start.
			app.Get<IMemoryStorage>().AddOrUpdate("show_notification", true);
			App.Show(typeof(StartActivity));

			App.WaitFor(() => Device.CurrentDialog is AlertDialog d && d.Title == "Maintenance");
			var dialog = (AlertDialog)Device.CurrentDialog;
			Device.Run(() => Assert.Equal("The service is down for maintenance on Sunday from 02:00 to 04:00.", dialog.ContentView.FindViewById<TextView>(Resource.Id.body).Text));
			Device.Run(() => dialog.GetButton((int)DialogButtonType.Neutral).PerformClick());
			App.Show(typeof(StartActivity));
			// Showing the start screen a second time brings up no Maintenance dialog.
			Assert.DoesNotContain(Device.Dialogs, d => d.Title == "Maintenance");
		}

		[Fact]
		public void TheAboutDialogOpensFromTheBookshelfMenuAndClosesOnlyWithOk()
		{
			App.LogInToBookshelf();
			Device.Run(() => Device.CurrentActivity.OptionsMenu.PerformIdentifierAction(Resource.Id.book_shelf_action_about, 0));

			App.WaitFor(() => Device.CurrentDialog is AlertDialog d && d.Title == "About Galnevo");
			// The back key leaves the about dialog open, and only its negative button closes it.
			Device.Back();
			Assert.Equal("About Galnevo", Device.CurrentDialog?.Title);
			Device.Run(() => ((AlertDialog)Device.CurrentDialog).GetButton((int)DialogButtonType.Negative).PerformClick());
			Assert.Null(Device.CurrentDialog);
		}

		[Fact]
		public void TheServerGoingAwayAndComingBackWithoutTheSessionShowItsDialogsAndSignsOut()
		{
			App.LogInToBookshelf();
			// With the server stopped, the reconnect job shows the No connection dialog. Its
			// negative button gives up and shows a toast.
			app.StopServer();
			try
			{
				app.RunJob("TryReconnectToServerJob");
				App.WaitFor(() => Device.CurrentDialog?.Title == "No connection");
				var dialog = (AlertDialog)Device.CurrentDialog;
				Device.Run(() => dialog.GetButton((int)DialogButtonType.Negative).PerformClick());
				Assert.Equal("Still no connection to the server.", Device.LastToast);
			}
			finally
			{
				// The server comes back, without the sessions it had.
				app.StartServer();

				// It has also forgotten this device, which the app still holds as activated for both users.
				var system = app.Get<ISystemInfoProvider>();
				// The device is registered again with this device's own hardware id and
				// description, so the server's device list matches what the app holds.
				ActivateElsewhere("anna@example.com", "anna-secret", system.GetSystemHardwareIdAsync().Result, system.UserFriendlySystemDescription);
				ActivateElsewhere("tom@example.com", "tom-secret", system.GetSystemHardwareIdAsync().Result, system.UserFriendlySystemDescription);
			}

			app.RunJob("TryReconnectToServerJob");
			// After the reconnect, a dialog waits for its positive button, and none is left open
			// once it is pressed.
			Device.Run(() => ((AlertDialog)Device.CurrentDialog).GetButton((int)DialogButtonType.Positive).PerformClick());
			Assert.Null(Device.CurrentDialog);

			// The app's next session check: the server no longer knows its token.
			app.RunJob("CheckSessionStateJob");
			App.WaitFor(() => Device.CurrentDialog is AlertDialog d && d.Message == "You have been signed out because your account was signed in on another device.");
			App.WaitFor(() => !app.Get<Func<UserContext>>()().IsLoggedInUser);
			Device.Run(() => ((AlertDialog)Device.CurrentDialog).GetButton((int)DialogButtonType.Positive).PerformClick());
			App.WaitFor(() => Device.CurrentActivity is StartActivity);
		}


		/// <summary>
		/// Serialises an anonymous body to JSON for the server's PUT requests.
		/// </summary>
		private static StringContent Json(object body) => new StringContent(JsonSerializer.Serialize(body), Encoding.UTF8, "application/json");

		/// <summary>Activates a device for the user from another device, in place of another one if given.</summary>
		private static void ActivateElsewhere(string email, string password, string device, string description, string replaced = null)
		{
			// The separate login client is disposed after the one PUT. The replaced id is sent as
			// DeActivatedEnvironmentIdentifier and may be null.
			using (var http = App.LogInElsewhere(email, password))
			{
				var body = new { ActivatedEnvironmentIdentifier = device, ActivateDeviceDescription = description, DeActivatedEnvironmentIdentifier = replaced };
				Assert.True(http.PutAsync(App.Server + "v1/ActivatedDevices", Json(body)).Result.IsSuccessStatusCode);
			}
		}
	}
}
