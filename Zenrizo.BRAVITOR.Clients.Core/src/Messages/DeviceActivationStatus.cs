using Zenrizo.BRAVITOR.Clients.Core.Models.Application;
using Zenrizo.BRAVITOR.Clients.Core.Models.UserInfo;
using System.Diagnostics.CodeAnalysis;

namespace Zenrizo.BRAVITOR.Clients.Core.Messages
{
    /// <summary>
    /// Device activation result status enum.
    /// </summary>
    public enum DeviceActivationStatus
    {
        /// <summary>
        /// Activation succeeded.
        /// </summary>
        Activated = 0,

        /// <summary>
        /// Activation not possible because device limit reached and user must deactivate another device himself.
        /// Server responses with a list of already activated devices.
        /// </summary>
        LimitReachedDeactivationOfOtherRequired = 1,

        /// <summary>
        /// Activation not possible because device limit reached and the server is configured to do an automatic activation.
        /// Server responses the NOT activated devices.
        /// </summary>
        ActivationFailed = 2,
    }
}
