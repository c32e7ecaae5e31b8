/*
 * Carries no data; its type alone signals a logout request.
 */
namespace Zenrizo.BRAVITOR.Clients.Core.Messages
{
  public class UserRequestedLogoutMessage
  {
  }
}
