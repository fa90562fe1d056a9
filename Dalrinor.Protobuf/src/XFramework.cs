#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace Dalrinor.Protobuf {
  /// <summary>
  ///used to communicate the proper framework for compiling an application in Xamarin
  /// </summary>
  public enum XFramework {
    /// <summary>
    /// Customer is zero, so any message without this field set is treated as Customer rather than
    /// Licensing.
    /// </summary>
    [pbr::OriginalName("Customer")] Customer = 0,
    [pbr::OriginalName("Licensing")] Licensing = 1,
  }

}

#endregion designer generated code
