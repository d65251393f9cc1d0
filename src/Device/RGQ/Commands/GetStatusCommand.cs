/*
 * Sends command id 26 with byte 1 set to 253 and expects response id 27. This class reads no reply
 * values of its own.
 */
using SelmeRa.RGQDeviceController.Device.Common.Commands;

namespace SelmeRa.RGQDeviceController.Device.RGQ.Commands
{
    internal class GetStatusCommand : RGQCommand
    {
        private const byte CommandId = 26;
        private const byte ResponseId = 27;

        public GetStatusCommand() : base(CommandId, ResponseId)
        {
            SetByteValue(1, 253);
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
