/*
 * Binds News items to rows that show a formatted date and a title. It supports replacing the whole
 * list and fetching the item at a tapped position.
 */
using System.Collections.Generic;
using Android.App;
using Android.Views;
using Android.Widget;
using Zenrizo.BRAVITOR.Clients.Core.Models.Application;
using Zenrizo.BRAVITOR.Common.Core.PrettyDateTime;

namespace Galnevo.Android.Views.Components
{
	public class NewsFeedAdapter : ArrayAdapter<News>
	{
		readonly Activity context;
		readonly int layoutResourceId;
		List<News> data;

		/// <summary>
		/// Counts the field so the size follows the list set by UpdateList, not the one given to
		/// the base constructor.
		/// </summary>
		public override int Count
		{
			get { return data.Count; }
		}

		readonly IPrettyDateFormatter prettyDateFormatter;

		public NewsFeedAdapter(Activity context, int layoutResourceId, List<News> data, IPrettyDateFormatter prettyDateFormatter) : base(context, layoutResourceId, data)
		{
			this.layoutResourceId = layoutResourceId;
			this.data = data;
			this.context = context;
			this.prettyDateFormatter = prettyDateFormatter;
		}

		public News GetNewsFeedAtIndex(int index)
		{
			return this.data[index];
		}

		public override View GetView(int position, View convertView, ViewGroup parent)
		{
            // Reuses the recycled row when the list supplies one, and inflates the layout only
            // when it doesn't.
            View view = convertView ?? context.LayoutInflater.Inflate(layoutResourceId, null);
			view.FindViewById<TextView>(Resource.Id.newsFeed_date).Text = prettyDateFormatter.GetPrettyDate(data[position].Date);
			view.FindViewById<TextView>(Resource.Id.newsFeed_entryTitle).Text = data[position].Title;

			return view;
		}

		public void UpdateList(List<News> newData)
		{
			data = newData;
			NotifyDataSetChanged();
		}
	}
}
