/*
 * Draws an Editor with a thin black rectangular border over its content, a small left padding and
 * the element's background colour. It also turns off the text-selection action menu. Colour and
 * font changes are applied as they happen.
 */
using System;
using System.ComponentModel;
using Android.Content;
using Android.Graphics;
using Android.Runtime;
using Android.Views;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;

namespace SyroVia.Droid.Renderers
{
    class EditorRenderer : Xamarin.Forms.Platform.Android.EditorRenderer
    {
        public EditorRenderer(Context context) : base(context) { }


        public EditorRenderer(IntPtr javaReference, JniHandleOwnership transfer) { }


        /// <summary>
        /// The border is drawn after the base drawing so it sits on top of the content. It is a 1
        /// px black stroke along the canvas bounds.
        /// </summary>
        public override void Draw(Canvas canvas)
        {
            base.Draw(canvas);

            using Paint paint = new Paint() { AntiAlias = true };
            using Path path = new Path();
            using Path.Direction clockwise = Path.Direction.Cw;
            using Paint.Style paintStyle = Paint.Style.Stroke;
            using RectF rect = new RectF(0, 0, canvas.Width, canvas.Height);
            path.AddRect(rect, clockwise);
            paint.StrokeWidth = 1;
            paint.SetStyle(paintStyle);
            paint.Color = Android.Graphics.Color.Black;
            canvas.DrawPath(path, paint);
        }

        protected override void OnElementChanged(ElementChangedEventArgs<Editor> e)
        {
            base.OnElementChanged(e);

            if (Control is not null)
            {
                // Padding is in raw pixels: 5 px on the left only, not scaled by density.
                Control.SetPadding(5, 0, 0, 0);
                Control.SetBackgroundColor(e.NewElement.BackgroundColor.ToAndroid());
                // This callback returns false from OnCreateActionMode, which stops Android from
                // showing the cut, copy and paste bar for a selection.
                Control.CustomSelectionActionModeCallback = new RestrictedSelectionActionCallback();
            }
        }

        protected override void OnElementPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            base.OnElementPropertyChanged(sender, e);

            switch (e.PropertyName)
            {
                // Only these properties are mirrored here. Every other property is left to the
                // base renderer call above.
                case nameof(VisualElement.BackgroundColor):
                    Control.SetBackgroundColor(Element.BackgroundColor.ToAndroid());
                    break;
                case nameof(InputView.TextColor):
                    Control.SetTextColor(Element.TextColor.ToAndroid());
                    break;
                case nameof(Font):
                case nameof(Editor.FontSize):
                case nameof(FontAttributes):
                    UpdateFont();
                    break;
            }
        }

        private void UpdateFont()
        {
            Control.Typeface = Font.OfSize(Element.FontFamily, Element.FontSize).WithAttributes(Element.FontAttributes).ToTypeface();
            // The typeface combines family and attributes. Size is set separately in sp.
            Control.SetTextSize(Android.Util.ComplexUnitType.Sp, (float)Element.FontSize);
        }
    }
}
