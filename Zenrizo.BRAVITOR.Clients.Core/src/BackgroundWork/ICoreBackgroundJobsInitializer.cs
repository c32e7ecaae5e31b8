/*
 * Declares a single, parameterless entry point that sets up the core background jobs.
 */
namespace Zenrizo.BRAVITOR.Clients.Core.BackgroundWork
{
    public interface ICoreBackgroundJobsInitializer
    {
        void InitializeJobs();
    }
}
