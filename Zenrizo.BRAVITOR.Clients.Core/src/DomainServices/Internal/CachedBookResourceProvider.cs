/*
 * Adds memory-storage caching on top of another book resource provider. Each public getter passes
 * a fixed key and a loader to Cache. Cache returns the stored string if one exists; otherwise it
 * awaits the loader, stores the result under that key and returns it. The loaders only forward to
 * the wrapped provider. Because each resource has its own key, every resource is cached
 * separately.
 */
using System;
using System.Threading.Tasks;
using Zenrizo.BRAVITOR.Clients.Core.MemoryStorage;

namespace Zenrizo.BRAVITOR.Clients.Core.DomainServices.Internal
{
    internal class CachedBookResourceProvider : IBookResourceProvider
    {
        private readonly IBookResourceProvider bookResourceProvider;
        private readonly IMemoryStorage memoryStorage;

        public CachedBookResourceProvider(IMemoryStorage memoryStorage, IBookResourceProvider bookResourceProvider)
        {
            this.memoryStorage = memoryStorage;
            this.bookResourceProvider = bookResourceProvider;
        }

        public async Task<string> GetAnnotatorTemplateAsync()
        {
            return await this.Cache("bookRessource_AnnotatorTemplate", this.LoadAnnotatorTemplateAsync);
        }

        public async Task<string> GetCssAsync()
        {
            return await this.Cache("bookRessource_css", this.LoadCssAsync);
        }

        public async Task<string> GetDisplayAnnotationTemplateAsync()
        {
            return await this.Cache("bookRessource_DisplayAnnotationTemplatee", this.LoadDisplayAnnotationTemplateAsync);
        }

        public async Task<string> GetJavaScriptAsync()
        {
            return await this.Cache("bookRessource_JavaScript", this.LoadJavaScriptAsync);
        }

        public async Task<string> GetJavascriptContentAsync()
        {
            return await this.Cache("bookRessource_JavaScriptContent", this.LoadJavascriptContentAsync);
        }

        /// <summary>
        /// A null or empty stored value counts as a miss. So if the inner provider returns "" for
        /// the CSS, that empty string is stored, yet each later GetCssAsync call loads it again.
        /// </summary>
        private async Task<string> Cache(string cacheKey, Func<Task<string>> action)
        {
            var str = this.memoryStorage.Get<string>(cacheKey);
            if (!string.IsNullOrEmpty(str))
                return str;
            str = await action();
            // Storing happens only after the awaited load completes, so a loader that throws
            // leaves nothing stored for that key.
            this.memoryStorage.Add(cacheKey, str);
            return str;
        }

        /// <summary>
        /// These loaders give each inner call the Func&lt;Task&lt;string&gt;&gt; shape that Cache
        /// expects.
        /// </summary>
        private async Task<string> LoadAnnotatorTemplateAsync()
        {
            return await this.bookResourceProvider.GetAnnotatorTemplateAsync();
        }

        private async Task<string> LoadCssAsync()
        {
            return await this.bookResourceProvider.GetCssAsync();
        }

        private async Task<string> LoadDisplayAnnotationTemplateAsync()
        {
            return await this.bookResourceProvider.GetDisplayAnnotationTemplateAsync();
        }

        private async Task<string> LoadJavaScriptAsync()
        {
            return await this.bookResourceProvider.GetJavaScriptAsync();
        }

        private async Task<string> LoadJavascriptContentAsync()
        {
            return await this.bookResourceProvider.GetJavascriptContentAsync();
        }
    }
}
