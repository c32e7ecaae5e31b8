/*
 * Reasons a login can fail. Unknown is the zero default value.
 */
namespace Zenrizo.BRAVITOR.Clients.Core.Messages
{
    public enum LoginErrorType
    {
        Unknown,
        UsernameOrPasswordWrong,
        UnableToCheckPassword,
    }
}
