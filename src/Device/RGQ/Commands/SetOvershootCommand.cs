/*
 * Packs two factors into command 71's parameter, with heating in the high byte and cooling in the
 * low byte.
 */
using System;

namespace SelmeRa.RGQDeviceController.Device.RGQ.Commands
{
	internal class SetOvershootCommand : RGQCommand
	{
		private const byte CommandId = 71;

		public SetOvershootCommand(int heatingFactor, int coolingFactor)
			: base(CommandId)
		{
			// Each factor keeps only its low 8 bits; e.g. heating 3 and cooling 5 give 773.
			ParameterValue = Convert.ToUInt16(((Convert.ToInt16(heatingFactor) & 0xFF) << 8) | (Convert.ToInt16(coolingFactor) & 0xFF));
		}
	}
}
