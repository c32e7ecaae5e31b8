using System.Threading.Tasks;

namespace Zenrizo.BRAVITOR.Clients.Core.UI
{
    /// <summary>
    /// Modified book content from the server, e.g. containing sync markup and font markup.
    /// The content is stored in that way on the server.
    /// It is not stored offline on the device.
    /// It not being sent back to the server as "modified".
    /// </summary>
    public interface ILocalizedBookContentProvider
    {
        /// <summary>
        /// Gets the chapter HTML prepared for display, including augmentations and user settings headers.
        /// </summary>
        /// <param name="chapterNumber">The chapter number.</param>
        /// <param name="defaultAnnotationRight">The default annotation right.</param>
        /// <returns></returns>
        Task<string> GetChapterHtmlForDisplayAsync(int chapterNumber, int defaultAnnotationRight);
    }
}
