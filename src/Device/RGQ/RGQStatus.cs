/*
 * Holds the device's two 16-bit status words in volatile fields and decodes them: the primary word
 * through single-bit tests and a fatal-error mask, the secondary word only for the cooling-flap
 * bit. Callers compare a newly received word with the stored one using the change checks before
 * storing it with SetStatus or SetFaultStatus, because after storing, the comparison returns
 * false. A few setters change single primary bits in place, and ToString renders both words with
 * their decoded flags.
 */
using System.Collections.Generic;
using System.Globalization;

namespace SelmeRa.RGQDeviceController.Device.RGQ
{
	/// <summary>
	/// The status words of the RG-Q: the primary status word returned with every command and the
	/// secondary (fault) status word.
	/// </summary>
	internal class RGQStatus
	{
		private const ushort CommsErrorBit = 0x0001;
		private const ushort DetectorJammedBit = 0x0002;
		private const ushort RotorStalledBit = 0x0004;
		private const ushort SourceJammedBit = 0x0008;
		private const ushort AirTemperatureOver140Bit = 0x0010;
		/// <summary>
		/// Has the same value, 0x0080, as CoolingFlapOpenBit, which is tested only against the
		/// secondary word.
		/// </summary>
		private const ushort ThermistorOpenCircuitBit = 0x0080;
		private const ushort TemperatureControlBit = 0x0200;
		private const ushort AcquisitionDataReadyBit = 0x0400;
		private const ushort RotorSpinningBit = 0x0800;
		private const ushort AtTargetTemperatureBit = 0x2000;
		private const ushort LidOpenBit = 0x4000;
		private const ushort WatchdogResetBit = 0x8000;

		/// <summary>
		/// Secondary word: the cooling flap is open.
		/// </summary>
		private const ushort CoolingFlapOpenBit = 0x0080;

		/// <summary>
		/// The error bits of the primary word.
		/// </summary>
		private const ushort FatalErrorMask = CommsErrorBit | DetectorJammedBit | RotorStalledBit | SourceJammedBit
			| AirTemperatureOver140Bit | ThermistorOpenCircuitBit | LidOpenBit | WatchdogResetBit;

		private volatile ushort primary;

		private volatile ushort secondary;

		public bool FatalError
		{
			// The mask is 0xC09F: 0x2A00 (spinning, temperature control, at target) gives 0 and is
			// not fatal, while 0x4800 (lid open while spinning) is fatal.
			get { return (this.primary & FatalErrorMask) != 0; }
		}

		public ushort GetStatus()
		{
			return this.primary;
		}

		public void SetStatus(ushort word)
		{
			this.primary = word;
		}

		public ushort GetFaultStatus()
		{
			return this.secondary;
		}

		public void SetFaultStatus(ushort word)
		{
			this.secondary = word;
		}

		public bool HasPrimaryStatusChanged(ushort word)
		{
			return word != this.primary;
		}

		public bool HasSecondaryStatusChanged(ushort word)
		{
			return word != this.secondary;
		}

		public bool FatalErrorChanged(ushort word)
		{
			// Compares only the masked error bits: a change from 0x0800 to 0x0C00 (data ready)
			// alters the word but not the fatal state, so this returns false.
			return (word & FatalErrorMask) != (this.primary & FatalErrorMask);
		}

		public bool HasCommsError() { return this.IsSet(CommsErrorBit); }

		public void SetCommsError(bool value) { this.Set(CommsErrorBit, value); }

		public bool IsDetectorJammed() { return this.IsSet(DetectorJammedBit); }

		public bool IsRotorStalled() { return this.IsSet(RotorStalledBit); }

		/// <summary>
		/// This bit is in the fatal mask, so setting it makes FatalError true.
		/// </summary>
		public void SetRotorStalled(bool value) { this.Set(RotorStalledBit, value); }

		public bool IsSourceJammed() { return this.IsSet(SourceJammedBit); }

		public bool IsAirTemperatureOver140() { return this.IsSet(AirTemperatureOver140Bit); }

		public bool IsThermistorOpenCircuit() { return this.IsSet(ThermistorOpenCircuitBit); }

		public bool IsLidOpen() { return this.IsSet(LidOpenBit); }

		public bool IsWatchdogReset() { return this.IsSet(WatchdogResetBit); }

		public bool IsTemperatureControlOn() { return this.IsSet(TemperatureControlBit); }

		public bool IsAcquisitionDataReady() { return this.IsSet(AcquisitionDataReadyBit); }

		public bool IsRotorSpinning() { return this.IsSet(RotorSpinningBit); }

		public bool IsAtTargetTemperature() { return this.IsSet(AtTargetTemperatureBit); }

		public bool IsCoolingFlapOpen() { return (this.secondary & CoolingFlapOpenBit) != 0; }

		public override string ToString()
		{
			var flags = new List<string>();
			if (this.IsRotorSpinning()) flags.Add("RotorSpinning");
			if (this.IsTemperatureControlOn()) flags.Add("TemperatureControl");
			if (this.IsAtTargetTemperature()) flags.Add("AtTarget");
			if (this.IsAcquisitionDataReady()) flags.Add("DataReady");
			if (this.IsCoolingFlapOpen()) flags.Add("CoolingFlapOpen");
			if (this.FatalError) flags.Add("Error");
			// Example: primary 0x2A00 and secondary 0x0080 give "0x2A00/0x0080
			// [RotorSpinning,TemperatureControl,AtTarget,CoolingFlapOpen]".
			return string.Format(CultureInfo.InvariantCulture, "0x{0:X4}/0x{1:X4} [{2}]", this.primary, this.secondary, string.Join(",", flags));
		}

		private bool IsSet(ushort bit)
		{
			return (this.primary & bit) != 0;
		}

		private void Set(ushort bit, bool value)
		{
			// Sets or clears one bit and keeps the rest: SetCommsError(false) on 0x0805 gives
			// 0x0804.
			this.primary = (ushort)(value ? this.primary | bit : this.primary & ~bit);
		}
	}
}
