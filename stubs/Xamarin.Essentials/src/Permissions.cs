// Stand-in for Xamarin.Essentials.Permissions: a plain device grants what it is asked for.
using System.Threading.Tasks;

namespace Xamarin.Essentials
{
    public static class Permissions
    {
        public static Task<PermissionStatus> CheckStatusAsync<TPermission>() where TPermission : BasePermission, new() => new TPermission().CheckStatusAsync();

        public static Task<PermissionStatus> RequestAsync<TPermission>() where TPermission : BasePermission, new() => new TPermission().RequestAsync();

        public abstract class BasePermission
        {
            /// <summary>
            /// Always Granted here without asking; Essentials checks the platform and can report
            /// Denied or prompt the user.
            /// </summary>
            public virtual Task<PermissionStatus> CheckStatusAsync() => Task.FromResult(PermissionStatus.Granted);

            public virtual Task<PermissionStatus> RequestAsync() => Task.FromResult(PermissionStatus.Granted);
        }

        public class BasePlatformPermission : BasePermission
        {
            public virtual (string androidPermission, bool isRuntime)[] RequiredPermissions => new (string, bool)[0];
        }

        public class Camera : BasePlatformPermission
        {
        }

        public class LocationWhenInUse : BasePlatformPermission
        {
        }

        public class Photos : BasePlatformPermission
        {
        }

        public class StorageRead : BasePlatformPermission
        {
        }
    }

    public enum PermissionStatus
    {
        Unknown = 0,
        Denied = 1,
        Disabled = 2,
        Granted = 3,
        Restricted = 4
    }
}
