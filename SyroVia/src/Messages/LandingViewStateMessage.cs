using SyroVia.ViewModels;

namespace SyroVia.Messages
{
    /// <summary>
    /// Message telling the landing view which state to show.
    /// </summary>
    public class LandingViewStateMessage
    {
        private readonly LandingViewModelState state;
        public LandingViewStateMessage(LandingViewModelState state)
        {
            this.state = state;
        }

        public LandingViewModelState State => this.state;
    }
}
