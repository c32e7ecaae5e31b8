namespace Zenrizo.BRAVITOR.Clients.Core.BackgroundWork
{
    /// <summary>
    /// Marks a job that need not be waited for when all jobs are stopped.
    /// </summary>
    public interface ICancelableJob : IJob
    {
    }
}
