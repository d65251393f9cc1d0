/*
 * Holds one melt reading for one tube: the step's set-point temperature, the chamber sensor
 * temperature at that step, and a value. FindClearingPoints fills the value with raw fluorescence,
 * and ClearingPointTransform builds new points that carry the transformed score instead.
 */
namespace SelmeRa.RGQDeviceController.Engine.CyclingEngine.OpticalTemperatureVerification
{
    public class MeltDataPoint
    {
        private double setPointTemp;
        private double sensorTemp;
        private double dataValue;

        /// <summary>
        /// The third argument is stored as the point's Value; the two temperatures are kept exactly
        /// as given.
        /// </summary>
        public MeltDataPoint(double setPointTemp, double sensorTemp, double value)
        {
            this.setPointTemp = setPointTemp;
            this.sensorTemp = sensorTemp;
            this.dataValue = value;
        }

        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1500:VariableNamesShouldNotMatchFieldNames", Justification = "Code from downunder")]
        public double SetPointTemperature
        {
            get { return setPointTemp; }
            set { setPointTemp = value; }
        }


        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1500:VariableNamesShouldNotMatchFieldNames", Justification = "Code from downunder")]
        public double SensorTemperature
        {
            get { return sensorTemp; }
            set { sensorTemp = value; }
        }


        /// <summary>
        /// ClearingPointTransform never changes this value on an existing point; it creates new
        /// points to hold its transformed values.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1500:VariableNamesShouldNotMatchFieldNames", Justification = "Code from downunder")]
        public double Value
        {
            get { return dataValue; }
            set { dataValue = value; }
        }
    }
}
