/*
 * Defines the error codes the device controller can report and ties each one, through an
 * EnumDisplayName attribute, to a key in the ErrorMessages resource class, where its display text
 * is kept. Every key is ProcessControllerError_ followed by the exact member name, so a new member
 * should follow that pattern with a matching resource entry.
 */
using Ralsatra.ApplicationFramework.Internationalization;

namespace SelmeRa.RGQDeviceController.Common
{
    /// <summary>
    /// Members take implicit values from 0 in declaration order, so inserting one in the middle
    /// renumbers every later code; adding new members at the end keeps existing values stable.
    /// </summary>
    public enum ErrorType
    {
        /// <summary>
        /// Being first, Undefined is 0, the default of an unassigned ErrorType, and it is distinct
        /// from NoError, which is 1.
        /// </summary>
        [EnumDisplayName("ProcessControllerError_Undefined", typeof(SelmeRa.RGQDeviceController.Resources.ErrorMessages))]
        Undefined,
        [EnumDisplayName("ProcessControllerError_NoError", typeof(SelmeRa.RGQDeviceController.Resources.ErrorMessages))]
        NoError,
        [EnumDisplayName("ProcessControllerError_UnexpectedException", typeof(SelmeRa.RGQDeviceController.Resources.ErrorMessages))]
        UnexpectedException,
        [EnumDisplayName("ProcessControllerError_DetectorMotorJammed", typeof(SelmeRa.RGQDeviceController.Resources.ErrorMessages))]
        DetectorMotorJammed,
        [EnumDisplayName("ProcessControllerError_SourceMotorJammed", typeof(SelmeRa.RGQDeviceController.Resources.ErrorMessages))]
        SourceMotorJammed,
        [EnumDisplayName("ProcessControllerError_RotorStalledOrStopped", typeof(SelmeRa.RGQDeviceController.Resources.ErrorMessages))]
        RotorStalledOrStopped,
        [EnumDisplayName("ProcessControllerError_AirTemperatureOver140", typeof(SelmeRa.RGQDeviceController.Resources.ErrorMessages))]
        AirTemperatureOver140,
        [EnumDisplayName("ProcessControllerError_ThermistorOpenCircuit", typeof(SelmeRa.RGQDeviceController.Resources.ErrorMessages))]
        ThermistorOpenCircuit,
        [EnumDisplayName("ProcessControllerError_LidOpen", typeof(SelmeRa.RGQDeviceController.Resources.ErrorMessages))]
        LidOpen,
        [EnumDisplayName("ProcessControllerError_WatchdogReset", typeof(SelmeRa.RGQDeviceController.Resources.ErrorMessages))]
        WatchdogReset,
        [EnumDisplayName("ProcessControllerError_CommsError", typeof(SelmeRa.RGQDeviceController.Resources.ErrorMessages))]
        CommsError,
        [EnumDisplayName("ProcessControllerError_TemperatureTimeout", typeof(SelmeRa.RGQDeviceController.Resources.ErrorMessages))]
        TemperatureTimeout,
        [EnumDisplayName("ProcessControllerError_InvalidCalibration", typeof(SelmeRa.RGQDeviceController.Resources.ErrorMessages))]
        InvalidCalibration,
        /// <summary>
        /// Last member, so its value is 13.
        /// </summary>
        [EnumDisplayName("ProcessControllerError_DeviceDisconnected", typeof(SelmeRa.RGQDeviceController.Resources.ErrorMessages))]
        DeviceDisconnected
    }
}
