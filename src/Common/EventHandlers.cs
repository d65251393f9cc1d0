using SelmeRa.RGQDeviceController.Common.Types;

namespace SelmeRa.RGQDeviceController.Common
{
    /// <summary>
    /// Handles data received from or sent to a serial device.
    /// </summary>
    public delegate void DataEventHandler(object sender, DataEventArgs e);

    /// <summary>
    /// Handles a trace message with its severity.
    /// </summary>
    public delegate void TraceEventHandler(TraceSeverity severity, string message);

    /// <summary>
    /// Handles a change of the device status.
    /// </summary>
    public delegate void StatusChangedEventHandler(object sender, StatusChangedEventArgs e);

    /// <summary>
    /// Handles data acquired by the device.
    /// </summary>
    public delegate void DataAcquiredEventHandler(object sender, DataAcquiredEventArgs e);

    /// <summary>
    /// Handles a machine error or warning reported by the device.
    /// </summary>
    public delegate void MachineErrorEventHandler(object sender, MachineErrorEventArgs e);

    /// <summary>
    /// A method without arguments and result.
    /// </summary>
    public delegate void MethodInvoker();
}
