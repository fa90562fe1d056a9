/*
 * Runs a keypad-driven PIN change in three steps: confirm the current PIN, enter a new one, then
 * repeat it. Digits build up in Code, and once four or more are present ProcessCode acts on the
 * step held in pinEntryState. The current PIN is checked through the session manager; in the last
 * step the new PIN must pass length, pattern and match checks before SetPinAsync sends the old and
 * new values to a web handler. Errors go through ShowError, which returns the flow to the first
 * step and raises OnFailure. On iOS, keys also arrive through MessagingCenter, subscribed in
 * OnAppearing and removed in OnStopActivity.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using System.Windows.Input;
using Xamarin.CommunityToolkit.ObjectModel;
using Xamarin.Forms;
using Dalrinor.CommsWebService;
using SyroVia.Comms.Handlers;
using SyroVia.Common;
using SyroVia.Diagnostics;
using SyroVia.IO;
using SyroVia.Localisation;

namespace SyroVia.ViewModels
{
    internal class ChangePinViewModel : DialogViewModelBase
    {
        private string errorMessage;
        private string message;
        /// <summary>
        /// Counts failed current-PIN checks and is reset only when a check succeeds. ShowError
        /// leaves it alone, so failures add up across returns to the first step.
        /// </summary>
        private int invalidCount;

        private string oldPin;
        private string pin;
        private string confirmPin;

        private ChangePinState state;
        /// <summary>
        /// Decides what the next four digits mean; set to Current when the page appears and by
        /// every ShowError.
        /// </summary>
        private PinEntryState pinEntryState;

        private string code = string.Empty;
        private bool showPin;

        private readonly ICommand cancelCommand;
        private readonly ICommand keyPressCommand;
        private readonly ICommand backspaceCommand;
        private readonly ICommand doneCommand;

        /// <summary>
        /// New PINs matching one of these by exact string comparison are rejected in the confirm
        /// step.
        /// </summary>
        private readonly string[] invalidPatterns =
                {"0000", "1111", "2222", "3333", "4444", "5555", "6666", "7777", "8888", "9999", "4321", "1234", "2345", "3456", "4567", "5678", "6789", "9876", "8765", "7654", "6543", "5432", "3210", "0123", "1357", "2468", "3579", "0852", "1066", "1869", "1871", "2089", "6996", "1010", "1212", "1260", "1313", "2345", "4545", "6464"};

        public ChangePinViewModel()
        {
            cancelCommand = new Command(ProcessCancel);
            backspaceCommand = new Command(ProcessBackspace);
            keyPressCommand = new AsyncCommand<string>(ProcessKeyPress);
            doneCommand = new Command(ProcessDone);
        }

        public ICommand CancelCommand => cancelCommand;

        public ICommand KeyPressCommand => keyPressCommand;

        public ICommand BackspaceCommand => backspaceCommand;

        public ICommand DoneCommand => doneCommand;

        public bool CanNavigateBack => !IsBusy;

        public string OldPin
        {
            get => oldPin;
            set => SetProperty(ref oldPin, value, nameof(oldPin));
        }

        public string Pin
        {
            get => pin;
            set => SetProperty(ref pin, value, nameof(pin));
        }

        public string ConfirmPin
        {
            get => confirmPin;
            set => SetProperty(ref confirmPin, value, nameof(confirmPin));
        }

        public string Code
        {
            get => code;
            set => SetProperty(ref code, value, nameof(Code));
        }

        public string Message
        {
            get => message;
            set => SetProperty(ref message, value, nameof(Message));
        }

        public string ErrorMessage
        {
            get => errorMessage;
            set => SetProperty(ref errorMessage, value, nameof(ErrorMessage));
        }

        public ChangePinState State
        {
            get => state;
            set => SetProperty(ref state, value, nameof(State));
        }

        public bool AllowPinEntry => !IsBusy;

        /// <summary>
        /// Raising Code as well makes bindings read Code again when visibility is toggled, even
        /// though its value has not changed.
        /// </summary>
        public bool ShowPin
        {
            get => showPin;
            set
            {
                SetProperty(ref showPin, value, nameof(ShowPin));
                OnPropertyChanged(nameof(Code));
            }
        }

        internal event EventHandler<EventArgs> OnFailure;

        /// <summary>
        /// A missing, null or empty Message argument falls back to the default current-PIN prompt;
        /// the show-PIN preference is then loaded from settings.
        /// </summary>
        public override async Task SetArgumentsAsync(System.Collections.Generic.IDictionary<string, object> args)
        {
            await base.SetArgumentsAsync(args);

            if ((args?.ContainsKey(ArgumentNames.Message) ?? false)
                && !string.IsNullOrEmpty((string) args[ArgumentNames.Message]))
            {
                Message = (string) args[ArgumentNames.Message];
            }
            else
            {
                Message = AppResources.EnterCurrentPinMessage;
            }

            ShowPin = await AppSettings.GetShowPinAsync();
        }

        public override void OnAppearing()
        {
            // The task from ProcessKeyPress is discarded, so the message handler does not wait for
            // ProcessCode to finish.
            if (string.Equals(Device.RuntimePlatform, Device.iOS, StringComparison.Ordinal))
            {
                MessagingCenter.Subscribe<KeyboardListener, string>(this,
                                                                    MessageNames.KeyPress,
                                                                    (sender, key) => { _ = ProcessKeyPress(key); });
            }

            // Each appearance restarts at the current-PIN step, but Code and invalidCount are not
            // cleared here.
            pinEntryState = PinEntryState.Current;

            base.OnAppearing();
        }

        public override void OnResumeActivity()
        {
            base.OnResumeActivity();
        }

        public override void OnStopActivity()
        {
            if (string.Equals(Device.RuntimePlatform, Device.iOS, StringComparison.Ordinal))
            {
                RemoveKeypadSubscription();
            }

            base.OnStopActivity();
        }

        private void RemoveKeypadSubscription()
        {
            MessagingCenter.Unsubscribe<KeyboardListener, string>(this, MessageNames.KeyPress);
        }

        private void ProcessBackspace()
        {
            if (Code.Length == 0)
            {
                return;
            }

            // Drops the last character, for example "123" becomes "12".
            Code = Code.Length == 1 ? string.Empty : Code.Substring(0, Code.Length - 1);
        }

        private void ProcessCancel()
        {
            ErrorMessage = string.Empty;
            Dismiss();
        }

        private async Task ProcessKeyPress(string key)
        {
            // The key string is appended as given, so Code can pass four characters; ProcessCode
            // checks only the first four, but later steps store the whole Code.
            Code += key;

            if (Code.Length >= 4)
            {
                await ProcessCode();
            }
        }

        private async Task ProcessCode()
        {
            ErrorMessage = null;
            // AllowPinEntry and CanNavigateBack are computed from IsBusy, so their change
            // notifications are raised by hand here and again at the end.
            IsBusy = true;
            OnPropertyChanged(nameof(AllowPinEntry));
            OnPropertyChanged(nameof(CanNavigateBack));

            LogService.Debug(nameof(ProcessCode));

            string pTruncatedCode = Code.Substring(0, 4);

            if (pinEntryState == PinEntryState.Current)
            {
                Result result = await SessionStateManager.Current.CheckPinAsync(pTruncatedCode);

                if (result.Status != ResultStatus.Success)
                {
                    ShowError(result.Message);
                    // The check happens after the error is shown. On the fifth failure the count
                    // is 5, which exceeds 4, so an alert with the count appears and the dialog is
                    // dismissed.
                    invalidCount++;

                    if (invalidCount > 4)
                    {
                        await DialogService.DisplayAlert(AppResources.PinError,
                                                         string.Format(CultureInfo.CurrentCulture, AppResources.PinErrorCount, invalidCount),
                                                         AppResources.OK);

                        ProcessCancel();
                    }
                }
                else
                {
                    // The show-PIN preference is saved after each accepted step, so a toggle
                    // during entry is kept.
                    await AppSettings.SetShowPinAsync(ShowPin);
                    invalidCount = 0;
                    pinEntryState = PinEntryState.New;
                    // The whole Code is stored, not the four-character prefix that was verified.
                    OldPin = Code;

                    Code = string.Empty;

                    Message = AppResources.EnterChangePinMessage;
                }
            }
            else if (pinEntryState == PinEntryState.New)
            {
                await AppSettings.SetShowPinAsync(ShowPin);
                pinEntryState = PinEntryState.Confirm;
                Pin = Code;

                Code = string.Empty;

                Message = AppResources.ConfirmChangePinMessage;
            }
            else
            {
                await AppSettings.SetShowPinAsync(ShowPin);
                ConfirmPin = Code;
                Code = string.Empty;

                // Checks run in order: length, then the pattern list, then the match. Only the
                // first failure is reported, and SetPinAsync runs only if all pass. For example,
                // Pin "1234" with ConfirmPin "1234" fails the pattern check.
                if (OldPin == null || OldPin.Length != 4 || Pin == null || Pin.Length != 4 || ConfirmPin == null || ConfirmPin.Length != 4)
                {
                    ShowError(AppResources.PinFourDigitError);
                }

                else
                if (invalidPatterns.Contains(Pin))
                {
                    ShowError(AppResources.PinComplexError);
                }
                else
                if (Pin != ConfirmPin)
                {
                    ShowError(AppResources.PinMatchError);
                }
                else
                {
                    await SetPinAsync();
                }
            }

            // ShowError has already cleared the busy flag on failure paths; this covers the paths
            // that succeed.
            IsBusy = false;
            OnPropertyChanged(nameof(AllowPinEntry));
            OnPropertyChanged(nameof(CanNavigateBack));
        }

        private async Task SetPinAsync()
        {
            ErrorMessage = string.Empty;
            // Changing is set before the request so the state reflects the call in progress; it
            // ends as Complete or Ready.
            State = ChangePinState.Changing;

            // The old PIN is passed with the new one, so the handler receives both values.
            SetPinResponse response = await new SetPinHandler().SetPinAsync(OldPin, Pin);

            if (response.Error.Code == ErrorReturnType.ErrorCode.SuccessOk)
            {
                // On success the PIN is stored in settings, and the response data is written to
                // the security file.
                AppSettings.Pin = Pin;

                FileWriter.WriteIncomingData(response.Data, Constants.SecurityFileName);

                State = ChangePinState.Complete;
            }
            else
            {
                State = ChangePinState.Ready;

                // Only this exact server text is mapped to the localised duplicate-PIN message;
                // any other error message is shown as returned.
                if (response.Error.Code == ErrorReturnType.ErrorCode.DataRejected && response.Error.ErrorMessage == "Duplicate password.")
                {
                    ShowError(AppResources.DuplicatePinError);
                }
                else
                {
                    ShowError(response.Error.ErrorMessage);
                }
            }
        }

        /// <summary>
        /// Behaves the same as ProcessCancel.
        /// </summary>
        private void ProcessDone()
        {
            ErrorMessage = string.Empty;
            Dismiss();
        }

        /// <summary>
        /// Resets the flow to the current-PIN step, clears every entered value and restores the
        /// first prompt, so a failure at any step means starting over.
        /// </summary>
        private void ShowError(string pError)
        {
            pinEntryState = PinEntryState.Current;
            ErrorMessage = pError;
            OnFailure?.Invoke(this, EventArgs.Empty);

            IsBusy = false;
            OnPropertyChanged(nameof(AllowPinEntry));
            OnPropertyChanged(nameof(CanNavigateBack));

            OldPin = string.Empty;
            Pin = string.Empty;
            ConfirmPin = string.Empty;
            Code = string.Empty;
            Message = AppResources.EnterCurrentPinMessage;
        }

        /// <summary>
        /// Key read by SetArgumentsAsync; the constant's value is the string "Message".
        /// </summary>
        internal static class ArgumentNames
        {
            internal const string Message = nameof(Message);
        }

    }
}
