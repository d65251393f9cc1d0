/*
 * Sends command 5 with parameter 1; StopRotorCommand shares the id and sends 0.
 */
namespace SelmeRa.RGQDeviceController.Device.RGQ.Commands
{
	internal class StartRotorCommand : RGQCommand
	{
		private const byte CommandId = 5;

		public StartRotorCommand()
			: base(CommandId)
		{
			ParameterValue = 1;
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
