/*
 * Lists the wire values 0 through 4 of a protobuf enum; each OriginalName attribute ties a C#
 * member to its .proto name, which JSON formatting and reflection use.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace Dalrinor.Protobuf {

  /// <summary>
  /// When a notification is sent.
  /// </summary>
  public enum XNotificationEmail {
    /// <summary>
    /// Zero is the proto3 default, so a field of this type that was never set or never written
    /// reads back as NotificationNever.
    /// </summary>
    [pbr::OriginalName("NotificationNever")] NotificationNever = 0,
    [pbr::OriginalName("NotificationActivate")] NotificationActivate = 1,
    [pbr::OriginalName("NotificationDeactivate")] NotificationDeactivate = 2,
    [pbr::OriginalName("NotificationAll")] NotificationAll = 3,
    [pbr::OriginalName("NotificationEveryActivate")] NotificationEveryActivate = 4,
  }

}

#endregion Designer generated code
