/*
 * Binds a list of FileItem entries to rows that show a file or folder icon and the name. The owner
 * can swap the whole list or look up the entry at a tapped position.
 */
using System.Collections.Generic;
using Android.App;
using Android.Views;
using Android.Widget;

namespace Galnevo.Android.Views.Components
{
	public class FileListAdapter : ArrayAdapter<FileItem>
	{
		readonly Activity context;
		readonly int layoutResourceId;
		List<FileItem> data;

		/// <summary>
		/// Reads the field rather than the base adapter's list, so the count follows whatever list
		/// RefreshList last installed.
		/// </summary>
		public override int Count
		{
			get { return data.Count; }
		}


		public FileListAdapter(Activity context, int layoutResourceId, List<FileItem> data) : base(context, layoutResourceId, data)
		{
			this.layoutResourceId = layoutResourceId;
			this.data = data;
			this.context = context;
		}

		public FileItem GetFileItemAtIndex(int index)
		{
			return this.data[index];
		}

		public override View GetView(int position, View convertView, ViewGroup parent)
		{
			var view = convertView;
			
            if(view == null)
            {
                view = context.LayoutInflater.Inflate(layoutResourceId, null);
            }

			var image = view.FindViewById<ImageView>(Resource.Id.fileList_image);
			// Entries whose FileType is exactly "FileInfo" get the file icon; any other value,
			// including "DirectoryInfo", gets the folder icon.
			image.SetImageResource(data[position].FileType == "FileInfo" ? Resource.Drawable.icon_file : Resource.Drawable.icon_folder);

			var textView = view.FindViewById<TextView>(Resource.Id.fileList_fileName);
			textView.Text = data[position].FileName;

			return view;
		}

		public void RefreshList(List<FileItem> newData)
		{
			data = newData;
			NotifyDataSetChanged();
		}
	}
}
