#pragma warning disable 1591

namespace SelmeRa.RGQDeviceController.Resources {
    using Qiagen.ApplicationFramework.Internationalization;
    
    
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("DMKSoftware.CodeGenerators.Tools.StronglyTypedResourceBuilderEx", "2.6.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Naming", "CA1724:TypeNamesShouldNotMatchNamespaces")]
    public class ErrorMessages {
        
        private static global::System.Resources.ResourceManager _resourceManager;
        
        private static object _internalSyncObject;
        
        private static global::System.Globalization.CultureInfo _resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        public ErrorMessages() {
        }
        
        /// <summary>
        ///   Returns internal object used for synchronization.
        /// </summary>
        public static object InternalSyncObject {
            get {
                if ((_internalSyncObject == null)) {
                    global::System.Threading.Interlocked.CompareExchange(ref _internalSyncObject, new object(), null);
                }
                return _internalSyncObject;
            }
        }
        
        /// <summary>
        ///   Returns the cached ResourceManager instance used by this class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if ((_resourceManager == null)) {
                    global::System.Threading.Monitor.Enter(InternalSyncObject);
                    try {
                        if ((_resourceManager == null)) {
                            global::System.Threading.Interlocked.Exchange<global::System.Resources.ResourceManager>(ref _resourceManager, new global::System.Resources.ResourceManager("SelmeRa.RGQDeviceController.Resources.ErrorMessages", typeof(ErrorMessages).Assembly));
                        }
                    }
                    finally {
                        global::System.Threading.Monitor.Exit(InternalSyncObject);
                    }
                }
                return _resourceManager;
            }
        }
        
        /// <summary>
        ///   Overrides the current thread's CurrentUICulture property for all
        ///   resource lookups using this strongly typed resource class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Globalization.CultureInfo Culture {
            get {
                return _resourceCulture;
            }
            set {
                _resourceCulture = value;
            }
        }
        
        /// <summary>
        ///   Necessary to allow access to this class' contents at the design-time (by the "Managed Resources Editor" dialog).
        /// </summary>
        public class ResourceNames {
            
            public const string CyclingEngine_CyclerDeviceError_msg = "CyclingEngine_CyclerDeviceError_msg";
            
            public const string CyclingEngine_DeviceDisconnected_msg = "CyclingEngine_DeviceDisconnected_msg";
            
            public const string CyclingEngine_FatalFailureDuringEventHandling_msg = "CyclingEngine_FatalFailureDuringEventHandling_msg";
            
            public const string CyclingEngine_FatalFailureDuringOTVCalibration_msg = "CyclingEngine_FatalFailureDuringOTVCalibration_msg";
            
            public const string CyclingEngine_FatalFailureDuringProfileExecution_msg = "CyclingEngine_FatalFailureDuringProfileExecution_msg";
            
            public const string CyclingEngine_InstrumentCleanupFailed_msg = "CyclingEngine_InstrumentCleanupFailed_msg";
            
            public const string CyclingEngine_InvalidProfileStep_msg = "CyclingEngine_InvalidProfileStep_msg";
            
            public const string CyclingEngine_NoRotorsConfigured = "CyclingEngine_NoRotorsConfigured";
            
            public const string CyclingEngine_NoShootsConfigured = "CyclingEngine_NoShootsConfigured";
            
            public const string CyclingEngine_ProfileExecutionFailed_msg = "CyclingEngine_ProfileExecutionFailed_msg";
            
            public const string CyclingEngine_RegisterExceptionType_msg = "CyclingEngine_RegisterExceptionType_msg";
            
            public const string CyclingEngine_RequestedRotorNotConfigured = "CyclingEngine_RequestedRotorNotConfigured";
            
            public const string CyclingEngine_UpdateOfOTVCalibrationFailed_msg = "CyclingEngine_UpdateOfOTVCalibrationFailed_msg";
            
            public const string ProcessControllerError_AirTemperatureOver140 = "ProcessControllerError_AirTemperatureOver140";
            
            public const string ProcessControllerError_CommsError = "ProcessControllerError_CommsError";
            
            public const string ProcessControllerError_DetectorMotorJammed = "ProcessControllerError_DetectorMotorJammed";
            
            public const string ProcessControllerError_DeviceDisconnected = "ProcessControllerError_DeviceDisconnected";
            
            public const string ProcessControllerError_InvalidCalibration = "ProcessControllerError_InvalidCalibration";
            
            public const string ProcessControllerError_LidOpen = "ProcessControllerError_LidOpen";
            
            public const string ProcessControllerError_NoError = "ProcessControllerError_NoError";
            
            public const string ProcessControllerError_RotorStalledOrStopped = "ProcessControllerError_RotorStalledOrStopped";
            
            public const string ProcessControllerError_SourceMotorJammed = "ProcessControllerError_SourceMotorJammed";
            
            public const string ProcessControllerError_TemperatureTimeout = "ProcessControllerError_TemperatureTimeout";
            
            public const string ProcessControllerError_ThermistorOpenCircuit = "ProcessControllerError_ThermistorOpenCircuit";
            
            public const string ProcessControllerError_Undefined = "ProcessControllerError_Undefined";
            
            public const string ProcessControllerError_UnexpectedException = "ProcessControllerError_UnexpectedException";
            
            public const string ProcessControllerError_WatchdogReset = "ProcessControllerError_WatchdogReset";
            
            public const string RunstructureException_MultipleChannelsWithKeepLEDOn_msg = "RunstructureException_MultipleChannelsWithKeepLEDOn_msg";
        }
        
        public static string CyclingEngine_CyclerDeviceError_msg {
            get {
                return ResourceManager.GetString("CyclingEngine_CyclerDeviceError_msg", _resourceCulture);
            }
        }
        
        public static string CyclingEngine_DeviceDisconnected_msg {
            get {
                return ResourceManager.GetString("CyclingEngine_DeviceDisconnected_msg", _resourceCulture);
            }
        }
        
        public static string CyclingEngine_FatalFailureDuringEventHandling_msg {
            get {
                return ResourceManager.GetString("CyclingEngine_FatalFailureDuringEventHandling_msg", _resourceCulture);
            }
        }
        
        public static string CyclingEngine_FatalFailureDuringOTVCalibration_msg {
            get {
                return ResourceManager.GetString("CyclingEngine_FatalFailureDuringOTVCalibration_msg", _resourceCulture);
            }
        }
        
        public static string CyclingEngine_FatalFailureDuringProfileExecution_msg {
            get {
                return ResourceManager.GetString("CyclingEngine_FatalFailureDuringProfileExecution_msg", _resourceCulture);
            }
        }
        
        public static string CyclingEngine_InstrumentCleanupFailed_msg {
            get {
                return ResourceManager.GetString("CyclingEngine_InstrumentCleanupFailed_msg", _resourceCulture);
            }
        }
        
        public static string CyclingEngine_InvalidProfileStep_msg {
            get {
                return ResourceManager.GetString("CyclingEngine_InvalidProfileStep_msg", _resourceCulture);
            }
        }
        
        public static string CyclingEngine_NoRotorsConfigured {
            get {
                return ResourceManager.GetString("CyclingEngine_NoRotorsConfigured", _resourceCulture);
            }
        }
        
        public static string CyclingEngine_NoShootsConfigured {
            get {
                return ResourceManager.GetString("CyclingEngine_NoShootsConfigured", _resourceCulture);
            }
        }
        
        public static string CyclingEngine_ProfileExecutionFailed_msg {
            get {
                return ResourceManager.GetString("CyclingEngine_ProfileExecutionFailed_msg", _resourceCulture);
            }
        }
        
        public static string CyclingEngine_RegisterExceptionType_msg {
            get {
                return ResourceManager.GetString("CyclingEngine_RegisterExceptionType_msg", _resourceCulture);
            }
        }
        
        public static string CyclingEngine_RequestedRotorNotConfigured {
            get {
                return ResourceManager.GetString("CyclingEngine_RequestedRotorNotConfigured", _resourceCulture);
            }
        }
        
        public static string CyclingEngine_UpdateOfOTVCalibrationFailed_msg {
            get {
                return ResourceManager.GetString("CyclingEngine_UpdateOfOTVCalibrationFailed_msg", _resourceCulture);
            }
        }
        
        public static string ProcessControllerError_AirTemperatureOver140 {
            get {
                return ResourceManager.GetString("ProcessControllerError_AirTemperatureOver140", _resourceCulture);
            }
        }
        
        public static string ProcessControllerError_CommsError {
            get {
                return ResourceManager.GetString("ProcessControllerError_CommsError", _resourceCulture);
            }
        }
        
        public static string ProcessControllerError_DetectorMotorJammed {
            get {
                return ResourceManager.GetString("ProcessControllerError_DetectorMotorJammed", _resourceCulture);
            }
        }
        
        public static string ProcessControllerError_DeviceDisconnected {
            get {
                return ResourceManager.GetString("ProcessControllerError_DeviceDisconnected", _resourceCulture);
            }
        }
        
        public static string ProcessControllerError_InvalidCalibration {
            get {
                return ResourceManager.GetString("ProcessControllerError_InvalidCalibration", _resourceCulture);
            }
        }
        
        public static string ProcessControllerError_LidOpen {
            get {
                return ResourceManager.GetString("ProcessControllerError_LidOpen", _resourceCulture);
            }
        }
        
        public static string ProcessControllerError_NoError {
            get {
                return ResourceManager.GetString("ProcessControllerError_NoError", _resourceCulture);
            }
        }
        
        public static string ProcessControllerError_RotorStalledOrStopped {
            get {
                return ResourceManager.GetString("ProcessControllerError_RotorStalledOrStopped", _resourceCulture);
            }
        }
        
        public static string ProcessControllerError_SourceMotorJammed {
            get {
                return ResourceManager.GetString("ProcessControllerError_SourceMotorJammed", _resourceCulture);
            }
        }
        
        public static string ProcessControllerError_TemperatureTimeout {
            get {
                return ResourceManager.GetString("ProcessControllerError_TemperatureTimeout", _resourceCulture);
            }
        }
        
        public static string ProcessControllerError_ThermistorOpenCircuit {
            get {
                return ResourceManager.GetString("ProcessControllerError_ThermistorOpenCircuit", _resourceCulture);
            }
        }
        
        public static string ProcessControllerError_Undefined {
            get {
                return ResourceManager.GetString("ProcessControllerError_Undefined", _resourceCulture);
            }
        }
        
        public static string ProcessControllerError_UnexpectedException {
            get {
                return ResourceManager.GetString("ProcessControllerError_UnexpectedException", _resourceCulture);
            }
        }
        
        public static string ProcessControllerError_WatchdogReset {
            get {
                return ResourceManager.GetString("ProcessControllerError_WatchdogReset", _resourceCulture);
            }
        }
        
        public static string RunstructureException_MultipleChannelsWithKeepLEDOn_msg {
            get {
                return ResourceManager.GetString("RunstructureException_MultipleChannelsWithKeepLEDOn_msg", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   Necessary to allow access to this class' contents at the design-time (by the "Managed Resources Editor" dialog).
        /// </summary>
        public class MessageKeys {
            
            private static MessageKey _cyclingEngineCyclerDeviceErrorMsg;
            
            private static MessageKey _cyclingEngineDeviceDisconnectedMsg;
            
            private static MessageKey _cyclingEngineFatalFailureDuringEventHandlingMsg;
            
            private static MessageKey _cyclingEngineFatalFailureDuringOtvCalibrationMsg;
            
            private static MessageKey _cyclingEngineFatalFailureDuringProfileExecutionMsg;
            
            private static MessageKey _cyclingEngineInstrumentCleanupFailedMsg;
            
            private static MessageKey _cyclingEngineInvalidProfileStepMsg;
            
            private static MessageKey _cyclingEngineNoRotorsConfigured;
            
            private static MessageKey _cyclingEngineNoShootsConfigured;
            
            private static MessageKey _cyclingEngineProfileExecutionFailedMsg;
            
            private static MessageKey _cyclingEngineRegisterExceptionTypeMsg;
            
            private static MessageKey _cyclingEngineRequestedRotorNotConfigured;
            
            private static MessageKey _cyclingEngineUpdateOfOtvCalibrationFailedMsg;
            
            private static MessageKey _processControllerErrorAirTemperatureOver140;
            
            private static MessageKey _processControllerErrorCommsError;
            
            private static MessageKey _processControllerErrorDetectorMotorJammed;
            
            private static MessageKey _processControllerErrorDeviceDisconnected;
            
            private static MessageKey _processControllerErrorInvalidCalibration;
            
            private static MessageKey _processControllerErrorLidOpen;
            
            private static MessageKey _processControllerErrorNoError;
            
            private static MessageKey _processControllerErrorRotorStalledOrStopped;
            
            private static MessageKey _processControllerErrorSourceMotorJammed;
            
            private static MessageKey _processControllerErrorTemperatureTimeout;
            
            private static MessageKey _processControllerErrorThermistorOpenCircuit;
            
            private static MessageKey _processControllerErrorUndefined;
            
            private static MessageKey _processControllerErrorUnexpectedException;
            
            private static MessageKey _processControllerErrorWatchdogReset;
            
            private static MessageKey _runstructureExceptionMultipleChannelsWithKeepLedOnMsg;
            
            static MessageKeys() {
                _cyclingEngineCyclerDeviceErrorMsg = new MessageKey(ErrorMessages.ResourceManager, "CyclingEngine_CyclerDeviceError_msg", 510003);
                _cyclingEngineDeviceDisconnectedMsg = new MessageKey(ErrorMessages.ResourceManager, "CyclingEngine_DeviceDisconnected_msg", 510004);
                _cyclingEngineFatalFailureDuringEventHandlingMsg = new MessageKey(ErrorMessages.ResourceManager, "CyclingEngine_FatalFailureDuringEventHandling_msg", 510001);
                _cyclingEngineFatalFailureDuringOtvCalibrationMsg = new MessageKey(ErrorMessages.ResourceManager, "CyclingEngine_FatalFailureDuringOTVCalibration_msg", 510005);
                _cyclingEngineFatalFailureDuringProfileExecutionMsg = new MessageKey(ErrorMessages.ResourceManager, "CyclingEngine_FatalFailureDuringProfileExecution_msg", 510006);
                _cyclingEngineInstrumentCleanupFailedMsg = new MessageKey(ErrorMessages.ResourceManager, "CyclingEngine_InstrumentCleanupFailed_msg", 510007);
                _cyclingEngineInvalidProfileStepMsg = new MessageKey(ErrorMessages.ResourceManager, "CyclingEngine_InvalidProfileStep_msg", 510008);
                _cyclingEngineNoRotorsConfigured = new MessageKey(ErrorMessages.ResourceManager, "CyclingEngine_NoRotorsConfigured", 510026);
                _cyclingEngineNoShootsConfigured = new MessageKey(ErrorMessages.ResourceManager, "CyclingEngine_NoShootsConfigured", 510027);
                _cyclingEngineProfileExecutionFailedMsg = new MessageKey(ErrorMessages.ResourceManager, "CyclingEngine_ProfileExecutionFailed_msg", 510009);
                _cyclingEngineRegisterExceptionTypeMsg = new MessageKey(ErrorMessages.ResourceManager, "CyclingEngine_RegisterExceptionType_msg", 510002);
                _cyclingEngineRequestedRotorNotConfigured = new MessageKey(ErrorMessages.ResourceManager, "CyclingEngine_RequestedRotorNotConfigured", 510028);
                _cyclingEngineUpdateOfOtvCalibrationFailedMsg = new MessageKey(ErrorMessages.ResourceManager, "CyclingEngine_UpdateOfOTVCalibrationFailed_msg", 510010);
                _processControllerErrorAirTemperatureOver140 = new MessageKey(ErrorMessages.ResourceManager, "ProcessControllerError_AirTemperatureOver140", 510011);
                _processControllerErrorCommsError = new MessageKey(ErrorMessages.ResourceManager, "ProcessControllerError_CommsError", 510012);
                _processControllerErrorDetectorMotorJammed = new MessageKey(ErrorMessages.ResourceManager, "ProcessControllerError_DetectorMotorJammed", 510013);
                _processControllerErrorDeviceDisconnected = new MessageKey(ErrorMessages.ResourceManager, "ProcessControllerError_DeviceDisconnected", 510014);
                _processControllerErrorInvalidCalibration = new MessageKey(ErrorMessages.ResourceManager, "ProcessControllerError_InvalidCalibration", 510015);
                _processControllerErrorLidOpen = new MessageKey(ErrorMessages.ResourceManager, "ProcessControllerError_LidOpen", 510016);
                _processControllerErrorNoError = new MessageKey(ErrorMessages.ResourceManager, "ProcessControllerError_NoError", 510017);
                _processControllerErrorRotorStalledOrStopped = new MessageKey(ErrorMessages.ResourceManager, "ProcessControllerError_RotorStalledOrStopped", 510018);
                _processControllerErrorSourceMotorJammed = new MessageKey(ErrorMessages.ResourceManager, "ProcessControllerError_SourceMotorJammed", 510019);
                _processControllerErrorTemperatureTimeout = new MessageKey(ErrorMessages.ResourceManager, "ProcessControllerError_TemperatureTimeout", 510020);
                _processControllerErrorThermistorOpenCircuit = new MessageKey(ErrorMessages.ResourceManager, "ProcessControllerError_ThermistorOpenCircuit", 510021);
                _processControllerErrorUndefined = new MessageKey(ErrorMessages.ResourceManager, "ProcessControllerError_Undefined", 510022);
                _processControllerErrorUnexpectedException = new MessageKey(ErrorMessages.ResourceManager, "ProcessControllerError_UnexpectedException", 510023);
                _processControllerErrorWatchdogReset = new MessageKey(ErrorMessages.ResourceManager, "ProcessControllerError_WatchdogReset", 510024);
                _runstructureExceptionMultipleChannelsWithKeepLedOnMsg = new MessageKey(ErrorMessages.ResourceManager, "RunstructureException_MultipleChannelsWithKeepLEDOn_msg", 510025);
            }
            
            public static MessageKey CyclingEngine_CyclerDeviceError_msg {
                get {
                    return _cyclingEngineCyclerDeviceErrorMsg;
                }
            }
            
            public static MessageKey CyclingEngine_DeviceDisconnected_msg {
                get {
                    return _cyclingEngineDeviceDisconnectedMsg;
                }
            }
            
            public static MessageKey CyclingEngine_FatalFailureDuringEventHandling_msg {
                get {
                    return _cyclingEngineFatalFailureDuringEventHandlingMsg;
                }
            }
            
            public static MessageKey CyclingEngine_FatalFailureDuringOTVCalibration_msg {
                get {
                    return _cyclingEngineFatalFailureDuringOtvCalibrationMsg;
                }
            }
            
            public static MessageKey CyclingEngine_FatalFailureDuringProfileExecution_msg {
                get {
                    return _cyclingEngineFatalFailureDuringProfileExecutionMsg;
                }
            }
            
            public static MessageKey CyclingEngine_InstrumentCleanupFailed_msg {
                get {
                    return _cyclingEngineInstrumentCleanupFailedMsg;
                }
            }
            
            public static MessageKey CyclingEngine_InvalidProfileStep_msg {
                get {
                    return _cyclingEngineInvalidProfileStepMsg;
                }
            }
            
            public static MessageKey CyclingEngine_NoRotorsConfigured {
                get {
                    return _cyclingEngineNoRotorsConfigured;
                }
            }
            
            public static MessageKey CyclingEngine_NoShootsConfigured {
                get {
                    return _cyclingEngineNoShootsConfigured;
                }
            }
            
            public static MessageKey CyclingEngine_ProfileExecutionFailed_msg {
                get {
                    return _cyclingEngineProfileExecutionFailedMsg;
                }
            }
            
            public static MessageKey CyclingEngine_RegisterExceptionType_msg {
                get {
                    return _cyclingEngineRegisterExceptionTypeMsg;
                }
            }
            
            public static MessageKey CyclingEngine_RequestedRotorNotConfigured {
                get {
                    return _cyclingEngineRequestedRotorNotConfigured;
                }
            }
            
            public static MessageKey CyclingEngine_UpdateOfOTVCalibrationFailed_msg {
                get {
                    return _cyclingEngineUpdateOfOtvCalibrationFailedMsg;
                }
            }
            
            public static MessageKey ProcessControllerError_AirTemperatureOver140 {
                get {
                    return _processControllerErrorAirTemperatureOver140;
                }
            }
            
            public static MessageKey ProcessControllerError_CommsError {
                get {
                    return _processControllerErrorCommsError;
                }
            }
            
            public static MessageKey ProcessControllerError_DetectorMotorJammed {
                get {
                    return _processControllerErrorDetectorMotorJammed;
                }
            }
            
            public static MessageKey ProcessControllerError_DeviceDisconnected {
                get {
                    return _processControllerErrorDeviceDisconnected;
                }
            }
            
            public static MessageKey ProcessControllerError_InvalidCalibration {
                get {
                    return _processControllerErrorInvalidCalibration;
                }
            }
            
            public static MessageKey ProcessControllerError_LidOpen {
                get {
                    return _processControllerErrorLidOpen;
                }
            }
            
            public static MessageKey ProcessControllerError_NoError {
                get {
                    return _processControllerErrorNoError;
                }
            }
            
            public static MessageKey ProcessControllerError_RotorStalledOrStopped {
                get {
                    return _processControllerErrorRotorStalledOrStopped;
                }
            }
            
            public static MessageKey ProcessControllerError_SourceMotorJammed {
                get {
                    return _processControllerErrorSourceMotorJammed;
                }
            }
            
            public static MessageKey ProcessControllerError_TemperatureTimeout {
                get {
                    return _processControllerErrorTemperatureTimeout;
                }
            }
            
            public static MessageKey ProcessControllerError_ThermistorOpenCircuit {
                get {
                    return _processControllerErrorThermistorOpenCircuit;
                }
            }
            
            public static MessageKey ProcessControllerError_Undefined {
                get {
                    return _processControllerErrorUndefined;
                }
            }
            
            public static MessageKey ProcessControllerError_UnexpectedException {
                get {
                    return _processControllerErrorUnexpectedException;
                }
            }
            
            public static MessageKey ProcessControllerError_WatchdogReset {
                get {
                    return _processControllerErrorWatchdogReset;
                }
            }
            
            public static MessageKey RunstructureException_MultipleChannelsWithKeepLEDOn_msg {
                get {
                    return _runstructureExceptionMultipleChannelsWithKeepLedOnMsg;
                }
            }
        }
    }
}

#pragma warning restore 1591
