using System.Threading.Tasks;

namespace Zenrizo.BRAVITOR.Clients.Core.WebServiceClients.Internal.Interfaces
{
    /// <summary>
    /// Downloads the whole response body into memory.
    /// </summary>
    internal interface IHttpFileDownloader
    {
        Task<byte[]> Download(string url);
    }
}
