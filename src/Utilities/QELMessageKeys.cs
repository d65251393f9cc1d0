namespace SelmeRa.RGQDeviceController.Utilities
{
    /// <summary>
    /// Messages of the run structure's argument checks.
    /// </summary>
    internal static class QELMessageKeys
    {
        /// <summary>
        /// A literal text rather than a resource lookup; changing it changes the message itself.
        /// </summary>
        internal const string InvalidPCRRunStepInput = "The destination is not a PCR run sub-structure.";
    }
}

namespace SelmeRa.RGQDeviceController.Engine.ChamberThermostat
{
}

namespace SelmeRa.RGQDeviceController.Engine.Instruments
{
}
