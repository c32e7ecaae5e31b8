/*
 * Carries no data; its type alone signals a failed server connection.
 */
namespace Zenrizo.BRAVITOR.Clients.Core.Messages
{
  public class OnlineSessionCannotConnectWithServerMessage
  {
  }
}
