/*
 * Shows a dialog that browses the device file system from the root and lets the user pick a .bdb2
 * file. Each listing starts with a ".." entry and hides directories that can't be enumerated and
 * files with other extensions. Tapping a directory reloads the same adapter with its contents.
 * Tapping a file raises OnSelectBdbd2File with its full path and dismisses the dialog.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Android.OS;
using Android.Views;
using Android.Widget;
using Galnevo.Android.Views.Components;
using Galnevo.PCL.Infrastructure;

namespace Galnevo.Android.Views.Fragments
{
	public class FileListFragment : global::Android.App.DialogFragment
	{
		public event Action<string> OnSelectBdbd2File;

		private ListView fileListView;

		public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
		{
			base.OnCreateView(inflater, container, savedInstanceState);

			Dialog.SetTitle(string.Format(this.Resources.GetString(Resource.String.ValidFileNameLabel), "bdb2"));

			var view = inflater.Inflate(Resource.Layout.dialogfragment_filelist, container, false);

			return view;
		}

		public override void OnViewCreated(View view, Bundle savedInstanceState)
		{
			base.OnViewCreated(view, savedInstanceState);

			view.FindViewById<Button>(Resource.Id.fileList_okButton).Click += (sender, e) => 
				{
					Dialog.Cancel();
				};

			this.fileListView = view.FindViewById<ListView>(Resource.Id.fileList_listView);
			this.fileListView.Adapter = new FileListAdapter(this.Activity, Resource.Layout.component_filelist_entry, GetFileSystemInfosForDirectory("/"));
			this.fileListView.ItemClick += HandleItemClick;
		}

		private List<FileItem> GetFileSystemInfosForDirectory(string directory)
		{
			var retVal = new List<FileItem>();
			var directoryInfo = new DirectoryInfo(directory);
		
			// Add DirectoryInfo for previous folder
			var previousDirectory = new FileItem{ FileName = "..", FilePath = Path.GetDirectoryName(directory) ?? "/", FileType = "DirectoryInfo", FileExtension = string.Empty };
			// GetDirectoryName returns null for "/", so at the root ".." points to "/" again; for
			// "/sdcard/Download" it points to "/sdcard".
			retVal.Add(previousDirectory);

			var fileSystemInfos = directoryInfo.GetFileSystemInfos().Where(item => item.Exists);

			foreach (var fsInfo in fileSystemInfos)
			{
				// IsProtectedDirectory runs for every entry, but its answer only matters for
				// directories; FileType holds the runtime type name, "DirectoryInfo" or
				// "FileInfo".
				if (IsProtectedDirectory(fsInfo.FullName) && fsInfo.GetType().Name == "DirectoryInfo")
					continue;
				
				// The extension test is an exact, case-sensitive match, so "x.BDB2" is hidden.
				if (fsInfo.Extension != ".bdb2" && fsInfo.GetType().Name == "FileInfo")
					continue;	
					
				var fileItem = new FileItem{ FileName = fsInfo.Name, FilePath = fsInfo.FullName, FileType = fsInfo.GetType().Name, FileExtension = fsInfo.Extension };
				retVal.Add(fileItem);
			}

			return retVal;
		}

		private void HandleItemClick(object sender, AdapterView.ItemClickEventArgs e)
		{
			var adapter = (sender as ListView).Adapter as FileListAdapter;
			var fileItem = adapter.GetFileItemAtIndex(e.Position);

			if (fileItem.FileType == "FileInfo") // stop load if is a file
			{
				if (OnSelectBdbd2File != null)
				{
					this.OnSelectBdbd2File(fileItem.FilePath);
				}

				this.Dismiss();
			}
			else // refresh list if is a directory
			{
				// If the directory can't be read, the error is shown in a toast and reported, and
				// the current listing stays as it was.
				try
				{
					adapter.RefreshList(GetFileSystemInfosForDirectory(fileItem.FilePath));
					// Moves the list back to its first row for the new listing.
					this.fileListView.SetSelectionAfterHeaderView();
				}
				catch(Exception ex)
				{
					Toast.MakeText(this.Activity, this.Resources.GetString (Resource.String.ProtectedFolder) + " "+ex, ToastLength.Long).Show();
					ServiceLocator.Container.GetInstance<ICrashReportManager>().SendException(ex);
				}
			}
		}

		private bool IsProtectedDirectory(string directory)
		{
			var directoryInfo = new DirectoryInfo(directory);

			try
			{
				directoryInfo.GetFileSystemInfos();
			}
			catch(Exception)
			{
				return true;
			}

			return false;
		}
	}
}
