/*
 * Sends command id 26 with byte 1 set to 245 and expects response id 29. Byte 0 of the reply packs
 * the hardware version and byte 1 is the software version.
 */
using SelmeRa.RGQDeviceController.Device.Common.Commands;

namespace SelmeRa.RGQDeviceController.Device.RGQ.Commands
{
    internal class GetVersionCommand : RGQCommand
    {
        private const byte CommandId = 26;
        private const byte ResponseId = 29;

        public GetVersionCommand()
            : base(CommandId, ResponseId)
        {
            SetByteValue(1, 245);
        }

        public int HardwareVersionMinor
        {
            get { return GetByteValue(0) & 0x0F; }
        }

        public int SoftwareVersion
        {
            get { return GetByteValue(1); }
        }

        /// <summary>
        /// The high nibble is the major part and the low nibble the minor part, so 0x21 gives major
        /// 2 and minor 1.
        /// </summary>
        public int HardwareVersionMajor
        {
            get { return (GetByteValue(0) >> 0x04) & 0x0F; }
        }
    }
}
