/*
 * Binds a mutable list of activated devices to list rows, each showing the device description and
 * a delete button. Count, GetView and GetItemAtIndex all read the private data field rather than
 * the base adapter's list, so UpdateList can swap in a new list and DeleteItem can remove one
 * entry, and both then refresh the view. Clicking a row's button does not delete anything; it
 * raises OnDeviceReplaceClick with that row's device.
 */
using Android.App;
using Android.Content;
using Android.Widget;
using Android.Views;
using Zenrizo.BRAVITOR.Clients.Core.Models.UserInfo;
using System.Collections.Generic;

namespace Galnevo.Android.Views.Components
{
    public class DRMDeviceAdapter : ArrayAdapter<ActivatedDevice>
    {
        readonly Activity context;
        readonly int layoutResourceId;
        IList<ActivatedDevice> data;

        public DRMDeviceAdapter(Activity context, int layoutResourceId, List<ActivatedDevice> data) : base(context, layoutResourceId, data)
        {
            this.context = context;
            this.layoutResourceId = layoutResourceId;
            this.data = data;
        }

        /// <summary>
        /// Reads the field so the row count follows whatever list UpdateList last installed.
        /// </summary>
        public override int Count
        {
            get { return data.Count; }
        }

        public void UpdateList(IList<ActivatedDevice> devices)
        {
            data = devices;
            NotifyDataSetChanged();
        }

        /// <summary>
        /// Removes the device from the current list, so it also changes whichever list object the
        /// caller passed in.
        /// </summary>
        public void DeleteItem(ActivatedDevice device)
        {
            data.Remove(device);
            NotifyDataSetChanged();
        }

        public ActivatedDevice GetItemAtIndex(int index)
        {
            return data[index];
        }

        /// <summary>
        /// Inflates a new row on every call and ignores convertView, so each row gets exactly one
        /// click handler.
        /// </summary>
        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            View view = context.LayoutInflater.Inflate(layoutResourceId, null);

            view.FindViewById<Button>(Resource.Id.drm_device_item_delete).Click += delegate
            {
                if (OnDeviceReplaceClick != null)
                {
                    // Uses the position captured when the row was built to pick the device.
                    OnDeviceReplaceClick(data[position]);
                }
            };

            view.FindViewById<TextView>(Resource.Id.drm_device_item_title).Text = data[position].Description;

            return view;
        }

        public event System.Action<ActivatedDevice> OnDeviceReplaceClick;
    }
}
