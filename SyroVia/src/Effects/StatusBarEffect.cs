using System.Linq;
using Xamarin.CommunityToolkit.Effects;
using Xamarin.Forms;

namespace SyroVia.Effects
{
    /// <summary>
    /// Provides effect to set the status bar color.
    /// </summary>
    public class StatusBarEffect : RoutingEffect
    {
        private static string resolutionGroupName = "SyroVia";

        /// <summary>
        /// See <see cref="ColorProperty"/>.
        /// </summary>
        public static readonly BindableProperty ColorProperty =
            BindableProperty.CreateAttached("Color", typeof(Color), typeof(StatusBarEffect), Color.Default,
                BindingMode.OneWay, null, OnEffectPropertyChanged);

        /// <summary>
        /// See <see cref="StyleProperty"/>.
        /// </summary>
        public static readonly BindableProperty StyleProperty =
            BindableProperty.CreateAttached("Style", typeof(StatusBarStyle), typeof(StatusBarEffect), StatusBarStyle.Default,
                BindingMode.OneWay, null, OnEffectPropertyChanged);

        /// <summary>
        /// Initializes a new instance of the <see cref="StatusBarEffect"/> class.
        /// </summary>
        public StatusBarEffect() : base(StatusBarId)
        {
        }

        /// <summary>
        /// Gets the status bar identifier.
        /// </summary>
        /// <value>The status bar identifier.</value>
        public static string StatusBarId
        {
            get
            {
                // The result, "SyroVia.StatusBarEffect", must match the group and effect names
                // the platform projects export, or the effect will not resolve.
                return resolutionGroupName + ".StatusBarEffect";
            }
        }

        /// <summary>
        /// Gets the color property.
        /// </summary>
        /// <param name="bindable">The bindable.</param>
        /// <returns>The color.</returns>
        public static Color GetColor(BindableObject bindable)
        {
            return (Color)bindable.GetValue(ColorProperty);
        }

        /// <summary>
        /// Gets the style property.
        /// </summary>
        /// <param name="bindable">The bindable.</param>
        /// <returns>The style.</returns>
        public static StatusBarStyle GetStyle(BindableObject bindable)
        {
            return (StatusBarStyle)bindable.GetValue(StyleProperty);
        }

        /// <summary>
        /// Either attached property changing rebuilds the effect, so the platform code rereads both
        /// Color and Style.
        /// </summary>
        private static void OnEffectPropertyChanged(BindableObject sender, object oldValue, object newValue)
        {
            // Only pages get the effect; setting the properties on any other element is stored but
            // has no effect.
            if (!(sender is Page page))
            {
                return;
            }

            // The old instance is removed before a new one is added, so a page carries at most one
            // StatusBarEffect. Re-adding it is what makes the platform effect reapply the new
            // values.
            var statusBarEffectToRemove = page.Effects.FirstOrDefault(e => e is StatusBarEffect);
            if (statusBarEffectToRemove != null)
            {
                page.Effects.Remove(statusBarEffectToRemove);
            }

            page.Effects.Add(new StatusBarEffect());
        }
    }
}
