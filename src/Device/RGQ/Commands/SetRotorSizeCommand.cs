/*
 * Builds command 4, which carries a rotor size as its raw parameter.
 */
using System;

namespace SelmeRa.RGQDeviceController.Device.RGQ.Commands
{
	internal class SetRotorSizeCommand : RGQCommand
	{
		private const byte CommandId = 4;

		public SetRotorSizeCommand()
			: base(CommandId)
		{
		}

		public SetRotorSizeCommand(int size)
			: base(CommandId)
		{
			Value = size;
		}

		public int Value
		{
			get
			{
				return ParameterValue;
			}
			set
			{
				// Sizes outside 0..65535 throw OverflowException.
				ParameterValue = Convert.ToUInt16(value);
			}
		}
	}
}
