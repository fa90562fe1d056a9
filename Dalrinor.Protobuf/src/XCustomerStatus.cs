/*
 * Customer statuses as a protobuf enum, where the integers go on the wire and the OriginalName
 * strings serve JSON and reflection.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace Dalrinor.Protobuf {
  /// <summary>
  ///describes the meter Status of Customers
  /// </summary>
  public enum XCustomerStatus {
    /// <summary>
    /// CsDormant is 0, so a customer whose status was never set reads as dormant.
    /// </summary>
    [pbr::OriginalName("CsDormant")] CsDormant = 0,
    [pbr::OriginalName("CsActive")] CsActive = 1,
    [pbr::OriginalName("CsOutstanding")] CsOutstanding = 2,
  }

}

#endregion designer generated code
