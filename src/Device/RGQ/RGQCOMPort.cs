/*
 * Wraps a serial port at 57600 baud, 8N1, for the RG-Q: Open opens it and starts a background
 * reader thread, Write sends bytes and then raises DataTXHandler, and the reader raises
 * DataRXHandler with each chunk it reads. The volatile closing flag, together with the port's open
 * state, ends the reader loop. Close sets the flag, joins the thread and only then closes the
 * port, so the port is not closed under a running reader. Dispose runs Close and then releases the
 * port.
 */
using System;
using System.Globalization;
using System.IO.Ports;
using System.Threading;
using Ralsatra.ApplicationFramework.Internationalization;
using SelmeRa.RGQDeviceController.Common;
using SelmeRa.RGQDeviceController.Common.Exceptions;
using SelmeRa.RGQDeviceController.Common.Types;
using SelmeRa.RGQDeviceController.Resources;

namespace SelmeRa.RGQDeviceController.Device.RGQ
{
	/// <summary>
	/// The serial transport to the RG-Q. Received data is read by a thread of the port's own (Mono raises no
	/// <see cref="SerialPort.DataReceived"/> events) and handed on through <see cref="DataRXHandler"/>.
	/// </summary>
	internal class RGQCOMPort : IDisposable
	{
		private const int BaudRate = 57600;

		/// <summary>
		/// Keeps each read short so the reader wakes at least every 100 ms to check the closing
		/// flag, which bounds how long Close waits in Join apart from time spent in a handler; it
		/// is also the pause after a read error.
		/// </summary>
		private const int ReadTimeoutMilliseconds = 100;

		private readonly SerialPort serialPort;

		private readonly ILog log;

		private Thread readerThread;

		/// <summary>
		/// Written on the caller's thread by Open and Close and read by the reader on every pass;
		/// volatile makes Close's write visible to the reader.
		/// </summary>
		private volatile bool closing;

		public RGQCOMPort(string portName, ILog logger)
		{
			this.log = logger;
			this.serialPort = new SerialPort(portName, BaudRate, Parity.None, 8, StopBits.One)
			{
				ReadTimeout = ReadTimeoutMilliseconds
			};
		}

		public event DataEventHandler DataRXHandler;

		public event DataEventHandler DataTXHandler;

		public string PortName
		{
			get { return this.serialPort.PortName; }
		}

		/// <summary>
		/// Gets or sets a value indicating whether the device is disconnected; errors on the port are then not reported.
		/// </summary>
		public bool DeviceDisconnected { get; set; }

		public void Open()
		{
			this.log.Debug(new RalsatraMessage(LogMessages.MessageKeys.RGQCOMPort_Debug_OpeningPort_msg, this.PortName));
			try
			{
				this.serialPort.Open();
			}
			catch (Exception ex)
			{
				throw new CommunicationException(string.Format(CultureInfo.InvariantCulture, TechnicalMessages.COMPortOpenFailed, ex.Message), ex);
			}

			// Reset only after the port opened; a failed open throws before any thread starts, so
			// a later Close finds no thread to join.
			this.closing = false;
			this.readerThread = new Thread(this.ReadLoop) { IsBackground = true, Name = "RGQCOMPort " + this.PortName };
			this.readerThread.Start();
		}

		public void Close()
		{
			this.log.Debug(new RalsatraMessage(LogMessages.MessageKeys.RGQCOMPort_Debug_ClosingPort_msg, this.PortName));
			// Set before Join so the reader leaves its loop at its next check, and so read errors
			// raised during shutdown are not logged.
			this.closing = true;
			if (this.readerThread != null)
			{
				this.readerThread.Join();
				this.readerThread = null;
			}

			try
			{
				// A failure here is logged, not thrown, so Dispose still goes on to dispose the
				// port.
				this.serialPort.Close();
			}
			catch (Exception ex)
			{
				this.log.Error(new RalsatraMessage(LogMessages.MessageKeys.RGQCOMPort_Error_ClosingPort_msg, this.PortName, ex.Message));
			}
		}

		public void Purge()
		{
			this.log.Debug(new RalsatraMessage(LogMessages.MessageKeys.RGQCOMPort_Debug_PurgingPort_msg, this.PortName));
			try
			{
				this.serialPort.DiscardInBuffer();
				this.serialPort.DiscardOutBuffer();
			}
			catch (Exception ex)
			{
				this.log.Warn(new RalsatraMessage(LogMessages.MessageKeys.RGQCOMPort_Warning_FailedPurgingPort_msg, this.PortName, ex.Message));
			}
		}

		public void Write(byte[] buffer)
		{
			this.Write(buffer, buffer.Length);
		}

		public void Write(byte[] buffer, int length)
		{
			this.log.Debug(new RalsatraMessage(LogMessages.MessageKeys.RGQCOMPort_Debug_Tx_msg, this.PortName, BitConverter.ToString(buffer, 0, length)));
			try
			{
				this.serialPort.Write(buffer, 0, length);
			}
			catch (Exception ex)
			{
				this.log.Error(new RalsatraMessage(LogMessages.MessageKeys.RGQCOMPort_Error_WriteError_msg, this.PortName, ex.Message));
				throw new CommunicationException(string.Format(CultureInfo.InvariantCulture, TechnicalMessages.COMPortWriteFailed, ex.Message), ex);
			}

			// Raised only after the write succeeded; a failed write throws CommunicationException
			// and TX handlers see nothing.
			var handler = this.DataTXHandler;
			if (handler != null)
			{
				handler(this, new DataEventArgs(buffer, length));
			}
		}

		public void Dispose()
		{
			this.log.Debug(new RalsatraMessage(LogMessages.MessageKeys.RGQCOMPort_Debug_Disposing_msg, this.PortName));
			this.Close();
			this.serialPort.Dispose();
		}

		private void ReadLoop()
		{
			var buffer = new byte[4096];
			while (!this.closing && this.serialPort.IsOpen)
			{
				int count;
				try
				{
					// Returns whatever has arrived, up to 4096 bytes, so a chunk need not match
					// one device frame.
					count = this.serialPort.Read(buffer, 0, buffer.Length);
				}
				catch (TimeoutException)
				{
					// No data within the timeout: loop back and re-check the closing flag.
					continue;
				}
				catch (Exception ex)
				{
					if (!this.closing && !this.DeviceDisconnected)
					{
						this.log.Error(new RalsatraMessage(LogMessages.MessageKeys.RGQCOMPort_Error_ErrorOnSerialPort_msg, this.PortName, ex.Message));
					}

					// Pauses so that a failing port is not polled in a tight loop.
					Thread.Sleep(ReadTimeoutMilliseconds);
					continue;
				}

				this.log.Debug(new RalsatraMessage(LogMessages.MessageKeys.RGQCOMPort_Debug_Rx_msg, this.PortName, BitConverter.ToString(buffer, 0, count)));
				var handler = this.DataRXHandler;
				if (handler != null)
				{
					// Runs on the reader thread; the same buffer is filled again by the next read,
					// and count gives how many of its bytes are valid.
					handler(this, new DataEventArgs(buffer, count));
				}
			}
		}
	}
}
