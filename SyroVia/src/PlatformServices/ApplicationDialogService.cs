/*
 * Wraps the Xamarin.Forms main page's action sheet and alert dialogs behind IDialogService, and
 * turns the button the user taps into a bool or a string. Every MessageBox variant goes through
 * the virtual DisplayActionSheet, so a subclass that overrides it changes all of them.
 * Application.Current.MainPage must be set before any call.
 */
using System.Threading.Tasks;

namespace SyroVia.PlatformServices {
  public class ApplicationDialogService : IDialogService {
    public virtual async Task<bool> MessageBox(string title, string cancel, string acceptText) {
      // True only when the returned text equals acceptText exactly, so cancelling or dismissing
      // gives false.
      return string.Equals(await DisplayActionSheet(title, cancel, null, acceptText), acceptText);
    }

    public virtual async Task<string> MessageBox(string title, string cancel, string button1, string button2) {
      var buttonSelected = await DisplayActionSheet(title, cancel, null, button1, button2);
      return GetDefaultResult(cancel, buttonSelected);
    }

    public virtual async Task<bool> MessageBoxWithDestructiveOption(string title, string cancel, string destruction) {
      return string.Equals(await DisplayActionSheet(title, cancel, destruction), destruction);
    }

    public virtual async Task<string> MessageBoxWithDestructiveOption(string title, string cancel, string destruction, string button1) {
      var buttonSelected = await DisplayActionSheet(title, cancel, destruction, button1);
      return GetDefaultResult(cancel, buttonSelected);
    }

    private static string GetDefaultResult(string cancelText, string result) {
      // A dismissed sheet returns null. Null and any casing of "cancel" both map to the caller's
      // cancel text, so "CANCEL" becomes cancelText.
      return result == null || string.Equals(result, "cancel", System.StringComparison.OrdinalIgnoreCase) ? cancelText : result;
    }

    public virtual Task<string> DisplayActionSheet(string title, string cancel, string destruction, params string[] buttons) {
      return Xamarin.Forms.Application.Current.MainPage.DisplayActionSheet(title, cancel, destruction, buttons);
    }

    public virtual Task DisplayAlert(string title, string message, string cancel) {
      return Xamarin.Forms.Application.Current.MainPage.DisplayAlert(title, message, cancel);
    }

    public virtual Task<bool> DisplayAlert(string title, string message, string accept, string cancel) {
      return Xamarin.Forms.Application.Current.MainPage.DisplayAlert(title, message, accept, cancel);
    }
  }
}
