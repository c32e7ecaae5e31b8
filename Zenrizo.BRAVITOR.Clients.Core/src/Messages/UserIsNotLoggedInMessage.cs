/*
 * Carries no data; its type alone signals that no user is logged in.
 */
namespace Zenrizo.BRAVITOR.Clients.Core.Messages
{
  public class UserIsNotLoggedInMessage
  {
  }
}
