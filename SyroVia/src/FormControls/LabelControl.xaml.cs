/*
 * A read-only, single-line text display built on a Frame, whose text and font properties are bound
 * from its XAML through a binding context that points at the control itself. Each styling setter
 * stores its value and raises a property-changed notification only when the value actually
 * differs, so bound elements refresh without redundant updates. Translation replaces the displayed
 * text wholesale, while the form-control members report a permanently disabled control.
 */
using FFImageLoading.Svg.Forms;
using System.Runtime.CompilerServices;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace SyroVia.FormControls
{
    /// <summary>
    /// Can be used for a single line label
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class LabelControl : Frame, IFormControl, ITranslatable
    {
        public LabelControl()
        {
            InitializeComponent();
            // Bindings resolve against this control's own properties rather than any context
            // inherited from a parent, so a page's BindingContext does not flow into the label.
            BindingContext = this;
        }


        TextAlignment _horTextAlign;

        public TextAlignment HorizontalTextAlignment
        {
            get
            {
                return _horTextAlign;
            }
            set
            {
                // Assigning the alignment it already has raises no notification.
                if (_horTextAlign != value)
                {
                    _horTextAlign = value;
                    OnPropertyChanged(nameof(HorizontalTextAlignment));
                }
            }
        }

        TextAlignment _verticalTextAlign;

        public TextAlignment VerticalTextAlignment
        {
            get
            {
                return _verticalTextAlign;
            }
            set
            {
                if (_verticalTextAlign != value)
                {
                    _verticalTextAlign = value;
                    OnPropertyChanged(nameof(VerticalTextAlignment));
                }
            }
        }


        FontAttributes _fontAttributes;

        public FontAttributes FontAttributes
        {
            get
            {
                return _fontAttributes;
            }
            set
            {
                if (_fontAttributes != value)
                {
                    _fontAttributes = value;
                    OnPropertyChanged(nameof(FontAttributes));
                }
            }
        }

        string _fontFamily;

        public string FontFamily
        {
            get
            {
                return _fontFamily;
            }
            set
            {
                // Strings compare by value here, so null to empty counts as a change and notifies.
                if (_fontFamily != value)
                {
                    _fontFamily = value;
                    OnPropertyChanged(nameof(FontFamily));
                }
            }
        }



        double _fontSize;

        public double FontSize
        {
            get
            {
                return _fontSize;
            }
            set
            {
                // Exact double comparison: 14.0 to 14.0 raises nothing, while 14.0 to 14.0000001
                // raises a notification.
                if (_fontSize != value)
                {
                    _fontSize = value;
                    OnPropertyChanged(nameof(FontSize));
                }
            }
        }

        Color _textColor;

        public Color TextColor
        {
            get
            {
                return _textColor;
            }
            set
            {
                if (_textColor != value)
                {
                    _textColor = value;
                    OnPropertyChanged(nameof(TextColor));
                }
            }
        }

        string _text;

        public string Text
        {
            get
            {
                return _text;
            }
            set
            {
                if (_text != value)
                {
                    _text = value;
                    OnPropertyChanged(nameof(Text));
                }
            }
        }

        ControlState _controlState;

        /// <summary>
        /// Unlike the styling properties, this one and the theme and z-index values are only stored
        /// and raise no notification, so bindings on them will not refresh.
        /// </summary>
        public ControlState ControlState
        {
            get => _controlState;
            set => _controlState = value;
        }

        /// <summary>
        /// Always reports false and discards assignments, so IsReadOnly below always reads true and
        /// setting it has no effect.
        /// </summary>
        public bool IsEnabled
        {
            get => false;
            set
            {
            }
        }

        public bool IsReadOnly
        {
            get => !IsEnabled;
            set => IsEnabled = !value;
        }

        ThemeController _controller;

        public ThemeController ThemeController
        {
            get => _controller;
            set => _controller = value;
        }

        int? _zIndex;

        public int? ZIndex { set => _zIndex = value; get => _zIndex; }

        /// <summary>
        /// The getter truncates the frame's float radius, so 4.7 reads back as 4; assigning null
        /// stores 0, which then reads back as 0, not null.
        /// </summary>
        public int? CornerRadius { get => (int)base.CornerRadius; set => base.CornerRadius = value ?? (float)0; }

        /// <summary>
        /// Returns its argument unchanged and stores nothing.
        /// </summary>
        public object SetValue(object value)
        {
            return value;
        }

        /// <summary>
        /// Set translation
        /// </summary>
        public void SetTranslation(string translatableText, string translation)
        {
            // The source text is ignored; the translation becomes Text and notifies bindings only
            // if it differs.
            Text = translation;
        }
    }
}
