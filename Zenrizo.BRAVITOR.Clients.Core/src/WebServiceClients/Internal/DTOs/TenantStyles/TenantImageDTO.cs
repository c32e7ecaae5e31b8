/*
 * One tenant image: a resource key paired with its raw byte data.
 */
namespace Zenrizo.BRAVITOR.Clients.Core.WebServiceClients.Internal.DTOs.TenantStyles
{
    internal class TenantImageDTO
    {
        public string ResourceKey { get; set; }
        public byte[] Data { get; set; }
    }
}
