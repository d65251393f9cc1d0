/*
 * Builds a thermal-cycler run as a tree of steps and estimates how long each hold takes. Builder
 * methods append steps before the run starts: top-level holds and auto-gain steps, PCR cycling
 * blocks and melt blocks. Each of them throws InvalidOperationException once Started or Completed
 * is set. Each hold's estimated time is its hold time plus a ramp time from the temperature of the
 * latest earlier step, so the order in which steps are added decides the estimates. Acquisition
 * steps get bookkeeping records from a shared acquisitionNumbers list. UpdateHeatExchangeRates
 * swaps the ramp rates and recomputes the estimates of every hold already in the structure.
 */
using Qiagen.ApplicationFramework.Foundation.Exceptions;
using Qiagen.ApplicationFramework.Internationalization;
using SelmeRa.RGQDeviceController.Common;
using SelmeRa.RGQDeviceController.Common.Types;
using SelmeRa.RGQDeviceController.Engine.ChamberThermostat;
using SelmeRa.RGQDeviceController.Engine.Instruments;
using SelmeRa.RGQDeviceController.Resources;
using SelmeRa.RGQDeviceController.Utilities;
using System;
using System.Collections.Generic;
using System.Linq;

namespace SelmeRa.RGQDeviceController.Engine.Run
{
    /// <summary>
    /// Root composite step of a run. Its direct children are the sub-structures (PCR and melt
    /// blocks) and any top-level holds or auto-gain steps, and it also keeps the run's temperature
    /// log and execution status.
    /// </summary>
    [Serializable]
    public class RunStructure : CompositeRunStep, IRunStructure
    {
        /// <summary>
        /// Ramp rates in degrees per second, as GetEstimatedRampTime divides a temperature
        /// difference by them to get seconds. They start at the defaults and
        /// UpdateHeatExchangeRates replaces them.
        /// </summary>
        private double coolingRate = CoolingRateConstant;
        private double heatingRate = HeatingRateConstant;
        /// <summary>
        /// Set in the static constructor to 60 s and 90 s. AddMelt fits as many pre-melt holds as
        /// it can into premeltTime and runs a conditioning hold for the remaining 30 s.
        /// </summary>
        private static readonly TimeSpan premeltTime;
        private static readonly TimeSpan meltConditioningTime;
        /// <summary>
        /// Default auto-gain upper limit passed by the short AddMelt overload.
        /// </summary>
        public const double HrmDefaultLevel = 95;
        /// <summary>
        /// Temperature assumed before any step with a known temperature exists, so the first hold's
        /// ramp time is measured from 43.
        /// </summary>
        private const double UnknownChamberTemperatureConstant = 43;

        /// <summary>
        /// Defaults used when UpdateHeatExchangeRates receives a non-positive rate.
        /// </summary>
        private const double CoolingRateConstant = 1.38;
        private const double HeatingRateConstant = 1.55;

        /// <summary>
        /// Tolerance for deciding whether the last melt point already reached the finish
        /// temperature. It keeps floating-point drift in the stepped temperature from adding a
        /// near-duplicate final point.
        /// </summary>
        private const double MaximumTemperatureDelta = 0.01;

        static RunStructure()
        {
            premeltTime = new TimeSpan(0, 0, 60);
            meltConditioningTime = new TimeSpan(0, 0, 90);
        }

        /// <summary>
        /// Factory that returns a new, empty structure through the interface type.
        /// </summary>
        public static IRunStructure CreateInstance()
        {
            return new RunStructure();
        }

        /// <summary>
        /// Exposed through ExecutionStatus, which only this assembly can set.
        /// </summary>
        private RunExecutionStatus runExecutionStatus;
        /// <summary>
        /// Appended to by AddTemperatureLogEntry and handed out only as a copy by TemperatureLog.
        /// </summary>
        private List<TemperatureLogEntry> temperatureLog = new List<TemperatureLogEntry>();
        /// <summary>
        /// Acquisition bookkeeping shared by the builders. AddMelt adds one melt record per channel
        /// and AddArbitraryCycle adds a cycling record per acquire step and cycle.
        /// GetAcquisitionInfo looks records up here and may replace one entry with a
        /// temperature-adjusted record.
        /// </summary>
        private IList<AcquisitionNumberInfo> acquisitionNumbers = new List<AcquisitionNumberInfo>();

        /// <summary>
        /// Delegates to the running sub-structure. When the base's current step is not an
        /// IRunSubStructure (for example a top-level hold), CurrentSubStructure is null and this
        /// returns null, not that step.
        /// </summary>
        public override IRunStep CurrentStep
        {
            get
            {
                if (CurrentSubStructure != null)
                {
                    return CurrentSubStructure.CurrentStep;
                }

                return null;
            }
        }

        /// <summary>
        /// Builds a new list on each call, keeping run-list entries that are IRunSubStructure. The
        /// ReferenceEquals check leaves the structure itself out in case the list includes it.
        /// </summary>
        public IEnumerable<IRunSubStructure> SubStructures
        {
            get
            {
                List<IRunSubStructure> subStructures = new List<IRunSubStructure>();

                foreach (RunStep step in GetRunStepList())
                {
                    if (step is IRunSubStructure && !ReferenceEquals(this, step))
                    {
                        subStructures.Add(step as IRunSubStructure);
                    }
                }

                return subStructures;
            }
        }

        /// <summary>
        /// Result of an 'as' cast on the base's current step, so any current step that is not a
        /// sub-structure yields null.
        /// </summary>
        public IRunSubStructure CurrentSubStructure
        {
            get
            {
                if (base.CurrentStep != null)
                {
                    return base.CurrentStep as IRunSubStructure;
                }

                return null;
            }
        }

        /// <summary>
        /// Passes straight through to the given sub-structure. A null argument throws
        /// NullReferenceException.
        /// </summary>
        public IDictionary<int, IDictionary<string, Reading[]>> GetReadingsBySubStructure(IRunSubStructure subProfile)
        {
            return subProfile.Readings();
        }

        public IDictionary<string, Reading[]> ReadingsByTube(IRunSubStructure subProfile, int tubeId)
        {
            return subProfile.GetReadingsByTube(tubeId);
        }

        public RunExecutionStatus ExecutionStatus
        {
            get
            {
                return runExecutionStatus;
            }
            internal set
            {
                runExecutionStatus = value;
            }
        }

        /// <summary>
        /// Returns a fresh list each time, so callers cannot change the stored log and later
        /// entries do not appear in an earlier result.
        /// </summary>
        public IEnumerable<TemperatureLogEntry> TemperatureLog => new List<TemperatureLogEntry>(temperatureLog);

        /// <summary>
        /// Appends a hold directly to this structure. The ramp part of its estimate comes from the
        /// latest earlier step with a temperature, or from 43 if there is none. For example, a
        /// first hold at 95 °C for 30 s with the default heating rate is estimated at 30 + ceil(52
        /// / 1.55) = 64 s.
        /// </summary>
        public void AddHold(double temp, TimeSpan time)
        {
            if (Started || Completed)
            {
                throw new InvalidOperationException();
            }

            HoldStep step = new HoldStep(this, temp, time);
            step.EstimatedTime = time + GetEstimatedRampTime(GetPreviousTemperature(), temp);
            AddStep(step);
        }

        /// <summary>
        /// Adds a single hold, tagged with cycleNumber, into an existing PCR block. The previous
        /// temperature is still found by scanning this structure's run list, not the block alone.
        /// </summary>
        public void AddHold(IRunSubStructure destination, double temp, TimeSpan time, int cycleNumber)
        {
            if (Started || Completed)
            {
                throw new InvalidOperationException();
            }

            PCRRunStep pcrProfileStep = destination as PCRRunStep;
            HoldStep step = new PCRHoldStep(pcrProfileStep, temp, time, cycleNumber);

            step.EstimatedTime = time + GetEstimatedRampTime(GetPreviousTemperature(), temp);

            pcrProfileStep.AddStep(step);
        }

        /// <summary>
        /// Appends an acquire step at the latest earlier temperature. Because the temperature is
        /// read before the new step is added, call this directly after the hold it should measure
        /// at.
        /// </summary>
        public void AddAcquisition(IRunSubStructure destination, Channel channel, int cycleNumber, int runEntryIndex)
        {
            if (Started || Completed)
            {
                throw new InvalidOperationException();
            }

            PCRRunStep pcrProfileStep = destination as PCRRunStep;

            double temperature = GetPreviousTemperature();

            // Looks up the cycling record for this channel, temperature and run entry, falling
            // back to the nearest-temperature or default record as GetAcquisitionInfo describes.
            AcquisitionNumberInfo acquisitionInfo = GetAcquisitionInfo(channel.Name, temperature, AcquisitionType.Cycling, runEntryIndex);

            PCRAcquireStep pcrAcquireStep = new PCRAcquireStep(this, temperature, channel, cycleNumber);
            pcrAcquireStep.AcquisitionNumberInfo = acquisitionInfo;
            pcrProfileStep.AddStep(pcrAcquireStep);
        }

        /// <summary>
        /// Gets the previous temperature from the run step list
        /// </summary>
        private double GetPreviousTemperature()
        {
            RunStep previousStep = null;
            List<RunStep> runSteps = GetRunStepList();
            // Walks backwards and stops at the first step that is not composite and has a non-NaN
            // temperature. Composite containers and temperature-less steps are skipped, so a block
            // boundary does not hide the last real hold or acquisition.
            for (int i = runSteps.Count - 1; i >= 0; i--)
            {
                previousStep = runSteps[i];
                if (!(previousStep is CompositeRunStep) &&
                    !double.IsNaN(previousStep.Temperature))
                {
                    break;
                }
                else
                {
                    previousStep = null;
                }
            }

            if (previousStep != null)
            {
                return previousStep.Temperature;
            }

            // An empty structure, or one with no temperatures yet, reports 43.
            return UnknownChamberTemperatureConstant;
        }

        /// <summary>
        /// Gets the previous temperature from the input run step list
        /// </summary>
        private double GetPreviousTemperature(RunStep currentStep, List<RunStep> runSteps)
        {
            RunStep previousStep = null;
            // Starts just before currentStep's position, so only earlier steps count. If
            // currentStep is absent, IndexOf returns -1, the loop starts at -2 and never runs, and
            // the result is the default 43.
            for (int i = runSteps.IndexOf(currentStep) - 1; i >= 0; i--)
            {
                previousStep = runSteps[i];
                if (!(previousStep is CompositeRunStep) && !double.IsNaN(previousStep.Temperature))
                {
                    break;
                }
                else
                {
                    previousStep = null;
                }
            }

            if (previousStep != null)
            {
                return previousStep.Temperature;
            }

            return UnknownChamberTemperatureConstant;
        }

        /// <summary>
        /// Adds a top-level auto-gain step. The channel goes by ref, so the AutoGain constructor
        /// can hand back a changed channel to the caller.
        /// </summary>
        public void AddAutoGain(ref Channel channel, IEnumerable<IEnumerable<int>> tubeIdsPerAssay, double low,
                                double high, double minGain, double maxGain)
        {
            if (Started || Completed)
            {
                throw new InvalidOperationException();
            }

            AutoGain autoGain = new AutoGain(this, ref channel, tubeIdsPerAssay, low, high, minGain, maxGain);
            AddStep(autoGain);
        }

        /// <summary>
        /// Unrolls a template cycle numberOfCycles times into a new PCR block. Holds are copied
        /// with the cycle number and the template's step number, and acquisitions are rebuilt at
        /// the preceding temperature.
        /// </summary>
        public IRunSubStructure AddArbitraryCycle(int numberOfCycles, IArbitraryCycle arbitraryCycle)
        {
            if (Started || Completed)
            {
                throw new InvalidOperationException();
            }

            PCRRunStep pcrProfileStep = new PCRRunStep(this);
            AddStep(pcrProfileStep);
            // Cycle numbers run from 1 to numberOfCycles inclusive. Zero or a negative count
            // leaves an empty block in the structure.
            for (int i = 1; i <= numberOfCycles; i++)
            {
                foreach (IRunStep step in arbitraryCycle)
                {
                    PCRHoldStep pcrHoldStep = step as PCRHoldStep;
                    PCRAcquireStep pcrAcquireStep = step as PCRAcquireStep;
                    AutoGain autoGainStep = step as AutoGain;

                    if (pcrHoldStep != null)
                    {
                        PCRHoldStep newStep = new PCRHoldStep(pcrProfileStep, pcrHoldStep.Temperature, pcrHoldStep.HoldTime, i);
                        newStep.StepNumber = pcrHoldStep.StepNumber;
                        // Each copied hold's ramp is measured from whatever was added just before
                        // it. For cycle 1 that is the step before the block, and for later cycles
                        // it is the end of the previous cycle.
                        newStep.EstimatedTime = pcrHoldStep.HoldTime + GetEstimatedRampTime(GetPreviousTemperature(), pcrHoldStep.Temperature);
                        pcrProfileStep.AddStep(newStep);
                    }

                    // The template's auto-gain step is added once, in cycle 1, and the same
                    // instance is inserted without being copied.
                    if (autoGainStep != null && i == 1)
                    {
                        pcrProfileStep.AddStep(autoGainStep);
                    }

                    if (pcrAcquireStep != null)
                    {
                        // Read before newStep is added, so this is the temperature of the step
                        // that precedes the acquisition in the unrolled block.
                        double temperature = GetPreviousTemperature();
                        PCRAcquireStep newStep = new PCRAcquireStep(pcrProfileStep, temperature, pcrAcquireStep.Channel, i);
                        AcquisitionNumberInfo aqNumberInfo = pcrAcquireStep.AcquisitionNumberInfo;
                        aqNumberInfo.StartTemperature = temperature;
                        aqNumberInfo.ChannelName = pcrAcquireStep.Channel.Name;
                        // The template step's acquisition record is given this cycle's start
                        // temperature and channel and added to acquisitionNumbers once per cycle,
                        // so a 40-cycle template adds 40 records per acquire step.
                        acquisitionNumbers.Add(aqNumberInfo);
                        newStep.AcquisitionNumberInfo = aqNumberInfo;
                        pcrProfileStep.AddStep(newStep);
                    }
                }
            }
            return pcrProfileStep;
        }

        /// <summary>
        /// Unrolls numberOfCycles denaturation/annealing cycles into a new PCR block. Within a
        /// cycle the order is: denaturation hold, its acquisitions, annealing hold, its
        /// acquisitions.
        /// </summary>
        public IRunSubStructure AddTwoStepCycle(int numberOfCycles, IEnumerable<CycleStep> acquirePhases,
            IEnumerable<Channel> acqChannels, double denatTemperature, TimeSpan denatTime,
                                                double annealingTemperature, TimeSpan annealingTime)
        {
            if (Started || Completed)
            {
                throw new InvalidOperationException();
            }

            // Turns the requested phases into a set, so a phase listed twice still gives one
            // acquisition per channel.
            Set<CycleStep> acqPhases = new Set<CycleStep>(acquirePhases);
            PCRRunStep pcrProfileStep = new PCRRunStep(this);
            AddStep(pcrProfileStep);
            for (int i = 1; i <= numberOfCycles; i++)
            {
                // Numbering restarts every cycle and counts across phases and channels. With two
                // channels acquired at both phases, each cycle numbers them 1 and 2 after
                // denaturation and 3 and 4 after annealing.
                int acquisitionNumber = 0;

                PCRHoldStep denat = new PCRHoldStep(pcrProfileStep, denatTemperature, denatTime, i);
                denat.StepNumber = 1;
                PCRHoldStep anneal = new PCRHoldStep(pcrProfileStep, annealingTemperature, annealingTime, i);
                anneal.StepNumber = 2;

                // Estimated before the hold is added, so the ramp starts from the end of the
                // previous cycle or, in cycle 1, the step before the block.
                denat.EstimatedTime = denatTime + GetEstimatedRampTime(GetPreviousTemperature(), denatTemperature);
                pcrProfileStep.AddStep(denat);

                if (acqPhases.Contains(CycleStep.Denaturation))
                {
                    foreach (Channel channel in acqChannels)
                    {
                        PCRAcquireStep ac = new PCRAcquireStep(pcrProfileStep, denatTemperature, channel, i);
                        acquisitionNumber++;
                        ac.AcquisitionNumberInfo.AcquisitionNumber = acquisitionNumber;
                        pcrProfileStep.AddStep(ac);
                    }
                }

                // Here the previous temperature is the denaturation temperature, since the
                // denaturation hold and its acquisitions at that temperature have just been added.
                anneal.EstimatedTime = annealingTime + GetEstimatedRampTime(GetPreviousTemperature(), annealingTemperature);
                pcrProfileStep.AddStep(anneal);

                if (acqPhases.Contains(CycleStep.Annealing))
                {
                    foreach (Channel channel in acqChannels)
                    {
                        PCRAcquireStep ac = new PCRAcquireStep(pcrProfileStep, annealingTemperature, channel, i);
                        acquisitionNumber++;
                        ac.AcquisitionNumberInfo.AcquisitionNumber = acquisitionNumber;
                        pcrProfileStep.AddStep(ac);
                    }
                }
            }

            return pcrProfileStep;
        }

        /// <summary>
        /// Same as the two-step version with an elongation hold (step number 3) and its optional
        /// acquisitions after annealing, so acquisition numbers continue counting into the
        /// elongation phase.
        /// </summary>
        public IRunSubStructure AddThreeStepCycle(int numberOfCycles, IEnumerable<CycleStep> acquirePhases,
                        IEnumerable<Channel> acqChannels, double denatTemperature, TimeSpan denatTime,
                                                  double annealingTemperature, TimeSpan annealingTime,
                                                  double elongationTemperature, TimeSpan elongationTime)
        {
            if (Started || Completed)
            {
                throw new InvalidOperationException();
            }

            Set<CycleStep> acqPhases = new Set<CycleStep>(acquirePhases);
            PCRRunStep pcrProfileStep = new PCRRunStep(this);
            AddStep(pcrProfileStep);
            for (int i = 1; i <= numberOfCycles; i++)
            {
                int acquisitionNumber = 0;

                PCRHoldStep denat = new PCRHoldStep(pcrProfileStep, denatTemperature, denatTime, i);
                denat.StepNumber = 1;
                PCRHoldStep anneal = new PCRHoldStep(pcrProfileStep, annealingTemperature, annealingTime, i);
                anneal.StepNumber = 2;
                PCRHoldStep elong = new PCRHoldStep(pcrProfileStep, elongationTemperature, elongationTime, i);
                elong.StepNumber = 3;

                denat.EstimatedTime = denatTime + GetEstimatedRampTime(GetPreviousTemperature(), denatTemperature);
                pcrProfileStep.AddStep(denat);

                if (acqPhases.Contains(CycleStep.Denaturation))
                {
                    foreach (Channel channel in acqChannels)
                    {
                        PCRAcquireStep ac = new PCRAcquireStep(pcrProfileStep, denatTemperature, channel, i);
                        acquisitionNumber++;
                        ac.AcquisitionNumberInfo.AcquisitionNumber = acquisitionNumber;
                        pcrProfileStep.AddStep(ac);
                    }
                }

                anneal.EstimatedTime = annealingTime + GetEstimatedRampTime(GetPreviousTemperature(), annealingTemperature);
                pcrProfileStep.AddStep(anneal);

                if (acqPhases.Contains(CycleStep.Annealing))
                {
                    foreach (Channel channel in acqChannels)
                    {
                        PCRAcquireStep ac = new PCRAcquireStep(pcrProfileStep, annealingTemperature, channel, i);
                        acquisitionNumber++;
                        ac.AcquisitionNumberInfo.AcquisitionNumber = acquisitionNumber;
                        pcrProfileStep.AddStep(ac);
                    }
                }

                elong.EstimatedTime = elongationTime + GetEstimatedRampTime(GetPreviousTemperature(), elongationTemperature);
                pcrProfileStep.AddStep(elong);

                if (acqPhases.Contains(CycleStep.Elongation))
                {
                    foreach (Channel channel in acqChannels)
                    {
                        PCRAcquireStep ac = new PCRAcquireStep(pcrProfileStep, elongationTemperature, channel, i);
                        acquisitionNumber++;
                        ac.AcquisitionNumberInfo.AcquisitionNumber = acquisitionNumber;
                        pcrProfileStep.AddStep(ac);
                    }
                }
            }

            return pcrProfileStep;
        }

        /// <summary>
        /// Convenience overload that optimises gain, uses the default auto-gain upper limit of 95
        /// and turns the source off after each acquisition.
        /// </summary>
        public IRunSubStructure AddMelt(double startTemp, double finishTemp, double tempStep, TimeSpan holdTime, IEnumerable<Channel> channels, IEnumerable<int> tubeIdsForGainOpt, int runEntryIndex)
        {
            return AddMelt(startTemp, finishTemp, tempStep, holdTime, channels, tubeIdsForGainOpt, runEntryIndex, true, RunStructure.HrmDefaultLevel, true);
        }

        /// <summary>
        /// Appends further two-step cycles to an existing PCR block and continues its cycle
        /// numbering. A destination that is not a PCRRunStep throws ArgumentException.
        /// </summary>
        public void AddTwoStepCycle(IRunSubStructure destination, int numberOfCycles, IEnumerable<CycleStep> acquirePhases, IEnumerable<Channel> acqChannels, double denatTemperature, TimeSpan denatTime, double annealingTemperature, TimeSpan annealingTime)
        {
            if (Started || Completed)
            {
                throw new InvalidOperationException();
            }

            Set<CycleStep> acqPhases = new Set<CycleStep>(acquirePhases);
            PCRRunStep pcrProfileStep = destination as PCRRunStep;

            if (pcrProfileStep == null)
            {
                throw new ArgumentException(QELMessageKeys.InvalidPCRRunStepInput);
            }

            int lastCycleFromSubStructure = 0;

            // Finds the cycle number of the block's last hold step. Acquire steps after it are
            // skipped. An empty block, or one without holds, leaves the count at 0, so numbering
            // starts at 1.
            for (int i = pcrProfileStep.runSteps.Count - 1; i >= 0; i--)
            {
                if (pcrProfileStep.runSteps[i] is PCRHoldStep)
                {
                    var holdStep = (PCRHoldStep)pcrProfileStep.runSteps[i];
                    lastCycleFromSubStructure = holdStep.CycleNumber;
                    break;
                }
            }

            // New cycles are numbered after the existing ones. A block ending at cycle 40 that
            // gets 5 more cycles numbers them 41 to 45.
            for (int i = 1; i <= numberOfCycles; i++)
            {
                int acquisitionNumber = 0;

                PCRHoldStep denat = new PCRHoldStep(pcrProfileStep, denatTemperature, denatTime, lastCycleFromSubStructure + i);
                denat.StepNumber = 1;
                PCRHoldStep anneal = new PCRHoldStep(pcrProfileStep, annealingTemperature, annealingTime, lastCycleFromSubStructure + i);
                anneal.StepNumber = 2;

                denat.EstimatedTime = denatTime + GetEstimatedRampTime(GetPreviousTemperature(), denatTemperature);
                pcrProfileStep.AddStep(denat);

                if (acqPhases.Contains(CycleStep.Denaturation))
                {
                    foreach (Channel channel in acqChannels)
                    {
                        PCRAcquireStep ac = new PCRAcquireStep(pcrProfileStep, denatTemperature, channel, lastCycleFromSubStructure + i);
                        acquisitionNumber++;
                        ac.AcquisitionNumberInfo.AcquisitionNumber = acquisitionNumber;
                        pcrProfileStep.AddStep(ac);
                    }
                }

                anneal.EstimatedTime = annealingTime + GetEstimatedRampTime(GetPreviousTemperature(), annealingTemperature);
                pcrProfileStep.AddStep(anneal);

                if (acqPhases.Contains(CycleStep.Annealing))
                {
                    foreach (Channel channel in acqChannels)
                    {
                        PCRAcquireStep ac = new PCRAcquireStep(pcrProfileStep, annealingTemperature, channel, lastCycleFromSubStructure + i);
                        acquisitionNumber++;
                        ac.AcquisitionNumberInfo.AcquisitionNumber = acquisitionNumber;
                        pcrProfileStep.AddStep(ac);
                    }
                }
            }
        }

        /// <summary>
        /// Three-step counterpart of the appending overload, with the same cycle-number
        /// continuation and the same ArgumentException for a destination that is not a PCRRunStep.
        /// </summary>
        public void AddThreeStepCycle(IRunSubStructure destination, int numberOfCycles, IEnumerable<CycleStep> acquirePhases, IEnumerable<Channel> acqChannels, double denatTemperature, TimeSpan denatTime, double annealingTemperature, TimeSpan annealingTime, double elongationTemperature, TimeSpan elongationTime)
        {
            if (Started || Completed)
            {
                throw new InvalidOperationException();
            }

            Set<CycleStep> acqPhases = new Set<CycleStep>(acquirePhases);
            PCRRunStep pcrProfileStep = destination as PCRRunStep;

            if (pcrProfileStep == null)
            {
                throw new ArgumentException(QELMessageKeys.InvalidPCRRunStepInput);
            }

            int lastCycleFromSubStructure = 0;

            for (int i = pcrProfileStep.runSteps.Count - 1; i >= 0; i--)
            {
                if (pcrProfileStep.runSteps[i] is PCRHoldStep)
                {
                    var holdStep = (PCRHoldStep)pcrProfileStep.runSteps[i];
                    lastCycleFromSubStructure = holdStep.CycleNumber;
                    break;
                }
            }

            for (int i = 1; i <= numberOfCycles; i++)
            {
                int acquisitionNumber = 0;

                PCRHoldStep denat = new PCRHoldStep(pcrProfileStep, denatTemperature, denatTime, lastCycleFromSubStructure + i);
                denat.StepNumber = 1;
                PCRHoldStep anneal = new PCRHoldStep(pcrProfileStep, annealingTemperature, annealingTime, lastCycleFromSubStructure + i);
                anneal.StepNumber = 2;
                PCRHoldStep elong = new PCRHoldStep(pcrProfileStep, elongationTemperature, elongationTime, lastCycleFromSubStructure + i);
                elong.StepNumber = 3;

                denat.EstimatedTime = denatTime + GetEstimatedRampTime(GetPreviousTemperature(), denatTemperature);
                pcrProfileStep.AddStep(denat);

                if (acqPhases.Contains(CycleStep.Denaturation))
                {
                    foreach (Channel channel in acqChannels)
                    {
                        PCRAcquireStep ac = new PCRAcquireStep(pcrProfileStep, denatTemperature, channel, lastCycleFromSubStructure + i);
                        acquisitionNumber++;
                        ac.AcquisitionNumberInfo.AcquisitionNumber = acquisitionNumber;
                        pcrProfileStep.AddStep(ac);
                    }
                }

                anneal.EstimatedTime = annealingTime + GetEstimatedRampTime(GetPreviousTemperature(), annealingTemperature);
                pcrProfileStep.AddStep(anneal);

                if (acqPhases.Contains(CycleStep.Annealing))
                {
                    foreach (Channel channel in acqChannels)
                    {
                        PCRAcquireStep ac = new PCRAcquireStep(pcrProfileStep, annealingTemperature, channel, lastCycleFromSubStructure + i);
                        acquisitionNumber++;
                        ac.AcquisitionNumberInfo.AcquisitionNumber = acquisitionNumber;
                        pcrProfileStep.AddStep(ac);
                    }
                }

                elong.EstimatedTime = elongationTime + GetEstimatedRampTime(GetPreviousTemperature(), elongationTemperature);
                pcrProfileStep.AddStep(elong);

                if (acqPhases.Contains(CycleStep.Elongation))
                {
                    foreach (Channel channel in acqChannels)
                    {
                        PCRAcquireStep ac = new PCRAcquireStep(pcrProfileStep, elongationTemperature, channel, lastCycleFromSubStructure + i);
                        acquisitionNumber++;
                        ac.AcquisitionNumberInfo.AcquisitionNumber = acquisitionNumber;
                        pcrProfileStep.AddStep(ac);
                    }
                }
            }
        }

        /// <summary>
        /// Builds a melt block with four parts: a conditioning hold below the start point (above it
        /// for a decreasing melt), optional gain optimisation per channel, pre-melt holds whose
        /// acquisitions are discarded, then a hold and a real acquisition at each temperature point
        /// up to finishTemp. The direction comes from comparing start and finish, and tempStep's
        /// sign is ignored. tempStep must be non-zero when start and finish differ, or the stepping
        /// loop never ends.
        /// </summary>
        public IRunSubStructure AddMelt(double startTemp, double finishTemp, double tempStep, TimeSpan holdTime, IEnumerable<Channel> channels, IEnumerable<int> tubeIdsForGainOpt, int runEntryIndex, bool optimiseGain, double autoGainUpperLimit, bool turnOffSource)
        {
            if (Started || Completed)
            {
                throw new InvalidOperationException();
            }

            List<Channel> channelList = new List<Channel>(channels);

            // Keeping the source on is only allowed with a single channel. Two or more channels
            // with turnOffSource false throw before anything is added.
            if (!turnOffSource && channelList.Count > 1)
            {
                throw new QiagenException(new QiagenMessage(ErrorMessages.MessageKeys.RunstructureException_MultipleChannelsWithKeepLEDOn_msg));
            }

            MeltRunStep meltStep = new MeltRunStep(this);
            AddStep(meltStep);

            // Registers one melt record per channel with acquisition number -1. GetAcquisitionInfo
            // later returns the first matching melt record for every point of that channel and run
            // entry.
            foreach (Channel channel in channelList)
            {
                AcquisitionNumberInfo aNumberInfo = new AcquisitionNumberInfo();
                aNumberInfo.ChannelName = channel.Name;
                aNumberInfo.AcquisitionType = AcquisitionType.Melt;
                aNumberInfo.RunEntryNumber = runEntryIndex;
                aNumberInfo.AcquisitionNumber = -1;
                acquisitionNumbers.Add(aNumberInfo);
            }

            bool tempDecreasing = (startTemp > finishTemp);
            tempStep = Math.Abs(tempStep);
            // The number of whole hold-plus-acquisition rounds that fit in the 60 s pre-melt
            // window. If each round took 20 s, this gives floor(60 / 20) = 3.
            int numPremeltHolds = (int)Math.Floor((premeltTime.TotalSeconds /
                                                  (holdTime.TotalSeconds + AcquireStep.EstimatedAcquisitionTime.TotalSeconds * channelList.Count)));
            double temp;
            if (tempDecreasing)
            {
                // Moves the starting point back by that many steps, against the melt direction. An
                // increasing melt from 65 with step 1 and 3 pre-melt holds starts conditioning at
                // 62.
                temp = startTemp + numPremeltHolds * tempStep;
            }
            else
            {
                temp = startTemp - numPremeltHolds * tempStep;
            }

            // Conditioning hold for meltConditioningTime minus premeltTime, 30 s, at the
            // backed-off temperature.
            HoldStep step = new HoldStep(meltStep, temp, meltConditioningTime - premeltTime);
            step.EstimatedTime = (meltConditioningTime - premeltTime) + GetEstimatedRampTime(GetPreviousTemperature(), temp);
            meltStep.AddStep(step);

            // One gain-optimisation step per channel, placed after conditioning and before any
            // acquisition. The loop copies each channel into a local so it can be passed by ref.
            if (optimiseGain)
            {
                for (int i = 0; i < channelList.Count; i++)
                {
                    Channel channel = channelList[i];
                    meltStep.AddStep(new GainOptimization(meltStep, ref channel, tubeIdsForGainOpt, autoGainUpperLimit, turnOffSource));
                }
            }

            // Pre-melt holds walk back toward startTemp (62, 63, 64 in the example) with
            // NullAcquireStep per channel, so the holds keep the timing of real acquisition
            // rounds.
            for (int i = 0; i < numPremeltHolds; i++)
            {
                step = new HoldStep(meltStep, temp, holdTime);
                step.EstimatedTime = holdTime + GetEstimatedRampTime(GetPreviousTemperature(), temp);
                meltStep.AddStep(step);
                foreach (Channel channel in channelList)
                {
                    meltStep.AddStep(new NullAcquireStep(meltStep, channel));
                }
                if (tempDecreasing)
                {
                    temp -= tempStep;
                }
                else
                {
                    temp += tempStep;
                }
            }

            double currenttemp = startTemp;
            // Strict comparisons exclude finishTemp itself. From 65 to 70 in steps of 1, this adds
            // points 65 to 69. If start equals finish, no point is added here.
            while ((!tempDecreasing && currenttemp < finishTemp) || (tempDecreasing && currenttemp > finishTemp))
            {
                step = new HoldStep(meltStep, currenttemp, holdTime);
                step.EstimatedTime = holdTime + GetEstimatedRampTime(GetPreviousTemperature(), currenttemp);
                meltStep.AddStep(step);
                foreach (Channel channel in channelList)
                {
                    MeltAcquireStep mAcquire = new MeltAcquireStep(meltStep, currenttemp, channel, runEntryIndex, turnOffSource);
                    AcquisitionNumberInfo aqNumberInfo = GetAcquisitionInfo(channel.Name, GetPreviousTemperature(), AcquisitionType.Melt, runEntryIndex);
                    mAcquire.AcquisitionNumberInfo = aqNumberInfo;

                    meltStep.AddStep(mAcquire);
                }
                if (!tempDecreasing)
                {
                    currenttemp += tempStep;
                }
                else
                {
                    currenttemp -= tempStep;
                }
            }
            // Steps back to the last point actually added (69 in the example). When start equals
            // finish it steps one step before the start.
            if (!tempDecreasing)
            {
                currenttemp -= tempStep;
            }
            else
            {
                currenttemp += tempStep;
            }

            // Adds finishTemp as a final point when the last point stopped short of it by more
            // than 0.01. In the example, 70 − 69 = 1 adds a point at 70. If floating-point drift
            // put the last point at about 69.99999, no duplicate is added.
            if ((!tempDecreasing && finishTemp - currenttemp > MaximumTemperatureDelta) ||
                (tempDecreasing && currenttemp - finishTemp > MaximumTemperatureDelta))
            {
                step = new HoldStep(meltStep, finishTemp, holdTime);
                step.EstimatedTime = holdTime + GetEstimatedRampTime(GetPreviousTemperature(), finishTemp);
                meltStep.AddStep(step);

                foreach (Channel channel in channelList)
                {
                    MeltAcquireStep mAcquire = new MeltAcquireStep(meltStep, finishTemp, channel, runEntryIndex, turnOffSource);
                    AcquisitionNumberInfo aqNumberInfo = GetAcquisitionInfo(channel.Name, GetPreviousTemperature(), AcquisitionType.Melt, runEntryIndex);
                    mAcquire.AcquisitionNumberInfo = aqNumberInfo;

                    meltStep.AddStep(mAcquire);
                }
            }

            return meltStep;
        }

        /// <summary>
        /// Appends without any check, and no builder guard applies, so entries can be added at any
        /// time.
        /// </summary>
        public void AddTemperatureLogEntry(TemperatureLogEntry entry)
        {
            temperatureLog.Add(entry);
        }

        /// <summary>
        /// Chooses the acquisition record among entries matching run entry, channel and type. Melt
        /// returns the first match. Cycling returns an exact start-temperature match if there is
        /// one, then the only candidate if there is exactly one. Otherwise it looks for a candidate
        /// whose start temperature minus a 0.1 to 1.9 offset equals previousTemperature. If nothing
        /// is found, including when no entries match, it returns a new default record.
        /// </summary>
        private AcquisitionNumberInfo GetAcquisitionInfo(string channelName,
                                                         double previousTemperature, AcquisitionType type, int runEntryIndex)
        {
            IList<AcquisitionNumberInfo> subList = new List<AcquisitionNumberInfo>();

            foreach (AcquisitionNumberInfo entry in acquisitionNumbers.Where(a =>
                                                                             a.RunEntryNumber == runEntryIndex &&
                                                                             a.ChannelName == channelName &&
                                                                             a.AcquisitionType == type))
            {
                if (type == AcquisitionType.Melt)
                {
                    return entry;
                }

                // Exact double equality, so only a record created with precisely this temperature
                // matches here.
                if (entry.StartTemperature == previousTemperature)
                {
                    return entry;
                }

                subList.Add(entry);
            }

            // A single remaining candidate is returned whatever its temperature, for example the
            // one record for a channel set up at 60 °C when the acquisition follows a 59.5 °C
            // hold.
            if (subList.Count == 1)
            {
                return subList[0];
            }

            // Small temperature variations towards the end of the cycles can make the exact match fail,
            // so the acquisition info element closest to the previous temperature is looked up instead.

            int idx = -1;
            AcquisitionNumberInfo info = new AcquisitionNumberInfo();

            foreach (AcquisitionNumberInfo candidate in subList)
            {
                // Offsets grow by repeated addition of 0.1 and are compared for exact equality, so
                // a match depends on the subtraction giving exactly previousTemperature.
                for (double offset = 0.1; offset < 2; offset += 0.1)
                {
                    if (candidate.StartTemperature - offset == previousTemperature)
                    {
                        // idx ends at the index of the first stored record with the candidate's
                        // channel and start temperature. The candidate itself comes from this
                        // list, so such a record exists.
                        foreach (AcquisitionNumberInfo storedInfo in acquisitionNumbers)
                        {
                            idx++;

                            if (storedInfo.ChannelName == candidate.ChannelName && storedInfo.StartTemperature == candidate.StartTemperature)
                            {
                                info = storedInfo;
                                info.StartTemperature = storedInfo.StartTemperature - offset;
                                break;
                            }
                        }

                        // Replaces the matched record by moving a copy, with its start temperature
                        // lowered by the offset, to the end of the list.
                        acquisitionNumbers.RemoveAt(idx);
                        acquisitionNumbers.Add(info);

                        return candidate;
                    }

                }
            }

            return new AcquisitionNumberInfo();
        }

        /// <summary>
        /// Non-positive rates fall back to the defaults (1.55 heating, 1.38 cooling). Every hold's
        /// estimate is then recomputed, so new rates also apply to steps added earlier.
        /// </summary>
        public void UpdateHeatExchangeRates(double exchRateHeating, double exchRateCooling)
        {
            if (exchRateHeating <= 0)
            {
                heatingRate = HeatingRateConstant;
            }
            else
            {
                heatingRate = exchRateHeating;
            }

            if (exchRateCooling <= 0)
            {
                coolingRate = CoolingRateConstant;
            }
            else
            {
                coolingRate = exchRateCooling;
            }

            ReestimateTime();
        }

        /// <summary>
        /// Rounds up to whole seconds using the rate for the direction of change, and no change
        /// gives zero. Ramping 43 to 95 at 1.55 takes ceil(33.55) = 34 s, and cooling 95 to 60 at
        /// 1.38 takes ceil(25.36) = 26 s.
        /// </summary>
        private TimeSpan GetEstimatedRampTime(double previousTemp, double targetTemp)
        {
            double temperatureDelta = targetTemp - previousTemp;

            if (temperatureDelta >= 0)
            {
                return new TimeSpan(0, 0, (int)Math.Ceiling(temperatureDelta / heatingRate));
            }

            return new TimeSpan(0, 0, (int)Math.Ceiling(-temperatureDelta / coolingRate));
        }

        /// <summary>
        /// Recomputes the estimate of every hold in the run list, PCR holds included. Each hold's
        /// ramp starts from the temperature of the step before it in the list, not from the last
        /// step, unlike during building.
        /// </summary>
        private void ReestimateTime()
        {
            List<RunStep> runSteps = GetRunStepList();
            foreach (RunStep step in runSteps)
            {
                HoldStep hold = step as HoldStep;
                if (hold != null)
                {
                    hold.EstimatedTime = hold.HoldTime + GetEstimatedRampTime(GetPreviousTemperature(hold, runSteps), hold.Temperature);
                }
            }
        }

        /// <summary>
        /// Empty public constructor. The instance fields start at the default ramp rates, an empty
        /// temperature log and an empty acquisition list.
        /// </summary>
        public RunStructure()
        {
        }
    }
}
