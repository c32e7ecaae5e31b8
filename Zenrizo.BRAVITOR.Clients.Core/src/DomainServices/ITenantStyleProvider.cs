/*
 * Declares tenant style setup, retrieval of TenantStyle data and a stylesheet string, and a query
 * for whether dark colored images should be used.
 */
using System.Threading.Tasks;
using Zenrizo.BRAVITOR.Clients.Core.Models.Application;

namespace Zenrizo.BRAVITOR.Clients.Core.DomainServices
{
    public interface ITenantStyleProvider
    {
        Task InitializeAsync();

        Task<TenantStyle> GetTenantStylesAsync();

        Task<string> GetTenantStylesheetAsync();

        Task<bool> UseDarkColoredImagesAsync();
    }
}
