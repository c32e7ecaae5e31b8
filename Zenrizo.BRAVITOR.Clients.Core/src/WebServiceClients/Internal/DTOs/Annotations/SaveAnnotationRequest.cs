namespace Zenrizo.BRAVITOR.Clients.Core.WebServiceClients.Internal.DTOs.Annotations
{
    /// <summary>
    /// Carries one annotation to save. Deletions are sent as an annotation with IsDeleted set.
    /// </summary>
    internal class SaveAnnotationRequest
    {
        /// <summary>
        /// Gets or sets the annotation to save on the server
        /// </summary>
        /// <value>
        /// The annotation to update.
        /// </value>
        public AnnotationDTO ChangedAnnotation { get; set; }
    }
}
