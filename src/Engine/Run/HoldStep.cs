/*
 * A run step that holds a set temperature for a set duration; both are fixed in the constructor
 * and read back through Temperature and HoldTime.
 */
namespace SelmeRa.RGQDeviceController.Engine.Run
{
	using System;

	[Serializable]
	public class HoldStep : RunStep
	{
		private double temperature;
		private TimeSpan holdTime;

		public HoldStep(CompositeRunStep container, double temperature, TimeSpan holdTime)
			: base(container)
		{
			this.temperature = double.NaN;
			this.holdTime = TimeSpan.Zero;

			this.temperature = temperature;
			this.holdTime = holdTime;
		}

		public override double Temperature
		{
			get
			{
				return this.temperature;
			}
		}

		public TimeSpan HoldTime
		{
			get
			{
				return this.holdTime;
			}
		}
	}
}
