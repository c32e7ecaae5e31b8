/*
 * Makes real HTTP calls against an HttpListener on a free loopback port. A background loop answers
 * every request with the test's chosen status, an optional Authorization header and a fixed JSON
 * body, and records the request count and the last request's headers. Clients made by LoggingIn
 * and LoggedIn share the fake auth storage and the state manager, so tests can check both the
 * exception thrown and the side effects. Dispose closes the listener, which ends the loop.
 */
using System;
using System.Collections.Specialized;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using Xunit;
using Zenrizo.BRAVITOR.Clients.Core.DomainServices.Internal;
using Zenrizo.BRAVITOR.Clients.Core.Exceptions;
using Zenrizo.BRAVITOR.Clients.Core.Models.Application;
using Zenrizo.BRAVITOR.Clients.Core.WebServiceClients.Internal;
using Zenrizo.BRAVITOR.Common.Infrastructure;

namespace Clients.Tests
{
	public sealed class HttpClientTests : IDisposable
	{
		private readonly HttpListener listener = new HttpListener();
		/// <summary>
		/// The port is chosen when the field is initialized, and the constructor adds this URL as
		/// the listener's only prefix.
		/// </summary>
		private readonly string url = "http://127.0.0.1:" + FreePort() + "/";
		/// <summary>
		/// Starts with an empty token. The LoggedIn tests expect a call with an empty token to be
		/// refused before it is sent.
		/// </summary>
		private readonly FakeAuthStorage auth = new FakeAuthStorage { CurrentToken = "" };
		private readonly RecordingHandler handler = new RecordingHandler();
		private readonly ServerConnectionStateManager state;
		/// <summary>
		/// Tests set status before calling; requests counts every request the listener has
		/// answered.
		/// </summary>
		private int status = 200, requests;
		/// <summary>
		/// While this is null, responses carry no Authorization header.
		/// </summary>
		private string responseToken;
		private NameValueCollection requestHeaders;

		public class Dto
		{
			public string Name { get; set; }
		}

		public HttpClientTests()
		{
			state = new ServerConnectionStateManager(auth, handler, new FakeSessionStorage(), new NullLogger());
			listener.Prefixes.Add(url);
			listener.Start();
			Serve();
		}

		public void Dispose() => listener.Close();

		private static int FreePort()
		{
			// Port 0 lets the operating system pick a free port. The socket is stopped again so
			// the HttpListener can bind that port.
			var socket = new TcpListener(IPAddress.Loopback, 0);
			socket.Start();
			int port = ((IPEndPoint)socket.LocalEndpoint).Port;
			socket.Stop();
			return port;
		}

		/// <summary>
		/// async void lets the constructor start the loop without awaiting it. All exceptions are
		/// caught inside, because an exception leaving an async void method cannot be observed by
		/// the caller.
		/// </summary>
		private async void Serve()
		{
			try
			{
				while (true)
				{
					// Answers one request at a time. Closing the listener makes this await throw,
					// which ends the loop through the catch.
					HttpListenerContext context = await listener.GetContextAsync();
					requests++;
					requestHeaders = context.Request.Headers;
					context.Response.StatusCode = status;
					if (responseToken != null)
					{
						context.Response.Headers["Authorization"] = responseToken;
					}
					// The same body is sent for every status, so the error tests depend only on
					// the status code. A 200 response deserializes to a Dto named "book".
					byte[] body = Encoding.UTF8.GetBytes("{\"Name\":\"book\"}");
					context.Response.OutputStream.Write(body, 0, body.Length);
					context.Response.Close();
				}
			}
			catch (Exception)
			{
				// The listener was closed.
			}
		}

		private LoggingInHttpJsonApiClient LoggingIn()
		{
			var environment = new FakeEnvironment();
			// The one FakeEnvironment fills all three environment arguments, supplying the
			// culture, the tenant and the HttpClient.
			return new LoggingInHttpJsonApiClient(new JsonNetJsonConverter(), auth, state, new ApplicationInformation { ClientName = "Test", ClientVersion = "1.1" },
				new Config(), new NullLogger(), environment, environment, environment);
		}

		private LoggedInHttpJsonApiClient LoggedIn()
		{
			var environment = new FakeEnvironment();
			return new LoggedInHttpJsonApiClient(new JsonNetJsonConverter(), auth, state, new ApplicationInformation { ClientName = "Test", ClientVersion = "1.1" },
				new Config(), new NullLogger(), environment, environment, environment);
		}

		/// <summary>
		/// 401 and 403 are expected to notify invalid credentials and then not-logged-in; 421
		/// notifies a kick. Both outcomes also clear the token. The other codes throw without any
		/// notification and keep the token "old". Only 407 sets ProxyCredentialsRequired.
		/// </summary>
		[Theory]
		[InlineData(401, typeof(UnauthorizedAccessException), "invalid,notLoggedIn")]
		[InlineData(403, typeof(UnauthorizedAccessException), "invalid,notLoggedIn")]
		[InlineData(421, typeof(UnauthorizedAccessException), "kick")]
		[InlineData(406, typeof(RequestNotAcceptableException), "")]
		[InlineData(407, typeof(HttpServiceProxyAuthenticationRequiredException), "")]
		[InlineData(404, typeof(HttpServiceRequestException), "")]
		[InlineData(500, typeof(HttpServiceRequestException), "")]
		public async Task PutRaisesTheErrorOfTheStatusCode(int code, Type expected, string notified)
		{
			status = code;
			auth.CurrentToken = "old";

			Exception error = await Record.ExceptionAsync(() => Wait.Within(LoggingIn().PutAsync(url, new Dto())));

			Assert.IsType(expected, error);
			Assert.Equal(notified, string.Join(",", handler.Calls));
			Assert.Equal(notified == "" ? "old" : null, auth.CurrentToken);
			Assert.Equal(code == 407, state.ProxyCredentialsRequired);
		}

		[Theory]
		[InlineData(200, "book")]
		[InlineData(401, null)]
		[InlineData(406, null)]
		[InlineData(421, null)]
		[InlineData(500, null)]
		public async Task TryGetGivesDefaultForAnyFailedStatus(int code, string expected)
		{
			status = code;

			// TryGetAsync turns every non-200 status in the rows into a null result instead of an
			// exception.
			Task<Dto> get = LoggingIn().TryGetAsync<Dto>(url, new { BookId = 5 });
			await Wait.Within(get);

			Assert.Equal(expected, get.Result?.Name);
		}

		[Theory]
		[InlineData(false, "token1")]
		[InlineData(true, "")]
		public async Task TokenIsStoredOnlyFromTheMainServer(bool fallback, string expected)
		{
			// The server returns "token1" with the response. Only a main-server PUT stores it; a
			// fallback PUT leaves the starting empty token.
			responseToken = "token1";
			LoggingInHttpJsonApiClient client = LoggingIn();

			await Wait.Within(fallback ? client.PutToFallbackServerAsync(url, new Dto()) : client.PutAsync(url, new Dto()));

			Assert.Equal(expected, auth.CurrentToken);
		}

		[Fact]
		public async Task LoggedInCallWithoutTokenIsNotSent()
		{
			// With the empty starting token the call throws before sending, so the listener counts
			// 0 requests.
			await Assert.ThrowsAsync<AuthorizedServiceCallWithoutTokenException>(() => Wait.Within(LoggedIn().PutAsync(url, new Dto())));

			Assert.Equal(0, requests);
		}

		[Fact]
		public async Task LoggedInCallSendsTokenTenantAndClientHeaders()
		{
			auth.CurrentToken = "abc";

			await Wait.Within(LoggedIn().PutAsync(url, new Dto()));

			Assert.Equal("abc", requestHeaders["Authorization"]);
			Assert.Equal("tenant1", requestHeaders["TenantId"]);
			Assert.Equal("Test", requestHeaders["BRAVITOR-ClientName"]);
			Assert.Equal("de-DE", requestHeaders["Accept-Language"]);
		}

		[Fact]
		public async Task AFileThatTheServerFailsToGiveDownloadsAsNull()
		{
			status = 404;

			// The downloader gets its HttpClient from FakeEnvironment and returns null for the 404
			// instead of throwing.
			Task<byte[]> download = new HttpFileDownloader(new FakeEnvironment(), new NullLogger()).Download(url);
			await Wait.Within(download);

			Assert.Null(download.Result);
		}

		[Fact]
		public async Task UnreachableServerIsMarkedOffline()
		{
			// With the listener closed the connection fails. TryGetAsync still returns null, and
			// the state manager is told the server could not be reached.
			listener.Close();

			Task<Dto> get = LoggingIn().TryGetAsync<Dto>(url);
			await Wait.Within(get);

			Assert.Null(get.Result);
			Assert.False(state.CanConnectToServer);
		}
	}
}
