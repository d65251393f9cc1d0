/*
 * Models a temperature that moves exponentially toward a target, as a first-order lag with
 * separate time constants for heating and cooling. The target is the base
 * HeatBlockInitialisationTemperature, set directly or through Update(target). Each Update advances
 * the internal value using the time TimeMachine reports as elapsed since the last update. Reset
 * snaps the value to the target and restarts that clock. TimeMachine must be assigned before
 * Update is called, and Reset gives the first Update a sensible start time.
 */
using System;
using SelmeRa.RGQDeviceController.Common;
using SelmeRa.RGQDeviceController.Common.Types;

namespace SelmeRa.RGQDeviceController.Device.ThermalModel
{
    internal class FirstOrderTemperatureFilter : TemperatureFilter
    {
        #region Constructors

        public FirstOrderTemperatureFilter(double heatingCoeff, double coolingCoeff) : this(heatingCoeff, coolingCoeff,
            false)
        {
        }

        public FirstOrderTemperatureFilter(double heatingCoeff, double coolingCoeff, bool allowForcedCooling)
        {
            m_HeatingCoefficient = heatingCoeff;
            m_CoolingCoefficient = coolingCoeff;
            m_AllowForcedCooling = allowForcedCooling;
        }

        #endregion

        #region Instance fields

        private double m_HeatingCoefficient;
        private double m_CoolingCoefficient;
        private DateTime m_LastUpdate;
        private ITimeBase m_TimeMachine;
        private bool m_AllowForcedCooling;
        private bool m_ForcedCooled;
        private double m_InternalValue;

        /// <summary>
        /// The sensor resolution: heating that comes within it of the target ends at the target.
        /// </summary>
        private const double Epsilon = 0.01;

        #endregion

        #region Instance properties

        public double HeatingCoefficient => m_HeatingCoefficient;

        public double CoolingCoefficient => m_CoolingCoefficient;

        public bool ForcedCooled
        {
            get => m_ForcedCooled;
            set => m_ForcedCooled = value;
        }

        private double TargetValue
        {
            get => HeatBlockInitialisationTemperature;
            set => HeatBlockInitialisationTemperature = value;
        }

        public ITimeBase TimeMachine
        {
            get => m_TimeMachine;
            set => m_TimeMachine = value;
        }

        #endregion

        #region Instance methods

        public override void Update()
        {
            var now = DateTime.Now;
            // The cooling coefficient is used when forced cooling is both allowed and active, or
            // when the target lies below the current value.
            var decreasing = (m_AllowForcedCooling && m_ForcedCooled) || TargetValue < m_InternalValue;
            var elapsedSec = m_TimeMachine.TimeElapsed(m_LastUpdate).TotalSeconds;
            var coefficient = decreasing ? m_CoolingCoefficient : m_HeatingCoefficient;
            // Exponential step with the coefficient as a time constant in seconds. For example,
            // target 60, value 20, 10 s elapsed and coefficient 10 give diff = 40 × e^-1 ≈ 14.72,
            // so the new value is ≈ 45.28.
            var diff = (TargetValue - m_InternalValue) * Math.Exp(-elapsedSec / coefficient);
            var result = (TargetValue - diff);
            // In the decreasing case no snap is applied, so the value only nears the target
            // asymptotically.
            if (!decreasing && result > TargetValue - Epsilon)
            {
                result = TargetValue;
            }
            m_InternalValue = result;
            m_LastUpdate = now;
        }

        public void Update(double target)
        {
            TargetValue = target;
            Update();
        }

        public double GetTemperature()
        {
            return m_InternalValue;
        }

        public override void Reset()
        {
            m_InternalValue = TargetValue;
            m_LastUpdate = DateTime.Now;
        }

        #endregion

    }
}
