/*
 * Drives a real-time PCR thermal cycler over a serial port by sending command objects through a
 * communication handler. Each command sent with ExecuteCommand returns a status word, which is
 * folded into a shared machine-status object under statusLock. A background poller thread, created
 * by Open and started by Initialize, refreshes the status words and temperatures, feeds the
 * chamber reading into a reaction-temperature filter, and runs motor and rotor recovery while the
 * status is ErrorRecovery. Callers that change temperature or stop temperature control wait on
 * statusLock and are woken by Monitor.PulseAll whenever a status word changes. The expected order
 * is constructor, Open, Initialize, RotorType and volumes, StartRotor, then
 * SetReactionTargetTemperature and AcquireData, and finally Cleanup and Close or Dispose.
 */
#define CODE_ANALYSIS

using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.IO;
using System.IO.Ports;
using System.Linq;
using System.Text;
using System.Threading;
using Ralsatra.ApplicationFramework.Foundation;
using Ralsatra.ApplicationFramework.Internationalization;
using SelmeRa.RGQDeviceController.Common;
using SelmeRa.RGQDeviceController.Common.Exceptions;
using SelmeRa.RGQDeviceController.Common.Types;
using ErrorType = SelmeRa.RGQDeviceController.Common.ErrorType;
using SelmeRa.RGQDeviceController.Device.RGQ.Commands;
using SelmeRa.RGQDeviceController.Device.ThermalModel;
using Channel = SelmeRa.RGQDeviceController.Common.Types.Channel;
using OpticsConfiguration = SelmeRa.RGQDeviceController.Device.OpticsConfiguration;
using MessageKeys = SelmeRa.RGQDeviceController.Resources.LogMessages.MessageKeys;

namespace SelmeRa.RGQDeviceController.Device.RGQ
{
    /// <summary>
    /// Implementation of real-time PCR cycler device for the RG-Q platform.
    /// </summary>
    public partial class SelmeRaQ : ISerialDevice, IDisposable, IRealtimeCyclerDevice, IThermalConfiguration, IOpticsConfigurationHolder, IDeviceCalibration
    {
        /// <summary>
        /// Lowest gain that can be set.
        /// </summary>
        private const double GainMinimum = -10;

        /// <summary>
        /// Highest gain that can be set.
        /// </summary>
        private const double GainMaximum = 10;

        /// <summary>
        /// Gain adjustment step.
        /// </summary>
        private const double GainGranularity = 1d / 3;

        /// <summary>
        /// Heating rate used until enough measurements are available.
        /// </summary>
        private const double DefaultHeatingRate = 1.55;

        /// <summary>
        /// Cooling rate used until enough measurements are available.
        /// </summary>
        private const double DefaultCoolingRate = 1.38;

        private const double RampRateFactor = 1.2;

        /// <summary>
        /// Number of measured heating and cooling rates that are kept.
        /// </summary>
        private const int HeatExchangeSampleCount = 5;

        private const double WaitCheckSeconds = 5;

        private const int WaitCheckCount = 30;

        /// <summary>
        /// Poll for status every 500 milliseconds.
        /// </summary>
        private const int StatusPollIntervalMilliseconds = 500;

        /// <summary>
        /// Detector position used to free a jammed detector.
        /// </summary>
        private const int DetectorRecoveryPosition = 6;

        /// <summary>
        /// Source position used to free a jammed source.
        /// </summary>
        private const int SourceRecoveryPosition = 6;

        /// <summary>
        /// Number of attempts to clear the rotor stall flag.
        /// </summary>
        private const int RecoveryAttempts = 3;

        /// <summary>
        /// Maximum time in seconds to reach a new target temperature.
        /// </summary>
        private const int TemperatureChangeTimeoutSeconds = 180;

        /// <summary>
        /// Temperature the device returns to when idle or after a timeout.
        /// </summary>
        private const double IdleTemperature = 43d;

        /// <summary>
        /// Reaction volume used for the optical temperature verification.
        /// </summary>
        private const double OtvVolume = 15d;

        /// <summary>
        /// Fills the OTV validation tables once per type. OtvAppliedRange holds the lowest and
        /// highest allowed applied temperature. OtvMaxOffsets holds, for calibration point indices
        /// 0 to 2, how far the applied value may exceed the set value. CheckOTVPoint indexes both
        /// arrays, so OtvMaxOffsets needs one entry for each point that ReadThermalCalibrations
        /// reads.
        /// </summary>
        static SelmeRaQ()
        {
            OtvAppliedRange = new double[] { 25.0, 99.0 };
            OtvMaxOffsets = new double[] { 2.0, 3.5, 5.0 };
        }

        internal static readonly double[] OtvAppliedRange;

        private static readonly double[] OtvMaxOffsets;

        private readonly ILog log;

        /// <summary>
        /// Start snapshots are pushed when the status enters Cooling and popped when it leaves.
        /// UpdateHeatExchangeRates uses the popped entry's timestamp and chamber temperature to
        /// compute one cooling rate.
        /// </summary>
        private readonly Stack<TemperatureLogEntry> coolingStartTemperatures;

        /// <summary>
        /// Last measured cooling rates in degrees per scaled second, oldest first. The queue is
        /// trimmed to HeatExchangeSampleCount entries and serves as its own lock object for
        /// CoolingRate and UpdateHeatExchangeRates.
        /// </summary>
        private readonly Queue<double> coolingRates;

        /// <summary>
        /// Heating counterpart of coolingStartTemperatures, pushed on entering Heating and popped
        /// on leaving it.
        /// </summary>
        private readonly Stack<TemperatureLogEntry> heatingStartTemperatures;

        /// <summary>
        /// Last measured heating rates, trimmed to HeatExchangeSampleCount and locked on itself in
        /// the same way as coolingRates.
        /// </summary>
        private readonly Queue<double> heatingRates;

        /// <summary>
        /// Guards otvPoints. OTVCalibration takes the read side, and ReadThermalCalibrations takes
        /// the write side while it clears and refills the list.
        /// </summary>
        private readonly ReaderWriterLockSlim otvLock;

        /// <summary>
        /// The three OTV calibration points read from the device, in the index order used by
        /// OtvMaxOffsets; the list is passed to each new ReactionTemperatureFilter.
        /// </summary>
        private IList<OTVPoint> otvPoints;

        /// <summary>
        /// Set at the start of Dispose. Together with disposed and deviceDisconnected, it ends the
        /// PollStatus loop at its next check.
        /// </summary>
        private volatile bool disposing;

        private volatile bool disposed;

        /// <summary>
        /// Semaphore that indicates that a command that requires the rotor to be in ready state is being executed
        /// and locks the device from attempting to clear the error state with the help of rotor manipulation.
        /// </summary>
        private volatile bool rotorCommandInProgress;

        /// <summary>
        /// Backing field of DeviceDisconnected. While it is true, ExecuteCommand sends nothing and
        /// PollStatus stops looping.
        /// </summary>
        private volatile bool deviceDisconnected;

        /// <summary>
        /// Monitor object for the machine status. SetStatusWord1 and SetStatusWord2 update under it
        /// and call PulseAll, while SetReactionTargetTemperature and TemperatureControlOff call
        /// Wait on it for those updates.
        /// </summary>
        private object statusLock;

        protected string serialPortName;

        /// <summary>
        /// Executes RGQCommand objects. ExecuteCommand and ExecuteCommandNoStatusUpdate both
        /// dereference it, so an instance built with the protected constructor needs one assigned
        /// before any command runs.
        /// </summary>
        protected CommunicationHandler handler;

        /// <summary>
        /// Supplies the delays and the Scale factor used for heat-exchange rates. It is also handed
        /// to each temperature filter, so the model and the delays share one time base.
        /// </summary>
        protected TimeSource timeSource;

        /// <summary>
        /// Created by Open but started only near the end of Initialize, so the poller's commands
        /// never interleave with the initialization sequence.
        /// </summary>
        protected Thread statusPollerThread;

        /// <summary>
        /// The transport layer - to be used with dependency injection.
        /// </summary>
        private RGQCOMPort port;

        /// <summary>
        /// Decoded status words shared by the command thread and the poller. Updates happen inside
        /// statusLock through SetStatusWord1, SetStatusWord2 and HandleMachineError.
        /// </summary>
        private RGQStatus machineStatus;

        /// <summary>
        /// Backing field of Status. Change it through the Status setter so that rate tracking and
        /// StatusChangedEvent run.
        /// </summary>
        private Status status;

        private Info deviceInfo;

        private OpticsConfiguration opticsConfiguration;

        /// <summary>
        /// Position of the lit source, or int.MinValue when the source is off or its position is
        /// unknown after homing. TurnOnSource and TurnOffSource use it to skip redundant commands.
        /// </summary>
        private volatile int activeSourcePosition;

        /// <summary>
        /// Position the detector was last moved to, or int.MinValue after homing. SelectDetector
        /// skips the move when the requested position already matches.
        /// </summary>
        private volatile int activeDetectorPosition;

        /// <summary>
        /// Name of the selected rotor. It stays null until RotorType is set, and StartRotor and
        /// StopRotor refuse to run while it is null.
        /// </summary>
        private string rotorType;

        /// <summary>
        /// Rotor definition matching rotorType, supplying the calibration adjustment, radius
        /// adjustment, well count, thermal coefficients and shoot calculation.
        /// </summary>
        private Rotor rotor;

        private IList<Rotor> rotors;

        /// <summary>
        /// Reaction and oil volumes are passed to the rotor's coefficient and shoot calculations;
        /// changing either one through its property rebuilds the thermal model.
        /// </summary>
        private double reactionVolume;

        private double oilVolume;

        /// <summary>
        /// Last compensated value for the chamber reading. EstimatedReactionTemperature prefers the
        /// filter's own Value whenever a filter exists.
        /// </summary>
        private double estimatedReactionTemperature;

        /// <summary>
        /// Chamber temperature in degrees Celsius, taken from a raw value in hundredths of a
        /// degree.
        /// </summary>
        private double chamberSensorTemperature;

        /// <summary>
        /// Ambient temperature in degrees Celsius, taken from a raw value in tenths of a degree.
        /// </summary>
        private double ambientTemperature;

        /// <summary>
        /// Target set by SetReactionTargetTemperature. It also serves as the previous value for
        /// overshoot and undershoot and decides between Heating and Cooling. HandleTimeout resets
        /// it to IdleTemperature.
        /// </summary>
        private double reactionTargetTemperature;

        /// <summary>
        /// Built by InitThermalModel once a rotor is known. Before that it is null, and
        /// UpdateThermalModel leaves the estimate unchanged.
        /// </summary>
        private ReactionTemperatureFilter temperatureFilter;

        /// <summary>
        /// Clip position read from the device plus the rotor's calibration adjustment, as last sent
        /// by StartRotor.
        /// </summary>
        private int rotorCalibrationPosition;

        /// <summary>
        /// Shoot values keyed by name. AddCalibratedShoot fills it, and it is passed to the rotor
        /// whenever overshoot and undershoot are computed.
        /// </summary>
        private Dictionary<string, double> calibratedShoots;

        /// <summary>
        /// Exception type that HandleException wraps failures in. When it is null, the original
        /// exception is rethrown.
        /// </summary>
        private Type registeredExceptionType;

        /// <summary>
        /// Backing delegates of the four public events. The add and remove accessors update them
        /// lock-free, and the AsyncFire methods read them.
        /// </summary>
        private StatusChangedEventHandler statusChanged;

        private DataAcquiredEventHandler dataAcquired;

        private MachineErrorEventHandler machineError;

        private MachineErrorEventHandler machineWarning;

        /// <summary>
        /// Initializes a new instance of the <see cref="SelmeRaQ"/> class without a transport layer.
        /// The caller adds the rotor definitions through <see cref="Rotors"/> and the shoots through <see cref="AddCalibratedShoot"/>.
        /// </summary>
        /// <param name="logger">
        /// The logger.
        /// </param>
        protected SelmeRaQ(ILog logger)
        {
            log = logger;
            Logger.Info(new RalsatraMessage(MessageKeys.SelmeRaQ_Info_CreatingNewInstance_msg));
            // Every collection, lock object and the time source is created here, so all later
            // members can rely on them. Status starts as Offline so Open is allowed, and both
            // optics positions start as int.MinValue, meaning unknown.
            coolingStartTemperatures = new Stack<TemperatureLogEntry>();
            coolingRates = new Queue<double>();
            heatingStartTemperatures = new Stack<TemperatureLogEntry>();
            heatingRates = new Queue<double>();
            otvLock = new ReaderWriterLockSlim();
            otvPoints = new List<OTVPoint>();
            statusLock = new object();
            timeSource = new TimeSource();
            machineStatus = new RGQStatus();
            status = SelmeRa.RGQDeviceController.Common.Status.Offline;
            deviceInfo = new Info();
            activeSourcePosition = int.MinValue;
            activeDetectorPosition = int.MinValue;
            rotors = new List<Rotor>();
            calibratedShoots = new Dictionary<string, double>();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="SelmeRaQ"/> class.
        /// </summary>
        /// <param name="serialPortName">
        /// Name of the serial port the device is connected to.
        /// </param>
        /// <param name="logger">
        /// The logger.
        /// </param>
        public SelmeRaQ(string serialPortName, ILog logger)
            : this(logger)
        {
            var msg = new RalsatraMessage(MessageKeys.SelmeRaQ_Info_NewInstanceOfTransportLayer_msg, serialPortName);
            Logger.Debug(msg);

            this.serialPortName = serialPortName;
            // The port and handler are created here and the handler receives this instance, but
            // nothing is opened until Open is called.
            port = new RGQCOMPort(serialPortName, logger);
            this.handler = new RGQCommunicationHandler(this, logger);

            msg = new RalsatraMessage(MessageKeys.SelmeRaQ_Info_NewInstanceOfTransportLayerCreated_msg, serialPortName);
            Logger.Debug(msg);
        }

        /// <summary>
        /// Finalizer path: Dispose(false) skips the handler, port and lock and touches only the
        /// flags and the log.
        /// </summary>
        ~SelmeRaQ()
        {
            Dispose(false);
        }

        [SuppressMessage("Microsoft.Usage", "CA2213:DisposableFieldsShouldBeDisposed", Justification = "Handler will release COM-port.")]
        public void Dispose()
        {
            // disposed guards against repeated calls. GC.SuppressFinalize afterwards keeps the
            // finalizer from running Dispose(false) after an explicit dispose.
            if (!disposed)
            {
                Dispose(true);
                GC.SuppressFinalize(this);
            }
        }

        private void Dispose(bool explicitly)
        {
            // The disposing flag lets the body run at most once. Setting it also tells PollStatus
            // to leave its loop at its next check.
            if (!disposing)
            {
                disposing = true;
                var msg = new RalsatraMessage(MessageKeys.SelmeRaQ_Info_DisposingInstance_msg, serialPortName);
                Logger.Info(msg);

                // Only when disposing explicitly, we can call managed dispose methods.
                if (explicitly)
                {
                    // The handler is disposed only if it implements IDisposable, and it is
                    // disposed before the port and the OTV lock.
                    var disposable = handler as IDisposable;
                    handler = null;
                    if (disposable != null)
                        disposable.Dispose();
                    if (port != null)
                        port.Dispose();
                    if (otvLock != null)
                        otvLock.Dispose();
                }

                msg = new RalsatraMessage(MessageKeys.SelmeRaQ_Info_Disposed_msg, serialPortName);
                Logger.Info(msg);

                disposed = true;
            }
        }

        /// <summary>
        /// Occurs when data is received.
        /// </summary>
        // No Assert because the event is only an "internal" relay of the communication event of the transportable channel class.
        public event DataEventHandler DataRXHandler
        {
            // Forwards subscriptions to the port's event by wrapping value.Invoke. Removal still
            // works because delegates for the same target and method compare equal. Without a
            // port, as with the protected constructor, both accessors do nothing.
            add
            {
                if (port != null)
                    port.DataRXHandler += value.Invoke;
            }
            remove
            {
                if (port != null)
                    port.DataRXHandler -= value.Invoke;
            }
        }

        /// <summary>
        /// Occurs when data is written.
        /// </summary>
        // No Assert because the event is only an "internal" relay of the communication event of the transportable channel class.
        public event DataEventHandler DataTXHandler
        {
            // Same relay as DataRXHandler, for written data.
            add
            {
                if (port != null)
                    port.DataTXHandler += value.Invoke;
            }
            remove
            {
                if (port != null)
                    port.DataTXHandler -= value.Invoke;
            }
        }

        /// <summary>
        /// Opens the transport layer connection on a <see cref="SerialPort"/>.
        /// </summary>
        public virtual void Open()
        {
            // Only an Offline device is opened. Any other status just logs a message, so a second
            // Open changes nothing.
            if (Status == SelmeRa.RGQDeviceController.Common.Status.Offline)
            {
                var msg = new RalsatraMessage(MessageKeys.SelmeRaQ_Debug_OpeningTransportLayer_msg);
                Logger.Debug(msg);
                try
                {
                    // The port opens first. The disconnected flag, which Close sets to stop a
                    // previous poller, is then cleared so a new poller can run, and the status
                    // becomes Connected.
                    port.Open();
                    DeviceDisconnected = false;
                    Status = SelmeRa.RGQDeviceController.Common.Status.Connected;

                    //new thread for polling for status messages
                    if ((statusPollerThread == null) || statusPollerThread.ThreadState.HasFlag(ThreadState.Stopped))
                    {
                        msg = new RalsatraMessage(MessageKeys.SelmeRaQ_Debug_CreatingThread_msg);
                        Logger.Debug(msg);

                        // A new poller thread is made only when none exists or the previous one
                        // has stopped. It is not started here; Initialize starts it after its own
                        // commands.
                        statusPollerThread = new Thread(PollStatus)
                        {
                            CurrentCulture = Thread.CurrentThread.CurrentCulture,
                            Name = "status poller"
                        };
                        // As a background thread, the poller does not keep the process alive.
                        statusPollerThread.IsBackground = true;
                        msg = new RalsatraMessage(MessageKeys.SelmeRaQ_Debug_CreatedThread_msg, statusPollerThread.ManagedThreadId);
                        Logger.Debug(msg);
                    }
                }
                catch (Exception ex)
                {
                    // Failures are rethrown, wrapped in the registered exception type when one is
                    // set.
                    HandleException(ex);
                }
            }
            else
            {
                var msg = new RalsatraMessage(MessageKeys.SelmeRaQ_Debug_TransportLayerAlreadyOpened_msg);
                Logger.Debug(msg);
            }
        }

        /// <summary>
        /// Closes the transport layer connection.
        /// </summary>
        public virtual void Close()
        {
            // Locks on the instance so that overlapping Close calls run one at a time, including
            // the one PollStatus starts asynchronously after an I/O error.
            lock (this)
            {
                var msg = new RalsatraMessage(MessageKeys.SelmeRaQ_Debug_ClosingTransportLayer_msg);
                Logger.Info(msg);

                if (statusPollerThread != null)
                {
                    // Only a started poller is stopped. Setting DeviceDisconnected ends its loop
                    // and fires a DeviceDisconnected machine error, and Join then waits up to 60
                    // seconds. A thread that was never started is just dropped.
                    if (!statusPollerThread.ThreadState.HasFlag(ThreadState.Unstarted))
                    {
                        msg = new RalsatraMessage(MessageKeys.SelmeRaQ_Debug_StoppingThread_msg);
                        Logger.Debug(msg);
                        DeviceDisconnected = true;

                        // Make sure the polling thread is stopped.
                        statusPollerThread.Join(new TimeSpan(0, 0, 60));
                    }
                    statusPollerThread = null;
                }
                if (port != null)
                    port.Close();
                // Returning to Offline allows a later Open to reopen the port.
                Status = SelmeRa.RGQDeviceController.Common.Status.Offline;
            }
        }

        public virtual void Purge()
        {
            // Purge and both Write overloads act directly on the port, with no status or
            // disconnect checks.
            port.Purge();
        }

        public virtual void Write(byte[] buffer)
        {
            port.Write(buffer);
        }

        public virtual void Write(byte[] buffer, int length)
        {
            port.Write(buffer, length);
        }

        /// <summary>
        /// Occurs when the device status changes.
        /// </summary>
        public event StatusChangedEventHandler StatusChangedEvent
        {
            // Lock-free subscription: read the current delegate, build the combined one, and
            // publish it with CompareExchange only if the field still holds what was read. If
            // another thread changed it in between, the loop retries with the fresh value, so no
            // concurrent add or remove is lost.
            add
            {
                StatusChangedEventHandler oldHandler;
                StatusChangedEventHandler currentHandler = statusChanged;
                do
                {
                    oldHandler = currentHandler;
                    StatusChangedEventHandler newHandler = (StatusChangedEventHandler)Delegate.Combine(oldHandler, value);
                    currentHandler = Interlocked.CompareExchange(ref statusChanged, newHandler, oldHandler);
                } while (currentHandler != oldHandler);
            }
            // Removal uses the same retry loop with Delegate.Remove. Removing a handler that is
            // not subscribed leaves the field unchanged.
            remove
            {
                StatusChangedEventHandler oldHandler;
                StatusChangedEventHandler currentHandler = statusChanged;
                do
                {
                    oldHandler = currentHandler;
                    StatusChangedEventHandler newHandler = (StatusChangedEventHandler)Delegate.Remove(oldHandler, value);
                    currentHandler = Interlocked.CompareExchange(ref statusChanged, newHandler, oldHandler);
                } while (currentHandler != oldHandler);
            }
        }

        /// <summary>
        /// Occurs when acquired value is read from transport layer.
        /// </summary>
        public event DataAcquiredEventHandler DataAcquiredEvent
        {
            // Same compare-exchange retry loop as StatusChangedEvent, here for dataAcquired.
            add
            {
                DataAcquiredEventHandler oldHandler;
                DataAcquiredEventHandler currentHandler = dataAcquired;
                do
                {
                    oldHandler = currentHandler;
                    DataAcquiredEventHandler newHandler = (DataAcquiredEventHandler)Delegate.Combine(oldHandler, value);
                    currentHandler = Interlocked.CompareExchange(ref dataAcquired, newHandler, oldHandler);
                } while (currentHandler != oldHandler);
            }
            remove
            {
                DataAcquiredEventHandler oldHandler;
                DataAcquiredEventHandler currentHandler = dataAcquired;
                do
                {
                    oldHandler = currentHandler;
                    DataAcquiredEventHandler newHandler = (DataAcquiredEventHandler)Delegate.Remove(oldHandler, value);
                    currentHandler = Interlocked.CompareExchange(ref dataAcquired, newHandler, oldHandler);
                } while (currentHandler != oldHandler);
            }
        }

        /// <summary>
        /// Occurs when an error on the machine is detected.
        /// </summary>
        public event MachineErrorEventHandler MachineErrorEvent
        {
            // Same compare-exchange retry loop, here for machineError.
            add
            {
                MachineErrorEventHandler oldHandler;
                MachineErrorEventHandler currentHandler = machineError;
                do
                {
                    oldHandler = currentHandler;
                    MachineErrorEventHandler newHandler = (MachineErrorEventHandler)Delegate.Combine(oldHandler, value);
                    currentHandler = Interlocked.CompareExchange(ref machineError, newHandler, oldHandler);
                } while (currentHandler != oldHandler);
            }
            remove
            {
                MachineErrorEventHandler oldHandler;
                MachineErrorEventHandler currentHandler = machineError;
                do
                {
                    oldHandler = currentHandler;
                    MachineErrorEventHandler newHandler = (MachineErrorEventHandler)Delegate.Remove(oldHandler, value);
                    currentHandler = Interlocked.CompareExchange(ref machineError, newHandler, oldHandler);
                } while (currentHandler != oldHandler);
            }
        }

        /// <summary>
        /// Occurs when an error on the machine is detected but which can be cleared without user intervention.
        /// </summary>
        public event MachineErrorEventHandler MachineWarningEvent
        {
            // Same compare-exchange retry loop, here for machineWarning, which is raised for
            // recoverable faults.
            add
            {
                MachineErrorEventHandler oldHandler;
                MachineErrorEventHandler currentHandler = machineWarning;
                do
                {
                    oldHandler = currentHandler;
                    MachineErrorEventHandler newHandler = (MachineErrorEventHandler)Delegate.Combine(oldHandler, value);
                    currentHandler = Interlocked.CompareExchange(ref machineWarning, newHandler, oldHandler);
                } while (currentHandler != oldHandler);
            }
            remove
            {
                MachineErrorEventHandler oldHandler;
                MachineErrorEventHandler currentHandler = machineWarning;
                do
                {
                    oldHandler = currentHandler;
                    MachineErrorEventHandler newHandler = (MachineErrorEventHandler)Delegate.Remove(oldHandler, value);
                    currentHandler = Interlocked.CompareExchange(ref machineWarning, newHandler, oldHandler);
                } while (currentHandler != oldHandler);
            }
        }

        /// <summary>
        /// Gain limits and step exposed to callers. AcquireData maps a gain g to the raw value
        /// g*3+32, so -10 becomes 2, 0 becomes 32 and 10 becomes 62, with one raw unit per
        /// GainGranularity step.
        /// </summary>
        public virtual double GainMin
        {
            get
            {
                return GainMinimum;
            }
        }

        public virtual double GainMax
        {
            get
            {
                return GainMaximum;
            }
        }

        public virtual double GainAdjustmentGranularity
        {
            get
            {
                return GainGranularity;
            }
        }

        /// <summary>
        /// Gets the average measured heating rate.
        /// </summary>
        public virtual double HeatingRate
        {
            get
            {
                // At least 3 measured samples are needed before the average is used; with fewer,
                // DefaultHeatingRate is returned. Example: samples 1.4, 1.6 and 1.5 give 4.5 / 3 =
                // 1.5.
                lock (heatingRates)
                {
                    if (heatingRates.Count < 3)
                        return DefaultHeatingRate;

                    return heatingRates.Sum() / heatingRates.Count;
                }
            }
        }

        /// <summary>
        /// Gets the average measured cooling rate.
        /// </summary>
        public virtual double CoolingRate
        {
            get
            {
                lock (coolingRates)
                {
                    // Also falls back to the default when the samples sum to zero or less, so the
                    // returned cooling rate is never zero or negative.
                    var sum = coolingRates.Sum();
                    if (coolingRates.Count < 3 || sum <= 0)
                        return DefaultCoolingRate;

                    return sum / coolingRates.Count;
                }
            }
        }

        public virtual string PortName
        {
            get
            {
                // Requires a port; an instance from the protected constructor has none.
                return port.PortName;
            }
        }

        public ITimeBase TimeBase
        {
            get
            {
                return timeSource;
            }
        }

        public virtual IDeviceInfo DeviceInfo
        {
            get
            {
                return deviceInfo;
            }
        }

        public Status Status
        {
            get
            {
                return status;
            }

            protected set
            {
                // Equal values return early, so a repeated status produces no event and no rate
                // sample. The new value is stored before UpdateHeatExchangeRates and the event
                // run, and rates use the temperatures current at the moment of the change.
                if (status == value)
                    return;

                // Assign new status
                var oldstatus = status;
                status = value;
                var msg = new RalsatraMessage(MessageKeys.SelmeRaQ_Debug_StatusChange_msg, oldstatus.ToString(), status.ToString());
                Logger.Debug(msg);
                UpdateHeatExchangeRates(oldstatus, status);
                AsyncFireStatusChanged(oldstatus, status);
            }
        }


        /// <summary>
        /// Gets the ambient temperature in Celsius.
        /// </summary>
        public double AmbientTemperature
        {
            get
            {
                return ambientTemperature;
            }
        }

        /// <summary>
        /// Gets the temperature sensor value of the sample bank in Celsius.
        /// </summary>
        public double ChamberSensorTemperature
        {
            get
            {
                return chamberSensorTemperature;
            }
        }

        /// <summary>
        /// Gets the estimated reaction temperature in Celsius.
        /// </summary>
        public double EstimatedReactionTemperature
        {
            get
            {
                // The filter's Value takes precedence; the field is only a fallback for the time
                // before a rotor is chosen.
                if (temperatureFilter != null)
                    return temperatureFilter.Value;
                return estimatedReactionTemperature;
            }
        }

        /// <summary>
        /// Gets whether the reaction temperature is calculated to have reached the target.
        /// </summary>
        public bool IsReactionAtTargetTemperature
        {
            get
            {
                // Reads the flag decoded from the last status word; it is not a comparison against
                // ReactionTargetTemperature.
                return machineStatus.IsAtTargetTemperature();
            }
        }

        /// <summary>
        /// Gets the target temperature in Celsius.
        /// </summary>
        public double ReactionTargetTemperature
        {
            get
            {
                return reactionTargetTemperature;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the device is disconnected.
        /// </summary>
        public bool DeviceDisconnected
        {
            get
            {
                return deviceDisconnected;
            }

            set
            {
                // Only a real change has any effect. Turning true fires a DeviceDisconnected
                // machine error once, and the new value in either direction is copied to the port.
                if (deviceDisconnected == value)
                    return;
                deviceDisconnected = value;

                // To notify dependent entities, the thermal block is now represented as "disconnected".
                if (deviceDisconnected)
                    AsyncFireMachineError(ErrorType.DeviceDisconnected);
                if (port != null)
                {
                    port.DeviceDisconnected = deviceDisconnected;
                }
            }
        }

        /// <summary>
        /// Registers the exception type that wraps exceptions thrown by the device.
        /// </summary>
        /// <param name="exceptionType">
        /// Exception type with a constructor taking a message and an inner exception.
        /// </param>
        [SuppressMessage("Microsoft.Usage", "CA2201:DoNotRaiseReservedExceptionTypes", Justification = "Only used for generating an assertion.")]
        [SuppressMessage("Microsoft.Usage", "CA1806:DoNotRaiseReservedExceptionTypes", Justification = "Only used for generating an assertion, exception is not raised.")]
        public void RegisterExceptionType(Type exceptionType)
        {
            var msg = new RalsatraMessage(MessageKeys.SelmeRaQ_Assert_WrongException_msg);
            // Nothing is checked here. A type without a (string, Exception) constructor fails only
            // when HandleException first tries to create an instance of it.
            registeredExceptionType = exceptionType;
        }

        ////// Device configuration implementation

        public void Initialize()
        {
            try
            {
                // Open must have run first, because the poller thread it creates is used here. The
                // steps run in a fixed order. Device info and OTV calibrations are read with
                // status-free commands, then temperatures and the model are primed, the status
                // words fetched and the optics homed. Only then is the poller started, so its
                // commands never overlap these, and InitTestRgqStatus stops anything left running
                // before the status becomes Ready.
                Status = SelmeRa.RGQDeviceController.Common.Status.Initializing;

                InitDeviceInfo();
                // Throws if any OTV point fails CheckOTVPoint, which aborts initialization with
                // status Error.
                ReadThermalCalibrations();

                //Get current temperature
                ReadTemperatures();
                // Has no effect until a rotor is chosen, because the filter is still null at this
                // point on a fresh instance.
                UpdateThermalModel();

                UpdateStatus();
                HomeSourcesAndDetectors();

                //start the polling thread after all the initializing activities are over
                if (statusPollerThread.ThreadState.HasFlag(ThreadState.Unstarted))
                    statusPollerThread.Start();

                InitTestRgqStatus();
                Status = SelmeRa.RGQDeviceController.Common.Status.Ready;
            }
            catch (Exception ex)
            {
                HandleException(ex);
            }
        }

        public void SetOpticalConfiguration(OpticsConfiguration oc)
        {
            opticsConfiguration = oc;
        }

        public void Cleanup()
        {
            try
            {
                // Returns the device to Connected in an order the guards require. Gain and source
                // are handled first. While the rotor still spins, the target goes to
                // IdleTemperature, since SetReactionTargetTemperature refuses a stopped rotor, and
                // temperature control is switched off. Only then is the rotor stopped, since
                // StopRotor refuses while temperature control is on.
                var msg = new RalsatraMessage(MessageKeys.SelmeRaQ_Debug_TurnOffDetector_msg);
                Logger.Debug(msg);
                // Raw gain 0 is below the raw value 2 that GainMin maps to in AcquireData.
                ExecuteCommand(new SetGainCommand(0));
                TurnOffSource();
                if (machineStatus.IsTemperatureControlOn())
                {
                    msg = new RalsatraMessage(MessageKeys.SelmeRaQ_Debug_NewTargetTemperature_msg, IdleTemperature);
                    Logger.Info(msg);
                    // This call blocks until the idle temperature is reached or the 180-second
                    // timeout passes.
                    SetReactionTargetTemperature(IdleTemperature);

                    msg = new RalsatraMessage(MessageKeys.SelmeRaQ_Debug_SwitchingTemperatureControlOff_msg);
                    Logger.Debug(msg);
                    TemperatureControlOff();
                }
                if (machineStatus.IsRotorSpinning())
                    StopRotor();

                Status = SelmeRa.RGQDeviceController.Common.Status.Connected;
            }
            catch (Exception ex)
            {
                HandleException(ex);
            }
        }

        public void StartRotor()
        {
            // Marks a rotor command as in progress, so HandleMachineError treats a comms error
            // reported meanwhile as a rotor stall. The finally block clears the flag on every
            // exit.
            rotorCommandInProgress = true;
            try
            {
                if (machineStatus.IsRotorSpinning())
                    throw new InvalidOperationException(SelmeRa.RGQDeviceController.Resources.TechnicalMessages.RotorAlreadySpinning);

                if (rotorType == null)
                    throw new InvalidOperationException(SelmeRa.RGQDeviceController.Resources.TechnicalMessages.RotorNotDefined);

                // The device's clip position plus the rotor's CalibrationAdjustment is stored and
                // sent back as the active calibration; for example, clip 40 with adjustment -2
                // sends 38. Convert.ToByte throws OverflowException when the sum is outside 0 to
                // 255, and Convert.ToUInt16 does likewise for a radius adjustment out of its
                // range.
                var calibrationCmd = new GetRotorCalibrationCommand();
                ExecuteCommand(calibrationCmd);
                var msg = new RalsatraMessage(MessageKeys.SelmeRaQ_Debug_SetRotorCalibration_msg, calibrationCmd.ClipPosition + rotor.CalibrationAdjustment);
                rotorCalibrationPosition = calibrationCmd.ClipPosition + rotor.CalibrationAdjustment;
                Logger.Info(msg);
                ExecuteCommand(new SetCurrentRotorCalibrationCommand(Convert.ToByte(calibrationCmd.ClipPosition + rotor.CalibrationAdjustment)));
                msg = new RalsatraMessage(MessageKeys.SelmeRaQ_Debug_SetRotorAdjustment_msg, rotor.RadiusAdjustment);
                Logger.Info(msg);
                ExecuteCommand(new SetRotorRadiusAdjustmentCommand(Convert.ToUInt16(rotor.RadiusAdjustment)));
                msg = new RalsatraMessage(MessageKeys.SelmeRaQ_Debug_SetRotorSize_msg, rotor.WellCount);
                Logger.Info(msg);
                ExecuteCommand(new SetRotorSizeCommand(rotor.WellCount));

                // Restarts the filter's estimate for the new spin. The filter exists because
                // setting RotorType built it.
                temperatureFilter.Reset();

                msg = new RalsatraMessage(MessageKeys.SelmeRaQ_Debug_StartingRotor_msg);
                Logger.Info(msg);
                ExecuteCommand(new StartRotorCommand());
            }
            catch (Exception ex)
            {
                HandleException(ex);
            }
            finally
            {
                rotorCommandInProgress = false;
            }
        }

        public void StopRotor()
        {
            try
            {
                // Temperature control must be off first; Cleanup and InitTestRgqStatus switch it
                // off before calling this method.
                if (machineStatus.IsTemperatureControlOn())
                    throw new InvalidOperationException(SelmeRa.RGQDeviceController.Resources.TechnicalMessages.CannotStopRotor);
                if (rotorType == null)
                    throw new InvalidOperationException(SelmeRa.RGQDeviceController.Resources.TechnicalMessages.RotorNotDefined);
                var msg = new RalsatraMessage(MessageKeys.SelmeRaQ_Debug_StoppingRotor_msg);
                Logger.Debug(msg);
                ExecuteCommand(new StopRotorCommand());
            }
            catch (Exception ex)
            {
                HandleException(ex);
            }
        }

        public int GetRunCount()
        {
            try
            {
                var msg = new RalsatraMessage(MessageKeys.SelmeRaQ_Debug_ReadingRunCounter_msg);
                Logger.Debug(msg);
                var cmd = new GetRunCounterCommand();
                ExecuteCommand(cmd);
                msg = new RalsatraMessage(MessageKeys.SelmeRaQ_Debug_RunCounterIndicatesXRuns_msg, cmd.RunCounter);
                Logger.Debug(msg);
                return cmd.RunCounter;
            }
            catch (Exception ex)
            {
                HandleException(ex);
            }
            // HandleException always throws, so this value is never returned at run time; the line
            // only satisfies the compiler.
            return int.MinValue;
        }

        public void IncrementRunCounter()
        {
            try
            {
                var msg = new RalsatraMessage(MessageKeys.SelmeRaQ_Debug_IncrementingRunCounter_msg);
                Logger.Debug(msg);
                ExecuteCommand(new IncrementRunCounterCommand());
            }
            catch (Exception ex)
            {
                HandleException(ex);
            }
        }

        public void SwitchTemperatureControlOff()
        {
            try
            {
                if (machineStatus.IsTemperatureControlOn())
                {
                    // TemperatureControlOff waits until the rotor stops. Fresh temperatures then
                    // update the model, and the target is set to the estimate. A later
                    // SetReactionTargetTemperature therefore computes its direction and shoots
                    // from the actual sample temperature.
                    TemperatureControlOff();

                    ReadTemperatures();
                    UpdateThermalModel();
                    reactionTargetTemperature = estimatedReactionTemperature;
                }
                else
                {
                    var msg = new RalsatraMessage(MessageKeys.SelmeRaQ_Debug_TemperatureControlAlreadySwitchedOff_msg);
                    Logger.Debug(msg);
                }
            }
            catch (Exception ex)
            {
                HandleException(ex);
            }
        }

        public void SetReactionTargetTemperature(double target)
        {
            try
            {
                // An exactly equal target returns at once without waiting, even if the reaction
                // has not reached it yet.
                if (reactionTargetTemperature == target)
                    return;

                // Temperature control works only with a spinning rotor, so StartRotor must come
                // first.
                if (!machineStatus.IsRotorSpinning())
                    throw new InvalidOperationException(string.Format(CultureInfo.InvariantCulture, SelmeRa.RGQDeviceController.Resources.TechnicalMessages.CannotDoTemperatureControl, machineStatus.ToString()));

                var msg = new RalsatraMessage(MessageKeys.SelmeRaQ_Debug_SettingReactionTargetTemperature_msg, target);
                Logger.Info(msg);
                // Both shoots are computed from the unchanged previous target and the current
                // ambient reading, so they must be taken before the field is updated. The old
                // target also decides whether the status becomes Heating or Cooling; for example,
                // going from 60 to 95 gives Heating, which also records the start of a
                // heating-rate sample.
                var overshoot = GetOvershoot(target, reactionTargetTemperature, ambientTemperature);
                var undershoot = GetUndershoot(target, reactionTargetTemperature, ambientTemperature);

                msg = new RalsatraMessage(MessageKeys.SelmeRaQ_Debug_ShootFactors_msg, Math.Round(overshoot), Math.Round(undershoot));
                Logger.Info(msg);
                ExecuteCommand(new SetOvershootCommand(Convert.ToInt32(Math.Round(overshoot)), Convert.ToInt32(Math.Round(undershoot))));

                msg = new RalsatraMessage(MessageKeys.SelmeRaQ_Debug_TargetTemperature_msg, temperatureFilter.Compensation.TemperatureToSet(target));
                Logger.Info(msg);
                // The compensated set point is sent in hundredths of a degree, so a compensated
                // 95.0 goes out as 9500. Convert.ToUInt16 throws for results outside its range.
                ExecuteCommand(new SetTemperatureCommand(Convert.ToUInt16(Math.Round(temperatureFilter.Compensation.TemperatureToSet(target) * 100))));

                // notify clients that device is now cooling/heating
                if (target < reactionTargetTemperature)
                    Status = SelmeRa.RGQDeviceController.Common.Status.Cooling;
                else if (target > reactionTargetTemperature)
                    Status = SelmeRa.RGQDeviceController.Common.Status.Heating;

                msg = new RalsatraMessage(MessageKeys.CyclingEngine_Info_TemperatureChangeWait_msg, TemperatureChangeTimeoutSeconds, reactionTargetTemperature, target);
                Logger.Info(msg);

                // Wait until the target is reached or the timeout has passed.
                var dueTime = DateTime.Now + new TimeSpan(0, 0, 0, TemperatureChangeTimeoutSeconds);
                // Waits on statusLock and is woken by each status-word change or every 5 seconds.
                // After each wake it rechecks the at-target flag and then the deadline. Past the
                // deadline, HandleTimeout resets the target and reports the error, and the loop
                // ends. The new target is stored inside the loop, after the direction check above
                // has used the old one.
                do
                {
                    reactionTargetTemperature = target;

                    lock (statusLock)
                    {
                        if (IsReactionAtTargetTemperature)
                            break;

                        // Wait returns true when pulsed and false after 5000 ms. Both branches
                        // check the deadline, so a device that sends no status changes still times
                        // out.
                        if (Monitor.Wait(statusLock, 5000))
                        {
                            if (IsReactionAtTargetTemperature)
                                break;

                            if (DateTime.Now > dueTime)
                            {
                                HandleTimeout(target, dueTime);
                                break;
                            }
                        }
                        else
                        {
                            if (DateTime.Now > dueTime)
                            {
                                HandleTimeout(target, dueTime);
                                break;
                            }
                        }
                    }
                } while (!IsReactionAtTargetTemperature);
            }
            catch (Exception ex)
            {
                HandleException(ex);
            }
        }

        private void HandleTimeout(double target, DateTime dueTime)
        {
            // Only the stored target is set to IdleTemperature; no command is sent, so the device
            // keeps its last set point.
            reactionTargetTemperature = IdleTemperature;
            var msg = new RalsatraMessage(MessageKeys.SelmeRaQ_Error_TooLongToReachTemeperature_msg, DateTime.Now, dueTime, target, estimatedReactionTemperature);
            log.Info(msg);

            // The timeout is only reported while the device is still connected.
            if (!DeviceDisconnected)
                AsyncFireMachineError(ErrorType.TemperatureTimeout);
        }

        /// <summary>
        /// A raw normalized data sample is generated.  The raw sample is the average of counts normalized to the
        /// maximum counts possible.
        /// </summary>
        public double[] AcquireData(Channel channel, int numberOfRevolutions)
        {
            try
            {
                // Requires a spinning rotor. The channel gain is converted with g*3+32, so gain 2
                // gives 38. The source is then moved and lit and the detector moved, each step
                // skipped when already in place.
                if (machineStatus.IsRotorSpinning())
                {
                    var msg = new RalsatraMessage(MessageKeys.SelmeRaQ_Debug_SetGain_msg, channel.Gain);
                    Logger.Info(msg);
                    ExecuteCommand(new SetGainCommand(Convert.ToInt32(channel.Gain * 3) + 32));
                    SelectSource(channel.Source);
                    TurnOnSource(channel.Source);
                    SelectDetector(channel.Detector);

                    msg = new RalsatraMessage(MessageKeys.SelmeRaQ_Debug_StartAcquisition_msg, numberOfRevolutions);
                    Logger.Debug(msg);
                    // Takes numberOfRevolutions scans. The ready check reads the flags as updated
                    // from this command's status word, so no extra status poll is needed.
                    ExecuteCommand(new StartAcquisitionCommand(numberOfRevolutions));

                    if (!machineStatus.IsAcquisitionDataReady())
                        throw new InvalidOperationException(SelmeRa.RGQDeviceController.Resources.TechnicalMessages.RGQDataAcqNotReady);

                    msg = new RalsatraMessage(MessageKeys.SelmeRaQ_Debug_HarvestingAcquiredData_msg);
                    Logger.Debug(msg);
                    var cmd = new GetLastAcquisitionCommand();
                    ExecuteCommand(cmd);
                    if (cmd.Scans != null)
                    {
                        msg = new RalsatraMessage(MessageKeys.SelmeRaQ_Debug_RawData_msg, StringUtilities.FormatList(cmd.Scans));
                        Logger.Debug(msg);
                        // Scans are laid out revolution by revolution. On a 36-well rotor each
                        // revolution takes 72 slots and well i uses every second slot, so
                        // revolution 1, well 5 reads index 72 + 10 = 82. On other rotors
                        // revolution j, well i reads WellCount*j + i, for example 72 + 5 = 77 on a
                        // 72-well rotor.
                        var data = new double[rotor.WellCount];
                        var normalized = new StringBuilder();
                        for (var i = 0; i < rotor.WellCount; ++i)
                        {
                            var rawValues = new List<int>();
                            for (var j = 0; j < numberOfRevolutions; j++)
                            {
                                if (rotor.WellCount == 36)
                                    rawValues.Add(cmd.Scans[rotor.WellCount * 2 * j + i * 2]);
                                else
                                    rawValues.Add(cmd.Scans[rotor.WellCount * j + i]);
                            }

                            msg = new RalsatraMessage(MessageKeys.SelmeRaQ_Info_RawData_msg, i, StringUtilities.FormatList(rawValues));
                            Logger.Info(msg);
                            // Outliers are dropped twice before averaging: first those beyond 3
                            // standard deviations, then, from what remains, those beyond 1.
                            RemoveOutliers(rawValues, 3);
                            RemoveOutliers(rawValues, 1);
                            var average = Statistics.Mean(rawValues);
                            // The mean becomes a percentage of the 16-bit maximum, so an average
                            // of 32767.5 counts gives 50.0.
                            data[i] = 100.0 * average / 65535d;
                            normalized.Append(data[i].ToString("0.000", CultureInfo.InvariantCulture) + " ");
                        }

                        msg = new RalsatraMessage(MessageKeys.SelmeRaQ_Debug_NormalizedData_msg, normalized.ToString().TrimEnd());
                        Logger.Info(msg);

                        // Subscribers receive the same array that is returned to the caller.
                        AsyncFireDataAcquired(channel, data);

                        return data;
                    }
                    else
                    {
                        throw new CommandExecutionFailureException(SelmeRa.RGQDeviceController.Resources.TechnicalMessages.RGQDataAcqFailure);
                    }
                }
                else
                {
                    throw new InvalidOperationException(SelmeRa.RGQDeviceController.Resources.TechnicalMessages.RGQDataAcqWrongState);
                }
            }
            catch (Exception ex)
            {
                HandleException(ex);
            }
            // HandleException always throws, so this null is never returned at run time.
            return null;
        }

        public double[] AcquireData(Channel channel, int numberOfRevolutions, bool turnSourceOff)
        {
            try
            {
                // int.MinValue means the source is off or its position unknown, so the optics are
                // homed before acquiring.
                if (activeSourcePosition == int.MinValue)
                    HomeSourcesAndDetectors();

                var result = AcquireData(channel, numberOfRevolutions);
                // Without turnSourceOff the source stays lit and activeSourcePosition still names
                // it, so a following acquisition on the same source skips moving and switching it.
                if (turnSourceOff)
                    TurnOffSource();
                return result;
            }
            catch (Exception ex)
            {
                HandleException(ex);
            }

            return null;
        }

        private void AsyncFireDataAcquired(Channel acqChannel, double[] rawData)
        {
            // Each subscriber gets its own asynchronous call with this instance, the channel and
            // the data, so a slow or throwing handler does not hold up acquisition.
            if (dataAcquired != null)
                foreach (var handler in dataAcquired.GetInvocationList())
                    new AsyncMethodInvoker(handler.DynamicInvoke).BeginInvoke(new object[] { this, new DataAcquiredEventArgs(acqChannel, rawData) }, null, null);
        }

        /////// IThermalConfiguration implementation

        public string[] RotorNames
        {
            get
            {
                // Names follow the order of the Rotors list; InitTestRgqStatus picks the first one
                // when no rotor is selected.
                return rotors.Select(r => r.Name).ToArray();
            }
        }

        public IList<Rotor> Rotors
        {
            get
            {
                // Returns the live list so callers can add rotor definitions; RotorType looks
                // names up in it.
                return rotors;
            }
        }

        public string RotorType
        {
            get
            {
                return rotorType;
            }
            set
            {
                // Setting the same name does nothing. Any other name must match a Rotors entry;
                // otherwise rotor is null and setting its Log throws NullReferenceException. The
                // rotor receives the device log, and the thermal model is then rebuilt for it.
                if (rotorType == value)
                    return;

                rotor = rotors.FirstOrDefault(r => r.Name == value);
                rotor.Log = log;
                rotorType = value;
                InitThermalModel();
            }
        }

        public double ReactionVolume
        {
            get
            {
                return reactionVolume;
            }
            set
            {
                // A changed volume rebuilds the thermal model so the coefficients match it; an
                // equal value skips the rebuild.
                if (reactionVolume != value)
                {
                    reactionVolume = value;
                    InitThermalModel();
                }
            }
        }

        public double OilVolume
        {
            get
            {
                return oilVolume;
            }
            set
            {
                // Same rebuild rule as ReactionVolume.
                if (oilVolume != value)
                {
                    oilVolume = value;
                    InitThermalModel();
                }
            }
        }

        public Dictionary<string, double> CalibratedShoots
        {
            // Returns the live dictionary, so entries added through it feed the shoot calculation
            // directly.
            get { return calibratedShoots; }
        }

        /// <exception cref="InvalidOperationException">
        /// No optics configuration has been set.
        /// </exception>
        public OpticsConfiguration OpticsConfiguration
        {
            get
            {
                // SetOpticalConfiguration must be called before this getter is used.
                if (opticsConfiguration == null)
                    throw new InvalidOperationException(string.Format(CultureInfo.InvariantCulture, SelmeRa.RGQDeviceController.Resources.TechnicalMessages.NoOpticsConfiguration));
                return opticsConfiguration;
            }
        }

        public string OTVCalibrationRotorType
        {
            get { return "72-Well Rotor"; }
        }

        public double OTVVolume
        {
            get { return OtvVolume; }
        }

        public string OTVCalibrationChannelName
        {
            // Goes through the OpticsConfiguration getter, so it throws when no configuration is
            // set. First throws when no default channel is named Green; otherwise that name is
            // returned.
            get { return OpticsConfiguration.DefaultChannels.First(dc => dc.Name == "Green").Name; }
        }

        [SuppressMessage("Microsoft.Usage", "CA1806:DoNotRaiseReservedExceptionTypes", Justification = "Only used for generating an assertion, exception is not raised.")]
        public Tuple<double, double>[] OTVCalibration
        {
            get
            {
                var msg = new RalsatraMessage(MessageKeys.SelmeRaQ_Assert_InvalidOperation_msg, Status.ToString());

                var otvCalibration = new List<Tuple<double, double>>();
                // The points are copied under the read lock and returned as (Set, Applied) pairs,
                // so a concurrent reload never exposes a half-filled list.
                OtvReadLock(
                    () => otvPoints.ToList().ForEach(otv => otvCalibration.Add(new Tuple<double, double>(otv.Set, otv.Applied))));
                return otvCalibration.ToArray();
            }
        }

        public int RotorCalibrationPosition
        {
            get
            {
                return rotorCalibrationPosition;
            }

            set
            {
                rotorCalibrationPosition = value;
            }
        }

        public void UpdateOTVCalibration(Tuple<double, double>[] newCalibration)
        {
            try
            {
                // Each pair is written at its array index, set value first and then applied value,
                // with status-free commands. The points are then read back and checked. A
                // calibration that breaks the CheckOTVPoint rules throws and sets status Error,
                // and the model is rebuilt only after a successful check.
                var i = 0;
                foreach (var otv in newCalibration)
                {
                    ExecuteCommandNoStatusUpdate(new SetTemperatureCalibrationPointCommand(i, otv.Item1));
                    ExecuteCommandNoStatusUpdate(new SetTemperatureCalibrationAppliedCommand(i, otv.Item2));
                    i++;
                }

                // Refresh the thermal model.
                ReadThermalCalibrations();
                InitThermalModel();
            }
            catch (Exception ex)
            {
                HandleException(ex);
            }
        }

        protected double GetOvershoot(double target, double previous, double ambient)
        {
            // Asks the rotor for the heating-side value. GetUndershoot uses the cooling constant
            // with the same inputs, and both pass the calibrated shoots dictionary.
            return rotor.GetCompensatedShoot(Rotor.ThermalTypeHeatingConstant, ambient, reactionVolume, oilVolume, target, previous, 3, calibratedShoots);
        }

        protected double GetUndershoot(double target, double previous, double ambient)
        {
            return rotor.GetCompensatedShoot(Rotor.ThermalTypeCoolingConstant, ambient, reactionVolume, oilVolume, target, previous, 3, calibratedShoots);
        }

        ////// Private methods

        private void SetStatusWord1(ushort word)
        {
            // The thread safety of updating the machine state is an interesting question, because there is sort of a
            // race between the thread that is updating the machine state (which is then possibly turned into
            // a status event) here and the thread that is actually sending the commands (there's no locking there).
            // The interesting thing is now why this still works - the reason is that the cycling pretty much sends
            // the commands and then keeps looping (=waiting) for a certain machine state.  As there is no other
            // thread issuing commands, only this thread updates the machine state.  As the machine state update
            // is still done synchronized with the rest of the commands, there is no race condition.  The only
            // question left is whether this thread updates the internal machine state of the very same instance of
            // this class.  As there is only one instance of this there are no question marks here either.  The
            // final conclusion is that while the update of the machine state happens in another thread than the
            // one issuing the commands, it currently is still safe.  This might change in the future, though.
            var rgqStatus = machineStatus;
            lock (statusLock)
            {
                // Unchanged words are ignored, so a repeated status fires nothing and wakes no
                // waiter.
                if (rgqStatus.HasPrimaryStatusChanged(word))
                {
                    // Both flags are worked out before SetStatus applies the word, from the
                    // fatal-error state before and after. Raised means the flag goes from clear to
                    // set, and cleared means the reverse. A raised error goes to
                    // HandleMachineError, and a cleared one is announced as a NoError warning.
                    var errorRaised = rgqStatus.FatalErrorChanged(word) && !rgqStatus.FatalError;
                    var errorCleared = rgqStatus.FatalErrorChanged(word) && rgqStatus.FatalError;
                    machineStatus.SetStatus(word);
                    var msg = new RalsatraMessage(MessageKeys.SelmeRaQ_Debug_ChangingMachineStatus_msg, rgqStatus.ToString(), machineStatus.ToString());
                    Logger.Debug(msg);

                    // Reaching the target while Heating or Cooling moves the status to Holding,
                    // which also completes a heating or cooling rate sample.
                    if (machineStatus.IsAtTargetTemperature() && (Status == SelmeRa.RGQDeviceController.Common.Status.Cooling || Status == SelmeRa.RGQDeviceController.Common.Status.Heating))
                    {
                        msg = new RalsatraMessage(MessageKeys.SelmeRaQ_Debug_TargetTemperatureReached_msg, ChamberSensorTemperature, EstimatedReactionTemperature);
                        Logger.Debug(msg);
                        Status = SelmeRa.RGQDeviceController.Common.Status.Holding;
                    }

                    // HandleMachineError can throw for a comms error; the exception then
                    // propagates out through the command call that delivered this word.
                    if (errorRaised)
                        HandleMachineError(machineStatus);
                    if (errorCleared)
                        AsyncFireMachineWarning(ErrorType.NoError);
                    // Wakes every thread waiting on statusLock so it can recheck the flags.
                    Monitor.PulseAll(statusLock);
                }
            }
        }

        private void SetStatusWord2(ushort word)
        {
            var rgqStatus = machineStatus;
            lock (statusLock)
            {
                // The secondary word carries fault bits. It only updates the status object and
                // wakes waiters, with no error handling of its own.
                if (rgqStatus.HasSecondaryStatusChanged(word))
                {
                    machineStatus.SetFaultStatus(word);
                    var msg = new RalsatraMessage(MessageKeys.SelmeRaQ_Debug_ChangingMachineStatus_msg, rgqStatus.ToString(), machineStatus.ToString());
                    Logger.Debug(msg);
                    Monitor.PulseAll(statusLock);
                }
            }
        }

        private void AsyncFireStatusChanged(SelmeRa.RGQDeviceController.Common.Status prev, SelmeRa.RGQDeviceController.Common.Status actual)
        {
            if (statusChanged != null)
                // Loop through each delegate manually instead of calling all in one go. Just in case to prevent exceptions
                // thrown by recepients to go to our code.
                foreach (var handler in statusChanged.GetInvocationList())
                    // Note that BeginInvoke() is FIRE and FORGET. If inner exceptions need to be handled, it has to be caught within the delegate code.
                    new AsyncMethodInvoker(handler.DynamicInvoke).BeginInvoke(new object[] { this, new StatusChangedEventArgs(prev, actual) }, null, null);
        }

        private void InitTestRgqStatus()
        {
            // Brings a device left running by an earlier session to rest. Temperature control is
            // turned off first because StopRotor refuses otherwise.
            if (machineStatus.IsTemperatureControlOn())
            {
                var msg = new RalsatraMessage(MessageKeys.SelmeRaQ_Info_DoingTemperatureControl_msg);
                Logger.Info(msg);
                TemperatureControlOff();
            }

            if (machineStatus.IsRotorSpinning())
            {
                var msg = new RalsatraMessage(MessageKeys.SelmeRaQ_Info_RotorSpinning_msg);
                Logger.Info(msg);

                // StopRotor needs a rotor type, so the first defined rotor is selected if none is.
                // With no rotors defined, RotorType stays null and StopRotor throws.
                if (RotorType == null)
                    foreach (var rotorName in RotorNames)
                    {
                        RotorType = rotorName;
                        break;
                    }
                StopRotor();
            }
        }

        private void CheckExecStatus()
        {
            // Only logs when the device is Offline or in Error; the command is still sent
            // afterwards.
            if (Status == SelmeRa.RGQDeviceController.Common.Status.Offline)
                Logger.Error(new RalsatraMessage(SelmeRa.RGQDeviceController.Resources.TechnicalMessages.MessageKeys.InvalidOperationOffline, Status.ToString()));

            if (Status == SelmeRa.RGQDeviceController.Common.Status.Error)
                Logger.Error(new RalsatraMessage(SelmeRa.RGQDeviceController.Resources.TechnicalMessages.MessageKeys.InvalidOperationError, Status.ToString()));
        }

        private void ExecuteCommandNoStatusUpdate(RGQCommand cmd)
        {
            // Used for reading configuration and calibration. It ignores DeviceDisconnected and
            // does not feed the reply's status word into machineStatus. A failed execution logs
            // and sets status Error without throwing.
            CheckExecStatus();

            if (!handler.Execute(cmd))
            {
                var msg = new RalsatraMessage(MessageKeys.SelmeRaQ_Error_ExcecutionFailed_msg, cmd.GetType().Name);
                Logger.Error(msg);
                Status = SelmeRa.RGQDeviceController.Common.Status.Error;
            }
        }

        private void ExecuteCommand(RGQCommand cmd)
        {
            // While disconnected the command is skipped silently, and callers then read its result
            // properties without any reply having arrived.
            if (DeviceDisconnected)
                return;

            CheckExecStatus();

            // On success the reply's status word updates the machine status, which can change
            // Status, fire events, wake waiters or throw. On failure the status becomes Error.
            if (handler.Execute(cmd))
                SetStatusWord1(cmd.Status);
            else
            {
                var msg = new RalsatraMessage(MessageKeys.SelmeRaQ_Error_ExcecutionFailed_msg, cmd.GetType().Name);
                Logger.Error(msg);
                Status = SelmeRa.RGQDeviceController.Common.Status.Error;
            }
        }

        /// <summary>
        /// Handles all RGQ machine errors, throws exceptions if needed.
        /// </summary>
        /// <param name="rgqStatus">
        /// The state of the machine.
        /// </param>
        private void HandleMachineError(RGQStatus rgqStatus)
        {
            // During StartRotor a comms error is reinterpreted: the comms flag is cleared on both
            // status objects and the rotor-stall flag is set on machineStatus, so it can be
            // handled as a recoverable stall instead of a fatal comms error.
            if (rotorCommandInProgress && rgqStatus.HasCommsError())
            {
                machineStatus.SetCommsError(false);
                rgqStatus.SetCommsError(false);
                machineStatus.SetRotorStalled(true);
            }

            // Checks run in priority order and the first match wins. A comms error fires a machine
            // error, sets Error and throws. Watchdog reset, open thermistor, open lid and air over
            // 140 each fire a machine error, set Error and return.
            if (rgqStatus.HasCommsError())
            {
                //Serial port comms problem
                AsyncFireMachineError(ErrorType.CommsError);
                Status = SelmeRa.RGQDeviceController.Common.Status.Error;
                throw new CommunicationException(SelmeRa.RGQDeviceController.Resources.TechnicalMessages.CommandUnexpectedResponse);
            }

            if (rgqStatus.IsWatchdogReset())
            {
                AsyncFireMachineError(ErrorType.WatchdogReset);
                Status = SelmeRa.RGQDeviceController.Common.Status.Error;
                return;
            }

            if (rgqStatus.IsThermistorOpenCircuit())
            {
                AsyncFireMachineError(ErrorType.ThermistorOpenCircuit);
                Status = SelmeRa.RGQDeviceController.Common.Status.Error;
                return;
            }

            if (rgqStatus.IsLidOpen())
            {
                AsyncFireMachineError(ErrorType.LidOpen);
                Status = SelmeRa.RGQDeviceController.Common.Status.Error;
                return;
            }

            if (rgqStatus.IsAirTemperatureOver140())
            {
                AsyncFireMachineError(ErrorType.AirTemperatureOver140);
                Status = SelmeRa.RGQDeviceController.Common.Status.Error;
                return;
            }

            // Jams and stalls are treated as recoverable. A single warning names the detector,
            // else the source, else the rotor. ErrorRecovery makes the next PollStatus pass call
            // AttemptErrorRecovery.
            if (rgqStatus.IsDetectorJammed() ||
                rgqStatus.IsSourceJammed() ||
                rgqStatus.IsRotorStalled())
            {
                ErrorType errorType;

                //Optics and rotor
                if (rgqStatus.IsDetectorJammed())
                    errorType = ErrorType.DetectorMotorJammed;
                else if (rgqStatus.IsSourceJammed())
                    errorType = ErrorType.SourceMotorJammed;
                else
                    errorType = ErrorType.RotorStalledOrStopped;

                AsyncFireMachineWarning(errorType);
                Status = SelmeRa.RGQDeviceController.Common.Status.ErrorRecovery;
            }
        }

        private void AttemptErrorRecovery(RGQStatus rgqStatus)
        {
            // Runs on the poller thread. A detector jam is freed by homing, moving the detector to
            // DetectorRecoveryPosition and homing again; the commands' status words refresh the
            // flags, so the check below sees the outcome. If it is still jammed, the status
            // becomes Error, a machine error fires, and the source and rotor steps are skipped.
            if (rgqStatus.IsDetectorJammed())
            {
                var msg = new RalsatraMessage(MessageKeys.SelmeRaQ_Error_DetectorJammed_msg);
                Logger.Error(msg);
                ExecuteCommand(new HomeSourcesDetectorsCommand());
                ExecuteCommand(new MoveDetectorCommand(DetectorRecoveryPosition));
                HomeSourcesAndDetectors();

                if (rgqStatus.IsDetectorJammed())
                {
                    msg = new RalsatraMessage(MessageKeys.SelmeRaQ_FatalError_DetectorMovement_msg);
                    Logger.Fatal(msg);

                    //Set status of this object to indicate hardware issues
                    Status = SelmeRa.RGQDeviceController.Common.Status.Error;
                    //Raise event to notify VM and UI

                    AsyncFireMachineError(ErrorType.DetectorMotorJammed);
                    return;
                }
                else
                {
                    msg = new RalsatraMessage(MessageKeys.SelmeRaQ_Info_DetectorMovementOk_msg);
                    Logger.Info(msg);
                    ClearError();
                }
            }

            // The source is recovered in the same way as the detector, and a success returns the
            // status to Ready.
            if (rgqStatus.IsSourceJammed())
            {
                var msg = new RalsatraMessage(MessageKeys.SelmeRaQ_Error_SourceJammed_msg);
                Logger.Error(msg);
                ExecuteCommand(new HomeSourcesDetectorsCommand());
                ExecuteCommand(new MoveSourceCommand(SourceRecoveryPosition));
                HomeSourcesAndDetectors();

                if (rgqStatus.IsSourceJammed())
                {
                    msg = new RalsatraMessage(MessageKeys.SelmeRaQ_FatalError_SourceMovement_msg);
                    Logger.Fatal(msg);

                    Status = SelmeRa.RGQDeviceController.Common.Status.Error;
                    AsyncFireMachineError(ErrorType.SourceMotorJammed);
                    return;
                }
                else
                {
                    msg = new RalsatraMessage(MessageKeys.SelmeRaQ_Info_SourceMovementOk_msg);
                    Logger.Info(msg);
                    ClearError();
                }
            }

            if (rgqStatus.IsRotorStalled())
            {
                // Up to RecoveryAttempts times, the stall flag is cleared and 3000 ms are allowed
                // through TimeBase.Delay, stopping as soon as the flag reads clear. With 3
                // attempts that fail, the last check comes after three such delays.
                var clearAttempt = 0;
                for (; clearAttempt < RecoveryAttempts; clearAttempt++)
                {
                    var msg = new RalsatraMessage(MessageKeys.SelmeRaQ_Error_RotorStalled_msg);
                    Logger.Error(msg);
                    ExecuteCommand(new ClearFlagCommand(FlagCommand.RotorStall));
                    TimeBase.Delay(3000);
                    if (!rgqStatus.IsRotorStalled())
                        break;
                }

                // Still stalled after all attempts ends in Error and a RotorStalledOrStopped
                // machine error; otherwise the status returns to Ready.
                if (rgqStatus.IsRotorStalled())
                {
                    var msg = new RalsatraMessage(MessageKeys.SelmeRaQ_FatalError_FailedToClearRotorStallFlag_msg);
                    Logger.Fatal(msg);

                    Status = SelmeRa.RGQDeviceController.Common.Status.Error;
                    AsyncFireMachineError(ErrorType.RotorStalledOrStopped);
                }
                else
                {
                    var msg = new RalsatraMessage(MessageKeys.SelmeRaQ_Info_ClearedRotorStallFlag_msg);
                    Logger.Info(msg);
                    ClearError();
                }
            }
        }

        private void ClearError()
        {
            // Leaving ErrorRecovery for Ready stops PollStatus from calling recovery on its next
            // pass.
            Status = SelmeRa.RGQDeviceController.Common.Status.Ready;
        }

        /// <summary>
        /// Asynchronously calls the <see cref="MachineWarningEvent"/> event.
        /// </summary>
        /// <param name="errorType">
        /// The detected error.
        /// </param>
        protected void AsyncFireMachineWarning(ErrorType errorType)
        {
            if (machineWarning != null)
                // Loop through each delegate manually instead of calling all in one go. Just in case to prevent exceptions
                // thrown by recepients to go to our code.
                foreach (var handler in machineWarning.GetInvocationList())
                    // Note that BeginInvoke() is FIRE and FORGET. If inner exceptions need to be handled, it has to be caught within the delegate code.
                    new AsyncMethodInvoker(handler.DynamicInvoke).BeginInvoke(new object[] { this, new MachineErrorEventArgs(errorType) }, null, null);
        }

        /// <summary>
        /// Asynchronously calls the <see cref="MachineErrorEvent"/> event.
        /// </summary>
        /// <param name="errorType">
        /// The detected error.
        /// </param>
        protected void AsyncFireMachineError(ErrorType errorType)
        {
            if (machineError != null)
                // Loop through each delegate manually instead of calling all in one go. Just in case to prevent exceptions
                // thrown by recepients to go to our code.
                foreach (var handler in machineError.GetInvocationList())
                    // Note that BeginInvoke() is FIRE and FORGET. If inner exceptions need to be handled, it has to be caught within the delegate code.
                    new AsyncMethodInvoker(handler.DynamicInvoke).BeginInvoke(new object[] { this, new MachineErrorEventArgs(errorType) }, null, null);
        }

        private void HandleException(Exception ex)
        {
            // Always throws. With no registered type it rethrows the original exception; otherwise
            // it throws a new instance of the registered type, built from the message with the
            // original as inner exception. The returns in callers after their catch blocks depend
            // on this.
            if (registeredExceptionType == null)
                throw ex;
            throw Activator.CreateInstance(registeredExceptionType, ex.Message, ex) as Exception;
        }

        private void InitDeviceInfo()
        {
            var msg = new RalsatraMessage(MessageKeys.SelmeRaQ_Debug_InitializingCycler_msg, serialPortName);
            Logger.Info(msg);

            // Firmware Version
            var versionChk = new GetVersionCommand();
            //Read directly from controller without interference via controllers
            ExecuteCommandNoStatusUpdate(versionChk);

            // Firmware Date
            var datechk = new GetMachineDateCommand();
            //Read directly from controller without interference via controllers
            ExecuteCommandNoStatusUpdate(datechk);

            // Serial Number
            var serialchk = new GetMachineSerialCommand();
            //Read directly from controller without interference via controllers
            ExecuteCommandNoStatusUpdate(serialchk);

            //Distribution Channel
            var distributionchk = new GetDistributorChannelCommand();
            //Read directly from controller without interference via controllers
            ExecuteCommandNoStatusUpdate(distributionchk);


            // BuildMonth and BuildYear decode one month count that starts at 1. A value of 14
            // gives month (13 % 12) + 1 = 2 and year 2000 + 13 / 12, one year above the base.
            deviceInfo = new Info
                {
                    //Grab firmware version info from commands sent above
                    FirmwareVersionMajor = versionChk.HardwareVersionMajor,
                    FirmwareVersionMinor = versionChk.HardwareVersionMinor,
                    FirmwareVersionBuild = versionChk.SoftwareVersion,

                    DistributionChannel = distributionchk.ChannelSelect,
                    BuildMonth = (datechk.Date - 1) % 12 + 1,
                    BuildYear = 2000 + (datechk.Date - 1) / 12,
                };

            // The serial is the month, then the year modulo 100, then the device number, with one
            // 0 inserted when the number is below 100. Month 3, year part 15 and number 45 give
            // 315045, number 123 gives 315123, and number 5 gives 31505. Neither the month nor the
            // year part is padded.
            if (serialchk.SerialNumber < 100)
                deviceInfo.SerialNumber = string.Format(CultureInfo.InvariantCulture, "{0}{1}0{2}", deviceInfo.BuildMonth, deviceInfo.BuildYear % 100, serialchk.SerialNumber);
            else
                deviceInfo.SerialNumber = string.Format(CultureInfo.InvariantCulture, "{0}{1}{2}", deviceInfo.BuildMonth, deviceInfo.BuildYear % 100, serialchk.SerialNumber);

            // The serial number is then used to tag this instrument's log output.
            log.InstrumentScopeIdentifier = deviceInfo.SerialNumber;

            // Get current optics configuration from controller
            var opticsCmd = new GetOpticsConfigCommand();
            ExecuteCommandNoStatusUpdate(opticsCmd);

            deviceInfo.OpticsConfigurationKey = opticsCmd.OpticsConfig;

            msg = new RalsatraMessage(MessageKeys.SelmeRaQ_Debug_Firmware_msg, deviceInfo.ModelDescription, deviceInfo.SerialNumber, deviceInfo.BuildDate, deviceInfo.FirmwareVersionMajor, deviceInfo.FirmwareVersionMinor, deviceInfo.FirmwareVersionBuild, deviceInfo.DistributionChannel, serialPortName);
            Logger.Info(msg);

            //Used to clear the flag bit that is set on startup of machine
            ExecuteCommandNoStatusUpdate(new ClearFlagCommand(FlagCommand.Reset));
        }

        private void ReadThermalCalibrations()
        {
            var msg = new RalsatraMessage(MessageKeys.SelmeRaQ_Debug_ReadingThermalCalibrations_msg);
            Logger.Debug(msg);
            // Under the write lock the list is cleared, and points 0 to 2 are read and checked in
            // order. The first invalid point sets Error, fires InvalidCalibration and throws,
            // leaving only the points read so far in the list. The finally block in OtvWriteLock
            // still releases the lock.
            OtvWriteLock(() =>
                {
                    otvPoints.Clear();
                    for (var i = 0; i < 3; i++)
                    {
                        var otvPoint = GetOTVCalibration(i);
                        otvPoints.Add(otvPoint);
                        msg = new RalsatraMessage(MessageKeys.SelmeRaQ_Debug_OTVCompensation_msg, i, otvPoint.Set, otvPoint.Applied);
                        Logger.Info(msg);

                        if (!CheckOTVPoint(i, otvPoint))
                        {
                            Status = SelmeRa.RGQDeviceController.Common.Status.Error;
                            AsyncFireMachineError(ErrorType.InvalidCalibration);
                            throw new InvalidOperationException(SelmeRa.RGQDeviceController.Resources.TechnicalMessages.InvalidOTVPoints);
                        }
                    }
                });
            msg = new RalsatraMessage(MessageKeys.SelmeRaQ_Debug_ReadingThermalCalibrationsDone_msg);
            Logger.Debug(msg);
        }

        /// <summary>
        /// Reads a calibrated shoot value from the device and stores it under the given name.
        /// </summary>
        /// <param name="name">
        /// Name of the calibrated shoot.
        /// </param>
        /// <param name="position">
        /// Position of the value on the device.
        /// </param>
        public void AddCalibratedShoot(string name, int position)
        {
            // An empty name or a negative position is ignored without any message. A value is
            // stored only when the device reports one, and it replaces an earlier value stored
            // under the same name.
            if (!string.IsNullOrEmpty(name) && position >= 0)
            {
                var cmd = new GetCalibratedOvershootCommand(position);
                ExecuteCommandNoStatusUpdate(cmd);
                if (cmd.HasOvershoot)
                {
                    var msg = new RalsatraMessage(MessageKeys.SelmeRaQ_Debug_AddShootCalibration_msg, name, cmd.Overshoot);
                    Logger.Info(msg);
                    calibratedShoots[name] = cmd.Overshoot;
                }
            }
        }

        private void HomeSourcesAndDetectors()
        {
            // Home Sources and Detectors
            ExecuteCommand(new HomeSourcesDetectorsCommand());
            // After homing neither position is known, so both go to int.MinValue. TurnOnSource and
            // SelectDetector then always send their commands, and TurnOffSource treats the source
            // as off.
            activeSourcePosition = int.MinValue;
            activeDetectorPosition = int.MinValue;
        }

        private void SelectSource(Source source)
        {
            // The check uses activeSourcePosition, which TurnOnSource sets when it lights a
            // source. AcquireData calls this method and TurnOnSource as a pair, so a matching
            // value means the source is both in place and lit.
            if (activeSourcePosition == source.Position)
            {
                var msg = new RalsatraMessage(MessageKeys.SelmeRaQ_Debug_SourceAlreadyDetected_msg, source.ToString());
                Logger.Debug(msg);
                return;
            }

            var selectMsg = new RalsatraMessage(MessageKeys.SelmeRaQ_Debug_SelectingSource_msg, source.ToString());
            Logger.Debug(selectMsg);
            ExecuteCommand(new MoveSourceCommand(source.Position));
        }

        private void SelectDetector(Detector detector)
        {
            if (activeDetectorPosition == detector.Position)
            {
                var msg = new RalsatraMessage(MessageKeys.SelmeRaQ_Debug_DetectorAlreadyDetected_msg, detector.ToString());
                Logger.Debug(msg);
                return;
            }

            var selectMsg = new RalsatraMessage(MessageKeys.SelmeRaQ_Debug_SelectingDetector_msg, detector.ToString());
            Logger.Debug(selectMsg);
            ExecuteCommand(new MoveDetectorCommand(detector.Position));
            activeDetectorPosition = detector.Position;
        }

        private void TurnOnSource(Source source)
        {
            // A matching position means this source is already lit, so no command is sent.
            if (activeSourcePosition == source.Position)
            {
                var msg = new RalsatraMessage(MessageKeys.SelmeRaQ_Debug_SourceAlreadySwitchedOn_msg, source.ToString());
                Logger.Debug(msg);
                return;
            }
            var switchMsg = new RalsatraMessage(MessageKeys.SelmeRaQ_Debug_SwitchingSourceOn_msg, source.ToString());
            Logger.Debug(switchMsg);
            ExecuteCommand(new TurnOnSourceCommand(source.Position));
            activeSourcePosition = source.Position;
        }

        private void TurnOffSource()
        {
            // int.MinValue already means off or unknown, so no command is sent.
            if (activeSourcePosition == int.MinValue)
            {
                var msg = new RalsatraMessage(MessageKeys.SelmeRaQ_Debug_SourceAlreadySwitchedOff_msg);
                Logger.Debug(msg);
                return;
            }
            var switchMsg = new RalsatraMessage(MessageKeys.SelmeRaQ_Debug_SwitchingSourceOff_msg);
            Logger.Debug(switchMsg);
            ExecuteCommand(new TurnOffSourceCommand());
            activeSourcePosition = int.MinValue;
        }


        private void TemperatureControlOff()
        {
            //Get latest machine status flags
            UpdateStatus();
            // The flag was refreshed just above. After the off command the method blocks until a
            // status update shows the rotor stopped, rechecking at least every 5 seconds; the wait
            // has no overall limit.
            if (machineStatus.IsTemperatureControlOn())
            {
                ExecuteCommand(new TurnOffTempControlCommand());
                lock (statusLock)
                    while (machineStatus.IsRotorSpinning())
                        Monitor.Wait(statusLock, 5000);
            }
            else
            {
                var msg = new RalsatraMessage(MessageKeys.SelmeRaQ_Debug_TemperatureAlreadySwitchedOff_msg);
                Logger.Debug(msg);
            }
        }

        /// <summary>
        /// This method initializes the thermal model but only if the machine is configured (i.e. a rotor is
        /// selected), else does nothing.
        /// </summary>
        [SuppressMessage("Microsoft.Reliability", "CA2002:DoNotLockOnObjectsWithWeakIdentity", Justification = "Intentionally locked on meta-class.")]
        [SuppressMessage("Microsoft.Usage", "CA1806:DoNotRaiseReservedExceptionTypes", Justification = "Only used for generating an assertion, exception is not raised.")]
        private void InitThermalModel()
        {
            if (rotor != null)
            {
                var assertMsg = new RalsatraMessage(MessageKeys.SelmeRaQ_Assert_CalibrationValuesNotRead_msg);
                // Locking on the filter type serializes this method with UpdateThermalModel on the
                // poller. The filter is fully built before it is published to the field. Its
                // coefficients come from the rotor for the current reaction volume, and the
                // current OTV points are passed in.
                lock (typeof(ReactionTemperatureFilter))
                {
                    // The old filter is not copied, since the change of volume or rotor configuration
                    // doesn't change much
                    var filter = new ReactionTemperatureFilter(
                        otvPoints,
                        rotor.GetAirHeatingCoefficient(reactionVolume),
                        rotor.GetAirCoolingCoefficient(reactionVolume),
                        rotor.GetSampleHeatingCoefficient(reactionVolume),
                        rotor.GetSampleCoolingCoefficient(reactionVolume));
                    filter.TimeBase = timeSource;
                    temperatureFilter = filter;
                }

                var msg = new RalsatraMessage(MessageKeys.SelmeRaQ_Debug_AirHeatingCoefficient_msg, temperatureFilter.TubeFilter.HeatingCoefficient);
                Logger.Debug(msg);
                msg = new RalsatraMessage(MessageKeys.SelmeRaQ_Debug_AirCoolingCoefficient_msg, temperatureFilter.TubeFilter.CoolingCoefficient);
                Logger.Debug(msg);
                msg = new RalsatraMessage(MessageKeys.SelmeRaQ_Debug_ReactionHeatingCoefficient_msg, temperatureFilter.SampleFilter.HeatingCoefficient);
                Logger.Debug(msg);
                msg = new RalsatraMessage(MessageKeys.SelmeRaQ_Debug_ReactionCoolingCoefficient_msg, temperatureFilter.SampleFilter.CoolingCoefficient);
                Logger.Debug(msg);
            }
        }

        /// <summary>
        /// This method updates the thermal model machine temperatures, the estimated reaction temperature and the
        /// sample bank/ambient temperatures.
        /// </summary>
        [SuppressMessage("Microsoft.Reliability", "CA2002:DoNotLockOnObjectsWithWeakIdentity", Justification = "Intentionally locked on meta-class.")]
        private void UpdateThermalModel()
        {
            // Feeds the cooling-flap state and the chamber reading into the filter and stores the
            // compensated estimate. Without a filter, the estimate keeps its last value.
            lock (typeof(ReactionTemperatureFilter))
            {
                if (temperatureFilter != null)
                {
                    temperatureFilter.SetCoolingFlapOpen(machineStatus.IsCoolingFlapOpen());
                    temperatureFilter.HeatBlockTemperature = chamberSensorTemperature;
                    estimatedReactionTemperature = temperatureFilter.Compensation.GetTemperature(chamberSensorTemperature);
                }
            }
        }

        private OTVPoint GetOTVCalibration(int index)
        {
            var getTempCmd = new GetTemperatureCalibrationPointCommand(index);
            var getAppliedCmd = new GetTemperatureCalibrationAppliedCommand(index);

            // Reads the set and applied temperatures of one point with status-free commands.
            ExecuteCommandNoStatusUpdate(getTempCmd);
            ExecuteCommandNoStatusUpdate(getAppliedCmd);
            return new OTVPoint(getTempCmd.Value, getAppliedCmd.Value);
        }

        private bool CheckOTVPoint(int index, OTVPoint otvPoint)
        {
            // range check
            //
            RalsatraMessage msg;
            // Applied must lie within OtvAppliedRange and between Set and Set plus this point's
            // OtvMaxOffsets entry, and index must be 0 to 2. Example for index 1: Set 60 with
            // Applied 62.5 passes, since 60 <= 62.5 <= 63.5, while Applied 64 or 59 fails.
            if (otvPoint.Applied < OtvAppliedRange[0] || otvPoint.Applied > OtvAppliedRange[1])
            {
                msg = new RalsatraMessage(MessageKeys.SelmeRaQ_Error_PointOutsideRange_msg, index, otvPoint.Applied, OtvAppliedRange[0], OtvAppliedRange[1]);
                Logger.Error(msg);
                return false;
            }

            if (otvPoint.Applied < otvPoint.Set || otvPoint.Applied > otvPoint.Set + OtvMaxOffsets[index])
            {
                msg = new RalsatraMessage(MessageKeys.SelmeRaQ_Error_PointOutsideRange_msg, index, otvPoint.Applied, otvPoint.Set, otvPoint.Set + OtvMaxOffsets[index]);
                Logger.Error(msg);
                return false;
            }
            return true;
        }

        private void OtvReadLock(Action action)
        {
            // The lock is released in a finally block, so an exception from the action cannot
            // leave it held; OtvWriteLock works the same way for the write side.
            otvLock.EnterReadLock();
            try
            {
                action();
            }
            finally
            {
                otvLock.ExitReadLock();
            }
        }

        private void OtvWriteLock(Action action)
        {
            otvLock.EnterWriteLock();
            try
            {
                action();
            }
            finally
            {
                otvLock.ExitWriteLock();
            }
        }

        private ILog Logger
        {
            get
            {
                return log;
            }
        }

        private static void RemoveOutliers(IList<int> data, double stdDevMultiplier)
        {
            // Mean and deviation are taken once over the whole list. Every index whose distance
            // from the mean exceeds multiplier times deviation is then collected. Removing in
            // reverse index order keeps the remaining collected indices valid. Example: with mean
            // 100 and deviation 10, multiplier 3 drops values below 70 or above 130.
            var avg = Statistics.Mean(data);
            var stdDev = Statistics.StandardDeviation(data);
            var outliers = new List<int>();
            for (var i = 0; i <= data.Count - 1; i++)
                if (Math.Abs(data[i] - avg) > stdDevMultiplier * stdDev)
                    outliers.Add(i);
            outliers.Reverse();
            foreach (var i in outliers)
                data.RemoveAt(i);
        }

        protected void PollStatus()
        {
            // Runs until disposal starts or the device is marked disconnected, which is how Close
            // stops it. Each pass first attempts recovery when the status is ErrorRecovery, then
            // refreshes both status words, the temperatures and the thermal model, and then waits
            // StatusPollIntervalMilliseconds on the time base.
            while (!disposing && !disposed && !deviceDisconnected)
            {
                try
                {
                    if (Status == SelmeRa.RGQDeviceController.Common.Status.ErrorRecovery)
                        AttemptErrorRecovery(machineStatus);

                    UpdateStatus();
                    ReadTemperatures();
                    UpdateThermalModel();
                }
                catch (ThreadInterruptedException)
                {
                    // Thread was stopped on purpose, so shut down in a timely manner.
                    break;
                }
                catch (ThreadAbortException)
                {
                    // Resetting the abort lets the thread leave the loop normally instead of being
                    // torn down.
                    Thread.ResetAbort();
                    break;
                }
                catch (CommandExecutionFailureException ex)
                {
                    // This may happen if we ask for more status while the device is already doing something.
                    var msg = new RalsatraMessage(MessageKeys.SelmeRaQ_Warning_CommandExecutionFailure_msg, ex.Message);
                    Logger.Warn(msg);
                }
                catch (IOException ex)
                {
                    // Close joins this thread, so it is started on another thread; run here, it
                    // would wait on its own Join.
                    var msg = new RalsatraMessage(MessageKeys.SelmeRaQ_FatalError_IOException_msg, ex.Message);
                    Logger.Fatal(msg);

                    // Close the device asynchronously because we are going to exit this method anyway.
                    new MethodInvoker(Close).BeginInvoke(null, null);
                    break;
                }
                catch (Exception ex)
                {
                    var msg = new RalsatraMessage(MessageKeys.SelmeRaQ_FatalError_UnhandledException_msg, ex.Message);
                    Logger.Fatal(msg);

                    // Close the device asynchronously because we are going to exit this method anyway.
                    new MethodInvoker(Close).BeginInvoke(null, null);
                    break;
                }

                TimeBase.Delay(StatusPollIntervalMilliseconds);
            }
        }

        private void UpdateStatus()
        {
            // The polled command updates the primary status word, the second command the secondary one.
            var cmd = new GetStatusCommand();
            ExecuteCommand(cmd);

            var cmd2 = new GetStatus2Command();
            ExecuteCommand(cmd2);
            // The second command's own status word also passes through SetStatusWord1 inside
            // ExecuteCommand; its secondary word is applied here.
            SetStatusWord2(cmd2.StatusWord2);
        }

        private void ReadTemperatures()
        {
            var cmd = new GetTemperatureCommand();
            ExecuteCommand(cmd);

            // The raw chamber value is in hundredths of a degree, so 9512 becomes 95.12.
            chamberSensorTemperature = cmd.Temperature / 100d;

            var ambchk = new GetAmbientTemperatureCommand();
            ExecuteCommand(ambchk);

            // The raw ambient value is in tenths of a degree, so 235 becomes 23.5.
            ambientTemperature = ambchk.ADCValue / 10d;
        }

        /// <summary>
        /// Records the heating and cooling rates measured between status changes.
        /// </summary>
        /// <param name="prevStatus">
        /// The previous status.
        /// </param>
        /// <param name="actualStatus">
        /// The new status.
        /// </param>
        private void UpdateHeatExchangeRates(Status prevStatus, Status actualStatus)
        {
            // Entering Cooling or Heating pushes the time and current temperatures as the start of
            // a sample.
            if (actualStatus == SelmeRa.RGQDeviceController.Common.Status.Cooling)
            {
                var temperatures = new TemperatureLogEntry
                    {
                        Timestamp = DateTime.Now,
                        AmbientTemperature = ambientTemperature,
                        ChamberSensorTemperature = chamberSensorTemperature,
                    };
                coolingStartTemperatures.Push(temperatures);
            }
            else if (actualStatus == SelmeRa.RGQDeviceController.Common.Status.Heating)
            {
                var temperatures = new TemperatureLogEntry
                    {
                        Timestamp = DateTime.Now,
                        AmbientTemperature = ambientTemperature,
                        ChamberSensorTemperature = chamberSensorTemperature,
                    };
                heatingStartTemperatures.Push(temperatures);
            }

            // Leaving Cooling pops its start entry and records the drop per scaled second. From 95
            // down to 60 over 25 seconds with Scale 1 gives 35 / 25 = 1.4. Each entry into a state
            // pushes once and each exit pops once, because the Status setter ignores unchanged
            // values. Only the last HeatExchangeSampleCount rates are kept.
            if (prevStatus == SelmeRa.RGQDeviceController.Common.Status.Cooling && actualStatus != SelmeRa.RGQDeviceController.Common.Status.Cooling)
            {
                var temperatures = coolingStartTemperatures.Pop();
                var elapsed = DateTime.Now - temperatures.Timestamp;
                lock (coolingRates)
                {
                    coolingRates.Enqueue((temperatures.ChamberSensorTemperature - chamberSensorTemperature) / (TimeBase.Scale * elapsed.TotalSeconds));
                    if (coolingRates.Count > HeatExchangeSampleCount)
                        coolingRates.Dequeue();
                }
            }
            else if (prevStatus == SelmeRa.RGQDeviceController.Common.Status.Heating && actualStatus != SelmeRa.RGQDeviceController.Common.Status.Heating)
            {
                // The heating rate uses end minus start, so a rise gives a positive value, trimmed
                // in the same way as the cooling rates.
                var temperatures = heatingStartTemperatures.Pop();
                var elapsed = DateTime.Now - temperatures.Timestamp;
                lock (heatingRates)
                {
                    heatingRates.Enqueue((chamberSensorTemperature - temperatures.ChamberSensorTemperature) / (TimeBase.Scale * elapsed.TotalSeconds));
                    if (heatingRates.Count > HeatExchangeSampleCount)
                        heatingRates.Dequeue();
                }
            }
        }
    }
}
