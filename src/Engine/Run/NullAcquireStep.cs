/*
 * Acquire step that holds no measurement: its temperature is NaN and Reading is always null.
 */
namespace SelmeRa.RGQDeviceController.Engine.Run
{
	using System;
	using System.Collections.Generic;

	using SelmeRa.RGQDeviceController.Common.Types;

	[Serializable]
	public class NullAcquireStep : AcquireStep
	{
		public NullAcquireStep(CompositeRunStep container, Channel channel)
			: base(container, double.NaN, channel)
		{
		}

		/// <summary>
		/// Hides rather than overrides Data, so null is returned only through a NullAcquireStep
		/// reference.
		/// </summary>
		public new double[] Data
		{
			get
			{
				return null;
			}
		}

		public override IDictionary<int, Reading> Reading
		{
			get { return null; }
		}
	}
}
