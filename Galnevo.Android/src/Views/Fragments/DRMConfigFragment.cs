/*
 * Shows the devices that have offline DRM access and lets the user confirm replacing one of them.
 * OnStart builds an empty adapter, subscribes the adapter and view-model events, attaches the
 * adapter and then asks the view model for the device list. OnStop undoes the same subscriptions.
 * A row's button goes through the adapter event to ViewModel.HandleOnDeviceReplaceClick. The view
 * model's OnReplaceDevice event opens a dialog whose Yes button runs the supplied callback. Device
 * lists arrive through OnReceiveDevicesWithOfflineAccess and are pushed into the adapter on the UI
 * thread.
 */
using Android.App;
using Android.OS;
using Android.Views;
using Android.Widget;
using Galnevo.PCL.ViewModels;
using Galnevo.Android.BaseMvvm;
using Zenrizo.BRAVITOR.Clients.Core.Models.UserInfo;
using Galnevo.Android.Views.Components;
using System.Collections.Generic;

#pragma warning disable 0649
namespace Galnevo.Android.Views.Fragments
{
    public class DRMConfigFragment : BaseFragment<DrmViewModel>
    {
        [FindView(Resource.Id.drm_activate_online_mode)]
        Button drmActivateOnlineMode;

        [FindView(Resource.Id.drm_config_list)]
        ListView drmConfigListView;
        DRMDeviceAdapter drmDeviceAdapter;

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            base.OnCreateView(inflater, container, savedInstanceState);
            // The view is inflated without a parent, and base.OnCreateView's result is discarded.
            var view = inflater.Inflate(Resource.Layout.drm_config_layout, null);

            return view;
        }

        public override void OnStart()
        {
            base.OnStart();

            // A fresh adapter with an empty list is built on each start, so rows appear only once
            // the view model delivers devices.
            drmDeviceAdapter = new DRMDeviceAdapter(Activity, Resource.Layout.drm_device_item, new List<ActivatedDevice>());
            drmDeviceAdapter.OnDeviceReplaceClick += ViewModel.HandleOnDeviceReplaceClick;

            drmActivateOnlineMode.Click += HandleDrmActivateOnlineModeClick;
            ViewModel.OnActivateOnlineModeWithoutConnection += HandleOnActivateOnlineModeWithoutConnection;
            ViewModel.OnReplaceDevice += HandleOnDeviceReplaceClick;
            ViewModel.OnReceiveDevicesWithOfflineAccess += HandleOnReceiveDeviesWithOfflineAccess;
            ViewModel.OnDeviceReplaceError += HandleOnDeviceReplaceError;
            ViewModel.OnGenericError += HandleGenericError;

            // The adapter is attached and every handler is subscribed before the fetch is
            // triggered, so a reply raised at once is still shown.
            drmConfigListView.Adapter = drmDeviceAdapter;
            ViewModel.TriggerGetDevicesWithOfflineAccess();
        }

        public override void OnStop()
        {
            // Each subscription made in OnStart is removed here, so repeated start and stop cycles
            // do not stack duplicate handlers.
            drmActivateOnlineMode.Click -= HandleDrmActivateOnlineModeClick;
            drmDeviceAdapter.OnDeviceReplaceClick -= ViewModel.HandleOnDeviceReplaceClick;
            ViewModel.OnActivateOnlineModeWithoutConnection -= HandleOnActivateOnlineModeWithoutConnection;
            ViewModel.OnReplaceDevice -= HandleOnDeviceReplaceClick;
            ViewModel.OnReceiveDevicesWithOfflineAccess -= HandleOnReceiveDeviesWithOfflineAccess;
            ViewModel.OnDeviceReplaceError -= HandleOnDeviceReplaceError;
            ViewModel.OnGenericError -= HandleGenericError;

            base.OnStop();
        }

        void HandleDrmActivateOnlineModeClick(object sender, System.EventArgs e)
        {
            ViewModel.ActivateOnlineMode();
        }

        void HandleGenericError()
        {
            // This toast passes the resource id directly and stays up longer than the other
            // messages.
            Toast.MakeText(Activity, Resource.String.MessageUnknownException, ToastLength.Long).Show();
        }

        void HandleOnActivateOnlineModeWithoutConnection()
        {
            Toast.MakeText(Activity, Resources.GetString(Resource.String.DRMActivationNoConnectionException), ToastLength.Short).Show();
        }

        void HandleOnDeviceReplaceClick(ActivatedDevice device, System.Action callback)
        {
            AlertDialog.Builder builder = new AlertDialog.Builder(Activity);
            builder.SetTitle(Resources.GetString(Resource.String.DRMReplaceDeviceDialogTitle));
            // The message is the localized prompt, a space, the device description and " ?".
            builder.SetMessage(Resources.GetString(Resource.String.DRMReplaceDeviceDialogMessage) + " " + device.Description + " ?");
            // Cancel only closes the dialog, so the callback runs only on Yes.
            builder.SetNegativeButton(Resources.GetString(Resource.String.NavigationCancel), delegate { });
            builder.SetPositiveButton(Resources.GetString(Resource.String.NavigationYes), delegate { callback(); });
            builder.Show();
        }

        void HandleOnDeviceReplaceError()
        {
            Toast.MakeText(Activity, Resources.GetString(Resource.String.DRMDeviceReplaceError), ToastLength.Short).Show();
        }

        void HandleOnReceiveDeviesWithOfflineAccess(IList<ActivatedDevice> devices)
        {
            // Adapter updates must happen on the UI thread, so the list swap is marshalled there.
            Activity.RunOnUiThread(() => drmDeviceAdapter.UpdateList(devices));
        }
    }
}
