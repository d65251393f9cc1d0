namespace SelmeRa.RGQDeviceController.Common
{
    /// <summary>
    /// Defines an abstraction for a specific RGQ device.
    /// </summary>
    public interface IDeviceInfo
    {
        /// <summary>
        /// Gets the model description.
        /// </summary>
        /// <value>
        /// The model description.
        /// </value>
        string ModelDescription { get; }
        /// <summary>
        /// Gets the optical configuration key.
        /// </summary>
        /// <value>
        /// The optical configuration key.
        /// </value>
        int OpticsConfigurationKey { get; }
        /// <summary>
        /// Gets the serial number.
        /// </summary>
        /// <value>
        /// The serial number.
        /// </value>
        string SerialNumber { get; }
        /// <summary>
        /// Gets the firmware version major.
        /// </summary>
        /// <value>
        /// The firmware version major.
        /// </value>
        int FirmwareVersionMajor { get; }
        /// <summary>
        /// Gets the firmware version minor.
        /// </summary>
        /// <value>
        /// The firmware version minor.
        /// </value>
        int FirmwareVersionMinor { get; }
        /// <summary>
        /// Gets the firmware version build.
        /// </summary>
        /// <value>
        /// The firmware version build.
        /// </value>
        int FirmwareVersionBuild { get; }
        /// <summary>
        /// Gets the build year.
        /// </summary>
        /// <value>
        /// The build year.
        /// </value>
        int BuildYear { get; }
        /// <summary>
        /// Gets the build month.
        /// </summary>
        /// <value>
        /// The build month.
        /// </value>
        int BuildMonth { get; }
        /// <summary>
        /// Gets the distribution channel.
        /// </summary>
        /// <value>
        /// The distribution channel.
        /// </value>
        int DistributionChannel { get; }

    }
}
