using System;

namespace Zenrizo.BRAVITOR.Clients.Core.BkhUtilities.Internal
{
    /// <summary>
    /// The server refused an annotation or bookmark as not acceptable; the message names the item.
    /// </summary>
    internal class RefusedAnnotionOrBookmarkException : Exception
    {
        public RefusedAnnotionOrBookmarkException(Guid id, short bookVersion, DateTime created, DateTime modified, bool isDeleted)
            : base(string.Format("The server refused the annotation or bookmark. Id '{0}', BookVersion '{1}', Created '{2}', Modified '{3}', IsDeleted '{4}'", id, bookVersion, created, modified, isDeleted))
        {

        }
    }
}
