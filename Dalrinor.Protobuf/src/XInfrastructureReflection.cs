#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pbr = global::Google.Protobuf.Reflection;
namespace Dalrinor.Protobuf {
  /// <summary>Holder for reflection information generated from XInfrastructure.proto</summary>
  public static class XInfrastructureReflection {
    #region Descriptor
    /// <summary>
    /// Assigned only in the static constructor, which the runtime runs once before Descriptor is
    /// first read, so readers never see it unset. If the constructor throws, the runtime wraps the
    /// error in a TypeInitializationException and every later access to this class fails the same
    /// way.
    /// </summary>
    private static pbr::FileDescriptor descriptor;

    /// <summary>
    /// Reading this property runs the static constructor first if it has not run yet. That in turn
    /// reads the Descriptor properties of XFormVersionReflection, XFormDataReflection and
    /// SharedReflection, so those classes are set up before this one.
    /// </summary>
    public static pbr::FileDescriptor Descriptor {
      get { return descriptor; }
    }
    /// <summary>
    /// The steps must stay in this order. The bytes are decoded first, then FromGeneratedCode
    /// receives them with the dependency descriptors and type mappings. Changing the encoded data
    /// without changing the name arrays to match would break the mapping between descriptor fields
    /// and CLR properties.
    /// </summary>
    static XInfrastructureReflection() {
      // The fragments are joined into one Base64 string before decoding, so the split into
      // separate literals does not affect the bytes. Text that is not valid Base64 makes
      // FromBase64String throw a FormatException, and the class cannot then be initialized.
      byte[] descriptorData = global::System.Convert.FromBase64String(
          string.Concat(
            "ChVYSW5mcmFzdHJ1Y3R1cmUucHJvdG8SCHhlbnBsYXRlGhJYRm9ybVZlcnNp",
            "b24ucHJvdG8aD1hGb3JtRGF0YS5wcm90bxoMU2hhcmVkLnByb3RvIq4JCg9Y",
            "SW5mcmFzdHJ1Y3R1cmUSHAoUQ3VycmVudFRyYW5zYWN0aW9uSUQYASABKAUS",
            "LAoMQXBwb2ludG1lbnRzGAIgAygLMhYueGVucGxhdGUuWEFwcG9pbnRtZW50",
            "EjQKEEFwcG9pbnRtZW50VHlwZXMYAyADKAsyGi54ZW5wbGF0ZS5YQXBwb2lu",
            "dG1lbnRUeXBlEiYKCUF0dGVuZGVlcxgEIAMoCzITLnhlbnBsYXRlLlhBdHRl",
            "bmRlZRIwCg5Db25maWd1cmF0aW9ucxgFIAMoCzIYLnhlbnBsYXRlLlhDb25m",
            "aWd1cmF0aW9uEisKDERpY3Rpb25hcmllcxgaIAMoCzIVLnhlbnBsYXRlLlhE",
            "aWN0aW9uYXJ5EiQKCEZlYXR1cmVzGBggAygLMhIueGVucGxhdGUuWEZlYXR1",
            "cmUSHgoFRm9ybXMYBiADKAsyDy54ZW5wbGF0ZS5YRm9ybRIlCghGb3JtRGF0",
            "YRgZIAMoCzITLnhlbnBsYXRlLlhGb3JtRGF0YRIoCgpGb3JtR3JvdXBzGAcg",
            "AygLMhQueGVucGxhdGUuWEZvcm1Hcm91cBIsCgxGb3JtVmVyc2lvbnMYCCAD",
            "KAsyFi54ZW5wbGF0ZS5YRm9ybVZlcnNpb24SIAoGR3JvdXBzGAkgAygLMhAu",
            "eGVucGxhdGUuWEdyb3VwEi4KDUdyb3VwRmVhdHVyZXMYCiADKAsyFy54ZW5w",
            "bGF0ZS5YR3JvdXBGZWF0dXJlEiQKCEhhbmRsZXJzGAsgAygLMhIueGVucGxh",
            "dGUuWEhhbmRsZXISKAoKSW5jcmVtZW50cxgVIAMoCzIULnhlbnBsYXRlLlhJ",
            "bmNyZW1lbnQSMgoPSW5jcmVtZW50VmFsdWVzGBYgAygLMhkueGVucGxhdGUu",
            "WEluY3JlbWVudFZhbHVlEiYKCUxvY2F0aW9ucxgMIAMoCzITLnhlbnBsYXRl",
            "LlhMb2NhdGlvbhIuCg1Ob3RpZmljYXRpb25zGA0gAygLMhcueGVucGxhdGUu",
            "WE5vdGlmaWNhdGlvbhIeCgVVc2VycxgOIAMoCzIPLnhlbnBsYXRlLlhVc2Vy",
            "EigKClVzZXJHcm91cHMYDyADKAsyFC54ZW5wbGF0ZS5YVXNlckdyb3VwEh4K",
            "BUZpbGVzGBAgAygLMg8ueGVucGxhdGUuWEZpbGUSEQoJUmVjb3JkSURzGBEg",
            "AygFEicKB1JlY29yZHMYEiADKAsyFi54ZW5wbGF0ZS5YUmVjb3JkSW5kZXgS",
            "LAoMUmVjb3JkR3JvdXBzGBMgAygLMhYueGVucGxhdGUuWFJlY29yZEdyb3Vw",
            "EioKC1JlY29yZFR5cGVzGBsgAygLMhUueGVucGxhdGUuWFJlY29yZFR5cGUS",
            "IgoHUmVwb3J0cxgXIAMoCzIRLnhlbnBsYXRlLlhSZXBvcnQSKgoLVXNlckZp",
            "bHRlcnMYFCADKAsyFS54ZW5wbGF0ZS5YVXNlckZpbHRlchIoCgpNZWRpYUZp",
            "bGVzGBwgAygLMhQueGVucGxhdGUuWE1lZGlhRmlsZRIlCgtNZWRpYUFsYnVt",
            "cxgdIAMoCzIQLnhlbnBsYXRlLlhBbGJ1bSJ5CgtYRm9ybURlc2lnbhIdCgRG",
            "b3JtGAEgASgLMg8ueGVucGxhdGUuWEZvcm0SKwoLRm9ybVZlcnNpb24YAiAB",
            "KAsyFi54ZW5wbGF0ZS5YRm9ybVZlcnNpb24SHgoFRmlsZXMYAyADKAsyDy54",
            "ZW5wbGF0ZS5YRmlsZSKXAwoHWFJlY29yZBIrCgtSZWNvcmRJbmRleBgBIAEo",
            "CzIWLnhlbnBsYXRlLlhSZWNvcmRJbmRleBImCglGb3JtRGF0YXMYAiADKAsy",
            "Ey54ZW5wbGF0ZS5YRm9ybURhdGESJAoITWVzc2FnZXMYAyADKAsyEi54ZW5w",
            "bGF0ZS5YTWVzc2FnZRI6ChNSZWNvcmROb3RpZmljYXRpb25zGAQgAygLMh0u",
            "eGVucGxhdGUuWFJlY29yZE5vdGlmaWNhdGlvbhIXCg9Gb3JtVmVyc2lvbkxp",
            "c3QYBSADKAUSEAoIRmlsZUxpc3QYBiADKAkSLAoMRm9ybVZlcnNpb25zGAcg",
            "AygLMhYueGVucGxhdGUuWEZvcm1WZXJzaW9uEisKDERpY3Rpb25hcmllcxgI",
            "IAMoCzIVLnhlbnBsYXRlLlhEaWN0aW9uYXJ5EigKCk1lZGlhRmlsZXMYCSAD",
            "KAsyFC54ZW5wbGF0ZS5YTWVkaWFGaWxlEiUKC01lZGlhQWxidW1zGAogAygL",
            "MhAueGVucGxhdGUuWEFsYnVtIowBCghYRmVhdHVyZRIRCglGZWF0dXJlSUQY",
            "ASABKAUSCwoDS2V5GAIgASgFEhMKC0Rpc3BsYXlUZXh0GAMgASgJEgwKBFZp",
            "ZXcYBCABKAgSDAoERWRpdBgFIAEoCBIOCgZDcmVhdGUYBiABKAgSDgoGRGVs",
            "ZXRlGAcgASgIEg8KB0V4ZWN1dGUYCCABKAgiIQoLWEZpbHRlckxpc3QSEgoK",
            "UmVjb3JkTGlzdBgBIAMoBSIzCg1YU2VjdXJpdHlMaXN0EiIKBVVzZXJzGAEg",
            "AygLMhMueGVucGxhdGUuWFNlY3VyaXR5Ii4KCVhTZWN1cml0eRIOCgZVc2Vy",
            "SUQYASABKAkSEQoJVXNlclRva2VuGAIgASgJIp4BCgpYVXNlclRva2VuEg4K",
            "BlVzZXJJRBgBIAEoCRIQCghVc2VyTmFtZRgCIAEoCRIRCglGaXJzdE5hbWUY",
            "AyABKAkSDwoHU3VybmFtZRgEIAEoCRIVCg1FbmNyeXB0aW9uS2V5GAUgASgJ",
            "EhIKCklzQXBwcm92ZWQYBiABKAgSCwoDUGluGAcgASgJEhIKCkV4cGlyeURh",
            "dGUYCCABKANCPgoVY29tLnhlbnBsYXRlLnByb3RvYnVmQhFYZW5wbGF0ZS5Q",
            "cm90b2J1ZqoCEVhlbnBsYXRlLlByb3RvYnVmYgZwcm90bzM="));
      // The dependency array lets FromGeneratedCode resolve message types that the encoded
      // descriptor imports from the other three files. In the outer GeneratedClrTypeInfo, null
      // means the file declares no enums at top level. Each inner entry is matched by position to
      // a message in the descriptor. Its name array is matched by position to that message's
      // fields, so XFeature's eight names run from FeatureID to Execute. The three trailing nulls
      // on each entry mean the message has no oneofs, no nested enums and no nested messages.
      descriptor = pbr::FileDescriptor.FromGeneratedCode(descriptorData,
          new pbr::FileDescriptor[] { global::Dalrinor.Protobuf.XFormVersionReflection.Descriptor, global::Dalrinor.Protobuf.XFormDataReflection.Descriptor, global::Dalrinor.Protobuf.SharedReflection.Descriptor, },
          new pbr::GeneratedClrTypeInfo(null, new pbr::GeneratedClrTypeInfo[] {
            new pbr::GeneratedClrTypeInfo(typeof(global::Dalrinor.Protobuf.XInfrastructure), global::Dalrinor.Protobuf.XInfrastructure.Parser, new[]{ "CurrentTransactionID", "Appointments", "AppointmentTypes", "Attendees", "Configurations", "Dictionaries", "Features", "Forms", "FormData", "FormGroups", "FormVersions", "Groups", "GroupFeatures", "Handlers", "Increments", "IncrementValues", "Locations", "Notifications", "Users", "UserGroups", "Files", "RecordIDs", "Records", "RecordGroups", "RecordTypes", "Reports", "UserFilters", "MediaFiles", "MediaAlbums" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Dalrinor.Protobuf.XFormDesign), global::Dalrinor.Protobuf.XFormDesign.Parser, new[]{ "Form", "FormVersion", "Files" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Dalrinor.Protobuf.XRecord), global::Dalrinor.Protobuf.XRecord.Parser, new[]{ "RecordIndex", "FormDatas", "Messages", "RecordNotifications", "FormVersionList", "FileList", "FormVersions", "Dictionaries", "MediaFiles", "MediaAlbums" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Dalrinor.Protobuf.XFeature), global::Dalrinor.Protobuf.XFeature.Parser, new[]{ "FeatureID", "Key", "DisplayText", "View", "Edit", "Create", "Delete", "Execute" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Dalrinor.Protobuf.XFilterList), global::Dalrinor.Protobuf.XFilterList.Parser, new[]{ "RecordList" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Dalrinor.Protobuf.XSecurityList), global::Dalrinor.Protobuf.XSecurityList.Parser, new[]{ "Users" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Dalrinor.Protobuf.XSecurity), global::Dalrinor.Protobuf.XSecurity.Parser, new[]{ "UserID", "UserToken" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Dalrinor.Protobuf.XUserToken), global::Dalrinor.Protobuf.XUserToken.Parser, new[]{ "UserID", "UserName", "FirstName", "Surname", "EncryptionKey", "IsApproved", "Pin", "ExpiryDate" }, null, null, null)
          }));
    }
    #endregion

  }
}

#endregion Designer generated code
