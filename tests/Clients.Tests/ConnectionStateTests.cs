/*
 * Tests ServerConnectionStateManager, which tracks whether the main and fallback servers can be
 * reached and whether the user counts as logged in. It works with a fake auth storage, a handler
 * that records each notification in order, and a session store that counts removals. A new manager
 * starts out with the main server reachable, so the first success report changes nothing. Tests
 * set the fake storage directly and then read the manager's properties or the handler's calls.
 */
using System.Threading.Tasks;
using Xunit;
using Zenrizo.BRAVITOR.Clients.Core.DomainServices.Internal;
using Zenrizo.BRAVITOR.Clients.Core.WebServiceClients.Internal;

namespace Clients.Tests
{
	public class ConnectionStateTests
	{
		private readonly FakeAuthStorage auth = new FakeAuthStorage();
		private readonly RecordingHandler handler = new RecordingHandler();
		private readonly FakeSessionStorage session = new FakeSessionStorage();
		private readonly ServerConnectionStateManager manager;

		public ConnectionStateTests()
		{
			manager = new ServerConnectionStateManager(auth, handler, session, new NullLogger());
		}

		[Fact]
		public void ReachabilityEventFiresOnlyWhenTheStateFlips()
		{
			int changes = 0;
			// Counts every raise of the event, so repeated reports that leave the state unchanged
			// must not raise it.
			manager.ServerConnectionStateChanged += () => changes++;

			manager.ServerWasReachedSuccessfully();
			Assert.Equal(0, changes);
			// The first failure flips the state and raises the event; the second failure is a
			// repeat. Likewise, only the first success afterwards counts, which brings the total
			// to 2.
			manager.ServerWasNotReachedSuccessfully();
			manager.ServerWasNotReachedSuccessfully();
			Assert.Equal((1, false), (changes, manager.CanConnectToServer));
			manager.ServerWasReachedSuccessfully();
			manager.ServerWasReachedSuccessfully();
			Assert.Equal((2, true), (changes, manager.CanConnectToServer));
		}

		[Theory]
		[InlineData(true, "token", true)]
		[InlineData(false, "token", false)] // a stored token while offline is not a login
		[InlineData(true, "", false)]
		[InlineData(true, null, false)]
		public void LoggedInNeedsAReachableServerAndAToken(bool reachable, string token, bool expected)
		{
			// The manager reads the token from the shared fake, so empty and null are both checked
			// as "no token".
			auth.CurrentToken = token;
			if (!reachable)
			{
				manager.ServerWasNotReachedSuccessfully();
			}

			Assert.Equal(expected, manager.LoggedInToServer);
		}

		[Theory]
		[InlineData(false, true, true)]
		[InlineData(true, true, false)]
		[InlineData(false, false, false)]
		public void FallbackModeMeansOnlyTheFallbackServerIsReachable(bool main, bool fallback, bool expected)
		{
			// Fallback mode needs the main server to be unreachable and the fallback to be
			// reached. Reporting a fallback failure afterwards always ends it.
			if (!main)
			{
				manager.ServerWasNotReachedSuccessfully();
			}
			if (fallback)
			{
				manager.FallbackServerWasReachedSuccessfully();
			}

			Assert.Equal(expected, manager.IsFallbackModeActive);
			manager.FallbackServerWasNotReachedSuccessfully();
			Assert.False(manager.IsFallbackModeActive);
		}

		[Theory]
		[InlineData(true, 2)]
		[InlineData(false, 0)]
		public void OnlineReadingSessionIsToldOfEveryFailedContact(bool onlineReading, int expected)
		{
			auth.IsOnlineReadingSession = onlineReading;

			// The second failure does not change reachability, yet in an online reading session
			// each failure still adds a "lost" call, giving 2.
			manager.ServerWasNotReachedSuccessfully();
			manager.ServerWasNotReachedSuccessfully();

			Assert.Equal(expected, handler.Calls.FindAll(c => c == "lost").Count);
		}

		[Theory]
		[InlineData(false, "invalid,notLoggedIn")]
		[InlineData(true, "kick")]
		public async Task EndedSessionClearsTheLoginThenNotifies(bool kicked, string expected)
		{
			// Every login value is filled in first so the test can see each one cleared. An
			// authentication request notifies "invalid" then "notLoggedIn", while a kick notifies
			// "kick" alone. In both cases the stored session is removed exactly once.
			auth.CurrentToken = "token";
			auth.CurrentCredentials = new UserCredentials { UserName = "u", Password = "p" };
			auth.IsOnlineReadingSession = true;

			await Wait.Within(kicked ? manager.SessionWasKickedByServerAsync() : manager.ServerRequestsAuthentificationAsync());

			Assert.Equal(expected, string.Join(",", handler.Calls));
			Assert.Null(auth.CurrentToken);
			Assert.Null(auth.CurrentCredentials);
			Assert.False(auth.IsOnlineReadingSession);
			Assert.Equal(1, session.Removed);
			Assert.False(manager.LoggedInToServer);
		}
	}
}
