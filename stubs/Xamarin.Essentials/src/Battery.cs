// Stand-in for Xamarin.Essentials.Battery: a full battery.
namespace Xamarin.Essentials
{
    public static class Battery
    {
        public static double ChargeLevel => 1.0;
    }
}
