/*
 * Represents an HTTP request failure with status code 407. The code is fixed on the base
 * exception, so callers supply only the message and, optionally, the inner exception.
 */
using System;

namespace Zenrizo.BRAVITOR.Clients.Core.Exceptions
{
    public class HttpServiceProxyAuthenticationRequiredException : HttpServiceRequestException
    {
        public HttpServiceProxyAuthenticationRequiredException(string message)
            : base(message, 407)
        {

        }

        public HttpServiceProxyAuthenticationRequiredException(string message, Exception innerException)
            : base(message, 407, innerException)
        {

        }
    }
}
