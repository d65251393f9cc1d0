namespace SelmeRa.RGQDeviceController.Resources
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("DMKSoftware.CodeGenerators.Tools.StronglyTypedResourceBuilderEx", "2.6.0.0")]
    [System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Naming", "CA1724:TypeNamesShouldNotMatchNamespaces")]
    public partial class LogMessages {
        private static System.Resources.ResourceManager _resourceManager;
        private static object _internalSyncObject;
        private static System.Globalization.CultureInfo _resourceCulture;

        [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        public LogMessages() { }

        public static object InternalSyncObject {
            get {
                if ((_internalSyncObject == null))
                {
                    System.Threading.Interlocked.CompareExchange(ref _internalSyncObject, new object(), null);
                }
                return _internalSyncObject; 
            }
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public static System.Resources.ResourceManager ResourceManager {
            get {
                if ((_resourceManager == null)) {
                    System.Threading.Monitor.Enter(InternalSyncObject);
                    try
                    {
                        if ((_resourceManager == null))
                        {
                            System.Resources.ResourceManager temp = new System.Resources.ResourceManager("SelmeRa.RGQDeviceController.Resources.LogMessages", typeof(LogMessages).Assembly);
                            System.Threading.Interlocked.Exchange(ref _resourceManager, temp);
                        }
                    }
                    finally
                    {
                        System.Threading.Monitor.Exit(InternalSyncObject);
                    }
                }
                return _resourceManager;
            }
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public static System.Globalization.CultureInfo Culture {
            get { return _resourceCulture; }
            set { _resourceCulture = value; }
        }

        public static string CyclingEngine_Debug_AbortCalled_msg {
            get { return ResourceManager.GetString("CyclingEngine_Debug_AbortCalled_msg", _resourceCulture); }
        }

        public static string CyclingEngine_Debug_AbortExecutorThread_msg {
            get { return ResourceManager.GetString("CyclingEngine_Debug_AbortExecutorThread_msg", _resourceCulture); }
        }

        public static string CyclingEngine_Debug_ActualiseNoChange_msg {
            get { return ResourceManager.GetString("CyclingEngine_Debug_ActualiseNoChange_msg", _resourceCulture); }
        }

        public static string CyclingEngine_Debug_ActualiseSettingTemp_msg {
            get { return ResourceManager.GetString("CyclingEngine_Debug_ActualiseSettingTemp_msg", _resourceCulture); }
        }

        public static string CyclingEngine_Debug_BestGainAtPresent_msg {
            get { return ResourceManager.GetString("CyclingEngine_Debug_BestGainAtPresent_msg", _resourceCulture); }
        }

        public static string CyclingEngine_Debug_CleanUp_msg {
            get { return ResourceManager.GetString("CyclingEngine_Debug_CleanUp_msg", _resourceCulture); }
        }

        public static string CyclingEngine_Debug_CleanupCalled_msg {
            get { return ResourceManager.GetString("CyclingEngine_Debug_CleanupCalled_msg", _resourceCulture); }
        }

        public static string CyclingEngine_Debug_CleanupDelegating_msg {
            get { return ResourceManager.GetString("CyclingEngine_Debug_CleanupDelegating_msg", _resourceCulture); }
        }

        public static string CyclingEngine_Debug_DataAcquired_msg {
            get { return ResourceManager.GetString("CyclingEngine_Debug_DataAcquired_msg", _resourceCulture); }
        }

        public static string CyclingEngine_Debug_ExecuteCalled_msg {
            get { return ResourceManager.GetString("CyclingEngine_Debug_ExecuteCalled_msg", _resourceCulture); }
        }

        public static string CyclingEngine_Debug_ExecuteDelegating_msg {
            get { return ResourceManager.GetString("CyclingEngine_Debug_ExecuteDelegating_msg", _resourceCulture); }
        }

        public static string CyclingEngine_Debug_ExecuteOTVRunCalled_msg {
            get { return ResourceManager.GetString("CyclingEngine_Debug_ExecuteOTVRunCalled_msg", _resourceCulture); }
        }

        public static string CyclingEngine_Debug_ExecuteOTVRunDelegating_msg {
            get { return ResourceManager.GetString("CyclingEngine_Debug_ExecuteOTVRunDelegating_msg", _resourceCulture); }
        }

        public static string CyclingEngine_Debug_GainSelected_msg {
            get { return ResourceManager.GetString("CyclingEngine_Debug_GainSelected_msg", _resourceCulture); }
        }

        public static string CyclingEngine_Debug_GetReferenceTemperature_msg {
            get { return ResourceManager.GetString("CyclingEngine_Debug_GetReferenceTemperature_msg", _resourceCulture); }
        }

        public static string CyclingEngine_Debug_InitializationAlreadyDone_msg {
            get { return ResourceManager.GetString("CyclingEngine_Debug_InitializationAlreadyDone_msg", _resourceCulture); }
        }

        public static string CyclingEngine_Debug_InitializeCalled_msg {
            get { return ResourceManager.GetString("CyclingEngine_Debug_InitializeCalled_msg", _resourceCulture); }
        }

        public static string CyclingEngine_Debug_InitializeDelegating_msg {
            get { return ResourceManager.GetString("CyclingEngine_Debug_InitializeDelegating_msg", _resourceCulture); }
        }

        public static string CyclingEngine_Debug_Initializing_msg {
            get { return ResourceManager.GetString("CyclingEngine_Debug_Initializing_msg", _resourceCulture); }
        }

        public static string CyclingEngine_Debug_ProfileExecution_msg {
            get { return ResourceManager.GetString("CyclingEngine_Debug_ProfileExecution_msg", _resourceCulture); }
        }

        public static string CyclingEngine_Debug_ProfileStepExecutionFinished_msg {
            get { return ResourceManager.GetString("CyclingEngine_Debug_ProfileStepExecutionFinished_msg", _resourceCulture); }
        }

        public static string CyclingEngine_Debug_ProfileStepExecutionStarted_msg {
            get { return ResourceManager.GetString("CyclingEngine_Debug_ProfileStepExecutionStarted_msg", _resourceCulture); }
        }

        public static string CyclingEngine_Debug_ReadingAtGain_msg {
            get { return ResourceManager.GetString("CyclingEngine_Debug_ReadingAtGain_msg", _resourceCulture); }
        }

        public static string CyclingEngine_Debug_RunExecutionDone_msg {
            get { return ResourceManager.GetString("CyclingEngine_Debug_RunExecutionDone_msg", _resourceCulture); }
        }

        public static string CyclingEngine_Debug_RunStarteded_msg {
            get { return ResourceManager.GetString("CyclingEngine_Debug_RunStarteded_msg", _resourceCulture); }
        }

        public static string CyclingEngine_Debug_SetTemperature_msg {
            get { return ResourceManager.GetString("CyclingEngine_Debug_SetTemperature_msg", _resourceCulture); }
        }

        public static string CyclingEngine_Debug_SetTemperatureNoChanges_msg {
            get { return ResourceManager.GetString("CyclingEngine_Debug_SetTemperatureNoChanges_msg", _resourceCulture); }
        }

        public static string CyclingEngine_Debug_SubProfileExecutionFinished_msg {
            get { return ResourceManager.GetString("CyclingEngine_Debug_SubProfileExecutionFinished_msg", _resourceCulture); }
        }

        public static string CyclingEngine_Debug_SubProfileExecutionStarted_msg {
            get { return ResourceManager.GetString("CyclingEngine_Debug_SubProfileExecutionStarted_msg", _resourceCulture); }
        }

        public static string CyclingEngine_Debug_TooHigh_msg {
            get { return ResourceManager.GetString("CyclingEngine_Debug_TooHigh_msg", _resourceCulture); }
        }

        public static string CyclingEngine_Debug_TooLow_msg {
            get { return ResourceManager.GetString("CyclingEngine_Debug_TooLow_msg", _resourceCulture); }
        }

        public static string CyclingEngine_Debug_UpdateOTVCalibrationCalled_msg {
            get { return ResourceManager.GetString("CyclingEngine_Debug_UpdateOTVCalibrationCalled_msg", _resourceCulture); }
        }

        public static string CyclingEngine_Debug_UpdateOTVCalibrationDelegating_msg {
            get { return ResourceManager.GetString("CyclingEngine_Debug_UpdateOTVCalibrationDelegating_msg", _resourceCulture); }
        }

        public static string CyclingEngine_Debug_UpdateStateHistory_msg {
            get { return ResourceManager.GetString("CyclingEngine_Debug_UpdateStateHistory_msg", _resourceCulture); }
        }

        public static string CyclingEngine_Debug_WeighStatesReturn_msg {
            get { return ResourceManager.GetString("CyclingEngine_Debug_WeighStatesReturn_msg", _resourceCulture); }
        }

        public static string CyclingEngine_Debug_Weights_msg {
            get { return ResourceManager.GetString("CyclingEngine_Debug_Weights_msg", _resourceCulture); }
        }

        public static string CyclingEngine_Info_Dispose_AbortExecutorThread_msg {
            get { return ResourceManager.GetString("CyclingEngine_Info_Dispose_AbortExecutorThread_msg", _resourceCulture); }
        }

        public static string CyclingEngine_Info_Dispose_AbortExecutorThSelmeRaQ_Info_Holding_For_Time {
            get { return ResourceManager.GetString("CyclingEngine_Info_Dispose_AbortExecutorThSelmeRaQ_Info_Holding_For_Time", _resourceCulture); }
        }

        public static string CyclingEngine_Info_EstimatedRamp_msg {
            get { return ResourceManager.GetString("CyclingEngine_Info_EstimatedRamp_msg", _resourceCulture); }
        }

        public static string CyclingEngine_Info_GainOptimizationReadout {
            get { return ResourceManager.GetString("CyclingEngine_Info_GainOptimizationReadout", _resourceCulture); }
        }

        public static string CyclingEngine_Info_GainOptimizationSucceeded_msg {
            get { return ResourceManager.GetString("CyclingEngine_Info_GainOptimizationSucceeded_msg", _resourceCulture); }
        }

        public static string CyclingEngine_Info_GainOptimizationTooHigh_msg {
            get { return ResourceManager.GetString("CyclingEngine_Info_GainOptimizationTooHigh_msg", _resourceCulture); }
        }

        public static string CyclingEngine_Info_GainOptimizationTooLow_msg {
            get { return ResourceManager.GetString("CyclingEngine_Info_GainOptimizationTooLow_msg", _resourceCulture); }
        }

        public static string CyclingEngine_Info_InitializingError_msg {
            get { return ResourceManager.GetString("CyclingEngine_Info_InitializingError_msg", _resourceCulture); }
        }

        public static string CyclingEngine_Info_InitializingReconnect_msg {
            get { return ResourceManager.GetString("CyclingEngine_Info_InitializingReconnect_msg", _resourceCulture); }
        }

        public static string CyclingEngine_Info_NewInterpolationPoints_msg {
            get { return ResourceManager.GetString("CyclingEngine_Info_NewInterpolationPoints_msg", _resourceCulture); }
        }

        public static string CyclingEngine_Info_NoDriftReturns_msg {
            get { return ResourceManager.GetString("CyclingEngine_Info_NoDriftReturns_msg", _resourceCulture); }
        }

        public static string CyclingEngine_Info_RunAborted_msg {
            get { return ResourceManager.GetString("CyclingEngine_Info_RunAborted_msg", _resourceCulture); }
        }

        public static string CyclingEngine_Info_StartAutoGain {
            get { return ResourceManager.GetString("CyclingEngine_Info_StartAutoGain", _resourceCulture); }
        }

        public static string CyclingEngine_Info_TemperatureChangeWait_msg {
            get { return ResourceManager.GetString("CyclingEngine_Info_TemperatureChangeWait_msg", _resourceCulture); }
        }

        public static string CyclingEngine_Warning_DeviceMachineWarning_msg {
            get { return ResourceManager.GetString("CyclingEngine_Warning_DeviceMachineWarning_msg", _resourceCulture); }
        }

        public static string CyclingEngine_Warning_GainOptimizationFailed_msg {
            get { return ResourceManager.GetString("CyclingEngine_Warning_GainOptimizationFailed_msg", _resourceCulture); }
        }

        public static string NullDeviceCommsHandler_Debug_Executing_msg {
            get { return ResourceManager.GetString("NullDeviceCommsHandler_Debug_Executing_msg", _resourceCulture); }
        }

        public static string OTV_Debug_ClearingPointTransformation_msg {
            get { return ResourceManager.GetString("OTV_Debug_ClearingPointTransformation_msg", _resourceCulture); }
        }

        public static string OTV_Debug_CreatedOTVProfile_msg {
            get { return ResourceManager.GetString("OTV_Debug_CreatedOTVProfile_msg", _resourceCulture); }
        }

        public static string OTV_Debug_CreatingOTVProfile_msg {
            get { return ResourceManager.GetString("OTV_Debug_CreatingOTVProfile_msg", _resourceCulture); }
        }

        public static string OTV_Debug_EnteringOTVGetNewTemperatureInterpolationPoints_msg {
            get { return ResourceManager.GetString("OTV_Debug_EnteringOTVGetNewTemperatureInterpolationPoints_msg", _resourceCulture); }
        }

        public static string OTV_Debug_ExtractingClearingPoints_msg {
            get { return ResourceManager.GetString("OTV_Debug_ExtractingClearingPoints_msg", _resourceCulture); }
        }

        public static string OTV_Debug_FindingClearingPoints_msg {
            get { return ResourceManager.GetString("OTV_Debug_FindingClearingPoints_msg", _resourceCulture); }
        }

        public static string OTV_Debug_LeavingOTVGetNewTemperatureInterpolationPoints_msg {
            get { return ResourceManager.GetString("OTV_Debug_LeavingOTVGetNewTemperatureInterpolationPoints_msg", _resourceCulture); }
        }

        public static string OTV_Debug_UsingRealMeasurements_msg {
            get { return ResourceManager.GetString("OTV_Debug_UsingRealMeasurements_msg", _resourceCulture); }
        }

        public static string OTV_Debug_UsingSetPointTemperatures_msg {
            get { return ResourceManager.GetString("OTV_Debug_UsingSetPointTemperatures_msg", _resourceCulture); }
        }

        public static string OTV_Warning_ClearingPointDeterminationFailed_msg {
            get { return ResourceManager.GetString("OTV_Warning_ClearingPointDeterminationFailed_msg", _resourceCulture); }
        }

        public static string RGQCommunicationHandler_Debug_Executing_msg {
            get { return ResourceManager.GetString("RGQCommunicationHandler_Debug_Executing_msg", _resourceCulture); }
        }

        public static string RGQCommunicationHandler_Debug_ReceivedEvent_msg {
            get { return ResourceManager.GetString("RGQCommunicationHandler_Debug_ReceivedEvent_msg", _resourceCulture); }
        }

        public static string RGQCommunicationHandler_Debug_Sending_msg {
            get { return ResourceManager.GetString("RGQCommunicationHandler_Debug_Sending_msg", _resourceCulture); }
        }

        public static string RGQCommunicationHandler_Debug_TxPacket_msg {
            get { return ResourceManager.GetString("RGQCommunicationHandler_Debug_TxPacket_msg", _resourceCulture); }
        }

        public static string RGQCommunicationHandler_Info_ErrorRecovery_msg {
            get { return ResourceManager.GetString("RGQCommunicationHandler_Info_ErrorRecovery_msg", _resourceCulture); }
        }

        public static string RGQCommunicationHandler_ParsingError_msg {
            get { return ResourceManager.GetString("RGQCommunicationHandler_ParsingError_msg", _resourceCulture); }
        }

        public static string RGQCommunicationHandler_Warning_ExecutionFailed_msg {
            get { return ResourceManager.GetString("RGQCommunicationHandler_Warning_ExecutionFailed_msg", _resourceCulture); }
        }

        public static string RGQCOMPort_Debug_ClosingPort_msg {
            get { return ResourceManager.GetString("RGQCOMPort_Debug_ClosingPort_msg", _resourceCulture); }
        }

        public static string RGQCOMPort_Debug_Disposing_msg {
            get { return ResourceManager.GetString("RGQCOMPort_Debug_Disposing_msg", _resourceCulture); }
        }

        public static string RGQCOMPort_Debug_OpeningPort_msg {
            get { return ResourceManager.GetString("RGQCOMPort_Debug_OpeningPort_msg", _resourceCulture); }
        }

        public static string RGQCOMPort_Debug_PurgingPort_msg {
            get { return ResourceManager.GetString("RGQCOMPort_Debug_PurgingPort_msg", _resourceCulture); }
        }

        public static string RGQCOMPort_Debug_Reading_msg {
            get { return ResourceManager.GetString("RGQCOMPort_Debug_Reading_msg", _resourceCulture); }
        }

        public static string RGQCOMPort_Debug_Rx_msg {
            get { return ResourceManager.GetString("RGQCOMPort_Debug_Rx_msg", _resourceCulture); }
        }

        public static string RGQCOMPort_Debug_Tx_msg {
            get { return ResourceManager.GetString("RGQCOMPort_Debug_Tx_msg", _resourceCulture); }
        }

        public static string RGQCOMPort_Error_ClosingPort_msg {
            get { return ResourceManager.GetString("RGQCOMPort_Error_ClosingPort_msg", _resourceCulture); }
        }

        public static string RGQCOMPort_Error_ErrorOnSerialPort_msg {
            get { return ResourceManager.GetString("RGQCOMPort_Error_ErrorOnSerialPort_msg", _resourceCulture); }
        }

        public static string RGQCOMPort_Error_InternalEventLoopMemberInfoNotFound_msg {
            get { return ResourceManager.GetString("RGQCOMPort_Error_InternalEventLoopMemberInfoNotFound_msg", _resourceCulture); }
        }

        public static string RGQCOMPort_Error_InternalEventRunnerNotFound_msg {
            get { return ResourceManager.GetString("RGQCOMPort_Error_InternalEventRunnerNotFound_msg", _resourceCulture); }
        }

        public static string RGQCOMPort_Error_InternalEventRunnerObjectNull_msg {
            get { return ResourceManager.GetString("RGQCOMPort_Error_InternalEventRunnerObjectNull_msg", _resourceCulture); }
        }

        public static string RGQCOMPort_Error_InternalSerailStreamObjectNull_msg {
            get { return ResourceManager.GetString("RGQCOMPort_Error_InternalSerailStreamObjectNull_msg", _resourceCulture); }
        }

        public static string RGQCOMPort_Error_InternalStreamMemberNotFound_msg {
            get { return ResourceManager.GetString("RGQCOMPort_Error_InternalStreamMemberNotFound_msg", _resourceCulture); }
        }

        public static string RGQCOMPort_Error_ReadingDataIgnored_msg {
            get { return ResourceManager.GetString("RGQCOMPort_Error_ReadingDataIgnored_msg", _resourceCulture); }
        }

        public static string RGQCOMPort_Error_WriteError_msg {
            get { return ResourceManager.GetString("RGQCOMPort_Error_WriteError_msg", _resourceCulture); }
        }

        public static string RGQCOMPort_Info_ComPortLoopWentThrough_msg {
            get { return ResourceManager.GetString("RGQCOMPort_Info_ComPortLoopWentThrough_msg", _resourceCulture); }
        }

        public static string RGQCOMPort_Warning_FailedPurgingPort_msg {
            get { return ResourceManager.GetString("RGQCOMPort_Warning_FailedPurgingPort_msg", _resourceCulture); }
        }

        public static string Rotor_Debug_CalculatedCompensationValues_msg {
            get { return ResourceManager.GetString("Rotor_Debug_CalculatedCompensationValues_msg", _resourceCulture); }
        }

        public static string Rotor_Debug_CalculatingCompensationValues_msg {
            get { return ResourceManager.GetString("Rotor_Debug_CalculatingCompensationValues_msg", _resourceCulture); }
        }

        public static string SelmeRaQ_Assert_CalibrationValuesNotRead_msg {
            get { return ResourceManager.GetString("SelmeRaQ_Assert_CalibrationValuesNotRead_msg", _resourceCulture); }
        }

        public static string SelmeRaQ_Assert_InvalidOperation_msg {
            get { return ResourceManager.GetString("SelmeRaQ_Assert_InvalidOperation_msg", _resourceCulture); }
        }

        public static string SelmeRaQ_Assert_WrongException_msg {
            get { return ResourceManager.GetString("SelmeRaQ_Assert_WrongException_msg", _resourceCulture); }
        }

        public static string SelmeRaQ_Current_Ambient_Temperature {
            get { return ResourceManager.GetString("SelmeRaQ_Current_Ambient_Temperature", _resourceCulture); }
        }

        public static string SelmeRaQ_Current_Sensor_Temperature {
            get { return ResourceManager.GetString("SelmeRaQ_Current_Sensor_Temperature", _resourceCulture); }
        }

        public static string SelmeRaQ_Debug_AddShootCalibration_msg {
            get { return ResourceManager.GetString("SelmeRaQ_Debug_AddShootCalibration_msg", _resourceCulture); }
        }

        public static string SelmeRaQ_Debug_AirCoolingCoefficient_msg {
            get { return ResourceManager.GetString("SelmeRaQ_Debug_AirCoolingCoefficient_msg", _resourceCulture); }
        }

        public static string SelmeRaQ_Debug_AirHeatingCoefficient_msg {
            get { return ResourceManager.GetString("SelmeRaQ_Debug_AirHeatingCoefficient_msg", _resourceCulture); }
        }

        public static string SelmeRaQ_Debug_AveragedData_msg {
            get { return ResourceManager.GetString("SelmeRaQ_Debug_AveragedData_msg", _resourceCulture); }
        }

        public static string SelmeRaQ_Debug_ChangingMachineStatus_msg {
            get { return ResourceManager.GetString("SelmeRaQ_Debug_ChangingMachineStatus_msg", _resourceCulture); }
        }

        public static string SelmeRaQ_Debug_ClosingTransportLayer_msg {
            get { return ResourceManager.GetString("SelmeRaQ_Debug_ClosingTransportLayer_msg", _resourceCulture); }
        }

        public static string SelmeRaQ_Debug_CreatedThread_msg {
            get { return ResourceManager.GetString("SelmeRaQ_Debug_CreatedThread_msg", _resourceCulture); }
        }

        public static string SelmeRaQ_Debug_CreatingThread_msg {
            get { return ResourceManager.GetString("SelmeRaQ_Debug_CreatingThread_msg", _resourceCulture); }
        }

        public static string SelmeRaQ_Debug_DetectorAlreadyDetected_msg {
            get { return ResourceManager.GetString("SelmeRaQ_Debug_DetectorAlreadyDetected_msg", _resourceCulture); }
        }

        public static string SelmeRaQ_Debug_Firmware_msg {
            get { return ResourceManager.GetString("SelmeRaQ_Debug_Firmware_msg", _resourceCulture); }
        }

        public static string SelmeRaQ_Debug_HarvestingAcquiredData_msg {
            get { return ResourceManager.GetString("SelmeRaQ_Debug_HarvestingAcquiredData_msg", _resourceCulture); }
        }

        public static string SelmeRaQ_Debug_IncrementingRunCounter_msg {
            get { return ResourceManager.GetString("SelmeRaQ_Debug_IncrementingRunCounter_msg", _resourceCulture); }
        }

        public static string SelmeRaQ_Debug_InitializingCycler_msg {
            get { return ResourceManager.GetString("SelmeRaQ_Debug_InitializingCycler_msg", _resourceCulture); }
        }

        public static string SelmeRaQ_Debug_NewTargetTemperature_msg {
            get { return ResourceManager.GetString("SelmeRaQ_Debug_NewTargetTemperature_msg", _resourceCulture); }
        }

        public static string SelmeRaQ_Debug_NormalizedData_msg {
            get { return ResourceManager.GetString("SelmeRaQ_Debug_NormalizedData_msg", _resourceCulture); }
        }

        public static string SelmeRaQ_Debug_OpeningTransportLayer_msg {
            get { return ResourceManager.GetString("SelmeRaQ_Debug_OpeningTransportLayer_msg", _resourceCulture); }
        }
    }
}
