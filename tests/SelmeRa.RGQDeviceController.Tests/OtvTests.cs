/*
 * Checks optical temperature verification. The profile that OTV builds from three nominal
 * temperatures is filled with synthetic melt data, and the interpolation points computed from it
 * are compared with expected values. A melt group without a clearing point must throw. A full OTV
 * run through the engine on a 36-well rotor must report points for the nominals, restore the rotor
 * and volume, and commit calibrations to the simulator.
 */
using System;
using System.Linq;
using System.Threading;
using SelmeRa.RGQDeviceController.Engine;
using SelmeRa.RGQDeviceController.Engine.CyclingEngine.OpticalTemperatureVerification;
using SelmeRa.RGQDeviceController.Engine.Run;
using Xunit;
using CyclingEngineClass = SelmeRa.RGQDeviceController.Engine.CyclingEngine.CyclingEngine;

namespace SelmeRa.RGQDeviceController.Tests
{
    public class OtvTests
    {
        private static readonly TimeSpan Timeout = TimeSpan.FromSeconds(120);

        /// <summary>
        /// The profile's melts and the returned points both follow from these three temperatures;
        /// the returned Item1 values equal them in order.
        /// </summary>
        private static readonly double[] Nominals = { 50.0, 75.0, 95.0 };

        private readonly RecordingLog log = new RecordingLog();

        /// <summary>
        /// Fills the melts of an OTV profile: the reference dye of each group dips at its melting temperature,
        /// the chamber sensor reads one degree above the set point.
        /// </summary>
        private static IRunStructure MeltedProfile(RecordingLog log, params double[] meltingTemperatures)
        {
            var profile = new OTV(log).CreateOTVProfile(Nominals, TestRig.Optics().DefaultChannels[0]);
            // The groups pair with the substructures in profile order, and
            // meltingTemperatures[melt] uses the same index, so one temperature is needed for each
            // substructure.
            var groups = new[] { new[] { 5, 6, 7, 8, 17, 18, 19, 20 }, new[] { 9, 10, 11, 12, 21, 22, 23, 24 }, new[] { 1, 2, 3, 4, 13, 14, 15, 16 } };
            var melt = 0;
            foreach (var subStructure in profile.SubStructures)
            {
                foreach (var acquisition in subStructure.Steps.OfType<MeltAcquireStep>())
                {
                    var data = Enumerable.Repeat(50.0, 72).ToArray();
                    foreach (var tube in groups[melt])
                    {
                        // A Gaussian dip 30 deep and 0.3 °C wide: at the melting temperature the
                        // reading drops from 50 to 20, at 0.3 °C away it is about 50 − 30·e⁻¹ ≈
                        // 38.96, and a degree away it is almost flat.
                        data[tube - 1] = 50 - 30 * Math.Exp(-Math.Pow((acquisition.Temperature - meltingTemperatures[melt]) / 0.3, 2));
                    }

                    acquisition.Start();
                    acquisition.Data = data;
                    // Reading one degree high is what puts each measured point at the melting
                    // temperature plus 1.
                    acquisition.ChamberSensorTemperature = acquisition.Temperature + 1;
                    acquisition.Finish();
                }

                // Advances once per substructure, including a substructure with no melt step.
                melt++;
            }

            return profile;
        }

        [Fact]
        public void TheClearingPointsOfTheMeltsGiveTheNewInterpolationPoints()
        {
            var otv = new OTV(log);

            var measured = otv.GetNewTemperatureInterpolationPoints(MeltedProfile(log, 75.5, 95.5, 49.9), Nominals, null);
            // The measured points come out in nominal order, each the group's melting temperature
            // plus the chamber offset: 49.9, 75.5 and 95.5 give 50.9, 76.5 and 96.5.
            Assert.Equal(new[] { 50.9, 76.5, 96.5 }, measured.Select(p => p.Item2));

            var previous = new[] { Tuple.Create(50.0, 51.0), Tuple.Create(75.0, 76.5), Tuple.Create(95.0, 97.0) };
            var fromPrevious = otv.GetNewTemperatureInterpolationPoints(MeltedProfile(log, 75.5, 95.5, 49.9), Nominals, previous);
            // Given previous points, the 75 and 95 points come out 0.5 °C above the previous
            // values 76.5 and 97.0, while the 50 point stays at 50.9.
            Assert.Equal(new[] { 50.9, 77.0, 97.5 }, fromPrevious.Select(p => p.Item2));

            // 73.9 °C is the melt's third point, the first that the transform gives.
            var atTheFirstPoint = otv.GetNewTemperatureInterpolationPoints(MeltedProfile(log, 73.9, 95.5, 49.9), Nominals, null);
            Assert.Equal(new[] { 50.9, 74.9, 96.5 }, atTheFirstPoint.Select(p => p.Item2));
        }

        [Fact]
        public void AGroupWithoutAClearingPointFailsTheCalibration()
        {
            // 200 °C lies beyond the second group's melt, so that group shows no dip and has no
            // clearing point.
            var profile = MeltedProfile(log, 75.5, 200, 49.9);

            Assert.Throws<OTVCalibrationFailureException>(() => new OTV(log).GetNewTemperatureInterpolationPoints(profile, Nominals, null));
            Assert.True(log.Contains(Common.TraceSeverity.Warn, "OTV_Warning_ClearingPointDeterminationFailed_msg"));
        }

        [Fact]
        public void AnOtvRunAndACommitGoThroughTheEngine()
        {
            var simulator = TestRig.Simulator(log, 500);
            // The OTV run uses this 36-well rotor; afterwards the engine must be back on the test
            // rig's rotor with a reaction volume of 25.
            simulator.Rotors.Add(TestRig.CreateRotor("36-Well Rotor", 36));
            var engine = new CyclingEngineClass(simulator, log);
            var otvDone = new ManualResetEvent(false);
            var committed = new AutoResetEvent(false);
            Tuple<double, double>[] points = null;
            var commits = new System.Collections.Generic.List<bool>();
            engine.OTVRunComplete += (s, e) => { points = e.OTVCalibrations; otvDone.Set(); };
            engine.OTVCommitted += succeeded => { commits.Add(succeeded); committed.Set(); };
            TestRig.Initialize(engine, Timeout);
            simulator.AddCalibratedShoot(TestRig.ShootName, 0);
            engine.RotorType = "36-Well Rotor";

            engine.ExecuteOTVRun(Nominals);

            Assert.True(otvDone.WaitOne(Timeout));
            Assert.Equal(Nominals, points.Select(p => p.Item1));
            Assert.True(SpinWait.SpinUntil(() => engine.ReactionVolume == 25, Timeout));
            Assert.Equal(TestRig.RotorName, engine.RotorType);

            var inForce = simulator.OTVCalibration;
            // Committing the calibration in force succeeds; the point at −50 is rejected, reported
            // as false, and leaves the simulator's calibration unchanged. The AutoResetEvent lets
            // the same wait serve both commits.
            engine.UpdateOTVCalibration(inForce);
            Assert.True(committed.WaitOne(Timeout));
            engine.UpdateOTVCalibration(new[] { Tuple.Create(-50.0, 51.0) });
            Assert.True(committed.WaitOne(Timeout));
            Assert.Equal(new[] { true, false }, commits);
            Assert.Equal(inForce, simulator.OTVCalibration);
            engine.Dispose();
        }
    }
}
