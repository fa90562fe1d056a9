/*
 * Models the meter's messages. Incoming ones are parsed by static try-pattern FromByteArray
 * methods into unit, progress, error and result objects, and outgoing requests are IWriteCommand
 * types. As written, every parser reports no match with a null command, IsCompleteMessage accepts
 * any input, and both requests throw NotSupportedException when encoded.
 */
using System;

namespace SyroVia.Bluetooth.HealthDevices.Microdot
{
    /// <summary>
    /// Values held by the protected-set Status property of each ResultReadingCommandBase subclass.
    /// </summary>
    public enum ResultReadingState
    {
        DeviceConnected,
        StripInserted,
        BloodCollected,
        TestCompleted,
        Error
    }

    /// <summary>
    /// The enum is backed by byte, so a code can be cast straight from one byte. Casting 0x08 or
    /// 0x09 gives an unnamed enum value, not an exception.
    /// </summary>
    public enum ResultReadingErrorCode : byte
    {
        Unknown = 0x00,
        AddSampleBeforeFlashingStops = 0x01,
        StripAlreadyUsed = 0x02,
        IncorrectStrip = 0x03,
        IncorrectSample = 0x04,
        TemperatureOutOfRange = 0x05,
        PotentialHardwareIssue1 = 0x06,
        PotentialHardwareIssue2 = 0x07,
        InsufficientSample = 0x0A
    }

    // The meter's message format is not in this source: no message is recognised as one of the
    // results below, and the requests cannot be encoded.

    public abstract class ReceiveCommandBase
    {
        /// <summary>
        /// Returns true for every array, so no input, even null or empty, counts as incomplete.
        /// </summary>
        public static bool IsCompleteMessage(byte[] data)
        {
            return true;
        }
    }

    public abstract class ResultReadingCommandBase : ReceiveCommandBase
    {
        public ResultReadingState Status { get; protected set; }
    }

    public class DeviceUnitReadingCommand : ReceiveCommandBase
    {
        public string Units { get; private set; }

        /// <summary>
        /// Yields false and a null command for every input, so callers must check the return value
        /// before touching the out value.
        /// </summary>
        public static bool FromByteArray(byte[] data, out DeviceUnitReadingCommand command)
        {
            command = null;
            return false;
        }
    }

    public class ResultReadingStripInsertedCommand : ResultReadingCommandBase
    {
        /// <summary>
        /// Both progress parsers return the base type, so one variable can hold a strip-inserted or
        /// a blood-collected reply.
        /// </summary>
        public static bool FromByteArray(byte[] data, out ResultReadingCommandBase command)
        {
            command = null;
            return false;
        }
    }

    public class ResultReadingBloodCollectedCommand : ResultReadingCommandBase
    {
        public static bool FromByteArray(byte[] data, out ResultReadingCommandBase command)
        {
            command = null;
            return false;
        }
    }

    public class ResultReadingErrorCommand : ResultReadingCommandBase
    {
        public ResultReadingErrorCode ErrorCode { get; private set; }

        public static bool FromByteArray(byte[] data, out ResultReadingErrorCommand command)
        {
            command = null;
            return false;
        }
    }

    public class ResultReadingCommand : ResultReadingCommandBase
    {
        public float Reading { get; private set; }

        public string SampleType { get; private set; }

        public static bool FromByteArray(byte[] data, string units, out ResultReadingCommand command)
        {
            command = null;
            return false;
        }
    }

    public class RequestDeviceTestUnitCommand : IWriteCommand
    {
        /// <summary>
        /// Throws instead of returning bytes, so any write path that encodes this request fails at
        /// this call.
        /// </summary>
        public byte[] ToByteArray()
        {
            throw new NotSupportedException("The Microdot message format is not known.");
        }
    }

    public class SetTimestampCommand : IWriteCommand
    {
        private readonly DateTime timestamp;

        public SetTimestampCommand(DateTime timestamp)
        {
            this.timestamp = timestamp;
        }

        public byte[] ToByteArray()
        {
            throw new NotSupportedException("The Microdot message format is not known.");
        }
    }
}
