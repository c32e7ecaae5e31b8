/*
 * Loads and saves a user's annotations for one book through the logged-in web service client,
 * using the same configured annotations URL both ways. Loading sends the book id with a
 * since-timestamp. It then packs three annotation groups from the response (the reading user's
 * own, the trainer's public and classmates' public ones) into one time window. Saving wraps a
 * single annotation with its book id in a DTO and sends it with a PUT.
 */
using System;
using System.Linq;
using System.Threading.Tasks;

using Zenrizo.BRAVITOR.Clients.Core.DomainServices;
using Zenrizo.BRAVITOR.Clients.Core.Models.UserContent;
using Zenrizo.BRAVITOR.Clients.Core.Models.UserContent.Internal;
using Zenrizo.BRAVITOR.Clients.Core.OnlineServices.Internal.Interfaces;
using Zenrizo.BRAVITOR.Clients.Core.WebServiceClients.Internal;
using Zenrizo.BRAVITOR.Clients.Core.WebServiceClients.Internal.DTOs.Annotations;
using Zenrizo.BRAVITOR.Clients.Core.WebServiceClients.Internal.Interfaces;
using Zenrizo.BRAVITOR.Common.Core;

namespace Zenrizo.BRAVITOR.Clients.Core.OnlineServices.Internal {
    internal class OnlineAnnotationProvider : IOnlineAnnotationProvider {

        private readonly IConfigurationProvider configurationProvider;
        private readonly ILoggedInServiceClient loggedInServiceClient;

        public OnlineAnnotationProvider(ILoggedInServiceClient loggedInServiceClient,
                                        IConfigurationProvider configurationProvider) {
            this.loggedInServiceClient = loggedInServiceClient;
            this.configurationProvider = configurationProvider;
        }

        public async Task<UserBookAnnotationsTimeWindow> GetAnnotationsAsync(Guid bookId, DateTime sinceServerTimeStamp) {
            var request = new GetAnnotationsRequest {
                BookId = bookId
            };

            GetAnnotationsResponse response =
                await loggedInServiceClient.TryGetAsync<GetAnnotationsResponse>(configurationProvider.GetWebServiceConfiguration().AnnotationsUrl, request,
                    sinceServerTimeStamp).ConfigureAwait(false);

            // Null from TryGetAsync is returned as null, so a missing response stays apart from a
            // window whose lists are empty.
            if (response == null) {
                return null;
            }

            // The window runs from the caller's sinceServerTimeStamp to response.ServerTimeStamp,
            // both server time rather than local time. A later call can therefore start from this
            // window's end.
            return new UserBookAnnotationsTimeWindow(response.ReadingUserAnnotations.Select(x => x.GetAsAnnotation()).ToList(),
                response.TrainerPublicAnnotations.Select(x => x.GetAsAnnotation()).ToList(),
                response.ClassmatesPublicAnnotations.Select(x => x.GetAsAnnotation()).ToList(),
                sinceServerTimeStamp,
                response.ServerTimeStamp);
        }

        public async Task SaveAnnotationAsync(Annotation annotation, Guid bookId) {
            var request = new SaveAnnotationRequest {
                ChangedAnnotation = new AnnotationDTO(annotation, bookId)
            };

            // No response body is read; the task completes once PutAsync finishes.
            await loggedInServiceClient.PutAsync(configurationProvider.GetWebServiceConfiguration().AnnotationsUrl, request).ConfigureAwait(false);
        }
    }
}
