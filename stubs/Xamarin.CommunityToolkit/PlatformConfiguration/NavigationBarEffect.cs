// Stand-in for Xamarin.CommunityToolkit.PlatformConfiguration.AndroidSpecific.NavigationBarEffect: holds a page's navigation bar colour and style.
using Xamarin.Forms;

namespace Xamarin.CommunityToolkit.PlatformConfiguration.AndroidSpecific
{
    public static class NavigationBarEffect
    {
        /// <summary>
        /// Setting Color or Style here only stores the value; the toolkit also applies it to the
        /// Android navigation bar.
        /// </summary>
        public static readonly BindableProperty ColorProperty =
            BindableProperty.CreateAttached("Color", typeof(Color), typeof(NavigationBarEffect), Color.Default);

        public static readonly BindableProperty StyleProperty =
            BindableProperty.CreateAttached("Style", typeof(NavigationBarStyle), typeof(NavigationBarEffect), NavigationBarStyle.Default);

        public static Color GetColor(BindableObject element) => (Color)element.GetValue(ColorProperty);

        public static void SetColor(BindableObject element, Color value) => element.SetValue(ColorProperty, value);

        public static NavigationBarStyle GetStyle(BindableObject element) => (NavigationBarStyle)element.GetValue(StyleProperty);

        public static void SetStyle(BindableObject element, NavigationBarStyle value) => element.SetValue(StyleProperty, value);
    }

    public enum NavigationBarStyle
    {
        Default,
        LightContent,
        DarkContent
    }
}
