/*
 * Downloads thumbnail image bytes from a URL, whereas the offline thumbnail provider looks them up
 * by book id.
 */
using System.Diagnostics.CodeAnalysis;
using System.Threading.Tasks;

namespace Zenrizo.BRAVITOR.Clients.Core.OnlineServices.Internal.Interfaces
{
    [SuppressMessage("Microsoft.Maintainabilit", "CA1515:ConsiderMakingPublicTypesInternal", Justification = "Used for uncoupling of type unncessary")]
    internal interface IOnlineThumbnailProvider
    {
        Task<byte[]> GetThumbnail(string url);       
    }
}
