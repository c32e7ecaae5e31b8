using System;

namespace Zenrizo.BRAVITOR.Clients.Core.Exceptions
{
    /// <summary>
    /// Benutzerdefinierte Ausnahme
    /// </summary>
    public class AddNewBookMarkException : Exception
    {
        /// <inheritdoc />
        public AddNewBookMarkException()
        {}

        /// <inheritdoc />
        public AddNewBookMarkException(string message)
            : base(message)
        {}

        /// <inheritdoc />
        public AddNewBookMarkException(string message, Exception innerException)
            : base(message, innerException)
        {

        }
    }
}
