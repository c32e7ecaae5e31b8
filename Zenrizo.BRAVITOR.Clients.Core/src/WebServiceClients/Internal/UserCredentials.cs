/*
 * Holds a user name and a password as plain settable properties.
 */
namespace Zenrizo.BRAVITOR.Clients.Core.WebServiceClients.Internal
{
    internal class UserCredentials
    {
        public string Password { get; set; }

        public string UserName { get; set; }
    }
}
