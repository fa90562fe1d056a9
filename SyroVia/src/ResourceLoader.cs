/*
 * Reads an assembly's embedded resource, matched by a case-insensitive name suffix, as a stream, a
 * byte array or a string. The byte and string helpers both go through GetEmbeddedResourceStream,
 * so each fails the same way when zero or several resources match.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;

namespace SyroVia {
  public static class ResourceLoader {
    public static Stream GetEmbeddedResourceStream(Assembly assembly, string resourceFileName) {
      // Suffix matching lets callers pass just a file name, but "Logo.png" also matches
      // "MyLogo.png".
      var resourceName = assembly.GetManifestResourceNames()
        .Where(ns => ns.EndsWith(resourceFileName, StringComparison.OrdinalIgnoreCase))
        .ToArray();

      if (resourceName.Length == 0) {
        throw new Exception($"Resource ending with {resourceFileName} not found.");
      }
      if (resourceName.Count() > 1) {
        throw new Exception($"Multiple resources ending with {resourceFileName} found: {Environment.NewLine}{string.Join(Environment.NewLine, resourceName)}");
      }

      // Exactly one name remains here, so Single cannot throw.
      return assembly.GetManifestResourceStream(resourceName.Single());
    }

    public static byte[] GetEmbeddedResourceBytes(Assembly assembly, string resourceFileName) {
      var resource = GetEmbeddedResourceStream(assembly, resourceFileName);
      using (var memoryStream = new MemoryStream()) {
        resource.CopyTo(memoryStream);
        return memoryStream.ToArray();
      }
    }

    public static string GetEmbeddedResourceString(Assembly assembly, string resourceFileName) {
      // Disposing the reader also closes the resource stream.
      using (var reader = new StreamReader(GetEmbeddedResourceStream(assembly, resourceFileName))) {
        return reader.ReadToEnd();
      }
    }
  }
}
