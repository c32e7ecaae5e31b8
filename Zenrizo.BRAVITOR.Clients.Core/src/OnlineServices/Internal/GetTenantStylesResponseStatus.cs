/*
 * Outcome of a tenant style request: success, an invalid tenant, or no server connection.
 */
using System.Diagnostics.CodeAnalysis;

namespace Zenrizo.BRAVITOR.Clients.Core.OnlineServices.Internal
{
    internal enum GetTenantStylesResponseStatus
    {
        Success,
        InvalidTenant,
        NoServerConnection
    }
}
