/*
 * Declares asynchronous string getters for CSS, JavaScript, JavaScript content and two annotation
 * templates, all without parameters.
 */
using System.Threading.Tasks;

namespace Zenrizo.BRAVITOR.Clients.Core.DomainServices
{
    public interface IBookResourceProvider
    {
        Task<string> GetCssAsync();
        Task<string> GetJavaScriptAsync();
        Task<string> GetJavascriptContentAsync();
        Task<string> GetAnnotatorTemplateAsync();
        Task<string> GetDisplayAnnotationTemplateAsync();
    }
}
