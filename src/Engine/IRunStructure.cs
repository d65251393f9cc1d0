using System;
using System.Collections.Generic;
using SelmeRa.RGQDeviceController.Common;
using SelmeRa.RGQDeviceController.Common.Types;

namespace SelmeRa.RGQDeviceController.Engine
{
    /// <summary>
    /// Represents a collection of <see cref="IRunStep"/>s to be executed by the
    /// cycling engine.
    /// </summary>
    public interface IRunStructure : IRunStep
    {
        /// <summary>
        /// Gets the collection of steps.
        /// </summary>
        /// <value>
        /// The collection of steps.
        /// </value>
        IEnumerable<IRunSubStructure> SubStructures { get; }
        /// <summary>
        /// Gets the steps.
        /// </summary>
        /// <value>
        /// The steps.
        /// </value>
        IEnumerable<IRunStep> Steps { get; }
        /// <summary>
        /// Gets the current sub structure running.
        /// </summary>
        /// <value>
        /// The current sub structure running.
        /// </value>
        IRunSubStructure CurrentSubStructure { get; }
        /// <summary>
        /// Gets the current step running.
        /// </summary>
        /// <value>
        /// The current step running.
        /// </value>
        IRunStep CurrentStep { get; }
        /// <summary>
        /// Gets a value indicating whether this instance has been started.
        /// </summary>
        /// <value>
        /// <c>true</c> if this run is has been started; otherwise, <c>false</c>.
        /// </value>
        bool Started { get; }
        /// <summary>
        /// Gets a value indicating whether this instance has completed.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance is completed; otherwise, <c>false</c>.
        /// </value>
        bool Completed { get; }
        /// <summary>
        /// Gets the status of execution
        /// </summary>
        /// <value>
        /// The status.
        /// </value>
        RunExecutionStatus ExecutionStatus { get; }

        /// <summary>
        /// TemperatureLog is a read-only sequence, so consumers cannot add entries through this
        /// interface. IRunStructure extends IRunStep, so a whole run reports EstimatedTime,
        /// TimeRemaining and Temperature like one step. The readings lookups below return the same
        /// shapes as IRunSubStructure.Readings and GetReadingsByTube, selected by the sub-profile
        /// passed in.
        /// </summary>
        IEnumerable<TemperatureLogEntry> TemperatureLog { get; }

        /// <summary>
        /// Gets dictionary of readings arranged by assay.
        /// </summary>
        /// <param name="subProfile">The sub profile.</param>
        /// <returns>Readings arranged by assay</returns>
        IDictionary<int, IDictionary<string, Reading[]>> GetReadingsBySubStructure(IRunSubStructure subProfile);
        /// <summary>
        /// Returns collection of readings related to the particular tube.
        /// </summary>
        /// <param name="subProfile">The sub profile.</param>
        /// <param name="tubeId">The tube id.</param>
        /// <returns>collection of readings related to the particular tube</returns>
        IDictionary<string, Reading[]> ReadingsByTube(IRunSubStructure subProfile, int tubeId);
        /// <summary>
        /// Adds a step to hold a specified temperature for the desired time.
        /// </summary>
        /// <param name="temp">The temperature in degrees Celsius.</param>
        /// <param name="time">The time to wait.</param>
        void AddHold(double temp, TimeSpan time);
        /// <summary>
        /// Adds a step to hold a specified temperature for the desired time.
        /// </summary>
        /// <param name="destination">The destination substructure into which the hold step is added.</param>
        /// <param name="temp">The temperature in degrees Celsius.</param>
        /// <param name="time">The time to wait.</param>
        /// <param name="cycleNumber">The cycle number.</param>
        void AddHold(IRunSubStructure destination, double temp, TimeSpan time, int cycleNumber);
        /// <summary>
        /// Adds a step to acquire data.
        /// </summary>
        /// <param name="destination">The destination substructure into which the acquisition step is added.</param>
        /// <param name="channel">the acquisition channel.</param>
        /// <param name="cycleNumber">The cycle number.</param>
        /// <param name="runEntryIndex">Index of the run entry.</param>
        void AddAcquisition(IRunSubStructure destination, Channel channel, int cycleNumber, int runEntryIndex);
        /// <summary>
        /// channel is passed by ref, as in IArbitraryCycle.AddAutoGain, so the caller's Channel
        /// variable may be replaced. tubeIdsPerAssay holds one sequence of tube ids per assay. The
        /// device separately exposes GainMin, GainMax and GainAdjustmentGranularity as its own gain
        /// values.
        /// </summary>
        void AddAutoGain(ref Channel channel, IEnumerable<IEnumerable<int>> tubeIdsPerAssay, double low, double high, double minGain, double maxGain);
        /// <summary>
        /// Adds a sub-profile to loop until the terminal condition is satisfied.
        /// </summary>
        /// <param name="numberOfCycles">The number of cycles.</param>
        /// <param name="arbitraryCycle">The condition.</param>
        /// <returns></returns>
        IRunSubStructure AddArbitraryCycle(int numberOfCycles, IArbitraryCycle arbitraryCycle);

        /// <summary>
        /// Adds a sub-profile to loop until the terminal condition is satisfied.
        /// </summary>
        /// <param name="numberOfCycles">The number of cycles.</param>
        /// <param name="acquirePhases">The acquire phases.</param>
        /// <param name="acqChannels">The acq channels.</param>
        /// <param name="denatTemperature">The denat temperature.</param>
        /// <param name="denatTime">The denat time.</param>
        /// <param name="annealingTemperature">The annealing temperature.</param>
        /// <param name="annealingTime">The annealing time.</param>
        /// <returns></returns>
        IRunSubStructure AddTwoStepCycle(int numberOfCycles, IEnumerable<CycleStep> acquirePhases, IEnumerable<Channel> acqChannels, double denatTemperature, TimeSpan denatTime, double annealingTemperature, TimeSpan annealingTime);

        /// <summary>
        /// Adds a sub-profile to loop until the terminal condition is satisfied.
        /// </summary>
        /// <param name="numberOfCycles">The number of cycles.</param>
        /// <param name="acquirePhases">The acquire phases.</param>
        /// <param name="acqChannels">The acq channels.</param>
        /// <param name="denatTemperature">The denat temperature.</param>
        /// <param name="denatTime">The denat time.</param>
        /// <param name="annealingTemperature">The annealing temperature.</param>
        /// <param name="annealingTime">The annealing time.</param>
        /// <param name="elongationTemperature">The elongation temperature.</param>
        /// <param name="elongationTime">The elongation time.</param>
        /// <returns></returns>
        IRunSubStructure AddThreeStepCycle(int numberOfCycles, IEnumerable<CycleStep> acquirePhases, IEnumerable<Channel> acqChannels, double denatTemperature, TimeSpan denatTime, double annealingTemperature, TimeSpan annealingTime, double elongationTemperature, TimeSpan elongationTime);
        /// <summary>
        /// Adds a sub-profile to loop until the terminal condition is satisfied.
        /// </summary>
        /// <param name="startTemp">The start temp.</param>
        /// <param name="finishTemp">The finish temp.</param>
        /// <param name="tempStep">The temp step.</param>
        /// <param name="holdTime">The hold time.</param>
        /// <param name="channels">The acquisition channels.</param>
        /// <param name="tubeIdsForGainOpt">The acquisition tubes for fluorescence.</param>
        /// <param name="runEntryIndex">Index of the run entry.</param>
        /// <param name="optimiseGain">if set to <c>true</c> [optimise gain].</param>
        /// <param name="autoGainUpperLimit">The upper marker value for auto-gain optimisation.</param>
       /// <param name="turnOffSource"> turns off excitation source</param>
        IRunSubStructure AddMelt(double startTemp, double finishTemp, double tempStep, TimeSpan holdTime, IEnumerable<Channel> channels, IEnumerable<int> tubeIdsForGainOpt, int runEntryIndex, bool optimiseGain, double autoGainUpperLimit, bool turnOffSource);
        /// <summary>
        /// This shorter overload omits optimiseGain, autoGainUpperLimit and turnOffSource, and the
        /// implementation chooses the values used for them, so call the full overload when they
        /// matter. Both overloads return the added sub-profile, through which its readings can
        /// later be read.
        /// </summary>
        IRunSubStructure AddMelt(double startTemp, double finishTemp, double tempStep, TimeSpan holdTime, IEnumerable<Channel> channels, IEnumerable<int> tubeIdsForGainOpt, int runEntryIndex);

        /// <summary>
        /// This adds the cycle into an existing destination and returns nothing, whereas the
        /// overload above creates a new sub-profile and returns it. acquirePhases names the
        /// CycleStep phases at which data is acquired on acqChannels.
        /// </summary>
        void AddTwoStepCycle(IRunSubStructure destination, int numberOfCycles, IEnumerable<CycleStep> acquirePhases, IEnumerable<Channel> acqChannels, double denatTemperature, TimeSpan denatTime, double annealingTemperature, TimeSpan annealingTime);

        /// <summary>
        /// This is the three-step counterpart of the destination overload above, with
        /// elongationTemperature and elongationTime added for the Elongation phase. The overload
        /// that returns IRunSubStructure follows the same create-and-return pattern as
        /// AddTwoStepCycle.
        /// </summary>
        void AddThreeStepCycle(IRunSubStructure destination, int numberOfCycles, IEnumerable<CycleStep> acquirePhases, IEnumerable<Channel> acqChannels, double denatTemperature, TimeSpan denatTime, double annealingTemperature, TimeSpan annealingTime, double elongationTemperature, TimeSpan elongationTime);
    }
}
