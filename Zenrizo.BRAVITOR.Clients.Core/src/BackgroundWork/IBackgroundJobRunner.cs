/*
 * Declares how background jobs are scheduled and controlled, each keyed by its job Type. A
 * schedule is registered with a job factory and an interval, and jobs can then be run at once,
 * triggered, paused, continued, or awaited until none is running.
 */
using System;
using System.Threading.Tasks;
using Zenrizo.BRAVITOR.Clients.Core.DomainServices;
using Zenrizo.BRAVITOR.Clients.Core.Infrastructure;

namespace Zenrizo.BRAVITOR.Clients.Core.BackgroundWork
{
    public interface IBackgroundJobRunner
    {
        void RegisterJobSchedule(Type jobType, Func<IJob> jobFactory, TimeSpan interval, ITimerFactory timerFactory, ILoggerFactory loggerFactory, IConfigurationProvider configurationProvider);

        Task RunJobImmediatelyAsync(Type jobType);
        Task RunJobImmediatelyAsync(Type jobType, Func<IJob> jobFactoryOverride);

        void TriggerJobExecution(Type jobType);

        void PauseJobExceution(Type jobType);
        void PauseExecutionOfAllJobs();

        void ContinueJobExecution(Type jobType);
        void ContinueExecutionOfAllJobs();

        Task WaitUntilAllJobsNotRunningAsync();
    }
}
