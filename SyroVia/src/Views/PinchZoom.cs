using System;
using Xamarin.Forms;

namespace SyroVia.Views
{
    /// <summary>
    /// Wraps one view and zooms it with a pinch; the content never shrinks below its own size and
    /// is kept inside the container while zoomed.
    /// </summary>
    public class PinchZoom : ContentView
    {
        private double _startScale = 1;
        private double _currentScale = 1;
        private double _xOffset;
        private double _yOffset;

        public PinchZoom()
        {
            var pinchGesture = new PinchGestureRecognizer();
            pinchGesture.PinchUpdated += OnPinchUpdated;
            GestureRecognizers.Add(pinchGesture);
        }

        private void OnPinchUpdated(object sender, PinchGestureUpdatedEventArgs e)
        {
            if (Content == null)
            {
                return;
            }

            switch (e.Status)
            {
                case GestureStatus.Started:
                    _startScale = Content.Scale;
                    Content.AnchorX = 0;
                    Content.AnchorY = 0;
                    break;

                case GestureStatus.Running:
                    _currentScale = Math.Max(1, _currentScale + (e.Scale - 1) * _startScale);

                    // The content point under the pinch origin when the pinch started stays under it:
                    // with the anchor at 0, a point p shows at translation + scale * p.
                    var ratio = _currentScale / _startScale;
                    var originX = e.ScaleOrigin.X * Width;
                    var originY = e.ScaleOrigin.Y * Height;
                    var targetX = originX - (originX - _xOffset) * ratio;
                    var targetY = originY - (originY - _yOffset) * ratio;

                    Content.TranslationX = Math.Min(0, Math.Max(targetX, -Content.Width * (_currentScale - 1)));
                    Content.TranslationY = Math.Min(0, Math.Max(targetY, -Content.Height * (_currentScale - 1)));
                    Content.Scale = _currentScale;
                    break;

                case GestureStatus.Completed:
                    _xOffset = Content.TranslationX;
                    _yOffset = Content.TranslationY;
                    break;
            }
        }
    }
}
