/*
 * Declares synchronous getters for the logging, online reader URL, timer, web service, search and
 * feature toggle configuration sections, alongside asynchronous load and update operations. The
 * HTTP API clients call the web service getter again on each request or response to read the auth
 * header name.
 */
using System.Threading.Tasks;
using Zenrizo.BRAVITOR.Clients.Core.Models.Application;

namespace Zenrizo.BRAVITOR.Clients.Core.DomainServices
{
    public interface IConfigurationProvider
    {
        LoggingConfiguration GetLoggingConfiguration();
        OnlineReaderUrlConfiguration GetOnlineReaderUrlConfiguration();
        TimerConfiguration GetTimerConfiguration();
        WebServiceConfiguration GetWebServiceConfiguration();
        SearchConfiguration GetSearchConfiguration();
        FeatureToggleConfiguration GetFeatureToggleConfiguration();

        Task LoadConfigurationAsync();
        Task UpdateConfigurationAsync();
    }
}
