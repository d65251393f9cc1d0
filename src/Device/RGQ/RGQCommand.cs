using System;
using System.Globalization;
using System.Threading;
using SelmeRa.RGQDeviceController.Common.Exceptions;
using SelmeRa.RGQDeviceController.Resources;

namespace SelmeRa.RGQDeviceController.Device.RGQ
{
	/// <summary>
	/// Contains all information required to perform a command on RGQ or SelmeRa.
	/// </summary>
	class RGQCommand
	{
		#region Constants 
		/// <summary>
		/// Framing bytes of the serial protocol. ANSWER opens and STOP closes every five-byte
		/// message in both directions. A message whose second byte is START carries the status word
		/// instead of command data.
		/// </summary>
		public const byte START = 0X1B;
		public const byte ANSWER = 0X35;
		public const byte STOP = 0X53;
		public const byte OVEN_STOP = 0XAC;
		public const byte RESET = 0XCA;
		#endregion

		/// <summary>
		/// Default wait for the status message, in milliseconds. Subclasses change it through
		/// ResponseTimeout.
		/// </summary>
		private static int timeout = 10000;

		private byte command;
		private byte returnCommand;

		private ushort parameters;
		private ushort status;

		/// <summary>
		/// Written by the receive thread and read when a later START message is parsed, hence
		/// volatile. Nothing here ever clears it, so one instance serves one execution.
		/// </summary>
		private volatile bool firstMessageReceived;

		private System.Threading.AutoResetEvent waitForSecondMessage;

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="commandByte">Contains the command to execute.</param>
		public RGQCommand(byte commandByte)
		{
			this.returnCommand = commandByte;
			this.command = commandByte;
		}

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="commandByte">Contains the command to execute.</param>
		/// <param name="returnCommandByte">Contains the command response to expect.</param>
		public RGQCommand(byte commandByte, byte returnCommandByte)
		{
			this.command = commandByte;

			// Zero means there is no distinct reply byte, so the reply is expected to echo the
			// command byte.
			if (returnCommandByte == 0) 
			{ 
				this.returnCommand = commandByte; 
			}
			else
			{
				this.returnCommand = returnCommandByte;
			}
		}

		/// <summary>
		/// Gets the command byte to send.
		/// </summary>
		public byte Command
		{
			get { return this.command; }
		}

		/// <summary>
		/// Gets or sets the command byte expected in the response, needed for commands where the 
		/// return does not generate a constant value but is variable.
		/// </summary>
		public byte ReturnCommand
		{
			get { return this.returnCommand; }
			set { this.returnCommand = value; }
		}

		/// <summary>
		/// Gets or sets the parameter of the command.
		/// </summary>
		protected ushort ParameterValue
		{
			get { return this.parameters; }
			set { this.parameters = value; }
		}

		/// <summary>
		/// Gets the status of the command
		/// </summary>
		public ushort Status
		{
			get { return this.status; }
		}

		/// <summary>
		/// Sets a manual status word for unit testing.
		/// </summary>
		/// <param name="status">Status of the command.</param>
		public void FakeStatus(ushort status)
		{
			this.status = status;
		}

		/// <summary>
		/// Gets the timeout for the command.
		/// </summary>
		/// <value>Timeout for the command.</value>
		protected virtual int ResponseTimeout
		{
			get { return timeout; }
		}

		/// <summary>
		/// Gets a single byte from the command buffer.
		/// </summary>
		/// <param name="byteIndex">The byte index.</param>
		/// <returns>The byte matching the index.</returns>
		public byte GetByteValue(int byteIndex)
		{
			// Only indices 0 and 1 exist, and any other index yields 0xFF. With parameters 0x1234,
			// index 0 gives 0x34 and index 1 gives 0x12.
			switch (byteIndex)
			{
				case 0:

					return new Word(this.parameters).LowByte;

				case 1:

					return new Word(this.parameters).HighByte;

				default:

					break;
			}

			return 0xff;
		}

		/// <summary>
		/// Gets the word made of the byte at the index (high) and the next byte (low).
		/// </summary>
		/// <param name="byteIndex">The index of the high byte.</param>
		/// <returns>The word.</returns>
		public ushort GetWordValue(int byteIndex)
		{
			return new Word(this.GetByteValue(byteIndex), this.GetByteValue(byteIndex + 1));
		}

		/// <summary>
		/// Sets a single byte within the command buffer.
		/// </summary>
		/// <param name="byteIndex">The byte index.</param>
		/// <param name="byteValue">The byte value.</param>
		public void SetByteValue(int byteIndex, byte byteValue)
		{
			Word newParameter = new Word(this.parameters);

			// Indices other than 0 and 1 are ignored without error.
			switch (byteIndex)
			{
				case 0:

					newParameter.LowByte = byteValue;
					this.parameters = (ushort)newParameter;
					break;

				case 1:

					newParameter.HighByte = byteValue;
					this.parameters = (ushort)newParameter;
					break;
			}
		}

		/// <summary>
		/// Creates the 5 Byte command packet
		/// </summary>
		/// <param name="buffer">buffer to store the command packet</param>
		public void CreateCommandPacket(byte[] buffer)
		{
			// Create the 5 Byte command packet
			buffer[0] = RGQCommand.ANSWER;
			// The buffer must hold at least five bytes. Parameters go low byte first, so 0x1234 is
			// sent as 0x34 then 0x12.
			buffer[1] = this.command;
			buffer[2] = new Word(this.parameters).LowByte;
			buffer[3] = new Word(this.parameters).HighByte;
			buffer[4] = RGQCommand.STOP;
		}

		/// <summary>
		/// Tries to parse a response from the specified buffer.
		/// </summary>
		/// <param name="buffer">The buffer.</param>
		/// <param name="bytesReceived">The number of bytes received.</param>
		/// <returns>True, if a complete response was found and moved to the start of the buffer.</returns>
		public virtual bool TryParseResponse(byte[] buffer, ref int bytesReceived)
		{
			// The response consists of two five byte messages, possibly preceded by other bytes:
			//  ANSWER command params1 params2 STOP ANSWER reply params1 params2 STOP

			// Return false if we don't have at least the minimum number of bytes required
			if (bytesReceived < 10)
			{
				return false;
			}

			// With exactly ten bytes, the frame must already start at index 0 and no scan is done.
			if (bytesReceived == 10)
			{
				if (buffer[0] != RGQCommand.ANSWER)
				{
					return false;
				}
				if (buffer[1] != this.returnCommand)
				{
					return false;
				}
				if (buffer[4] != RGQCommand.STOP)
				{
					return false;
				}
				if (buffer[5] != RGQCommand.ANSWER)
				{
					return false;
				}
				if (buffer[9] != RGQCommand.STOP)
				{
					return false;
				}

				return true;
			}

			// If we have lots of bytes then start from the 10th last byte and work backwards
			if (bytesReceived > 10)
			{
				// offset will hold the location of the start of the data if we find any
				for (int offset = bytesReceived - 10; offset >= 0; offset--)
				{
					// The scan runs downwards from bytesReceived - 10. This keeps offset + 9
					// inside the received data and lets the newest complete frame win. With 13
					// bytes, offsets 3, 2, 1 and 0 are tried in that order.
					if (buffer[offset] == RGQCommand.ANSWER)
					{
						if (buffer[offset + 1] == this.returnCommand &&
							buffer[offset + 4] == RGQCommand.STOP &&
							buffer[offset + 5] == RGQCommand.ANSWER &&
							buffer[offset + 9] == RGQCommand.STOP)
						{
							// Copy the required measurement data chunk to the start of the
							// array, remove the rest of the junk.
							Array.Copy(buffer, offset, buffer, 0, 10);

							// Reduce the byte count to 10
							bytesReceived = 10;

							// The frame now sits at index 0 and the count is 10, which is the
							// layout ParseResponse reads at offsets 1 and 6.
							return true;
						}
					}
				}
			}

			return false;
		}

		/// <summary>
		/// Parses the response.
		/// </summary>
		/// <param name="buffer">The buffer.</param>
		/// <param name="bytesReceived">The bytes received.</param>
		public virtual void ParseResponse(byte[] buffer, int bytesReceived)
		{
			// Parse the first message.
			ParseFixedResponse(buffer, 1, 3);

			// Parse the second message.
			ParseFixedResponse(buffer, 6, 3);
		}

		/// <summary>
		/// Parses the fixed response from the buffer.
		/// </summary>
		/// <param name="buffer">The buffer.</param>
		/// <param name="offset">The offset.</param>
		/// <param name="length">The maximum length of data to copy.</param>
		/// <returns>The number of bytes from the buffer needed.</returns>
		protected virtual int ParseFixedResponse(byte[] buffer, int offset, int length)
		{
			// The offset points at the byte after ANSWER. A START byte here marks the status
			// message. Its two data bytes form the status word, low byte first as in the outgoing
			// packet.
			if (buffer[offset] == RGQCommand.START) 
			{
				this.status = (ushort)new Word(buffer[offset + 2], buffer[offset + 1]);
				
				// If the reply byte is itself START, the first START message is the reply and only
				// the second one completes the command. Otherwise any START message completes it.
				if (this.returnCommand != RGQCommand.START || this.firstMessageReceived)
				{
					this.SecondResponseReceived();
				}
				else
				{
					this.FirstResponseReceived();
				}
			}
			else if (buffer[offset] == this.returnCommand) 
			{
				// A reply message replaces the parameter word and marks the first message as
				// received, but does not release the waiting thread.
				this.parameters = (ushort)new Word(buffer[offset + 2], buffer[offset + 1]);
				this.FirstResponseReceived();
			}
			else
			{
				// Any other byte aborts parsing. The receive handler only logs the exception, so
				// the waiter ends through its timeout.
				throw new CommunicationException(
					string.Format(
							CultureInfo.InvariantCulture, 
							TechnicalMessages.CommandUnexpectedCommandByte, 
							buffer[offset], 
							this.returnCommand));
			}

			return 3;
		}

		/// <summary>
		/// Parses the variable response from the buffer.
		/// </summary>
		/// <param name="buffer">The buffer.</param>
		/// <param name="offset">The offset.</param>
		/// <param name="length">The length.</param>
		/// <returns>The number of bytes from the buffer needed</returns>
		protected virtual int ParseVariableResponse(byte[] buffer, int offset, int length)
		{
			// This base version consumes no bytes and only marks the first message as received.
			this.FirstResponseReceived();
			return 0;
		}

		/// <summary>
		/// Attaches the specified reset event.
		/// </summary>
		/// <param name="resetEvent">The reset event.</param>
		public void Attach(AutoResetEvent resetEvent)
		{
			this.waitForSecondMessage = resetEvent;
		}

		/// <summary>
		/// Detaches this instance.
		/// </summary>
		/// <returns>The currently attached event</returns>
		public AutoResetEvent Detach()
		{
			// The finally clears the field after the return value is taken. The caller becomes the
			// only holder of the event and must dispose it.
			try
			{
				return this.waitForSecondMessage;
			}
			finally
			{
				this.waitForSecondMessage = null;
			}
		}

		/// <summary>
		/// Waits for second response.
		/// </summary>
		public void WaitForResponse()
		{
			// Attach must have been called first. Only the status message sets the event, so a
			// reply without its status message ends in CommandTimeoutException after
			// ResponseTimeout milliseconds.
			if (!this.waitForSecondMessage.WaitOne(this.ResponseTimeout, false))
			{
				throw new CommandTimeoutException(this);
			}
		}

		/// <summary>
		/// Signals that the second response from the device was received.
		/// </summary>
		private void SecondResponseReceived()
		{
			this.waitForSecondMessage.Set();
		}

		/// <summary>
		/// Signals that the first response from the device was received.
		/// </summary>
		private void FirstResponseReceived()
		{
			this.firstMessageReceived = true;
		}
	}
}
