/*
 * Shows the books of one bookstem in a grid inside an alert dialog. Show stores the category and
 * bookstem positions and the view model before the dialog is shown. OnCreateDialog uses them to
 * find the bookstem and build the adapter, and OnDestroy disposes the adapter.
 */
using Android.App;
using Android.OS;
using Android.Widget;
using Galnevo.PCL.ViewModels;

namespace Galnevo.Android.Views.Components
{
    /// <summary>
    /// Dialog with the books of one bookstem. Tapping a book closes it and handles the book as a tap
    /// on the bookshelf does.
    /// </summary>
    public class BookstemDialog : DialogFragment
    {
        private BooksAdapter booksAdapter;
        private BookshelfViewModel bookshelfViewModel;
        private int bookstemPosition;
        private int categoryPosition;

        /// <summary>
        /// The fields must be set before the fragment manager shows the dialog, since
        /// OnCreateDialog reads them.
        /// </summary>
        public void Show(Activity activity, int categoryPosition, int bookstemPosition, BookshelfViewModel bookshelfViewModel)
        {
            this.categoryPosition = categoryPosition;
            this.bookstemPosition = bookstemPosition;
            this.bookshelfViewModel = bookshelfViewModel;
            this.Show(activity.FragmentManager, "BookstemDialog");
        }

        public override Dialog OnCreateDialog(Bundle savedInstanceState)
        {
            // Both positions index the view model's ordered categories, so they have to match its
            // current order.
            var bookstem = this.bookshelfViewModel.OrderedUserBookshelfInformation.Categories[this.categoryPosition].Bookstems[this.bookstemPosition];
            var view = Activity.LayoutInflater.Inflate(Resource.Layout.BooksDialog, null);
            var gridView = view.FindViewById<GridView>(Resource.Id.booksdialog_gridview);
            // The adapter gets the same positions, so the grid shows the books of the bookstem
            // found above.
            this.booksAdapter = new BooksAdapter(Activity, this.categoryPosition, this.bookstemPosition, this.bookshelfViewModel, Resource.Layout.book_cell);
            gridView.Adapter = this.booksAdapter;
            gridView.ItemClick += (sender, e) =>
            {
                // Dismissed first, so the dialog is gone before the tap on the book is handled.
                this.Dismiss();
                this.bookshelfViewModel.HandleBookItemClick(bookstem.Books[e.Position]);
            };

            return new AlertDialog.Builder(Activity).SetTitle(bookstem.Title).SetView(view).Create();
        }

        public override void OnDestroy()
        {
            base.OnDestroy();

            // The adapter listens to the book provider until it is disposed.
            this.booksAdapter?.Dispose();
            this.booksAdapter = null;
        }
    }
}
