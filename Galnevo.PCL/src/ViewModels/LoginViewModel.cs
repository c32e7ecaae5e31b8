/*
 * Drives the login screen. LoginUserAsync shows a wait dialog, calls the login service and, on
 * success, stores the login flag and username in GenericStore. It then either opens the bookshelf
 * directly in fallback mode or auto-activates the device and routes by the activation status. Four
 * link handlers build localized web pages from configured URL patterns and the current culture
 * name, then open them in the web view. Connectivity results from ConnectivityCycleCheck are
 * relayed to OnOnline and OnOffline subscribers from construction until Dispose.
 */
using System;
using System.Threading.Tasks;
using Zenrizo.BRAVITOR.Clients.Core.DomainServices;
using Zenrizo.BRAVITOR.Clients.Core.Messages;
using Zenrizo.BRAVITOR.Clients.Core.Models.Application;
using Zenrizo.BRAVITOR.Clients.Core.MemoryStorage;
using Galnevo.PCL.BaseMvvm;
using Galnevo.PCL.Infrastructure;
using Galnevo.PCL.Interfaces;
using Galnevo.PCL.Parameters;

namespace Galnevo.PCL.ViewModels
{
    public class LoginViewModel : BaseViewModel
    {
        /// <summary>
        /// The \A and \Z anchors force a match of the whole input, and the character classes list
        /// lowercase letters only, so whether uppercase addresses match depends on the regex
        /// options the caller supplies.
        /// </summary>
        public const string EmailValidationRegex = @"\A(?:[a-z0-9!#$%&'*+/=?^_`{|}~-]+(?:\.[a-z0-9!#$%&'*+/=?^_`{|}~-]+)*@(?:[a-z0-9](?:[a-z0-9-]*[a-z0-9])?\.)+[a-z0-9](?:[a-z0-9-]*[a-z0-9])?)\Z";

        /// <summary>
        /// The events are backed by private delegates; the online and offline ones start as no-op
        /// lambdas, so they can be invoked with no subscribers, while the login-failed one stays
        /// null until something subscribes.
        /// </summary>
        public event Action<LoginErrorType> OnLoginFailed
        {
            add { _onLoginFailed += value; }
            remove { _onLoginFailed -= value; }
        }

        public event Action OnOffline
        {
            add { _onOffline += value; }
            remove { _onOffline -= value; }
        }

        public event Action OnOnline
        {
            add { _onOnline += value; }
            remove { _onOnline -= value; }
        }

        private readonly CultureInfoResolver cultureInfoResolver;
        private readonly IDeviceActivationService deviceActivationService;
        private readonly IXamarinLocalizationProvider localizationProvider;
        private readonly ILoginService loginService;
        private readonly IMemoryStorage memoryStorage;
        private readonly OnlineReaderUrlConfiguration onlineReaderUrlConfiguration;
        private readonly IServerConnectionStateProvider serverConnectionStateProvider;
        private readonly ISessionService sessionService;
        private readonly IInformationDialog waitDialog;
        private readonly ConnectivityCycleCheck connectionCheck;
        private Action<LoginErrorType> _onLoginFailed;
        private Action _onOffline = () => { };
        private Action _onOnline = () => { };

        public LoginViewModel(ILoginService loginService, IInformationDialog waitDialog,
            IConfigurationProvider configurationProvider,
            IDeviceActivationService deviceActivationService,
            IXamarinLocalizationProvider localizationProvider, CultureInfoResolver cultureInfoResolver,
            IMemoryStorage memoryStorage, ISessionService sessionService,
            IServerConnectionStateProvider serverConnectionStateProvider, ConnectivityCycleCheck connectionCheck)
        {
            this.loginService = loginService;
            this.waitDialog = waitDialog;
            // The URL patterns are read once here, so every link handler uses the configuration as
            // it was when this view model was built.
            onlineReaderUrlConfiguration = configurationProvider.GetOnlineReaderUrlConfiguration();
            this.deviceActivationService = deviceActivationService;
            this.localizationProvider = localizationProvider;
            this.cultureInfoResolver = cultureInfoResolver;
            this.memoryStorage = memoryStorage;
            this.sessionService = sessionService;
            this.serverConnectionStateProvider = serverConnectionStateProvider;
            this.connectionCheck = connectionCheck;

            // Pairs with the removal in Dispose; until then connectionCheck holds a reference to
            // this instance through the handler.
            this.connectionCheck.OnReceiveInternetStatus += HandleOnReceiveInternet;
        }

        /// <summary>
        /// Reports only primary server reachability; ProcessDeviceActivationStatus also accepts the
        /// fallback server.
        /// </summary>
        public bool CanConnectToRealServer()
        {
            return serverConnectionStateProvider.CanConnectToServer;
        }

        public void HandleFaqClick()
        {
            // The culture name fills the pattern's format placeholder, so a pattern holding {0}
            // gets, say, en-US in its place; the Uri constructor throws if the formatted text is
            // not a valid absolute URI.
            var url = new Uri(string.Format(onlineReaderUrlConfiguration.FaqUrlPattern,
                cultureInfoResolver.CurrentCultureInfo.Name));
            var parameters = new WebViewArguments(
                localizationProvider.GetLocalizedTextByName("MarketplacesEmailFooter_FAQButton_Text"),
                url);
            NavigateToView(GalnevoViews.WebView, parameters);
        }

        /// <summary>
        /// The base cleanup runs before the connectivity handler is detached.
        /// </summary>
        public override void Dispose()
        {
            base.Dispose();

            connectionCheck.OnReceiveInternetStatus -= HandleOnReceiveInternet;
        }

        public void HandleForgottenPasswordClick()
        {
            var url = new Uri(string.Format(onlineReaderUrlConfiguration.ForgotPasswordUrlPattern,
                cultureInfoResolver.CurrentCultureInfo.Name));
            var parameters = new WebViewArguments(
                localizationProvider.GetLocalizedTextByName("ForgottenPassword_PageTitle_Text"),
                url);
            NavigateToView(GalnevoViews.WebView, parameters);
        }

        public void HandleRegisterNowClick()
        {
            var url = new Uri(string.Format(onlineReaderUrlConfiguration.RegistrationUrlPattern,
                cultureInfoResolver.CurrentCultureInfo.Name));
            var parameters = new WebViewArguments(
                localizationProvider.GetLocalizedTextByName("Registration_RegisterButton_Text"),
                url);
            NavigateToView(GalnevoViews.WebView, parameters);
        }

        public void HandleTosClick()
        {
            var url = new Uri(string.Format(onlineReaderUrlConfiguration.PrivacyStatementUrlPattern,
                cultureInfoResolver.CurrentCultureInfo.Name));
            var parameters = new WebViewArguments(
                localizationProvider.GetLocalizedTextByName("Login_TermsOfServiceButton_Text"),
                url);
            NavigateToView(GalnevoViews.WebView, parameters);
        }

        public async Task LoginUserAsync(string username, string password, bool keepUserLoggedIn)
        {
            try
            {
                waitDialog.ShowWait(localizationProvider.GetLocalizedTextByName("AppBusy_LoggingIn_Text"));

                // The username is trimmed both for the service call and for the stored value
                // below; the password is passed exactly as typed.
                var loginResult =
                    await loginService.LoginAsync(username.Trim(), password, keepUserLoggedIn);
                // Login counts as successful only on a non-null result with status Successfull; a
                // null result is reported to the failure handler as Unknown.
                if (loginResult != null && loginResult.Status == LoginStatus.Successfull)
                {
                    // These keys persist across views through the GenericStore singleton and are
                    // written before any device activation or navigation.
                    GenericStore.Singleton.PutValueType("logged_in", true);
                    GenericStore.Singleton.PutValueType("username", username.Trim());

                    // Do not activate the device in fallback mode
                    if (serverConnectionStateProvider.IsFallbackModeActive)
                    {
                        NavigateToView(GalnevoViews.Bookshelf,
                            withoutHistory: true,
                            clearNavigationStack: true);
                        waitDialog.HideWait();
                    }
                    else
                    {
                        // Activation is skipped in fallback mode; otherwise the awaited status is
                        // handed to ProcessDeviceActivationStatus, which hides the wait dialog
                        // itself in the cases it handles.
                        var deviceActivationStatus = await deviceActivationService.AutoActivateCurrentDeviceAsync();
                        ProcessDeviceActivationStatus(deviceActivationStatus);
                    }
                }
                else if (_onLoginFailed != null)
                {
                    // A null result has no ErrorType to report, so it is mapped to Unknown; any
                    // non-null failed result passes its own error type through.
                    _onLoginFailed(loginResult == null ? LoginErrorType.Unknown : loginResult.ErrorType);
                    waitDialog.HideWait();
                }
            }
            catch (Exception e)
            {
                // Exceptions from the dialog, the login call, activation or navigation all end
                // here, so the dialog is hidden before failure is reported.
                waitDialog.HideWait();
                // handled as unspecified login error
                _onLoginFailed(LoginErrorType.Unknown);

                // The crash reporter is resolved from the container only when an exception has
                // actually occurred.
                ServiceLocator.Container.GetInstance<ICrashReportManager>().SendException(e);
            }
        }

        private void ProcessDeviceActivationStatus(DeviceActivationStatus deviceActivationStatus)
        {
            // The status is stored before branching, so it is recorded even for values the switch
            // does not handle.
            memoryStorage.AddOrUpdate("ActivationStatus", deviceActivationStatus);
            switch (deviceActivationStatus)
            {
                case DeviceActivationStatus.Activated:
                // Reaching the activation limit follows the same path as a successful activation:
                // online reading mode is turned on and the Drm view opens when either the primary
                // or fallback server is reachable; if neither is, the failure is reported as
                // UnableToCheckPassword.
                case DeviceActivationStatus.LimitReachedDeactivationOfOtherRequired:
                    if (serverConnectionStateProvider.CanConnectToServer ||
                        serverConnectionStateProvider.CanConnectToFallbackServer)
                    {
                        sessionService.SetOnlineReadingSessionMode(true);
                        NavigateToView(GalnevoViews.Drm);
                    }
                    else
                    {
                        _onLoginFailed(LoginErrorType.UnableToCheckPassword);
                    }

                    waitDialog.HideWait();
                    break;
                case DeviceActivationStatus.ActivationFailed:
                    // activation not possible. 
                    sessionService.SetOnlineReadingSessionMode(false);
                    // Uses the same navigation flags as the fallback-mode path in LoginUserAsync,
                    // after switching the session to offline reading.
                    NavigateToView(GalnevoViews.Bookshelf, withoutHistory: true,
                        clearNavigationStack: true);
                    waitDialog.HideWait();
                    break;
                // Any other status leaves navigation and the wait dialog as they are.
                default:
                    break;
            }
        }

        /// <summary>
        /// Only Connected counts as online; every other connection state raises the offline event.
        /// </summary>
        private void HandleOnReceiveInternet(ConnectivityCycleCheck.ConnectionState status)
        {
            try
            {
                if (status == ConnectivityCycleCheck.ConnectionState.Connected)
                {
                    _onOnline();
                }
                else
                {
                    _onOffline();
                }
            }
            catch (Exception ex)
            {
                // If an online or offline subscriber throws, the offline event is raised once more
                // and the error is logged, so a failing online handler leaves subscribers told the
                // app is offline.
                _onOffline();
                ServiceLocator.GetLogger().Error("An error occured in HandleOnReceiveInternet", ex);
            }
        }
    }
}
