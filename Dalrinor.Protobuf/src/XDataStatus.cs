#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace Dalrinor.Protobuf {
  /// <summary>
  ///the sync status of a given dataCollector - used for resending & job control
  /// </summary>
  public enum XDataStatus {
    /// <summary>
    /// New is zero, so a record whose status was never set counts as New. The numbers rise in the
    /// order the sync steps are listed.
    /// </summary>
    [pbr::OriginalName("New")] New = 0,
    [pbr::OriginalName("ReadyToSend")] ReadyToSend = 1,
    [pbr::OriginalName("SentToServer")] SentToServer = 2,
    [pbr::OriginalName("TransactionComplete")] TransactionComplete = 3,
  }

}

#endregion designer generated code
