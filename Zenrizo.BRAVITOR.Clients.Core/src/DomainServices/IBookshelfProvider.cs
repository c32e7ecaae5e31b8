/*
 * Declares one asynchronous, parameterless query that returns the user's bookshelf information.
 */
using System.Threading.Tasks;
using Zenrizo.BRAVITOR.Clients.Core.Models.BookInfo;

namespace Zenrizo.BRAVITOR.Clients.Core.DomainServices
{
    public interface IBookshelfProvider
    {
        Task<UserBookshelfInformation> GetUserBookshelfAsync();
    }
}
