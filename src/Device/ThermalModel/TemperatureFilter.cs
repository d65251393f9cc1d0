using System.Diagnostics.CodeAnalysis;

namespace SelmeRa.RGQDeviceController.Device.ThermalModel
{
	/// <summary>
	/// Provides a filtering to forecast the air temperature on a given time line.
	/// </summary>
	internal abstract class TemperatureFilter
	{
		/// <summary>
		/// Gets the value of this filter.
		/// The result is valid after every measurement update.
		/// </summary>
		public double Value
		{ get { if (dataAvailable) this.Update(); return this.value; } }

		/// <summary>
		/// Gets or sets the filtered temperature.
		/// </summary>
		public double Temperature
		{
			// Returns the stored result without calling Update. Value, by contrast, runs Update on
			// every read once data has arrived.
			get { return this.value; }
			protected set { this.value = value; }
		}

		/// <summary>
		/// Gets or sets the heat block temperature the filter starts from and follows; it is fed through <see cref="HeatBlockTemperature"/>.
		/// </summary>
		public double HeatBlockInitialisationTemperature
		{
			// Writes the same field as HeatBlockTemperature but skips Reset and Update and leaves
			// the filter uninitialised, so the next HeatBlockTemperature write still resets.
			get { return this.heatBlockTemperature; }
			set { this.heatBlockTemperature = value; }
		}

		/// <summary>
		/// Gets or sets the heat block temperature of this filter
		/// </summary>
		public double HeatBlockTemperature
		{
			get { return this.heatBlockTemperature; }
			set
			{
				// Set the heat block temperature 
				this.heatBlockTemperature = value;

				// The first write resets the filter so it starts from this reading rather than
				// from the field's default of zero. Every later write runs Update instead.
				if (!dataAvailable)
				{
					// Reset the filter when the first data was received.
					this.Reset(); 
					dataAvailable = true;
				}
				else
				{
					this.Update();
				}
			}
		}
		
		/// <summary>
		/// This method calculates a new value based on the value and the history.
		/// </summary>
		public abstract void Update();

		/// <summary>
		/// This method resets the filtered values to the current value.
		/// </summary>
		public abstract void Reset();
		[SuppressMessage("Microsoft.StyleCop.CSharp.NamingRules", "SA1307:AccessibleFieldsMustBeginWithUpperCaseLetter", Justification = "There is a more visible accessor available.")]

		/// <summary>
		/// The filtered return value of this filter.
		/// </summary>
		protected internal double value;

		[SuppressMessage("Microsoft.StyleCop.CSharp.NamingRules", "SA1307:AccessibleFieldsMustBeginWithUpperCaseLetter", Justification = "There is a more visible accessor available.")]

		/// <summary>
		/// The heat block temperature of this filter.
		/// </summary>
		protected internal double heatBlockTemperature;

		/// <summary>
		/// whether the filter has been initialized
		/// </summary>
		private bool dataAvailable = false;

		/// <summary>
		/// Initializes a new instance of the TemperatureFilter class.
		/// </summary>
		protected TemperatureFilter()
		{
		}
	}
}
