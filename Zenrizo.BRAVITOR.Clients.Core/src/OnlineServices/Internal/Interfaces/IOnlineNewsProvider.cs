/*
 * Fetches news items from the server. ValidateNewsUrl returns a string for a given language ISO
 * code.
 */
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Threading.Tasks;
using Zenrizo.BRAVITOR.Clients.Core.Models.Application;

namespace Zenrizo.BRAVITOR.Clients.Core.OnlineServices.Internal.Interfaces
{
    [SuppressMessage("Microsoft.Maintainabilit", "CA1515:ConsiderMakingPublicTypesInternal", Justification = "Used for uncoupling of type unncessary")]
    internal interface IOnlineNewsProvider
    {
        Task<IEnumerable<News>> GetNewsAsync();
        Task<string> ValidateNewsUrl(string languageIsoCode);
    }
}
