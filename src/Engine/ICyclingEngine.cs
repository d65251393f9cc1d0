using System;
using SelmeRa.RGQDeviceController.Common;

namespace SelmeRa.RGQDeviceController.Engine
{
    /// <summary>
    /// Defines an abstraction for the Cycler devices cycling engine.
    /// </summary>
    public interface ICyclingEngine : IDeviceHolder, IDisposable
    {
        #region Events

        /// <summary>
        /// Fires when DLL initialization completes.
        /// </summary>
        event InitDoneEventHandler InitDone;

        /// <summary>
        /// Fires when DLL cleanup is about to be executed.
        /// </summary>
        event MethodInvokeEventHandler CleanupStarted;

        /// <summary>
        /// Fires when DLL cleanup is about to be completed.
        /// </summary>
        event MethodInvokeEventHandler CleanupDone;

        /// <summary>
        /// Fires when Abort command sent to DLL.
        /// </summary>
        event MethodInvokeEventHandler Aborted;

        /// <summary>
        /// Fires when a Run Step reaches target temperature.
        /// </summary>
        event TargetTemperatureChangeEventHandler TargetTemperatureHit;

        /// <summary>
        /// Fires when a run step starts.
        /// </summary>
        event RunStepExecEventHandler StepStarted;

        /// <summary>
        /// Fires when a run step completes.
        /// </summary>
        event RunStepExecEventHandler StepComplete;

        /// <summary>
        /// Fires when an acquisition sub-profile acquires data.
        /// </summary>
        event AcquisitionDoneEventHandler AcquisitionDone;

        /// <summary>
        /// Fires when a sub-profile starts.
        /// </summary>
        event RunSubStructureExecEventHandler SubprofileStarted;

        /// <summary>
        /// Fires when a sub-profile completes.
        /// </summary>
        event RunSubStructureExecEventHandler SubprofileComplete;

        /// <summary>
        /// Fires when a run structure(Profile) starts.
        /// </summary>
        event RunStructureExecEventHandler ProfileStarted;

        /// <summary>
        /// Fires when a run structure(Profile) completes.
        /// </summary>
        event RunStructureExecEventHandler ProfileComplete;

        /// <summary>
        /// Fires when a run structure(Profile) irrevocably fails.
        /// </summary>
        event RunStructureExecFailureEventHandler RunExecFailure;

        /// <summary>
        /// Fires when a run structure(Run) starts.
        /// </summary>
        event MethodInvokeEventHandler RunStarted;

        /// <summary>
        /// Fires when a run structure(Run) completes.
        /// </summary>
        event MethodInvokeEventHandler RunComplete;

        /// <summary>
        /// Fires when an OTV Adjustment Run completes.
        /// </summary>
        event OTVCalibrationDoneEventHandler OTVRunComplete;

        /// <summary>
        /// Fires when an OTV Adjustment Run Configuration has been committed.
        /// </summary>
        event OTVCalibrationCommitEventHandler OTVCommitted;

        #endregion

        /// <summary>
        /// Log is get-only, but ILog's InstrumentScopeIdentifier and PortName are settable, so log
        /// context can be changed through this reference. RotorType, OilVolume, ReactionVolume and
        /// DeviceDisconnected below are also settable on Device through IRealtimeCyclerDevice, so
        /// the same setting can be written through either interface.
        /// </summary>
        ILog Log { get; }

        /// <summary>
        /// Gets the currently executing run structure.
        /// </summary>
        /// <value>
        /// The executing run.
        /// </value>
        IRunStructure ExecutingRun { get; }
        /// <summary>
        /// Gets a value indicating whether the engine is executing a run at this moment.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance is executing run; otherwise, <c>false</c>.
        /// </value>
        bool IsExecutingRun { get; }
        /// <summary>
        /// Gets or sets the rotor type.
        /// </summary>
        /// <value>
        /// The rotor type.
        /// </value>
        string RotorType { get; set; }
        /// <summary>
        /// Gets or sets the oil volume.
        /// </summary>
        /// <value>
        /// The oil volume.
        /// </value>
        double OilVolume { get; set; }
        /// <summary>
        /// Gets or sets the reaction volume.
        /// </summary>
        /// <value>
        /// The reaction volume.
        /// </value>
        double ReactionVolume { get; set; }
        /// <summary>
        /// Gets the estimated run time.
        /// </summary>
        /// <value>
        /// The estimated total time it takes to execute the current run.
        /// </value>
        TimeSpan EstimatedRunTime { get; }
        /// <summary>
        /// Gets the time remaining in the current run execution.
        /// </summary>
        /// <value>
        /// The time remaining.
        /// </value>
        TimeSpan TimeRemaining { get; }
        /// <summary>
        /// Gets the time passed.
        /// </summary>
        /// <value>
        /// The time passed.
        /// </value>
        TimeSpan TimePassed { get; }
        /// <summary>
        /// Gets a value indicating whether is command aborted.
        /// </summary>
        /// <value>
        /// A value indicating whether the command is aborted.
        /// </value>
        bool IsCommandAborted { get; }
        /// <summary>
        /// Gets the state.
        /// </summary>
        /// <value>
        /// The device state as currently known by the engine.
        /// </value>
        Status State { get; }
        /// <summary>
        /// Gets the serial number of the currently connected device, or <c>string.Empty</c> if none is.
        /// </summary>
        /// <value>
        /// The serial number of the currently connected device, or <c>string.Empty</c> if none is..
        /// </value>
        string SerialNumber { get; }
        /// <summary>
        /// Gets the name of the used port.
        /// </summary>
        /// <value>
        /// The name of the used port.
        /// </value>
        string UsedPortName { get; }
        /// <summary>
        /// Gets or sets a value indicating whether device disconnect has been detected.
        /// </summary>
        /// <value>
        /// A value indicating whether device disconnect has been detected.
        /// </value>
        bool DeviceDisconnected { get; set; }

        /// <summary>
        /// InitDone, CleanupStarted and CleanupDone are the notifications for these two calls, per
        /// their summaries. A .NET event is not replayed to handlers added after it fires, so
        /// subscribe before calling.
        /// </summary>
        void Initialize();
        void Cleanup();

        /// <summary>
        /// IRealtimeCyclerDevice declares the same method taking a System.Type, so both the engine
        /// and its device accept exception types by type, not by instance.
        /// </summary>
        void RegisterExceptionType(Type exceptionType);

        /// <summary>
        /// Sends Abort Command to Engine.
        /// </summary>
        void Abort();

        /// <summary>
        /// Executes the specified run structure.
        /// </summary>
        /// <param name="runStructure">run structure to execute</param>
        void Execute(IRunStructure runStructure);

        /// <summary>
        /// Executes the OTV right run.
        /// </summary>
        /// <param name="meltingPointsNominal">The melting points nominal.</param>
        void ExecuteOTVRun(double[] meltingPointsNominal);

        /// <summary>
        /// This has the same signature as IDeviceCalibration.UpdateOTVCalibration, an array of
        /// double pairs in the shape of OTVCalibration. This contract sets no array length.
        /// OTVRunComplete and OTVCommitted are the related events.
        /// </summary>
        void UpdateOTVCalibration(Tuple<double, double>[] newCalibration);

        /// <summary>
        /// This is declared separately from Initialize, so starting the event handler thread is its
        /// own call. The interface states no order between the two.
        /// </summary>
        void StartEventHandllerThread();
    }
}
