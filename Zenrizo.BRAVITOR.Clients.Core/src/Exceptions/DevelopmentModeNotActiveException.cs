using System;

namespace Zenrizo.BRAVITOR.Clients.Core.Exceptions
{
    /// <summary>
    /// Benutzerdefinierte Ausnahme bei der Ausführung von Methoden, bei welchen
    /// das Entwicklungsmodus noch nicht aktiviert wurde.
    /// </summary>
    public class DevelopmentModeNotActiveException : Exception
    {
        /// <inheritdoc />
        public DevelopmentModeNotActiveException()
        {
        }

        /// <inheritdoc />
        public DevelopmentModeNotActiveException(string message)
            : base(message)
        {
        }

        /// <inheritdoc />
        public DevelopmentModeNotActiveException(string message, Exception innerException)
            : base(message, innerException)
        {
        }
    }
}
