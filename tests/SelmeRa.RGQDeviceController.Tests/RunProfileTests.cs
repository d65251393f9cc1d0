/*
 * Unit tests for building run profiles: two- and three-step PCR cycles, user-defined cycles,
 * melts, acquisition clones and time estimates. Each test builds a profile through
 * RunStructure.CreateInstance and its Add methods, then checks the resulting step list. Appending
 * to a cycle that already exists adds its steps to that cycle's numbering instead of creating a
 * new sub-structure. Passing the wrong kind of structure is rejected, and so is adding anything
 * once a step has started.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using SelmeRa.RGQDeviceController.Common.Types;
using SelmeRa.RGQDeviceController.Device;
using SelmeRa.RGQDeviceController.Engine;
using SelmeRa.RGQDeviceController.Engine.Run;
using Xunit;

namespace SelmeRa.RGQDeviceController.Tests
{
    public class RunProfileTests
    {
        /// <summary>
        /// Returns a new channel on each call, so no two steps share one Channel instance.
        /// </summary>
        private static Channel Green()
        {
            return new Channel("Green", new Source(1, "470nm"), new Detector(1, "510nm"));
        }

        [Fact]
        public void TwoStepCycleAcquiresOnAnnealingAndAppendedCyclesContinueTheNumbering()
        {
            var profile = RunStructure.CreateInstance();
            profile.AddHold(95, TimeSpan.FromSeconds(120));
            // Two cycles of denaturation at 95 and annealing at 60, with an acquisition after
            // annealing. Each cycle adds three steps.
            var pcr = profile.AddTwoStepCycle(2, new[] { CycleStep.Annealing }, new[] { Green() }, 95, TimeSpan.FromSeconds(10), 60, TimeSpan.FromSeconds(20));
            // Passing pcr adds this cycle to the existing structure rather than creating a new
            // one, so it becomes cycle 3.
            profile.AddTwoStepCycle(pcr, 1, new[] { CycleStep.Annealing }, new[] { Green() }, 95, TimeSpan.FromSeconds(10), 60, TimeSpan.FromSeconds(20));
            // Acquires after denaturation and after elongation. Cycle 4 therefore has five steps:
            // hold 95, acquire, hold 55, hold 72, acquire.
            profile.AddThreeStepCycle(pcr, 1, new[] { CycleStep.Denaturation, CycleStep.Elongation }, new[] { Green() }, 95, TimeSpan.FromSeconds(10), 55, TimeSpan.FromSeconds(20), 72, TimeSpan.FromSeconds(30));

            var steps = pcr.Steps.ToList();
            // There are three two-step cycles of three steps each (9), plus the five steps of the
            // three-step cycle.
            Assert.Equal(9 + 5, steps.Count);
            var acquisitions = steps.OfType<PCRAcquireStep>().ToList();
            // Both acquisitions of the appended three-step cycle belong to cycle 4. Their numbers
            // within the cycle (next assertion) tell them apart.
            Assert.Equal(new[] { 1, 2, 3, 4, 4 }, acquisitions.Select(a => a.CycleNumber));
            Assert.Equal(new[] { 1, 1, 1, 1, 2 }, acquisitions.Select(a => a.AcquisitionNumberInfo.AcquisitionNumber));
            // An acquisition reports the temperature of the hold it follows: 60 after annealing,
            // 95 after denaturation and 72 after elongation.
            Assert.Equal(new[] { 60.0, 60, 60, 95, 72 }, acquisitions.Select(a => a.Temperature));
            Assert.Single(profile.SubStructures);
            // The profile holds the first hold, the 14 cycle steps and one more step, even though
            // only one sub-structure was created.
            Assert.Equal(1 + 14 + 1, profile.Steps.Count());
        }

        [Fact]
        public void TimeEstimatesIncludeTheRampsAtTheHeatingAndCoolingRates()
        {
            var profile = RunStructure.CreateInstance();
            profile.AddHold(95, TimeSpan.FromSeconds(60));
            profile.AddThreeStepCycle(1, new[] { CycleStep.Elongation }, new[] { Green() }, 95, TimeSpan.FromSeconds(10), 55, TimeSpan.FromSeconds(20), 72, TimeSpan.FromSeconds(30));

            // From 43 °C: 34 s heating to 95, 29 s cooling to 55, 11 s heating to 72; 4 s for the acquisition.
            Assert.Equal(TimeSpan.FromSeconds(60 + 34 + 10 + 20 + 29 + 30 + 11 + 4), profile.EstimatedTime);

            ((RunStructure)profile).UpdateHeatExchangeRates(2, 4);
            // With a heating rate of 2 and a cooling rate of 4, the ramps take 52/2 = 26 s up to
            // 95, 40/4 = 10 s down to 55, and 17/2 = 8.5 s up to 72, which is counted as 9 s. Hold
            // and acquisition times are unchanged.
            Assert.Equal(TimeSpan.FromSeconds(60 + 26 + 10 + 20 + 10 + 30 + 9 + 4), profile.EstimatedTime);
        }

        [Fact]
        public void AnArbitraryCycleIsRepeatedWithItsAutoGainOnceAndItsAcquisitionAtThePreviousTemperature()
        {
            var green = Green();
            // A user-defined cycle: hold at 95, auto gain, hold at 60, then acquire.
            var cycle = ArbitraryCycle.CreateInstance(1);
            cycle.AddHold(95, TimeSpan.FromSeconds(5));
            // The channel is passed by ref, so the later AddAcquisition uses whatever green holds
            // once AddAutoGain returns.
            cycle.AddAutoGain(ref green, new[] { new[] { 1, 2 } }, 5, 10, -10, 10);
            cycle.AddHold(60, TimeSpan.FromSeconds(10));
            cycle.AddAcquisition(green);
            var profile = RunStructure.CreateInstance();

            // Runs on a worker with a 10 s limit, so a hang inside AddArbitraryCycle fails the
            // test instead of blocking the test run.
            var adding = Task.Run(() => profile.AddArbitraryCycle(3, cycle));
            Assert.True(adding.Wait(TimeSpan.FromSeconds(10)), "AddArbitraryCycle did not return");
            var pcr = adding.Result;
            // With the arguments 3 and 1, the extra acquisition reports cycle 3 and acquisition
            // number 1 (asserted below).
            profile.AddAcquisition(pcr, Green(), 3, 1);

            var steps = pcr.Steps.ToList();
            // The hold at 95 comes first and the auto gain appears once (1 + 1). Two holds and an
            // acquisition are repeated for each of 3 cycles, minus the first hold already counted
            // (3 × 3 − 1). The extra acquisition adds one more (+ 1), giving 11.
            Assert.Equal(1 + 3 * 3 + 1, steps.Count);
            Assert.IsType<AutoGain>(steps[1]);
            // Hold step numbers restart at 1 in each repetition. The auto gain is not counted
            // among the PCRHoldSteps.
            Assert.Equal(new[] { 1, 2, 1, 2, 1, 2 }, steps.OfType<PCRHoldStep>().Select(h => h.StepNumber));
            var acquisitions = steps.OfType<PCRAcquireStep>().ToList();
            // The extra acquisition shares cycle 3 with the cycle's own acquisition, and both take
            // 60, the temperature of the hold before them.
            Assert.Equal(new[] { 1, 2, 3, 3 }, acquisitions.Select(a => a.CycleNumber));
            Assert.All(acquisitions, a => Assert.Equal(60, a.Temperature));
            Assert.All(acquisitions, a => Assert.Equal(1, a.AcquisitionNumberInfo.AcquisitionNumber));
        }

        [Fact]
        public void AMeltConditionsWithPremeltHoldsThenAcquiresUpToTheFinishTemperature()
        {
            var profile = RunStructure.CreateInstance();
            // Melts from 70 to 72.5 in 1-degree steps, with 5 s per step.
            var melt = profile.AddMelt(70, 72.5, 1, TimeSpan.FromSeconds(5), new[] { Green() }, new[] { 1, 2 }, 1);

            var steps = melt.Steps.ToList();
            Assert.IsType<HoldStep>(steps[0]);
            // Conditioning starts at 64, six degrees below the start temperature of 70.
            Assert.Equal(64, steps[0].Temperature);
            Assert.IsType<GainOptimization>(steps[1]);
            // Comparing exact types leaves out any step types derived from HoldStep. Skip(1)
            // passes over the conditioning hold at 64, which leaves the six premelt holds from 64
            // to 69, one degree apart.
            Assert.Equal(new[] { 64.0, 65, 66, 67, 68, 69 }, steps.Where(s => s.GetType() == typeof(HoldStep)).Skip(1).Take(6).Select(s => s.Temperature));
            // One NullAcquireStep for each of the six premelt holds.
            Assert.Equal(6, steps.OfType<NullAcquireStep>().Count());
            // The finish temperature of 72.5 is acquired even though it lies half a step past 72.
            Assert.Equal(new[] { 70.0, 71, 72, 72.5 }, steps.OfType<MeltAcquireStep>().Select(s => s.Temperature));

            var falling = RunStructure.CreateInstance().AddMelt(72, 71.7, 0.1, TimeSpan.FromSeconds(5), new[] { Green() }, new[] { 1, 2 }, 1);
            // The melt also runs downward when finish < start. Rounding to 6 places keeps binary
            // floating-point error in the 0.1 steps from failing the comparison.
            Assert.Equal(new[] { 72.0, 71.9, 71.8, 71.7 }, falling.Steps.OfType<MeltAcquireStep>().Select(s => Math.Round(s.Temperature, 6)));
        }

        [Fact]
        public void AClonedAcquisitionHasItsOwnChannel()
        {
            var green = Green();
            green.Gain = 4;
            var profile = RunStructure.CreateInstance();
            var pcr = profile.AddTwoStepCycle(1, new[] { CycleStep.Annealing }, new[] { green }, 95, TimeSpan.FromSeconds(10), 60, TimeSpan.FromSeconds(20));
            var acquisition = (AcquireStep)pcr.Steps.OfType<PCRAcquireStep>().Single();

            // Clone returns object, so the result is cast back to AcquireStep.
            var clone = (AcquireStep)acquisition.Clone();

            // The clone's channel must be a different instance from the one the profile was built
            // with, so changing one channel's gain cannot affect the other.
            Assert.NotSame(green, clone.Channel);
            // The clone still carries the channel's name, its gain of 4 and the annealing
            // temperature of 60.
            Assert.Equal(new object[] { "Green", 4.0, 60.0 }, new object[] { clone.Channel.Name, clone.Channel.Gain, clone.Temperature });
        }

        [Fact]
        public void MisuseIsRejected()
        {
            var profile = RunStructure.CreateInstance();
            var melt = profile.AddMelt(70, 72, 1, TimeSpan.FromSeconds(5), new[] { Green() }, new[] { 1 }, 1);
            // A melt structure cannot take PCR cycle steps, whether two-step or three-step.
            Assert.Throws<ArgumentException>(() => profile.AddTwoStepCycle(melt, 1, new CycleStep[0], new Channel[0], 95, TimeSpan.FromSeconds(10), 60, TimeSpan.FromSeconds(20)));
            Assert.Throws<ArgumentException>(() => profile.AddThreeStepCycle(melt, 1, new CycleStep[0], new Channel[0], 95, TimeSpan.FromSeconds(10), 55, TimeSpan.FromSeconds(20), 72, TimeSpan.FromSeconds(30)));

            ((RunStep)profile.Steps.First()).Start();

            // Once a step of the profile has started, every later Add call throws
            // InvalidOperationException.
            Assert.Throws<InvalidOperationException>(() => profile.AddHold(95, TimeSpan.FromSeconds(10)));
            Assert.Throws<InvalidOperationException>(() => profile.AddMelt(70, 72, 1, TimeSpan.FromSeconds(5), new[] { Green() }, new[] { 1 }, 1));
        }
    }
}
