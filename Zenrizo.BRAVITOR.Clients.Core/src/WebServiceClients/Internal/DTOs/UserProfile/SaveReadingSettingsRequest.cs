namespace Zenrizo.BRAVITOR.Clients.Core.WebServiceClients.Internal.DTOs.UserProfile 
{
    /// <summary>
    /// Reading settings to save. FontSize may be null.
    /// </summary>
    internal class SaveReadingSettingsRequest
    {
        /// <summary>
        /// The annotation filter to use.
        /// </summary>
        public string AnnotationFilter { get; set; }

        /// <summary>
        /// The Font to use.
        /// </summary>
        public string Font { get; set; }

        /// <summary>
        /// The Font size to use.
        /// </summary>
        public int? FontSize { get; set; }
    }
}
