using System;
using SelmeRa.RGQDeviceController.Common;

namespace SelmeRa.RGQDeviceController.Device.RGQ
{
	/// <summary>
	/// Contains information about the device. This class is not bound to a specific
	/// communication protocol and behaves accordingly for all kinds of devices.
	/// </summary>
	public class Info : IDeviceInfo
	{
		private string modelDescription;
		private string serialNumber;
		private int distributionChannel;
		private int firmwareVersionMajor;
		private int firmwareVersionMinor;
		private int firmwareVersionBuild;
		private DateTime buildDate;
		private int opticsConfigurationKey;

		/// <summary>
		/// Gets and sets the string that describes the model of the device
		/// </summary>
		public string ModelDescription
		{
			get { return this.modelDescription; }
			set { this.modelDescription = value; }
		}

		/// <summary>
		/// Gets and sets the unique configuration key to find specific optics protocols.
		/// </summary>
		public int OpticsConfigurationKey
		{
			get { return this.opticsConfigurationKey; }
			set { this.opticsConfigurationKey = value; }
		}

		/// <summary>
		/// Gets and sets the string of the serial number of the device
		/// </summary>
		public string SerialNumber
		{
			get { return this.serialNumber; }
			set { this.serialNumber = value; }
		}

		/// <summary>
		/// Gets and sets the distribution channel of the device
		/// </summary>
		public int DistributionChannel
		{
			get { return this.distributionChannel; }
			set { this.distributionChannel = value; }
		}

		/// <summary>
		/// Gets and sets the firmware version major number.
		/// </summary>
		public int FirmwareVersionMajor
		{
			get { return this.firmwareVersionMajor; }
			set { this.firmwareVersionMajor = value; }
		}

		/// <summary>
		/// Gets and sets the firmware version minor number.
		/// </summary>
		public int FirmwareVersionMinor
		{
			get { return this.firmwareVersionMinor; }
			set { this.firmwareVersionMinor = value; }
		}

		/// <summary>
		/// Gets and sets the firmware version build number.
		/// </summary>
		public int FirmwareVersionBuild
		{
			get { return this.firmwareVersionBuild; }
			set { this.firmwareVersionBuild = value; }
		}

		/// <summary>
		/// Gets and sets the build year.
		/// </summary>
		public int BuildYear
		{
			get { return this.buildDate.Year; }
			set 
			{ 
				int month = this.buildDate.Month;
				
				// The day is always reset to 1 and the month is kept. A year outside 1 to 9999
				// makes the DateTime constructor throw ArgumentOutOfRangeException.
				this.buildDate = new DateTime(value, month, 1);
			}
		}

		/// <summary>
		/// Gets and sets the build month.
		/// </summary>
		public int BuildMonth
		{
			get { return this.buildDate.Month; }
			set
			{ 
				int year = this.buildDate.Year;

				// The month must be 1 to 12, or the DateTime constructor throws. Until a year is
				// set, the year is 1 from DateTime.MinValue, so either setter may be called first.
				this.buildDate = new DateTime(year, value, 1);
			}
		}

		/// <summary>
		/// Gets the DateTime object representing the build date (year and month).
		/// </summary>
		public System.DateTime BuildDate
		{
			get { return this.buildDate; }
		}

		/// <summary>
		/// Parameterless constructor
		/// </summary>
		public Info()
		{
			this.modelDescription = string.Empty;
			this.serialNumber = string.Empty;
			// Numeric fields start at int.MinValue and the build date at DateTime.MinValue (year
			// 1, month 1) until assigned. opticsConfigurationKey is not set here, so it stays 0.
			this.distributionChannel = int.MinValue;
			this.firmwareVersionMajor = int.MinValue;
			this.firmwareVersionMinor = int.MinValue;
			this.firmwareVersionBuild = int.MinValue;
			this.buildDate = DateTime.MinValue;
		}
	}
}
