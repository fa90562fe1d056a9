/*
 * Builds and exposes, at runtime, the protobuf file descriptor for the XFormData and XControlData
 * messages. A static constructor decodes an embedded base64 descriptor and links it to the
 * SharedReflection descriptor it depends on. It also maps each message to its CLR type, parser and
 * property names, and the Descriptor property then returns that cached result.
 */
#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace Dalrinor.Protobuf {

  /// <summary>Holder for reflection information generated from XFormData.proto</summary>
  public static class XFormDataReflection {

    #region Descriptor
    /// <summary>File descriptor for XFormData.proto</summary>
    public static pbr::FileDescriptor Descriptor {
      // The runtime runs the static constructor before the first access, so this returns the
      // descriptor built there; if that construction throws, access fails with a
      // TypeInitializationException instead.
      get { return descriptor; }
    }
    /// <summary>
    /// Assigned once, by the static constructor, and only read afterwards.
    /// </summary>
    private static pbr::FileDescriptor descriptor;

    static XFormDataReflection() {
      // The serialized descriptor is kept as base64 text split across literals and joined before
      // decoding; it must stay consistent with the generated XFormData and XControlData classes.
      byte[] descriptorData = global::System.Convert.FromBase64String(
          string.Concat(
            "Cg9YRm9ybURhdGEucHJvdG8SCHhlbnBsYXRlGgxTaGFyZWQucHJvdG8i6AQK",
            "CVhGb3JtRGF0YRIoCghDb250cm9scxgBIAMoCzIWLnhlbnBsYXRlLlhDb250",
            "cm9sRGF0YRIVCg1DbGllbnRWZXJzaW9uGAIgASgJEhAKCENsaWVudE9TGAMg",
            "ASgJEhAKCENsaWVudElEGAQgASgJEhEKCUNsaWVudEdQUxgdIAEoCRISCgpG",
            "b3JtRGF0YUlEGAUgASgFEhYKDlRlbXBGb3JtRGF0YUlEGAYgASgJEhAKCFJl",
            "Y29yZElEGAcgASgFEhQKDFRlbXBSZWNvcmRJRBgIIAEoCRIUCgxSZWNvcmRU",
            "eXBlSUQYHCABKAUSDgoGRm9ybUlEGAkgASgJEhUKDVBhcmVudFRyYWNrSUQY",
            "CiABKAkSDwoHVHJhY2tJRBgMIAEoCRIPCgdWZXJzaW9uGA4gASgFEg0KBVRp",
            "dGxlGA8gASgJEg8KB0lzVmFsaWQYECABKAgSEAoISXNMb2NrZWQYESABKAgS",
            "FAoMSXNDb25mbGljdGVkGBIgASgIEhIKCkxhc3RFZGl0QnkYEyABKAkSFAoM",
            "TGFzdEVkaXREYXRlGBQgASgDEhcKD0NvbmZsaWN0TWVzc2FnZRgVIAEoCRIQ",
            "CghGaWxlU2l6ZRgWIAEoBRIPCgdQcmlvcklEGBcgASgJEhMKC0Rpc3BsYXlJ",
            "Y29uGBggASgJEhMKC0Rpc3BsYXlEYXRlGBkgASgDEhIKCklzRXhwb3J0ZWQY",
            "GiABKAgSEgoKSXNOb3RpZmllZBgbIAEoCBIaChJvYnNvbGV0ZV9QYXJlbnRL",
            "ZXkYCyABKAkSFAoMb2Jzb2xldGVfS2V5GA0gASgJIpYBCgxYQ29udHJvbERh",
            "dGESEQoJQ29udHJvbElEGAEgASgFEg0KBVZhbHVlGAIgASgJEh4KBUZpbGVz",
            "GAMgAygLMg8ueGVucGxhdGUuWEZpbGUSHgoFSXRlbXMYBCADKAsyDy54ZW5w",
            "bGF0ZS5YSXRlbRIkCgZNZWRpYXMYBSADKAsyFC54ZW5wbGF0ZS5YTWVkaWFG",
            "aWxlQj4KFWNvbS54ZW5wbGF0ZS5wcm90b2J1ZkIRWGVucGxhdGUuUHJvdG9i",
            "dWaqAhFYZW5wbGF0ZS5Qcm90b2J1ZmIGcHJvdG8z"));
      // Passing SharedReflection.Descriptor as a dependency makes that class initialize first.
      // XFormData lists 29 property names and XControlData 5, and the trailing nulls declare no
      // oneofs, nested enums, extensions or nested types.
      descriptor = pbr::FileDescriptor.FromGeneratedCode(descriptorData,
          new pbr::FileDescriptor[] { global::Dalrinor.Protobuf.SharedReflection.Descriptor, },
          new pbr::GeneratedClrTypeInfo(null, new pbr::GeneratedClrTypeInfo[] {
            new pbr::GeneratedClrTypeInfo(typeof(global::Dalrinor.Protobuf.XFormData), global::Dalrinor.Protobuf.XFormData.Parser, new[]{ "Controls", "ClientVersion", "ClientOS", "ClientID", "ClientGPS", "FormDataID", "TempFormDataID", "RecordID", "TempRecordID", "RecordTypeID", "FormID", "ParentTrackID", "TrackID", "Version", "Title", "IsValid", "IsLocked", "IsConflicted", "LastEditBy", "LastEditDate", "ConflictMessage", "FileSize", "PriorID", "DisplayIcon", "DisplayDate", "IsExported", "IsNotified", "ObsoleteParentKey", "ObsoleteKey" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Dalrinor.Protobuf.XControlData), global::Dalrinor.Protobuf.XControlData.Parser, new[]{ "ControlID", "Value", "Files", "Items", "Medias" }, null, null, null, null)
          }));
    }
    #endregion
  }
}

#endregion Designer generated code
