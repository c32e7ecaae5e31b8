/*
 * Result of a tenant style lookup: the styles, a success flag, an error message and an
 * UpdateTenantResult status.
 */
using Zenrizo.BRAVITOR.Clients.Core.Models.Application;
using Zenrizo.BRAVITOR.Clients.Core.DomainServices;

namespace Zenrizo.BRAVITOR.Clients.Core.OnlineServices.Internal
{
    internal class GetTenantStylesResponse
    {
        public TenantStyle Styles { get; set; }
        public bool Success { get; set; }
        public string ErrorMessage { get; set; }
        public UpdateTenantResult Status { get;set; }
    }
}
