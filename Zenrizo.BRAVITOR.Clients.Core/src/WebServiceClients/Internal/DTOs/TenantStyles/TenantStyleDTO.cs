/*
 * Transfer shape for one tenant style: property name, string value and style type.
 */
namespace Zenrizo.BRAVITOR.Clients.Core.WebServiceClients.Internal.DTOs.TenantStyles
{
    internal class TenantStyleDTO
    {
        public string PropertyName { get; set; }

        public string PropertyValue { get; set; }

        public TenantStyleTypeDTO Type { get; set; }
    }
}
