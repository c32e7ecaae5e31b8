/*
 * Splash launcher activity that starts the app. Because of NoHistory it does not stay on the back
 * stack. OnCreate builds the service locator container, registers the application context, starts
 * background jobs, begins loading configuration asynchronously, sets up the crash reporter and
 * resolves the core services. It then fires off CheckForAutoLoginAsync, which chooses the next
 * activity from the auto-login result, fallback mode and device activation status, and starts it.
 */
using System;
using System.Threading.Tasks;

using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;

using Galnevo.Android.Infrastructure;
using Galnevo.Android.Views.Activities;
using Galnevo.PCL.Infrastructure;
using Zenrizo.BRAVITOR.Clients.Core.DomainServices;
using Zenrizo.BRAVITOR.Clients.Core.Helpers;
using Zenrizo.BRAVITOR.Clients.Core.Messages;
using Zenrizo.BRAVITOR.Clients.Core.MemoryStorage;

namespace Galnevo.Android.Views.Activities
{
    [Activity(Label = "Galnevo", MainLauncher = true, Icon = "@drawable/appicon", Theme = "@style/Theme.GalnevoSplash", NoHistory = true, ConfigurationChanges = ConfigChanges.Orientation | ConfigChanges.ScreenSize)]
    public class MainActivity : Activity
    {
        #region --- Fields ---

        private IActionTrigger actionTrigger;
        private IDeviceActivationService deviceActivationService;
        private ILoginService loginService;
        private IMemoryStorage memoryStorage;
        private IServerConnectionStateProvider serverConnectionStateProvider;
        private ISessionService sessionService;

        #endregion


        #region --- Protected Members ---

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            // MainActivity derives from plain Activity, so SetContentView here does not run
            // BaseActivity's Initialize, which would need the container that is only created
            // below.
            SetContentView(Resource.Layout.Activity_Splash);

            // initializing the service locator
            // WARNING: This instance must be filled during the app start
            ServiceLocator.Initialize(NinjectSetup.GetIocContainer());
            // Registering the application context as a constant lets services resolved afterwards
            // receive it through the container.
            ServiceLocator.Container.RegisterConst(this.ApplicationContext);

            // Initialize Infrastructure Services (like logging, tracking, ...)
            var service = ServiceLocator.Container.GetInstance<Zenrizo.BRAVITOR.Clients.Core.BackgroundWork.ICoreBackgroundJobsInitializer>();
            service.InitializeJobs();

            // OnCreate does not wait for this task, so the code below runs while configuration may
            // still be loading.
            Task.Run(async () => 
            {
                await ServiceLocator.Container.GetInstance<IConfigurationProvider>().LoadConfigurationAsync();
            });

            // The crash reporter is set up after the container exists and before the services
            // below are resolved.
            InitializeCrashReporter();

            // using GetInstance() here ensures that the services are instantiated
            this.loginService = ServiceLocator.Container.GetInstance<ILoginService>();
            this.actionTrigger = ServiceLocator.Container.GetInstance<IActionTrigger>();
            this.sessionService = ServiceLocator.Container.GetInstance<ISessionService>();
            this.deviceActivationService = ServiceLocator.Container.GetInstance<IDeviceActivationService>();
            this.memoryStorage = ServiceLocator.Container.GetInstance<IMemoryStorage>();
            this.serverConnectionStateProvider = ServiceLocator.Container.GetInstance<IServerConnectionStateProvider>();

            // instantiate Download Manager
            ServiceLocator.Container.GetInstance<Galnevo.PCL.Infrastructure.DownloadManager>();

            // Runs the login check without blocking OnCreate, so the splash layout stays on screen
            // meanwhile.
            this.actionTrigger.FireAndForget(() => this.CheckForAutoLoginAsync(), "Checks for the auto login.");
        }


        #endregion


        #region --- Private Members ---

        /// <summary>
        /// Decision paths: a failed or null login goes to StartActivity with logged_in false. A
        /// successful login in fallback mode goes to BookshelfActivity without an activation
        /// attempt. Otherwise the device activation status picks the target: Activated goes to
        /// StartActivity with forwardToDrm and an online session, and ActivationFailed goes to
        /// BookshelfActivity with an offline session.
        /// </summary>
        private async Task CheckForAutoLoginAsync()
        {
            var loginResult = await this.loginService.AutoLoginAsync();
            Intent intent = null;

            // The null-conditional makes a null login result take the failure branch.
            if (loginResult?.Status == LoginStatus.Successfull)
            {
                GenericStore.Singleton.PutValueType("logged_in", true);

                if (this.serverConnectionStateProvider.IsFallbackModeActive)
                {
                    intent = new Intent(this, typeof(BookshelfActivity));
                }
                else
                {
                    var deviceActivationStatus = await this.deviceActivationService.AutoActivateCurrentDeviceAsync();

                    // The status is kept in memory storage under "ActivationStatus" for later
                    // screens to read.
                    this.memoryStorage.AddOrUpdate(
                        "ActivationStatus",
                        deviceActivationStatus);

                    switch (deviceActivationStatus)
                    {
                        // Both statuses lead to the same online path, and StartActivity receives
                        // forwardToDrm to move on to the DRM step.
                        case DeviceActivationStatus.Activated:
                        case DeviceActivationStatus.LimitReachedDeactivationOfOtherRequired:
                            this.sessionService.SetOnlineReadingSessionMode(isOnlineReadingSession: true);
                            intent = new Intent(this, typeof(StartActivity));
                            intent.PutExtra("forwardToDrm", true);
                            break;

                        case DeviceActivationStatus.ActivationFailed:
                            this.sessionService.SetOnlineReadingSessionMode(isOnlineReadingSession: false);
                            intent = new Intent(this, typeof(BookshelfActivity));
                            break;
                    }
                }
            }
            else
            {
                GenericStore.Singleton.PutValueType("logged_in", false);
                intent = new Intent(this, typeof(StartActivity));
            }

            this.StartActivity(intent);
        }

        /// <summary>
        /// The cast to the concrete CrashReportManager is needed to set Context before Initialize.
        /// It throws InvalidCastException if the container returns another implementation.
        /// </summary>
        private void InitializeCrashReporter()
        {
            ICrashReportManager crashReportManager = ServiceLocator.Container.GetInstance<ICrashReportManager>();
            var crashReportManagerAndroid = ((CrashReportManager)crashReportManager);

            crashReportManagerAndroid.Context = BaseContext;
            crashReportManagerAndroid.Initialize("YOUR_RAYGUN_API_KEY", "RELEASE");
        }


        #endregion
    }
}
