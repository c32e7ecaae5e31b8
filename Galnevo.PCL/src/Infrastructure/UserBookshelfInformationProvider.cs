/*
 * Loads the user's bookshelf on a background task, with up to three attempts, and turns it into a
 * sorted copy that the bookshelf view model is told about. LoadBookShelf drives FetchBookshelf.
 * FetchBookshelf does nothing unless the book and category ids differ from the previous load.
 * Otherwise it sorts the shelf, may open the book last shown on the reader, and raises the view
 * model's notifications. The sorted copy gains a leading "All" category that merges bookstems by
 * id. BookshelfViewModel must be assigned before any load or resort, because it is used without a
 * null check.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Zenrizo.BRAVITOR.Clients.Core.DomainServices;
using Zenrizo.BRAVITOR.Clients.Core.Infrastructure;
using Zenrizo.BRAVITOR.Clients.Core.Models.BookInfo;
using Galnevo.PCL.Interfaces;
using Galnevo.PCL.Parameters;
using Galnevo.PCL.ViewModels;

namespace Galnevo.PCL.Infrastructure
{
	public class UserBookshelfInformationProvider
	{
		private readonly ILogger logger;
		private readonly ICrashReportManager crashReportManager;
		private readonly IBookshelfProvider bookshelfProvider;
		private readonly IInformationDialog informationDialog;
		private readonly IXamarinLocalizationProvider localizationProvider;
		private readonly SettingsStore settingsStore;

		/// <summary>
		/// These hold the ids from the previous load and serve only the change check. Null means
		/// nothing has been processed yet, so the next fetch counts as changed.
		/// </summary>
		private List<string> bookIdsFromLastBookshelfLoad;
		private List<string> categoryIdsFromLastBookshelfLoad;
		private UserBookshelfInformation orderedUserBookshelfInformation;
		private BookshelfViewModel bookshelfViewModel;

		public UserBookshelfInformationProvider(ILogger logger, ICrashReportManager crashReportManager, IBookshelfProvider bookshelfProvider, IInformationDialog informationDialog, IXamarinLocalizationProvider localizationProvider, SettingsStore settingsStore)
		{
			this.logger = logger;
			this.crashReportManager = crashReportManager;
			this.bookshelfProvider = bookshelfProvider;
			this.informationDialog = informationDialog;
			this.localizationProvider = localizationProvider;
			this.settingsStore = settingsStore;
		}

		public UserBookshelfInformation OrderedUserBookshelfInformation
		{
			get => orderedUserBookshelfInformation;
			set => orderedUserBookshelfInformation = value;
		}

		public BookshelfViewModel BookshelfViewModel
		{
			get => bookshelfViewModel;
			set => bookshelfViewModel = value;
		}

		/// <summary>
		/// Returns at once, because the work runs on a thread-pool task. Any exception from
		/// FetchBookshelf, including a null shelf, counts as a failed attempt and is logged and
		/// reported. Only after the third failure does the error handling run.
		/// </summary>
		public void LoadBookShelf()
		{
			Task.Run(async () =>
			{
				for (int i = 0; i < 3; i++)
				{
					try
					{
						logger.Debug($"Start FetchBookshelf. Try {i + 1}");
						await FetchBookshelf();
						return;
					}
					catch (Exception ex)
					{
						logger.Error("An Error occured while FetchBookshelf.", ex);
						crashReportManager.SendException(ex);
					}
				}

				HandleBookshelfLoadError();
			});
		}

		/// <summary>
		/// Re-sorts the already sorted copy instead of fetching again, so
		/// OrderedUserBookshelfInformation must be set. No new "All" category is added here; the
		/// existing one sits at index 0 and is copied and re-merged like the other categories.
		/// </summary>
		public void ResortOrderedBookselfInformation(BookshelfViewModel.BookstemOrderType bookstemOrderType, bool forceResort = false)
		{
			if (bookstemOrderType == BookshelfViewModel.CurrentBookstemOrderType && !forceResort)
			{
				return;
			}

			SortUserBookshelfInformation(OrderedUserBookshelfInformation, bookstemOrderType, false);
			BookshelfViewModel.CurrentBookstemOrderType = bookstemOrderType;
			BookshelfViewModel.TriggerOnUserBookshelfInformationOrderChange();
		}

		/// <summary>
		/// Moves the item at index to position 0 and shifts the items before it right by one. For
		/// example, [a, b, c, d] with index 2 becomes [c, a, b, d].
		/// </summary>
		private static void BringIndexToFront<T>(IList<T> list, int index)
		{
			var item = list[index];
			for (var j = index; j > 0; j--)
			{
				list[j] = list[j - 1];
			}

			list[0] = item;
		}

		private async Task FetchBookshelf()
		{
			var userBookshelfInformation = await bookshelfProvider.GetUserBookshelfAsync();

			if (userBookshelfInformation == null)
			{
				throw new Exception("UserBookshelfInformation are null.");
			}

			// The check also stores the new ids, so a later fetch of an unchanged shelf does
			// nothing.
			if (ContainsChangesSinceLastFetch(userBookshelfInformation))
			{
				try
				{
					// Sorting must come first, because it sets OrderedUserBookshelfInformation,
					// which the book lookup searches and the available notification announces.
					BookshelfViewModel.TriggerOnBookshelfIsEmpty(!ContainsBooks(userBookshelfInformation));
					SortUserBookshelfInformation(userBookshelfInformation, BookshelfViewModel.CurrentBookstemOrderType);
					OpenBookIfLastSeenOnReader();
					BookshelfViewModel.TriggerOnUserBookshelfInformationAvailable();
				}
				catch
				{
					// Clears the stored ids so the next attempt processes this shelf again.
					bookIdsFromLastBookshelfLoad = null;
					categoryIdsFromLastBookshelfLoad = null;
					throw;
				}
			}
		}

		/// <summary>
		/// Compares the ids as sets. Each list is de-duplicated ignoring case, sorted, and joined
		/// with no separator, books before categories. For example, a previous load with books {b,
		/// a, a} and a current load with {a, b} both give "ab". On the first call both strings stay
		/// empty, and the null snapshot makes the result true.
		/// </summary>
		private bool ContainsChangesSinceLastFetch(UserBookshelfInformation userBookshelfInformation)
		{
			var bookIds = ExtractBookIds(userBookshelfInformation);
			var categoryIds = ExtractCategoryIds(userBookshelfInformation);
			var bookshelfDataIsNull = bookIdsFromLastBookshelfLoad == null || categoryIdsFromLastBookshelfLoad == null;

			var s1 = string.Empty;
			var s2 = string.Empty;
			if (!bookshelfDataIsNull)
			{
				var currentBookIdsString = string.Join(string.Empty, bookIds.Distinct(StringComparer.CurrentCultureIgnoreCase).OrderBy(x => x));
				var currentCategoryIdsString = string.Join(string.Empty, categoryIds.Distinct(StringComparer.CurrentCultureIgnoreCase).OrderBy(x => x));
				s1 = currentBookIdsString + currentCategoryIdsString;

				var bookIdsString = string.Join(string.Empty, bookIdsFromLastBookshelfLoad.Distinct(StringComparer.CurrentCultureIgnoreCase).OrderBy(x => x));
				var categoryIdsString = string.Join(string.Empty, categoryIdsFromLastBookshelfLoad.Distinct(StringComparer.CurrentCultureIgnoreCase).OrderBy(x => x));
				s2 = bookIdsString + categoryIdsString;
			}

			bookIdsFromLastBookshelfLoad = bookIds;
			categoryIdsFromLastBookshelfLoad = categoryIds;

			if (s1 != s2)
			{
				return true;
			}

			return bookshelfDataIsNull;
		}

		private bool ContainsBooks(UserBookshelfInformation userBookshelfInformation)
		{
			var bookIds = ExtractBookIds(userBookshelfInformation);
			return bookIds.Count > 0;
		}

		/// <summary>
		/// Skips null books. A book listed under several categories is added once per listing.
		/// </summary>
		private List<string> ExtractBookIds(UserBookshelfInformation userBookshelfInformation)
		{
			var bookIds = new List<string>();
			for (int i = 0; i < userBookshelfInformation.Categories.Count; i++)
			{
				for (int j = 0; j < userBookshelfInformation.Categories[i].Bookstems.Count; j++)
				{
					for (int k = 0; k < userBookshelfInformation.Categories[i].Bookstems[j].Books.Count; k++)
					{
						if (userBookshelfInformation.Categories[i].Bookstems[j].Books[k] != null)
						{
							bookIds.Add(userBookshelfInformation.Categories[i].Bookstems[j].Books[k].Id.ToString());
						}
					}
				}
			}

			return bookIds;
		}

		private List<string> ExtractCategoryIds(UserBookshelfInformation userBookshelfInformation)
		{
			var categoryIds = new List<string>();
			for (int i = 0; i < userBookshelfInformation.Categories.Count; i++)
			{
				categoryIds.Add(userBookshelfInformation.Categories[i].CategoryId.ToString());
			}

			return categoryIds;
		}

		/// <summary>
		/// Shows the localized failure text as a toast with a duration value of 3000, then
		/// navigates to the Start view.
		/// </summary>
		private void HandleBookshelfLoadError()
		{
			var title = localizationProvider.GetLocalizedTextByName("AppError_BookshelfLoadingFailed_Text");
			informationDialog.ShowToast(title, 3000d);
			BookshelfViewModel.NavigateToView(GalnevoViews.Start, new LanguageArguments(), true, true);
		}

		/// <summary>
		/// Errors here are logged as a warning and reported, but not rethrown, so they never make a
		/// fetch attempt fail.
		/// </summary>
		private void OpenBookIfLastSeenOnReader()
		{
			try
			{
				var lastSeenOnReader = CurrentlyReadingHelper.GetLastSeenOnReader(settingsStore, GenericStore.Singleton.GetValueType<string>("username", string.Empty));

				if (lastSeenOnReader)
				{
					var userName = GenericStore.Singleton.GetValueType<string>("username", string.Empty);
					var bookId = CurrentlyReadingHelper.GetCurrentlyReadingBookId(settingsStore, userName);

					var book = CurrentlyReadingHelper.FindBookById(OrderedUserBookshelfInformation, bookId);
					if (book != null)
					{
						BookshelfViewModel.OpenBook(book);
					}
				}
			}
			catch (Exception exception)
			{
				logger.Warn("User is not redirected to a book from the bookshelf.");
				ServiceLocator.Container.GetInstance<ICrashReportManager>().SendException(exception);
			}
		}

		/// <summary>
		/// Assigns the result to OrderedUserBookshelfInformation only at the end, so the earlier
		/// copy stays if a step throws. The categories are new objects, but the bookstems are
		/// shared with the input, so reordering their Books changes the input too.
		/// </summary>
		private void SortUserBookshelfInformation(UserBookshelfInformation userBookshelfInformation, BookshelfViewModel.BookstemOrderType bookstemOrderType, bool shouldPrepareCategoryAll = true)
		{
			var orderedUserBookshelfInformation = new UserBookshelfInformation();
			orderedUserBookshelfInformation.Categories = new List<Category>();

			if (shouldPrepareCategoryAll)
			{
				PrepareCatecoryAll(orderedUserBookshelfInformation);
			}

			AddCategoriesOrdered(userBookshelfInformation, orderedUserBookshelfInformation, bookstemOrderType);
			MoveCurrentlyReadingBookToFirstPosition(orderedUserBookshelfInformation);
			OrderedUserBookshelfInformation = orderedUserBookshelfInformation;
		}

		/// <summary>
		/// Uses ShortName as the key for that order type and Title for every other type. Index 0 is
		/// the prepared "All" category, or else the first copied category, so that case needs at
		/// least one input category.
		/// </summary>
		private void AddCategoriesOrdered(UserBookshelfInformation unorderedUserBookshelfInformation, UserBookshelfInformation orderedUserBookshelfInformation, BookshelfViewModel.BookstemOrderType bookstemOrderType)
		{
			Func<Bookstem, string> orderBookstemFunc;
			switch (bookstemOrderType)
			{
				case BookshelfViewModel.BookstemOrderType.ShortName:
					orderBookstemFunc = s => s.ShortName;
					break;
				default:
					orderBookstemFunc = s => s.Title;
					break;
			}

			for (int i = 0; i < unorderedUserBookshelfInformation.Categories.Count; i++)
			{
				var category = new Category
				{
					CategoryId = unorderedUserBookshelfInformation.Categories[i].CategoryId,
					CategoryName = unorderedUserBookshelfInformation.Categories[i].CategoryName,
					Bookstems = unorderedUserBookshelfInformation.Categories[i].Bookstems.OrderBy(orderBookstemFunc).ToList()
				};

				orderedUserBookshelfInformation.Categories.Add(category);

				foreach (var bookstem in category.Bookstems)
				{
					// Books are always ordered by ShortName descending, whatever the order type.
					bookstem.Books = bookstem.Books.OrderByDescending(s => s.ShortName).ToList();
				}

				// Bookstems are merged by id, so one listed in several categories shows once.
				// For the "All" category, on the first pass it is merged with itself.
				orderedUserBookshelfInformation.Categories[0].Bookstems = orderedUserBookshelfInformation.Categories[0].Bookstems.UnionBy(category.Bookstems, bookstem => bookstem.Id).ToList();
			}

			// The merged list is sorted as a whole. For example, categories holding [x, y] and [w,
			// y] give the union [x, y, w], which is then sorted by the chosen key.
			orderedUserBookshelfInformation.Categories[0].Bookstems = orderedUserBookshelfInformation.Categories[0].Bookstems.OrderBy(orderBookstemFunc).ToList();
		}

		private void PrepareCatecoryAll(UserBookshelfInformation orderedUserBookshelfInformation)
		{
			orderedUserBookshelfInformation.Categories.Add(new Category());
			orderedUserBookshelfInformation.Categories[0].CategoryId = Guid.NewGuid();
			orderedUserBookshelfInformation.Categories[0].CategoryName = localizationProvider.GetLocalizedTextByName("Annotation_All_Text");
			orderedUserBookshelfInformation.Categories[0].Bookstems = new List<Bookstem>();
		}

		/// <summary>
		/// In each category, including "All", finds the first bookstem holding a book whose id text
		/// equals the stored id and moves it to the front. Categories without a match keep their
		/// order.
		/// </summary>
		private void MoveCurrentlyReadingBookToFirstPosition(UserBookshelfInformation orderedUserBookshelfInformation)
		{
			var currentlyReadingBookId = CurrentlyReadingHelper.GetCurrentlyReadingBookId(settingsStore, GenericStore.Singleton.GetValueType<string>("username", string.Empty));

			foreach (var category in orderedUserBookshelfInformation.Categories)
			{
				var index = -1;

				for (var j = 0; j < category.Bookstems.Count; j++)
				{
					foreach (var book in category.Bookstems[j].Books)
					{
						if (book.Id.ToString() == currentlyReadingBookId)
						{
							index = j;
							break;
						}
					}

					if (index != -1)
					{
						break;
					}
				}

				if (index != -1)
				{
					BringIndexToFront(category.Bookstems, index);
				}
			}
		}
	}
}
