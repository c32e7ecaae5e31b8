/*
 * Exception for chapter-loading failures; its single constructor hands a message and the causing
 * exception to the base Exception.
 */
using System;

namespace Zenrizo.BRAVITOR.Clients.Core.Exceptions
{
    /// <summary>
    /// No parameterless or message-only constructor exists, so every throw site must pass an inner
    /// exception argument.
    /// </summary>
    public class UnableToLoadChapterException : Exception
    {
        /// <summary>
        /// Benutzerdefinierte Ausnahme
        /// </summary>
        /// <inheritdoc />
        public UnableToLoadChapterException(string message, Exception innerException)
            : base(message, innerException)
        { }
    }
}
