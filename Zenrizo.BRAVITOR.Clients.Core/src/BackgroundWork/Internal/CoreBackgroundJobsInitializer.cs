/*
 * Registers the client's periodic background jobs with a job runner and starts two of them at
 * once. The constructor only stores injected services. InitializeJobs reads the timer
 * configuration once, then for each of twelve job types gives the runner a factory lambda, an
 * interval, and the timer, logger and configuration services. The lambdas capture this instance's
 * fields, so the same service objects are shared across jobs; the server connection state manager
 * goes to nine of the twelve. InitializeJobs must be called after construction, and its two
 * trigger calls rely on the registrations that come before them.
 */
using System;
using Zenrizo.BRAVITOR.Clients.Core.BackgroundWork.Internal.Jobs;
using Zenrizo.BRAVITOR.Clients.Core.DomainServices;
using Zenrizo.BRAVITOR.Clients.Core.DomainServices.Internal;
using Zenrizo.BRAVITOR.Clients.Core.Infrastructure;
using Zenrizo.BRAVITOR.Clients.Core.Models.Application;
using Zenrizo.BRAVITOR.Clients.Core.Models.Application.Internal;
using Zenrizo.BRAVITOR.Clients.Core.Models.UserContent;
using Zenrizo.BRAVITOR.Clients.Core.OfflineServices.Internal.Interfaces;
using Zenrizo.BRAVITOR.Clients.Core.OnlineServices.Internal.Interfaces;
using Zenrizo.BRAVITOR.Clients.Core.Storage.Internal;
using Zenrizo.BRAVITOR.Clients.Core.WebServiceClients.Internal.Interfaces;

namespace Zenrizo.BRAVITOR.Clients.Core.BackgroundWork.Internal
{
    /// <summary>
    /// Holds every service that any job needs so the job factories below can close over them; the
    /// class runs no job logic itself.
    /// </summary>
    internal class CoreBackgroundJobsInitializer : ICoreBackgroundJobsInitializer
    {
        private readonly IBackgroundJobRunner backgroundJobRunner;
        private readonly IConfigurationProvider configurationProvider;
        private readonly IDeviceActivationService deviceActivationService;
        private readonly ILoggerFactory loggerFactory;
        private readonly IOfflineBookLicenseProvider offlineBookLicenseProvider;
        private readonly IOfflineBookshelfProvider offlineBookshelfProvider;
        private readonly IAdditionalContentUpdater additionalContentUpdater;
        private readonly IOfflineNotificationProvider offlineNotificationProvider;
        private readonly IOnlineAnnotationProvider onlineAnnotationProvider;
        private readonly IOnlineBookLicenseProvider onlineBookLicenseProvider;
        private readonly IOnlineBookmarkProvider onlineBookmarkProvider;
        private readonly IOnlineBookshelfProvider onlineBookshelfProvider;
        private readonly IOnlineLoginValidator onlineLoginValidator;
        private readonly IOnlineNotificationProvider onlineNotificationProvider;
        private readonly IOnlineSessionValidator onlineSessionValidator;
        private readonly IServerConnectionStateManager serverConnectionStateManager;
        private readonly IApplicationSpecificDataStorage<PersistedUserSession> persistedUserSessionStorage;
        private readonly IServerConnectivityValidator serverConnectivityValidator;
        private readonly ISystemInfoProvider systemInfoProvider;
        private readonly ITimerFactory timerFactory;
        private readonly IUserBookSpecificDataStorage<UserContentSnapshot> userContentSnapshotStorage;
        /// <summary>
        /// Kept as a factory rather than a UserContext. Each job lambda invokes it when the lambda
        /// runs, so a job gets whatever context the factory yields at that moment, not one fixed
        /// when InitializeJobs is called.
        /// </summary>
        private readonly Func<UserContext> userContextFactory;
        private readonly IUserProfileProvider userProfileProvider;
        private readonly IWebServiceAuthenticationStorage webServiceAuthenticationStorage;

        /// <summary>
        /// Only assigns the injected dependencies to fields; no job is registered until
        /// InitializeJobs is called.
        /// </summary>
        public CoreBackgroundJobsInitializer(
            IBackgroundJobRunner backgroundJobRunner,
            IConfigurationProvider configurationProvider,
            Func<UserContext> userContextFactory,
            IUserBookSpecificDataStorage<UserContentSnapshot> userContentSnapshotStorage,
            ITimerFactory timerFactory,
            ILoggerFactory loggerFactory,
            IOnlineBookmarkProvider onlineBookmarkProvider,
            IOnlineAnnotationProvider onlineAnnotationProvider,
            IServerConnectionStateManager serverConnectionStateManager,
            IOnlineSessionValidator onlineSessionValidator,
            IOnlineLoginValidator onlineLoginValidator,
            IWebServiceAuthenticationStorage webServiceAuthenticationStorage,
            IApplicationSpecificDataStorage<PersistedUserSession> persistedUserSessionStorage,
            IServerConnectivityValidator serverConnectivityValidator,
            IOnlineBookLicenseProvider onlineBookLicenseProvider,
            IOfflineBookLicenseProvider offlineBookLicenseProvider,
            ISystemInfoProvider systemInfoProvider,
            IDeviceActivationService deviceActivationService,
            IUserProfileProvider userProfileProvider,
            IOnlineNotificationProvider onlineNotificationProvider,
            IOfflineNotificationProvider offlineNotificationProvider,
            IOnlineBookshelfProvider onlineBookshelfProvider,
            IOfflineBookshelfProvider offlineBookshelfProvider,
            IAdditionalContentUpdater additionalContentUpdater)
        {
            this.backgroundJobRunner = backgroundJobRunner;
            this.configurationProvider = configurationProvider;
            this.userContextFactory = userContextFactory;
            this.userContentSnapshotStorage = userContentSnapshotStorage;
            this.timerFactory = timerFactory;
            this.loggerFactory = loggerFactory;
            this.onlineBookmarkProvider = onlineBookmarkProvider;
            this.onlineAnnotationProvider = onlineAnnotationProvider;
            this.serverConnectionStateManager = serverConnectionStateManager;
            this.onlineSessionValidator = onlineSessionValidator;
            this.onlineLoginValidator = onlineLoginValidator;
            this.webServiceAuthenticationStorage = webServiceAuthenticationStorage;
            this.persistedUserSessionStorage = persistedUserSessionStorage;
            this.serverConnectivityValidator = serverConnectivityValidator;
            this.onlineBookLicenseProvider = onlineBookLicenseProvider;
            this.offlineBookLicenseProvider = offlineBookLicenseProvider;
            this.systemInfoProvider = systemInfoProvider;
            this.deviceActivationService = deviceActivationService;
            this.userProfileProvider = userProfileProvider;
            this.onlineNotificationProvider = onlineNotificationProvider;
            this.offlineNotificationProvider = offlineNotificationProvider;
            this.onlineBookshelfProvider = onlineBookshelfProvider;
            this.offlineBookshelfProvider = offlineBookshelfProvider;
            this.additionalContentUpdater = additionalContentUpdater;
        }

        /// <summary>
        /// Registers all twelve schedules, then triggers two jobs. It does not check for an earlier
        /// call, so calling it twice passes each job type to RegisterJobSchedule twice.
        /// </summary>
        public void InitializeJobs()
        {
            // Read once per call. Every interval below comes from this single snapshot, and the
            // TimeSpan values passed to the runner are fixed here.
            var timerConfiguration = configurationProvider.GetTimerConfiguration();

            // Each registration passes the job type as its key and a lambda that builds a new job
            // each time it is invoked. FromSeconds turns a configured 30 into a 30-second
            // interval. This job gets the current user context and the snapshot storage.
            backgroundJobRunner.RegisterJobSchedule(typeof(SaveUserContentJob), 
                () => new SaveUserContentJob(userContextFactory.Invoke(), userContentSnapshotStorage),
                TimeSpan.FromSeconds(timerConfiguration.SaveUserContentJobIntervalSeconds),
                timerFactory,
                loggerFactory,
                configurationProvider);

            // Along with the bookmark and annotation providers and the shared state manager, this
            // job gets a logger requested from loggerFactory inside the lambda, so the request
            // happens each time the factory runs. The runner still receives loggerFactory
            // separately.
            backgroundJobRunner.RegisterJobSchedule(typeof(SyncUserContentWithServerJob), 
                () => new SyncUserContentWithServerJob(userContextFactory.Invoke(), 
                onlineBookmarkProvider, 
                onlineAnnotationProvider, 
                serverConnectionStateManager,
                loggerFactory.GetLogger(typeof(SyncUserContentWithServerJob))),
                TimeSpan.FromSeconds(timerConfiguration.SyncUserContentWithServerJobIntervalSeconds),
                timerFactory,
                loggerFactory,
                configurationProvider);

            // Built without a user context: it gets only the session validator and the shared
            // state manager, and the job skips its check unless that manager reports a server
            // login.
            backgroundJobRunner.RegisterJobSchedule(typeof(CheckSessionStateJob), 
                () => new CheckSessionStateJob(onlineSessionValidator, serverConnectionStateManager),
                TimeSpan.FromSeconds(timerConfiguration.OnlineSessionCheckIntervalSeconds),
                timerFactory,
                loggerFactory,
                configurationProvider);

            // Receives the login validator, authentication storage and persisted session storage,
            // plus the shared state manager and a user context taken when the factory runs.
            backgroundJobRunner.RegisterJobSchedule(typeof(OpenSessionJob),
                () => new OpenSessionJob(serverConnectionStateManager, onlineLoginValidator, webServiceAuthenticationStorage, persistedUserSessionStorage, userContextFactory.Invoke()),
                TimeSpan.FromSeconds(timerConfiguration.OpenSessionWithServerIntervalSeconds),
                timerFactory,
                loggerFactory,
                configurationProvider);

            // The interval key CheckInternetConnectionStateJobIntervalSeconds is named differently
            // from the job type, so look it up by this key when changing reconnection timing.
            backgroundJobRunner.RegisterJobSchedule(typeof(TryReconnectToServerJob), 
                () => new TryReconnectToServerJob(serverConnectivityValidator, serverConnectionStateManager),
                TimeSpan.FromSeconds(timerConfiguration.CheckInternetConnectionStateJobIntervalSeconds),
                timerFactory,
                loggerFactory,
                configurationProvider);

            // This is the only schedule built with TimeSpan.FromMinutes. A
            // CheckConfigurationJobIntervalMinutes of 5 gives 300 seconds, while the same number
            // in any other setting here means 5 seconds.
            backgroundJobRunner.RegisterJobSchedule(typeof(UpdateConfigurationJob),
                () => new UpdateConfigurationJob(configurationProvider, serverConnectionStateManager),
                TimeSpan.FromMinutes(timerConfiguration.CheckConfigurationJobIntervalMinutes),
                timerFactory,
                loggerFactory,
                configurationProvider);

            // Gets the online and offline license providers, system info, its own logger and a
            // user context taken when the factory runs. Unlike most jobs, it is not given the
            // connection state manager.
            backgroundJobRunner.RegisterJobSchedule(typeof(UpdateLicensesJob),
                () => new UpdateLicensesJob(
                    loggerFactory.GetLogger(typeof(UpdateLicensesJob)),
                    onlineBookLicenseProvider,
                    offlineBookLicenseProvider,
                    systemInfoProvider,
                    userContextFactory.Invoke()),
                TimeSpan.FromSeconds(timerConfiguration.UpdateLicensesJobIntervalSeconds),
                timerFactory,
                loggerFactory,
                configurationProvider);

            // Takes the shared state manager, a user context from the factory and the profile
            // provider, in that constructor order.
            backgroundJobRunner.RegisterJobSchedule(typeof(UpdateUserProfileJob),
                () => new UpdateUserProfileJob(
                    serverConnectionStateManager,
                    userContextFactory.Invoke(),
                    userProfileProvider),
                TimeSpan.FromSeconds(timerConfiguration.UpdateUserProfileJobIntervalSeconds),
                timerFactory,
                loggerFactory,
                configurationProvider);

            // Needs no user context; its only inputs are the device activation service and the
            // shared state manager.
            backgroundJobRunner.RegisterJobSchedule(typeof(UpdateActivatedDevicesJob),
                () => new UpdateActivatedDevicesJob(
                    serverConnectionStateManager,
                    deviceActivationService),
                TimeSpan.FromSeconds(timerConfiguration.UpdateActivatedDevicesJobIntervalSeconds),
                timerFactory,
                loggerFactory,
                configurationProvider);

            // Same shape as the device job: the shared state manager and the additional content
            // updater, with no user context.
            backgroundJobRunner.RegisterJobSchedule(typeof(UpdateAdditionalContentJob),
                () => new UpdateAdditionalContentJob(
                    serverConnectionStateManager,
                    additionalContentUpdater),
                TimeSpan.FromSeconds(timerConfiguration.UpdateAdditionalContentJobIntervalSeconds),
                timerFactory,
                loggerFactory,
                configurationProvider);

            // Pairs the online and offline notification providers with the shared state manager
            // and a logger requested per invocation. This type is also triggered right after the
            // registrations.
            backgroundJobRunner.RegisterJobSchedule(typeof(UpdateNotificationsJob),
                () => new UpdateNotificationsJob(loggerFactory.GetLogger(typeof(UpdateNotificationsJob)), onlineNotificationProvider, offlineNotificationProvider, serverConnectionStateManager),
                TimeSpan.FromSeconds(timerConfiguration.UpdateNotificationsJobIntervalSeconds),
                timerFactory,
                loggerFactory,
                configurationProvider);

            // Pairs the online and offline bookshelf providers with a logger and a user context,
            // both obtained when the factory runs. Like the license job, it is not given the
            // connection state manager.
            backgroundJobRunner.RegisterJobSchedule(typeof(UpdateUserBookshelfJob),
                () => new UpdateUserBookshelfJob(
                    loggerFactory.GetLogger(typeof(UpdateUserBookshelfJob)), 
                    onlineBookshelfProvider, 
                    offlineBookshelfProvider, 
                    userContextFactory.Invoke()),
                TimeSpan.FromSeconds(timerConfiguration.UpdateUserBookshelfJobIntervalSeconds),
                timerFactory,
                loggerFactory,
                configurationProvider);

            // These calls come after every RegisterJobSchedule call, so both job types are already
            // registered when execution is requested. The other ten jobs get no trigger here.
            backgroundJobRunner.TriggerJobExecution(typeof (UpdateConfigurationJob));
            backgroundJobRunner.TriggerJobExecution(typeof (UpdateNotificationsJob));

        }
    }
}
