/*
 * Builds command 1, mapping a 1-based position onto parameters that start at 17; Value converts in
 * both directions.
 */
using System;

namespace SelmeRa.RGQDeviceController.Device.RGQ.Commands
{
	internal class TurnOnSourceCommand : RGQCommand
	{
		private const byte CommandId = 1;

		private const ushort StartingPosition = 17;

		public TurnOnSourceCommand()
			: base(CommandId)
		{
		}

		public TurnOnSourceCommand(int position)
			: base(CommandId)
		{
			Value = position;
		}

		public int Value
		{
			get
			{
				return ParameterValue - StartingPosition + 1;
			}
			set
			{
				// Position 1 sends 17 and position 3 sends 19; positions below -16 throw
				// OverflowException.
				ParameterValue = Convert.ToUInt16(StartingPosition + value - 1);
			}
		}
	}
}
