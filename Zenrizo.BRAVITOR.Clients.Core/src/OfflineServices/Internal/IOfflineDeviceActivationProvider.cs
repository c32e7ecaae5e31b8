/*
 * Offline record of activated devices for each user. StoreActivatedDevicesOfflineAsync saves a
 * list of ActivatedDevice under a user name, and DeviceIsActivatedForOfflineUseAsync answers
 * whether a hardware id counts as activated for that user.
 */
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Threading.Tasks;
using Zenrizo.BRAVITOR.Clients.Core.Models.UserInfo;

namespace Zenrizo.BRAVITOR.Clients.Core.OfflineServices.Internal.Interfaces
{ 
    [SuppressMessage("Microsoft.Maintainabilit", "CA1515:ConsiderMakingPublicTypesInternal", Justification = "Used for uncoupling of type unncessary")]
    internal  interface IOfflineDeviceActivationProvider
    {
        Task<bool> DeviceIsActivatedForOfflineUseAsync(string userName, string deviceHardwareId);
        Task StoreActivatedDevicesOfflineAsync(string userName, IList<ActivatedDevice> activatedDevices);
    }
}
