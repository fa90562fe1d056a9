#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace Dalrinor.Protobuf {
  /// <summary>
  /// define the modes of turning on flash on a camera
  /// </summary>
  public enum XFlashMode {
    /// <summary>
    /// UserChoice is zero, so a message that never sets this field reads as UserChoice. The numbers
    /// are what gets serialized and must stay fixed.
    /// </summary>
    [pbr::OriginalName("UserChoice")] UserChoice = 0,
    [pbr::OriginalName("ForcedOn")] ForcedOn = 1,
    [pbr::OriginalName("ForcedOff")] ForcedOff = 2,
    [pbr::OriginalName("ForcedAuto")] ForcedAuto = 3,
  }

}

#endregion designer generated code
