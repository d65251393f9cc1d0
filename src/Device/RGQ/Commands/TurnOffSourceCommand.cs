/*
 * Sends command 1 with parameter 9, a value outside MoveSourceCommand's table of 3 to 8.
 */
namespace SelmeRa.RGQDeviceController.Device.RGQ.Commands
{
	internal class TurnOffSourceCommand : RGQCommand
	{
		private const byte CommandId = 1;

		public TurnOffSourceCommand()
			: base(CommandId)
		{
			ParameterValue = 9;
		}
	}
}
