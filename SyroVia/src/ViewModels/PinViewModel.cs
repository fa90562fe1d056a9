/*
 * Drives the PIN and activation-code entry screen. Keys arrive from the key-press, paste and
 * automated-activation paths, and on Android also from keyboard-listener messages. Each appends to
 * or replaces Code. When Code reaches the length for the current mode, OnPinEntered either
 * activates against a looked-up server or checks the PIN with SessionStateManager. Failures go
 * through RaiseFailure, which clears the entry and fires OnFailure. A failure count shared with
 * ResetPin allows a PIN reset and, at the third failure, prompts for one.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using System.Windows.Input;
using Xamarin.CommunityToolkit.ObjectModel;
using Xamarin.Essentials;
using Xamarin.Forms;
using SyroVia.Comms;
using SyroVia.Comms.Handlers;
using SyroVia.Diagnostics;
using SyroVia.Localisation;
using SyroVia.Messages;
using SyroVia.Views;

namespace SyroVia.ViewModels
{
    internal class PinViewModel : ViewModelBase
    {
        private string errorMessage;
        /// <summary>
        /// Consecutive failed PIN checks. It is cleared on a successful check and gates ResetPin.
        /// </summary>
        private int errorCount;
        private string message;
        private string code = string.Empty;
        private bool showPin;
        private bool showPinReset;

        private readonly IServerLookup serverLookup;

        private readonly ICommand cancelCommand;
        private readonly ICommand keyPressCommand;
        private readonly ICommand backspaceCommand;
        private readonly ICommand pasteCommand;
        private readonly ICommand resetPinCommand;

        /// <summary>
        /// Backing delegate for OnFailure. It is only read and replaced through the lock-free
        /// accessors below.
        /// </summary>
        private EventHandler<EventArgs> onFailure;

        internal event EventHandler<EventArgs> OnFailure
        {
            add
            {
                var handler = onFailure;
                EventHandler<EventArgs> assumed;
                // Lock-free subscribe: it combines against a snapshot, swaps only if the field
                // still holds that snapshot, and retries otherwise, so concurrent adds are not
                // lost.
                do
                {
                    assumed = handler;
                    var combined = (EventHandler<EventArgs>)Delegate.Combine(assumed, value);
                    handler = System.Threading.Interlocked.CompareExchange(ref onFailure, combined, assumed);
                } while (handler != assumed);
            }
            remove
            {
                var handler = onFailure;
                EventHandler<EventArgs> assumed;
                // Same retry loop as add, removing the handler from the snapshot instead.
                do
                {
                    assumed = handler;
                    var remaining = (EventHandler<EventArgs>)Delegate.Remove(assumed, value);
                    handler = System.Threading.Interlocked.CompareExchange(ref onFailure, remaining, assumed);
                } while (handler != assumed);
            }
        }

        public PinViewModel()
        {
            cancelCommand = new Command(() => Cancel());
            backspaceCommand = new Command(() => Backspace());
            keyPressCommand = new AsyncCommand<string>(AddKey);
            pasteCommand = new AsyncCommand(() => Paste());
            resetPinCommand = new AsyncCommand(() => ResetPin());
            serverLookup = new ServerLookup();

            // Sent on every construction, before any arguments are set.
            MessagingCenter.Send(new ToggleRecordSelectionMessage(false), nameof(ToggleRecordSelectionMessage));
        }

        public ICommand CancelCommand => cancelCommand;

        public ICommand KeyPressCommand => keyPressCommand;

        public ICommand BackspaceCommand => backspaceCommand;

        public ICommand PasteCommand => pasteCommand;

        public ICommand ResetPinCommand => resetPinCommand;

        /// <summary>
        /// Back navigation is offered only while activating and only when no check or activation is
        /// running.
        /// </summary>
        public bool CanNavigateBack => IsActivating && !IsBusy;

        public string ErrorMessage
        {
            get => errorMessage;
            set => SetProperty(ref errorMessage, value);
        }

        public string Code
        {
            get => code;
            set => SetProperty(ref code, value);
        }

        public bool IsActivating => SessionStateManager.Current.SessionState == SessionState.Activating;

        public string Message
        {
            get => message;
            set => SetProperty(ref message, value);
        }

        public bool AllowPinEntry => !IsBusy;

        public bool ShowPin
        {
            get => showPin;
            set
            {
                SetProperty(ref showPin, value);
                OnPropertyChanged(nameof(Code));
            }
        }

        public bool ShowPinReset
        {
            get => showPinReset;
            set
            {
                SetProperty(ref showPinReset, value);
                OnPropertyChanged(nameof(Code));
            }
        }

        internal static class ArgumentNames
        {
            internal const string AutomatedActivation = "AutomatedActivation";
            internal const string Message = "Message";
        }

        private void Backspace()
        {
            if (Code.Length == 0)
            {
                return;
            }

            // Drops the last character. It returns early on an empty code, so Substring never gets
            // a negative length.
            Code = Code.Length == 1 ? string.Empty : Code.Substring(0, Code.Length - 1);
        }

        private void Cancel()
        {
            ErrorMessage = null;

            if (SessionStateManager.Current.SessionState == SessionState.Activating)
            {
                SessionStateManager.Current.SessionState = SessionState.NoCommsInfo;
            }

            NavigationService.Current.NavigateOnMainThread(typeof(WelcomeView));
        }

        /// <summary>
        /// The trigger length depends on the mode: 10 characters while activating, 4 otherwise. For
        /// example, typing 1, 2, 3, 4 outside activation gives "1234", which has length 4 and
        /// starts the check. The test is equality, so only the key that makes the length exact
        /// starts it.
        /// </summary>
        private Task AddKey(string key)
        {
            if (IsActivating)
            {
                Code += key;
                if (code.Length == 10)
                {
                    return OnPinEntered();
                }
            }
            else
            {
                Code += key;
                if (code.Length == 4)
                {
                    return OnPinEntered();
                }
            }

            return Task.CompletedTask;
        }

        /// <summary>
        /// Keeps only the digit characters from the clipboard, so "123-456-7890" becomes
        /// "1234567890". A paste only ever submits a 10-digit activation code. Any other length
        /// shows the paste error and changes nothing, and null clipboard text is ignored.
        /// </summary>
        private async Task Paste()
        {
            var availableText = await Clipboard.GetTextAsync();

            if (availableText != null)
            {
                var sb = new StringBuilder();
                for (var i = 0; i < availableText.Length; i++)
                {
                    if (char.IsDigit(availableText[i]))
                    {
                        sb.Append(availableText[i]);
                    }
                }

                var toPaste = sb.ToString();

                // A string of 10 digits always fits in a long, so in practice the alert appears
                // only when the length is not 10.
                if ((toPaste.Length != 10) || !long.TryParse(toPaste, out _))
                {
                    await DialogService.DisplayAlert(AppResources.PinError, AppResources.PastePinError, AppResources.OK);
                }

                if (toPaste.Length == 10)
                {
                    Code = toPaste;

                    await OnPinEntered();
                }
            }
        }

        /// <summary>
        /// Marks the view model busy and re-raises the derived flags. AllowPinEntry and
        /// CanNavigateBack read IsBusy but have no setters of their own.
        /// </summary>
        private async Task OnPinEntered()
        {
            ErrorMessage = null;
            IsBusy = true;
            OnPropertyChanged(nameof(AllowPinEntry));
            OnPropertyChanged(nameof(CanNavigateBack));
            LogService.Debug("Pin entered");

            if (IsActivating)
            {
                try
                {
                    // Any exception from the lookup or the activation call is reported by the
                    // catch below as the generic activation error.
                    var serverActivation = await serverLookup.GetActivationAsync(Code);
                    var activationResult = SessionStateManager.Current.ActivateServerCodeAsync(serverActivation.Url, serverActivation.Token);
                    if (activationResult.Status != Common.ResultStatus.Success)
                    {
                        RaiseFailure(activationResult.Message);
                        return;
                    }
                }
                catch (Exception)
                {
                    RaiseFailure(AppResources.ActivationErrorMessage);
                }
            }
            else
            {
                // Only the first four characters are checked. Via AddKey the code is exactly four
                // characters at this point.
                var pin = Code.Substring(0, 4);
                var checkPinResult = await SessionStateManager.Current.CheckPinAsync(pin);

                if (checkPinResult.Status != Common.ResultStatus.Success)
                {
                    RaiseFailure(checkPinResult.Message);
                    errorCount++;
                    // The reset option stays visible after any failure. The count carries on past
                    // three, so the reset prompt appears only at exactly the third failure.
                    ShowPinReset = true;

                    if (errorCount == 3)
                    {
                        var questionDialog = new QuestionPopup(string.Format(CultureInfo.CurrentCulture, AppResources.PinErrorAttempts, errorCount), AppResources.ResetPin, AppResources.DontReset);
                        var shouldResetResult = await NavigationService.Current.ShowPopupAsync(questionDialog);
                        if (shouldResetResult)
                        {
                            await ResetPin();
                        }
                    }
                }
                else
                {
                    // The chosen show-PIN setting is saved only after a successful check.
                    await AppSettings.SetShowPinAsync(ShowPin);

                    errorCount = 0;
                }
            }
        }

        /// <summary>
        /// Order matters here: handlers see ErrorMessage already set. The entry is then re-enabled
        /// and Code cleared so the user can start again.
        /// </summary>
        private void RaiseFailure(string failureMessage)
        {
            ErrorMessage = failureMessage;
            onFailure?.Invoke(this, EventArgs.Empty);
            IsBusy = false;
            OnPropertyChanged(nameof(AllowPinEntry));
            OnPropertyChanged(nameof(CanNavigateBack));
            Code = string.Empty;
        }

        /// <summary>
        /// Does nothing until at least one PIN check has failed. It asks the server to reset the
        /// PIN by passing empty values, and an error code of 0 is treated as success. Only IsBusy
        /// is cleared afterwards, without re-raising AllowPinEntry or CanNavigateBack.
        /// </summary>
        private async Task ResetPin()
        {
            if (errorCount == 0)
            {
                return;
            }

            ErrorMessage = AppResources.RequestingPinReset;
            IsBusy = true;

            var result = await new SetPinHandler().SetPinAsync(string.Empty, string.Empty);
            var message = result.Error.Code == 0 ? AppResources.PinResetSuccessful : AppResources.PinResetFailed;
            await NavigationService.Current.ShowPopupAsync(new MessagePopup(message, AppResources.OK));
            IsBusy = false;
        }

        public override async Task SetArgumentsAsync(IDictionary<string, object> arguments)
        {
            await base.SetArgumentsAsync(arguments);

            // An automated activation value such as "123-456-7890" (12 characters, 3 parts)
            // becomes Code "1234567890" and is submitted at once. The goto skips submission and
            // continues with the message setup.
            if (arguments?.ContainsKey(ArgumentNames.AutomatedActivation) == true && !string.IsNullOrEmpty((string)arguments[ArgumentNames.AutomatedActivation]))
            {
                var autoActivation = (string)arguments[ArgumentNames.AutomatedActivation];
                var autoActivationSplit = autoActivation.Split('-');

                var activationParts = autoActivationSplit.Count();
                
                if(autoActivation.Count() != 12 && activationParts != 3)
                {
                    goto SetMessage;
                }

                Code = autoActivation.Replace("-", string.Empty);

                await OnPinEntered();
            }

            SetMessage:
            if (arguments?.ContainsKey(ArgumentNames.Message) == true && !string.IsNullOrEmpty((string)arguments[ArgumentNames.Message]))
            {
                Message = (string)arguments[ArgumentNames.Message];
            }
            else
            {
                Message = IsActivating ? AppResources.EnterActivationMessage : AppResources.EnterPinMessage;
            }

            // The visibility preference is reloaded every time arguments are set.
            ShowPin = await AppSettings.GetShowPinAsync();
        }

        public override void OnAppearing()
        {
            if (Device.RuntimePlatform == Device.Android)
            {
                // Android keyboard input is forwarded to AddKey like on-screen keys. It is paired
                // with the unsubscribe in OnStopActivity.
                MessagingCenter.Subscribe<KeyboardListener, string>(this, KeyboardListener.OnKeyboardInput, (s, key) => AddKey(key));
            }
            base.OnAppearing();
        }

        public override void OnResumeActivity()
        {
            base.OnResumeActivity();
        }

        public override void OnStopActivity()
        {
            if (Device.RuntimePlatform == Device.Android)
            {
                UnsubscribeFromKeyboardListener();
            }
            base.OnStopActivity();
        }

        private void UnsubscribeFromKeyboardListener()
        {
            MessagingCenter.Unsubscribe<KeyboardListener, string>(this, KeyboardListener.OnKeyboardInput);
        }
    }
}
