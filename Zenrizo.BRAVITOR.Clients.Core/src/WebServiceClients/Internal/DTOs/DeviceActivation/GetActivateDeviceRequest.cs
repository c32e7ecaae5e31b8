namespace Zenrizo.BRAVITOR.Clients.Core.WebServiceClients.Internal.DTOs.DeviceActivation
{
    /// <summary>
    /// Request that activates one device and names another to deactivate, each by its environment
    /// identifier.
    /// </summary>
    internal class GetActivateDeviceRequest
    {
        /// <summary>
        /// EnvironmentId of currently activated device
        /// Will no longer show up on the activated devices list
        /// </summary>
        public string ActivatedEnvironmentIdentifier { get; set; }

        /// <summary>
        /// To-be-activated device's description
        /// </summary>
        public string ActivateDeviceDescription { get; set; }

        /// <summary>
        /// EnvironmentId of to-be-activated device
        /// </summary>
        public string DeActivatedEnvironmentIdentifier { get; set; }

    }
}
