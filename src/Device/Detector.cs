namespace SelmeRa.RGQDeviceController.Device
{
    /// <summary>
    /// Each detector is used to collect the fluorescence rating from each tube.  Sometimes this class also contains the optics class, as if for example your device supports
    /// multiple optical units, then you will also need to set the optics.
    /// </summary>
    public class Detector: OpticalUnit
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="position">Position</param>
        /// <param name="name">Name</param>
        public Detector(int position, string name)
        {
            // Both values go through the base-class setters, which accept any position and any
            // name, including null or one already used by another unit.
            Position = position;
            Name = name;
        }
        
    }
}
