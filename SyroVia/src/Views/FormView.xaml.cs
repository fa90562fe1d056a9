/*
 * Code-behind for a form page that creates its own FormViewModel, passes real size changes to it
 * and shows a status overlay after each save. The view model's Saved event queues ShowStatus on
 * the main thread. ShowStatus fades BackgroundFrame in and schedules HideStatus three seconds
 * later, and a tap hides it sooner. Dispose unhooks Saved and then disposes the view model.
 */
using System;
using System.Runtime.CompilerServices;
using SyroVia.Data.Models;
using SyroVia.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace SyroVia.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class FormView : ViewBase, IInteractiveView, IDisposable
    {
        private readonly FormViewModel _viewmodel;
        private readonly object _lock = new object();
        private bool _disposed;

        public FormView()
        {
            InitializeComponent();

            _viewmodel = new FormViewModel();
            ViewModel  = _viewmodel;

            _viewmodel.Saved += ViewModelOnSaved;
        }

        public InactivityView InactivityView => InactivityOverlay;

        protected override async void OnSizeAllocated(double width, double height)
        {
            // While the media view is showing, size changes are ignored entirely, including the
            // base call.
            if (!_viewmodel.IsShowingMediaView)
            {
                base.OnSizeAllocated(width, height);

                var size = new Size(width, height);
                if (_viewmodel.ViewSize != size)
                    await _viewmodel.OnDisplaySizeChangedAsync(size);
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        private void Dispose(bool disposing)
        {
            bool alreadyDisposed;

            lock (_lock)
            {
                alreadyDisposed = _disposed;
                // The flag is read and set under the lock, so when Dispose runs twice only the
                // first call unhooks and disposes the view model.
                _disposed       = disposing;
            }

            if (alreadyDisposed) return;

            _viewmodel.Saved -= ViewModelOnSaved;
            ((IDisposable)ViewModel).Dispose();
        }

        private void ViewModelOnSaved(object sender, EventArgs e) => Device.BeginInvokeOnMainThread(ShowStatus);

        private void ShowStatus()
        {
            BackgroundFrame.IsVisible = true;

            BackgroundFrame.FadeTo(1, 250);

            Device.StartTimer(TimeSpan.FromSeconds(3),
                              () =>
                              {
                                  HideStatus();
                                  // Returning false stops the timer, so it fires only once.
                                  return false;
                              });
        }

        private void StatusTapped(object sender, EventArgs e)
        {
            HideStatus();
        }

        private void HideStatus()
        {
            // This returns early when the frame is already hidden, as happens when a tap precedes
            // the timer.
            if (!BackgroundFrame.IsVisible) return;

            BackgroundFrame.FadeTo(0, 500);

            // The half-second delay matches the 500 ms fade, so the frame becomes invisible only
            // after it is fully transparent.
            Device.StartTimer(TimeSpan.FromSeconds(0.5),
                              () =>
                              {
                                  BackgroundFrame.IsVisible = false;
                                  return false;
                              });
        }

        private void Scrolled(object sender, ScrolledEventArgs e)
        {
            // Scrolling is reported to the activity monitor as activity with no specific type.
            ActivityMonitor.Current.NotifyActivity(UserActivityType.None, null);
        }
    }
}
