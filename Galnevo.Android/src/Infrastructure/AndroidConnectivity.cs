/*
 * Answers connectivity questions through Android system services looked up via the stored Context.
 * The link checks ask ConnectivityManager about the active network. The internet check does a real
 * HTTP download, and the combined "internet via" methods run the cheap link check first so the
 * download only happens when the link type matches. Any download failure is logged, sent to the
 * crash report manager from the service locator, and returned as false.
 */
using Android.Content;
using Galnevo.PCL.Infrastructure;
using System;
using System.Net;
using Galnevo.PCL.Interfaces;
using Galnevo.PCL.Infrastructure;

namespace Galnevo.Android.Infrastructure
{
    public class AndroidConnectivity : Connectivity
    {
        /// <summary>
        /// Every method resolves its system service through this, so it must be non-null for any
        /// call.
        /// </summary>
        private readonly Context context;

        public AndroidConnectivity(Context context)
        {
            this.context = context;
        }

        public override string GetWlanSSID(string interfaceId)
        {
            var wifiManager = (global::Android.Net.Wifi.WifiManager)context.GetSystemService(Context.WifiService);
            return wifiManager?.ConnectionInfo.BSSID; //returns the basic service set identifier?
        }

        public bool HasConnectivity()
        {
            var connectivityManager = (global::Android.Net.ConnectivityManager)context.GetSystemService(Context.ConnectivityService);
            // Returns false when the service is unavailable, when there is no active network, or
            // when the active network exists but is not connected.
            return connectivityManager != null && connectivityManager.ActiveNetworkInfo != null && connectivityManager.ActiveNetworkInfo.IsConnected;

        }

        public bool HasConnectivityViaCarrierDataNetwork()
        {
            var connectivityManager = (global::Android.Net.ConnectivityManager)context.GetSystemService(Context.ConnectivityService);
            // Unlike HasConnectivity, this tests only the active network's type and not
            // IsConnected.
            return connectivityManager != null && connectivityManager.ActiveNetworkInfo != null && connectivityManager.ActiveNetworkInfo.Type == global::Android.Net.ConnectivityType.Mobile;
        }

        public override bool HasConnectivityViaWlan()
        {
            var connectivityManager = (global::Android.Net.ConnectivityManager)context.GetSystemService(Context.ConnectivityService);
            return connectivityManager != null && connectivityManager.ActiveNetworkInfo != null && connectivityManager.ActiveNetworkInfo.Type == global::Android.Net.ConnectivityType.Wifi;
        }

        public override bool HasInternetConnectivity()
        {
            // This is a synchronous request, so the caller is blocked until the whole response
            // arrives or the request fails.
            return CanPing("http://www.google.com");
        }

        public override bool HasInternetConnectivityViaWlan()
        {
            // The && short-circuits, so no HTTP request is made unless the active network is
            // Wi-Fi.
            return HasConnectivityViaWlan() && HasInternetConnectivity();
        }

        public override bool HasInternetConnectivityViaCarrierDataNetwork()
        {
            return HasConnectivityViaCarrierDataNetwork() && HasInternetConnectivity();
        }

        /// <summary>
        /// Success means a non-empty response body. WebClient throws on network errors and on HTTP
        /// error statuses, and each of those becomes false after being reported.
        /// </summary>
        private bool CanPing(string host)
        {
            try
            {
                var client = new WebClient();
                var stream = client.DownloadData(host);
                return stream != null && stream.Length > 0;
            }
            catch (Exception ex)
            {
                System.Console.WriteLine("Throwed " + ex.Message + " in CanPing()");
                ServiceLocator.Container.GetInstance<ICrashReportManager>().SendException(ex);
                return false;
            }

        }
    }
}
