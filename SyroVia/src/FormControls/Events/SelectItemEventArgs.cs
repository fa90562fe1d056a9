/*
 * Event data that gives a handler the control state for an item selection, set once and never
 * changed.
 */
using System;
using SyroVia.FormControls;

namespace SyroVia.FormControls.Events
{
  public class SelectItemEventArgs : EventArgs
  {
    readonly ControlState _controlState;

    public SelectItemEventArgs(ControlState controlState)
    {
      _controlState = controlState;
    }

    public ControlState ControlState => _controlState;
  }
}
