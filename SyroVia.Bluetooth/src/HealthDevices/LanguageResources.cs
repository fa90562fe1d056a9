namespace SyroVia.Bluetooth.HealthDevices
{
    /// <summary>
    /// Names and units of the measurements the vendor converters add. Names with a HealthID key use
    /// that key, so their readings are stored like those of the standard devices.
    /// </summary>
    public static class LanguageResources
    {
        public const string Spo2 = HealthID.PULSE_OXY;
        public const string HeartRate = HealthID.PULSE_RATE;
        public const string BreathingRate = HealthID.RESP_RATE;
        public const string SignalStrength = HealthID.PREFIX + "SIGNAL_STRENGTH";
        public const string BloodGlucose = HealthID.BLOOD_GLUCOSE;
        public const string Marker = HealthID.BLOOD_GLUCOSE_SAMPLE_TYPE;
        public const string MicrodotDeviceUnits = HealthID.BLOOD_GLUCOSE_UNITS;
        public const string MicrodotDeviceState = HealthID.BLOOD_GLUCOSE_STATUS;
        public const string Weight = HealthID.WEIGHT;
        public const string ErrorCode = HealthID.ERRORS;
        public const string MmdcRegister = HealthID.PREFIX + "MMDC_REG_";
        public const string Step = HealthID.PEAK_FLOWSTART;
        public const string PredictedPefRate = HealthID.PEAK_FLOWTARGET;
        public const string PredictedFev1Volume = HealthID.PEAK_FLOWTARGETFEV1;
        public const string PreviousLowestExp = HealthID.PEAK_FLOWMIN;
        public const string PreviousLowestFEV1 = HealthID.PEAK_FLOWFEV1MIN;
        public const string PreviousMiddleExp = HealthID.PEAK_FLOWMIDDLE;
        public const string PreviousMiddleFEV1 = HealthID.PEAK_FLOWFEV1MIDDLE;
        public const string PreviousHighestExp = HealthID.PEAK_FLOWMAX;
        public const string PreviousHighestFEV1 = HealthID.PEAK_FLOWFEV1MAX;
        public const string Percentage = HealthID.PREFIX + "PEAK_FLOWRATING";

        public const string Percent = Units.Pulse.Percentage;
        public const string SensorMeasurementUnitPpm = Units.Pulse.BeatsPerMinute;
        public const string Kilogram = Units.Weight.Kilograms;
        public const string Liter = Units.PeakFlow.Litres;
        public const string SpirometerPefUnit = Units.PeakFlow.LitresPerMinute;

        public const string MalformedData = "Malformed data";
        public const string None = "None";
        public const string SpirometerStepTwo = "Step 2";

        /// <summary>
        /// Passed to the PeakFlow SDK as gender and ethnicity when the form gives no patient details.
        /// </summary>
        public const string SpirometerGenderMale = "Male";
        public const string SpirometerEthnicityFemale = "Others";
    }
}
