/*
 * Activates the current machine for the logged-in user by combining a server-side list of
 * activated devices with a locally cached copy used offline. Activation requests go to the online
 * provider. After each successful request the server list is fetched and stored offline, and the
 * offline provider then decides whether this hardware id counts as activated. Auto activation
 * checks the cache first, then runs the reconnect and session jobs. Only if the app is then logged
 * in to the server does it refresh the cache and activate the device, within the device limit.
 */
using System;
using System.Threading.Tasks;
using Zenrizo.BRAVITOR.Clients.Core.BackgroundWork;
using Zenrizo.BRAVITOR.Clients.Core.Infrastructure;
using Zenrizo.BRAVITOR.Clients.Core.Messages;
using Zenrizo.BRAVITOR.Clients.Core.Models.Application;
using Zenrizo.BRAVITOR.Clients.Core.OfflineServices.Internal.Interfaces;
using Zenrizo.BRAVITOR.Clients.Core.OnlineServices.Internal.Interfaces;

namespace Zenrizo.BRAVITOR.Clients.Core.DomainServices.Internal
{
	internal class DeviceActivationService : IDeviceActivationService
	{
		private readonly IBackgroundJobRunner backgroundJobRunner;
		private readonly Func<UserContext> userContextFactory;
		private readonly ILogger logger;
		private readonly IOfflineDeviceActivationProvider offlineDeviceActivationProvider;
		private readonly IOnlineDeviceActivationProvider onlineDeviceActivationProvider;
		private readonly IServerConnectionStateManager serverConnectionStateManager;
		private readonly ISystemInfoProvider systemInfoProvider;

		public DeviceActivationService(IOnlineDeviceActivationProvider onlineDeviceActivationProvider,
			IOfflineDeviceActivationProvider offlineDeviceActivationProvider, ISystemInfoProvider systemInfoProvider,
			IServerConnectionStateManager serverConnectionStateManager, ILogger logger, IBackgroundJobRunner backgroundJobRunner, Func<UserContext> userContextFactory)
		{
			this.onlineDeviceActivationProvider = onlineDeviceActivationProvider;
			this.offlineDeviceActivationProvider = offlineDeviceActivationProvider;
			this.systemInfoProvider = systemInfoProvider;
			this.serverConnectionStateManager = serverConnectionStateManager;
			this.logger = logger;
			this.backgroundJobRunner = backgroundJobRunner;
			this.userContextFactory = userContextFactory;
		}

		/// <summary>
		/// The hardware id is used as the identifier to activate. The given identifier is passed
		/// through to be deactivated in the same request. The result depends on the cached list
		/// after the refresh, not only on the request succeeding.
		/// </summary>
		public async Task<DeviceActivationStatus> ActivateCurrentDeviceAsync(string deactivateEnvironmentIdentifier)
		{
			var userContext = userContextFactory();
			if (!userContext.IsLoggedInUser)
			{
				logger.Warn("Calling ActivateCurrentDeviceAsync when no user is logged in");
				return DeviceActivationStatus.ActivationFailed;
			}

			var systemHardwareId = await systemInfoProvider.GetSystemHardwareIdAsync();
			var activateEnvironmentIdentifier = systemHardwareId;
			var activateDescription = systemInfoProvider.UserFriendlySystemDescription;

			var activationSuccessful = await InternalActivateDeviceAsync(userContext.User.UserName, activateEnvironmentIdentifier,
				activateDescription, deactivateEnvironmentIdentifier);

			return activationSuccessful ? DeviceActivationStatus.Activated : DeviceActivationStatus.ActivationFailed;
		}

		public async Task<DeviceActivationStatus> AutoActivateCurrentDeviceAsync()
		{
			var userContext = userContextFactory();
			if (!userContext.IsLoggedInUser)
			{
				logger.Warn("Calling AutoActivateCurrentDeviceAsync when no user is logged in");
				return DeviceActivationStatus.ActivationFailed;
			}

			var systemHardwareId = await systemInfoProvider.GetSystemHardwareIdAsync();

			// If the cache already lists this hardware id for the user, Activated is returned
			// without any server contact.
			var isActivated = await offlineDeviceActivationProvider.DeviceIsActivatedForOfflineUseAsync(userContext.User.UserName, systemHardwareId).ConfigureAwait(false);

			if (isActivated)
			{
				return DeviceActivationStatus.Activated;
			}

			try
			{
				// Errors from the restore jobs are only logged. Whether to continue is decided
				// below by the connection state, not by whether the jobs succeeded.
				await TryRestoreSession();
			}
			catch (Exception e)
			{
				logger.Error("Some of refresh jobs caused exception in DeviceActivationService - AutoActivateCurrentDeviceAsync", e);
			}

			// If the restore attempts left the app without a server login, activation fails rather
			// than relying on the stale cache.
			if (!serverConnectionStateManager.LoggedInToServer)
			{
				return DeviceActivationStatus.ActivationFailed;
			}

			return await InternalUpdateAndActivateWhenNeededAsync(userContext, systemHardwareId);
		}

		public async Task<ActivatedDevicesResult> GetActivatedDevicesAsync()
		{
			return await onlineDeviceActivationProvider.GetActivatedDevicesAsync().ConfigureAwait(false);
		}

		public async Task TryRestoreSession()
		{
			// Reconnecting runs before opening a session, and each job is awaited before the next
			// one starts.
			await backgroundJobRunner.RunJobImmediatelyAsync(typeof (BackgroundWork.Internal.Jobs.TryReconnectToServerJob));
			await backgroundJobRunner.RunJobImmediatelyAsync(typeof (BackgroundWork.Internal.Jobs.OpenSessionJob));
		}

		public async Task UpdateActivatedDevicesAsync()
		{
			var userContext = userContextFactory();
			// With no logged-in user this returns without doing anything or logging anything.
			if (userContext.IsLoggedInUser)
				await InternalUpdateActivatedDevicesAsync(userContext.User.UserName).ConfigureAwait(false);
		}

		private async Task<bool> InternalActivateDeviceAsync(string userName, string activateEnvironmentIdentifier,
			string description, string deactivatedEnvironmentIdentifier)
		{
			try
			{
				// Only exceptions from this request are caught and turned into false. Errors from
				// the refresh and the offline check below still propagate to the caller.
				await onlineDeviceActivationProvider.ActivateDeviceAsync(activateEnvironmentIdentifier, description,
					deactivatedEnvironmentIdentifier)
					.ConfigureAwait(false);
			}
			catch (Exception e)
			{
				logger.Error(string.Format("Could not activate device '{0}' ({1})", activateEnvironmentIdentifier, description),
					e);
				return false;
			}

			// The cache is refreshed first so that the offline check below can see the device that
			// was just activated.
			await InternalUpdateActivatedDevicesAsync(userName);

			var deviceIsActivated = await offlineDeviceActivationProvider
				.DeviceIsActivatedForOfflineUseAsync(userName, activateEnvironmentIdentifier);
			return deviceIsActivated;
		}

		/// <summary>
		///     Will update the locally cached list of activated devices
		///     (based on what is currently stored on the applications server).
		/// </summary>
		private async Task InternalUpdateActivatedDevicesAsync(string userName)
		{
			var result = await onlineDeviceActivationProvider.GetActivatedDevicesAsync().ConfigureAwait(false);
			// If the server returns null, the cached list is left as it was.
			if (result != null)
			{
				await offlineDeviceActivationProvider.StoreActivatedDevicesOfflineAsync(userName, result.ActivatedDevices)
					.ConfigureAwait(false);
			}
		}

		private async Task<DeviceActivationStatus> InternalUpdateAndActivateWhenNeededAsync(UserContext userContext,
			string hardwareId)
		{
			var activatedDevicesInfo = await onlineDeviceActivationProvider.GetActivatedDevicesAsync();
			// If the server returns no device info, the cache is not touched and activation fails.
			if (activatedDevicesInfo == null)
			{
				return DeviceActivationStatus.ActivationFailed;
			}

			await offlineDeviceActivationProvider.StoreActivatedDevicesOfflineAsync(userContext.User.UserName,
				activatedDevicesInfo.ActivatedDevices);

			var isActivated = await offlineDeviceActivationProvider
				.DeviceIsActivatedForOfflineUseAsync(userContext.User.UserName, hardwareId)
				.ConfigureAwait(false);

			// A device already on the fresh server list is reported as Activated even when the
			// limit is full.
			if (isActivated)
				return DeviceActivationStatus.Activated;

			// Example: with 3 allowed and 3 activated, a device not on the list gets
			// LimitReachedDeactivationOfOtherRequired so the caller can choose a device to
			// deactivate. With 2 of 3 activated, activation goes ahead.
			if (activatedDevicesInfo.ActivatedDevices.Count >= activatedDevicesInfo.NoOfMaxAllowedActivatedDevices)
				return DeviceActivationStatus.LimitReachedDeactivationOfOtherRequired;

			var description = systemInfoProvider.UserFriendlySystemDescription;
			// Null is passed as the deactivate identifier because there is still room under the
			// limit, so no other device is removed.
			var activationResult = await InternalActivateDeviceAsync(userContext.User.UserName, hardwareId, description,
				null)
				.ConfigureAwait(false);

			return activationResult ? DeviceActivationStatus.Activated : DeviceActivationStatus.ActivationFailed;
		}
	}
}
