/*
 * Container for melt steps; all walking, timing and reading aggregation come from
 * CompositeRunStep.
 */
namespace SelmeRa.RGQDeviceController.Engine.Run
{
	using System;

	using SelmeRa.RGQDeviceController.Common.Types;

	[Serializable]
	public class MeltRunStep : CompositeRunStep
	{
		public MeltRunStep(CompositeRunStep container)
			: base(container)
		{
		}
	}
}
