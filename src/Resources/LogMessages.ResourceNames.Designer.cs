namespace SelmeRa.RGQDeviceController.Resources
{
    [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Naming", "CA1724:TypeNamesShouldNotMatchNamespaces")]
    public partial class LogMessages
    {
        public class ResourceNames {
            /// <summary>
            /// CyclingEngine_Debug_AbortCalled_msg
            /// </summary>
            public const string CyclingEngine_Debug_AbortCalled_msg = "CyclingEngine_Debug_AbortCalled_msg";
            /// <summary>
            /// CyclingEngine_Debug_AbortExecutorThread_msg
            /// </summary>
            public const string CyclingEngine_Debug_AbortExecutorThread_msg = "CyclingEngine_Debug_AbortExecutorThread_msg";
            /// <summary>
            /// CyclingEngine_Debug_ActualiseNoChange_msg
            /// </summary>
            public const string CyclingEngine_Debug_ActualiseNoChange_msg = "CyclingEngine_Debug_ActualiseNoChange_msg";
            /// <summary>
            /// CyclingEngine_Debug_ActualiseSettingTemp_msg
            /// </summary>
            public const string CyclingEngine_Debug_ActualiseSettingTemp_msg = "CyclingEngine_Debug_ActualiseSettingTemp_msg";
            /// <summary>
            /// CyclingEngine_Debug_BestGainAtPresent_msg
            /// </summary>
            public const string CyclingEngine_Debug_BestGainAtPresent_msg = "CyclingEngine_Debug_BestGainAtPresent_msg";
            /// <summary>
            /// CyclingEngine_Debug_CleanUp_msg
            /// </summary>
            public const string CyclingEngine_Debug_CleanUp_msg = "CyclingEngine_Debug_CleanUp_msg";
            /// <summary>
            /// CyclingEngine_Debug_CleanupCalled_msg
            /// </summary>
            public const string CyclingEngine_Debug_CleanupCalled_msg = "CyclingEngine_Debug_CleanupCalled_msg";
            /// <summary>
            /// CyclingEngine_Debug_CleanupDelegating_msg
            /// </summary>
            public const string CyclingEngine_Debug_CleanupDelegating_msg = "CyclingEngine_Debug_CleanupDelegating_msg";
            /// <summary>
            /// CyclingEngine_Debug_DataAcquired_msg
            /// </summary>
            public const string CyclingEngine_Debug_DataAcquired_msg = "CyclingEngine_Debug_DataAcquired_msg";
            /// <summary>
            /// CyclingEngine_Debug_ExecuteCalled_msg
            /// </summary>
            public const string CyclingEngine_Debug_ExecuteCalled_msg = "CyclingEngine_Debug_ExecuteCalled_msg";
            /// <summary>
            /// CyclingEngine_Debug_ExecuteDelegating_msg
            /// </summary>
            public const string CyclingEngine_Debug_ExecuteDelegating_msg = "CyclingEngine_Debug_ExecuteDelegating_msg";
            /// <summary>
            /// CyclingEngine_Debug_ExecuteOTVRunCalled_msg
            /// </summary>
            public const string CyclingEngine_Debug_ExecuteOTVRunCalled_msg = "CyclingEngine_Debug_ExecuteOTVRunCalled_msg";
            /// <summary>
            /// CyclingEngine_Debug_ExecuteOTVRunDelegating_msg
            /// </summary>
            public const string CyclingEngine_Debug_ExecuteOTVRunDelegating_msg = "CyclingEngine_Debug_ExecuteOTVRunDelegating_msg";
            /// <summary>
            /// CyclingEngine_Debug_GainSelected_msg
            /// </summary>
            public const string CyclingEngine_Debug_GainSelected_msg = "CyclingEngine_Debug_GainSelected_msg";
            /// <summary>
            /// CyclingEngine_Debug_GetReferenceTemperature_msg
            /// </summary>
            public const string CyclingEngine_Debug_GetReferenceTemperature_msg = "CyclingEngine_Debug_GetReferenceTemperature_msg";
            /// <summary>
            /// CyclingEngine_Debug_InitializationAlreadyDone_msg
            /// </summary>
            public const string CyclingEngine_Debug_InitializationAlreadyDone_msg = "CyclingEngine_Debug_InitializationAlreadyDone_msg";
            /// <summary>
            /// CyclingEngine_Debug_InitializeCalled_msg
            /// </summary>
            public const string CyclingEngine_Debug_InitializeCalled_msg = "CyclingEngine_Debug_InitializeCalled_msg";
            /// <summary>
            /// CyclingEngine_Debug_InitializeDelegating_msg
            /// </summary>
            public const string CyclingEngine_Debug_InitializeDelegating_msg = "CyclingEngine_Debug_InitializeDelegating_msg";
            /// <summary>
            /// CyclingEngine_Debug_Initializing_msg
            /// </summary>
            public const string CyclingEngine_Debug_Initializing_msg = "CyclingEngine_Debug_Initializing_msg";
            /// <summary>
            /// CyclingEngine_Debug_ProfileExecution_msg
            /// </summary>
            public const string CyclingEngine_Debug_ProfileExecution_msg = "CyclingEngine_Debug_ProfileExecution_msg";
            /// <summary>
            /// CyclingEngine_Debug_ProfileStepExecutionFinished_msg
            /// </summary>
            public const string CyclingEngine_Debug_ProfileStepExecutionFinished_msg = "CyclingEngine_Debug_ProfileStepExecutionFinished_msg";
            /// <summary>
            /// CyclingEngine_Debug_ProfileStepExecutionStarted_msg
            /// </summary>
            public const string CyclingEngine_Debug_ProfileStepExecutionStarted_msg = "CyclingEngine_Debug_ProfileStepExecutionStarted_msg";
            /// <summary>
            /// CyclingEngine_Debug_ReadingAtGain_msg
            /// </summary>
            public const string CyclingEngine_Debug_ReadingAtGain_msg = "CyclingEngine_Debug_ReadingAtGain_msg";
            /// <summary>
            /// CyclingEngine_Debug_RunExecutionDone_msg
            /// </summary>
            public const string CyclingEngine_Debug_RunExecutionDone_msg = "CyclingEngine_Debug_RunExecutionDone_msg";
            /// <summary>
            /// CyclingEngine_Debug_RunStarteded_msg
            /// </summary>
            public const string CyclingEngine_Debug_RunStarteded_msg = "CyclingEngine_Debug_RunStarteded_msg";
            /// <summary>
            /// CyclingEngine_Debug_SetTemperature_msg
            /// </summary>
            public const string CyclingEngine_Debug_SetTemperature_msg = "CyclingEngine_Debug_SetTemperature_msg";
            /// <summary>
            /// CyclingEngine_Debug_SetTemperatureNoChanges_msg
            /// </summary>
            public const string CyclingEngine_Debug_SetTemperatureNoChanges_msg = "CyclingEngine_Debug_SetTemperatureNoChanges_msg";
            /// <summary>
            /// CyclingEngine_Debug_SubProfileExecutionFinished_msg
            /// </summary>
            public const string CyclingEngine_Debug_SubProfileExecutionFinished_msg = "CyclingEngine_Debug_SubProfileExecutionFinished_msg";
            /// <summary>
            /// CyclingEngine_Debug_SubProfileExecutionStarted_msg
            /// </summary>
            public const string CyclingEngine_Debug_SubProfileExecutionStarted_msg = "CyclingEngine_Debug_SubProfileExecutionStarted_msg";
            /// <summary>
            /// CyclingEngine_Debug_TooHigh_msg
            /// </summary>
            public const string CyclingEngine_Debug_TooHigh_msg = "CyclingEngine_Debug_TooHigh_msg";
            /// <summary>
            /// CyclingEngine_Debug_TooLow_msg
            /// </summary>
            public const string CyclingEngine_Debug_TooLow_msg = "CyclingEngine_Debug_TooLow_msg";
            /// <summary>
            /// CyclingEngine_Debug_UpdateOTVCalibrationCalled_msg
            /// </summary>
            public const string CyclingEngine_Debug_UpdateOTVCalibrationCalled_msg = "CyclingEngine_Debug_UpdateOTVCalibrationCalled_msg";
            /// <summary>
            /// CyclingEngine_Debug_UpdateOTVCalibrationDelegating_msg
            /// </summary>
            public const string CyclingEngine_Debug_UpdateOTVCalibrationDelegating_msg = "CyclingEngine_Debug_UpdateOTVCalibrationDelegating_msg";
            /// <summary>
            /// CyclingEngine_Debug_UpdateStateHistory_msg
            /// </summary>
            public const string CyclingEngine_Debug_UpdateStateHistory_msg = "CyclingEngine_Debug_UpdateStateHistory_msg";
            /// <summary>
            /// CyclingEngine_Debug_WeighStatesReturn_msg
            /// </summary>
            public const string CyclingEngine_Debug_WeighStatesReturn_msg = "CyclingEngine_Debug_WeighStatesReturn_msg";
            /// <summary>
            /// CyclingEngine_Debug_Weights_msg
            /// </summary>
            public const string CyclingEngine_Debug_Weights_msg = "CyclingEngine_Debug_Weights_msg";
            /// <summary>
            /// CyclingEngine_Info_Dispose_AbortExecutorThread_msg
            /// </summary>
            public const string CyclingEngine_Info_Dispose_AbortExecutorThread_msg = "CyclingEngine_Info_Dispose_AbortExecutorThread_msg";
            /// <summary>
            /// CyclingEngine_Info_Dispose_AbortExecutorThSelmeRaQ_Info_Holding_For_Time
            /// </summary>
            public const string CyclingEngine_Info_Dispose_AbortExecutorThSelmeRaQ_Info_Holding_For_Time = "CyclingEngine_Info_Dispose_AbortExecutorThSelmeRaQ_Info_Holding_For_Time";
            /// <summary>
            /// CyclingEngine_Info_EstimatedRamp_msg
            /// </summary>
            public const string CyclingEngine_Info_EstimatedRamp_msg = "CyclingEngine_Info_EstimatedRamp_msg";
            /// <summary>
            /// CyclingEngine_Info_GainOptimizationReadout
            /// </summary>
            public const string CyclingEngine_Info_GainOptimizationReadout = "CyclingEngine_Info_GainOptimizationReadout";
            /// <summary>
            /// CyclingEngine_Info_GainOptimizationSucceeded_msg
            /// </summary>
            public const string CyclingEngine_Info_GainOptimizationSucceeded_msg = "CyclingEngine_Info_GainOptimizationSucceeded_msg";
            /// <summary>
            /// CyclingEngine_Info_GainOptimizationTooHigh_msg
            /// </summary>
            public const string CyclingEngine_Info_GainOptimizationTooHigh_msg = "CyclingEngine_Info_GainOptimizationTooHigh_msg";
            /// <summary>
            /// CyclingEngine_Info_GainOptimizationTooLow_msg
            /// </summary>
            public const string CyclingEngine_Info_GainOptimizationTooLow_msg = "CyclingEngine_Info_GainOptimizationTooLow_msg";
            /// <summary>
            /// CyclingEngine_Info_InitializingError_msg
            /// </summary>
            public const string CyclingEngine_Info_InitializingError_msg = "CyclingEngine_Info_InitializingError_msg";
            /// <summary>
            /// CyclingEngine_Info_InitializingReconnect_msg
            /// </summary>
            public const string CyclingEngine_Info_InitializingReconnect_msg = "CyclingEngine_Info_InitializingReconnect_msg";
            /// <summary>
            /// CyclingEngine_Info_NewInterpolationPoints_msg
            /// </summary>
            public const string CyclingEngine_Info_NewInterpolationPoints_msg = "CyclingEngine_Info_NewInterpolationPoints_msg";
            /// <summary>
            /// CyclingEngine_Info_NoDriftReturns_msg
            /// </summary>
            public const string CyclingEngine_Info_NoDriftReturns_msg = "CyclingEngine_Info_NoDriftReturns_msg";
            /// <summary>
            /// CyclingEngine_Info_RunAborted_msg
            /// </summary>
            public const string CyclingEngine_Info_RunAborted_msg = "CyclingEngine_Info_RunAborted_msg";
            /// <summary>
            /// CyclingEngine_Info_StartAutoGain
            /// </summary>
            public const string CyclingEngine_Info_StartAutoGain = "CyclingEngine_Info_StartAutoGain";
            /// <summary>
            /// CyclingEngine_Info_TemperatureChangeWait_msg
            /// </summary>
            public const string CyclingEngine_Info_TemperatureChangeWait_msg = "CyclingEngine_Info_TemperatureChangeWait_msg";
            /// <summary>
            /// CyclingEngine_Warning_DeviceMachineWarning_msg
            /// </summary>
            public const string CyclingEngine_Warning_DeviceMachineWarning_msg = "CyclingEngine_Warning_DeviceMachineWarning_msg";
            /// <summary>
            /// CyclingEngine_Warning_GainOptimizationFailed_msg
            /// </summary>
            public const string CyclingEngine_Warning_GainOptimizationFailed_msg = "CyclingEngine_Warning_GainOptimizationFailed_msg";
            /// <summary>
            /// NullDeviceCommsHandler_Debug_Executing_msg
            /// </summary>
            public const string NullDeviceCommsHandler_Debug_Executing_msg = "NullDeviceCommsHandler_Debug_Executing_msg";
            /// <summary>
            /// OTV_Debug_ClearingPointTransformation_msg
            /// </summary>
            public const string OTV_Debug_ClearingPointTransformation_msg = "OTV_Debug_ClearingPointTransformation_msg";
            /// <summary>
            /// OTV_Debug_CreatedOTVProfile_msg
            /// </summary>
            public const string OTV_Debug_CreatedOTVProfile_msg = "OTV_Debug_CreatedOTVProfile_msg";
            /// <summary>
            /// OTV_Debug_CreatingOTVProfile_msg
            /// </summary>
            public const string OTV_Debug_CreatingOTVProfile_msg = "OTV_Debug_CreatingOTVProfile_msg";
            /// <summary>
            /// OTV_Debug_EnteringOTVGetNewTemperatureInterpolationPoints_msg
            /// </summary>
            public const string OTV_Debug_EnteringOTVGetNewTemperatureInterpolationPoints_msg = "OTV_Debug_EnteringOTVGetNewTemperatureInterpolationPoints_msg";
            /// <summary>
            /// OTV_Debug_ExtractingClearingPoints_msg
            /// </summary>
            public const string OTV_Debug_ExtractingClearingPoints_msg = "OTV_Debug_ExtractingClearingPoints_msg";
            /// <summary>
            /// OTV_Debug_FindingClearingPoints_msg
            /// </summary>
            public const string OTV_Debug_FindingClearingPoints_msg = "OTV_Debug_FindingClearingPoints_msg";
            /// <summary>
            /// OTV_Debug_LeavingOTVGetNewTemperatureInterpolationPoints_msg
            /// </summary>
            public const string OTV_Debug_LeavingOTVGetNewTemperatureInterpolationPoints_msg = "OTV_Debug_LeavingOTVGetNewTemperatureInterpolationPoints_msg";
            /// <summary>
            /// OTV_Debug_UsingRealMeasurements_msg
            /// </summary>
            public const string OTV_Debug_UsingRealMeasurements_msg = "OTV_Debug_UsingRealMeasurements_msg";
            /// <summary>
            /// OTV_Debug_UsingSetPointTemperatures_msg
            /// </summary>
            public const string OTV_Debug_UsingSetPointTemperatures_msg = "OTV_Debug_UsingSetPointTemperatures_msg";
            /// <summary>
            /// OTV_Warning_ClearingPointDeterminationFailed_msg
            /// </summary>
            public const string OTV_Warning_ClearingPointDeterminationFailed_msg = "OTV_Warning_ClearingPointDeterminationFailed_msg";
            /// <summary>
            /// RGQCommunicationHandler_Debug_Executing_msg
            /// </summary>
            public const string RGQCommunicationHandler_Debug_Executing_msg = "RGQCommunicationHandler_Debug_Executing_msg";
            /// <summary>
            /// RGQCommunicationHandler_Debug_ReceivedEvent_msg
            /// </summary>
            public const string RGQCommunicationHandler_Debug_ReceivedEvent_msg = "RGQCommunicationHandler_Debug_ReceivedEvent_msg";
            /// <summary>
            /// RGQCommunicationHandler_Debug_Sending_msg
            /// </summary>
            public const string RGQCommunicationHandler_Debug_Sending_msg = "RGQCommunicationHandler_Debug_Sending_msg";
            /// <summary>
            /// RGQCommunicationHandler_Debug_TxPacket_msg
            /// </summary>
            public const string RGQCommunicationHandler_Debug_TxPacket_msg = "RGQCommunicationHandler_Debug_TxPacket_msg";
            /// <summary>
            /// RGQCommunicationHandler_Info_ErrorRecovery_msg
            /// </summary>
            public const string RGQCommunicationHandler_Info_ErrorRecovery_msg = "RGQCommunicationHandler_Info_ErrorRecovery_msg";
            /// <summary>
            /// RGQCommunicationHandler_ParsingError_msg
            /// </summary>
            public const string RGQCommunicationHandler_ParsingError_msg = "RGQCommunicationHandler_ParsingError_msg";
            /// <summary>
            /// RGQCommunicationHandler_Warning_ExecutionFailed_msg
            /// </summary>
            public const string RGQCommunicationHandler_Warning_ExecutionFailed_msg = "RGQCommunicationHandler_Warning_ExecutionFailed_msg";
            /// <summary>
            /// RGQCOMPort_Debug_ClosingPort_msg
            /// </summary>
            public const string RGQCOMPort_Debug_ClosingPort_msg = "RGQCOMPort_Debug_ClosingPort_msg";
            /// <summary>
            /// RGQCOMPort_Debug_Disposing_msg
            /// </summary>
            public const string RGQCOMPort_Debug_Disposing_msg = "RGQCOMPort_Debug_Disposing_msg";
            /// <summary>
            /// RGQCOMPort_Debug_OpeningPort_msg
            /// </summary>
            public const string RGQCOMPort_Debug_OpeningPort_msg = "RGQCOMPort_Debug_OpeningPort_msg";
            /// <summary>
            /// RGQCOMPort_Debug_PurgingPort_msg
            /// </summary>
            public const string RGQCOMPort_Debug_PurgingPort_msg = "RGQCOMPort_Debug_PurgingPort_msg";
            /// <summary>
            /// RGQCOMPort_Debug_Reading_msg
            /// </summary>
            public const string RGQCOMPort_Debug_Reading_msg = "RGQCOMPort_Debug_Reading_msg";
            /// <summary>
            /// RGQCOMPort_Debug_Rx_msg
            /// </summary>
            public const string RGQCOMPort_Debug_Rx_msg = "RGQCOMPort_Debug_Rx_msg";
            /// <summary>
            /// RGQCOMPort_Debug_Tx_msg
            /// </summary>
            public const string RGQCOMPort_Debug_Tx_msg = "RGQCOMPort_Debug_Tx_msg";
            /// <summary>
            /// RGQCOMPort_Error_ClosingPort_msg
            /// </summary>
            public const string RGQCOMPort_Error_ClosingPort_msg = "RGQCOMPort_Error_ClosingPort_msg";
            /// <summary>
            /// RGQCOMPort_Error_ErrorOnSerialPort_msg
            /// </summary>
            public const string RGQCOMPort_Error_ErrorOnSerialPort_msg = "RGQCOMPort_Error_ErrorOnSerialPort_msg";
            /// <summary>
            /// RGQCOMPort_Error_InternalEventLoopMemberInfoNotFound_msg
            /// </summary>
            public const string RGQCOMPort_Error_InternalEventLoopMemberInfoNotFound_msg = "RGQCOMPort_Error_InternalEventLoopMemberInfoNotFound_msg";
            /// <summary>
            /// RGQCOMPort_Error_InternalEventRunnerNotFound_msg
            /// </summary>
            public const string RGQCOMPort_Error_InternalEventRunnerNotFound_msg = "RGQCOMPort_Error_InternalEventRunnerNotFound_msg";
            /// <summary>
            /// RGQCOMPort_Error_InternalEventRunnerObjectNull_msg
            /// </summary>
            public const string RGQCOMPort_Error_InternalEventRunnerObjectNull_msg = "RGQCOMPort_Error_InternalEventRunnerObjectNull_msg";
            /// <summary>
            /// RGQCOMPort_Error_InternalSerailStreamObjectNull_msg
            /// </summary>
            public const string RGQCOMPort_Error_InternalSerailStreamObjectNull_msg = "RGQCOMPort_Error_InternalSerailStreamObjectNull_msg";
            /// <summary>
            /// RGQCOMPort_Error_InternalStreamMemberNotFound_msg
            /// </summary>
            public const string RGQCOMPort_Error_InternalStreamMemberNotFound_msg = "RGQCOMPort_Error_InternalStreamMemberNotFound_msg";
            /// <summary>
            /// RGQCOMPort_Error_ReadingDataIgnored_msg
            /// </summary>
            public const string RGQCOMPort_Error_ReadingDataIgnored_msg = "RGQCOMPort_Error_ReadingDataIgnored_msg";
            /// <summary>
            /// RGQCOMPort_Error_WriteError_msg
            /// </summary>
            public const string RGQCOMPort_Error_WriteError_msg = "RGQCOMPort_Error_WriteError_msg";
            /// <summary>
            /// RGQCOMPort_Info_ComPortLoopWentThrough_msg
            /// </summary>
            public const string RGQCOMPort_Info_ComPortLoopWentThrough_msg = "RGQCOMPort_Info_ComPortLoopWentThrough_msg";
            /// <summary>
            /// RGQCOMPort_Warning_FailedPurgingPort_msg
            /// </summary>
            public const string RGQCOMPort_Warning_FailedPurgingPort_msg = "RGQCOMPort_Warning_FailedPurgingPort_msg";
            /// <summary>
            /// Rotor_Debug_CalculatedCompensationValues_msg
            /// </summary>
            public const string Rotor_Debug_CalculatedCompensationValues_msg = "Rotor_Debug_CalculatedCompensationValues_msg";
            /// <summary>
            /// Rotor_Debug_CalculatingCompensationValues_msg
            /// </summary>
            public const string Rotor_Debug_CalculatingCompensationValues_msg = "Rotor_Debug_CalculatingCompensationValues_msg";
            /// <summary>
            /// SelmeRaQ_Assert_CalibrationValuesNotRead_msg
            /// </summary>
            public const string SelmeRaQ_Assert_CalibrationValuesNotRead_msg = "SelmeRaQ_Assert_CalibrationValuesNotRead_msg";
            /// <summary>
            /// SelmeRaQ_Assert_InvalidOperation_msg
            /// </summary>
            public const string SelmeRaQ_Assert_InvalidOperation_msg = "SelmeRaQ_Assert_InvalidOperation_msg";
            /// <summary>
            /// SelmeRaQ_Assert_WrongException_msg
            /// </summary>
            public const string SelmeRaQ_Assert_WrongException_msg = "SelmeRaQ_Assert_WrongException_msg";
            /// <summary>
            /// SelmeRaQ_Current_Ambient_Temperature
            /// </summary>
            public const string SelmeRaQ_Current_Ambient_Temperature = "SelmeRaQ_Current_Ambient_Temperature";
            /// <summary>
            /// SelmeRaQ_Current_Sensor_Temperature
            /// </summary>
            public const string SelmeRaQ_Current_Sensor_Temperature = "SelmeRaQ_Current_Sensor_Temperature";
            /// <summary>
            /// SelmeRaQ_Debug_AddShootCalibration_msg
            /// </summary>
            public const string SelmeRaQ_Debug_AddShootCalibration_msg = "SelmeRaQ_Debug_AddShootCalibration_msg";
            /// <summary>
            /// SelmeRaQ_Debug_AirCoolingCoefficient_msg
            /// </summary>
            public const string SelmeRaQ_Debug_AirCoolingCoefficient_msg = "SelmeRaQ_Debug_AirCoolingCoefficient_msg";
            /// <summary>
            /// SelmeRaQ_Debug_AirHeatingCoefficient_msg
            /// </summary>
            public const string SelmeRaQ_Debug_AirHeatingCoefficient_msg = "SelmeRaQ_Debug_AirHeatingCoefficient_msg";
            /// <summary>
            /// SelmeRaQ_Debug_AveragedData_msg
            /// </summary>
            public const string SelmeRaQ_Debug_AveragedData_msg = "SelmeRaQ_Debug_AveragedData_msg";
            /// <summary>
            /// SelmeRaQ_Debug_ChangingMachineStatus_msg
            /// </summary>
            public const string SelmeRaQ_Debug_ChangingMachineStatus_msg = "SelmeRaQ_Debug_ChangingMachineStatus_msg";
            /// <summary>
            /// SelmeRaQ_Debug_ClosingTransportLayer_msg
            /// </summary>
            public const string SelmeRaQ_Debug_ClosingTransportLayer_msg = "SelmeRaQ_Debug_ClosingTransportLayer_msg";
            /// <summary>
            /// SelmeRaQ_Debug_CreatedThread_msg
            /// </summary>
            public const string SelmeRaQ_Debug_CreatedThread_msg = "SelmeRaQ_Debug_CreatedThread_msg";
            /// <summary>
            /// SelmeRaQ_Debug_CreatingThread_msg
            /// </summary>
            public const string SelmeRaQ_Debug_CreatingThread_msg = "SelmeRaQ_Debug_CreatingThread_msg";
            /// <summary>
            /// SelmeRaQ_Debug_DetectorAlreadyDetected_msg
            /// </summary>
            public const string SelmeRaQ_Debug_DetectorAlreadyDetected_msg = "SelmeRaQ_Debug_DetectorAlreadyDetected_msg";
            /// <summary>
            /// SelmeRaQ_Debug_Firmware_msg
            /// </summary>
            public const string SelmeRaQ_Debug_Firmware_msg = "SelmeRaQ_Debug_Firmware_msg";
            /// <summary>
            /// SelmeRaQ_Debug_HarvestingAcquiredData_msg
            /// </summary>
            public const string SelmeRaQ_Debug_HarvestingAcquiredData_msg = "SelmeRaQ_Debug_HarvestingAcquiredData_msg";
            /// <summary>
            /// SelmeRaQ_Debug_IncrementingRunCounter_msg
            /// </summary>
            public const string SelmeRaQ_Debug_IncrementingRunCounter_msg = "SelmeRaQ_Debug_IncrementingRunCounter_msg";
            /// <summary>
            /// SelmeRaQ_Debug_InitializingCycler_msg
            /// </summary>
            public const string SelmeRaQ_Debug_InitializingCycler_msg = "SelmeRaQ_Debug_InitializingCycler_msg";
            /// <summary>
            /// SelmeRaQ_Debug_NewTargetTemperature_msg
            /// </summary>
            public const string SelmeRaQ_Debug_NewTargetTemperature_msg = "SelmeRaQ_Debug_NewTargetTemperature_msg";
            /// <summary>
            /// SelmeRaQ_Debug_NormalizedData_msg
            /// </summary>
            public const string SelmeRaQ_Debug_NormalizedData_msg = "SelmeRaQ_Debug_NormalizedData_msg";
            /// <summary>
            /// SelmeRaQ_Debug_OpeningTransportLayer_msg
            /// </summary>
            public const string SelmeRaQ_Debug_OpeningTransportLayer_msg = "SelmeRaQ_Debug_OpeningTransportLayer_msg";
            /// <summary>
            /// SelmeRaQ_Debug_OTVCompensation_msg
            /// </summary>
            public const string SelmeRaQ_Debug_OTVCompensation_msg = "SelmeRaQ_Debug_OTVCompensation_msg";
            /// <summary>
            /// SelmeRaQ_Debug_RawData_msg
            /// </summary>
            public const string SelmeRaQ_Debug_RawData_msg = "SelmeRaQ_Debug_RawData_msg";
            /// <summary>
            /// SelmeRaQ_Debug_ReactionCoolingCoefficient_msg
            /// </summary>
            public const string SelmeRaQ_Debug_ReactionCoolingCoefficient_msg = "SelmeRaQ_Debug_ReactionCoolingCoefficient_msg";
            /// <summary>
            /// SelmeRaQ_Debug_ReactionHeatingCoefficient_msg
            /// </summary>
            public const string SelmeRaQ_Debug_ReactionHeatingCoefficient_msg = "SelmeRaQ_Debug_ReactionHeatingCoefficient_msg";
            /// <summary>
            /// SelmeRaQ_Debug_ReadingRunCounter_msg
            /// </summary>
            public const string SelmeRaQ_Debug_ReadingRunCounter_msg = "SelmeRaQ_Debug_ReadingRunCounter_msg";
            /// <summary>
            /// SelmeRaQ_Debug_ReadingThermalCalibrations_msg
            /// </summary>
            public const string SelmeRaQ_Debug_ReadingThermalCalibrations_msg = "SelmeRaQ_Debug_ReadingThermalCalibrations_msg";
            /// <summary>
            /// SelmeRaQ_Debug_ReadingThermalCalibrationsDone_msg
            /// </summary>
            public const string SelmeRaQ_Debug_ReadingThermalCalibrationsDone_msg = "SelmeRaQ_Debug_ReadingThermalCalibrationsDone_msg";
            /// <summary>
            /// SelmeRaQ_Debug_RunCounterIndicatesXRuns_msg
            /// </summary>
            public const string SelmeRaQ_Debug_RunCounterIndicatesXRuns_msg = "SelmeRaQ_Debug_RunCounterIndicatesXRuns_msg";
            /// <summary>
            /// SelmeRaQ_Debug_SelectingDetector_msg
            /// </summary>
            public const string SelmeRaQ_Debug_SelectingDetector_msg = "SelmeRaQ_Debug_SelectingDetector_msg";
            /// <summary>
            /// SelmeRaQ_Debug_SelectingSource_msg
            /// </summary>
            public const string SelmeRaQ_Debug_SelectingSource_msg = "SelmeRaQ_Debug_SelectingSource_msg";
            /// <summary>
            /// SelmeRaQ_Debug_SetGain_msg
            /// </summary>
            public const string SelmeRaQ_Debug_SetGain_msg = "SelmeRaQ_Debug_SetGain_msg";
            /// <summary>
            /// SelmeRaQ_Debug_SetRotorAdjustment_msg
            /// </summary>
            public const string SelmeRaQ_Debug_SetRotorAdjustment_msg = "SelmeRaQ_Debug_SetRotorAdjustment_msg";
            /// <summary>
            /// SelmeRaQ_Debug_SetRotorCalibration_msg
            /// </summary>
            public const string SelmeRaQ_Debug_SetRotorCalibration_msg = "SelmeRaQ_Debug_SetRotorCalibration_msg";
            /// <summary>
            /// SelmeRaQ_Debug_SetRotorSize_msg
            /// </summary>
            public const string SelmeRaQ_Debug_SetRotorSize_msg = "SelmeRaQ_Debug_SetRotorSize_msg";
            /// <summary>
            /// SelmeRaQ_Debug_SettingReactionTargetTemperature_msg
            /// </summary>
            public const string SelmeRaQ_Debug_SettingReactionTargetTemperature_msg = "SelmeRaQ_Debug_SettingReactionTargetTemperature_msg";
            /// <summary>
            /// SelmeRaQ_Debug_ShootFactors_msg
            /// </summary>
            public const string SelmeRaQ_Debug_ShootFactors_msg = "SelmeRaQ_Debug_ShootFactors_msg";
            /// <summary>
            /// SelmeRaQ_Debug_SourceAlreadyDetected_msg
            /// </summary>
            public const string SelmeRaQ_Debug_SourceAlreadyDetected_msg = "SelmeRaQ_Debug_SourceAlreadyDetected_msg";
            /// <summary>
            /// SelmeRaQ_Debug_SourceAlreadySwitchedOff_msg
            /// </summary>
            public const string SelmeRaQ_Debug_SourceAlreadySwitchedOff_msg = "SelmeRaQ_Debug_SourceAlreadySwitchedOff_msg";
            /// <summary>
            /// SelmeRaQ_Debug_SourceAlreadySwitchedOn_msg
            /// </summary>
            public const string SelmeRaQ_Debug_SourceAlreadySwitchedOn_msg = "SelmeRaQ_Debug_SourceAlreadySwitchedOn_msg";
            /// <summary>
            /// SelmeRaQ_Debug_StartAcquisition_msg
            /// </summary>
            public const string SelmeRaQ_Debug_StartAcquisition_msg = "SelmeRaQ_Debug_StartAcquisition_msg";
            /// <summary>
            /// SelmeRaQ_Debug_StartingRotor_msg
            /// </summary>
            public const string SelmeRaQ_Debug_StartingRotor_msg = "SelmeRaQ_Debug_StartingRotor_msg";
            /// <summary>
            /// SelmeRaQ_Debug_StatusChange_msg
            /// </summary>
            public const string SelmeRaQ_Debug_StatusChange_msg = "SelmeRaQ_Debug_StatusChange_msg";
            /// <summary>
            /// SelmeRaQ_Debug_StoppingRotor_msg
            /// </summary>
            public const string SelmeRaQ_Debug_StoppingRotor_msg = "SelmeRaQ_Debug_StoppingRotor_msg";
            /// <summary>
            /// SelmeRaQ_Debug_StoppingThread_msg
            /// </summary>
            public const string SelmeRaQ_Debug_StoppingThread_msg = "SelmeRaQ_Debug_StoppingThread_msg";
            /// <summary>
            /// SelmeRaQ_Debug_SwitchingSourceOff_msg
            /// </summary>
            public const string SelmeRaQ_Debug_SwitchingSourceOff_msg = "SelmeRaQ_Debug_SwitchingSourceOff_msg";
            /// <summary>
            /// SelmeRaQ_Debug_SwitchingSourceOn_msg
            /// </summary>
            public const string SelmeRaQ_Debug_SwitchingSourceOn_msg = "SelmeRaQ_Debug_SwitchingSourceOn_msg";
            /// <summary>
            /// SelmeRaQ_Debug_SwitchingTemperatureControlOff_msg
            /// </summary>
            public const string SelmeRaQ_Debug_SwitchingTemperatureControlOff_msg = "SelmeRaQ_Debug_SwitchingTemperatureControlOff_msg";
            /// <summary>
            /// SelmeRaQ_Debug_TargetTemperature_msg
            /// </summary>
            public const string SelmeRaQ_Debug_TargetTemperature_msg = "SelmeRaQ_Debug_TargetTemperature_msg";
            /// <summary>
            /// SelmeRaQ_Debug_TargetTemperatureReached_msg
            /// </summary>
            public const string SelmeRaQ_Debug_TargetTemperatureReached_msg = "SelmeRaQ_Debug_TargetTemperatureReached_msg";
            /// <summary>
            /// SelmeRaQ_Debug_TemperatureAlreadySwitchedOff_msg
            /// </summary>
            public const string SelmeRaQ_Debug_TemperatureAlreadySwitchedOff_msg = "SelmeRaQ_Debug_TemperatureAlreadySwitchedOff_msg";
            /// <summary>
            /// SelmeRaQ_Debug_TemperatureControlAlreadySwitchedOff_msg
            /// </summary>
            public const string SelmeRaQ_Debug_TemperatureControlAlreadySwitchedOff_msg = "SelmeRaQ_Debug_TemperatureControlAlreadySwitchedOff_msg";
            /// <summary>
            /// SelmeRaQ_Debug_TransportLayerAlreadyOpened_msg
            /// </summary>
            public const string SelmeRaQ_Debug_TransportLayerAlreadyOpened_msg = "SelmeRaQ_Debug_TransportLayerAlreadyOpened_msg";
            /// <summary>
            /// SelmeRaQ_Debug_TurnOffDetector_msg
            /// </summary>
            public const string SelmeRaQ_Debug_TurnOffDetector_msg = "SelmeRaQ_Debug_TurnOffDetector_msg";
            /// <summary>
            /// SelmeRaQ_Debug_WaitingForErrorRecovery_msg
            /// </summary>
            public const string SelmeRaQ_Debug_WaitingForErrorRecovery_msg = "SelmeRaQ_Debug_WaitingForErrorRecovery_msg";
            /// <summary>
            /// SelmeRaQ_Debug_WaitingForErrorRecoveryDone_msg
            /// </summary>
            public const string SelmeRaQ_Debug_WaitingForErrorRecoveryDone_msg = "SelmeRaQ_Debug_WaitingForErrorRecoveryDone_msg";
            /// <summary>
            /// SelmeRaQ_Error_DetectorJammed_msg
            /// </summary>
            public const string SelmeRaQ_Error_DetectorJammed_msg = "SelmeRaQ_Error_DetectorJammed_msg";
            /// <summary>
            /// SelmeRaQ_Error_ExcecutionFailed_msg
            /// </summary>
            public const string SelmeRaQ_Error_ExcecutionFailed_msg = "SelmeRaQ_Error_ExcecutionFailed_msg";
            /// <summary>
            /// SelmeRaQ_Error_PointOutsideRange_msg
            /// </summary>
            public const string SelmeRaQ_Error_PointOutsideRange_msg = "SelmeRaQ_Error_PointOutsideRange_msg";
            /// <summary>
            /// SelmeRaQ_Error_RotorStalled_msg
            /// </summary>
            public const string SelmeRaQ_Error_RotorStalled_msg = "SelmeRaQ_Error_RotorStalled_msg";
            /// <summary>
            /// SelmeRaQ_Error_SourceJammed_msg
            /// </summary>
            public const string SelmeRaQ_Error_SourceJammed_msg = "SelmeRaQ_Error_SourceJammed_msg";
            /// <summary>
            /// SelmeRaQ_Error_TooLongToReachTemeperature_msg
            /// </summary>
            public const string SelmeRaQ_Error_TooLongToReachTemeperature_msg = "SelmeRaQ_Error_TooLongToReachTemeperature_msg";
            /// <summary>
            /// SelmeRaQ_Error_WaitingForErrorRecoveryTimedOut_msg
            /// </summary>
            public const string SelmeRaQ_Error_WaitingForErrorRecoveryTimedOut_msg = "SelmeRaQ_Error_WaitingForErrorRecoveryTimedOut_msg";
            /// <summary>
            /// SelmeRaQ_FatalError_DetectorMovement_msg
            /// </summary>
            public const string SelmeRaQ_FatalError_DetectorMovement_msg = "SelmeRaQ_FatalError_DetectorMovement_msg";
            /// <summary>
            /// SelmeRaQ_FatalError_FailedToClearRotorStallFlag_msg
            /// </summary>
            public const string SelmeRaQ_FatalError_FailedToClearRotorStallFlag_msg = "SelmeRaQ_FatalError_FailedToClearRotorStallFlag_msg";
            /// <summary>
            /// SelmeRaQ_FatalError_IOException_msg
            /// </summary>
            public const string SelmeRaQ_FatalError_IOException_msg = "SelmeRaQ_FatalError_IOException_msg";
            /// <summary>
            /// SelmeRaQ_FatalError_SourceMovement_msg
            /// </summary>
            public const string SelmeRaQ_FatalError_SourceMovement_msg = "SelmeRaQ_FatalError_SourceMovement_msg";
            /// <summary>
            /// SelmeRaQ_FatalError_UnhandledException_msg
            /// </summary>
            public const string SelmeRaQ_FatalError_UnhandledException_msg = "SelmeRaQ_FatalError_UnhandledException_msg";
            /// <summary>
            /// SelmeRaQ_Info_ClearedRotorStallFlag_msg
            /// </summary>
            public const string SelmeRaQ_Info_ClearedRotorStallFlag_msg = "SelmeRaQ_Info_ClearedRotorStallFlag_msg";
            /// <summary>
            /// SelmeRaQ_Info_CreatingNewInstance_msg
            /// </summary>
            public const string SelmeRaQ_Info_CreatingNewInstance_msg = "SelmeRaQ_Info_CreatingNewInstance_msg";
            /// <summary>
            /// SelmeRaQ_Info_DetectorMovementOk_msg
            /// </summary>
            public const string SelmeRaQ_Info_DetectorMovementOk_msg = "SelmeRaQ_Info_DetectorMovementOk_msg";
            /// <summary>
            /// SelmeRaQ_Info_Disposed_msg
            /// </summary>
            public const string SelmeRaQ_Info_Disposed_msg = "SelmeRaQ_Info_Disposed_msg";
            /// <summary>
            /// SelmeRaQ_Info_DisposingInstance_msg
            /// </summary>
            public const string SelmeRaQ_Info_DisposingInstance_msg = "SelmeRaQ_Info_DisposingInstance_msg";
            /// <summary>
            /// SelmeRaQ_Info_DoingTemperatureControl_msg
            /// </summary>
            public const string SelmeRaQ_Info_DoingTemperatureControl_msg = "SelmeRaQ_Info_DoingTemperatureControl_msg";
            /// <summary>
            /// SelmeRaQ_Info_NewInstanceOfTransportLayer_msg
            /// </summary>
            public const string SelmeRaQ_Info_NewInstanceOfTransportLayer_msg = "SelmeRaQ_Info_NewInstanceOfTransportLayer_msg";
            /// <summary>
            /// SelmeRaQ_Info_NewInstanceOfTransportLayerCreated_msg
            /// </summary>
            public const string SelmeRaQ_Info_NewInstanceOfTransportLayerCreated_msg = "SelmeRaQ_Info_NewInstanceOfTransportLayerCreated_msg";
            /// <summary>
            /// SelmeRaQ_Info_RawData_msg
            /// </summary>
            public const string SelmeRaQ_Info_RawData_msg = "SelmeRaQ_Info_RawData_msg";
            /// <summary>
            /// SelmeRaQ_Info_RotorSpinning_msg
            /// </summary>
            public const string SelmeRaQ_Info_RotorSpinning_msg = "SelmeRaQ_Info_RotorSpinning_msg";
            /// <summary>
            /// SelmeRaQ_Info_SourceMovementOk_msg
            /// </summary>
            public const string SelmeRaQ_Info_SourceMovementOk_msg = "SelmeRaQ_Info_SourceMovementOk_msg";
            /// <summary>
            /// SelmeRaQ_Warning_CommandExecutionFailure_msg
            /// </summary>
            public const string SelmeRaQ_Warning_CommandExecutionFailure_msg = "SelmeRaQ_Warning_CommandExecutionFailure_msg";
        }
    }
}
