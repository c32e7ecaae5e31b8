/*
 * Holds on/off switches for optional features, such as whether users may switch tenants.
 */
namespace Zenrizo.BRAVITOR.Clients.Core.Models.Application
{
    public class FeatureToggleConfiguration
    {
        public bool AllowTenantSwitching { get; set; }
    }
}
