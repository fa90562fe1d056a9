// Stand-in for Lottie.Forms.AnimationView: holds the animation and how it repeats; nothing is animated.
using Xamarin.Forms;

namespace Lottie.Forms
{
    public class AnimationView : View
    {
        public object Animation { get; set; }

        public AnimationSource AnimationSource { get; set; }

        public RepeatMode RepeatMode { get; set; }
    }

    public enum AnimationSource
    {
        AssetOrBundle
    }

    public enum RepeatMode
    {
        Reverse
    }
}
