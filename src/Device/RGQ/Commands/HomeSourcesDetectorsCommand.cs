/*
 * Sends command id 1 with byte 1 set to 0x0A and reads no values from the reply.
 */
using SelmeRa.RGQDeviceController.Device.Common.Commands;

namespace SelmeRa.RGQDeviceController.Device.RGQ.Commands
{
    internal class HomeSourcesDetectorsCommand : RGQCommand
    {
        private const byte CommandId = 1;

        public HomeSourcesDetectorsCommand()
            : base(CommandId)
        {
            SetByteValue(1, 0x0A);
        }
    }
}
