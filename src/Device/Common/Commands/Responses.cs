namespace SelmeRa.RGQDeviceController.Device.Common.Commands
{
    /// <summary>
    /// The response codes that follow the frame start of a variable response.
    /// </summary>
    internal enum Responses : byte
    {
        /// <summary>
        /// The scan data of the last acquisition.
        /// </summary>
        ScanData = 18
    }
}
