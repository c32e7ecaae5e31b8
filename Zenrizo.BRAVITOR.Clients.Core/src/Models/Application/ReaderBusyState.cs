using System.Diagnostics.CodeAnalysis;

namespace Zenrizo.BRAVITOR.Clients.Core.Models.Application
{
    /// <summary>
    /// State telling what is currently processed when openign a book.
    /// Should be used to give the user detailed information for entertainment purposes.
    /// </summary>
    public enum ReaderBusyState
    {
        /// <summary>
        /// Stages shown to the user while a book opens; the numeric values are fixed explicitly.
        /// </summary>
        InitializingWebControl = 0,
        LoadingChapterContent = 1,
        LoadingBook = 2,
        LoadingUserContentFromDisc = 3,
        LoadingUserContentFromServer = 4,
        OpenBookWorkflow = 5,
        PreparingBook = 6,
        SavingUserContentToDisc = 7,
        SynchronizingUserContentToServer = 8
    }
}
