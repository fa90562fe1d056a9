/*
 * Turns Android global-layout callbacks into keyboard shown and hidden events. The constructor
 * fetches the input method manager and hooks OnGlobalLayout to the activity's decor view, so every
 * layout pass re-checks visibility. The wasShown flag holds the last reported state, so each event
 * fires only when the state changes.
 */
using System;
using Android.Views.InputMethods;
using Xamarin.Forms;
using IKeyboardService = SyroVia.PlatformServices.IKeyboardService;

namespace SyroVia.Droid.PlatformServices
{
    public class AndroidKeyboardService : IKeyboardService
    {
        InputMethodManager inputMethodManager;
        /// <summary>
        /// Last reported keyboard state. It starts false, so the first layout with the keyboard up
        /// raises KeyboardIsShown.
        /// </summary>
        private bool wasShown;

        public event EventHandler KeyboardIsShown;
        public event EventHandler KeyboardIsHidden;

        public AndroidKeyboardService()
        {
            GetInputMethodManager();
            SubscribeEvents();
        }
        
        /// <summary>
        /// The manager is fetched again first in case its Java handle was released. Example: on a
        /// hidden-to-shown change this sets wasShown to true and raises KeyboardIsShown once. Later
        /// layouts while the keyboard stays up match neither branch and raise nothing.
        /// </summary>
        public void OnGlobalLayout(Object sender, EventArgs args)
        {
            GetInputMethodManager();

            if(!wasShown && IsCurrentlyShown())
            {
                // Fire event!
                KeyboardIsShown?.Invoke(this, EventArgs.Empty);
                wasShown = true;
                return;
            }

            if(wasShown && !IsCurrentlyShown())
            {
                // Fire event!
                KeyboardIsHidden?.Invoke(this, EventArgs.Empty);
                wasShown = false;
                return;
            }
        }

        bool IsCurrentlyShown()
        {
            // Where the platform reports it, the window's IME inset tells whether the keyboard is visible;
            // otherwise a view holding an input connection is taken to mean the keyboard is visible.
            if (Android.OS.Build.VERSION.SdkInt >= Android.OS.BuildVersionCodes.R)
            {
                var insets = (Forms.Context as Android.App.Activity)?.Window?.DecorView?.RootWindowInsets;
                return insets != null && insets.IsVisible(Android.Views.WindowInsets.Type.Ime());
            }
            // Below API 30 (R), falls back to whether the focused view is accepting text input.
            return inputMethodManager.IsAcceptingText;
        }

        void GetInputMethodManager()
        {
            // A zero Handle means the Java object behind the managed wrapper is gone, so a fresh
            // manager is fetched.
            if (inputMethodManager == null || inputMethodManager.Handle == IntPtr.Zero)
            {
                inputMethodManager = (InputMethodManager)Forms.Context.GetSystemService(Android.Content.Context.InputMethodService);
            }
        }

        /// <summary>
        /// Forms.Context must be an Activity here; otherwise the cast yields null and the
        /// dereference throws.
        /// </summary>
        private void SubscribeEvents()
        {
            (Forms.Context as Android.App.Activity).Window.DecorView.ViewTreeObserver.GlobalLayout += OnGlobalLayout;
        }
    }
}
