/*
 * Models the reaction temperature as a two-stage lag. A compensation table maps the heat block
 * value to an input for a first-order tube filter, and a second first-order filter driven by the
 * tube output gives the sample temperature exposed as Temperature. Both filters share one time
 * base and one forced-cooling flag, set through this class. Reset and Update lock on the instance,
 * so a reset cannot interleave with an update step.
 */
using System.Collections.Generic;
using SelmeRa.RGQDeviceController.Common;
using SelmeRa.RGQDeviceController.Device.ThermalModel;

namespace SelmeRa.RGQDeviceController.Device.ThermalModel
{
    internal class ReactionTemperatureFilter : TemperatureFilter
    {
        private TemperatureCompensation compensation = null;
        private FirstOrderTemperatureFilter tubeFilter = null;
        private FirstOrderTemperatureFilter sampleFilter = null;
        /// <summary>
        /// Leaves compensation and both filters null; SetOTVPoints and SetCoefficients must be
        /// called before TimeBase, Reset, Update or SetCoolingFlapOpen is used, because those
        /// members dereference them.
        /// </summary>
        public ReactionTemperatureFilter()
        {
        }

        internal ReactionTemperatureFilter(IEnumerable<OTVPoint> otvPoints, double tubeHeatingCoeff, double tubeCoolingCoeff, double sampleHeatingCoeff, double sampleCoolingCoeff)
        {
            this.compensation = new TemperatureCompensation(otvPoints);
            this.tubeFilter = new FirstOrderTemperatureFilter(tubeHeatingCoeff, tubeCoolingCoeff, true);
            this.sampleFilter = new FirstOrderTemperatureFilter(sampleHeatingCoeff, sampleCoolingCoeff, true);
        }

        /// <summary>
        /// Hides the base TimeBase rather than overriding it, so code holding a TemperatureFilter
        /// reference reaches the base member instead. The getter reads only the tube filter's clock
        /// and relies on the setter having given both filters the same one.
        /// </summary>
        public new ITimeBase TimeBase
        {
            get
            {
                return this.tubeFilter.TimeMachine;
            }

            set
            {
                this.tubeFilter.TimeMachine = value;
                this.sampleFilter.TimeMachine = value;
            }
        }

        public TemperatureCompensation Compensation
        {
            get
            {
                return this.compensation;
            }
        }

        public FirstOrderTemperatureFilter TubeFilter
        {
            get
            {
                return this.tubeFilter;
            }
        }

        public FirstOrderTemperatureFilter SampleFilter
        {
            get
            {
                return this.sampleFilter;
            }
        }

        /// <summary>
        /// Copies the flag to both stages so tube and sample always model the same cooling state.
        /// </summary>
        public void SetCoolingFlapOpen(bool value)
        {
            this.tubeFilter.ForcedCooled = value;
            this.sampleFilter.ForcedCooled = value;
        }

        internal void SetOTVPoints(IEnumerable<OTVPoint> points)
        {
            this.compensation = new TemperatureCompensation(points);
        }

        /// <summary>
        /// Replaces both filters and then resets them to the heat block initialisation temperature.
        /// The new filters are not given the TimeBase or cooling flag set on the old ones, so
        /// assign those again after this call.
        /// </summary>
        public void SetCoefficients(double tubeHeatingCoefficient, double tubeCoolingCoefficient, double sampleHeatingCoefficient, double sampleCoolingCoefficient)
        {
            this.tubeFilter = new FirstOrderTemperatureFilter(tubeHeatingCoefficient, tubeCoolingCoefficient, true);
            this.sampleFilter = new FirstOrderTemperatureFilter(sampleHeatingCoefficient, sampleCoolingCoefficient, true);

            this.Reset();
        }

        public override void Reset()
        {
            lock (this)
            {
                // Output, tube and sample all restart from the same initialisation temperature, so
                // the model begins with no difference between stages.
                this.Temperature = this.HeatBlockInitialisationTemperature;
                this.tubeFilter.HeatBlockInitialisationTemperature = this.HeatBlockInitialisationTemperature;
                this.sampleFilter.HeatBlockInitialisationTemperature = this.HeatBlockInitialisationTemperature;

                this.tubeFilter.Reset();
                this.sampleFilter.Reset();
            }
        }

        public override void Update()
        {
            // The order inside the lock matters because the sample stage reads the tube value
            // produced in this same step.
            lock (this)
            {
                // Step 1. Use the heat block temperature to calculate the tube temperature.
                this.tubeFilter.Update(this.compensation.GetTemperature(this.HeatBlockInitialisationTemperature));

                // Step 2. Use the tube temperature to calculate the sample temperature.
                this.sampleFilter.Update(this.tubeFilter.GetTemperature());
                // The sample stage's output becomes this filter's Temperature; the tube value is
                // only an intermediate input.
                this.Temperature = this.sampleFilter.GetTemperature();
            }
        }
    }
}
