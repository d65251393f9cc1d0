/*
 * Cycle phases with explicit values; Last uses int.MaxValue, so it compares greater than every
 * other phase.
 */
namespace SelmeRa.RGQDeviceController.Engine
{
	public enum CycleStep
	{
		Annealing = 0,
		Elongation = 1,
		Denaturation = 2,
		Last = int.MaxValue
	}
}
