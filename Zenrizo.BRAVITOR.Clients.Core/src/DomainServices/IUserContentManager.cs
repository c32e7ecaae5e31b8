/*
 * Declares adding and removing bookmarks, and adding, updating and deleting annotations, by object
 * or by id. It also declares a change diff through GetUserContentUpdate, a reset of the provided
 * content state and an asynchronous forced save.
 */
using System;
using System.Threading.Tasks;
using Zenrizo.BRAVITOR.Clients.Core.Models.UserContent;

namespace Zenrizo.BRAVITOR.Clients.Core.DomainServices
{
    public interface IUserContentManager
    {
        void ClearProvidedContentState();

        void AddBookmark(Bookmark bookmark);

        void DeleteBookmark(Guid bookmarkId);

        void AddAnnotation(Annotation annotation);

        void UpdateAnnotation(Annotation annotation);

        void DeleteAnnotation(Guid annotationId);

        UserContentDiff GetUserContentUpdate();

        Task ForceSavingAsync();
    }
}
