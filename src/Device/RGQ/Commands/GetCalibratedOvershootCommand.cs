/*
 * Asks for the calibrated overshoot at an index, which goes in byte 1 of command id 91. It decodes
 * the first byte of the reply, where 255 means there is no value.
 */
using System;
using SelmeRa.RGQDeviceController.Device.Common.Commands;

namespace SelmeRa.RGQDeviceController.Device.RGQ.Commands
{
    internal class GetCalibratedOvershootCommand : RGQCommand
    {
        private const byte CommandId = 91;

        public GetCalibratedOvershootCommand(int index) : base(CommandId)
        {
            // Convert.ToByte throws OverflowException for an index outside 0 to 255 rather than
            // wrapping it.
            SetByteValue(1, Convert.ToByte(index));
        }

        public bool HasOvershoot
        {
            get { return GetByteValue(0) != 255; }
        }

        public int Overshoot
        {
            get { return SignExtend(GetByteValue(0)); }
        }

        /// <summary>
        /// Bit 7 is read as a sign and the low seven bits as the size: 0x85 gives -5 and 0x05 gives
        /// 5. Byte 255 would give -127, so check HasOvershoot first.
        /// </summary>
        private int SignExtend(byte val)
        {
            if ((val & 0x80) != 0)
            {
                return -(val & ~0x80);
            }

            return val;
        }
    }
}
