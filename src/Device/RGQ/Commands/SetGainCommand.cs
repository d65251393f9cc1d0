/*
 * Builds command 3, which carries a gain shifted up by 100 so that gains down to -100 fit the
 * unsigned parameter.
 */
using System;

namespace SelmeRa.RGQDeviceController.Device.RGQ.Commands
{
	internal class SetGainCommand : RGQCommand
	{
		private const byte CommandId = 3;

		private const int GainOffset = 100;

		public SetGainCommand()
			: base(CommandId)
		{
		}

		public SetGainCommand(int gain)
			: base(CommandId)
		{
			Value = gain;
		}

		public int Value
		{
			get
			{
				return ParameterValue - GainOffset;
			}
			set
			{
				// Throws OverflowException when gain + 100 leaves 0..65535; e.g. gain 20 sends
				// 120.
				ParameterValue = Convert.ToUInt16(value + GainOffset);
			}
		}
	}
}
