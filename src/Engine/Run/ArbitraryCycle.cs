/*
 * Builds a free-form cycle as a flat list of hold, acquisition and auto-gain steps, none attached
 * to a container. Holds and acquisitions are numbered separately from 1 in the order added, so
 * AddHold, AddAcquisition, AddHold gives holds 1 and 2 and acquisition 1.
 */
namespace SelmeRa.RGQDeviceController.Engine.Run
{
	using System;
	using System.Collections.Generic;

	using SelmeRa.RGQDeviceController.Common.Types;

	public class ArbitraryCycle : List<IRunStep>, IArbitraryCycle
	{
		private int holdStepNumber;
		private int acqNumber;
		private int entryIndex;

		private ArbitraryCycle(int runEntryIndex)
			: base(runEntryIndex)
		{
			this.entryIndex = -1;
			this.entryIndex = runEntryIndex;
		}

		public static IArbitraryCycle CreateInstance(int runEntryIndex)
		{
			return new ArbitraryCycle(runEntryIndex);
		}

		public void AddHold(double temp, TimeSpan time)
		{
			var holdStep = new PCRHoldStep(null, temp, time, -1);
			this.holdStepNumber++;
			holdStep.StepNumber = this.holdStepNumber;
			this.Add(holdStep);
		}

		public void AddAcquisition(Channel channel)
		{
			// Acquisitions get NaN temperature and cycle -1, and their run entry number is the
			// index given to CreateInstance. AutoGain steps get no number.
			var acqStep = new PCRAcquireStep(null, double.NaN, channel, -1);
			this.acqNumber++;
			acqStep.AcquisitionNumberInfo.AcquisitionNumber = this.acqNumber;
			acqStep.AcquisitionNumberInfo.RunEntryNumber = this.entryIndex;
			acqStep.AcquisitionNumberInfo.AcquisitionType = AcquisitionType.Cycling;

			this.Add(acqStep);
		}

		public void AddAutoGain(ref Channel channel, IEnumerable<IEnumerable<int>> tubeIdsPerAssay, double low, double high, double minGain, double maxGain)
		{
			var autoGain = new AutoGain(null, ref channel, tubeIdsPerAssay, low, high, minGain, maxGain);
			this.Add(autoGain);
		}
	}
}
