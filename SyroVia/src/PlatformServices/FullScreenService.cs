/*
 * Reports that full screen cannot be toggled, and toggling throws NotImplementedException.
 */
using System;

namespace SyroVia.PlatformServices {

  public class FullScreenService : IFullScreenService {
    public bool CanToggleFullScreen => false;

    public void ToggleFullScreen() {
      throw new NotImplementedException();
    }
  }
}
