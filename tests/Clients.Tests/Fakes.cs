/*
 * Test doubles that stand in for the services around the classes under test. NullLogger discards
 * every message, and Config returns fixed timer and web service settings. ManualTimer is both the
 * timer factory and the timer: it records each timer it creates, counts pause and continue calls,
 * and runs its callback only on Tick. The auth and session fakes just hold plain values, and
 * RecordingHandler appends a short name for each notification so tests can compare the sequence.
 * Wait.Within puts a time limit on awaits in every test class.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Net.Http;
using System.Threading.Tasks;
using Xunit;
using Zenrizo.BRAVITOR.Clients.Core.DomainServices;
using Zenrizo.BRAVITOR.Clients.Core.Infrastructure;
using Zenrizo.BRAVITOR.Clients.Core.Localization;
using Zenrizo.BRAVITOR.Clients.Core.Models.Application;
using Zenrizo.BRAVITOR.Clients.Core.Models.Application.Internal;
using Zenrizo.BRAVITOR.Clients.Core.Storage.Internal;
using Zenrizo.BRAVITOR.Clients.Core.Tenants;
using Zenrizo.BRAVITOR.Clients.Core.WebServiceClients.Internal;
using Zenrizo.BRAVITOR.Clients.Core.WebServiceClients.Internal.Interfaces;
using ITimer = Zenrizo.BRAVITOR.Clients.Core.Infrastructure.ITimer;

namespace Clients.Tests
{
	// Test doubles for the services around the parts under test.
	internal class NullLogger : ILogger, ILoggerFactory
	{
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
		public void WarnFormat(string message, params object[] data) { }
		/// <summary>
		/// Returns this same instance for any caller type, so one NullLogger serves as both the
		/// logger and its factory.
		/// </summary>
		public ILogger GetLogger(Type callerType) => this;
	}

	internal class Config : IConfigurationProvider
	{
		/// <summary>
		/// Only the timer and web service sections have values; the other sections return null.
		/// </summary>
		public LoggingConfiguration GetLoggingConfiguration() => null;
		public OnlineReaderUrlConfiguration GetOnlineReaderUrlConfiguration() => null;
		/// <summary>
		/// Small retry settings: the runner tests pass this config at registration, and a 10 ms
		/// interval keeps retry waits short.
		/// </summary>
		public TimerConfiguration GetTimerConfiguration() => new TimerConfiguration { JobExecutionMaxRetryCount = 2, JobExecutionRetryIntervalMilliSeconds = 10 };
		/// <summary>
		/// "Authorization" is the same header name the HttpClientTests listener sets for returned
		/// tokens and reads for the sent token.
		/// </summary>
		public WebServiceConfiguration GetWebServiceConfiguration() => new WebServiceConfiguration { AuthHeaderName = "Authorization" };
		public SearchConfiguration GetSearchConfiguration() => null;
		public FeatureToggleConfiguration GetFeatureToggleConfiguration() => null;
		public Task LoadConfigurationAsync() => Task.CompletedTask;
		public Task UpdateConfigurationAsync() => Task.CompletedTask;
	}

	/// <summary>A timer that ticks only when told to.</summary>
	internal class ManualTimer : ITimer, ITimerFactory
	{
		/// <summary>
		/// Filled only on the instance used as the factory; timers created from it keep their own
		/// empty lists. The index is the creation order.
		/// </summary>
		public readonly List<ManualTimer> Created = new List<ManualTimer>();
		/// <summary>
		/// Only timers made by CreateTimer have a callback, so tests call Tick on entries of
		/// Created.
		/// </summary>
		public Func<Task> Callback;
		public int Paused, Continued;
		public void Pause() => Paused++;
		public void Continue() => Continued++;
		public Task Tick() => Callback();

		/// <summary>
		/// The interval and error callback are ignored, so a timer never fires by itself; only Tick
		/// runs the callback.
		/// </summary>
		public ITimer CreateTimer(Func<Task> callback, TimeSpan interval, Action<Exception> errorCallback)
		{
			var timer = new ManualTimer { Callback = callback };
			Created.Add(timer);
			return timer;
		}
	}

	internal class FakeAuthStorage : IWebServiceAuthenticationStorage
	{
		public UserCredentials CurrentCredentials { get; set; }
		public string CurrentToken { get; set; }
		public bool IsOnlineReadingSession { get; set; }
		public bool KeepUserLoggedIn { get; set; }
	}

	internal class FakeSessionStorage : IApplicationSpecificDataStorage<PersistedUserSession>
	{
		/// <summary>
		/// Counts RemoveAsync calls. LoadAsync always yields null, and SaveAsync keeps nothing.
		/// </summary>
		public int Removed;
		public Task<PersistedUserSession> LoadAsync() => Task.FromResult<PersistedUserSession>(null);
		public Task RemoveAsync() { Removed++; return Task.CompletedTask; }
		public Task SaveAsync(PersistedUserSession data) => Task.CompletedTask;
	}

	internal class RecordingHandler : IOnlineStateChangedNotificationClientHandler
	{
		/// <summary>
		/// Entries are kept in call order, so joining them with commas gives the notification
		/// sequence the tests compare.
		/// </summary>
		public readonly List<string> Calls = new List<string>();
		public void HandleOnlineSessionCannotConnectWithServer() => Calls.Add("lost");
		public void HandleSessionKick() => Calls.Add("kick");
		public void HandleStateChangedNotLoggedInToServer() => Calls.Add("notLoggedIn");
		public void HandleCurrentCredentialsAreInvalid() => Calls.Add("invalid");
	}

	internal class FakeEnvironment : ICurrentLanguageProvider, ITenantProvider, IHttpClientFactory
	{
		/// <summary>
		/// Each call builds a new de-DE culture. HttpClientTests expects it back as the
		/// Accept-Language header.
		/// </summary>
		public CultureInfo GetCurrentCulture() => new CultureInfo("de-DE");
		public string GetTenant() => "tenant1";
		/// <summary>
		/// Proxy use is off, so requests to the local HttpListener are sent to it directly.
		/// </summary>
		public HttpClient CreateHttpClient() => new HttpClient(new HttpClientHandler { UseProxy = false });
	}

	internal static class Wait
	{
		/// <summary>Awaits the task, failing after five seconds instead of hanging.</summary>
		public static async Task Within(Task task)
		{
			// If the five-second delay wins the race, Assert.Same fails; the task is still running
			// at that point. Otherwise, awaiting the finished task rethrows its exception, so
			// ThrowsAsync and Record.ExceptionAsync see the task's own error.
			Assert.Same(task, await Task.WhenAny(task, Task.Delay(5000)));
			await task;
		}
	}
}
