using System.Threading.Tasks;

namespace SyroVia.PlatformServices
{
    /// <summary>
    /// Provides methods to launch third party applications and redirect to application stores.
    /// </summary>
    public interface IAppLauncher
    {
        /// <summary>
        /// Launches a third-party app by URI, and the bool reports the outcome.
        /// </summary>
        Task<bool> Launch(string stringUri);

        void OpenStoreListing(string appId);
    }
}
