/*
 * Builds command 2, which carries a detector position shifted up by 10 in its unsigned parameter;
 * Value converts in both directions.
 */
using System;

namespace SelmeRa.RGQDeviceController.Device.RGQ.Commands
{
	internal class MoveDetectorCommand : RGQCommand
	{
		private const byte CommandId = 2;

		private const int PositionOffset = 10;

		public MoveDetectorCommand()
			: base(CommandId)
		{
		}

		public MoveDetectorCommand(int position)
			: base(CommandId)
		{
			Value = position;
		}

		public int Value
		{
			get
			{
				return ParameterValue - PositionOffset;
			}
			set
			{
				// Throws OverflowException when position + 10 falls outside 0..65535, e.g.
				// position -11.
				ParameterValue = Convert.ToUInt16(value + PositionOffset);
			}
		}
	}
}
