/*
 * Reads and sets the clock of the selected Bluetooth device, and lets the user enter a date and
 * time by hand. Each button handler reports activity, returns early while AreButtonsEnabled is
 * false, disables the buttons, awaits a shared async helper and then re-enables them. The read and
 * set helpers both raise IsBusy and send one device command through BleManager. On success they
 * copy the returned DateTime into Date, Time and the device's CurrentTime, and in every case they
 * finish with an alert. A one-second timer started on appearing keeps the displayed local offset
 * current.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Xamarin.Forms;
using SyroVia.Bluetooth.Views;
using SyroVia.Common;
using SyroVia.Data.Models;
using SyroVia.Diagnostics;
using SyroVia.Localisation;

namespace SyroVia.Bluetooth.ViewModels
{
    public class MmdcClockViewModel : MmdcViewModelBase
    {
        private bool _isManualDateEntry;
        private DateTime _date;
        private TimeSpan _time;
        private readonly ICommand _readTimeCommand;
        private readonly ICommand _synchroniseCommand;
        private readonly ICommand _manualCommand;
        private readonly ICommand _manualSetCommand;
        private readonly ICommand _manualCancelCommand;

        public MmdcClockViewModel()
        {
            _readTimeCommand = new Command(ReadTimeCommandHandler);
            _synchroniseCommand = new Command(SynchroniseCommandHandler);
            _manualCommand = new Command(ManualCommandHandler);
            _manualSetCommand = new Command(ManualSetCommandHandler);
            _manualCancelCommand = new Command(ManualCancelCommandHandler);

            // Date and Time start from local time here, while ManualCommandHandler later refills
            // them from UTC.
            IsManualDateEntry = false;
            Date = DateTime.Now.Date;
            Time = DateTime.Now.TimeOfDay;
        }

        #region ICommand

        public ICommand ReadTimeCommand => _readTimeCommand;

        public ICommand SynchroniseCommand => _synchroniseCommand;

        public ICommand ManualCommand => _manualCommand;

        public ICommand ManualSetCommand => _manualSetCommand;

        public ICommand ManualCancelCommand => _manualCancelCommand;

        #endregion

        #region Property

        public bool IsManualDateEntry
        {
            get { return _isManualDateEntry; }
            set { SetProperty(ref _isManualDateEntry, value); }
        }

        public DateTime Date
        {
            get => _date;
            set
            {
                // DateString has no backing field, so its change must be raised by hand for
                // bindings to refresh.
                SetProperty(ref _date, value);
                OnPropertyChanged(nameof(DateString));
            }
        }

        public TimeSpan Time
        {
            get => _time;
            set
            {
                // TimeString is derived from Time, so its change is raised here as well.
                SetProperty(ref _time, value);
                OnPropertyChanged(nameof(TimeString));
            }
        }

        /// <summary>
        /// Shows the day without a leading zero, the abbreviated month name for the current culture
        /// and a four-digit year.
        /// </summary>
        public string DateString => Date.Date.ToString("d MMM yyyy");

        /// <summary>
        /// The colon is escaped because TimeSpan custom formats treat it as a literal only when
        /// escaped. For example, 9 h 5 min displays as 09:05.
        /// </summary>
        public string TimeString => Time.ToString("hh\\:mm");

        public DateTime LocalTime => DateTime.Now;

        /// <summary>
        /// "+0;-#" puts an explicit plus sign on zero and positive offsets and drops fractions. An
        /// offset of 1 gives "GMT +1 hours", and -5 gives "GMT -5 hours".
        /// </summary>
        public string LocalOffset =>
            "GMT " + new DateTimeOffset(LocalTime).Offset.TotalHours.ToString("+0;-#") + " hours";

        #endregion

        #region Method

        /// <summary>
        /// The device is read only when one is selected. The timer starts after that read and its
        /// alert have finished.
        /// </summary>
        public override async void OnAppearing()
        {
            base.OnAppearing();

            if (SelectedDevice != null)
                await ReadTimeCommandHandlerAsync();

            Device.StartTimer(TimeSpan.FromSeconds(1), OnTimerTick);
        }

        private async void ReadTimeCommandHandler()
        {
            ActivityMonitor.Current.NotifyActivity();

            // A second tap while an operation is running is ignored.
            if (!AreButtonsEnabled) return;

            AreButtonsEnabled = false;

            await ReadTimeCommandHandlerAsync();

            AreButtonsEnabled = true;
        }

        private async void SynchroniseCommandHandler()
        {
            ActivityMonitor.Current.NotifyActivity();

            if (!AreButtonsEnabled) return;

            AreButtonsEnabled = false;

            // Synchronise sends the phone's current time converted to UTC.
            await SetTimeCommandHandlerAsync(LocalTime.ToUniversalTime());

            AreButtonsEnabled = true;
        }

        private void ManualCommandHandler()
        {
            ActivityMonitor.Current.NotifyActivity();

            if (AreButtonsEnabled)
            {
                AreButtonsEnabled = false;

                // Manual entry is prefilled with UTC, so the user edits values in the same form
                // that Synchronise sends.
                Date = DateTime.UtcNow.Date;
                Time = DateTime.UtcNow.TimeOfDay;
                IsManualDateEntry = true;

                AreButtonsEnabled = true;
            }
        }

        private async void ManualSetCommandHandler()
        {
            ActivityMonitor.Current.NotifyActivity();
            // Manual entry is closed before the guard, so the entry view closes even when the set
            // is skipped.
            IsManualDateEntry = false;

            if (!AreButtonsEnabled) return;

            AreButtonsEnabled = false;

            // Joins the date at midnight with the entered time of day. A date plus a 14:30
            // TimeSpan gives 14:30 on that date.
            await SetTimeCommandHandlerAsync(Date.Date + Time);

            AreButtonsEnabled = true;
        }

        private void ManualCancelCommandHandler()
        {
            ActivityMonitor.Current.NotifyActivity();
            IsManualDateEntry = false;
            // Cancel re-enables the buttons unconditionally and leaves the edited Date and Time in
            // place.
            AreButtonsEnabled = true;
        }

        private async Task ReadTimeCommandHandlerAsync()
        {
            IsBusy = true;

            string message = string.Empty;

            try
            {
                // A false result from the retried read gives the failure message. An exception
                // gives the error message instead.
                bool ok = await Retryable.Invoke(GetTimeAsync, 2);

                message = ok
                    ? $"{string.Format(AppResources.MmdcRead, AppResources.Clock)}"
                    : $"{string.Format(AppResources.MmdcReadFailed, AppResources.Clock)}";
            }
            catch (Exception e)
            {
                LogService.Error($"MmdcClockViewModel.ReadTimeCommandHandlerAsync", e);
                message = $"{string.Format(AppResources.MmdcReadError, AppResources.Clock)}";
            }
            finally
            {
                IsBusy = false;
                // Because this runs in finally, the alert appears after IsBusy is cleared,
                // whatever the outcome.
                await DialogService.DisplayAlert(AppResources.MmdcClock, message, AppResources.OK);
            }
        }

        private async Task SetTimeCommandHandlerAsync(DateTime dateTime)
        {
            IsBusy = true;

            string message = string.Empty;

            try
            {
                // The cast throws if SendCommand returns another type, and the catch below turns
                // that into the error message.
                DeviceCommand resultCommand =
                    (DeviceCommand) await BleManager.Instance().SendCommand(SelectedDevice,
                        new DeviceCommand(CommandType.SetClock,
                            new List<IDeviceParameter>
                            {
                                new DeviceParameter(1, dateTime, ParameterType.DateTime)
                            }, false));

                if (resultCommand != null && resultCommand.Success && resultCommand.Parameters != null
                                          && resultCommand.Parameters.Count > 0)
                {
                    // The view shows the time the device reports back, not the value that was
                    // sent.
                    DateTime time = (DateTime) resultCommand.Parameters.First().Value;

                    Date = time.Date;
                    Time = time.TimeOfDay;
                    SelectedDevice.CurrentTime = time;

                    message = $"{string.Format(AppResources.MmdcWrite, AppResources.Clock)}";
                }
                else
                {
                    message = $"{string.Format(AppResources.MmdcWriteFailed, AppResources.Clock)}";
                }
            }
            catch (Exception e)
            {
                LogService.Error($"MmdcClockViewModel.SetTimeCommandHandlerAsync", e);
                message = $"{string.Format(AppResources.MmdcWriteError, AppResources.Clock)}";
            }
            finally
            {
                IsBusy = false;
                await DialogService.DisplayAlert(AppResources.MmdcClock, message, AppResources.OK);
            }
        }

        /// <summary>
        /// A missing or unsuccessful reply returns false rather than throwing. Exceptions from
        /// SendCommand reach the caller's catch.
        /// </summary>
        private async Task<bool> GetTimeAsync()
        {
            DeviceCommand resultCommand =
                (DeviceCommand) await BleManager.Instance().SendCommand(SelectedDevice,
                    new DeviceCommand(CommandType.GetClock));

            if (resultCommand != null && resultCommand.Success && resultCommand.Parameters != null
                                      && resultCommand.Parameters.Count > 0)
            {
                DateTime time = (DateTime) resultCommand.Parameters.First().Value;

                Date = time.Date;
                Time = time.TimeOfDay;
                SelectedDevice.CurrentTime = time;

                return true;
            }

            return false;
        }

        private bool OnTimerTick()
        {
            // The change is raised on the main thread so bindings re-read LocalOffset there. This
            // picks up offset changes such as daylight-saving transitions.
            Device.BeginInvokeOnMainThread(() => { OnPropertyChanged(nameof(LocalOffset)); });

            // Returning true keeps Device.StartTimer firing every second.
            return true;
        }

        #endregion
    }
}
