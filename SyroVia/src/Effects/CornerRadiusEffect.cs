/*
 * Attached CornerRadius property that rounds a view's corners by setting its Clip to a
 * RoundRectangleGeometry sized to the view. Setting the property hooks SizeChanged so the clip is
 * rebuilt whenever the view is resized. Each rebuild clamps the radii to half the smaller side.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Shapes;

namespace SyroVia.Effects
{
    internal class CornerRadiusEffect
    {
        public static readonly BindableProperty CornerRadiusProperty =
            BindableProperty.CreateAttached("CornerRadius", typeof(CornerRadius), typeof(CornerRadiusEffect), default(CornerRadius),
                BindingMode.OneWay, propertyChanged: OnCornerRadiusPropertyChanged);

        private static void OnCornerRadiusPropertyChanged(BindableObject bindable, object oldValue, object newValue)
        {
            if (bindable is VisualElement view)
            {
                // Removing before adding keeps exactly one handler attached, however many times
                // the value changes.
                view.SizeChanged -= OnViewSizeChanged;
                view.SizeChanged += OnViewSizeChanged;

                SetClip(view);
            }
        }

        private static void OnViewSizeChanged(object sender, EventArgs e)
        {
            if (sender is null)
            {
                return;
            }

            SetClip((VisualElement)sender);
        }

        /// <summary>
        /// Throws when view is null, since the null-conditional call then yields null.
        /// </summary>
        public static CornerRadius GetCornerRadius(BindableObject view)
        {
            object retval = view?.GetValue(CornerRadiusProperty);

            if(retval is null)
            {
                throw new ArgumentNullException(Constants.CornerRadius);
            }

            return (CornerRadius)retval;
        }

        public static void SetCornerRadius(BindableObject view, CornerRadius value)
        {
            view?.SetValue(CornerRadiusProperty, value);
        }

        private static void SetClip(VisualElement view)
        {
            // Bounds use the view's current size at origin 0,0, in the view's own coordinates.
            Rect bounds = new Rect(0, 0, view.Width, view.Height);

            CornerRadius corners = GetSafeCornerRadius(bounds, view);

            // A zero-size view, as before first layout, or an all-zero radius removes the clip; a
            // later SizeChanged applies it again.
            if (corners == default(CornerRadius))
            {
                view.Clip = null;
                return;
            }

            // If there's already a RoundRectangle geometry in place, we just 
            // update its properties
            if (view.Clip is RoundRectangleGeometry rr)
            {
                rr.CornerRadius = corners;
                rr.Rect = bounds;
                return;
            }

            // If there's no RoundRectangle clip in place, we create one
            view.Clip = new RoundRectangleGeometry(corners, bounds); ;
        }

        private static CornerRadius GetSafeCornerRadius(Rect bounds, VisualElement view)
        {
            // Half the smaller side: for a 100 by 40 view min is 20, so a TopLeft of 30 becomes
            // 20, while corners already at or under 20 stay as they are.
            var min = Math.Min(bounds.Width, bounds.Height) / 2;

            if (min <= 0)
            {
                return default(CornerRadius);
            }

            CornerRadius radius = GetCornerRadius(view);

            // If the given CornerRadius values are too large, we just adjust
            // them down to the proper value
            if (radius.TopLeft > min || radius.TopRight > min || radius.BottomLeft > min || radius.BottomRight > min)
            {
                return new CornerRadius(Math.Min(radius.TopLeft, min), Math.Min(radius.TopRight, min),
                    Math.Min(radius.BottomLeft, min), Math.Min(radius.BottomRight, min));
            }

            return radius;
        }
    }
}
