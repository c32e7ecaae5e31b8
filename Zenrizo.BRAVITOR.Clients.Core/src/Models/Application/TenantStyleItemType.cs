/*
 * Kinds of tenant style items: colors, stylesheets and configuration items, numbered 0 to 2.
 */
using System.Diagnostics.CodeAnalysis;

namespace Zenrizo.BRAVITOR.Clients.Core.Models.Application
{
    /// <summary>
    /// Tenant Resource Type
    /// </summary>
    public enum TenantStyleItemType
    {
        Color,
        Stylesheet,
        ConfigurationItem
    }
}
