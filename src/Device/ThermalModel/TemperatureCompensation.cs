using SelmeRa.RGQDeviceController.Common.Interpolator;

namespace SelmeRa.RGQDeviceController.Device.ThermalModel
{
	/// <summary>
	/// Provides a lookup for the spread between actual temperature and temperature to set used for the simple state machine.
	/// </summary>
	public class TemperatureCompensation
	{
		// The maximum actual temperature that can be compensated for
		private const double maxTemp = 35.0;

		// The compensation curve between measured temperatures and temperatures to set.
		private Interpolator _compensation;

		/// <summary>
		/// Instantiates an interpolated lookup which can be used for determining the temperature to run at.
		/// </summary>
		/// <param name="otvPoints">A collection of temperature points</param>
		internal TemperatureCompensation(System.Collections.Generic.IEnumerable<OTVPoint> otvPoints)
		{
			this._compensation = new Interpolator();

			// Anchor the curve at 0 degrees C and at the maximum temperature.
			this._compensation.AddPoint(0.0, 0.0);
			// Together with (0,0), this fixes the curve ends before any measured point is added: 0
			// maps to 0 and 35 maps to 35.
			this._compensation.AddPoint(maxTemp, maxTemp);

			// Add the measured points
			foreach (OTVPoint otvPoint in otvPoints)
			{
				// Set becomes the x and Applied the y of each point. GetTemperature and
				// TemperatureToSet query this one curve in opposite directions.
				this._compensation.AddPoint(otvPoint.Set, otvPoint.Applied);
			}
		}

		/// <summary>
		/// Looks up the measured temperature that corresponds to a temperature set within the device.
		/// </summary>
		/// <param name="temp">A temperature to set</param>
		/// <returns>The corresponding measured temperature.</returns>
		public double GetTemperature(double temp)
		{
			return this._compensation.LookupX(temp);
		}

		/// <summary>
		/// Interpolates a measured temperature to the parameter which needs to be set within the device in order to speed
		/// the heat and cool times.
		/// </summary>
		/// <param name="temp">A measured temperature</param>
		/// <returns>A temperature to set in the device in order to compensate for the temperature gradients.</returns>
		public double TemperatureToSet(double temp)
		{
			return this._compensation.LookupY(temp);
		}
	}
}
