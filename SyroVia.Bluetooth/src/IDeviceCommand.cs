/*
 * A device command made of its type, a list of indexed, typed parameters that each serialise
 * themselves to bytes, and a success flag.
 */
using System.Collections.Generic;

namespace SyroVia.Bluetooth
{
    public interface IDeviceCommand
    {
        CommandType Command { get; }

        List<IDeviceParameter> Parameters { get; set; }

        bool Success { get; set; }
    }

    /// <summary>
    /// Each member has an explicit number, so its value stays fixed even if members are reordered.
    /// </summary>
    public enum ParameterType
    {
        None = 0,
        Int32 = 1,
        Float16 = 2,
        String = 3,
        DateTime = 4,
        Int16 = 5,
        Byte = 6,
        UInt16 = 7,
        Float32 = 8
    }

    public interface IDeviceParameter
    {
        int Index { get; set; }
        object Value { get; set; }

        ParameterType Type { get; set; }

        bool IsInput { get; set; }

        int SubIndex { get; set; }

        byte[] ToBytes();
    }
}
