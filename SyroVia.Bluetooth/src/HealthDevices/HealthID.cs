/*
 * Defines the string keys under which decoded Bluetooth readings are stored, each built as PREFIX
 * plus a suffix, and maps most of them to localised display names. Converters add values under
 * these keys; the activity monitor converter, for example, adds STEP_COUNT and ERRORS.
 * FriendlyNameForIdentifier turns a key into the label to show and falls back to the key itself
 * when the table has no entry. The keys are compile-time constants, so code compiled against them
 * holds the resulting strings rather than reading them from this class.
 */
using System.Collections.Generic;
using SyroVia.Localisation;

namespace SyroVia.Bluetooth.HealthDevices
{
    public static class HealthID
    {
        /// <summary>
        /// Every key in this class starts with this value; WEIGHT, for example, is "BT_WEIGHT".
        /// </summary>
        public const string PREFIX = "BT_";

        /// <summary>
        /// Key for failure text: the shown converter stores parse-failure and exception messages
        /// under it instead of throwing.
        /// </summary>
        public const string ERRORS = PREFIX + "ERRORS";
        public const string TEXT_SUMMARY = PREFIX + "TEXT_SUMMARY";
        public const string BATTERY = PREFIX + "BATTERY";

        // Temperature measurement
        public const string TEMPERATURE = PREFIX + "TEMP";
        /// <summary>
        /// Key strings do not always match the constant names: TEMPERATURE is "BT_TEMP", this one
        /// is "BT_TEMP_LOC", PERFUSION_INDEX is "BT_PERFUSION" and BP_SYSTOLIC is "BT_BP_SYS", so
        /// compare against the constants, not the names.
        /// </summary>
        public const string TEMPERATURE_LOC = PREFIX + "TEMP_LOC";

        // Weight measurement
        public const string WEIGHT = PREFIX + "WEIGHT";

        // Peak flow meter
        public const string PEAK_FLOWMAX = PREFIX + "PEAK_FLOWMAX";
        public const string PEAK_FLOWMIDDLE = PREFIX + "PEAK_FLOWMIDDLE";
        public const string PEAK_FLOWMIN = PREFIX + "PEAK_FLOWMIN";
        public const string PEAK_FLOWFEV1MAX = PREFIX + "PEAK_FLOWFEV1MAX";
        public const string PEAK_FLOWFEV1MIDDLE = PREFIX + "PEAK_FLOWFEV1MIDDLE";
        public const string PEAK_FLOWFEV1MIN = PREFIX + "PEAK_FLOWFEV1MIN";
        public const string PEAK_FLOWTARGET = PREFIX + "PEAK_FLOWTARGET";
        public const string PEAK_FLOWTARGETFEV1  = PREFIX + "PEAK_FLOWTARGETFEV1";
        /// <summary>
        /// NameForID has no entry for this key, so FriendlyNameForIdentifier returns the raw
        /// "BT_PEAK_FLOWSTART".
        /// </summary>
        public const string PEAK_FLOWSTART = PREFIX + "PEAK_FLOWSTART";
        
        // PULSE OX - SpO2 measurement
        public const string PULSE_OXY = PREFIX + "PULSE_OXY"; 
        public const string PULSE_RATE = PREFIX + "PULSE_RATE";
        public const string PERFUSION_INDEX = PREFIX + "PERFUSION";

        // BLOOD PREASURE - Blood Preassure measurement
        public const string BP_CUFF_PRESSURE = PREFIX + "BP_CUFF";
        public const string BP_SYSTOLIC = PREFIX + "BP_SYS";
        public const string BP_DIASTOLIC = PREFIX + "BP_DIA";
        public const string BP_MAP = PREFIX + "BP_MAP";
        public const string BP_IRR_PULSE = PREFIX + "BP_IRR_PULSE";

        // RESPIRATION - Respiration rate measurement
        public const string RESP_RATE = PREFIX + "RESP_RATE";
        public const string RESP_COUNT = PREFIX + "RESP_COUNT";
        public const string RESP_LOWC = PREFIX + "RESP_LOWC";

		// SpO2 device status
		public const string STATUS = PREFIX + "STATUS";

		// Blood Glucose device
		public const string BLOOD_GLUCOSE = PREFIX + "BLOOD_GLUCOSE";
        public const string BLOOD_GLUCOSE_UNITS = PREFIX + "BLOOD_GLUCOSE_UNITS";
        public const string BLOOD_GLUCOSE_SAMPLE_TYPE = PREFIX + "BLOOD_GLUCOSE_SAMPLE_TYPE";
		public const string BLOOD_GLUCOSE_STATUS = PREFIX + "BLOOD_GLUCOSE_STATUS";

		// Blood glucose - Microdot Max
		public const string TIMESTAMP = PREFIX + "TIMESTAMP";

		// BEURER AS95 / AS98 ACTIVITY MONITOR DATA

		public const string STEP_COUNT = PREFIX + "STEP_COUNT";
        public const string CALORIES_BURNED = PREFIX + "CALORIES_BURNED";
        public const string WALKING_DISTANCE = PREFIX + "WALKING_DISTANCE";
        public const string ACTIVITY_TIME = PREFIX + "ACTIVITY_TIME";

		// BEURER ME90 ECG DATA

		public const string USER_ID = PREFIX + "USER_ID";

		public const string ECG_DATE = PREFIX + "ECG_DATE";					// Date and time ECG data was recorded
		public const string ECG_DEVICE_ID = PREFIX + "ECG_DEVICE_ID";		// Device ID
		public const string ECG_HEART_RATE = PREFIX + "ECG_HEART_RATE";		// Heart rate in BPM
		public const string ECG_SAMPLE_RATE = PREFIX + "ECG_SAMPLE_RATE";	// Sample rate in Hz
		
		public const string ECG_BRADYCARDIA = PREFIX + "ECG_BRADYCARDIA";			// True / False
		public const string ECG_TACHYCARDIA = PREFIX + "ECG_TACHYCARDIA";			// True / False
		public const string ECG_WAVEFORM = PREFIX + "ECG_WAVEFORM";
		public const string ECG_RHYTHM = PREFIX + "ECG_RHYTHM";
		public const string ECG_PAUSE = PREFIX + "ECG_PAUSE";						// True / False
		public const string ECG_NOISY = PREFIX + "ECG_NOISY";						// True / False

		public const string ECG_BRADYCARDIA_VALUE = PREFIX + "ECG_BRADYCARDIA_VALUE";
		public const string ECG_TACHYCARDIA_VALUE = PREFIX + "ECG_TACHYCARDIA_VALUE";
		public const string ECG_PAUSE_VALUE = PREFIX + "ECG_PAUSE_VALUE";
		// ................. END ECG DATA

		public const string SUMMARY = PREFIX + "SUMMARY";
		public const string PROGRESS = PREFIX + "PROGRESS";
        /// <summary>
        /// STATE has no NameForID entry and is shown as "BT_STATE".
        /// </summary>
        public const string STATE = PREFIX + "STATE";
        /// <summary>
        /// The value is upper case, "BT_UI_STATUS", unlike the constant name; it has no NameForID
        /// entry either, so it is shown as the raw key.
        /// </summary>
        public const string UI_Status = PREFIX + "UI_STATUS";

        // Device Infomation Service
        public const string DEVICE_NAME = PREFIX + "DEVICE_NAME";
        public const string DEVICE_SERIAL = PREFIX + "DEVICE_SERIAL";
        public const string DEVICE_MODEL = PREFIX + "DEVICE_MODEL";
        public const string DEVICE_MANUFACTURER = PREFIX + "DEVICE_MANUFACTURER";
        public const string DEVICE_SYSTEM_ID = PREFIX + "DEVICE_SYSTEM_ID";

        // Device file Measurement
        public const string MEASUREMENT = PREFIX + "MEASUREMENT";
        /// <summary>
        /// FILE_DATA has a display name, but MEASUREMENT just above has none, so it is shown as
        /// "BT_MEASUREMENT".
        /// </summary>
        public const string FILE_DATA = PREFIX + "FILE_DATA";


        /// <summary>
        /// The AppResources strings are read once, during static initialisation, and stored in this
        /// dictionary, so later changes to what AppResources returns do not reach it. A duplicate
        /// key in this initializer would throw while the class initialises and make every member of
        /// HealthID unusable.
        /// </summary>
        private static Dictionary<string,string> NameForID = new Dictionary<string, string>()
        {
            { ERRORS, AppResources.Errors},
            { TEXT_SUMMARY, AppResources.TextSummary},
            { SUMMARY, AppResources.Summary},
            { BATTERY, AppResources.Battery},
            { TEMPERATURE, AppResources.Temperature},
            { TEMPERATURE_LOC, AppResources.Location},
            { WEIGHT, AppResources.Weight},
            { PEAK_FLOWMAX, AppResources.PEAK_FLOWMAX},
            { PEAK_FLOWMIDDLE, AppResources.PEAK_FLOWMIDDLE},
            { PEAK_FLOWMIN, AppResources.PEAK_FLOWMIN},
            { PEAK_FLOWFEV1MAX, AppResources.PEAK_FLOWFEV1MAX},
            { PEAK_FLOWFEV1MIDDLE, AppResources.PEAK_FLOWFEV1MIDDLE},
            { PEAK_FLOWFEV1MIN, AppResources.PEAK_FLOWFEV1MIN},
            { PEAK_FLOWTARGET, AppResources.PEAK_FLOWTARGET},
            { PEAK_FLOWTARGETFEV1, AppResources.PEAK_FLOWTARGETFEV1},
            { PULSE_OXY, AppResources.PulseOxygen},
            { PULSE_RATE, AppResources.PulseRate},
            { PERFUSION_INDEX, AppResources.PerfusionIndex},
            { BP_CUFF_PRESSURE, AppResources.CuffPressure},
            { BP_SYSTOLIC, AppResources.Systolic},
            { BP_DIASTOLIC, AppResources.Diastolic},
            { BP_MAP, AppResources.MeanArterialPressure},
            { BP_IRR_PULSE, AppResources.IrregularPulse},
            { RESP_RATE, AppResources.RespirationRate},
            { RESP_COUNT, AppResources.RespirationCount},
            { RESP_LOWC, AppResources.RespirationLowConfidence},

			// SpO2 device status
			{ STATUS, AppResources.Status},

			{ BLOOD_GLUCOSE, AppResources.BloodGlucose},
            { BLOOD_GLUCOSE_UNITS, AppResources.Units},
            { BLOOD_GLUCOSE_SAMPLE_TYPE, AppResources.BloodGlucoseSampleType},
			{ BLOOD_GLUCOSE_STATUS, AppResources.BloodGlucoseStatus},
			{ STEP_COUNT, AppResources.StepCount},
            { CALORIES_BURNED, AppResources.CaloriesBurned},
            { WALKING_DISTANCE, AppResources.WalkingDistance},
            { ACTIVITY_TIME, AppResources.ActivityTime},
            { USER_ID, AppResources.UserID},
            { ECG_DATE, AppResources.EcgDate},
            { ECG_DEVICE_ID, AppResources.EcgDeviceID},
            { ECG_HEART_RATE, AppResources.EcgHeartRate},
            { ECG_SAMPLE_RATE, AppResources.EcgSampleRate},
            { ECG_BRADYCARDIA, AppResources.EcgBradycardia},
            { ECG_TACHYCARDIA, AppResources.EcgTachycardia},
            { ECG_WAVEFORM, AppResources.EcgWaveform},
            { ECG_RHYTHM, AppResources.EcgRhythm},
            { ECG_PAUSE, AppResources.EcgPause},
            { ECG_NOISY, AppResources.EcgNoisy},
            { ECG_BRADYCARDIA_VALUE, AppResources.EcgBradycardiaValue},
            { ECG_TACHYCARDIA_VALUE, AppResources.EcgTachycardiaValue},
            { ECG_PAUSE_VALUE, AppResources.EcgPauseValue},
            { PROGRESS, AppResources.Progress},
            { DEVICE_NAME, AppResources.Name},
            { DEVICE_SERIAL, AppResources.SerialNumber},
            { DEVICE_MODEL, AppResources.Model},
            { DEVICE_MANUFACTURER, AppResources.Manufacturer},
            { DEVICE_SYSTEM_ID, AppResources.SystemID},
            { FILE_DATA, AppResources.FileData},
            { TIMESTAMP, AppResources.TimeStamp}
        };

        /// <summary>
        /// Example: "BT_WEIGHT" returns AppResources.Weight as stored, and "XYZ" returns "XYZ". A
        /// null healthId makes ContainsKey throw ArgumentNullException, and the key is looked up
        /// twice, once by ContainsKey and once by the indexer.
        /// </summary>
        public static string FriendlyNameForIdentifier(string healthId)
        {
            if (!NameForID.ContainsKey(healthId))
            {
                // Unknown keys pass through unchanged, so the caller still has something to
                // display.
                return healthId;
            }
            return NameForID[healthId];
        }
    }
} 
