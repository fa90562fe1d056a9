using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace SyroVia.PlatformServices
{
    /// <summary>
    /// Provides methods for platform services to get permissions
    /// </summary>
    public interface IPermissionService
    {
        /// <summary>
        /// Checks the Permission state of the specified permission
        /// </summary>
        /// <param name="permission">Permission requested to check</param>
        /// <returns>List of collection of requested Permissions with their relevant permission state</returns>
        Task<IEnumerable<PermissionState>> CheckAccessAsync(Permission permission);

        /// <summary>
        /// Registers for Permission state change
        /// </summary>
        /// <param name="permission">Permission to register for</param>
        /// <param name="onPermissionStateChange">Action to perform when the a state change occurs</param>
        void RegisterForStateChange(Permission permission, Action<PermissionState> onPermissionStateChange);

        /// <summary>
        /// Unregisters for a Permission state change
        /// </summary>
        /// <param name="permission">The Permission to unregister for</param>
        void UnregisterForStateChange(Permission permission);
    }
}
