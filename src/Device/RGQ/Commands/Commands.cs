/*
 * Names the device flags; Reset, listed first, has value 0.
 */
namespace SelmeRa.RGQDeviceController.Device.RGQ.Commands
{
	public enum FlagCommand
	{
		Reset,
		TemperatureOver140,
		FETTemperatureOver70,
		RotorStall
	}
}
