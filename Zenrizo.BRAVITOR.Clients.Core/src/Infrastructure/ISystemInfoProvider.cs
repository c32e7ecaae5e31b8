using System.Threading.Tasks;

namespace Zenrizo.BRAVITOR.Clients.Core.Infrastructure
{
    /// <summary>
    /// Provides base information about the current device and/or operating system or version.
    /// </summary>
    public interface ISystemInfoProvider
    {
        /// <summary>
        /// Gets the system hardware identifier, which is OS/device specific and should persevere across app reinstarts/online updates
        /// </summary>
        Task<string> GetSystemHardwareIdAsync();

        /// <summary>
        /// Gets the device friendly name.
        /// </summary>
        string DeviceFriendlyName { get; }

        /// <summary>
        /// Gets a user friendly system description.
        /// </summary>
        string UserFriendlySystemDescription { get; }
    }
}
