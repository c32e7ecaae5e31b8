/*
 * Carries an HTTP status code alongside the usual message and inner exception. Subclasses pass
 * their fixed code through these constructors, and ToString puts the code in front of the standard
 * exception text.
 */
using System;

namespace Zenrizo.BRAVITOR.Clients.Core.Exceptions
{
    public class HttpServiceRequestException : Exception
    {
        private readonly int statusCode;

        public HttpServiceRequestException(string message, int statusCode)
            : base(message)
        {
            this.statusCode = statusCode;
        }

        public HttpServiceRequestException(string message, int statusCode, Exception innerException)
            : base(message, innerException)
        {
            this.statusCode = statusCode;
        }

        public int StatusCode
        {
            get { return statusCode; }
        }

        /// <summary>
        /// No separator is added, so the result reads "Status Code: '406'" followed immediately by
        /// the base text, which starts with the exception type name.
        /// </summary>
        public override string ToString()
        {
            return string.Format("Status Code: '{0}'", StatusCode) + base.ToString();
        }
    }
}
