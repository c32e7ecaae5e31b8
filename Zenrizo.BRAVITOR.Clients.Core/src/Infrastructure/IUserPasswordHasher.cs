/*
 * Produces a string hash from a user name together with its password.
 */
namespace Zenrizo.BRAVITOR.Clients.Core.Infrastructure
{
    public interface IUserPasswordHasher
    {
        string GetHashForUserPassword(string userName, string password);
    }
}
