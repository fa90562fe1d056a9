using System;
using System.Collections.Generic;
using SyroVia.Diagnostics;

namespace SyroVia.Bluetooth.HealthDevices.MeasurementConverters
{
    /// <summary>
    /// Class for converting bytes to usable objects.
    /// </summary>
    public static class MeasurementConverterHelper
    {
        /// <summary>
        /// Values of ieee 11073 encodings for SFloat.
        /// </summary>
        private static readonly Dictionary<int, float> Ieee11073SFloatValues = new Dictionary<int, float>
        {
            { 0x07FE, float.PositiveInfinity },
            { 0x07FF, float.NaN },
            { 0x0800, float.NaN },
            { 0x0801, float.NaN },
            { 0x0802, float.NegativeInfinity }
        };

        /// <summary>
        /// Values of ieee 11073 encodings for Float.
        /// </summary>
        private static readonly Dictionary<int, float> Ieee11073FloatValues = new Dictionary<int, float>
        {
            { 0x7FFFFE, float.PositiveInfinity },
            { 0x7FFFFF, float.NaN },
            { 0x800000, float.NaN },
            { 0x800001, float.NaN },
            { 0x800002, float.NegativeInfinity }
        };

        /// <summary>
        /// Convert the data into an object.
        /// </summary>
        /// <param name="dataType">Type of data.</param>
        /// <param name="data">Data to be converted.</param>
        /// <param name="index">Startig index.</param>
        /// <param name="length">Length from the index.</param>
        /// <param name="value">Converted value.</param>
        /// <param name="type">Type of the converted data.</param>
        public static void Convert(byte dataType, byte[] data, int index, int length, out object value, out ParameterType type)
        {
            // Unknown data type codes leave value null and type None, so callers still get defined
            // out values.
            value = null;
            type = ParameterType.None;

            switch (dataType)
            {
                // Multi-byte codes are read through BitConverter, so they follow the host byte
                // order, which is little-endian on the usual mobile targets.
                case 1:
                    value = ConvertFromInt32(data, index);
                    type = ParameterType.Int32;
                    break;
                case 2:
                    value = ConvertFromIEEE11073SFLOAT(data, index);
                    type = ParameterType.Float16;
                    break;
                case 3:
                    value = ConvertFromAsciiString(data, index, length);
                    type = ParameterType.String;
                    break;
                case 4:
                    value = ConvertFromDateTime(data, index);
                    type = ParameterType.DateTime;
                    break;
                case 5:
                    value = ConvertFromInt16(data, index);
                    type = ParameterType.Int16;
                    break;
                // A single byte needs no helper, but an index past the end throws here instead of
                // being logged and defaulted.
                case 6:
                    value = data[index];
                    type = ParameterType.Byte;
                    break;
                case 7:
                    value = ConvertFromUInt16(data, index);
                    type = ParameterType.UInt16;
                    break;
                case 8:
                    value = ConvertFromIEEE11073FLOAT(data, index);
                    type = ParameterType.Float32;
                    break;
            }
        }

        /// <summary>
        /// Convert the 2-byte ieee 11073 into the equivilant float value.
        /// </summary>
        /// <param name="bytes">Data to be converted.</param>
        /// <param name="index">Startig index.</param>
        /// <returns>Converted value.</returns>
        public static float ConvertFromIEEE11073SFLOAT(byte[] bytes, int index)
        {
            try
            {
                // Two bytes are needed, so the last valid start is Length - 2; a short buffer
                // yields 0 rather than throwing.
                if (index + 1 >= bytes.Length)
                {
                    return 0;
                }

                // Little-endian: the low byte comes first, so bytes 0x72, 0xF0 give 0xF072.
                var bitValue = (ushort)(bytes[index] + (256 * bytes[index + 1]));
                // Subtraction binds tighter than the mask, so this is bitValue & 0x0FFF, the
                // 12-bit mantissa.
                var coeffecientInt = bitValue & (1 << 12) - 1;

                // The reserved special values are matched on the raw 16-bit value with a zero
                // exponent, so they never become ordinary negative numbers.
                if (Ieee11073SFloatValues.ContainsKey(bitValue))
                {
                    return Ieee11073SFloatValues[bitValue];
                }

                // Sign-extends the 12-bit two's complement mantissa, so 0xFFF becomes -1 and 0x800
                // is the lowest value, -2048.
                if (coeffecientInt >= 2048)
                {
                    coeffecientInt = -(4096 - coeffecientInt);
                }

                // The top 4 bits hold the exponent, which ranges from -8 to 7 after the sign fix.
                var exponentInt = bitValue >> 12;

                if (exponentInt >= 8)
                {
                    exponentInt = -(16 - exponentInt);
                }

                var exponentDouble = Math.Pow(10, exponentInt);

                // For example, 0xF072 gives mantissa 0x072 = 114 and exponent 0xF = -1, so the
                // result is 11.4.
                return (float)(coeffecientInt * exponentDouble);
            }
            catch (Exception ex)
            {
                LogService.Error($"Error in {nameof(ConvertFromIEEE11073SFLOAT)}, failed to convert [{string.Concat(Array.ConvertAll(bytes, bytee => bytee.ToString()))}] at position [{index}]", ex);
            }

            return 0;
        }

        /// <summary>
        /// Convert the 4-byte ieee 11073 into the equivilant float value.
        /// </summary>
        /// <param name="bytes">Data to be converted.</param>
        /// <param name="index">Startig index.</param>
        /// <returns>Converted value.</returns>
        public static float ConvertFromIEEE11073FLOAT(byte[] bytes, int index)
        {
            try
            {
                // Four bytes are needed; a short buffer yields 0 rather than throwing.
                if (index + 3 >= bytes.Length)
                {
                    return 0;
                }

                // The low three bytes hold a 24-bit mantissa, little-endian.
                var coeffecient = bytes[index] + (256 * bytes[index + 1]) + (65536 * bytes[index + 2]);
                var coeffecientInt = coeffecient & ((1 << 24) - 1);

                if (bytes[index + 3] == 0 && Ieee11073FloatValues.ContainsKey(coeffecientInt))
                {
                    return Ieee11073FloatValues[coeffecientInt];
                }

                // Sign-extends the 24-bit mantissa, since 8388608 is 2^23 and 16777216 is 2^24.
                if (coeffecientInt >= 8388608)
                {
                    coeffecientInt = -(16777216 - coeffecientInt);
                }

                // The fourth byte is a signed 8-bit exponent, with 128 and above taken as
                // negative.
                var exponent = bytes[index + 3];
                int exponentInt = exponent;

                if (exponentInt >= 128)
                {
                    exponentInt = -(256 - exponentInt);
                }

                var exponentDouble = Math.Pow(10, exponentInt);

                // For example, bytes 0x2A, 0x00, 0x00, 0xFE give 42 × 10^-2 = 0.42.
                return (float)(coeffecientInt * exponentDouble);
            }
            catch (Exception ex)
            {
                LogService.Error($"Error in {nameof(ConvertFromIEEE11073FLOAT)}, failed to convert [{string.Concat(Array.ConvertAll(bytes, bytee => bytee.ToString()))}] at position [{index}]", ex);
            }

            return 0;
        }

        /// <summary>
        /// Convert the float value into a 2-byte ieee 11073 equivilant.
        /// </summary>
        /// <param name="value">Value to convert.</param>
        /// <returns>Converted value.</returns>
        public static byte[] ConvertToIEEE11073SFLOAT(float value)
        {
            byte exponent = 0;
            ushort coeffecient = 0;

            try
            {
                // NaN, values beyond the cutoffs and zero are handled before the scaling loops,
                // which would otherwise never end on them.
                if (float.IsNaN(value))
                {
                    exponent = 0;
                    coeffecient = 0x07FF;

                    return FillIEEE11073SFLOAT(exponent, coeffecient);
                }

                if (value > 20000000000)
                {
                    exponent = 0;
                    coeffecient = 0x07FE;

                    return FillIEEE11073SFLOAT(exponent, coeffecient);
                }

                if (value < -20000000000)
                {
                    exponent = 0;
                    coeffecient = 0x0802;

                    return FillIEEE11073SFLOAT(exponent, coeffecient);
                }

                if (value == 0)
                {
                    exponent = 0;
                    coeffecient = 0x0000;

                    return FillIEEE11073SFLOAT(exponent, coeffecient);
                }

                exponent = 0;

                // This shrinks the value until it fits the 12-bit signed mantissa range, counting
                // each division in the exponent.
                while (Math.Abs(value) > 2047)
                {
                    value /= 10;
                    exponent++;
                }

                // This grows the value for the most precision that still fits. For example, 11.4
                // becomes 1140 with exponent -2.
                while (Math.Abs(value * 10) < 2047 && (sbyte)exponent > -8)
                {
                    value *= 10;
                    exponent--;
                }

                // The value is rounded to an integer and masked to 12 bits, which keeps negatives
                // in two's complement form.
                coeffecient = (ushort)(System.Convert.ToInt16(value) & 4095);
                // The mask keeps the 4-bit two's complement exponent, so -2 becomes 0xE.
                exponent = (byte)(exponent & 15);

                return FillIEEE11073SFLOAT(exponent, coeffecient);
            }
            catch (Exception ex)
            {
                LogService.Error($"Error in {nameof(ConvertToIEEE11073SFLOAT)}, failed to convert value '{value}'", ex);
            }

            return null;
        }

        /// <summary>
        /// Convert the float value into a 4-byte ieee 11073 equivilant.
        /// </summary>
        /// <param name="value">Value to convert.</param>
        /// <returns>Converted value.</returns>
        public static byte[] ConvertToIEEE11073FLOAT(float value)
        {
            byte exponent = 0;
            uint coeffecient = 0;

            try
            {
                if (float.IsNaN(value))
                {
                    exponent = 0;
                    coeffecient = 0x007FFFFF;

                    return FillIEEE11073FLOAT(exponent, coeffecient);
                }

                if (value > 20000000000000000000000f)
                {
                    exponent = 0;
                    coeffecient = 0x007FFFFE;

                    return FillIEEE11073FLOAT(exponent, coeffecient);
                }

                if (value < -20000000000000000000000f)
                {
                    exponent = 0;
                    coeffecient = 0x00800002;

                    return FillIEEE11073FLOAT(exponent, coeffecient);
                }

                if (value == 0)
                {
                    exponent = 0;
                    coeffecient = 0x00000000;

                    return FillIEEE11073FLOAT(exponent, coeffecient);
                }

                exponent = 0;

                // This is the same normalisation as the 2-byte form, but against the 24-bit
                // maximum mantissa.
                while (Math.Abs(value) > 0x007FFFFF)
                {
                    value /= 10;
                    exponent++;
                }

                while (Math.Abs(value * 10) < 0x007FFFFF)
                {
                    value *= 10;
                    exponent--;
                }

                // The value is masked to 24 bits. The exponent needs no mask because it fills a
                // whole byte, and the cast keeps negative values in two's complement form.
                coeffecient = (uint)System.Convert.ToInt32(value) & 0xFFFFFF;
                exponent = (byte)(exponent);

                return FillIEEE11073FLOAT(exponent, coeffecient);
            }
            catch (Exception ex)
            {
                LogService.Error($"Error in {nameof(ConvertToIEEE11073FLOAT)}, failed to convert value '{value}'", ex);
            }

            return null;
        }

        /// <summary>
        /// Convert the 4-byte encoded parameter into a int value.
        /// </summary>
        /// <param name="bytes">Data to be converted.</param>
        /// <param name="index">Startig index.</param>
        /// <returns>Converted value.</returns>
        public static int ConvertFromInt32(byte[] bytes, int index)
        {
            try
            {
                // An index too close to the end throws, which is logged, and 0 is returned
                // instead.
                return BitConverter.ToInt32(bytes, index);
            }
            catch (Exception ex)
            {
                LogService.Error($"Error in {nameof(ConvertFromInt32)}, failed to convert [{string.Concat(Array.ConvertAll(bytes, bytee => bytee.ToString()))}] at position [{index}]", ex);
            }

            return 0;
        }

        /// <summary>
        /// Convert the int value into a 4-byte encoded parameter.
        /// </summary>
        /// <param name="value">Value to convert.</param>
        /// <returns>Converted value.</returns>
        public static byte[] ConvertToInt32(int value)
        {
            return BitConverter.GetBytes(value);
        }

        /// <summary>
        /// Convert the 2-byte encoded parameter into a int value.
        /// </summary>
        /// <param name="bytes">Data to be converted.</param>
        /// <param name="index">Startig index.</param>
        /// <returns>Converted value.</returns>
        public static ushort ConvertFromUInt16(byte[] bytes, int index)
        {
            try
            {
                return BitConverter.ToUInt16(bytes, index);
            }
            catch (Exception ex)
            {
                LogService.Error($"Error in {nameof(ConvertFromUInt16)}, failed to convert [{string.Concat(Array.ConvertAll(bytes, bytee => bytee.ToString()))}] at position [{index}]", ex);
            }

            return 0;
        }

        /// <summary>
        /// Convert the int value into a 2-byte encoded parameter.
        /// </summary>
        /// <param name="value">Value to convert.</param>
        /// <returns>Converted value.</returns>
        public static byte[] ConvertToUInt16(ushort value)
        {
            return BitConverter.GetBytes(value);
        }

        /// <summary>
        /// Convert the 2-byte encoded parameter into a int value.
        /// </summary>
        /// <param name="bytes">Data to be converted.</param>
        /// <param name="index">Startig index.</param>
        /// <returns>Converted value.</returns>
        public static short ConvertFromInt16(byte[] bytes, int index)
        {
            try
            {
                return BitConverter.ToInt16(bytes, index);
            }
            catch (Exception ex)
            {
                LogService.Error($"Error in {nameof(ConvertFromInt16)}, failed to convert [{string.Concat(Array.ConvertAll(bytes, bytee => bytee.ToString()))}] at position [{index}]", ex);
            }

            return 0;
        }

        /// <summary>
        /// Convert the int value into a 2-byte encoded parameter.
        /// </summary>
        /// <param name="value">Value to convert.</param>
        /// <returns>Converted value.</returns>
        public static byte[] ConvertToInt16(short value)
        {
            return BitConverter.GetBytes(value);
        }

        /// <summary>
        /// Convert the ascii encoded parameter into a string value.
        /// </summary>
        /// <param name="bytes">Data to be converted.</param>
        /// <param name="index">Startig index.</param>
        /// <param name="length">Length from the index.</param>
        /// <returns>Converted value.</returns>
        public static string ConvertFromAsciiString(byte[] bytes, int index, int length)
        {
            try
            {
                // This returns an empty string if the range is out of bounds. Non-ASCII bytes are
                // replaced rather than throwing.
                return System.Text.Encoding.ASCII.GetString(bytes, index, length);
            }
            catch (Exception ex)
            {
                LogService.Error($"Error in {nameof(ConvertFromAsciiString)}, failed to convert [{string.Concat(Array.ConvertAll(bytes, bytee => bytee.ToString()))}] at position [{index}] with length [{length}]", ex);
            }

            return string.Empty;
        }

        /// <summary>
        /// Convert a string value into a bytes.
        /// </summary>
        /// <param name="value">Value to convert.</param>
        /// <returns>Converted value.</returns>
        public static byte[] ConvertToAsciiString(string value)
        {
            try
            {
                // A null value throws, which is logged, and null is returned.
                return System.Text.Encoding.ASCII.GetBytes(value);
            }
            catch (Exception ex)
            {
                LogService.Error($"Error in {nameof(ConvertToAsciiString)}, failed to convert value '{value}'", ex);
            }

            return null;
        }

        /// <summary>
        /// Convert the 6-byte encoded parameter into a date time value in UTC.
        /// </summary>
        /// <param name="bytes">Data to be converted.</param>
        /// <param name="index">Startig index.</param>
        /// <returns>Converted value.</returns>
        public static DateTime ConvertFromDateTime(byte[] bytes, int index)
        {
            try
            {
                // Six bytes are needed from index onward.
                if (bytes.Length >= index + 6)
                {
                    var year = bytes[index];
                    var month = bytes[index + 1];
                    var day = bytes[index + 2];
                    var hour = bytes[index + 3];
                    var minute = bytes[index + 4];
                    var second = bytes[index + 5];

                    // The month is stored from zero (0 to 11). An impossible day for the month,
                    // such as 31 for month 1, still throws and is logged.
                    if (month >= 0 && month <= 11 &&
                        day > 0 && day < 32 &&
                        hour < 24 &&
                        minute < 60 &&
                        second < 60)
                    {
                        // The year byte is an offset from 2000, so years from 2000 to 2255 can be
                        // shown.
                        return new DateTime(year + 2000, month + 1, day, hour, minute, second, DateTimeKind.Utc);
                    }
                }
            }
            catch (Exception ex)
            {
                LogService.Error($"Error in {nameof(ConvertFromDateTime)}, failed to convert [{string.Concat(Array.ConvertAll(bytes, bytee => bytee.ToString()))}] at position [{index}]", ex);
            }

            // DateTime.MinValue stands for both "too short" and "invalid fields".
            return DateTime.MinValue;
        }

        /// <summary>
        /// Convert a date time value into a 6-byte encoded parameter.
        /// </summary>
        /// <param name="value">Value to convert.</param>
        /// <returns>Converted value.</returns>
        public static byte[] ConvertToDateTime(DateTime value)
        {
            try
            {
                // This is the reverse of ConvertFromDateTime. Years outside 2000 to 2255 wrap
                // silently through the byte cast.
                return new byte[]
                {
                    (byte)(value.Year - 2000),
                    (byte)(value.Month - 1),
                    (byte)value.Day,
                    (byte)value.Hour,
                    (byte)value.Minute,
                    (byte)value.Second
                };
            }
            catch (Exception ex)
            {
                LogService.Error($"Error in {nameof(ConvertToDateTime)}, failed to convert value '{value}'", ex);
            }

            return null;
        }

        /// <summary>
        /// Converts location from integer to a readable name.
        /// </summary>
        /// <param name="type">Type of data value.</param>
        /// <returns>Name of the type.</returns>
        public static string TemperatureLocationName(int type)
        {
            // Codes outside 1 to 9 map to the unknown text.
            var location = TemperatureReadingLocations.Unknown;

            switch (type)
            {
                case 1:
                    location = "Armpit";
                    break;
                case 2:
                    location = "Body (general)";
                    break;
                case 3:
                    location = "Ear (usually earlobe)";
                    break;
                case 4:
                    location = "Finger";
                    break;
                case 5:
                    location = "Gastro intestinal Tract";
                    break;
                case 6:
                    location = "Mouth";
                    break;
                case 7:
                    location = "Rectum";
                    break;
                case 8:
                    location = "Toe";
                    break;
                case 9:
                    location = "Tympanum (ear Drum)";
                    break;
            }

            return location;
        }

        /// <summary>
        /// Fills in bytes to be for ieee 11073 sfloat.
        /// </summary>
        /// <param name="exponent">Exponent value.</param>
        /// <param name="coeffecient">Coeffecient value.</param>
        /// <returns>Converted value.</returns>
        private static byte[] FillIEEE11073SFLOAT(byte exponent, ushort coeffecient)
        {
            byte[] value = new byte[2];

            // The low mantissa byte goes first. The high nibble of the mantissa and the exponent
            // share the second byte.
            value[0] = (byte)coeffecient;
            byte third = (byte)(coeffecient >> 8);
            // The exponent fills the top 4 bits. For example, exponent 0xE and mantissa 0x474 give
            // the bytes 0x74, 0xE4.
            value[1] = (byte)((exponent << 4) | third);

            return value;
        }

        /// <summary>
        /// Fills in bytes to be for ieee 11073 float.
        /// </summary>
        /// <param name="exponent">Exponent value.</param>
        /// <param name="coeffecient">Coeffecient value.</param>
        /// <returns>Converted value.</returns>
        private static byte[] FillIEEE11073FLOAT(byte exponent, uint coeffecient)
        {
            // BitConverter writes the mantissa in little-endian order, and the top byte is then
            // replaced by the exponent.
            byte[] value = BitConverter.GetBytes(coeffecient);

            value[3] = exponent;

            return value;
        }
    }
}
