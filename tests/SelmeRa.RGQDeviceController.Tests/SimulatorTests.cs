/*
 * Tests for the Simulator device and the thermal-model pieces it relies on. xUnit creates a new
 * instance for each test, so each test gets its own RecordingLog and an opened Simulator built by
 * TestRig, which Dispose releases. The Simulator raises status and error events from other
 * threads, so handlers add to a locked list and the tests poll it with SpinWait.SpinUntil under a
 * 5 s limit. Other tests exercise NullDeviceCommsHandler directly through commands, a private
 * outlier filter through reflection, and ReactionTemperatureFilter against a sped-up TimeSource.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Xml.Linq;
using SelmeRa.RGQDeviceController.Common;
using SelmeRa.RGQDeviceController.Device;
using SelmeRa.RGQDeviceController.Device.Mock;
using SelmeRa.RGQDeviceController.Device.RGQ;
using SelmeRa.RGQDeviceController.Device.RGQ.Commands;
using SelmeRa.RGQDeviceController.Device.ThermalModel;
using Xunit;

namespace SelmeRa.RGQDeviceController.Tests
{
    public class SimulatorTests : IDisposable
    {
        private readonly RecordingLog log = new RecordingLog();

        private readonly Simulator simulator;

        public SimulatorTests()
        {
            simulator = TestRig.Simulator(log);
            simulator.Open();
        }

        public void Dispose()
        {
            simulator.Dispose();
        }

        [Fact]
        public void InitializeReadsTheDeviceInfoThatTheSimulatorIsSetTo()
        {
            simulator.Initialize();
            Assert.Equal(Status.Ready, simulator.Status);
            var info = simulator.DeviceInfo;
            Assert.Equal("319042", info.SerialNumber);
            Assert.Equal(new[] { 2, 1, 7 }, new[] { info.FirmwareVersionMajor, info.FirmwareVersionMinor, info.FirmwareVersionBuild });
            // All of these values come from the simulator configuration file that TestRig loads.
            Assert.Equal(new[] { 3, 2019, 6, 1 }, new[] { info.BuildMonth, info.BuildYear, info.OpticsConfigurationKey, info.DistributionChannel });

            simulator.SetSerialNumber("1120123");
            simulator.SetOpticsKey(9);
            simulator.SetDistributionChannel(2);
            // A second Initialize rereads the device info, so the values set just above become
            // visible.
            simulator.Initialize();

            Assert.Equal("1120123", simulator.DeviceInfo.SerialNumber);
            // BuildMonth and BuildYear change along with the new settings, from 3 and 2019 to 11
            // and 2020.
            Assert.Equal(new[] { 11, 2020, 9, 2 }, new[] { simulator.DeviceInfo.BuildMonth, simulator.DeviceInfo.BuildYear, simulator.DeviceInfo.OpticsConfigurationKey, simulator.DeviceInfo.DistributionChannel });
        }

        [Theory]
        [InlineData("TPR_CALIB_APPLIED_1", "240")]
        [InlineData("TPR_CALIB_APPLIED_3", "1010")]
        [InlineData("TPR_CALIB_APPLIED_2", "745")]
        public void AnOtvPointOutOfRangeIsAnInvalidCalibration(string element, string value)
        {
            var errors = new List<ErrorType>();
            // The error event can arrive on another thread, so the list is locked both here and
            // when it is polled.
            simulator.MachineErrorEvent += (s, e) => { lock (errors) errors.Add(e.Error); };
            var configuration = XDocument.Load(TestRig.SimulatorConfiguration);
            // Only one OTV calibration point in a copy of the configuration is pushed out of
            // range. The original file stays unchanged.
            configuration.Descendants(element).Single().Value = value;
            var file = Path.GetTempFileName();
            configuration.Save(file);
            simulator.LoadConfiguration(file);

            // Initialize throws, leaves the status at Error and also reports InvalidCalibration
            // through the error event, which may arrive later.
            Assert.Throws<InvalidOperationException>(() => simulator.Initialize());
            Assert.Equal(Status.Error, simulator.Status);
            Assert.True(SpinWait.SpinUntil(() => { lock (errors) return errors.Contains(ErrorType.InvalidCalibration); }, 5000));
            File.Delete(file);
        }

        [Fact]
        public void ATargetTemperatureIsReachedWithTheRotorsShootsAndTheReactionFollows()
        {
            var statuses = new List<Status>();
            simulator.StatusChangedEvent += (s, e) => { lock (statuses) statuses.Add(e.CurrentStatus); };
            simulator.Initialize();
            simulator.RotorType = TestRig.RotorName;
            simulator.ReactionVolume = 25;
            simulator.AddCalibratedShoot(TestRig.ShootName, 0);
            // "None" is not a shoot named in the rotor's observations, so it is left out. The
            // shoot that is named reads back as 5 for the value passed as 0.
            simulator.AddCalibratedShoot("None", 2);
            Assert.Equal(new Dictionary<string, double> { { TestRig.ShootName, 5 } }, simulator.CalibratedShoots);

            // The rotor must be spinning before a target temperature can be set (see the rotor
            // test below).
            simulator.StartRotor();
            simulator.SetReactionTargetTemperature(60);

            // The call sets the status to Holding before returning. Heating and Holding are also
            // both reported through the status events.
            Assert.Equal(Status.Holding, simulator.Status);
            Assert.True(SpinWait.SpinUntil(() => { lock (statuses) return statuses.Contains(Status.Heating) && statuses.Contains(Status.Holding); }, 5000));
            // Overshoot when going from 0 up to 60 with 25 µl, and undershoot when going from 60
            // down to 0, compared to six decimal places.
            Assert.Equal(13.1, simulator.GetSimulatedOvershoot(60, 0, 25), 6);
            Assert.Equal(11.9, simulator.GetSimulatedUndershoot(0, 60, 25), 6);
            Assert.True(SpinWait.SpinUntil(() => simulator.EstimatedReactionTemperature > 55, 5000));
            var green = TestRig.Optics().DefaultChannels[0];
            green.Gain = 5;
            var data = simulator.AcquireData(green, 20);
            // One value for each of the 72 wells of the rotor.
            Assert.Equal(72, data.Length);
            Assert.All(data, value => Assert.InRange(value, 0, 100));
            simulator.SwitchTemperatureControlOff();
            // With temperature control switched off, no new target is accepted.
            Assert.Throws<InvalidOperationException>(() => simulator.SetReactionTargetTemperature(70));
        }

        [Fact]
        public void TheSimulatedInstrumentIsAtTargetOnlyWhenItReachesTheLatestTarget()
        {
            // Talks to the command handler directly, with no Simulator around it, at 100 times
            // speed.
            var handler = new NullDeviceCommsHandler(new TimeSource { Scale = 100 }, log);
            Func<bool> atTarget = () =>
            {
                var command = new GetStatusCommand();
                handler.Execute(command);
                var status = new RGQStatus();
                status.SetStatus(command.Status);
                return status.IsAtTargetTemperature();
            };
            Func<double> temperature = () =>
            {
                var command = new GetTemperatureCommand();
                handler.Execute(command);
                // Temperatures travel in hundredths of a degree: 2500 means 25.00 °C.
                return command.Temperature / 100.0;
            };

            handler.Execute(new SetTemperatureCommand(2500));
            Assert.True(SpinWait.SpinUntil(atTarget, 5000));

            handler.Execute(new SetTemperatureCommand(6000));
            // Waits until the block is visibly heading toward 60, then retargets it before it
            // arrives.
            Assert.True(SpinWait.SpinUntil(() => temperature() > 26, 5000));
            handler.Execute(new SetTemperatureCommand(2000));
            // At-target must refer to the latest target of 20, not the 60 that was abandoned, and
            // the final reading must lie within 0.2 degrees of 20.
            Assert.True(SpinWait.SpinUntil(atTarget, 5000));
            Assert.InRange(temperature(), 19.8, 20.2);
        }

        [Fact]
        public void TheRotorCannotStopUnderTemperatureControl()
        {
            simulator.Initialize();
            simulator.RotorType = TestRig.RotorName;
            simulator.AddCalibratedShoot(TestRig.ShootName, 0);
            // Fails because the rotor has not been started yet.
            Assert.Throws<InvalidOperationException>(() => simulator.SetReactionTargetTemperature(50));

            simulator.StartRotor();
            simulator.SetReactionTargetTemperature(50);

            // While a target temperature is being held, the rotor cannot be stopped.
            Assert.Throws<InvalidOperationException>(() => simulator.StopRotor());
        }

        [Fact]
        public void OutliersBeyondTheStandardDeviationsAreRemoved()
        {
            // RemoveOutliers is private and static on SelmeRaQ, so it is called through
            // reflection. It changes the list it is given in place.
            var removeOutliers = typeof(SelmeRaQ).GetMethod("RemoveOutliers", BindingFlags.NonPublic | BindingFlags.Static);
            var data = new List<int> { 100, 101, 99, 100, 102, 98, 100, 400 };

            removeOutliers.Invoke(null, new object[] { data, 2.0 });

            // The mean is 137.5. The value 400 lies 262.5 from it, more than two population
            // standard deviations (about 99.2 each), while every other value lies within 40 of the
            // mean.
            Assert.Equal(new[] { 100, 101, 99, 100, 102, 98, 100 }, data);
        }

        [Fact]
        public void TheReactionFiltersFollowTheCompensatedChamberTemperature()
        {
            var otvPoints = new[] { new OTVPoint(50, 51), new OTVPoint(75, 76.5), new OTVPoint(95, 97) };
            var time = new TimeSource { Scale = 1000 };
            // The OTV points pair set temperatures with measured ones: 50→51, 75→76.5 and 95→97.
            var filter = new ReactionTemperatureFilter(otvPoints, 8, 12, 4, 6) { TimeBase = time };

            filter.HeatBlockTemperature = 60;
            // With no earlier temperature, the value starts at the block temperature itself, to 1
            // decimal place.
            Assert.Equal(60, filter.Value, 1);

            filter.HeatBlockTemperature = 90;
            var heating = filter.Value;
            Thread.Sleep(200);
            // Read just after the change, the value is still on its way from 60 to 90.
            Assert.InRange(heating, 58, 88);
            // After 200 ms of real time at a scale of 1000, the value settles at 90 compensated
            // through the OTV span from 76.5 to 97. That gives 75 + 13.5 × 20 / 20.5 ≈ 88.17.
            Assert.Equal(75 + (90 - 76.5) * 20 / 20.5, filter.Value, 6);

            filter.HeatBlockTemperature = 30;
            var justAfter = filter.Value;
            Thread.Sleep(200);
            // Just after the drop to 30, the value is still between the earlier level of about
            // 88.2 and the new target.
            Assert.InRange(justAfter, 40, 88.2);
            Assert.Equal(30, filter.Value, 1);
        }
    }
}
