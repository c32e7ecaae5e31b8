/*
 * Lists the outcomes of a tenant update. NoServerConnection is explicitly zero, so it is the
 * default value.
 */
namespace Zenrizo.BRAVITOR.Clients.Core.DomainServices
{
    public enum UpdateTenantResult
    {
        NoServerConnection = 0,
        InvalidTenant,
        Success
    }
}
