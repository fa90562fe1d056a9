/*
 * Kinds of data source as a protobuf enum, with the integers 0 to 4 sent on the wire and
 * OriginalName strings used by JSON and reflection.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace Dalrinor.Protobuf {
  /// <summary>
  ///Dalrinor.XDataSource
  /// </summary>
  public enum XDataSource {
    /// <summary>
    /// NoDataSource is 0, the value an unset field reads as.
    /// </summary>
    [pbr::OriginalName("NoDataSource")] NoDataSource = 0,
    [pbr::OriginalName("PlateDataSource")] PlateDataSource = 1,
    [pbr::OriginalName("RecordIndexDataSource")] RecordIndexDataSource = 2,
    [pbr::OriginalName("TableObjectSource")] TableObjectSource = 3,
    /// <summary>
    /// JSON and reflection use SQLDataSource, while C# code names this member SqldataSource.
    /// </summary>
    [pbr::OriginalName("SQLDataSource")] SqldataSource = 4,
  }

}

#endregion designer generated code
