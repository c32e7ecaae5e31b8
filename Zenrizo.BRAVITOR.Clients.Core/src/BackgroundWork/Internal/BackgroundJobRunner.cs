/*
 * Keeps a registry of scheduled jobs keyed by job type and forwards pause, resume, immediate-run,
 * trigger and wait requests to the matching ScheduledJob. A type must be added through
 * RegisterJobSchedule before any per-type operation on it; otherwise those operations throw
 * JobNotFoundException. Registration and per-type lookups take jobsLock on the shared list, and
 * the call into the found job happens after the lock is released. TriggerJobExecution starts a run
 * through IActionTrigger without awaiting it, while the RunJobImmediatelyAsync overloads await the
 * run.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using Zenrizo.BRAVITOR.Clients.Core.DomainServices;
using Zenrizo.BRAVITOR.Clients.Core.Exceptions;
using Zenrizo.BRAVITOR.Clients.Core.Helpers;
using Zenrizo.BRAVITOR.Clients.Core.Infrastructure;

namespace Zenrizo.BRAVITOR.Clients.Core.BackgroundWork.Internal
{
    internal class BackgroundJobRunner : IBackgroundJobRunner
    {
        private readonly IActionTrigger actionTrigger;
        private readonly ILogger logger;

        /// <summary>
        /// Holds at most one entry per job type, which RegisterJobSchedule enforces; the per-type
        /// lookups rely on this when they use SingleOrDefault.
        /// </summary>
        private readonly List<ScheduledJob> scheduledJobs = new List<ScheduledJob>();

        /// <summary>
        /// Guards scheduledJobs during registration and the per-type lookups.
        /// </summary>
        private readonly object jobsLock = new object();

        public BackgroundJobRunner(IActionTrigger actionTrigger, ILogger logger)
        {
            this.actionTrigger = actionTrigger;
            this.logger = logger;
        }

        public void ContinueExecutionOfAllJobs()
        {
            foreach (var scheduledJob in scheduledJobs)
            {
                scheduledJob.ContinueExecution();
            }
        }

        public void ContinueJobExecution(Type jobType)
        {
            ScheduledJob job;
            lock (jobsLock)
            {
                // SingleOrDefault yields null when no job of this type is registered, and that
                // case is turned into JobNotFoundException after the lock is released.
                job = scheduledJobs.SingleOrDefault(j => j.JobType == jobType);
            }

            if (job == null)
            {
                throw new JobNotFoundException($"Cannot run job of type '{jobType}', it is not registered");
            }

            // The job is called outside the lock, so its own work does not hold jobsLock and block
            // registration or other lookups.
            job.ContinueExecution();
        }

        public void PauseExecutionOfAllJobs()
        {
            foreach (var scheduledJob in scheduledJobs)
            {
                scheduledJob.PauseExecution();
            }
        }

        public void PauseJobExceution(Type jobType)
        {
            ScheduledJob job;
            lock (jobsLock)
            {
                // Checks run in order: no match, then more than one match, and both throw
                // JobNotFoundException. This means exactly one job matches when the
                // SingleOrDefault below runs, so job is non-null.
                if (scheduledJobs.All(j => j.JobType != jobType))
                {
                    throw new JobNotFoundException($"Cannot pause job of type '{jobType}', it is not registered");
                }

                if (scheduledJobs.Count(j => j.JobType == jobType) > 1)
                {
                    throw new JobNotFoundException($"Cannot pause job of type '{jobType}', there is more than one registered for this type");
                }

                job = scheduledJobs.SingleOrDefault(j => j.JobType == jobType);
            }

            job.PauseExecution();
        }

        public void RegisterJobSchedule(
            Type jobType, 
            Func<IJob> jobFactory, 
            TimeSpan interval,
            ITimerFactory timerFactory,
            ILoggerFactory loggerFactory,
            IConfigurationProvider configurationProvider)
        {
            lock (jobsLock)
            {
                // Rejecting a second registration of the same type keeps every per-type lookup at
                // a single match.
                if (scheduledJobs.Any(j => j.JobType == jobType))
                {
                    throw new JobAlreadyRegisteredException($"There is already a job of type '{jobType}'");
                }

                // Each ScheduledJob gets a logger obtained from the factory for its own job type,
                // and the interval and factories are passed through as given.
                scheduledJobs.Add(new ScheduledJob(jobFactory, interval, jobType, timerFactory, configurationProvider, loggerFactory.GetLogger(jobType)));
            }
        }

        public async Task RunJobImmediatelyAsync(Type jobType)
        {
            ScheduledJob job;
            lock (jobsLock)
            {
                job = scheduledJobs.SingleOrDefault(j => j.JobType == jobType);
            }

            if (job == null)
            {
                throw new JobNotFoundException($"Cannot run job of type '{jobType}', it is not registered");
            }

           // ConfigureAwait(false) lets the continuation run without returning to the caller's
           // captured context.
           await job.RunImmediatelyAsync().ConfigureAwait(continueOnCapturedContext: false);
        }

        public async Task RunJobImmediatelyAsync(Type jobType, Func<IJob> jobFactoryOverride)
        {
            ScheduledJob job;
            lock (jobsLock)
            {
                job = scheduledJobs.SingleOrDefault(j => j.JobType == jobType);
            }

            if (job == null)
            {
                throw new JobNotFoundException($"Cannot run job of type '{jobType}', it is not registered");
            }

            // Passes the override factory to the job's RunImmediatelyAsync instead of calling the
            // parameterless overload.
            await job.RunImmediatelyAsync(jobFactoryOverride).ConfigureAwait(continueOnCapturedContext: false);
        }

        public void TriggerJobExecution(Type jobType)
        {
            ScheduledJob job;
            lock (jobsLock)
            {
                job = scheduledJobs.SingleOrDefault(j => j.JobType == jobType);
            }

            if (job == null)
            {
                throw new JobNotFoundException($"Cannot run job of type '{jobType}', it is not registered");
            }

            // The lookup and the missing-type check run synchronously, so the caller gets
            // JobNotFoundException at once. The run itself is handed to FireAndForget and is not
            // awaited, so this method returns before the run completes and cannot observe its
            // errors.
            actionTrigger.FireAndForget(() => job.RunImmediatelyAsync(), "Triggering Job exection");
        }

        public async Task WaitUntilAllJobsNotRunningAsync()
        {
            var interfaceTypeInfo = typeof(ICancelableJob).GetTypeInfo();
            // Jobs whose type implements ICancelableJob are left out of the wait. For example,
            // with registered types A and B where only B implements ICancelableJob, only A is
            // logged and waited for.
            var jobs = scheduledJobs.Where(job => !interfaceTypeInfo.IsAssignableFrom(job.JobType.GetTypeInfo()));
            logger.DebugFormat("Wait until all jobs are no longer running: {0}", string.Join(", ", jobs.Select(j => j.JobType.Name)));

            // WhenAll completes once every selected job's wait completes, and it completes
            // immediately if no job was selected.
            await Task.WhenAll(jobs.Select(j => j.WaitUntilNotRunningAsync()).ToArray()).ConfigureAwait(continueOnCapturedContext: false);
        }
    }
}
