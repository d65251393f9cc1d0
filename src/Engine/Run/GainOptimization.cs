/*
 * Parameters for a gain optimization on one channel: an upper readout limit, a flag to turn off
 * the source, and a flat list of tube ids rather than AutoGain's per-assay groups.
 */
namespace SelmeRa.RGQDeviceController.Engine.Run
{
	using System;
	using System.Collections.Generic;

	using SelmeRa.RGQDeviceController.Common.Types;

	[Serializable]
	public class GainOptimization : AcquireStep
	{
		private const double MinAmountOfTubes = 1;
		private const double MaxAmountOfTubes = 100;

		private double high;
		private bool turnOffSource;
		private IEnumerable<int> tubeIdsForAllAssays;

		public GainOptimization(CompositeRunStep container, ref Channel channel, IEnumerable<int> tubeIds, double high, bool turnOffSource)
			: base(container, double.NaN, channel)
		{
			this.tubeIdsForAllAssays = tubeIds;
			this.high = high;
			this.turnOffSource = turnOffSource;
		}

		public double ReadoutHigh
		{
			get
			{
				return this.high;
			}
		}

		public bool TurnOffSource
		{
			get
			{
				return this.turnOffSource;
			}
		}

		public IEnumerable<int> TubeIdsForAllAssays
		{
			get
			{
				return this.tubeIdsForAllAssays;
			}
		}

		/// <summary>
		/// Always null, so CompositeRunStep.Readings leaves this step out and ReadingByTube throws
		/// InvalidOperationException.
		/// </summary>
		public override IDictionary<int, Reading> Reading
		{
			get { return null; }
		}
	}
}
