/*
 * Drives a camera dialog. Arguments set the flash mode, whether the user may change it, an image
 * size limit and metadata. Each captured photo is stored and shown as a preview until the user
 * retakes it, cancels the dialog, or turns it into a CameraCaptureResult. OnMediaCaptured must run
 * before Save or Use, since both read the stored capture.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Xamarin.Forms;
using SyroVia.Common;
using SyroVia.FormControls.Media;
using SyroVia.Media;

namespace SyroVia.ViewModels
{
    public class CameraPageViewModel : DialogViewModelBase
    {
        /// <summary>
        /// Holds the argument keys read by SetArgumentsAsync.
        /// </summary>
        internal static class ArgumentNames
        {
            internal const string Options = nameof(Options);
        }

        /// <summary>
        /// Flash changes are allowed until capture options say otherwise.
        /// </summary>
        private bool _canChangeFlash = true;
        private bool _showFlashOptions;
        private MediaCapturedEventArgs _media;
        private FlashMode _flashMode;
        private readonly ObservableCollection<MetadataItem> _metadata = new ObservableCollection<MetadataItem>();
        private ImageSource _previewImageSource;
        private int _imageSizeLimit;

        private readonly ICommand _cancelCommand;
        private readonly ICommand _retakeCommand;
        private readonly ICommand _saveCommand;
        private readonly ICommand _toggleFlashCommand;
        private readonly ICommand _toggleFlashOptionsCommand;
        private readonly ICommand _useCommand;

        internal CameraPageViewModel()
        {
            _cancelCommand = new Command(OnCancelCommand);
            _retakeCommand = new Command(OnRetakeCommand);
            _saveCommand = new Command(OnSaveCommand);
            _toggleFlashCommand = new Command<FlashMode>(OnToggleFlashCommand);
            _toggleFlashOptionsCommand = new Command(OnToggleFlashOptionsCommand);
            _useCommand = new Command(OnUseCommand);
        }

        public ICommand CancelCommand => _cancelCommand;

        public bool CanChangeFlash
        {
            get => _canChangeFlash;
            private set => this.SetProperty(ref _canChangeFlash, value);
        }

        public FlashMode FlashMode
        {
            get => _flashMode;
            set
            {
                // The options panel is hidden on every assignment, even an unchanged one, so
                // choosing a mode through ToggleFlashCommand also closes the panel.
                this.SetProperty(ref _flashMode, value);
                ShowFlashOptions = false;
            }
        }

        public int ImageSizeLimit
        {
            get => _imageSizeLimit;
            set => this.SetProperty(ref _imageSizeLimit, value);
        }
	
        public ObservableCollection<MetadataItem> Metadata => _metadata;

	    public ImageSource PreviewImageSource
        {
            get => _previewImageSource;
            set => this.SetProperty(ref _previewImageSource, value);
        }

        public ICommand RetakeCommand => _retakeCommand;

        public ICommand SaveCommand => _saveCommand;

        public bool ShowFlashOptions
        {
            get => _showFlashOptions;
            private set => this.SetProperty(ref _showFlashOptions, value);
        }

        public ICommand ToggleFlashCommand => _toggleFlashCommand;

        public ICommand ToggleFlashOptionsCommand => _toggleFlashOptionsCommand;

        public ICommand UseCommand => _useCommand;

        public override Task SetArgumentsAsync(IDictionary<string, object> arguments)
        {
            // arguments is used without a null check, so callers must pass a dictionary. A value
            // under Options that is not a CameraCaptureOptions is ignored.
            if (arguments.TryGetValue(ArgumentNames.Options, out var options))
            {
                if (options is CameraCaptureOptions captureOptions)
                {
                    // For example, ForcedOn gives FlashMode.On with CanChangeFlash false.
                    // UserChoice gives FlashMode.Auto with CanChangeFlash true.
                    this.FlashMode = GetFlashMode(captureOptions.FlashMode);
                    this.CanChangeFlash = captureOptions.FlashMode == AllowedFlashMode.UserChoice;
                    this.ImageSizeLimit = captureOptions.ImageSizeLimit;

                    // Items are appended to what Metadata already holds, so a second call adds
                    // them again.
                    foreach (var metadataItem in captureOptions.Metadata)
                    {
                        this.Metadata.Add(metadataItem);
                    }
                }
            }
	
            return base.SetArgumentsAsync(arguments);
        }

        internal void OnMediaCaptured(MediaCapturedEventArgs args)
        {
            _media = args;
            // The factory builds a fresh MemoryStream over the same bytes each time the source is
            // loaded, so the preview can be read more than once.
            PreviewImageSource = ImageSource.FromStream(() => new MemoryStream(args.Data));
        }

        private void OnUseCommand()
        {
            if (!Metadata.Any())
            {
                Result = new CameraCaptureResult(_media.Data, _media.Filename, Metadata);
            }
        }

        /// <summary>
        /// UserChoice and ForcedAuto both map to Auto. Only CanChangeFlash tells them apart. Any
        /// other value throws.
        /// </summary>
        private FlashMode GetFlashMode(AllowedFlashMode flashMode)
        {
            switch (flashMode)
            {
                case AllowedFlashMode.UserChoice:
                    return FlashMode.Auto;
                case AllowedFlashMode.ForcedOn:
                    return FlashMode.On;
                case AllowedFlashMode.ForcedOff:
                    return FlashMode.Off;
                case AllowedFlashMode.ForcedAuto:
                    return FlashMode.Auto;
                default:
                    throw new ArgumentOutOfRangeException(nameof(flashMode), flashMode, null);
            }
        }

        private void OnCancelCommand()
        {
            Dismiss();
        }
	
        private void OnRetakeCommand()
        {
            // Clearing both discards the capture, so the preview is empty until the next
            // OnMediaCaptured.
            _media = null;
            PreviewImageSource = null;
        }

        private void OnSaveCommand()
        {
            // Only the first Save creates a result. Later calls keep it unchanged.
            if (Result == null)
            {
                Result = new CameraCaptureResult(_media.Data, _media.Filename, Metadata);
            }
        }

        private void OnToggleFlashCommand(FlashMode flashMode)
        {
            FlashMode = flashMode;
        }

        private void OnToggleFlashOptionsCommand()
        {
            // This only flips visibility. Picking a mode through FlashMode closes the panel again.
            ShowFlashOptions = !ShowFlashOptions;
        }
    }
}
