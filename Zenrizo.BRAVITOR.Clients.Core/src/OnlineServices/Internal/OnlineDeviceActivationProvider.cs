/*
 * Registers and lists device activations through a web service, using the logged-in service
 * client. ActivateDeviceAsync sends one PUT that names an environment to activate and one to
 * deactivate. GetActivatedDevicesAsync reads the device list and maps the response objects into
 * domain models. Both methods read ActivatedDevicesUrl from configuration on each call, so the
 * same endpoint serves both the write and the read.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Zenrizo.BRAVITOR.Clients.Core.DomainServices;
using Zenrizo.BRAVITOR.Clients.Core.Messages;
using Zenrizo.BRAVITOR.Clients.Core.Models.UserInfo;
using Zenrizo.BRAVITOR.Clients.Core.OnlineServices.Internal.Interfaces;
using Zenrizo.BRAVITOR.Clients.Core.WebServiceClients.Internal.DTOs.DeviceActivation;
using Zenrizo.BRAVITOR.Clients.Core.WebServiceClients.Internal.Interfaces;

namespace Zenrizo.BRAVITOR.Clients.Core.OnlineServices.Internal
{
    class OnlineDeviceActivationProvider : IOnlineDeviceActivationProvider
    {
        private readonly IConfigurationProvider configurationProvider;
        private readonly ILoggedInServiceClient loggedInServiceClient;

        public OnlineDeviceActivationProvider(ILoggedInServiceClient loggedInServiceClient, IConfigurationProvider configurationProvider)
        {
            this.loggedInServiceClient = loggedInServiceClient;
            this.configurationProvider = configurationProvider;
        }

        /// <summary>
        /// Both identifiers and the description travel in one request body. The method returns
        /// nothing, so any failure can reach callers only as an exception from PutAsync.
        /// </summary>
        public async Task ActivateDeviceAsync(string activateEnvironmentIdentifier, string activateDeviceDescription, string deactivatedEnvironmentIdentifier)
        {
            var getActivateDeviceRequest = new GetActivateDeviceRequest
            {
                ActivatedEnvironmentIdentifier = activateEnvironmentIdentifier, 
                ActivateDeviceDescription = activateDeviceDescription, 
                DeActivatedEnvironmentIdentifier = deactivatedEnvironmentIdentifier
            };
            
            await loggedInServiceClient.PutAsync(configurationProvider.GetWebServiceConfiguration().ActivatedDevicesUrl, getActivateDeviceRequest).ConfigureAwait(false);
        }

        public async Task<ActivatedDevicesResult> GetActivatedDevicesAsync()
        {
            var url = configurationProvider.GetWebServiceConfiguration().ActivatedDevicesUrl;
            // TryGetAsync can yield null, and the check below depends on that.
            var activatedDevicesResponse = await loggedInServiceClient.TryGetAsync<GetActivatedDevicesResponse>(url).ConfigureAwait(false);

            if (activatedDevicesResponse == null)
            {
                // A null response is passed on as a null result, so callers can tell "nothing
                // fetched" apart from "no devices".
                return null;
            }

            // A null device list becomes an empty list, so callers holding a non-null result can
            // enumerate ActivatedDevices without a null check. For example, a response with a
            // maximum of 3 and no list gives a result with a maximum of 3 and zero devices.
            return new ActivatedDevicesResult() 
            { 
                NoOfMaxAllowedActivatedDevices = activatedDevicesResponse.NoOfMaxAllowedActivatedDevices, 
                ActivatedDevices = activatedDevicesResponse.ActivatedDevices != null ? 
                            activatedDevicesResponse.ActivatedDevices
                            .Select(ad => new ActivatedDevice
                                { 
                                    EnvironmentIdentifier = ad.EnvironmentIdentifier, 
                                    Description = ad.Description, 
                                    Created = ad.Created
                                }).ToList() : 
                            new List<ActivatedDevice>() 
            };
        }

    }
}
