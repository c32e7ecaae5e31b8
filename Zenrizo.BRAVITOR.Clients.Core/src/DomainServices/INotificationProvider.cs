/*
 * Declares fetching the latest Notification for a given language string.
 */
using System.Threading.Tasks;
using Zenrizo.BRAVITOR.Clients.Core.Models.Application;

namespace Zenrizo.BRAVITOR.Clients.Core.DomainServices
{
    public interface INotificationProvider
    {
        Task<Notification> GetLatestNotificationForSpecificLanguageAsync(string language);
    }
}
