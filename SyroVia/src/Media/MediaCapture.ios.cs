using System.Collections.Generic;
using System.Threading.Tasks;
using Xamarin.Forms;
using SyroVia.Views;

namespace SyroVia.Media
{
    internal static class MediaCapture
    {
        public static bool IsSupported => Device.RuntimePlatform == "" || Device.RuntimePlatform == "";

        public static Task<CameraCaptureResult> CapturePhotoAsync(CameraCaptureOptions options)
        {
            // The options reach the camera page only under its view model's Options key; the
            // receiving view model must read the same key.
            return NavigationService.Current.ShowAsync<CameraPage, CameraCaptureResult>(
                new Dictionary<string, object>()
                {
                    { ViewModels.CameraPageViewModel.ArgumentNames.Options, options },
                }, true);
        }
    }
}
