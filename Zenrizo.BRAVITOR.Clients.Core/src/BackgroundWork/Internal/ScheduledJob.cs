using Zenrizo.BRAVITOR.Clients.Core.DomainServices;
using Zenrizo.BRAVITOR.Clients.Core.Exceptions;
using Zenrizo.BRAVITOR.Clients.Core.Infrastructure;
using Zenrizo.BRAVITOR.Clients.Core.Models.Application;
using System;
using System.Threading;
using System.Threading.Tasks;
using ITimer = Zenrizo.BRAVITOR.Clients.Core.Infrastructure.ITimer;

namespace Zenrizo.BRAVITOR.Clients.Core.BackgroundWork.Internal
{
    /// <summary>
    /// Manages the job execution using the specified timer. Guarantees that <see cref="IJob"/>s of same type aren't
    ///     allowed to run concurrently.
    /// </summary>
    internal class ScheduledJob
    {
        #region Fields

        private readonly IConfigurationProvider configurationProvider = null;
        private readonly Func<IJob> jobFactory = null;
        private readonly Type jobType = null;
        private readonly ILogger logger = null;
        private readonly ITimer timer = null;

        /// <summary>
        /// Determines whether the <see cref="IJob"/> referenced by the current timer is currently running.
        /// </summary>
        private volatile bool isRunning = false;

        /// <summary>
        /// Used to create thread-safe access to properties, methods and resources of the class.
        /// </summary>
        private readonly object isRunningLock = new object();

        /// <summary>
        /// Used to create thread-safe access to various methods which manipulate the runtime state of the internally 
        ///     used <see cref="ITimer"/>
        /// </summary>
        private readonly object timerLock = new object();

        #endregion Fields

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="ScheduledJob" /> class.
        /// </summary>
        /// <param name="jobFactory">Specifies a function which creates a new <see cref="IJob" /> instance of a
        ///     specified type.</param>
        /// <param name="interval">The job execution interval used by the managed timer.</param>
        /// <param name="jobType">Specifies a type which the provided <see cref="IJob" /> instance must be castable
        ///     to.</param>
        /// <param name="timerFactory">Specifies a factory used to create a timer which will manage execution of the
        ///     provided <see cref="IJob" />.</param>
        /// <param name="configurationProvider">Specifies a configuration provider.</param>
        /// <param name="logger">Specifies the logger used to report errors and diagnostic messages.</param>
        public ScheduledJob(
            Func<IJob> jobFactory,
            TimeSpan interval,
            Type jobType,
            ITimerFactory timerFactory,
            IConfigurationProvider configurationProvider,
            ILogger logger)
        {
            this.jobFactory = jobFactory;
            this.jobType = jobType;
            this.configurationProvider = configurationProvider;
            this.logger = logger;
            // The timer callback and error handler refer to this instance; the timer is created
            // last so that all other fields are already set if the factory starts it immediately.
            timer = timerFactory.CreateTimer(TryRunJobWithDefaultFactoryAsync, interval, this.HandleError);
        }

        #endregion Constructors

        #region Properties

        /// <summary>
        /// Gets the type of the job managed by the current instance without any constraints on the type itself.
        /// </summary>
        public Type JobType
        {
            get
            {
                return jobType;
            }
        }

        /// <summary>
        /// Gets the timer which is responsible for periodical execution of jobs.
        /// </summary>
        public ITimer Timer
        {
            get
            {
                return timer;
            }
        }

        #endregion Properties

        #region Methods

        /// <summary>
        /// Resumes execution of the <see cref="IJob" />.
        /// </summary>
        public void ContinueExecution()
        {
            // Serialises Continue and Pause calls so the timer state is changed by one caller at a
            // time.
            lock (timerLock)
            {
                timer.Continue();
            }
        }

        /// <summary>
        /// Pauses execution of the <see cref="IJob"/>.
        /// </summary>
        public void PauseExecution()
        {
            lock (timerLock)
            {
                timer.Pause();
            }
        }

        /// <summary>
        /// Executes the specified <see cref="IJob"/> asynchronously. The execution won't be
        ///     performed, if there is already another instance of the same <see cref="IJob"/> type running.
        /// </summary>
        /// <param name="jobFactoryOverride">Specifies a function which creates a new <see cref="IJob"/> instance of the specified type.</param>
        /// <returns>An asynchronous operation to be performed.</returns>
        /// <exception cref="InvalidOperationException">Thrown if the actually provided <see cref="IJob"/> isn't of
        ///     the managed <see cref="IJob"/> type.</exception>
        public async Task RunImmediatelyAsync(Func<IJob> jobFactoryOverride)
        {
            // The job instance is created once and reused for every retry rather than created anew
            // on each attempt.
            var job = jobFactoryOverride.Invoke();
            var providedJobType = job.GetType();
            // Only the exact type is accepted; a subclass of the managed job type is rejected as
            // well.
            if (providedJobType != jobType)
                throw new InvalidOperationException(string.Format("Run of jobType '{0}' was requested, but the type of this job is '{1}", providedJobType, jobType));

            // Try to execute the job with a maximum retry count; this shouldn't be required when executing
            //  a different job which isn't already running, because the mutex is only locked for seconds
            // But in case a job runs into an exception while the mutex is still locked, we can observe further exceptions in this way
            var iterationCount = 0;
            TimerConfiguration config = this.configurationProvider.GetTimerConfiguration();
            // A false result means another run of the same type holds the flag; exceptions thrown
            // by the job itself are not caught here and leave the loop at once.
            while (!await TryRunJobAsync(job).ConfigureAwait(false))
            {
                iterationCount += 1;
                // With a JobExecutionMaxRetryCount of 3 the job is attempted three times with two
                // delays in between before failing; a count of 0 or 1 means a single attempt only.
                if (iterationCount >= config.JobExecutionMaxRetryCount)
                    throw new JobExecutionFailedException(string.Format("Unable to execute job because another instance of the job type '{0}' is already running, retried '{1}' times with an interval of {2} ms", providedJobType, iterationCount, config.JobExecutionRetryIntervalMilliSeconds));
                await Task.Delay(config.JobExecutionRetryIntervalMilliSeconds).ConfigureAwait(false);
            }
        }

        /// <summary>
        /// Executes the configured <see cref="IJob"/> asynchronously. The execution won't be
        ///     performed, if there is already another instance of the same <see cref="IJob"/> type running.
        /// </summary>
        /// <returns>An asynchronous operation to be performed.</returns>
        public async Task RunImmediatelyAsync()
        {
            await RunImmediatelyAsync(this.jobFactory).ConfigureAwait(false);
        }

        /// <summary>
        /// Returns an asynchronous operation which waits as long until the isRunning state becomes released. Doesn't wait 
        ///     for timeout and is using a pull interval of 100 ms.
        /// </summary>
        /// <returns>An asynchronous operation to be performed.</returns>
        public async Task WaitUntilNotRunningAsync()
        {
            // Guarantee that all previously started executions are done before returning
            while (isRunning)
            {
                // Polls every 100 ms without a timeout; if the flag is never cleared this never
                // completes. A run started after the loop exits is not waited for.
                await Task.Delay(100).ConfigureAwait(false);
            }
            logger.DebugFormat("Job {0} is finally done running after it has been waited for.", jobType.Name);
        }

        /// <summary>
        /// Handles an exception which occured on the non-awaited callbacks of timer
        /// </summary>
        /// <param name="exception">The exception to be handled.</param>
        private void HandleError(Exception exception)
        {
            // Only logged, because exceptions from timer callbacks have no awaiting caller to
            // receive them.
            logger.Error(string.Format("An exception occured while executing a job of the type '{0}'",
                this.jobType), exception);
        }

        /// <summary>
        /// Tries to execute the argument <see cref="IJob"/>.
        /// </summary>
        /// <param name="job">Specifies the <see cref="IJob" /> which should be executed.</param>
        /// <returns>An asynchronous operation to be performed and which contains a boolean value indicating whether the provided <see cref="IJob"/>
        ///     could be executed at the moment.</returns>
        private async Task<bool> TryRunJobAsync(IJob job)
        {
            // Thread-safe double-check to make sure, that multiple executions are not possible
            if (isRunning)
                return false;
            // Monitor.Enter with a ref flag sets containsLock only once the lock is actually held,
            // so the finally block exits the monitor only if it was entered.
            var containsLock = false;
            try
            {
                // The flag is re-checked under the lock because another caller may have set it
                // between the unlocked check above and acquiring the lock; without this second
                // check two runs of the same job type could start.
                Monitor.Enter(isRunningLock, ref containsLock);

                if (isRunning)
                    return false;

                isRunning = true;
            }
            finally
            {
                if (containsLock)
                    Monitor.Exit(isRunningLock);
            }

            // The lock is released before awaiting the job, so the flag alone marks the job as
            // running; holding a monitor across an await is not possible because the continuation
            // may resume on another thread.
            try
            {
                await job.RunAsync().ConfigureAwait(false);
                return true;
            }
            finally
            {
                // The flag is cleared in finally so that a job which throws still releases the
                // slot; otherwise every later run of this job type would be refused and
                // WaitUntilNotRunningAsync would never return.
                lock (isRunningLock)
                {
                    isRunning = false;
                }
            }
        }

        /// <summary>
        /// Tries to execute job using the default <see cref="IJob"/> instance provider.
        /// </summary>
        /// <returns>An asynchronous operation to be performed.</returns>
        private async Task TryRunJobWithDefaultFactoryAsync()
        {
            // A new job instance is created on every timer tick, and a false result (already
            // running) is dropped silently, so a tick that overlaps a running job is skipped
            // rather than queued.
            await TryRunJobAsync(this.jobFactory.Invoke()).ConfigureAwait(false);
        }

        #endregion Methods
    }
}
