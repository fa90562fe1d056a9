using System;
using Android.Content;
using Android.Views;

namespace SyroVia.Droid.Controls.Callbacks
{
    /// <summary>
    /// Reports how the device is held as the screen rotation that matches it, and only when that
    /// rotation changes.
    /// </summary>
    public class OrientationChangedListener : OrientationEventListener
    {
        private readonly Action<SurfaceOrientation> onOrientationChanged;
        private SurfaceOrientation? currentOrientation;

        public OrientationChangedListener(Context context, Action<SurfaceOrientation> onOrientationChanged) : base(context)
        {
            this.onOrientationChanged = onOrientationChanged;
        }

        public override void OnOrientationChanged(int orientation)
        {
            // Lying flat gives no orientation, and the last one reported stands.
            if (orientation == OrientationUnknown)
            {
                return;
            }

            // Rounds to the nearest quarter turn. Turning the device clockwise turns the screen
            // the other way, so 90 degrees is Rotation270.
            int quarterTurns = ((orientation + 45) / 90) % 4;
            var rotation = (SurfaceOrientation)((4 - quarterTurns) % 4);

            if (rotation != currentOrientation)
            {
                currentOrientation = rotation;
                onOrientationChanged(rotation);
            }
        }
    }
}
