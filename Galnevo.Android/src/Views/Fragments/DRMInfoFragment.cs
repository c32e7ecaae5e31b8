/*
 * Shows static DRM information from a layout. Once the view exists, it fills two bullet text views
 * with the text produced by rendering an HTML character reference.
 */
using Android.App;
using Android.OS;
using Android.Views;
using Android.Widget;
using Android.Text;

namespace Galnevo.Android.Views.Fragments
{
    public class DRMInfoFragment : Fragment
    {
        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            base.OnCreateView(inflater, container, savedInstanceState);
            var view = inflater.Inflate(Resource.Layout.drm_info_layout, null);

            return view;
        }

        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);
            // Html.FromHtml turns the character reference into plain text, which is assigned to
            // both bullet views.
            view.FindViewById<TextView>(Resource.Id.drmInfoBullet1).Text = Html.FromHtml("&#8226; ").ToString();
            view.FindViewById<TextView>(Resource.Id.drmInfoBullet2).Text = Html.FromHtml("&#8226; ").ToString();
        }
    }
}
