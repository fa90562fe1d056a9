/*
 * A web view usable as a form control. It keeps text colour, font and size values in its own
 * fields instead of passing them to the page, and it is always reported as disabled and read-only.
 * The constructor binds the view to itself and, after every navigation, runs the page's
 * onNavigated() script. Url is write-only and sets Source.
 */
namespace SyroVia.FormControls {
    using Xamarin.Forms;
    using Xamarin.Forms.Xaml;

    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class WebView : Xamarin.Forms.WebView, IFormControl {
        Xamarin.Forms.Color borderColor, textColor;
        ControlState controlState;
        FontAttributes fontAttributes;
        string fontFamily;
        int? zIndex, cornerRadius;
        ThemeController themeController;
        double fontSize;
        
        public WebView() {
            this.InitializeComponent();
            // Lets XAML bindings in the markup resolve against this control's own properties.
            this.BindingContext = this;
            // Runs after every completed navigation, so each loaded page is expected to define
            // onNavigated.
            this.Navigated += (sender, e) => this.Eval("onNavigated();");
        }

        public Xamarin.Forms.Color BorderColor { 
            get => this.borderColor; 
            set { 
                if(this.borderColor == value)
                    return;
                
                this.borderColor = value;
                this.OnPropertyChanged(nameof(this.BorderColor));
            }
        }

        public ControlState ControlState { 
            get => this.controlState; 
            set => this.controlState = value; 
        }

        /// <summary>
        /// Hides the inherited property. Reads through this type always give false and writes are
        /// discarded, but code holding a base-type reference still reaches the inherited IsEnabled.
        /// </summary>
        public new bool IsEnabled { 
            get => false; 
            set { } 
        }

        public Xamarin.Forms.Color TextColor { 
            get => this.textColor; 
            set => this.textColor = value; 
        }

        public FontAttributes FontAttributes { 
            get => this.fontAttributes; 
            set => this.fontAttributes = value; 
        }

        public string FontFamily { 
            get => this.fontFamily;
            set => this.fontFamily = value; 
        }

        /// <summary>
        /// A string assigned here becomes a URL source through Xamarin.Forms' implicit conversion.
        /// </summary>
        public string Url { set => this.Source = value; }

        public double FontSize{ 
            get => this.fontSize;           
            set => this.fontSize = value; 
        }

        Xamarin.Forms.Color IFormControl.BackgroundColor { 
            get => this.BackgroundColor;
            set => this.BackgroundColor = value; 
        }

        double IFormControl.HeightRequest { 
            get => this.HeightRequest; 
            set => this.HeightRequest = value; 
        }
    
        double IFormControl.WidthRequest { 
            get => this.WidthRequest; 
            set => this.WidthRequest = value; 
        }

        /// <summary>
        /// IsEnabled is fixed at false, so this always reads true and setting it has no effect.
        /// </summary>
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

        public int? CornerRadius { 
            get => this.cornerRadius; 
            set => this.cornerRadius = value; 
        }

        /// <summary>
        /// Returns the value unchanged; the page is not updated.
        /// </summary>
        public object SetValue(object value) => value;
    }
}
