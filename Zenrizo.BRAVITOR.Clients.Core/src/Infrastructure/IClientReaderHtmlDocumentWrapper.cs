/*
 * Declares an HTML document wrapper. It loads a document string, redirects image references to a
 * base path with optional subdirectories, and inserts CSS, script or raw content at a DomPosition.
 * The result can be read back as a string or as plain inner text.
 */
using System.Threading.Tasks;
using Zenrizo.BRAVITOR.Common.Core.BookContent;

namespace Zenrizo.BRAVITOR.Clients.Core.Infrastructure
{
    public interface IClientReaderHtmlDocumentWrapper
    {
        void LoadHtmlDocument(string htmlDoc);
        Task RedirectImageReferences(string basePath, string[] subDirs = null);
        void AddCssElement(string css, DomPosition position);
        void AddScriptElement(string content, DomPosition position);
        void AddStringContent(string content, DomPosition position);
        string GetDocumentAsString();
        Task<string> GetPlainInnerTextFromDocument();
    }
}
