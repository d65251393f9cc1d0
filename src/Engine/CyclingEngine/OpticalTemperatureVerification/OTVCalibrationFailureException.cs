/*
 * Thrown by CalculateClearingPoint when fewer than two tubes in a melt give a single clear peak.
 * The other constructors only pass a message and inner exception on to Exception.
 */
using System;

namespace SelmeRa.RGQDeviceController.Engine.CyclingEngine.OpticalTemperatureVerification
{
    [Serializable]
    public class OTVCalibrationFailureException : Exception
    {
        public OTVCalibrationFailureException()
        {
            
        }

        public OTVCalibrationFailureException(string message) :base(message)
        {
            
        }

        public OTVCalibrationFailureException(string message, Exception innerException) :base(message, innerException)
        {
            
        }
    }
}
