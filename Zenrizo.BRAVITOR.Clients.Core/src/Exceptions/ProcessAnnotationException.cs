using System;

namespace Zenrizo.BRAVITOR.Clients.Core.Exceptions
{
    /// <summary>
    /// Benutzerdefinierte Ausnahme
    /// </summary>
    public class ProcessAnnotationException : Exception
    {
        /// <inheritdoc />
        public ProcessAnnotationException()
        { }

        /// <inheritdoc />
        public ProcessAnnotationException(string message)
            : base(message)
        { }

        /// <inheritdoc />
        public ProcessAnnotationException(string message, Exception innerException)
            : base(message, innerException)
        { }
    }
}
