/*
 * Holds string constants grouped by device class, each class listing the measurement names, units
 * and status texts for one kind of reading. Every value is a compile-time constant: a HealthID
 * key, HealthID.PREFIX joined to a fixed suffix, a Units constant, or a literal text. C# copies
 * const values into each assembly that uses them, so a change to HealthID or Units reaches those
 * assemblies only after they are rebuilt. Several classes repeat the same values under the same
 * member names, but each is its own set of constants, so editing one class leaves the others
 * unchanged.
 */
namespace SyroVia.Bluetooth.HealthDevices.MeasurementConverters
{
    // Names of the measurements each converter adds, and the texts of the statuses it lists. A name
    // with a HealthID key uses that key, and a unit is the one in Units.

    public static class BeurerBloodPressureMeasurementNames
    {
        public const string HealthDeviceMeasurementsBeatPerMinuteUnit = Units.Pulse.BeatsPerMinute;
        /// <summary>
        /// Status texts like this one end with a comma and a space that are part of the value, and
        /// any text built from them carries that separator.
        /// </summary>
        public const string HealthDeviceMeasurementsBodyMovementDetectedStatusName = "Body movement detected, ";
        public const string HealthDeviceMeasurementsCuffFitTooLooseStatusName = "Cuff fit too loose, ";
        public const string HealthDeviceMeasurementsDiastolicMeasurementName = HealthID.BP_DIASTOLIC;
        /// <summary>
        /// The conversion error text is the same literal in every class that has it, and unlike the
        /// fault statuses it has no trailing comma.
        /// </summary>
        public const string HealthDeviceMeasurementsErrorConversionStatusName = "Unable to convert the measurement";
        public const string HealthDeviceMeasurementsImproperMeasurementPositionStatusName = "Improper measurement position, ";
        public const string HealthDeviceMeasurementsIrregularPulseDetectedStatusName = "Irregular pulse detected, ";
        /// <summary>
        /// Both pressure units are offered here, kilopascal and millimetre of mercury, each taken
        /// from Units.BloodPressure.
        /// </summary>
        public const string HealthDeviceMeasurementsKiloPascalUnit = Units.BloodPressure.KPA;
        public const string HealthDeviceMeasurementsMeanArterialPressureMeasurementName = HealthID.BP_MAP;
        /// <summary>
        /// In every class that has an end marker, its name is HealthID.PREFIX plus
        /// "MEASUREMENT_END", so all of them produce one and the same key.
        /// </summary>
        public const string HealthDeviceMeasurementsMeasurementEndMeasurementName = HealthID.PREFIX + "MEASUREMENT_END";
        public const string HealthDeviceMeasurementsMeasurementStatusMeasurementName = HealthID.STATUS;
        public const string HealthDeviceMeasurementsMillimeterOfMercuryUnit = Units.BloodPressure.MMHG;
        /// <summary>
        /// Pulse uses HealthID.PULSE_RATE, the same key as the SpO2 pulse name and
        /// LanguageResources.HeartRate, so pulse readings from these devices share one key.
        /// </summary>
        public const string HealthDeviceMeasurementsPulseMeasurementName = HealthID.PULSE_RATE;
        public const string HealthDeviceMeasurementsPulseRangeStatusTooMuchName = "Pulse rate out of range, ";
        public const string HealthDeviceMeasurementsSystolicMeasurementName = HealthID.BP_SYSTOLIC;
        /// <summary>
        /// The time name is HealthID.TIMESTAMP, the key the Beurer and Gatt temperature classes
        /// also use for their time.
        /// </summary>
        public const string HealthDeviceMeasurementsTimeMeasurementName = HealthID.TIMESTAMP;
        public const string HealthDeviceMeasurementsUserIdMeasurementName = HealthID.USER_ID;
    }

    /// <summary>
    /// Holds only the conversion error text and the end marker, both equal in value to the Beurer
    /// blood pressure ones.
    /// </summary>
    public static class BeurerSpO2MeasurementNames
    {
        public const string HealthDeviceMeasurementsErrorConversionStatusName = "Unable to convert the measurement";
        public const string HealthDeviceMeasurementsMeasurementEndMeasurementName = HealthID.PREFIX + "MEASUREMENT_END";
    }

    /// <summary>
    /// Has the same members and values as GattTemperatureMeasurementNames, but the two are separate
    /// constants.
    /// </summary>
    public static class BeurerTemperatureMeasurementNames
    {
        public const string HealthDeviceMeasurementsCelsiusUnit = Units.Temperature.Celsius;
        public const string HealthDeviceMeasurementsErrorConversionStatusName = "Unable to convert the measurement";
        public const string HealthDeviceMeasurementsFahrenheitUnit = Units.Temperature.Fahrenheit;
        public const string HealthDeviceMeasurementsMeasurementEndMeasurementName = HealthID.PREFIX + "MEASUREMENT_END";
        /// <summary>
        /// Temperature and its type are kept under two keys, HealthID.TEMPERATURE for the reading
        /// and HealthID.TEMPERATURE_LOC for the type.
        /// </summary>
        public const string HealthDeviceMeasurementsTemperatureMeasurementName = HealthID.TEMPERATURE;
        public const string HealthDeviceMeasurementsTemperatureTypeMeasurementName = HealthID.TEMPERATURE_LOC;
        public const string HealthDeviceMeasurementsTimeMeasurementName = HealthID.TIMESTAMP;
    }

    /// <summary>
    /// Matches BeurerBloodPressureMeasurementNames member for member, names and values alike.
    /// </summary>
    public static class BloodPressureMeasurementNames
    {
        public const string HealthDeviceMeasurementsBeatPerMinuteUnit = Units.Pulse.BeatsPerMinute;
        public const string HealthDeviceMeasurementsBodyMovementDetectedStatusName = "Body movement detected, ";
        public const string HealthDeviceMeasurementsCuffFitTooLooseStatusName = "Cuff fit too loose, ";
        public const string HealthDeviceMeasurementsDiastolicMeasurementName = HealthID.BP_DIASTOLIC;
        public const string HealthDeviceMeasurementsErrorConversionStatusName = "Unable to convert the measurement";
        public const string HealthDeviceMeasurementsImproperMeasurementPositionStatusName = "Improper measurement position, ";
        public const string HealthDeviceMeasurementsIrregularPulseDetectedStatusName = "Irregular pulse detected, ";
        public const string HealthDeviceMeasurementsKiloPascalUnit = Units.BloodPressure.KPA;
        public const string HealthDeviceMeasurementsMeanArterialPressureMeasurementName = HealthID.BP_MAP;
        public const string HealthDeviceMeasurementsMeasurementEndMeasurementName = HealthID.PREFIX + "MEASUREMENT_END";
        public const string HealthDeviceMeasurementsMeasurementStatusMeasurementName = HealthID.STATUS;
        public const string HealthDeviceMeasurementsMillimeterOfMercuryUnit = Units.BloodPressure.MMHG;
        public const string HealthDeviceMeasurementsPulseMeasurementName = HealthID.PULSE_RATE;
        public const string HealthDeviceMeasurementsPulseRangeStatusTooMuchName = "Pulse rate out of range, ";
        public const string HealthDeviceMeasurementsSystolicMeasurementName = HealthID.BP_SYSTOLIC;
        public const string HealthDeviceMeasurementsTimeMeasurementName = HealthID.TIMESTAMP;
        public const string HealthDeviceMeasurementsUserIdMeasurementName = HealthID.USER_ID;
    }

    /// <summary>
    /// Its status texts are of two kinds. Faults and battery warnings end with a comma and a space.
    /// The ratings Abnormal, High, Low, Normal, Pre-high and Too high have no separator.
    /// </summary>
    public static class CreativeMedicalBloodPressureMeasurementNames
    {
        public const string HealthDeviceMeasurementsAbnormalMeasurementStatusName = "Abnormal";
        /// <summary>
        /// The parenthesised codes here, like the voltage and second counts further down, are plain
        /// text inside the value, not separate fields.
        /// </summary>
        public const string HealthDeviceMeasurementsBatteryPowerBPGLStatusName = "Battery low (BPGL), ";
        public const string HealthDeviceMeasurementsBatteryPowerBSGLStatusName = "Battery low, stop measuring (BSGL), ";
        public const string HealthDeviceMeasurementsBatteryPowerBSSLStatusName = "Battery low, stop measuring (BSSL), ";
        public const string HealthDeviceMeasurementsBatteryPowerBVCLStatusName = "Battery low (BVCL), ";
        public const string HealthDeviceMeasurementsBatteryPowerLowNormalStatusName = "Battery low, measurement normal, ";
        public const string HealthDeviceMeasurementsBatteryPowerVolatge55VStatusName = "Battery voltage below 5.5 V, ";
        public const string HealthDeviceMeasurementsBeatPerMinuteUnit = Units.Pulse.BeatsPerMinute;
        public const string HealthDeviceMeasurementsCuffPressureStatusName = "Cuff pressure error, ";
        /// <summary>
        /// Data index, data type, measuring time and pulse change have no HealthID key of their
        /// own. They are built from HealthID.PREFIX and a fixed suffix, as the vendor-specific
        /// names elsewhere in this file are.
        /// </summary>
        public const string HealthDeviceMeasurementsDataIndexMeasurementName = HealthID.PREFIX + "DATA_INDEX";
        public const string HealthDeviceMeasurementsDataTypeMeasurementName = HealthID.PREFIX + "DATA_TYPE";
        public const string HealthDeviceMeasurementsDeflationTimeOutStatusName = "Deflation timed out, ";
        public const string HealthDeviceMeasurementsHighMeasurementStatusName = "High";
        public const string HealthDeviceMeasurementsIrregularHeartBeatStatusName = "Irregular heart beat, ";
        public const string HealthDeviceMeasurementsLowMeasurementStatusName = "Low";
        public const string HealthDeviceMeasurementsMeasurementEndMeasurementName = HealthID.PREFIX + "MEASUREMENT_END";
        public const string HealthDeviceMeasurementsMeasurementTimeOut150SStatusName = "Measurement timed out after 150 s, ";
        public const string HealthDeviceMeasurementsMeasurementTimeOut90SStatusName = "Measurement timed out after 90 s, ";
        public const string HealthDeviceMeasurementsMeasuringTimeMeasurementName = HealthID.PREFIX + "MEASURING_TIME";
        public const string HealthDeviceMeasurementsMillimeterOfMercuryUnit = Units.BloodPressure.MMHG;
        public const string HealthDeviceMeasurementsNormalMeasurementStatusName = "Normal";
        public const string HealthDeviceMeasurementsPreHighMeasurementStatusName = "Pre-high";
        public const string HealthDeviceMeasurementsPressureSensorStatusName = "Pressure sensor error, ";
        public const string HealthDeviceMeasurementsPulseChangeMeasurementName = HealthID.PREFIX + "PULSE_CHANGE";
        public const string HealthDeviceMeasurementsTooHighMeasurementStatusName = "Too high";
    }

    /// <summary>
    /// Unlike the blood pressure classes, this one has no conversion error text and no end marker.
    /// Its pulse and SpO2 names equal LanguageResources.HeartRate and LanguageResources.Spo2.
    /// </summary>
    public static class CreativeMedicalSpO2MeasurementNames
    {
        public const string HealthDeviceMeasurementsBeatPerMinuteUnit = Units.Pulse.BeatsPerMinute;
        /// <summary>
        /// The percentage unit is Units.Pulse.Percentage, the same constant as
        /// LanguageResources.Percent.
        /// </summary>
        public const string HealthDeviceMeasurementsPercentageUnit = Units.Pulse.Percentage;
        public const string HealthDeviceMeasurementsPulseMeasurementName = HealthID.PULSE_RATE;
        public const string HealthDeviceMeasurementsReliabilityMeasurementName = HealthID.PREFIX + "RELIABILITY";
        public const string HealthDeviceMeasurementsSpo2MeasurementName = HealthID.PULSE_OXY;
        public const string HealthDeviceMeasurementsStatusMeasurementName = HealthID.STATUS;
    }

    /// <summary>
    /// Lists both the Celsius and the Fahrenheit unit, so a converter using this class can label a
    /// reading in either scale.
    /// </summary>
    public static class GattTemperatureMeasurementNames
    {
        public const string HealthDeviceMeasurementsCelsiusUnit = Units.Temperature.Celsius;
        public const string HealthDeviceMeasurementsErrorConversionStatusName = "Unable to convert the measurement";
        public const string HealthDeviceMeasurementsFahrenheitUnit = Units.Temperature.Fahrenheit;
        public const string HealthDeviceMeasurementsMeasurementEndMeasurementName = HealthID.PREFIX + "MEASUREMENT_END";
        public const string HealthDeviceMeasurementsTemperatureMeasurementName = HealthID.TEMPERATURE;
        public const string HealthDeviceMeasurementsTemperatureTypeMeasurementName = HealthID.TEMPERATURE_LOC;
        public const string HealthDeviceMeasurementsTimeMeasurementName = HealthID.TIMESTAMP;
    }

    /// <summary>
    /// The weight name and unit are HealthID.WEIGHT and Units.Weight.Kilograms, the same values as
    /// LanguageResources.Weight and LanguageResources.Kilogram.
    /// </summary>
    public static class GattWeightMeasurementNames
    {
        public const string HealthDeviceMeasurementsErrorConversionStatusName = "Unable to convert the measurement";
        public const string HealthDeviceMeasurementsKiloGramUnit = Units.Weight.Kilograms;
        public const string HealthDeviceMeasurementsMeasurementEndMeasurementName = HealthID.PREFIX + "MEASUREMENT_END";
        public const string HealthDeviceMeasurementsWeightMeasurementName = HealthID.WEIGHT;
    }

    /// <summary>
    /// Matches the other temperature classes in names and values, except that it has no time name.
    /// </summary>
    public static class KoogeekTemperatureMeasurementNames
    {
        public const string HealthDeviceMeasurementsCelsiusUnit = Units.Temperature.Celsius;
        public const string HealthDeviceMeasurementsErrorConversionStatusName = "Unable to convert the measurement";
        public const string HealthDeviceMeasurementsFahrenheitUnit = Units.Temperature.Fahrenheit;
        public const string HealthDeviceMeasurementsMeasurementEndMeasurementName = HealthID.PREFIX + "MEASUREMENT_END";
        public const string HealthDeviceMeasurementsTemperatureMeasurementName = HealthID.TEMPERATURE;
        public const string HealthDeviceMeasurementsTemperatureTypeMeasurementName = HealthID.TEMPERATURE_LOC;
    }
}
