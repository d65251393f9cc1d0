/*
 * Each index picks command id 61 plus twice the index, giving odd ids 61, 63 and so on. The
 * reply's first word is read in tenths, so 253 gives 25.3.
 */
using SelmeRa.RGQDeviceController.Device.Common.Commands;

namespace SelmeRa.RGQDeviceController.Device.RGQ.Commands
{
    internal class GetTemperatureCalibrationPointCommand : RGQCommand
    {
        private const byte CommandId = 61;

        public GetTemperatureCalibrationPointCommand(int index) : base((byte)(CommandId + 2 * index))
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
