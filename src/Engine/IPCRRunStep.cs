namespace SelmeRa.RGQDeviceController.Engine
{
    /// <summary>
    /// Represents a run step that has an indication of which
    /// cycle step (Denaturation, Annealing, etc.) it is.
    /// </summary>
    public interface IPCRRunStep : IRunStep
    {
        /// <summary>
        /// Gets the step number.
        /// </summary>
        /// <value>
        /// The step number.
        /// </value>
        int StepNumber { get; }
    }
}
