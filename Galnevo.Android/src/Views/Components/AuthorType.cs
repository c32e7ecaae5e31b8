using Zenrizo.BRAVITOR.Clients.Core.UI;

namespace Galnevo.Android.Views.Components
{
    /// <summary>
    /// Values of ExpandableListChildItem.AuthorType.
    /// </summary>
    public static class AuthorType
    {
        /// <summary>
        /// The entry was written by the current user.
        /// </summary>
        public const int User = AnnotationJavaScriptDTO.AuthorTypeOwn;
    }
}
