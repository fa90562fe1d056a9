using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace SyroVia.FormControls
{
    /// <summary>
    /// The activity indicator used to indicate that the application is busy.
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ActivityIndicatorControl : ActivityIndicator, IFormControl
    {
        /// <summary>
        /// These fields only back the IFormControl members; nothing in this class reads them, so
        /// setting them has no visible effect on the indicator.
        /// </summary>
        private Color borderColor;
        private ControlState controlState;
        private bool isReadOnly;
        private FontAttributes fontAttributes;
        private string fontFamily;
        private double fontSize;
        private ThemeController themeController;
        private int? zIndex;
        private int? cornerRadius;

        /// <summary>
        /// Initializes a new instance of the <see cref="ActivityIndicatorControl"/> class.
        /// </summary>
        public ActivityIndicatorControl()
        {
            // Must run before any property is touched, because the compiled XAML creates the
            // underlying ActivityIndicator state.
            this.InitializeComponent();
        }

        /// <summary>
        /// Gets or sets the color of the control's default border.
        /// </summary>
        /// <value>The color of the control's default border.</value>
        public Color BorderColor
        {
            get
            {
                return borderColor;
            }
            set
            {
                borderColor = value;
            }
        }

        /// <summary>
        /// Gets or sets the state of the control used for validation.
        /// </summary>
        /// <value>The current state of the control.</value>
        public ControlState ControlState
        {
            get
            {
                return controlState;
            }
            set
            {
                controlState = value;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this <see cref="IFormControl"/> is read only.
        /// </summary>
        /// <value><c>true</c> if is read only; otherwise, <c>false</c>.</value>
        public bool IsReadOnly
        {
            get
            {
                return isReadOnly;
            }
            set
            {
                isReadOnly = value;
            }
        }

        /// <summary>
        /// Gets or sets the font attributes.
        /// </summary>
        /// <value>The font attributes.</value>
        public FontAttributes FontAttributes
        {
            get
            {
                return fontAttributes;
            }
            set
            {
                fontAttributes = value;
            }
        }

        /// <summary>
        /// Gets or sets the font family.
        /// </summary>
        /// <value>The font family.</value>
        public string FontFamily
        {
            get
            {
                return fontFamily;
            }
            set
            {
                fontFamily = value;
            }
        }

        /// <summary>
        /// Gets or sets the size of the font.
        /// </summary>
        /// <value>The size of the font.</value>
        public double FontSize
        {
            get
            {
                return fontSize;
            }
            set
            {
                fontSize = value;
            }
        }

        /// <summary>
        /// Gets or sets the color of the text.
        /// </summary>
        /// <value>The color of the text.</value>
        public Color TextColor
        {
            // TextColor maps onto the indicator's own Color, so a form's text colour becomes the
            // spinner colour.
            get
            {
                return Color;
            }
            set
            {
                Color = value;
            }
        }

        /// <summary>
        /// Gets or sets the theme controller.
        /// </summary>
        /// <value>The theme controller.</value>
        public ThemeController ThemeController
        {
            get
            {
                return themeController;
            }
            set
            {
                themeController = value;
            }
        }

        /// <summary>
        /// Gets or sets the index.
        /// </summary>
        /// <value>The index.</value>
        public int? ZIndex
        {
            get
            {
                return zIndex;
            }
            set
            {
                zIndex = value;
            }
        }

        /// <summary>
        /// Gets or sets the corner radius.
        /// </summary>
        /// <value>The corner radius.</value>
        public int? CornerRadius
        {
            get
            {
                return cornerRadius;
            }
            set
            {
                cornerRadius = value;
            }
        }

        /// <summary>
        /// Sets the value on the UI control.
        /// </summary>
        /// <returns>The value.</returns>
        /// <param name="value">Value.</param>
        public object SetValue(object value)
        {
            // Only a bool changes the control: true starts the spinner and false stops it. Any
            // other value, including null, is ignored and IsRunning keeps its current state.
            if (value is bool)
            {
                bool readValue = (bool)value;
                IsRunning = readValue;
            }

            // The input is returned unchanged even when it was ignored, so callers cannot tell
            // from the result whether it was applied.
            return value;
        }
    }
}
