/*
 * Gives access to the cycler device; the cycling engine implements it.
 */
using SelmeRa.RGQDeviceController.Common;

namespace SelmeRa.RGQDeviceController.Engine
{
    public interface IDeviceHolder
    {
        IRealtimeCyclerDevice Device { get; }
    }
}
