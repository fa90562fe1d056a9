/*
 * Numbers eleven kinds of device from 0 to 10; None is zero, so an unset field reads None.
 */
using System.Linq.Expressions;

namespace SyroVia
{
    public enum BleDeviceType
    {
        None = 0,
        BloodGlucose = 1,
        BloodPressure = 2,
        HeartRate = 3,
        PeakFlow = 4,
        Temperature = 5,
        Weight = 6,
        PulseOximeter = 7,
        ActivityMonitor = 8,
        ECG = 9,
        MMDC = 10
    }
}
