/*
 * Extends the read-only connection state with calls that report events. These cover the standard
 * and fallback servers being reached or not, proxy authentication being required, the server
 * requesting authentication, and the session being kicked by the server. It also declares clearing
 * the session and credentials.
 */
using System.Threading.Tasks;

namespace Zenrizo.BRAVITOR.Clients.Core.DomainServices.Internal
{
    internal interface IServerConnectionStateManager : IServerConnectionStateProvider
    {
        Task CleanSessionAndCredentials();

        void FallbackServerWasNotReachedSuccessfully();

        void FallbackServerWasReachedSuccessfully();

        void ProxyAuthenticationRequired();

        Task ServerRequestsAuthentificationAsync();

        void ServerWasNotReachedSuccessfully();

        void ServerWasReachedSuccessfully();

        Task SessionWasKickedByServerAsync();
    }
}
