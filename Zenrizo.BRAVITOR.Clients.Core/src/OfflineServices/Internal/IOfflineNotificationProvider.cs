/*
 * Saves and loads the list of Notification objects for offline use. Unlike the providers keyed by
 * user name, it takes no user, so the stored list is not split per user.
 */
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Threading.Tasks;
using Zenrizo.BRAVITOR.Clients.Core.Models.Application;

namespace Zenrizo.BRAVITOR.Clients.Core.OfflineServices.Internal.Interfaces
{
    [SuppressMessage("Microsoft.Maintainabilit", "CA1515:ConsiderMakingPublicTypesInternal", Justification = "Used for uncoupling of type unncessary")]
    internal interface IOfflineNotificationProvider
    {
        Task<IList<Notification>> GetOfflineNotificationsAsync();
        Task SaveOfflineNotificationsAsync(IList<Notification> notifications);
    }
}
