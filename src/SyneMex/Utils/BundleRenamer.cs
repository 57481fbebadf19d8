/*
 * Renames cached asset bundle files once for each SlotAssetsVersion.VERSION, using a
 * comma-separated text resource that maps current file names to new ones. RenameBundles compares
 * the version with the one saved in PlayerPrefs and parses the resource into a dictionary. It then
 * moves each matching file in the slot cache directory and stores the version only after that. An
 * early return therefore leaves the renames to run on the next call.
 */
using System.Collections.Generic;
using System.IO;
using RENNOTIA.Foundation.Slot;
using RENNOTIA.Client;
using UnityEngine;
using System.Text;

namespace SyneMex.Utils {
  public class BundleRenamer {
    public BundleRenamer() {
    }

    public const string VersionKey = "BundleRenamerVersion";

    private static void LogFormat(string a_format, params System.Object[] a_args) {
      Debug.LogFormat(a_format, a_args);
    }

    private static void Log(string message) {
      Debug.Log(message);
    }

    public static void RenameBundles() {
      string resourceName = string.Empty;

      resourceName = "bundle_renames_android";

      var version = SlotAssetsVersion.VERSION;
      var prevVersion = PlayerPrefs.GetString(VersionKey, string.Empty);
      // Version has already been checked, renames have already been executed
      if (version == prevVersion) {
        Log("RenameBundles - TOMB version matched saved version, not running");
        return;
      }

      var textAsset = Resources.Load(resourceName) as TextAsset;

      if (textAsset == null) {
        LogFormat("RenameBundles - Couldn't load resource: {0}", resourceName);
        return;
      }

      // Read csv to map string -> string
      var data = textAsset.text;

      if (string.IsNullOrEmpty(data)) {
        LogFormat("RenameBundles - Resource text is null or empty: {0}", resourceName);
        return;
      }

      var map = new Dictionary<string, string>();
      var delimiters = new[] {','};

      using (var sr = new StringReader(data)) {
        while (true) {
          var line = sr.ReadLine();

          if (line == null) {
            break;
          }

          var parts = line.Split(delimiters);

          // A line with no comma, or with more than one, is logged and skipped. When an old name
          // repeats, the indexer overwrites it, so the later line wins.
          if (parts.Length != 2) {
            LogFormat("RenameBundles - Failed to parse line: '{0}'", line);
            continue;
          }

          map[parts[0]] = parts[1];
        }

      }

      var assetDir = new DirectoryInfo(SGAssetBundleService.GetSlotCachePath(null));
      // Only names containing '~' are considered, and the lookup uses the exact, case-sensitive
      // file name.
      var files = assetDir.GetFiles("*~*");

      foreach (var fileInfo in files) {
        string newName;

        if (map.TryGetValue(fileInfo.Name, out newName)) {
          LogFormat("RenameBundles - Renaming {0} to {1}", fileInfo.Name, newName);
          var newPath = Path.Combine(fileInfo.DirectoryName, newName);

          try {
            // Any file already at the new name is deleted first so the move can succeed. A failure
            // on one file is logged and the loop continues.
            if (File.Exists(newPath)) {
              File.Delete(newPath);
            }

            File.Move(fileInfo.FullName, newPath);
          }
          catch (System.Exception e) {
            LogFormat("RenameBundles - Renaming {0} to {1} failed! ex={2}", fileInfo.Name, newName, e.ToString());
          }
        }
      }

      // The version is saved even if some moves failed, so those files are not retried for this
      // version.
      PlayerPrefs.SetString(VersionKey, version);
    }
  }
}
