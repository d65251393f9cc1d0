namespace SelmeRa.RGQDeviceController.Common.Types
{
    /// <summary>
    /// A serializable data holder. No property is validated, so ChannelName may be null and the
    /// numbers may take any value.
    /// </summary>
    [System.Serializable]
    public class AcquisitionNumberInfo
    {
        /// <summary>
        /// Gets/Sets the acquisition number, corresponding to Measurement Id on the LCD for the current run.
        /// </summary>
        public int AcquisitionNumber { get; set; }

        /// <summary>
        /// Gets/Sets the run entry number, corresponding to Measurement Id on the LCD for the current run.
        /// </summary>
        public int RunEntryNumber { get; set; }

        /// <summary>
        /// Gets/Sets the start temperature for the current acquisition.
        /// </summary>
        public double StartTemperature { get; set; }

        /// <summary>
        /// Gets/Sets the channel name for the current acquisition.
        /// </summary>
        public string ChannelName { get; set; }

        /// <summary>
        /// Gets/Sets the acquisition type.
        /// </summary>
        public AcquisitionType AcquisitionType { get; set; }
    }
}
