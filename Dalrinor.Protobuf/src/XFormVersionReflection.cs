#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pbr = global::Google.Protobuf.Reflection;
namespace Dalrinor.Protobuf {

  /// <summary>Holder for reflection information generated from XFormVersion.proto</summary>
  public static partial class XFormVersionReflection {

    #region Descriptor
    /// <summary>
    /// Written only once, by the static constructor below, and never reassigned afterwards. Other
    /// code reads it only through Descriptor, so it is never seen unset. The type initializer has
    /// to finish before any static member can be used, and the runtime runs it at most once even
    /// when several threads touch the class at the same time.
    /// </summary>
    private static pbr::FileDescriptor descriptor;

    /// <summary>
    /// Entry point for protobuf reflection over this schema, such as finding message or enum
    /// descriptors by name or walking fields for generic serialization. The first call to the
    /// getter starts the static constructor, so its cost, including decoding the blob and resolving
    /// dependencies, falls on whoever reads Descriptor first. If that constructor throws, the read
    /// fails with a TypeInitializationException. Every later use of this class then throws again,
    /// with no retry, until the process restarts.
    /// </summary>
    public static pbr::FileDescriptor Descriptor {
      // There is no lazy check or lock here, because the static constructor has already run by the
      // time this body executes. The same instance is returned on every call, so callers can
      // compare descriptors by reference.
      get { return descriptor; }
    }

    /// <summary>
    /// Runs its two steps in a fixed order: decode the serialized descriptor bytes first, then
    /// build the FileDescriptor object from them. No step catches exceptions, so bad data or a
    /// mismatch between the bytes and the C# types stops the whole class from initializing. A
    /// failure shows up at first use, not when the assembly loads.
    /// </summary>
    static XFormVersionReflection() {
      // Rebuilds one Base64 text by joining the literal chunks in the order listed, then turns it
      // into the raw bytes of a serialized file descriptor. The chunks split only the text, not
      // any structure, so they must stay whole and in this order. Dropping, reordering or editing
      // a chunk changes the byte stream. It then either breaks the Base64 padding and throws
      // FormatException here, or gives bytes that fail to parse, or describe a different schema,
      // in the call below.
      byte[] descriptorData = global::System.Convert.FromBase64String(
          string.Concat(
            "ChJYRm9ybVZlcnNpb24ucHJvdG8SCHhlbnBsYXRlGgxTaGFyZWQucHJvdG8i",
            "ygMKDFhGb3JtVmVyc2lvbhIVCg1Gb3JtVmVyc2lvbklEGAEgASgFEg4KBkZv",
            "cm1JRBgCIAEoCRIPCgdWZXJzaW9uGAMgASgFEg8KB0NvbW1lbnQYBSABKAkS",
            "EAoIRmlsZVNpemUYBiABKAUSEQoJQ29weXJpZ2h0GAggASgJEhQKDE1heENv",
            "bnRyb2xJRBgJIAEoBRISCgpMYXN0RWRpdEJ5GAogASgJEhQKDExhc3RFZGl0",
            "RGF0ZRgLIAEoAxIeCgVWaWV3cxgMIAMoCzIPLnhlbnBsYXRlLlhWaWV3EiAK",
            "BlRoZW1lcxgNIAMoCzIQLnhlbnBsYXRlLlhUaGVtZRInCglSZXNvdXJjZXMY",
            "ESADKAsyFC54ZW5wbGF0ZS5YUmVzb3VyY2VzEisKDERpY3Rpb25hcmllcxgS",
            "IAMoCzIVLnhlbnBsYXRlLlhEaWN0aW9uYXJ5EhIKCkJlZm9yZUxvYWQYEyAB",
            "KAkSEQoJQWZ0ZXJMb2FkGBQgASgJEg4KBk9uU2F2ZRgVIAEoCRITCgtPVmll",
            "d0dyb3VwcxgOIAMoBRITCgtPRWRpdEdyb3VwcxgPIAMoBRITCgtPRXhlY0dy",
            "b3VwcxgQIAMoBSLEAQoGWFRoZW1lEg8KB1RoZW1lSUQYASABKAUSDAoETmFt",
            "ZRgCIAEoCRIRCglGb3JlQ29sb3IYAyABKAkSEQoJQmFja0NvbG9yGAQgASgJ",
            "EhAKCEZvbnRTaXplGAYgASgFEiUKCEZvbnROYW1lGAcgASgOMhMueGVucGxh",
            "dGUuWEZvbnROYW1lEicKCUZvbnRTdHlsZRgIIAEoDjIULnhlbnBsYXRlLlhG",
            "b250U3R5bGUSEwoLQm9yZGVyQ29sb3IYCiABKAki8QEKBVhWaWV3Eg4KBlZp",
            "ZXdJRBgBIAEoBRIkCghDb250cm9scxgCIAMoCzISLnhlbnBsYXRlLlhDb250",
            "cm9sEhMKC1Jlc29sdXRpb25YGAMgASgFEhMKC1Jlc29sdXRpb25ZGAQgASgF",
            "EhEKCUJhY2tDb2xvchgFIAEoCRITCgtCYWNrSW1hZ2VJRBgGIAEoCRIMCgRO",
            "YW1lGAcgASgJEicKCUFsaWdubWVudBgIIAEoDjIULnhlbnBsYXRlLlhBbGln",
            "bm1lbnQSKQoKRXZhbHVhdGlvbhgJIAMoCzIVLnhlbnBsYXRlLlhFeHByZXNz",
            "aW9uIpUVCghYQ29udHJvbBIRCglDb250cm9sSUQYASABKAkSKwoLQ29udHJv",
            "bFR5cGUYAiABKA4yFi54ZW5wbGF0ZS5YQ29udHJvbFR5cGUSEAoIUGFyZW50",
            "SUQYAyABKAUSEgoKRXh0ZXJuYWxJRBgEIAEoCRIMCgROYW1lGAUgASgJEgkK",
            "AVgYBiABKAUSCQoBWRgHIAEoBRIOCgZIZWlnaHQYCCABKAUSDQoFV2lkdGgY",
            "CSABKAUSEAoIVXNlUmF0aW8YCiABKAgSEAoIVGFiSW5kZXgYCyABKAUSDwoH",
            "VGhlbWVJRBgMIAEoBRIPCgdDYXB0aW9uGA0gASgJEg8KB1Rvb2x0aXAYDiAB",
            "KAkSEQoJR3JvdXBOYW1lGA8gASgJEhEKCUlzRW5hYmxlZBgQIAEoCBIUCgxJ",
            "c1JlcGxpY2F0ZWQYESABKAgSEQoJSXNWaXNpYmxlGBIgASgJEhIKCkV4cHJl",
            "c3Npb24YFCABKAkSFgoOSW52YWxpZE1lc3NhZ2UYFSABKAkSFAoMVmFsaWRF",
            "bmZvcmNlGBYgASgIEhAKCERlY2ltYWxzGBggASgFEhMKC1Nob3dIaXN0b3J5",
            "GBkgASgIEhMKC0hpc3RvcnlNaW5ZGBogASgBEhMKC0hpc3RvcnlNYXhZGBsg",
            "ASgBEhQKDElzQXV0b1JlcG9ydBgcIAEoCBITCgtJc1Byb3RlY3RlZBgdIAEo",
            "CBIUCgxEZWZhdWx0VmFsdWUYHyABKAkSDAoEU2VlZBggIAEoBRIVCg1Jc1Np",
            "bmdsZUltYWdlGCEgASgIEhMKC0lzTXVsdGlMaW5lGCIgASgIEg4KBlpJbmRl",
            "eBgjIAEoBRIpCgpCdXR0b25Nb2RlGCQgASgOMhUueGVucGxhdGUuWEJ1dHRv",
            "bk1vZGUSDgoGTGlua0lEGCUgASgJEiUKBUNoYXJ0GCsgASgLMhYueGVucGxh",
            "dGUuWENoYXJ0Q29uZmlnEg8KB0ltYWdlSUQYLCABKAkSEwoLSXNSYWRpb01v",
            "ZGUYOSABKAgSEQoJQ29weXJpZ2h0GD0gASgJEicKCUFsaWdubWVudBg+IAEo",
            "DjIULnhlbnBsYXRlLlhBbGlnbm1lbnQSEAoISXNMb2NrZWQYPyABKAgSJQoI",
            "U2F2ZU1vZGUYQCABKA4yEy54ZW5wbGF0ZS5YU2F2ZU1vZGUSFAoMSXNOYXZp",
            "Z2F0aW9uGEEgASgIEg8KB1BhZGRpbmcYQiABKAkSFAoMSXNBdXRvVXBkYXRl",
            "GEMgASgIEg0KBUNvdW50GEQgASgFEhUKDUlzRGlzcGxheUljb24YRSABKAgS",
            "FQoNSXNEaXNwbGF5RGF0ZRhGIAEoCBIRCglNYXhMZW5ndGgYRyABKAUSJQoI",
            "RGF0YVR5cGUYSCABKA4yEy54ZW5wbGF0ZS5YRGF0YVR5cGUSFgoOQmFja2dy",
            "b3VuZFRleHQYSSABKAkSKgoIUG9zaXRpb24YSiABKA4yGC54ZW5wbGF0ZS5Y",
            "UGFuZWxQb3NpdGlvbhIPCgdSZWZyZXNoGEsgASgFEikKClNjcm9sbEJhcnMY",
            "TCABKA4yFS54ZW5wbGF0ZS5YU2Nyb2xsQmFycxInCglCbHVldG9vdGgYTSAB",
            "KA4yFC54ZW5wbGF0ZS5YQmx1ZXRvb3RoEg4KBkZpbHRlchhOIAEoCRIRCglQ",
            "cmVGaWx0ZXIYaCABKAkSEQoJRmxhc2hNb2RlGE8gASgJEhAKCE9uQ2hhbmdl",
            "GFAgASgIEhAKCFNob3dTY2FuGFEgASgIEhQKDElzRGljdGlvbmFyeRhSIAEo",
            "CBIpCgpVcGxvYWRNb2RlGFMgASgOMhUueGVucGxhdGUuWFVwbG9hZE1vZGUS",
            "DgoGSWNvbklEGFQgASgJEhMKC1BsYWNlSG9sZGVyGFUgASgJEhUKDURpc3Bs",
            "YXlDb2x1bW4YViABKAkSEQoJVXNlU2VhcmNoGFcgASgIEiMKBEdyaWQYWCAB",
            "KAsyFS54ZW5wbGF0ZS5YR3JpZENvbmZpZxIRCglUZXN0VmFsdWUYWSABKAkS",
            "EAoIVmFsaWRFeHAYWiABKAkSFAoMQ29ybmVyUmFkaXVzGFwgASgFEhMKC1hF",
            "eHByZXNzaW9uGF0gASgJEhMKC1lFeHByZXNzaW9uGF4gASgJEhgKEFpJbmRl",
            "eEV4cHJlc3Npb24YXyABKAkSFwoPV2lkdGhFeHByZXNzaW9uGGAgASgJEhgK",
            "EEhlaWdodEV4cHJlc3Npb24YYSABKAkSHgoWQ29ybmVyUmFkaXVzRXhwcmVz",
            "c2lvbhhiIAEoCRIpCgpEYXRhU291cmNlGGMgASgOMhUueGVucGxhdGUuWERh",
            "dGFTb3VyY2USEQoJTWF4SGVpZ2h0GGQgASgFEhEKCVNvcnRPcmRlchhlIAEo",
            "CRIjCgdHcmF2aXR5GGYgASgOMhIueGVucGxhdGUuWEdyYXZpdHkSKQoKRXZh",
            "bHVhdGlvbhhnIAMoCzIVLnhlbnBsYXRlLlhFeHByZXNzaW9uEhYKDkltYWdl",
            "U2l6ZUxpbWl0GGkgASgFEhYKDlNob3dDb3B5QnV0dG9uGGogASgIEhUKDUZp",
            "bGVTaXplTGltaXQYayABKAUSGAoQTWVkaWFMZW5ndGhMaW1pdBhsIAEoBRIr",
            "CgtMYXlvdXRTdHlsZRhtIAEoDjIWLnhlbnBsYXRlLlhMYXlvdXRTdHlsZRI3",
            "Cg5Eb2N1bWVudEVkaXRvchhuIAEoCzIfLnhlbnBsYXRlLlhEb2N1bWVudEVk",
            "aXRvckNvbmZpZxIRCglTaG93Q2hlY2sYbyABKAgSNwoRQ29tbXVuaWNhdGlv",
            "blR5cGUYcCABKA4yHC54ZW5wbGF0ZS5YQ29tbXVuaWNhdGlvblR5cGUSFQoN",
            "SXNBdXRvQ2FwdHVyZRhxIAEoCBIUCgxDdXJyZW50VmFsdWUYMiABKAkSFQoN",
            "T3JpZ2luYWxWYWx1ZRgzIAEoCRIhCgdJc1ZhbGlkGB4gASgOMhAueGVucGxh",
            "dGUuWFZhbGlkEhYKDkN1cnJlbnRUaGVtZUlEGDQgASgFEhYKDkN1cnJlbnRW",
            "aXNpYmxlGBMgASgIEiUKDEN1cnJlbnRGaWxlcxg1IAMoCzIPLnhlbnBsYXRl",
            "LlhGaWxlEiYKDU9yaWdpbmFsRmlsZXMYNiADKAsyDy54ZW5wbGF0ZS5YRmls",
            "ZRIlCgxDdXJyZW50SXRlbXMYNyADKAsyDy54ZW5wbGF0ZS5YSXRlbRImCg1P",
            "cmlnaW5hbEl0ZW1zGDggAygLMg8ueGVucGxhdGUuWEl0ZW0SJQoFTWVkaWEY",
            "WyABKAsyFi54ZW5wbGF0ZS5YTWVkaWFDb25maWcSFQoNT0lzS2V5Q29udHJv",
            "bBgmIAEoCBITCgtPSXNBdXRvU2F2ZRgnIAEoCBITCgtPVmlld0dyb3Vwcxgo",
            "IAMoBRITCgtPRWRpdEdyb3VwcxgpIAMoBRITCgtPRXhlY0dyb3VwcxgqIAMo",
            "BRIaChJPSGFzVmlld1Blcm1pc3Npb24YOiABKAgSGgoST0hhc0VkaXRQZXJt",
            "aXNzaW9uGDsgASgIEhoKEk9IYXNFeGVjUGVybWlzc2lvbhg8IAEoCBISCgpP",
            "SXNOdW1lcmljGBcgASgIIlMKC1hFeHByZXNzaW9uEhEKCUNvbnRyb2xJRBgB",
            "IAEoBRIxCg5FeHByZXNzaW9uVHlwZRgCIAEoDjIZLnhlbnBsYXRlLlhFeHBy",
            "ZXNzaW9uVHlwZSJfCgpYUmVzb3VyY2VzEhIKCkxhbmd1YWdlSUQYASABKAkS",
            "DAoETmFtZRgDIAEoCRIvCg5SZXNvdXJjZVZhbHVlcxgCIAMoCzIXLnhlbnBs",
            "YXRlLlhLZXlWYWx1ZVBhaXIiKwoNWEtleVZhbHVlUGFpchILCgNLZXkYASAB",
            "KAkSDQoFVmFsdWUYAiABKAki/AIKC1hHcmlkQ29uZmlnEgoKAklEGAQgASgF",
            "EikKCkRhdGFTb3VyY2UYCSABKA4yFS54ZW5wbGF0ZS5YRGF0YVNvdXJjZRIQ",
            "CghEYXRhSXRlbRgBIAEoCRImCgdDb2x1bW5zGAUgAygLMhUueGVucGxhdGUu",
            "WEdyaWRDb2x1bW4SFQoNSGVhZGVyVGhlbWVJRBgCIAEoBRITCgtBbGxvd1Bh",
            "Z2luZxgKIAEoCBIRCglSb3dIZWlnaHQYCyABKAUSFAoMQWxsb3dTb3J0aW5n",
            "GAwgASgIEhYKDkFsbG93RmlsdGVyaW5nGA0gASgIEiYKCUdyaWRMaW5lcxgO",
            "IAEoDjITLnhlbnBsYXRlLlhHcmlkTGluZRIXCg9BbHRSb3dCYWNrQ29sb3IY",
            "DyABKAkSEgoKTGlua0Zvcm1JRBgGIAEoCRISCgpMaW5rSGVhZGVyGAcgASgJ",
            "EhMKC0xpbmtJbWFnZUlEGAggASgJEhEKCUxpbmtXaWR0aBgQIAEoBSKiAQoL",
            "WEdyaWRDb2x1bW4SDgoGSGVhZGVyGAEgASgJEhIKCkRhdGFTb3VyY2UYAiAB",
            "KAkSJwoJQWxpZ25tZW50GAMgASgOMhQueGVucGxhdGUuWEFsaWdubWVudBIN",
            "CgVXaWR0aBgEIAEoCRIQCghXcmFwVGV4dBgFIAEoCBIlCghEYXRhVHlwZRgG",
            "IAEoDjITLnhlbnBsYXRlLlhEYXRhVHlwZSKJAQoVWERvY3VtZW50RWRpdG9y",
            "Q29uZmlnEhAKCERvd25sb2FkGAEgASgIEg0KBVByaW50GAIgASgIEhAKCFJl",
            "YWRPbmx5GAMgASgIEgwKBFNhdmUYBCABKAgSDAoET3BlbhgFIAEoCBIPCgdU",
            "b29sYmFyGAYgASgIEhAKCFRlbXBsYXRlGAcgASgJIpcBCgxYQ2hhcnRDb25m",
            "aWcSJgoGU2VyaWVzGAEgAygLMhYueGVucGxhdGUuWENoYXJ0U2VyaWVzEhAK",
            "CFlBeGlzTWluGAIgASgFEhAKCFlBeGlzTWF4GAMgASgFEhIKCkRhdGFTb3Vy",
            "Y2UYBCABKAUSEgoKU291cmNlTmFtZRgFIAEoCRITCgtEYXRhQ29sdW1ucxgG",
            "IAMoCSKdAQoMWENoYXJ0U2VyaWVzEgoKAklEGAYgASgFEg8KB0NvbnRyb2wY",
            "ASABKAUSIgoEVHlwZRgCIAEoDjIULnhlbnBsYXRlLlhDaGFydFR5cGUSDQoF",
            "TGFiZWwYAyABKAkSDQoFQ29sb3IYBCABKAkSDAoERm9ybRgFIAEoCRIPCgdT",
            "b3VyY2VYGAcgASgJEg8KB1NvdXJjZVkYCCABKAkimAQKDFhNZWRpYUNvbmZp",
            "ZxInCglNZWRpYU1vZGUYASABKA4yFC54ZW5wbGF0ZS5YTWVkaWFNb2RlEicK",
            "CU1lZGlhVHlwZRgCIAEoDjIULnhlbnBsYXRlLlhNZWRpYVR5cGUSLwoPTWVk",
            "aWFVcGxvYWRNb2RlGAMgASgOMhYueGVucGxhdGUuWE1lZGlhVXBsb2FkEiwK",
            "Dk1lZGlhQWxidW1UeXBlGAQgASgOMhQueGVucGxhdGUuWEFsYnVtVHlwZRIZ",
            "ChFNZWRpYUFsYnVtR3JvdXBJRBgFIAEoBRIfCgVBbGJ1bRgGIAEoCzIQLnhl",
            "bnBsYXRlLlhBbGJ1bRIvChFDdXJyZW50TWVkaWFGaWxlcxgHIAMoCzIULnhl",
            "bnBsYXRlLlhNZWRpYUZpbGUSMAoST3JpZ2luYWxNZWRpYUZpbGVzGAggAygL",
            "MhQueGVucGxhdGUuWE1lZGlhRmlsZRIyCg9NZXRhU2NoZW1hSXRlbXMYCSAD",
            "KAsyGS54ZW5wbGF0ZS5YTWV0YVNjaGVtYUl0ZW0SMAoSU2VsZWN0ZWRNZWRp",
            "YUZpbGVzGAogAygLMhQueGVucGxhdGUuWE1lZGlhRmlsZRIRCglUYWdGaWx0",
            "ZXIYCyABKAkSEgoKU2VydmVyT25seRgMIAEoCBIVCg1FeHBvcnRBbGxvd2Vk",
            "GA0gASgIEhQKDEluZm9SZWFkT25seRgOIAEoCCLqAQoGWEFsYnVtEhQKDE1l",
            "ZGlhQWxidW1JRBgBIAEoBRIYChBUZW1wTWVkaWFBbGJ1bUlEGAIgASgJEhQK",
            "DEFsYnVtR3JvdXBJRBgFIAEoBRITCgtBbGJ1bVVzZXJJRBgGIAEoCRIVCg1B",
            "bGJ1bVJlY29yZElEGAcgASgFEhIKCkxhc3RFZGl0QnkYCCABKAkSFAoMTGFz",
            "dEVkaXREYXRlGAkgASgDEg4KBkZpbGVJRBgKIAEoCRIXCg9PTWVkaWFMaWJy",
            "YXJ5SUQYAyABKAUSGwoTT1RlbXBNZWRpYUxpYnJhcnlJRBgEIAEoCSK6AQoP",
            "WE1ldGFTY2hlbWFJdGVtEg0KBVJvd0lEGAEgASgFEhMKC0Rpc3BsYXlOYW1l",
            "GAIgASgJEjMKCERhdGFUeXBlGAMgASgOMiEueGVucGxhdGUuWE1ldGFTY2hl",
            "bWFJdGVtRGF0YVR5cGUSEAoIUmVxdWlyZWQYBCABKAgSMAoHT3B0aW9ucxgF",
            "IAMoCzIfLnhlbnBsYXRlLlhNZXRhU2NoZW1hSXRlbU9wdGlvbhIKCgJJRBgG",
            "IAEoCSJHChVYTWV0YVNjaGVtYUl0ZW1PcHRpb24SCgoCSUQYASABKAUSEwoL",
            "RGlzcGxheU5hbWUYAiABKAkSDQoFVmFsdWUYAyABKAkqNQoKWFRoZW1lVHlw",
            "ZRIPCgtVc2VyRGVmaW5lZBAAEgsKB0RlZmF1bHQQARIJCgVFcnJvchACKj8K",
            "ClhGb250U3R5bGUSCwoHUmVndWxhchAAEggKBEJvbGQQARIKCgZJdGFsaWMQ",
            "AhIOCgpCb2xkSXRhbGljEAMqTQoJWEZvbnROYW1lEg0KCUhlbHZldGljYRAA",
            "EgkKBVNlcmlmEAESDQoJU2Fuc1NlcmlmEAISDQoJTW9ub1NwYWNlEAMSCAoE",
            "SGVybxAEKrEBCg9YRXhwcmVzc2lvblR5cGUSDgoKRXhwcmVzc2lvbhAAEg4K",
            "ClZpc2liaWxpdHkQARIFCgFYEAISBQoBWRADEgkKBVdpZHRoEAQSCgoGSGVp",
            "Z2h0EAUSCgoGWkluZGV4EAYSEAoMQ29ybmVyUmFkaXVzEAcSDgoKVmFsaWRh",
            "dGlvbhAIEgoKBkZpbHRlchAJEhAKDERlZmF1bHRWYWx1ZRAKEg0KCVRhZ0Zp",
            "bHRlchALKoICCgpYQmx1ZXRvb3RoEg8KC05vQmx1ZXRvb3RoEAASDwoLVGVt",
            "cGVyYXR1cmUQARIKCgZXZWlnaHQQAhIMCghQZWFrRmxvdxADEhEKDVB1bHNl",
            "T3hpbWV0ZXIQBBIRCg1CbG9vZFByZXNzdXJlEAUSDwoLUmVzcGlyYXRpb24Q",
            "BhIHCgNFQ0cQBxIOCgpTbWFydFdhdGNoEAgSDAoIR2VuZXJpYzEQCRIMCghH",
            "ZW5lcmljMhAKEgwKCEdlbmVyaWMzEAsSEAoMQmxvb2RHbHVjb3NlEAwSDQoJ",
            "SGVhcnRSYXRlEA0SEwoPQWN0aXZpdHlNb25pdG9yEA4SCAoETU1EQxAPKiYK",
            "ElhDb21tdW5pY2F0aW9uVHlwZRIHCgNCTEUQABIHCgNORkMQASpJCgpYRmxh",
            "c2hNb2RlEg4KClVzZXJDaG9pY2UQABIMCghGb3JjZWRPbhABEg0KCUZvcmNl",
            "ZE9mZhACEg4KCkZvcmNlZEF1dG8QAypbCgtYVXBsb2FkTW9kZRIHCgNBbGwQ",
            "ABIRCg1JbWFnZUZpbGVPbmx5EAESEQoNVmlkZW9GaWxlT25seRACEg4KCkNh",
            "bWVyYU9ubHkQAxINCglWaWRlb09ubHkQBCqoBAoMWENvbnRyb2xUeXBlEgsK",
            "B1Vua25vd24QABIICgRGb3JtEAESCQoFUGFuZWwQAhILCgdUZXh0Qm94EAMS",
            "CAoERGF0ZRAEEgkKBUxhYmVsEAUSCQoFSW1hZ2UQBhIMCghEcm9wRG93bhAH",
            "EgwKCENoZWNrQm94EAgSDwoLUmFkaW9CdXR0b24QCRIPCgtQaG90b1VwbG9h",
            "ZBAKEhUKEU9ic29sZXRlX0ltYWdlTWFwEAsSCAoEVGltZRAMEg4KCkxpbmtC",
            "dXR0b24QDRIOCgpGaWxlVXBsb2FkEA4SCAoEQ2FsYxAPEgkKBUdyb3VwEBAS",
            "CwoHSGFuZGxlchAREgsKB0NvbXBhc3MQEhINCglJbmNyZW1lbnQQExIJCgVD",
            "aGFydBAUEh4KGk9ic29sZXRlX011bHRpUmVjb3JkSG9sZGVyEBUSCgoGUmF0",
            "aW5nEBYSCgoGUmVwb3J0EBcSBwoDUGRmEBgSCgoGSUZyYW1lEBkSCgoGU3Bh",
            "cmNhEBoSCAoER3JpZBAbEhAKDE1lZGlhTGlicmFyeRAcEg8KC01lZGlhVmll",
            "d2VyEB0SDAoITGlzdFZpZXcQHhIMCghSaWNoVGV4dBAfEg8KC1Bob25lTnVt",
            "YmVyECASFQoRQWN0aXZpdHlJbmRpY2F0b3IQIRISCg5Eb2N1bWVudEVkaXRv",
            "chAiEhAKDEFjdGlvbkJ1dHRvbhAjEhEKDURldmljZUNhcHR1cmUQJCp5CgtY",
            "RGF0YVNvdXJjZRIQCgxOb0RhdGFTb3VyY2UQABITCg9QbGF0ZURhdGFTb3Vy",
            "Y2UQARIZChVSZWNvcmRJbmRleERhdGFTb3VyY2UQAhIVChFUYWJsZU9iamVj",
            "dFNvdXJjZRADEhEKDVNRTERhdGFTb3VyY2UQBCowCghYR3Jhdml0eRIRCg1O",
            "b3JtYWxHcmF2aXR5EAASEQoNQm90dG9tR3Jhdml0eRABKjAKDFhMYXlvdXRT",
            "dHlsZRIOCgpHcmlkTGF5b3V0EAASEAoMQnV0dG9uTGF5b3V0EAEqMQoGWFZh",
            "bGlkEgkKBVZhbGlkEAASDwoLU29mdEludmFsaWQQARILCgdJbnZhbGlkEAIq",
            "wwIKC1hCdXR0b25Nb2RlEgoKBk5vcm1hbBAAEhEKDVBhcmVudFRvQ2hpbGQQ",
            "ARIRCg1DaGlsZFRvUGFyZW50EAISDwoLUmVwb3J0VG9QREYQAxIICgRGaWxl",
            "EAQSEQoNUmVwb3J0VG9QcmludBAFEg8KC0V4dGVybmFsVXJsEAYSCgoGUGF5",
            "cGFsEAcSEAoMVG9SZWNvcmRMaXN0EAgSDQoJTmV3UmVjb3JkEAkSEAoMVmlk",
            "ZW9TZXNzaW9uEAoSDQoJRnJhbWV3b3JrEAsSCgoGTG9nb3V0EAwSDgoKVXNl",
            "clJlY29yZBANEgwKCFNob3dNZW51EA4SDQoJT3V0cHV0Q1NWEA8SCgoGQWN0",
            "aW9uEBASDgoKRGF0YUltcG9ydBAREhAKDERldmljZUNvbmZpZxASEg4KCk1t",
            "ZGNDb25maWcQEyreAQoKWEFsaWdubWVudBILCgdUb3BMZWZ0EAASDQoJVG9w",
            "Q2VudGVyEAESDAoIVG9wUmlnaHQQAhIOCgpDZW50ZXJMZWZ0EAMSEAoMQ2Vu",
            "dGVyQ2VudGVyEAQSDwoLQ2VudGVyUmlnaHQQBRIOCgpCb3R0b21MZWZ0EAYS",
            "EAoMQm90dG9tQ2VudGVyEAcSDwoLQm90dG9tUmlnaHQQCBINCglJbWdUb0xl",
            "ZnQQCRIOCgpJbWdUb1JpZ2h0EAoSEwoPSW1nQXNCYWNrZ3JvdW5kEAsSDAoI",
            "U3RhbmRhcmQQDCqdAQoKWENoYXJ0VHlwZRIICgROb25lEAASCgoGU3BsaW5l",
            "EAESDgoKUmFuZ2VVcHBlchACEg4KClJhbmdlTG93ZXIQCRIHCgNCYXIQAxIJ",
            "CgVSYWRhchAEEg0KCVBvbGFyQXJlYRAFEgcKA1BpZRAGEgwKCERvdWdobnV0",
            "EAcSCgoGQnViYmxlEAgSCQoFUG9pbnQQChIICgRMaW5lEAsqUQoJWEdyaWRM",
            "aW5lEg0KCUxpbmVzTm9uZRAAEhMKD0xpbmVzSG9yaXpvbnRhbBABEhEKDUxp",
            "bmVzVmVydGljYWwQAhINCglMaW5lc0JvdGgQAypVCglYU2F2ZU1vZGUSCgoG",
            "Tm9TYXZlEAASDAoIQXV0b1NhdmUQARIPCgtTYXZlQW5kU2VhbBACEg4KCkFs",
            "d2F5c1NhdmUQAxINCglOZXZlclNhdmUQBCpMCgtYU2Nyb2xsQmFycxIMCghO",
            "b1Njcm9sbBAAEg4KClZlcnRTY3JvbGwQARIPCgtIb3JpelNjcm9sbBACEg4K",
            "CkJvdGhTY3JvbGwQAypDCg5YUGFuZWxQb3NpdGlvbhISCg5Qb3NpdGlvbk5v",
            "cm1hbBAAEgwKCEZpeGVkVG9wEAESDwoLRml4ZWRCb3R0b20QAipUCgpYTWVk",
            "aWFNb2RlEgoKBlVwbG9hZBAAEhEKDVVwbG9hZEFuZFZpZXcQARIICgRWaWV3",
            "EAISDgoKU2luZ2xlUGljaxADEg0KCU11bHRpUGljaxAEKksKDFhNZWRpYVVw",
            "bG9hZBIHCgNBbnkQABILCgdDYXB0dXJlEAESCwoHU3RvcmFnZRACEhgKFFZp",
            "ZGVvQ2FwdHVyZUltYWdlQW55EAMqTwoKWEFsYnVtVHlwZRIKCgZHbG9iYWwQ",
            "ABIRCg1TZWxlY3RlZEdyb3VwEAESDwoLQ3VycmVudFVzZXIQAhIRCg1DdXJy",
            "ZW50UmVjb3JkEAMqZgoXWE1ldGFTY2hlbWFJdGVtRGF0YVR5cGUSDAoITXNT",
            "dHJpbmcQABINCglNc0ludGVnZXIQARIOCgpNc0RhdGVUaW1lEAISDwoLTXNT",
            "ZWxlY3Rpb24QAxINCglNc0Jvb2xlYW4QBCopCgpYRnJhbWV3b3JrEgwKCEN1",
            "c3RvbWVyEAASDQoJTGljZW5zaW5nEAFCPgoVY29tLnhlbnBsYXRlLnByb3Rv",
            "YnVmQhFYZW5wbGF0ZS5Qcm90b2J1ZqoCEVhlbnBsYXRlLlByb3RvYnVmYgZw",
            "cm90bzM="));
      // Parses the bytes into a FileDescriptor, then checks and binds it against two things. The
      // first is the array of dependency descriptors, one per imported file. Reading
      // SharedReflection.Descriptor here forces that class's static constructor to run first, so
      // the imported types are ready to be looked up by name. The second is the type table, which
      // pairs schema types with C# types purely by position: the 25 enum types follow the
      // top-level enum order in the descriptor, and the 16 message entries follow its top-level
      // message order.
      descriptor = pbr::FileDescriptor.FromGeneratedCode(descriptorData,
          new pbr::FileDescriptor[] { global::Dalrinor.Protobuf.SharedReflection.Descriptor, },
          new pbr::GeneratedClrTypeInfo(new[] {typeof(global::Dalrinor.Protobuf.XThemeType), typeof(global::Dalrinor.Protobuf.XFontStyle), typeof(global::Dalrinor.Protobuf.XFontName), typeof(global::Dalrinor.Protobuf.XExpressionType), typeof(global::Dalrinor.Protobuf.XBluetooth), typeof(global::Dalrinor.Protobuf.XCommunicationType), typeof(global::Dalrinor.Protobuf.XFlashMode), typeof(global::Dalrinor.Protobuf.XUploadMode), typeof(global::Dalrinor.Protobuf.XControlType), typeof(global::Dalrinor.Protobuf.XDataSource), typeof(global::Dalrinor.Protobuf.XGravity), typeof(global::Dalrinor.Protobuf.XLayoutStyle), typeof(global::Dalrinor.Protobuf.XValid), typeof(global::Dalrinor.Protobuf.XButtonMode), typeof(global::Dalrinor.Protobuf.XAlignment), typeof(global::Dalrinor.Protobuf.XChartType), typeof(global::Dalrinor.Protobuf.XGridLine), typeof(global::Dalrinor.Protobuf.XSaveMode), typeof(global::Dalrinor.Protobuf.XScrollBars), typeof(global::Dalrinor.Protobuf.XPanelPosition), typeof(global::Dalrinor.Protobuf.XMediaMode), typeof(global::Dalrinor.Protobuf.XMediaUpload), typeof(global::Dalrinor.Protobuf.XAlbumType), typeof(global::Dalrinor.Protobuf.XMetaSchemaItemDataType), typeof(global::Dalrinor.Protobuf.XFramework), }, new pbr::GeneratedClrTypeInfo[] {
            new pbr::GeneratedClrTypeInfo(typeof(global::Dalrinor.Protobuf.XFormVersion), global::Dalrinor.Protobuf.XFormVersion.Parser, new[]{ "FormVersionID", "FormID", "Version", "Comment", "FileSize", "Copyright", "MaxControlID", "LastEditBy", "LastEditDate", "Views", "Themes", "Resources", "Dictionaries", "BeforeLoad", "AfterLoad", "OnSave", "OViewGroups", "OEditGroups", "OExecGroups" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Dalrinor.Protobuf.XTheme), global::Dalrinor.Protobuf.XTheme.Parser, new[]{ "ThemeID", "Name", "ForeColor", "BackColor", "FontSize", "FontName", "FontStyle", "BorderColor" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Dalrinor.Protobuf.XView), global::Dalrinor.Protobuf.XView.Parser, new[]{ "ViewID", "Controls", "ResolutionX", "ResolutionY", "BackColor", "BackImageID", "Name", "Alignment", "Evaluation" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Dalrinor.Protobuf.XControl), global::Dalrinor.Protobuf.XControl.Parser, new[]{ "ControlID", "ControlType", "ParentID", "ExternalID", "Name", "X", "Y", "Height", "Width", "UseRatio", "TabIndex", "ThemeID", "Caption", "Tooltip", "GroupName", "IsEnabled", "IsReplicated", "IsVisible", "Expression", "InvalidMessage", "ValidEnforce", "Decimals", "ShowHistory", "HistoryMinY", "HistoryMaxY", "IsAutoReport", "IsProtected", "DefaultValue", "Seed", "IsSingleImage", "IsMultiLine", "ZIndex", "ButtonMode", "LinkID", "Chart", "ImageID", "IsRadioMode", "Copyright", "Alignment", "IsLocked", "SaveMode", "IsNavigation", "Padding", "IsAutoUpdate", "Count", "IsDisplayIcon", "IsDisplayDate", "MaxLength", "DataType", "BackgroundText", "Position", "Refresh", "ScrollBars", "Bluetooth", "Filter", "PreFilter", "FlashMode", "OnChange", "ShowScan", "IsDictionary", "UploadMode", "IconID", "PlaceHolder", "DisplayColumn", "UseSearch", "Grid", "TestValue", "ValidExp", "CornerRadius", "XExpression", "YExpression", "ZIndexExpression", "WidthExpression", "HeightExpression", "CornerRadiusExpression", "DataSource", "MaxHeight", "SortOrder", "Gravity", "Evaluation", "ImageSizeLimit", "ShowCopyButton", "FileSizeLimit", "MediaLengthLimit", "LayoutStyle", "DocumentEditor", "ShowCheck", "CommunicationType", "IsAutoCapture", "CurrentValue", "OriginalValue", "IsValid", "CurrentThemeID", "CurrentVisible", "CurrentFiles", "OriginalFiles", "CurrentItems", "OriginalItems", "Media", "OIsKeyControl", "OIsAutoSave", "OViewGroups", "OEditGroups", "OExecGroups", "OHasViewPermission", "OHasEditPermission", "OHasExecPermission", "OIsNumeric" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Dalrinor.Protobuf.XExpression), global::Dalrinor.Protobuf.XExpression.Parser, new[]{ "ControlID", "ExpressionType" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Dalrinor.Protobuf.XResources), global::Dalrinor.Protobuf.XResources.Parser, new[]{ "LanguageID", "Name", "ResourceValues" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Dalrinor.Protobuf.XKeyValuePair), global::Dalrinor.Protobuf.XKeyValuePair.Parser, new[]{ "Key", "Value" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Dalrinor.Protobuf.XGridConfig), global::Dalrinor.Protobuf.XGridConfig.Parser, new[]{ "ID", "DataSource", "DataItem", "Columns", "HeaderThemeID", "AllowPaging", "RowHeight", "AllowSorting", "AllowFiltering", "GridLines", "AltRowBackColor", "LinkFormID", "LinkHeader", "LinkImageID", "LinkWidth" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Dalrinor.Protobuf.XGridColumn), global::Dalrinor.Protobuf.XGridColumn.Parser, new[]{ "Header", "DataSource", "Alignment", "Width", "WrapText", "DataType" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Dalrinor.Protobuf.XDocumentEditorConfig), global::Dalrinor.Protobuf.XDocumentEditorConfig.Parser, new[]{ "Download", "Print", "ReadOnly", "Save", "Open", "Toolbar", "Template" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Dalrinor.Protobuf.XChartConfig), global::Dalrinor.Protobuf.XChartConfig.Parser, new[]{ "Series", "YAxisMin", "YAxisMax", "DataSource", "SourceName", "DataColumns" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Dalrinor.Protobuf.XChartSeries), global::Dalrinor.Protobuf.XChartSeries.Parser, new[]{ "ID", "Control", "Type", "Label", "Color", "Form", "SourceX", "SourceY" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Dalrinor.Protobuf.XMediaConfig), global::Dalrinor.Protobuf.XMediaConfig.Parser, new[]{ "MediaMode", "MediaType", "MediaUploadMode", "MediaAlbumType", "MediaAlbumGroupID", "Album", "CurrentMediaFiles", "OriginalMediaFiles", "MetaSchemaItems", "SelectedMediaFiles", "TagFilter", "ServerOnly", "ExportAllowed", "InfoReadOnly" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Dalrinor.Protobuf.XAlbum), global::Dalrinor.Protobuf.XAlbum.Parser, new[]{ "MediaAlbumID", "TempMediaAlbumID", "AlbumGroupID", "AlbumUserID", "AlbumRecordID", "LastEditBy", "LastEditDate", "FileID", "OMediaLibraryID", "OTempMediaLibraryID" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Dalrinor.Protobuf.XMetaSchemaItem), global::Dalrinor.Protobuf.XMetaSchemaItem.Parser, new[]{ "RowID", "DisplayName", "DataType", "Required", "Options", "ID" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Dalrinor.Protobuf.XMetaSchemaItemOption), global::Dalrinor.Protobuf.XMetaSchemaItemOption.Parser, new[]{ "ID", "DisplayName", "Value" }, null, null, null)
          }));
    }
    #endregion
  }
}

#endregion Designer generated code
