/*
 * Outcome of a login attempt. Failed is the zero default value.
 */
using System.Diagnostics.CodeAnalysis;

namespace Zenrizo.BRAVITOR.Clients.Core.Messages
{
    public enum LoginStatus
    {
        Failed,
        Successfull
    }
}
