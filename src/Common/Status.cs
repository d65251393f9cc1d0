/*
 * Device states shared by the device and the engine; Undefined is the zero default.
 */
namespace SelmeRa.RGQDeviceController.Common
{
    public enum Status
    {
        Undefined,
        Offline,
        Connected,
        Ready,
        Error,
        ErrorRecovery,
        Heating,
        Cooling,
        Holding,
        Initializing
    };
}
