using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Zenrizo.BRAVITOR.Clients.Core.Models.UserInfo;
using Zenrizo.BRAVITOR.Clients.Core.OfflineServices.Internal.Interfaces;
using Zenrizo.BRAVITOR.Clients.Core.Storage.Internal;

namespace Zenrizo.BRAVITOR.Clients.Core.OfflineServices.Internal
{
    /// <summary>
    /// provides activation data for offline devices
    /// </summary>
    internal class OfflineDeviceActivationProvider : IOfflineDeviceActivationProvider
    {
        /// <summary>
        /// One list of activated devices is kept per user name, so checks for one user never see
        /// another user's devices.
        /// </summary>
        private readonly IUserSpecificDataStorage <IList<ActivatedDevice>>storage;

        public OfflineDeviceActivationProvider(IUserSpecificDataStorage<IList<ActivatedDevice>> storage)
        {
            this.storage = storage;
        }

        #region IOfflineDeviceActivationProvider implementation

        
        /// <summary>
        /// checks the activation state of a device regarding offline use
        /// </summary>
        /// <param name="userName">name of user</param>
        /// <param name="deviceHardwareId">device id</param>
        public async Task<bool> DeviceIsActivatedForOfflineUseAsync(string userName, string deviceHardwareId)
        {
            var activatedDevices = await this.storage.LoadAsync(userName).ConfigureAwait(false);
            // A user with no stored list gets false here instead of an exception, so a device
            // counts as activated only if it was saved earlier.
            if (activatedDevices != null)
            {
                // Equals compares strings exactly and is case-sensitive; an entry whose
                // EnvironmentIdentifier is null throws here.
                return activatedDevices.Any(d => d.EnvironmentIdentifier.Equals(deviceHardwareId));
            }
            return false;
        }

        /// <summary>
        /// stores list of devices activated for offline use
        /// </summary>
        /// <param name="userName">name of user</param>
        /// <param name="activatedDevices">device data</param>
        public async Task StoreActivatedDevicesOfflineAsync(string userName, IList<ActivatedDevice> activatedDevices)
        {
            // The given list is saved as the user's whole list, so devices left out of it stop
            // counting as activated.
            await this.storage.SaveAsync(userName, activatedDevices).ConfigureAwait(false);
        }

        #endregion
    }
}
