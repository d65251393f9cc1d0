/*
 * Container for PCR cycling steps, adding nothing beyond CompositeRunStep's tree walking and
 * aggregation.
 */
namespace SelmeRa.RGQDeviceController.Engine.Run
{
	using System;

	using SelmeRa.RGQDeviceController.Common.Types;

	[Serializable]
	public class PCRRunStep : CompositeRunStep
	{
		public PCRRunStep(CompositeRunStep container)
			: base(container)
		{
		}
	}
}
