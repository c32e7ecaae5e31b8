/*
 * Request that names the tenant whose styles and images are fetched.
 */
namespace Zenrizo.BRAVITOR.Clients.Core.WebServiceClients.Internal.DTOs.TenantStyles
{
    internal class GetTenantStyleRequest
    {
        public string TenantId { get; set; }
    }
}
