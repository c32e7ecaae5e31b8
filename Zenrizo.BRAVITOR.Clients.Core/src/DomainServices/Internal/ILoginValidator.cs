/*
 * Declares checking a username and password, which returns a LoginResult.
 */
using System.Threading.Tasks;
using Zenrizo.BRAVITOR.Clients.Core.Messages;

namespace Zenrizo.BRAVITOR.Clients.Core.DomainServices.Internal
{
    internal interface ILoginValidator
    {
        Task<LoginResult> CheckLoginDataAsync(string username, string password);
    }
}
