/*
 * Declares an asynchronous source that returns a list of AdditionalFile entries for additional
 * content.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Zenrizo.BRAVITOR.Clients.Core.Models.BookInfo;

namespace Zenrizo.BRAVITOR.Clients.Core.DomainServices
{
    public interface IAdditionalContentProvider
    {
        Task<IList<AdditionalFile>> GetAdditionalContentAsync();
    }
}
