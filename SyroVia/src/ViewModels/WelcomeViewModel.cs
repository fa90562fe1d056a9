/*
 * Backs the welcome screen, where the device is activated with a code or the user signs in.
 * SetArgumentsAsync maps an incoming session state to one of three screen states, and the State
 * setter re-raises the three derived flags so bindings follow each change. Activation codes come
 * from the ActivationCodeReceived message subscribed in the constructor, or from a camera scan or
 * decoded image chosen in the more-options sheet. Each code goes to
 * SessionStateManager.Current.ScanQrAsync, and failures become ErrorMessage, which opens help when
 * tapped. Dispose removes the message subscription, and only the first call does so.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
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

#endregion

namespace SyroVia.ViewModels
{
    internal class WelcomeViewModel : ViewModelBase, IDisposable
    {
        /// <summary>
        /// Keys for the dictionary read by SetArgumentsAsync; nameof makes each key equal to its
        /// own name.
        /// </summary>
        internal static class ArgumentNames
        {
            internal const String ErrorMessage = nameof(ErrorMessage);
            internal const String SessionState = nameof(SessionState);
        }

        private readonly IApplicationActivator _applicationActivator;
        /// <summary>
        /// Guards _isDisposed so that concurrent Dispose calls see a single transition.
        /// </summary>
        private readonly Object _lockObject = new Object();
        private String _errorMessage;
        private Boolean _isDisposed;
        /// <summary>
        /// Changed only through State, so IsActivating, CanActivate and CanSignIn always get their
        /// change notifications.
        /// </summary>
        private WelcomeViewModelState _state;
        /// <summary>
        /// Holds the code from the last successful activation message; cleared when a message
        /// reports failure. CheckActivationAsync branches on it.
        /// </summary>
        private String _activationToken;
        /// <summary>
        /// Re-entry flag for the more-options command, so a second tap while the sheet is being
        /// built or shown is ignored.
        /// </summary>
        private Boolean _isBeenClicked;

        public WelcomeViewModel()
        {
            ActivateCommand = new Command(Activate);
            ErrorMessageClickedCommand = new AsyncCommand(ExecuteErrorMessageClickedCommandAsync);
            MoreOptionsCommand = new AsyncCommand(ExecuteMoreOptionsCommandAsync);
            ShowLogCommand = new AsyncCommand(ExecuteShowLogCommandAsync);
            SignInCommand = new Command(SignIn);

            // NewInstance gives this view model its own activator. DependencyService returns null
            // when no implementation is registered, and CheckActivationAsync handles that case.
            _applicationActivator = DependencyService.Get<IApplicationActivator>(DependencyFetchTarget.NewInstance);

            // The subscription is keyed by this instance and is removed in Dispose.
            MessagingCenter.Subscribe<ActivationCodeReceivedMessage>(
                this,
                MessageKeys.ActivationCodeReceived,
                OnActivationCodeMessageReceived);

            // Fills the collection created by the property initializer with the five introduction
            // pages.
            AddIntroductionItems();
        }

        public ICommand ActivateCommand { get; }

        public String AppVersion => VersionInformation.ProductVersion;

        /// <summary>
        /// The three flags below are all derived from State, so at most one of them is true at a
        /// time.
        /// </summary>
        public Boolean CanActivate => State == WelcomeViewModelState.CanActivate;

        public Boolean CanSignIn => State == WelcomeViewModelState.CanSignIn;

        public String ErrorMessage
        {
            get => _errorMessage;
            set => SetProperty(ref _errorMessage, value, nameof(ErrorMessage));
        }

        public ICommand ErrorMessageClickedCommand { get; }

        public ObservableCollection<IntroductionItem> IntroductionItems { get; set; }
            = new ObservableCollection<IntroductionItem>();

        public Boolean IsActivating => State == WelcomeViewModelState.IsActivating;

        public ICommand MoreOptionsCommand { get; }

        public ICommand ShowLogCommand { get; }

        public ICommand SignInCommand { get; }

        internal WelcomeViewModelState State
        {
            get => _state;
            set
            {
                // SetProperty returns true only when the value actually changes, so the flags are
                // re-announced only on real transitions.
                if (SetProperty(ref _state, value))
                {
                    OnPropertyChanged(nameof(IsActivating));
                    OnPropertyChanged(nameof(CanActivate));
                    OnPropertyChanged(nameof(CanSignIn));
                }
            }
        }

        /// <summary>
        /// Starts from a new empty collection, so repeated calls still yield five pages rather than
        /// piling them up.
        /// </summary>
        public void SetImageList()
        {
            IntroductionItems = new ObservableCollection<IntroductionItem>();
            AddIntroductionItems();
        }

        public override Task SetArgumentsAsync(IDictionary<String, Object> args)
        {
            if (args != null)
            {
                if (args.ContainsKey(ArgumentNames.SessionState))
                {
                    // The "as SessionState?" cast yields null for a missing or non-SessionState
                    // value; null matches no case, so State stays as it was. For example,
                    // WaitingForPin sets CanSignIn and clears any error.
                    switch (args[ArgumentNames.SessionState] as SessionState?)
                    {
                        case SessionState.WaitingForSecurity:
                            {
                                State = WelcomeViewModelState.IsActivating;
                                SetErrorMessage();
                                break;
                            }

                        case SessionState.WaitingForPin:
                            {
                                State = WelcomeViewModelState.CanSignIn;
                                SetErrorMessage();
                                break;
                            }

                        // Unlike the other two cases, this one leaves any current error message in
                        // place.
                        case SessionState.NoCommsInfo:
                            {
                                State = WelcomeViewModelState.CanActivate;
                                break;
                            }
                    }
                }

                // Handled after the session state so that an explicit error wins over the clearing
                // above. For example, WaitingForSecurity plus "X" gives IsActivating with
                // ErrorMessage "X - " followed by the MoreDetails text.
                if (args.ContainsKey(ArgumentNames.ErrorMessage))
                {
                    SetErrorMessage(args[ArgumentNames.ErrorMessage] as String);
                }
            }

            return base.SetArgumentsAsync(args);
        }

        /// <summary>
        /// With no token, asks the activator to look for one and passes OnActivationTimerElapsed as
        /// its callback. With a token, submits it again. Success and CancelledLogin are not treated
        /// as errors.
        /// </summary>
        private async Task CheckActivationAsync()
        {
            if (String.IsNullOrWhiteSpace(_activationToken))
            {
                if (_applicationActivator != null)
                {
                    _applicationActivator.CheckForActivationToken(OnActivationTimerElapsed);
                }
                else
                {
                    SetErrorMessage(AppResources.NoActivationToken);
                }
            }
            else
            {
                var result = await SessionStateManager.Current.ScanQrAsync(_activationToken);

                if (result.Status != ResultStatus.Success && result.Status != ResultStatus.CancelledLogin)
                {
                    SetErrorMessage(result.Message);
                }
            }
        }

        /// <summary>
        /// Message callback. State is set before the scan starts, so the screen shows activating
        /// while ScanQrAsync runs. The scan result is not inspected here.
        /// </summary>
        private async void OnActivationCodeMessageReceived(ActivationCodeReceivedMessage args)
        {
            State = args.Success
                ? WelcomeViewModelState.IsActivating
                : WelcomeViewModelState.CanActivate;

            if (args.Success)
            {
                _activationToken = args.ActivationCode;
                await SessionStateManager.Current.ScanQrAsync(_activationToken);
            }
            else
            {
                SetErrorMessage(AppResources.NoActivationToken);
                _activationToken = null;
            }
        }

        /// <summary>
        /// Clears any earlier error before handing off to the session manager; SignIn makes the
        /// same call with false.
        /// </summary>
        private void Activate()
        {
            SetErrorMessage();
            SessionStateManager.Current.StartSignIn(true);
        }

        /// <summary>
        /// Opens help only while an error is displayed; tapping an empty message does nothing.
        /// </summary>
        private async Task ExecuteErrorMessageClickedCommandAsync()
        {
            if (!String.IsNullOrWhiteSpace(ErrorMessage))
            {
                await NavigationService.Current.ShowAsync<ActivationHelpView>();
            }
        }

        private async Task ExecuteMoreOptionsCommandAsync()
        {
            // The flag is set before the first await, so a repeated tap returns here even while
            // Initialize is still pending.
            if (_isBeenClicked)
            {
                return;
            }

            _isBeenClicked = true;

            try
            {
                await CrossMedia.Current.Initialize();

                var options = new List<String>();

                // Options depend on what the device supports. Help is always added, so the sheet
                // is never empty.
                if (CrossMedia.Current.IsCameraAvailable)
                {
                    options.Add(AppResources.ScanWithCamera);
                }
                if (CrossMedia.Current.IsPickPhotoSupported)
                {
                    options.Add(AppResources.PickImage);
                }

                options.Add(AppResources.Help);

                var action = await DialogService.DisplayActionSheet(
                    AppResources.MoreActivationOptions,
                    AppResources.Cancel,
                    null,
                    options.ToArray());

                // Reset as soon as the sheet closes, so the command is usable again during the
                // longer scan or decode below. The finally block covers exceptions.
                _isBeenClicked = false;

                // Ordinal comparison against the same localized labels used to build the sheet.
                // Cancel or dismissal matches no branch.
                if (String.Equals(action, AppResources.ScanWithCamera, StringComparison.Ordinal))
                {
                    SetErrorMessage();

                    var result = await NavigationService.Current.ShowAsync<BarcodeScanView, BarcodeScanResult>();

                    // A null result means nothing was scanned, so no request is made.
                    if (result != null)
                    {
                        await ScanActivationCodeAsync(result.Code);
                    }
                }
                else if (String.Equals(action, AppResources.PickImage, StringComparison.Ordinal))
                {
                    SetErrorMessage();

                    var result = await new BarcodeImageDecoder().SelectAndDecodeImage();

                    if (result != null)
                    {
                        await ScanActivationCodeAsync(result.Code);
                    }
                }
                else if (String.Equals(action, AppResources.Help, StringComparison.Ordinal))
                {
                    await NavigationService.Current.ShowAsync<ActivationHelpView>();
                }
            }
            finally
            {
                _isBeenClicked = false;
            }
        }

        /// <summary>
        /// Shared by the camera and image paths; reports failures the same way CheckActivationAsync
        /// does.
        /// </summary>
        private async Task ScanActivationCodeAsync(String code)
        {
            var result = await SessionStateManager.Current.ScanQrAsync(code);

            if (result.Status != ResultStatus.Success && result.Status != ResultStatus.CancelledLogin)
            {
                SetErrorMessage(result.Message);
            }
        }

        private async Task ExecuteShowLogCommandAsync()
        {
            await NavigationService.Current.ShowAsync<LogView>();
        }

        private void SignIn()
        {
            SessionStateManager.Current.StartSignIn(false);
        }

        /// <summary>
        /// The first four pages share one image; the fifth has its own.
        /// </summary>
        private void AddIntroductionItems()
        {
            IntroductionItems.Add(
                new IntroductionItem(AppResources.IntroductionPage1Header, AppResources.IntroductionPage1Detail)
                {
                    ImageSource = "appiconinv.png"
                });

            IntroductionItems.Add(
                new IntroductionItem(AppResources.IntroductionPage2Header, AppResources.IntroductionPage2Detail)
                {
                    ImageSource = "appiconinv.png"
                });
            IntroductionItems.Add(
                new IntroductionItem(AppResources.IntroductionPage3Header, AppResources.IntroductionPage3Detail)
                {
                    ImageSource = "appiconinv.png"
                });
            IntroductionItems.Add(
                new IntroductionItem(AppResources.IntroductionPage4Header, AppResources.IntroductionPage4Detail)
                {
                    ImageSource = "appiconinv.png"
                });
            IntroductionItems.Add(
                new IntroductionItem(AppResources.IntroductionPage5Header, AppResources.IntroductionPage5Detail)
                {
                    ImageSource = "Wizard_page_5_Image.png"
                });
        }

        /// <summary>
        /// Null clears the message. Any other text gets the MoreDetails suffix, so "Timeout"
        /// becomes "Timeout - " followed by the MoreDetails text.
        /// </summary>
        private void SetErrorMessage(String text = null)
        {
            ErrorMessage = text != null
                ? $"{text} - {AppResources.MoreDetails}"
                : null;
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// The flag is read and set under the lock, so only the first caller unsubscribes; later
        /// calls find completed true and do nothing.
        /// </summary>
        private void Dispose(Boolean disposing)
        {
            Boolean completed;

            lock (_lockObject)
            {
                completed = _isDisposed;
                _isDisposed = true;
            }

            if (!completed)
            {
                MessagingCenter.Unsubscribe<ActivationCodeReceivedMessage>(
                    this,
                    MessageKeys.ActivationCodeReceived);
            }
        }

        /// <summary>
        /// Acts only if the screen is still activating. If State has already moved on, the callback
        /// changes nothing; otherwise the screen returns to CanActivate and shows a timeout error.
        /// </summary>
        private void OnActivationTimerElapsed()
        {
            if (State == WelcomeViewModelState.IsActivating)
            {
                State = WelcomeViewModelState.CanActivate;
                SetErrorMessage(AppResources.ActivateTimeoutMessage);
            }
        }
    }
}
