using System;
using SelmeRa.RGQDeviceController.Common;
using Xunit;

namespace SelmeRa.RGQDeviceController.Tests
{
    public class SimulatorTests
    {
        [Fact]
        public void InitializeReadsTheDeviceInfoAndRampsToATarget()
        {
            var simulator = TestRig.Simulator(new TraceSupport());
            simulator.Open();
            simulator.Initialize();
            Assert.Equal(Status.Ready, simulator.Status);
            Assert.Equal("319042", simulator.DeviceInfo.SerialNumber);

            simulator.RotorType = TestRig.RotorName;
            simulator.ReactionVolume = 25;
            simulator.AddCalibratedShoot(TestRig.ShootName, 0);
            simulator.StartRotor();
            simulator.SetReactionTargetTemperature(60);
            Assert.Equal(Status.Holding, simulator.Status);
            simulator.SwitchTemperatureControlOff();
            simulator.StopRotor();
            simulator.Close();
            simulator.Dispose();
        }
    }
}
