/*
 * Gives names to numeric codes: Bluetooth GATT descriptor, service and characteristic numbers,
 * plus a set of command codes. The three GATT enums use UInt16 as their underlying type. A 16-bit
 * short UUID read from a device therefore casts straight to a member, and a member casts back to a
 * number for building or comparing a UUID. Casting a number that no member names does not fail; it
 * yields an unnamed value, so Enum.IsDefined is the way to test membership. The enums hold no
 * state and need no call order.
 */
using System;
using System.Linq.Expressions;

namespace SyroVia.Bluetooth
{
    /// <summary>
    /// The descriptor values run consecutively from 0x2900 to 0x2908, nine members, following the
    /// SIG descriptor numbering.
    /// </summary>
    public enum GattNativeDescriptorUuid: UInt16
    {
        CharacteristicExtendedProperties = 0x2900,
        CharacteristicUserDescription = 0x2901,
        /// <summary>
        /// By the GATT standard, a client writes this descriptor on a characteristic to switch its
        /// notifications or indications on or off.
        /// </summary>
        ClientCharacteristicConfiguration = 0x2902,
        ServerCharacteristicConfiguration = 0x2903,
        CharacteristicPresentationFormat = 0x2904,
        CharacteristicAggregateFormat = 0x2905,
        ValidRange = 0x2906,
        ExternalReportReference = 0x2907,
        ReportReference = 0x2908
    }

    /// <summary>
    /// Values are the 16-bit Bluetooth SIG assigned numbers of the GATT services the app reads.
    /// </summary>
    public enum GattNativeServiceUuid: UInt16
    {
        GenericAccess = 0x1800,
        CurrentTime = 0x1805,
        HealthThermometer = 0x1809,
        DeviceInformation = 0x180A,
        Battery = 0x180F,
        BloodPressure = 0x1810,
        WeightScale = 0x181D,
        PulseOximeter = 0x1822
    }

    /// <summary>
    /// Members are not in numeric order, so no code should rely on declaration order; None, zero,
    /// is also what an unset field of this type holds.
    /// </summary>
    public enum GattNativeCharacteristicUuid: UInt16
    {
        None = 0x0000,
        AlertCategoryID = 0x2a43,
        AlertCategoryIDBitMask = 0x2a42,
        AlertLevel = 0x2a06,
        AlertNotificationControlPoint = 0x2a44,
        AlertStatus = 0x2a3f,
        Appearance = 0x2a01,
        BatteryLevel = 0x2a19,
        BloodPressureFeature = 0x2a49,
        BloodPressureMeasurement = 0x2a35,
        BodySensorLocation = 0x2a38,
        BootKeyboardInputReport = 0x2a22,
        BootKeyboardOutputReport = 0x2a32,
        BootMouseInputReport = 0x2a33,
        CSCFeature = 0x2a5c,
        CSCMeasurement = 0x2a5b,
        CurrentTime = 0x2a2b,
        DateTime = 0x2a08,
        DayDateTime = 0x2a0a,
        DayofWeek = 0x2a09,
        DeviceName = 0x2a00,
        DSTOffset = 0x2a0d,
        ExactTime256 = 0x2a0c,
        FirmwareRevisionString = 0x2a26,
        GlucoseFeature = 0x2a51,
        GlucoseMeasurement = 0x2a18,
        GlucoseMeasurementContext = 0x2a34,
        HardwareRevisionString = 0x2a27,
        HeartRateControlPoint = 0x2a39,
        HeartRateMeasurement = 0x2a37,
        HIDControlPoint = 0x2a4c,
        HIDInformation = 0x2a4a,
        IEEE11073_20601RegulatoryCertificationDataList = 0x2a2a,
        IntermediateCuffPressure = 0x2a36,
        IntermediateTemperature = 0x2a1e,
        LocalTimeInformation = 0x2a0f,
        ManufacturerNameString = 0x2a29,
        MeasurementInterval = 0x2a21,
        ModelNumberString = 0x2a24,
        NewAlert = 0x2a46,
        PeripheralPreferredConnectionParameters = 0x2a04,
        PeripheralPrivacyFlag = 0x2a02,
        PnPID = 0x2a50,
        ProtocolMode = 0x2a4e,
        ReconnectionAddress = 0x2a03,
        RecordAccessControlPoint = 0x2a52,
        ReferenceTimeInformation = 0x2a14,
        Report = 0x2a4d,
        ReportMap = 0x2a4b,
        RingerControlPoint = 0x2a40,
        RingerSetting = 0x2a41,
        RSCFeature = 0x2a54,
        RSCMeasurement = 0x2a53,
        SCControlPoint = 0x2a55,
        ScanIntervalWindow = 0x2a4f,
        ScanRefresh = 0x2a31,
        SensorLocation = 0x2a5d,
        SerialNumberString = 0x2a25,
        ServiceChanged = 0x2a05,
        SoftwareRevisionString = 0x2a28,
        SupportedNewAlertCategory = 0x2a47,
        SupportedUnreadAlertCategory = 0x2a48,
        SystemID = 0x2a23,
        TemperatureMeasurement = 0x2a1c,
        TemperatureType = 0x2a1d,
        TimeAccuracy = 0x2a12,
        TimeSource = 0x2a13,
        TimeUpdateControlPoint = 0x2a16,
        TimeUpdateState = 0x2a17,
        TimewithDST = 0x2a11,
        TimeZone = 0x2a0e,
        TxPowerLevel = 0x2a07,
        UnreadAlertStatus = 0x2a45,
        AggregateInput = 0x2a5a,
        AnalogInput = 0x2a58,
        AnalogOutput = 0x2a59,
        CyclingPowerControlPoint = 0x2a66,
        CyclingPowerFeature = 0x2a65,
        CyclingPowerMeasurement = 0x2a63,
        CyclingPowerVector = 0x2a64,
        DigitalInput = 0x2a56,
        DigitalOutput = 0x2a57,
        ExactTime100 = 0x2a0b,
        LNControlPoint = 0x2a6b,
        LNFeature = 0x2a6a,
        LocationandSpeed = 0x2a67,
        Navigation = 0x2a68,
        NetworkAvailability = 0x2a3e,
        PositionQuality = 0x2a69,
        ScientificTemperatureinCelsius = 0x2a3c,
        SecondaryTimeZone = 0x2a10,
        String = 0x2a3d,
        TemperatureinCelsius = 0x2a1f,
        TemperatureinFahrenheit = 0x2a20,
        TimeBroadcast = 0x2a15,
        BatteryLevelState = 0x2a1b,
        BatteryPowerState = 0x2a1a,
        PulseOximetryContinuousMeasurement = 0x2a5f,
        PulseOximetryControlPoint = 0x2a62,
        PulseOximetryFeatures = 0x2a61,
        PulseOximetryPulsatileEvent = 0x2a60,
        /// <summary>
        /// These five values lie outside the 0x2A00 to 0x2AFF block that every member above them
        /// except None shares.
        /// </summary>
        FlowMeterOutData = 0x03f0,
        FlowMeterStep =0x4152,
        FlowMeterStatus = 0x7c80,
        FlowMeterInData = 0xc0f0,
        SimpleKeyState = 0xffe1,
        /// <summary>
        /// Hex digit case has no effect: 0x2a9D is the same number as 0x2A9D, back inside the
        /// 0x2Axx block.
        /// </summary>
        WeightMeasurement = 0x2a9D
    }

    /// <summary>
    /// Command codes use the default int underlying type and run consecutively from 0 to 12, with
    /// None as the zero default; among 1 to 8 each odd Set code is followed by its even Get code,
    /// so SetClock 7 pairs with GetClock 8.
    /// </summary>
    public enum CommandType
    {
        None = 0,
        SetConfiguration = 1,
        GetConfiguration = 2,
        SetMode = 3,
        GetMode = 4,
        SetIO = 5,
        GetIO = 6,
        SetClock = 7,
        GetClock = 8,
        Reset = 9,
        NumberOfMeasurements = 10,
        ReadMeasurements = 11,
        ClearMeasurements = 12
    }

}
