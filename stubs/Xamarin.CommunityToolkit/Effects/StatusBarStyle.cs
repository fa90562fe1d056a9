// Stand-in for Xamarin.CommunityToolkit.Effects.StatusBarStyle.
namespace Xamarin.CommunityToolkit.Effects
{
    public enum StatusBarStyle
    {
        Default,
        LightContent,
        DarkContent
    }
}
