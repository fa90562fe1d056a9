/*
 * Wraps a Xamarin.Forms Frame as a form control whose content comes from XAML and binds back to
 * the control itself, with the Source string as the value it displays. The constructor builds the
 * XAML tree, makes the control its own binding context and then clears the background. Layout and
 * appearance members of the form-control interface pass straight through to the Frame's own
 * properties. Font, text colour, state, read-only, theme, z-index and push-notification values are
 * only held in fields here. Value handling is a pass-through: no mappings, no value path, and
 * SetValue hands back what it receives.
 */
using System;
using System.Collections.Generic;
using System.ServiceModel.Channels;
using Xamarin.CommunityToolkit.Effects;
using Xamarin.CommunityToolkit.Extensions;
using Xamarin.CommunityToolkit.UI.Views;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Xamarin.Forms.Xaml.Diagnostics;

namespace SyroVia.FormControls
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class IFrameControl : Frame, IFormControl
    {
        private string _source;
        private FontAttributes _fontAttributes;
        private string _fontFamily;
        private double _fontSize;
        private Color _textColor;
        private ControlState _state;
        private bool _isReadOnly;
        private ThemeController _themeController;
        private int? _ZIndex;
        private string _sendPushNotificationValue;
        /// <summary>
        /// The order matters: InitializeComponent must build the XAML elements first, setting
        /// BindingContext to this lets their bindings resolve against this control's properties,
        /// and Init runs last so its transparent background replaces any colour the XAML set.
        /// </summary>
        public IFrameControl()
        {
            InitializeComponent();
            BindingContext = this;
            Init();
        }
        #region Form Control Members 

        /// <summary>
        /// Raising PropertyChanged with the name "Source" is what pushes a new value to XAML
        /// bindings; without it, bound elements would keep showing the old source.
        /// </summary>
        public string Source
        {
            get
            {
                return _source;
            }
            set
            {
                _source = value;
                OnPropertyChanged("Source");
            }
        }

        /// <summary>
        /// This and the other field-backed members below raise no change notification and do not
        /// touch the Frame in this class, so setting them has no visible effect here.
        /// </summary>
        FontAttributes IFormControl.FontAttributes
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

        string IFormControl.FontFamily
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

        double IFormControl.FontSize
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

        Color IFormControl.TextColor
        {
            get
            {
                return _textColor;
            }
            set
            {
                _textColor = value;
            }
        }

        public ControlState ControlState
        {
            get
            {
                return _state;
            }
            set
            {
                _state = value;
            }
        }

        public bool IsReadOnly
        {
            get
            {
                return _isReadOnly;
            }
            set
            {
                _isReadOnly = value;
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
            get { return _ZIndex; }
            set
            {
                _ZIndex = value;
            }
        }

        /// <summary>
        /// This hides the Frame's float CornerRadius behind a nullable int. Reading truncates
        /// toward zero, so 7.8 reads back as 7. Writing null stores 0.
        /// </summary>
        public int? CornerRadius {
            get => (int)base.CornerRadius;
            set => base.CornerRadius = value.GetValueOrDefault();
        }

        public string SendPushNotificationValue
        {
            get
            {
                return _sendPushNotificationValue;
            }
            set { _sendPushNotificationValue = value; }
        }

        /// <summary>
        /// A null mapping table and a null value path mean the control declares no property
        /// mappings and no path for locating its value.
        /// </summary>
        public IDictionary<string, Func<object, object>> PropertyMappings =>
        null;

        public string ValuePath =>
           null;

        /// <summary>
        /// The value is returned unchanged, so Source is not updated through this call.
        /// </summary>
        public object SetValue(object value)
                => value;

        #endregion

        void Init()
        {

            this.BackgroundColor = Color.Transparent;
        }

        /// <summary>
        /// Unlike the font members, these interface members forward to the Frame's own properties,
        /// so setting them through IFormControl changes the rendered frame directly.
        /// </summary>
        Color IFormControl.BackgroundColor
        {
            get => base.BackgroundColor;
            set
            {
                 base.BackgroundColor = value;
            }
        }


        Color IFormControl.BorderColor
        {
            get => base.BorderColor;
            set
            {
                 base.BorderColor = value;
            }
        }

        bool IFormControl.IsEnabled
        {
            get
            {
                return base.IsEnabled;
            }
            set
            {
                base.IsEnabled = value;
            }
        }

        double IFormControl.HeightRequest
        {
            get
            {
                return base.HeightRequest;
            }
            set
            {
                base.HeightRequest = value;
            }
        }

        double IFormControl.WidthRequest
        {
            get
            {
                return base.WidthRequest;
            }
            set
            {
                base.WidthRequest = value;
            }
        }
    }
}
