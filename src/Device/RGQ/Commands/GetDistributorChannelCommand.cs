/*
 * Sends command id 70 with no extra bytes and exposes the first word of the reply as the channel
 * selection.
 */
using SelmeRa.RGQDeviceController.Device.Common.Commands;

namespace SelmeRa.RGQDeviceController.Device.RGQ.Commands
{
    internal class GetDistributorChannelCommand : RGQCommand
    {
        private const byte CommandId = 70;

        public GetDistributorChannelCommand()
            : base(CommandId)
        {
        }

        public ushort ChannelSelect
        {
            get { return GetWordValue(0); }
        }
    }
}
