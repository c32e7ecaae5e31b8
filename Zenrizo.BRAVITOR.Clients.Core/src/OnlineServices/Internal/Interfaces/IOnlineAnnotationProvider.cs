/*
 * Server access to the annotations of one book. GetAnnotationsAsync returns a
 * UserBookAnnotationsTimeWindow starting at a server timestamp, and SaveAnnotationAsync sends one
 * Annotation for a book id.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Threading.Tasks;
using Zenrizo.BRAVITOR.Clients.Core.Models.UserContent;
using Zenrizo.BRAVITOR.Clients.Core.Models.UserContent.Internal;

namespace Zenrizo.BRAVITOR.Clients.Core.OnlineServices.Internal.Interfaces
{
    [SuppressMessage("Microsoft.Maintainabilit", "CA1515:ConsiderMakingPublicTypesInternal", Justification = "Used for uncoupling of type unncessary")]
    internal interface IOnlineAnnotationProvider
    {
        Task<UserBookAnnotationsTimeWindow> GetAnnotationsAsync(Guid bookId, DateTime sinceServerTimeStamp);

        Task SaveAnnotationAsync(Annotation annotation, Guid bookId);
    }
}
