/*
 * Tests for BackgroundJobRunner, which runs jobs registered per job type through a factory and
 * schedules them with a timer. The ManualTimer only ticks when a test calls Tick, so each test
 * decides exactly when scheduled runs happen. Jobs built on Body stay running until the test
 * completes the shared gate, which lets a test hold one run open while it tries a second. The
 * created and runs counters record factory calls and job starts. xUnit builds a new instance of
 * the class for each test, so no state carries over between tests.
 */
using System;
using System.Threading.Tasks;
using Xunit;
using Zenrizo.BRAVITOR.Clients.Core.BackgroundWork;
using Zenrizo.BRAVITOR.Clients.Core.BackgroundWork.Internal;
using Zenrizo.BRAVITOR.Clients.Core.Exceptions;
using Zenrizo.BRAVITOR.Clients.Core.Helpers.Internal;

namespace Clients.Tests
{
	public class BackgroundJobTests
	{
		/// <summary>
		/// Passed to each registration as the timer factory, so Created holds one timer per
		/// registered type in registration order: Created[0] is the first type registered.
		/// </summary>
		private readonly ManualTimer timers = new ManualTimer();
		private readonly BackgroundJobRunner runner = new BackgroundJobRunner(new ActionTriggerWithErrorLogging(new NullLogger()), new NullLogger());
		/// <summary>
		/// Body-based jobs block on this until a test calls SetResult.
		/// RunContinuationsAsynchronously stops SetResult from running the waiting job inline on
		/// the test's thread.
		/// </summary>
		private TaskCompletionSource<bool> gate = new TaskCompletionSource<bool>(TaskCreationOptions.RunContinuationsAsynchronously);
		/// <summary>
		/// created counts calls to the default factory in Register, and runs counts how many times
		/// Body or a custom job body has started.
		/// </summary>
		private int created, runs;

		private class Job : IJob
		{
			private readonly Func<Task> body;
			public Job(Func<Task> body) { this.body = body; }
			public Task RunAsync() => body();
		}

		/// <summary>
		/// Identical to Job except for the interface. The last test shows the runner treats
		/// ICancelableJob differently when it waits for jobs to finish.
		/// </summary>
		private class CancelableJob : ICancelableJob
		{
			private readonly Func<Task> body;
			public CancelableJob(Func<Task> body) { this.body = body; }
			public Task RunAsync() => body();
		}

		private async Task Body()
		{
			// Counted before the await, so a run that is still blocked on the gate already shows
			// up in runs.
			runs++;
			await gate.Task;
		}

		private void Register(Type type, Func<IJob> factory = null)
		{
			// When no factory is given, each call creates a new Job running Body and counts the
			// creation. The one-minute interval never matters because ManualTimer ignores it.
			// Config supplies a retry count of 2 and a 10 ms retry interval.
			runner.RegisterJobSchedule(type, factory ?? (() => { created++; return new Job(Body); }), TimeSpan.FromMinutes(1), timers, new NullLogger(), new Config());
		}

		[Fact]
		public async Task RunImmediatelyRunsANewJobFromTheFactoryEachTime()
		{
			// The gate is opened first, so both runs finish at once. Two creations for two runs
			// shows that the factory is called again on each run.
			gate.SetResult(true);
			Register(typeof(Job));

			await Wait.Within(runner.RunJobImmediatelyAsync(typeof(Job)));
			await Wait.Within(runner.RunJobImmediatelyAsync(typeof(Job)));

			Assert.Equal((2, 2), (created, runs));
		}

		[Fact]
		public async Task TimerTickWhileTheJobRunsIsSkipped()
		{
			Register(typeof(Job));
			Task first = runner.RunJobImmediatelyAsync(typeof(Job));

			// The first run is still blocked on the gate, so this tick must start no second run
			// and runs stays 1. Once the first run has finished, the next tick starts a run and
			// runs becomes 2.
			await Wait.Within(timers.Created[0].Tick());
			Assert.Equal(1, runs);

			gate.SetResult(true);
			await Wait.Within(first);
			await Wait.Within(timers.Created[0].Tick());
			Assert.Equal(2, runs);
		}

		[Fact]
		public async Task RunImmediatelyWhileTheJobRunsRetriesThenFails()
		{
			Register(typeof(Job));
			Task first = runner.RunJobImmediatelyAsync(typeof(Job));

			// While the first run holds the job, a second immediate run is expected to fail with
			// JobExecutionFailedException. runs staying 1 shows that none of its retries started
			// the job.
			await Assert.ThrowsAsync<JobExecutionFailedException>(() => Wait.Within(runner.RunJobImmediatelyAsync(typeof(Job))));

			gate.SetResult(true);
			await Wait.Within(first);
			Assert.Equal(1, runs);
		}

		[Fact]
		public async Task FailingJobReleasesItsSlot()
		{
			// On the first run, runs++ == 0 is true, so the body throws and runs becomes 1. The
			// second run sees 1 and completes. The second run succeeding shows the failure did not
			// leave the job marked as running.
			Register(typeof(Job), () => new Job(() => runs++ == 0 ? throw new InvalidOperationException("first run") : Task.CompletedTask));

			await Assert.ThrowsAsync<InvalidOperationException>(() => Wait.Within(runner.RunJobImmediatelyAsync(typeof(Job))));
			await Wait.Within(runner.RunJobImmediatelyAsync(typeof(Job)));

			Assert.Equal(2, runs);
		}

		[Fact]
		public async Task RunWithAFactoryOfAnotherJobTypeIsRefused()
		{
			Register(typeof(Job));

			// A factory that returns a CancelableJob for a type registered as Job is refused
			// before any body runs, so runs stays 0.
			await Assert.ThrowsAsync<InvalidOperationException>(() => runner.RunJobImmediatelyAsync(typeof(Job), () => new CancelableJob(Body)));
			Assert.Equal(0, runs);
		}

		[Fact]
		public async Task TriggerRunsTheJobWithoutTheCallerWaiting()
		{
			var ran = new TaskCompletionSource<bool>(TaskCreationOptions.RunContinuationsAsynchronously);
			Register(typeof(Job), () => new Job(async () => { await gate.Task; ran.SetResult(true); }));

			runner.TriggerJobExecution(typeof(Job));
			// TriggerJobExecution returns while the job is still blocked on the gate, so ran
			// cannot have completed yet.
			Assert.False(ran.Task.IsCompleted);

			gate.SetResult(true);
			await Wait.Within(ran.Task);
		}

		/// <summary>
		/// Each row gives the pause and continue counts expected on Job's timer (Created[0]) and on
		/// CancelableJob's timer (Created[1]). Single-type actions reach only Job's timer, while
		/// the all-jobs actions reach both.
		/// </summary>
		[Theory]
		[InlineData("pause", 1, 0, 0, 0)]
		[InlineData("continue", 0, 1, 0, 0)]
		[InlineData("pauseAll", 1, 0, 1, 0)]
		[InlineData("continueAll", 0, 1, 0, 1)]
		public void PauseAndContinueReachTheJobTimers(string action, int paused, int continued, int otherPaused, int otherContinued)
		{
			Register(typeof(Job));
			Register(typeof(CancelableJob));

			switch (action)
			{
				case "pause": runner.PauseJobExceution(typeof(Job)); break;
				case "continue": runner.ContinueJobExecution(typeof(Job)); break;
				case "pauseAll": runner.PauseExecutionOfAllJobs(); break;
				default: runner.ContinueExecutionOfAllJobs(); break;
			}

			Assert.Equal((paused, continued), (timers.Created[0].Paused, timers.Created[0].Continued));
			Assert.Equal((otherPaused, otherContinued), (timers.Created[1].Paused, timers.Created[1].Continued));
		}

		[Theory]
		[InlineData("run")]
		[InlineData("trigger")]
		[InlineData("pause")]
		[InlineData("continue")]
		[InlineData("register")]
		public async Task UnknownAndDuplicateJobTypesAreRefused(string action)
		{
			// Only CancelableJob is registered, so every lookup of Job fails. The last case
			// registers CancelableJob a second time.
			Register(typeof(CancelableJob));

			switch (action)
			{
				case "run": await Assert.ThrowsAsync<JobNotFoundException>(() => runner.RunJobImmediatelyAsync(typeof(Job))); break;
				case "trigger": Assert.Throws<JobNotFoundException>(() => runner.TriggerJobExecution(typeof(Job))); break;
				case "pause": Assert.Throws<JobNotFoundException>(() => runner.PauseJobExceution(typeof(Job))); break;
				case "continue": Assert.Throws<JobNotFoundException>(() => runner.ContinueJobExecution(typeof(Job))); break;
				default: Assert.Throws<JobAlreadyRegisteredException>(() => Register(typeof(CancelableJob))); break;
			}
		}

		[Theory]
		[InlineData(false)]
		[InlineData(true)]
		public async Task WaitingForAllJobsSkipsCancelableJobs(bool cancelable)
		{
			Type type = cancelable ? typeof(CancelableJob) : typeof(Job);
			// This factory leaves created untouched. Both job kinds run Body, so they stay blocked
			// until the gate opens.
			Register(type, () => cancelable ? new CancelableJob(Body) : (IJob)new Job(Body));
			Task running = runner.RunJobImmediatelyAsync(type);

			Task waiting = runner.WaitUntilAllJobsNotRunningAsync();
			// The 300 ms window lets a wait that ignores the blocked job finish. For a cancelable
			// job the wait completes at once; for a plain Job it stays pending until the gate is
			// released.
			await Task.WhenAny(waiting, Task.Delay(300));
			Assert.Equal(cancelable, waiting.IsCompleted);

			gate.SetResult(true);
			await Wait.Within(waiting);
			await Wait.Within(running);
		}
	}
}
