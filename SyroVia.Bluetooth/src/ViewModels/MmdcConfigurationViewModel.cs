/*
 * Reads and writes a selected device's configuration values over Bluetooth and shows them as an
 * observable list of text entries. Reading sends one GetConfiguration command through
 * Retryable.Invoke and fills the list from the returned parameters. Writing sends one
 * SetConfiguration command per entry, collects the parameters each reply carries, and replaces the
 * list with them. Both paths set IsBusy while working and report the outcome in an alert. The
 * button handlers use AreButtonsEnabled as a guard, so a tap that arrives while work is running is
 * ignored.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Xamarin.Forms;
using SyroVia.Common;
using SyroVia.Data.Models;
using SyroVia.Diagnostics;
using SyroVia.Localisation;

namespace SyroVia.Bluetooth.ViewModels
{
    public class MmdcConfigurationViewModel : MmdcViewModelBase
    {
        /// <summary>
        /// Both commands are created once in the constructor and bound by the view. They run the
        /// async void handlers below.
        /// </summary>
        private readonly ICommand readValuesCommand;
        private readonly ICommand writeValuesCommand;
        /// <summary>
        /// Reads and writes clear and refill this same instance rather than assigning a new one. A
        /// view bound to it follows the changes through collection notifications.
        /// </summary>
        private ObservableCollection<ConfigurationValue> configurationValues;

        public MmdcConfigurationViewModel()
        {
            ConfigurationValues = new ObservableCollection<ConfigurationValue>();
            readValuesCommand = new Command(ReadValues);
            writeValuesCommand = new Command(WriteValues);
        }

        public ICommand ReadValuesCommand { get => readValuesCommand; }
        public ICommand WriteValuesCommand { get => writeValuesCommand; }
        public ObservableCollection<ConfigurationValue> ConfigurationValues { get => configurationValues; set => configurationValues = value; }

        /// <summary>
        /// The automatic read runs only when a device is already selected. It does not disable the
        /// buttons, unlike the command path.
        /// </summary>
        public override async void OnAppearing()
        {
            base.OnAppearing();

            if (SelectedDevice != null)
            {
                await ReadValuesAsync();
            }
        }

        /// <summary>
        /// Disabling the buttons before awaiting means a repeated tap skips the body instead of
        /// starting a second, overlapping read.
        /// </summary>
        private async void ReadValues()
        {
            ActivityMonitor.Current.NotifyActivity();

            if (AreButtonsEnabled)
            {
                AreButtonsEnabled = false;

                await ReadValuesAsync();

                AreButtonsEnabled = true;
            }
        }

        private async void WriteValues()
        {
            ActivityMonitor.Current.NotifyActivity();

            if (AreButtonsEnabled)
            {
                string message = "";

                try
                {
                    try
                    {
                        AreButtonsEnabled = false;
                        IsBusy = true;

                        // The loop awaits a send on each pass, so it enumerates this array copy
                        // rather than the live collection.
                        ConfigurationValue[] values = new ConfigurationValue[ConfigurationValues.Count];
                        List<ConfigurationValue> newValues = new List<ConfigurationValue>();

                        ConfigurationValues.CopyTo(values, 0);

                        foreach (var configValue in values)
                        {
                            var command = new DeviceCommand(CommandType.SetConfiguration, null, false);
                            command.Parameters = new List<IDeviceParameter>();
                            // Each command carries exactly one parameter. Its text is converted to
                            // an object of the entry's declared type.
                            command.Parameters.Add(new DeviceParameter(configValue.ID, ConvertValue(configValue.Value, configValue.Type), configValue.Type));

                            IDeviceCommand result = await BleManager.Instance().SendCommand(SelectedDevice, command);

                            if (result != null && result.Success && result.Parameters != null && result.Parameters.Count > 0)
                            {
                                foreach (var parameter in result.Parameters)
                                {
                                    // The rebuilt list holds what the device sent back, not the
                                    // text the user entered.
                                    newValues.Add(new ConfigurationValue(parameter.Index, GetConfigurationItemName(parameter.Index), parameter.Value.ToString(), parameter.Type));
                                }

                                // This is overwritten on every pass, so after a full loop it
                                // reflects the last item.
                                message = string.Format(AppResources.MmdcWrite, AppResources.Configuration);
                            }
                            else
                            {
                                message = string.Format(AppResources.MmdcWriteFailed, AppResources.Configuration);
                                // The break skips the remaining items, and newValues keeps only
                                // the replies received before the failure.
                                break;
                            }
                        }

                        // This runs after a failed write as well. For example, with eight entries
                        // and a failure on the third, the list ends up showing two entries. If an
                        // exception is thrown, this line is not reached and the list is left
                        // untouched.
                        ConfigurationValues.Clear();

                        foreach (var configValue in newValues)
                        {
                            ConfigurationValues.Add(configValue);
                        }
                    }
                    catch (Exception e)
                    {
                        LogService.Error("Error writing configuration values", e);
                        message = string.Format(AppResources.MmdcWriteError, AppResources.Configuration);
                    }
                }
                finally
                {
                    IsBusy = false;
                    // With an empty list the loop never runs, so the alert shows an empty message.
                    await DialogService.DisplayAlert(AppResources.MmdcConfiguration, message, AppResources.OK);

                    // The buttons come back only after the awaited alert completes.
                    AreButtonsEnabled = true;
                }
            }
        }

        /// <summary>
        /// Returns false on a null reply, an unsuccessful reply, or a reply without parameters. It
        /// adds entries only on success and never clears the list, so the caller clears it first.
        /// </summary>
        private async Task<bool> ReadConfigurationValuesAsync()
        {
            IDeviceCommand result = await BleManager.Instance().SendCommand(SelectedDevice, new DeviceCommand(CommandType.GetConfiguration, null, false));

            if (result != null && result.Success && result.Parameters != null && result.Parameters.Count > 0)
            {
                foreach (var parameter in result.Parameters)
                {
                    ConfigurationValues.Add(new ConfigurationValue(parameter.Index, GetConfigurationItemName(parameter.Index), parameter.Value.ToString(), parameter.Type));
                }

                return true;
            }

            return false;
        }

        private async Task ReadValuesAsync()
        {
            IsBusy = true;

            string message = "";

            try
            {
                try
                {
                    // The list must be emptied here because the read method only appends to it.
                    ConfigurationValues.Clear();

                    bool success = await Retryable.Invoke(ReadConfigurationValuesAsync, 2);

                    message = success ? string.Format(AppResources.MmdcRead, AppResources.Configuration) : string.Format(AppResources.MmdcReadFailed, AppResources.Configuration);
                }
                catch (Exception e)
                {
                    LogService.Error("Error reading configuration values", e);
                    message = string.Format(AppResources.MmdcReadError, AppResources.Configuration);
                }
            }
            finally
            {
                IsBusy = false;
                await DialogService.DisplayAlert(AppResources.MmdcConfiguration, message, AppResources.OK);
            }
        }

        /// <summary>
        /// Text that fails to parse becomes zero, for example "abc" as Int32 gives 0, while "42"
        /// gives 42. The TryParse calls pass no format provider, so the current culture decides the
        /// decimal separator. String and unknown types pass the text through unchanged.
        /// </summary>
        private static object ConvertValue(string value, ParameterType type)
        {
            switch (type)
            {
                case ParameterType.Int32:
                    if (int.TryParse(value, out int intResult))
                    {
                        return intResult;
                    }
                    return 0;

                case ParameterType.Float16:
                    if (float.TryParse(value, out float floatResult))
                    {
                        return floatResult;
                    }
                    return 0f;

                case ParameterType.Int16:
                    if (short.TryParse(value, out short shortResult))
                    {
                        return shortResult;
                    }
                    return 0;

                case ParameterType.Byte:
                    if (byte.TryParse(value, out byte byteResult))
                    {
                        return byteResult;
                    }
                    return 0;

                case ParameterType.UInt16:
                    if (ushort.TryParse(value, out ushort ushortResult))
                    {
                        return ushortResult;
                    }
                    return 0;

                case ParameterType.Float32:
                    if (double.TryParse(value, out double doubleResult))
                    {
                        return doubleResult;
                    }
                    return 0d;

                case ParameterType.String:
                default:
                    return value;
            }
        }

        /// <summary>
        /// Indices 1 through 8 map to localized labels. Indices 4 to 7 reuse two labels and tell
        /// them apart by the appended suffix. Any other index is shown as its number, so 9 becomes
        /// "9".
        /// </summary>
        private static string GetConfigurationItemName(int index)
        {
            switch (index)
            {
                case 1:
                    return AppResources.MmdcDeviceName;

                case 2:
                    return AppResources.MmdcManufacturerName;

                case 3:
                    return AppResources.MmdcModelName;

                case 4:
                    return AppResources.MmdcDiscoveryInterval + "(iBeacon)";

                case 5:
                    return AppResources.MmdcDiscoveryTimeout + "(iBeacon)";

                case 6:
                    return AppResources.MmdcDiscoveryInterval + "(Native)";

                case 7:
                    return AppResources.MmdcDiscoveryTimeout + "(Native)";

                case 8:
                    return AppResources.MmdcDisconnectInactivity;

                default:
                    return index.ToString();
            }
        }
    }
}
