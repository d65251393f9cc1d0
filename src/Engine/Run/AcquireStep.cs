/*
 * Base for steps that read one fluorescence value per tube on a single channel. A subclass fills
 * Data, and once the step is completed its Reading turns Data into per-tube readings.
 * ReadingByTube looks these readings up, and CompositeRunStep.Readings gathers them across a run.
 */
namespace SelmeRa.RGQDeviceController.Engine.Run
{
	using System;
	using System.Collections.Generic;

	using SelmeRa.RGQDeviceController.Common.Types;

	[Serializable]
	public abstract class AcquireStep : RunStep, IAcquisitionStep
	{
		/// <summary>
		/// Fixed four-second estimate returned by EstimatedTime for every acquisition;
		/// CompositeRunStep.EstimatedTime and TimeRemaining add these up.
		/// </summary>
		internal static readonly TimeSpan EstimatedAcquisitionTime = new TimeSpan(0, 0, 4);
		private double temperature;

		[NonSerialized]
		private Channel channel;
		private DateTime timestamp;
		private double[] data;

		[NonSerialized]
		private AcquisitionNumberInfo acquisitionNumberInfo;

		protected AcquireStep(CompositeRunStep container, double temperature, Channel channel)
			: base(container)
		{
			this.temperature = double.NaN;
			this.timestamp = DateTime.MinValue;
			this.acquisitionNumberInfo = new AcquisitionNumberInfo();

			this.temperature = temperature;
			this.channel = channel;
		}

		public override TimeSpan EstimatedTime
		{
			get { return EstimatedAcquisitionTime; }
		}

		public DateTime Timestamp
		{
			get
			{
				return this.timestamp;
			}

			internal set
			{
				this.timestamp = value;
			}
		}

		public override double Temperature
		{
			get { return this.temperature; }
		}

		public Channel Channel
		{
			get
			{
				return this.channel;
			}
		}

		public double[] Data
		{
			get
			{
				return this.data;
			}

			set
			{
				this.data = value;
			}
		}

		public abstract IDictionary<int, Reading> Reading
		{
			get;
		}

		public override RunStep Clone()
		{
			// The copy gets the result of Channel.Clone instead of sharing this step's channel
			// reference.
			var clone = base.Clone() as AcquireStep;
			clone.channel = this.channel.Clone();
			return clone;
		}

		public AcquisitionNumberInfo AcquisitionNumberInfo
		{
			get
			{
				return this.acquisitionNumberInfo;
			}

			set
			{
				this.acquisitionNumberInfo = value;
			}
		}

		public string ChannelName
		{
			get
			{
				return this.channel.Name;
			}
		}

		public Reading ReadingByTube(int tubeId)
		{
			// Example: a completed step whose Data holds 3 values has tubes 1 to 3, so tubeId 4
			// throws ArgumentException. A null Reading, as before completion or always from
			// AutoGain, throws InvalidOperationException.
			var reads = this.Reading;
			if (reads == null)
			{
				throw new InvalidOperationException();
			}

			if (!reads.ContainsKey(tubeId))
			{
				throw new ArgumentException("Reads from given tube were not taken.");
			}

			return reads[tubeId];
		}
	}
}
