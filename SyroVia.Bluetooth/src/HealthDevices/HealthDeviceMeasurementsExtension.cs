/*
 * Merges a fresh set of measurements into an existing one by identifier, changing the existing
 * collection in place.
 */
using System.Linq;

namespace SyroVia.Bluetooth.HealthDevices
{
    public static class HealthDeviceMeasurementsExtension
    {
        /// <summary>
        /// For each new measurement, its value overwrites the first match in self, or the
        /// measurement object itself is appended when there is no match. changed reports whether
        /// anything was written, and self is returned.
        /// </summary>
        public static HealthDeviceMeasurements Amalgamate(this HealthDeviceMeasurements self, HealthDeviceMeasurements newMeasurements, out bool changed)
        {
            changed = false;
            foreach (var measurement in newMeasurements)
            {
                var current = self.FirstOrDefault(m => m.Identifier == measurement.Identifier);
                if (current != null)
                {
                    if (current.Value != measurement.Value)
                    {
                        current.Value = measurement.Value;
                        changed = true;
                    }
                }
                else
                {
                    self.Add(measurement);
                    changed = true;
                }
            }

            return self;
        }
    }
}
