/*
 * Each index picks its own command id, 62 plus twice the index: 0 gives 62 and 1 gives 64, and the
 * byte cast wraps past 255. The reply's first word is read in tenths, so 253 gives 25.3.
 */
using SelmeRa.RGQDeviceController.Device.Common.Commands;

namespace SelmeRa.RGQDeviceController.Device.RGQ.Commands
{
    internal class GetTemperatureCalibrationAppliedCommand : RGQCommand
    {
        private const byte CommandId = 62;

        public GetTemperatureCalibrationAppliedCommand(int index) : base((byte)(CommandId + 2 * index))
        {
        }

        public double Value
        {
            get
            {
                return GetWordValue(0) / 10.0;
            }
        }
    }
}
