/*
 * Shows DRM service information: on creation it loads the DRMServiceInfo layout and places
 * DRMInfoFragment and DRMConfigFragment into their containers. Pressing back triggers the view
 * model's logout before navigating back.
 */
using Android.App;
using Android.OS;
using Galnevo.PCL.BaseMvvm;
using Galnevo.PCL.ViewModels;
using Galnevo.Android.BaseMvvm;
using Galnevo.Android.Views.Fragments;

namespace Galnevo.Android.Views.Activities
{
    [Activity(Label = "Galnevo")]
    public class DrmActivity : BaseActivity<DrmViewModel, BaseArguments>
    {
        public override void OnBackPressed()
        {
            // The logout call is not awaited, so back navigation goes ahead immediately.
            ViewModel.CloseService.LogoutAsync();
            base.OnBackPressed();
        }

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            SetContentView(Resource.Layout.DRMServiceInfo);

            var fragmentManager = FragmentManager;
            var fragmentTransaction = fragmentManager.BeginTransaction();
            fragmentTransaction.Replace(Resource.Id.drm_info_fragment, new DRMInfoFragment());
            fragmentTransaction.Replace(Resource.Id.drm_more_info_fragment, new DRMConfigFragment());
            fragmentTransaction.Commit();
        }
    }
}
