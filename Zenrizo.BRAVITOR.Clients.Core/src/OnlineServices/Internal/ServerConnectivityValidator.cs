/*
 * Checks whether the primary or the fallback server can be reached. Each check reads the matching
 * online-state URL from configuration and passes it to the health-check client's ping method. The
 * public methods only await private helpers and return no value, so any ping outcome stays inside
 * the client.
 */
using System;
using System.Net.Http;
using System.Threading.Tasks;
using Zenrizo.BRAVITOR.Clients.Core.DomainServices;
using Zenrizo.BRAVITOR.Clients.Core.OnlineServices.Internal.Interfaces;
using Zenrizo.BRAVITOR.Clients.Core.WebServiceClients.Internal;
using Zenrizo.BRAVITOR.Clients.Core.WebServiceClients.Internal.Interfaces;

namespace Zenrizo.BRAVITOR.Clients.Core.OnlineServices.Internal
{
	internal class ServerConnectivityValidator : IServerConnectivityValidator
	{
		private readonly IConfigurationProvider configurationProvider;
		private readonly IHealthCheckServiceClient healthCheckServiceClient;

		public ServerConnectivityValidator(IHealthCheckServiceClient healthCheckServiceClient, 
			IConfigurationProvider configurationProvider)
		{
			this.healthCheckServiceClient = healthCheckServiceClient;
			this.configurationProvider = configurationProvider;
		}

		public async Task CheckFallbackServerConnectivityAsync()
		{
			await CheckConnectionToFallbackServerAsync().ConfigureAwait(false);
		}

		public async Task CheckServerConnectivityAsync()
		{
			await CheckConnectionToServerAsync().ConfigureAwait(false);
		}

		private async Task CheckConnectionToFallbackServerAsync()
		{
			// The URL is read from configuration on every call and is not stored in a field.
			var fallbackOnlineStateUrl = configurationProvider.GetWebServiceConfiguration().FallbackOnlineStateUrl;
			await healthCheckServiceClient.TryPingFallbackServerAsync(fallbackOnlineStateUrl)
				.ConfigureAwait(false);
		}

		private async Task CheckConnectionToServerAsync()
		{
			// Same steps as the fallback check, but using the primary online-state URL and
			// TryPingAsync.
			var onlineStateUrl = configurationProvider.GetWebServiceConfiguration().OnlineStateUrl;
			await healthCheckServiceClient.TryPingAsync(onlineStateUrl)
				.ConfigureAwait(false);
		}
	}
}
