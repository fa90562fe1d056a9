using System.Threading.Tasks;
using SyroVia.Comms.Handlers;

namespace SyroVia.ViewModels
{
    /// <summary>
    /// Provides implementations with the ability to support SendPushNotification control and navigation actions.
    /// </summary>
    public interface ISendPushNotificationHandler
    {
        /// <summary>
        /// Handle send push notification action.
        /// </summary>
        /// <param name="actionUiValue">The value to send in the payload.</param>
        /// <param name="recordId">The record the push notification is for.</param>
        /// <returns>A SendPushNotification response.</returns>
        Task<SendPushNotificationResponse> PerformAsync(
            string actionUiValue,
            int recordId);
    }
}
