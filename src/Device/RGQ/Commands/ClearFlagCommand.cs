/*
 * Builds a command with id 6 whose byte 1 is chosen from the flag to clear.
 */
using SelmeRa.RGQDeviceController.Device.Common.Commands;

namespace SelmeRa.RGQDeviceController.Device.RGQ.Commands
{
    internal class ClearFlagCommand : RGQCommand
    {
        private const byte CommandId = 6;

        public ClearFlagCommand(FlagCommand flag)
            : base(CommandId)
        {
            // Four flag values are mapped. With no default branch, any other value leaves byte 1
            // as the base constructor set it.
            switch (flag)
            {
                case FlagCommand.Reset:
                    SetByteValue(1, 250);
                    break;
                case FlagCommand.TemperatureOver140:
                    SetByteValue(1, 246);
                    break;
                case FlagCommand.RotorStall:
                    SetByteValue(1, 244);
                    break;
                case FlagCommand.FETTemperatureOver70:
                    SetByteValue(1, 241);
                    break;
            }
        }
    }
}
