/*
 * A time-picker form control that reports times the user picks to a callback supplied at
 * construction, and accepts values from code through SetValue without reporting them back.
 * SetValue raises the suppressEvents flag while it writes Time, and OnPropertyChanged forwards
 * Time changes to the callback only while that flag is clear. PropertyMappings routes a value
 * keyed by the control's name into SetValue. Most interface members forward to the inherited
 * picker properties, and IsReadOnly is the inverse of IsEnabled, so both IsEnabled views and
 * IsReadOnly share one state.
 */
namespace SyroVia.FormControls {
    using System;
    using System.Runtime.CompilerServices;
    using Xamarin.Forms;    
    using Xamarin.Forms.Xaml;

    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class TimeControl : TimePicker, IFormControl, IValueProvider, IEditable {
        /// <summary>
        /// suppressEvents is true only while SetValue runs, and the finally block there always
        /// clears it again.
        /// </summary>
        Xamarin.Forms.Color borderColor; bool suppressEvents;

        /// <summary>
        /// Receives this control, its ControlState and the new TimeSpan whenever the user changes
        /// the time.
        /// </summary>
        readonly Action<IValueProvider, ControlState, object> onValueChanged;
        ControlState controlState; ThemeController themeController;
        int? zIndex;
        Xamarin.Forms.CornerRadius radius;

        public TimeControl(Action<IValueProvider, ControlState, object> onValueChanged) {
            this.InitializeComponent();
            this.onValueChanged = onValueChanged;
        }

        public Xamarin.Forms.Color BorderColor { 
            get => this.borderColor; 
            set { 
                if(this.borderColor != value) {
                    this.borderColor = value;
                    this.OnPropertyChanged(nameof(this.BorderColor));
                }
            }
        }

        public ControlState ControlState { 
            get => this.controlState; 
            set => this.controlState = value; 
        }

        Xamarin.Forms.Color IFormControl.BackgroundColor { get => this.BackgroundColor; set => this.BackgroundColor = value; }

        bool IFormControl.IsEnabled { 
            get => this.IsEnabled; 
            set => this.IsEnabled = value; 
        }

        bool IEditable.IsEnabled { 
            get => this.IsEnabled; 
            set => this.IsEnabled = value; 
        }

        FontAttributes IFormControl.FontAttributes { get => this.FontAttributes; set => this.FontAttributes = value; }
        
        string IFormControl.FontFamily { get => this.FontFamily; set => this.FontFamily = value; }

        double IFormControl.FontSize { get => this.FontSize; set => this.FontSize = value; }

        double IFormControl.HeightRequest { 
            get => this.HeightRequest; 
            set => this.HeightRequest = value; 
        }

        Xamarin.Forms.Color IFormControl.TextColor { get => this.TextColor; set => this.TextColor = value; }

        double IFormControl.WidthRequest { 
            get => this.WidthRequest; 
            set => this.WidthRequest = value; 
        }

        public bool IsReadOnly { 
            get => !this.IsEnabled; 
            set => this.IsEnabled = !value; 
        }

        public ThemeController ThemeController { 
            get => this.themeController; 
            set => this.themeController = value; 
        }

        public int? ZIndex { 
            get => this.zIndex; 
            set => this.zIndex = value; 
        }

        /// <summary>
        /// The getter truncates the top-left radius to an int. The setter builds a uniform radius,
        /// with null meaning 0. Because a null value never equals a float, setting null always
        /// rebuilds the radius and raises the notification, even when the radius is already 0.
        /// </summary>
        public int? CornerRadius {
            get => (int)this.Radius.TopLeft;
            set {
                if((float)this.Radius.TopLeft != value) {
                    this.Radius = new Xamarin.Forms.CornerRadius(value ?? 0);
                    OnPropertyChanged(nameof(this.CornerRadius));
                }
            }
        }

        /// <summary>
        /// Only the CornerRadius setter writes this, and it always applies one value to all four
        /// corners.
        /// </summary>
        public Xamarin.Forms.CornerRadius Radius {
            get => this.radius;
            private set => this.radius = value;
        }

        /// <summary>
        /// Takes a TimeSpan, a DateTime (its time of day), or a string of the form "hours:minutes".
        /// Anything else, including null, becomes midnight. The method returns the time actually
        /// stored, so callers see the value after seconds have been dropped.
        /// </summary>
        public object SetValue(object value) {
            this.suppressEvents = true;
            try {
            TimeSpan parsedValue;
            switch(value) {
                case TimeSpan timeSpan:       parsedValue = timeSpan; break;
                case DateTime dateTimeParam:  parsedValue = dateTimeParam.TimeOfDay;    break;
                default: {
                    // A string part that is not a number makes Convert.ToInt32 throw; the finally
                    // block still resets suppressEvents so later user edits keep reporting.
                    if(value is string textSource && textSource.Contains(":")) {
                        // Only the first two parts are read. For example, "9:30:45" gives hours 9
                        // and minutes 30, and the "45" is ignored.
                        var parts = textSource.Split(new[]{':'});
                        parsedValue = new TimeSpan(Convert.ToInt32(parts[0]), Convert.ToInt32(parts[1]), 0);
                        break;
                    }
                    parsedValue = TimeSpan.Zero; 
                    break;
                }
            }
            // Keeps only hours and minutes. For example, a TimeSpan of 1.02:15:40 is stored as
            // 02:15:00, so days and seconds are lost.
            base.Time = new TimeSpan(parsedValue.Hours, parsedValue.Minutes, 0);
            return base.Time;
            } finally {
                this.suppressEvents = false;
            }
        }

        /// <summary>
        /// A new dictionary is built on each read. Its key comes from ControlState, so ControlState
        /// must be set before this is read.
        /// </summary>
        public System.Collections.Generic.IDictionary<string, System.Func<object, object>> PropertyMappings => 
            new System.Collections.Generic.Dictionary<string, System.Func<object, object>>() {
                [this.ControlState.ControlName] = p => SetValue(p)
            };

        public string ValuePath => this.ControlState.ControlName;

        /// <summary>
        /// The base call runs first so that bindings update. Afterwards, only Time changes made
        /// outside SetValue reach the callback, and other property notifications are never
        /// reported.
        /// </summary>
        protected override void OnPropertyChanged([CallerMemberName] string propertyName = null) {
            base.OnPropertyChanged(propertyName);
            if(string.Equals(propertyName, nameof(Time), StringComparison.Ordinal) && !this.suppressEvents)
                this.onValueChanged(this, this.ControlState, this.Time);
        }
    }
}
