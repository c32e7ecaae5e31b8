/*
 * Supplies the text resources a book viewer needs on Android. Fixed HTML, CSS and JavaScript come
 * from the app's bundled assets by file name. Per-book metadata and table-of-contents XML are read
 * from the book's offline storage folder and parsed. Every public method hands off to one of two
 * private readers, each of which opens a stream, reads it to the end asynchronously and disposes
 * it.
 */
using System;
using System.IO;
using System.Threading.Tasks;
using System.Xml.Linq;
using Zenrizo.BRAVITOR.Clients.Core.Infrastructure;
using Zenrizo.BRAVITOR.Clients.Core.Localization;
using Zenrizo.BRAVITOR.Clients.Core.Storage;

using Android.Content;

namespace Galnevo.Android.Infrastructure
{
	public class AndroidBookResourceLoader : IBookResourceLoader
    {
        private readonly IOfflineStorageConfiguration storageConfiguration;
        /// <summary>
        /// Only the asset manager is taken from the context at construction, so later reads do not
        /// keep the context itself.
        /// </summary>
        private readonly global::Android.Content.Res.AssetManager assets;

        public AndroidBookResourceLoader(IOfflineStorageConfiguration storageConfiguration,
                                         Context context)
        {
            this.storageConfiguration = storageConfiguration;
            this.assets = context.Assets;
        }

        public async Task<string> GetAnnotatorTemplateAsync()
        {
            return await this.ReadStringFromAssetAsync("AnnotatorMenuTemplate.html");
        }

        public async Task<string> GetCssAsync()
        {
            return await this.ReadStringFromAssetAsync("iframe_offline.css");
        }

        public async Task<string> GetDisplayAnnotationTemplateAsync()
        {
            return await this.ReadStringFromAssetAsync("DisplayAnnotationTemplate.html");
        }

        public async Task<string> GetJavaScriptAsync()
        {
            return await this.ReadStringFromAssetAsync("appAndroid.js");
        }

        public async Task<string> GetJavascriptContentAsync()
        {
            return await this.ReadStringFromAssetAsync("JavaScriptContentForBook.html");
        }

        public async Task<XDocument> GetMetaDataDocumentAsync(Guid bookId, short version)
        {
            // Both XML files sit in a "meta" subfolder of the folder the storage configuration
            // returns for this book id and version.
            var path = Path.Combine(storageConfiguration.GetStoragePathForBook(bookId, version), "meta");
            var meta = await this.ReadStringFromInternalAsync(Path.Combine(path, "meta.xml"));
            // XDocument.Parse throws on empty or malformed text, so a missing or partly written
            // meta.xml reaches the caller as an exception.
            return XDocument.Parse(meta);
        }

        public async Task<XDocument> GetTocDocumentAsync(Guid bookId, short version)
        {
            var path = Path.Combine(storageConfiguration.GetStoragePathForBook(bookId, version), "meta");
            var metadata = await this.ReadStringFromInternalAsync(Path.Combine(path, "toc.xml"));
            return XDocument.Parse(metadata);
        }

        private async Task<string> ReadStringFromAssetAsync(string filename)
        {
            string ret;
		    // Names are relative to the app's assets folder, and AssetManager.Open throws if no
		    // asset has that name.
		    using (var stream = new StreamReader(assets.Open(filename)))
		    {
		        ret = await stream.ReadToEndAsync();
		    }
            return ret;
        }

		private async Task<string> ReadStringFromInternalAsync(string filename)
		{
			string ret;
            // This StreamReader constructor takes a file system path, so callers must pass the
            // full path they built, not a bare file name.
            using (var stream = new StreamReader(filename))
            {
                ret = await stream.ReadToEndAsync();
            }
            return ret;
		}
	}
}
