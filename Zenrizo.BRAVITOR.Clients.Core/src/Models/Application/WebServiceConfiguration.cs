/*
 * Plain bag of settable strings giving the web service endpoint addresses and request header
 * names; nothing here validates them, so any property may be null or empty until assigned.
 */
namespace Zenrizo.BRAVITOR.Clients.Core.Models.Application
{
    public class WebServiceConfiguration
    {
        public string ActivatedDevicesUrl { get; set; }

        public string AdditionalContentUrl { get; set; }

        public string AnnotationsUrl { get; set; }

        /// <summary>
        /// Unlike the Url properties, this and TenantHeaderName hold the name of a request header,
        /// not an address.
        /// </summary>
        public string AuthHeaderName { get; set; }

        public string BookLicensesUrl { get; set; }

        public string BookUserSettingsUrl { get; set; }

        public string BookmarksUrl { get; set; }

        public string BookshelfServiceUrl { get; set; }

        /// <summary>
        /// Each Fallback property has a primary property for the same service: BookLicensesUrl,
        /// LoginUrl, OnlineStateUrl and BookshelfServiceUrl.
        /// </summary>
        public string FallbackBookLicensesUrl { get; set; }

        public string FallbackLoginUrl { get; set; }

        public string FallbackOnlineStateUrl { get; set; }

        public string FallbackBookShelfUrl { get; set; }

        public string LoginUrl { get; set; }

        public string NewsUrl { get; set; }

        public string NotificationsServiceUrl { get; set; }

        public string TenantStyleServiceUrl { get; set; }

        public string OnlineStateUrl { get; set; }

        public string ReadingSettingsUrl { get; set; }

        public string TenantHeaderName { get; set; }

        public string UserProfilesUrl { get; set; }

        public string UserSessionsUrl { get; set; }
    }
}
