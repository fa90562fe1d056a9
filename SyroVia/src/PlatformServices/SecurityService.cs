/*
 * Static checks that ask the platform ISecurityService from DependencyService, and answer false
 * when no implementation is registered.
 */
using Xamarin.Forms;

namespace SyroVia.PlatformServices {
  internal class SecurityService {
    public static bool IsJailBroken() {
      return DependencyService.Get<ISecurityService>()?.IsJailBroken() ?? false;
    }

    public static bool IsRunningOnEmulator() {
      return DependencyService.Get<ISecurityService>()?.IsRunningOnEmulator() ?? false;
    }
  }
}
