namespace Zenrizo.BRAVITOR.Clients.Core.Infrastructure
{
    /// <summary>
    /// File system access that repeats an action which failed with an exception.
    /// </summary>
    internal interface IRepeatedFileSystemAccessProvider : IFileSystemAccessProvider
    {
    }
}
