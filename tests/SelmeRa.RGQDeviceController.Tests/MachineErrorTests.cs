/*
 * Raises cycler error bits on a simulator that is opened and initialised without an engine. It
 * then watches the machine error and warning events, collected into locked lists, along with the
 * simulator's Status and the recording log. Errors such as an open lid end in Error status, and a
 * comms error takes the device Offline. Jams and stalls are warnings that the status poller
 * recovers, a stall that keeps coming back turns fatal, and a registered exception type wraps the
 * device's exceptions.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using SelmeRa.RGQDeviceController.Common;
using SelmeRa.RGQDeviceController.Common.Types;
using SelmeRa.RGQDeviceController.Device.Mock;
using SelmeRa.RGQDeviceController.Engine;
using SelmeRa.RGQDeviceController.Engine.Run;
using SelmeRa.RGQDeviceController.Resources;
using Xunit;
using CyclingEngineClass = SelmeRa.RGQDeviceController.Engine.CyclingEngine.CyclingEngine;

namespace SelmeRa.RGQDeviceController.Tests
{
    public class MachineErrorTests : IDisposable
    {
        private static readonly TimeSpan Timeout = TimeSpan.FromSeconds(30);

        private readonly RecordingLog log = new RecordingLog();

        private readonly List<ErrorType> errors = new List<ErrorType>();

        private readonly List<ErrorType> warnings = new List<ErrorType>();

        private readonly Simulator simulator;

        public MachineErrorTests()
        {
            simulator = TestRig.Simulator(log, 100);
            // The handlers are attached before Open, so no report made while the device is opening
            // is missed.
            simulator.MachineErrorEvent += (s, e) => { lock (errors) errors.Add(e.Error); };
            simulator.MachineWarningEvent += (s, e) => { lock (warnings) warnings.Add(e.Error); };
            simulator.Open();
            simulator.Initialize();
            simulator.RotorType = TestRig.RotorName;
        }

        public void Dispose()
        {
            simulator.Dispose();
        }

        /// <summary>
        /// Polls under the list's own lock because the events arrive on the simulator's threads;
        /// returns false once Timeout has passed.
        /// </summary>
        private bool Reported(List<ErrorType> list, ErrorType type)
        {
            return SpinWait.SpinUntil(() => { lock (list) return list.Contains(type); }, Timeout);
        }

        [Theory]
        [InlineData(ErrorType.WatchdogReset)]
        [InlineData(ErrorType.ThermistorOpenCircuit)]
        [InlineData(ErrorType.LidOpen)]
        [InlineData(ErrorType.AirTemperatureOver140)]
        public void AnErrorBitIsReportedAsAMachineError(ErrorType type)
        {
            simulator.RaiseCyclerError(type);

            Assert.True(Reported(errors, type));
            // The error is raised before the status is set.
            Assert.True(SpinWait.SpinUntil(() => simulator.Status == Status.Error, Timeout));
        }

        [Fact]
        public void ACommsErrorEndsTheStatusPollerWhichClosesTheDevice()
        {
            simulator.RaiseCyclerError(ErrorType.CommsError);

            Assert.True(Reported(errors, ErrorType.CommsError));
            Assert.True(SpinWait.SpinUntil(() => simulator.Status == Status.Offline, Timeout));
            Assert.True(log.Contains(TraceSeverity.Fatal, "SelmeRaQ_FatalError_UnhandledException_msg"));
        }

        [Theory]
        [InlineData(ErrorType.DetectorMotorJammed, "SelmeRaQ_Info_DetectorMovementOk_msg", 2)]
        [InlineData(ErrorType.SourceMotorJammed, "SelmeRaQ_Info_SourceMovementOk_msg", 2)]
        [InlineData(ErrorType.RotorStalledOrStopped, "SelmeRaQ_Info_ClearedRotorStallFlag_msg", 1)]
        public void AJamOrStallIsAWarningThatTheStatusPollerRecovers(ErrorType type, string recovered, int opticsSelections)
        {
            // The first acquisition selects the source and the detector once; the selection counts
            // at the end of the test build on that.
            var green = TestRig.Optics().DefaultChannels[0];
            green.Gain = 0;
            simulator.StartRotor();
            simulator.AcquireData(green, 1);

            // Real time: the status poller sleeps between its polls while this thread's command meets the error.
            // Should a poll meet it instead, the flag is gone before the next poll recovers: report it again.
            simulator.TimeBase.Scale = 1;
            Thread.Sleep(100);
            // The loop raises the flag again whenever Ready is not reached within 8 seconds, at
            // most three times: ++attempts runs only when the wait fails, so after three failed
            // waits attempts is 3 and the assertions below fail.
            var attempts = 0;
            do
            {
                simulator.RaiseCyclerError(type);
                simulator.GetRunCount();
            }
            while (!SpinWait.SpinUntil(() => simulator.Status == Status.Ready, 8000) && ++attempts < 3);

            Assert.True(Reported(warnings, type));
            Assert.Equal(Status.Ready, simulator.Status);
            Assert.True(log.Contains(TraceSeverity.Info, recovered));
            lock (errors) Assert.Empty(errors);

            // A jam's recovery homes the optics, which the next acquisition selects again.
            simulator.AcquireData(green, 1);
            // Counting from the first acquisition, a jam's homing makes the second acquisition
            // select again, which gives 2, while a stall's recovery leaves the selection in place,
            // which gives 1.
            Assert.Equal(opticsSelections, log.Find(LogMessages.MessageKeys.SelmeRaQ_Debug_SelectingSource_msg).Length);
            Assert.Equal(opticsSelections, log.Find(LogMessages.MessageKeys.SelmeRaQ_Debug_SelectingDetector_msg).Length);
        }

        [Fact]
        public void AStallThatDoesNotClearIsReportedFatal()
        {
            var stop = false;
            // The flag is raised over and over so the stall never clears; Volatile keeps the loop
            // reading the stop flag the main thread writes, and the finally block stops and joins
            // the thread even when the assertion fails.
            var stalling = new Thread(() => { while (!Volatile.Read(ref stop)) simulator.RaiseCyclerError(ErrorType.RotorStalledOrStopped); });
            stalling.Start();
            try
            {
                Assert.True(Reported(errors, ErrorType.RotorStalledOrStopped));
            }
            finally
            {
                Volatile.Write(ref stop, true);
                stalling.Join();
            }

            // The stall must also have been reported as a warning, alongside its report as a
            // machine error.
            Assert.True(Reported(warnings, ErrorType.RotorStalledOrStopped));
            Assert.True(log.Contains(TraceSeverity.Fatal, "SelmeRaQ_FatalError_FailedToClearRotorStallFlag_msg"));
        }

        [Fact]
        public void ACommsErrorDuringARotorCommandIsTakenAsARotorStall()
        {
            // With the device closed and a comms error raised, StartRotor must end in a rotor
            // stall warning with the device in ErrorRecovery, and CommsError must never be
            // reported as an error.
            simulator.Close();
            simulator.RaiseCyclerError(ErrorType.CommsError);

            simulator.StartRotor();

            Assert.True(Reported(warnings, ErrorType.RotorStalledOrStopped));
            Assert.Equal(Status.ErrorRecovery, simulator.Status);
            lock (errors) Assert.DoesNotContain(ErrorType.CommsError, errors);
        }

        [Fact]
        public void ARegisteredExceptionTypeWrapsTheDeviceExceptions()
        {
            simulator.RegisterExceptionType(typeof(ApplicationException));

            // The call throws InvalidOperationException on this device, and that exception now
            // arrives wrapped in ApplicationException as its InnerException.
            var wrapped = Assert.Throws<ApplicationException>(() => simulator.SetReactionTargetTemperature(60));

            Assert.IsType<InvalidOperationException>(wrapped.InnerException);
        }
    }
}
