/*
 * Delegate types for the cycling engine's notifications: initialization, target temperature
 * changes, calibration commit and completion, and the execution, acquisition and failure of run
 * steps, sub-structures and structures.
 */
using SelmeRa.RGQDeviceController.Common.Types;

namespace SelmeRa.RGQDeviceController.Engine
{
    /// <summary>
    /// Passes the engine itself as the sender, typed as ICyclingEngine rather than object.
    /// </summary>
    public delegate void InitDoneEventHandler(ICyclingEngine sender);

    public delegate void MethodInvokeEventHandler();

    public delegate void TargetTemperatureChangeEventHandler(double temperature);

    /// <summary>
    /// The flag tells handlers whether the commit succeeded.
    /// </summary>
    public delegate void OTVCalibrationCommitEventHandler(bool succeeded);

    public delegate void RunStepExecEventHandler(object sender, RunStepExecEventArgs e);

    public delegate void AcquisitionDoneEventHandler(object sender, AcquisitionDoneEventArgs e);

    public delegate void RunSubStructureExecEventHandler(object sender, RunSubStructureExecEventArgs e);

    public delegate void RunStructureExecEventHandler(object sender, RunStructureExecEventArgs e);

    public delegate void RunStructureExecFailureEventHandler(object sender, RunStructureExecFailureEventArgs e);

    public delegate void OTVCalibrationDoneEventHandler(object sender, OTVCalibrationDoneEventArgs e);

    /// <summary>
    /// A command executed by the cycling engine's executor thread.
    /// </summary>
    public delegate void CyclingEngineCommandHandler(object args);
}
