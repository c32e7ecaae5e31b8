/*
 * Supplies thumbnail bytes for a URL by handing the request to the HTTP file downloader, with no
 * caching or conversion.
 */
using Zenrizo.BRAVITOR.Clients.Core.OnlineServices.Internal.Interfaces;
using Zenrizo.BRAVITOR.Clients.Core.WebServiceClients.Internal.Interfaces;
using System.Net.Http;
using System.Threading.Tasks;

namespace Zenrizo.BRAVITOR.Clients.Core.OnlineServices.Internal
{
    internal class OnlineThumbnailProvider : IOnlineThumbnailProvider
    {
        private readonly IHttpFileDownloader fileDownloader;

        public OnlineThumbnailProvider(IHttpFileDownloader fileDownloader)
        {
            this.fileDownloader = fileDownloader;
        }

        public async Task<byte[]> GetThumbnail(string url)
        {
            // The URL goes to the downloader unchanged, and its bytes are returned as-is.
            var content = await this.fileDownloader.Download(url);
            return content;
        }
    }
}
