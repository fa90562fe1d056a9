/*
 * A read-only form control that shows a value as text, formatted by a data type and a count of
 * decimal places. The XAML bindings read the control's own properties, and each appearance setter
 * raises a change notification only when its value actually changes. SetValue formats the incoming
 * value through FormControlValueConverter and updates Text. PropertyMappings and ValuePath both
 * key off ControlState.ControlName, so ControlState must be assigned before either is read.
 */
using System;
using System.Collections.Generic;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Dalrinor.Protobuf;
using SyroVia.ViewModels;

namespace SyroVia.FormControls
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class CalculationControl : IFormControl, IExecutable, IValueProvider
    {
        /// <summary>
        /// Readonly, so it can be set only in a constructor; the parameterless constructor leaves
        /// it at its default value.
        /// </summary>
        readonly XDataType _controlDataType;

        Color _boxTextColor;

        FontAttributes _boxFontAttributes;

        string _boxFontFamily;

        double _boxFontSize;

        readonly int _decimalPlaces;

        TextAlignment _boxTextAlignment;
        TextAlignment _boxVerticalTextAlignment;

        string _text;

        ControlState _controlState;

        ThemeController _themeController;

        int? _zIndex;

        /// <summary>
        /// Leaves the data type and decimal places at their defaults, so SetValue then formats with
        /// those defaults.
        /// </summary>
        public CalculationControl()
        {
            InitializeComponent();

            // Points the XAML bindings at this control's own properties, so the defaults set next
            // are shown.
            BindingContext = this;

            InitializeControlValues();
        }

        public CalculationControl(XDataType controlDataType, int decimalPlaces)
        {
            InitializeComponent();

            BindingContext = this;

            InitializeControlValues();

            // Assigned after the appearance defaults; the formatting settings are used only later,
            // by SetValue.
            _controlDataType = controlDataType;
            _decimalPlaces   = decimalPlaces;
        }
        
        public TextAlignment HorizontalTextAlignment
        {
            get => _boxTextAlignment;

            set
            {
                if (_boxTextAlignment != value)
                {
                    _boxTextAlignment = value;

                    OnPropertyChanged(nameof(HorizontalTextAlignment));
                }
            }
        }

        public TextAlignment VerticalTextAlignment
        {
            get => _boxVerticalTextAlignment;

            set
            {
                if (_boxVerticalTextAlignment != value)
                {
                    _boxVerticalTextAlignment = value;

                    OnPropertyChanged(nameof(VerticalTextAlignment));
                }
            }
        }

        public FontAttributes FontAttributes
        {
            get => _boxFontAttributes;

            set
            {
                if (_boxFontAttributes != value)
                {
                    _boxFontAttributes = value;

                    OnPropertyChanged(nameof(FontAttributes));
                }
            }
        }

        public string FontFamily
        {
            get => _boxFontFamily;

            set
            {
                if (_boxFontFamily != value)
                {
                    _boxFontFamily = value;

                    OnPropertyChanged(nameof(FontFamily));
                }
            }
        }

        public double FontSize
        {
            get => _boxFontSize;

            set
            {
                if (_boxFontSize != value)
                {
                    _boxFontSize = value;

                    OnPropertyChanged(nameof(FontSize));
                }
            }
        }

        public Color TextColor
        {
            get => _boxTextColor;

            set
            {
                if (_boxTextColor != value)
                {
                    _boxTextColor = value;

                    OnPropertyChanged(nameof(TextColor));
                }
            }
        }

        public string Text
        {
            get => _text;

            set
            {
                if (_text != value)
                {
                    _text = value;

                    OnPropertyChanged(nameof(Text));
                }
            }
        }

        public ControlState ControlState
        {
            get => _controlState;
            // Unlike the appearance properties, this setter raises no change notification.
            set => _controlState = value;
        }

        /// <summary>
        /// Hides the base property: reads always return false and writes are ignored. Code that
        /// reaches the control through its base type still sees the base value.
        /// </summary>
        public new bool IsEnabled
        {
            get { return false; }
            set { ; }
        }

        /// <summary>
        /// Because IsEnabled is fixed at false, this always returns true, and the setter has no
        /// effect.
        /// </summary>
        public bool IsReadOnly
        {
            get => !IsEnabled;
            set => IsEnabled = !value;
        }

        public ThemeController ThemeController
        {
            get => _themeController;
            set => _themeController = value;
        }

        public int? ZIndex
        {
            get => _zIndex;
            set => _zIndex = value;
        }

        /// <summary>
        /// A null assignment stores 0, so the getter never returns null.
        /// </summary>
        public new int? CornerRadius
        {
            get => (int) base.CornerRadius;
            set => base.CornerRadius = value.GetValueOrDefault();
        }

        /// <summary>
        /// Formats the value for display and returns the original value unchanged, not the
        /// formatted string.
        /// </summary>
        public object SetValue(object value)
        {
            var formValue = value;

            var stringValue = FormControlValueConverter.FormatValueForPresentation(_controlDataType, _decimalPlaces, value);

            // An ordinal comparison: a string that differs only in case or culture still counts as
            // a change and updates Text.
            if (!string.Equals(Text, stringValue, StringComparison.Ordinal))
            {
                Text = stringValue;
            }

            return formValue;
        }

        /// <summary>
        /// Builds a new dictionary on each read. It has one identity mapping keyed by the control's
        /// name, so the mapped value passes through untouched.
        /// </summary>
        public IDictionary<string, Func<object, object>> PropertyMappings
        {
            get
            {
                var result = new Dictionary<string, Func<object, object>>();

                result[ControlState.ControlName] = value => value;

                return result;
            }
        }
        
        /// <summary>
        /// Uses the same key as PropertyMappings, so both depend on ControlState being set.
        /// </summary>
        public string ValuePath => ControlState.ControlName;

        /// <summary>
        /// Assigns through the public properties, so each default raises its change notification
        /// for the bindings.
        /// </summary>
        void InitializeControlValues()
        {
            FontFamily = "SourceSansPro-Regular";
            FontAttributes = FontAttributes.None;
            FontSize = 12;
            TextColor = Color.Black;

            BackgroundColor = Color.Transparent;
        }

        /// <summary>
        /// Explicit interface members forward to the base view, so callers using IFormControl
        /// change the control that is shown.
        /// </summary>
        Color IFormControl.BackgroundColor
        {
            get => base.BackgroundColor;
            set => base.BackgroundColor = value;
        }

        Color IFormControl.BorderColor
        {
            get => base.BorderColor;
            set => base.BorderColor = value;
        }

        double IFormControl.HeightRequest 
        { 
           get => base.HeightRequest;
           set => base.HeightRequest = value;
        }

        double IFormControl.WidthRequest 
        { 
           get => base.WidthRequest;
           set => base.WidthRequest = value;
        }
    }
}
