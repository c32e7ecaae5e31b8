/*
 * Unit tests for the login view model, the connectivity check and the culture resolver, all wired
 * to the same hand-written fake. Each login case sets what the fake returns and which servers it
 * reports reachable, then runs one login. It compares the sorted log of logins, cache writes,
 * navigations and failure events with the expected words, then checks what was written to the
 * process-wide generic store. The connectivity tests drive the check through the fake's captured
 * timer callback or by asking for a check, and record each state it reports.
 */
using System.Linq;
using System.Threading.Tasks;
using Galnevo.PCL.Infrastructure;
using Galnevo.PCL.ViewModels;
using Xunit;
using Zenrizo.BRAVITOR.Clients.Core.Messages;
using State = Galnevo.PCL.Infrastructure.ConnectivityCycleCheck.ConnectionState;

namespace PCL.Tests
{
	public class LoginTests
	{
		private readonly Fake fake = new Fake();

		private LoginViewModel NewLogin()
		{
			var connection = new ConnectivityCycleCheck(fake, fake, fake);
			// The real connectivity check is passed in, so the view model's online and offline
			// events come from it.
			return new LoginViewModel(fake, fake, fake, fake, fake, null, fake, fake, fake, connection) { ViewNavigator = fake };
		}

		/// <summary>
		/// Columns are how login ends, fallback mode, the activation result, which server is
		/// reachable and the expected log. A failed login reports the result's error, and a null
		/// result or an exception reports Unknown. Fallback mode goes straight to the bookshelf.
		/// Otherwise activation is cached: with no server reachable the password cannot be checked,
		/// an activation failure leads offline to the bookshelf, and any other result leads online
		/// to Drm.
		/// </summary>
		[Theory]
		[InlineData("failed", false, DeviceActivationStatus.Activated, "none", "failed:UsernameOrPasswordWrong hide")]
		[InlineData("null", false, DeviceActivationStatus.Activated, "none", "failed:Unknown hide")]
		[InlineData("throws", false, DeviceActivationStatus.Activated, "none", "crash failed:Unknown hide")]
		[InlineData("ok", true, DeviceActivationStatus.Activated, "none", "nav:Bookshelf,True,True hide")]
		[InlineData("ok", false, DeviceActivationStatus.Activated, "server", "ActivationStatus:Activated online:True nav:Drm,False,False hide")]
		[InlineData("ok", false, DeviceActivationStatus.LimitReachedDeactivationOfOtherRequired, "fallback", "ActivationStatus:LimitReachedDeactivationOfOtherRequired online:True nav:Drm,False,False hide")]
		[InlineData("ok", false, DeviceActivationStatus.Activated, "none", "ActivationStatus:Activated failed:UnableToCheckPassword hide")]
		[InlineData("ok", false, DeviceActivationStatus.ActivationFailed, "server", "ActivationStatus:ActivationFailed online:False nav:Bookshelf,True,True hide")]
		public async Task LoginOutcomeDecidesTheNextScreen(string login, bool fallbackMode, DeviceActivationStatus activation, string reachable, string expected)
		{
			// The generic store is process-wide, and an earlier successful case leaves this flag
			// set.
			GenericStore.Singleton.PutValueType("logged_in", false);
			fake.LoginThrows = login == "throws";
			fake.LoginResult = login == "null" ? null : new LoginResult { Status = login == "ok" ? LoginStatus.Successfull : LoginStatus.Failed, ErrorType = LoginErrorType.UsernameOrPasswordWrong };
			fake.FallbackMode = fallbackMode;
			fake.Activation = activation;
			fake.Server = reachable == "server";
			fake.FallbackServer = reachable == "fallback";
			var vm = NewLogin();
			vm.OnLoginFailed += error => fake.Log.Add("failed:" + error);

			// The username is passed with spaces around it, and both the log and the stored
			// username expect it trimmed.
			await vm.LoginUserAsync(" anna@example.com ", "secret", true);

			// The login entry is added to the expected words, and both sides are sorted ordinally
			// to match Logged.
			Assert.Equal(string.Join(" ", (expected + " login:anna@example.com").Split(' ').OrderBy(s => s, System.StringComparer.Ordinal)), fake.Logged);
			Assert.Equal(login == "ok", GenericStore.Singleton.GetValueType("logged_in", false));
			if (login == "ok")
				Assert.Equal("anna@example.com", GenericStore.Singleton.GetValueType("username", ""));
		}

		[Fact]
		public async Task ConnectivityChangesReachTheLoginScreenUntilItIsDisposed()
		{
			var connection = new ConnectivityCycleCheck(fake, fake, fake);
			var vm = new LoginViewModel(fake, fake, fake, fake, fake, null, fake, fake, fake, connection);
			vm.OnOnline += () => fake.Log.Add("online");
			vm.OnOffline += () => fake.Log.Add("offline");

			fake.Server = true;
			await connection.TriggerConnectionCheck();
			fake.Server = false;
			await connection.TriggerConnectionCheck();
			// A requested check reports even an unchanged state, so without Dispose the third
			// check would log offline again; after it, nothing more reaches the view model.
			vm.Dispose();
			await connection.TriggerConnectionCheck();

			Assert.Equal("online offline", string.Join(" ", fake.Log));
		}

		// Each step is a timer tick ("server", "fallback", "none": what can be reached) or, with "!", a check the user asked for.
		[Theory]
		[InlineData("server server", "Connected")]
		[InlineData("fallback none none", "Connected NotConnected")]
		[InlineData("none !none", "NotConnected NotConnected")]
		public async Task ConnectionStateIsReportedOnChangeOrWhenAskedFor(string steps, string expected)
		{
			// A timer tick reports only a change of state: "server server" logs Connected once,
			// reaching only the fallback counts as Connected, and a check the user asked for
			// reports even an unchanged state.
			var check = new ConnectivityCycleCheck(fake, fake, fake);
			check.OnReceiveInternetStatus += state => fake.Log.Add(state.ToString());
			// Before any check the state is Undetermined, so the first result counts as a change.
			Assert.Equal(State.Undetermined, check.LastConnectionState);

			foreach (var step in steps.Split(' '))
			{
				fake.Server = step.EndsWith("server");
				fake.FallbackServer = step.EndsWith("fallback");
				// Ticks run the callback the check handed to the fake's timer factory when it was
				// constructed.
				await (step.StartsWith("!") ? check.TriggerConnectionCheck() : fake.Tick());
			}

			Assert.Equal(expected, string.Join(" ", fake.Log));
			// LastConnectionState tracks the most recently reported state.
			Assert.Equal(fake.Log.Last(), check.LastConnectionState.ToString());
		}

		[Theory]
		[InlineData("de-DE", 0, "de-DE", "")]
		[InlineData("xx", 2, "de-DE", "warn ")]
		public void OnlyListedCulturesAreTakenOtherwiseTheDefault(string key, int defaultPosition, string expected, string warning)
		{
			// The expected results show that the entry at default position 2 is de-DE, while
			// position 0 is used with a listed key.
			var resolver = new Resolver(fake, defaultPosition);

			resolver.SetCurrentCultureInfo(key);

			Assert.Equal(expected, resolver.CurrentCultureInfo.Name);
			// An unlisted key logs a warning before the culture change, while a listed key changes
			// the culture without one.
			Assert.Equal(warning + "culture:" + expected, string.Join(" ", fake.Log));
		}

		/// <summary>
		/// Sets DefaultLanguagePosition after the base constructor has run, since the base
		/// constructor takes only the two services.
		/// </summary>
		private class Resolver : CultureInfoResolver
		{
			public Resolver(Fake fake, int defaultPosition) : base(fake, fake)
			{
				DefaultLanguagePosition = defaultPosition;
			}
		}
	}
}
