#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace Dalrinor.Protobuf {
  /// <summary>
  /// define the modes of gravity of the label
  /// </summary>
  public enum XGravity {
    /// <summary>
    /// NormalGravity is zero and is what an unset gravity field reads as. Only these two values
    /// have names.
    /// </summary>
    [pbr::OriginalName("NormalGravity")] NormalGravity = 0,
    [pbr::OriginalName("BottomGravity")] BottomGravity = 1,
  }

}

#endregion designer generated code
