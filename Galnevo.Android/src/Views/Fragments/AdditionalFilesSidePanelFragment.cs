/*
 * Reader side panel that lists the opened book's additional files and downloads a tapped file to
 * the public Downloads folder with WebClient. A wait dialog is shown until the download finishes,
 * and on success a toast shows the file name. The list starts from the view model's files when the
 * view is created and is replaced whenever the view model raises OnAdditionalFilesAreReady. That
 * subscription is removed in OnDestroy.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using Android.Net;
using Android.OS;
using Android.Util;
using Android.Views;
using Android.Widget;
using Zenrizo.BRAVITOR.Clients.Core.Models.BookInfo;
using Galnevo.Android.BaseMvvm;
using Galnevo.Android.Infrastructure;
using Galnevo.Android.Views.Activities;
using Galnevo.Android.Views.Components;
using Galnevo.PCL.BaseMvvm;
using System.Net;
using System.Text;
using Galnevo.PCL.Interfaces;
using Galnevo.PCL.ViewModels;

namespace Galnevo.Android.Views.Fragments
{
    public class AdditionalFilesSidePanelFragment : ReaderSidePanelFragment
    {
        private const string ClassTag = "FilesFragment";
        private AdditionalFilesAdapter additionalFilesAdapter;
        private ListView additionalFilesListView;

        /// <summary>
        /// Set on each click and read on completion, so with two overlapping downloads the toast
        /// shows the most recently clicked name.
        /// </summary>
        private string lastDownloadedFileName;
        private ReaderViewModel readerViewModel;
        private IInformationDialog waitDialog;


        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            base.OnCreateView(inflater, container, savedInstanceState);

            return inflater.Inflate(Resource.Layout.AdditionalFilesSidePanel, container, false);
        }

        public override void OnDestroy()
        {
            readerViewModel.OnAdditionalFilesAreReady -= HandleOnAdditionalFilesAreReady;

            base.OnDestroy();
        }

        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);

            // The hosting activity must be a ReaderActivity, otherwise the cast gives null and
            // this line throws.
            readerViewModel = (Activity as ReaderActivity).ViewModel;


            var closeButton = view.FindViewById<ImageView>(Resource.Id.SideBar_Close);
            closeButton.Click += HandleCloseButton;

            // The close button is hidden in portrait and shown otherwise.
            if (Views.Components.CommonFunctionHelper.IsPortraitMode())
            {
                closeButton.Visibility = ViewStates.Gone;
            }
            else
            {
                closeButton.Visibility = ViewStates.Visible;
            }

            additionalFilesListView = view.FindViewById<ListView>(Resource.Id.Additional_Files_ListView);
            if (readerViewModel.AdditionalFiles != null)
            {
                // The adapter gets its own list copy, and a null file list gives an empty adapter.
                var list = new List<AdditionalFile>(readerViewModel.AdditionalFiles);
                additionalFilesAdapter = new AdditionalFilesAdapter(Activity, Resource.Layout.AdditionalFilesListItem, list);
            }
            else
            {
                additionalFilesAdapter = new AdditionalFilesAdapter(Activity, Resource.Layout.AdditionalFilesListItem, new List<AdditionalFile>());
            }

            additionalFilesListView.Adapter = additionalFilesAdapter;
            additionalFilesListView.ItemClick += HandleItemClick;
            readerViewModel.OnAdditionalFilesAreReady += HandleOnAdditionalFilesAreReady;

            waitDialog = new AndroidInformationDialog();
        }

        private void HandleDownloadFileCompleted(object sender, AsyncCompletedEventArgs e)
        {
            Log.Debug(ClassTag, "download file completed");

            var activity = Activity;
            // If the fragment is no longer attached when the download ends, nothing is done.
            if (activity == null)
            {
                return;
            }

            // The dialog and toast are updated on the UI thread.
            activity.RunOnUiThread(() =>
            {
                waitDialog.HideWait();

                // Failure or cancellation is only logged; the dialog has already been hidden in
                // both cases.
                if (e.Error != null || e.Cancelled)
                {
                    Log.Error(ClassTag, "download file failed: " + e.Error);
                    return;
                }

                Toast.MakeText(
                    activity,
                    lastDownloadedFileName,
                    ToastLength.Short
                ).Show();
            });
        }

        private void HandleItemClick(object sender, AdapterView.ItemClickEventArgs e)
        {
            var selectedFile = additionalFilesAdapter.GetItem(e.Position);

            // download file with 3rd party client because our API doesn't respond correctly for this case
            var separatedUrl = selectedFile.Url.Split('/');
            lastDownloadedFileName = separatedUrl[separatedUrl.Length - 1];

            var client = new WebClient();
            client.DownloadFileCompleted += HandleDownloadFileCompleted;
            client.Encoding = Encoding.UTF8;
            // An invalid URL throws here, before the download starts or the dialog is shown.
            var url = new System.Uri(selectedFile.Url);

            var filePath = Path.Combine(global::Android.OS.Environment.GetExternalStoragePublicDirectory(
                global::Android.OS.Environment.DirectoryDownloads).ToString(), lastDownloadedFileName);

            Log.Debug(ClassTag, "downloading: " + selectedFile.Url + " -> " + filePath);
            client.DownloadFileAsync(url, filePath);

            waitDialog.ShowWait(GetString(Resource.String.Progressbar_Download));
        }

        private void HandleOnAdditionalFilesAreReady(IList<AdditionalFile> additionalFiles)
        {
            var newList = new List<AdditionalFile>(additionalFiles);

            // The list is copied on the calling thread and the adapter is updated on the UI
            // thread.
            Activity.RunOnUiThread(() => additionalFilesAdapter.UpdateList(newList));
        }
    }
}
