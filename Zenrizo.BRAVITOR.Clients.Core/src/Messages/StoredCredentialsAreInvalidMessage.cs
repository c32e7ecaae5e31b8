
namespace Zenrizo.BRAVITOR.Clients.Core.Messages
{
    /// <summary>
    /// Used to signal that the clientapp's <see cref="IAuthenticator.IsAuthenticated"/> property must be rechecked.
    /// </summary>
    public class StoredCredentialsAreInvalidMessage
    {
        
    }
}
