using System.Collections.Generic;
using Android.App;
using Android.Content;
using Android.Views;
using Android.Widget;
using Zenrizo.BRAVITOR.Clients.Core.Models.BookInfo;

namespace Galnevo.Android.Views.Components 
{
	/// <summary>
	/// Simple adapter for a book's extra files that reuses convertView and shows only each file's
	/// description.
	/// </summary>
	public class AdditionalFilesAdapter : ArrayAdapter<AdditionalFile>
	{
		readonly Activity context;
		readonly int layoutResourceId;
		List<AdditionalFile> data;

		public AdditionalFilesAdapter(Activity context, int layoutResourceId, List<AdditionalFile> data)
			: base(context, layoutResourceId, data)
		{
			this.layoutResourceId = layoutResourceId;
			this.data = data;
			this.context = context;
		}

		/// <summary>
		/// Count and GetItem come from the field and not from the base adapter, so UpdateList can
		/// swap the list without touching the base adapter's own copy.
		/// </summary>
		public override int Count
		{
			get
			{
				return this.data.Count;
			}
		}

		public new AdditionalFile GetItem(int position)
		{
			return this.data[position];
		}

		public override View GetView(int position, View convertView, ViewGroup parent)
		{
			View view = convertView;
			if (view == null) {
				view = context.LayoutInflater.Inflate(layoutResourceId, null);
			}
				
			view.FindViewById<TextView>(Resource.Id.title).Text = this.data[position].Description;

			return view;
		}

		public void UpdateList(List<AdditionalFile> additionalFiles) {
			this.data = additionalFiles;
			this.NotifyDataSetChanged ();
		}
	}
}
