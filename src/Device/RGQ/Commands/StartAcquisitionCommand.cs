using System;

namespace SelmeRa.RGQDeviceController.Device.RGQ.Commands
{
	internal class StartAcquisitionCommand : RGQCommand
	{
		private const byte CommandId = 17;

		public StartAcquisitionCommand()
			: base(17)
		{
		}

		public StartAcquisitionCommand(int numberOfRevolutions)
			: base(17)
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
				ParameterValue = Convert.ToUInt16(Math.Min(value, 28));
			}
		}

		protected override int ResponseTimeout
		{
			get
			{
				return 300 * Value;
			}
		}
	}
}
