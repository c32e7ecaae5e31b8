using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Threading;
using Android.App;
using Android.Content;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Galnevo.Android;
using Galnevo.Android.Infrastructure;
using Galnevo.Android.Views.Activities;
using Galnevo.Android.Views.Components;
using Galnevo.Android.Views.Fragments;
using Galnevo.PCL.BaseMvvm;
using Galnevo.PCL.Infrastructure;
using Galnevo.PCL.ViewModels;
using Xunit;
using Zenrizo.BRAVITOR.Clients.Core.Localization;
using Zenrizo.BRAVITOR.Clients.Core.Models.BookInfo;
using State = Galnevo.PCL.Infrastructure.BookProvider.BookState;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace App.Tests
{
    /// <summary>
    /// Screen rules reachable without the crypto: the app is started once on the Android stand-in (MainActivity stops
    /// at the first crypto-backed service, after the container is set up); every view model of a screen needs the crypto,
    /// so screens are driven on instances that are not launched, or launched only as far as their OnCreate gets.
    /// </summary>
    public class ScreenTests
    {
        /// <summary>
        /// Reaches public and non-public instance members, such as SetLanguage, InitializeViews,
        /// HandleSignInButtonClick and the activities' Arguments property.
        /// </summary>
        private const BindingFlags Any = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

        static ScreenTests()
        {
            // The folder name is a new GUID on every run, so no preferences or files from an
            // earlier run are present.
            var dir = Path.Combine(Path.GetTempPath(), "app-tests-" + Guid.NewGuid().ToString("N"));
            // These are set before Device.Start, so the started app already uses the new folder.
            Environment.SetEnvironmentVariable("ANDROID_STANDIN_DATA", dir);
            Environment.SetEnvironmentVariable("HOME", dir);
            Device.DataDir = dir;
            Device.Start(typeof(BaseApp).Assembly);
            Flush();
        }

        public ScreenTests()
        {
            Device.Run(() =>
            {
                // xUnit builds a new instance for every test, so every test starts with en-GB
                // saved and applied, whatever language the previous test chose.
                Prefs.Edit().PutString("appLanguage", "en-GB").Commit();
                new StartActivity().SetLocale("en", "GB", false);
            });
            // LastToast is set through reflection, so an earlier test's toast cannot satisfy the
            // toast assertion in SignInChecksTheInputAndSendsNothing.
            typeof(Device).GetProperty(nameof(Device.LastToast)).SetValue(null, null);
        }

        /// <summary>
        /// The "userDetails" preferences, which keep the chosen culture name under appLanguage (see
        /// CultureResolverSavesTheChosenLanguageUnderAppLanguage).
        /// </summary>
        private static ISharedPreferences Prefs => BaseApp.BasicContext.GetSharedPreferences("userDetails", FileCreationMode.Private);

        /// <summary>
        /// Gives the applied locale with an underscore, e.g. "en_GB", while culture names use a
        /// hyphen, e.g. "en-GB".
        /// </summary>
        private static string Locale => Application.Context.Resources.Configuration.Locale.ToString();

        [Fact]
        public void CultureResolverRestoresTheSavedLanguage()
        {
            Device.Run(() => Prefs.Edit().PutString("appLanguage", "fr-FR").Commit());
            // A resolver built after fr-FR is saved reports fr-FR, so it reads the saved value
            // when it is constructed.
            Assert.Equal("fr-FR", Device.Run(NewResolver).CurrentCultureInfo.Name);
        }

        [Fact]
        public void CultureResolverWithoutSavedLanguageTakesTheDeviceLanguage()
        {
            var name = Device.Run(() =>
            {
                Prefs.Edit().PutString("appLanguage", null).Commit();
                var ui = Thread.CurrentThread.CurrentUICulture;
                // With no saved language, the UI culture de-AT is expected to give de-DE.
                Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo("de-AT");
                try
                {
                    return NewResolver().CurrentCultureInfo.Name;
                }
                finally
                {
                    // The UI culture is restored even if the resolver throws, so later tests on
                    // the same thread are unaffected.
                    Thread.CurrentThread.CurrentUICulture = ui;
                }
            });
            Assert.Equal("de-DE", name);
        }

        [Fact]
        public void CultureResolverSavesTheChosenLanguageUnderAppLanguage()
        {
            Device.Run(() => NewResolver().SetCurrentCultureInfo("ja-JP"));
            Assert.Equal("ja-JP", Device.Run(() => Prefs.GetString("appLanguage", null)));
        }

        [Theory]
        [InlineData("en-GB", "ENGLISH")]
        [InlineData("es-ES", "ESPANOL")]
        [InlineData("de-DE", "DEUTSCH")]
        [InlineData("fr-FR", "FRANCAIS")]
        [InlineData("pt-BR", "PORTUGUES")]
        [InlineData("ja-JP", "日本語")]
        [InlineData("zh-CN", "简体中文")]
        public void LanguageMenuShowsTheCurrentLanguage(string culture, string label)
        {
            // The options menu is read from a StartActivity that was never launched; see
            // StartScreen.
            var title = Device.Run(() => StartScreen(culture).OptionsMenu.FindItem(Resource.Id.Login_Language).Title);
            Assert.Equal(label, title);
        }

        [Theory]
        [InlineData(0, "en-GB", "en_GB")]
        [InlineData(1, "es-ES", "es_ES")]
        [InlineData(2, "de-DE", "de_DE")]
        [InlineData(3, "fr-FR", "fr_FR")]
        [InlineData(4, "pt-BR", "pt_BR")]
        [InlineData(5, "ja-JP", "ja_JP")]
        [InlineData(6, "zh-CN", "zh_CN")]
        public void ChoosingALanguageSetsSavesAndAppliesIt(int index, string culture, string locale)
        {
            // The start culture differs from the chosen one, so each assertion can only pass if
            // the choice took effect; for index 0 (en-GB) the screen starts in de-DE.
            var start = culture == "en-GB" ? "de-DE" : "en-GB";
            var resolver = Device.Run(() =>
            {
                var screen = StartScreen(start);
                // The submenu's items run in the order of the data: index 0 is en-GB and index 6
                // is zh-CN.
                screen.OnOptionsItemSelected(screen.OptionsMenu.FindItem(Resource.Id.Login_Language).SubMenu.GetItem(index));
                return screen.ViewModel.CultureInfoReslover;
            });
            Assert.Equal(culture, resolver.CurrentCultureInfo.Name);
            Assert.Equal(culture, Device.Run(() => Prefs.GetString("appLanguage", null)));
            Assert.Equal(locale, Locale);
        }

        [Theory]
        [InlineData(true)]
        [InlineData(false)]
        public void LanguageEntryOrCurrentLanguageChangesNothing(bool entry)
        {
            var resolver = Device.Run(() =>
            {
                var screen = StartScreen("de-DE");
                var menu = screen.OptionsMenu.FindItem(Resource.Id.Login_Language);
                // With entry true the Login_Language item itself is chosen; otherwise submenu item
                // 2 (de-DE), which is already current.
                screen.OnOptionsItemSelected(entry ? menu : menu.SubMenu.GetItem(2));
                return screen.ViewModel.CultureInfoReslover;
            });
            Assert.Equal("de-DE", resolver.CurrentCultureInfo.Name);
            // Stays en_GB, the locale the instance constructor applied, because the screen only
            // set the resolver's culture.
            Assert.Equal("en_GB", Locale);
        }

        [Theory]
        [InlineData("de-DE", "de_DE")]
        [InlineData("en-US", "en_GB")]
        public void SetLanguageAppliesTheSavedLanguageWhenItsLanguagePartDiffers(string saved, string locale)
        {
            Device.Run(() =>
            {
                Prefs.Edit().PutString("appLanguage", saved).Commit();
                // SetLanguage is private and runs on a StartActivity that was never launched; the
                // argument is false.
                typeof(StartActivity).GetMethod("SetLanguage", Any).Invoke(new StartActivity(), new object[] { false });
            });
            Assert.Equal(locale, Locale);
        }

        [Theory]
        [InlineData(GalnevoViews.Start)]
        [InlineData(GalnevoViews.Reader)]
        [InlineData(GalnevoViews.WebView)]
        [InlineData(GalnevoViews.Bookshelf)]
        [InlineData(GalnevoViews.Drm)]
        [InlineData(GalnevoViews.Settings)]
        public void NavigateToViewStartsTheViewsActivity(GalnevoViews view)
        {
            // The started activity's class name is the view's name plus "Activity", e.g. Drm gives
            // DrmActivity.
            Assert.Equal(view + "Activity", Navigate(view, null).GetType().Name);
        }

        [Theory]
        [InlineData(GalnevoViews.Drm, true)]
        [InlineData(GalnevoViews.Settings, false)]
        public void ArgumentsReachTheActivityAndLeaveTheTransmitter(GalnevoViews view, bool ofItsType)
        {
            var arguments = new BaseArguments();
            var activity = Navigate(view, arguments);
            // For Drm the activity's Arguments holds the same BaseArguments object; for Settings
            // it stays null.
            Assert.Equal(ofItsType ? arguments : null, ArgumentsOf(activity));
            // In both cases the arguments are no longer held in
            // BaseParameterTransmitter.Parameters after the activity gets them.
            Assert.DoesNotContain(arguments, BaseParameterTransmitter.Parameters.Values);
        }

        [Fact]
        public void ArgumentsSurviveRecreation()
        {
            var arguments = new BaseArguments();
            var activity = Navigate(GalnevoViews.Drm, arguments);
            // The index is recorded before Recreate, so the new instance can be found at the same
            // place in Device.Activities.
            var index = Device.Activities.ToList().IndexOf(activity);
            Device.Run(activity.Recreate);
            Flush();
            var recreated = Device.Activities[index];
            Assert.NotSame(activity, recreated);
            Assert.Same(arguments, ArgumentsOf(recreated));
        }

        [Theory]
        [InlineData("", "", true, true, "EmptyLoginFields")]
        [InlineData(" ", "secret", true, false, "EmptyLoginFields")]
        [InlineData("a@b.de", "", false, true, "EmptyLoginFields")]
        [InlineData("a@b", "secret", true, false, "InvalidEmailAddress")]
        public void SignInChecksTheInputAndSendsNothing(string email, string password, bool emailError, bool passwordError, string message)
        {
            var host = new Activity();
            var fragment = new LoginFragment();
            var shown = Device.Run(() =>
            {
                // The fragment is never attached, so its Activity and View are set through
                // reflection, and its views come from OnCreateView with the host's inflater.
                typeof(Fragment).GetProperty(nameof(Fragment.Activity)).SetValue(fragment, host);
                typeof(Fragment).GetProperty(nameof(Fragment.View)).SetValue(fragment, fragment.OnCreateView(host.LayoutInflater, null, null));
                // InitializeViews is looked up on the base class of LoginFragment.
                fragment.GetType().BaseType.GetMethod("InitializeViews", Any).Invoke(fragment, null);
                fragment.View.FindViewById<EditText>(Resource.Id.usernameText).Text = email;
                fragment.View.FindViewById<EditText>(Resource.Id.passwordText).Text = password;
                typeof(LoginFragment).GetMethod("HandleSignInButtonClick", Any).Invoke(fragment, new object[] { null, EventArgs.Empty });
                // Gives, in order, whether the email and the password error views are visible.
                return new[] { Resource.Id.errorEmail, Resource.Id.errorPassword }.Select(id => fragment.View.FindViewById(id).Visibility == ViewStates.Visible).ToArray();
            });
            Flush();
            Assert.Equal(new[] { emailError, passwordError }, shown);
            // The expected toast is the string resource whose field name is message, read through
            // reflection.
            Assert.Equal(host.GetString((int)typeof(Resource.String).GetField(message).GetValue(null)), Device.LastToast);
            // Reaching the (absent) view model would throw and leave the orientation locked.
            Assert.Equal(Android.Content.PM.ScreenOrientation.Sensor, host.RequestedOrientation);
        }

        [Theory]
        [InlineData(State.NotDownloaded, true, "IVVIIVVI", 0)]
        [InlineData(State.Downloading, true, "VVVVIVVI", 0)]
        [InlineData(State.Downloaded, true, "IVIIVIVI", 100)]
        [InlineData(State.Downloaded, false, "IVIIIIVI", 100)]
        public void BookItemLayoutFollowsTheBookState(State state, bool currentlyReading, string visible, int progress)
        {
            // visible: progress_state, cover, fade, progress, currently_reading, download state, dots, hidden covers
            var views = Device.Run(() =>
            {
                var item = BookshelfItemLayoutHelper.FindChildViews(new Activity().LayoutInflater.Inflate(Resource.Layout.book_cell, null));
                foreach (var v in All(item))
                {
                    v.Visibility = ViewStates.Gone;
                }

                item.ProgressView.Progress = 50;
                BookshelfItemLayoutHelper.Layout(item, new BookshelfBook { Title = "T" }, state, currentlyReading);
                return item;
            });
            // Each letter of visible belongs to the view at the same place in All; 'V' expects
            // Visible and any other letter Invisible. Example: a downloaded book that is not being
            // read ("IVIIIIVI") shows only the cover and the dots.
            var expected = visible.Select(c => c == 'V' ? ViewStates.Visible : ViewStates.Invisible);
            Assert.Equal(expected, All(views).Select(v => v.Visibility));
            Assert.Equal(progress, views.ProgressView.Progress);
        }

        [Theory]
        [InlineData(true, 80, "012345678901234567890123456789012 ... 89012345678901234567890123456789")]
        [InlineData(true, 68, null)]
        [InlineData(false, 80, null)]
        public void LongTitlesAreShortenedInTheGridOnly(bool grid, int length, string shortened)
        {
            // The title is the digits 0 to 9 repeated; at 80 characters the grid keeps the first
            // 33 and the last 32 with " ... " between, while 68 characters or the list layout keep
            // the whole title.
            var title = string.Concat(Enumerable.Range(0, length).Select(i => (char)('0' + i % 10)));
            var shown = Device.Run(() =>
            {
                var item = BookshelfItemLayoutHelper.FindChildViews(new Activity().LayoutInflater.Inflate(grid ? Resource.Layout.book_cell : Resource.Layout.bookstem_list_item, null));
                BookshelfItemLayoutHelper.Layout(item, new BookshelfBook { Title = title }, State.Downloaded, false);
                return item.TitleView.Text;
            });
            Assert.Equal(shortened ?? title, shown);
        }

        [Theory]
        [InlineData(State.NotDownloaded, "action_download:Download action_import:Import")]
        [InlineData(State.Downloading, "action_stop_download:StopDownload")]
        [InlineData(State.Downloaded, "action_open:Open action_remove:Remove")]
        public void BookMenuOffersTheStatesActions(State state, string actions)
        {
            var book = new BookshelfBook();
            var chosen = Device.Run(() =>
            {
                var host = new Activity();
                var menu = BookshelfItemLayoutHelper.ShowPopoverMenu(new View(host), host, book, state, (b, c) => { });
                // First collects the item ids of one menu, then for each id opens a new menu and
                // performs that id on it.
                return Enumerable.Range(0, menu.Menu.Size()).Select(i => menu.Menu.GetItem(i).ItemId).Select(id =>
                {
                    var picked = "";
                    // The callback records the action's name, or "wrong book" if it gets another
                    // book.
                    menu = BookshelfItemLayoutHelper.ShowPopoverMenu(new View(host), host, book, state, (b, c) => picked = b == book ? c.ToString() : "wrong book");
                    menu.Menu.PerformIdentifierAction(id, 0);
                    // Each result reads "entry name:action", e.g. "action_open:Open".
                    return host.Resources.GetResourceEntryName(id) + ":" + picked;
                }).ToArray();
            });
            Assert.Equal(actions, string.Join(" ", chosen));
        }

        private static AndroidCultureInfoResolver NewResolver() =>
            new AndroidCultureInfoResolver(ServiceLocator.GetLogger(), ServiceLocator.Container.GetInstance<ILanguageManager>());

        private static StartActivity StartScreen(string culture)
        {
            // The view model is created without running its constructor, and only
            // CultureInfoReslover is set.
            var model = (StartViewModel)RuntimeHelpers.GetUninitializedObject(typeof(StartViewModel));
            model.CultureInfoReslover = NewResolver();
            // This also saves the culture under appLanguage, as
            // CultureResolverSavesTheChosenLanguageUnderAppLanguage shows.
            model.CultureInfoReslover.SetCurrentCultureInfo(culture);
            var screen = new StartActivity();
            // ViewModel is set through reflection on a StartActivity that was never launched.
            typeof(StartActivity).GetProperty(nameof(StartActivity.ViewModel)).SetValue(screen, model);
            return screen;
        }

        private static Activity Navigate(GalnevoViews view, BaseArguments arguments)
        {
            // A view model that the crypto keeps from resolving restarts the launch screen with ClearTop, which closes
            // everything above an earlier MainActivity; so each navigation starts on an empty back stack.
            Device.Run(() => { foreach (var activity in Device.Activities) activity.Finish(); });
            Flush();
            // Activities open before navigating are recorded, and the first activity not among
            // them is returned.
            var before = Device.Activities;
            // NavigateToView runs on a new StartActivity that was never launched.
            Device.Run(() => new StartActivity().NavigateToView(view, arguments));
            Flush();
            return Device.Activities.Except(before).First();
        }

        /// <summary>
        /// Reads the activity's Arguments property through reflection, public or not.
        /// </summary>
        private static object ArgumentsOf(Activity activity) => activity.GetType().GetProperty("Arguments", Any).GetValue(activity);

        private static View[] All(BookshelfItemLayoutHelper.BookshelfItemViews v) =>
            new View[] { v.ProgressStateView, v.CoverView, v.Fade, v.ProgressView, v.CurrentlyReadingView, v.StateIndicatorView, v.DotsView, v.HiddenCoversView };

        private static void Flush()
        {
            // Runs three empty actions through Device.Run before the caller reads the device's
            // state.
            for (var i = 0; i < 3; i++)
            {
                Device.Run(() => { });
            }
        }
    }
}
