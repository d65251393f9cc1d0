namespace SelmeRa.RGQDeviceController.Resources {
    
    
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    public partial class LogMessages {

        public static string SelmeRaQ_Debug_OTVCompensation_msg {
            get {
                return ResourceManager.GetString("SelmeRaQ_Debug_OTVCompensation_msg", _resourceCulture);
            }
        }
        
        public static string SelmeRaQ_Debug_RawData_msg {
            get {
                return ResourceManager.GetString("SelmeRaQ_Debug_RawData_msg", _resourceCulture);
            }
        }
        
        public static string SelmeRaQ_Debug_ReactionCoolingCoefficient_msg {
            get {
                return ResourceManager.GetString("SelmeRaQ_Debug_ReactionCoolingCoefficient_msg", _resourceCulture);
            }
        }
        
        public static string SelmeRaQ_Debug_ReactionHeatingCoefficient_msg {
            get {
                return ResourceManager.GetString("SelmeRaQ_Debug_ReactionHeatingCoefficient_msg", _resourceCulture);
            }
        }
        
        public static string SelmeRaQ_Debug_ReadingRunCounter_msg {
            get {
                return ResourceManager.GetString("SelmeRaQ_Debug_ReadingRunCounter_msg", _resourceCulture);
            }
        }
        
        public static string SelmeRaQ_Debug_ReadingThermalCalibrations_msg {
            get {
                return ResourceManager.GetString("SelmeRaQ_Debug_ReadingThermalCalibrations_msg", _resourceCulture);
            }
        }
        
        public static string SelmeRaQ_Debug_ReadingThermalCalibrationsDone_msg {
            get {
                return ResourceManager.GetString("SelmeRaQ_Debug_ReadingThermalCalibrationsDone_msg", _resourceCulture);
            }
        }
        
        public static string SelmeRaQ_Debug_RunCounterIndicatesXRuns_msg {
            get {
                return ResourceManager.GetString("SelmeRaQ_Debug_RunCounterIndicatesXRuns_msg", _resourceCulture);
            }
        }
        
        public static string SelmeRaQ_Debug_SelectingDetector_msg {
            get {
                return ResourceManager.GetString("SelmeRaQ_Debug_SelectingDetector_msg", _resourceCulture);
            }
        }
        
        public static string SelmeRaQ_Debug_SelectingSource_msg {
            get {
                return ResourceManager.GetString("SelmeRaQ_Debug_SelectingSource_msg", _resourceCulture);
            }
        }
        
        public static string SelmeRaQ_Debug_SetGain_msg {
            get {
                return ResourceManager.GetString("SelmeRaQ_Debug_SetGain_msg", _resourceCulture);
            }
        }
        
        public static string SelmeRaQ_Debug_SetRotorAdjustment_msg {
            get {
                return ResourceManager.GetString("SelmeRaQ_Debug_SetRotorAdjustment_msg", _resourceCulture);
            }
        }
        
        public static string SelmeRaQ_Debug_SetRotorCalibration_msg {
            get {
                return ResourceManager.GetString("SelmeRaQ_Debug_SetRotorCalibration_msg", _resourceCulture);
            }
        }
        
        public static string SelmeRaQ_Debug_SetRotorSize_msg {
            get {
                return ResourceManager.GetString("SelmeRaQ_Debug_SetRotorSize_msg", _resourceCulture);
            }
        }
        
        public static string SelmeRaQ_Debug_SettingReactionTargetTemperature_msg {
            get {
                return ResourceManager.GetString("SelmeRaQ_Debug_SettingReactionTargetTemperature_msg", _resourceCulture);
            }
        }
        
        public static string SelmeRaQ_Debug_ShootFactors_msg {
            get {
                return ResourceManager.GetString("SelmeRaQ_Debug_ShootFactors_msg", _resourceCulture);
            }
        }
        
        public static string SelmeRaQ_Debug_SourceAlreadyDetected_msg {
            get {
                return ResourceManager.GetString("SelmeRaQ_Debug_SourceAlreadyDetected_msg", _resourceCulture);
            }
        }
        
        public static string SelmeRaQ_Debug_SourceAlreadySwitchedOff_msg {
            get {
                return ResourceManager.GetString("SelmeRaQ_Debug_SourceAlreadySwitchedOff_msg", _resourceCulture);
            }
        }
        
        public static string SelmeRaQ_Debug_SourceAlreadySwitchedOn_msg {
            get {
                return ResourceManager.GetString("SelmeRaQ_Debug_SourceAlreadySwitchedOn_msg", _resourceCulture);
            }
        }
        
        public static string SelmeRaQ_Debug_StartAcquisition_msg {
            get {
                return ResourceManager.GetString("SelmeRaQ_Debug_StartAcquisition_msg", _resourceCulture);
            }
        }
        
        public static string SelmeRaQ_Debug_StartingRotor_msg {
            get {
                return ResourceManager.GetString("SelmeRaQ_Debug_StartingRotor_msg", _resourceCulture);
            }
        }
        
        public static string SelmeRaQ_Debug_StatusChange_msg {
            get {
                return ResourceManager.GetString("SelmeRaQ_Debug_StatusChange_msg", _resourceCulture);
            }
        }
        
        public static string SelmeRaQ_Debug_StoppingRotor_msg {
            get {
                return ResourceManager.GetString("SelmeRaQ_Debug_StoppingRotor_msg", _resourceCulture);
            }
        }
        
        public static string SelmeRaQ_Debug_StoppingThread_msg {
            get {
                return ResourceManager.GetString("SelmeRaQ_Debug_StoppingThread_msg", _resourceCulture);
            }
        }
        
        public static string SelmeRaQ_Debug_SwitchingSourceOff_msg {
            get {
                return ResourceManager.GetString("SelmeRaQ_Debug_SwitchingSourceOff_msg", _resourceCulture);
            }
        }
        
        public static string SelmeRaQ_Debug_SwitchingSourceOn_msg {
            get {
                return ResourceManager.GetString("SelmeRaQ_Debug_SwitchingSourceOn_msg", _resourceCulture);
            }
        }
        
        public static string SelmeRaQ_Debug_SwitchingTemperatureControlOff_msg {
            get {
                return ResourceManager.GetString("SelmeRaQ_Debug_SwitchingTemperatureControlOff_msg", _resourceCulture);
            }
        }
        
        public static string SelmeRaQ_Debug_TargetTemperature_msg {
            get {
                return ResourceManager.GetString("SelmeRaQ_Debug_TargetTemperature_msg", _resourceCulture);
            }
        }
        
        public static string SelmeRaQ_Debug_TargetTemperatureReached_msg {
            get {
                return ResourceManager.GetString("SelmeRaQ_Debug_TargetTemperatureReached_msg", _resourceCulture);
            }
        }
        
        public static string SelmeRaQ_Debug_TemperatureAlreadySwitchedOff_msg {
            get {
                return ResourceManager.GetString("SelmeRaQ_Debug_TemperatureAlreadySwitchedOff_msg", _resourceCulture);
            }
        }
        
        public static string SelmeRaQ_Debug_TemperatureControlAlreadySwitchedOff_msg {
            get {
                return ResourceManager.GetString("SelmeRaQ_Debug_TemperatureControlAlreadySwitchedOff_msg", _resourceCulture);
            }
        }
        
        public static string SelmeRaQ_Debug_TransportLayerAlreadyOpened_msg {
            get {
                return ResourceManager.GetString("SelmeRaQ_Debug_TransportLayerAlreadyOpened_msg", _resourceCulture);
            }
        }
        
        public static string SelmeRaQ_Debug_TurnOffDetector_msg {
            get {
                return ResourceManager.GetString("SelmeRaQ_Debug_TurnOffDetector_msg", _resourceCulture);
            }
        }
        
        public static string SelmeRaQ_Debug_WaitingForErrorRecovery_msg {
            get {
                return ResourceManager.GetString("SelmeRaQ_Debug_WaitingForErrorRecovery_msg", _resourceCulture);
            }
        }
        
        public static string SelmeRaQ_Debug_WaitingForErrorRecoveryDone_msg {
            get {
                return ResourceManager.GetString("SelmeRaQ_Debug_WaitingForErrorRecoveryDone_msg", _resourceCulture);
            }
        }
        
        public static string SelmeRaQ_Error_DetectorJammed_msg {
            get {
                return ResourceManager.GetString("SelmeRaQ_Error_DetectorJammed_msg", _resourceCulture);
            }
        }
        
        public static string SelmeRaQ_Error_ExcecutionFailed_msg {
            get {
                return ResourceManager.GetString("SelmeRaQ_Error_ExcecutionFailed_msg", _resourceCulture);
            }
        }
        
        public static string SelmeRaQ_Error_PointOutsideRange_msg {
            get {
                return ResourceManager.GetString("SelmeRaQ_Error_PointOutsideRange_msg", _resourceCulture);
            }
        }
        
        public static string SelmeRaQ_Error_RotorStalled_msg {
            get {
                return ResourceManager.GetString("SelmeRaQ_Error_RotorStalled_msg", _resourceCulture);
            }
        }
        
        public static string SelmeRaQ_Error_SourceJammed_msg {
            get {
                return ResourceManager.GetString("SelmeRaQ_Error_SourceJammed_msg", _resourceCulture);
            }
        }
        
        public static string SelmeRaQ_Error_TooLongToReachTemeperature_msg {
            get {
                return ResourceManager.GetString("SelmeRaQ_Error_TooLongToReachTemeperature_msg", _resourceCulture);
            }
        }
        
        public static string SelmeRaQ_Error_WaitingForErrorRecoveryTimedOut_msg {
            get {
                return ResourceManager.GetString("SelmeRaQ_Error_WaitingForErrorRecoveryTimedOut_msg", _resourceCulture);
            }
        }
        
        public static string SelmeRaQ_FatalError_DetectorMovement_msg {
            get {
                return ResourceManager.GetString("SelmeRaQ_FatalError_DetectorMovement_msg", _resourceCulture);
            }
        }
        
        public static string SelmeRaQ_FatalError_FailedToClearRotorStallFlag_msg {
            get {
                return ResourceManager.GetString("SelmeRaQ_FatalError_FailedToClearRotorStallFlag_msg", _resourceCulture);
            }
        }
        
        public static string SelmeRaQ_FatalError_IOException_msg {
            get {
                return ResourceManager.GetString("SelmeRaQ_FatalError_IOException_msg", _resourceCulture);
            }
        }
        
        public static string SelmeRaQ_FatalError_SourceMovement_msg {
            get {
                return ResourceManager.GetString("SelmeRaQ_FatalError_SourceMovement_msg", _resourceCulture);
            }
        }
        
        public static string SelmeRaQ_FatalError_UnhandledException_msg {
            get {
                return ResourceManager.GetString("SelmeRaQ_FatalError_UnhandledException_msg", _resourceCulture);
            }
        }
        
        public static string SelmeRaQ_Info_ClearedRotorStallFlag_msg {
            get {
                return ResourceManager.GetString("SelmeRaQ_Info_ClearedRotorStallFlag_msg", _resourceCulture);
            }
        }
        
        public static string SelmeRaQ_Info_CreatingNewInstance_msg {
            get {
                return ResourceManager.GetString("SelmeRaQ_Info_CreatingNewInstance_msg", _resourceCulture);
            }
        }
        
        public static string SelmeRaQ_Info_DetectorMovementOk_msg {
            get {
                return ResourceManager.GetString("SelmeRaQ_Info_DetectorMovementOk_msg", _resourceCulture);
            }
        }
        
        public static string SelmeRaQ_Info_Disposed_msg {
            get {
                return ResourceManager.GetString("SelmeRaQ_Info_Disposed_msg", _resourceCulture);
            }
        }
        
        public static string SelmeRaQ_Info_DisposingInstance_msg {
            get {
                return ResourceManager.GetString("SelmeRaQ_Info_DisposingInstance_msg", _resourceCulture);
            }
        }
        
        public static string SelmeRaQ_Info_DoingTemperatureControl_msg {
            get {
                return ResourceManager.GetString("SelmeRaQ_Info_DoingTemperatureControl_msg", _resourceCulture);
            }
        }
        
        public static string SelmeRaQ_Info_NewInstanceOfTransportLayer_msg {
            get {
                return ResourceManager.GetString("SelmeRaQ_Info_NewInstanceOfTransportLayer_msg", _resourceCulture);
            }
        }
        
        public static string SelmeRaQ_Info_NewInstanceOfTransportLayerCreated_msg {
            get {
                return ResourceManager.GetString("SelmeRaQ_Info_NewInstanceOfTransportLayerCreated_msg", _resourceCulture);
            }
        }
        
        public static string SelmeRaQ_Info_RawData_msg {
            get {
                return ResourceManager.GetString("SelmeRaQ_Info_RawData_msg", _resourceCulture);
            }
        }
        
        public static string SelmeRaQ_Info_RotorSpinning_msg {
            get {
                return ResourceManager.GetString("SelmeRaQ_Info_RotorSpinning_msg", _resourceCulture);
            }
        }
        
        public static string SelmeRaQ_Info_SourceMovementOk_msg {
            get {
                return ResourceManager.GetString("SelmeRaQ_Info_SourceMovementOk_msg", _resourceCulture);
            }
        }
        
        public static string SelmeRaQ_Warning_CommandExecutionFailure_msg {
            get {
                return ResourceManager.GetString("SelmeRaQ_Warning_CommandExecutionFailure_msg", _resourceCulture);
            }
        }
    }
}
