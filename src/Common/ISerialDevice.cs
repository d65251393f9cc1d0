/*
 * Disposable serial link contract: open, close, purge and write byte buffers, with events for
 * received and sent data.
 */
using System;

namespace SelmeRa.RGQDeviceController.Common
{
    public interface ISerialDevice : IDisposable
    {
        string PortName { get; }

        IDeviceInfo DeviceInfo { get; }

        event DataEventHandler DataRXHandler;
        event DataEventHandler DataTXHandler;

        void Open();
        void Close();
        void Purge();
        void Write(byte[] buffer);
        void Write(byte[] buffer, int length);
    }
}
