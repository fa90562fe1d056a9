/*
 * An absolute-layout panel that groups form controls, placing each child at a given point, and
 * carries styling, position and theme values for other code to read and set. It holds no value of
 * its own, so SetValue returns its input unchanged. Visibility changes are republished through
 * IsVisibleChanged with the new state. The form-control interface's enabled and size members
 * forward to the layout's own properties.
 */
using System;
using System.Runtime.CompilerServices;

using Dalrinor.Protobuf;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using SyroVia.Common;

namespace SyroVia.FormControls
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PanelControl : AbsoluteLayout, IFormControl, IContainerControl
    {
        private Color _borderColor;
        private ControlState _controlState;
        private XPanelPosition _position;
        private FontAttributes _fontAttributes;
        private string _fontFamily;
        private double _fontSize;

        private ThemeController _themeController;
        private int? _zIndex;
        private int? _cornerRadius;

        public PanelControl()
        {
            InitializeComponent();

            // Binding to itself lets expressions in the loaded layout resolve against this panel's
            // own properties, such as BorderColor.
            BindingContext = this;
        }

        public Color BorderColor
        {
            get
            {
                return _borderColor;
            }
            set
            {
                // Notification is raised only when the color actually changes.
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

        public XPanelPosition Position
        {
            get
            {
                return _position;
            }
            set
            {
                _position = value;
            }
        }

        public FontAttributes FontAttributes
        {
            get
            {
                return _fontAttributes;
            }
            set
            {
                _fontAttributes = value;
            }
        }

        public string FontFamily
        {
            get
            {
                return _fontFamily;
            }
            set
            {
                _fontFamily = value;
            }
        }

        public double FontSize
        {
            get
            {
                return _fontSize;
            }
            set
            {
                _fontSize = value;
            }
        }

        /// <summary>
        /// Read-only is stored as the inverse of IsEnabled rather than as a separate flag, so
        /// IsReadOnly and IFormControl.IsEnabled always hold opposite values.
        /// </summary>
        public bool IsReadOnly
        {
            get
            {
                return !IsEnabled;
            }
            set
            {
                IsEnabled = !value;
            }
        }

        public Color TextColor { get; set; }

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
            // Returns the input unchanged because the panel has no value to store.
            return value;
        }

        protected override void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            // The base call comes first so the ordinary property-change notification still happens
            // before the extra event.
            base.OnPropertyChanged(propertyName);

            if (string.Equals(propertyName, nameof(IsVisible), StringComparison.Ordinal))
            {
                // Only IsVisible is republished, carrying the new visibility; no event is raised
                // when there are no subscribers.
                IsVisibleChanged?.Invoke(this, new EventArgs<bool>(IsVisible));
            }
        }

        public void AddChild(IFormControl formControl)
        {
            // Places the child at the panel's top-left corner.
            AddChild(formControl, Point.Zero);
        }

        public void AddChild(IFormControl formControl, Point location)
        {
            // The control must be a View, or the cast throws InvalidCastException; the point sets
            // the child's position in the absolute layout.
            Children.Add((View)formControl, location);
        }

        public event EventHandler<EventArgs<bool>> IsVisibleChanged;

        /// <summary>
        /// Explicit implementations forward to the layout's own enabled and size members.
        /// </summary>
        bool IFormControl.IsEnabled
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

        double IFormControl.HeightRequest
        {
            get
            {
                return HeightRequest;
            }
            set
            {
                HeightRequest = value;
            }
        }

        double IFormControl.WidthRequest
        {
            get
            {
                return WidthRequest;
            }
            set
            {
                WidthRequest = value;
            }
        }
    }
}
