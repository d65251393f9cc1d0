/*
 * Fetches the last acquisition as an array of 16-bit scans. TryParseResponse must succeed first:
 * it finds a scan frame running from 0xAC to 0xCA, checks its length and checksum, requires a
 * five-byte fixed frame after it, and stores both positions. ParseResponse then decodes the scans
 * from those stored positions.
 */
using System;
using System.Globalization;
using SelmeRa.RGQDeviceController.Common.Exceptions;
using SelmeRa.RGQDeviceController.Device.Common.Commands;
using SelmeRa.RGQDeviceController.Resources;

namespace SelmeRa.RGQDeviceController.Device.RGQ.Commands
{
    internal class GetLastAcquisitionCommand : RGQCommand
    {
        private const byte CommandId = 18;

        struct Frame
        {
            public int Offset;
            public int Length;
        }

        private Frame _variableFrame;
        private Frame _fixedFrame;
        private ushort[] _scans;

        public GetLastAcquisitionCommand() : base(CommandId)
        {
            SetByteValue(1, 254);
        }

        public ushort[] Scans
        {
            get
            {
                return _scans;
            }
        }

        /// <summary>
        /// Keeps two running sums modulo 256: the low sum adds each byte, and the high sum adds
        /// each new low sum. For bytes 1 and 2, low goes 1 then 3, high goes 1 then 4, and the
        /// result is 0x0403.
        /// </summary>
        private ushort Checksum(byte[] buffer, int offset, int length)
        {
            ushort chkSumLo = 0;
            ushort chkSumHi = 0;

            for (int i = offset; i <= offset + length - 1; i++)
            {
                chkSumLo = Convert.ToByte(chkSumLo + buffer[i] & 0xFF);
                chkSumHi = Convert.ToByte(chkSumHi + chkSumLo & 0xFF);
            }

            return Convert.ToUInt16(chkSumHi << 8 | chkSumLo);
        }

        public override bool TryParseResponse(byte[] buffer, ref int bytesReceived)
        {
            int offset = 0;
            int length = bytesReceived;
            if (RetrieveVariableFrame(buffer, ref offset, ref length))
            {
                _variableFrame.Offset = offset;
                _variableFrame.Length = length;
                // Moves the search past the scan frame. Resetting length to the received count
                // lets RetrieveFixedFrame compare against the end of the data.
                offset += length;
                length = bytesReceived;
                if (RetrieveFixedFrame(buffer, ref offset, ref length))
                {
                    _fixedFrame.Offset = offset;
                    _fixedFrame.Length = length;
                    return true;
                }
            }

            return false;
        }

        public override void ParseResponse(byte[] buffer, int bytesReceived)
        {
            // Drops the 0xAC start byte and the 0xCA end byte. The fixed frame passes only the
            // three bytes between ANSWER and STOP.
            ParseVariableResponse(buffer, _variableFrame.Offset + 1, _variableFrame.Length - 2);
            ParseFixedResponse(buffer, _fixedFrame.Offset + 1, 3);
        }

        protected override int ParseVariableResponse(byte[] buffer, int offset, int length)
        {
            try
            {
                base.ParseVariableResponse(buffer, offset, length);
                int scanDataOffset = offset + 3;
                // Here length excludes the two marker bytes. Taking away the id byte, two count
                // bytes and two checksum bytes leaves the data bytes, two per scan. A declared
                // count of 10 gives a 17-byte frame, a length of 15 and 5 scans.
                int scanCount = (length - 5) / 2;
                _scans = new ushort[scanCount];
                for (int i = 0; i < scanCount; i++)
                {
                    _scans[i] = (ushort)new Word(buffer[scanDataOffset + i * 2], buffer[scanDataOffset + i * 2 + 1]);
                }
                return length;
            }
            catch (Exception e)
            {
                // Any failure, such as an index past the buffer, becomes a CommunicationException
                // that names this type and keeps the inner exception.
                throw new CommunicationException(string.Format(CultureInfo.InvariantCulture, TechnicalMessages.CommandParseFailure, GetType().Name, e.Message), e);
            }
        }

        private bool RetrieveVariableFrame(byte[] buffer, ref int offset, ref int length) {
            // Searches the whole buffer, not only the received bytes. If no 0xAC is found, offset
            // keeps the value passed in.
            for(int i = 0; i < buffer.Length; i++){
                if(buffer[i] == 0xAC) {
                    offset = i;
                    break;
                }
            }
            int bytesReceived = length - offset;
            int expectedLength = -1;
            if(bytesReceived >= 3 && buffer[(offset + 1)] == (byte)Responses.ScanData) {
                // The two bytes after the response id give the data byte count. Adding 7 covers
                // the start byte, the id, two count bytes, two checksum bytes and the 0xCA end
                // byte.
                expectedLength = (ushort)new Word(buffer[(offset + 3)], buffer[(offset + 2)]);
                expectedLength = expectedLength + 7;
            } else {
                return false;
            }
            // Returns false when fewer bytes than expected have arrived or the last byte is not
            // 0xCA.
            if(bytesReceived >= expectedLength && buffer[(offset + expectedLength - 1)] == 0xCA) {
                length = expectedLength;
                // A complete frame whose checksum does not match throws instead of returning
                // false. The checksum covers only the data bytes.
                if((ushort)new Word(buffer[(offset + expectedLength - 2)], buffer[(offset + expectedLength - 3)]) != Checksum(buffer, offset + 4, expectedLength - 7)) {
                    throw new CommunicationException(TechnicalMessages.CommandChecksumFailure);
                }
                return true;
            }
            return false;
        }

        private bool RetrieveFixedFrame(byte[] buffer, ref int offset, ref int length)
        {
            // The fixed frame must be exactly the last five received bytes, starting with ANSWER
            // and ending with STOP.
            if (length-offset == 5 && buffer[offset] == RGQCommand.ANSWER && buffer[4 + offset] == RGQCommand.STOP)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Sets Scans directly, without parsing any response.
        /// </summary>
        public void FakeData(ushort[] fakedData)
        {
            _scans = fakedData;
        }
    }
}
