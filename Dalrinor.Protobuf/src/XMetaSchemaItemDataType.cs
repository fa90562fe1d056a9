/*
 * Lists the data types a meta schema item can hold as a protobuf enum, with MsString at 0 as the
 * unset default.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace Dalrinor.Protobuf {

  /// <summary>
  /// Data types of a meta schema item.
  /// </summary>
  public enum XMetaSchemaItemDataType {
    [pbr::OriginalName("MsString")] MsString = 0,
    /// <summary>
    /// Text is a second name for 0; with PreferredAlias false, JSON and reflection report the value
    /// 0 as MsString.
    /// </summary>
    [pbr::OriginalName("MsString", PreferredAlias = false)] Text = 0,
    [pbr::OriginalName("MsInteger")] MsInteger = 1,
    [pbr::OriginalName("MsDateTime")] MsDateTime = 2,
    [pbr::OriginalName("MsSelection")] MsSelection = 3,
    [pbr::OriginalName("MsBoolean")] MsBoolean = 4,
  }

}

#endregion Designer generated code
