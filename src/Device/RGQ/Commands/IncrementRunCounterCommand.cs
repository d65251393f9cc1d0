/*
 * Builds command 58 with its parameter fixed at 233.
 */
namespace SelmeRa.RGQDeviceController.Device.RGQ.Commands
{
	internal class IncrementRunCounterCommand : RGQCommand
	{
		private const byte CommandId = 58;

		public IncrementRunCounterCommand()
			: base(CommandId)
		{
			ParameterValue = 233;
		}
	}
}
