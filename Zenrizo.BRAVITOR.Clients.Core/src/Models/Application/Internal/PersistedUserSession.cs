/*
 * Holds the authentication token and user name kept for a stored session.
 */
namespace Zenrizo.BRAVITOR.Clients.Core.Models.Application.Internal
{
  internal class PersistedUserSession
  {
    public string AuthenticationToken { get; set; }

    public string UserName { get; set; }
  }
}
