namespace SelmeRa.RGQDeviceController.Resources {
    
    
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    public partial class LogMessages {

        static LogMessages() {
            if ((StringProtector.ComputeHash(global::System.Convert.ToBase64String(typeof(LogMessages).Assembly.GetName().GetPublicKeyToken()), "ALdE09wPu") != "Ibkww+mVdCnbaKQqwHUdtpUwPgEadDXBpxei1gt6a3A=")) {
                for (;;) {
					StringProtector.Halt();
				}
            }
        }
        
        public static string SelmeRaQ_Debug_OTVCompensation_msg {
            get {
                return ResourceManager.GetString(StringProtector.GetString(11920), _resourceCulture);
            }
        }
        
        public static string SelmeRaQ_Debug_RawData_msg {
            get {
                return ResourceManager.GetString(StringProtector.GetString(11996), _resourceCulture);
            }
        }
        
        public static string SelmeRaQ_Debug_ReactionCoolingCoefficient_msg {
            get {
                return ResourceManager.GetString(StringProtector.GetString(12056), _resourceCulture);
            }
        }
        
        public static string SelmeRaQ_Debug_ReactionHeatingCoefficient_msg {
            get {
                return ResourceManager.GetString(StringProtector.GetString(12154), _resourceCulture);
            }
        }
        
        public static string SelmeRaQ_Debug_ReadingRunCounter_msg {
            get {
                return ResourceManager.GetString(StringProtector.GetString(12252), _resourceCulture);
            }
        }
        
        public static string SelmeRaQ_Debug_ReadingThermalCalibrations_msg {
            get {
                return ResourceManager.GetString(StringProtector.GetString(12332), _resourceCulture);
            }
        }
        
        public static string SelmeRaQ_Debug_ReadingThermalCalibrationsDone_msg {
            get {
                return ResourceManager.GetString(StringProtector.GetString(12430), _resourceCulture);
            }
        }
        
        public static string SelmeRaQ_Debug_RunCounterIndicatesXRuns_msg {
            get {
                return ResourceManager.GetString(StringProtector.GetString(12536), _resourceCulture);
            }
        }
        
        public static string SelmeRaQ_Debug_SelectingDetector_msg {
            get {
                return ResourceManager.GetString(StringProtector.GetString(12630), _resourceCulture);
            }
        }
        
        public static string SelmeRaQ_Debug_SelectingSource_msg {
            get {
                return ResourceManager.GetString(StringProtector.GetString(12710), _resourceCulture);
            }
        }
        
        public static string SelmeRaQ_Debug_SetGain_msg {
            get {
                return ResourceManager.GetString(StringProtector.GetString(12786), _resourceCulture);
            }
        }
        
        public static string SelmeRaQ_Debug_SetRotorAdjustment_msg {
            get {
                return ResourceManager.GetString(StringProtector.GetString(12846), _resourceCulture);
            }
        }
        
        public static string SelmeRaQ_Debug_SetRotorCalibration_msg {
            get {
                return ResourceManager.GetString(StringProtector.GetString(12928), _resourceCulture);
            }
        }
        
        public static string SelmeRaQ_Debug_SetRotorSize_msg {
            get {
                return ResourceManager.GetString(StringProtector.GetString(13012), _resourceCulture);
            }
        }
        
        public static string SelmeRaQ_Debug_SettingReactionTargetTemperature_msg {
            get {
                return ResourceManager.GetString(StringProtector.GetString(13082), _resourceCulture);
            }
        }
        
        public static string SelmeRaQ_Debug_ShootFactors_msg {
            get {
                return ResourceManager.GetString(StringProtector.GetString(13192), _resourceCulture);
            }
        }
        
        public static string SelmeRaQ_Debug_SourceAlreadyDetected_msg {
            get {
                return ResourceManager.GetString(StringProtector.GetString(13262), _resourceCulture);
            }
        }
        
        public static string SelmeRaQ_Debug_SourceAlreadySwitchedOff_msg {
            get {
                return ResourceManager.GetString(StringProtector.GetString(13350), _resourceCulture);
            }
        }
        
        public static string SelmeRaQ_Debug_SourceAlreadySwitchedOn_msg {
            get {
                return ResourceManager.GetString(StringProtector.GetString(13444), _resourceCulture);
            }
        }
        
        public static string SelmeRaQ_Debug_StartAcquisition_msg {
            get {
                return ResourceManager.GetString(StringProtector.GetString(13536), _resourceCulture);
            }
        }
        
        public static string SelmeRaQ_Debug_StartingRotor_msg {
            get {
                return ResourceManager.GetString(StringProtector.GetString(13614), _resourceCulture);
            }
        }
        
        public static string SelmeRaQ_Debug_StatusChange_msg {
            get {
                return ResourceManager.GetString(StringProtector.GetString(13686), _resourceCulture);
            }
        }
        
        public static string SelmeRaQ_Debug_StoppingRotor_msg {
            get {
                return ResourceManager.GetString(StringProtector.GetString(13756), _resourceCulture);
            }
        }
        
        public static string SelmeRaQ_Debug_StoppingThread_msg {
            get {
                return ResourceManager.GetString(StringProtector.GetString(13828), _resourceCulture);
            }
        }
        
        public static string SelmeRaQ_Debug_SwitchingSourceOff_msg {
            get {
                return ResourceManager.GetString(StringProtector.GetString(13902), _resourceCulture);
            }
        }
        
        public static string SelmeRaQ_Debug_SwitchingSourceOn_msg {
            get {
                return ResourceManager.GetString(StringProtector.GetString(13984), _resourceCulture);
            }
        }
        
        public static string SelmeRaQ_Debug_SwitchingTemperatureControlOff_msg {
            get {
                return ResourceManager.GetString(StringProtector.GetString(14064), _resourceCulture);
            }
        }
        
        public static string SelmeRaQ_Debug_TargetTemperature_msg {
            get {
                return ResourceManager.GetString(StringProtector.GetString(14170), _resourceCulture);
            }
        }
        
        public static string SelmeRaQ_Debug_TargetTemperatureReached_msg {
            get {
                return ResourceManager.GetString(StringProtector.GetString(14250), _resourceCulture);
            }
        }
        
        public static string SelmeRaQ_Debug_TemperatureAlreadySwitchedOff_msg {
            get {
                return ResourceManager.GetString(StringProtector.GetString(14344), _resourceCulture);
            }
        }
        
        public static string SelmeRaQ_Debug_TemperatureControlAlreadySwitchedOff_msg {
            get {
                return ResourceManager.GetString(StringProtector.GetString(14448), _resourceCulture);
            }
        }
        
        public static string SelmeRaQ_Debug_TransportLayerAlreadyOpened_msg {
            get {
                return ResourceManager.GetString(StringProtector.GetString(14566), _resourceCulture);
            }
        }
        
        public static string SelmeRaQ_Debug_TurnOffDetector_msg {
            get {
                return ResourceManager.GetString(StringProtector.GetString(14666), _resourceCulture);
            }
        }
        
        public static string SelmeRaQ_Debug_WaitingForErrorRecovery_msg {
            get {
                return ResourceManager.GetString(StringProtector.GetString(14742), _resourceCulture);
            }
        }
        
        public static string SelmeRaQ_Debug_WaitingForErrorRecoveryDone_msg {
            get {
                return ResourceManager.GetString(StringProtector.GetString(14834), _resourceCulture);
            }
        }
        
        public static string SelmeRaQ_Error_DetectorJammed_msg {
            get {
                return ResourceManager.GetString(StringProtector.GetString(14934), _resourceCulture);
            }
        }
        
        public static string SelmeRaQ_Error_ExcecutionFailed_msg {
            get {
                return ResourceManager.GetString(StringProtector.GetString(15008), _resourceCulture);
            }
        }
        
        public static string SelmeRaQ_Error_PointOutsideRange_msg {
            get {
                return ResourceManager.GetString(StringProtector.GetString(15086), _resourceCulture);
            }
        }
        
        public static string SelmeRaQ_Error_RotorStalled_msg {
            get {
                return ResourceManager.GetString(StringProtector.GetString(15166), _resourceCulture);
            }
        }
        
        public static string SelmeRaQ_Error_SourceJammed_msg {
            get {
                return ResourceManager.GetString(StringProtector.GetString(15236), _resourceCulture);
            }
        }
        
        public static string SelmeRaQ_Error_TooLongToReachTemeperature_msg {
            get {
                return ResourceManager.GetString(StringProtector.GetString(15306), _resourceCulture);
            }
        }
        
        public static string SelmeRaQ_Error_WaitingForErrorRecoveryTimedOut_msg {
            get {
                return ResourceManager.GetString(StringProtector.GetString(15404), _resourceCulture);
            }
        }
        
        public static string SelmeRaQ_FatalError_DetectorMovement_msg {
            get {
                return ResourceManager.GetString(StringProtector.GetString(15512), _resourceCulture);
            }
        }
        
        public static string SelmeRaQ_FatalError_FailedToClearRotorStallFlag_msg {
            get {
                return ResourceManager.GetString(StringProtector.GetString(15600), _resourceCulture);
            }
        }
        
        public static string SelmeRaQ_FatalError_IOException_msg {
            get {
                return ResourceManager.GetString(StringProtector.GetString(15710), _resourceCulture);
            }
        }
        
        public static string SelmeRaQ_FatalError_SourceMovement_msg {
            get {
                return ResourceManager.GetString(StringProtector.GetString(15788), _resourceCulture);
            }
        }
        
        public static string SelmeRaQ_FatalError_UnhandledException_msg {
            get {
                return ResourceManager.GetString(StringProtector.GetString(15872), _resourceCulture);
            }
        }
        
        public static string SelmeRaQ_Info_ClearedRotorStallFlag_msg {
            get {
                return ResourceManager.GetString(StringProtector.GetString(15964), _resourceCulture);
            }
        }
        
        public static string SelmeRaQ_Info_CreatingNewInstance_msg {
            get {
                return ResourceManager.GetString(StringProtector.GetString(16050), _resourceCulture);
            }
        }
        
        public static string SelmeRaQ_Info_DetectorMovementOk_msg {
            get {
                return ResourceManager.GetString(StringProtector.GetString(16132), _resourceCulture);
            }
        }
        
        public static string SelmeRaQ_Info_Disposed_msg {
            get {
                return ResourceManager.GetString(StringProtector.GetString(16212), _resourceCulture);
            }
        }
        
        public static string SelmeRaQ_Info_DisposingInstance_msg {
            get {
                return ResourceManager.GetString(StringProtector.GetString(16272), _resourceCulture);
            }
        }
        
        public static string SelmeRaQ_Info_DoingTemperatureControl_msg {
            get {
                return ResourceManager.GetString(StringProtector.GetString(16350), _resourceCulture);
            }
        }
        
        public static string SelmeRaQ_Info_NewInstanceOfTransportLayer_msg {
            get {
                return ResourceManager.GetString(StringProtector.GetString(16440), _resourceCulture);
            }
        }
        
        public static string SelmeRaQ_Info_NewInstanceOfTransportLayerCreated_msg {
            get {
                return ResourceManager.GetString(StringProtector.GetString(16538), _resourceCulture);
            }
        }
        
        public static string SelmeRaQ_Info_RawData_msg {
            get {
                return ResourceManager.GetString(StringProtector.GetString(16650), _resourceCulture);
            }
        }
        
        public static string SelmeRaQ_Info_RotorSpinning_msg {
            get {
                return ResourceManager.GetString(StringProtector.GetString(16708), _resourceCulture);
            }
        }
        
        public static string SelmeRaQ_Info_SourceMovementOk_msg {
            get {
                return ResourceManager.GetString(StringProtector.GetString(16778), _resourceCulture);
            }
        }
        
        public static string SelmeRaQ_Warning_CommandExecutionFailure_msg {
            get {
                return ResourceManager.GetString(StringProtector.GetString(16854), _resourceCulture);
            }
        }
    }
}
