/*
 * Builds command 34, which carries a raw temperature value as its parameter and replaces the base
 * response timeout with 1000.
 */
namespace SelmeRa.RGQDeviceController.Device.RGQ.Commands
{
	internal class SetTemperatureCommand : RGQCommand
	{
		private const byte CommandId = 34;

		public SetTemperatureCommand()
			: base(CommandId)
		{
		}

		public SetTemperatureCommand(ushort temp)
			: base(CommandId)
		{
			Value = temp;
		}

		public ushort Value
		{
			get
			{
				return ParameterValue;
			}
			set
			{
				ParameterValue = value;
			}
		}

		protected override int ResponseTimeout
		{
			get
			{
				return 1000;
			}
		}
	}
}
