/*
 * Event data for viewing one media item: the control state, the item index and whether to show
 * metadata, all fixed at construction.
 */
using System;
using SyroVia.FormControls;

namespace SyroVia.FormControls.Events
{
  public class ViewMediaItemEventArgs
  {
    readonly ControlState _controlState;
    readonly int _index;
    readonly bool _showMetadata;

    /// <summary>
    /// The index is stored exactly as given and is not checked against any collection's bounds
    /// here.
    /// </summary>
    public ViewMediaItemEventArgs(ControlState controlState, int index, bool showMetadata)
    {
      _controlState = controlState;
      _index = index;
      _showMetadata = showMetadata;
    }

    public ControlState ControlState => _controlState;
    public int Index => _index;
    public bool ShowMetadata => _showMetadata;
  }
}
