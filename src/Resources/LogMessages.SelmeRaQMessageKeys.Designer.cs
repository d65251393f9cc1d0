namespace SelmeRa.RGQDeviceController.Resources {
    using Ralsatra.ApplicationFramework.Internationalization;
    
    
    /// <summary>
    /// Represents availables resources as strongly typed resource.
    /// </summary>
    public partial class LogMessages {
        
        /// <summary>
        /// Represents the message keys as strongly typed resource.
        /// </summary>
        public partial class MessageKeys {

            /// <summary>
            /// Returns the strongly typed message key definition for 'SelmeRaQ_Debug_TurnOffDetector_msg'.
            /// </summary>
            public static MessageKey SelmeRaQ_Debug_TurnOffDetector_msg {
                get {
                    return _SelmeRaQ_Debug_TurnOffDetector_msg;
                }
            }
            
            /// <summary>
            /// Returns the strongly typed message key definition for 'SelmeRaQ_Debug_WaitingForErrorRecovery_msg'.
            /// </summary>
            public static MessageKey SelmeRaQ_Debug_WaitingForErrorRecovery_msg {
                get {
                    return _SelmeRaQ_Debug_WaitingForErrorRecovery_msg;
                }
            }
            
            /// <summary>
            /// Returns the strongly typed message key definition for 'SelmeRaQ_Debug_WaitingForErrorRecoveryDone_msg'.
            /// </summary>
            public static MessageKey SelmeRaQ_Debug_WaitingForErrorRecoveryDone_msg {
                get {
                    return _SelmeRaQ_Debug_WaitingForErrorRecoveryDone_msg;
                }
            }
            
            /// <summary>
            /// Returns the strongly typed message key definition for 'SelmeRaQ_Error_DetectorJammed_msg'.
            /// </summary>
            public static MessageKey SelmeRaQ_Error_DetectorJammed_msg {
                get {
                    return _SelmeRaQ_Error_DetectorJammed_msg;
                }
            }
            
            /// <summary>
            /// Returns the strongly typed message key definition for 'SelmeRaQ_Error_ExcecutionFailed_msg'.
            /// </summary>
            public static MessageKey SelmeRaQ_Error_ExcecutionFailed_msg {
                get {
                    return _SelmeRaQ_Error_ExcecutionFailed_msg;
                }
            }
            
            /// <summary>
            /// Returns the strongly typed message key definition for 'SelmeRaQ_Error_PointOutsideRange_msg'.
            /// </summary>
            public static MessageKey SelmeRaQ_Error_PointOutsideRange_msg {
                get {
                    return _SelmeRaQ_Error_PointOutsideRange_msg;
                }
            }
            
            /// <summary>
            /// Returns the strongly typed message key definition for 'SelmeRaQ_Error_RotorStalled_msg'.
            /// </summary>
            public static MessageKey SelmeRaQ_Error_RotorStalled_msg {
                get {
                    return _SelmeRaQ_Error_RotorStalled_msg;
                }
            }
            
            /// <summary>
            /// Returns the strongly typed message key definition for 'SelmeRaQ_Error_SourceJammed_msg'.
            /// </summary>
            public static MessageKey SelmeRaQ_Error_SourceJammed_msg {
                get {
                    return _SelmeRaQ_Error_SourceJammed_msg;
                }
            }
            
            /// <summary>
            /// Returns the strongly typed message key definition for 'SelmeRaQ_Error_TooLongToReachTemeperature_msg'.
            /// </summary>
            public static MessageKey SelmeRaQ_Error_TooLongToReachTemeperature_msg {
                get {
                    return _SelmeRaQ_Error_TooLongToReachTemeperature_msg;
                }
            }
            
            /// <summary>
            /// Returns the strongly typed message key definition for 'SelmeRaQ_Error_WaitingForErrorRecoveryTimedOut_msg'.
            /// </summary>
            public static MessageKey SelmeRaQ_Error_WaitingForErrorRecoveryTimedOut_msg {
                get {
                    return _SelmeRaQ_Error_WaitingForErrorRecoveryTimedOut_msg;
                }
            }
            
            /// <summary>
            /// Returns the strongly typed message key definition for 'SelmeRaQ_FatalError_DetectorMovement_msg'.
            /// </summary>
            public static MessageKey SelmeRaQ_FatalError_DetectorMovement_msg {
                get {
                    return _SelmeRaQ_FatalError_DetectorMovement_msg;
                }
            }
            
            /// <summary>
            /// Returns the strongly typed message key definition for 'SelmeRaQ_FatalError_FailedToClearRotorStallFlag_msg'.
            /// </summary>
            public static MessageKey SelmeRaQ_FatalError_FailedToClearRotorStallFlag_msg {
                get {
                    return _SelmeRaQ_FatalError_FailedToClearRotorStallFlag_msg;
                }
            }
            
            /// <summary>
            /// Returns the strongly typed message key definition for 'SelmeRaQ_FatalError_IOException_msg'.
            /// </summary>
            public static MessageKey SelmeRaQ_FatalError_IOException_msg {
                get {
                    return _SelmeRaQ_FatalError_IOException_msg;
                }
            }
            
            /// <summary>
            /// Returns the strongly typed message key definition for 'SelmeRaQ_FatalError_SourceMovement_msg'.
            /// </summary>
            public static MessageKey SelmeRaQ_FatalError_SourceMovement_msg {
                get {
                    return _SelmeRaQ_FatalError_SourceMovement_msg;
                }
            }
            
            /// <summary>
            /// Returns the strongly typed message key definition for 'SelmeRaQ_FatalError_UnhandledException_msg'.
            /// </summary>
            public static MessageKey SelmeRaQ_FatalError_UnhandledException_msg {
                get {
                    return _SelmeRaQ_FatalError_UnhandledException_msg;
                }
            }
            
            /// <summary>
            /// Returns the strongly typed message key definition for 'SelmeRaQ_Info_ClearedRotorStallFlag_msg'.
            /// </summary>
            public static MessageKey SelmeRaQ_Info_ClearedRotorStallFlag_msg {
                get {
                    return _SelmeRaQ_Info_ClearedRotorStallFlag_msg;
                }
            }
            
            /// <summary>
            /// Returns the strongly typed message key definition for 'SelmeRaQ_Info_CreatingNewInstance_msg'.
            /// </summary>
            public static MessageKey SelmeRaQ_Info_CreatingNewInstance_msg {
                get {
                    return _SelmeRaQ_Info_CreatingNewInstance_msg;
                }
            }
            
            /// <summary>
            /// Returns the strongly typed message key definition for 'SelmeRaQ_Info_DetectorMovementOk_msg'.
            /// </summary>
            public static MessageKey SelmeRaQ_Info_DetectorMovementOk_msg {
                get {
                    return _SelmeRaQ_Info_DetectorMovementOk_msg;
                }
            }
            
            /// <summary>
            /// Returns the strongly typed message key definition for 'SelmeRaQ_Info_Disposed_msg'.
            /// </summary>
            public static MessageKey SelmeRaQ_Info_Disposed_msg {
                get {
                    return _SelmeRaQ_Info_Disposed_msg;
                }
            }
            
            /// <summary>
            /// Returns the strongly typed message key definition for 'SelmeRaQ_Info_DisposingInstance_msg'.
            /// </summary>
            public static MessageKey SelmeRaQ_Info_DisposingInstance_msg {
                get {
                    return _SelmeRaQ_Info_DisposingInstance_msg;
                }
            }
            
            /// <summary>
            /// Returns the strongly typed message key definition for 'SelmeRaQ_Info_DoingTemperatureControl_msg'.
            /// </summary>
            public static MessageKey SelmeRaQ_Info_DoingTemperatureControl_msg {
                get {
                    return _SelmeRaQ_Info_DoingTemperatureControl_msg;
                }
            }
            
            /// <summary>
            /// Returns the strongly typed message key definition for 'SelmeRaQ_Info_NewInstanceOfTransportLayer_msg'.
            /// </summary>
            public static MessageKey SelmeRaQ_Info_NewInstanceOfTransportLayer_msg {
                get {
                    return _SelmeRaQ_Info_NewInstanceOfTransportLayer_msg;
                }
            }
            
            /// <summary>
            /// Returns the strongly typed message key definition for 'SelmeRaQ_Info_NewInstanceOfTransportLayerCreated_msg'.
            /// </summary>
            public static MessageKey SelmeRaQ_Info_NewInstanceOfTransportLayerCreated_msg {
                get {
                    return _SelmeRaQ_Info_NewInstanceOfTransportLayerCreated_msg;
                }
            }
            
            /// <summary>
            /// Returns the strongly typed message key definition for 'SelmeRaQ_Info_RawData_msg'.
            /// </summary>
            public static MessageKey SelmeRaQ_Info_RawData_msg {
                get {
                    return _SelmeRaQ_Info_RawData_msg;
                }
            }
            
            /// <summary>
            /// Returns the strongly typed message key definition for 'SelmeRaQ_Info_RotorSpinning_msg'.
            /// </summary>
            public static MessageKey SelmeRaQ_Info_RotorSpinning_msg {
                get {
                    return _SelmeRaQ_Info_RotorSpinning_msg;
                }
            }
            
            /// <summary>
            /// Returns the strongly typed message key definition for 'SelmeRaQ_Info_SourceMovementOk_msg'.
            /// </summary>
            public static MessageKey SelmeRaQ_Info_SourceMovementOk_msg {
                get {
                    return _SelmeRaQ_Info_SourceMovementOk_msg;
                }
            }
            
            /// <summary>
            /// Returns the strongly typed message key definition for 'SelmeRaQ_Warning_CommandExecutionFailure_msg'.
            /// </summary>
            public static MessageKey SelmeRaQ_Warning_CommandExecutionFailure_msg {
                get {
                    return _SelmeRaQ_Warning_CommandExecutionFailure_msg;
                }
            }
        }
    }
}
