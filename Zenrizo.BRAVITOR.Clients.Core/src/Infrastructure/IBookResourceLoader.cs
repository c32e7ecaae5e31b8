/*
 * Declares loading book resources: the table of contents and the metadata as XDocument by book id
 * and version. It also declares the same CSS, JavaScript and annotation template getters that
 * IBookResourceProvider declares.
 */
using System;
using System.Threading.Tasks;
using System.Xml.Linq;

namespace Zenrizo.BRAVITOR.Clients.Core.Infrastructure
{
    public interface IBookResourceLoader
    {
        Task<XDocument> GetTocDocumentAsync(Guid bookId, short version);
        Task<XDocument> GetMetaDataDocumentAsync(Guid bookId, short version);
        Task<string> GetCssAsync();
        Task<string> GetJavaScriptAsync();
        Task<string> GetJavascriptContentAsync();
        Task<string> GetAnnotatorTemplateAsync();
        Task<string> GetDisplayAnnotationTemplateAsync();
    }
}
