/*
 * Fetches images from the configured CDN server and caches them as files in a folder under the
 * persistent data path, with a JSON index in PlayerPrefs that maps file names to creation times.
 * The first request runs setup, which deletes files older than the configured lifetime and
 * rebuilds the index from the files that remain. A request whose file name is both indexed and on
 * disk is decoded from disk and returned at once. Any other request starts a coroutine on the
 * client that downloads the image, rejects failures, writes the bytes to disk and updates the
 * index before calling back. Assets are keyed only by the last '/' segment of their URL.
 */
using System;
using System.Collections;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.Events;
using UnityEngine.UI;
using RENNOTIA.Shared.Analytics;

namespace RENNOTIA.Client.F88.Handlers
{
    public static class AssetDownloadHandler
    {
        private const string ASSET_NAME = "AssetDownloadHandler";
        private const string PREFS_CACHED_KEY = "DownloadedAssets";
        private const string ON_DEMAND_ASSETS_FOLDER = "OnDemandAssets";

        private const string CRITTERCISM_HANDLER_SETUP = "Asset download handler setup call";
        private const string CRITTERCISM_FORMAT_DOWNLOAD_REQUEST = "Download asset from url. Relavtive path: {0}";
        private const string CRITTERCISM_FORMAT_DOWNLOAD_ERROR = "Download asset from url - ERROR. Asset path: {0}";
        private const string CRITTERCISM_DOWNLOAD_SUCCESS = "Download asset from url - SUCCESS";
        private const string CRITTERCISM_CLEAR_OLD_ASSETS = "Clear old assets from cache";
        private const string CRITTERCISM_FORMAT_CACHE_ASSET = "Caching asset: {0}";
        private const string CRITTERCISM_FORMAT_CORRUPTED_IMAGE_CACHE = "Trying to load from cache corrupted image: {0}";
        private const string CRITTERCISM_FORMAT_CORRUPTED_IMAGE_WWW = "Trying to download corrupted image: {0}";

        /// <summary>
        /// Maps a file name (the last URL segment) to its creation time as invariant-culture text;
        /// the whole map is written to PlayerPrefs after every change.
        /// </summary>
        static Dictionary<string, string> _localCachedAssets;
        static string _onDemandAssetPath;
        /// <summary>
        /// Set only at the end of SetupCachedAssets, so DownloadAssetFromURL runs setup before its
        /// first request.
        /// </summary>
        static bool _initialized;

        /// <summary>
        /// The steps must run in this order: the folder has to exist before it is listed, and
        /// expired files are deleted before the index is built so they never enter it. Calling this
        /// again starts from a new empty index.
        /// </summary>
        public static void SetupCachedAssets()
        {
            F88Client.Instance.Crittercism.CallLeaveBreadcrumb(CRITTERCISM_HANDLER_SETUP, eActionSourceType.Service);
            _localCachedAssets = new Dictionary<string, string>();
            _onDemandAssetPath = Path.Combine(Application.persistentDataPath, ON_DEMAND_ASSETS_FOLDER);
            if (!Directory.Exists(_onDemandAssetPath))
            {
                Directory.CreateDirectory(_onDemandAssetPath);
            }

            SyncFolderToPlayerPrefs();
            _initialized = true;
        }


        /// <summary>
        /// Either callback may be null. On a cache hit the completion callback runs before this
        /// method returns, and any read or decode failure, including a corrupted image, goes to
        /// onDownloadError rather than being thrown. On a miss, both callbacks run later from the
        /// coroutine.
        /// </summary>
        public static void DownloadAssetFromURL(string relativeUrl, UnityAction<Texture2D> onDownloadCompleted, UnityAction<Exception> onDownloadError)
        {
            F88Client.Instance.Crittercism.CallLeaveBreadcrumb(CRITTERCISM_FORMAT_DOWNLOAD_REQUEST.Formato(relativeUrl), eActionSourceType.Service);
            if (!_initialized)
            {
                SetupCachedAssets();
            }

            if (IsCached(relativeUrl))
            {
                if (onDownloadCompleted != null)
                {
                    try
                    {
                        onDownloadCompleted(GetCachedAsset(relativeUrl));
                    }
                    catch (Exception e)
                    {
                        if (onDownloadError != null)
                        {
                            onDownloadError(e);
                        }
                    }


                }
            }
            else
            {
                F88Client.Instance.StartCoroutine(DownloadAsset(relativeUrl, onDownloadCompleted, onDownloadError));
            }
        }

        static void SyncFolderToPlayerPrefs()
        {
            ClearOldAssetsFromFolder();
            SaveAssetsToPlayerPrefs();
        }

        /// <summary>
        /// Age is taken from each file's creation time, not from the index. Example: with
        /// AssetLifetimeInHours = 24, a file created at 10:00 UTC is deleted by any setup after
        /// 10:00 UTC the next day.
        /// </summary>
        static void ClearOldAssetsFromFolder()
        {
            F88Client.Instance.Crittercism.CallLeaveBreadcrumb(CRITTERCISM_CLEAR_OLD_ASSETS, eActionSourceType.Service);
            var assetLifetimeInHours = F88Client.Instance.GameSettings.AssetLifetimeInHours;
            var filePaths = Directory.GetFiles(_onDemandAssetPath);

            foreach (var assetPath in filePaths)
            {
                // Already a full path; GetAssetFileName keeps only its last '/' segment and joins
                // it back onto the cache folder.
                var assetFullPath = GetAssetFileName(assetPath);
                var creationTime = File.GetCreationTimeUtc(assetFullPath);
                var lifetimeDate = creationTime.AddHours(assetLifetimeInHours);

                if (DateTime.UtcNow > lifetimeDate)
                {
                    File.Delete(assetFullPath);
                }
            }
        }

        static void SaveAssetsToPlayerPrefs()
        {
            var filePaths = Directory.GetFiles(_onDemandAssetPath);

            foreach (var assetPath in filePaths)
            {
                var extension = Path.GetExtension(assetPath);
                // Files with these system extensions are not added to the index as assets.
                if (extension == ".DS_Store" || extension == ".AppleDouble" || extension == ".LSOveride")
                {
                    continue;
                }

                // Splits on '/' only, giving the same key form that IsCached and SaveToPlayerPrefs
                // use.
                var assetName = assetPath.Split('/').Last();
                if (_localCachedAssets.ContainsKey(assetName))
                {
                    continue;
                }

                var creationTime = File.GetCreationTimeUtc(assetPath);

                _localCachedAssets.Add(assetName, creationTime.ToString(CultureInfo.InvariantCulture));
            }

            SavePlayerPrefs();
        }

        static void SavePlayerPrefs()
        {
            // The index is stored as a JSON array of two-string arrays, one [name, time] pair per
            // entry.
            var localAssetsKeyValuePairs = new string[_localCachedAssets.Count][];
            for (var i = 0; i < _localCachedAssets.Count; i++)
                localAssetsKeyValuePairs[i] = new string[] {_localCachedAssets.ElementAt(i).Key, _localCachedAssets.ElementAt(i).Value};
            var localAssetString = MiniJSON.Json.Serialize(localAssetsKeyValuePairs);
            F88PlayerPrefs.SetString(PREFS_CACHED_KEY, localAssetString, false);
            PlayerPrefs.Save();
        }

        /// <summary>
        /// Needs both an index entry and the file on disk; a file with no index entry, or an entry
        /// whose file is gone, counts as not cached and is downloaded again.
        /// </summary>
        static bool IsCached(string relativeUrl)
        {
            var assetName = relativeUrl.Split('/').Last();
            var assetCached = _localCachedAssets.ContainsKey(assetName);
            var assetFileName = GetAssetFileName(relativeUrl);
            return assetCached && File.Exists(assetFileName);
        }

        static Texture2D GetCachedAsset(string relativeUrl)
        {
            var assetFileName = GetAssetFileName(relativeUrl);
            // A 1x1 placeholder; LoadImage replaces its size and format with those of the decoded
            // bytes.
            Texture2D texture = GetDefaultTextureSettings();

            var imageBytes = File.ReadAllBytes(assetFileName);

            texture.LoadImage(imageBytes);

            // Thrown so that the catch in DownloadAssetFromURL passes it to onDownloadError; the
            // cached file stays where it is.
            if (IsCorruptedImage(texture))
            {
                throw new Exception(CRITTERCISM_FORMAT_CORRUPTED_IMAGE_CACHE.Formato(relativeUrl));
            }

            return texture;
        }

        static string GetAssetFileName(string relativeUrl)
        {
            return Path.Combine(_onDemandAssetPath, relativeUrl.Split('/').Last());
        }

        static IEnumerator DownloadAsset(string relativeUrl, UnityAction<Texture2D> onDownloadCompleted, UnityAction<Exception> onDownloadError)
        {
            var texture = GetDefaultTextureSettings();

            // Joins the CDN base and the relative URL with Path.Combine.
            var url = Path.Combine(F88Client.Instance.GameSettings.CDNServer, relativeUrl);
            Exception ex = null;

            // The WWW object is disposed before either callback runs, so the outcome is carried
            // out through ex and texture.
            using (WWW www = new WWW(url))
            {
                yield return www;
                // The request error is checked first, then the corrupted-size test; only a
                // response that passes both is cached.
                if (!www.error.IsNothing())
                {
                    ex = new System.Exception(www.error);
                }
                else if (IsCorruptedImage(www.texture))
                {
                    ex = new Exception(CRITTERCISM_FORMAT_CORRUPTED_IMAGE_WWW.Formato(relativeUrl));
                }
                else
                {
                    // The raw downloaded bytes are written to disk, so GetCachedAsset later
                    // decodes exactly the same data.
                    var bytes = www.bytes;
                    CacheTexture(relativeUrl, bytes);
                    texture.LoadImage(bytes);
                }
            }

            if (ex != null)
            {
                F88Client.Instance.Crittercism.CallLeaveBreadcrumb(CRITTERCISM_FORMAT_DOWNLOAD_ERROR.Formato(url), eActionSourceType.Service);
                if (onDownloadError != null)
                {
                    onDownloadError(ex);
                }
            }
            else
            {
                F88Client.Instance.Crittercism.CallLeaveBreadcrumb(CRITTERCISM_DOWNLOAD_SUCCESS.Formato(url), eActionSourceType.Service);
                if (onDownloadCompleted != null)
                {
                    onDownloadCompleted(texture);
                }
            }
        }

        static void CacheTexture(string relativeUrl, byte[] bytes)
        {
            F88Client.Instance.Crittercism.CallLeaveBreadcrumb(CRITTERCISM_FORMAT_CACHE_ASSET.Formato(relativeUrl), eActionSourceType.Service);
            SaveToFolder(relativeUrl, bytes);
            // The index records the current UTC time; after a restart, setup rebuilds it from the
            // file creation times instead.
            SaveToPlayerPrefs(relativeUrl, DateTime.UtcNow);

        }

        static void SaveToFolder(string relativeUrl, byte[] bytes)
        {
            // Creates the folder again if it has been removed since setup.
            var folderPath = Path.Combine(Application.persistentDataPath, ON_DEMAND_ASSETS_FOLDER);
            var assetFileName = GetAssetFileName(relativeUrl);
            if (!Directory.Exists(folderPath))
            {
                Directory.CreateDirectory(folderPath);
            }
            File.WriteAllBytes(assetFileName, bytes);
        }

        static void SaveToPlayerPrefs(string assetName, DateTime timeStamp)
        {
            var name = assetName.Split('/').Last();
            // An existing entry keeps its first timestamp, but the prefs are saved in both cases.
            if (!_localCachedAssets.ContainsKey(name))
            {
                _localCachedAssets.Add(name, timeStamp.ToString(CultureInfo.InvariantCulture));
            }
            SavePlayerPrefs();
        }

        static Texture2D GetDefaultTextureSettings()
        {
            var format = TextureFormat.ETC2_RGBA8;
            // One pixel, no mipmaps, with the linear flag set.
            return new Texture2D(1, 1, format, false, true);
        }

        /// <summary>
        /// Any texture that is exactly 8 by 8 counts as corrupted, whatever its content, both for
        /// cache loads and for downloads.
        /// </summary>
        static bool IsCorruptedImage(Texture texture)
        {
            return texture.width == 8 && texture.height == 8;
        }
    }
}
