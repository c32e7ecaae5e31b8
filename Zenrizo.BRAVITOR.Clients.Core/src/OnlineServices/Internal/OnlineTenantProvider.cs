using System;
using System.Linq;
using System.Threading.Tasks;
using Zenrizo.BRAVITOR.Clients.Core.DomainServices;
using Zenrizo.BRAVITOR.Clients.Core.Models.Application;
using Zenrizo.BRAVITOR.Clients.Core.OnlineServices.Internal.Interfaces;
using Zenrizo.BRAVITOR.Clients.Core.WebServiceClients.Internal.DTOs.TenantStyles;
using Zenrizo.BRAVITOR.Clients.Core.WebServiceClients.Internal.Interfaces;

namespace Zenrizo.BRAVITOR.Clients.Core.OnlineServices.Internal
{
    /// <summary>
    /// Implements the data access implementation for tenant specific data store to access the
    /// online service based functionality.
    /// </summary>
    internal class OnlineTenantProvider : IOnlineTenantProvider
    {
        /// <summary>
        ///     The configuration provider.
        /// </summary>
        private readonly IConfigurationProvider configurationProvider;

        /// <summary>
        ///     The service client.
        /// </summary>
        private readonly IServiceClient serviceClient;

        /// <summary>
        ///     Initializes a new instance of the <see cref="OnlineTenantProvider" /> class.
        /// </summary>
        /// <param name="serviceClient">The service client.</param>
        /// <param name="configurationProvider">The configuration provider.</param>
        public OnlineTenantProvider(IServiceClient serviceClient, IConfigurationProvider configurationProvider)
        {
            this.serviceClient = serviceClient;
            this.configurationProvider = configurationProvider;
        }

        /// <summary>
        /// Gets the latest tenant styles for a specific tenant id.
        /// </summary>
        /// <param name="tenantId">The tenant identifier.</param>
        /// <returns>The response of get tenant style request.</returns>
        public async Task<GetTenantStylesResponse> GetTenantStylesAsync(string tenantId)
        {
            // The style service goes through the plain service client, not the logged in one used
            // for bookmarks.
            var url = this.configurationProvider.GetWebServiceConfiguration().TenantStyleServiceUrl;
            var request = new GetTenantStyleRequest { TenantId = tenantId };
            // Unlike the bookmark calls, this await keeps the captured context because
            // ConfigureAwait is not applied.
            var response = await this.serviceClient.TryGetAsync<GetTenantStyleResponse>(url, request);
            // A null response is reported as a missing server connection; the checks run in this
            // order, so InvalidTenant is only read on a non-null response.
            if (response == null)
            {
                return new GetTenantStylesResponse { Status = UpdateTenantResult.NoServerConnection };
            }

            if (response.InvalidTenant)
            {
                // An invalid tenant returns a status with no styles, so callers must check Status
                // before reading Styles.
                return new GetTenantStylesResponse { Status = UpdateTenantResult.InvalidTenant };
            }

            // Styles and Images are read without null checks and copied into new lists, so both
            // collections must be present on a valid tenant response.
            return new GetTenantStylesResponse
                       {
                           Styles = new TenantStyle
                                        {
                                            Styles = response.Styles.Select(
                                                c => new TenantStyleItem()
                                                         {
                                                             Key = c.PropertyName,
                                                             Value = c.PropertyValue,
                                                             Type = (TenantStyleItemType)Enum.ToObject(typeof(TenantStyleItemType), c.Type)
                                                         })
                                                .ToList(),
                                            Images = response.Images.Select(
                                                i => new TenantStyleImage
                                                         {
                                                             ResourceKey = i.ResourceKey,
                                                             Data = i.Data
                                                         }).ToList()
                                        },
                           Status = UpdateTenantResult.Success
                       };
        }
    }
}
