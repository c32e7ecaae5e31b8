/*
 * Declares a synchronous, parameterless source of default ConfigurationData.
 */
using Zenrizo.BRAVITOR.Clients.Core.Models.Application.Internal;
using JetBrains.Annotations;

namespace Zenrizo.BRAVITOR.Clients.Core.DomainServices.Internal
{
    internal interface IDefaultConfigurationProvider
    {
        ConfigurationData GetDefaultConfiguration();        
    }
}
