/*
 * XAML markup extension that returns the resource string whose key is Text, looked up for a
 * culture chosen when the extension is constructed; on iOS and Android each construction also
 * resets AppResources.Culture and stores that locale for native code.
 */
using System.Globalization;
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using System.Resources;

namespace SyroVia.Localisation
{
    [ContentProperty("Text")]
    public class TranslateExtension : IMarkupExtension
    {
        private readonly CultureInfo ci;

        /// <summary>
        /// One ResourceManager is created on the first lookup and shared by all instances.
        /// </summary>
        private static readonly Lazy<ResourceManager> resourceManager = new Lazy<ResourceManager>(() => new ResourceManager(typeof(AppResources)));

        public string Text { get; set; }

        public TranslateExtension()
        {
            if (Device.RuntimePlatform == Device.iOS || Device.RuntimePlatform == Device.Android)
            {
                ci = DependencyService.Get<ILocalise>().GetCurrentCultureInfo(); // set the best supported language
                AppResources.Culture = ci;
                DependencyService.Get<ILocalise>().SetLocale(ci); // store the best supported language for native to query later
            }
            else
                ci = CultureInfo.CurrentCulture;
        }

        public object ProvideValue(IServiceProvider serviceProvider)
        {
            if (Text == null)
                return string.Empty;

            var translation = resourceManager.Value.GetString(Text, ci);

            // A key missing from the resources yields null, so the key itself is returned instead.
            if (translation == null)
                translation = Text;

            return translation;
        }
    }
}
