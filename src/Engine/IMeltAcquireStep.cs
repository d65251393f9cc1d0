namespace SelmeRa.RGQDeviceController.Engine
{
    /// <summary>
    /// Represents a run step that results in an acquisition step of a melt.
    /// </summary>
    public interface IMeltAcquireStep : IAcquisitionStep
    {
    }
}
