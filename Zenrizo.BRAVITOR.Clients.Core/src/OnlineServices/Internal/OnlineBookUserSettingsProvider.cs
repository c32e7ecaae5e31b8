using System;
using System.Threading.Tasks;
using Zenrizo.BRAVITOR.Clients.Core.Models.UserInfo;
using Zenrizo.BRAVITOR.Clients.Core.OnlineServices.Internal.Interfaces;
using Zenrizo.BRAVITOR.Clients.Core.WebServiceClients.Internal.DTOs.BookUserSettings;
using Zenrizo.BRAVITOR.Clients.Core.WebServiceClients.Internal.Interfaces;
using Zenrizo.BRAVITOR.Common.Core.BookContent;

namespace Zenrizo.BRAVITOR.Clients.Core.OnlineServices.Internal
{
    /// <summary>
    /// Provides and stores the book user settings that were obtained from the server.
    /// </summary>
    internal class OnlineBookUserSettingsProvider : IOnlineBookUserSettingsProvider
    {
        /// <summary>
        /// Both dependencies are supplied by the caller and only read; this class holds no state of
        /// its own between calls.
        /// </summary>
        private readonly DomainServices.IConfigurationProvider configurationProvider;
        private readonly ILoggedInServiceClient loggedInServiceClient;

        public OnlineBookUserSettingsProvider(ILoggedInServiceClient loggedInServiceClient, DomainServices.IConfigurationProvider configurationProvider)
        {
            this.loggedInServiceClient = loggedInServiceClient;
            this.configurationProvider = configurationProvider;
        }

        /// <summary>
        /// Gets the book user settings for the specified book from the online service.
        /// </summary>
        /// <param name="bookId">The book identifier.</param>
        /// <returns>
        /// A <see cref="Task{T}"/> that represents the asynchronous operation. The value of the <see cref="Task{T}.Result"/> parameter contains the book user settings for the specified book from the online service or null in case the online service did not have book user settings for the specified book.
        /// </returns>
        public async Task<BookUserSettings> GetBookUserSettingsAsync(Guid bookId)
        {
            var request = new GetBookUserSettingsRequest { BookId = bookId };
            // The settings address is looked up on every call rather than in the constructor, so a
            // configuration reloaded later is picked up without rebuilding this provider.
            var bookUserSettingsResponse = await this.loggedInServiceClient.TryGetAsync<GetBookUserSettingsResponse>(this.configurationProvider.GetWebServiceConfiguration().BookUserSettingsUrl, request).ConfigureAwait(false);

            // A null response from TryGetAsync is passed on as null, which callers read as the
            // service having no settings for this book.
            if (bookUserSettingsResponse == null)
                return null;

            // The response is mapped field by field into the model; a field added to the response
            // is not carried over unless it is also added here.
            return new BookUserSettings
            {
                ChapterNumber = bookUserSettingsResponse.ChapterNumber,
                CurrentElementId = BravitorId.ParseNullable(bookUserSettingsResponse.CurrentElementId),
                CurrentlyReading = bookUserSettingsResponse.CurrentlyReading,
                CurrentVersion = bookUserSettingsResponse.CurrentVersion,
            };
        }

        /// <summary>
        /// Updates the book user settings for the specified book on the online service.
        /// </summary>
        /// <param name="bookId">The book identifier.</param>
        /// <param name="settings">The new book user settings.</param>
        /// <returns>
        /// A <see cref="Task"/> that represents the asynchronous operation.
        /// </returns>
        public async Task UpdateBookUserSettingsAsync(Guid bookId, BookUserSettings settings)
        {
            // ChapterNumber is nullable here but the request needs a value, so a missing chapter
            // is sent as 0. CurrentElementId is sent as text, the reverse of the
            // BravitorId.ParseNullable used when reading.
            var request = new UpdateBookUserSettingsRequest { BookId = bookId, ChapterNumber = settings.ChapterNumber ?? 0, CurrentElementId = settings.CurrentElementId.ToString(), CurrentlyReading = settings.CurrentlyReading, CurrentVersion = settings.CurrentVersion};
            await this.loggedInServiceClient.PutAsync(this.configurationProvider.GetWebServiceConfiguration().BookUserSettingsUrl, request).ConfigureAwait(false);
        }
    }
}
