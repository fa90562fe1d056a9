/*
 * A date picker that works as a form control and reports date changes through the callback given
 * to its constructor. OnPropertyChanged watches for changes to Date and, unless SetValue is
 * writing the date, passes the control, its ControlState and the new date to that callback. The
 * control also holds its border colour, corner radius, theme, z-index and a read-only flag that
 * maps onto IsEnabled.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using Xamarin.Forms.Xaml;
using SyroVia.Effects;

namespace SyroVia.FormControls
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class DateControl : Xamarin.Forms.DatePicker, IValueProvider, IFormControl, IEditable
    {
        Xamarin.Forms.Color _borderColor;
        /// <summary>
        /// While true, Date changes made by SetValue are not forwarded to _onValueChanged.
        /// </summary>
        bool _disableValueChanged;
        readonly Action<IValueProvider, ControlState, object> _onValueChanged;
        ControlState _controlState;
        ThemeController _themeController;
        int? _zIndex;
        Xamarin.Forms.CornerRadius _radius;


        public DateControl(Action<IValueProvider, ControlState, object> onValueChanged)
        {
            InitializeComponent();
            _onValueChanged = onValueChanged;
        }

        public Xamarin.Forms.Color BorderColor
        {
            get => _borderColor;
            set
            {
                if (_borderColor != value)
                {
                    _borderColor = value;
                    OnPropertyChanged(nameof(BorderColor));
                }
            }
        }

        public ControlState ControlState
        {
            get => _controlState;
            set => _controlState = value;
        }

        public bool IsReadOnly
        {
            get => !IsEnabled;
            // Read-only is the inverse of IsEnabled, so setting it to true disables the picker.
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

        public int? CornerRadius
        {
            // Only the top-left corner is reported, and the cast truncates, so a radius of 4.7
            // reads back as 4.
            get => (int)Radius.TopLeft;
            set
            {
                // A null value compares as different from any radius, so null sets all corners to
                // 0.
                if ((float)Radius.TopLeft != value)
                {
                    // All four corners get the same radius.
                    SetRadius(new Xamarin.Forms.CornerRadius((double)(value ?? 0.0f)));
                    OnPropertyChanged(nameof(CornerRadius));

                }
            }
        }

        public Xamarin.Forms.CornerRadius Radius
        {
            get => _radius;
        }

        void SetRadius(Xamarin.Forms.CornerRadius radius)
        {
            _radius = radius;
        }

        public object SetValue(object value)
        {
            // The flag is raised before assigning Date, so the property change fired during the
            // assignment skips the callback. A value that is not a DateTime leaves Date unchanged,
            // and the current date is returned.
            _disableValueChanged = true;
            if (value is DateTime dateTimeValue)
                Date = dateTimeValue;

            _disableValueChanged = false;
            return Date;
        }

        public IDictionary<string, Func<object, object>> PropertyMappings
        {
            get
            {
                // Each read builds a new dictionary that maps the control's name to a function
                // returning its input unchanged.
                var dictionary = new Dictionary<string, Func<object, object>>();
                dictionary[ControlState.ControlName] = (value) => { return value; };
                return dictionary;
            }
        }

        public string ValuePath
        {
            get
            {
                return ControlState.ControlName;
            }
        }

        protected override void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            base.OnPropertyChanged(propertyName);
            // Callers outside this class are notified only for changes to Date, matched by exact
            // ordinal name.
            if (string.Equals(propertyName, nameof(Date), StringComparison.Ordinal) && !_disableValueChanged)
            {
                _onValueChanged(this, ControlState, Date);
            }
        }
    }
}
