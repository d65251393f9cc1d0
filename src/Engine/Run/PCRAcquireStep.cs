/*
 * Acquisition tied to a cycle number. Once completed, each Data value becomes a reading for tube
 * index + 1 with this step's cycle number, timestamp and temperature. Before completion Reading is
 * null.
 */
namespace SelmeRa.RGQDeviceController.Engine.Run
{
	using System;
	using System.Collections.Generic;

	using SelmeRa.RGQDeviceController.Common.Types;

	[Serializable]
	public class PCRAcquireStep : AcquireStep, IPCRAcquisitionStep
	{
		private int cycleNumber;

		public PCRAcquireStep(CompositeRunStep container, double temperature, Channel channel, int cycleNumber)
			: base(container, temperature, channel)
		{
			this.cycleNumber = cycleNumber;
		}

		public int CycleNumber
		{
			get
			{
				return this.cycleNumber;
			}
		}

		public override IDictionary<int, Reading> Reading
		{
			get
			{
				if (this.Completed)
				{
					// Data must be set before completion. A new dictionary is built on every get,
					// so changes a caller makes to it do not affect the step.
					var data = new Dictionary<int, Reading>(this.Data.Length);
					for (int i = 0; i < this.Data.Length; ++i)
					{
						int tubeId = i + 1;

						var reading = new Reading
						{
							Timestamp = this.Timestamp,
							Temperature = this.Temperature,
							CycleNumber = this.CycleNumber,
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
	}
}
