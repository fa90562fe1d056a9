/*
 * Decodes one activity-data notification from the trackers registered under BEURER_AS95 and
 * BEURER_AS98 into measurements keyed by HealthID.
 * GetCurrentActivityDataResponseCommand.FromByteArray parses the bytes, and on success four
 * readings are added. A failed parse or any exception inside the try block yields only an ERRORS
 * entry instead of an exception.
 */
using System;
using System.Collections.Generic;

namespace SyroVia.Bluetooth.HealthDevices.MeasurementConverters
{
    public class BeurerAS95ActivityMonitorMeasurementConverter : IMeasurementConverter
    {
        public HealthDeviceMeasurements Convert(byte[] data, IDictionary<string, object> parameters)
        {
            var measurements = new HealthDeviceMeasurements(false);
            
            try
            {
                Beurer.GetCurrentActivityDataResponseCommand resultCmd;

                if (Beurer.GetCurrentActivityDataResponseCommand.FromByteArray(data, out resultCmd))
                {
                    measurements.Add(HealthID.STEP_COUNT, resultCmd.StepCount, "93111");
                    measurements.Add(HealthID.CALORIES_BURNED, resultCmd.CaloriesBurned, Units.Activity.KiloCalories);
                    measurements.Add(HealthID.WALKING_DISTANCE, resultCmd.WalkingDistance, Units.Activity.Meters);
                    measurements.Add(HealthID.ACTIVITY_TIME, resultCmd.ActivityTime, string.Empty);
                }
                else
                {
                    // Parse failures and exceptions share the ERRORS key, so a caller can tell
                    // them apart only by the message text.
                    measurements.Add(HealthID.ERRORS, "Unknown byte array", string.Empty);
                }
            }
            catch (Exception ex)
            {
                measurements.Add(HealthID.ERRORS, ex.Message, string.Empty);
            }

            return measurements;
        }
    }
}
