/*
 * Holds a rotor's thermal calibration data and turns it into numbers for the thermal model. Four
 * coefficient getters interpolate heating or cooling values over reaction volume from the air or
 * sample coefficient matrix, and cache each result per volume. GetCompensatedShoot picks the first
 * observation set that fits the thermal model version and calibrated shoot values. It narrows that
 * set's interpolation matrix by thermal type, temperature step and oil volume, then interpolates
 * over Volume. The matrices, observation sets and Log are supplied through setters before use.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Linq;
using SelmeRa.RGQDeviceController.Common;
using SelmeRa.RGQDeviceController.Common.Exceptions;
using SelmeRa.RGQDeviceController.Common.Interpolator;
using Ralsatra.ApplicationFramework.Internationalization;
using SelmeRa.RGQDeviceController.Resources;
using SelmeRa.RGQDeviceController.Common.Types;

namespace SelmeRa.RGQDeviceController.Device.ThermalModel
{
    public class Rotor
    {
        /// <summary>
        /// Matched against the Type attribute of matrix elements; GetCompensatedShoot passes its
        /// thermalType straight through, so callers need to use these exact strings.
        /// </summary>
        public const string ThermalTypeHeatingConstant = "heating";
        public const string ThermalTypeCoolingConstant = "cooling";

        /// <summary>
        /// Bounds used to clamp the ambient air argument of GetCompensatedShoot to the range 24 to
        /// 38 before it is logged and interpolated.
        /// </summary>
        private const short LowestAmbientAirValue= 24;
        private const short HighestAmbientAirValue = 38;

        /// <summary>
        /// Per-volume caches keyed by the exact double reaction volume, so 0.5 and 0.50000001 are
        /// separate entries. They are never cleared, so a value cached before a new AirCoeffModel
        /// or SampleCoeffModel is set keeps being returned.
        /// </summary>
        readonly Dictionary<double, double> airHeatingCoeffs = new Dictionary<double, double>();
        readonly Dictionary<double, double> airCoolingCoeffs = new Dictionary<double, double>();
        readonly Dictionary<double, double> sampleHeatingCoeffs = new Dictionary<double, double>();
        readonly Dictionary<double, double> sampleCoolingCoeffs = new Dictionary<double, double>();

        private SMatrix<double> airCoeffMatrix = new SMatrix<double>();
        private SMatrix<double> sampleCoeffMatrix = new SMatrix<double>();
        /// <summary>
        /// Searched in list order by FindObservationSet; the first applicable set wins.
        /// </summary>
        private List<ObservationSet> observationSets = new List<ObservationSet>();
        private string name;
        private int calibrationAdjustment;
        private int radiusAdjustment;
        private int noOfWells;
        private ILog _log;

        public string Name
        {
            get
            {
                return this.name;
            }

            set
            {
                this.name = value;
            }
        }

        public int CalibrationAdjustment
        {
            get
            {
                return this.calibrationAdjustment;
            }

            set
            {
                this.calibrationAdjustment = value;
            }
        }

        public int RadiusAdjustment
        {
            get
            {
                return this.radiusAdjustment;
            }

            set
            {
                this.radiusAdjustment = value;
            }
        }

        public int WellCount
        {
            get
            {
                return this.noOfWells;
            }

            set
            {
                this.noOfWells = value;
            }
        }

        [SuppressMessage("Microsoft.Design", "CA1044:PropertiesShouldNotBeWriteOnly", Justification = "JD: Property offering only setter is by design")]
        public SMatrix<double> SampleCoeffModel
        {
            set
            {
                this.sampleCoeffMatrix = value;
            }
        }

        public SMatrix<double> AirCoeffModel
        {
            set
            {
                this.airCoeffMatrix = value;
            }
        }

        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "JD: Property offering only setter is by design")]
        public List<ObservationSet> ObservationSets
        {
            set
            {
                this.observationSets = value;
            }
        }

        internal ILog Log
        {
            get
            {
                return this._log;
            }

            set
            {
                this._log = value;
            }
        }

        /// <summary>
        /// Collects every element whose Type equals thermalType, reads its Volume attribute with
        /// the invariant culture as x and its Value as y, then looks up y at the requested volume.
        /// Each call builds a fresh interpolator, so the public getters cache the result.
        /// </summary>
        private static double GetCoefficientValue(double volume, string thermalType, SMatrix<double> matrix)
        {
            Interpolator interpolator = new Interpolator();
            SMatrixAttributeDictionary findAttribute = new SMatrixAttributeDictionary("Type", thermalType);
            foreach (SMatrixElement<double> element in matrix.GetMatching(findAttribute))
            {
                interpolator.AddPoint(Convert.ToDouble(element.Attributes["Volume"], CultureInfo.InvariantCulture), element.Value);
            }

            return interpolator.LookupY(volume);
        }

        /// <summary>
        /// Computed once per distinct reaction volume from the heating rows of the air matrix, and
        /// later calls with the same volume return the cached value. The other three getters follow
        /// the same pattern with their own matrix, type and cache.
        /// </summary>
        public double GetAirHeatingCoefficient(double reactionVolume)
        {
            if (!this.airHeatingCoeffs.ContainsKey(reactionVolume))
            {
                this.airHeatingCoeffs[reactionVolume] = Rotor.GetCoefficientValue(reactionVolume, Rotor.ThermalTypeHeatingConstant, this.airCoeffMatrix);
            }

            return this.airHeatingCoeffs[reactionVolume];
        }

        public double GetAirCoolingCoefficient(double reactionVolume)
        {
            if (!this.airCoolingCoeffs.ContainsKey(reactionVolume))
            {
                this.airCoolingCoeffs[reactionVolume] = Rotor.GetCoefficientValue(reactionVolume, Rotor.ThermalTypeCoolingConstant, this.airCoeffMatrix);
            }

            return this.airCoolingCoeffs[reactionVolume];
        }

        public double GetSampleHeatingCoefficient(double reactionVolume)
        {
            if (!this.sampleHeatingCoeffs.ContainsKey(reactionVolume))
            {
                this.sampleHeatingCoeffs[reactionVolume] = Rotor.GetCoefficientValue(reactionVolume, Rotor.ThermalTypeHeatingConstant, this.sampleCoeffMatrix);
            }

            return this.sampleHeatingCoeffs[reactionVolume];
        }

        public double GetSampleCoolingCoefficient(double reactionVolume)
        {
            if (!this.sampleCoolingCoeffs.ContainsKey(reactionVolume))
            {
                this.sampleCoolingCoeffs[reactionVolume] = Rotor.GetCoefficientValue(reactionVolume, Rotor.ThermalTypeCoolingConstant, this.sampleCoeffMatrix);
            }

            return this.sampleCoolingCoeffs[reactionVolume];
        }

        [SuppressMessage("Microsoft.Globalization", "CA1308:NormalizeStringsToUppercase", Justification = "No relevance, trace message!")]
        public double GetCompensatedShoot(string thermalType, double ambientAir, double reactionVolume, double oilVolume, double targetTemp, double lastTargetTemp, int thermalModelVersion, Dictionary<string, double> calibratedShootValues)
        {
            // Clamps into 24 to 38: an ambient reading of 40 is used as 38 and one of 20 as 24, so
            // the lookup stays inside these bounds.
            ambientAir = Math.Min(ambientAir, HighestAmbientAirValue);
            ambientAir = Math.Max(ambientAir, LowestAmbientAirValue);

            var startCompensationMessage = new RalsatraMessage(LogMessages.MessageKeys.Rotor_Debug_CalculatingCompensationValues_msg, thermalType.ToUpperInvariant(), lastTargetTemp, targetTemp, reactionVolume, oilVolume, ambientAir);
            // Log must be set before this call, because it is dereferenced here without a check.
            this.Log.Info(startCompensationMessage);

            ObservationSet observations = this.FindObservationSet(thermalModelVersion, calibratedShootValues);

            // When no observation set applies, including when the list is empty, no compensation
            // is applied and 0.0 is returned.
            if (observations != null)
            {
                InterpolationMatrix matrix = observations.GetInterpolationMatrix(calibratedShootValues, ambientAir);
                // Size of the setpoint step, for example 95 - 60 = 35 when moving from 60 to 95; a
                // step downward gives a negative delta.
                double temperatureDelta = targetTemp - lastTargetTemp;
                // Three axes are collapsed in turn: Type first, then temperature delta and oil
                // volume. This leaves the matrix keyed only by the axes that remain.
                matrix.CondenseAttribute("Type", thermalType, false);
                matrix.CondenseAttribute("ValueDelta", temperatureDelta, true);
                matrix.CondenseAttribute("OilVolume", oilVolume, true);
                // Exactly one attribute must remain for the final one-dimensional interpolation
                // over Volume. Any other count, such as an observation set carrying an extra axis,
                // aborts with an InterpolationException.
                if (matrix.GetAttributeNames().Count != 1)
                {
                    throw new InterpolationException(TechnicalMessages.ShootCalcFailure);
                }

                double result = matrix.InterpolatedValue("Volume", reactionVolume);

                var calculatedCompensationMessage = new RalsatraMessage(LogMessages.MessageKeys.Rotor_Debug_CalculatedCompensationValues_msg, result);
                this.Log.Info(calculatedCompensationMessage);

                return result;
            }

            return 0.0;
        }

        private ObservationSet FindObservationSet(int thermalModelVersion, Dictionary<string, double> calibratedShootValues)
        {
            // A set must pass both IsApplicableToThermalVersion and HasRequiredCalibrations for
            // the given arguments; null is returned when none does.
            return this.observationSets.FirstOrDefault(os => os.IsApplicableToThermalVersion(thermalModelVersion) && os.HasRequiredCalibrations(calibratedShootValues));
        }
    }
}
