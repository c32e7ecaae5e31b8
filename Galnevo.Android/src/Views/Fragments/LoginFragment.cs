/*
 * Drives the login screen. Its widgets are bound by the base fragment's FindView reflection on
 * start; OnResume attaches text, click and view model handlers, and OnPause detaches the click and
 * view model ones. Sign-in first checks the fields locally, showing error icons and a toast for
 * blank fields or an address that fails the pattern, and only then awaits the view model's login.
 * The view model answers through events: login failures become toasts and error icons, while
 * online and offline events enable or clear the keep-signed-in checkbox. Screen orientation is
 * pinned while a sign-in runs.
 */
using System;
using System.Text.RegularExpressions;
using Android.Content.PM;
using Android.OS;
using Android.Text;
using Android.Util;
using Android.Views;
using Android.Widget;
using Zenrizo.BRAVITOR.Clients.Core.Messages;
using Galnevo.Android.BaseMvvm;
using Galnevo.PCL.Infrastructure;
using Galnevo.PCL.ViewModels;

namespace Galnevo.Android.Views.Fragments
{
    public class LoginFragment : BaseFragment<LoginViewModel>
    {
        /// <summary>
        /// Each FindView field is assigned by InitializeViews during OnStart, so these fields are
        /// null until the fragment has started.
        /// </summary>
        [FindView(Resource.Id.emailText)]
        private TextView emailTextView;

        [FindView(Resource.Id.errorEmail)]
        private ImageView errorEmail;

        [FindView(Resource.Id.passwordText)]
        private EditText passwordText;

        [FindView(Resource.Id.passwordTextView)]
        private TextView passwordTextView;

        [FindView(Resource.Id.errorPassword)]
        private ImageView errorPassword;

        [FindView(Resource.Id.keepSignedInCheckbox)]
        private CheckBox keepSignedInCheckbox;

        [FindView(Resource.Id.signInButton)]
        private Button signInButton;

        [FindView(Resource.Id.forgottenPassword)]
        private TextView forgottenPassword;

        [FindView(Resource.Id.faq)]
        private TextView faq;

        [FindView(Resource.Id.registerNow)]
        private TextView registerNow;

        [FindView(Resource.Id.termsOfService)]
        private TextView termsOfService;

        [FindView(Resource.Id.usernameText)]
        private EditText usernameText;

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            base.OnCreateView(inflater, container, savedInstanceState);
            // attachToRoot is false because the fragment manager adds the returned view to the
            // container itself.
            return inflater.Inflate(Resource.Layout.login, container, false);
        }

        public override void OnPause()
        {
            base.OnPause();
            // Detaches the click and view model handlers added in OnResume, so a paused fragment
            // ignores those events and the view model holds no reference to it through them.
            this.signInButton.Click -= this.HandleSignInButtonClick;
            this.forgottenPassword.Click -= this.HandleForgottenPasswordClick;
            this.faq.Click -= this.HandleFaqClick;
            this.registerNow.Click -= this.HandleRegisterNowClick;
            this.termsOfService.Click -= this.HandleTermsOfServiceClick;
            this.ViewModel.OnLoginFailed -= this.HandleOnLoginFailed;
            this.ViewModel.OnOnline -= this.HandleOnOnline;
            this.ViewModel.OnOffline -= this.HandleOnOffline;
        }

        public override void OnResume()
        {
            base.OnResume();
            // Hides both error icons each time the screen comes back to the foreground.
            this.UpdateTextFieldState();
            this.usernameText.TextChanged += this.ResetErrorIndicators;
            this.passwordText.TextChanged += this.ResetErrorIndicators;

            this.signInButton.Click += this.HandleSignInButtonClick;
            this.forgottenPassword.Click += this.HandleForgottenPasswordClick;
            this.faq.Click += this.HandleFaqClick;
            this.registerNow.Click += this.HandleRegisterNowClick;
            this.termsOfService.Click += this.HandleTermsOfServiceClick;
            this.ViewModel.OnLoginFailed += this.HandleOnLoginFailed;
            this.ViewModel.OnOnline += this.HandleOnOnline;
            this.ViewModel.OnOffline += this.HandleOnOffline;

            // The connection state is checked once directly, because an OnOnline event raised
            // before the subscription would have been missed.
            if (this.ViewModel.CanConnectToRealServer())
            {
                this.HandleOnOnline();
            }
        }

        /// <summary>
        /// Turns the display rotation into a fixed ScreenOrientation, using the configuration
        /// orientation to tell how the device is held, since the same rotation can mean portrait or
        /// landscape. Example: Rotation90 with a portrait configuration gives ReversePortrait, and
        /// any other configuration gives Landscape. A rotation outside the four cases returns the
        /// supplied default unchanged.
        /// </summary>
        private ScreenOrientation GetCurrentScreenOrientation(SurfaceOrientation surfaceRotation, ScreenOrientation currentScreenOrientation)
        {
            switch (surfaceRotation)
            {
                case SurfaceOrientation.Rotation0:
                    if (Activity.Resources.Configuration.Orientation == global::Android.Content.Res.Orientation.Landscape)
                    {
                        currentScreenOrientation = ScreenOrientation.Landscape;
                    }
                    else
                    {
                        currentScreenOrientation = ScreenOrientation.Portrait;
                    }
                    break;
                case SurfaceOrientation.Rotation90:
                    if (Activity.Resources.Configuration.Orientation == global::Android.Content.Res.Orientation.Portrait)
                    {
                        currentScreenOrientation = ScreenOrientation.ReversePortrait;
                    }
                    else
                    {
                        currentScreenOrientation = ScreenOrientation.Landscape;
                    }
                    break;
                case SurfaceOrientation.Rotation180:
                    if (Activity.Resources.Configuration.Orientation == global::Android.Content.Res.Orientation.Landscape)
                    {
                        currentScreenOrientation = ScreenOrientation.ReverseLandscape;
                    }
                    else
                    {
                        currentScreenOrientation = ScreenOrientation.ReversePortrait;
                    }
                    break;
                case SurfaceOrientation.Rotation270:
                    if (Activity.Resources.Configuration.Orientation == global::Android.Content.Res.Orientation.Portrait)
                    {
                        currentScreenOrientation = ScreenOrientation.Portrait;
                    }
                    else
                    {
                        currentScreenOrientation = ScreenOrientation.ReverseLandscape;
                    }
                    break;
            }
            return currentScreenOrientation;
        }

        private void HandleFaqClick(object sender, EventArgs e)
        {
            this.ViewModel.HandleFaqClick();
        }

        private void HandleForgottenPasswordClick(object sender, EventArgs e)
        {
            this.ViewModel.HandleForgottenPasswordClick();
        }

        private void HandleOnLoginFailed(LoginErrorType errorType)
        {
            Log.Debug(typeof(LoginFragment).Name, "login failed: " + errorType);
            // Re-enables the button and clears both icons first, so each failure starts from a
            // neutral state; only UsernameOrPasswordWrong then marks both fields, and error types
            // not listed here show no toast.
            this.signInButton.Enabled = true;
            this.UpdateTextFieldState();
            switch (errorType)
            {
                case LoginErrorType.Unknown:
                    this.ShowToast(Resource.String.NetworkTimeout);
                    break;
                case LoginErrorType.UsernameOrPasswordWrong:
                    this.UpdateTextFieldState(true);
                    this.ShowToast(Resource.String.LoginFailed);
                    break;
                case LoginErrorType.UnableToCheckPassword:
                    this.ShowToast(Resource.String.NoInternet);
                    break;
            }
        }

        private void HandleOnOffline()
        {
            // RunOnUiThread lets this run whatever thread raises the event. After unchecking, the
            // value passed to LoginUserAsync stays false until the user checks the box again once
            // it is enabled.
            this.Activity.RunOnUiThread(
                () =>
                {
                    this.keepSignedInCheckbox.Checked = false;
                    this.keepSignedInCheckbox.Enabled = false;
                });
        }

        private void HandleOnOnline()
        {
            // Asks the view model again instead of trusting the event, so the checkbox is enabled
            // only when a real server is reachable; it is never checked automatically.
            if (this.ViewModel.CanConnectToRealServer())
            {
                this.Activity.RunOnUiThread(() => this.keepSignedInCheckbox.Enabled = true);
            }
        }

        private void HandleRegisterNowClick(object sender, EventArgs e)
        {
            this.ViewModel.HandleRegisterNowClick();
        }

        /// <summary>
        /// This is an async void event handler, so the outer catch logs any exception and sends it
        /// to the crash report manager rather than letting it escape onto the UI thread.
        /// </summary>
        private async void HandleSignInButtonClick(object sender, EventArgs e)
        {
            try
            {
                // Pins the orientation to the current one so the screen cannot rotate while the
                // login is awaited; Landscape is the fallback if the rotation is not recognised.
                var surfaceRotation = Activity.WindowManager.DefaultDisplay.Rotation;
                var currentScreenOrientation = this.GetCurrentScreenOrientation(surfaceRotation, ScreenOrientation.Landscape);
                Activity.RequestedOrientation = currentScreenOrientation;
                var showEmptyFieldsError = false;
                try
                {
                    // The button stays disabled for the whole check and await, and the finally
                    // block re-enables it on every path, including a failed login.
                    this.signInButton.Enabled = false;
                    // Whitespace-only input counts as empty. Each blank field gets its own icon,
                    // but the empty-fields toast is shown only once, from the finally block.
                    if (string.IsNullOrWhiteSpace(this.usernameText.Text) && string.IsNullOrWhiteSpace(this.passwordText.Text))
                    {
                        this.errorEmail.Visibility = ViewStates.Visible;
                        this.errorPassword.Visibility = ViewStates.Visible;
                        showEmptyFieldsError = true;
                    }
                    else if (string.IsNullOrWhiteSpace(this.usernameText.Text))
                    {
                        this.errorEmail.Visibility = ViewStates.Visible;
                        showEmptyFieldsError = true;
                    }
                    else if (string.IsNullOrWhiteSpace(this.passwordText.Text))
                    {
                        this.errorPassword.Visibility = ViewStates.Visible;
                        showEmptyFieldsError = true;
                    }
                    else
                    {
                        // The pattern is case-insensitive and anchored at both ends, so the whole
                        // username must match; an address that does not match shows the icon and a
                        // toast, and no login is attempted.
                        const string pattern = @"\A(?:[a-z0-9!#$%&'*+/=?^_`{|}~-]+(?:\.[a-z0-9!#$%&'*+/=?^_`{|}~-]+)*@(?:[a-z0-9](?:[a-z0-9-]*[a-z0-9])?\.)+[a-z0-9](?:[a-z0-9-]*[a-z0-9])?)\Z";
                        var regex = new Regex(pattern, RegexOptions.IgnoreCase);
                        var match = regex.IsMatch(this.usernameText.Text);
                        if (!match)
                        {
                            this.errorEmail.Visibility = ViewStates.Visible;
                            this.ShowToast(Resource.String.InvalidEmailAddress);
                        }
                        else
                        {
                            await ViewModel.LoginUserAsync(this.usernameText.Text, this.passwordText.Text, this.keepSignedInCheckbox.Checked);
                        }
                    }
                }
                finally
                {
                    if (showEmptyFieldsError)
                    {
                        this.ShowToast(Resource.String.EmptyLoginFields);
                    }
                    this.signInButton.Enabled = true;
                }
                // Hands orientation back to the sensor once the attempt completes without an
                // exception.
                Activity.RequestedOrientation = ScreenOrientation.Sensor;
            }
            catch (Exception ex)
            {
                var logger = ServiceLocator.GetLogger();
                logger.Error("An error occured in HandleSignInButtonClick", ex);
                ServiceLocator.Container.GetInstance<ICrashReportManager>().SendException(ex);
            }
        }

        private void HandleTermsOfServiceClick(object sender, EventArgs e)
        {
            this.ViewModel.HandleTosClick();
        }

        /// <summary>
        /// Any edit in either field hides both icons, clearing marks left by validation or by a
        /// failed login.
        /// </summary>
        private void ResetErrorIndicators(object sender, TextChangedEventArgs e)
        {
            this.Activity.RunOnUiThread(
                () =>
                {
                    this.errorEmail.Visibility = ViewStates.Gone;
                    this.errorPassword.Visibility = ViewStates.Gone;
                });
        }

        private void ShowToast(int resourceId)
        {
            // RunOnUiThread lets this be called from any thread; the message text is resolved from
            // its resource id.
            this.Activity.RunOnUiThread(() => Toast.MakeText(this.Activity, this.GetString(resourceId), ToastLength.Long).Show());
        }

        /// <summary>
        /// The default false hides both icons; true shows both, as after a wrong username or
        /// password.
        /// </summary>
        private void UpdateTextFieldState(bool errorState = false)
        {
            if (errorState)
            {
                this.errorEmail.Visibility = ViewStates.Visible;
                this.errorPassword.Visibility = ViewStates.Visible;
            }
            else
            {
                this.errorEmail.Visibility = ViewStates.Gone;
                this.errorPassword.Visibility = ViewStates.Gone;
            }
        }
    }
}
