/*
 * Dialog for changing a PIN that builds its own ChangePinViewModel and shakes its Window sideways
 * each time the view model raises OnFailure. Phones are kept in portrait.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Xamarin.CommunityToolkit.UI.Views;
using SyroVia.ViewModels;

namespace SyroVia.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ChangePinView : DialogViewBase, IInteractiveView
    {
        public ChangePinView()
        {
            InitializeComponent();
            var viewModel = new ChangePinViewModel();
            ViewModel = viewModel;
            // The sender and event args are ignored, so the only feedback for a failure is the
            // shake.
            viewModel.OnFailure += (object sender, System.EventArgs args) => ShakeWindow();
        }

        public override DeviceOrientations SupportedOrientations
        {
            get
            {
                // Non-phone idioms, such as tablets and desktops, get every orientation.
                if (Device.Idiom != TargetIdiom.Phone)
                {
                    return DeviceOrientations.All;
                }

                return DeviceOrientations.Portrait;
            }
        }

        bool _animationPlaying { get; set; }

        private void ShakeWindow()
        {
            if (_animationPlaying)
            {
                _animationPlaying = true;
            }

            var animation = new Animation();

            // Eight slices of 0.125 each, about 62.5 ms apiece over 500 ms, swing the window
            // between sides with shrinking reach (13, 11, 7, 5) and end at 0.
            animation.Add(0, 0.125, new Animation((v) => Window.TranslationX = v, 0, -13));
            animation.Add(0.125, 0.25, new Animation((v) => Window.TranslationX = v, -13, 13));
            animation.Add(0.25, 0.375, new Animation((v) => Window.TranslationX = v, 13, -11));
            animation.Add(0.375, 0.5, new Animation((v) => Window.TranslationX = v, -11, 11));
            animation.Add(0.5, 0.625, new Animation((v) => Window.TranslationX = v, 11, -7));
            animation.Add(0.625, 0.75, new Animation((v) => Window.TranslationX = v, -7, 7));
            animation.Add(0.75, 0.875, new Animation((v) => Window.TranslationX = v, 7, -5));
            animation.Add(0.875, 1, new Animation((v) => Window.TranslationX = v, -5, 0));

            // The finish callback resets TranslationX to 0, so the window is left at rest.
            animation.Commit(this, "Shake", 16, 500, Easing.Linear, (v, d) => Window.TranslationX = 0);
        }

        public InactivityView InactivityView => inactivityView;
    }
}
