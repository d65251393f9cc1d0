/*
 * Builds command 88, whose parameter is the raw radius adjustment, passed through unchanged by
 * both the constructor and Value.
 */
namespace SelmeRa.RGQDeviceController.Device.RGQ.Commands
{
	internal class SetRotorRadiusAdjustmentCommand : RGQCommand
	{
		private const byte CommandId = 88;

		public SetRotorRadiusAdjustmentCommand()
			: base(CommandId)
		{
		}

		public SetRotorRadiusAdjustmentCommand(ushort radius)
			: this()
		{
			ParameterValue = radius;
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
	}
}
