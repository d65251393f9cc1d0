/*
 * Builds command 20, with a rotor position in byte 0 of its parameter and a fixed 77 in byte 1.
 */
namespace SelmeRa.RGQDeviceController.Device.RGQ.Commands
{
	internal class SetCurrentRotorCalibrationCommand : RGQCommand
	{
		private const byte CommandId = 20;

		public SetCurrentRotorCalibrationCommand()
			: base(CommandId)
		{
			SetByteValue(1, 77);
		}

		/// <summary>
		/// Chaining to the parameterless constructor sets byte 1 before the position is written.
		/// </summary>
		public SetCurrentRotorCalibrationCommand(byte position)
			: this()
		{
			SetByteValue(0, position);
		}

		public byte Value
		{
			get
			{
				return GetByteValue(0);
			}
			set
			{
				SetByteValue(0, value);
			}
		}
	}
}
