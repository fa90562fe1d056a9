/*
 * Lists where a media control takes new media from, as a protobuf enum whose 0 value, Any, is what
 * an unset field reads as.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace Dalrinor.Protobuf {

  /// <summary>
  /// Where a media control takes new media from.
  /// </summary>
  public enum XMediaUpload {
    [pbr::OriginalName("Any")] Any = 0,
    [pbr::OriginalName("Capture")] Capture = 1,
    [pbr::OriginalName("Storage")] Storage = 2,
    [pbr::OriginalName("VideoCaptureImageAny")] VideoCaptureImageAny = 3,
  }

}

#endregion Designer generated code
