/*
 * Lists media kinds as a protobuf enum, with AnyMedia as 0, the value an unset field takes.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace Dalrinor.Protobuf {

  /// <summary>
  /// Kinds of media file.
  /// </summary>
  public enum XMediaType {
    /// <summary>
    /// The binary form stores only these numbers; the OriginalName attribute gives the name used in
    /// JSON and reflection.
    /// </summary>
    [pbr::OriginalName("AnyMedia")] AnyMedia = 0,
    [pbr::OriginalName("ImageMedia")] ImageMedia = 1,
    [pbr::OriginalName("VideoMedia")] VideoMedia = 2,
    [pbr::OriginalName("AudioMedia")] AudioMedia = 3,
    [pbr::OriginalName("DocumentMedia")] DocumentMedia = 4,
    [pbr::OriginalName("ImageAndVideoMedia")] ImageAndVideoMedia = 5,
  }

}

#endregion Designer generated code
