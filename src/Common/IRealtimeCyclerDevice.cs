/*
 * Contract for one real-time cycler. It combines thermal, optics and calibration settings with
 * gain limits and heating and cooling rates, a time base, rotor and target temperature control, a
 * run counter and data acquisition per channel over a number of revolutions. Status, data, error
 * and warning events report back to subscribers.
 */
using System;
using System.Collections.Generic;
using SelmeRa.RGQDeviceController.Common.Types;
using SelmeRa.RGQDeviceController.Device;
using SelmeRa.RGQDeviceController.Device.ThermalModel;

namespace SelmeRa.RGQDeviceController.Common
{
    /// <summary>
    /// Through its three base interfaces, an implementer must also supply rotor and volume
    /// settings, the optics configuration and the OTV calibration values.
    /// </summary>
    public interface IRealtimeCyclerDevice : IThermalConfiguration, IOpticsConfigurationHolder, IDeviceCalibration
    {
        //constants
        double GainMin { get; }
        double GainMax { get; }
        double GainAdjustmentGranularity { get; }
        double HeatingRate { get; }
        double CoolingRate { get; }

        //connection
        string PortName { get; }

        //Timer
        ITimeBase TimeBase { get; }

        //Events
        event StatusChangedEventHandler StatusChangedEvent;
        event DataAcquiredEventHandler DataAcquiredEvent;
        event MachineErrorEventHandler MachineErrorEvent;
        /// <summary>
        /// Warnings share the error handler type, so one subscriber method can serve both events.
        /// </summary>
        event MachineErrorEventHandler MachineWarningEvent;

        //properties
        IDeviceInfo DeviceInfo { get; }
        Status Status { get; }
        double AmbientTemperature { get; }
        double ChamberSensorTemperature { get; }
        double EstimatedReactionTemperature { get; }
        bool IsReactionAtTargetTemperature { get; }
        double ReactionTargetTemperature { get; }
        /// <summary>
        /// Settable, like the engine's property of the same name, so a disconnect can be flagged
        /// from outside the device.
        /// </summary>
        bool DeviceDisconnected { get; set; }

        //calibration
        Dictionary<string, double> CalibratedShoots { get; }

        void RegisterExceptionType(Type exceptionType);
        void Initialize();
        void SetOpticalConfiguration(OpticsConfiguration oc);
        void Cleanup();

        //Rotor control
        void StartRotor();
        void StopRotor();

        //Run control
        int GetRunCount();
        void IncrementRunCounter();

        //temperature control;
        void SwitchTemperatureControlOff();

        void SetReactionTargetTemperature(double target);

        //data acquisition
        double[] AcquireData(Channel channel, int numberOfRevolutions);
        /// <summary>
        /// The turnSourceOff flag controls the excitation source; the shorter overload leaves that
        /// choice to the implementation.
        /// </summary>
        double[] AcquireData(Channel channel, int numberOfRevolutions, bool turnSourceOff);
    }
}
