/*
 * Declares device activation, either automatic or with an environment identifier to deactivate,
 * both returning DeviceActivationStatus. It also declares refreshing and fetching the list of
 * activated devices, and an attempt to restore a session.
 */
using System.Threading.Tasks;
using Zenrizo.BRAVITOR.Clients.Core.Messages;

namespace Zenrizo.BRAVITOR.Clients.Core.DomainServices
{
    public interface IDeviceActivationService
    {
        Task<DeviceActivationStatus> AutoActivateCurrentDeviceAsync();

        Task<DeviceActivationStatus> ActivateCurrentDeviceAsync(string deactivateEnvironmentIdentifier);

        Task UpdateActivatedDevicesAsync();

        Task<ActivatedDevicesResult> GetActivatedDevicesAsync();

        Task TryRestoreSession();
    }
}
