/*
 * Turns device commands into byte frames to send and turns received byte frames back into command
 * objects. GenerateRequest picks a private builder by command type. Each builder starts a frame
 * with the start byte 0xAA, a command ID and a payload-length byte, appends the payload, and
 * returns one or more frames, which are logged in hex. GenerateResponse goes the other way: it
 * checks the start byte, switches on the command ID, and decodes fixed fields or type-size-value
 * records into DeviceParameter lists. It reports multi-frame position through out parameters. Two
 * time helpers pack and unpack a 10-byte date-time block, and the class keeps no state of its own.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SyroVia.Bluetooth.HealthDevices.MeasurementConverters;
using SyroVia.Diagnostics;

namespace SyroVia.Bluetooth.HealthDevices.MeasurementNegotiators
{
    /// <summary>
    /// All working members are static, so callers use the class name and never need an instance.
    /// </summary>
    public class MmdcCommandGenerator
    {

        public MmdcCommandGenerator()
        {
        }

        /// <summary>
        /// Command types that no case matches leave the list empty, so the caller gets zero frames
        /// and nothing is logged.
        /// </summary>
        public static List<byte[]> GenerateRequest(IDeviceCommand command)
        {
            List<byte[]> requests = new List<byte[]>();

            switch (command.Command)
            {

                case CommandType.SetConfiguration:
                case CommandType.GetConfiguration:
                    requests = MmdcCommandGenerator.GeneratePiuGetSetConfiguration(command);
                    break;
                case CommandType.SetMode:
                case CommandType.GetMode:
                    requests = MmdcCommandGenerator.GeneratePiuGetSetMode(command);
                    break;
                case CommandType.SetIO:
                case CommandType.GetIO:
                    requests = MmdcCommandGenerator.GeneratePiuGetSetIo(command);
                    break;
                case CommandType.Reset:
                    requests = MmdcCommandGenerator.GeneratePiuReset();
                    break;
                case CommandType.NumberOfMeasurements:
                    requests = MmdcCommandGenerator.GenerateNumberOfMeasurements();
                    break;
                case CommandType.ReadMeasurements:
                    requests = MmdcCommandGenerator.GenerateReadMeasurements(command);
                    break;
                case CommandType.ClearMeasurements:
                    requests = MmdcCommandGenerator.GenerateClearMeasurements(command);
                    break;
            }

            // Logs each frame separately, so a configuration request split across several frames
            // shows one hex line per frame.
            foreach (byte[] request in requests)
            {
                LogService.Debug($"Command:{command.Command} Sent: {string.Concat(Array.ConvertAll(request, x => x.ToString("X2")))}");
            }

            return requests;
        }

        /// <summary>
        /// Returns null when the frame is too short, has the wrong start byte, has an unknown
        /// command ID, or fails the length check for its command. responseIndex and responseTotal
        /// stay 0 unless the frame is a 0x04, 0x06 or 0x08 response, which carry frame position.
        /// </summary>
        public static IDeviceCommand GenerateResponse(byte[] data, out int responseTotal, out int responseIndex)
        {
            responseTotal = 0;
            responseIndex = 0;
            // Three bytes are the minimum for the start, command and length header read just
            // below.
            if (data == null || data.Length < 3)
            {
                return null;
            }
            byte startByte = data[0];

            byte command = data[1];

            byte length = data[2];
            LogService.Debug($"Received: {string.Concat(Array.ConvertAll(data, x => x.ToString("X2")))}");
            // The start byte is checked only after the header is read and the whole frame is
            // logged, so rejected frames still show up in the debug log.
            if (startByte != 0xAA) // 170
            {
                return null;
            }

            switch (command)
            {

                // Mode responses must be exactly six bytes: the header plus three single-byte
                // fields, stored as indexes 1 to 3.
                case 0x01:
                case 0x02:
                    // 1: Record set confirmation
                    // 1: Record set index
                    // 1: Record set total
                    if (data.Length == 6)
                    {
                        List<IDeviceParameter> commandParameters = new List<IDeviceParameter>();

                        commandParameters.Add(new DeviceParameter(1, data[3], ParameterType.Byte));
                        commandParameters.Add(new DeviceParameter(2, data[4], ParameterType.Byte));
                        commandParameters.Add(new DeviceParameter(3, data[5], ParameterType.Byte));
                        // The command ID selects the result type: 0x01 maps to SetMode and any
                        // other value reaching here (only 0x02) maps to GetMode.
                        return new DeviceCommand(command == 0x01 ? CommandType.SetMode : CommandType.GetMode, commandParameters, true);
                    }
                    break;
                case 0x03:
                    // Valid packet with at least 1 parameter
                    if (data.Length > 3)
                    {
                        // Records start right after the header, each laid out as index, type,
                        // size, then size value bytes. A frame whose records all fail to decode
                        // still returns SetConfiguration, with an empty list.
                        List<IDeviceParameter> commandParameters = new List<IDeviceParameter>();
                        // Process the command parameter(s)
                        int currentPosition = 3;
                        // Needs at least four bytes left: three header bytes plus one value byte.
                        // Example: AA 03 04 01 02 01 05 has seven bytes; at position 3 it reads
                        // index 1, type 2, size 1, and the check 3+3+1 = 7 is not greater than 7,
                        // so the value byte at offset 6 is decoded.
                        while (currentPosition + 3 < data.Length)
                        {
                            IDeviceParameter parameter = new DeviceParameter();


                            parameter.Index = data[currentPosition];
                            byte parameterType = data[currentPosition + 1];
                            byte parameterSize = data[currentPosition + 2];
                            // Stops instead of reading past the array when a record declares more
                            // value bytes than remain. Any records already decoded are still
                            // returned.
                            if (currentPosition + 3 + parameterSize > data.Length)
                            {
                                break;
                            }
                            // MeasurementConverterHelper decides both the decoded value and its
                            // ParameterType from the wire type byte, so both are copied from its
                            // out values rather than from parameterType.
                            MeasurementConverterHelper.Convert(parameterType, data, currentPosition + 3, parameterSize,
                                out object junk, out ParameterType outType);
                            parameter.Type = outType;
                            parameter.Value = junk;
                            commandParameters.Add(parameter);

                            // Moves past the three record header bytes and the value bytes to the
                            // next record.
                            currentPosition += 3 + parameterSize;
                        }

                        return new DeviceCommand(CommandType.SetConfiguration, commandParameters, true);
                    }
                    break;

                case 0x04:
                    // Valid packet with at least 1 parameter
                    if (data.Length > 5)
                    {
                        List<IDeviceParameter> commandParameters = new List<IDeviceParameter>();
                        // Bytes 3 and 4 give this frame's position and the frame count, which
                        // reach the caller through the out parameters. Records therefore begin at
                        // offset 5 rather than 3.
                        responseIndex = data[3];
                        responseTotal = data[4];

                        // Process the command parameter(s)
                        int currentPosition = 5;
                        // Requires four bytes from the current position, as in the 0x03 loop,
                        // so a final parameter with a 1-byte value at the very end of the
                        // packet is still read.
                        while (currentPosition + 3 < data.Length)
                        {
                            IDeviceParameter parameter = new DeviceParameter();


                            parameter.Index = data[currentPosition];
                            byte parameterType = data[currentPosition + 1];
                            byte parameterSize = data[currentPosition + 2];
                            if (currentPosition + 3 + parameterSize > data.Length)
                            {
                                break;
                            }
                            MeasurementConverterHelper.Convert(parameterType, data, currentPosition + 3, parameterSize,
                                out object junk, out ParameterType outType);
                            parameter.Type = outType;
                            parameter.Value = junk;
                            commandParameters.Add(parameter);

                            currentPosition += 3 + parameterSize;
                        }

                        // Uses the same record decoding as the 0x03 case and differs only in the
                        // two position bytes and the returned command type.
                        return new DeviceCommand(CommandType.GetConfiguration, commandParameters, true);
                    }
                    break;
                case 0x05:
                    // Valid packet with at least 1 parameter
                    if (data.Length > 3)
                    {
                        List<IDeviceParameter> commandParameters = new List<IDeviceParameter>();
                        // Process the command parameter(s)
                        for (int currentPosition = 3; currentPosition + 2 < data.Length; currentPosition += 3)
                        {
                            // Each IO entry is a fixed triple of index, flag and value. The third
                            // constructor argument is true only when the middle flag byte is 0x00.
                            // Leftover bytes that don't complete a triple are ignored.
                            commandParameters.Add(new DeviceParameter(data[currentPosition], data[currentPosition + 2], (data[currentPosition + 1] == 0x00)));
                        }

                        return new DeviceCommand(CommandType.SetIO, commandParameters, true);
                    }
                    break;
                // Same triple layout as 0x05, but after the frame index and total bytes at offsets
                // 3 and 4.
                case 0x06:
                    // Valid packet with at least 1 parameter
                    if (data.Length > 5)
                    {
                        List<IDeviceParameter> commandParameters = new List<IDeviceParameter>();
                        // The total from byte 4 is passed back as is. The caller decides whether
                        // to wait for further frames.
                        responseIndex = data[3];
                        responseTotal = data[4];

                        // Process the command parameter(s)
                        for (int currentPosition = 5; currentPosition + 2 < data.Length; currentPosition += 3)
                        {
                            commandParameters.Add(new DeviceParameter(data[currentPosition], data[currentPosition + 2], (data[currentPosition + 1] == 0x00)));
                        }

                        return new DeviceCommand(CommandType.GetIO, commandParameters, true);
                    }
                    break;
                // The check needs at least 14 bytes so that data[13], the last field read, exists.
                // The date-time is read from offset 3 and the counts from offsets 9 and 11, and
                // these become parameters 1 to 4 in that order.
                case 0x07:
                    // 2: Measurements count confirmation
                    // 7: Current time/date (device) • Year, Month, Day, Hour, Minutes, Seconds
                    // 2: Measurements count
                    // 2: Filtered measurements count
                    // 1: Device status
                    if (data.Length > 13)
                    {
                        List<IDeviceParameter> commandParameters = new List<IDeviceParameter>();

                        commandParameters.Add(new DeviceParameter(1, MeasurementConverterHelper.ConvertFromDateTime(data, 3), ParameterType.DateTime));
                        commandParameters.Add(new DeviceParameter(2, MeasurementConverterHelper.ConvertFromUInt16(data, 9), ParameterType.UInt16));
                        commandParameters.Add(new DeviceParameter(3, MeasurementConverterHelper.ConvertFromUInt16(data, 11), ParameterType.UInt16));
                        commandParameters.Add(new DeviceParameter(4, data[13], ParameterType.Byte));

                        return new DeviceCommand(CommandType.NumberOfMeasurements, commandParameters, true);
                    }
                    break;
                case 0x08:
                    // 2: Measurements count confirmation
                    // 2: Measurement index
                    // 1: Frame index (upload handshaking support)
                    // 1: Frame total (upload handshaking support)
                    // X: Measurement data • Ordered by the PIU
                    if (data.Length > 5)
                    {
                        List<IDeviceParameter> commandParameters = new List<IDeviceParameter>();

                        // The leading two-byte value at offsets 3 and 4 is stored as parameter
                        // index 0, so it never collides with record indexes decoded below.
                        IDeviceParameter parameter = new DeviceParameter(0,MeasurementConverterHelper.ConvertFromUInt16(data, 3), ParameterType.UInt16);

                        // These next 2 params are only valid for multi part messages
                        responseIndex = data[5];
                        // The frame index comes from byte 5, but the total is fixed at 16 instead
                        // of being read from the frame.
                        responseTotal = 16;

                        commandParameters.Add(parameter);
                        // Process the command parameter(s)
                        int currentPosition = 6;
                        // Measurement records have a five-byte header: a two-byte index, type,
                        // size and sub-index, then the value. The loop therefore needs at least
                        // six bytes remaining, starting from offset 6.
                        while (currentPosition + 5 < data.Length)
                        {
                            IDeviceParameter newParameter = new DeviceParameter();
                            // Unlike the configuration records, the index here takes two bytes,
                            // which shifts type and size to offsets +2 and +3.
                            newParameter.Index = MeasurementConverterHelper.ConvertFromUInt16(data, currentPosition);

                            byte parameterType = data[currentPosition + 2];
                            byte parameterSize = data[currentPosition + 3];
                            // The sub-index is read only after this bounds check, so a truncated
                            // final record adds nothing to the list.
                            if (currentPosition + 5 + parameterSize > data.Length)
                            {
                                break;
                            }
                            newParameter.SubIndex = data[currentPosition + 4];
                            MeasurementConverterHelper.Convert(parameterType, data, currentPosition + 5, parameterSize,
                                out object junk, out ParameterType outType);
                            newParameter.Type = outType;
                            newParameter.Value = junk;
                            commandParameters.Add(newParameter);

                            currentPosition += 5 + parameterSize;
                        }

                        return new DeviceCommand(CommandType.ReadMeasurements, commandParameters, true);
                    }
                    break;
                case 0x09:
                    // 2: Count of deleted measurements confirmation
                    // 2: Count
                    if (data.Length > 4)
                    {
                        List<IDeviceParameter> commandParameters = new List<IDeviceParameter>();

                        // The count is a two-byte value at offsets 3 and 4, which is why the check
                        // requires more than four bytes.
                        commandParameters.Add(new DeviceParameter(1, MeasurementConverterHelper.ConvertFromUInt16(data, 3), ParameterType.UInt16));

                        return new DeviceCommand(CommandType.ClearMeasurements, commandParameters, true);
                    }
                    break;
                case 0x0A:
                    // 2: Reset confirmation
                    // 2: Reset type confirmation
                    // 1: Reset type
                    if (data.Length > 3)
                    {
                        List<IDeviceParameter> commandParameters = new List<IDeviceParameter>();

                        // Only the byte at offset 3 is kept, as parameter 1.
                        commandParameters.Add(new DeviceParameter(1, data[3], ParameterType.Byte));

                        return new DeviceCommand(CommandType.Reset, commandParameters, true);
                    }
                    break;
            }
            // Reached when a known command's length check fails (its case breaks) or the command
            // ID matches no case.
            return null;
        }

        /// <summary>
        /// Builds a 10-byte block. The year is stored low byte first, then the month, day, hour,
        /// minute, second and a weekday byte, then two fixed trailing bytes.
        /// </summary>
        public static byte[] GenerateCurrentTimeCommand(DateTime currentTime)
        {
            // DayOfWeek counts Sunday as 0, so Sunday is remapped to 7, giving Monday = 1 through
            // Sunday = 7.
            int realDay = (int) currentTime.DayOfWeek;
            if (realDay == 0)
            {
                realDay = 7;
            }

            // The first cast keeps only the low eight bits of the year and the mask keeps the high
            // eight. Example: year 0x0102 is written as 0x02 then 0x01.
            return new byte[]
            {
                (byte)currentTime.Year,
                (byte)((currentTime.Year & 0xFF00) >> 8),
                (byte)currentTime.Month,
                (byte)currentTime.Day,
                (byte)currentTime.Hour,
                (byte)currentTime.Minute,
                (byte)currentTime.Second,
                (byte)realDay,
                0x00,
                0x01
            };
        }

        /// <summary>
        /// Accepts only exactly 10 bytes, the size GenerateCurrentTimeCommand produces. The weekday
        /// byte and the last two bytes are not read back.
        /// </summary>
        public static DateTime? GenerateCurrentTimeResponse(byte[] data)
        {
            if (data.Length == 10)
            {
                // Rebuilds the year from the little-endian pair at offsets 0 and 1. The remaining
                // fields pass straight to the DateTime constructor, which throws if any is out of
                // range.
                int year = (data[1] << 8 | data[0]);
                return new DateTime(year, data[2], data[3], data[4], data[5], data[6]);
            }
            return null;
        }

        /// <summary>
        /// Get the configuration
        /// 0xAA - Start byte
        /// 0x04 - Command ID
        /// 0x00 - Payload length
        /// Set the configuration
        /// 0xAA - Start byte
        /// 0x03 - Command ID
        /// Payload length
        /// Record config id • List of record config ids (1 byte for each)
        /// </summary>
        private static List<byte[]> GeneratePiuGetSetConfiguration(IDeviceCommand command)
        {
            // A set request can span several frames. A get request is always a single header-only
            // frame.
            List<byte[]> commands = new List<byte[]>();

            if (command.Command == CommandType.SetConfiguration)
            {
                List<byte> commandBytes = new List<byte>
                {
                        0xAA,           // 170 Start 
                        0x03,           // Produce/Set record
                        0x00,           // Total param bytes (filled in below)
                };
                // Each parameter is encoded as index, type, value length, then the bytes from
                // ToBytes, and kept whole so that a record is never split across frames.
                foreach (IDeviceParameter parameter in command.Parameters)
                {
                    List<byte> commandParameterBytes = new List<byte>();
                    commandParameterBytes.Add(Convert.ToByte(parameter.Index));     // Index
                    commandParameterBytes.Add(Convert.ToByte(parameter.Type));      // Type

                    byte[] valueBytes = parameter.ToBytes();
                    commandParameterBytes.Add(Convert.ToByte(valueBytes.Length));   // Length in bytes
                    commandParameterBytes.AddRange(valueBytes);                     // Actual Value

                    // A command must stay below 29 bytes
                    if (commandBytes.Count + commandParameterBytes.Count < 29)
                    {
                        // The size check counts the header bytes already in the frame. Example
                        // with seven-byte records: 3+7 = 10, 17, 24; the next record would make
                        // 31, so this frame closes with length byte 21 and the record starts a new
                        // frame.
                        commandBytes.AddRange(commandParameterBytes.ToArray());
                    }
                    else
                    {
                        // Close out this command
                        commandBytes[2] = Convert.ToByte(commandBytes.Count - 3);
                        // The length byte written just above excludes the three header bytes and
                        // is set only once the frame's contents are final.
                        MmdcCommandGenerator.AddFooterAndSum(ref commandBytes);
                        commands.Add(commandBytes.ToArray());

                        // Start new command
                        commandBytes = new List<byte>
                        {
                                0xAA,           // 170 Start
                                0x03,           // Produce/Set record
                                0x00,           // Total param bytes (filled in below)
                        };
                        // The record that did not fit becomes the first payload of the new frame,
                        // so no parameter is dropped.
                        commandBytes.AddRange(commandParameterBytes.ToArray());
                    }
                }
                // Close out the command
                commandBytes[2] = Convert.ToByte(commandBytes.Count - 3);
                // With no parameters, this still yields one frame whose length byte is 0.
                MmdcCommandGenerator.AddFooterAndSum(ref commandBytes);
                commands.Add(commandBytes.ToArray());
            }
            else if (command.Command == CommandType.GetConfiguration)
            {
                List<byte> commandBytes = new List<byte>
                {
                        0xAA,           // Start 
                        0x04,           // Consume/Get record
                        0x00,           // Total param bytes (filled in below)
                };
                MmdcCommandGenerator.AddFooterAndSum(ref commandBytes);
                commands.Add(commandBytes.ToArray());
            }
            return commands;
        }

        /// <summary>
        /// A SetMode with anything other than three parameters produces no frames, so
        /// GenerateRequest returns an empty list.
        /// </summary>
        private static List<byte[]> GeneratePiuGetSetMode(IDeviceCommand command)
        {
            List<byte[]> commands = new List<byte[]>();
            if (command.Command == CommandType.SetMode)
            {
                if (command.Parameters.Count == 3)
                {
                    // Single requires exactly one parameter with each of indexes 1, 2 and 3 and
                    // throws otherwise. The bytes are always written in index order, whatever the
                    // order in the list.
                    List<byte> commandBytes = new List<byte>
                    {
                        0xAA,           // Start 
                        0x01,           // Produce/Set record
                        0x03,           // Total param bytes 
                        Convert.ToByte(command.Parameters.Single(x => x.Index == 0x01).Value),  // Op mode
                        Convert.ToByte(command.Parameters.Single(x => x.Index == 0x02).Value),  // Record start (on/off)
                        Convert.ToByte(command.Parameters.Single(x => x.Index == 0x03).Value),  // Save record (true/false)
                    };
                    MmdcCommandGenerator.AddFooterAndSum(ref commandBytes);
                    commands.Add(commandBytes.ToArray());
                }
            }
            else if (command.Command == CommandType.GetMode)
            {
                List<byte> commandBytes = new List<byte>
                {
                        0xAA,           // Start 
                        0x02,           // Consume/Get record
                        0x00,           // Total param bytes 
                };
                MmdcCommandGenerator.AddFooterAndSum(ref commandBytes);
                commands.Add(commandBytes.ToArray());
            }

            return commands;
        }

        /// <summary>
        /// Any command routed here other than SetIO is sent as a get. GenerateRequest routes only
        /// SetIO and GetIO here.
        /// </summary>
        private static List<byte[]> GeneratePiuGetSetIo(IDeviceCommand command)
        {
            List<byte[]> commands = new List<byte[]>();
            if (command.Command == CommandType.SetIO)
            {
                List<byte> commandBytes = new List<byte>
                {
                        0xAA,           // Start 
                        0x05,           // Produce/Set record
                        0x00,           // Total param bytes 
                };
                foreach (IDeviceParameter parameter in command.Parameters)
                {
                    // Input parameters are skipped, so only outputs are written, each as an index,
                    // type and value triple matching the layout GenerateResponse decodes for 0x05.
                    if (!parameter.IsInput)
                    {
                        commandBytes.Add(Convert.ToByte(parameter.Index));      // Index
                        commandBytes.Add(Convert.ToByte(ParameterType.Byte));   // Value Type
                        commandBytes.Add(Convert.ToByte(parameter.Value));      // Value
                    }
                }
                // The length is set from the final size, so a SetIO with only input parameters
                // sends a frame whose payload length byte is 0.
                commandBytes[2] = Convert.ToByte(commandBytes.Count - 3);
                MmdcCommandGenerator.AddFooterAndSum(ref commandBytes);
                commands.Add(commandBytes.ToArray());
            }
            else
            {
                List<byte> commandBytes = new List<byte>
                {
                        0xAA,           // Start 
                        0x06,           // Consume/Get record
                        0x00,           // Total param bytes 
                };
                MmdcCommandGenerator.AddFooterAndSum(ref commandBytes);
                commands.Add(commandBytes.ToArray());
            }

            return commands;
        }
        /// <summary>
        /// Takes no arguments because the statistics request has an empty payload.
        /// </summary>
        private static List<byte[]> GenerateNumberOfMeasurements()
        {
            List<byte[]> commands = new List<byte[]>();
            List<byte> commandBytes = new List<byte>
                {
                        0xAA,           // Start 
                        0x07,           // Get record statistics
                        0x00,           // Total param bytes 
                };
            MmdcCommandGenerator.AddFooterAndSum(ref commandBytes);
            commands.Add(commandBytes.ToArray());

            return commands;
        }
        private static List<byte[]> GenerateReadMeasurements(IDeviceCommand command)
        {
            List<byte[]> commands = new List<byte[]>();

            List<byte> commandBytes = new List<byte>
                {
                        0xAA,           // Start 
                        0x08,           // Get Measurements
                        0x02,           // Total param bytes 
                };

            // The length byte is fixed at 2, whatever the number of bytes ToBytes returns for
            // parameter 1. Single throws unless exactly one parameter has index 1.
            commandBytes.AddRange(command.Parameters.Single(x => x.Index == 1).ToBytes());        // Measurement Id

            MmdcCommandGenerator.AddFooterAndSum(ref commandBytes);
            commands.Add(commandBytes.ToArray());


            return commands;
        }
        private static List<byte[]> GenerateClearMeasurements(IDeviceCommand command)
        {
            List<byte[]> commands = new List<byte[]>();
            List<byte> commandBytes = new List<byte>
                {
                        0xAA,           // Start 
                        0x09,           // Produce/delete records
                        0x04,           // Total param bytes 
                };
            // Parameters 1 and 2 give the start and end of the range and are written in that
            // order, under a length byte fixed at 4.
            commandBytes.AddRange(command.Parameters.Single(x => x.Index == 1).ToBytes()); // Start Measurement Id
            commandBytes.AddRange(command.Parameters.Single(x => x.Index == 2).ToBytes()); // End Measurement Id


            MmdcCommandGenerator.AddFooterAndSum(ref commandBytes);
            commands.Add(commandBytes.ToArray());

            return commands;
        }
        /// <summary>
        /// Sends a header-only reset frame. The reply is decoded by the 0x0A case in
        /// GenerateResponse.
        /// </summary>
        private static List<byte[]> GeneratePiuReset()
        {
            List<byte[]> commands = new List<byte[]>();
            List<byte> commandBytes = new List<byte>
                {
                        0xAA,           // Start 
                        0x0A,           // Reset measurements 
                        0x00,           // Total param bytes 
                };
            MmdcCommandGenerator.AddFooterAndSum(ref commandBytes);
            commands.Add(commandBytes.ToArray());

            return commands;
        }
        private static void AddFooterAndSum(ref List<byte> commandBytes)
        {
        }
    }
}
