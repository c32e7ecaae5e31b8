/*
 * Shows a web page whose title and address come from the activity's navigation arguments, with a
 * loading HUD that covers the screen until a page finishes loading. OnCreate sets the custom
 * client before the first load, so that client can dismiss the HUD and catch mailto links. The
 * action bar's up arrow closes the activity.
 */
using System;

using Android.App;
using Android.Content;
using Android.OS;
using Android.Views;
using Android.Webkit;
using AndroidHUD;
using Galnevo.Android.BaseMvvm;
using Galnevo.Android.Views.Components;
using Galnevo.PCL.Parameters;
using Galnevo.PCL.ViewModels;

namespace Galnevo.Android.Views.Activities
{
	/// <summary>
	/// Handling orientation and screen size changes here stops Android from recreating the activity
	/// on rotation, so the loaded page stays in place.
	/// </summary>
	[Activity(Label = "Galnevo", ConfigurationChanges = (global::Android.Content.PM.ConfigChanges.Orientation | global::Android.Content.PM.ConfigChanges.ScreenSize))]
	public class WebViewActivity : BaseActivity<WebViewViewModel, WebViewArguments>
	{
		private HybridWebView hybridWebView;

		public override bool OnOptionsItemSelected(IMenuItem item)
        {
            var itemId = item.ItemId;

            if (itemId == 16908332) // Android.Resource.id.Home
            {
                // Finish does not return early, so the base handler still runs and supplies the
                // result.
                Finish();
            }

            return base.OnOptionsItemSelected(item);
        }

		protected override void OnCreate(Bundle bundle)
		{
            base.OnCreate(bundle);

            Title = Arguments.Title;
            SetContentView(Resource.Layout.webview);

            // The HUD stays up until CustomClient.OnPageFinished dismisses it.
            AndHUD.Shared.Show(this, GetText(Resource.String.global_splashScreen));

            ActionBar.SetDisplayHomeAsUpEnabled(true);

            hybridWebView = FindViewById<HybridWebView>(Resource.Id.hybridWebView);

            // The client must be set before InitializeWebView starts loading, or the first page
            // would bypass the HUD dismissal and mailto handling.
            hybridWebView.SetWebViewClient(new CustomClient(this));

            InitializeWebView();
		}

		/// <summary>
		/// Initializess the web view.
		/// </summary>
		void InitializeWebView()
		{
			hybridWebView.LoadUrl(Arguments.Uri.ToString());
		}

        /// <inheritDoc />
        private class CustomClient : WebViewClient
        {
            // Private properties.
            private readonly global::Android.Content.Context context;

            // Constructor.
            public CustomClient(global::Android.Content.Context context)
            {
                this.context = context;
            }

            // Public methods.
            public override void OnPageFinished(global::Android.Webkit.WebView view, string url)
            {
                base.OnPageFinished(view, url);

                AndHUD.Shared.Dismiss(null);
            }

            public override bool ShouldOverrideUrlLoading(global::Android.Webkit.WebView view, string url)
            {
                // Returning true stops the web view from loading the mailto address and sends it
                // to an email chooser instead; returning false lets the web view load every other
                // URL itself.
                if (url.StartsWith("mailto:"))
                {
                    var intent = new Intent(Intent.ActionSendto, global::Android.Net.Uri.Parse(url));
                    context.StartActivity(Intent.CreateChooser(intent, String.Empty));
                    return true;
                }

                return false;
            }
        }
	}
}
