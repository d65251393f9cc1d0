namespace SelmeRa.RGQDeviceController.Resources
{
    using Qiagen.ApplicationFramework.Internationalization;

    /// <summary>
    /// A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    public partial class LogMessages
    {
        /// <summary>
        /// Strongly-typed message keys for <see cref="LogMessages" />
        /// </summary>
        public partial class MessageKeys
        {
            private static MessageKey cyclingEngine_Debug_AbortCalled_msg;
            private static MessageKey cyclingEngine_Debug_AbortExecutorThread_msg;
            private static MessageKey cyclingEngine_Debug_ActualiseNoChange_msg;
            private static MessageKey cyclingEngine_Debug_ActualiseSettingTemp_msg;
            private static MessageKey cyclingEngine_Debug_BestGainAtPresent_msg;
            private static MessageKey cyclingEngine_Debug_CleanUp_msg;
            private static MessageKey cyclingEngine_Debug_CleanupCalled_msg;
            private static MessageKey cyclingEngine_Debug_CleanupDelegating_msg;
            private static MessageKey cyclingEngine_Debug_DataAcquired_msg;
            private static MessageKey cyclingEngine_Debug_ExecuteCalled_msg;
            private static MessageKey cyclingEngine_Debug_ExecuteDelegating_msg;
            private static MessageKey cyclingEngine_Debug_ExecuteOTVRunCalled_msg;
            private static MessageKey cyclingEngine_Debug_ExecuteOTVRunDelegating_msg;
            private static MessageKey cyclingEngine_Debug_GainSelected_msg;
            private static MessageKey cyclingEngine_Debug_GetReferenceTemperature_msg;
            private static MessageKey cyclingEngine_Debug_InitializationAlreadyDone_msg;
            private static MessageKey cyclingEngine_Debug_InitializeCalled_msg;
            private static MessageKey cyclingEngine_Debug_InitializeDelegating_msg;
            private static MessageKey cyclingEngine_Debug_Initializing_msg;
            private static MessageKey cyclingEngine_Debug_InitializingSetUpHeatCycles_msg;
            private static MessageKey cyclingEngine_Debug_Initialization_Starting_msg;
            private static MessageKey cyclingEngine_Debug_PIDControllerConfigured_msg;
            private static MessageKey cyclingEngine_Debug_StartNowDelegating_msg;
            private static MessageKey cyclingEngine_Debug_StartNow_msg;
            private static MessageKey cyclingEngine_Debug_TemperatureIDReady_msg;
            private static MessageKey cyclingEngine_Debug_TemperatureReadingReady_msg;
            private static MessageKey cyclingEngine_Debug_TemperatureWithinClamp_msg;
            private static MessageKey cyclingEngine_Debug_TimeARampWithSetPoint_msg;
            private static MessageKey cyclingEngine_Debug_TimeARampWithSetPointNotAccessible_msg;
            private static MessageKey cyclingEngine_Debug_Trace_CalculateActual_msg;
            private static MessageKey cyclingEngine_Debug_Trace_CleanUp_msg;
            private static MessageKey cyclingEngine_Debug_Trace_DataAcquired_msg;
            private static MessageKey cyclingEngine_Debug_Trace_HandleSimulationCycleWaitTimer_Elapsed_msg;
            private static MessageKey cyclingEngine_Debug_Trace_InitializationCompleted_msg;
            private static MessageKey cyclingEngine_Debug_Trace_PublishSampleADC_msg;
            private static MessageKey cyclingEngine_Debug_Trace_PublishTemperature_msg;
            private static MessageKey cyclingEngine_Debug_Trace_PublishTemperatureReadyID_msg;
            private static MessageKey cyclingEngine_Debug_Trace_ResetReferenceTemperature_msg;
            private static MessageKey cyclingEngine_Debug_Trace_SetOffsetGainActual_msg;
            private static MessageKey cyclingEngine_Debug_Trace_StartCalled_msg;
            private static MessageKey cyclingEngine_Debug_Trace_StartNow_msg;
            private static MessageKey cyclingEngine_Debug_Trace_TemperatureValue_msg;
            private static MessageKey cyclingEngine_Debug_Trace_WatchDogCheck_msg;
            private static MessageKey cyclingEngine_Debug_TuneZeroCheckGainComplete_msg;
            private static MessageKey cyclingEngine_Debug_TuneZeroCheckGainStart_msg;
            private static MessageKey cyclingEngine_Debug_UnknownActualOffsetGain_msg;
            private static MessageKey cyclingEngine_Debug_Watchdog_Execute_msg;
            private static MessageKey cyclingEngine_Debug_Watchdog_Initialize_msg;
            private static MessageKey cyclingEngine_Debug_Watchdog_StartCalled_msg;
            private static MessageKey cyclingEngine_Debug_Watchdog_TransferringThread_msg;
            private static MessageKey cyclingEngine_DegreeStruggling_msg;
            private static MessageKey cyclingEngine_DegreeUnknown_msg;
            private static MessageKey cyclingEngine_FunctionDescriptors_msg;
            private static MessageKey cyclingEngine_HoldOnToOldClampValues_msg;
            private static MessageKey cyclingEngine_IsAccelerationSetPoint_msg;
            private static MessageKey cyclingEngine_NLogBlank1_msg;
            private static MessageKey cyclingEngine_NLogBlank2_msg;
            private static MessageKey cyclingEngine_NLogBlank3_msg;
            private static MessageKey cyclingEngine_NLogBlank4_msg;
            private static MessageKey cyclingEngine_NLogBlank5_msg;
            private static MessageKey cyclingEngine_NLogBlank6_msg;
            private static MessageKey cyclingEngine_NLogBlank7_msg;
            private static MessageKey cyclingEngine_NoReadSetPointWhenInitialization_msg;
            private static MessageKey cyclingEngine_NoSetSetPointWhenInitialization_msg;
            private static MessageKey cyclingEngine_OffsetGearingActual_msg;
            private static MessageKey cyclingEngine_OffsetGearingDeflectionActual_msg;
            private static MessageKey cyclingEngine_OffsetGearingJustGOOD_msg;
            private static MessageKey cyclingEngine_OffsetGearingSCandActual_msg;
            private static MessageKey cyclingEngine_OffsetGearingSimpleActual_msg;
            private static MessageKey cyclingEngine_OffsetGearingStarted_msg;
            private static MessageKey cyclingEngine_OffsetGearingTofst_msg;
            private static MessageKey cyclingEngine_OffsetGain_msg;
            private static MessageKey cyclingEngine_ResetSampleSubscription_msg;
            private static MessageKey cyclingEngine_Rotortype_msg;
            private static MessageKey cyclingEngine_SettingSetpoint_msg;
            private static MessageKey cyclingEngine_StrugglingSettingSetpoint_msg;
            private static MessageKey cyclingEngine_Subscribe_msg;
            private static MessageKey cyclingEngine_TuneZeroCheckResult_msg;
            private static MessageKey cyclingEngine_TunesCompleteResultsDetailed_msg;
            private static MessageKey cyclingEngine_TunesCompleteResultsSummary_msg;
            private static MessageKey cyclingEngine_TunesZeroUnderOverSettingStart_msg;
            private static MessageKey cyclingEngine_TunesZeroUnderOverSettingStart_Hold_msg;
            private static MessageKey cyclingEngine_Underovershoot_Delegating_msg;
            private static MessageKey cyclingEngine_Underovershoot_TraceCalled_msg;
            private static MessageKey cyclingEngine_UnderovershootResult_With_Message_msg;
            private static MessageKey cyclingEngine_WhileExecuting_ActualMaxMinSet_msg;
            private static MessageKey cyclingEngine_WhileExecution_ActualMaxMin_msg;
            private static MessageKey cyclingEngine_Zeroing_Abort_msg;
            private static MessageKey cyclingEngine_Zeroing_MovingToNextStage_msg;
            private static MessageKey cyclingEngine_Zeroing_Preparing_msg;
            private static MessageKey cyclingEngine_Zeroing_Priming_msg;
            private static MessageKey cyclingEngine_ZeroingStart_msg;
            private static MessageKey cyclingEngine_Zero_CheckingStatus_msg;
            private static MessageKey cyclingEngine_Zero_PerformingTest_msg;
            private static MessageKey cyclingEngine_Zero_TestComplete_msg;
            private static MessageKey cyclingEngine_Zero_TunesZero_GainStart_msg;
            private static MessageKey cyclingEngine_Zero_TunesZero_ReportingStruggle_msg;
            private static MessageKey cyclingEngine_Zero_TunesZero_ReportingStruggle1_msg;
            private static MessageKey cyclingEngine_Zero_TunesZero_ReportingStruggle3_msg;
            private static MessageKey cyclingEngine_Zero_TunesZero_ReportingStruggle4_msg;
            private static MessageKey cyclingEngine_Zero_TunesZero_ReportingStruggle5_msg;
            private static MessageKey cyclingEngine_Zero_TunesZero_ReportingStruggle6_msg;
            private static MessageKey cyclingEngine_Zero_TunesZero_ReportingStruggle7_msg;
            private static MessageKey cyclingEngine_Zero_TunesZero_ReportingStruggle8_msg;
            private static MessageKey cyclingEngine_Zero_TunesZero_ReportingStruggle9_msg;
            private static MessageKey cyclingEngine_Zero_TunesZero_ReportingStruggle10_msg;
            private static MessageKey clamped_Unknown_msg;
            private static MessageKey trace_CleanUp_msg;
            private static MessageKey trace_InitializationStarted_msg;
            private static MessageKey trace_PublishTemperature_msg;
            private static MessageKey trace_StartCalled_msg;
            private static MessageKey trace_TemperatureFail_msg;
            private static MessageKey waitForTemperatureSet_msg;
            private static MessageKey watchdogInitializationComplete_msg;
            private static MessageKey watchdogRunDataAcquired1_msg;
            private static MessageKey watchdogRunDataAcquired2_msg;
            private static MessageKey watchdogRunDataAcquired3_msg;
            private static MessageKey watchdogRun_msg;
            private static MessageKey watchdogTimerReset_msg;
            private static MessageKey watchDogChecked_msg;
            private static MessageKey watchDogPublishTemperatureReadyIDCalled_msg;
            private static MessageKey trace_CalculateActual_msg;
            private static MessageKey zero_Actual_NOT_Read_Unknown_msg;
            private static MessageKey zero_Actual_Read_Out_Max_StartUp_msg;
            private static MessageKey zero_Actual_Read_Out_OK_msg;
            private static MessageKey coolingProfileInit_msg;
            private static MessageKey dataPointAcquired_msg;
            private static MessageKey debug_BeginingOfCycle_msg;
            private static MessageKey debug_EndOfCyle_msg;
            private static MessageKey debug_EndOfSegment_msg;
            private static MessageKey debug_HoldTime_msg;
            private static MessageKey debug_LastDataAcquired_msg;
            private static MessageKey debug_Profile_msg;
            private static MessageKey debug_RotorType_msg;
            private static MessageKey debug_SettingTemp_msg;
            private static MessageKey debug_TimeOfCycle_msg;
            private static MessageKey experiment_Stopped_msg;
            private static MessageKey heatingProfileInit_msg;
            private static MessageKey interpolationStartedLog_msg;
            private static MessageKey oTVRunLog_msg;
            private static MessageKey rateOverTimeCalled_msg;
            private static MessageKey rtypeFlags_msg;
            private static MessageKey setpointReachedLog_msg;
            private static MessageKey simulatedCyclingHeatLog_msg;
            private static MessageKey simulatedCyclingHoldTimeLog_msg;
            private static MessageKey simulateRampingCalled_msg;
            private static MessageKey simulatingTemperature_msg;
            private static MessageKey startOfRampingSegmentLog_msg;
            private static MessageKey stopEventLog_msg;
            private static MessageKey stopExperiment_msg;
            private static MessageKey stopForHoldingPeriodLog_msg;
            private static MessageKey stopForLastSegmentLog_msg;
            private static MessageKey stopNotForTransitionTimeLog_msg;
            private static MessageKey temperatureControllerCoolingLog_msg;
            private static MessageKey temperatureControllerHeating_msg;
            private static MessageKey timelog_Starting_msg;
            private static MessageKey timelog_Waiting_msg;
            private static MessageKey timelog_for_msg;
            private static MessageKey timelog_gnd_msg;
            private static MessageKey timelog_last_msg;
            private static MessageKey timelog_reading_msg;
            private static MessageKey timelog_sss_msg;
            private static MessageKey timelog_this_message_end_msg;
            private static MessageKey timelog_this_message_start_msg;
            private static MessageKey timelog_tnd_msg;
            private static MessageKey trace_TimeARampWithSetPoint_msg;
            private static MessageKey trace_WatchDogCheck_msg;
            private static MessageKey trueInterpolatedTemperature_msg;
            private static MessageKey waitingForStartOfRampingSegmentLog_msg;
            private static MessageKey zeroCheckReentering_msg;

            #region Properties
            public static MessageKey CyclingEngine_Debug_AbortCalled_msg { get  { return cyclingEngine_Debug_AbortCalled_msg; } }
            public static MessageKey CyclingEngine_Debug_AbortExecutorThread_msg { get  { return cyclingEngine_Debug_AbortExecutorThread_msg; } }
            public static MessageKey CyclingEngine_Debug_ActualiseNoChange_msg { get  { return cyclingEngine_Debug_ActualiseNoChange_msg; } }
            public static MessageKey CyclingEngine_Debug_ActualiseSettingTemp_msg { get  { return cyclingEngine_Debug_ActualiseSettingTemp_msg; } }
            public static MessageKey CyclingEngine_Debug_BestGainAtPresent_msg { get  { return cyclingEngine_Debug_BestGainAtPresent_msg; } }
            public static MessageKey CyclingEngine_Debug_CleanUp_msg { get  { return cyclingEngine_Debug_CleanUp_msg; } }
            public static MessageKey CyclingEngine_Debug_CleanupCalled_msg { get  { return cyclingEngine_Debug_CleanupCalled_msg; } }
            public static MessageKey CyclingEngine_Debug_CleanupDelegating_msg { get  { return cyclingEngine_Debug_CleanupDelegating_msg; } }
            public static MessageKey CyclingEngine_Debug_DataAcquired_msg { get  { return cyclingEngine_Debug_DataAcquired_msg; } }
            public static MessageKey CyclingEngine_Debug_ExecuteCalled_msg { get  { return cyclingEngine_Debug_ExecuteCalled_msg; } }
            public static MessageKey CyclingEngine_Debug_ExecuteDelegating_msg { get  { return cyclingEngine_Debug_ExecuteDelegating_msg; } }
            public static MessageKey CyclingEngine_Debug_ExecuteOTVRunCalled_msg { get  { return cyclingEngine_Debug_ExecuteOTVRunCalled_msg; } }
            public static MessageKey CyclingEngine_Debug_ExecuteOTVRunDelegating_msg { get  { return cyclingEngine_Debug_ExecuteOTVRunDelegating_msg; } }
            public static MessageKey CyclingEngine_Debug_GainSelected_msg { get  { return cyclingEngine_Debug_GainSelected_msg; } }
            public static MessageKey CyclingEngine_Debug_GetReferenceTemperature_msg { get  { return cyclingEngine_Debug_GetReferenceTemperature_msg; } }
            public static MessageKey CyclingEngine_Debug_InitializationAlreadyDone_msg { get  { return cyclingEngine_Debug_InitializationAlreadyDone_msg; } }
            public static MessageKey CyclingEngine_Debug_InitializeCalled_msg { get  { return cyclingEngine_Debug_InitializeCalled_msg; } }
            public static MessageKey CyclingEngine_Debug_InitializeDelegating_msg { get  { return cyclingEngine_Debug_InitializeDelegating_msg; } }
            public static MessageKey CyclingEngine_Debug_Initializing_msg { get  { return cyclingEngine_Debug_Initializing_msg; } }
        }
        #endregion Properties
    }
}
