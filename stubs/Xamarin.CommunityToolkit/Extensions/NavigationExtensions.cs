// Stand-in for Xamarin.CommunityToolkit.Extensions.NavigationExtensions: showing a popup puts it on PopupStack until it is dismissed.
using System.Collections.Generic;
using System.Threading.Tasks;
using Xamarin.CommunityToolkit.UI.Views;
using Xamarin.Forms;

namespace Xamarin.CommunityToolkit.Extensions
{
    public static class NavigationExtensions
    {
        static readonly List<BasePopup> popupStack = new List<BasePopup>();

        /// <summary>
        /// The popups shown and not yet dismissed, the latest last.
        /// </summary>
        public static IReadOnlyList<BasePopup> PopupStack => popupStack;

        public static void ShowPopup(this INavigation navigation, BasePopup popup)
        {
            popupStack.Add(popup);
            popup.Dismissed += (s, e) => popupStack.Remove(popup);
        }

        public static Task<T> ShowPopupAsync<T>(this INavigation navigation, Popup<T> popup)
        {
            ShowPopup(navigation, popup);
            return popup.Result;
        }
    }
}
