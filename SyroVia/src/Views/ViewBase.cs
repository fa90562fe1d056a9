/*
 * Base for content pages that pairs each page with a ViewModelBase: setting ViewModel also makes
 * it the binding context and calls the OnViewModelChanged hook. Lifecycle calls and save, logout
 * and argument requests are forwarded to the view model, so one must be assigned before the page
 * appears or these members are called. On appearing, interactive pages register with the activity
 * monitor and a CurrentViewChangedMessage is broadcast.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.PlatformConfiguration;
using Xamarin.Forms.PlatformConfiguration.iOSSpecific;
using SyroVia.Messages;
using SyroVia.ViewModels;

namespace SyroVia.Views
{
    public abstract class ViewBase : ContentPage
    {
        private ViewModelBase _viewModel;

        protected ViewBase()
        {
            // Keeps content inside the iOS safe area, clear of the notch and status bar.
            On<iOS>().SetUseSafeArea( true );
        }

        internal virtual bool HasChanges => _viewModel.HasChanges;

        public virtual DeviceOrientations SupportedOrientations => DeviceOrientations.AllButUpsideDown;

        public ViewModelBase ViewModel
        {
            get => _viewModel;

            set
            {
                // Assigning the same instance again does nothing, so the hook does not run for it.
                if( _viewModel != value )
                {
                    var oldVM = _viewModel;
                    _viewModel = value;

                    BindingContext = value;

                    OnViewModelChanged( oldVM, _viewModel );
                }
            }
        }

        internal virtual Task<bool> PerformLogoutAsync() => _viewModel.PerformLogoutAsync();

        internal virtual Task<bool> SaveChangesAsync() => _viewModel.SaveChangesAsync();

        public virtual Task SetArgumentsAsync( IDictionary<string, object> arguments ) => ViewModel.SetArgumentsAsync( arguments );

        protected virtual void OnViewModelChanged( ViewModelBase oldViewModel, ViewModelBase newViewModel )
        { }

        protected override void OnAppearing()
        {
            base.OnAppearing();

            if( this is IInteractiveView interactiveView )
                ActivityMonitor.Current.SetCurrentView( interactiveView );

            ViewModel.OnAppearing();

            MessagingCenter.Send( new CurrentViewChangedMessage(), nameof(CurrentViewChangedMessage) );
        }

        public virtual void OnResumeActivity()
        {
            ViewModel.OnResumeActivity();
        }

        public virtual void OnStopActivity()
        {
            ViewModel.OnStopActivity();
        }
    }
}
