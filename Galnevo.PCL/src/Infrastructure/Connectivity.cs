/*
 * Abstract contract for platform-specific network checks: WLAN link, internet reachability
 * overall, via WLAN or via carrier data, and the WLAN SSID.
 */
namespace Galnevo.PCL.Infrastructure
{
    public abstract class Connectivity
    {
        public abstract bool HasConnectivityViaWlan();

        public abstract bool HasInternetConnectivity();

        public abstract bool HasInternetConnectivityViaWlan();

        public abstract bool HasInternetConnectivityViaCarrierDataNetwork();

        public abstract string GetWlanSSID(string interfaceId = "en0");
    }
}
