/*
 * Downloads asset bundles into per-kind cache folders on device storage. Bundles broadcast through
 * the client reach HandleAssetBundleDownload, which skips null, already queued, cached or
 * build-shipped bundles and otherwise records the bundle in Queue and hands it to mDownloadQueue.
 * The action queue calls StartDownload, which can delete older cached versions and then starts an
 * SGAssetBundleDownloader. Its completion runs HandleDownloadComplete, which removes the bundle
 * from Queue and either writes the bytes to the bundle's CachePath or broadcasts an analytics
 * error log. Slot bundles use the slot URL and cache folder; every other bundle uses the client
 * ones.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using System.Collections;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.Events;
using RENNOTIA.Foundation;
using SyneMex.AssetBundles;
using SyneMex.AssetBundles.Utils;
using RENNOTIA.Signals;

namespace RENNOTIA.Client
{
    /// <summary>
    /// With opt-in serialization and no member marked for JSON, Json.NET writes none of this
    /// class's members.
    /// </summary>
    [JsonObject(MemberSerialization.OptIn)]
    public class SGAssetBundleService : ISGAssetBundleService
    {
        public const string CONFIG_KEY_CLIENT_URL = "client_base_cdn_url";
        public const string CONFIG_KEY_SLOT_URL = "slot_base_cdn_url";
        private const string CLIENT_CACHE_PATH = "Client/";
        private const string CLIENT_CACHE_MANIFEST_FILE = "CachedVersions";
        private const string SLOT_CACHE_PATH = "Slot/";
        private const string SLOT_CACHE_MANIFEST_FILE = "CachedVersions";

        private const int PARALLEL_DOWNLOADS = 3;
        private const float DEFAULT_DOWNLOAD_REQUEST_TIMEOUT = 10;
        private const int DEFAULT_DOWNLOAD_REQUEST_RETRIES = 3;

        protected ISGClient Client { get; private set; }

        /// <summary>
        /// Runs StartDownload for each bundle handed to it. Queue is kept separately and holds
        /// bundles not yet completed, so duplicates can be rejected and pending downloads
        /// cancelled.
        /// </summary>
        private SGAsyncActionQueue<SGBaseAssetBundle> mDownloadQueue;

        private Queue<SGBaseAssetBundle> Queue { get; set; }

        private ConfigurationSettings ClientConfiguration { get; set; }
        private ConfigurationSettings SlotConfiguration { get; set; }

        public bool EnableAssetBundleDelete { get; set; }

        /// <summary>
        /// Copied into each downloader when StartDownload creates it, so SetDownloadSettings
        /// affects only downloads started afterwards.
        /// </summary>
        float _timeout = DEFAULT_DOWNLOAD_REQUEST_TIMEOUT;
        int _retries = DEFAULT_DOWNLOAD_REQUEST_RETRIES;
        public float Timeout { get; protected set; }

        public SGAssetBundleService(ISGClient client)
        {
            Client = client;

            ClientConfiguration = new ConfigurationSettings();
            ClientConfiguration.Directory = CLIENT_CACHE_PATH;
            ClientConfiguration.CacheManifestFile = CLIENT_CACHE_MANIFEST_FILE;

            SlotConfiguration = new ConfigurationSettings();
            SlotConfiguration.Directory = SLOT_CACHE_PATH;
            SlotConfiguration.CacheManifestFile = SLOT_CACHE_MANIFEST_FILE;

            // Both cache folders are created up front, so the file listing in StartDownload and
            // the cache writes find their folder present.
            string slotCachePath = GetSlotCachePath();
            if (!Directory.Exists(slotCachePath))
            {
                Directory.CreateDirectory(slotCachePath);
            }
            string clientCachePath = GetClientCachePath();
            if (!Directory.Exists(clientCachePath))
            {
                Directory.CreateDirectory(clientCachePath);
            }

            Queue = new Queue<SGBaseAssetBundle>();
            mDownloadQueue = new SGAsyncActionQueue<SGBaseAssetBundle>(Client, StartDownload, PARALLEL_DOWNLOADS);

            // Registers HandleAssetBundleDownload for SGBaseAssetBundle broadcasts, which is how
            // other code asks this service for a download.
            client.Add<SGBaseAssetBundle>(this.HandleAssetBundleDownload, uint.MaxValue);
        }

        /// <summary>
        /// Builds persistentDataPath/AssetBundles/Slot or Client/&lt;platform name&gt;, then
        /// appends filename when it is non-empty. A null or empty filename returns the folder
        /// itself, which is how the cache directory getters below are called without arguments.
        /// </summary>
        static string GetBundleCachePathCheckEmbed(string filename, bool slot)
        {
            var path = Path.Combine(Application.persistentDataPath, string.Format("AssetBundles/{0}", slot ? "Slot" : "Client"));
			path = Path.Combine(path, AssetBundleUtils.GetPlatformName());
            if (String.IsNullOrEmpty(filename)) return path;

            return Path.Combine(path, filename);
        }
        public static string GetClientCachePath(string filename = null)
        {
            return GetBundleCachePathCheckEmbed(filename, false);
        }

        public static string GetSlotCachePath(string filename = null)
        {
            return GetBundleCachePathCheckEmbed(filename, true);
        }

        ~SGAssetBundleService()
        {
            this.Client.Remove<SGBaseAssetBundle>(this.HandleAssetBundleDownload);
        }

        #region Public Functions
        /// <summary>
        /// Bundles are not removed from Queue here; HandleDownloadComplete removes them.
        /// </summary>
        public void CancelAllDownloads()
        {
            foreach (SGBaseAssetBundle bundle in Queue)
            {
                bundle.Cancel();
            }
        }

        /// <summary>
        /// Cancels the bundle even when no cached file was found.
        /// </summary>
        public void Delete(SGBaseAssetBundle bundle)
        {
            // Only delete if it's in the cached folder
            if (string.IsNullOrEmpty(bundle.CachePath) == false
             && File.Exists(bundle.CachePath))
            {
                File.Delete(bundle.CachePath);
            }

            bundle.Cancel();
        }
        #endregion

        #region Configuration
        public void SetClientUrl(string url)
        {
            ClientConfiguration.Url = url;
        }
        public void SetSlotUrl(string url)
        {
            SlotConfiguration.Url = url;
        }

        /// <summary>
        /// Calling it with no arguments restores the defaults of 10 and 3.
        /// </summary>
        public void SetDownloadSettings(float timeout = DEFAULT_DOWNLOAD_REQUEST_TIMEOUT, int retries = DEFAULT_DOWNLOAD_REQUEST_RETRIES)
        {
            _timeout = timeout;
            _retries = retries;
        }

        #endregion

        #region Download management
        protected void HandleAssetBundleDownload(SGBaseAssetBundle bundle)
        {
            // The checks stop at the first true one. InstallIncludeInBuild copies a bundle shipped
            // in Resources into the cache as a side effect, so it runs only for non-null bundles
            // that are neither queued nor cached.
            if (bundle == null || Queue.Contains(bundle) || bundle.IsCached || InstallIncludeInBuild(bundle))
                return;

            // A bundle queued again (a retry after a failed download) starts without its earlier error.
            bundle.Reset();
            Queue.Enqueue(bundle);
            mDownloadQueue.Enqueue(bundle);
            this.Client.SuspendDeviceSleepTimer = true;
        }
        /// <summary>
        /// Contains no yield, so it is not an iterator: the old-file cleanup and the downloader
        /// setup run at once when the queue calls it, and the downloader's own enumerator is
        /// returned.
        /// </summary>
        IEnumerator StartDownload(SGBaseAssetBundle bundle)
        {
            if(EnableAssetBundleDelete)
            {
                try
                {
                    // Deletes every cached file sharing the prefix up to and including '~', so
                    // older versions of the bundle are removed. If there is no '~', only the
                    // file with the bundle's own name is matched.
                    int index = bundle.FileName.IndexOf('~');
                    // Example: FileName "reels~3.unity3d" has '~' at index 5, giving the pattern
                    // "reels~*", which matches "reels~2.unity3d" and "reels~3.unity3d" alike.
                    string filenamePrefix = index < 0 ? bundle.FileName : bundle.FileName.Substring(0, index + 1) + "*";

                    string path;
                    if (bundle is SGSlotAssetBundle)
                    {
                        path = GetSlotCachePath();
                    }
                    else
                    {
                        path = GetClientCachePath();
                    }

                    // delete old files
                    DirectoryInfo dir = new DirectoryInfo(path);
                    FileInfo[] files = dir.GetFiles(filenamePrefix);

                    for (int i = 0; i < files.Length; i++)
                    {
                        File.Delete(files[i].FullName);
                    }
                }
                catch (Exception e)
                {//No big deal, hopefully the file is not locked and we will cleanup on next restart as well
                }
            }

            // The download URL is built here, so each started download, including a re-queued one,
            // gets a fresh query value.
            var downloader = new SGAssetBundleDownloader(bundle, Client.WWW, GetDownloadUrl(bundle))
            {
                Timeout = _timeout,
                Retries = _retries,
                OnComplete = HandleDownloadComplete
            };
            return downloader.Download();

        }
        /// <summary>
        /// Runs for success, failure and cancellation alike. The bundle leaves Queue first, so a
        /// later broadcast of the same bundle can queue it again.
        /// </summary>
        void HandleDownloadComplete(SGBaseAssetBundle bundle, byte[] bytes)
        {
            // Removes this bundle from the queue, whatever order downloads complete in.
            Queue = new Queue<SGBaseAssetBundle>(Queue.Where(b => b != bundle));
            this.Client.SuspendDeviceSleepTimer = false;

            // Fire off error!
            if (bundle.HasBeenCancelled
                || bundle.Exception != null
                || bytes == null)
            {
                // Collects a tag for every failure cause present; for example, a cancelled
                // download with no bytes gives "Bundle_<name>_Cancelled_Null_Bytes".
                string exceptonMsg = "Bundle_" + bundle.FileName;
                exceptonMsg += bundle.HasBeenCancelled ? "_Cancelled" : string.Empty;
                exceptonMsg += bundle.Exception != null ? "_Exception_" + bundle.Exception.Message : string.Empty;
                exceptonMsg += bytes == null ? "_Null_Bytes" : string.Empty;

                this.Client.Broadcast(new SGLogger.AnalyticsLog()
                {
                    ClassName = "SGAssetBundleService",
                    MethodName = "HandleDownloadComplete",
                    BaseMessage = string.Format("Download_Error_Bundle_Name_{0}", bundle.FileName),
                    Ex = new Exception(exceptonMsg),
                });
            }
            else
            {
                // Save the file
                File.WriteAllBytes(bundle.CachePath, bytes);
            }
        }

        /// <summary>
        /// Looks for a TextAsset in Resources named exactly like the bundle file. When one exists,
        /// its bytes are written to the bundle's cache path, the bundle's OnComplete is invoked and
        /// CachePath is set; returning true tells HandleAssetBundleDownload not to download it.
        /// </summary>
        bool InstallIncludeInBuild(SGBaseAssetBundle bundle)
        {
            string assetBundleName = bundle.FileName;
            string cacheFileName = GetCachePath(bundle);

            var asset = Resources.Load<TextAsset>(assetBundleName);
            if (asset != null)
            {
                using (BinaryWriter bw = new BinaryWriter(System.IO.File.OpenWrite(cacheFileName)))
                {
                    var bytes = asset.bytes;
                    bw.Write(bytes);
                }

                if (File.Exists(cacheFileName))
                {
                    bundle.OnComplete.Invoke();
                    bundle.CachePath = GetCachePath(bundle);
                    return true;
                }
            }
            return false;
        }


        /// <summary>
        /// A new GUID in the v query parameter gives every request a distinct URL, so no response
        /// cached under an earlier URL is reused. The configured Url must be an absolute base,
        /// because the Uri constructor throws on a relative string.
        /// </summary>
        string GetDownloadUrl(SGBaseAssetBundle bundle)
        {
            // It's a slots bundle
            if (bundle is SGSlotAssetBundle)
            {
                return Uri.EscapeUriString(new Uri(SlotConfiguration.Url + "/" + bundle.FileName + "?v=" + Guid.NewGuid().ToString()) + "");
            }


            // Default and for Client.
            return Uri.EscapeUriString(new Uri(ClientConfiguration.Url + "/" + bundle.FileName + "?v=" + Guid.NewGuid().ToString()) + "");
        }
        /// <summary>
        /// Maps a bundle to its file in the slot or client cache folder, using the same type test
        /// as GetDownloadUrl.
        /// </summary>
        string GetCachePath(SGBaseAssetBundle bundle)
        {
            // It's a slots bundle
            if (bundle is SGSlotAssetBundle)
            {
                return GetSlotCachePath(bundle.FileName);
            }


            // Default and for Client.
            return GetClientCachePath(bundle.FileName);
        }
        #endregion

        /// <summary>
        /// Per-kind settings. Url is the CDN base that GetDownloadUrl puts before the file name,
        /// and SetClientUrl or SetSlotUrl fills it.
        /// </summary>
        protected class ConfigurationSettings
        {
            public string Url { get; set; }
            public string Directory { get; set; }
            public string CacheManifestFile { get; set; }
        }
    }
}
