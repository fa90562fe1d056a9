/*
 * A text entry form control that shows a value formatted by its data type and decimal places, and
 * reports edits through a callback given at construction. OnTextChanged passes the control, its
 * state and the new text to that callback unless SetValue has set the suppression flag. SetValue
 * formats the value, writes Text only when it differs, then clears the flag. Device readings enter
 * through the same path with suppression off, so they are reported like edits. The interface
 * members forward to the inherited Entry properties.
 */
using System;
using System.Collections.Generic;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Dalrinor.Protobuf;
using SyroVia.Controls;
using SyroVia.Effects;
using SyroVia.ViewModels;
using Dalrinor.Expressions;

namespace SyroVia.FormControls
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class TextControl : Controls.Entry, IValueProvider, IFormControl, IEditable, IExtractionTarget, ITranslatable, IExternalDeviceCaptureTarget
    {
        private readonly XDataType controlDataType;
        private readonly int decimalPlaces;
        private readonly Action<IValueProvider, ControlState, object> onValueChanged;

        /// <summary>
        /// True only while SetValue writes Text with updates suppressed; OnTextChanged reads it to
        /// skip the callback.
        /// </summary>
        private bool suppressValueChangedCallback;

        private ControlState controlState;
        private ThemeController themeController;
        private int? zIndex;
        private CornerRadius radius;

        public TextControl(XDataType controlDataType,
                           int decimalPlaces,
                           Action<IValueProvider, ControlState, object> onValueChanged)
        {
            this.controlDataType = controlDataType;
            this.decimalPlaces = decimalPlaces;
            this.onValueChanged = onValueChanged;

            InitializeComponent();

            // The control is its own binding context, so bindings on it resolve against its own
            // properties.
            BindingContext = this;
            // Starts with a radius of zero on every corner, through the implicit conversion from a
            // number to CornerRadius.
            SetRadius(0);
        }

        void OnTextChanged(object sender, Xamarin.Forms.TextChangedEventArgs e)
        {
            if (!suppressValueChangedCallback)
            {
                onValueChanged(this, ControlState, Text);
            }
        }

        public ControlState ControlState
        {
            get { return controlState; }
            set { controlState = value; }
        }

        public ThemeController ThemeController
        {
            get { return themeController; }
            set { themeController = value; }
        }

		public int? ZIndex
		{
			get { return zIndex; }
			set { zIndex = value; }
		}

        public int? CornerRadius
        {
            // Reads only the top-left corner, and the cast truncates, so 4.7 gives 4; the getter
            // never returns null.
            get { return (int)(Radius.TopLeft); }
            set
            {
                // A null value never equals a corner value, so setting null always passes this
                // check. GetValueOrDefault then makes it 0, and the change is raised even when the
                // radius is already 0.
                if (Radius.TopLeft != value)
                {
                    SetRadius(new CornerRadius(value.GetValueOrDefault()));

                    // Only CornerRadius is announced; SetRadius raises no change for Radius
                    // itself.
                    OnPropertyChanged("CornerRadius");
                }
            }
        }

        public CornerRadius Radius
        {
            get
            {
                return radius;
            }
        }

        private void SetRadius(CornerRadius newValue)
        {
            radius = newValue;
        }

        public object SetValue(object value)
        {
            return SetValue(value, true);
        }

        public object SetValue(object value, bool suppressUpdates)
        {
            // The flag covers any OnTextChanged call made while Text is written below. It is reset
            // afterward, so later user edits are reported again.
            suppressValueChangedCallback = suppressUpdates;
            
            var formattedValue = FormControlValueConverter.FormatValueForPresentation(controlDataType, decimalPlaces, value);
            
            // The ordinal comparison means a value that formats to the current text causes no text
            // change and so no callback.
            if (!string.Equals(Text, formattedValue, StringComparison.Ordinal))
            {
                Text = formattedValue;
            }

            suppressValueChangedCallback = false;

            // Returns the displayed, formatted text rather than the value passed in.
            return this.Text;
        }

        public IDictionary<string, Func<object, object>> PropertyMappings
        {
            get
            {
                // Each read builds a new one-entry dictionary that maps the control name to an
                // identity function.
                return new Dictionary<string, Func<object, object>>
                {
                    { ControlState.ControlName, value => value }
                };
            }
        }

        public string ValuePath
        {
            get { return ControlState.ControlName; }
        }

        public void SetTranslation(string translatableText, string translation)
        {
            // translatableText is not used; the translation always replaces the placeholder.
            Placeholder = translation;
        }

        public void OnMeasurementTaken(object reading)
        {
            // Passing false leaves the callback on, so a reading that changes the text is reported
            // through onValueChanged.
            this.SetValue(reading, false);
        }

        bool IEditable.IsEnabled
        {
            get
            {
                return this.IsEnabled;
            }
            set
            {
                this.IsEnabled = value;
            }
        }

        /// <summary>
        /// Each IFormControl member below gets and sets the inherited Entry property of the same
        /// name. IFormControl.IsEnabled and IEditable.IsEnabled share one state.
        /// </summary>
        Color IFormControl.BackgroundColor
        {
            get => this.BackgroundColor;
            set
            {
                this.BackgroundColor = value;
            }
        }

        bool IFormControl.IsEnabled
        {
            get
            {
                return this.IsEnabled;
            }
            set
            {
                this.IsEnabled = value;
            }
        }

        bool IFormControl.IsReadOnly
        {
            get
            {
                return this.IsReadOnly;
            }
            set
            {
                this.IsReadOnly = value;
            }
        }

        FontAttributes IFormControl.FontAttributes
        {
            get => this.FontAttributes;
            set
            {
                this.FontAttributes = value;
            }
        }

        string IFormControl.FontFamily
        {
            get => this.FontFamily;
            set
            {
                this.FontFamily = value;
            }
        }

        double IFormControl.FontSize
        {
            get => this.FontSize;
            set
            {
                this.FontSize = value;
            }
        }

        double IFormControl.HeightRequest
        {
            get
            {
                return this.HeightRequest;
            }
            set
            {
                this.HeightRequest = value;
            }
        }

        Color IFormControl.TextColor
        {
            get => this.TextColor;
            set
            {
                this.TextColor = value;
            }
        }

        double IFormControl.WidthRequest
        {
            get
            {
                return this.WidthRequest;
            }
            set
            {
                this.WidthRequest = value;
            }
        }
    }
}
