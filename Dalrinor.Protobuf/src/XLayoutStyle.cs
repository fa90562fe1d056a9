/*
 * Lists the two layout styles as a protobuf enum; GridLayout is 0, so an unset field reads as
 * GridLayout and is never written to the stream.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace Dalrinor.Protobuf {

  /// <summary>
  /// How a control lays out its items.
  /// </summary>
  public enum XLayoutStyle {
    [pbr::OriginalName("GridLayout")] GridLayout = 0,
    [pbr::OriginalName("ButtonLayout")] ButtonLayout = 1,
  }

}

#endregion Designer generated code
