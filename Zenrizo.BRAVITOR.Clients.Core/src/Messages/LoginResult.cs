/*
 * Pairs a login status with the kind of error, if any, reported alongside it.
 */
using Zenrizo.BRAVITOR.Clients.Core.Exceptions;

namespace Zenrizo.BRAVITOR.Clients.Core.Messages
{
  public class LoginResult
  {
    public LoginErrorType ErrorType { get; set; }

    public LoginStatus Status { get; set; }
  }
}
