using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace SyroVia.Bluetooth.HealthDevices.Mmdc
{
    /// <summary>
    /// The measurements read from an MMDC device: the time of the first, the interval between
    /// them, and the values in order.
    /// </summary>
    public class MmdcMeasurements
    {
        public DateTime StartDateTime { get; set; }

        public int Interval { get; set; }

        public List<IDeviceParameter> Measurements { get; } = new List<IDeviceParameter>();

        public string ToJsonString()
        {
            return JsonConvert.SerializeObject(this);
        }
    }
}
