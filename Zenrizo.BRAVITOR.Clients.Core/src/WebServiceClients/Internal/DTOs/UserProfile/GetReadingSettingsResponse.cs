namespace Zenrizo.BRAVITOR.Clients.Core.WebServiceClients.Internal.DTOs.UserProfile
{
    /// <summary>
    /// Reading settings. A null FontSize means no size has been stored.
    /// </summary>
    internal class GetReadingSettingsResponse
    {
        /// <summary>
        /// The filter to be applied for annotations.
        /// </summary>
        public string AnnotationFilter { get; set; }

        /// <summary>
        /// The font to use.
        /// </summary>
        public string Font { get; set; }

        /// <summary>
        /// The font size to use.
        /// </summary>
        public int? FontSize { get; set; }
    }
}
