/*
 * Drives the activation and sign-in screen, where the user can activate, sign in, choose other
 * activation sources, or open the log and help views. State holds one of three
 * WelcomeViewModelState values, and every change re-raises CanSignIn, CanActivate and IsActivating
 * for bindings. State is set from navigation arguments, from ActivationCodeReceivedMessage
 * broadcasts received through MessagingCenter, and from the activator's completion callback. Codes
 * from a message, a camera scan or a picked image go to SessionStateManager.Current.ScanQrAsync,
 * and failures other than a cancelled login appear in ErrorMessage. The constructor subscribes to
 * the message, and the first Dispose call unsubscribes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Plugin.Media;
using Xamarin.CommunityToolkit.ObjectModel;
using Xamarin.Forms;
using SyroVia.Common;
using SyroVia.Diagnostics;
using SyroVia.Localisation;
using SyroVia.Messages;
using SyroVia.PlatformServices;
using SyroVia.Views;

namespace SyroVia.ViewModels
{
    internal class NewSecurityViewModel : ViewModelBase, IDisposable
    {
        private readonly IApplicationActivator _applicationActivator;
        private string _errorMessage;
        private string _activationCode;
        private WelcomeViewModelState _state;
        private bool _isDisposed;
        private readonly object _syncRoot = new object();
        /// <summary>
        /// Re-entrancy flag for MoreOptions: while the action sheet is open, further taps on
        /// MoreOptionsCommand return at once instead of stacking sheets.
        /// </summary>
        private bool _moreOptions;

        public NewSecurityViewModel()
        {
            ActivateCommand = new Command(Activate);
            ErrorMessageClickedCommand = new AsyncCommand(ErrorMessageClicked);
            MoreOptionsCommand = new AsyncCommand(MoreOptions);
            ShowLogCommand = new AsyncCommand(ShowLog);
            SignInCommand = new Command(SignIn);

            // NewInstance gives this view model its own activator; DependencyService.Get returns
            // null when no platform implementation is registered, and ActivationCodeReceived()
            // handles that case with an error message.
            _applicationActivator = DependencyService.Get<IApplicationActivator>(DependencyFetchTarget.NewInstance);
            // The method group binds to the overload taking ActivationCodeReceivedMessage; the
            // subscription holds this instance until Dispose unsubscribes it.
            MessagingCenter.Subscribe<ActivationCodeReceivedMessage>(
                this,
                MessageKeys.ActivationCodeReceived,
                ActivationCodeReceived);

            OnAppearing();
        }

        public ICommand ActivateCommand { get; }

        public string AppVersion => VersionInformation.ProductVersion;

        public bool CanActivate => State == WelcomeViewModelState.CanActivate;

        public bool CanSignIn => State == WelcomeViewModelState.CanSignIn;

        public string ErrorMessage
        {
            get => _errorMessage;
            set => SetProperty(ref _errorMessage, value);
        }

        public ICommand ErrorMessageClickedCommand { get; }

        public bool IsActivating => State == WelcomeViewModelState.IsActivating;

        public ICommand MoreOptionsCommand { get; }

        public ICommand ShowLogCommand { get; }

        public ICommand SignInCommand { get; }

        internal WelcomeViewModelState State
        {
            get => _state;
            set
            {
                // SetProperty returns true only when the value actually changes, so the three
                // derived flags are announced only on a real transition.
                if (SetProperty(ref _state, value))
                {
                    OnPropertyChanged(nameof(CanSignIn));
                    OnPropertyChanged(nameof(CanActivate));
                    OnPropertyChanged(nameof(IsActivating));
                }
            }
        }

        /// <summary>
        /// WaitingForSecurity maps to IsActivating and WaitingForPin to CanSignIn, and both clear
        /// the error; NoCommsInfo maps to CanActivate but keeps any existing error; other values
        /// leave State unchanged.
        /// </summary>
        public override Task SetArgumentsAsync(IDictionary<string, object> arguments)
        {
            if (arguments != null)
            {
                if (arguments.ContainsKey(WelcomeViewModel.ArgumentNames.SessionState))
                {
                    object value = arguments[WelcomeViewModel.ArgumentNames.SessionState];
                    if (value is SessionState sessionState)
                    {
                        if (sessionState == SessionState.WaitingForSecurity)
                        {
                            State = WelcomeViewModelState.IsActivating;
                            ErrorMessage = null;
                        }
                        else if (sessionState == SessionState.WaitingForPin)
                        {
                            State = WelcomeViewModelState.CanSignIn;
                            ErrorMessage = null;
                        }
                        else if (sessionState == SessionState.NoCommsInfo)
                        {
                            State = WelcomeViewModelState.CanActivate;
                        }
                    }
                }

                // Read after the session state, so an explicit error argument overrides the
                // clearing above; a value that isn't a string sets ErrorMessage to null.
                if (arguments.ContainsKey(WelcomeViewModel.ArgumentNames.ErrorMessage))
                {
                    ErrorMessage = arguments[WelcomeViewModel.ArgumentNames.ErrorMessage] as string;
                }
            }

            return base.SetArgumentsAsync(arguments);
        }

        /// <summary>
        /// With no stored code, this asks the activator to look for a token and reports back
        /// through AutoActivationCompleted; otherwise it rescans the code last stored by the
        /// message handler.
        /// </summary>
        private async Task ActivationCodeReceived()
        {
            if (string.IsNullOrWhiteSpace(_activationCode))
            {
                if (_applicationActivator != null)
                {
                    _applicationActivator.CheckForActivationToken(AutoActivationCompleted);
                }
                else
                {
                    ErrorMessage = AppResources.NoActivationToken;
                }

                return;
            }

            var result = await SessionStateManager.Current.ScanQrAsync(_activationCode);
            // A cancelled login counts as a normal outcome, so it shows no error.
            if (result.Status != ResultStatus.Success &&
                result.Status != ResultStatus.CancelledLogin)
            {
                ErrorMessage = result.Message;
            }
        }

        private void Activate()
        {
            ErrorMessage = null;
            // Passes true, while SignIn passes false for the same call.
            SessionStateManager.Current.StartSignIn(true);
        }
        
        private async Task ErrorMessageClicked()
        {
            // Help opens only while an error is shown, so tapping the empty error area does
            // nothing.
            var hasMessage = !string.IsNullOrWhiteSpace(ErrorMessage);
            if (hasMessage)
            {
                await NavigationService.Current.ShowAsync<ActivationHelpView>();
            }
        }

        private async Task MoreOptions()
        {
            if (_moreOptions)
            {
                return;
            }

            _moreOptions = true;

            try
            {
                // Initialize must finish before IsCameraAvailable and IsPickPhotoSupported are
                // read.
                await CrossMedia.Current.Initialize();

                // The options follow the device's abilities, with Help always last; for example, a
                // device with a camera but no photo picking gets ScanWithCamera and Help.
                var additional = new List<string>();
                if (CrossMedia.Current.IsCameraAvailable)
                {
                    additional.Add(AppResources.ScanWithCamera);
                }

                if (CrossMedia.Current.IsPickPhotoSupported)
                {
                    additional.Add(AppResources.PickImage);
                }

                additional.Add(AppResources.Help);

                // The choice is later compared ordinally with the same resource strings, so Cancel
                // or a dismissed sheet matches no branch and nothing happens.
                string choice = await DialogService.DisplayActionSheet(
                    AppResources.MoreActivationOptions,
                    AppResources.Cancel,
                    null,
                    additional.ToArray());

                ErrorMessage = null;
                // The flag is cleared as soon as the sheet closes, before the scan or help
                // navigation, so it only guards the sheet itself.
                _moreOptions = false;

                if (string.Equals(choice, AppResources.ScanWithCamera, StringComparison.Ordinal))
                {
                    var result =
                        await NavigationService.Current.ShowAsync<BarcodeScanView, BarcodeScanResult>();
                    if (result != null)
                    {
                        await ActivationCodeReceived(result.Code);
                    }
                }
                else if (string.Equals(choice, AppResources.PickImage, StringComparison.Ordinal))
                {
                    var result = await new BarcodeImageDecoder().SelectAndDecodeImage();
                    if (result != null)
                    {
                        await ActivationCodeReceived(result.Code);
                    }
                }
                else if (string.Equals(choice, AppResources.Help, StringComparison.Ordinal))
                {
                    await NavigationService.Current.ShowAsync<ActivationHelpView>();
                }
            }
            finally
            {
                // Resets the flag when Initialize or the action sheet throws before the normal
                // reset runs.
                if (_moreOptions)
                {
                    _moreOptions = false;
                }
            }
        }

        /// <summary>
        /// Handles codes from the camera and from picked images; unlike the message handler, it
        /// doesn't store the code in _activationCode.
        /// </summary>
        private async Task ActivationCodeReceived(string code)
        {
            var result = await SessionStateManager.Current.ScanQrAsync(code);
            if (result.Status != ResultStatus.Success &&
                result.Status != ResultStatus.CancelledLogin)
            {
                ErrorMessage = result.Message;
            }
        }

        private async Task ShowLog()
        {
            await NavigationService.Current.ShowAsync<LogView>();
        }

        private void SignIn()
        {
            SessionStateManager.Current.StartSignIn(false);
        }

        private void OnAppearing()
        {
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        private void Dispose(bool disposing)
        {
            // The lock makes reading and setting the flag one step, so only the first of several
            // Dispose calls, even concurrent ones, unsubscribes.
            bool disposed;
            lock (_syncRoot)
            {
                disposed = _isDisposed;
                _isDisposed = true;
            }

            if (!disposed)
            {
                MessagingCenter.Unsubscribe<ActivationCodeReceivedMessage>(this, MessageKeys.ActivationCodeReceived);
            }
        }

        /// <summary>
        /// Async void because MessagingCenter expects an Action callback, so the publisher doesn't
        /// wait for the scan. On success the code is stored and scanned, and the scan result is not
        /// checked; on failure the stored code is cleared, so ActivationCodeReceived() falls back
        /// to the activator.
        /// </summary>
        private async void ActivationCodeReceived(ActivationCodeReceivedMessage message)
        {
            State = message.Success ? WelcomeViewModelState.CanActivate : WelcomeViewModelState.IsActivating;

            if (message.Success)
            {
                _activationCode = message.ActivationCode;
                await SessionStateManager.Current.ScanQrAsync(_activationCode);
            }
            else
            {
                ErrorMessage = AppResources.NoActivationToken;
                _activationCode = null;
            }
        }

        /// <summary>
        /// Called when the activator's token check completes; if State is still IsActivating, this
        /// is treated as a timeout, otherwise nothing changes.
        /// </summary>
        private void AutoActivationCompleted()
        {
            if (State == WelcomeViewModelState.IsActivating)
            {
                State = WelcomeViewModelState.CanActivate;
                ErrorMessage = AppResources.ActivateTimeoutMessage;
            }
        }
    }
}
