/*
 * Drives a cycling engine end to end against the simulator that TestRig builds, with a fresh
 * engine for each test. The constructor first attaches a handler to every engine event; each
 * handler appends the event's name to a locked list, and the RunComplete handler also sets a reset
 * event. Only then does it initialise the engine, choose the rotor and reaction volume and add a
 * calibrated shoot. Tests execute a profile and wait on that reset event and on the cleanup
 * events. They then check the recorded order, the profile's status and readings, the simulator's
 * status and the messages kept by the recording log, and one test exercises the thread-safe queue
 * on threads of its own.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Qiagen.ApplicationFramework.Foundation.Exceptions;
using SelmeRa.RGQDeviceController.Common;
using SelmeRa.RGQDeviceController.Common.Types;
using SelmeRa.RGQDeviceController.Device.Mock;
using SelmeRa.RGQDeviceController.Engine;
using SelmeRa.RGQDeviceController.Engine.Run;
using Xunit;
using CyclingEngineClass = SelmeRa.RGQDeviceController.Engine.CyclingEngine.CyclingEngine;

namespace SelmeRa.RGQDeviceController.Tests
{
    public class EngineTests : IDisposable
    {
        /// <summary>
        /// Bounds every wait in this class, so a run that hangs fails its assertion after 60
        /// seconds instead of blocking the test run.
        /// </summary>
        private static readonly TimeSpan Timeout = TimeSpan.FromSeconds(60);

        private readonly RecordingLog log = new RecordingLog();

        /// <summary>
        /// Filled from the engine's threads through Add; every poll that can run while a run is
        /// still going takes the same lock.
        /// </summary>
        private readonly List<string> events = new List<string>();

        /// <summary>
        /// Set only by the RunComplete handler and never reset, so each test waits for at most one
        /// run.
        /// </summary>
        private readonly ManualResetEvent runComplete = new ManualResetEvent(false);

        private Simulator simulator;

        private CyclingEngineClass engine;

        private Channel green;

        public EngineTests()
        {
            simulator = TestRig.Simulator(log, 100);
            engine = new CyclingEngineClass(simulator, log);
            // Every handler is attached before TestRig.Initialize: once the constructor has run,
            // adding a RunComplete handler throws InvalidOperationException, as MisuseIsRejected
            // checks.
            engine.RunStarted += () => Add("RunStarted");
            engine.ProfileStarted += (s, e) => Add("ProfileStarted");
            engine.SubprofileStarted += (s, e) => Add("SubprofileStarted");
            engine.SubprofileComplete += (s, e) => Add("SubprofileComplete");
            engine.StepStarted += (s, e) => Add("StepStarted");
            engine.StepComplete += (s, e) => Add("StepComplete");
            engine.TargetTemperatureHit += t => Add("TargetTemperatureHit");
            engine.AcquisitionDone += (s, e) => Add("AcquisitionDone");
            engine.ProfileComplete += (s, e) => Add("ProfileComplete");
            engine.CleanupStarted += () => Add("CleanupStarted");
            engine.CleanupDone += () => Add("CleanupDone");
            engine.Aborted += () => Add("Aborted");
            engine.RunComplete += () => { Add("RunComplete"); runComplete.Set(); };
            TestRig.Initialize(engine, Timeout);
            engine.RotorType = TestRig.RotorName;
            engine.ReactionVolume = 25;
            simulator.AddCalibratedShoot(TestRig.ShootName, 0);
            // The first default channel, which appears as Green in the readings; tests set its
            // Gain or let a run choose it, and hand it to profiles as the channel to acquire.
            green = TestRig.Optics().DefaultChannels[0];
        }

        public void Dispose()
        {
            engine.Dispose();
        }

        private void Add(string name)
        {
            lock (events)
            {
                events.Add(name);
            }
        }

        /// <summary>
        /// Waits for RunComplete and then polls until CleanupDone is recorded, so the assertions
        /// that follow see the whole event list; either wait running out fails the test after
        /// Timeout.
        /// </summary>
        private void Run(IRunStructure profile)
        {
            engine.Execute(profile);
            Assert.True(runComplete.WaitOne(Timeout));
            Assert.True(SpinWait.SpinUntil(() => { lock (events) return events.Contains("CleanupDone"); }, Timeout));
        }

        [Fact]
        public void ExecuteRunsEveryStepAndFiresTheEventsInOrder()
        {
            green.Gain = 5;
            var profile = RunStructure.CreateInstance();
            profile.AddHold(95, TimeSpan.FromSeconds(10));
            var pcr = profile.AddTwoStepCycle(2, new[] { CycleStep.Annealing }, new[] { green }, 95, TimeSpan.FromSeconds(5), 60, TimeSpan.FromSeconds(10));
            profile.AddMelt(70, 72, 1, TimeSpan.FromSeconds(5), new[] { green }, new[] { 1, 2 }, 1);

            Run(profile);

            Assert.Equal(RunExecutionStatus.Succeeded, profile.ExecutionStatus);
            // The run opens with the hold: its start, the target temperature being hit and its
            // completion all come before anything of the cycle.
            Assert.Equal(new[] { "RunStarted", "ProfileStarted", "StepStarted", "TargetTemperatureHit", "StepComplete" }, events.Take(5));
            // The filter keeps only the closing events, which must come in this order: the profile
            // ends, cleanup starts and ends, and only then does the run complete.
            Assert.Equal(new[] { "ProfileComplete", "CleanupStarted", "CleanupDone", "RunComplete" }, events.Where(e => e.StartsWith("ProfileComplete") || e.StartsWith("Cleanup") || e == "RunComplete"));
            Assert.Contains("SubprofileComplete", events);
            // The expected count is the sum 2 + 6 + 3; the 2 matches one annealing acquisition in
            // each of the two cycles, and the 3 matches the melt's points at 70, 71 and 72 with a
            // step of 1.
            Assert.Equal(2 + 6 + 3, events.Count(e => e == "AcquisitionDone"));
            // Tube 1 of the cycle gets one Green reading per cycle, so two cycles give two
            // readings.
            var readings = profile.ReadingsByTube(pcr, 1)["Green"];
            Assert.Equal(2, readings.Length);
            Assert.Equal(72, profile.GetReadingsBySubStructure(pcr).Count);
            Assert.NotEmpty(profile.TemperatureLog);
            Assert.Equal(Status.Connected, simulator.Status);
            // A completed run also logs the device's run counter being incremented, at Verbose.
            Assert.True(log.Contains(TraceSeverity.Verbose, "SelmeRaQ_Debug_IncrementingRunCounter_msg"));
        }

        [Fact]
        public void AutoGainKeepsTheFirstGainInsideTheWindowAndFallsBackToTheBestGainOutsideIt()
        {
            var profile = RunStructure.CreateInstance();
            var inside = green;
            // With a window of 0 to 100 the first gain tried already fits, so inside ends at gain
            // 0 and success is logged; the channel goes in by ref and its Gain is read after the
            // run.
            profile.AddAutoGain(ref inside, new[] { new[] { 1, 2, 3 } }, 0, 100, -10, 10);
            var outside = TestRig.Optics().DefaultChannels[0];
            // With a window of 99 to 100 no gain fits, so a warning is logged and outside falls
            // back to a gain that must lie between 0 and 10.
            profile.AddAutoGain(ref outside, new[] { new[] { 1, 2, 3 } }, 99, 100, -10, 10);

            Run(profile);

            Assert.Equal(0, inside.Gain);
            Assert.True(log.Contains(TraceSeverity.Info, "CyclingEngine_Info_GainOptimizationSucceeded_msg"));
            Assert.InRange(outside.Gain, 0, 10);
            Assert.True(log.Contains(TraceSeverity.Warn, "CyclingEngine_Warning_GainOptimizationFailed_msg"));
        }

        [Fact]
        public void GainOptimizationOfAMeltPicksTheBestGainBelowTheUpperLimit()
        {
            var profile = RunStructure.CreateInstance();
            profile.AddMelt(70, 71, 1, TimeSpan.FromSeconds(5), new[] { green }, new[] { 1, 2 }, 1, true, 95, true);

            Run(profile);

            Assert.InRange(green.Gain, -10, 10);
            Assert.True(log.Contains(TraceSeverity.Info, "CyclingEngine_Debug_GainSelected_msg"));
        }

        [Fact]
        public void AbortStopsTheRunEarlyAndStillCleansUp()
        {
            green.Gain = 5;
            var profile = RunStructure.CreateInstance();
            // The 600-second hold keeps the run busy long after the target is hit, so the abort
            // lands inside it and none of the 40 cycles, and so no acquisition, is reached.
            profile.AddHold(60, TimeSpan.FromSeconds(600));
            profile.AddTwoStepCycle(40, new[] { CycleStep.Annealing }, new[] { green }, 95, TimeSpan.FromSeconds(5), 60, TimeSpan.FromSeconds(10));
            engine.Execute(profile);
            // The result of this wait is not asserted: the abort is sent once the hold has reached
            // its temperature or once the timeout has passed.
            SpinWait.SpinUntil(() => { lock (events) return events.Contains("TargetTemperatureHit"); }, Timeout);

            engine.Abort();

            Assert.True(runComplete.WaitOne(Timeout));
            // Aborted and CleanupDone can be recorded after RunComplete, so the test polls for
            // both before it reads the event list.
            Assert.True(SpinWait.SpinUntil(() => { lock (events) return events.Contains("CleanupDone") && events.Contains("Aborted"); }, Timeout));
            Assert.Equal(RunExecutionStatus.Aborted, profile.ExecutionStatus);
            Assert.Contains("CleanupDone", events);
            Assert.Contains("Aborted", events);
            Assert.DoesNotContain("AcquisitionDone", events);
            Assert.Equal(Status.Connected, simulator.Status);
        }

        [Fact]
        public void AnAbortWithoutARunLeavesTheNextRunAlone()
        {
            // An abort sent while the engine is idle must not be kept for later: the following
            // one-second hold must still succeed, with no Aborted event.
            engine.Abort();
            var profile = RunStructure.CreateInstance();
            profile.AddHold(60, TimeSpan.FromSeconds(1));

            Run(profile);

            Assert.Equal(RunExecutionStatus.Succeeded, profile.ExecutionStatus);
            Assert.DoesNotContain("Aborted", events);
        }

        [Fact]
        public void EveryProducerBlockedOnAFullQueueDeliversItsItem()
        {
            // A capacity of 1 with one item already queued leaves the queue full, so both
            // producers block in Enqueue; the wait checks that both threads are parked in
            // WaitSleepJoin before the consumer starts.
            var queue = new ThreadSafeQueue<int>(1);
            queue.Enqueue(0);
            var producers = new[] { 1, 2 }.Select(item => new Thread(() => queue.Enqueue(item))).ToList();
            producers.ForEach(producer => producer.Start());
            Assert.True(SpinWait.SpinUntil(() => producers.All(producer => producer.ThreadState == ThreadState.WaitSleepJoin), 5000));
            var fetched = new List<int>();
            // Three fetches can only return if each fetch frees a blocked producer; the order in
            // which 1 and 2 arrive is not fixed, hence the sort in the final assertion.
            var consumer = new Thread(() => { for (var i = 0; i < 3; i++) fetched.Add(queue.Fetch()); });

            consumer.Start();

            var delivered = consumer.Join(5000);
            queue.Dispose();
            Assert.True(delivered);
            Assert.Equal(new[] { 0, 1, 2 }, fetched.OrderBy(item => item));
        }

        [Fact]
        public void AMachineErrorDuringARunFailsItAndAWarningIsLogged()
        {
            IRunStep failedStep = null;
            engine.RunExecFailure += (s, e) => failedStep = e.FailedStep;
            var profile = RunStructure.CreateInstance();
            // Two 200-second steps, with no acquisition steps and no channels, keep the run in its
            // first step while the warning and the error are raised.
            profile.AddTwoStepCycle(1, new CycleStep[0], new Channel[0], 95, TimeSpan.FromSeconds(200), 60, TimeSpan.FromSeconds(200));
            engine.Execute(profile);
            Assert.True(SpinWait.SpinUntil(() => { lock (events) return events.Contains("TargetTemperatureHit"); }, Timeout));

            // The warning alone is only logged; the error that follows fails the run, and
            // RunExecFailure names the step in progress, a PCRHoldStep.
            simulator.TriggerAsyncMachineWarning(ErrorType.SourceMotorJammed);
            simulator.TriggerAsyncMachineError(ErrorType.LidOpen);

            Assert.True(runComplete.WaitOne(Timeout));
            Assert.Equal(RunExecutionStatus.Failed, profile.ExecutionStatus);
            Assert.IsType<PCRHoldStep>(failedStep);
            Assert.True(log.Contains(TraceSeverity.Fatal, "CyclingEngine_ProfileExecutionFailed_msg"));
            Assert.True(log.Contains(TraceSeverity.Warn, "CyclingEngine_Warning_DeviceMachineWarning_msg"));
        }

        [Fact]
        public void AStepWithoutAHandlerFailsTheRun()
        {
            var profile = RunStructure.CreateInstance();
            ((RunStructure)profile).AddStep(new UnhandledStep());

            Run(profile);

            Assert.Equal(RunExecutionStatus.Failed, profile.ExecutionStatus);
            Assert.True(log.Contains(TraceSeverity.Fatal, "CyclingEngine_FatalFailureDuringProfileExecution_msg"));
        }

        [Fact]
        public void ADisconnectionDuringAHoldEndsTheRunWithoutCleanupCommands()
        {
            var errors = new List<ErrorType>();
            simulator.MachineErrorEvent += (s, e) => { lock (errors) errors.Add(e.Error); };
            var profile = RunStructure.CreateInstance();
            profile.AddHold(60, TimeSpan.FromSeconds(200));
            engine.Execute(profile);
            Assert.True(SpinWait.SpinUntil(() => { lock (events) return events.Contains("TargetTemperatureHit"); }, Timeout));

            // Setting this flag alone ends the run as failed; no detector switch-off is logged,
            // which shows that no cleanup commands reached the device, and the simulator reports
            // DeviceDisconnected as a machine error.
            engine.DeviceDisconnected = true;

            Assert.True(runComplete.WaitOne(Timeout));
            Assert.Equal(RunExecutionStatus.Failed, profile.ExecutionStatus);
            Assert.True(log.Contains(TraceSeverity.Fatal, "CyclingEngine_FatalFailureDuringProfileExecution_msg"));
            Assert.False(log.Contains(TraceSeverity.Verbose, "SelmeRaQ_Debug_TurnOffDetector_msg"));
            Assert.True(SpinWait.SpinUntil(() => { lock (errors) return errors.Contains(ErrorType.DeviceDisconnected); }, Timeout));
        }

        [Fact]
        public void CleanupGoesToTheIdleTemperatureAndSwitchesTemperatureControlOff()
        {
            // The rotor is left spinning at a set target so that Cleanup has something to undo;
            // called without a run, Cleanup fires only the two cleanup events, sets a new target
            // temperature and switches temperature control off.
            simulator.StartRotor();
            simulator.SetReactionTargetTemperature(60);

            engine.Cleanup();
            SpinWait.SpinUntil(() => { lock (events) return events.Contains("CleanupDone"); }, Timeout);

            Assert.Equal(new[] { "CleanupStarted", "CleanupDone" }, events);
            Assert.Equal(Status.Connected, simulator.Status);
            Assert.True(log.Contains(TraceSeverity.Info, "SelmeRaQ_Debug_NewTargetTemperature_msg"));
            Assert.True(log.Contains(TraceSeverity.Verbose, "SelmeRaQ_Debug_SwitchingTemperatureControlOff_msg"));
        }

        [Fact]
        public void MisuseIsRejected()
        {
            // Both are rejected at once: an unknown rotor name, and a RunComplete handler added
            // after initialisation.
            Assert.Throws<QiagenException>(() => engine.RotorType = "Unknown Rotor");
            Assert.Throws<InvalidOperationException>(() => engine.RunComplete += () => { });

            // An engine on a fresh simulator that TestRig never initialised refuses to execute,
            // both before and after a rotor is added to its device.
            var bare = new CyclingEngineClass(new Simulator(log), log);
            Assert.Throws<QiagenException>(() => bare.Execute(RunStructure.CreateInstance()));
            bare.Device.Rotors.Add(TestRig.CreateRotor());
            Assert.Throws<QiagenException>(() => bare.Execute(RunStructure.CreateInstance()));
        }

        /// <summary>
        /// A step type the engine has no handler for; overriding Temperature is all it needs to be
        /// built.
        /// </summary>
        private sealed class UnhandledStep : RunStep
        {
            public override double Temperature => 25;
        }
    }
}
