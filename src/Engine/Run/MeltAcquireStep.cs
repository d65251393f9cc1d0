/*
 * Melt acquisition at a given temperature on one channel, tagged Melt with its run entry number.
 * Once the step is completed, each Data value becomes its tube's reading. The chamber sensor
 * temperature is kept apart and is NaN until set.
 */
namespace SelmeRa.RGQDeviceController.Engine.Run
{
	using System;
	using System.Collections.Generic;

	using SelmeRa.RGQDeviceController.Common.Types;

	[Serializable]
	public class MeltAcquireStep : AcquireStep, IMeltAcquireStep
	{
		private bool turnOffSource;
		private double chamberSensorTemperature;

		public MeltAcquireStep(CompositeRunStep container, double temperature, Channel channel, int runEntryIndex, bool turnOffSource)
			: base(container, temperature, channel)
		{
			this.chamberSensorTemperature = double.NaN;

			this.turnOffSource = turnOffSource;
			this.AcquisitionNumberInfo.RunEntryNumber = runEntryIndex;
			this.AcquisitionNumberInfo.AcquisitionType = AcquisitionType.Melt;
		}

		public override IDictionary<int, Reading> Reading
		{
			get
			{
				if (this.Completed)
				{
					// Data must be set before the step completes. Index i maps to tube i + 1, so
					// Data of [a, b] gives tube 1 = a and tube 2 = b, each with cycle -1. A new
					// dictionary is built on every get.
					var data = new Dictionary<int, Reading>(this.Data.Length);
					for (int i = 0; i < this.Data.Length; ++i)
					{
						int tubeId = i + 1;

						var reading = new Reading
						{
							Timestamp = this.Timestamp,
							Temperature = this.Temperature,
							CycleNumber = -1,
							Fluorescence = this.Data[i]
						};

						data.Add(tubeId, reading);
					}

					return data;
				}
				else
				{
					return null;
				}
			}
		}

		public bool TurnOffSource
		{
			get
			{
				return this.turnOffSource;
			}
		}

		public double ChamberSensorTemperature
		{
			get
			{
				return this.chamberSensorTemperature;
			}

			set
			{
				this.chamberSensorTemperature = value;
			}
		}
	}
}
