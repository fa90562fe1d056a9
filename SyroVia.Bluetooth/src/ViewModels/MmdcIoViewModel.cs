/*
 * Reads a machine's digital input and output states over Bluetooth into two observable lists, and
 * writes the edited states back in batches. A read clears both lists, runs ReadIoAsync through
 * Retryable.Invoke and reports the outcome in a dialog; it runs when the page appears with a
 * device selected and from the read command. A write sends all inputs, then all outputs, as SetIO
 * commands of up to five parameters each, and refills each list from the states the device echoes
 * back. Both commands use AreButtonsEnabled to refuse a second operation while one is running, and
 * IsBusy to show progress.
 */
using System;
using System.Threading.Tasks;
using System.Collections.ObjectModel;
using System.Collections.Generic;
using System.Windows.Input;
using Xamarin.Forms;
using SyroVia.Bluetooth.ViewModels;
using SyroVia.Common;
using SyroVia.Data.Models;
using SyroVia.Diagnostics;
using SyroVia.Localisation;
using SyroVia.ViewModels;
namespace SyroVia.Bluetooth.ViewModels
{
    /// <summary>
    /// The view model for I/O.
    /// <para>
    /// I/O = input/output component of a machine.
    /// </para>
    /// </summary>
    public class MmdcIoViewModel : MmdcViewModelBase
    {
        private readonly ICommand readValuesCommand;
        private readonly ICommand writeValuesCommand;
        /// <summary>
        /// Both lists are created once in the constructor, and the methods here clear and refill
        /// them rather than replacing them, so bindings keep the same instances.
        /// </summary>
        private ObservableCollection<IoValue> inputValues;
        private ObservableCollection<IoValue> outputValues;

        /// <summary>
        /// Initializes a new instance of the <see cref="MmdcIoViewModel"/> class.
        /// </summary>
        public MmdcIoViewModel()
        {
            InputValues = new ObservableCollection<IoValue>();
            OutputValues = new ObservableCollection<IoValue>();
            // The handlers are async void, so the Command returns at their first await;
            // overlapping runs are blocked by the AreButtonsEnabled check inside each handler, not
            // by CanExecute.
            readValuesCommand = new Command(OnReadValuesAsync);
            writeValuesCommand = new Command(OnWriteValuesAsync);
        }

        /// <summary>
        /// Gets the read values command.
        /// </summary>
        public ICommand ReadValuesCommand => readValuesCommand;

        /// <summary>
        /// Gets the write values command.
        /// </summary>
        public ICommand WriteValuesCommand => writeValuesCommand;

        /// <summary>
        /// Gets or sets the values for the inputs.
        /// </summary>
        public ObservableCollection<IoValue> InputValues { get => inputValues; set => inputValues = value; }

        /// <summary>
        /// Gets or sets the values for the outputs.
        /// </summary>
        public ObservableCollection<IoValue> OutputValues { get => outputValues; set => outputValues = value; }

        /// <inheritdoc/>
        public override async void OnAppearing()
        {
            base.OnAppearing();
            // With no selected device nothing is queried, so the lists stay as they are and no
            // dialog appears.
            if (SelectedDevice != null)
            {
                await OnRefreshValuesAsync();
            }
        }

        /// <summary>
        /// Reads the I/O values from the machine.
        /// </summary>
        /// <returns>The task to await.</returns>
        private async Task<bool> ReadIoAsync()
        {
            DeviceCommand response = (DeviceCommand)await BleManager.Instance().SendCommand(SelectedDevice, new DeviceCommand(CommandType.GetIO, null, false));
            // A missing, failed or empty reply returns false and leaves the lists untouched.
            if ((response != null) && response.Success && (response.Parameters != null) && (response.Parameters.Count > 0))
            {
                // Cleared again so that a successful read fully replaces the lists; each reply
                // parameter is sorted by its IsInput flag.
                InputValues.Clear();
                OutputValues.Clear();
                foreach (IDeviceParameter parameter in response.Parameters)
                {
                    // Convert.ToBoolean maps zero to false and any other numeric value to true.
                    IoValue ioValue = new IoValue(parameter.Index, Convert.ToBoolean(parameter.Value));
                    if (parameter.IsInput)
                    {
                        InputValues.Add(ioValue);
                    }
                    else
                    {
                        OutputValues.Add(ioValue);
                    }
                }

                return true;
            }

            return false;
        }

        /// <summary>
        /// Executes when the read values command is executed.
        /// </summary>
        private async void OnReadValuesAsync()
        {
            ActivityMonitor.Current.NotifyActivity();
            // A tap while another read or write is running returns at once; activity is still
            // recorded first.
            if (!AreButtonsEnabled)
            {
                return;
            }

            AreButtonsEnabled = false;
            // OnRefreshValuesAsync awaits its alert, so the buttons come back only after the user
            // closes the dialog.
            await OnRefreshValuesAsync();
            AreButtonsEnabled = true;
        }

        /// <summary>
        /// Executes when the write values command is executed.
        /// </summary>
        private async void OnWriteValuesAsync()
        {
            ActivityMonitor.Current.NotifyActivity();
            if (!AreButtonsEnabled)
            {
                return;
            }

            AreButtonsEnabled = false;
            string message = string.Empty;
            bool success = true;
            try
            {
                IsBusy = true;
                // The inputs are copied into an array before sending, so the loop walks a fixed
                // snapshot across the awaited sends.
                IoValue[] values = new IoValue[InputValues.Count];
                List<IoValue> inputResults = new List<IoValue>();
                InputValues.CopyTo(values, 0);
                // batchCount counts items in the current batch and sentCount counts items already
                // sent; a batch goes out when it holds five items or holds the last item. With 12
                // inputs it sends after items 5, 10 and 12 (10 + 2 = 12), giving batches of 5, 5
                // and 2. With no inputs, nothing is sent, success stays true and the message stays
                // empty.
                int batchCount = 0;
                int sentCount = 0;
                // The command object is reused, but its Parameters list is replaced at the start
                // of each batch, so each send carries only that batch.
                DeviceCommand command = new DeviceCommand(CommandType.SetIO, null, false);
                foreach (IoValue inputValue in values)
                {
                    batchCount++;
                    if (batchCount == 1)
                    {
                        command.Parameters = new List<IDeviceParameter>();
                    }

                    if (batchCount <= 5)
                    {
                        // The true flag marks the parameter as an input. An ID that doesn't fit in
                        // a byte makes Convert.ToByte throw, which ends in the catch below.
                        command.Parameters.Add(new DeviceParameter(Convert.ToByte(inputValue.ID), Convert.ToByte(inputValue.Value), true));
                    }

                    if ((batchCount != 5) && ((sentCount + batchCount) != values.Length))
                    {
                        continue;
                    }

                    sentCount += batchCount;
                    batchCount = 0;
                    IDeviceCommand response = await BleManager.Instance().SendCommand(SelectedDevice, command);
                    // The message is overwritten by every batch, so the last batch decides the
                    // dialog text. A failed batch stops the loop and also skips all output
                    // batches.
                    if ((response != null) && response.Success && (response.Parameters != null) && (response.Parameters.Count > 0))
                    {
                        foreach (IDeviceParameter parameter in response.Parameters)
                        {
                            IoValue ioValue = new IoValue(parameter.Index, Convert.ToBoolean(parameter.Value));
                            inputResults.Add(ioValue);
                        }

                        message = string.Format(AppResources.MmdcWrite, AppResources.IO);
                    }
                    else
                    {
                        message = string.Format(AppResources.MmdcWriteFailed, AppResources.IO);
                        success = false;
                        break;
                    }
                }

                values = null;
                if (success)
                {
                    // The list is refilled from the echoed states, not from what was sent, so it
                    // shows whatever the device reports. It is skipped only when there were no
                    // inputs.
                    if (InputValues.Count > 0)
                    {
                        InputValues.Clear();
                        foreach (IoValue value in inputResults)
                        {
                            InputValues.Add(value);
                        }
                    }

                    // Outputs use the same batching, with the flag false to mark output
                    // parameters.
                    values = new IoValue[OutputValues.Count];
                    List<IoValue> outputResults = new List<IoValue>();
                    OutputValues.CopyTo(values, 0);
                    batchCount = 0;
                    sentCount = 0;
                    command = new DeviceCommand(CommandType.SetIO, null, false);
                    foreach (IoValue outputValue in values)
                    {
                        batchCount++;
                        if (batchCount == 1)
                        {
                            command.Parameters = new List<IDeviceParameter>();
                        }

                        if (batchCount <= 5)
                        {
                            command.Parameters.Add(new DeviceParameter(Convert.ToByte(outputValue.ID), Convert.ToByte(outputValue.Value), false));
                        }

                        if ((batchCount != 5) && ((sentCount + batchCount) != values.Length))
                        {
                            continue;
                        }

                        sentCount += batchCount;
                        batchCount = 0;
                        IDeviceCommand response = await BleManager.Instance().SendCommand(SelectedDevice, command);
                        if ((response != null) && response.Success && (response.Parameters != null) && (response.Parameters.Count > 0))
                        {
                            foreach (IDeviceParameter parameter in response.Parameters)
                            {
                                IoValue ioValue = new IoValue(parameter.Index, Convert.ToBoolean(parameter.Value));
                                outputResults.Add(ioValue);
                            }

                            message = string.Format(AppResources.MmdcWrite, AppResources.IO);
                        }
                        else
                        {
                            message = string.Format(AppResources.MmdcWriteFailed, AppResources.IO);
                            success = false;
                            break;
                        }
                    }

                    values = null;
                    // The inputs were already replaced above, so if an output batch fails, the
                    // inputs show the device's states and the outputs keep their edited values.
                    if (success && OutputValues.Count > 0)
                    {
                        OutputValues.Clear();
                        foreach (IoValue value in outputResults)
                        {
                            OutputValues.Add(value);
                        }
                    }

                    values = null;
                    outputResults = null;
                }

                values = null;
                inputResults = null;
                command = null;
            }
            catch (Exception ex)
            {
                // An exception, such as a failed send or a byte conversion, sets the error message
                // and is not rethrown. Lists already refilled before the exception keep their new
                // contents.
                LogService.Error(ProtectedStrings.Get(-1123316960), ex);
                message = string.Format(AppResources.MmdcWriteError, AppResources.IO);
            }

            // The alert is shown after every write attempt, including one that sent nothing, in
            // which case the message is empty.
            IsBusy = false;
            await DialogService.DisplayAlert(AppResources.MmdcIo, message, AppResources.OK);
            AreButtonsEnabled = true;
        }

        /// <summary>
        /// Reads the I/O values and shows the result.
        /// </summary>
        /// <returns>The task to await.</returns>
        private async Task OnRefreshValuesAsync()
        {
            IsBusy = true;
            string message = string.Empty;
            try
            {
                try
                {
                    // The lists are emptied before the read, so if every attempt fails they stay
                    // empty rather than showing stale states.
                    InputValues.Clear();
                    OutputValues.Clear();
                    // Retryable.Invoke runs ReadIoAsync with the argument 2 and returns the
                    // overall success flag that selects the message.
                    bool success = await Retryable.Invoke(ReadIoAsync, 2);
                    message = success ? string.Format(AppResources.MmdcRead, AppResources.IO) : string.Format(AppResources.MmdcReadFailed, AppResources.IO);
                }
                catch (Exception localException)
                {
                    LogService.Error(ProtectedStrings.Get(-1123317528), localException);
                    message = string.Format(AppResources.MmdcReadError, AppResources.IO);
                }
            }
            finally
            {
                // The finally block clears IsBusy and shows the alert even if building the message
                // throws; the alert is awaited, so callers resume only after it closes.
                IsBusy = false;
                await DialogService.DisplayAlert(AppResources.MmdcIo, message, AppResources.OK);
            }
        }
    }
}
