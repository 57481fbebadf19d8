using System.Collections.Generic;
using System.IO;
using UnityEngine;

namespace SyneMex.AssetBundles {
  /// <summary>
  /// Data structure for holding asset bundle data mappings.
  /// </summary>
  public class BundlesManifest {
    /// <summary>
    /// Unity's asset bundle manifest.
    /// </summary>
    public byte[] unityManifest;

    /// <summary>
    /// Mapping of loose file filenames to download filenames.
    /// </summary>
    protected Dictionary<string, string> looseFiles;

    /// <summary>
    /// Mapping of asset bundle downloadable filenames to the size in bytes of that file.
    /// </summary>
    protected Dictionary<string, long> filesSizes;

    /// <summary>
    /// Mapping of asset bundle files to all the asset names within.
    /// </summary>
    protected Dictionary<string, List<string>> assetMap;

    /// <summary>
    /// Loaded Unity asset bundle manifest.
    /// </summary>
    private AssetBundleManifest manifest;

    /// <summary>
    /// Constructor.
    /// </summary>
    public BundlesManifest() {
    }

    /// <summary>
    /// Loads a serialized bundle manifest from a File and initializes internal Unity asset bundle manifest data.
    /// </summary>
    /// <param name="path">Filename of manifest to load.</param>
    public void Load(string path) {
      // Load bundle manifest file
      using (var stream = new FileStream(path, FileMode.Open, FileAccess.Read)) {
        // Deserialize disposes its BinaryReader, which also closes the stream; the using block
        // only closes it again.
        Deserialize(stream);
      }

      // Load bundle manifest
      var bundle = AssetBundle.LoadFromMemory(unityManifest);
      // The manifest asset is read before the bundle is unloaded; Unload(false) keeps the loaded
      // manifest object usable.
      manifest = bundle.LoadAsset<AssetBundleManifest>("AssetBundleManifest");
      bundle.Unload(false);
    }

    /// <summary>
    /// Loads a serialized bundle manifest from a File
    /// </summary>
    /// <param name="path">Filename of manifest to load.</param>
    public void LoadRaw(string path) {
      // Load bundle manifest file
      using (var stream = new FileStream(path, FileMode.Open, FileAccess.Read)) {
        // Only reads the serialized data; manifest stays unset, so hash and dependency lookups
        // fail or return null after this call.
        Deserialize(stream);
      }
    }

    /// <summary>
    /// Loads a serialized bundle manifest from memory
    /// </summary>
    /// <param name="mem">Manifest byte array.</param>
    public void LoadFromMemory(byte[] mem) {
      using (var stream = new MemoryStream(mem)) {
        Deserialize(stream);
      }

      // Load bundle manifest
      var bundle = AssetBundle.LoadFromMemory(unityManifest);
      manifest = bundle.LoadAsset<AssetBundleManifest>("AssetBundleManifest");
      bundle.Unload(false);
    }

    /// <summary>
    /// Serializes a bundle manifest to a stream.
    /// </summary>
    /// <param name="stream">Stream to write manifest to.</param>
    public void Serialize(Stream stream) {
      // With no Unity manifest nothing is written, and the stream is left open.
      if (unityManifest == null) {
        return;
      }

      // Disposing the writer also closes the caller's stream.
      using (var writer = new BinaryWriter(stream)) {
        var version = kVersion;
        // Field order is version, manifest bytes, loose files, file sizes, then the asset map;
        // Deserialize reads the fields in the same order.
        writer.Write(version);
        // Unity Data
        writer.Write(unityManifest.Length);
        writer.Write(unityManifest, 0, unityManifest.Length);

        // Loose files
        var numLooseFiles = looseFiles?.Count ?? 0;
        writer.Write(numLooseFiles);

        if (looseFiles != null) {
          foreach (var kvp in looseFiles) {
            writer.Write(kvp.Key);
            writer.Write(kvp.Value);
          }
        }

        // Asset bundle files sizes
        var numFiles = filesSizes?.Count ?? 0;
        writer.Write(numFiles);

        if (filesSizes != null) {
          foreach (var kvp in filesSizes) {
            writer.Write(kvp.Key);
            writer.Write(kvp.Value);
          }
        }

        // Asset bundle asset mapping
        var numBundles = assetMap?.Count ?? 0;
        writer.Write(numBundles);

        if (assetMap != null) {
          foreach (var kvp in assetMap) {
            var bundleName = kvp.Key;
            var assetNames = kvp.Value;
            var numAssets  = assetNames.Count;

            writer.Write(bundleName);
            writer.Write(numAssets);

            foreach (var an in assetNames) {
              writer.Write(an);
            }
          }
        }
      }
    }

    /// <summary>
    /// Unserializes a bundle manifest from a stream.
    /// </summary>
    /// <param name="stream">Stream to read manifest data from.</param>
    public void Deserialize(Stream stream) {
      using (var reader = new BinaryReader(stream)) {
        // Read version first
        var version = reader.ReadInt32();

        // Versions 1 to kVersion are accepted; sections that a lower version does not contain are
        // skipped below.
        if (version < 1 || version > kVersion) {
          var msg = $"Unhandled version {version}";
          throw new System.Exception(msg);
        }

        // Unity build manifest data
        var manifestSize = reader.ReadInt32();
        unityManifest = new byte[manifestSize];
        // A single Read may return fewer bytes than asked for; any shortfall is treated as
        // corruption.
        var bytesRead = reader.Read(unityManifest, 0, manifestSize);

        if (bytesRead != manifestSize) {
          throw new System.Exception("Manifest corrupt");
        }

        // Loose files
        var numLooseFiles = reader.ReadInt32();
        // Keys match regardless of case, so two keys that differ only in case make Add throw.
        looseFiles = new Dictionary<string, string>(numLooseFiles, System.StringComparer.InvariantCultureIgnoreCase);

        if (numLooseFiles > 0) {
          for (var i = 0; i < numLooseFiles; i++) {
            var key   = reader.ReadString();
            var value = reader.ReadString();
            looseFiles.Add(key, value);
          }
        }

        // Data from version 1 has no size table, so filesSizes stays null and the size getters
        // return 0.
        if (version >= 2) {
          // Asset bundle files sizes
          var numFiles = reader.ReadInt32();
          filesSizes = new Dictionary<string, long>(numFiles, System.StringComparer.InvariantCultureIgnoreCase);

          if (numFiles > 0) {
            for (var i = 0; i < numFiles; i++) {
              var key   = reader.ReadString();
              var value = reader.ReadInt64();
              filesSizes.Add(key, value);
            }
          }
        }

        if (version >= 3) {
          // Mapped asset name data
          var numBundles = reader.ReadInt32();

          // When the count is zero, assetMap is left null, or keeps a value from an earlier load.
          if (numBundles > 0) {
            assetMap = new Dictionary<string, List<string>>(numBundles, System.StringComparer.InvariantCultureIgnoreCase);

            for (var i = 0; i < numBundles; i++) {
              var key          = reader.ReadString();
              var numBundleIds = reader.ReadInt32();

              var bundleIds = new List<string>(numBundleIds);

              for (var j = 0; j < numBundleIds; j++) {
                var value = reader.ReadString();
                bundleIds.Add(value);
              }

              assetMap.Add(key, bundleIds);
            }
          }
        }
      }
    }

    /// <summary>
    /// Gets the download filename for an asset bundle.
    /// </summary>
    /// <remarks>
    /// Downloadable filename is built using the format: &lt;bundlename&gt;~&lt;hash&gt;.
    /// </remarks>
    /// <param name="bundleName">Asset bundle name to get downloadable name for.</param>
    /// <returns>Downloadable version filename.</returns>
    public string GetAssetBundleDownloadFilename(string bundleName) {
      // The name is lowercased before the hash lookup, for example "Reels" becomes "reels~<hash>".
      var ret = bundleName.ToLower();

      ret = $"{ret}~{manifest.GetAssetBundleHash(ret)}";

      return ret;
    }

    public string GetBundleHash(string bundleName) {
      var ret = bundleName.ToLower();
      
      return manifest.GetAssetBundleHash(ret).ToString();
    }

    /// <summary>
    /// Gets the file size of an asset bundle file.
    /// </summary>
    /// <param name="bundleName">Downloadable name of asset bundle.</param>
    /// <returns>File size in bytes.</returns>
    public long GetAssetBundleSize(string bundleName) {
      // With no size table, 0 means unknown; a missing name when the table exists throws.
      if (filesSizes == null) {
        return 0L;
      }

      long ret;

      if (!filesSizes.TryGetValue(bundleName, out ret)) {
        throw new System.Exception($"Failed to find mapped asset bundle size for \"{bundleName}\"!");
      }

      return ret;
    }

    /// <summary>
    /// Gets all the asset names from an asset bundle.
    /// </summary>
    /// <param name="bundleName">Downloadable name of asset bundle.</param>
    /// <returns>List of all assets in the asset bundle.</returns>
    public string[] GetAllAssetBundleAssetNames(string bundleName) {
      List<string> ret = null;

      if (assetMap == null || !assetMap.TryGetValue(bundleName, out ret)) {
        throw new System.Exception($"Failed to find asset listfor \"{bundleName}\"!");
      }

      return ret.ToArray();
    }

    /// <summary>
    /// Gets the filename within a loose files bundle.
    /// </summary>
    /// <param name="looseName">Filename of loose file.</param>
    /// <returns>Filename within the bundle.</returns>
    public string GetLooseDownloadFilename(string looseName) {
      string ret;

      // Throws NullReferenceException if called before any deserialize has filled looseFiles.
      if (!looseFiles.TryGetValue(looseName, out ret)) {
        throw new System.Exception($"Failed to find mapped loose file for \"{looseName}\"!");
      }

      return ret;
    }

    /// <summary>
    /// Gets all loose file filenames.
    /// </summary>
    public string[] GetAllLooseFiles() {
      if (looseFiles == null || looseFiles.Count == 0) {
        // Returns null, not an empty array, when there are no loose files.
        return null;
      }

      var ret = new string[looseFiles.Count];

      var i = 0;

      foreach (var kvp in looseFiles) {
        ret[i++] = kvp.Key;
      }

      return ret;
    }

    /// <summary>
    /// Gets the size in bytes for a loose file.
    /// </summary>
    /// <param name="looseName">Filename of loose file.</param>
    /// <returns>Filesize in bytes.</returns>
    public long GetLooseFileSize(string looseName) {
      if (filesSizes == null) {
        return 0L;
      }

      long ret;

      if (!filesSizes.TryGetValue(looseName, out ret)) {
        throw new System.Exception($"Failed to find mapped loose file size for \"{looseName}\"!");
      }

      return ret;
    }

    /// <summary>
    /// Wrapper for <see cref="AssetBundleManifest.GetAllAssetBundles()"/>.
    /// </summary>
    public string[] GetAllAssetBundles() {
      if (manifest == null) {
        return null;
      }

      return manifest.GetAllAssetBundles();
    }

    /// <summary>
    /// Wrapper for <see cref="AssetBundleManifest.GetAllDependencies(string)"/>.
    /// </summary>
    public string[] GetAllDependencies(string assetBundleName) {
      if (manifest == null) {
        return null;
      }

      return manifest.GetAllDependencies(assetBundleName);
    }

    /// <summary>
    /// Current version of the serialized date.
    /// </summary>
    private static readonly int kVersion = 3;
  }
}
