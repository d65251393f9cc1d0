/*
 * Separates acquisitions made during cycling from those made during a melt.
 */
namespace SelmeRa.RGQDeviceController.Common.Types
{
	public enum AcquisitionType
	{
		Cycling,
		Melt
	}
}
