/*
 * Supplies the templates, scripts and stylesheet used to render books. Every call is passed
 * straight to the book resource loader except the stylesheet: a tenant stylesheet from the style
 * provider wins, and the loader's default CSS is used only when the provider returns null.
 */
using System.Threading.Tasks;
using Zenrizo.BRAVITOR.Clients.Core.Infrastructure;

namespace Zenrizo.BRAVITOR.Clients.Core.DomainServices.Internal
{
    internal class TenantSpecificResourceProvider : IBookResourceProvider
    {
        private readonly IBookResourceLoader bookResourceLoader;
        private readonly ITenantStyleProvider tenantStyleService;

        public TenantSpecificResourceProvider(IBookResourceLoader bookResourceLoader, ITenantStyleProvider tenantStyleService)
        {
            this.bookResourceLoader = bookResourceLoader;
            this.tenantStyleService = tenantStyleService;
        }

        public async Task<string> GetAnnotatorTemplateAsync()
        {
            return await this.bookResourceLoader.GetAnnotatorTemplateAsync();
        }

        public async Task<string> GetCssAsync()
        {
            string cachedStyle = await this.tenantStyleService.GetTenantStylesheetAsync();

            // The ?? operator falls back only on null, so any non-null tenant value, even an empty
            // one, replaces the default CSS, and the loader is not called at all.
            string css = cachedStyle ?? await this.bookResourceLoader.GetCssAsync();

            return css;
        }

        public async Task<string> GetDisplayAnnotationTemplateAsync()
        {
            return await this.bookResourceLoader.GetDisplayAnnotationTemplateAsync();
        }

        public async Task<string> GetJavaScriptAsync()
        {
            return await this.bookResourceLoader.GetJavaScriptAsync();
        }

        public async Task<string> GetJavascriptContentAsync()
        {
            return await this.bookResourceLoader.GetJavascriptContentAsync();
        }
    }
}
