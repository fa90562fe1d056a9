/*
 * Coupon states as a protobuf enum: the integers 0 to 2 go on the wire and the OriginalName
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
  ///describes the state of a coupon
  /// </summary>
  public enum XCouponState {
    /// <summary>
    /// CosDormant is 0, so a coupon whose state was never set reads as dormant.
    /// </summary>
    [pbr::OriginalName("CosDormant")] CosDormant = 0,
    [pbr::OriginalName("CosActive")] CosActive = 1,
    [pbr::OriginalName("CosClosed")] CosClosed = 2,
  }

}

#endregion designer generated code
