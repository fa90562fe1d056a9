#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace Dalrinor.Protobuf {
  /// <summary>
  ///things that can be assigned to a font-style in the themes
  /// </summary>
  public enum XFontStyle {
    /// <summary>
    /// Regular is zero, the default for an unset field. BoldItalic is its own value 3, not a
    /// combination of Bold and Italic flags.
    /// </summary>
    [pbr::OriginalName("Regular")] Regular = 0,
    [pbr::OriginalName("Bold")] Bold = 1,
    [pbr::OriginalName("Italic")] Italic = 2,
    [pbr::OriginalName("BoldItalic")] BoldItalic = 3,
  }

}

#endregion designer generated code
