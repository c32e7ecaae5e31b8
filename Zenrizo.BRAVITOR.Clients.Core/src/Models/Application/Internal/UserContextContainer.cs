/*
 * Keeps the single current UserContext behind one lock, so reads, replacements and removals never
 * interleave. Construction and removal both install a context built from three nulls, so
 * GetCurrentUserContext returns an object rather than null before any user context is created.
 */
using Zenrizo.BRAVITOR.Clients.Core.Models.BookInfo;
using Zenrizo.BRAVITOR.Clients.Core.Models.UserInfo;
using Zenrizo.BRAVITOR.Clients.Core.MemoryStorage.Internal;

namespace Zenrizo.BRAVITOR.Clients.Core.Models.Application.Internal
{
    internal class UserContextContainer 
    {
        private UserContext currentUserContext;
        private readonly object lockObject = new object();

        public UserContextContainer()
        {
            InitializeEmptyContext();
        }

        public UserContext GetCurrentUserContext()
        {
            lock (lockObject)
            {
                return currentUserContext;    
            }
        }

        /// <summary>
        /// Reading the old context and installing the empty one happen under the same lock, so
        /// other callers see the swap as one step. The caller receives the old context.
        /// </summary>
        internal UserContext RemoveCurrentUserContext()
        {
            UserContext removedContext;
            lock (lockObject)
            {
                removedContext = currentUserContext;
                InitializeEmptyContext();
            }
            return removedContext;
        }

        internal void CreateNewUserContext(UserProfile user, Book book, IUserContentMemoryStorage userContentMemoryStorage)
        {
            lock (lockObject)
            {
                currentUserContext = new UserContext(user, book, userContentMemoryStorage);
            }
        }

        private void InitializeEmptyContext()
        {
            currentUserContext = new UserContext(null, null, null);
        }
    }
}
