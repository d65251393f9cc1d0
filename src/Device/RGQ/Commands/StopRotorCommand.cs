/*
 * Sends command 5 with parameter 0, the counterpart of StartRotorCommand's 1, with the same 3000
 * timeout.
 */
namespace SelmeRa.RGQDeviceController.Device.RGQ.Commands
{
	internal class StopRotorCommand : RGQCommand
	{
		private const byte CommandId = 5;

		public StopRotorCommand()
			: base(CommandId)
		{
			ParameterValue = 0;
		}

		protected override int ResponseTimeout
		{
			get
			{
				return 3000;
			}
		}
	}
}
