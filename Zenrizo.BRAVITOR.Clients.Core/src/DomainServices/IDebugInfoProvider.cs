/*
 * Exposes the current token and the online reading session flag as read-only values.
 */
namespace Zenrizo.BRAVITOR.Clients.Core.DomainServices
{
    public interface IDebugInfoProvider
    {
        string CurrentToken { get; }

        bool IsOnlineReadingSession { get; }
    }
}
