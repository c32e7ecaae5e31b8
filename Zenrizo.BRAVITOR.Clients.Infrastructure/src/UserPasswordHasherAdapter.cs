/*
 * Lets client code hash a user's password through IUserPasswordHasher by passing the user name and
 * password straight to the injected UserPasswordHasher and returning its string unchanged.
 */
using Zenrizo.BRAVITOR.Clients.Core.Infrastructure;
using Zenrizo.BRAVITOR.Crypto.Specific;

namespace Zenrizo.BRAVITOR.Clients.Infrastructure
{
    public class UserPasswordHasherAdapter : IUserPasswordHasher
    {
        private readonly UserPasswordHasher userPasswordHasher;

        public UserPasswordHasherAdapter(UserPasswordHasher userPasswordHasher)
        {
            this.userPasswordHasher = userPasswordHasher;
        }

        public string GetHashForUserPassword(string userName, string password)
        {
            return userPasswordHasher.GetHashForUserPassword(userName, password);
        }
    }
}
