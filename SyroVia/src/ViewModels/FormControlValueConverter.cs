using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Dalrinor.Protobuf;
using SyroVia.FormControls;
using SyroVia.Imaging;

namespace SyroVia.ViewModels
{
    /// <summary>
    /// Converts field values between the server's text form and typed values for each control type.
    /// A date pattern set per instance is used as a fallback when parsing dates.
    /// </summary>
    class FormControlValueConverter : IFormControlValueConverter
    {
        private string _customDatePattern;

        public FormControlValueConverter(string datePattern = "yyyy-MM-dd")
        {
            _customDatePattern = datePattern;
        }

        /// <summary>
        /// Получает значение, полученное с сервера и конвертирует его в то значение, которое требуется выдать
        /// форме в качестве свойства Value
        /// </summary>
        public object ConvertToExpectedType(XControl ctrl, XControlData ctrlData, bool decimalSeparator, bool keepStringDataForComboControl)
        {
            string str = ctrlData.Value;
            switch (ctrl.ControlType)
            {
                case XControlType.TextBox:
                case XControlType.Label:
                    {
                        // When this flag is set, Edit and Label values stay as raw text and skip
                        // typed parsing entirely.
                        if (decimalSeparator)
                        {
                            return str;
                        }

                        return ConvertFromProtobufValue(ctrl.DataType, str);
                    }
                case XControlType.Date:
                    {
                        // The ISO pattern is tried first and the instance pattern second. With the
                        // default "yyyy-MM-dd", both attempts accept the same shape. Text that
                        // matches neither pattern gives null rather than an exception.
                        if (DateTime.TryParseExact(str, ControlDataFormats.DateFormat, CultureInfo.InvariantCulture, DateTimeStyles.AssumeLocal, out var date))
                        {
                            return date;
                        }

                        if (DateTime.TryParseExact(str, _customDatePattern, CultureInfo.InvariantCulture, DateTimeStyles.AssumeLocal, out var customDate))
                        {
                            return customDate;
                        }

                        return null;
                    }
                case XControlType.DropDown:
                    {
                        if (keepStringDataForComboControl)
                        {
                            return str;
                        }

                        // The stored value is mapped to the display text of the matching item. If
                        // no item matches, the result is null.
                        return ctrl.OriginalItems.FirstOrDefault(i => i.Value == str)?.Text;
                    }
                case XControlType.CheckBox:
                case XControlType.RadioButton:
#if OTHER_PRODUCT_CONTROL_TYPES
                case XControlType.Switch:
#endif
                    {
                        if (!bool.TryParse(str, out var bl))
                        {
                            return null;
                        }

                        return bl;
                    }
                case XControlType.Time:
                    {
                        // TimeSpan.TryParse reads the text with the current culture. Text it
                        // cannot read gives null.
                        if (!TimeSpan.TryParse(str, out var time))
                        {
                            return null;
                        }

                        return time;
                    }
                case XControlType.LinkButton:
                    {
                        return str;
                    }

                case XControlType.PhotoUpload:
                case XControlType.FileUpload:
                    {
                        var res = new List<MediaItem>();
                        // Each file becomes one media item. If there are no files, the result is
                        // an empty list, not null.
                        foreach (var f in ctrlData.Files)
                        {
                            var mf = new MediaItem()
                            {
                                FileId = f.FileID,
                                Filename = f.OriginalName,
                                Description = f.Description,
                                MaxThumbnailSize = ThumbnailSizes.MaxMediaControlThumbnailSize
                            };
                            res.Add(mf);
                        }

                        return res;
                    }
                case XControlType.Rating:
                    {
                        // A rating that is not an integer, or is empty, gives null instead of 0.
                        if (!int.TryParse(str, out var rating))
                        {
                            return null;
                        }

                        return rating;
                    }
                case XControlType.RichText:
                    {
                        return str;
                    }
#if OTHER_PRODUCT_CONTROL_TYPES
                // Control types of another product; no 006 counterpart (they fall to default).
                case XControlType.UrlStorage:
                case XControlType.Geolocation:
                case XControlType.Datasource:
                case XControlType.LinkToEntity:
                case XControlType.NaturalLanguage:
                case XControlType.Button:
                case XControlType.CheckBoxList:
                case XControlType.EditMatrix:
                case XControlType.EditList:
                case XControlType.ImageGallery:
                case XControlType.Template:
                case XControlType.Signature:
                case XControlType.GridLayout:
                case XControlType.LinearLayout:
                case XControlType.AuditTrails:
                case XControlType.Tile:
                case XControlType.ItemsCollection:
                    return null;
#endif
                default:
                    return null;
            }
        }

        /// <summary>
        /// Конвертирует значения из представлния типа данных XDataType в экземпляры
        /// базовых типов данных, определенных типами C#
        /// </summary>
        public object ConvertFromProtobufValue(XDataType dataType, string str)
        {
            switch (dataType)
            {
                case XDataType.Boolean:
                    {
                        if (!Boolean.TryParse(str, out var b))
                        {
                            return null;
                        }

                        return b;
                    }

                case XDataType.DateOnly:
                    {
                        if (!DateTime.TryParseExact(str, ControlDataFormats.DateFormat, CultureInfo.InvariantCulture, DateTimeStyles.AssumeLocal, out var date))
                        {
                            return null;
                        }

                        return date;
                    }

                case XDataType.DateTime:
                    {
                        if (!DateTime.TryParseExact(str, ControlDataFormats.DateTimeFullFormat, CultureInfo.InvariantCulture, DateTimeStyles.AssumeLocal, out var date))
                        {
                            return null;
                        }

                        return date;
                    }

                case XDataType.DateTimeNoSec:
                    {
                        // DateTime values are read with the same time pattern that
                        // ConvertToProtobufValue writes them with.
                        if (!DateTime.TryParseExact(str, ControlDataFormats.DateTimeFormat, CultureInfo.InvariantCulture, DateTimeStyles.AssumeLocal, out var time))
                        {
                            return null;
                        }

                        return time;
                    }

                case XDataType.Float:
                    {
                        // NumberStyles.Any with the invariant culture accepts thousands
                        // separators, signs and exponents. For example, "1,234.5" gives 1234.5 as
                        // a double.
                        if (!Double.TryParse(str, NumberStyles.Any, CultureInfo.InvariantCulture, out var dbl))
                        {
                            return null;
                        }

                        return dbl;
                    }

                case XDataType.Integer:
                    {
                        // Integers are returned as Int64, not Int32.
                        if (!Int64.TryParse(str, NumberStyles.Integer, CultureInfo.InvariantCulture, out var lon))
                        {
                            return null;
                        }

                        return lon;
                    }

                case XDataType.String:
                    return str;

                default:
                    return str;
            }
        }

        /// <summary>
        /// Конвертирует значения необходимого C# типа в нужное представление протокола
        /// </summary>
        internal static object ConvertToDataTypeValue(XDataType dataType, object value)
        {
            // Null or blank input becomes null for every type except String, where the value is
            // passed through as is. This keeps blanks from reaching the Convert calls below, which
            // would fail on empty text.
            if ((value == null || (value is string && String.IsNullOrWhiteSpace((string)value))) && dataType != XDataType.String)
            {
                return null;
            }

            switch (dataType)
            {
                case XDataType.Boolean:
                    return Convert.ToBoolean(value, CultureInfo.InvariantCulture);
                case XDataType.Integer:
                    return Convert.ToInt64(value, CultureInfo.InvariantCulture);
                case XDataType.Float:
                    return Convert.ToDouble(value, CultureInfo.InvariantCulture);
                case XDataType.DateTime:
                    return Convert.ToDateTime(value, CultureInfo.InvariantCulture);
                case XDataType.DateOnly:
                    {
                        // The time of day is dropped, so 2020-05-05 17:30 becomes midnight of that
                        // day.
                        return Convert.ToDateTime(value, CultureInfo.InvariantCulture).Date;
                    }
                case XDataType.DateTimeNoSec:
                    {
                        var dt = Convert.ToDateTime(value, CultureInfo.InvariantCulture);

                        // Seconds and milliseconds are stripped so that only hours and minutes
                        // remain. For example, 10:15:42.250 becomes 10:15:00.000.
                        return dt.AddSeconds(-dt.Second).AddMilliseconds(-dt.Millisecond);
                    }

                case XDataType.String:
                    return value;
                default:
                    return value;
            }
        }

        /// <summary>
        /// Конвертирует объект C# в нужный формат в требуемом формате XDataType
        /// </summary>
        internal static string ConvertToProtobufValue(object value, XDataType dataType)
        {
            // Null always goes out as an empty string, never as null.
            if (value == null)
            {
                return string.Empty;
            }

            switch (value)
            {
                // For a DateTime, the data type decides the text pattern. For any other value
                // type, the runtime type alone decides.
                case DateTime dt:

                    switch (dataType)
                    {
                        case XDataType.DateOnly:
                            return dt.ToString(ControlDataFormats.DateFormat, CultureInfo.InvariantCulture);
                        case XDataType.DateTimeNoSec:
                            return dt.ToString(ControlDataFormats.DateTimeFormat, CultureInfo.InvariantCulture);

                        case XDataType.DateTime:
                            return dt.ToString(ControlDataFormats.DateTimeFullFormat, CultureInfo.InvariantCulture);

                        default:
                            return dt.ToString(CultureInfo.InvariantCulture);
                    }
                case TimeSpan t:
                    return t.ToString(ControlDataFormats.TimeFormat, CultureInfo.InvariantCulture);
                case bool bl:
                    return bl.ToString(CultureInfo.InvariantCulture);
                case Int32 i32:
                    return i32.ToString(CultureInfo.InvariantCulture);
                case Int64 i64:
                    return i64.ToString(CultureInfo.InvariantCulture);
                case Double d:
                    return d.ToString(CultureInfo.InvariantCulture);
                case Decimal dm:
                    return dm.ToString(CultureInfo.InvariantCulture);
                case Single s:
                    return s.ToString(CultureInfo.InvariantCulture);
                case string str:
                    return str;
                case Guid g:
                    return g.ToString();
                default:
                    // The null-coalescing guards against a ToString override that returns null.
                    return value.ToString() ?? string.Empty;
            }
        }

        /// <summary>
        /// Для нового документа метод возвращает значения по умолчанию для ряда контролов
        /// </summary>
        internal static object GetDefaultValue(XControl ctrl, bool isDateMandatory)
        {
            switch (ctrl.ControlType)
            {
                case XControlType.Label:
                    return null;
                case XControlType.TextBox:
                    switch (ctrl.DataType)
                    {
                        case XDataType.String:
                            return string.Empty;
                        case XDataType.Integer:
                            return null;
                        case XDataType.Float:
                            return null;
                        case XDataType.Boolean:
                            return false;
                        case XDataType.DateTime:
                            return null;
                        case XDataType.DateOnly:
                            return null;
                        case XDataType.DateTimeNoSec:
                            return null;

                        default:
                            // An Edit control whose data type is not listed above throws here
                            // instead of receiving a default.
                            throw new ArgumentOutOfRangeException();
                    }

                case XControlType.Date:
                    // An optional date starts at today. A mandatory date starts empty, so the user
                    // has to pick it explicitly.
                    return !isDateMandatory ? DateTime.Today : (DateTime?)null;

                case XControlType.FileUpload:
                    return null;
                case XControlType.PhotoUpload:
                    return null;

                case XControlType.CheckBox:
                case XControlType.RadioButton:
#if OTHER_PRODUCT_CONTROL_TYPES
                case XControlType.Switch:
#endif
                    return false;
                case XControlType.Time:
                    // The same flag controls Time: Zero when it is not mandatory, null when it is.
                    return !isDateMandatory ? TimeSpan.Zero : (TimeSpan?)null;
                case XControlType.LinkButton:
                    return string.Empty;
                case XControlType.Rating:
                    // A new rating starts at 0, not null.
                    return 0;
                case XControlType.DropDown:
                case XControlType.RichText:
#if OTHER_PRODUCT_CONTROL_TYPES
                // Control types of another product; no 006 counterpart.
                case XControlType.UrlStorage:
                case XControlType.Geolocation:
                case XControlType.Datasource:
                case XControlType.LinkToEntity:
                case XControlType.NaturalLanguage:
                case XControlType.Button:
                case XControlType.CheckBoxList:
                case XControlType.EditMatrix:
                case XControlType.EditList:
                case XControlType.ImageGallery:
                case XControlType.Template:
                case XControlType.Signature:
                case XControlType.GridLayout:
                case XControlType.LinearLayout:
                case XControlType.AuditTrails:
                case XControlType.Tile:
                case XControlType.ItemsCollection:
#endif
                default:
                    return null;
            }
        }

        internal static string FormatValueForPresentation(XDataType dataType, int decimals, object val)
        {
            if (val == null)
            {
                return null;
            }

            // Any conversion or formatting exception is swallowed, and the method falls through to
            // return null.
            try
            {
                switch (dataType)
                {
                    case XDataType.Integer:
                        var intVal = Convert.ToInt64(val);
                        return intVal.ToString(CultureInfo.CurrentCulture);
                    case XDataType.Float:
                        // The value is rounded first and then formatted with group separators and
                        // the requested number of fraction digits. For example, 1234.56 with 1
                        // decimal gives "1,234.6" in en-US, and 0 gives "0.0".
                        return Math.Round(Convert.ToDecimal(val), decimals).ToString("N" + decimals.ToString(CultureInfo.InvariantCulture), CultureInfo.CurrentCulture);
                    case XDataType.DateOnly:
                        // The value is converted with the invariant culture but displayed in the
                        // current culture's short date form.
                        return Convert.ToDateTime(val, CultureInfo.InvariantCulture).ToString("d", CultureInfo.CurrentCulture);
                    case XDataType.DateTimeNoSec:
                        return Convert.ToDateTime(val, CultureInfo.InvariantCulture).ToString("g", CultureInfo.CurrentCulture);
                    case XDataType.DateTime:
                        return Convert.ToDateTime(val, CultureInfo.InvariantCulture).ToString("G", CultureInfo.CurrentCulture);
                    default:
                        return Convert.ToString(val);
                }
            }
            catch (Exception)
            {
                // ignored
            }

            return null;
        }

        internal static object ParseToNumericalDataType(string str, XDataType dataType, int decimals)
        {
            if (str is null)
            {
                return null;
            }

            // The trimmed text is only used for parsing. For a data type other than Integer or
            // Decimal, the untrimmed original string is returned.
            var s = CutDecimalPointStrIfNeeded(str);

            // Without an explicit culture, decimal.TryParse uses the current culture's separators.
            // Any text it rejects yields null.
            if (decimal.TryParse(s, out decimal d))
            {
                switch (dataType)
                {
                    case XDataType.Integer:
                        // Math.Round defaults to banker's rounding, so 2.5 becomes 2 and 3.5
                        // becomes 4. The cast to int throws OverflowException for values outside
                        // the Int32 range.
                        return (int)Math.Round(d, 0);
                    case XDataType.Float:
                        // Rounding keeps at most the requested number of decimals. For example,
                        // 1.23456 with 2 decimals gives 1.23.
                        return Math.Round(d, decimals);
                    default:
                        return str;
                }
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// For "57.55.636363", first is 2 and last is 5, so the text is cut at index 5 and "57.55"
        /// is returned. With no dot or a single dot, first equals last and the text comes back
        /// unchanged.
        /// </summary>
        private static string CutDecimalPointStrIfNeeded(string str)
        {
            // клиент передает double в строке вида "57.55.636363"
            // применяем workaround
            int first = str.IndexOf('.');
            int last = str.LastIndexOf('.');

            if (first == last)
            {
                return str;
            }

            // => found two ( or more ) dots in str
            // cut extra

            for (int i = first + 1; i < str.Length; i++)
            {
                if (str[i] == '.')
                {
                    return str.Substring(0, i);
                }
            }

            return str;
        }
    }
}
