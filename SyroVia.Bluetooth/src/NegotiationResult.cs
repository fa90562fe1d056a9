using System.Collections.Generic;
using System.Linq;
using Plugin.BLE.Abstractions.Contracts;

namespace SyroVia.Bluetooth
{
    /// <summary>
    /// What a negotiator hands back: the characteristics to measure from, all characteristics it
    /// used, and a battery level if it read one. Without measurement characteristics it is not
    /// ready to measure.
    /// </summary>
    public class NegotiationResult
    {
        public NegotiationResult(List<ICharacteristic> characteristics = null)
            : this(null, null, characteristics)
        {
        }

        public NegotiationResult(int? batteryStatus, List<ICharacteristic> allCharacteristics, List<ICharacteristic> measurementCharacteristics)
        {
            BatteryStatus = batteryStatus;
            MeasurementCharacteristics = measurementCharacteristics?.Where(c => c != null).ToList() ?? new List<ICharacteristic>();
            AllCharacteristics = allCharacteristics ?? MeasurementCharacteristics;
        }

        public bool IsReadyToMeasure => MeasurementCharacteristics.Any();

        public int? BatteryStatus { get; }

        public List<ICharacteristic> MeasurementCharacteristics { get; }

        public List<ICharacteristic> AllCharacteristics { get; }
    }
}
