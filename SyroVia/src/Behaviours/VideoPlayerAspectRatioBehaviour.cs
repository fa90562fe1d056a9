/*
 * Sizes an attached video player so the video keeps its aspect ratio inside its parent. The
 * recalculation runs on three triggers: ParentView's SizeChanged, a new MediaItem binding context,
 * and changes to that item's VideoWidth or VideoHeight. Each trigger writes WidthRequest and
 * HeightRequest on the player. The measurements come from the player's direct Parent, not from
 * ParentView. Detaching clears ParentView, which unsubscribes from its size events through the
 * property-changed callback, and drops the media item subscription.
 */
using Xamarin.Essentials;
using Xamarin.Forms;
using SyroVia.FormControls;

namespace SyroVia.Behaviours
{
    public class VideoPlayerAspectRatioBehaviour : BindableBehaviour<Octane.Xamarin.Forms.VideoPlayer.VideoPlayer>
    {
        private MediaItem _mediaItem;
        public VideoPlayerAspectRatioBehaviour() : base()
        {
        }
     
        /// <summary>
        /// The change callback moves the SizeChanged handler from the old view to the new one; a
        /// null value on either side is skipped by the type checks.
        /// </summary>
        public static readonly BindableProperty ParentViewProperty = BindableProperty.Create(nameof(ParentView), typeof(View), typeof(VideoPlayerAspectRatioBehaviour),
            propertyChanged: (sender, oldValue, newValue) =>
            {              
                if (sender is VideoPlayerAspectRatioBehaviour behaviour)
                {
                    behaviour.UnsubscribeFromSizeChanges(oldValue);
                    behaviour.SubscribeToSizeChanges(newValue);
                }
            });


        public View ParentView
        {
            get => (View)GetValue(ParentViewProperty);
            set => SetValue(ParentViewProperty, value);
        }

        void SubscribeToSizeChanges(object value)
        {
            if (value is View view)
                view.SizeChanged += ParentResized;
        }

        void UnsubscribeFromSizeChanges(object value)
        {
            if (value is View view)
                view.SizeChanged -= ParentResized;
        }

        protected override void OnAttachedTo(Octane.Xamarin.Forms.VideoPlayer.VideoPlayer bindable)
        {
            base.OnAttachedTo(bindable);
        }

        protected override void OnBindingContextChanged()
        {
            base.OnBindingContextChanged();

            // A context that is not a MediaItem leaves the previous item and its subscription in
            // place.
            if (AssociatedObject.BindingContext is MediaItem mediaItem)
            {
                // Unsubscribing from the previous item first means an item replaced here no longer
                // triggers resizes.
                if (_mediaItem != null)
                    _mediaItem.PropertyChanged -= OnMediaItemPropertyChanged;
                _mediaItem = mediaItem;
                mediaItem.PropertyChanged += OnMediaItemPropertyChanged;               
            }

            ParentResized();
        }

        void OnMediaItemPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {            
            if(e.PropertyName == nameof(SyroVia.FormControls.MediaItem.VideoWidth) 
                || e.PropertyName == nameof(SyroVia.FormControls.MediaItem.VideoHeight))
            {
                ParentResized();
            }
        }

        void ParentResized(object sender, System.EventArgs e)
        {
            ParentResized();
        }

        protected override void OnDetachingFrom(Octane.Xamarin.Forms.VideoPlayer.VideoPlayer bindable)
        {
            base.OnDetachingFrom(bindable);

            ParentView = null;

            if (_mediaItem != null)
                _mediaItem.PropertyChanged -= OnMediaItemPropertyChanged;
            _mediaItem = null;
        }

        void ParentResized()
        {
            // Xamarin.Forms reports -1 for an element that has not been laid out yet; without a
            // media item there is no ratio to use.
            if (AssociatedObject.Width == -1 || AssociatedObject.Height == -1 || _mediaItem == null) return;
            
            // The cast throws if the parent is not a View.
            var parentView = (View)AssociatedObject.Parent;
            var parentWidth = parentView.Width;
            var parentHeight = parentView.Height;
            double aspectRatio, height, width;

            aspectRatio = _mediaItem.VideoWidth / _mediaItem.VideoHeight;

            // A NaN ratio, as from a floating-point 0/0, leaves the current size requests
            // untouched.
            if (double.IsNaN(aspectRatio)) return;

            // By default the video fills the parent's width: a 1920x1080 video (ratio about 1.78)
            // in a 400-wide parent gets a height of 225.
            height = parentWidth / aspectRatio;
            width = parentWidth;

            // Only for a portrait video in landscape is the parent's height filled instead: a
            // 720x1280 video (ratio 0.5625) in a 300-high parent becomes 168.75 wide and 300 high.
            if(DeviceDisplay.MainDisplayInfo.Orientation == DisplayOrientation.Landscape && aspectRatio < 1)
            {
                height = parentHeight;
                width = height * aspectRatio;
            }

            AssociatedObject.HeightRequest = height;
            AssociatedObject.WidthRequest = width;
        }
    }
}
