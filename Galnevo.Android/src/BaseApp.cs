/*
 * Tracks whether the app has gone to the background, pauses or resumes every background job to
 * match, and creates shared service singletons at startup. LeaveActivity starts a one-shot timer.
 * If EnterActivity runs before the timer fires, it disposes the timer and nothing else happens.
 * Otherwise the timer callback marks the app as in background and asks the job runner from
 * ServiceLocator to pause all jobs. A later EnterActivity resumes the jobs at once if pausing has
 * finished, or sets a flag so the pause task resumes them itself once the jobs have stopped. All
 * of this state lives in static fields shared across activities.
 */
using System;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Zenrizo.BRAVITOR.Clients.Core;
using Zenrizo.BRAVITOR.Clients.Core.BackgroundWork;
using Zenrizo.BRAVITOR.Common.Core;
using Zenrizo.BRAVITOR.Crypto;
using Galnevo.Android.Infrastructure;
using Galnevo.PCL.Infrastructure;
using System.Threading.Tasks;
using Galnevo.PCL;
using Ninject;

namespace Galnevo.Android
{
    [Application]
    // ReSharper disable InconsistentNaming
    public sealed class BaseApp : Application
    {
        /// <summary>
        /// Milliseconds after LeaveActivity before the app counts as backgrounded; an EnterActivity
        /// within this window means jobs are never paused.
        /// </summary>
        private const int PresumableInBackgroundThreshold = 5000; // 5s
        private const string Tag = "GalnevoApp";

        public BaseApp(IntPtr handle, JniHandleOwnership transfer)
            : base(handle, transfer)
        {
            BasicContext = BaseContext;
        }

        /// <summary>
        /// Set by LeaveActivity; disposed and cleared by EnterActivity only when the app is not yet
        /// marked as in background.
        /// </summary>
        private static System.Threading.Timer backgroundDetectionTimer;
        /// <summary>
        /// True only after the pause task has waited for every job to stop; tells EnterActivity
        /// whether it can resume directly.
        /// </summary>
        private static bool backgroundJobsPaused;
        private static bool inBackground;
        /// <summary>
        /// Set by EnterActivity when the app returns while pausing is still in progress; the pause
        /// task checks it after its wait.
        /// </summary>
        private static bool resumeBackgroundJobs;

        public static Context BasicContext { get; set; }
        public static BookProvider BookProvider { get; set; }
        public static AndroidConnectivity Connectivity { get; set; }
        public static CrashReportManager CrashReportManager { get; set; }
        public static Activity CurrentActivity { get; set; }
        public static AndroidDownloadManager DownloadManager { get; set; }
        public static AndroidLocalizationProvider LocalizationProvider { get; set; }
        public static AndroidSettingsStore SettingsStore { get; set; }

        public static void EnterActivity()
        {
            if (inBackground)
            {
                if (backgroundJobsPaused)
                {
                    backgroundJobsPaused = false;
                    ResumeBackgroundJobsExecution();
                }
                else
                {
                    // Pausing is still underway, so the resume is deferred until the jobs have
                    // stopped rather than issued in the middle of the pause.
                    resumeBackgroundJobs = true;
                }
            }
            else
            {
                // Still inside the threshold, so cancelling the pending timer keeps the background
                // callback from ever running.
                if (backgroundDetectionTimer != null)
                {
                    backgroundDetectionTimer.Dispose();
                    backgroundDetectionTimer = null;
                }
            }
            inBackground = false;
        }

        public static void LeaveActivity()
        {
            // Due after PresumableInBackgroundThreshold ms with period Infinite, so the callback
            // runs at most once per timer.
            backgroundDetectionTimer = new System.Threading.Timer(HandleBackgroundDetectionTimerCallback, null, PresumableInBackgroundThreshold, System.Threading.Timeout.Infinite);
            inBackground = false;
        }

        /// <summary>
        /// BookProvider is built on the DownloadManager created just before it, so that order must
        /// stay.
        /// </summary>
        public override void OnCreate()
        {
            base.OnCreate();
            global::Android.Util.Log.Verbose(Tag, "init singleton instances");
            DownloadManager             = new AndroidDownloadManager();
            BookProvider                = new BookProvider(DownloadManager);
            Connectivity                = new AndroidConnectivity(this);
            LocalizationProvider        = new AndroidLocalizationProvider();
            CrashReportManager          = new CrashReportManager();
            SettingsStore               = new AndroidSettingsStore();
        }

        /// <summary>
        /// Runs on a thread-pool thread once the timer fires with no EnterActivity in between.
        /// </summary>
        private static void HandleBackgroundDetectionTimerCallback(object state)
        {
            global::Android.Util.Log.Verbose(Tag, "app went to background");
            inBackground = true;
            PauseBackgroundJobsExection();
        }

        /// <summary>
        /// Asks the runner to stop all jobs and then, on a pool thread, awaits until none is
        /// running before marking jobs as paused.
        /// </summary>
        private static async void PauseBackgroundJobsExection()
        {
            var start = Java.Lang.JavaSystem.CurrentTimeMillis();

            global::Android.Util.Log.Verbose(Tag, "pausing background jobs execution...");

            await System.Threading.Tasks.Task.Run(async () =>
            {
                try
                {
                    var backgroundJobRunner = ServiceLocator.Container.GetInstance<IBackgroundJobRunner>();
                    backgroundJobRunner.PauseExecutionOfAllJobs();
                    
                    await backgroundJobRunner.WaitUntilAllJobsNotRunningAsync();
                    
                    // Set only after the wait, so EnterActivity never resumes jobs that are still
                    // shutting down.
                    backgroundJobsPaused = true;
                    global::Android.Util.Log.Verbose(Tag, $"jobs paused (took {Java.Lang.JavaSystem.CurrentTimeMillis() - start} ms)");
                    // Example: EnterActivity arrives during the wait, sees backgroundJobsPaused
                    // false and sets resumeBackgroundJobs; the jobs are resumed right here.
                    if (resumeBackgroundJobs)
                    {
                        ResumeBackgroundJobsExecution();
                        resumeBackgroundJobs = false;
                    }
                }
                catch (Exception ex)
                {
                    //something is really wrong
                    ServiceLocator.GetLogger().Error("Pausing background jobs went wrong", ex);
                    // Failures are logged and sent as crash reports inside the task, so they don't
                    // propagate out of this async void method.
                    ServiceLocator.Container.GetInstance<ICrashReportManager>().SendException(ex);
                }
            });
        }
            
        /// <summary>
        /// Clears the paused flag first, then tells the runner on a pool thread to continue all
        /// jobs and logs the elapsed time.
        /// </summary>
        private static async void ResumeBackgroundJobsExecution()
        {
            var start = Java.Lang.JavaSystem.CurrentTimeMillis();

            global::Android.Util.Log.Verbose(Tag, "resuming background jobs execution...");
            backgroundJobsPaused = false;

            await System.Threading.Tasks.Task.Run(() =>
            {
                try
                {
                    var backgroundJobRunner = ServiceLocator.Container.GetInstance<IBackgroundJobRunner>();
                    backgroundJobRunner.ContinueExecutionOfAllJobs();
                    global::Android.Util.Log.Verbose(Tag, $"jobs resumed (took {Java.Lang.JavaSystem.CurrentTimeMillis() - start} ms)");
                }
                catch (Exception ex)
                {
                    //something is really wrong
                    var logger = ServiceLocator.GetLogger();
                    logger.Error("An error occured in ResumeBackgroundJobsExecution", ex);
                    ServiceLocator.Container.GetInstance<ICrashReportManager>().SendException(ex);
                }
            });
        }
    }
}
