/*
 * Exposes read-only connection flags for the standard and fallback servers, the login state and
 * the need for proxy credentials, plus an event raised when the connection state changes.
 */
using System;

namespace Zenrizo.BRAVITOR.Clients.Core.DomainServices
{
    public interface IServerConnectionStateProvider
    {
        event Action ServerConnectionStateChanged;

        bool CanConnectToServer { get; }
        bool CanConnectToFallbackServer { get; }

        bool IsFallbackModeActive { get; }
        bool LoggedInToServer { get; }
        bool ProxyCredentialsRequired { get; }
    }
}
