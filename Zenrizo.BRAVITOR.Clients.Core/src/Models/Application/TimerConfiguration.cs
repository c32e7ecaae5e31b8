/*
 * Holds the interval and retry settings for the periodic jobs as plain integers. The unit comes
 * only from each property's name: minutes for the configuration check, milliseconds for the retry
 * interval, a plain count for the maximum number of retries, and seconds for all the others.
 * Nothing here validates the values or sets defaults, so any value left unset stays zero.
 */
namespace Zenrizo.BRAVITOR.Clients.Core.Models.Application
{
    public class TimerConfiguration
    {
        public int CheckConfigurationJobIntervalMinutes { get; set; }

        public int CheckInternetConnectionStateJobIntervalSeconds { get; set; }

        public int JobExecutionRetryIntervalMilliSeconds { get; set; }

        public int JobExecutionMaxRetryCount { get; set; }

        public int OnlineSessionCheckIntervalSeconds { get; set; }

        public int OpenSessionWithServerIntervalSeconds { get; set; }

        public int SaveUserContentJobIntervalSeconds { get; set; }

        public int SyncUserContentWithServerJobIntervalSeconds { get; set; }

        public int UpdateActivatedDevicesJobIntervalSeconds { get; set; }

        public int UpdateAdditionalContentJobIntervalSeconds { get; set; }

        public int UpdateLicensesJobIntervalSeconds { get; set; }

        public int UpdateNotificationsJobIntervalSeconds { get; set; }

        public int UpdateUserBookshelfJobIntervalSeconds { get; set; }

        public int UpdateUserProfileJobIntervalSeconds { get; set; }

        public int UserContentUiUpdateIntervalSeconds { get; set; }
    }
}
