/*
 * Sends command id 45 with no extra bytes and exposes the first word of the reply as the serial
 * number.
 */
using SelmeRa.RGQDeviceController.Device.Common.Commands;

namespace SelmeRa.RGQDeviceController.Device.RGQ.Commands
{
    internal class GetMachineSerialCommand : RGQCommand
    {
        private const byte CommandId = 45;

        public GetMachineSerialCommand()
            : base(CommandId)
        {
        }

        public ushort SerialNumber
        {
            get { return GetWordValue(0); }
        }
    }
}
