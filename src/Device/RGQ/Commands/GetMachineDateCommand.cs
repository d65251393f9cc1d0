/*
 * Sends command id 44 with no extra bytes and exposes the first word of the reply as the machine
 * date value.
 */
using SelmeRa.RGQDeviceController.Device.Common.Commands;

namespace SelmeRa.RGQDeviceController.Device.RGQ.Commands
{
    internal class GetMachineDateCommand : RGQCommand
    {
        private const byte CommandId = 44;

        public GetMachineDateCommand()
            : base(CommandId)
        {
        }

        public ushort Date
        {
            get { return GetWordValue(0); }
        }
    }
}
