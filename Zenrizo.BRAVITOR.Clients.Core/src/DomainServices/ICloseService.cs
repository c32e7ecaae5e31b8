/*
 * Declares logout, with optional ReaderBusyProgressInfo progress reporting, and removal of
 * persisted credentials returning a bool.
 */
using System;
using System.Threading.Tasks;
using Zenrizo.BRAVITOR.Clients.Core.Messages;

namespace Zenrizo.BRAVITOR.Clients.Core.DomainServices
{
    public interface ICloseService
    {
        Task LogoutAsync(IProgress<ReaderBusyProgressInfo> progress = null);

        Task<bool> RemovePersistedCredentialsAsync();
    }
}
