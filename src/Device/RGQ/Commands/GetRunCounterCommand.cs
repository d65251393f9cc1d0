/*
 * Sends command id 68 with byte 1 set to 0xE9 and exposes the first word of the reply as the run
 * counter.
 */
using SelmeRa.RGQDeviceController.Device.Common.Commands;

namespace SelmeRa.RGQDeviceController.Device.RGQ.Commands
{
    internal class GetRunCounterCommand : RGQCommand
    {
        private const byte CommandId = 68;

        public GetRunCounterCommand()
            : base(CommandId)
        {
            SetByteValue(1, 0xE9);
        }

        public ushort RunCounter
        {
            get { return GetWordValue(0); }
        }
    }
}
