/*
 * Data types a data collector can hold, as a protobuf enum whose integers go on the wire and whose
 * OriginalName strings serve JSON and reflection.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace Dalrinor.Protobuf {
  /// <summary>
  ///DalriNor.DataType - data collectors can be one of these data types
  /// </summary>
  public enum XDataType {
    /// <summary>
    /// String is 0, so a collector whose type was never set reads as String.
    /// </summary>
    [pbr::OriginalName("String")] String = 0,
    [pbr::OriginalName("Integer")] Integer = 1,
    [pbr::OriginalName("Float")] Float = 2,
    [pbr::OriginalName("Boolean")] Boolean = 3,
    [pbr::OriginalName("DateTime")] DateTime = 4,
    [pbr::OriginalName("DateTimeNoSec")] DateTimeNoSec = 5,
    [pbr::OriginalName("DateOnly")] DateOnly = 6,
    [pbr::OriginalName("Table")] Table = 7,
    /// <summary>
    /// Link holds the highest number, 8, and a new type needs a fresh number, since stored data
    /// carries these integers.
    /// </summary>
    [pbr::OriginalName("Link")] Link = 8,
  }

}

#endregion designer generated code
