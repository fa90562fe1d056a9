using ZXing;
using Xamarin.Forms;
using Xamarin.Essentials;
using Plugin;
using ZXing.Net.Mobile;
using Refit;
using Octane.Xamarin.Forms.VideoPlayer;
using ZXing.Net.Mobile.Forms;
using static SyroVia.Common.ExtensionMethods;
using System.ComponentModel;
using FFImageLoading.Forms;

namespace SyroVia.Controls {
    [global::Xamarin.Forms.Xaml.XamlCompilationAttribute(global::Xamarin.Forms.Xaml.XamlCompilationOptions.Compile)]
    public partial class ProfileImage : global::Xamarin.Forms.ContentView {
        
        public ProfileImage() {
            InitializeComponent();
            FontSize = Device.GetNamedSize(NamedSize.Default, this);
        }
        public static readonly BindableProperty FallbackTextProperty =
            BindableProperty.Create (
                propertyName: nameof(FallbackText),
                returnType: typeof(string),
                declaringType: typeof(ProfileImage),
                defaultValue: null,
                propertyChanged: FallbackText_PropertyChanged);
        
        public string FallbackText {
            get {
                return this.GetValue<string>(FallbackTextProperty);
            }
            set {
                if (FallbackText != value)
                    SetValue(FallbackTextProperty, value);
            }
        }

        static private void FallbackText_PropertyChanged(BindableObject bindable, object oldValue, object newValue) =>
			((ProfileImage)bindable).UpdateFallbackText();
        public static readonly BindableProperty FillColorProperty =
            BindableProperty.Create (
                propertyName: nameof(FillColor),
                returnType: typeof(Xamarin.Forms.Color),
                declaringType: typeof(ProfileImage),
                defaultValue: Xamarin.Forms.Color.Transparent,
                propertyChanged: FillColor_PropertyChanged);
        
        public Xamarin.Forms.Color FillColor {
            get {
                return this.GetValue<Xamarin.Forms.Color>(FillColorProperty);
            }
            set {
                if (FillColor != value)
                    SetValue(FillColorProperty, value);
            }
        }

        static private void FillColor_PropertyChanged(BindableObject bindable, object oldValue, object newValue) =>
			((ProfileImage)bindable).UpdateImageBackground();
        public static readonly BindableProperty FontSizeProperty =
            BindableProperty.Create (
                propertyName: nameof(FontSize),
                returnType: typeof(double),
                declaringType: typeof(ProfileImage),
                defaultValue: ((double)12),
                propertyChanged: FontSize_PropertyChanged);
        
        [Xamarin.Forms.TypeConverter(typeof(FontSizeConverter))]
        public double FontSize {
            get {
                return this.GetValue<double>(FontSizeProperty);
            }
            set {
                if (FontSize != value)
                    SetValue(FontSizeProperty, value);
            }
        }

        static private void FontSize_PropertyChanged(BindableObject bindable, object oldValue, object newValue) =>
			((ProfileImage)bindable).UpdateFontSize();
        public static readonly BindableProperty SourceProperty =
            BindableProperty.Create (
                propertyName: nameof(Source),
                returnType: typeof(global::Xamarin.Forms.ImageSource),
                declaringType: typeof(ProfileImage),
                defaultValue: null,
                propertyChanged: Source_PropertyChanged);
        
        public global::Xamarin.Forms.ImageSource Source {
            get {
                return this.GetValue<global::Xamarin.Forms.ImageSource>(SourceProperty);
            }
            set {
                if (Source != value)
                    SetValue(SourceProperty, value);
            }
        }

        static private void Source_PropertyChanged(BindableObject bindable, object oldValue, object newValue) =>
			((ProfileImage)bindable).UpdateFallbackText();
        public static readonly BindableProperty TextColorProperty =
            BindableProperty.Create (
                propertyName: nameof(TextColor),
                returnType: typeof(Xamarin.Forms.Color),
                declaringType: typeof(ProfileImage),
                defaultValue: Xamarin.Forms.Color.White,
                propertyChanged: TextColor_PropertyChanged);
        
        public Xamarin.Forms.Color TextColor {
            get {
                return this.GetValue<Xamarin.Forms.Color>(TextColorProperty);
            }
            set {
                if (TextColor != value)
                    SetValue(TextColorProperty, value);
            }
        }

        static private void TextColor_PropertyChanged(BindableObject bindable, object oldValue, object newValue) =>
			((ProfileImage)bindable).UpdateTextColor();
        private void UpdateFallbackText() {
            imgProfile.Source = Source;
            lblInitials.Text = Source == null ? FallbackText : null;
        }
        private void UpdateImageBackground() {
            imgProfile.BackgroundColor = FillColor;
        }

        private void UpdateFontSize() {
            lblInitials.FontSize = FontSize;
        }

        private void UpdateTextColor() {
            lblInitials.TextColor = TextColor;
        }
    }
}
