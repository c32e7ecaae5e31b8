using System;
using System.Collections.Generic;

namespace Zenrizo.BRAVITOR.Clients.Core.WebServiceClients.Internal.DTOs.DeviceActivation
{
    /// <summary>
    /// Activated devices, together with the most the user may have. Comparing the count with
    /// NoOfMaxAllowedActivatedDevices shows whether another device can be activated.
    /// </summary>
    internal class GetActivatedDevicesResponse
    {
        /// <summary>
        /// User devices currently activated on the server
        /// </summary>
        public IEnumerable<DeviceDTO> ActivatedDevices { get; set; }

        /// <summary>
        /// Number of currently activated devices is a user may activate at maximum
        /// </summary>
        public int NoOfMaxAllowedActivatedDevices { get; set; }

        /// <summary>
        /// UserId of currently logged in user
        /// </summary>
        public Guid UserId { get; set; }
    }
}
