/*
 * Carries no data; sending it signals that the session was kicked.
 */
namespace Zenrizo.BRAVITOR.Clients.Core.Messages
{
  public class SessionWasKickedMessage
  {
  }
}
