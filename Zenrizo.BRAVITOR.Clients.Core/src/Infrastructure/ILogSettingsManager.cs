/*
 * Contract for loading the log configuration and for turning remote logging on or off.
 */
namespace Zenrizo.BRAVITOR.Clients.Core.Infrastructure
{
    public interface ILogSettingsManager
    {
        void DisableRemoteLogging();
        void EnableRemoteLogging();
        void InitializeConfiguration();
    }
}
