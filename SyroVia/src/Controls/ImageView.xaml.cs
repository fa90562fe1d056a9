/*
 * A Grid-based image view that exposes bindable Aspect, Source and TintColor values and two flags,
 * DoesSourceContainSvg and ShowLoadingIndicator. This class only stores these values; the layout
 * loaded by InitializeComponent, or outside code, is what reads them. Changing
 * DoesSourceContainSvg invokes UpdateSourceContainsSvg as its property-changed callback. Every
 * getter except TintColor's reads through the typed GetValue<T> extension.
 */
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using SyroVia.Common;

namespace SyroVia.Controls
{
    public partial class ImageView : Grid
    {
        /// <summary>
        /// The Aspect default is default(Aspect), which is the enum's zero value.
        /// </summary>
        public static readonly BindableProperty AspectProperty = BindableProperty.Create(nameof(Aspect), typeof(Aspect), typeof(ImageView), default(Aspect));
        public static readonly BindableProperty DoesSourceContainSvgProperty = BindableProperty.Create(nameof(DoesSourceContainSvg), typeof(bool), typeof(ImageView), false, propertyChanged: UpdateSourceContainsSvg);
        public static readonly BindableProperty ShowLoadingIndicatorProperty = BindableProperty.Create(nameof(ShowLoadingIndicator), typeof(bool), typeof(ImageView), false);
        public static readonly BindableProperty SourceProperty = BindableProperty.Create(nameof(Source), typeof(ImageSource), typeof(ImageView), null);


        private static void UpdateSourceContainsSvg(BindableObject bindable, object oldValue, object newValue)
        {
        }

        public static Xamarin.Forms.BindableProperty TintColorProperty = Xamarin.Forms.BindableProperty.Create("TintColor", typeof(Xamarin.Forms.Color), typeof(SyroVia.Controls.ImageView), null);


        public Aspect Aspect
        {
            // GetValue<T> comes from an extension in SyroVia.Common, not from BindableObject
            // itself.
            get => this.GetValue<Aspect>(AspectProperty);
            set => SetValue(AspectProperty, value);
        }

        public bool DoesSourceContainSvg
        {
            get => this.GetValue<bool>(DoesSourceContainSvgProperty);
            set => SetValue(DoesSourceContainSvgProperty, value);
        }
        public bool ShowLoadingIndicator
        {
            get => this.GetValue<bool>(ShowLoadingIndicatorProperty);
            set => SetValue(ShowLoadingIndicatorProperty, value);
        }

        /// <summary>
        /// The converter lets markup set Source from a string, such as a file name or URI, which is
        /// turned into an ImageSource.
        /// </summary>
        [TypeConverter(typeof(ImageSourceConverter))]
        public ImageSource Source
        {
            get => this.GetValue<ImageSource>(SourceProperty);            
            set => SetValue(SourceProperty, value);
        }

        public Xamarin.Forms.Color TintColor
        {
            get { return (Xamarin.Forms.Color)this.GetValue(TintColorProperty); }
            set { SetValue(TintColorProperty, value); }
        }

        public ImageView()
		{
			InitializeComponent();
        }
    }
}
