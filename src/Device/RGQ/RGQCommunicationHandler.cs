/*
 * Runs one command at a time over a serial device and blocks the caller until the command's
 * response arrives. Execute attaches a wait event to the command, clears the receive buffer,
 * writes a fixed 5-byte packet and waits in the command's WaitForResponse. Incoming bytes reach
 * ChannelRxHandler through the device's receive event. They are appended to a shared buffer, and
 * the current command decides when a full response is there and parses it. _receiveLock guards the
 * current command and the buffer, and bytes that arrive while no command is set are dropped.
 */
using System;
using System.Threading;

using Qiagen.ApplicationFramework.Internationalization;

using SelmeRa.RGQDeviceController.Common;
using SelmeRa.RGQDeviceController.Common.Types;
using SelmeRa.RGQDeviceController.Resources;

namespace SelmeRa.RGQDeviceController.Device.RGQ
{
    // Note that clients of this library are expected to be blocking by nature.
    internal class RGQCommunicationHandler : CommunicationHandler, IDisposable
    {
        /// <summary>
        /// CreateCommandPacket fills _commandData, and Write sends exactly this many bytes of it.
        /// </summary>
        const int COMMAND_PACKET_SIZE = 5;
        const int RESPONSE_HEADER_SIZE = 5;
        const int INPUT_BUFFER_SIZE = 8192;

        volatile bool _disposed;

        /// <summary>
        /// Set only while Execute runs; null tells the receive handler to discard data.
        /// </summary>
        RGQCommand _command;

        /// <summary>
        /// Shared by the caller's thread and the serial receive callback, which both touch
        /// _command, _responseData and _responseDataLength.
        /// </summary>
        readonly object _receiveLock = new object();

        readonly ISerialDevice _serialDevice;
        byte[] _commandData;
        byte[] _responseData;
        /// <summary>
        /// Count of valid bytes in _responseData; the command receives it by ref and may change it.
        /// </summary>
        int _responseDataLength;

        public RGQCommunicationHandler(ISerialDevice serialDevice, ILog logger) : base(logger)
        {
            _commandData = new byte[COMMAND_PACKET_SIZE];
            _responseData = new byte[INPUT_BUFFER_SIZE];
            _responseDataLength = 0;

            _serialDevice = serialDevice;
            // Subscribing here means received data is routed from construction onward.
            _serialDevice.DataRXHandler += ChannelRxHandler;

            _command = null;
        }

        ~RGQCommunicationHandler()
        {
            Dispose(false);
        }

        public void Dispose()
        {
            // Keeps a second Dispose from closing the device again.
            if (!_disposed)
            {
                Dispose(true);
                GC.SuppressFinalize(this);
            }
        }

        void Dispose(bool explicitly)
        {
            if (_serialDevice != null)
            {
                _serialDevice.Close();
            }

            // Only explicit disposal disposes the serial device; the finalizer path just closes
            // it.
            if (explicitly)
            {
                _serialDevice.Dispose();
            }
            _disposed = true;
        }

        internal override bool Execute(RGQCommand cmd)
        {
            var result = true;

            // Locking on the instance serializes Execute calls, so only one command is in flight.
            lock (this)
            {
                var msg = new QiagenMessage(LogMessages.MessageKeys.RGQCommunicationHandler_Debug_Executing_msg, cmd.GetType().Name);
                Log.Debug(msg);
                cmd.Attach(new AutoResetEvent(false));
                _command = cmd;

                try
                {
                    // Clearing first stops leftover bytes from an earlier exchange from mixing
                    // into this response.
                    Prepare();
                    SendCommandPacket(cmd);
                    cmd.WaitForResponse();
                }
                catch (Exception e)
                {
                    result = false;
                    msg = new QiagenMessage(LogMessages.MessageKeys.RGQCommunicationHandler_Warning_ExecutionFailed_msg, cmd.GetType().Name, e.Message);
                    Log.Warn(msg);
                    msg = new QiagenMessage(LogMessages.MessageKeys.RGQCommunicationHandler_Info_ErrorRecovery_msg, _serialDevice.PortName);
                    Log.Info(msg);
                    // After a failure, pending serial data is discarded and false is returned
                    // instead of rethrowing.
                    _serialDevice.Purge();
                }
                finally
                {
                    // Clearing _command under the receive lock keeps a concurrent callback from
                    // using a detached command.
                    lock (_receiveLock)
                    {
                        cmd.Detach()
                            .Dispose();
                        _command = null;
                    }
                }
            }
            return result;
        }

        protected void SendCommandPacket(RGQCommand cmd)
        {
            var msg = new QiagenMessage(LogMessages.MessageKeys.RGQCommunicationHandler_Debug_Sending_msg, cmd.GetType().Name);
            Log.Debug(msg);
            cmd.CreateCommandPacket(_commandData);
            _serialDevice.Write(_commandData, COMMAND_PACKET_SIZE);
        }

        protected void Prepare()
        {
            lock (_receiveLock)
            {
                Array.Clear(_responseData, 0, _responseData.Length);
                _responseDataLength = 0;
            }
        }

        void ChannelRxHandler(object sender, DataEventArgs e)
        {
            var msg = new QiagenMessage(LogMessages.MessageKeys.RGQCommunicationHandler_Debug_ReceivedEvent_msg, e.Data.Length);
            Log.Debug(msg);
            lock (_receiveLock)
            {
                if (_command == null)
                {
                    return;
                }
                e.Data.CopyTo(_responseData, _responseDataLength);
                _responseDataLength += e.Data.Length;
                try
                {
                    // Responses may arrive in chunks: 3 bytes then 4 bytes give lengths 3 and 7,
                    // and ParseResponse runs only once TryParseResponse reports a complete
                    // response.
                    if (_command.TryParseResponse(_responseData, ref _responseDataLength))
                    {
                        _command.ParseResponse(_responseData, _responseDataLength);
                    }
                }
                catch (Exception e1)
                {
                    // Parse errors are logged here rather than thrown into the device's receive
                    // callback.
                    msg = new QiagenMessage(LogMessages.MessageKeys.RGQCommunicationHandler_ParsingError_msg, _command.GetType().Name, e1);
                    Log.Error(msg);
                }
            }
        }
    }
}
