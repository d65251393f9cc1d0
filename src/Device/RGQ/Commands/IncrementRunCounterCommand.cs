namespace SelmeRa.RGQDeviceController.Device.RGQ.Commands
{
	internal class IncrementRunCounterCommand : RGQCommand
	{
		private const byte CommandId = 58;

		public IncrementRunCounterCommand()
			: base(58)
		{
			ParameterValue = 233;
		}
	}
}
