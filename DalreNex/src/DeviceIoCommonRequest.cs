/*
 * Defines the codes for requests to the device: read-only queries are numbered from zero, and the
 * write and control groups start at set bases (0x100, 0x200, 0x300, 0x400), with each later member
 * one higher than the one before. It also declares a value type holding three 32-bit integers for
 * an event.
 */
using System;

namespace DalreNex
{
    public enum DeviceIoCommonRequest
    {   // definition of (read only) requests - these are for information gathering
        /// <summary>
        /// The queries take the implicit values 0 to 16, so QueryFactoryDefaults is 16.
        /// </summary>
        QueryDeviceInformation,
        QuerySystemData,
        QuerySelfDiagnostics,
        QueryEncoderData,
        QueryFaultHandling,
        QueryPcbTemperature,
        QueryRecordedData,
        QuerySlipDetectionData,
        QueryMotionData,
        QueryCableMonitorData,
        QueryMonitorSettings,
        QueryDeviceConfiguration,
        QueryServiceData,
        QueryEventLog,
        QueryFactoryTestData,
        QueryTotalEventLog,
        QueryFactoryDefaults,


        // definition of write requests - these are from the host (client) - write requests
        RebootDevice = 0x0100, // 256
        /// <summary>
        /// Members after an explicit value count up from it, so this is 0x101 (257).
        /// </summary>
        ResetRecordedData,
        PresetZIndexLocation,
        ClearError,
        /// <summary>
        /// The Obsolete members keep their slots so later codes do not move; removing this one
        /// would shift resetConfigurationToFactoryDefaults from 0x105 to 0x104.
        /// </summary>
        Obsolete_0104,
        resetConfigurationToFactoryDefaults,
        ClearEventLog,
        ClearSelfDiagnostics,
        ClearHistograms,

        // less common definitions, 0x200
        SetPulsesPerRevolution = 0x0200, // 512
        SetPhasing,
        SetZGating,
        SetZPolarity,
        AlterDisabledErrorMask,
        AlterDisabledWarningMask,
        Obsolete_0206,
        Obsolete_0207,
        SetLoadInputResistance,
        SetLowerPcbTemperatureErrorLimit,
        SetUpperPcbTemperatureErrorLimit,
        SetLowerPcbTemperatureWarningLimit,
        SetUpperPcbTemperatureWarningLimit,
        SetUpperCircularSpeedErrorLimit,
        Obsolete_020E,
        /// <summary>
        /// Counted through from 0x200, this is 0x20F.
        /// </summary>
        SetDeviceAttributes,

        // once in a lifetime definitions, 0x300
        SetModelNumber = 0x300, // 768
        SetOrderNumber,
        SetDateCode,
        Obsolete_0303,
        Obsolete_0304,
        SetModelAttributes,

        // factory test definitions - 0x400
        StartFactoryTest = 0x400, // 1024
        StopFactoryTest,
        ControlLedTest,
        ControlFaultSignalTest,
        ControlAbzSignalTest,
    }

    public struct DeviceIoEvent
    {
        public Int32 tsEvent;
        public Int32 tickEvent;
        public Int32 tagEvent;
    }
}
