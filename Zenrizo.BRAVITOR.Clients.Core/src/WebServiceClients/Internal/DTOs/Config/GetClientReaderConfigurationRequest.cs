/*
 * Request body naming the tenant whose reader configuration is wanted.
 */
namespace Zenrizo.BRAVITOR.Clients.Core.WebServiceClients.Internal.DTOs.Config
{
	internal class GetClientReaderConfigurationRequest
	{
        public string TenantId { get; set; }
	}
}
