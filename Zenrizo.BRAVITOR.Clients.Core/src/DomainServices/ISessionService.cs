/*
 * Declares restoring a session and switching online reading session mode on or off.
 */
using System.Threading.Tasks;

namespace Zenrizo.BRAVITOR.Clients.Core.DomainServices
{
    public interface ISessionService
    {
        Task TryRestoreSessionAsync();

        void SetOnlineReadingSessionMode(bool isOnlineReadingSession);
    }
}
