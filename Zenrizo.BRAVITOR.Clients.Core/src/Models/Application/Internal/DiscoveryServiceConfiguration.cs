/*
 * Picks the discovery service URL for the environment reported by the injected provider. The
 * environment is read again on every get, and one fixed URL exists for each known environment. An
 * unlisted environment value causes the getter to throw instead of falling back to a default.
 */
using Zenrizo.BRAVITOR.Clients.Core.Exceptions;
using Zenrizo.BRAVITOR.Clients.Core.Infrastructure;

namespace Zenrizo.BRAVITOR.Clients.Core.Models.Application.Internal
{
  internal class DiscoveryServiceConfiguration
  {
    private readonly IEnvironmentInfoProvider environmentInfoProvider;

    public DiscoveryServiceConfiguration(IEnvironmentInfoProvider environmentInfoProvider)
    {
      this.environmentInfoProvider = environmentInfoProvider;
    }

    public string DiscoveryServiceUrl
    {
      get
      {
        switch (environmentInfoProvider.CurrentEnvironment)
        {
          case BravitorEnvironment.DEV:
            return "http://localhost:12346/discovery";
          case BravitorEnvironment.INT:
            return "http://int-api.service.example/api/discovery";
          case BravitorEnvironment.DEMO:
            return "http://demo-api.service.example/api/discovery";
          case BravitorEnvironment.UAT:
            return "http://uat-api.service.example/api/discovery";
          case BravitorEnvironment.PROD:
            return "http://api.service.example/api/discovery";
          // Any other enum value, such as one added later, throws
          // InvalidBuildConfigurationException with that value in the message.
          default:
            throw new InvalidBuildConfigurationException(string.Format("{0} is not a supported build configuration", environmentInfoProvider.CurrentEnvironment));
        }
      }
    }
  }
}
