using System;
using System.Collections.Generic;

namespace Zenrizo.BRAVITOR.Clients.Core.WebServiceClients.Internal.DTOs.Annotations
{
    /// <summary>
    /// Annotations come in three separate groups: the reader's own, public ones from classmates and
    /// public ones from trainers. ServerTimeStamp marks the server state that the lists reflect.
    /// </summary>
    internal class GetAnnotationsResponse
    {
        /// <summary>
        /// The list of saved annotations for the current user on the server
        /// </summary>
        public IEnumerable<AnnotationDTO> ReadingUserAnnotations { get; set; }

        /// <summary>
        /// The list of saved annotations for all of the current user's classmates
        /// on the server. (That a currently reading the specified book)
        /// </summary>
        public IEnumerable<AnnotationDTO> ClassmatesPublicAnnotations { get; set; }

        /// <summary>
        /// Ther list of saved annotations for all trainers accociated with the user
        /// currently reading the specified book on ther server
        /// </summary>
        public IEnumerable<AnnotationDTO> TrainerPublicAnnotations { get; set; }

        /// <summary>
        /// The server timestamp of the last save to the server.
        /// </summary>
        public DateTime ServerTimeStamp { get; set; }

        /// <summary>
        /// The requested Books Id
        /// </summary>
        public Guid BookId { get; set; }

        /// <summary>
        /// The used user's id
        /// </summary>
        public Guid UserId { get; set; }
    }
}
