/*
 * Grid line modes for a list view as a protobuf enum, with the integers 0 to 3 sent on the wire.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace Dalrinor.Protobuf {
  /// <summary>
  ///define the modes of gridLines on a list view
  /// </summary>
  public enum XGridLine {
    /// <summary>
    /// LinesNone is 0, so an unset mode shows no lines.
    /// </summary>
    [pbr::OriginalName("LinesNone")] LinesNone = 0,
    [pbr::OriginalName("LinesHorizontal")] LinesHorizontal = 1,
    [pbr::OriginalName("LinesVertical")] LinesVertical = 2,
    /// <summary>
    /// LinesBoth is a member of its own; the enum has no Flags attribute, though 1 | 2 also gives
    /// 3.
    /// </summary>
    [pbr::OriginalName("LinesBoth")] LinesBoth = 3,
  }

}

#endregion designer generated code
