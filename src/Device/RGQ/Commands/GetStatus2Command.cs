/*
 * Sends command id 26, shared with the status and version requests, with byte 1 set to 0xE8. It
 * expects response id 28 and reads the first word of the reply.
 */
using SelmeRa.RGQDeviceController.Device.Common.Commands;

namespace SelmeRa.RGQDeviceController.Device.RGQ.Commands
{
    internal class GetStatus2Command : RGQCommand
    {
        private const byte CommandId = 26;
        private const byte ResponseId = 28;

        public GetStatus2Command() : base(CommandId, ResponseId)
        {
            SetByteValue(1, 0xE8);
        }

        public ushort StatusWord2
        {
            get { return GetWordValue(0); }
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
