/*
 * Drives the running app's settings screen through its views and checks what the user sees and
 * what the crash reporter writes. Each test first logs in to the bookshelf and opens settings from
 * the options menu. It then clicks views found by resource id, waits for the activity, dialog or
 * toast the click leads to, and asserts on text, toasts or the web view's address. The second test
 * also swaps the process's standard error for an in-memory log so the crash report output can be
 * read, and restores it afterwards.
 */
using System;
using System.IO;
using Android.App;
using Android.Content;
using Android.Runtime;
using Android.Webkit;
using Android.Widget;
using Galnevo.Android;
using Galnevo.Android.Views.Activities;
using Galnevo.PCL.Infrastructure;
using Zenrizo.BRAVITOR.Clients.Core.Infrastructure;
using Xunit;

namespace Jobs.Tests
{
	[Collection("app")]
	public class SettingsJobs
	{
		/// <summary>
		/// Shared fixture from the "app" collection; here it is used only to resolve services from
		/// the app's container.
		/// </summary>
		private readonly App app;

		public SettingsJobs(App app)
		{
			this.app = app;
		}

		/// <summary>The settings screen, from the bookshelf menu.</summary>
		private static void OpenSettings()
		{
			App.LogInToBookshelf();
			// The menu action is posted through Device.Run to run on the device thread, and
			// WaitFor holds the test until the settings activity is current, since opening it does
			// not finish synchronously.
			Device.Run(() => Device.CurrentActivity.OptionsMenu.PerformIdentifierAction(Resource.Id.book_shelf_action_settings, 0));
			App.WaitFor(() => Device.CurrentActivity is SettingsActivity);
		}

		[Fact]
		public void SettingsClearTheCacheToggleErrorReportingAndShowThePrivacyPage()
		{
			OpenSettings();
			App.On<LinearLayout>(Resource.Id.settingsClearCache, v => v.PerformClick());
			// Clearing the cache asks for confirmation first; pressing the dialog's positive
			// button is what clears it and raises the toast awaited next.
			Device.Run(() => ((AlertDialog)Device.CurrentDialog).GetButton((int)DialogButtonType.Positive).PerformClick());
			App.WaitFor(() => Device.LastToast == "The cache has been cleared.");

			App.On<TextView>(Resource.Id.settingsErrorReportingDescription, v => Assert.Equal("Sending error reports is on.", v.Text));
			App.On<LinearLayout>(Resource.Id.settingsErrorReporting, v => v.PerformClick());
			App.On<TextView>(Resource.Id.settingsErrorReportingDescription, v => Assert.Equal("Sending error reports is off.", v.Text));
			Assert.Equal("Error reporting switched off", Device.LastToast);
			// The second click turns reporting back on, so the shared app is left in the state it
			// started in.
			App.On<LinearLayout>(Resource.Id.settingsErrorReporting, v => v.PerformClick());
			Assert.Equal("Error reporting switched on", Device.LastToast);

			App.On<LinearLayout>(Resource.Id.settingsLearnMore, v => v.PerformClick());
			App.WaitFor(() => Device.CurrentActivity is WebViewActivity);
			App.On<WebView>(Resource.Id.hybridWebView, v => Assert.Equal("http://localhost:12345/en-GB/PrivacyStatement", v.Url));
		}

		[Fact]
		public void AnErrorGoesToTheCrashReportOnlyWhileErrorReportingIsOn()
		{
			OpenSettings();
			var crashReports = app.Get<ICrashReportManager>();
			var device = app.Get<ISystemInfoProvider>().GetSystemHardwareIdAsync().Result;
			var stderr = Console.Error;
			var log = new StringWriter();
			// Synchronized serialises writes to the log; the report may be written from another
			// thread, which is why the check below waits for the text instead of reading it at
			// once.
			Console.SetError(TextWriter.Synchronized(log));
			try
			{
				// Reporting starts on, as the first test asserts, so this click turns it off; the
				// first exception is sent while off and the second after the next click turns it
				// back on.
				App.On<LinearLayout>(Resource.Id.settingsErrorReporting, v => v.PerformClick());
				crashReports.SendException(new InvalidOperationException("while off"));
				App.On<LinearLayout>(Resource.Id.settingsErrorReporting, v => v.PerformClick());
				crashReports.SendException(new InvalidOperationException("while on"));

				App.WaitFor(() => log.ToString().Contains("while on"));
				Assert.Contains($"[Raygun] user: {device}; tags: CAUGHT", log.ToString());
				// This is checked only after the later report has arrived, so a report sent while
				// off would have had its chance to appear.
				Assert.DoesNotContain("while off", log.ToString());
			}
			finally
			{
				// Console.Error is process-wide, so the original stream is put back even when an
				// assertion fails.
				Console.SetError(stderr);
			}
		}
	}
}
