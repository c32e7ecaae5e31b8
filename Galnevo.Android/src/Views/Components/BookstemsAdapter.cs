/*
 * Binds one category's bookstems to row views that are all inflated up front and cached by
 * position, so GetView returns those cached rows and ignores convertView. Two maps are built in
 * the constructor: book to bookstem, and bookstem Id to position. The provider's progress and
 * state handlers use them to find a book's row, then update that row on the UI thread. Tapping a
 * row's dots view either raises OnItemClicked or opens a per-book popup menu whose choices go to
 * the view model. Dispose detaches both provider handlers and disposes every cached row.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Graphics;
using Android.Views;
using Android.Widget;
using Galnevo.PCL.ViewModels;
using Zenrizo.BRAVITOR.Clients.Core.Models.BookInfo;
using Galnevo.PCL.Infrastructure;
using Zenrizo.BRAVITOR.Clients.Core.DomainServices;
using Android.App;

namespace Galnevo.Android.Views.Components
{
	public class BookstemsAdapter : ArrayAdapter<Bookstem>, View.IOnClickListener
	{
		private readonly int layoutResourceId;

		private Galnevo.PCL.Infrastructure.BookProvider bookProvider;

		/// <summary>
		/// Each BookshelfBook maps to the bookstem that contains it. It is built once from items.
		/// Lookups scan it by comparing Id strings rather than using key equality.
		/// </summary>
		private Dictionary<BookshelfBook, Bookstem> bookshelfBookToBookstemMap;

		private BookshelfViewModel bookshelfViewModel;

		/// <summary>
		/// Gives each bookstem Id string its index in items, which is also its key in views. A
		/// duplicate bookstem Id makes Add throw during construction.
		/// </summary>
		private Dictionary<string, int> bookstemIdToItemPositionMap;

		private Activity context;

		private IList<Bookstem> items;

		private PopupMenu popupMenu;

		private IThumbnailProvider thumbnailProvider;

		/// <summary>
		/// Holds exactly one entry per item, keyed 0..Count-1, all created in the constructor.
		/// </summary>
		private Dictionary<int, BookshelfItemLayoutHelper.BookshelfItemViews> views;

		/// <summary>
		/// Both maps and the rows are built before the provider events are subscribed, because the
		/// handlers index into them.
		/// </summary>
		public BookstemsAdapter(Activity context, int categoryPosition, BookshelfViewModel bookshelfViewModel, int layoutResourceId) : base(context, layoutResourceId, bookshelfViewModel.OrderedUserBookshelfInformation.Categories[categoryPosition].Bookstems)
		{
			this.context = context;
			this.bookshelfViewModel = bookshelfViewModel;
			this.layoutResourceId = layoutResourceId;

			this.items = this.bookshelfViewModel.OrderedUserBookshelfInformation.Categories[categoryPosition].Bookstems;

			this.bookProvider = this.bookshelfViewModel.BookProvider;
			this.thumbnailProvider = this.bookshelfViewModel.ThumbnailProvider;

			this.InitializeBookShelfBookToBookstemMap();
			this.InitializeAllViews();

			bookProvider.BookProgressChanged += this.HandleBookProgressChanged;
			bookProvider.BookStateChanged += this.HandleBookStateChanged;
		}

		/// <summary>
		/// The empty default delegate lets OnClick invoke the event without a null check.
		/// </summary>
		public event Action<object, AdapterView.ItemClickEventArgs> OnItemClicked = delegate {};

		/// <summary>
		/// The ContainsKey guard only protects mainView. The lines after it index views[position]
		/// directly, so a position outside the cached range throws KeyNotFoundException.
		/// </summary>
		public override View GetView(int position, View convertView, ViewGroup parent)
		{
			var mainView = default(View);

			if (views.ContainsKey(position))
			{
				mainView = views[position].MainView;
			}

			// The row index is stored in the Tag so that OnClick can recover it.
			views[position].DotsView.Tag = position;
			views[position].DotsView.SetOnClickListener(this);

			this.InvalidateItem(position);

			// Init downloadable items
			foreach (BookshelfBook book in items[position].Books)
			{
				// Every bind re-triggers the state of every book in the row, so a three-book
				// bookstem triggers three times each time it is shown.
				bookProvider.TriggerBookStateChanged(book);
			}

			return mainView;
		}

		/// <summary>
		/// Requests a redraw of the row and its child views. ProgressView is not included.
		/// </summary>
		public void InvalidateItem(int position)
		{
			views[position].MainView.Invalidate();
			views[position].CoverView.Invalidate();
			views[position].Fade.Invalidate();
			views[position].HiddenCoversView.Invalidate();
			views[position].StateIndicatorView.Invalidate();
			views[position].SubTitleView.Invalidate();
			views[position].TitleView.Invalidate();
			views[position].DotsView.Invalidate();
		}

		/// <summary>
		/// The range is inclusive, so (2, 4) loads rows 2, 3 and 4. Only each bookstem's first book
		/// supplies the cover, and a bookstem with no books throws at Books[0].
		/// </summary>
		public void LoadCovers(int firstPosition, int lastPosition)
		{
			for (var i = firstPosition; i <= lastPosition; i++)
			{
				BookshelfItemLayoutHelper.LoadCoverThumbnail(views[i], thumbnailProvider, items[i].Books[0]);
			}
		}

		/// <summary>
		/// A bookstem with zero or several books raises OnItemClicked, with a null parent and id 0.
		/// Only a single-book row opens the popup, which is kept so that a state change can dismiss
		/// it.
		/// </summary>
		public void OnClick(View view)
		{
			var position = (int)view.Tag;

			if (items[position].Books.Count != 1)
			{
				OnItemClicked(this, new AdapterView.ItemClickEventArgs(null, view, position, 0));
				return;
			}

			var book = items[position].Books[0];
			var bookState = bookProvider.GetBookState(book);

			popupMenu = BookshelfItemLayoutHelper.ShowPopoverMenu(view, context, book, bookState, HandleContextMenuItemClick);
		}

		/// <summary>
		/// Replays each book's current state through the state handler. It returns early once
		/// Dispose has nulled the fields.
		/// </summary>
		public void RefreshAllBooks()
		{
			if (this.items == null || this.bookProvider == null)
			{
				return;
			}

			foreach (Bookstem bookstem in this.items)
			{
				foreach(BookshelfBook book in bookstem.Books)
				{
					var bookState = this.bookProvider.GetBookState (book);
					this.HandleBookStateChanged(book.Id.ToString(), bookState);
				}
			}
		}

		/// <summary>
		/// Detaching the handlers stops the provider from calling back into a disposed adapter.
		/// This must happen before bookProvider is nulled below.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			base.Dispose(disposing);

			bookProvider.BookProgressChanged -= this.HandleBookProgressChanged;
			bookProvider.BookStateChanged -= this.HandleBookStateChanged;

			context = null;
			bookshelfViewModel = null;
			items = null;
			bookProvider = null;
			thumbnailProvider = null;

			foreach (var item in views)
			{
				item.Value.Dispose();
			}

			views = null;
			bookstemIdToItemPositionMap.Clear();
			bookstemIdToItemPositionMap = null;
			bookshelfBookToBookstemMap = null;
		}

		/// <summary>
		/// Unknown or ambiguous Ids, meaning zero or several matches, are ignored. Progress is
		/// shown only for single-book rows.
		/// </summary>
		private void HandleBookProgressChanged (string bookshelfBookId, float progress)
		{
			var bookshelfBookToBookstemMapResult = this.bookshelfBookToBookstemMap
				.Where (arg => arg.Key.Id.ToString() == bookshelfBookId);

			if (bookshelfBookToBookstemMapResult.Count() != 1)
			{
				return;
			}

			var bookstem = bookshelfBookToBookstemMapResult.First().Value;
			var itemPosition = this.bookstemIdToItemPositionMap[bookstem.Id.ToString()];

			var moreThenOneBooks = this.items[itemPosition].Books.Count > 1;

			if (this.views.ContainsKey(itemPosition))
			{
				if (!moreThenOneBooks)
				{
					// The checks are repeated inside the posted action because Dispose may null
					// views before it runs. The bar only moves while the book is Downloading.
					this.context.RunOnUiThread(() =>
						{
							var book = bookshelfBookToBookstemMapResult.First().Key;

							// Update Book Progress
							if (this.views != null 
								&& this.views.ContainsKey(itemPosition) 
								&& this.views[itemPosition].ProgressView != null
								&& this.bookProvider.GetBookState(book) == Galnevo.PCL.Infrastructure.BookProvider.BookState.Downloading)
							{
								// Progress is a fraction. For example, 0.375 gives
								// Math.Round(37.5) = 38 out of 100.
								views[itemPosition].ProgressView.Progress = (int)Math.Round(progress * 100);
							}
						});
				}
			}
		}

		/// <summary>
		/// Resolves the row the same way as the progress handler, but also bails out after Dispose,
		/// when views or the view model is null.
		/// </summary>
		private void HandleBookStateChanged(string bookshelfBookId, Galnevo.PCL.Infrastructure.BookProvider.BookState bookState)
		{
			var bookshelfBookToBookstemMapResult = this.bookshelfBookToBookstemMap
				.Where (arg => arg.Key.Id.ToString() == bookshelfBookId);

			if (bookshelfBookToBookstemMapResult.Count() != 1 || this.views == null || this.bookshelfViewModel == null)
			{
				return;
			}

			if (this.popupMenu != null) 
			{
				// Any open popup is dismissed on a state change of any tracked book, even one in
				// another row.
				this.context.RunOnUiThread (() => this.popupMenu.Dismiss ());
			}

			var bookstem = bookshelfBookToBookstemMapResult.First().Value;
			var itemPosition = this.bookstemIdToItemPositionMap[bookstem.Id.ToString()];

			var moreThenOneBooks = this.items[itemPosition].Books.Count > 1;

			// Runs on the UI thread and re-checks for disposal first. A multi-book row is laid out
			// as a bookstem, marked loaded if any of its books is the currently reading one. A
			// single-book row is laid out from the book with the new state.
			Action sendMessage = () =>
			{
				if (this.views == null || this.bookshelfViewModel == null || !this.views.ContainsKey(itemPosition))
				{
					return;
				}

				if (moreThenOneBooks)
				{
					// The currently reading Id is looked up for the stored username, which
					// defaults to an empty string.
					var currentlyReadingBookId = CurrentlyReadingHelper.GetCurrentlyReadingBookId(bookshelfViewModel.SettingsStore, GenericStore.Singleton.GetValueType<string>("username", string.Empty));
					var bookstemIsCurrentlyLoaded = false;

					foreach (var book in bookstem.Books)
					{
						if (currentlyReadingBookId == book.Id.ToString())
						{
							bookstemIsCurrentlyLoaded = true;
							break;
						}
					}

					BookshelfItemLayoutHelper.Layout (views[itemPosition], bookstem, bookstemIsCurrentlyLoaded);

				}
				else 
				{
					var book = bookshelfBookToBookstemMapResult.First().Key;

					var currentlyReadingBookId = CurrentlyReadingHelper.GetCurrentlyReadingBookId(bookshelfViewModel.SettingsStore, GenericStore.Singleton.GetValueType<string>("username", string.Empty));
					var bookstemIsCurrentlyLoaded = currentlyReadingBookId == book.Id.ToString();

					BookshelfItemLayoutHelper.Layout (views[itemPosition], book, bookState, bookstemIsCurrentlyLoaded);
				}
			};

			if (this.views.ContainsKey(itemPosition))
			{
				this.context.RunOnUiThread (() => sendMessage());
			}
		}

		/// <summary>
		/// Forwards the menu choice to the matching view model handler. Unlisted values are
		/// ignored.
		/// </summary>
		private void HandleContextMenuItemClick (BookshelfBook bookshelfBook, BookshelfItemLayoutHelper.BookContextItem bookContextItem)
		{
			switch (bookContextItem) 
			{
				case BookshelfItemLayoutHelper.BookContextItem.Download:
					bookshelfViewModel.HandleBookDownloadClick (bookshelfBook);
					break;

				case BookshelfItemLayoutHelper.BookContextItem.Import:
					bookshelfViewModel.HandleBookImportClick (bookshelfBook);
					break;

				case BookshelfItemLayoutHelper.BookContextItem.Open:
					bookshelfViewModel.HandleBookOpenClick (bookshelfBook);
					break;

				case BookshelfItemLayoutHelper.BookContextItem.Remove:
					bookshelfViewModel.HandleBookRemoveClick (bookshelfBook);
					break;

				case BookshelfItemLayoutHelper.BookContextItem.StopDownload:
					bookshelfViewModel.HandleBookStopDownloadClick (bookshelfBook);
					break;

				default:
					break;
			}
		}

		/// <summary>
		/// Rows are inflated with a null parent. The position map is filled in the same loop, so
		/// index i means the same item in items, views and the map.
		/// </summary>
		private void InitializeAllViews()
		{
			this.views = new Dictionary<int, BookshelfItemLayoutHelper.BookshelfItemViews>();
			this.bookstemIdToItemPositionMap = new Dictionary<string, int>();

			for (var i = 0; i < this.items.Count; i++)
			{
				var mainView = this.context.LayoutInflater.Inflate(this.layoutResourceId, null);
				this.views.Add(i, BookshelfItemLayoutHelper.FindChildViews(mainView));
				this.bookstemIdToItemPositionMap.Add(this.items[i].Id.ToString(), i);
			}
		}

		/// <summary>
		/// Add throws if the same BookshelfBook key appears in two bookstems or twice in one.
		/// </summary>
		private void InitializeBookShelfBookToBookstemMap()
		{
			// Map bookshelfBooks to bookstems for faster access
			this.bookshelfBookToBookstemMap = new Dictionary<BookshelfBook, Bookstem>();
			foreach (var bookstem in this.items)
			{
				foreach (var bookshelfBook in bookstem.Books)
				{
					this.bookshelfBookToBookstemMap.Add (bookshelfBook, bookstem);
				}
			}
		}
	}
}
