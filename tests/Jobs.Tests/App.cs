using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Android.Views;
using Android.Runtime;
using Android.Widget;
using Galnevo.Android;
using Galnevo.Android.Views.Activities;
using Galnevo.Android.Infrastructure;
using Galnevo.PCL.BaseMvvm;
using Galnevo.PCL.Infrastructure;
using Ninject;
using Zenrizo.BRAVITOR.Clients.Core.BackgroundWork;
using Zenrizo.BRAVITOR.Clients.Core.DomainServices;
using Zenrizo.BRAVITOR.Clients.Core.Models.Application;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Jobs.Tests
{
	[CollectionDefinition("app")]
	public class AppCollection : ICollectionFixture<App>
	{
	}

	/// <summary>
	/// The program as Android starts it (its MainActivity stops at the crypto, before the rest of
	/// its OnCreate, which this fixture then runs), then the program's own
	/// container with only the four crypto-backed services bound to <see cref="TestCrypto"/>, and the server
	/// stand-in on 127.0.0.1:12346, where the client's DEV configuration points, with a copy of its data
	/// and the book files built by <see cref="Books"/>. The Android stand-in's data
	/// folder, which holds the app's storage root, is a fresh temporary folder.
	/// </summary>
	public sealed class App : IDisposable
	{
		public const string Server = "http://127.0.0.1:12346/";
		private readonly string root;
		private ProcessStartInfo serverStart;
		private Process server;

		public App()
		{
			root = Directory.CreateTempSubdirectory("galnevo-jobs").FullName;
			Environment.SetEnvironmentVariable("ANDROID_STANDIN_DATA", Path.Combine(root, "android"));
			var dll = typeof(App).Assembly.GetCustomAttributes<AssemblyMetadataAttribute>().Single(a => a.Key == "Server").Value;
			var source = Path.Combine(Path.GetDirectoryName(dll), "../../..");
			var data = Path.Combine(root, "server", "data.json");
			Directory.CreateDirectory(Path.Combine(root, "server", "data"));
			File.Copy(Path.Combine(source, "data.json"), data);
			foreach (var file in Directory.GetFiles(Path.Combine(source, "data")))
			{
				File.Copy(file, Path.Combine(root, "server", "data", Path.GetFileName(file)));
			}

			Books.WriteAll(data);
			serverStart = new ProcessStartInfo("dotnet") { ArgumentList = { dll, "--urls", Server.TrimEnd('/'), "--data", data }, RedirectStandardOutput = true };
			StartServer();

			Device.Start(typeof(BaseApp).Assembly);
			Device.Run(() => { });
			Kernel = NinjectSetup.GetNinjectKernel();
			TestCrypto.BindInto(Kernel);
			ServiceLocator.Initialize(new NinjectKernelWrapper(Kernel));
			ServiceLocator.Container.RegisterConst(Application.Context);

			// The rest of MainActivity.OnCreate, which stops before it with the program's own container.
			Get<ICoreBackgroundJobsInitializer>().InitializeJobs();
			Get<IConfigurationProvider>().LoadConfigurationAsync().Wait();
			var crashReportManager = (CrashReportManager)Get<ICrashReportManager>();
			crashReportManager.Context = Application.Context;
			crashReportManager.Initialize("YOUR_RAYGUN_API_KEY", "RELEASE");
		}

		public IKernel Kernel { get; }

		public T Get<T>() => Kernel.Get<T>();

		/// <summary>Starts a screen as an intent of the app does.</summary>
		public static void Show(Type activity)
		{
			Device.Run(() => Application.Context.StartActivity(new Intent(Application.Context, activity)));
			WaitFor(() => Device.CurrentActivity?.GetType() == activity);
		}

		/// <summary>The folder the server serves its book files and thumbnails from.</summary>
		public string ServerFiles => Path.Combine(root, "server", "data");

		/// <summary>Runs one of the app's background jobs now rather than at its next turn.</summary>
		public void RunJob(string name)
		{
			Get<IBackgroundJobRunner>().RunJobImmediatelyAsync(typeof(IBackgroundJobRunner).Assembly.GetType("Zenrizo.BRAVITOR.Clients.Core.BackgroundWork.Internal.Jobs." + name)).Wait();
		}

		/// <summary>Stops the server, as when it goes away.</summary>
		public void StopServer()
		{
			server.Kill(true);
			server.WaitForExit();
		}

		/// <summary>Starts the server with its data file: what the calls changed before is forgotten.</summary>
		public void StartServer()
		{
			server = Process.Start(serverStart);
			server.OutputDataReceived += (s, e) => { };
			server.BeginOutputReadLine();
			using (var http = new HttpClient())
			{
				WaitFor(() => http.GetAsync(Server + "v1/OnlineState").Result.IsSuccessStatusCode, 30);
			}
		}

		/// <summary>
		/// Logs in on the start screen with the keep-signed-in box as given, as the user does; the device is
		/// then activated and the DRM screen shows.
		/// </summary>
		public static void LogIn(string email = "anna@example.com", string password = "anna-secret", bool keepSignedIn = false)
		{
			ShowStartScreen();
			On<EditText>(Resource.Id.usernameText, v => v.Text = email);
			On<EditText>(Resource.Id.passwordText, v => v.Text = password);
			On<CheckBox>(Resource.Id.keepSignedInCheckbox, box =>
			{
				if (box.Checked != keepSignedIn)
				{
					box.PerformClick();
				}
			});
			On<Button>(Resource.Id.signInButton, v => v.PerformClick());
			WaitFor(() => Device.CurrentActivity is DrmActivity);
		}

		/// <summary>
		/// Shows the start screen and waits for the logout it runs in the background (StartViewModel.Logout), which
		/// would otherwise remove a user who logs in before it ends: the user context is removed and the session closed.
		/// </summary>
		public static void ShowStartScreen()
		{
			var contexts = ServiceLocator.Container.GetInstance<IUserContextChangeCoordinator>();
			var changed = false;
			EventHandler removed = (s, e) => changed = true;
			contexts.UserContextChanged += removed;
			try
			{
				Show(typeof(StartActivity));
				WaitFor(() => changed && !ServiceLocator.Container.GetInstance<Func<UserContext>>()().IsLoggedInUser && !ServiceLocator.Container.GetInstance<IServerConnectionStateProvider>().LoggedInToServer);
			}
			finally
			{
				contexts.UserContextChanged -= removed;
			}
		}

		/// <summary>Logs in, then goes on from the DRM screen to the bookshelf.</summary>
		public static void LogInToBookshelf(string email = "anna@example.com", string password = "anna-secret", bool keepSignedIn = false)
		{
			LogIn(email, password, keepSignedIn);
			On<Button>(Resource.Id.drm_activate_online_mode, v => v.PerformClick());
			WaitFor(() => Device.CurrentActivity is BookshelfActivity);
		}

		/// <summary>Logs in from another device over HTTP (which ends that user's other sessions); the client keeps the token.</summary>
		public static HttpClient LogInElsewhere(string email, string password)
		{
			var http = new HttpClient();
			var response = http.PutAsync(Server + "v1/Login", new StringContent($"{{\"Username\":\"{email}\",\"Password\":\"{password}\"}}", System.Text.Encoding.UTF8, "application/json")).Result;
			http.DefaultRequestHeaders.TryAddWithoutValidation("Authorization", response.Headers.GetValues("Authorization").Single());
			return http;
		}

		/// <summary>Finds a view of the current screen on the UI thread and acts on it.</summary>
		public static void On<T>(int id, Action<T> action) where T : View
		{
			T view = null;
			WaitFor(() => Device.Run(() => (view = Device.CurrentActivity.FindViewById<T>(id)) != null));
			Device.Run(() => action(view));
		}

		/// <summary>Waits for a condition that background work makes true.</summary>
		public static void WaitFor(Func<bool> condition, int seconds = 40)
		{
			var until = DateTime.UtcNow.AddSeconds(seconds);
			while (!Try(condition))
			{
				Assert.True(DateTime.UtcNow < until, "timed out");
				Thread.Sleep(100);
			}
		}

		public void Dispose()
		{
			server.Kill(true);
			Try(() =>
			{
				Directory.Delete(root, true);
				return true;
			});
		}

		private static bool Try(Func<bool> condition)
		{
			try
			{
				return condition();
			}
			catch (Exception)
			{
				return false;
			}
		}
	}

	/// <summary>Records where a view model navigates.</summary>
	public class Navigator : IBaseNavigator
	{
		public Enum View { get; private set; }

		public BaseArguments Arguments { get; private set; }

		public void NavigateToView(Enum view, BaseArguments param, bool withoutHistory, bool clearNavigationStack)
		{
			View = view;
			Arguments = param;
		}
	}
}
