/*
 * Customizes the native Android picker control. When an element attaches, it sets padding,
 * background color and single-line text. Draw then outlines the control with a one-pixel
 * rectangle. The border color starts black and is taken from BorderColor when the element
 * implements IFormControl. Later background and text color changes reach the native control after
 * the base handler has run.
 */
using System.ComponentModel;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;

using APickerRenderer = Xamarin.Forms.Platform.Android.PickerRenderer;
using AColor = Android.Graphics.Color;

using Android.Content;
using Android.Graphics;
using Android.Runtime;

namespace SyroVia.Droid.Renderers
{
    class PickerRenderer : APickerRenderer
    {
        public PickerRenderer(Context context) : base(context)
        {
        }

        /// <summary>
        /// Used when the runtime recreates the renderer from a Java handle; it does no setup.
        /// </summary>
        public PickerRenderer(System.IntPtr javaReference, JniHandleOwnership transfer)
        {
        }

        /// <summary>
        /// Read by Draw on every pass and set only when an element attaches.
        /// </summary>
        AColor borderColor = AColor.Black;

        public override void Draw(Canvas canvas)
        {
            base.Draw(canvas);

            // Skips drawing when the color is fully transparent, that is, when alpha is 0.
            if (borderColor != AColor.Transparent && borderColor.A > 0)
            {
                using (var paint = new Paint { AntiAlias = true })
                using (var path = new Path())
                using (var dir = Path.Direction.Cw)
                using (var style = Paint.Style.Stroke)
                using (var boundingRect = new RectF(0, 0, canvas.Width, canvas.Height))
                {
                    // Outlines the full canvas. It is drawn after the base content, so the border
                    // sits on top.
                    path.AddRect(boundingRect, dir);
                    paint.StrokeWidth = 1f;
                    paint.SetStyle(style);
                    paint.Color = borderColor;

                    canvas.DrawPath(path, paint);
                }
            }
        }

        protected override void OnElementChanged(ElementChangedEventArgs<Xamarin.Forms.Picker> e)
        {
            base.OnElementChanged(e);

            if (Control != null)
            {
                // The 5 is in raw pixels and is not scaled by density.
                Control.SetPadding(5, 0, 0, 0);
                Control.SetBackgroundColor(e.NewElement.BackgroundColor.ToAndroid());
                Control.SetSingleLine(true);
                if (e.NewElement is FormControls.IFormControl newControl)
                {
                    // Elements that are not IFormControl keep the black default.
                    borderColor = newControl.BorderColor.ToAndroid();
                }
            }
        }

        protected override void OnElementPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            base.OnElementPropertyChanged(sender, e);

            switch (e.PropertyName)
            {
                case nameof(Picker.BackgroundColor):
                    Control.SetBackgroundColor(Element.BackgroundColor.ToAndroid());
                    break;
                case nameof(Picker.TextColor):
                    Control.SetTextColor(Element.TextColor.ToAndroid());
                    break;
                case nameof(Element):
                    break;
            }
        }
    }
}
