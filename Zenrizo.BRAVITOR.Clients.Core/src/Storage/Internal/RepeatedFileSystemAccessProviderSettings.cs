namespace Zenrizo.BRAVITOR.Clients.Core.Storage.Internal
{
    /// <summary>
    /// How often and with which pause a failed file system action is tried again.
    /// </summary>
    internal class RepeatedFileSystemAccessProviderSettings
    {
        public int MaxTriesWhenException { get; set; }

        public int DelayMsBetweenTries { get; set; }
    }
}
