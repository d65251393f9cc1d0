/*
 * Builds a command whose id is 52 plus twice the index, carrying its value in tenths.
 */
using System;

namespace SelmeRa.RGQDeviceController.Device.RGQ.Commands
{
	internal class SetTemperatureCalibrationAppliedCommand : RGQCommand
	{
		private const byte CommandId = 52;

		public SetTemperatureCalibrationAppliedCommand(int index, double value) : base((byte)(CommandId + 2 * index))
		{
			Value = value;
		}

		public double Value
		{
			get
			{
				return ParameterValue / 10.0;
			}
			set
			{
				// The value is rounded to the nearest tenth, with halves going to even; e.g. 37.25
				// sends 372.
				ParameterValue = Convert.ToUInt16(value * 10.0);
			}
		}
	}
}
