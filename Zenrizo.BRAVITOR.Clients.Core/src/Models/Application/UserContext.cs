/*
 * Holds one reader's profile, book and user content storage. The full constructor also creates a
 * fresh ReadingPosition. The user-only constructor leaves book, storage and ReadingPosition null.
 * IsComplete combines these, so a context from the user-only constructor is never complete.
 */
using Zenrizo.BRAVITOR.Clients.Core.MemoryStorage.Internal;
using Zenrizo.BRAVITOR.Clients.Core.Models.BookInfo;
using Zenrizo.BRAVITOR.Clients.Core.Models.UserInfo;

namespace Zenrizo.BRAVITOR.Clients.Core.Models.Application
{
    /// <summary>
    /// Context for each lender
    /// </summary> 
    public class UserContext
    {
        private readonly Book book;
        private readonly UserProfile user;

        private readonly IUserContentMemoryStorage userContentStorage;

        /// <summary>
        /// Context for each lender
        /// </summary> 
        internal UserContext(UserProfile user, Book book, IUserContentMemoryStorage userContentStorage)
        {
            this.user = user;
            this.book = book;
            this.userContentStorage = userContentStorage;
            // ReadingPosition is only created here, so code reached through the user-only
            // constructor must expect it to be null.
            this.ReadingPosition = new ReadingPosition();
        }

        /// <summary>
        /// If user doing some anonymous working
        /// </summary>
        internal UserContext(UserProfile user)
        {
            // Book, userContentStorage and ReadingPosition stay null on this path.
            this.user = user;
        }

        public Book Book
        {
            get { return this.book; }
        }

        public bool IsComplete
        {
            get
            {
                // All three parts must be present; the IsLoggedInUser check is just the User !=
                // null test.
                return this.UserContentStorage != null &&
                       this.IsLoggedInUser &&
                       this.Book != null;
            }
        }

        /// <summary>
        /// Lender Profile
        /// </summary>
        public UserProfile User
        {
            get { return this.user; }
        }

        /// <summary>
        /// User logged in
        /// </summary>
        public bool IsLoggedInUser
        {
            // Logged in means only that a profile object was passed in; no session or credential
            // is checked here.
            get { return User != null; }
        }

        /// <summary>
        /// Reading Position
        /// </summary>
        public ReadingPosition ReadingPosition
        {
            get; 
            private set;
        }

        internal IUserContentMemoryStorage UserContentStorage
        {
            get { return this.userContentStorage; }
        }
    }
}
