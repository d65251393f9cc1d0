namespace SelmeRa.RGQDeviceController.Device.RGQ.Commands
{
	internal class TurnOffSourceCommand : RGQCommand
	{
		private const byte CommandId = 1;

		public TurnOffSourceCommand()
			: base(1)
		{
			ParameterValue = 9;
		}
	}
}
