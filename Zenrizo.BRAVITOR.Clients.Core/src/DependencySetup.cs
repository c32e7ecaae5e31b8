/*
 * Registers the client core's services with an IIocContainer in a single static method, which has
 * to run before any of these types are resolved from that container. Many features are wired as an
 * online provider, an offline provider and a facade, often named Hybrid, that the rest of the code
 * asks for. Some classes are registered behind two interfaces. Some types are registered through
 * RegisterSingleton, conditional Bind rules or RegisterGeneric. Others are produced by factory
 * lambdas that read other registrations when they are resolved.
 */
using Zenrizo.BRAVITOR.Clients.Core.WebServiceClients.Internal;
using Zenrizo.BRAVITOR.Clients.Core.WebServiceClients.Internal.Interfaces;
using Zenrizo.BRAVITOR.Clients.Core.Infrastructure;
using Zenrizo.BRAVITOR.Clients.Core.BackgroundWork;
using Zenrizo.BRAVITOR.Clients.Core.BackgroundWork.Internal;
using Zenrizo.BRAVITOR.Clients.Core.DomainServices;
using Zenrizo.BRAVITOR.Clients.Core.DomainServices.Internal;
using Zenrizo.BRAVITOR.Clients.Core.DomainServices.Internal.Search;
using Zenrizo.BRAVITOR.Clients.Core.Helpers;
using Zenrizo.BRAVITOR.Clients.Core.Helpers.Internal;
using Zenrizo.BRAVITOR.Clients.Core.Infrastructure.IocContainer;
using Zenrizo.BRAVITOR.Clients.Core.MemoryStorage;
using Zenrizo.BRAVITOR.Clients.Core.Storage;
using Zenrizo.BRAVITOR.Clients.Core.Models.Application;
using Zenrizo.BRAVITOR.Clients.Core.Models.Application.Internal;
using Zenrizo.BRAVITOR.Clients.Core.Storage.Internal;
using Zenrizo.BRAVITOR.Clients.Core.OfflineServices.Internal;
using Zenrizo.BRAVITOR.Clients.Core.OfflineServices.Internal.Interfaces;
using Zenrizo.BRAVITOR.Clients.Core.OnlineServices.Internal;
using Zenrizo.BRAVITOR.Common.Core.Bdb2FileHandling;
using Zenrizo.BRAVITOR.Common.Core.Crypto;
using Zenrizo.BRAVITOR.Common.Core.NotesValidation;
using Zenrizo.BRAVITOR.Common.Core.PrettyDateTime;
using Zenrizo.BRAVITOR.Common.Core.Search.Models;
using System;
using Zenrizo.BRAVITOR.Clients.Core.OnlineServices.Internal.Interfaces;
using Zenrizo.BRAVITOR.Clients.Core.Tenants;
using Zenrizo.BRAVITOR.Clients.Core.Tenants.Internal;

namespace Zenrizo.BRAVITOR.Clients.Core
{
    /// <summary>
    /// Container registration for the core.
    /// </summary>
    public static class DependencySetup
    {
        #region Methods

        /// <summary>
        /// Registers all core dependencies.
        /// </summary>
        /// <param name="container">The container.</param>
        public static void InitializeCoreDependencies(IIocContainer container)
        {
            container.Register<IBookExtractor, BookExtractor>();
            container.Register<IBookIntegrityMarker, BookIntegrityMarker>();

            container.Register<IBookLoader, FileBookLoader>();
            container.Register<IOfflineAdditionalContentProvider, OfflineAdditionalContentProvider>();

            container.Register<ILoginService, LoginService>();
            container.Register<ICloseService, CloseService>();

            container.Register<IOfflineLoginValidator, OfflineLoginValidator>();
            // ILoginValidator resolves to the hybrid validator, while the offline and online
            // validators stay resolvable under their own interfaces at this line's neighbour and
            // further down.
            container.Register<ILoginValidator, HybridLoginValidator>();

            container.Register<ISessionService, SessionService>();
            // Every general request for IBookResourceProvider gets CachedBookResourceProvider.
            container.Bind<IBookResourceProvider>().To<CachedBookResourceProvider>();
            // This conditional binding overrides the general one only for what
            // CachedBookResourceProvider itself is given. The cache therefore wraps
            // TenantSpecificResourceProvider rather than being handed another
            // CachedBookResourceProvider.
            container.Bind<IBookResourceProvider>().WhenInjectedInto<CachedBookResourceProvider>().To<TenantSpecificResourceProvider>();
            // BookContentProvider serves both IBookContentProvider and IBookPreparator through two
            // separate bindings. Whether both interfaces share one instance depends on the
            // container's lifetime rules for these bindings, not on this code.
            container.Bind<IBookContentProvider>().To<BookContentProvider>();
            container.Bind<IBookPreparator>().To<BookContentProvider>();
            container.Bind<IBookLicenseValidator>().To<BookLicenseValidator>();

            // The index cacher and the search providers below go through RegisterSingleton.
            // ISearchProvider is registered alongside the annotation and book-content search
            // providers.
            container.RegisterSingleton<IBookIndexCacher, BookIndexCacher>();
            container.RegisterSingleton<IAnnotationsSearchProvider, AnnotationsSearchProvider>();
            container.RegisterSingleton<IBookContentSearchProvider, BookContentSearchProvider>();
            container.RegisterSingleton<ISearchProvider, SearchProvider>();
            container.Register<IBookLicenseProvider, BookLicenseProvider>();
            container.Register<IOfflineBookLicenseProvider, OfflineBookLicenseProvider>();
            container.Register<IBookUserSettingsService, BookUserSettingsService>();
            container.Register<IOfflineBookUserSettingsProvider, OfflineBookUserSettingsProvider>();
            container.Register<INotificationProvider, NotificationProvider>();
            container.Register<IOnlineNotificationProvider, OnlineNotificationProvider>();
            container.Register<IOfflineNotificationProvider, OfflineNotificationProvider>();
            container.Register<IOnlineBookLicenseProvider, OnlineBookLicenseProvider>();
            container.Register<IOnlineBookUserSettingsProvider, OnlineBookUserSettingsProvider>();

            container.Register<IBookshelfProvider, BookshelfProvider>();

            container.Register<IOnlineBookshelfProvider, OnlineBookshelfProvider>();
            container.Register<IOfflineBookshelfProvider, OfflineBookshelfProvider>();

            container.Register<IOnlineConfigurationProvider, OnlineConfigurationProvider>();
            container.Register<IOfflineConfigurationProvider, OfflineConfigurationProvider>();

            container.Register<IOfflineLocalUserSettingsProvider, OfflineLocalUserSettingsProvider>();
            container.Register<IDefaultConfigurationProvider, DefaultConfigurationProvider>();

            // HybridConfigurationProvider is registered for both the public and the internal
            // configuration interfaces. The search factories further down read their values
            // through the public one.
            container.Register<IConfigurationProvider, HybridConfigurationProvider>();
            container.Register<IInternalConfigurationProvider, HybridConfigurationProvider>();

            container.Register<IThumbnailProvider, HybridThumbnailProvider>();
            container.Register<IOfflineThumbnailProvider, OfflineThumbnailProvider>();
            container.Register<IOnlineThumbnailProvider, OnlineThumbnailProvider>();

            container.Register<ILocalApplicationSettingsService, LocalApplicationSettingsService>();
            // LocalApplicationSettingsService also serves IBookAccessTimesSaver, so code that
            // records book access times can depend on that narrower interface.
            container.Register<IBookAccessTimesSaver, LocalApplicationSettingsService>();
            container.Register<ILocalUserSettingsService, LocalUserSettingsService>();

            container.Register<IOnlineAdditionalContentProvider, OnlineAdditionalContentProvider>();
            // HybridAdditionalContentService answers both reads (IAdditionalContentProvider) and
            // updates (IAdditionalContentUpdater).
            container.Register<IAdditionalContentProvider, HybridAdditionalContentService>();
            container.Register<IAdditionalContentUpdater, HybridAdditionalContentService>();

            container.Register<IDeviceActivationService, DeviceActivationService>();
            container.Register<IOnlineDeviceActivationProvider, OnlineDeviceActivationProvider>();
            container.Register<IOfflineDeviceActivationProvider, OfflineDeviceActivationProvider>();

            // One ServerConnectionStateManager registration covers two interfaces, a manager side
            // and a provider side.
            container.RegisterSingleton<IServerConnectionStateManager, IServerConnectionStateProvider, ServerConnectionStateManager>();

            container.Register<IOnlineSessionValidator, OnlineSessionValidator>();
            container.Register<IServerConnectivityValidator, ServerConnectivityValidator>();

            container.RegisterSingleton<IUserContentManager, UserContentManager>();
            container.Register<IOnlineAnnotationProvider, OnlineAnnotationProvider>();
            container.Register<IOnlineBookmarkProvider, OnlineBookmarkProvider>();

            // The delegate resolves IOnlineAnnotationProvider from the container each time it is
            // invoked, not when its consumer is built. The same applies to the bookmark and
            // user-profile delegates on the next two lines.
            container.RegisterMethod(c => new Func<IOnlineAnnotationProvider>(() => c.GetInstance<IOnlineAnnotationProvider>()));
            container.RegisterMethod(c => new Func<IOnlineBookmarkProvider>(() => c.GetInstance<IOnlineBookmarkProvider>()));
            container.RegisterMethod(c => new Func<IOnlineUserProfileProvider>(() => c.GetInstance<IOnlineUserProfileProvider>()));

            container.Register<IUserProfileProvider, UserProfileProvider>();
            container.Register<IOnlineUserProfileProvider, OnlineUserProfileProvider>();
            container.Register<IOfflineUserProfileProvider, OfflineUserProfileProvider>();

            // Resolving UserContext directly always throws. This prevents a consumer from
            // capturing a single user context at construction time.
            container.RegisterMethod<UserContext>(c =>
            {
                throw new InvalidOperationException("Do not inject UserContext directly. You probably want to inject Func<UserContext>");
            });

            // Each call of the delegate asks UserContextContainer for the current context, so
            // consumers see a context set after they were created. The delegate refers to
            // UserContextContainer before the next line registers it; this works because the
            // lambda only runs later, at resolution time.
            container.RegisterMethod(c => new Func<UserContext>(() => c.GetInstance<UserContextContainer>().GetCurrentUserContext()));
            // The concrete UserContextContainer is registered as its own service through
            // RegisterSingleton. This is the instance the Func<UserContext> delegate above reads
            // from.
            container.RegisterSingleton<UserContextContainer, UserContextContainer>();

            container.Register<IOnlineLoginValidator, OnlineLoginValidator>();
            container.Register<ICoreBackgroundJobsInitializer, CoreBackgroundJobsInitializer>();

            // These service clients separate health checks, plain calls, calls made while logging
            // in, calls made while logged in, HEAD requests and file downloads into distinct
            // interfaces.
            container.Register<IHealthCheckServiceClient, HealthCheckHttpJsonApiClient>();
            container.Register<IServiceClient, HttpJsonApiClient>();
            container.Register<ILoggingInServiceClient, LoggingInHttpJsonApiClient>();
            container.Register<ILoggedInServiceClient, LoggedInHttpJsonApiClient>();
            container.Register<IHeadServiceClient, HeadServiceClient>();
            container.Register<IHttpFileDownloader, HttpFileDownloader>();

            // Web service authentication data is held by a memory-based storage implementation.
            container.Register<IWebServiceAuthenticationStorage, MemoryWebServiceAuthenticationStorage>();

            container.Register<IRepeatedFileSystemAccessProvider, RepeatedFileSystemAccessProvider>();

            container.RegisterSingleton<IMemoryStorage, SimpleMemoryStorage>();
            // Open generic registrations map each closed interface to the matching closed
            // implementation. For example, IUserSpecificDataStorage<T> resolves to
            // UserSpecificJsonFileStorage<T> with the same T.
            container.RegisterGeneric(typeof(IEncryptionKeySpecificDataStorage<>), typeof(EncryptionKeySpecificDataStorage<>));
            container.RegisterGeneric(typeof(IUserSpecificDataStorage<>), typeof(UserSpecificJsonFileStorage<>));
            container.RegisterGeneric(typeof(IUserBookSpecificDataStorage<>), typeof(UserBookSpecificDataStorage<>));
            container.RegisterGeneric(typeof(IApplicationSpecificDataStorage<>), typeof(ApplicationSpecificJsonFileStorage<>));
            container.RegisterGeneric(typeof(IEncryptedJsonFileDataStorageBase<>), typeof(EncryptedJsonFileDataStorageBase<>));
            container.Register<IFileDataStorage, SimpleFileDataStorage>();

            // The user-context change coordinator and the background job runner are registered
            // through RegisterSingleton.
            container.RegisterSingleton<IUserContextChangeCoordinator, UserContextChangeCoordinator>();
            container.RegisterSingleton<IBackgroundJobRunner, BackgroundJobRunner>();

            container.Register<IOfflineBookCacheManager, OfflineBookCacheManager>();
            container.Register<IBookCacheManager, BookCacheManager>();

            container.Register<INewsProvider, NewsProvider>();
            container.Register<IOnlineNewsProvider, OnlineNewsProvider>();

            // ResultPreviewConfiguration is built from the search configuration whenever this
            // factory runs. It takes the maximum preview text length and the number of words shown
            // before a hit.
            container.RegisterMethod(c => {
                    var searchConfiguration = c.GetInstance<IConfigurationProvider>().GetSearchConfiguration();
                    return new ResultPreviewConfiguration(searchConfiguration.MaxPreviewTextCharacters, searchConfiguration.WordsBeforeHit);
                }
            );

            // SearchAlgorithmConfiguration is built the same way from the minimum query length,
            // the flag allowing the word-based algorithm, and the minimum query length for the
            // exact-match-based algorithm.
            container.RegisterMethod(
                c =>
                    {
                        var searchConfiguration = c.GetInstance<IConfigurationProvider>().GetSearchConfiguration();

                        return new SearchAlgorithmConfiguration(
                            searchConfiguration.MinimumAllowedQueryLength,
                            searchConfiguration.AllowUsingWordBasedAlgorithm,
                            searchConfiguration.MinimumAllowedQueryLengthForExactMatchBasedAlgorithm);
                    });

            // DiscoveryServiceConfiguration is registered as its own concrete type.
            container.Register<DiscoveryServiceConfiguration, DiscoveryServiceConfiguration>();

            // A single settings object is registered as a constant for
            // RepeatedFileSystemAccessProvider: 250 ms between tries and at most 3 tries when an
            // exception occurs.
            container.RegisterConst(new RepeatedFileSystemAccessProviderSettings { DelayMsBetweenTries = 250, MaxTriesWhenException = 3 });

            // Shared helpers follow: an action trigger that logs errors, the Bdb2 header handler,
            // notes validation, date formatting, the two machine-specific crypters and debug info.
            container.Register<IActionTrigger, ActionTriggerWithErrorLogging>();
            container.Register<IBdb2HeaderHandler, Bdb2HeaderHandler>();
            container.Register<INotesValidator, NotesValidator>();
            container.Register<IPrettyDateFormatter, PrettyDateFormatter>();
            container.Register<IUserMachineSpecificCrypter, UserMachineSpecificCrypter>();
            container.Register<IMachineSpecificCrypter, MachineSpecificCrypter>();
            container.Register<IDebugInfoProvider, DebugInfoProvider>();

            // MemoryCachedTenantProvider is registered both behind ITenantProvider and as its own
            // concrete type, so code can request the class directly.
            container.Register<ITenantProvider, MemoryCachedTenantProvider>();
            container.Register<MemoryCachedTenantProvider, MemoryCachedTenantProvider>();
            container.Register<IDefaultTenantProvider, SharedTenantProvider>();
            container.Register<IOnlineTenantProvider, OnlineTenantProvider>();
            container.Register<IOfflineTenantService, OfflineTenantService>();
            // HybridTenantService answers both ITenantStyleService and ITenantStyleProvider.
            container.Register<ITenantStyleService, HybridTenantService>();
            container.Register<ITenantStyleProvider, HybridTenantService>();
            // ITenantManager resolves to UserFriendlyTenantManager, separate from the default,
            // online and offline tenant services registered just above.
            container.Register<ITenantManager, UserFriendlyTenantManager>();

            // IProfiler is implemented by a stopwatch-based profiler.
            container.Register<IProfiler, StopwatchProfiler>();
        }

        #endregion
    }
}
