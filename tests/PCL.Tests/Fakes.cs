/*
 * Provides the hand-written doubles that the view model tests construct in place of the app's
 * services. Fake implements every needed interface at once, registers itself as the service
 * locator's container when created and answers every resolution with itself. Calls whose effects
 * the tests check append short strings to Log, while the rest do nothing, return defaults or throw
 * NotSupportedException. Bookshelf fetches are handed over through a task completion source and a
 * semaphore, so a test can answer each fetch only after the code under test has asked for it.
 * MemorySettingsStore keeps the settings store's behaviour but turns its file steps into no-ops.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Galnevo.PCL.BaseMvvm;
using Galnevo.PCL.Infrastructure;
using Galnevo.PCL.Interfaces;
using Xunit;
using Zenrizo.BRAVITOR.Clients.Core.DomainServices;
using Zenrizo.BRAVITOR.Clients.Core.Infrastructure;
using Zenrizo.BRAVITOR.Clients.Core.Localization;
using Zenrizo.BRAVITOR.Clients.Core.MemoryStorage;
using Zenrizo.BRAVITOR.Clients.Core.Messages;
using Zenrizo.BRAVITOR.Clients.Core.Models.Application;
using Zenrizo.BRAVITOR.Clients.Core.Models.BookInfo;
using ITimer = Zenrizo.BRAVITOR.Clients.Core.Infrastructure.ITimer;

// ServiceLocator and GenericStore are process-wide, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace PCL.Tests
{
	// One hand-written fake for every service the view models take; it notes what it was asked to do in Log.
	internal class Fake : ILogger, IIocContainer, IXamarinLocalizationProvider, IInformationDialog, ICrashReportManager,
		IServerConnectionStateProvider, ITimerFactory, ITimer, ILanguageManager, IBookshelfProvider, IBaseNavigator,
		ILoginService, IDeviceActivationService, IMemoryStorage, ISessionService, IConfigurationProvider
	{
		/// <summary>
		/// Tests compare this list directly or through the sorted Logged string.
		/// </summary>
		public readonly List<string> Log = new List<string>();
		/// <summary>
		/// Tests set these before acting: the first three are what the connectivity and fallback
		/// properties report, and LoginThrows makes LoginAsync throw instead of returning a task.
		/// </summary>
		public bool Server, FallbackServer, FallbackMode, LoginThrows;
		public LoginResult LoginResult;
		public DeviceActivationStatus Activation;
		/// <summary>
		/// Holds the callback from the last CreateTimer call; tests invoke it to simulate a timer
		/// tick.
		/// </summary>
		public Func<Task> Tick;
		/// <summary>
		/// Released once per fetch, so Answer can wait until a fetch is pending.
		/// </summary>
		public readonly SemaphoreSlim Fetches = new SemaphoreSlim(0);
		/// <summary>
		/// Only the latest fetch is kept; a new fetch replaces one that was not answered.
		/// </summary>
		private TaskCompletionSource<UserBookshelfInformation> fetch;

		/// <summary>
		/// Each new Fake replaces whichever one was registered before, so code that resolves
		/// through the locator sees the current test's fake.
		/// </summary>
		public Fake() { ServiceLocator.Initialize(this); }

		/// <summary>
		/// Sorting ordinally makes assertions independent of which thread logged first; duplicates
		/// stay, so repeated crash entries are still counted.
		/// </summary>
		public string Logged => string.Join(" ", Log.OrderBy(s => s, StringComparer.Ordinal));

		// Answers the pending bookshelf fetch (the provider asks on its own thread).
		public async Task Answer(UserBookshelfInformation shelf, Exception error = null)
		{
			// Waiting first means the completion source exists before it is completed; if Answer
			// runs before the fetch, it waits up to five seconds for it.
			Assert.True(await Fetches.WaitAsync(5000), "no bookshelf fetch");
			// Completing the task resumes the provider's awaiting code with the shelf or the
			// exception.
			if (error == null) fetch.SetResult(shelf); else fetch.SetException(error);
		}

		public Task<UserBookshelfInformation> GetUserBookshelfAsync()
		{
			// A fresh source for each call lets every retry or reload be answered separately.
			fetch = new TaskCompletionSource<UserBookshelfInformation>();
			Fetches.Release();
			return fetch.Task;
		}

		public Task<LoginResult> LoginAsync(string username, string password, bool keepUserLoggedIn)
		{
			Log.Add("login:" + username);
			// The throw happens inside LoginAsync itself, so the caller meets it at the call
			// rather than when awaiting.
			return LoginThrows ? throw new InvalidOperationException() : Task.FromResult(LoginResult);
		}

		public Task<DeviceActivationStatus> AutoActivateCurrentDeviceAsync() => Task.FromResult(Activation);
		public void NavigateToView(Enum view, BaseArguments param, bool withoutHistory, bool clearNavigationStack) => Log.Add($"nav:{view},{withoutHistory},{clearNavigationStack}");
		/// <summary>
		/// Cache writes are logged as key:value, which is how the login tests see the stored
		/// activation status.
		/// </summary>
		public void AddOrUpdate(string key, object objectToCache) => Log.Add($"{key}:{objectToCache}");
		public void SetOnlineReadingSessionMode(bool isOnlineReadingSession) => Log.Add("online:" + isOnlineReadingSession);
		public void HideWait() => Log.Add("hide");
		public void ShowToast(string message, double timeout = 3000) => Log.Add("toast:" + message);
		/// <summary>
		/// Both overloads log the same word, so tests count crash reports without looking at the
		/// exception or the tags.
		/// </summary>
		public void SendException(Exception ex, Dictionary<int, string> customData = null) => Log.Add("crash");
		public void SendException(Exception ex, List<string> tagList, Dictionary<int, string> customData = null) => Log.Add("crash");
		public void WarnFormat(string message, params object[] data) => Log.Add("warn");
		public void ChangeCulture(CultureInfo culture, object sender) => Log.Add("culture:" + culture.Name);
		/// <summary>
		/// Returns the key unchanged, so assertions compare against resource keys such as the toast
		/// text.
		/// </summary>
		public string GetLocalizedTextByName(string key) => key;
		/// <summary>
		/// Every resolution returns this fake; the cast throws InvalidCastException when T is a
		/// type the fake does not implement.
		/// </summary>
		public T GetInstance<T>() => (T)(object)this;
		public bool CanConnectToServer => Server;
		public bool CanConnectToFallbackServer => FallbackServer;
		public bool IsFallbackModeActive => FallbackMode;
		public OnlineReaderUrlConfiguration GetOnlineReaderUrlConfiguration() => new OnlineReaderUrlConfiguration();

		public ITimer CreateTimer(Func<Task> callback, TimeSpan interval, Action<Exception> errorCallback)
		{
			// Only the callback is kept, and the fake itself is the timer; since Continue and
			// Pause do nothing, ticks happen only when a test calls Tick.
			Tick = callback;
			return this;
		}

		public void Debug(string message) { }
		public void DebugFormat(string message, params object[] data) { }
		public void Error(string message) { }
		public void Error(string message, Exception innerException) { }
		public void Error(Exception exeption) { }
		public void Fatal(string message) { }
		public void Fatal(string message, Exception innerException) { }
		public void Info(string message) { }
		public void InfoFormat(string message, params object[] data) { }
		public void Warn(string message) { }
		void IIocContainer.Register<TRequested, TProvided>() { }
		void IIocContainer.RegisterGeneric(Type requested, Type provided) { }
		void IIocContainer.RegisterSingleton<TRequested, TProvided>() { }
		void IIocContainer.RegisterSingleton<TRequested1, TRequested2, TProvided>() { }
		void IIocContainer.RegisterWhenInjectedInto<TRequested, TProvided, TInjectedInto>() { }
		void IIocContainer.RegisterMethod<TRequested>(Func<IIocContainer, TRequested> resolverMethod) { }
		void IIocContainer.RegisterConst<TRequested>(TRequested resolverConstant) { }
		public void ShowWait(string message = "") { }
		public bool IsShowing => false;
		public void Initialize(string raygunApiKey, string user) { }
		public void ToggleActivation() { }
		public bool IsEnabled() => false;
		public event Action ServerConnectionStateChanged;
		public bool LoggedInToServer => false;
		public bool ProxyCredentialsRequired => false;
		public void Continue() { }
		public void Pause() { }
		public event Action<object, EventArgs> LanguageChanged;
		public CultureInfo CurrentCulture => null;
		/// <summary>
		/// These throw rather than return a default, so any call to them ends the calling code with
		/// an exception.
		/// </summary>
		public bool TryGetSupportedCultureByIsoCode(string isoCode, out CultureInfo supportedCulture) => throw new NotSupportedException();
		public Task<LoginResult> AutoLoginAsync() => throw new NotSupportedException();
		public Task<DeviceActivationStatus> ActivateCurrentDeviceAsync(string deactivateEnvironmentIdentifier) => throw new NotSupportedException();
		public Task UpdateActivatedDevicesAsync() => throw new NotSupportedException();
		public Task<ActivatedDevicesResult> GetActivatedDevicesAsync() => throw new NotSupportedException();
		public Task TryRestoreSession() => throw new NotSupportedException();
		public void Add(string key, object objectToCache) { }
		public void Clear() { }
		public void Delete(string key) { }
		/// <summary>
		/// Reads from memory storage always miss with the type's default, and Add is ignored, while
		/// AddOrUpdate above is logged.
		/// </summary>
		public T Get<T>(string key) => default;
		public Task TryRestoreSessionAsync() => throw new NotSupportedException();
		public LoggingConfiguration GetLoggingConfiguration() => null;
		public TimerConfiguration GetTimerConfiguration() => null;
		public WebServiceConfiguration GetWebServiceConfiguration() => null;
		public SearchConfiguration GetSearchConfiguration() => null;
		public FeatureToggleConfiguration GetFeatureToggleConfiguration() => null;
		public Task LoadConfigurationAsync() => throw new NotSupportedException();
		public Task UpdateConfigurationAsync() => throw new NotSupportedException();
	}

	// A settings store that keeps its table in memory (no file).
	internal class MemorySettingsStore : SettingsStore
	{
		/// <summary>
		/// With the three file steps turned into no-ops, the base store works on its in-memory
		/// state alone.
		/// </summary>
		protected override void DeleteFile() { }
		protected override void Load() { }
		protected override void Save() { }
	}
}
