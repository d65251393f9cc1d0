/*
 * Sends command id 15 with byte 1 set to 255 and expects response id 16, which keeps it apart from
 * the ambient request. It exposes the first word of the reply, unscaled.
 */
using SelmeRa.RGQDeviceController.Device.Common.Commands;

namespace SelmeRa.RGQDeviceController.Device.RGQ.Commands
{
    internal class GetTemperatureCommand : RGQCommand
    {
        private const byte CommandId = 15;
        private const byte ResponseId = 16;

        public GetTemperatureCommand()
            : base(CommandId, ResponseId)
        {
            SetByteValue(1, 255);
        }

        public ushort Temperature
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
