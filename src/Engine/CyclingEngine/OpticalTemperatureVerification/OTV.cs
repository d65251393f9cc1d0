/*
 * Builds and evaluates an optical temperature check. CreateOTVProfile builds a run of three short
 * melts around three nominal temperatures. Once that run has acquired readings,
 * GetNewTemperatureInterpolationPoints reads them back and returns corrected temperatures at the
 * fixed calibration points. For each melt, FindClearingPoints collects one fluorescence series per
 * tube from that melt's tube set, ClearingPointTransform scores each series, and
 * CalculateClearingPoint averages the temperatures of single clear peaks. Those results, or values
 * mapped through a previous calibration, are paired with the nominals and sampled at
 * OtvCalibrationPoints. The order of melts in the profile and the tube set read for each melt must
 * match.
 */
using System;
using System.Collections.Generic;
using Qiagen.ApplicationFramework.Internationalization;
using SelmeRa.RGQDeviceController.Common;
using SelmeRa.RGQDeviceController.Common.Interpolator;
using SelmeRa.RGQDeviceController.Common.Types;
using static SelmeRa.RGQDeviceController.Resources.LogMessages;
using System.Diagnostics.CodeAnalysis;
using SelmeRa.RGQDeviceController.Engine.Run;

namespace SelmeRa.RGQDeviceController.Engine.CyclingEngine.OpticalTemperatureVerification
{
    /// <summary>
    /// Keeps no state besides the logger, so all run data passes in through method arguments.
    /// </summary>
    public class OTV
    {
        private readonly ILog _logger;

        /// <summary>
        /// The temperatures to analyze tubes at.
        /// </summary>
        [SuppressMessage("Microsoft.Security", "CA2105:ArrayFieldsShouldNotBeReadOnly", Justification="Declared as 'readonly', but elements may be replaced.")]
        public static readonly double[] OtvCalibrationPoints = new double[] { 50.0, 75.0, 95.0 }; 

        /// <summary>
        /// The tubes used to perform the melt process.
        /// </summary>
        private static readonly int[] MeltTubes0 = new int[] { 1, 2, 3, 4, 13, 14, 15, 16 };

        /// <summary>
        /// The tubes used to perform the melt process.
        /// </summary>
        private static readonly int[] MeltTubes1 = new int[] { 5, 6, 7, 8, 17, 18, 19, 20 };

        /// <summary>
        /// The tubes used to perform the melt process.
        /// </summary>
        private static readonly int[] MeltTubes2 = new int[] { 9, 10, 11, 12, 21, 22, 23, 24 };

        /// <summary>
        /// Both interpolators get fixed anchor points (0, 0) and (setPointTarget, setPointTarget),
        /// where output equals input, beside the measured points.
        /// </summary>
        private const double setPointTarget = 35;

        public OTV(ILog logger)
        {
            _logger = logger;
        }

        private ILog Logger { get { return _logger; } }

        /// <summary>
        /// The calibration will interpolate the current VS setpoint temps, return temps for the current
        /// calibration points.
        /// </summary>
        /// <param name="nominals"></param>
        /// <param name="otvChannel"></param>
        /// <returns></returns>
        public IRunStructure CreateOTVProfile(double[] nominals, Channel otvChannel)
        {
            //This is for setting melt start and finish this was because during this the OverScan would be expeced
            //and a melt would not have been committed as yet.
            double meltStart;
            double meltFinish;
            const double meltStep = 0.2;
            TimeSpan meltStep1Time = new TimeSpan(0, 0, 0 , 30);
            TimeSpan meltStep2Time = new TimeSpan(0, 0, 0, 180);
            TimeSpan meltStep3Time = new TimeSpan(0, 0, 1, 0);
            IRunStructure profile;
            // Works on a sorted copy, so nominals[0], [1] and [2] are low, middle and high
            // whatever order the caller used. At least three values are required.
            nominals = SortAscending(nominals);

            QiagenMessage logMessage = new QiagenMessage(MessageKeys.OTV_Debug_CreatingOTVProfile_msg, nominals[0], nominals[1], nominals[2]);
            _logger.Info(logMessage);

            RunStructure localrunStructure = new RunStructure();

            // Melts run middle, then high, then low. FindClearingPoints reads them in this order
            // using MeltTubes1, MeltTubes2 and MeltTubes0, so any reordering here needs the same
            // change there.
            localrunStructure.AddHold(nominals[1] - 1.5, meltStep2Time);
            // otvChannel is passed by ref, so whatever channel the gain step leaves in it is the
            // one the following AddMelt receives.
            localrunStructure.AddStep(new GainOptimization(localrunStructure, ref otvChannel, MeltTubes1, 50, false));
            meltStart = nominals[1] - 1.5;
            meltFinish = nominals[1] + 1.5;
            // Example: middle nominal 75 gives a melt from 73.5 to 76.5 in 0.2 steps, 30 seconds
            // per step, on the single channel.
            localrunStructure.AddMelt(meltStart, meltFinish, meltStep, meltStep1Time, new Channel[] { otvChannel }, new int[] { 1 }, 1, false, 95, false);
      
            localrunStructure.AddHold(nominals[2] - 1.5, meltStep2Time);
            localrunStructure.AddStep(new GainOptimization(localrunStructure, ref otvChannel, MeltTubes2, 50, false));
            localrunStructure.AddMelt(nominals[2] - 1.5, nominals[2] + 1.5, meltStep, meltStep1Time, new Channel[] { otvChannel }, new int[] { 1 }, 1, false, 95, false);

            localrunStructure.AddHold(46, meltStep3Time);
            // The low window is narrower, ±1.3 instead of ±1.5; a low nominal of 50 melts from
            // 48.7 to 51.3.
            localrunStructure.AddHold(nominals[0] - 1.3, meltStep3Time);
            localrunStructure.AddStep(new GainOptimization(localrunStructure, ref otvChannel, MeltTubes0, 50, false));
            localrunStructure.AddMelt(nominals[0] - 1.3, nominals[0] + 1.3, meltStep, meltStep1Time, new Channel[] { otvChannel }, new int[] { 1 }, 1, false, 95, false);
          
         

            profile = localrunStructure;

            // The profile is built but not run here; only its estimated duration is logged.
            logMessage = new QiagenMessage(MessageKeys.OTV_Debug_CreatedOTVProfile_msg, profile.EstimatedTime);
            _logger.Info(logMessage);

            return profile;
        }

        /// <summary>
        /// runStructure must be the profile from CreateOTVProfile after it has run, and nominals
        /// the same three values. Returns one (calibration temperature, corrected temperature) pair
        /// for each entry of OtvCalibrationPoints.
        /// </summary>
        public Tuple<double, double>[] GetNewTemperatureInterpolationPoints(IRunStructure runStructure, double[] nominals, Tuple<double, double>[] previous)
        {
            QiagenMessage logMessage = new QiagenMessage(MessageKeys.OTV_Debug_EnteringOTVGetNewTemperatureInterpolationPoints_msg);
            _logger.Debug(logMessage);

            double[] setPointTargets = null;
            // Sorted so that nominals[n] can be paired with the n-th sorted target below.
            nominals = SortAscending(nominals);
            //Locate the three clearing points in the melts that were performed.
             Tuple<double,double>[] clears = FindClearingPoints(runStructure as RunStructure);
             List<Tuple<double, double>> interpolationPoints = new List<Tuple<double, double>>(OtvCalibrationPoints.Length);

            // An earlier result is used only when it holds exactly three points; null or any other
            // length falls back to the sensor temperatures.
            if (previous != null && previous.Length == 3)
            {
                logMessage = new QiagenMessage(MessageKeys.OTV_Debug_UsingSetPointTemperatures_msg);
                _logger.Debug(logMessage);
                // Rebuilds the previous calibration curve, then maps each clearing point's
                // set-point temperature through it.
                Interpolator previousInterpolator = new Interpolator(true);
                previousInterpolator.AddPoint(0, 0);
                previousInterpolator.AddPoint(setPointTarget, setPointTarget);
                foreach (Tuple<double, double> point in previous)
                {
                    previousInterpolator.AddPoint(point.Item1, point.Item2);
                }

                setPointTargets = new double[3];
                int idx = 0;
                foreach (Tuple<double, double> clear in clears)
                {
                    setPointTargets[idx] = previousInterpolator.LookupY(clear.Item1);
                    ++idx;
                }
            }
            else
            {
                logMessage = new QiagenMessage(MessageKeys.OTV_Debug_UsingRealMeasurements_msg);
                _logger.Debug(logMessage);
            }

            // Fallback: the target is the mean chamber sensor temperature measured at each
            // clearing point.
            if( setPointTargets == null)
            {
                setPointTargets = new double[3];
                int idx = 0;
                foreach (Tuple<double, double> clear in clears)
                {
                    setPointTargets[idx] = clear.Item2;
                    ++idx;
                }
            }
            //Make sure they are in order.
            setPointTargets = SortAscending(setPointTargets);

            //Create an interpolator
            Interpolator interpolator = new Interpolator(true);
            // Targets are sorted ascending just above. This realigns them from melt order (middle,
            // high, low) to the order of the sorted nominals.
            interpolator.AddPoint(0, 0);
            interpolator.AddPoint(setPointTarget, setPointTarget);


            // Exactly three nominals fit here, since setPointTargets has three slots; a fourth
            // would index past the end.
            for (int n = 0; n < nominals.Length; ++n)
            {
                interpolator.AddPoint(nominals[n], setPointTargets[n]);
            }

            foreach (double temp in OtvCalibrationPoints)
            {
                // Each result is rounded to one decimal, with halves rounded away from zero; for
                // example, 75.25 becomes 75.3.
                Tuple<double, double> point = new Tuple<double, double>(temp, Math.Round( interpolator.LookupY(temp), 1, MidpointRounding.AwayFromZero));
                interpolationPoints.Add(point);
            }

            logMessage = new QiagenMessage(MessageKeys.OTV_Debug_LeavingOTVGetNewTemperatureInterpolationPoints_msg);
            _logger.Debug(logMessage);

            return interpolationPoints.ToArray();
        }

        /// <summary>
        /// Find the 3 tubes.
        /// </summary>
        /// <param name="structure"></param>
        /// <returns></returns>
        private Tuple<double, double>[] FindClearingPoints(RunStructure structure)
        {
            //Locate the melts.

            QiagenMessage logMessage = new QiagenMessage(MessageKeys.OTV_Debug_ExtractingClearingPoints_msg);
            _logger.Debug(logMessage);

            List<Tuple<double, double>> clears = new List<Tuple<double, double>>();
            // tubeData[k] holds the series for tube MeltTubesX[k], in acquisition order. It is
            // cleared at the start of each melt and rebuilt for that melt.
            List<IList<MeltDataPoint>> tubeData = new List<IList<MeltDataPoint>>();

            // count is the 1-based position in SubStructures; entries after the third are ignored.
            // Because the foreach casts each entry, every entry must be a MeltRunStep.
            int count = 1;
            foreach (MeltRunStep step in structure.SubStructures)
            {
                if (count == 1)
                {
                    tubeData.Clear();
                    //Set probe to be viewed.
                    foreach (IRunStep meltStep in step.Steps)
                    {
                        // Steps that are not acquisitions add no data points.
                        MeltAcquireStep ms = meltStep as MeltAcquireStep;
                        if (ms != null)
                        {
                            IDictionary<int, Reading> reading = ms.Reading;
                            for (int k = 0; k < MeltTubes1.Length; ++k)
                            {
                                // The per-tube lists are created on the first acquisition step;
                                // later steps append to them.
                                if (tubeData.Count < MeltTubes1.Length)
                                {
                                    tubeData.Add(new List<MeltDataPoint>());
                                }
                                // Readings are keyed by tube number. If a listed tube is missing
                                // from a reading, the dictionary lookup throws.
                                tubeData[k].Add(new MeltDataPoint(ms.Temperature, ms.ChamberSensorTemperature, reading[MeltTubes1[k]].Fluorescence));
                            }
                        }
                    }
                    // Throws OTVCalibrationFailureException when this melt yields fewer than two
                    // usable tubes, which aborts the whole lookup.
                    clears.Add(CalculateClearingPoint(tubeData));
                }
                else if (count == 2)
                {
                    // Second melt, around the high nominal, read from MeltTubes2.
                    tubeData.Clear();
                    //Set probe to be viewed.
                    foreach (IRunStep meltStep in step.Steps)
                    {
                        MeltAcquireStep ms = meltStep as MeltAcquireStep;
                        if (ms != null)
                        {
                            IDictionary<int, Reading> reading = ms.Reading;
                            for (int k = 0; k < MeltTubes2.Length; ++k)
                            {
                                if (tubeData.Count < MeltTubes2.Length)
                                {
                                    tubeData.Add(new List<MeltDataPoint>());
                                }
                                tubeData[k].Add(new MeltDataPoint(ms.Temperature, ms.ChamberSensorTemperature, reading[MeltTubes2[k]].Fluorescence));
                            }
                        }
                    }
                    clears.Add(CalculateClearingPoint(tubeData));
                }
                else if (count == 3)
                {
                    // Third melt, around the low nominal, read from MeltTubes0.
                    tubeData.Clear();
                    //Set probe to be viewed.
                    foreach (IRunStep meltStep in step.Steps)
                    {
                        MeltAcquireStep ms = meltStep as MeltAcquireStep;
                        if (ms != null)
                        {
                            IDictionary<int, Reading> reading = ms.Reading;
                            for (int k = 0; k < MeltTubes0.Length; ++k)
                            {
                                if (tubeData.Count < MeltTubes0.Length)
                                {
                                    tubeData.Add(new List<MeltDataPoint>());
                                }
                                tubeData[k].Add(new MeltDataPoint(ms.Temperature, ms.ChamberSensorTemperature, reading[MeltTubes0[k]].Fluorescence));
                            }
                        }
                    }
                    clears.Add(CalculateClearingPoint(tubeData));
                }

                ++count;
            }
            // Holds at most three points, in melt order.
            return clears.ToArray();
        }

        /// <summary>
        /// Sorts an array of doubles and returns them in a List.
        /// </summary>
        /// <param name="values">The array to sort.</param>
        /// <returns>The sorted data.</returns>
        private double[] SortAscending(double[] values)
        {
            // Copies into a new list, so the caller's array is left unsorted.
            List<double> nominalList = new List<double>(values);
            nominalList.Sort();
            return nominalList.ToArray();
        }

        /// <summary>
        /// Calculates the clearing point for the tubeData.
        /// </summary>
        /// <param name="tubeData"></param>
        /// <returns></returns>
        private Tuple<double, double> CalculateClearingPoint(IList<IList<MeltDataPoint>> tubeData)
        {
            QiagenMessage logMessage = new QiagenMessage(MessageKeys.OTV_Debug_FindingClearingPoints_msg);
            _logger.Debug(logMessage);

            // The two lists grow together, one entry per tube that passes the peak test.
            List<double> clearingPoints = new List<double>() ;
            List<double> sensorClears = new List<double>() ;

            //Iterate through each tube
            for (int i = 0; i < tubeData.Count; ++i)
            {
                //Transform the data, returns a list of items containing Setpoint, sensor and transformed value.
                IList<MeltDataPoint> data = ClearingPointTransform(tubeData[i]);
                //Get the values as a list
                IList<double> values = GetValues(data);
                //Calculate the mean and std dev.
                double mean = Statistics.Mean(values);
                // Mean and deviation come from this tube's transformed values only, so the
                // 1.5-sigma threshold differs from tube to tube.
                double stdDev = Statistics.StandardDeviation(values);
                //And the index of the point we are to use.
                int iPos = -1;

                //Iterate through the data
                for (int j = 0; j < data.Count; ++j)
                {
                    //Check that the value of the data point is outside of the 1.5 sigma limit.
                    if (data[j].Value > mean + (stdDev * 1.5))
                    {
                        //Now find out if we are located at the intersection of the two lines.
                        if
                        (
                            (
                                //If we are first or last....
                               ((j < data.Count - 1 && data[j + 1].Value < data[j].Value) && (j > 0 && data[j - 1].Value < data[j].Value)) ||
                                ((j == data.Count - 1) && (data[j - 1].Value < data[j].Value))
                            )
                            ||
                            (j == 0) &&
                            (data[j + 1].Value < data[j].Value)
                        )
                        {
                            //To allow for some difference to occur.
                            if (iPos < 0)
                            {
                                // Reached only for a point above the threshold that is strictly
                                // higher than each neighbour it has; index 0 checks only the next
                                // point and the last index only the previous one. Example: scores
                                // {1, 1, 16, 1, 1} have mean 4, and 16 clears 4 plus 1.5 times the
                                // deviation (6 or about 6.7) and beats both neighbours, so j
                                // becomes 2.
                                iPos = j;
                            }
                            else
                            {
                                //On layer checks.
                                iPos = -1;
                                // A second qualifying peak makes the tube ambiguous, so it is
                                // dropped completely.
                                break;
                            }
                        }
                    }
                }
                // A tube contributes only when exactly one qualifying peak was found.
                if (iPos >= 0)
                {
                    // The transform keeps each centre point's temperatures, so these are the
                    // temperatures at the raw reading under the peak.
                    clearingPoints.Add(data[iPos].SetPointTemperature);
                    sensorClears.Add(data[iPos].SensorTemperature);
                }
            }

            // At least two tubes in the melt must give a clearing point.
            if (clearingPoints.Count < 2 || sensorClears.Count < 2)
            {
                logMessage = new QiagenMessage(MessageKeys.OTV_Warning_ClearingPointDeterminationFailed_msg);
                _logger.Warn(logMessage);
                throw new OTVCalibrationFailureException();
            }
            // Returns (mean set-point temperature, mean sensor temperature) over the tubes that
            // passed.
            double avSensor = Statistics.Mean(sensorClears);
            double avPoint = Statistics.Mean(clearingPoints);
            return new Tuple<double, double>(avPoint, avSensor);
        }

        /// <summary>
        /// Takes the data and transforms it.
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        private IList<MeltDataPoint> ClearingPointTransform(IList<MeltDataPoint> data)
        {
            QiagenMessage logMessage = new QiagenMessage(MessageKeys.OTV_Debug_ClearingPointTransformation_msg);
            _logger.Debug(logMessage);

            // The output is four points shorter than the input, because two points are lost at
            // each end; fewer than five inputs give an empty list.
            List<MeltDataPoint> clearingPoints = new List<MeltDataPoint>();
            double sample;
            for (int j = 2; j < data.Count - 2; ++j)
            {
                sample = 1;
                // Multiplies the two values on each side of j, leaving out j itself.
                for (int k = -2; k <= 2; ++k)
                {
                    if (k != 0)
                    {
                        sample *= data[j + k].Value;
                    }
                }
                // Divides the product of the four neighbours by the centre value to the fourth
                // power. Example: neighbours of 100 around a centre of 50 give 1e8 / 6.25e6 = 16,
                // and equal values give about 1. The 1e-7 keeps the divisor non-zero when the
                // centre reads 0.
                sample = (sample + 1e-7) / ((Math.Pow(data[j].Value, 4)) + 1e-7);
                clearingPoints.Add(new MeltDataPoint(data[j].SetPointTemperature, data[j].SensorTemperature, sample));
            }
            return clearingPoints;

        }

        /// <summary>
        ///  Returns a list containing values.
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        private IList<double> GetValues(IList<MeltDataPoint> data)
        {
            // Copies the Value of each point, in order, to feed the statistics calls.
            List<double> values = new List<double>(data.Count);
            foreach (MeltDataPoint dataPoint in data)
            {
                values.Add(dataPoint.Value);
            }
            return values;
        }

    }
}
