/*
 * Immutable value pairing a Permission with a bool state. The default struct value holds
 * default(Permission) and false.
 */
namespace SyroVia.PlatformServices {
  public struct PermissionState {
    private readonly Permission permission;
    private readonly bool state;

    public PermissionState(Permission permission, bool state) {
      this.permission = permission;
      this.state = state;
    }

    public Permission Permission => permission;

    public bool State => state;
  }
}
