/*
 * Backs a dialog of options for the selected Bluetooth device. Each bound command either opens
 * another dialog page for that device or sends a device command through BleManager and reports the
 * result in an alert. Every handler first records activity. It then uses the inherited
 * AreButtonsEnabled flag as a gate: the flag is cleared before awaiting and set again afterwards,
 * so taps made meanwhile are ignored. The clear and reset handlers ask for confirmation first and
 * show BusyMessage with IsBusy while the device answers.
 */
using System;
using System.Windows.Input;

using Xamarin.Forms;

using SyroVia.Data.Models;
using SyroVia.Localisation;

namespace SyroVia.Bluetooth.ViewModels
{
  /// <summary>
  /// Dialog view model for Mmdc configuration.
  /// </summary>
  public class MmdcOptionsViewModel : MmdcViewModelBase
  {
    /// <summary>
    /// Text for the busy indicator; the clear and reset handlers set it just before turning IsBusy
    /// on, so it names the running operation.
    /// </summary>
    private string busyMessage;

    /// <summary>
    /// Each command is created once in the constructor and returned by a read-only property, so
    /// bindings always get the same instance.
    /// </summary>
    private readonly ICommand configurationCommand;
    private readonly ICommand modeCommand;
    private readonly ICommand ioCommand;
    private readonly ICommand clockCommand;
    private readonly ICommand clearMeasurementsCommand;
    private readonly ICommand appModeCommand;
    private readonly ICommand resetCommand;

    //
    // Constructors
    //
    public MmdcOptionsViewModel()
    {
      configurationCommand = new Command(ConfigurationList);
      modeCommand = new Command(ModeList);
      ioCommand = new Command(IoList);
      clockCommand = new Command(ClockList);
      clearMeasurementsCommand = new Command(ClearMeasurements);
      appModeCommand = new Command(AppModeList);
      resetCommand = new Command(ResetDevice);

      IsBusy = false;

      // Starts as the reset text; ClearMeasurements replaces it and ResetDevice sets it again
      // before each use.
      BusyMessage = AppResources.ResettingDevice;
    }

    //
    // Properties.
    //
    // Commands
    public ICommand ConfigurationCommand { get { return configurationCommand; } }
    public ICommand ModeCommand { get { return modeCommand; } }
    public ICommand IoCommand { get { return ioCommand; } }
    public ICommand ClockCommand { get { return clockCommand; } }
    public ICommand ClearMeasurementsCommand { get { return clearMeasurementsCommand; } }
    public ICommand AppModeCommand { get { return appModeCommand; } }
    public ICommand ResetCommand { get { return resetCommand; } }


    public string BusyMessage
    {
      get { return busyMessage; }
      set { SetProperty(ref busyMessage, value); }
    }

    //
    // Command methods
    //
    private async void ConfigurationList()
    {
      // Called before the gate check, so even an ignored tap counts as activity.
      ActivityMonitor.Current.NotifyActivity();

      if (AreButtonsEnabled)
      {
        AreButtonsEnabled = false;

        // Passes the device under the key that MmdcViewModelBase.SetArgumentsAsync reads; buttons
        // stay disabled until the task from ShowAsync completes.
        await NavigationService.Current.ShowAsync<Views.MmdcConfigurationView>(new System.Collections.Generic.Dictionary<string, object> { { bd.rr(-1123289483), SelectedDevice }});

        AreButtonsEnabled = true;
      }
    }

    /// <summary>
    /// Same as ConfigurationList except for the page type opened; IoList, ClockList and AppModeList
    /// follow it too.
    /// </summary>
    private async void ModeList()
    {
      ActivityMonitor.Current.NotifyActivity();

      if (AreButtonsEnabled)
      {
        AreButtonsEnabled = false;

        await NavigationService.Current.ShowAsync<Views.MmdcModeView>(new System.Collections.Generic.Dictionary<string, object> { { bd.rr(-1123289483), SelectedDevice } });

        AreButtonsEnabled = true;
      }
    }

    private async void IoList()
    {
      ActivityMonitor.Current.NotifyActivity();

      if (AreButtonsEnabled)
      {
        AreButtonsEnabled = false;

        await NavigationService.Current.ShowAsync<Views.MmdcIoView>(new System.Collections.Generic.Dictionary<string, object> { { bd.rr(-1123289483), SelectedDevice } });

        AreButtonsEnabled = true;
      }
    }

    private async void ClockList()
    {
      ActivityMonitor.Current.NotifyActivity();

      if (AreButtonsEnabled)
      {
        AreButtonsEnabled = false;

        await NavigationService.Current.ShowAsync<Views.MmdcClockView>(new System.Collections.Generic.Dictionary<string, object> { { bd.rr(-1123289483), SelectedDevice } });

        AreButtonsEnabled = true;
      }
    }

    private async void ClearMeasurements()
    {
      ActivityMonitor.Current.NotifyActivity();

      if (AreButtonsEnabled)
      {
        AreButtonsEnabled = false;

        // Defaults to the failure text; only a fully successful query followed by a clear replaces
        // it, so any null, failed or short reply ends in the failure alert.
        string message = AppResources.DeviceClearFailed;

        // Answering No skips all device work, the busy indicator and the result alert; only the
        // buttons are re-enabled.
        if (await DialogService.DisplayAlert(AppResources.MmdcClearMeasurements, AppResources.ClearMeasurementsWarning, AppResources.Yes, AppResources.No))
        {
          BusyMessage = AppResources.ClearingDevice;
          IsBusy = true;

          // First queries the device for its measurement counts; the reply must be non-null,
          // successful and carry exactly four parameters before indices 2 and 3 are read.
          DeviceCommand clearResponse = (DeviceCommand)await BleManager.Instance().SendCommand(SelectedDevice, new DeviceCommand(CommandType.NumberOfMeasurements));

          if ((clearResponse != null) && clearResponse.Success && (clearResponse.Parameters != null) && (clearResponse.Parameters.Count == 4))
          {
            int members = Convert.ToInt32(clearResponse.Parameters[2].Value);
            int blocks = Convert.ToInt32(clearResponse.Parameters[3].Value);

            // With zero or negative members no clear is sent and the failure text is shown.
            if (members > 0)
            {
              System.Collections.Generic.List<IDeviceParameter> clearParameters = new System.Collections.Generic.List<IDeviceParameter>();

              clearParameters.Add(new DeviceParameter(1, 1, ParameterType.UInt16));
              // The clear request holds two UInt16 parameters, the second carrying the members
              // count from the query.
              clearParameters.Add(new DeviceParameter(2, members, ParameterType.UInt16));

              DeviceCommand clear = (DeviceCommand)await BleManager.Instance().SendCommand(SelectedDevice, new DeviceCommand(CommandType.ClearMeasurements, clearParameters));

              // Counts as cleared only if the reply succeeded and its first parameter converts to
              // a positive integer.
              if ((clear != null) && clear.Success && (clear.Parameters != null) && (clear.Parameters.Count > 0) && (Convert.ToInt32(clear.Parameters[0].Value) > 0))
              {
                // Example: members 3 and blocks 5 append 15 plus the Measurements text, formatted
                // with the pattern returned by bd.rr(-1123317276).
                message = AppResources.DeviceCleared + string.Format(bd.rr(-1123317276), blocks * members, AppResources.Measurements);
              }
            }
          }

          await DialogService.DisplayAlert(AppResources.MmdcClearMeasurements, message, AppResources.OK);

          // IsBusy is cleared only after the awaited result alert completes.
          IsBusy = false;
        }

        // Runs on both the confirm and the decline paths.
        AreButtonsEnabled = true;
      }
    }

    private async void AppModeList()
    {
      ActivityMonitor.Current.NotifyActivity();

      if (AreButtonsEnabled)
      {
        AreButtonsEnabled = false;

        await NavigationService.Current.ShowAsync<Views.MmdcAppModeView>(new System.Collections.Generic.Dictionary<string, object> { { bd.rr(-1123289483), SelectedDevice } });

        AreButtonsEnabled = true;
      }
    }

    private async void ResetDevice()
    {
      ActivityMonitor.Current.NotifyActivity();

      if (AreButtonsEnabled)
      {
        AreButtonsEnabled = false;

        string message = AppResources.DeviceResetFailed;

        if (await DialogService.DisplayAlert(AppResources.MmdcReset, AppResources.ResetWarning, AppResources.Yes, AppResources.No))
        {
          BusyMessage = AppResources.ResettingDevice;
          IsBusy = true;

          // Sends a single Reset command without parameters.
          DeviceCommand resetCommand = (DeviceCommand)await BleManager.Instance().SendCommand(SelectedDevice, new DeviceCommand(CommandType.Reset));

          // Success needs the first reply parameter to equal exactly 1; any other value, for
          // example 2, keeps the failure text.
          if ((resetCommand != null) && resetCommand.Success && (resetCommand.Parameters != null) && (resetCommand.Parameters.Count > 0) && (Convert.ToInt32(resetCommand.Parameters[0].Value) == 1))
          {
            message = AppResources.DeviceReset;
          }

          await DialogService.DisplayAlert(AppResources.MmdcReset, message, AppResources.OK);

          IsBusy = false;
        }

        AreButtonsEnabled = true;
      }
    }
  }
}
