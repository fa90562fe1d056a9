#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace Dalrinor.Protobuf {
  /// <summary>
  /// the state of a given Handled as a record is being appropriately serviced or handled
  /// </summary>
  public enum XHandledState {
    /// <summary>
    /// unhandled as of yet
    /// </summary>
    [pbr::OriginalName("HsUnhandled")] HsUnhandled = 0,
    /// <summary>
    /// a record has been assigned its handled entry and its being worked by a specific staff member
    /// </summary>
    [pbr::OriginalName("HsHandling")] HsHandling = 1,
    /// <summary>
    /// handling is done
    /// </summary>
    [pbr::OriginalName("HsComplete")] HsComplete = 2,
  }

}

#endregion designer generated code
