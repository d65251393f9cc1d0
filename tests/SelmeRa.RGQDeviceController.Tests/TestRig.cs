/*
 * Shared fixtures for the tests: one optics setup with a single Green channel, a 72-well rotor
 * with thermal coefficients and observations, a ready-configured Simulator, and a helper that
 * initializes a CyclingEngine and waits for it. Each factory builds new objects on every call, so
 * tests can change what they get back without affecting one another. The rotor's observations all
 * use ShootName as input, so that is the only shoot name the devices accept as calibrated.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using SelmeRa.RGQDeviceController.Common;
using SelmeRa.RGQDeviceController.Common.Types;
using SelmeRa.RGQDeviceController.Device;
using SelmeRa.RGQDeviceController.Device.Mock;
using SelmeRa.RGQDeviceController.Device.RGQ;
using SelmeRa.RGQDeviceController.Device.ThermalModel;
using Xunit;

namespace SelmeRa.RGQDeviceController.Tests
{
    /// <summary>
    /// The host application's part: the optics, a rotor definition and a device loaded with them.
    /// </summary>
    internal static class TestRig
    {
        public const string RotorName = "72-Well Rotor";

        public const string ShootName = "Overshoot1";

        /// <summary>
        /// The simulator configuration is read from the test binaries' directory, so the XML must
        /// be copied next to them.
        /// </summary>
        public static readonly string SimulatorConfiguration =
            Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "SimulatorConfiguration.xml");

        public static OpticsConfiguration Optics()
        {
            var optics = new OpticsConfiguration();
            var source = new Source(1, "470nm");
            var detector = new Detector(1, "510nm");
            optics.Sources.Add(source);
            optics.Detectors.Add(detector);
            optics.DefaultChannels.Add(new Channel("Green", source, detector));
            return optics;
        }

        public static Rotor CreateRotor(string name = RotorName, int wells = 72)
        {
            // The air coefficients are 8 (heating) and 12 (cooling), and the sample coefficients
            // are 4 and 6, each raised by volume/10 in Coefficients.
            var rotor = new Rotor { Name = name, WellCount = wells, AirCoeffModel = Coefficients(8, 12), SampleCoeffModel = Coefficients(4, 6) };
            var observations = new ObservationSet();
            // The observations apply to thermal model version 3.
            observations.AddApplicableThermalModelVersion(3);
            // 2 types × 2 deltas × 2 oil volumes × 2 reaction volumes give 16 observations.
            foreach (var type in new[] { Device.ThermalModel.Rotor.ThermalTypeHeatingConstant, Device.ThermalModel.Rotor.ThermalTypeCoolingConstant })
                foreach (var delta in new[] { -100, 100 })
                    foreach (var oil in new[] { 0, 20 })
                        foreach (var volume in new[] { 10, 50 })
                        {
                            var attributes = new Dictionary<string, string>
                            {
                                { "Type", type }, { "ValueDelta", delta.ToString() }, { "OilVolume", oil.ToString() }, { "Volume", volume.ToString() }
                            };
                            // The multiplier is 1 for a volume of 10 and 5 for a volume of 50. The
                            // overshoot offset is +1 for a rising delta and −1 for a falling one.
                            observations.AddObservation(new Observation(attributes) { Input = ShootName, Multiplier = volume / 10.0, OffsetOvershoot = delta > 0 ? 1 : -1 });
                        }

            rotor.ObservationSets = new List<ObservationSet> { observations };
            return rotor;
        }

        public static Simulator Simulator(ILog log, int timeScale = 50)
        {
            var simulator = new Simulator(log);
            simulator.LoadConfiguration(SimulatorConfiguration);
            // The default scale of 50 runs simulated time faster than wall-clock time, so heating
            // waits fit within the test timeouts.
            simulator.TimeBase.Scale = timeScale;
            simulator.SetOpticalConfiguration(Optics());
            simulator.Rotors.Add(CreateRotor());
            return simulator;
        }

        /// <summary>
        /// Initialises the engine's device and waits for the engine's <c>InitDone</c>.
        /// </summary>
        public static void Initialize(Engine.CyclingEngine.CyclingEngine engine, TimeSpan timeout)
        {
            var initDone = new ManualResetEvent(false);
            // Subscribing before Initialize ensures that an InitDone raised right away still sets
            // the event.
            engine.InitDone += sender => initDone.Set();
            engine.Initialize();
            Assert.True(initDone.WaitOne(timeout));
        }

        /// <summary>
        /// Adds four elements, one for each pair of type and volume. For example, Coefficients(8,
        /// 12) gives heating values of 9 at 10 and 13 at 50, and cooling values of 13 at 10 and 17
        /// at 50.
        /// </summary>
        private static SMatrix<double> Coefficients(double heating, double cooling)
        {
            var matrix = new SMatrix<double>();
            foreach (var volume in new[] { 10, 50 })
            {
                matrix.Elements.Add(new SMatrixElement<double>(new Dictionary<string, string> { { "Type", Device.ThermalModel.Rotor.ThermalTypeHeatingConstant }, { "Volume", volume.ToString() } }, heating + volume / 10.0));
                matrix.Elements.Add(new SMatrixElement<double>(new Dictionary<string, string> { { "Type", Device.ThermalModel.Rotor.ThermalTypeCoolingConstant }, { "Volume", volume.ToString() } }, cooling + volume / 10.0));
            }

            return matrix;
        }
    }
}
