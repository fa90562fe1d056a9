#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace Dalrinor.Protobuf {
  /// <summary>
  ///things that can be assigned to a font in the themes
  /// </summary>
  public enum XFontName {
    /// <summary>
    /// Helvetica is zero and is what any unset font field decodes to. Keep each number fixed, since
    /// stored messages carry the number rather than the name.
    /// </summary>
    [pbr::OriginalName("Helvetica")] Helvetica = 0,
    [pbr::OriginalName("Serif")] Serif = 1,
    [pbr::OriginalName("SansSerif")] SansSerif = 2,
    [pbr::OriginalName("MonoSpace")] MonoSpace = 3,
    [pbr::OriginalName("Hero")] Hero = 4,
  }

}

#endregion designer generated code
