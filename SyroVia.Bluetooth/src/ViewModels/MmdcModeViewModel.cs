/*
 * Backs a screen that reads and writes a connected device's mode settings over Bluetooth: the
 * current mode, the default mode and a timeout. The constructor fills fixed choice lists. The read
 * and write commands, and OnAppearing when a device is selected, send GetMode or SetMode through
 * BleManager to SelectedDevice. Both paths copy the reply's indexed parameters back into
 * CurrentMode, DefaultMode and Timeout, so those values are always items of the choice lists or
 * numbers from the device. AreButtonsEnabled guards the commands against overlapping runs, IsBusy
 * spans each exchange, and each exchange ends in an alert.
 */
namespace SyroVia.Bluetooth.ViewModels
{
	using System;
	using System.Collections.Generic;
	using System.Collections.ObjectModel;
	using System.Linq;
	using System.Threading.Tasks;
	using System.Windows.Input;
	using Common;
	using Data.Models;
	using Diagnostics;
	using Localisation;
	using Xamarin.Forms;

	public class MmdcModeViewModel : MmdcViewModelBase
	{
		public MmdcModeViewModel()
		{
			this.Modes = new ObservableCollection<KeyValuePair<int, string>>();
			this.Timeouts = new ObservableCollection<int>();

			this.ReadValuesCommand = new Command(
				execute: this.ReadValuesCommand_Execute);

			this.WriteValuesCommand = new Command(
				execute: this.WriteValuesCommand_Execute);

			// Keys 0 to 4 are the numeric mode codes exchanged with the device, and the localised
			// text is only the label; a reported code outside this set makes the Single lookups
			// below throw.
			this.Modes.Clear();
			this.Modes.Add(new KeyValuePair<int, string>(key: 0, value: SyroVia.Localisation.AppResources.Normal));
			this.Modes.Add(new KeyValuePair<int, string>(key: 1, value: SyroVia.Localisation.AppResources.Clinical));
			this.Modes.Add(new KeyValuePair<int, string>(key: 2, value: SyroVia.Localisation.AppResources.Research));
			this.Modes.Add(new KeyValuePair<int, string>(key: 3, value: SyroVia.Localisation.AppResources.Sports));
			this.Modes.Add(new KeyValuePair<int, string>(key: 4, value: SyroVia.Localisation.AppResources.Kiosk));

			this.Timeouts.Clear();

			// Timeout choices run from 1 to 60, which fit in the single byte used when writing.
			for (var i = 1; i <= 60; i++)
			{
				this.Timeouts.Add(i);
			}
		}

		#region Strongly-typed Commands

		/// <summary>
		/// Gets the ReadValuesCommand value.
		/// </summary>
		public ICommand ReadValuesCommand { get; }

		/// <summary>
		/// Gets the WriteValuesCommand value.
		/// </summary>
		public ICommand WriteValuesCommand { get; }

		#endregion

		#region Strongly-typed Properties

		/// <summary>
		/// Gets or sets the Modes value.
		/// </summary>
		public ObservableCollection<KeyValuePair<int, string>> Modes { get; set; }

		/// <summary>
		/// Gets or sets the Timeouts value.
		/// </summary>
		public ObservableCollection<int> Timeouts { get; set; }

		private KeyValuePair<int, string> currentMode;

		/// <summary>
		/// Only the Key of this pair is sent to the device.
		/// </summary>
		public KeyValuePair<int, string> CurrentMode
		{
			get => this.currentMode;

			set => this.SetProperty<KeyValuePair<int, string>>(
				backingStore: ref this.currentMode,
				value: value);
		}

		private KeyValuePair<int, string> defaultMode;

		public KeyValuePair<int, string> DefaultMode
		{
			get => this.defaultMode;

			set => this.SetProperty<KeyValuePair<int, string>>(
				backingStore: ref this.defaultMode,
				value: value);
		}

		private int timeout;

		/// <summary>
		/// Gets or sets the Timeout value.
		/// </summary>
		public int Timeout
		{
			get => this.timeout;

			set => this.SetProperty<int>(
				backingStore: ref this.timeout,
				value: value);
		}

		#endregion

		/// <summary>
		/// Called when the view is appearing.
		/// </summary>
		public override async void OnAppearing()
		{
			base.OnAppearing();

			// Reading needs a target device; without one, the properties keep whatever they
			// already hold.
			if (this.SelectedDevice != null)
			{
				await this.ReadValues();
			}
		}

		private async void ReadValuesCommand_Execute()
		{
			ActivityMonitor.Current.NotifyActivity();

			// Drops taps while another read or write is running: the flag is cleared before the
			// await and restored after it, so a second tap in between returns here.
			if (!this.AreButtonsEnabled)
			{
				return;
			}

			this.AreButtonsEnabled = false;

			await this.ReadValues();

			this.AreButtonsEnabled = true;
		}

		/// <summary>
		/// Reads the values.
		/// </summary>
		/// <returns>A Task.</returns>
		private async Task ReadValues()
		{
			this.IsBusy = true;

			var message = $"{SyroVia.Localisation.AppResources.FailedToSet} {SyroVia.Localisation.AppResources.Mode}.";

			try
			{
				// Success means TryReadValues returned true; an exception that escapes
				// Retryable.Invoke lands in the catch below and is logged.
				var success = await Retryable.Invoke(() => this.TryReadValues(), 2);

				message = success
					? string.Format(SyroVia.Localisation.AppResources.MmdcRead, SyroVia.Localisation.AppResources.Mode)
					: string.Format(SyroVia.Localisation.AppResources.MmdcReadFailed, SyroVia.Localisation.AppResources.Mode);
			}
			catch (Exception ex)
			{
				LogService.Error(Category.Bluetooth, ex);

				message = string.Format(SyroVia.Localisation.AppResources.MmdcReadError, SyroVia.Localisation.AppResources.Mode);
			}
			finally
			{
				this.IsBusy = false;

				// Runs after success, failure or exception alike, so the user gets one alert
				// carrying whichever message was chosen.
				await DialogService.DisplayAlert(SyroVia.Localisation.AppResources.MmdcMode, message, SyroVia.Localisation.AppResources.OK);
			}
		}

		/// <summary>
		/// Tries to read the values from the device.
		/// </summary>
		/// <returns>A Task with the success flag.</returns>
		private async Task<bool> TryReadValues()
		{
			var response = (DeviceCommand)await BleManager.Instance().SendCommand(this.SelectedDevice, new DeviceCommand(CommandType.GetMode));

			// A reply counts only when it reports success and carries at least one parameter, so
			// an empty successful reply yields false.
			if (response?.Success == true && response.Parameters?.Count > 0)
			{
				foreach (var param in response.Parameters)
				{
					// Index 1 is the current mode, 2 the default mode and 3 the timeout, and any
					// other index is ignored. Properties are set as each parameter is handled, so
					// an exception on a later parameter leaves the earlier ones applied.
					switch (param.Index)
					{
						case 1:
							// Single throws if the reported code matches no key; for example, a
							// value of 7 matches none of the keys 0 to 4.
							this.CurrentMode = this.Modes.Single(
								predicate: (kvp) =>
									kvp.Key == Convert.ToInt32(param.Value));

							break;

						case 2:
							this.DefaultMode = this.Modes.Single(
								predicate: (kvp) =>
									kvp.Key == Convert.ToInt32(param.Value));

							break;

						case 3:
							this.Timeout = Convert.ToInt32(param.Value);

							break;
					}
				}

				return true;
			}

			return false;
		}

		private async void WriteValuesCommand_Execute()
		{
			ActivityMonitor.Current.NotifyActivity();

			if (!this.AreButtonsEnabled)
			{
				return;
			}

			this.AreButtonsEnabled = false;

			this.IsBusy = true;

			var message = $"{SyroVia.Localisation.AppResources.FailedToSet} {SyroVia.Localisation.AppResources.Mode}.";

			try
			{
				// Each value goes as a byte at the same index the reply uses. For example, Sports,
				// Normal and 30 are sent as 3 at index 1, 0 at index 2 and 30 at index 3.
				var parameters = new List<IDeviceParameter>
				{
					new DeviceParameter(index: 1, value: this.CurrentMode.Key, type: ParameterType.Byte),
					new DeviceParameter(index: 2, value: this.DefaultMode.Key, type: ParameterType.Byte),
					new DeviceParameter(index: 3, value: this.Timeout, type: ParameterType.Byte),
				};

				var response = (DeviceCommand)await BleManager.Instance().SendCommand(this.SelectedDevice, new DeviceCommand(CommandType.SetMode, parameters));

				if (response?.Success == true && response.Parameters?.Count > 0)
				{
					// The reply's parameters overwrite the values the user edited, so the screen
					// ends up showing what the device reports after the set.
					foreach (var param in response.Parameters)
					{
						switch (param.Index)
						{
							case 1:
								this.CurrentMode = this.Modes.Single(
									predicate: (kvp) =>
										kvp.Key == Convert.ToInt32(param.Value));

								break;

							case 2:
								this.DefaultMode = this.Modes.Single(
									predicate: (kvp) =>
										kvp.Key == Convert.ToInt32(param.Value));

								break;

							case 3:
								this.Timeout = Convert.ToInt32(param.Value);

								break;
						}
					}

					message = string.Format(SyroVia.Localisation.AppResources.MmdcWrite, SyroVia.Localisation.AppResources.Mode);
				}
				else
				{
					message = string.Format(SyroVia.Localisation.AppResources.MmdcWriteFailed, SyroVia.Localisation.AppResources.Mode);
				}
			}
			catch (Exception ex)
			{
				LogService.Error(Category.Bluetooth, ex);

				message = string.Format(SyroVia.Localisation.AppResources.MmdcWriteError, SyroVia.Localisation.AppResources.Mode);
			}
			finally
			{
				this.IsBusy = false;

				await DialogService.DisplayAlert(SyroVia.Localisation.AppResources.MmdcMode, message, SyroVia.Localisation.AppResources.OK);
			}

			// Reached only after the alert is awaited, so the buttons stay disabled until the
			// dialog call completes.
			this.AreButtonsEnabled = true;
		}
	}
}
