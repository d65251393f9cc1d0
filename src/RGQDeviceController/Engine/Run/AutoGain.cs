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
