using System;

namespace Zenrizo.BRAVITOR.Clients.Core.Exceptions
{
    /// <summary>
    /// Benutzerdefinierte Ausnahme
    /// </summary>
    public class BookContentNotLoadedException : Exception
    {
        /// <inheritdoc />
        public BookContentNotLoadedException(string message)
            : base(message)
        {
        }

        /// <inheritdoc />
        public BookContentNotLoadedException(string message, Exception innerException)
            : base(message, innerException)
        {
        }
    }
}
