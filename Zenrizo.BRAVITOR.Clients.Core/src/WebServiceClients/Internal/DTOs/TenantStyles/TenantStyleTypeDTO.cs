/*
 * Transfer form of the tenant style types, with the same members in the same order as
 * TenantStyleItemType.
 */
using System.Diagnostics.CodeAnalysis;

namespace Zenrizo.BRAVITOR.Clients.Core.WebServiceClients.Internal.DTOs.TenantStyles
{
    internal enum TenantStyleTypeDTO
    {
        Color,
        Stylesheet,
        ConfigurationItem
    }
}
