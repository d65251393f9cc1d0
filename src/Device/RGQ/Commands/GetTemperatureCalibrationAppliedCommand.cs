using SelmeRa.RGQDeviceController.Device.Common.Commands;

namespace SelmeRa.RGQDeviceController.Device.RGQ.Commands
{
    internal class GetTemperatureCalibrationAppliedCommand : RGQCommand
    {
        private const byte CommandId = 62;

        public double Value
        {
            get
            {
                return GetWordValue(0) / 10.0;
            }
        }
    }
}
