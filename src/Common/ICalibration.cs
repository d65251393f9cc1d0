using System;

namespace SelmeRa.RGQDeviceController.Common
{
    /// <summary>
    /// OTVCalibration applies only to the rotor type, reaction volume and channel named by the
    /// three OTV properties, per their summaries. UpdateOTVCalibration takes an array of the same
    /// double-pair shape.
    /// </summary>
    public interface IDeviceCalibration
    {
        /// <summary>
        /// Gets the rotor type for which the overtemperature protection values currently stored on the instrument are applicable
        /// </summary>
        string OTVCalibrationRotorType { get; }

        /// <summary>
        /// Gets the reaction volume for which the overtemperature protection values currently stored on the instrument are applicable
        /// </summary>
        double OTVVolume { get; }
        /// <summary>
        /// Gets the channel name for which the overtemperature protection values currently stored on the instrument are applicable
        /// </summary>
        string OTVCalibrationChannelName { get; }

        /// <summary>
        /// Gets the OTV calibration.
        /// </summary>
        Tuple<double, double>[] OTVCalibration { get; }

        /// <summary>
        /// Gets the rotor calibration position.
        /// </summary>
        int RotorCalibrationPosition { get; }

        /// <summary>
        /// Updates the OTV calibration.
        /// </summary>
        /// <param name="newCalibration"> The new calibration. </param>
        void UpdateOTVCalibration(Tuple<double, double>[] newCalibration);
    }
}
