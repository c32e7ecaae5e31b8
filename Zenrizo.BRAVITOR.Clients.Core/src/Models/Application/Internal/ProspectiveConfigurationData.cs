/*
 * A ConfigurationData subtype that can be created empty or from an existing ConfigurationData by
 * copying each section.
 */
namespace Zenrizo.BRAVITOR.Clients.Core.Models.Application.Internal
{
    internal class ProspectiveConfigurationData : ConfigurationData
    {
        /// <summary>
        /// Leaves every section at its default, unset value.
        /// </summary>
        public ProspectiveConfigurationData()
        {
        }

        /// <summary>
        /// Converts a <see cref="ConfigurationData"/> representation directly into a <see cref="ProspectiveConfigurationData"/>.
        /// </summary>
        public ProspectiveConfigurationData(ConfigurationData configurationData)
        {
            // Sections are assigned rather than cloned, so class-typed sections such as
            // SearchConfiguration are shared with the source object. A null argument fails on this
            // first access.
            this.FeatureToggleConfiguration = configurationData.FeatureToggleConfiguration;
            this.LoggingConfiguration = configurationData.LoggingConfiguration;
            this.OnlineReaderUrlConfiguration = configurationData.OnlineReaderUrlConfiguration;
            this.SearchConfiguration = configurationData.SearchConfiguration;
            this.TimerConfiguration = configurationData.TimerConfiguration;
            this.WebServiceConfiguration = configurationData.WebServiceConfiguration;
        }
    }
}
