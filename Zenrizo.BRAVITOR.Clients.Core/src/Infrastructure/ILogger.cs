/*
 * Logging contract with Debug, Info, Warn, Error and Fatal levels. The Format variants take a
 * message plus a params data array, and the Error and Fatal overloads can also carry an exception.
 */
using System;

namespace Zenrizo.BRAVITOR.Clients.Core.Infrastructure
{
    public interface ILogger
    {
        void Debug(string message);

        /// <summary>
        /// The data parameter is a params array, so callers may pass zero or more values after the
        /// message.
        /// </summary>
        void DebugFormat(string message, params object[] data);

        [Obsolete("Please pass the thrown execption or create a new exception and user Error(message, exception)")]
        void Error(string message );

        void Error(string message, Exception innerException);

        void Error(Exception exeption);

        void Fatal(string message);

        void Fatal(string message, Exception innerException);

        void Info(string message);

        void InfoFormat(string message, params object[] data);

        void Warn(string message);

        void WarnFormat(string message, params object[] data);
    }
}
