/*
 * Fetches the signed-in user's profile and reading settings at the same time from two configured
 * web service URLs. It then builds a UserProfile from the profile response alone. The settings
 * response only decides whether a result is returned: if either response is null, the caller gets
 * null. A thrown exception is logged and also returns null, so callers cannot tell a failure from
 * missing data.
 */
using System;
using System.Threading.Tasks;
using Zenrizo.BRAVITOR.Clients.Core.DomainServices;
using Zenrizo.BRAVITOR.Clients.Core.Infrastructure;
using Zenrizo.BRAVITOR.Clients.Core.Models.UserInfo;
using Zenrizo.BRAVITOR.Clients.Core.OnlineServices.Internal.Interfaces;
using Zenrizo.BRAVITOR.Clients.Core.WebServiceClients.Internal.DTOs.UserProfile;
using Zenrizo.BRAVITOR.Clients.Core.WebServiceClients.Internal.Interfaces;

namespace Zenrizo.BRAVITOR.Clients.Core.OnlineServices.Internal
{
	internal class OnlineUserProfileProvider : IOnlineUserProfileProvider
	{
		private readonly IConfigurationProvider configurationProvider;
		private readonly ILoggedInServiceClient loggedInServiceClient;
		private readonly ILogger logger;

		public OnlineUserProfileProvider(ILoggedInServiceClient loggedInServiceClient, IConfigurationProvider configurationProvider, ILogger logger)
		{
			this.loggedInServiceClient = loggedInServiceClient;
			this.configurationProvider = configurationProvider;
			this.logger = logger;
		}

		public async Task<UserProfile> GetUserProfileAsync()
		{
			try
			{
				// Both requests start before either is awaited, so they run concurrently. The
				// configuration is read separately for each URL.
				Task<GetUserProfileResponse> userProfileResponseTask = loggedInServiceClient.TryGetAsync<GetUserProfileResponse>(
					configurationProvider.GetWebServiceConfiguration().UserProfilesUrl);

				Task<GetReadingSettingsResponse> userSettingsResponseTask = loggedInServiceClient.TryGetAsync<GetReadingSettingsResponse>(
					configurationProvider.GetWebServiceConfiguration().ReadingSettingsUrl);

				// If either task faults, the await rethrows and control goes to the catch. When
				// the await succeeds, both tasks are complete, so the Result reads below do not
				// block.
				await Task.WhenAll(userProfileResponseTask, userSettingsResponseTask).ConfigureAwait(false);

				return userProfileResponseTask.Result == null || userSettingsResponseTask.Result == null ? 
					null : MapToUserProfileResult(userProfileResponseTask.Result);
			}
			catch (Exception ex)
			{
				logger.Error("GetUserProfileAsync call failed", ex);
				return null;
			}
		}

		/// <summary>
		/// The caller only calls this after a null check, so the response is never null here. Four
		/// fields are copied and nothing else.
		/// </summary>
		private UserProfile MapToUserProfileResult(GetUserProfileResponse userProfileResponse)
		{
			return new UserProfile
			{
				UserName = userProfileResponse.UserName,
				FirstName = userProfileResponse.FirstName,
				LastName = userProfileResponse.LastName,
				DefaultAnnotationRight = userProfileResponse.DefaultAnnotationRight
			};
		}
	}
}
