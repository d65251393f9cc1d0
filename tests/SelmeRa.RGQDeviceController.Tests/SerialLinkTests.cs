/*
 * Integration tests for SelmeRaQ over a real serial link, plus one test of RGQCommunicationHandler
 * against a scripted in-memory port. Each serial test opens a new InstrumentStandIn and connects
 * through Connect, which installs the optics and rotor before Open. Configure is called before any
 * step that needs the rotor type, reaction volume and calibrated shoot. Fault flags on the
 * instrument (DropNextCommand, CorruptNextScan) affect only the next command or scan, and the
 * resulting failures are checked through the messages in a RecordingLog. Runs and OTV operations
 * are asynchronous, so the tests wait on ManualResetEvents set by engine events, each with a time
 * limit.
 */
using System;
using System.Linq;
using System.Threading;
using SelmeRa.Instrument;
using SelmeRa.RGQDeviceController.Common;
using SelmeRa.RGQDeviceController.Common.Exceptions;
using SelmeRa.RGQDeviceController.Common.Types;
using SelmeRa.RGQDeviceController.Device;
using SelmeRa.RGQDeviceController.Device.RGQ;
using SelmeRa.RGQDeviceController.Device.RGQ.Commands;
using SelmeRa.RGQDeviceController.Engine;
using SelmeRa.RGQDeviceController.Engine.CyclingEngine;
using SelmeRa.RGQDeviceController.Engine.Run;
using SelmeRa.RGQDeviceController.Resources;
using Xunit;
using Channel = SelmeRa.RGQDeviceController.Common.Types.Channel;

namespace SelmeRa.RGQDeviceController.Tests
{
    /// <summary>
    /// <see cref="SelmeRaQ"/> on a serial port, against the instrument stand-in on a pseudo-terminal
    /// (run with the modem-line shim preloaded, as <c>.ci/run</c> does).
    /// </summary>
    public class SerialLinkTests
    {
        [Fact]
        public void InitializeAndAShortRunReadTheInstrument()
        {
            var log = new TraceSupport();
            using (var instrument = new InstrumentStandIn())
            {
                var device = Connect(instrument.Start(), log);
                var engine = new CyclingEngine(device, log);
                // Blocks for up to 30 s until InitDone. The device info read below is only filled
                // in after initialization.
                TestRig.Initialize(engine, TimeSpan.FromSeconds(30));
                Assert.Equal(Status.Ready, device.Status);
                Assert.Equal("621117", device.DeviceInfo.SerialNumber);
                Assert.Equal(6, device.DeviceInfo.OpticsConfigurationKey);

                Configure(device);
                var profile = RunStructure.CreateInstance();
                // A single cycle at 70 and 50.4 °C with one acquisition, kept as cycle so its
                // readings can be looked up per tube.
                var cycle = profile.AddTwoStepCycle(1, new[] { CycleStep.Annealing }, new[] { Green() }, 70, TimeSpan.FromSeconds(1), 50.4, TimeSpan.FromSeconds(1));
                var runComplete = new ManualResetEvent(false);
                // The handler is attached before Execute, so a fast completion is not missed.
                engine.RunComplete += () => runComplete.Set();
                engine.Execute(profile);
                Assert.True(runComplete.WaitOne(TimeSpan.FromSeconds(60)));

                Assert.Equal(RunExecutionStatus.Succeeded, profile.ExecutionStatus);
                // Reads the one Green fluorescence reading that the single cycle produced for a
                // given tube.
                Func<int, double> tube = id => profile.ReadingsByTube(cycle, id)["Green"].Single().Fluorescence;
                Assert.True(tube(1) < tube(5) * 0.7, "the dye of tube 1 melts at 50.4 °C, that of tube 5 does not");
                // Tubes 30 and 50 must read within 10 % of each other.
                Assert.InRange(tube(30), tube(50) * 0.9, tube(50) * 1.1);
                device.Close();

                // Reopening after Close shows that the port was released and that the device can
                // be initialized again.
                device.Open();
                device.Initialize();
                // A fresh InstrumentStandIn reports 137 in the timeout test below, so 138 shows
                // that the completed run was counted.
                Assert.Equal(138, device.GetRunCount());
                device.Close();
            }
        }

        [Fact]
        public void AnUnansweredCommandTimesOutAndTheNextOneSucceeds()
        {
            var log = new RecordingLog();
            using (var instrument = new InstrumentStandIn())
            {
                var device = Connect(instrument.Start(), log);
                // The instrument ignores only the next command, so the first GetRunCount gets no
                // answer.
                instrument.DropNextCommand = true;
                // Does not throw: the timeout is reported as a single warning in the log, and the
                // next command still works.
                device.GetRunCount();
                var warning = Assert.Single(log.Find(LogMessages.MessageKeys.RGQCommunicationHandler_Warning_ExecutionFailed_msg));
                // The warning's second argument carries the same message as a
                // CommandTimeoutException for the same command type.
                Assert.Equal(new CommandTimeoutException(new GetRunCounterCommand()).Message, warning.Arguments[1]);

                Assert.Equal(137, device.GetRunCount());
                device.Close();
            }
        }

        [Fact]
        public void AScanFrameWithABadChecksumIsRejected()
        {
            var log = new RecordingLog();
            using (var instrument = new InstrumentStandIn())
            {
                var device = Connect(instrument.Start(), log);
                Configure(device);
                device.StartRotor();
                instrument.CorruptNextScan = true;
                // The corrupted scan frame makes the acquisition fail. The assertion accepts any
                // exception type.
                Assert.ThrowsAny<Exception>(() => device.AcquireData(Green(), 2));

                // The handler logs the error each time data arrives while the bad frame is in its buffer.
                var expected = new CommunicationException(TechnicalMessages.CommandChecksumFailure);
                // Every parsing error logged must name GetLastAcquisitionCommand and carry a
                // checksum CommunicationException.
                Assert.All(log.Find(LogMessages.MessageKeys.RGQCommunicationHandler_ParsingError_msg), error =>
                {
                    Assert.Equal(nameof(GetLastAcquisitionCommand), error.Arguments[0]);
                    Assert.IsType(expected.GetType(), error.Arguments[1]);
                    Assert.Equal(expected.Message, ((Exception)error.Arguments[1]).Message);
                });
                // Assert.All passes on an empty sequence, so this checks separately that at least
                // one error was logged.
                Assert.NotEmpty(log.Find(LogMessages.MessageKeys.RGQCommunicationHandler_ParsingError_msg));
                device.Close();
            }
        }

        [Fact]
        public void AnOtvRunFindsTheInstrumentsMeltsAndItsCommitRoundTrips()
        {
            var log = new TraceSupport();
            using (var instrument = new InstrumentStandIn())
            {
                var device = Connect(instrument.Start(), log);
                // Runs the device's time base 100 times faster, so the OTV run fits within the 300
                // s wait.
                device.TimeBase.Scale = 100;
                var engine = new CyclingEngine(device, log);
                var otvDone = new ManualResetEvent(false);
                var committed = new ManualResetEvent(false);
                Tuple<double, double>[] points = null;
                var succeeded = false;
                // Both handlers are attached before initialization and before the run, so neither
                // event is missed.
                engine.OTVRunComplete += (s, e) => { points = e.OTVCalibrations; otvDone.Set(); };
                engine.OTVCommitted += result => { succeeded = result; committed.Set(); };
                TestRig.Initialize(engine, TimeSpan.FromSeconds(30));
                device.AddCalibratedShoot(TestRig.ShootName, 0);

                engine.ExecuteOTVRun(new[] { 50.0, 75.0, 95.0 });
                Assert.True(otvDone.WaitOne(TimeSpan.FromSeconds(300)));
                Assert.Equal(new[] { 50.0, 75.0, 95.0 }, points.Select(p => p.Item1));
                // Each point pairs the requested temperature with the measured one, and the
                // measured value must lie from 0 to 3 degrees above the request.
                Assert.All(points, p => Assert.InRange(p.Item2, p.Item1, p.Item1 + 3));

                // Commits the points just found, and the device then reports them as its OTV
                // calibration.
                engine.UpdateOTVCalibration(points);
                Assert.True(committed.WaitOne(TimeSpan.FromSeconds(30)));
                Assert.True(succeeded);
                Assert.Equal(points, device.OTVCalibration);
                device.Close();
            }
        }

        [Fact]
        public void BytesOutsideACommandAreDroppedAndAReplyFollowedByMoreIsFound()
        {
            // No instrument is involved here: the port replies synchronously from inside Write.
            var port = new ScriptedPort();
            var handler = new RGQCommunicationHandler(port, new RecordingLog());
            // These bytes arrive before any command is sent and must be dropped, not taken as part
            // of the reply. Receive raises DataRXHandler directly, so the handler must already
            // have subscribed.
            port.Receive(new byte[] { 0x01, 0x02 });
            var command = new GetRunCounterCommand();
            // A complete reply to the command (answer marker, return code, value bytes, stop),
            // followed by another framed block and a stray byte, all in one delivery.
            port.Reply = new byte[] { RGQCommand.ANSWER, command.ReturnCommand, 0x89, 0x00, RGQCommand.STOP, RGQCommand.ANSWER, RGQCommand.START, 0, 0, RGQCommand.STOP, 0x01 };

            // The first framed reply is matched to the command even though more bytes follow it.
            Assert.True(handler.Execute(command));
            Assert.Equal(0x89, command.GetByteValue(0));
            // The test passes only if handing the handler 8190 zero bytes after the command has
            // finished throws nothing.
            port.Receive(new byte[8190]);
        }

        /// <summary>
        /// The optics and rotor are installed before Open. Callers then initialize through the
        /// engine or by calling device.Initialize.
        /// </summary>
        private static SelmeRaQ Connect(string port, ILog log)
        {
            var device = new SelmeRaQ(port, log);
            device.SetOpticalConfiguration(TestRig.Optics());
            device.Rotors.Add(TestRig.CreateRotor());
            device.Open();
            return device;
        }

        private static void Configure(SelmeRaQ device)
        {
            // The rotor name must match the one CreateRotor added in Connect.
            device.RotorType = TestRig.RotorName;
            device.ReactionVolume = 25;
            device.AddCalibratedShoot(TestRig.ShootName, 0);
        }

        private static Channel Green()
        {
            // Single requires the optics to define exactly one default channel. Optics builds new
            // objects on each call, so setting Gain here changes no other channel.
            var channel = TestRig.Optics().DefaultChannels.Single();
            channel.Gain = 0;
            return channel;
        }

        /// <summary>
        /// A serial device that answers each write with the reply it is given.
        /// </summary>
        private sealed class ScriptedPort : ISerialDevice
        {
            /// <summary>
            /// The bytes delivered on each write. They may be null, in which case Receive raises
            /// the event with null data.
            /// </summary>
            public byte[] Reply { get; set; }

            public string PortName => "scripted";

            public IDeviceInfo DeviceInfo => null;

            public event DataEventHandler DataRXHandler;

            /// <summary>
            /// Subscriptions are accepted and ignored, so sent bytes are never echoed.
            /// </summary>
            public event DataEventHandler DataTXHandler { add { } remove { } }

            public void Receive(byte[] data) => DataRXHandler(this, new DataEventArgs(data));

            /// <summary>
            /// The reply reaches the handler before Write returns, so it is already buffered when
            /// Execute begins waiting.
            /// </summary>
            public void Write(byte[] buffer, int length) => Receive(Reply);

            public void Write(byte[] buffer) => Write(buffer, buffer.Length);

            public void Open() { }

            public void Close() { }

            public void Purge() { }

            public void Dispose() { }
        }
    }
}
