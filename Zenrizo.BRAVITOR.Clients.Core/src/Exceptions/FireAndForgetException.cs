using System;

namespace Zenrizo.BRAVITOR.Clients.Core.Exceptions
{
    /// <summary>
    /// Benutzerdefinierte Ausnahme
    /// </summary>
    public class FireAndForgetException : Exception
    {
        /// <inheritdoc />
        public FireAndForgetException()
        { }

        /// <inheritdoc />
        public FireAndForgetException(string message)
            : base(message)
        { }

        /// <inheritdoc />
        public FireAndForgetException(string message, Exception innerException)
            : base(message, innerException)
        {

        }
    }
}
