/*
 * Base class for the app's MVVM activities, generic over the view model type and the navigation
 * argument type. Navigation passes arguments through the shared
 * BaseParameterTransmitter.Parameters dictionary under a fresh GUID, and only that GUID string
 * travels in the Intent. The receiving activity's OnCreate reads the GUID from saved state or
 * Intent extras and takes the entry out. Any SetContentView overload then triggers Initialize,
 * which resolves the view model from the container, fills FindView-marked fields and sets this
 * activity as the view model's navigator. The lifecycle overrides keep BaseApp.CurrentActivity
 * pointing at the foreground activity.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Util;
using Android.Views;
using Java.Util;
using Mindscape.Raygun4Net;
using Galnevo.PCL.BaseMvvm;
using Galnevo.PCL.Infrastructure;
using Zenrizo.BRAVITOR.Clients.Core.Infrastructure;

namespace Galnevo.Android.BaseMvvm
{
    /// <summary>
    /// T is resolved from ServiceLocator.Container in Initialize, and TArguments is the type the
    /// stored arguments are cast to with "as", so a mismatch yields null rather than an exception.
    /// </summary>
    public abstract class BaseActivity<T, TArguments> : Activity, IBaseNavigator 
        where T : BaseViewModel 
        where TArguments : BaseArguments
    {
        #region ---Fields---

        /// <summary>
        /// The same key is used in Intent extras and in the saved-instance Bundle, so OnCreate can
        /// read the GUID from either source under one name.
        /// </summary>
        private const string ArgumentsKey = "argumentsGuid";

        private ILogger logger;

        #endregion


        #region ---Properties---

        /// <summary>
        /// Null until a SetContentView overload runs Initialize, and set back to null in OnDestroy.
        /// </summary>
        public T ViewModel
        {
            get;
            protected set;
        }

        /// <summary>
        /// Stays null when no GUID was found or the stored object is not a TArguments.
        /// </summary>
        protected TArguments Arguments
        {
            get;
            set;
        }

        #endregion


        #region ---View management---

        /// <summary>
        /// The target type is built from the enum value's name plus "Activity" in the namespace of
        /// this activity's concrete type. For example, value Bookshelf called from
        /// Galnevo.Android.Views.Activities gives
        /// "Galnevo.Android.Views.Activities.BookshelfActivity", so target activities must share
        /// that namespace.
        /// </summary>
        public void NavigateToView(Enum view, BaseArguments arguments = null, bool withoutHistory = false, bool clearNavigationStack = false)
        {
            // Substituting a plain BaseArguments means the receiver always finds an entry, though
            // a receiver expecting a derived TArguments gets null from the cast.
            if (arguments == null)
            {
                arguments = new BaseArguments();
            }

            string viewName = view + "Activity";

            string fullActivityName = this.GetType().Namespace + "." + viewName;

            Type viewActivity = Type.GetType(fullActivityName);

            var intent = new Intent(this, viewActivity);

            // add Arguments to the dictionary and pass the hash key to the new activity.
            string argumentsId = Guid.NewGuid().ToString();
            // The entry stays in the shared dictionary until the target's OnCreate removes it, so
            // the arguments object itself never has to be parcelable.
            BaseParameterTransmitter.Parameters.Add(argumentsId, arguments);
            intent.PutExtra(ArgumentsKey, argumentsId);

            if (clearNavigationStack)
            {
                // ClearTask combined with NewTask makes the target the root of a fresh task,
                // dropping every activity already on the stack.
                ActivityFlags flags = ActivityFlags.ClearTask | ActivityFlags.NewTask;

                intent.SetFlags(flags);
            }

            StartActivity(intent);

            // Finishing after StartActivity takes the caller off the back stack, so Back does not
            // return to it.
            if (withoutHistory)
            {
                Finish();
            }
        }


        #endregion


        #region ---SetContentView---

        /// <summary>
        /// All three overloads call Initialize after the base call, so the view model and FindView
        /// fields are ready as soon as a subclass sets its layout.
        /// </summary>
        public override void SetContentView(int layoutResId)
        {
            base.SetContentView(layoutResId);

            Initialize();
        }

        public override void SetContentView(View view)
        {
            base.SetContentView(view);

            Initialize();
        }

        public override void SetContentView(View view, ViewGroup.LayoutParams @params)
        {
            base.SetContentView(view, @params);

            Initialize();
        }

        #endregion


        #region ---Lifecycle events (Activity)---

        protected override void OnCreate(Bundle savedInstanceState)
        {
            // Runs before base.OnCreate; with the default restart it may call Recreate when the
            // stored language differs from the current configuration.
            SetLanguage();

            base.OnCreate(savedInstanceState);

            BaseApp.CurrentActivity = this;

            string argumentsGuid = null;

            // the savedInstanceState parameter can be null even when filled 
            // so I must perform the check on the Intent.Extras, which is set
            // in a parallel way.
            if (savedInstanceState != null)
            {
                argumentsGuid = savedInstanceState.GetString(ArgumentsKey);
                if (argumentsGuid != null)
                {
                    // A GUID in saved state was registered by OnSaveInstanceState just before this
                    // instance was torn down.
                    this.GetAndRemoveArguments(argumentsGuid);
                }
            }
            else if (this.Intent.Extras != null)
            {
                argumentsGuid = Intent.Extras.GetString(ArgumentsKey);

                if (argumentsGuid != null)
                {
                    this.GetAndRemoveArguments(argumentsGuid);
                    Intent.Extras.Remove(argumentsGuid);
                }
            }
        }

        protected override void OnDestroy()
        {
            base.OnDestroy();
            ClearReferences();
            // Skipped if the view model was never created, for example when SetContentView was
            // never called or InstantiateViewModel failed.
            if (this.ViewModel != null)
            {
                this.ViewModel.Dispose();
            }
            this.ViewModel = null;
        }

        protected override void OnPause()
        {
            base.OnPause();

            // LeaveActivity here and EnterActivity in OnResume are called in pairs as the activity
            // moves in and out of the foreground.
            BaseApp.LeaveActivity();
        }

        protected override void OnResume()
        {
            base.OnResume();
            
            BaseApp.CurrentActivity = this;
            BaseApp.EnterActivity();
        }

        /// <summary>
        /// The original entry was removed in OnCreate, so Arguments are registered again under a
        /// new GUID for the recreated instance to read and remove.
        /// </summary>
        protected override void OnSaveInstanceState(Bundle outState)
        {
            if (this.Arguments != null)
            {
                string argumentsId = Guid.NewGuid().ToString();
                BaseParameterTransmitter.Parameters.Add(argumentsId, this.Arguments);
                outState.PutString(ArgumentsKey, argumentsId);
            }

            base.OnSaveInstanceState(outState);
        }

        #endregion


        #region ---Private methods---

        private void ClearReferences()
        {
            // Clears the shared reference only if it still points at this instance, so a newer
            // activity that already set itself in OnCreate or OnResume is not cleared.
            if (BaseApp.CurrentActivity != null && BaseApp.CurrentActivity == this)
            {
                BaseApp.CurrentActivity = null;
            }
        }

        /// <summary>
        /// Failures are logged and sent to the crash report manager. If sending fails too, the
        /// activity finishes. In both cases Arguments keeps its previous value.
        /// </summary>
        private void GetAndRemoveArguments(string argumentsGuid)
        {
            try
            {
                this.Arguments = BaseParameterTransmitter.Parameters[argumentsGuid] as TArguments;
                // Removal comes after a successful lookup, so each GUID is consumed once.
                BaseParameterTransmitter.Parameters.Remove(argumentsGuid);
            }
            catch (Exception err)
            {
                Log.Debug("Caught exception", err.ToString());

                try
                {
                    // Use my own raygun-instance instead of using CrashReportService
                    var crashReportManager = ServiceLocator.Container.GetInstance<ICrashReportManager>();

                    crashReportManager.SendException(err, null);
                }
                catch (Exception)
                {
                    // As an Android-exception cannot be handled in the app...
                    // ...we must close the App immiedately.
                    logger.Error("We cannot send the exception to Raygun. Finishing the Activity.");
                    Finish();
                }
            }
        }

        /// <summary>
        /// The view model is resolved before the views are bound, and the navigator is assigned
        /// last, once the model exists.
        /// </summary>
        private void Initialize()
        {
            this.logger = ServiceLocator.GetLogger();
            InstantiateViewModel();
            InitializeViews();
            this.ViewModel.ViewNavigator = this;
        }

        /// <summary>
        /// Each non-public instance field carrying FindViewAttribute receives
        /// FindViewById(ResourceId). The field's type must accept the returned View, or SetValue
        /// throws.
        /// </summary>
        private void InitializeViews()
        {
            Type currentType = this.GetType();
            FieldInfo[] fieldInfos = currentType.GetFields(
                BindingFlags.NonPublic | BindingFlags.Instance);

            foreach (FieldInfo fieldInfo in fieldInfos)
            {
                var attributes = fieldInfo.GetCustomAttributes(true);

                foreach (var attribute in attributes)
                {
                    var ctrl = attribute as FindViewAttribute;

                    if (ctrl != null)
                    {
                        var control = FindViewById(ctrl.ResourceId);
                        fieldInfo.SetValue(this, control);
                    }
                }
            }
        }

        /// <summary>
        /// On a resolution failure the error is logged and the app's launch activity is started
        /// with ClearTop, leaving ViewModel unchanged.
        /// </summary>
        private void InstantiateViewModel()
        {
            try
            {
                this.ViewModel = ServiceLocator.Container.GetInstance<T>();
            }
            catch (Exception err)
            {
                Log.Wtf("BaseActivity", err.Message);
                Log.Wtf("BaseActivity", err.StackTrace);
                Log.Wtf("BaseActivity Container is NULL: ", ServiceLocator.Container == null ? "TRUE" : "FALSE");

                Intent intent = this.BaseContext.PackageManager.GetLaunchIntentForPackage(this.BaseContext.PackageName);
                intent.AddFlags(ActivityFlags.ClearTop);
                this.StartActivity(intent);
            }
        }

        /// <summary>
        /// The saved language must look like "de-DE": characters 0–1 are the language and 3–4 the
        /// country. A value without a country part uses an empty country. Only the language part is compared, so a
        /// country-only difference is not applied.
        /// </summary>
        protected void SetLanguage(bool restart = true)
        {
            var prefs = BaseApp.BasicContext.GetSharedPreferences("userDetails", FileCreationMode.Private);
            // Without a stored preference the default is the current configuration locale, such as
            // "en-US", which then matches and changes nothing.
            string currentLanguage = prefs.GetString("appLanguage", (Resources.Configuration.Locale.Language + "-" + Resources.Configuration.Locale.Country));
            // For example, "de-DE" gives Locale("de", "DE"), while "fr" gives Locale("fr", "").
            Locale languageLocale = new Locale(currentLanguage.Substring(0, 2), currentLanguage.Length >= 5 ? currentLanguage.Substring(3, 2) : "");
            string currentLanguageShort = languageLocale.Language;
            string configLanguageShort = this.Resources.Configuration.Locale.Language;
            if (currentLanguageShort != configLanguageShort)
            {
                SetLocale(languageLocale.Language, languageLocale.Country, restart);
            }
        }

        /// <summary>
        /// Changes the shared Resources configuration and applies it with UpdateConfiguration. When
        /// restart is true, Recreate reloads the activity so its layouts and strings pick up the
        /// new locale.
        /// </summary>
        public void SetLocale(string lang, string country, bool restart)
        {
            var metrics = Resources.DisplayMetrics;
            var conf = Resources.Configuration;
            conf.Locale = new Locale(lang, country);
            Resources.UpdateConfiguration(conf, metrics);
            if (restart)
            {
                this.Recreate();
            }
        }

        #endregion
    }
}
