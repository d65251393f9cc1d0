/*
 * Hold step tagged with a PCR cycle number and a step number within the cycle.
 */
namespace SelmeRa.RGQDeviceController.Engine.Run
{
	using System;

	using SelmeRa.RGQDeviceController.Common.Types;

	[Serializable]
	public class PCRHoldStep : HoldStep, IPCRRunStep
	{
		private int cycleNumber;
		private int stepNumber;

		public PCRHoldStep(CompositeRunStep container, double temperature, TimeSpan holdTime, int cycleNumber)
			: base(container, temperature, holdTime)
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

		public int StepNumber
		{
			get
			{
				return this.stepNumber;
			}

			// Assigned after construction, for example 1, 2, 3 for holds added in turn by
			// ArbitraryCycle.AddHold.
			internal set
			{
				this.stepNumber = value;
			}
		}
	}
}
