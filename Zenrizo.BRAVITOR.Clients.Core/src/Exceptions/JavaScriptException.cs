using System;

namespace Zenrizo.BRAVITOR.Clients.Core.Exceptions
{
    /// <summary>
    /// Benutzerdefinierte Exception bei JavaScript-Ausführungsproblemen
    /// </summary>
    public class JavaScriptException : Exception
    {
        /// <inheritdoc />
        public JavaScriptException() { }

        /// <inheritdoc />
        public JavaScriptException(string message)
            : base(message)
        {
        }

        /// <inheritdoc />
        public JavaScriptException(string message, Exception innerException)
            : base(message, innerException)
        {
        }
    }
}
