/*
 * Exception that stores a book Guid and builds its message from that Guid instead of from a
 * constructor argument.
 */
using System;

namespace Zenrizo.BRAVITOR.Clients.Core.Exceptions
{
    public class UserHasNoLicenseException : Exception
    {
        private readonly Guid bookId;

        public UserHasNoLicenseException()
        {
            // NOP
        }

        public UserHasNoLicenseException(Guid bookId)
        {
            this.bookId = bookId;
        }

        /// <summary>
        /// Neither constructor passes a message to the base Exception, so this override is the only
        /// source of the message text.
        /// </summary>
        public override string Message
        {
            get
            {
                return string.Format("User has no valid license for book '{0}'", bookId);
            }
        }
    }
}
