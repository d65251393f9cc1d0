/*
 * Builds a command whose id is 51 plus twice the index (index 1 gives 53), carrying its value in
 * tenths.
 */
using System;

namespace SelmeRa.RGQDeviceController.Device.RGQ.Commands
{
	internal class SetTemperatureCalibrationPointCommand : RGQCommand
	{
		private const byte CommandId = 51;

		public SetTemperatureCalibrationPointCommand(int index, double value) : base((byte)(CommandId + 2 * index))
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
				// Negative or too-large values throw OverflowException; e.g. 20.5 sends 205.
				ParameterValue = Convert.ToUInt16(value * 10.0);
			}
		}
	}
}
