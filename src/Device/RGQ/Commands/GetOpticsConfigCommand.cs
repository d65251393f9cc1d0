/*
 * Sends command id 69 with no extra bytes and exposes the first word of the reply as the optics
 * configuration.
 */
using SelmeRa.RGQDeviceController.Device.Common.Commands;

namespace SelmeRa.RGQDeviceController.Device.RGQ.Commands
{
    internal class GetOpticsConfigCommand : RGQCommand
    {
        private const byte CommandId = 69;

        public GetOpticsConfigCommand()
            : base(CommandId)
        {
        }

        public ushort OpticsConfig
        {
            get { return GetWordValue(0); }
        }
    }
}
