/*
 * Unit tests for the bookshelf view model, fed by the hand-written fake through a real bookshelf
 * information provider over an in-memory settings store. Load builds the view model on first use,
 * which starts a fetch, and asks it to reload on later calls. It then answers the pending fetch
 * with the given categories and waits until the view model signals that ordered information is
 * available. The tests read category names and stem titles from that ordered result, so the
 * assertions show how stems and categories are sorted, merged and placed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Galnevo.PCL.Infrastructure;
using Galnevo.PCL.ViewModels;
using Xunit;
using Zenrizo.BRAVITOR.Clients.Core.Models.BookInfo;
using Order = Galnevo.PCL.ViewModels.BookshelfViewModel.BookstemOrderType;

namespace PCL.Tests
{
	public class BookshelfTests
	{
		/// <summary>
		/// Stands in for nearly every dependency and also holds the pending fetch that Load
		/// answers.
		/// </summary>
		private readonly Fake fake = new Fake();
		private readonly MemorySettingsStore store = new MemorySettingsStore();
		/// <summary>
		/// Starts at zero and is released once per availability event, so each Load waits for its
		/// own result.
		/// </summary>
		private readonly SemaphoreSlim available = new SemaphoreSlim(0);
		private readonly Category c1, c2;
		private BookshelfViewModel vm;
		/// <summary>
		/// Null until the view model reports whether the shelf is empty; a null value fails both
		/// Assert.True and Assert.False.
		/// </summary>
		private bool? isEmpty;

		public BookshelfTests()
		{
			// Sets the user in the process-wide store; the currently-reading test keys its entry
			// under the same name.
			GenericStore.Singleton.PutValueType("username", "anna");
			// c1 lists stem "b" before "a" so that sorting is visible, and stem "a" gets its books
			// in the order 1, 3, 2.
			c1 = Cat("c1", Stem("b", "y"), Stem("a", "z", "1", "3", "2"));
			c2 = Cat("c2", Stem("c", "x"));
		}

		private static Bookstem Stem(string title, string shortName, params string[] books) => new Bookstem
		{
			Id = Guid.NewGuid(), Title = title, ShortName = shortName,
			Books = books.Select(b => new BookshelfBook { Id = Guid.NewGuid(), ShortName = b }).ToList()
		};

		private static Category Cat(string name, params Bookstem[] stems) => new Category { CategoryId = Guid.NewGuid(), CategoryName = name, Bookstems = stems.ToList() };

		/// <summary>
		/// Index 0 is the all-categories entry the view model puts first, so the loaded categories
		/// start at index 1.
		/// </summary>
		private string Shelf(int category) => string.Join(" ", vm.OrderedUserBookshelfInformation.Categories[category].Bookstems.Select(s => s.Title));

		private string Names => string.Join(" ", vm.OrderedUserBookshelfInformation.Categories.Select(c => c.CategoryName));

		private async Task Load(params Category[] categories)
		{
			if (vm == null)
			{
				// Constructing the view model starts the first fetch itself, so LoadBookShelf is
				// only needed for later loads.
				vm = new BookshelfViewModel(fake, null, null, null, null, null, fake, fake, store, fake, null, null, fake, null, fake,
					new UserBookshelfInformationProvider(fake, fake, fake, fake, fake, store)) { ViewNavigator = fake };
				vm.OnUserBookshelfInformationAvailable += () => available.Release();
				vm.OnBookshelfIsEmpty += empty => isEmpty = empty;
			}
			else
			{
				vm.LoadBookShelf();
			}

			await fake.Answer(new UserBookshelfInformation { Categories = categories.ToList() });
			// The five-second bound turns a missing event into a failure instead of a hung test.
			Assert.True(await available.WaitAsync(5000), "bookshelf not shown");
		}

		[Fact]
		public async Task ShelfIsSortedByTitleWithAllCategoryFirstAndNewestBookFirst()
		{
			await Load(c1, c2);

			Assert.Equal("Annotation_All_Text c1 c2", Names);
			// The all-categories entry lists every stem from both categories sorted by title: a,
			// b, c.
			Assert.Equal("a b c", Shelf(0));
			Assert.Equal("a b", Shelf(1));
			// The books were added as 1, 3, 2, and the expected 3 2 1 is descending by short name
			// rather than insertion order.
			Assert.Equal("3 2 1", string.Join(" ", vm.OrderedUserBookshelfInformation.Categories[1].Bookstems[0].Books.Select(b => b.ShortName)));
			Assert.False(isEmpty);
		}

		[Fact]
		public async Task ShelfWithoutBooksIsReportedEmpty()
		{
			// The only stem has no books, so the view model reports an empty shelf.
			await Load(Cat("c1", Stem("a", "z")));

			Assert.True(isEmpty);
		}

		[Fact]
		public async Task BookstemInSeveralCategoriesIsListedOnceUnderAll()
		{
			var shared = Stem("s", "s", "1");
			// The copy shares the stem and book ids but is a separate object, so merging under the
			// all-categories entry must go by id, not by reference.
			var copy = new Bookstem { Id = shared.Id, Title = "s", ShortName = "s", Books = new List<BookshelfBook> { new BookshelfBook { Id = shared.Books[0].Id, ShortName = "1" } } };

			await Load(Cat("c1", shared), Cat("c2", copy));

			Assert.Equal("s", Shelf(0));
		}

		[Fact]
		public async Task CurrentlyReadBookstemComesFirstInEachOfItsCategories()
		{
			var reading = Stem("d", "w", "9");
			c1.Bookstems.Add(reading);
			// Marks the stem's only book as being read, for the user set in the constructor.
			CurrentlyReadingHelper.SetCurrentlyReadingBookId(store, "anna", reading.Books[0].Id.ToString());

			await Load(c1, c2);

			// By title "d" would come last, yet it leads both the all-categories list and c1,
			// while c2, which lacks it, is unchanged.
			Assert.Equal("d a b c", Shelf(0));
			Assert.Equal("d a b", Shelf(1));
			Assert.Equal("c", Shelf(2));
		}

		/// <summary>
		/// Short names are z, y, x, so ShortName order gives c b a. Title is already the order
		/// after loading, so asking for it again raises no change event unless forced; in every
		/// case the category order stays the same.
		/// </summary>
		[Theory]
		[InlineData(Order.ShortName, false, "c b a", 1)]
		[InlineData(Order.Title, false, "a b c", 0)]
		[InlineData(Order.Title, true, "a b c", 1)]
		public async Task ResortHappensOnANewOrderOrWhenForced(Order order, bool force, string expected, int orderChanges)
		{
			await Load(c1, c2);
			var changes = 0;
			vm.OnUserBookshelfInformationOrderChange += () => changes++;

			vm.ResortOrderedBookselfInformation(order, force);

			Assert.Equal(expected, Shelf(0));
			Assert.Equal("Annotation_All_Text c1 c2", Names);
			Assert.Equal((order, orderChanges), (vm.CurrentBookstemOrderType, changes));
		}

		[Theory]
		[InlineData(true, 1)]
		[InlineData(false, 0)]
		public async Task SelectedCategoryFollowsItsIdAcrossReloadsElseFallsBackToAll(bool keepC2, int expected)
		{
			await Load(c1, c2);
			// Position 2 is c2, after the all-categories entry at 0 and c1 at 1.
			vm.SelectedCategoryPosition = 2;

			// Categories keep their supplied order, so a kept c2 is now found at position 1;
			// without c2 the selection falls back to 0, the all-categories entry.
			await Load(keepC2 ? new[] { c2, c1, Cat("c3") } : new[] { c1, Cat("c3") });

			Assert.Equal(expected, vm.SelectedCategoryPosition);
		}

		[Fact]
		public async Task ThreeFailedLoadsShowAToastAndReturnToStart()
		{
			// Built directly rather than through Load, because every fetch in this test is
			// answered with an error instead of data.
			vm = new BookshelfViewModel(fake, null, null, null, null, null, fake, fake, store, fake, null, null, fake, null, fake,
				new UserBookshelfInformationProvider(fake, fake, fake, fake, fake, store)) { ViewNavigator = fake };

			// Each failed answer is followed by another fetch, and after the third failure the
			// view model stops asking.
			for (var i = 0; i < 3; i++)
				await fake.Answer(null, new InvalidOperationException());
			// Polls for up to five seconds until the five expected entries (three crashes, the
			// navigation and the toast) are logged, since they follow on another thread.
			for (var i = 0; i < 100 && fake.Log.Count < 5; i++)
				await Task.Delay(50);

			// Logged sorts the entries, so this string is alphabetical rather than the order of
			// the calls.
			Assert.Equal("crash crash crash nav:Start,True,True toast:AppError_BookshelfLoadingFailed_Text", fake.Logged);
		}
	}
}
