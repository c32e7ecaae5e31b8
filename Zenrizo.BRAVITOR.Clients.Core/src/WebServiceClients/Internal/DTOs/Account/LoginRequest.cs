/*
 * Request body that carries a username and password for a login call.
 */
namespace Zenrizo.BRAVITOR.Clients.Core.WebServiceClients.Internal.DTOs.Account
{
    internal class LoginRequest
    {
        public string Username { get; set; }

        public string Password { get; set; }
    }
}
