/*
 * Builds the Ninject kernel that supplies the Android app's services, helpers and view models.
 * GetNinjectKernel first lets the shared core setup register its dependencies through a
 * NinjectKernelWrapper. It then adds the platform bindings group by group onto the same kernel.
 * Finally it removes implicit binding, so only registered types resolve. GetIocContainer wraps a
 * freshly built kernel as the app's IIocContainer. Several helper bindings return instances held
 * by BaseApp, so those must be set before they are resolved.
 */
using System;
using System.Globalization;
using System.Linq;
using Android.App;
using Android.Content.Res;
using Zenrizo.BRAVITOR.Clients.Core.Infrastructure;
using Zenrizo.BRAVITOR.Clients.Core.Localization;
using Zenrizo.BRAVITOR.Clients.Core.Models.Application;
using Zenrizo.BRAVITOR.Clients.Core.Storage;
using Zenrizo.BRAVITOR.Clients.Core.UI;
using Zenrizo.BRAVITOR.Clients.Infrastructure;
using Zenrizo.BRAVITOR.Clients.Infrastructure.Localization;
using Zenrizo.BRAVITOR.Common.Core.Bdb2FileHandling;
using Zenrizo.BRAVITOR.Common.Core.Crypto;
using Zenrizo.BRAVITOR.Common.Core.InteractiveAssessmentTranslations;
using Zenrizo.BRAVITOR.Common.Core.Infrastructure;
using Zenrizo.BRAVITOR.Common.Core.PrettyDateTime;
using Zenrizo.BRAVITOR.Common.Core.Search;
using Zenrizo.BRAVITOR.Common.Infrastructure;
using Zenrizo.BRAVITOR.Crypto.Implementation;
using Zenrizo.BRAVITOR.Crypto.Specific;
using Zenrizo.Localization.Portable.Core;
using Zenrizo.Localization.Portable.Json;
using Ninject;
using Ninject.Modules;
using Ninject.Planning.Bindings.Resolvers;
using Ninject.Syntax;
using Galnevo.PCL.Infrastructure;
using Galnevo.PCL.Interfaces;
using Galnevo.PCL.ViewModels;

namespace Galnevo.Android.Infrastructure
{
    public static class NinjectSetup
    {
        /// <summary>
        /// Composite format for versioned storage file names: filled with a base name as {0} and
        /// version 1 as {1}, "books" would become "books.v1".
        /// </summary>
        private const string VersionedStorageFileNamePattern = "{0}.v{1}";

        /// <summary>
        /// Each call builds a brand-new kernel, so singleton-scoped services are shared only within
        /// the container returned by that call, not across calls.
        /// </summary>
        public static IIocContainer GetIocContainer()
        {
            return new NinjectKernelWrapper(GetNinjectKernel());
        }

        public static IKernel GetNinjectKernel()
        {
            // Extension loading is turned off, so Ninject does not scan for extension assemblies
            // and every binding comes from the calls below.
            var ninjectSettings = new NinjectSettings { LoadExtensions = false };
            var kernel = new StandardKernel(ninjectSettings);
            var kernelWrapper = new NinjectKernelWrapper(kernel);

            // The shared core registers its bindings first through the wrapper; the
            // Android-specific registrations that follow are added to the same kernel.
            Zenrizo.BRAVITOR.Clients.Core.DependencySetup.InitializeCoreDependencies(kernelWrapper);

            RegisterStorageComponents(kernel);
            RegisterLocalizationComponents(kernel);
            RegisterUiComponents(kernel);
            RegisterLoggerComponents(kernel);
            RegisterAccountComponents(kernel);
            RegisterConfigs(kernel);
            RegisterUtils(kernel);
            RegisterBookComponents(kernel);
            RegisterServiceAccessComponents(kernel);
            RegisterDeviceActivationComponents(kernel);
            RegisterOnlineStateComponents(kernel);
            RegisterBackgroundJobComponents(kernel);
            RegisterServices(kernel);
            RegisterHelpers(kernel);
            RegisterViewModels(kernel);

            // Removing the missing-binding resolvers stops Ninject from self-binding unregistered
            // concrete types on the fly, so a request for any type not bound here or in the core
            // setup fails instead of being built implicitly.
            kernel.Components.RemoveAll<IMissingBindingResolver>();

            return kernel;
        }

        private static void RegisterAccountComponents(IBindingRoot kernel)
        {
            // The hasher is built inside a factory method, so each resolution creates a new
            // adapter around a new hasher.
            kernel.Bind<IUserPasswordHasher>()
                .ToMethod(
                          context =>
                          new UserPasswordHasherAdapter(
                                                        new UserPasswordHasher(
                                                                               "YOUR_SECRET_KEY")));
        }

        private static void RegisterBackgroundJobComponents(IBindingRoot kernel)
        {
            kernel.Bind<ITimerFactory>().To<AndroidTimerFactory>();
        }

        private static void RegisterBookComponents(IBindingRoot kernel)
        {
            kernel.Bind<IBookResourceLoader>().To<AndroidBookResourceLoader>();
            kernel.Bind<ILocalizedBookContentProvider>().To<LocalizedBookContentProvider>();
            kernel.Bind<IBdb2FileCompressor>().To<Bdb2FileCompressor>();
            kernel.Bind<IInteractiveAssessmentTranslationProvider>().To<InteractiveAssessmentTranslationsProvider>();
        }

        private static void RegisterConfigs(IBindingRoot kernel)
        {
            // A single constant instance is shared by everyone who asks for
            // ApplicationInformation.
            kernel.Bind<ApplicationInformation>().ToConstant(new ApplicationInformation { ClientVersion = "1.1", ClientName = "AndroidReader" });

            // On Android the Personal special folder resolves to the app's own files directory,
            // which becomes the base path for offline storage.
            string localStorageRootPath = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
            var appStorageConfigDefault = new DefaultOfflineStorageConfiguration
                {
                    LocalStorageBasePath = localStorageRootPath,
                    CurrentFileVersion = 1,
                    FilePattern = VersionedStorageFileNamePattern
                };

            kernel.Bind<IOfflineStorageConfiguration>().ToConstant(appStorageConfigDefault);
        }

        private static void RegisterDeviceActivationComponents(IBindingRoot kernel)
        {
            kernel.Bind<ISystemInfoProvider>().To<AndroidSystemInfoProvider>();
        }

        private static void RegisterLoggerComponents(IBindingRoot kernel)
        {
            kernel.Bind<ILogSettingsManager>().To<AndroidLogSettingsManager>();
            kernel.Bind<ILoggerFactory>().To<AndroidLoggerFactory>();

            // ILogger is built per request from the logger factory instead of being bound to one
            // type, so the category can depend on where it is injected.
            kernel.Bind<ILogger>()
                .ToMethod(context =>
                    {
                        // Used when there is no injection target, for example a direct
                        // kernel.Get<ILogger>() call, which then gets a logger for object.
                        Type loggerType = typeof(object);

                        if (context.Request != null && context.Request.Target != null
                            && context.Request.Target.Type != null)
                        {
                            loggerType = context.Request.Target.Type;
                        }

                        // The factory is resolved from the kernel on each call, so every ILogger
                        // resolution asks it for a new logger.
                        return context.Kernel.Get<ILoggerFactory>().GetLogger(loggerType);
                    });
        }

        private static void RegisterOnlineStateComponents(IBindingRoot kernel)
        {
            // Singleton scope keeps one handler per kernel, so all consumers see the same
            // online-state notifications.
            kernel.Bind<IOnlineStateChangedNotificationClientHandler>()
                  .To<OnlineStateChangedNotificationClientHandler>()
                  .InSingletonScope();
        }

        private static void RegisterServiceAccessComponents(IBindingRoot kernel)
        {
            kernel.Bind<IHttpClientFactory>().To<AndroidHttpClientFactory>();
        }

        private static void RegisterServices(IBindingRoot kernel)
        {
            kernel.Bind<IImageHttpServerConfig>().To<FakeImageHttpServerConfig>();
        }

        private static void RegisterStorageComponents(IBindingRoot kernel)
        {
            kernel.Bind<IFileSystemAccessProvider>().To<AndroidFileSystemAccessProvider>();
        }

        private static void RegisterUiComponents(IBindingRoot kernel)
        {
            kernel.Bind<IPrettyTimeTranslationsProvider>().To<PrettyTimeTranslationsProvider>();
            // One LanguageManager per kernel, so a language change made through it is visible to
            // every consumer.
            kernel.Bind<ILanguageManager>().To<LanguageManager>().InSingletonScope();
        }

        /// <summary>
        /// Takes IKernel rather than IBindingRoot because the culture resolver lambda below needs
        /// kernel.Get, which IBindingRoot does not offer.
        /// </summary>
        private static void RegisterLocalizationComponents(IKernel kernel)
        {
            // Application.Context is read while the bindings are registered, so the kernel can
            // only be built once the Android application context exists.
            var assets = Application.Context.Assets;

            // Read from Assets
            kernel.Bind<ILocalizationSourceProvider>()
                  .ToConstructor(
                                 syntax =>
                                 new LocalizationFileProvider(
                                                              new LocalizationFileProviderSettings(
                                                                                                   assets.Open,
                                                                                                   string.Empty)));

            // A singleton, so every call of the CultureResolver lambda below reads the same
            // resolver instance.
            kernel.Bind<CultureInfoResolver>().To<AndroidCultureInfoResolver>().InSingletonScope();

            kernel.Bind<IBatchLocalizationReader>().To<JsonBatchLocalizationReader>();
            kernel.Bind<IMemoryLocalizationStorage>().To<DictionaryLocalizationStorage>().InSingletonScope();
            // Transient, but it draws on the singleton in-memory storage above, so cached
            // localizations outlive each provider instance.
            kernel.Bind<ILocalizationProvider>().To<CachedMultitenantLocalizationProvider>();

            kernel.Bind<LocalizationConfiguration>()
                  .ToConstant(
                              new LocalizationConfiguration
                                  {
                                      CultureResolver =
                                          () =>
                                          kernel.Get<CultureInfoResolver>()
                                                .CurrentCultureInfo,
                                      ErrorLogger = message => { },
                                      FallBackCulture = CultureInfo.GetCultureInfo("en-GB"),
                                      TenantResolver = () => "Shared",
                                      UseFallBackCulture = true
                                  });

            kernel.Bind<IDefaultLanguageProvider>().To<DefaultLanguageProvider>();
            kernel.Bind<ICurrentLanguageProvider>().To<CurrentLanguageProvider>();
        }

        private static void RegisterUtils(IBindingRoot kernel)
        {
            kernel.Bind<IJsonConverter>().To<JsonNetJsonConverter>();
            kernel.Bind<IClientReaderHtmlDocumentWrapper>().To<ClientReaderHtmlDocumentWrapper>();

            kernel.Bind<IEnvironmentInfoProvider>().To<EnvironmentInfoProvider>();

            // Fully qualified to pick the BRAVITOR Common crypto interface.
            kernel.Bind<Zenrizo.BRAVITOR.Common.Core.Crypto.ISymmetricCrypter>()
                .ToMethod(context => new SymmetricCrypterAdapter(new BlowfishCrypter()));

            kernel.Bind<IMD5HashValueCalculator>()
                .ToMethod(context => new MD5HashValueCalculatorAdapter(new MD5HashValueCalculator()));

            kernel.Bind<Zenrizo.BRAVITOR.Common.Core.Crypto.IEncryptionKeyCalculator>()
                .ToMethod(context => new EncryptionKeyCalculatorAdapter(new EncryptionKeyCalculator("YOUR_SECRET_KEY")));


            kernel.Bind<IBookIndexSerializer>().To<BookIndexSerializer>();
        }

        private static void RegisterHelpers(IBindingRoot kernel)
        {
            kernel.Bind<IInformationDialog>().To<AndroidInformationDialog>();

            // Fully qualified so it cannot be confused with Android.App.DownloadManager, which the
            // using directives also bring in.
            kernel.Bind<Galnevo.PCL.Infrastructure.DownloadManager>().ToMethod(context => BaseApp.DownloadManager);
            // These factory methods run at each resolution and return whatever instance BaseApp
            // holds at that moment; the kernel neither creates them nor controls their lifetime.
            kernel.Bind<BookProvider>().ToMethod(context => BaseApp.BookProvider);
            kernel.Bind<Connectivity>().ToMethod(context => BaseApp.Connectivity);
            // ConnectivityCycleCheck is created by the kernel, once per kernel.
            kernel.Bind<ConnectivityCycleCheck>().ToSelf().InSingletonScope();
            kernel.Bind<IXamarinLocalizationProvider>().ToMethod(context => BaseApp.LocalizationProvider);
            kernel.Bind<ICrashReportManager>().ToMethod(context => BaseApp.CrashReportManager);
            kernel.Bind<SettingsStore>().ToMethod(context => BaseApp.SettingsStore);

            // Consumers that ask for OfflineProvisioning get the Android implementation, created
            // once per kernel.
            kernel.Bind<OfflineProvisioning>().To<AndroidOfflineProvisioning>().InSingletonScope();

            kernel.Bind<INotificationHandler>().To<AndroidNotificationHandler>().InSingletonScope();

            kernel.Bind<UserBookshelfInformationProvider>()
                .ToSelf()
                .InSingletonScope();
        }

        private static void RegisterViewModels(IBindingRoot kernel)
        {
            // View models are transient: each resolution builds a new instance with its
            // dependencies injected.
            kernel.Bind<StartViewModel>().ToSelf();
            kernel.Bind<LoginViewModel>().ToSelf();
            kernel.Bind<ReaderViewModel>().ToSelf();
            kernel.Bind<DrmViewModel>().ToSelf();
            kernel.Bind<WebViewViewModel>().ToSelf();
            kernel.Bind<NewsViewModel>().ToSelf();

            kernel.Bind<BookshelfViewModel>().ToSelf();
            kernel.Bind<SettingsViewModel>().ToSelf();

            // The side panel view model is a singleton, so every screen that shows the panel
            // shares one instance and its state.
            kernel.Bind<GeneralSidePanelViewModel>().ToSelf().InSingletonScope();
        }
    }
}
