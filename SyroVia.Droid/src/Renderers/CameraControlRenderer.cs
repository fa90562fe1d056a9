/*
 * Hosts a CameraControlView for a CameraControl. Capture requests flow from the shared control to
 * the native view, and captured media comes back to the control as an event.
 */
using System;
using System.ComponentModel;
using Android.Content;
using Xamarin.Forms.Platform.Android;
using SyroVia.Controls;
using SyroVia.Droid.Controls;
using SyroVia.Media;

namespace SyroVia.Droid.Renderers
{
    public class CameraControlRenderer : Xamarin.Forms.Platform.Android.AppCompat.ViewRenderer<CameraControl, CameraControlView>
    {
        public CameraControlRenderer(Context context) : base(context)
        {
        }

        protected override void OnElementChanged(ElementChangedEventArgs<CameraControl> e)
        {
            base.OnElementChanged(e);

            if (Control == null)
            {
                // The native view is created and initialised only once. Its callback hands each
                // capture's data and file name to the element, passing data for both of the first
                // two arguments.
                SetNativeControl(new CameraControlView(Context, (data, filename) =>
                {
                    Element.NotifyMediaCaptured(new MediaCapturedEventArgs(data, data, filename));
                }));

                Control.Initialise();
            }

            // Subscribing the new element and unsubscribing the old one stops a replaced element
            // from triggering captures on this view.
            if (e.NewElement != null)
            {
                e.NewElement.CaptureRequested += ElementOnCaptureRequested;
                Control.FlashMode = e.NewElement.FlashMode;
            }

            if (e.OldElement != null)
            {
                e.OldElement.CaptureRequested -= ElementOnCaptureRequested;
            }
        }

        void ElementOnCaptureRequested(object sender, EventArgs e)
        {
            Control.CaptureImage();
        }

        protected override void OnElementPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            base.OnElementPropertyChanged(sender, e);
            // Keeps the native flash mode in step with the element after the initial copy made
            // when the element was attached.
            if (e.PropertyName == CameraControl.FlashModeProperty.PropertyName)
                Control.FlashMode = Element.FlashMode;
        }
    }
}
