using System;

namespace SelmeRa.RGQDeviceController.Common
{
    /// <summary>
    /// The temperatures measured at one point in time.
    /// </summary>
    [Serializable]
    public struct TemperatureLogEntry
    {
        /// <summary>
        /// As a struct it is copied on assignment. An unset Timestamp is DateTime.MinValue.
        /// </summary>
        public DateTime Timestamp { get; set; }

        public double ChamberSensorTemperature { get; set; }

        public double AmbientTemperature { get; set; }

        public double ReferenceTemperature { get; set; }
    }
}
