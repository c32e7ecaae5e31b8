/*
 * Callbacks the client implements for online-state events: the server cannot be reached, the
 * session was kicked, the client is not logged in, or the current credentials are invalid.
 */
using System.Diagnostics.CodeAnalysis;

namespace Zenrizo.BRAVITOR.Clients.Core.Infrastructure
{
    public interface IOnlineStateChangedNotificationClientHandler
    {
        void HandleOnlineSessionCannotConnectWithServer();
        void HandleSessionKick();
        void HandleStateChangedNotLoggedInToServer();
        void HandleCurrentCredentialsAreInvalid();
    }
}
