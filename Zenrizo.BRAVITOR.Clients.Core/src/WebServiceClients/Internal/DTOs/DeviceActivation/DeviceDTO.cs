using System;

namespace Zenrizo.BRAVITOR.Clients.Core.WebServiceClients.Internal.DTOs.DeviceActivation
{
    /// <summary>
    /// One activated device. EnvironmentIdentifier is the key that the activation requests refer
    /// to.
    /// </summary>
    internal class DeviceDTO
    {
        /// <summary>
        /// Date and time of activation of the device on the Server
        /// </summary>
        public DateTime Created { get; set; }

        /// <summary>
        /// Optional description for the activated device.
        /// </summary>
        public string Description { get; set; }

        /// <summary>
        /// String to uniquely identify a device/environment.
        /// </summary>
        public string EnvironmentIdentifier { get; set; }
    }
}
