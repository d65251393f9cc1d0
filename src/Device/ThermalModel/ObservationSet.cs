/*
 * Collects observations into an attribute-keyed matrix. Given calibrated values per input name and
 * an ambient temperature, it turns them into an InterpolationMatrix of doubles under the same
 * attributes. It also records which thermal model versions it applies to. Check
 * HasRequiredCalibrations first, because GetInterpolationMatrix indexes the calibration dictionary
 * directly and throws KeyNotFoundException for a missing input.
 */
using System.Collections.Generic;
using System.Linq;
using SelmeRa.RGQDeviceController.Common.Types;

namespace SelmeRa.RGQDeviceController.Device.ThermalModel
{
    public class ObservationSet
    {
        #region Constructors

        public ObservationSet()
        {
            m_ApplicableVersions = new Set<int>();
            m_Observations = new SMatrix<Observation>();
        }
        #endregion

        #region Instance fields

        /// <summary>
        /// Reference temperature for ambient compensation: at an ambient of 29 the compensation
        /// term is zero.
        /// </summary>
        private const double InternalTemperature = 29;
        private Set<int> m_ApplicableVersions;
        private SMatrix<Observation> m_Observations;

        #endregion

        #region Instance methods

        public void AddApplicableThermalModelVersion(int version)
        {
            m_ApplicableVersions.Add(version);
        }

        public bool IsApplicableToThermalVersion(int version)
        {
            return m_ApplicableVersions.Contains(version);
        }

        public void AddObservation(Observation obs)
        {
            m_Observations.Elements.Add(new SMatrixElement<Observation>(obs.Attributes, obs));
        }

        public bool HasRequiredCalibrations(Dictionary<string, double> calibratedShootValues)
        {
            foreach (string cal in GetRequiredCalibrations())
            {
                if (!calibratedShootValues.ContainsKey(cal)) return false;
            }
            return true;
        }
        public InterpolationMatrix GetInterpolationMatrix(Dictionary<string, double> calibratedShootValues, double ambientTemperature)
        {
            InterpolationMatrix result = new InterpolationMatrix();
            foreach (SMatrixElement<Observation> elem in this.m_Observations.Elements)
            {
                // For example, calibrated value 2.0 with multiplier 10 and offset 1 gives 21,
                // which a Max of 20 clips to 20. An ambient of 25 with factor 0.5 then adds (25 −
                // 29) × 0.5 = −2, giving 18.
                double value = calibratedShootValues[elem.Value.Input] * elem.Value.Multiplier + elem.Value.OffsetOvershoot;
                // Clipping value
                value = System.Math.Min(value, elem.Value.Max);
                value = System.Math.Max(value, elem.Value.Min);
                // Compensating temperature
                value = value + ((ambientTemperature - InternalTemperature) * elem.Value.CompensationFactor);
                result.Elements.Add(new SMatrixElement<double>(elem.Attributes, value));
            }
            return result;
        }

        private Set<string> GetRequiredCalibrations()
        {
            Set<string> inputs = new Set<string>();
            foreach (SMatrixElement<Observation> elem in m_Observations.Elements)
            {
                inputs.Add(elem.Value.Input);
            }
            return inputs;
        }

        #endregion

    }
}
