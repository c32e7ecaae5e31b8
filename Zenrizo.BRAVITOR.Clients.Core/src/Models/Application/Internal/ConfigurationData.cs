/*
 * Groups every application configuration section into one object. ProspectiveConfigurationData
 * derives from it and can be built by copying these sections from an existing instance.
 */
namespace Zenrizo.BRAVITOR.Clients.Core.Models.Application.Internal
{
    internal class ConfigurationData
    {
        public LoggingConfiguration LoggingConfiguration { get; set; }

        public OnlineReaderUrlConfiguration OnlineReaderUrlConfiguration { get; set; }

        public TimerConfiguration TimerConfiguration { get; set; }

        public WebServiceConfiguration WebServiceConfiguration { get; set; }

        public SearchConfiguration SearchConfiguration { get; set; }

        public FeatureToggleConfiguration FeatureToggleConfiguration { get; set; }
    }
}
