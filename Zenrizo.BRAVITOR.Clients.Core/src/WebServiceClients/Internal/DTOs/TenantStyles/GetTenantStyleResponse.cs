/*
 * Response with a tenant's style and image lists, plus the InvalidTenant flag for the requested
 * tenant.
 */
using System.Collections.Generic;

namespace Zenrizo.BRAVITOR.Clients.Core.WebServiceClients.Internal.DTOs.TenantStyles
{
    internal class GetTenantStyleResponse
    {
        public IList<TenantStyleDTO> Styles { get; set; }
        public IList<TenantImageDTO> Images { get; set; }
        public bool InvalidTenant { get; set; }
    }
}
