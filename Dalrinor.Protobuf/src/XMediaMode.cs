/*
 * Lists what a media control allows as a protobuf enum; Upload is 0 and is what an unset field
 * reads as.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace Dalrinor.Protobuf {

  /// <summary>
  /// What a media control lets the user do.
  /// </summary>
  public enum XMediaMode {
    /// <summary>
    /// The numbers are what the binary format stores, so renumbering a member changes how existing
    /// data reads, while JSON uses the OriginalName text.
    /// </summary>
    [pbr::OriginalName("Upload")] Upload = 0,
    [pbr::OriginalName("UploadAndView")] UploadAndView = 1,
    [pbr::OriginalName("View")] View = 2,
    [pbr::OriginalName("SinglePick")] SinglePick = 3,
    [pbr::OriginalName("MultiPick")] MultiPick = 4,
  }

}

#endregion Designer generated code
