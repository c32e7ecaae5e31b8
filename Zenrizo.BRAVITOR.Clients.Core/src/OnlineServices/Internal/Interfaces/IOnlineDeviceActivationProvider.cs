/*
 * Server calls for device activation. GetActivatedDevicesAsync returns an ActivatedDevicesResult,
 * and ActivateDeviceAsync activates one environment identifier with a description while naming
 * another identifier to deactivate.
 */
using System.Diagnostics.CodeAnalysis;
using System.Threading.Tasks;
using Zenrizo.BRAVITOR.Clients.Core.Messages;

namespace Zenrizo.BRAVITOR.Clients.Core.OnlineServices.Internal.Interfaces
{
    [SuppressMessage("Microsoft.Maintainabilit", "CA1515:ConsiderMakingPublicTypesInternal", Justification = "Used for uncoupling of type unncessary")]
    internal interface IOnlineDeviceActivationProvider
    {
        Task ActivateDeviceAsync(string activateEnvironmentIdentifier, string activateDeviceDescription, string deactivatedEnvironmentIdentifier);
        Task<ActivatedDevicesResult> GetActivatedDevicesAsync();
    }
}
