namespace Zenrizo.BRAVITOR.Clients.Core.Models
{
    /// <summary>
    /// Corresponds to nicest existing size on the WebService server of a certain book id.
    /// Thumbnails are not stored per bookname and version but per id, because their visual appearance
    /// should not change normally.
    /// </summary>
    public enum ThumbnailSize
    {
        /// <summary>
        /// Thumbnails are stored per book id and not per version.
        /// </summary>
        Small,
        Large,
        XLarge,
    }
}
