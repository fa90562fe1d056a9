/*
 * Collects measurements as a list, with helpers to add, update, copy and format them. Add, Copy,
 * Summary and ToString hold a private lock while they run. A measurement whose value is a string
 * is treated as an error message. UI_Status entries are left out of both text renderings.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace SyroVia.Bluetooth.HealthDevices
{
    public class HealthDeviceMeasurements : List<IHealthDeviceMeasurement>
    {
        // Fields

        private bool _waitForLastMeasurement;
        private readonly object _lock = new();

        public HealthDeviceMeasurements(bool waitForLastMeasurement = false)
        {
            _waitForLastMeasurement = waitForLastMeasurement;
        }

        public HealthDeviceMeasurements(HealthDeviceMeasurement measurement, bool waitForLastMeasurement = false)
        {
            Add(measurement);
            _waitForLastMeasurement = waitForLastMeasurement;
        }

        // Properties

        public string Summary
        {
            get
            {
                var summary = new StringBuilder();
                lock (_lock)
                {
                    foreach (var measurement in this)
                    {
                        if (measurement.Identifier!=HealthID.UI_Status)
                        {
                            string value = HealthDeviceMeasurementToString(measurement);
                            summary.Append(measurement.Identifier + ":" + value + ",");
                        }
                    }
                }

                return this.Count>0 ? summary.ToString().TrimEnd('|') : summary.ToString();
            }
        }

        /// <summary>
        /// Set only by a constructor or when Copy carries it over.
        /// </summary>
        public bool WaitForLastMeasurement => _waitForLastMeasurement;

        private void SetWaitForLastMeasurement(bool waitForLastMeasurement)
        {
            _waitForLastMeasurement = waitForLastMeasurement;
        }

        /// <summary>
        /// Any string value counts as an error; Errors returns the first such string, or null when
        /// there is none.
        /// </summary>
        public bool HasErrors => this.Any(m => m.Value is string);

        public string Errors
            => this.FirstOrDefault(m => m.Value is string)?.Value as string;

        public void Add(string identifier, object value, string units = "")
        {
            lock (_lock)
            {
                base.Add(new HealthDeviceMeasurement(identifier, value, units));
            }
        }

        /// <summary>
        /// Sets the value of the first measurement with this identifier, keeping its units and
        /// timestamp; a new measurement with the given units is appended only when none matches.
        /// </summary>
        public void Update(string identifier, object value, string units = "")
        {
            if (this.Any(m => m.Identifier == identifier))
            {
                this.Where(m => m.Identifier == identifier).First().Value = value;
                return;
            }

            base.Add(new HealthDeviceMeasurement(identifier, value, units));
        }

        /// <summary>
        /// The copy is shallow: it holds the same measurement objects, so changing a Value through
        /// the copy also changes it here.
        /// </summary>
        public HealthDeviceMeasurements Copy()
        {
            var copy = new HealthDeviceMeasurements();
            copy.SetWaitForLastMeasurement(WaitForLastMeasurement);
            lock (_lock)
            {
                foreach (var measurement in this)
                {
                    copy.Add(measurement);
                }
            }

            return copy;
        }


        public override string ToString()
        {
            var stringBuilder = new StringBuilder();
            lock (_lock)
            {
                foreach (var measurement in this)
                {
                    if (measurement.Identifier != HealthID.UI_Status)
                    {
                        string value = HealthDeviceMeasurementToString(measurement);
                        // Each entry is the friendly name, ": ", the value and then the units with
                        // no space, so a float 36.5 with units "C" ends in "36.50C"; the trailing
                        // ", " is trimmed.
                        stringBuilder.Append(HealthID.FriendlyNameForIdentifier(measurement.Identifier) + ": " + value + measurement.Units + ", ");
                    }
                }

                return (this.Count>0)? stringBuilder.ToString().TrimEnd(',', ' '):stringBuilder.ToString();
                
            }
        }

        /// <summary>
        /// Floats get two decimals, so 36.5 becomes 36.50, and ints get none. A null value yields
        /// null. Formatting follows the current culture.
        /// </summary>
        private static string HealthDeviceMeasurementToString(IHealthDeviceMeasurement measurement)
        {
            // DateTime and TimeSpan values use their default rendering.
            var value = measurement.Value switch
            {
                float thermometerMeasurement => string.Format("{0:0.00}", thermometerMeasurement),
                int count => string.Format("{0:0}", count),
                DateTime date => string.Format("{0}", date),
                TimeSpan time => string.Format("{0}", time),
                _ => measurement.Value?.ToString()
            };

            return value;
        }
    }
}
