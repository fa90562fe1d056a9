/*
 * A label-based placeholder that satisfies IFormControl for controls that have no concrete type.
 * It keeps border colour, read-only state, theme, z-index and corner radius in plain fields. Only
 * a BorderColor change raises a notification, and SetValue returns its input without touching the
 * label.
 */
namespace SyroVia.FormControls {    
    using Xamarin.Forms;
    using Xamarin.Forms.Xaml;

    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class UnknownControl : Label, IFormControl {
        Xamarin.Forms.Color borderColor; ControlState controlState; bool isReadOnly;
        ThemeController themeController;
        int? zIndex, cornerRadius;

        public UnknownControl() => InitializeComponent();

        /// <summary>
        /// Raises a notification only when the colour actually changes, so assigning the same
        /// colour twice is silent.
        /// </summary>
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

        /// <summary>
        /// Stored on its own and never changes IsEnabled, unlike the other controls where read-only
        /// is the inverse of enabled.
        /// </summary>
        public bool IsReadOnly { 
            get => this.isReadOnly; 
            set => this.isReadOnly = value; 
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
        /// Stored only; no radius is built and no notification is raised.
        /// </summary>
        public int? CornerRadius { 
            get => this.cornerRadius; 
            set => this.cornerRadius = value; 
        }

        /// <summary>
        /// Echoes the value back unchanged, and the label text stays as it was.
        /// </summary>
        public object SetValue(object value) => value;
    }
}
