/*
 * Implements the keyboard shown and hidden events explicitly, so they are reachable only through
 * IKeyboardService. Any subscribe or unsubscribe throws NotImplementedException.
 */
using System;

namespace SyroVia.PlatformServices {
  public class KeyboardService : IKeyboardService {
    event EventHandler IKeyboardService.KeyboardIsShown {
      add {
        throw new NotImplementedException();
      }

      remove {
        throw new NotImplementedException();
      }
    }

    event EventHandler IKeyboardService.KeyboardIsHidden {
      add {
        throw new NotImplementedException();
      }

      remove {
        throw new NotImplementedException();
      }
    }
  }
}
