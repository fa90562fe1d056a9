/*
 * A multi-line text editor for a form that reports user edits to a callback supplied at
 * construction, passing its ControlState and current text. Values pushed in through SetValue or
 * PropertyMappings are written with notifications suppressed, so they do not echo back to the
 * callback. Readings from an external device go through SetValue with suppression off, so they are
 * reported like typed text. ControlState must be assigned before PropertyMappings or ValuePath are
 * read, since both use its ControlName.
 */
using System;
using System.Collections.Generic;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace SyroVia.FormControls
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class MultiLineTextControl : Editor, IEditable, IExtractionTarget, IExternalDeviceCaptureTarget, IValueProvider
    {
        private Color _borderColor;
        /// <summary>
        /// True only while SetValue is writing Text, so OnTextChanged can tell programmatic writes
        /// from user edits.
        /// </summary>
        private bool _suppressUpdates;
        private readonly Action<IValueProvider, ControlState, object> _onValueChanged;

        private ControlState _controlState;
        private ThemeController _themeController;
        private int? _zIndex;
        private int? _cornerRadius;

        public MultiLineTextControl(Action<IValueProvider, ControlState, object> onValueChanged)
        {
            InitializeComponent();

            _onValueChanged = onValueChanged;
        }

        private void OnTextChanged(object sender, TextChangedEventArgs e)
        {
            if (!_suppressUpdates)
            {
                // Passes the raw text as it stands, which may be empty; no conversion happens
                // here.
                _onValueChanged(this, ControlState, Text);
            }
        }

        public Color BorderColor
        {
            get
            {
                return _borderColor;
            }
            set
            {
                // Change notification is raised only when the color actually differs.
                if (_borderColor != value)
                {
                    _borderColor = value;
                    OnPropertyChanged(nameof(BorderColor));
                }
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

        public object SetValue(object value, bool suppressUpdates)
        {
            _suppressUpdates = suppressUpdates;

            // Any non-string value becomes null and clears the editor; the ordinal comparison
            // skips assigning identical text.
            var stringValue = value as string;
            if (!string.Equals(Text, stringValue, StringComparison.Ordinal))
            {
                Text = stringValue;
            }

            // Reset after the write so that later typing reaches the callback again.
            _suppressUpdates = false;
            return Text;
        }

        public IDictionary<string, Func<object, object>> PropertyMappings
        {
            get
            {
                // A new one-entry dictionary is built on each read, mapping the control name to
                // the suppressed SetValue.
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

        public void OnMeasurementTaken(object reading)
        {
            // Passing false lets the resulting text change run OnTextChanged, so a device reading
            // is reported to the callback as if it had been typed.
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
