/*
 * Holds a single Hash string; no hashing is performed here.
 */
namespace Zenrizo.BRAVITOR.Clients.Core.Models.UserInfo.Internal
{
    public class Credentials
    {
        public string Hash { get; set; }
    }
}
