/*
 * A numeric entry field for a form that stores its value as a long or a decimal, chosen by the
 * decimal-places count given at construction, and reports edits to a callback along with its
 * ControlState. On Android the text is re-parsed and rewritten on every change before the callback
 * runs; on other platforms it is normalized only when focus leaves. All rewrites go through
 * SetValue, which suppresses the callback while it assigns Text, so only user edits and external
 * device readings reach the callback.
 */
using System;
using System.Collections.Generic;
using System.Globalization;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;

using Dalrinor.Protobuf;

using SyroVia.ViewModels;

namespace SyroVia.FormControls
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class NumericTextControl : SyroVia.Controls.Entry, IEditable, ITranslatable, IExternalDeviceCaptureTarget, IValueProvider
    {
        private bool _suppressUpdates;
        private readonly XDataType _controlDataType;
        /// <summary>
        /// Greater than zero selects decimal handling in SetValue; zero or less selects whole
        /// numbers.
        /// </summary>
        private readonly int _decimalPlaces;
        private readonly Action<IValueProvider, ControlState, object> _onValueChanged;

        private ControlState _controlState;
        private ThemeController _themeController;
        private int? _zIndex;
        private int? _cornerRadius;

        public NumericTextControl(XDataType controlDataType, int decimalPlaces, Action<IValueProvider, ControlState, object> onValueChanged)
        {
            InitializeComponent();

            _controlDataType = controlDataType;
            _decimalPlaces = decimalPlaces;
            _onValueChanged = onValueChanged;
        }

        private void OnTextChanged(object sender, TextChangedEventArgs e)
        {
            if (!_suppressUpdates)
            {
                // On Android the typed text is normalized before reporting, so the callback sees
                // the rewritten Text rather than the raw keystrokes.
                if (Device.RuntimePlatform == Device.Android)
                {
                    UpdateValueFromUi();
                }

                // Empty text is reported as null rather than as an empty string.
                _onValueChanged(this, ControlState, string.IsNullOrEmpty(Text) ? null : Text);
            }
        }

        private void OnUnfocused(object sender, FocusEventArgs e)
        {
            // Other platforms normalize only on unfocus, and because SetValue suppresses
            // notifications, this rewrite is not reported to the callback.
            if (Device.RuntimePlatform != Device.Android)
            {
                UpdateValueFromUi();
            }
        }

        public ControlState ControlState
        {
            get
            {
                return _controlState;
            }
            set
            {
                _controlState = value;
            }
        }

        public ThemeController ThemeController
        {
            get
            {
                return _themeController;
            }
            set
            {
                _themeController = value;
            }
        }

        public int? ZIndex
        {
            get
            {
                return _zIndex;
            }
            set
            {
                _zIndex = value;
            }
        }

        public int? CornerRadius
        {
            get
            {
                return _cornerRadius;
            }
            set
            {
                _cornerRadius = value;
            }
        }

        public object SetValue(object value)
        {
            return SetValue(value, true);
        }

        private void UpdateValueFromUi()
        {
            // Parses the current text with the converter, then routes the result through the
            // suppressed SetValue.
            SetValue(FormControlValueConverter.ParseToNumericalDataType(Text, _controlDataType, _decimalPlaces));
        }

        private object SetValue(object value, bool suppressUpdates)
        {
            _suppressUpdates = suppressUpdates;

            // ToString here and TryParse below both use the current culture, so separators follow
            // the device locale.
            var valueText = value != null ? value.ToString() : null;
            object valueObj = null;

            // With decimal places, a decimal keeps its own text and a parsable string is stored as
            // a decimal; for example 3.5m gives Text "3.5" and returns 3.5m, while unparsable
            // input clears Text and returns null.
            if (_decimalPlaces > 0)
            {
                if (value is decimal)
                {
                    var doubleValue = (decimal)value;

                    Text = valueText;
                    valueObj = doubleValue;
                }
                else if (decimal.TryParse(valueText, out decimal parsedValue))
                {
                    Text = valueText;
                    valueObj = parsedValue;
                }
                else
                {
                    Text = null;
                }
            }
            else
            {
                if (value is long)
                {
                    var longValue = (long)value;

                    Text = valueText;
                    valueObj = longValue;
                }
                else if (valueText?.Contains(CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator) == true)
                {
                    // We do have a valid decimal value but since we don't have a _decimalPlace we
                    // need to convert the value to long by truncating it.
                    valueText = valueText.Substring(0, valueText.IndexOf(CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator));

                    // For example, with "." as the separator, "12.7" is cut to "12" and stored as
                    // the long 12; if that prefix does not parse, Text is left as it was and null
                    // is returned.
                    if (long.TryParse(valueText, out long parsedValue))
                    {
                        Text = valueText;
                        valueObj = parsedValue;
                    }
                }
                else
                {
                    // Whole-number text such as "42" becomes the long 42; anything else clears
                    // Text and returns null.
                    if (long.TryParse(valueText, out long parsedValue))
                    {
                        Text = valueText;
                        valueObj = parsedValue;
                    }
                    else
                    {
                        Text = null;
                    }
                }
            }

            _suppressUpdates = false;

            // Returns the parsed value rather than the text, so mapping callers receive a long, a
            // decimal, or null when nothing parsed.
            return valueObj;
        }

        public IDictionary<string, Func<object, object>> PropertyMappings
        {
            get
            {
                return new Dictionary<string, Func<object, object>>
                {
                    { ControlState.ControlName, value => SetValue(value) }
                };
            }
        }

        public string ValuePath
        {
            get
            {
                return ControlState.ControlName;
            }
        }

        public void SetTranslation(string translatableText, string translation)
        {
            // Only the placeholder is set, to the translation; translatableText is not used.
            Placeholder = translation;
        }

        public void OnMeasurementTaken(object reading)
        {
            // Unsuppressed, so the reading's text change reaches OnTextChanged and the callback;
            // on Android that path also re-parses it.
            SetValue(reading, false);
        }

        bool IEditable.IsEnabled
        {
            get
            {
                return IsEnabled;
            }
            set
            {
                IsEnabled = value;
            }
        }
	}
}
