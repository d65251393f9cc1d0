using System;
using System.Linq;
using SelmeRa.RGQDeviceController.Common.Types;
using SelmeRa.RGQDeviceController.Device;
using SelmeRa.RGQDeviceController.Engine;
using SelmeRa.RGQDeviceController.Engine.Run;
using Xunit;

namespace SelmeRa.RGQDeviceController.Tests
{
    public class RunProfileTests
    {
        private static Channel Green()
        {
            return new Channel("Green", new Source(1, "470nm"), new Detector(1, "510nm"));
        }

        [Fact]
        public void TwoStepCycleAcquiresOnAnnealingAndAppendedCyclesContinueTheNumbering()
        {
            var profile = RunStructure.CreateInstance();
            profile.AddHold(95, TimeSpan.FromSeconds(120));
            var pcr = profile.AddTwoStepCycle(2, new[] { CycleStep.Annealing }, new[] { Green() }, 95, TimeSpan.FromSeconds(10), 60, TimeSpan.FromSeconds(20));
            profile.AddTwoStepCycle(pcr, 1, new[] { CycleStep.Annealing }, new[] { Green() }, 95, TimeSpan.FromSeconds(10), 60, TimeSpan.FromSeconds(20));

            var steps = pcr.Steps.ToList();
            Assert.Equal(9, steps.Count);
            var acquisitions = steps.OfType<PCRAcquireStep>().ToList();
            Assert.Equal(new[] { 1, 2, 3 }, acquisitions.Select(a => a.CycleNumber));
            Assert.All(acquisitions, a => Assert.Equal(1, a.AcquisitionNumberInfo.AcquisitionNumber));
            Assert.Single(profile.SubStructures);
            Assert.True(profile.EstimatedTime > TimeSpan.FromSeconds(120 + 3 * 30));
        }
    }
}
