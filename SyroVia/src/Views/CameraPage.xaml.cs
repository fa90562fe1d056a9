/*
 * Runs a portrait-only camera dialog: the capture button asks CameraControl for an image, the
 * control's captured-media event goes on to CameraPageViewModel, and the Preview element is slid
 * in or out by changing its translation offset.
 */
using System;
using System.Runtime.CompilerServices;
using SyroVia.Controls;
using SyroVia.Media;
using SyroVia.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using SyroVia.Converters;

namespace SyroVia.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class CameraPage : DialogViewBase
    {
        public override DeviceOrientations SupportedOrientations 
            => DeviceOrientations.Portrait;
        
        public CameraPage ()
        {
            InitializeComponent ();
            
            ViewModel = new CameraPageViewModel();
        }

        private void Capture (object sender, EventArgs e)
        {
            CameraControl.CaptureImage();
        }
        
        /// <summary>
        /// The cast throws if ViewModel is set to any other type.
        /// </summary>
        private void OnMediaCaptured (object sender, MediaCapturedEventArgs e)
        {
            ((CameraPageViewModel)ViewModel).OnMediaCaptured(e);
        }

        private void OnPreviewTapped (object sender, EventArgs e)
        {
            // Offsets Preview upward by its own height, using the default duration.
            Preview.TranslateTo(
                Preview.X, 
                -Preview.Height, 
                easing: Easing.SpringIn);
        }

        private void ClosePreview(object sender, EventArgs e)
        {
            // Offsets Preview downward by the page's height over 150 ms.
            Preview.TranslateTo(
                Preview.X, 
                Height, 
                150,
                Easing.SpringIn);
        }
    }
}
