/*
 * Sends command id 15 with byte 1 set to 251 and expects response id 14. It exposes the reply's
 * first word, unscaled, as a raw ADC value.
 */
using SelmeRa.RGQDeviceController.Device.Common.Commands;

namespace SelmeRa.RGQDeviceController.Device.RGQ.Commands
{
    internal class GetAmbientTemperatureCommand : RGQCommand
    {
        private const byte CommandId = 15;
        private const byte ResponseId = 14;

        public GetAmbientTemperatureCommand()
            : base(CommandId, ResponseId)
        {
            SetByteValue(1, 251);
        }

        public ushort ADCValue
        {
            get
            {
                return GetWordValue(0);
            }
        }

        /// <summary>
        /// Replaces the inherited wait for a reply with 85000.
        /// </summary>
        protected override int ResponseTimeout
        {
            get { return 85000; }
        }
    }
}
