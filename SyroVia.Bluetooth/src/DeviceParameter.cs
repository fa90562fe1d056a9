/*
 * Describes one device-command parameter, addressed by index and sub-index, whose ParameterType
 * decides how ToBytes encodes its value; integer, IEEE 11073 float and ASCII encodings come from
 * MeasurementConverterHelper.
 */
using System;
using SyroVia.Bluetooth.HealthDevices.MeasurementConverters;

namespace SyroVia.Bluetooth
{
  public class DeviceParameter : IDeviceParameter
  {
    private int index;

    private ParameterType type;

    private object value;

    private bool isInput;

    private int subIndex;

    public DeviceParameter()
    {
      index = 0;
      value = null;
      type = ParameterType.None;
      isInput = false;
      subIndex = 0;
    }

    public DeviceParameter(int index, int subIndex, object value = null, ParameterType type = ParameterType.None)
    {
      this.index = index;
      this.subIndex = subIndex;
      this.value = value;
      this.type = type;
      isInput = false;
    }

    public DeviceParameter(int index, object value = null, ParameterType type = ParameterType.None)
    {
      this.index = index;
      subIndex = 0;
      this.value = value;
      this.type = type;
      isInput = false;
    }

    /// <summary>
    /// This overload always sets Type to Byte, so ToBytes emits one byte, and is the only
    /// constructor that takes IsInput.
    /// </summary>
    public DeviceParameter(int index, object value, bool isInput)
    {
      this.index = index;
      subIndex = 0;
      this.value = value;
      type = ParameterType.Byte;
      this.isInput = isInput;
    }

    public int Index
    {
      get => index;
      set => index = value;
    }

    public object Value
    {
      get => value;
      set => this.value = value;
    }

    public ParameterType Type
    {
      get => type;
      set => type = value;
    }

    public bool IsInput
    {
      get => isInput;
      set => isInput = value;
    }

    public int SubIndex
    {
      get => subIndex;
      set => subIndex = value;
    }

    public byte[] ToBytes()
    {
      // Integer cases go through Convert, so Value may be any convertible value (a string such as
      // "12" works), and an out-of-range value throws OverflowException, e.g. 40000 for Int16.
      switch (Type)
      {
        case ParameterType.Int32:
          return MeasurementConverterHelper.ConvertToInt32(Convert.ToInt32(Value));

        case ParameterType.Int16:
          return MeasurementConverterHelper.ConvertToInt16(Convert.ToInt16(Value));

        case ParameterType.UInt16:
          return MeasurementConverterHelper.ConvertToUInt16(Convert.ToUInt16(Value));

        case ParameterType.Byte:
          return new[]
          {
            Convert.ToByte(Value)
          };

        case ParameterType.Float16:
          // The (float) cast unboxes, so Value must hold a float exactly; a boxed double or int
          // throws InvalidCastException.
          return MeasurementConverterHelper.ConvertToIEEE11073SFLOAT((float) Value);

        case ParameterType.Float32:
          return MeasurementConverterHelper.ConvertToIEEE11073FLOAT((float) Value);
      }

      // Every other Type, including None, is treated as text; a non-string Value throws
      // InvalidCastException here.
      return MeasurementConverterHelper.ConvertToAsciiString((string) Value);
    }
  }
}
