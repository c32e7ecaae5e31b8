/*
 * Backs the device-activation screen: the view calls the public methods and gets answers back
 * through events. Going online checks that the server can be reached, then restores the session,
 * turns online reading mode on and navigates to the bookshelf. Replacing a device hands the view a
 * callback to run. That callback activates the current device with the chosen device's environment
 * identifier, stores the status in memory storage, and then either reports an error or turns
 * online reading mode off and opens the bookshelf. Failures are logged, sent as crash reports and
 * raised as OnGenericError.
 */
using Zenrizo.BRAVITOR.Clients.Core.DomainServices;
using Zenrizo.BRAVITOR.Clients.Core.Helpers;
using Zenrizo.BRAVITOR.Clients.Core.Infrastructure;
using Zenrizo.BRAVITOR.Clients.Core.MemoryStorage;
using Galnevo.PCL.BaseMvvm;
using Galnevo.PCL.Infrastructure;
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using Zenrizo.BRAVITOR.Clients.Core.Models.UserInfo;
using Zenrizo.BRAVITOR.Clients.Core.Messages;

namespace Galnevo.PCL.ViewModels
{
  public class DrmViewModel : BaseViewModel
  {
    private readonly IActionTrigger actionTrigger;
    private readonly ICrashReportManager crashReportManager;
    private readonly IDeviceActivationService deviceManager;
    private readonly ILogger logger;
    private readonly IMemoryStorage memoryStorage;
    private readonly IServerConnectionStateProvider serverConnectionStateProvider;
    private readonly ISessionService sessionService;
    private ICloseService closeService;

    public ICloseService CloseService
    {
      get { return closeService; }
      set { closeService = value; }
    }

    #region view callbacks

    /// <summary>
    /// These three events start with an empty handler, so raising them cannot hit a null delegate;
    /// the two events below have no initial handler and are null-checked before they are raised.
    /// </summary>
    public event Action OnActivateOnlineModeWithoutConnection = () => { };
    public event Action OnDeviceReplaceError = () => { };
    public event Action OnGenericError = () => { };
    public event Action<IList<ActivatedDevice>> OnReceiveDevicesWithOfflineAccess;
    public event Action<ActivatedDevice, Action> OnReplaceDevice;

    #endregion view callbacks

    public DrmViewModel(
    IDeviceActivationService deviceManager,
    IActionTrigger actionTrigger,
    IMemoryStorage memoryStorage,
    IServerConnectionStateProvider serverConnectionStateProvider,
    ICloseService closeService,
    ISessionService sessionService,
    ILogger logger,
    ICrashReportManager crashReportManager)
    {
      this.deviceManager = deviceManager;
      this.actionTrigger = actionTrigger;
      this.memoryStorage = memoryStorage;
      this.serverConnectionStateProvider = serverConnectionStateProvider;
      CloseService = closeService;
      this.sessionService = sessionService;
      this.logger = logger;
      this.crashReportManager = crashReportManager;
    }

    #region methods called by view

    public void ActivateOnlineMode()
    {
      try
      {
        // The session is touched only when the server is reachable; otherwise the method just
        // raises OnActivateOnlineModeWithoutConnection.
        if (serverConnectionStateProvider.CanConnectToServer)
        {
          sessionService.TryRestoreSessionAsync();
          sessionService.SetOnlineReadingSessionMode(true);

          NavigateToView(GalnevoViews.Bookshelf, null, true, true);
        }
        else
        {
          OnActivateOnlineModeWithoutConnection();
        }
      }
      catch (Exception ex)
      {
        logger.Error("While activating the online mode an Exception occured", ex);
        crashReportManager.SendException(ex, null);
        OnGenericError();
      }
    }

    public void HandleOnDeviceReplaceClick(ActivatedDevice device)
    {
      try
      {
        if (OnReplaceDevice != null)
        {
          // Nothing inside the lambda runs until the view invokes the passed action. Because the
          // async lambda becomes an async void Action, its exceptions cannot reach the outer
          // catch, which is why it has its own try/catch.
          OnReplaceDevice(device,
          async () =>
          {
            try
            {
              DeviceActivationStatus result = await deviceManager.ActivateCurrentDeviceAsync(device.EnvironmentIdentifier);
              // The status is stored under the key ActivationStatus whatever the outcome, before
              // it is checked.
              memoryStorage.AddOrUpdate("ActivationStatus", result);

              if (result != DeviceActivationStatus.Activated)
              {
                OnDeviceReplaceError();
              }
              else
              {
                // After a successful activation, online reading mode is turned off, the reverse of
                // ActivateOnlineMode.
                sessionService.SetOnlineReadingSessionMode(false);
                NavigateToView(GalnevoViews.Bookshelf, null, true, true);
              }
            }
            catch (Exception ex)
            {
              logger.Error("While replaxi an Exception occured", ex);
              crashReportManager.SendException(ex, null);
              OnGenericError();
            }
          });
        }
      }
      catch (Exception ex)
      {
        logger.Error("While replaxi an Exception occured", ex);
        crashReportManager.SendException(ex, null);
        OnGenericError();
      }
    }

    public void TriggerGetDevicesWithOfflineAccess()
    {
      // The fetch runs through the action trigger, and the string labels the work. If no handler
      // is attached or the service returns null, listeners hear nothing.
      actionTrigger.FireAndForget(async () =>
      {
        ActivatedDevicesResult result = await deviceManager.GetActivatedDevicesAsync();

        if (OnReceiveDevicesWithOfflineAccess != null)
        {
          if (result != null)
          {
            OnReceiveDevicesWithOfflineAccess(result.ActivatedDevices);
          }
        }
      }, "Gets all devices with offline access");
    }

    #endregion methods called by view
  }
}
