/*
 * Sends command 35 with its parameter fixed at 252, and overrides the response timeout to 4000,
 * longer than the rotor commands' 3000.
 */
namespace SelmeRa.RGQDeviceController.Device.RGQ.Commands
{
	internal class TurnOffTempControlCommand : RGQCommand
	{
		private const byte CommandId = 35;

		public TurnOffTempControlCommand()
			: base(CommandId)
		{
			ParameterValue = 252;
		}

		protected override int ResponseTimeout
		{
			get
			{
				return 4000;
			}
		}
	}
}
