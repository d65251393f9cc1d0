/*
 * Drives a real-time cycler device through commands run one at a time on a background executor
 * thread. Public calls such as Initialize, Execute or ExecuteOTVRun only validate their input and
 * queue a handler; the handler's notifications go onto a second queue and are delivered on an
 * event thread, except RunExecFailure, which is raised directly. A run walks the profile's steps
 * in order and turns hold, acquisition and gain steps into device calls. Meanwhile a one-second
 * timer logs a reference temperature, computed as a five-second time-weighted average of
 * temperature settings and the device's own estimate. Abort clears pending commands and sets a
 * flag that the step loop and the hold wait check; the run then aborts its own thread, and finally
 * blocks do the cleanup, send the completion events and reset the flags.
 */
#define CODE_ANALYSIS

using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading;
using Qiagen.ApplicationFramework.Foundation.Exceptions;
using Qiagen.ApplicationFramework.Internationalization;
using SelmeRa.RGQDeviceController.Common;
using SelmeRa.RGQDeviceController.Common.Types;
using SelmeRa.RGQDeviceController.Device.ThermalModel;
using SelmeRa.RGQDeviceController.Engine.Run;
using SelmeRa.RGQDeviceController.Engine.CyclingEngine.OpticalTemperatureVerification;
using static SelmeRa.RGQDeviceController.Resources.ErrorMessages.MessageKeys;
using static SelmeRa.RGQDeviceController.Resources.LogMessages.MessageKeys;

namespace SelmeRa.RGQDeviceController.Engine.CyclingEngine
{
    /// <summary>
    /// Owns the device, the two worker threads with their queues, and the temperature history. The
    /// timer thread and the executor thread share that history under a lock on temperatureStates.
    /// </summary>
    public class CyclingEngine : ICyclingEngine, IDeviceHolder, IDisposable
    {
        #region --- constructor/destructor ---

        /// <summary>
        /// Sets up the temperature history for the public constructor: a five-second window and two
        /// empty parallel lists of times and values. Both ramping flags start true, and
        /// temperatureSetting starts at the NoTemperature marker, so the first SetTemperature
        /// always counts as a change.
        /// </summary>
        private CyclingEngine()
        {
            waitTime = new TimeSpan(0, 0, 5);

            temperatureStates = new List<DateTime>();
            temperatures = new List<double>();

            previousRamping = true;
            ramping = true;

            temperatureSetting = NoTemperature;
        }

        /// <summary>
        /// Starts both worker loops and then subscribes to the device's error, warning, data and
        /// status events. Those handlers run on whatever thread the device raises them from, not on
        /// the engine's own threads.
        /// </summary>
        public CyclingEngine(IRealtimeCyclerDevice device, ILog log)
            : this()
        {
            _device = device;
            _log = log;
            _executorLoopTaskQueue = new ThreadSafeQueue<Task<CyclingEngineCommandHandler, object>>(TaskQueueCapacity);
            _eventHandlingLoopTaskQueue = new ThreadSafeQueue<Task<object, object>>(TaskQueueCapacity);

            // Both threads copy the creating thread's culture, so message formatting matches the
            // caller's. Both are background threads, so they do not keep the process alive, and
            // both get the same name built from the port name.
            _executorThread = new Thread(ExecutorThreadProcess)
            {
                CurrentCulture = Thread.CurrentThread.CurrentCulture,
                Name = EngineHandlerThreadName + device.PortName,
                IsBackground = true
            };
            _executorThread.Start();
            _eventHandlingLoopThread = new Thread(EventhandlerProcess)
            {
                CurrentCulture = Thread.CurrentThread.CurrentCulture,
                Name = EngineHandlerThreadName + device.PortName,
                IsBackground = true
            };
            _eventHandlingLoopThread.Start();

            _device.MachineErrorEvent += DeviceMachineError;
            _device.MachineWarningEvent += DeviceMachineWarning;
            _device.DataAcquiredEvent += DeviceDataAcquired;
            _device.StatusChangedEvent += DeviceStatusChanged;
        }

        /// <summary>
        /// Runs only when Dispose was never called, because Dispose suppresses finalization. It
        /// passes false, so only a running run's thread is aborted; the queues and the device are
        /// left alone.
        /// </summary>
        ~CyclingEngine()
        {
            Dispose(false);
        }

        /// <summary>
        /// _disposed makes repeated calls do nothing. The teardown runs on a new background thread,
        /// so the caller does not wait through the two joins of up to 30 seconds each.
        /// </summary>
        public void Dispose()
        {
            if (!this._disposed)
            {
                this._disposed = true;

                GC.SuppressFinalize(this);

                Thread cleanupThread = new Thread(DisposeExplicit)
                {
                    CurrentCulture = Thread.CurrentThread.CurrentCulture,
                    Name = EngineHandlerThreadName,
                    IsBackground = true
                };
                cleanupThread.Start();
            }
        }

        private void DisposeExplicit()
        {
            Dispose(true);
        }

        /// <summary>
        /// Teardown shared by Dispose and the finalizer. A running run is aborted first, which
        /// makes ExecuteProfile record the Aborted status and run its device cleanup. When
        /// explicitly is true, each queue is disposed before its thread is joined with a 30-second
        /// limit, and the device is disposed last, and only if it implements IDisposable.
        /// </summary>
        private void Dispose(bool explicitly)
        {
            if (IsExecutingRun)
            {
                QiagenMessage msg = new QiagenMessage(CyclingEngine_Info_Dispose_AbortExecutorThread_msg);
                Log.Info(msg);
                _executorThread.Abort();
            }

            if (explicitly)
            {
                _executorLoopTaskQueue.Dispose();
                _executorThread.Join(new TimeSpan(0, 0, 30));
                _eventHandlingLoopTaskQueue.Dispose();
                _eventHandlingLoopThread.Join(new TimeSpan(0, 0, 30));
                (_device as IDisposable)?.Dispose();
            }

            _disposed = true;
        }

        #endregion


        #region --- public properties ---

        public IRunStructure ExecutingRun => _runStructure;

        public bool IsExecutingRun => _runIsExecuted;

        /// <summary>
        /// The setter checks the name against the device's configured rotors. It throws a
        /// QiagenException when no rotors are configured or none has exactly that name; only a
        /// matching name reaches the device. ExecuteOTVRun goes through this check both when it
        /// switches rotors and when it switches back.
        /// </summary>
        public string RotorType
        {
            get { return _device.RotorType; }
            set
            {
                if (_device.Rotors.Count == 0)
                {
                    throw new QiagenException(new QiagenMessage(CyclingEngine_NoRotorsConfigured));
                }

                if ((_device.Rotors.FirstOrDefault(r => r.Name == value)) == null)
                {
                    throw new QiagenException(new QiagenMessage(CyclingEngine_RequestedRotorNotConfigured));
                }
                _device.RotorType = value;
            }
        }

        public double OilVolume
        {
            get { return _device.OilVolume; }
            set { _device.OilVolume = value; }
        }

        public double ReactionVolume
        {
            get { return _device.ReactionVolume; }
            set { _device.ReactionVolume = value; }
        }

        /// <summary>
        /// While a run is executing, both estimates add the cleanup time to the run's own figure;
        /// otherwise they are zero. Example: a CoolingRate of 2 gives 28 seconds of cleanup, so an
        /// EstimatedTime of 30 minutes is reported as 30:28.
        /// </summary>
        public TimeSpan EstimatedRunTime
        {
            get { return _runIsExecuted && ExecutingRun != null ? ExecutingRun.EstimatedTime.Add(EstimatedCleanupTime()) : TimeSpan.Zero; }
        }

        public TimeSpan TimeRemaining
        {
            get { return _runIsExecuted && ExecutingRun != null ? ExecutingRun.TimeRemaining.Add(EstimatedCleanupTime()) : TimeSpan.Zero; }
        }

        public TimeSpan TimePassed
        {
            // The cleanup term is in both operands and cancels out: with 60 minutes estimated and
            // 20 remaining, (60:00 + c) - (20:00 + c) gives 40 minutes passed.
            get { return _runIsExecuted && ExecutingRun != null ? EstimatedRunTime - TimeRemaining : TimeSpan.Zero; }
        }

        /// <summary>
        /// True when the last command was ended by a thread abort, until the next command starts.
        /// </summary>
        public bool IsCommandAborted => _commandAborted;

        public Status State => Device.Status;

        public string SerialNumber => Device.DeviceInfo.SerialNumber;

        public string UsedPortName => Device.PortName;

        /// <summary>
        /// Setting this also passes the flag on to the device when there is one. The hold wait
        /// checks the flag every half second and throws once it is true, and the end of a run skips
        /// the device cleanup while it is set.
        /// </summary>
        public bool DeviceDisconnected
        {
            get { return _deviceDisconnected; }
            set
            {
                _deviceDisconnected = value;
                if (_device != null)
                {
                    _device.DeviceDisconnected = _deviceDisconnected;
                }
            }
        }
        #endregion

        #region --- public member functions ---

        /// <summary>
        /// Like Cleanup, Execute, ExecuteOTVRun and UpdateOTVCalibration, this only queues a
        /// handler for the executor thread and returns at once. The result comes later through
        /// events such as InitDone.
        /// </summary>
        public void Initialize()
        {
            QiagenMessage m;
            m = new QiagenMessage(CyclingEngine_Debug_InitializeCalled_msg);
            this.Log.Debug(m);
            var commandHandler = new Task<CyclingEngineCommandHandler, object>(Initialize, null);
            Log.Debug(new QiagenMessage(CyclingEngine_Debug_InitializeDelegating_msg));
            _executorLoopTaskQueue.Enqueue(commandHandler);
        }

        public void Cleanup()
        {
            QiagenMessage m;
            m = new QiagenMessage(CyclingEngine_Debug_CleanupCalled_msg);
            this.Log.Debug(m);
            var commandHandler = new Task<CyclingEngineCommandHandler, object>(Cleanup, null);
            Log.Debug(new QiagenMessage(CyclingEngine_Debug_CleanupDelegating_msg));
            _executorLoopTaskQueue.Enqueue(commandHandler);
        }

        /// <summary>
        /// Passes the exception type on to the device and keeps it in _exceptionType.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA1806:DoNotRaiseReservedExceptionTypes", Justification = "Only used for generating an assertion, exception is not raised.")]
        public void RegisterExceptionType(Type exceptionType)
        {
            var m = new QiagenMessage(CyclingEngine_RegisterExceptionType_msg);
            Device.RegisterExceptionType(exceptionType);
            _exceptionType = exceptionType;
        }

        /// <summary>
        /// Drops every queued command that has not started yet. A running command is not
        /// interrupted here. When a run is executing, _abortRun is set: ExecuteProfile sees it
        /// before its next step, and the hold wait sees it within half a second. With no run
        /// executing the flag stays false, so a command that is already running, such as Cleanup,
        /// finishes normally.
        /// </summary>
        public void Abort()
        {
            QiagenMessage m;
            m = new QiagenMessage(CyclingEngine_Debug_AbortCalled_msg);
            Log.Debug(m);
            _executorLoopTaskQueue.Clear();

            if (_executorThread != null && _runIsExecuted)
            {
                _abortRun = true;
            }
        }

        /// <summary>
        /// Checks for configured rotors and calibrated shoots on the caller's thread and throws
        /// before anything is queued, so a rejected run raises no events.
        /// </summary>
        public void Execute(IRunStructure runStructure)
        {
            if (Device.Rotors.Count == 0)
            {
                throw new QiagenException(new QiagenMessage(CyclingEngine_NoRotorsConfigured));
            }
            if (Device.CalibratedShoots.Count == 0)
            {
                throw new QiagenException(new QiagenMessage(CyclingEngine_NoShootsConfigured));
            }

            QiagenMessage m;
            m = new QiagenMessage(CyclingEngine_Debug_ExecuteCalled_msg);
            this.Log.Debug(m);
            var commandHandler = new Task<CyclingEngineCommandHandler, object>(ExecuteProfile, runStructure);
            Log.Debug(new QiagenMessage(CyclingEngine_Debug_ExecuteDelegating_msg));
            _executorLoopTaskQueue.Enqueue(commandHandler);
        }

        /// <summary>
        /// The nominal melting points go unchanged to the queued handler, which builds the
        /// calibration profile from them and runs it.
        /// </summary>
        public void ExecuteOTVRun(double[] meltingPointsNominal)
        {
            QiagenMessage m;
            m = new QiagenMessage(CyclingEngine_Debug_ExecuteOTVRunCalled_msg);
            this.Log.Debug(m);
            var commandHandler = new Task<CyclingEngineCommandHandler, object>(ExecuteOTVRun, meltingPointsNominal);
            Log.Debug(new QiagenMessage(CyclingEngine_Debug_ExecuteOTVRunDelegating_msg));
            _executorLoopTaskQueue.Enqueue(commandHandler);
        }

        /// <summary>
        /// The new points are committed on the executor thread, and OTVCommitted reports whether
        /// the device accepted them.
        /// </summary>
        public void UpdateOTVCalibration(Tuple<double, double>[] newCalibration)
        {
            QiagenMessage m;
            m = new QiagenMessage(CyclingEngine_Debug_UpdateOTVCalibrationCalled_msg);
            this.Log.Debug(m);
            var commandHandler = new Task<CyclingEngineCommandHandler, object>(UpdateOTVCalibration, newCalibration);
            Log.Debug(new QiagenMessage(CyclingEngine_Debug_UpdateOTVCalibrationDelegating_msg));
            _executorLoopTaskQueue.Enqueue(commandHandler);
        }

        #endregion

        #region --- public accessors ---

        public IRealtimeCyclerDevice Device => _device;

        public ILog Log => _log;

        #endregion

        #region --- public events ---

        /// <summary>
        /// Each custom event here takes a single subscriber. Adding a second handler throws
        /// InvalidOperationException, and remove clears the handler whatever delegate is passed.
        /// The same rule holds for every event below except RunExecFailure.
        /// </summary>
        public event InitDoneEventHandler InitDone
        {
            add
            {
                if (_initDone != null)
                {
                    throw new InvalidOperationException();
                }
                _initDone += value;
            }
            remove
            {
                _initDone = null;
            }
        }

        public event MethodInvokeEventHandler CleanupStarted
        {
            add
            {
                if (_cleanupStarted != null)
                {
                    throw new InvalidOperationException();
                }
                _cleanupStarted += value;
            }
            remove
            {
                _cleanupStarted = null;
            }
        }

        public event MethodInvokeEventHandler CleanupDone
        {
            add
            {
                if (_cleanupDone != null)
                {
                    throw new InvalidOperationException();
                }
                _cleanupDone += value;
            }
            remove
            {
                _cleanupDone = null;
            }
        }

        public event MethodInvokeEventHandler Aborted
        {
            add
            {
                if (_aborted != null)
                {
                    throw new InvalidOperationException();
                }
                _aborted += value;
            }
            remove
            {
                _aborted = null;
            }
        }

        /// <summary>
        /// A field-like event with no single-subscriber rule. It is raised directly on the thread
        /// that detects the failure, either the executor thread or the device's error thread,
        /// instead of going through the event queue.
        /// </summary>
        public event RunStructureExecFailureEventHandler RunExecFailure;

        public event TargetTemperatureChangeEventHandler TargetTemperatureHit
        {
            add
            {
                if (_targetTemperatureHit != null)
                {
                    throw new InvalidOperationException();
                }
                _targetTemperatureHit += value;
            }
            remove
            {
                _targetTemperatureHit = null;
            }
        }

        public event OTVCalibrationCommitEventHandler OTVCommitted
        {
            add
            {
                if (_otvCommit != null)
                {
                    throw new InvalidOperationException();
                }
                _otvCommit += value;
            }
            remove
            {
                _otvCommit = null;
            }
        }

        public event RunStepExecEventHandler StepStarted
        {
            add
            {
                if (_runStepStart != null)
                {
                    throw new InvalidOperationException();
                }
                _runStepStart += value;
            }
            remove
            {
                _runStepStart = null;
            }
        }

        public event RunStepExecEventHandler StepComplete
        {
            add
            {
                if (_runStepDone != null)
                {
                    throw new InvalidOperationException();
                }
                _runStepDone += value;
            }
            remove
            {
                _runStepDone = null;
            }
        }

        public event AcquisitionDoneEventHandler AcquisitionDone
        {
            add
            {
                if (_acquisitionDone != null)
                {
                    throw new InvalidOperationException();
                }
                _acquisitionDone += value;
            }
            remove
            {
                _acquisitionDone = null;
            }
        }

        public event RunSubStructureExecEventHandler SubprofileStarted
        {
            add
            {
                if (_subprofileStart != null)
                {
                    throw new InvalidOperationException();
                }
                _subprofileStart += value;
            }
            remove
            {
                _subprofileStart = null;
            }
        }

        public event RunSubStructureExecEventHandler SubprofileComplete
        {
            add
            {
                if (_subprofileDone != null)
                {
                    throw new InvalidOperationException();
                }
                _subprofileDone += value;
            }
            remove
            {
                _subprofileDone = null;
            }
        }

        public event MethodInvokeEventHandler RunStarted
        {
            add
            {
                if (_runStart != null)
                {
                    throw new InvalidOperationException();
                }
                _runStart += value;
            }
            remove
            {
                _runStart = null;
            }
        }

        public event MethodInvokeEventHandler RunComplete
        {
            add
            {
                if (_runDone != null)
                {
                    throw new InvalidOperationException();
                }
                _runDone += value;
            }
            remove
            {
                _runDone = null;
            }
        }

        public event RunStructureExecEventHandler ProfileStarted
        {
            add
            {
                if (_profileStart != null)
                {
                    throw new InvalidOperationException();
                }
                _profileStart += value;
            }
            remove
            {
                _profileStart = null;
            }
        }

        public event RunStructureExecEventHandler ProfileComplete
        {
            add
            {
                if (_profileCompleted != null)
                {
                    throw new InvalidOperationException();
                }
                _profileCompleted += value;
            }
            remove
            {
                _profileCompleted = null;
            }
        }

        public event OTVCalibrationDoneEventHandler OTVRunComplete
        {
            add
            {
                if (_otvRunDone != null)
                {
                    throw new InvalidOperationException();
                }
                _otvRunDone += value;
            }
            remove
            {
                _otvRunDone = null;
            }
        }
        #endregion

        #region --- public member functions (again) ---
        /// <summary>
        /// Despite its name, this restarts only the executor thread, and only when that thread has
        /// ended; a live thread is left alone. The new thread reads the same command queue, so
        /// commands queued in the meantime still run.
        /// </summary>
        public void StartEventHandllerThread()
        {
            if (!_executorThread.IsAlive)
            {
                _executorThread = new Thread(ExecutorThreadProcess)
                {
                    CurrentCulture = Thread.CurrentThread.CurrentCulture,
                    Name = EngineHandlerThreadName + Device.PortName,
                    IsBackground = true
                };
                _executorThread.Start();
            }
        }

        #endregion

        #region --- private thread functions ---

        /// <summary>
        /// Runs queued commands one after another until Fetch yields null, clearing _commandAborted
        /// before each one. A thread abort, such as the one a run raises on itself after Abort, is
        /// caught here. It is reported through Aborted and cancelled with ResetAbort, so the loop
        /// goes on to the next command.
        /// </summary>
        private void ExecutorThreadProcess()
        {
            while (true)
            {
                try
                {
                    var task = _executorLoopTaskQueue.Fetch();
                    if (task == null)
                    {
                        break;
                    }

                    if (task.GetHandler() != null)
                    {
                        _commandAborted = false;
                        task.GetHandler()(task.GetArg());
                    }
                }
                catch (ThreadAbortException)
                {
                    _commandAborted = true;
                    AsyncFireAborted();
                    Thread.ResetAbort();
                }
            }
        }

        /// <summary>
        /// Delivers queued notifications. Each task carries the delegate that was subscribed when
        /// it was queued, and the loop finds the event by comparing that reference with the current
        /// handler fields. If the subscriber was removed or replaced in between, no branch matches
        /// and the notification is dropped. If one delegate instance is subscribed to two events of
        /// the same type, the earlier branch in this chain wins.
        /// </summary>
        private void EventhandlerProcess()
        {
            while (true)
            {
                try
                {
                    Task<object, object> task = _eventHandlingLoopTaskQueue.Fetch();
                    if (task == null)
                    {
                        break;
                    }

                    if (task.GetHandler() != null)
                    {
                        // Casting to object makes == compare references, not delegate contents, so
                        // only the exact delegate that was queued matches.
                        if ((object)_initDone == task.GetHandler())
                        {
                            FireInitDone(task.GetArg() as ICyclingEngine);
                        }
                        else if ((object)_cleanupStarted == task.GetHandler())
                        {
                            FireCleanupStarted();
                        }
                        else if ((object)_cleanupDone == task.GetHandler())
                        {
                            FireCleanupDone();
                        }
                        else if ((object)_aborted == task.GetHandler())
                        {
                            FireAborted();
                        }
                        else if ((object)_targetTemperatureHit == task.GetHandler())
                        {
                            // The unboxing casts here and for OTVCommitted rely on the argument
                            // types queued by AsyncFireTargetTemperatureHit and
                            // AsyncFireOTVCommitted.
                            FireTargetTemperatureHit((double)task.GetArg());
                        }
                        else if ((object)_runStepStart == task.GetHandler())
                        {
                            FireStepStarted(task.GetArg() as RunStepExecEventArgs);
                        }
                        else if ((object)_runStepDone == task.GetHandler())
                        {
                            FireStepComplete(task.GetArg() as RunStepExecEventArgs);
                        }
                        else if ((object)_acquisitionDone == task.GetHandler())
                        {
                            FireAcquisitionDone(task.GetArg() as AcquisitionDoneEventArgs);
                        }
                        else if ((object)_subprofileStart == task.GetHandler())
                        {
                            FireSubprofileStarted(task.GetArg() as RunSubStructureExecEventArgs);
                        }
                        else if ((object)_subprofileDone == task.GetHandler())
                        {
                            FireSubprofileComplete(task.GetArg() as RunSubStructureExecEventArgs);
                        }
                        else if ((object)_profileStart == task.GetHandler())
                        {
                            FireProfileStarted(task.GetArg() as RunStructureExecEventArgs);
                        }
                        else if ((object)_profileCompleted == task.GetHandler())
                        {
                            FireProfileComplete(task.GetArg() as RunStructureExecEventArgs);
                        }
                        else if ((object)_runStart == task.GetHandler())
                        {
                            FireRunStarted();
                        }
                        else if ((object)_runDone == task.GetHandler())
                        {
                            FireRunComplete();
                        }
                        else if ((object)_otvRunDone == task.GetHandler())
                        {
                            FireOTVRunComplete(task.GetArg() as OTVCalibrationDoneEventArgs);
                        }
                        else if ((object)_otvCommit == task.GetHandler())
                        {
                            FireOTVCommitted((bool)task.GetArg());
                        }
                    }
                }
                catch (Exception ex)
                {
                    // An exception from a subscriber is logged as fatal and the loop moves on, so
                    // one failing handler does not stop later notifications.
                    QiagenMessage msg;
                    msg = new QiagenMessage(CyclingEngine_FatalFailureDuringEventHandling_msg, ex.Message);
                    Log.Fatal(msg);
                }
            }
        }

        #endregion

        #region --- private command handling ---

        /// <summary>
        /// Brings the device to Ready. An offline device is reopened and initialized only if it is
        /// a serial device; other offline devices are left as they are and get no InitDone. A
        /// device that is already Ready gets InitDone at once. In the other cases success is
        /// reported later by DeviceStatusChanged when the status enters Ready, and only a failed
        /// reconnect fires InitDone from here, after logging the error.
        /// </summary>
        private void Initialize(object args)
        {
            QiagenMessage m;
            m = new QiagenMessage(CyclingEngine_Debug_Initializing_msg);
            Log.Debug(m);

            // Drops the reference to the run structure when a run is flagged as executing.
            if (IsExecutingRun == true)
            {
                _runStructure = null;
            }

            if (_device.Status == Status.Offline)
            {
                var serialDevice = _device as ISerialDevice;
                if (serialDevice != null)
                {
                    m = new QiagenMessage(CyclingEngine_Info_InitializingReconnect_msg, serialDevice.PortName);
                    Log.Info(m);
                    try
                    {
                        serialDevice.Open();

                        _device.Initialize();
                    }
                    catch (Exception ex)
                    {
                        m = new QiagenMessage(CyclingEngine_Info_InitializingError_msg, serialDevice.PortName, ex.Message);
                        Log.Info(m);
                        AsyncFireInitDone(this);
                    }
                }
            }
            else
            {
                if (_device.Status == Status.Ready)
                {
                    m = new QiagenMessage(CyclingEngine_Debug_InitializationAlreadyDone_msg);
                    Log.Debug(m);
                    AsyncFireInitDone(this);
                    return;
                }

                _device.Initialize();
            }
        }

        /// <summary>
        /// Rounds 56 divided by the device's cooling rate up to whole seconds: a rate of 3 gives
        /// 18.67, so 19 seconds. The result is added to both run-time estimates.
        /// </summary>
        private TimeSpan EstimatedCleanupTime()
        {
            return new TimeSpan(0, 0, (int)Math.Ceiling(56.0 / _device.CoolingRate));
        }

        /// <summary>
        /// Wraps the device cleanup in CleanupStarted and CleanupDone notifications. If the device
        /// throws, CleanupDone is not queued.
        /// </summary>
        private void Cleanup(object args)
        {
            AsyncFireCleanupStarted();
            QiagenMessage m;
            m = new QiagenMessage(CyclingEngine_Debug_CleanUp_msg);
            Log.Info(m);
            _device.Cleanup();
            AsyncFireCleanupDone();
        }

        /// <summary>
        /// Runs one profile on the executor thread, with a one-second timer logging reference
        /// temperatures while the steps are walked in order. Success and abort set the final status
        /// only if it is still Undefined, while any other exception sets Failed outright. Each of
        /// these endings queues ProfileComplete. The outer finally then stops the timer, cleans up
        /// the device, queues RunComplete and clears the run flags.
        /// </summary>
        private void ExecuteProfile(object args)
        {
            // Set first so that Abort and the time properties see the run from its very start.
            _runIsExecuted = true;

            // The argument must be a RunStructure. Its status starts as Undefined so the endings
            // below can tell whether something else, such as a device error, has already decided
            // it.
            _runStructure = args as RunStructure;
            _runStructure.TimeBase = _device.TimeBase;
            _runStructure.ExecutionStatus = RunExecutionStatus.Undefined;

            QiagenMessage logMsg;
            logMsg = new QiagenMessage(CyclingEngine_Debug_ProfileExecution_msg);
            Log.Info(logMsg);

            // System.Threading.Timer calls back on a thread-pool thread, first after one second
            // and then every second. The callback shares the temperature history with
            // SetTemperature and SetTemperatureState under the temperatureStates lock.
            Timer timer = new Timer(OnTimerTick, this, new TimeSpan(0, 0, 1), new TimeSpan(0, 0, 1));
            try
            {
                IRunSubStructure previousSubprofile = null;
                IRunSubStructure currentSubprofile = null;
                IRunStep previousStep = null;

                // The run counter goes up before initialization and the rotor start, so a run that
                // fails in those calls still counts.
                _device.IncrementRunCounter();

                logMsg = new QiagenMessage(CyclingEngine_Debug_RunStarteded_msg, _device.DeviceInfo.SerialNumber, _device.GetRunCount());
                _log.Info(logMsg);
                AsyncFireRunStarted();

                // A device that is not Ready is initialized synchronously here, unlike the queued
                // Initialize command, which reports through events.
                if (_device.Status != Status.Ready)
                {
                    _device.Initialize();
                }
                _device.StartRotor();
                AsyncFireProfileStarted(_runStructure);

                // Steps run in list order, and the abort flag is checked before each one, so an
                // abort takes effect between steps, or earlier during a hold.
                foreach (RunStep step in _runStructure.Steps)
                {
                    if (_abortRun == true)
                    {
                        logMsg = new QiagenMessage(CyclingEngine_Debug_AbortExecutorThread_msg);
                        Log.Info(logMsg);
                        // Aborting the executor thread from itself raises ThreadAbortException at
                        // once. The catch below records Aborted, the exception is raised again at
                        // the end of that catch, the finally blocks still run, and
                        // ExecutorThreadProcess finally receives it and resets the abort.
                        _executorThread.Abort();
                        _abortRun = false;
                        break;
                    }

                    // A step whose container has not started and is not the root run marks entry
                    // into a sub-profile. The old current sub-profile becomes previousSubprofile
                    // before SubprofileStarted is queued with both.
                    if (step.Container != null && step.Container.Started == false && step.Container != _runStructure)
                    {
                        previousSubprofile = currentSubprofile;
                        currentSubprofile = step.Container;
                        logMsg = new QiagenMessage(CyclingEngine_Debug_SubProfileExecutionStarted_msg, currentSubprofile.GetType().Name);
                        Log.Debug(logMsg);
                        AsyncFireSubprofileStarted(previousSubprofile, currentSubprofile);
                    }

                    // An entry that is itself a sub-structure is not executed. It only reports
                    // that the current sub-profile is complete and leaves previousStep unchanged.
                    if (step is IRunSubStructure)
                    {
                        logMsg = new QiagenMessage(CyclingEngine_Debug_SubProfileExecutionFinished_msg, currentSubprofile.GetType().Name);
                        Log.Debug(logMsg);
                        AsyncFireSubprofileComplete(previousSubprofile, currentSubprofile);
                    }
                    else
                    {
                        step.Start();
                        logMsg = new QiagenMessage(CyclingEngine_Debug_ProfileStepExecutionStarted_msg, step.GetType().Name);
                        Log.Info(logMsg);

                        AsyncFireStepStarted(previousStep, step);

                        // Dispatch by concrete step type. Any other type throws, and the general
                        // catch turns that into a Failed run.
                        if (step is AutoGain)
                        {
                            AutoGain autogain = step as AutoGain;
                            HandleAutoGain(autogain);
                        }
                        else if (step is GainOptimization)
                        {
                            GainOptimization gainOpt = step as GainOptimization;
                            HandleGainOptimization(gainOpt);
                        }
                        else if (step is HoldStep)
                        {
                            HoldStep hold = step as HoldStep;
                            HandleHold(hold);
                        }
                        else if (step is AcquireStep)
                        {
                            AcquireStep acquire = step as AcquireStep;
                            HandleAcquisition(acquire);
                        }
                        else
                        {
                            throw new QiagenException(new QiagenMessage(CyclingEngine_InvalidProfileStep_msg));
                        }

                        step.Finish();
                        logMsg = new QiagenMessage(CyclingEngine_Debug_ProfileStepExecutionFinished_msg, step.GetType().Name);
                        Log.Info(logMsg);
                        // After each executed step the device's current heating and cooling rates
                        // go to the run structure. Only then is StepComplete queued, paired with
                        // the step executed before it.
                        _runStructure.UpdateHeatExchangeRates(_device.HeatingRate, _device.CoolingRate);
                        AsyncFireStepComplete(previousStep, step);
                        previousStep = step;
                    }
                }

                // A status already set during the steps, such as Failed from a device error raised
                // on another thread, is kept; only Undefined becomes Succeeded.
                if (_runStructure.ExecutionStatus == RunExecutionStatus.Undefined)
                {
                    _runStructure.ExecutionStatus = RunExecutionStatus.Succeeded;
                }
                AsyncFireProfileComplete(_runStructure);
            }
            catch (ThreadAbortException)
            {
                // Reached when the run aborts its own thread after Abort, or when Dispose aborts
                // it. Undefined becomes Aborted, and ProfileComplete is still queued.
                logMsg = new QiagenMessage(CyclingEngine_Info_RunAborted_msg);
                Log.Info(logMsg);
                if (_runStructure.ExecutionStatus == RunExecutionStatus.Undefined)
                {
                    _runStructure.ExecutionStatus = RunExecutionStatus.Aborted;
                }
                AsyncFireProfileComplete(_runStructure);
            }
            catch (Exception ex)
            {
                // Any other failure, including an unknown step type or a disconnect during a hold,
                // marks the run Failed even over an earlier status. It also raises RunExecFailure
                // on this thread before ProfileComplete is queued.
                _runStructure.ExecutionStatus = RunExecutionStatus.Failed; 
                logMsg = new QiagenMessage(CyclingEngine_FatalFailureDuringProfileExecution_msg, ex.Message);
                Log.Fatal(logMsg);
                FireProfileExecFailure(_runStructure.CurrentStep);
                AsyncFireProfileComplete(_runStructure);
            }
            finally
            {
                // The timer is disposed before cleanup, so no further ticks are scheduled for this
                // run.
                timer.Dispose();
                logMsg = new QiagenMessage(CyclingEngine_Debug_RunExecutionDone_msg);
                Log.Info(logMsg);

                // Device cleanup is skipped while the device is flagged as disconnected, and both
                // cleanup notifications are still queued in that case. If cleanup throws,
                // CleanupDone is skipped and the error is only logged.
                try
                {
                    AsyncFireCleanupStarted();
                    if (!_deviceDisconnected)
                    {
                        _device.Cleanup();
                    }        
                    AsyncFireCleanupDone();
                }
                catch (Exception ex)
                {
                    logMsg = new QiagenMessage(CyclingEngine_InstrumentCleanupFailed_msg, ex.Message);
                    Log.Error(logMsg);
                }
                finally
                {
                    // Runs whatever happened above, so every run that started ends with
                    // RunComplete queued and with _runIsExecuted and _abortRun both false, ready
                    // for the next command.
                    AsyncFireRunComplete();
                    _runIsExecuted = false;
                    _abortRun = false;
                }
            }
        }

        /// <summary>
        /// Builds one log entry per tick from the device's chamber and ambient readings plus a
        /// reference temperature. The device's reaction estimate is first averaged over the
        /// five-second history, then clamped between the last two settings by NoDriftFilter. Both
        /// steps change the shared history, hence the lock.
        /// </summary>
        private void OnTimerTick(Object state)
        {
            TemperatureLogEntry currentState;
            currentState = new TemperatureLogEntry();
            currentState.Timestamp = DateTime.Now;
            currentState.ChamberSensorTemperature = _device.ChamberSensorTemperature;
            currentState.AmbientTemperature = _device.AmbientTemperature;

            lock (temperatureStates)
            {
                double estimatedReactionTemperature = CalculateFilteredSampleTemperature(_device.EstimatedReactionTemperature);

                currentState.ReferenceTemperature = NoDriftFilter(estimatedReactionTemperature);
            }

            _runStructure.AddTemperatureLogEntry(currentState);
        }

        /// <summary>
        /// Called after the device has accepted a new target. It sets ramping, so GetCurrentTemp
        /// now reports the setting itself instead of the NoTemperature marker, and records that
        /// change in the history.
        /// </summary>
        private void SetTemperatureState()
        {
            lock (temperatureStates)
            {
                this.previousRamping = this.ramping;
                this.ramping = true;
                UpdateStateHistory();
            }
        }

        /// <summary>
        /// Stores the device's reaction estimate, using the ambient temperature instead when the
        /// estimate is exactly zero. It then updates the history and returns the time-weighted
        /// average over the window. It changes the shared lists, so it relies on the caller holding
        /// the temperatureStates lock, as OnTimerTick does.
        /// </summary>
        private double CalculateFilteredSampleTemperature(double temperature)
        {
            QiagenMessage msg;
            msg = new QiagenMessage(CyclingEngine_Debug_GetReferenceTemperature_msg, _device.ChamberSensorTemperature, temperature);
            Log.Debug(msg);

            this.estimatedReactionTemperature = temperature == 0 ? _device.AmbientTemperature : temperature;
            UpdateStateHistory();
            return WeighStates();
        }

        /// <summary>
        /// Only a different setting changes any state. ramping is cleared, so until
        /// SetTemperatureState runs the current value reads as the NoTemperature marker, and the
        /// old setting moves into previousTemperatureSetting, with 0 when there was none. Example:
        /// holds at 95 and then 60 leave previous 95 and setting 60, while the very first hold at
        /// 95 leaves previous 0.
        /// </summary>
        private void SetTemperature(double temperature)
        {
            QiagenMessage m;
            if (this.temperatureSetting != temperature)
            {
                m = new QiagenMessage(CyclingEngine_Debug_SetTemperature_msg, temperature);
                Log.Info(m);

                lock (temperatureStates)
                {
                    this.previousRamping = this.ramping;
                
                    this.ramping = false;

                    this.previousTemperatureSetting = this.temperatureSetting != NoTemperature ? this.temperatureSetting : 0;
                    this.temperatureSetting = temperature;
                    UpdateStateHistory();
                }
            }
            else
            {
                m = new QiagenMessage(CyclingEngine_Debug_SetTemperatureNoChanges_msg);
                Log.Debug(m);
            }
        }

        /// <summary>
        /// Advances the drift state and the stored history. Drift starts only on a call where
        /// ramping has just turned false and the setting has changed, which is exactly what
        /// SetTemperature produces. Once on, it stays on until UpdateTemperature sees the estimate
        /// pass the previous setting, and increaseTemperature follows the direction of the change.
        /// </summary>
        private void UpdateStateHistory()
        {
            if (!temperatureDrifting)
            {
                temperatureDrifting = previousRamping && !ramping && temperatureSetting != previousTemperatureSetting;
            }

            if (temperatureDrifting)
            {
                increaseTemperature = this.temperatureSetting > this.previousTemperatureSetting;
            }

            TemperatureLogEntry currentState = GetCurrentState();
            // A zero timestamp means no earlier value has been stored yet, so the first call
            // pushes nothing.
            if (lastTemperatureState.Timestamp != new DateTime(0))
            {
                // The previous value is pushed to the front with its own timestamp only when the
                // current value differs from it, so the lists hold the moments the value changed,
                // newest first.
                if (!TemperaturesEqual(currentState, lastTemperatureState))
                {
                    temperatureStates.Insert(0, lastTemperatureState.Timestamp);
                    temperatures.Insert(0, lastTemperatureState.ChamberSensorTemperature);
                }
            }

            var m = new QiagenMessage(CyclingEngine_Debug_UpdateStateHistory_msg, temperatureDrifting, increaseTemperature, previousTemperatureSetting, estimatedReactionTemperature, ramping, lastTemperatureState.Timestamp.TimeOfDay, lastTemperatureState.ChamberSensorTemperature, currentState.Timestamp.TimeOfDay, currentState.ChamberSensorTemperature);
            Log.Debug(m);

            // Only the value and the time are copied into lastTemperatureState, which becomes the
            // comparison point for the next call.
            lastTemperatureState.ChamberSensorTemperature = currentState.ChamberSensorTemperature;
            lastTemperatureState.Timestamp = currentState.Timestamp;
        }

        /// <summary>
        /// The ChamberSensorTemperature of this entry holds GetCurrentTemp, that is the setting or
        /// the NoTemperature marker, not a sensor reading.
        /// </summary>
        private TemperatureLogEntry GetCurrentState()
        {
            return new TemperatureLogEntry
            {
                ChamberSensorTemperature = GetCurrentTemp(),
                Timestamp = DateTime.Now
            };
        }

        /// <summary>
        /// An exact double comparison; the values compared are settings or the marker, not
        /// measurements.
        /// </summary>
        private bool TemperaturesEqual(TemperatureLogEntry first, TemperatureLogEntry second)
        {
            return first.ChamberSensorTemperature == second.ChamberSensorTemperature;
        }

        /// <summary>
        /// Time-weighted mean over the last waitTime. After old entries are trimmed, now and the
        /// current value go in front of copies of the lists. Each value is weighted by the seconds
        /// back to the next older entry, and the oldest entry gets what remains of the window.
        /// Example with five seconds: entries at now, now-1 s and now-3 s get weights 1, 2 and 2,
        /// so the result is (1*T0 + 2*T1 + 2*T2) / 5.
        /// </summary>
        private double WeighStates()
        {
            DateTime now;
            now = DateTime.Now;

            TrimTemperatureStates(now);

            // making copies
            var timerEntries = temperatureStates.ToList();
            var temperatureEntries = temperatures.ToList();
            // Add current state in the front to compute the weight of the current state
            timerEntries.Insert(0, now);
            temperatureEntries.Insert(0, GetCurrentTemp());
            // Marker values in the copied list are replaced by the estimated or drift-limited
            // reaction temperature before weighting; the shared lists keep the markers.
            temperatureEntries = UpdateCurrentTemps(temperatureEntries);
            List<double> calculatedWeights;
            calculatedWeights = new List<double>();

            for (int i = 0; i < timerEntries.Count; ++i)
            {
                double weight;
                DateTime iEntry = timerEntries[i];
                if (i == timerEntries.Count - 1)
                {
                    weight = (waitTime.TotalMilliseconds - (now - timerEntries[i]).TotalMilliseconds) / 1000.0;
                }
                else
                {
                    DateTime nextEntry = timerEntries[i + 1];
                    weight = ((now - nextEntry).TotalMilliseconds - (now - iEntry).TotalMilliseconds) / 1000.0;
                }

                // Weights are rounded to hundredths of a second, and negative weights are set to
                // zero, so no entry counts against the average.
                weight = Math.Round(weight, 2);
                if (weight < 0)
                {
                    weight = 0;
                }
                calculatedWeights.Add(weight);

                QiagenMessage m;
                m = new QiagenMessage(CyclingEngine_Debug_Weights_msg, i, weight, temperatureEntries[i],timerEntries[i].TimeOfDay);
                Log.Debug(m);
            }

            double avgReferenceTemperature;
            avgReferenceTemperature = 0;

            for (int i = 0; i < timerEntries.Count; ++i)
            {
                avgReferenceTemperature += (calculatedWeights[i] * temperatureEntries[i]);
            }

            // Divides by the window length, not by the sum of the weights. With an empty history
            // the only entry is now, weighted 5, so the result is the current value itself.
            avgReferenceTemperature /= waitTime.TotalSeconds;

            QiagenMessage m2;
            m2 = new QiagenMessage(CyclingEngine_Debug_WeighStatesReturn_msg, avgReferenceTemperature);
            Log.Debug(m2);

            return avgReferenceTemperature;
        }

        /// <summary>
        /// Walks backwards, so RemoveAt never shifts an entry that has not been visited yet, and
        /// drops each entry at least waitTime old from both parallel lists. The lists are indexed
        /// together, so they must keep equal lengths.
        /// </summary>
        private void TrimTemperatureStates(DateTime now)
        {
            for (int i = temperatures.Count - 1; i >= 0; i--)
            {
                DateTime ts = temperatureStates[i];
                if ((now - ts).TotalMilliseconds >= waitTime.TotalMilliseconds)
                {
                    temperatures.RemoveAt(i);
                    temperatureStates.RemoveAt(i);
                }
            }
        }

        /// <summary>
        /// Maps each value through UpdateTemperature in order. The first call may clear
        /// temperatureDrifting, so later entries in the same list can then be mapped without the
        /// drift limit.
        /// </summary>
        private List<double> UpdateCurrentTemps(List<double> temps)
        {
            List<double> newTemps;
            newTemps = new List<double>();
            for (int i = 0; i < temps.Count; ++i)
            {
                newTemps.Add(UpdateTemperature(temps[i]));
            }
            return newTemps;
        }

        /// <summary>
        /// Only the NoTemperature marker is replaced; a real value comes back unchanged. The
        /// replacement is the stored estimate or, while drifting, the larger (heating) or smaller
        /// (cooling) of the estimate and the previous setting. The drift check runs on every call.
        /// Heating from 60 with an estimate of 55 returns 60 and keeps drifting; an estimate of 62
        /// returns 62 and ends the drift.
        /// </summary>
        private double UpdateTemperature(double temperature)
        {
            double actTemp;
            actTemp = this.estimatedReactionTemperature;

            if (temperatureDrifting)
            {
                double max = Math.Max(this.estimatedReactionTemperature, this.previousTemperatureSetting);
                double min = Math.Min(this.estimatedReactionTemperature, this.previousTemperatureSetting);
                actTemp = increaseTemperature ? max : min;

                temperatureDrifting = increaseTemperature ? (this.estimatedReactionTemperature < this.previousTemperatureSetting) : (this.estimatedReactionTemperature > this.previousTemperatureSetting);
            }

            if (temperature == NoTemperature)
            {
                QiagenMessage m;
                m = new QiagenMessage(CyclingEngine_Debug_ActualiseSettingTemp_msg, this.previousTemperatureSetting, actTemp);
                Log.Debug(m);
                return actTemp;
            }

            QiagenMessage m2;
            m2 = new QiagenMessage(CyclingEngine_Debug_ActualiseNoChange_msg, temperature);
            Log.Debug(m2);
            return temperature;
        }

        /// <summary>
        /// While ramping, that is after SetTemperatureState, the current value is the setting;
        /// between SetTemperature and SetTemperatureState it is the marker.
        /// </summary>
        private double GetCurrentTemp()
        {
            return this.ramping ? this.temperatureSetting : NoTemperature;
        }

        /// <summary>
        /// Once a setting exists, keeps the reference between the previous and the current setting.
        /// Heating from 60 to 95: 97 becomes 95 and 50 becomes 60. Cooling from 95 to 60: 50
        /// becomes 60 and 97 becomes 95. With no setting the value passes through unchanged.
        /// </summary>
        private double NoDriftFilter(double temperature)
        {
            double temp;

            if (temperatureSetting != NoTemperature)
            {
                if (increaseTemperature)
                {
                    temp = Math.Min(temperature, temperatureSetting);
                    temp = Math.Max(temp, previousTemperatureSetting);
                }
                else
                {
                    temp = Math.Max(temperature, temperatureSetting);
                    temp = Math.Min(temp, previousTemperatureSetting);
                }
            }
            else
            {
                temp = temperature;
            }

            QiagenMessage m;
            m = new QiagenMessage(CyclingEngine_Info_NoDriftReturns_msg, temp);
            Log.Debug(m);

            return temp;
        }

        /// <summary>
        /// Binary search for a gain whose reference readout, the highest median across assays,
        /// falls in the step's readout range. The search range is the step's gain limits narrowed
        /// to the device's, then widened by one granularity on each side so the limits themselves
        /// can be probed. The search stops at the first gain inside the range; otherwise it narrows
        /// until the range is about one granularity wide and falls back to the gain whose readout
        /// came closest.
        /// </summary>
        private void HandleAutoGain(AutoGain autoGain)
        {
            List<string> assays = new List<string>();

            // The tube ids of each assay are only formatted for the log here.
            foreach (IEnumerable<int> row in autoGain.TubeIdsForAllAssays)
            {
                var assay = StringFormatter.Format(CultureInfo.InvariantCulture, string.Join(",", row));
                assays.Add(assay);
            }

            QiagenMessage m;
            m = new QiagenMessage(CyclingEngine_Info_StartAutoGain, autoGain.Channel.Name, StringFormatter.Format(CultureInfo.InvariantCulture, string.Join(",", assays)));
            Log.Info(m);

            bool success = false;
            double minGain = Math.Max(autoGain.MinGain, _device.GainMin);
            double max = Math.Min(autoGain.MaxGain, _device.GainMax) + _device.GainAdjustmentGranularity;
            double min = minGain - _device.GainAdjustmentGranularity;
            double bestDistance = double.MaxValue;
            double bestGain = 0.0;
            do
            {
                // The probe is the midpoint rounded to the nearest third: min 1 and max 10 give
                // Math.Round(16.5), which is 16 because ties round to even, so the gain is 5.33.
                autoGain.Channel.Gain = Math.Round((min + max) * 1.5) / 3;

                double readout = GetFluorescenceReference(autoGain);
                m = new QiagenMessage(CyclingEngine_Info_GainOptimizationReadout, autoGain.Channel.Gain, readout, _device.ChamberSensorTemperature);
                Log.Info(m);
                double innerReadout = readout;
                // A readout of exactly 100 is treated as infinitely high and exactly 0 as
                // infinitely low, so such readings never count as in range and get the largest
                // distance.
                innerReadout = innerReadout == 100 ? double.MaxValue : innerReadout;
                innerReadout = innerReadout == 0 ? double.MinValue : innerReadout;

                // Distance to the nearer edge of the range, set to zero when the readout is inside
                // the inclusive range. Because the comparison below uses <=, a later probe with an
                // equal distance replaces the best gain.
                double distance = Math.Min(Math.Abs(innerReadout - autoGain.ReadoutLow), Math.Abs(innerReadout - autoGain.ReadoutHigh));
                if (autoGain.ReadoutLow <= innerReadout && innerReadout <= autoGain.ReadoutHigh)
                {
                    distance = 0;
                }

                if (distance <= bestDistance)
                {
                    bestDistance = distance;
                    bestGain = autoGain.Channel.Gain;
                }

                // Success needs a readout strictly above ReadoutLow, while the distance test above
                // also accepts one equal to it. On success the probed gain is stored in min and
                // the loop ends.
                if (innerReadout > autoGain.ReadoutLow && innerReadout <= autoGain.ReadoutHigh)
                {
                    success = true;
                    min = autoGain.Channel.Gain;
                    break;
                }
                else
                {
                    // The direction is chosen from the raw readout, not the substituted one. Below
                    // ReadoutLow the gain becomes the new minimum; otherwise it becomes the new
                    // maximum.
                    if (readout < autoGain.ReadoutLow)
                    {
                        min = autoGain.Channel.Gain;
                        m = new QiagenMessage(CyclingEngine_Info_GainOptimizationTooLow_msg, autoGain.Channel.Name);
                        Log.Info(m);
                    }
                    else
                    {
                        max = autoGain.Channel.Gain;
                        m = new QiagenMessage(CyclingEngine_Info_GainOptimizationTooHigh_msg, autoGain.Channel.Name);
                        Log.Info(m);
                    }
                }
            }
            while (Math.Round(max - min, 2) > Math.Round(this._device.GainAdjustmentGranularity + 0.001, 2));

            // On success, min holds the in-range gain. Otherwise the closest gain seen during the
            // search is applied and a warning with the range is logged.
            if (success == true)
            {
                autoGain.Channel.Gain = min;
                m = new QiagenMessage(CyclingEngine_Info_GainOptimizationSucceeded_msg, autoGain.Channel.Name, autoGain.Channel.Gain);
                Log.Info(m);
            }
            else
            {
                autoGain.Channel.Gain = bestGain;
                m = new QiagenMessage(CyclingEngine_Warning_GainOptimizationFailed_msg, autoGain.Channel.Name, autoGain.Channel.Gain, autoGain.ReadoutLow, autoGain.ReadoutHigh);
                Log.Warn(m);
            }
        }

        /// <summary>
        /// Binary search over the device's full gain range for the gain that gives the highest
        /// maximum tube reading still below ReadoutHigh. Probes below the limit raise min and the
        /// others lower max. If no probe stays below the limit, bestGain keeps its start value of
        /// 0.0, and that value is applied to the channel.
        /// </summary>
        private void HandleGainOptimization(GainOptimization gainOptimization)
        {
            double max = _device.GainMax;
            double min = _device.GainMin;
            double bestReading = -1.0;
            double bestGain = 0.0;

            do
            {
                // Same midpoint rounded to thirds as in HandleAutoGain; the stop test here
                // compares at three decimals instead of two.
                gainOptimization.Channel.Gain = Math.Round((min + max) * 1.5) / 3;
                QiagenMessage msg;
                msg = new QiagenMessage(CyclingEngine_Debug_ReadingAtGain_msg, gainOptimization.Channel.Gain);
                Log.Info(msg);
                double maxFluorescence = GetMaxFluorescenceForGainOptimization(gainOptimization);
                if (maxFluorescence > bestReading && maxFluorescence < gainOptimization.ReadoutHigh)
                {
                    bestReading = maxFluorescence;
                    bestGain = gainOptimization.Channel.Gain;
                }
                if (maxFluorescence < gainOptimization.ReadoutHigh)
                {
                    min = gainOptimization.Channel.Gain;
                    QiagenMessage m;
                    // Compares with bestGain, just updated above, to log whether this probe became
                    // the new best.
                    if (gainOptimization.Channel.Gain != bestGain)
                    {
                        m = new QiagenMessage(CyclingEngine_Debug_TooLow_msg, Math.Round(maxFluorescence, 2));
                    }
                    else
                    {
                        m = new QiagenMessage(CyclingEngine_Debug_BestGainAtPresent_msg, Math.Round(maxFluorescence, 2));
                    }
                    Log.Info(m);
                }
                else
                {
                    max = gainOptimization.Channel.Gain;
                    QiagenMessage m;
                    m = new QiagenMessage(CyclingEngine_Debug_TooHigh_msg, Math.Round(maxFluorescence, 2));
                    Log.Info(m);
                }
            }
            while (Math.Round(max - min, 3) > Math.Round(this._device.GainAdjustmentGranularity + 0.001, 3));

            gainOptimization.Channel.Gain = bestGain;

            {
                QiagenMessage m;
                m = new QiagenMessage(CyclingEngine_Debug_GainSelected_msg, gainOptimization.Channel.Gain);
                Log.Info(m);
            }
        }

        /// <summary>
        /// Takes one reading of the channel and, for each assay, the median over its tubes. Tube
        /// ids are 1-based indexes into the reading. Readings 3, 5, 8 and 10 give (5 + 8) / 2 =
        /// 6.5, and an odd count takes the middle value. The largest median is the result, or 0.0
        /// when no assay has any tubes.
        /// </summary>
        private double GetFluorescenceReference(AutoGain autoGain)
        {
            List<double> medians = new List<double>();
            var reading = _device.AcquireData(autoGain.Channel, CellDetectionThreshold);

            foreach (IEnumerable<int> tubeIds in autoGain.TubeIdsForAllAssays)
            {
                var values = new List<double>();
                values.AddRange(tubeIds.Select(tubeId => reading[tubeId - 1]));
                values.Sort();

                if (values.Count > 0)
                {
                    var count = values.Count;
                    double median = count % 2 == 1 ? values[count / 2] : (values[count / 2] + values[(count / 2) - 1]) / 2;
                    medians.Add(median);
                }
            }

            if (medians.Count > 0)
            {
                return medians.Max();
            }
            else
            {
                return 0.0;
            }
        }

        private double GetMaxFluorescenceForGainOptimization(GainOptimization gainOpt)
        {
            // Unlike HandleAutoGain, the tube ids here form one flat list and the result is the
            // single highest tube reading, or 0.0 for an empty list. The step's TurnOffSource flag
            // is passed to the acquisition.
            var reading = _device.AcquireData(gainOpt.Channel, CellDetectionThreshold, gainOpt.TurnOffSource);
            var readout = gainOpt.TubeIdsForAllAssays.Select(tubeId => reading[tubeId - 1]);
            if (readout.Count() > 0)
            {
                return readout.Max();
            }
            else
            {
                return 0.0;
            }
        }

        /// <summary>
        /// Records the new setting before asking the device for it, and switches the history back
        /// to ramping once that call returns. The hold counts 500 ms delays from the device's time
        /// base: a 1.2 s hold waits three times, 1.5 s in all. An abort ends the wait and returns
        /// normally so the step loop can stop; a disconnect throws and fails the run.
        /// </summary>
        private void HandleHold(HoldStep holdStep)
        {
            double holdTemp = holdStep.Temperature;
            SetTemperature(holdTemp);
            _device.SetReactionTargetTemperature(holdTemp);
            AsyncFireTargetTemperatureHit(holdTemp);
            SetTemperatureState();

            QiagenMessage msg;
            msg = new QiagenMessage(CyclingEngine_Info_Dispose_AbortExecutorThSelmeRaQ_Info_Holding_For_Time, holdStep.HoldTime.TotalSeconds);
            Log.Info(msg);
            var time = new TimeSpan();
            while (time < holdStep.HoldTime && !_deviceDisconnected && !_abortRun)
            {
                _device.TimeBase.Delay(500);
                time = time + new TimeSpan(0, 0, 0, 0, 500);
            }
            if (_deviceDisconnected)
            {
                throw new QiagenException(new QiagenMessage(CyclingEngine_DeviceDisconnected_msg));
            }
        }

        private void HandleAcquisition(AcquireStep acquireStep)
        {
            // The melt check must come first, because a melt step is also an AcquireStep.
            // AcquisitionDone is queued after either branch.
            if (acquireStep is MeltAcquireStep)
            {
                HandleMeltAcquisition(acquireStep as MeltAcquireStep);
            }
            else
            {
                HandlePCRAcquisition(acquireStep);
            }

            AsyncFireAcquisitionDone(acquireStep);
        }

        private void HandlePCRAcquisition(AcquireStep acquireStep)
        {
            acquireStep.Data = _device.AcquireData(acquireStep.Channel, CellDetectionThreshold);
            // Stamped with local wall-clock time after the acquisition returns.
            acquireStep.Timestamp = DateTime.Now;
        }

        private void HandleMeltAcquisition(MeltAcquireStep meltAcquireStep)
        {
            // The chamber temperature is read before and after the acquisition and averaged:
            // readings of 70.0 and 70.4 store 70.2 for this data point.
            double avgTemp = _device.ChamberSensorTemperature;

            meltAcquireStep.Data = _device.AcquireData(meltAcquireStep.Channel, CellDetectionThreshold, meltAcquireStep.TurnOffSource);

            avgTemp += _device.ChamberSensorTemperature;
            avgTemp /= 2.0;
            meltAcquireStep.ChamberSensorTemperature = avgTemp;

            meltAcquireStep.Timestamp = DateTime.Now;
        }

        /// <summary>
        /// Switches the device to the OTV rotor, the OTV volume and zero oil, then runs a profile
        /// generated for the nominal melting points through ExecuteProfile on this same thread. New
        /// interpolation points are then derived from the recorded run and reported with
        /// OTVRunComplete. An exception inside the try reports NaN points instead. The finally
        /// always restores the first configured rotor, the standard volume of 25 and zero oil.
        /// </summary>
        private void ExecuteOTVRun(object args)
        {
            double[] meltingPointsNominal = args as double[];

            // These setters run before the try, so an unconfigured OTV rotor throws from RotorType
            // without any OTV event.
            RotorType = _device.OTVCalibrationRotorType;
            ReactionVolume = _device.OTVVolume;
            OilVolume = 0;

            // Create target ramp profile for configured nominal melting points and design calibration curve; Fire OTVCalibrationDoneEventArgs
            Channel channel = _device.OpticsConfiguration.DefaultChannels.First(dc => dc.Name == _device.OTVCalibrationChannelName);

            // The profile is built for the channel looked up above by the device's OTV channel
            // name. First throws, before the try, when no default channel has that name.
            IRunStructure profile = new OTV(Log).CreateOTVProfile(meltingPointsNominal, channel);

            try
            {
                // ExecuteProfile handles its own failures, so a failed run still goes on to the
                // point calculation. An abort raises ThreadAbortException out of it; the catch
                // below turns that into NaN points before the abort continues.
                ExecuteProfile(profile);
                Tuple<double, double>[] interpolationPoints = new OTV(Log).GetNewTemperatureInterpolationPoints(profile, meltingPointsNominal, null);
                // The log message reads the first three points, so the calculation must return at
                // least three.
                QiagenMessage m = new QiagenMessage(CyclingEngine_Info_NewInterpolationPoints_msg
                    , interpolationPoints[0].Item1, interpolationPoints[1].Item1, interpolationPoints[2].Item1
                    , interpolationPoints[0].Item2, interpolationPoints[1].Item2, interpolationPoints[2].Item2);
                Log.Info(m);
                AsyncFireOTVRunComplete(interpolationPoints);
            }
            catch (Exception ex)
            {
                AsyncFireOTVRunComplete(InvalidInterpolationPoints());
                QiagenMessage msg;
                msg = new QiagenMessage(CyclingEngine_FatalFailureDuringOTVCalibration_msg, ex.Message);
                Log.Fatal(msg);
                return;
            }
            finally
            {
                // Restores the defaults whether or not the run succeeded; RotorNames[0] must also
                // pass the RotorType check.
                RotorType = _device.RotorNames[0];
                ReactionVolume = StandardReactionVolume;
                OilVolume = 0;
            }
        }

        /// <summary>
        /// Pairs each entry of OTV.OtvCalibrationPoints with NaN, so listeners get the same shape
        /// of result as after a successful run but with no usable values.
        /// </summary>
        private Tuple<double, double>[] InvalidInterpolationPoints()
        {
            List<Tuple<double, double>> retVal = new List<Tuple<double, double>>();
            for (int i = 0; i < OTV.OtvCalibrationPoints.Length; ++i)
            {
                Tuple<double, double> item = new Tuple<double, double>(OTV.OtvCalibrationPoints[i], double.NaN);
                retVal.Add(item);
            }
            return retVal.ToArray();
        }

        /// <summary>
        /// Reports the outcome with OTVCommitted in every case: true when the device accepted the
        /// points, false after its exception has been logged.
        /// </summary>
        private void UpdateOTVCalibration(object args)
        {
            bool success = true;
            try
            {
                _device.UpdateOTVCalibration(args as Tuple<double, double>[]);
            }
            catch (Exception ex)
            {
                QiagenMessage msg = new QiagenMessage(CyclingEngine_UpdateOfOTVCalibrationFailed_msg, ex.Message);
                Log.Error(msg);
                success = false;
            }
            AsyncFireOTVCommitted(success);
        }
        #endregion 

        #region --- Asynchronous fire event member functions ---

        /// <summary>
        /// Each AsyncFire method queues the currently subscribed delegate with its argument for the
        /// event thread, and queues nothing when nobody is subscribed. The delegate reference
        /// stored here is the one EventhandlerProcess later matches against.
        /// </summary>
        private void AsyncFireInitDone(ICyclingEngine sender)
        {
            if (_initDone != null)
            {
                Task<object, object> task = new Task<object, object>(_initDone, sender);
                _eventHandlingLoopTaskQueue.Enqueue(task);
            }
        }

        private void AsyncFireCleanupStarted()
        {
            if (_cleanupStarted != null)
            {
                Task<object, object> task = new Task<object, object>(_cleanupStarted, null);
                _eventHandlingLoopTaskQueue.Enqueue(task);
            }
        }

        private void AsyncFireCleanupDone()
        {
            if (_cleanupDone != null)
            {
                Task<object, object> task = new Task<object, object>(_cleanupDone, null);
                _eventHandlingLoopTaskQueue.Enqueue(task);
            }
        }

        private void AsyncFireAborted()
        {
            if (_aborted != null)
            {
                Task<object, object> task = new Task<object, object>(_aborted, null);
                _eventHandlingLoopTaskQueue.Enqueue(task);
            }
        }

        private void AsyncFireOTVCommitted(bool succeeded)
        {
            if (_otvCommit != null)
            {
                Task<object, object> task = new Task<object, object>(_otvCommit, succeeded);
                _eventHandlingLoopTaskQueue.Enqueue(task);
            }
        }

        /// <summary>
        /// The temperature is boxed into the task argument and unboxed again in
        /// EventhandlerProcess.
        /// </summary>
        private void AsyncFireTargetTemperatureHit(double temperature)
        {
            if (_targetTemperatureHit != null)
            {
                Task<object, object> task = new Task<object, object>(_targetTemperatureHit, temperature);
                _eventHandlingLoopTaskQueue.Enqueue(task);
            }
        }

        private void AsyncFireStepStarted(IRunStep previousStep, IRunStep currentStep)
        {
            if (_runStepStart != null)
            {
                // The argument object is built when the notification is queued, pairing the last
                // executed step with the current one.
                Task<object, object> task = new Task<object, object>(_runStepStart, new RunStepExecEventArgs(previousStep, currentStep));
                _eventHandlingLoopTaskQueue.Enqueue(task);
            }
        }

        private void AsyncFireStepComplete(IRunStep previousStep, IRunStep currentStep)
        {
            if (_runStepDone != null)
            {
                Task<object, object> task = new Task<object, object>(_runStepDone, new RunStepExecEventArgs(previousStep, currentStep));
                _eventHandlingLoopTaskQueue.Enqueue(task);
            }
        }

        private void AsyncFireAcquisitionDone(IAcquisitionStep currentStep)
        {
            if (_acquisitionDone != null)
            {
                Task<object, object> task = new Task<object, object>(_acquisitionDone, new AcquisitionDoneEventArgs(currentStep));
                _eventHandlingLoopTaskQueue.Enqueue(task);
            }
        }

        private void AsyncFireSubprofileStarted(IRunSubStructure previousProfile, IRunSubStructure currentProfile)
        {
            if (_subprofileStart != null)
            {
                Task<object, object> task = new Task<object, object>(_subprofileStart, new RunSubStructureExecEventArgs(previousProfile, currentProfile));
                _eventHandlingLoopTaskQueue.Enqueue(task);
            }
        }

        private void AsyncFireSubprofileComplete(IRunSubStructure previousProfile, IRunSubStructure currentProfile)
        {
            if (_subprofileDone != null)
            {
                Task<object, object> task = new Task<object, object>(_subprofileDone, new RunSubStructureExecEventArgs(previousProfile, currentProfile));
                _eventHandlingLoopTaskQueue.Enqueue(task);
            }
        }

        private void AsyncFireProfileStarted(IRunStructure runStructure)
        {
            if (_profileStart != null)
            {
                Task<object, object> task = new Task<object, object>(_profileStart, new RunStructureExecEventArgs(runStructure));
                _eventHandlingLoopTaskQueue.Enqueue(task);
            }
        }

        private void AsyncFireProfileComplete(IRunStructure runStructure)
        {
            if (_profileCompleted != null)
            {
                Task<object, object> task = new Task<object, object>(_profileCompleted, new RunStructureExecEventArgs(runStructure));
                _eventHandlingLoopTaskQueue.Enqueue(task);
            }
        }

        private void AsyncFireRunStarted()
        {
            if (_runStart != null)
            {
                Task<object, object> task = new Task<object, object>(_runStart, null);
                _eventHandlingLoopTaskQueue.Enqueue(task);
            }
        }

        private void AsyncFireRunComplete()
        {
            if (_runDone != null)
            {
                Task<object, object> task = new Task<object, object>(_runDone, null);
                _eventHandlingLoopTaskQueue.Enqueue(task);
            }
        }

        private void AsyncFireOTVRunComplete(Tuple<double, double>[] otvCalibrations)
        {
            if (_otvRunDone != null)
            {
                Task<object, object> task = new Task<object, object>(_otvRunDone, new OTVCalibrationDoneEventArgs(otvCalibrations));
                _eventHandlingLoopTaskQueue.Enqueue(task);
            }
        }
        #endregion

        #region --- Synchronous fire event member functions ---

        /// <summary>
        /// Each Fire method calls the handler synchronously on the calling thread. All of them
        /// except FireProfileExecFailure are called only from EventhandlerProcess, so subscribers
        /// run on the event thread.
        /// </summary>
        private void FireInitDone(ICyclingEngine sender)
        {
            if (_initDone != null)
            {
                _initDone(sender);
            }
        }

        private void FireCleanupStarted()
        {
            if (_cleanupStarted != null)
            {
                _cleanupStarted();
            }
        }

        private void FireCleanupDone()
        {
            if (_cleanupDone != null)
            {
                _cleanupDone();
            }
        }

        private void FireAborted()
        {
            if (_aborted != null)
            {
                _aborted();
            }
        }

        private void FireOTVCommitted(bool succeeded)
        {
            if (_otvCommit != null)
            {
                _otvCommit(succeeded);
            }
        }

        private void FireTargetTemperatureHit(double temperature)
        {
            if (_targetTemperatureHit != null)
            {
                _targetTemperatureHit(temperature);
            }
        }

        private void FireStepStarted(RunStepExecEventArgs args)
        {
            if (_runStepStart != null)
            {
                // Step, sub-profile and profile handlers get the engine as sender. InitDone
                // instead gets the sender given when it was queued, which in every call shown is
                // this engine.
                _runStepStart(this, args);
            }
        }

        private void FireStepComplete(RunStepExecEventArgs args)
        {
            if (_runStepDone != null)
            {
                _runStepDone(this, args);
            }
        }

        private void FireAcquisitionDone(AcquisitionDoneEventArgs args)
        {
            if (_acquisitionDone != null)
            {
                _acquisitionDone(this, args);
            }
        }

        private void FireSubprofileStarted(RunSubStructureExecEventArgs args)
        {
            if (_subprofileStart != null)
            {
                _subprofileStart(this, args);
            }
        }

        private void FireSubprofileComplete(RunSubStructureExecEventArgs args)
        {
            if (_subprofileDone != null)
            {
                _subprofileDone(this, args);
            }
        }

        private void FireProfileStarted(RunStructureExecEventArgs args)
        {
            if (_profileStart != null)
            {
                _profileStart(this, args);
            }
        }

        private void FireProfileComplete(RunStructureExecEventArgs args)
        {
            if (_profileCompleted != null)
            {
                _profileCompleted(this, args);
            }
        }

        private void FireRunStarted()
        {
            if (_runStart != null)
            {
                _runStart();
            }
        }

        private void FireRunComplete()
        {
            if (_runDone != null)
            {
                _runDone();
            }
        }

        private void FireOTVRunComplete(OTVCalibrationDoneEventArgs args)
        {
            if (_otvRunDone != null)
            {
                _otvRunDone(this, args);
            }
        }

        /// <summary>
        /// Raised directly, not queued: from ExecuteProfile on the executor thread, where it runs
        /// before ProfileComplete is queued, and from DeviceMachineError on the device's error
        /// thread.
        /// </summary>
        private void FireProfileExecFailure(IRunStep currentStep)
        {
            if (RunExecFailure != null)
            {
                RunExecFailure(this, new RunStructureExecFailureEventArgs(currentStep));
            }
        }
        #endregion

        #region --- Event handler functions ---

        /// <summary>
        /// Marks the current run structure Failed unless it has already Succeeded, raises
        /// RunExecFailure for its current step and logs a fatal message; ExecuteProfile then keeps
        /// that status at the end. _runStructure stays set after a run ends, so an error after a
        /// failed or aborted run also takes this path. Only with no run structure, or after a
        /// success, is the error just logged.
        /// </summary>
        private void DeviceMachineError(object sender, MachineErrorEventArgs args)
        {
            QiagenMessage msg;
            if (_runStructure != null && _runStructure.ExecutionStatus != RunExecutionStatus.Succeeded)
            {
                _runStructure.ExecutionStatus = RunExecutionStatus.Failed;
                FireProfileExecFailure(_runStructure.CurrentStep);
                // args.Error is an enum value; GetEnumName turns it into its member name for the
                // log.
                msg = new QiagenMessage(CyclingEngine_ProfileExecutionFailed_msg, (args.Error).GetType().GetEnumName(args.Error));
                Log.Fatal(msg);
            }
            else
            {
                msg = new QiagenMessage(CyclingEngine_CyclerDeviceError_msg, (args.Error).GetType().GetEnumName(args.Error));
                Log.Error(msg);
            }
        }

        private void DeviceMachineWarning(object sender, MachineErrorEventArgs args)
        {
            QiagenMessage msg;
            msg = new QiagenMessage(CyclingEngine_Warning_DeviceMachineWarning_msg, (args.Error).GetType().GetEnumName(args.Error));
            Log.Warn(msg);
        }

        private void DeviceDataAcquired(object sender, DataAcquiredEventArgs args)
        {
            QiagenMessage m;
            m = new QiagenMessage(CyclingEngine_Debug_DataAcquired_msg);
            Log.Debug(m);
        }

        private void DeviceStatusChanged(object sender, StatusChangedEventArgs args)
        {
            // InitDone is queued on every transition into Ready from any other status, including
            // ones outside an Initialize command.
            if (args.PreviousStatus != Status.Ready && args.CurrentStatus == Status.Ready)
            {
                AsyncFireInitDone(this);
            }
        }

        #endregion

        #region --- Thread-related data members ---

        /// <summary>
        /// Can be replaced by StartEventHandllerThread, and is aborted by a run on itself and by
        /// Dispose.
        /// </summary>
        private System.Threading.Thread _executorThread;

        private System.Threading.Thread _eventHandlingLoopThread;

        private volatile bool _commandAborted = false; 

        /// <summary>
        /// Set by Abort on the caller's thread, read between steps and in the hold wait, and
        /// cleared when the run ends.
        /// </summary>
        private bool _abortRun = false;

        private volatile bool _disposed = false;

        /// <summary>
        /// Commands for the executor thread. Abort clears this queue, so only the command already
        /// running can be affected by an abort.
        /// </summary>
        private readonly ThreadSafeQueue<Task<CyclingEngineCommandHandler, object>> _executorLoopTaskQueue;

        /// <summary>
        /// Notifications for the event thread, each holding the subscribed delegate and its
        /// argument.
        /// </summary>
        private readonly ThreadSafeQueue<Task<object, object>> _eventHandlingLoopTaskQueue;

        private readonly IRealtimeCyclerDevice _device;

        private const string EngineHandlerThreadName = "CyclingEngineHandler";

        /// <summary>
        /// Capacity given to both queues.
        /// </summary>
        private const int TaskQueueCapacity = 100;

        #endregion

        #region --- state variables ---

        /// <summary>
        /// True from the start of ExecuteProfile until its last finally; it gates Abort and the
        /// time properties.
        /// </summary>
        private volatile bool _runIsExecuted = false;

        private volatile bool _deviceDisconnected = false;

        /// <summary>
        /// The run being executed, which also receives the timer's log entries; it stays set after
        /// the run ends.
        /// </summary>
        private RunStructure _runStructure;

        #endregion

        #region --- temperature emulation data members ---

        /// <summary>
        /// Times at which the history value changed, newest first, paired entry by entry with
        /// temperatures.
        /// </summary>
        private List<DateTime> temperatureStates;

        /// <summary>
        /// Values paired with temperatureStates: settings or the NoTemperature marker, never sensor
        /// readings.
        /// </summary>
        private List<double> temperatures;

        /// <summary>
        /// Set when a setting change starts, cleared once the reaction estimate has passed the
        /// previous setting.
        /// </summary>
        private bool temperatureDrifting;

        /// <summary>
        /// Direction of the last setting change; it picks the limit in UpdateTemperature and the
        /// clamp order in NoDriftFilter.
        /// </summary>
        private bool increaseTemperature;

        /// <summary>
        /// Value and time from the previous UpdateStateHistory call.
        /// </summary>
        private TemperatureLogEntry lastTemperatureState;

        /// <summary>
        /// The value ramping had before its last change, used to detect the switch that starts
        /// drift.
        /// </summary>
        private bool previousRamping;

        /// <summary>
        /// Cleared by SetTemperature and set by SetTemperatureState; it decides whether
        /// GetCurrentTemp yields the setting or the marker.
        /// </summary>
        private bool ramping;

        /// <summary>
        /// The setting before the current one, or 0 after the first setting.
        /// </summary>
        private double previousTemperatureSetting;

        private double temperatureSetting;

        private double estimatedReactionTemperature;

        /// <summary>
        /// Marker for no setting yet, or for no value while not ramping. It is compared exactly and
        /// only ever replaced, never averaged as a temperature.
        /// </summary>
        private const double NoTemperature = 1e+07;

        /// <summary>
        /// Length of the weighting window, five seconds from the constructor; entries this old are
        /// trimmed.
        /// </summary>
        private readonly TimeSpan waitTime;

        #endregion

        #region --- log data members ---

        private ILog _log;

        #endregion

        #region --- compatibilty/upgrade data members ---

        internal const double DefaultReactionVolume = 50;

        #endregion

        #region --- temperature/durations setting data members ---

        /// <summary>
        /// Passed to every AcquireData call.
        /// </summary>
        internal const int CellDetectionThreshold = 20;

        /// <summary>
        /// Reaction volume restored after an OTV run.
        /// </summary>
        internal const double StandardReactionVolume = 25;

        internal const double DefaultOilVolume = 0;

        #endregion

        #region --- event handling data members ---

        private Type _exceptionType;

        /// <summary>
        /// Backing fields for the single-subscriber events; their current references are also what
        /// EventhandlerProcess dispatches on.
        /// </summary>
        private event InitDoneEventHandler _initDone;

        private event MethodInvokeEventHandler _cleanupStarted;

        private event MethodInvokeEventHandler _cleanupDone;

        private event MethodInvokeEventHandler _aborted;

        private event TargetTemperatureChangeEventHandler _targetTemperatureHit;

        private event OTVCalibrationCommitEventHandler _otvCommit;

        private event RunStepExecEventHandler _runStepStart;

        private event RunStepExecEventHandler _runStepDone;

        private event AcquisitionDoneEventHandler _acquisitionDone;

        private event RunSubStructureExecEventHandler _subprofileStart;

        private event RunSubStructureExecEventHandler _subprofileDone;

        private event MethodInvokeEventHandler _runStart;

        private event MethodInvokeEventHandler _runDone;

        private event RunStructureExecEventHandler _profileStart;

        private event RunStructureExecEventHandler _profileCompleted;

        private event OTVCalibrationDoneEventHandler _otvRunDone;

        #endregion
    }
}
