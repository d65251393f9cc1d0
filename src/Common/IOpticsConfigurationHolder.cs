/*
 * Exposes a read-only optics configuration for types that hold one.
 */
using SelmeRa.RGQDeviceController.Device;

namespace SelmeRa.RGQDeviceController.Common
{
    public interface IOpticsConfigurationHolder
    {
        OpticsConfiguration OpticsConfiguration { get; }
    }
}
