/*
 * Drives a simulated instrument through one complete run from the host side. The simulator is
 * built from an XML configuration, one optical channel and the rotor from CreateRotor, then
 * wrapped in a cycling engine. Each asynchronous engine phase raises an event, and each event sets
 * a ManualResetEvent that Main then blocks on, so initialize, execute, cleanup and dispose happen
 * strictly in that order. After the run, the readings of tubes 1 to 3 from the cycling stage are
 * printed.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using SelmeRa.RGQDeviceController.Common;
using SelmeRa.RGQDeviceController.Common.Types;
using SelmeRa.RGQDeviceController.Device;
using SelmeRa.RGQDeviceController.Device.Mock;
using SelmeRa.RGQDeviceController.Device.ThermalModel;
using SelmeRa.RGQDeviceController.Engine;
using SelmeRa.RGQDeviceController.Engine.CyclingEngine;
using SelmeRa.RGQDeviceController.Engine.Run;

namespace SelmeRa.RGQDeviceController.Examples
{
    /// <summary>
    /// Does a host application's part: runs a short profile on the simulated SelmeRa Q.
    /// </summary>
    public static class Program
    {
        public static void Main()
        {
            // Only messages at Warn severity or above reach the console; anything lower is
            // dropped.
            var log = new TraceSupport((severity, message) => { if (severity >= TraceSeverity.Warn) Console.WriteLine("  [{0}] {1}", severity, message); });

            var simulator = new Simulator(log);
            simulator.LoadConfiguration(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "SimulatorConfiguration.xml"));
            simulator.TimeBase.Scale = 50;

            var optics = new OpticsConfiguration();
            var green = new Channel("Green", new Source(1, "470nm"), new Detector(1, "510nm"));
            optics.DefaultChannels.Add(green);
            simulator.SetOpticalConfiguration(optics);
            simulator.Rotors.Add(CreateRotor());

            var engine = new CyclingEngine(simulator, log);
            // The wait handles start unset and are subscribed before Initialize and Execute are
            // called, so a fast completion event cannot be missed.
            var initDone = new ManualResetEvent(false);
            var runComplete = new ManualResetEvent(false);
            engine.InitDone += sender => initDone.Set();
            engine.StepStarted += (sender, e) => Console.WriteLine("Step started: {0}", e.CurrentStep.GetType().Name);
            engine.TargetTemperatureHit += temperature => Console.WriteLine("Target temperature {0} reached", temperature);
            engine.AcquisitionDone += (sender, e) => Console.WriteLine("Acquisition done");
            engine.RunComplete += () => runComplete.Set();

            engine.Initialize();
            // WaitOne has no timeout, so Main blocks forever if InitDone is never raised.
            initDone.WaitOne();
            Console.WriteLine("Initialized {0}, state {1}", engine.SerialNumber, engine.State);
            // This string matches the Name of the rotor added from CreateRotor.
            engine.RotorType = "72-Well Rotor";
            engine.ReactionVolume = 25;
            // "Overshoot1" is the same name used as the Input of every observation built in
            // CreateRotor.
            simulator.AddCalibratedShoot("Overshoot1", 0);

            green.Gain = 5;
            var profile = RunStructure.CreateInstance();
            profile.AddHold(95, TimeSpan.FromSeconds(30));
            // pcr keeps a reference to the cycling stage so its readings can be looked up by tube
            // after the run.
            var pcr = profile.AddTwoStepCycle(3, new[] { CycleStep.Annealing }, new[] { green }, 95, TimeSpan.FromSeconds(5), 60, TimeSpan.FromSeconds(10));
            profile.AddMelt(70, 75, 1, TimeSpan.FromSeconds(5), new[] { green }, new[] { 1, 2, 3 }, 1);

            engine.Execute(profile);
            runComplete.WaitOne();
            Console.WriteLine("Run {0}", profile.ExecutionStatus);
            foreach (var tube in new[] { 1, 2, 3 })
            {
                // Each entry pairs a channel key with an array of readings, and every reading's
                // Fluorescence is printed with one decimal place, separated by spaces.
                foreach (var channel in profile.ReadingsByTube(pcr, tube))
                {
                    Console.WriteLine("Tube {0} {1}: {2}", tube, channel.Key, string.Join(" ", Array.ConvertAll(channel.Value, r => r.Fluorescence.ToString("0.0"))));
                }
            }

            var cleanupDone = new ManualResetEvent(false);
            // The handler is attached before Cleanup is called, for the same reason as the earlier
            // wait handles.
            engine.CleanupDone += () => cleanupDone.Set();
            engine.Cleanup();
            cleanupDone.WaitOne();
            engine.Dispose();

            // Dispose() stops the engine's threads and disposes the device on a thread of its own: let it finish before the process ends.
            Thread.Sleep(2000);
        }

        /// <summary>
        /// A rotor definition: the coefficients of its thermal model and one observation set.
        /// </summary>
        private static Rotor CreateRotor()
        {
            // The nested loops produce 2 types × 2 volumes = 4 coefficient elements, all with
            // value 10. They also produce 4 × 2 deltas × 2 oil volumes = 16 observations.
            var coefficients = new SMatrix<double>();
            var observations = new ObservationSet();
            observations.AddApplicableThermalModelVersion(3);
            foreach (var type in new[] { Rotor.ThermalTypeHeatingConstant, Rotor.ThermalTypeCoolingConstant })
            {
                foreach (var volume in new[] { "10", "50" })
                {
                    coefficients.Elements.Add(new SMatrixElement<double>(new Dictionary<string, string> { { "Type", type }, { "Volume", volume } }, 10));
                    foreach (var delta in new[] { "-100", "100" })
                    {
                        foreach (var oil in new[] { "0", "20" })
                        {
                            var attributes = new Dictionary<string, string> { { "Type", type }, { "ValueDelta", delta }, { "OilVolume", oil }, { "Volume", volume } };
                            observations.AddObservation(new Observation(attributes) { Input = "Overshoot1" });
                        }
                    }
                }
            }

            // The same coefficient matrix instance serves as both the air model and the sample
            // model.
            return new Rotor
            {
                Name = "72-Well Rotor",
                WellCount = 72,
                AirCoeffModel = coefficients,
                SampleCoeffModel = coefficients,
                ObservationSets = new List<ObservationSet> { observations }
            };
        }
    }
}
