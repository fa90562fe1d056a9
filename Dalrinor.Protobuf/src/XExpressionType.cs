#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace Dalrinor.Protobuf {
  /// <summary>
  ///DalriNor.XExpressionType
  /// </summary>
  public enum XExpressionType {
    /// <summary>
    ///a calculated value
    /// </summary>
    [pbr::OriginalName("Expression")] Expression = 0,
    /// <summary>
    /// expression to determine when an object is displayed
    /// </summary>
    [pbr::OriginalName("Visibility")] Visibility = 1,
    /// <summary>
    /// an expression to determine X position
    /// </summary>
    [pbr::OriginalName("X")] X = 2,
    /// <summary>
    /// an expression to determine Y position
    /// </summary>
    [pbr::OriginalName("Y")] Y = 3,
    /// <summary>
    /// an expression to determine width
    /// </summary>
    [pbr::OriginalName("Width")] Width = 4,
    /// <summary>
    /// an expression to determine height
    /// </summary>
    [pbr::OriginalName("Height")] Height = 5,
    /// <summary>
    /// an expression to determine Z Index position (control overlap order)
    /// </summary>
    [pbr::OriginalName("ZIndex")] Zindex = 6,
    /// <summary>
    /// an expression to determine the corner radius
    /// </summary>
    [pbr::OriginalName("CornerRadius")] CornerRadius = 7,
    /// <summary>
    /// an expression to determine if a field is valid
    /// </summary>
    [pbr::OriginalName("Validation")] Validation = 8,
    /// <summary>
    /// an expression to determine what to show in a list/filter object
    /// </summary>
    [pbr::OriginalName("Filter")] Filter = 9,
    /// <summary>
    /// an expression to determine what a value is to start
    /// </summary>
    [pbr::OriginalName("DefaultValue")] DefaultValue = 10,
    /// <summary>
    /// an expression to determine what to show in a list/filter object based on tags
    /// </summary>
    [pbr::OriginalName("TagFilter")] TagFilter = 11,
  }

}

#endregion designer generated code
