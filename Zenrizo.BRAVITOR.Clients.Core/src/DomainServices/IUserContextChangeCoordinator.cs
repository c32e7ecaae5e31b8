/*
 * Declares how the user context is switched. A new user profile can be logged in, and a book can
 * be opened or changed either from a file stream or from an id and version. The current context
 * can be persisted and then removed, and the asynchronous steps report ReaderBusyProgressInfo
 * progress. Subscribers learn of changes through the UserContextChanged event.
 */
using System;
using System.IO;
using System.Threading.Tasks;
using Zenrizo.BRAVITOR.Clients.Core.Messages;
using Zenrizo.BRAVITOR.Clients.Core.Models.BookInfo;
using Zenrizo.BRAVITOR.Clients.Core.Models.UserInfo;

namespace Zenrizo.BRAVITOR.Clients.Core.DomainServices
{
    public interface IUserContextChangeCoordinator
    {
        event EventHandler UserContextChanged;

        void LoginNewUser(UserProfile newCurrentUser);

        Task<BookOpeningResult> OpenOrChangeBookAsync(Stream fileStream, IProgress<ReaderBusyProgressInfo> progress);

        Task<BookOpeningResult> OpenOrChangeBookAsync(Guid bookId, short bookVersion, IProgress<ReaderBusyProgressInfo> progress);

        Task PersistAndRemoveCurrentUserContextAsync(IProgress<ReaderBusyProgressInfo> progress);
    }
}
