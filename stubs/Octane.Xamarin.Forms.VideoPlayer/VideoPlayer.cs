// Stand-in for Octane.Xamarin.Forms.VideoPlayer.VideoPlayer: holds its source and settings and offers a pause command; nothing is played.
using System.Windows.Input;
using Xamarin.Forms;

namespace Octane.Xamarin.Forms.VideoPlayer
{
    public class VideoPlayer : View
    {
        public static readonly BindableProperty SourceProperty =
            BindableProperty.Create(nameof(Source), typeof(object), typeof(VideoPlayer));

        public static readonly BindableProperty PauseCommandProperty =
            BindableProperty.Create(nameof(PauseCommand), typeof(ICommand), typeof(VideoPlayer), defaultValueCreator: _ => new Command(() => { }));

        public object Source
        {
            get => GetValue(SourceProperty);
            set => SetValue(SourceProperty, value);
        }

        /// <summary>
        /// Nothing plays here, so pausing does nothing.
        /// </summary>
        public ICommand PauseCommand
        {
            get => (ICommand)GetValue(PauseCommandProperty);
            set => SetValue(PauseCommandProperty, value);
        }

        public bool DisplayControls { get; set; }

        public bool AutoPlay { get; set; }

        public FillMode FillMode { get; set; }
    }

    public enum FillMode
    {
        ResizeAspect
    }
}
