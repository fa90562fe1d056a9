using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace SyroVia.Converters
{
    /// <summary>
    /// Base class for Xamarin.Forms converters which don't need to be instantiated via XML <br/>
    /// </summary>
    public abstract class ValueConverterBase : IMarkupExtension<IValueConverter>, IValueConverter
    {
        /// <summary>
        /// The converter returns itself, so XAML markup-extension use shares one instance per usage
        /// with no separate resource.
        /// </summary>
        public IValueConverter ProvideValue(IServiceProvider serviceProvider)
        {
            return this;
        }

        object IMarkupExtension.ProvideValue(IServiceProvider serviceProvider)
        {
            return ProvideValue(serviceProvider);
        }

        public abstract object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture);
        /// <summary>
        /// Subclasses must implement ConvertBack as well, even when the conversion is one-way only.
        /// </summary>
        public abstract object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture);
    }
}
