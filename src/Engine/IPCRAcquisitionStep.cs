namespace SelmeRa.RGQDeviceController.Engine
{
    /// <summary>
    /// Represents a run step that results in an acquisition step where the 
    /// cycle step (Denaturation, Annealing, etc.) is known.
    /// </summary>
    public interface IPCRAcquisitionStep : IAcquisitionStep
    {
        /// <summary>
        /// Gets the cycle number.
        /// </summary>
        /// <value>
        /// The cycle number.
        /// </value>
        int CycleNumber { get; }
    }
}
