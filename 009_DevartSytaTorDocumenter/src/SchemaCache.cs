/*
 * Caches SVG file text by file name. The first Get for a name reads the file at the resolver's Svg
 * path and stores it, and later calls return the stored text without reading the file.
 */
using System.IO;
using System.Collections.Generic;
using Devart.SytaTor.Documenter;
using Devart.SytaTor.Documenter.Interfaces;

namespace Devart.SytaTor.Documenter {
  internal class SchemaCache : ISvgCache {
    private readonly IMediaResolver _resolver;
    private Dictionary<string, string> _dictionary = new Dictionary<string, string>();

    public SchemaCache(IMediaResolver resolver) {
      _resolver = resolver;
    }

    public string Get(string fileName) {
      if (_dictionary.TryGetValue(fileName, out var result))
        return result;

      // If the read fails, the exception propagates and nothing is cached for that name.
      result = File.ReadAllText(_resolver.GetFullPath(ResourceType.Svg, fileName));
      _dictionary.Add(fileName, result);
      return result;
    }
  }
}
