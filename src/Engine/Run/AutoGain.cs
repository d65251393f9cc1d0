/*
 * Parameters for an automatic gain step on one channel: the accepted readout window, the allowed
 * gain range and the tubes grouped per assay. It records no temperature and yields no readings, so
 * CompositeRunStep.Readings skips it and ReadingByTube throws InvalidOperationException.
 */
namespace SelmeRa.RGQDeviceController.Engine.Run
{
	using System;
	using System.Collections.Generic;

	using SelmeRa.RGQDeviceController.Common.Types;

	[Serializable]
	public class AutoGain : AcquireStep
	{
		private const double MinAmountOfTubes = 1;
		private const double MaxAmountOfTubes = 100;

		private double low;
		private double high;
		private double minGain;
		private double maxGain;
		private IEnumerable<IEnumerable<int>> tubeIdsForAllAssays;

		public AutoGain(CompositeRunStep container, ref Channel channel, IEnumerable<IEnumerable<int>> tubeIdsPerAssay, double low, double high, double minGain, double maxGain)
			: base(container, double.NaN, channel)
		{
			// The sequence is kept as passed, not copied, so TubeIdsForAllAssays reflects later
			// changes to the caller's collection.
			this.tubeIdsForAllAssays = tubeIdsPerAssay;
			this.low = low;
			this.high = high;
			this.minGain = minGain;
			this.maxGain = maxGain;
		}

		public double ReadoutLow
		{
			get
			{
				return this.low;
			}
		}

		public double ReadoutHigh
		{
			get
			{
				return this.high;
			}
		}

		public double MinGain
		{
			get
			{
				return this.minGain;
			}
		}

		public double MaxGain
		{
			get
			{
				return this.maxGain;
			}
		}

		public IEnumerable<IEnumerable<int>> TubeIdsForAllAssays
		{
			get
			{
				return this.tubeIdsForAllAssays;
			}
		}

		public override IDictionary<int, Reading> Reading
		{
			get { return null; }
		}
	}
}
