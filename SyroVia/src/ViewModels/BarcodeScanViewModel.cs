/*
 * Backs a barcode dialog that ends by setting Result, either from a live camera scan or from a
 * barcode decoded in a picked image. Both paths check the code with an optional validator passed
 * in as a dialog argument. SetArgumentsAsync has to run before codes arrive for that check to
 * apply; until then every code skips validation. IsProcessingChanged only stores and removes
 * handlers here.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Windows.Input;
using Xamarin.CommunityToolkit.ObjectModel;
using Xamarin.Forms;
using SyroVia.Common;
using SyroVia.Validation;

namespace SyroVia.ViewModels
{
    internal class BarcodeScanViewModel : DialogViewModelBase
    {
        private readonly ICommand _cancelCommand;
        private readonly ICommand _pickImageCommand;
        private readonly ICommand _scanResultCommand;
        private IValueValidator _validator;
        private EventHandler<EventArgs<bool>> _isProcessingChanged;

        public BarcodeScanViewModel()
        {
            _cancelCommand = new Command(OnCancelCommand);
            _pickImageCommand = new AsyncCommand(OnPickImageCommand);
            _scanResultCommand = new Command<ZXing.Result>(OnScanResultCommand);
        }

        public ICommand CancelCommand => _cancelCommand;
	
	    public ICommand PickImageCommand => _pickImageCommand;

	    public ICommand ScanResultCommand => _scanResultCommand;

        internal event EventHandler<EventArgs<bool>> IsProcessingChanged
        {
            add => _isProcessingChanged += value;
            remove => _isProcessingChanged -= value;
        }

        public override Task SetArgumentsAsync(IDictionary<string, object> arguments)
        {
            if (arguments != null && arguments.ContainsKey(DialogParameterNames.Validator))
            {
                // The "as" cast leaves _validator null when the value is not an IValueValidator,
                // which turns validation off. A call without the key keeps any validator set
                // earlier.
                this._validator = arguments[DialogParameterNames.Validator] as IValueValidator;
            }

            return base.SetArgumentsAsync(arguments);
        }

        private void OnCancelCommand()
        {
            Dismiss();
        }

        private async Task OnPickImageCommand()
        {
            var decoder = new BarcodeImageDecoder();
            // A new decoder is made for each pick. A null result, such as from a cancelled pick,
            // is handled by the null-conditional check below.
            var result = await decoder.SelectAndDecodeImage();

            // A cancelled pick, an image with no decodable barcode or a code the validator rejects
            // leaves Result unchanged, so the dialog stays open for another try.
            if (!string.IsNullOrEmpty(result?.Code) && (_validator == null || _validator.Validate(result.Code)))
            {
                Result = result;
            }
        }

        private void OnScanResultCommand(ZXing.Result scanResult)
        {
            // A code the validator rejects is ignored, so the scanner goes on to the next code it
            // sees.
            if (_validator != null && !_validator.Validate(scanResult.Text))
            {
                return;
            }

            // Result is assigned through the main thread, while the validator check above runs on
            // whichever thread invoked the command.
            ThreadHelper.RunOnMainThread(() =>
            {
                Result = new BarcodeScanResult(scanResult.Text);
            });
        }
    }
}
