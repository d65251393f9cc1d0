/*
 * Builds command 17, which carries a number of revolutions capped at 28 and scales its response
 * timeout with that count.
 */
using System;

namespace SelmeRa.RGQDeviceController.Device.RGQ.Commands
{
	internal class StartAcquisitionCommand : RGQCommand
	{
		private const byte CommandId = 17;

		public StartAcquisitionCommand()
			: base(CommandId)
		{
		}

		public StartAcquisitionCommand(int numberOfRevolutions)
			: base(CommandId)
		{
			Value = numberOfRevolutions;
		}

		public int Value
		{
			get
			{
				return ParameterValue;
			}
			set
			{
				// Values above 28 are clamped to 28, but negative values still throw
				// OverflowException.
				ParameterValue = Convert.ToUInt16(Math.Min(value, 28));
			}
		}

		protected override int ResponseTimeout
		{
			get
			{
				// E.g. 10 revolutions give 3000, and the cap of 28 gives 8400.
				return 300 * Value;
			}
		}
	}
}
