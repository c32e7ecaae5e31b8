/*
 * Represents an HTTP request failure with status code 406. The code is set on the base exception,
 * so callers give only the message and, optionally, the inner exception.
 */
using System;

namespace Zenrizo.BRAVITOR.Clients.Core.Exceptions
{
    public class RequestNotAcceptableException : HttpServiceRequestException
    {
        public RequestNotAcceptableException(string message)
            : base(message, 406)
        {

        }

        public RequestNotAcceptableException(string message, Exception innerException)
            : base(message, 406, innerException)
        {

        }
    }
}
