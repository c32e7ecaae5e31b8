/*
 * Declares fetching a sequence of News items, and validating a news URL for a language ISO code,
 * which returns a string.
 */
using System.Collections;
using System.Collections.Generic;
using System.Threading.Tasks;
using Zenrizo.BRAVITOR.Clients.Core.Models.Application;

namespace Zenrizo.BRAVITOR.Clients.Core.DomainServices
{
    public interface INewsProvider
    {
        Task<IEnumerable<News>> GetNewsAsync();
        Task<string> ValidateNewsUrl(string languageIsoCode);
    }
}
