/*
 * Drives the start screen through the shared app fixture to check how log-in input is validated,
 * and runs the full log-in flow through App.LogIn.
 */
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Galnevo.Android;
using Galnevo.Android.Views.Activities;
using Xunit;

namespace Jobs.Tests
{
	/// <summary>
	/// Joins the app collection, so one App fixture is created for the collection and passed to the
	/// constructor.
	/// </summary>
	[Collection("app")]
	public class AccountJobs
	{
		private readonly App app;

		public AccountJobs(App app)
		{
			this.app = app;
		}

		[Theory]
		[InlineData("", "anna-secret", null)]
		[InlineData("anna@example.com", "", null)]
		[InlineData("anna example.com", "anna-secret", "Please enter a valid e-mail address.")]
		public void LogInChecksTheInputAndSendsNothingOnAFault(string email, string password, string toast)
		{
			App.Show(typeof(StartActivity));
			App.On<EditText>(Resource.Id.usernameText, v => v.Text = email);
			App.On<EditText>(Resource.Id.passwordText, v => v.Text = password);
			App.On<Button>(Resource.Id.signInButton, v => v.PerformClick());

			// An empty or invalid e-mail marks the e-mail field; with only the password empty, the
			// password field is marked instead.
			App.On<ImageView>(email.Length == 0 || toast != null ? Resource.Id.errorEmail : Resource.Id.errorPassword, v => Assert.Equal(ViewStates.Visible, v.Visibility));
			// Without a specific toast, the general prompt for both fields is expected.
			Assert.Equal(toast ?? "Please enter your e-mail address and password.", Device.LastToast);
			// The app stays on the start screen, so no log-in went ahead.
			Assert.IsType<StartActivity>(Device.CurrentActivity);
		}

		[Fact]
		public void LogInActivatesTheDeviceAndGoesOnToTheDrmScreen()
		{
			App.LogIn();
		}
	}
}
