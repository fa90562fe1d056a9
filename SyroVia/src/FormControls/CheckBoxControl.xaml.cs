/*
 * Provides a form check box built on a Frame that swaps between two image files to show its state
 * and reports user changes through a callback supplied at construction. A tap toggles the state
 * unless the control is disabled. SetValue applies a value from outside while raising a flag that
 * keeps the callback silent, so loading a value does not echo back as an edit. Several explicit
 * interface members forward to the Frame's own properties, and font, colour and translated text go
 * to the prompt label.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace SyroVia.FormControls
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class CheckBoxControl : Frame, IFormControl, IValueProvider, IEditable, ITranslatable
    {
        private bool _isChecked;
        private readonly Action<IValueProvider, ControlState, object> _onValueChanged;
        /// <summary>
        /// True only while SetValue runs, so programmatic changes reach the image but not
        /// _onValueChanged.
        /// </summary>
        private bool _isSettingValue;
        private ControlState _controlState;
        private ThemeController _themeController;
        private int? _zIndex;
        public CheckBoxControl(Action<IValueProvider, ControlState, object> onValueChanged)
        {
            InitializeComponent();
            _onValueChanged = onValueChanged;
        }

        public bool IsChecked
        {
            get => _isChecked;
            set
            {
                // Assigning the current value does nothing at all: no image reload and no
                // callback.
                if (_isChecked != value)
                {
                    _isChecked = value;
                    _checkBoxImage.Source = _isChecked
                        ? ImageSource.FromFile(DataConstants.OK_CHECKBOX_FILE_NAME)
                        : ImageSource.FromFile(DataConstants.EMPTY_CHECKBOX_FILE_NAME);
                    if (!_isSettingValue)
                    { 
                        _onValueChanged(this, ControlState, _isChecked);
                    }
                }   
            }            
        }

        public ControlState ControlState
        {
            get => _controlState;
            set => _controlState = value;
        }

        bool IFormControl.IsEnabled
        {
            get => IsEnabled;
            set => IsEnabled = value;
        }

        public bool IsReadOnly
        {
            // Read-only is simply the inverse of IsEnabled with no field of its own, so setting
            // IsReadOnly to true disables the frame and changes IsEnabled too.
            get => !IsEnabled;
            set => IsEnabled = !value;
        }

        Color IFormControl.BackgroundColor
        {
            get => BackgroundColor;
            set => BackgroundColor = value;
        }

        public ThemeController ThemeController
        {
            get => _themeController;
            set => _themeController = value;
        }

        Color IFormControl.BorderColor
        {
            get => BorderColor;
            set => BorderColor = value;
        }

        double IFormControl.HeightRequest
        {
            get => HeightRequest;
            set => HeightRequest = value;
        }

        double IFormControl.WidthRequest
        {
            get => WidthRequest;
            set => WidthRequest = value;
        }

        bool IEditable.IsEnabled
        {
            get => IsEnabled;
            set => IsEnabled = value;
        }

        public int? ZIndex
        {
            get => _zIndex;
            set => _zIndex = value;
        }

        public new int? CornerRadius
        {
            // The Frame stores a float, so the cast truncates (4.7 becomes 4) and the getter never
            // returns null; the setter maps null to 0 and raises the change notification by hand.
            get => (int)base.CornerRadius;
            set
            {
                base.CornerRadius = value.GetValueOrDefault();
                OnPropertyChanged("CornerRadius");
            }
        }

        public object SetValue(object value)
        {
            // The flag must be set before assigning IsChecked so the setter skips the callback; a
            // non-bool value leaves the state unchanged, and the current state is returned either
            // way.
            _isSettingValue = true;
            if (value is bool b)
            {
                IsChecked = b;
            }
            _isSettingValue = false;
            return _isChecked;
        }

        public IDictionary<string, Func<object, object>> PropertyMappings
        {
            get
            {
                var map = new Dictionary<string, Func<object, object>>();
                // A single mapping keyed by the control name passes the value through unchanged.
                map[ControlState.ControlName] = v => v;
                return map;
            }
        }

        public string ValuePath => ControlState.ControlName;

        private void OnCheckBoxTapped(object sender, EventArgs e)
        {
            if (!IsEnabled || IsReadOnly)
            {
                return;
            }

            // Toggling through the property rather than the field updates the image and fires the
            // change callback.
            IsChecked = !_isChecked;
        }

        public FontAttributes FontAttributes
        {
            get => m_promptLabel.FontAttributes;
            set => m_promptLabel.FontAttributes = value;
        }

        public string FontFamily
        {
            get => m_promptLabel.FontFamily;
            set => m_promptLabel.FontFamily = value;
        }

        public double FontSize
        {
            get => m_promptLabel.FontSize;
            set => m_promptLabel.FontSize = value;
        }

        public Color TextColor
        {
            get => m_promptLabel.TextColor;
            set => m_promptLabel.TextColor = value;
        }

        public void SetTranslation(string translatableText, string translation)
        {
            // Only the translation is shown; the original text argument is not used.
            m_promptLabel.Text = translation;
        }
    }
}
