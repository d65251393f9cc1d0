/*
 * Describes one entry of a thermal observation set: the attributes that locate it in a matrix, the
 * name of the calibration input it reads, and the multiplier, offset, clipping bounds and
 * ambient-compensation factor applied to that input. The constructor sets neutral defaults:
 * multiplier 1 and bounds of Double.MinValue and Double.MaxValue, so no clipping occurs. The
 * compensation factor and offset start at zero.
 */
using System;
using System.Collections.Generic;

namespace SelmeRa.RGQDeviceController.Device.ThermalModel
{
    public class Observation
    {
        #region Constructors

        public Observation(Dictionary<string, string> attributes)
        {
            this.m_Multiplier = 1.0;
            this.m_Min = Double.MinValue;
            this.m_Max = Double.MaxValue;
            this.m_Attributes = attributes;
        }
        #endregion

        #region Instance fields

        /// <summary>
        /// Stored by reference. ObservationSet uses this dictionary as the element's attributes in
        /// its matrix.
        /// </summary>
        private Dictionary<string, string> m_Attributes;
        private string m_Input;
        private double m_Multiplier;
        private double m_CompensationFactor;
        private double m_OffsetOvershoot;
        private double m_Min;
        private double m_Max;

        #endregion

        #region Instance methods

        public Dictionary<string, string> Attributes { get { return this.m_Attributes; } }
        public string Input { get { return this.m_Input; } set { this.m_Input = value; } }
        public double Multiplier { get { return this.m_Multiplier; } set { this.m_Multiplier = value; } }
        public double CompensationFactor { get { return this.m_CompensationFactor; } set { this.m_CompensationFactor = value; } }
        public double OffsetOvershoot { get { return this.m_OffsetOvershoot; } set { this.m_OffsetOvershoot = value; } }
        public double Min { get { return this.m_Min; } set { this.m_Min = value; } }
        public double Max { get { return this.m_Max; } set { this.m_Max = value; } }

        #endregion

    }
}
