/*
 * Sends command id 20 with byte 1 set to 79. It exposes the first byte of the reply, not a word,
 * as the clip position.
 */
using SelmeRa.RGQDeviceController.Device.Common.Commands;

namespace SelmeRa.RGQDeviceController.Device.RGQ.Commands
{
    internal class GetRotorCalibrationCommand : RGQCommand
    {
        private const byte CommandId = 20;

        public GetRotorCalibrationCommand() : base(CommandId)
        {
            SetByteValue(1, 79);
        }

        public byte ClipPosition
        {
            get { return GetByteValue(0); }
        }
    }
}
