/*
 * Pairs a set value with an applied value; Set and Applied read and write the First and Second
 * slots of the base pair.
 */
using SelmeRa.RGQDeviceController.Common.Types;

namespace SelmeRa.RGQDeviceController.Device
{
	internal class OTVPoint : Pair<double, double>
	{
		#region Constructors

		internal OTVPoint(double set, double applied) : base(set, applied)
		{
		}
		

		#endregion

		#region Properties

		internal double Set
		{
			get => this.First;
			set => this.First = value;
		}

		internal double Applied
		{
			get => this.Second;
			set => this.Second = value;
		}

		#endregion
	}
}
