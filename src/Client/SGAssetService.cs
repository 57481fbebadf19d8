/*
 * Loads client assets described by a manifest, downloading and loading their bundles first. A
 * manifest request downloads any missing client and slot manifest files, loads them through the
 * module, broadcasts the result and prunes unlisted cached files; load requests are refused until
 * this has set Manifest. DoProcessLoadRequest runs each accepted load request through an action
 * queue. It gathers the bundles to download, the bundles to load and the assets to load,
 * broadcasts the downloads and polls until they are cached. It then loads bundles and assets
 * through the module, hands prefab instances or scriptable objects to the items and reports
 * weighted progress.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using UnityEngine.Events;
using RENNOTIA.Foundation;
using SyneMex.AssetBundles;
using SyneMex.Utils;


namespace RENNOTIA.Client
{

	public class SGAssetService : ISGAssetService
	{


		#region Properties
		protected ISGClient Client { get; set; }


		public SGAssetServiceManifest Manifest { get; private set; }
		public const int PARALLEL_LOADS = 3;
		protected ISGAssetServiceModule Module { get; private set; }

        /// <summary>
        /// Created on first use with -1 as the action queue's third argument, where the bundle
        /// service passes its parallel download count.
        /// </summary>
        private SGAsyncActionQueue<ISGAssetServiceLoadRequest> Queue
        {
            get
            {
                if (m_queue == null)
                {
                    m_queue = new SGAsyncActionQueue<ISGAssetServiceLoadRequest>(this.Client, DoProcessLoadRequest, -1);
                }
                return m_queue;
            }
            set
            {
                m_queue = value;
            }
        }

        private SGAsyncActionQueue<ISGAssetServiceLoadRequest> m_queue;

		#endregion


		#region Constructors
		public SGAssetService(ISGClient client)
		{
			this.Client = client;

			this.CreateModule();

            // These static hooks read Manifest, so they work only after a manifest request has
            // completed. The ones that use the SlotBundles indexer throw KeyNotFoundException for
            // a name that is not in the table.
            PhantomAssetBundle.HasAssetBundleNamed = HasAssetBundleNamedCallback;
            PhantomAssetBundle.GetAssetBundlePath = GetSlotsAssetBundlePathCallback;
            PhantomAssetBundle.GetAssetBundleSizeFunc = GetSlotsBundleSizeCallback;
			PhantomAssetBundle.IsAssetBundleCachedFunc = IsAssetBundleCachedCallback;
			// Loose Asset Streaming
			PhantomMovieTexture.GetAssetBundlePath = GetSlotsLooseAssetPathCallback;
			PhantomMovieTexture.IsAssetBundleCachedFunc = IsAssetBundleCachedCallback;

			// Callback for when we receive the manifest
            client.Add<ISGAssetServiceManifestRequest>(DownloadAssetBundleManifests, uint.MaxValue);

            // Callback to queue up any load requests
            client.Add<ISGAssetServiceLoadRequest>(this.QueueLoadRequest, uint.MaxValue);
		}
		~SGAssetService()
		{
			this.Client.Remove<ISGAssetServiceManifestRequest>(this.DownloadAssetBundleManifests);
            this.Client.Remove<ISGAssetServiceLoadRequest>(this.QueueLoadRequest);
		}
		#endregion

		#region Public Functions
		private void CreateModule()
		{
			this.Module = new SGAssetBundleAssetServiceModule();
		}

        void QueueLoadRequest(ISGAssetServiceLoadRequest request)
		{
			// Only DoDownloadAssetBundleManifests sets Manifest, so a load request broadcast
			// before a manifest request finishes throws here.
			if (this.Manifest == null)
            {
				throw new Exception("Loading without a manifest loaded is not permitted.  Please setup an SGAssetServiceManifest before loading assets!");
			}

			// Queue it up!
			this.Queue.Enqueue(request);
		}

		/// <summary>
		/// Handles one request: it waits a frame, runs the three gathers, then does the downloads,
		/// bundle loads, asset loads and instantiation in that order, returning early at the
		/// cancellation and failure checks below.
		/// </summary>
		IEnumerator DoProcessLoadRequest(ISGAssetServiceLoadRequest request)
		{
			float timeSinceLastYield = Time.realtimeSinceStartup;
			yield return null;

			SGAssetBundle[] bundleDownloads = this.GatherAssetBundleNeedingDownload(request);
			SGAssetBundle[] bundleLoads = this.GatherAssetBundleNeedingLoad(request);
			SGAsset[] assetLoad = this.GatherAssetsNeedingLoad(request);



			List<SGAssetBundle> remainingBundles = new List<SGAssetBundle>();



			// Example: two uncached downloads of 1000 and 500 bytes, two bundles to load and three
			// assets give 1500 + 2 + 3 = 1505, so once the downloads finish progress sits at
			// 1500/1505, about 0.997.
			long totalWeight = this.CalculateTotalItemWeight(bundleDownloads, bundleLoads, assetLoad);
			long currentWeight = 0;

			// A FailOnItemError request that GatherAssetsNeedingLoad cancelled stops here, before
			// OnStarted is invoked.
			if (request.HasBeenCancelled)
			{
				Debug.Log("AssetService: Asset request cancelled.");
				yield break;
			}

			// Tell the request we are starting
			request.OnStarted.Invoke();

			// Push a ref count on the AssetBundles
			foreach (SGAssetBundle bundle in bundleLoads)
			{
				bundle.PushLoadReferenceCount();
			}

			// Push a ref count on the Assets being loaded
			foreach (ISGAssetServiceLoadRequestItem item in request.Items)
			{
				// Only items marked Load push an asset count; the matching pop further down is
				// done for items marked Unload.
				if (item.Load == true)
				{
					SGAsset asset = this.Manifest.GetClientAsset(item.AssetName);
					if (asset != null)
					{
						asset.PushReferenceCount();
					}
				}
			}

			// Setup the downloads needed
			foreach (SGAssetBundle bundle in bundleDownloads)
			{
				// The gather step already Reset these bundles; only the uncached ones are
				// broadcast for download and tracked below.
				if (bundle.IsCached == false)
				{
					remainingBundles.Add(bundle);

					// Queup it up
					this.Client.Broadcast(bundle);
				}
			}

			// Polls once per frame until every tracked bundle reports IsCached, ending the request
			// at the first bundle exception or cancellation.
			while (remainingBundles.Count > 0)
			{

				long currentProgress = currentWeight;
				// Walks backwards so that RemoveAt(i) shifts only entries already visited in this
				// pass.
				for (int i = remainingBundles.Count - 1; i >= 0; i--)
				{
					SGAssetBundle bundle = remainingBundles[i];

					if (bundle.Exception != null)
					{
						request.OnException.Invoke(bundle.Exception);
						yield break;
					}

					// Make sure we haven't been cancelled while waiting on the bundle downloads above
					if (request.HasBeenCancelled)
					{
						Debug.Log("AssetService: Asset request cancelled.");
						yield break;
					}

					// Each remaining bundle adds the downloaded fraction of its size. A finished
					// bundle then moves its full size into currentWeight for the next pass.
					currentProgress += (long)(bundle.Progress * bundle.Size);
					if (bundle.IsCached == true)
					{
						remainingBundles.RemoveAt(i);
						currentWeight += bundle.Size;
					}
				}

				// Fire off the progress
				request.OnProgress.Invoke((float)currentProgress / (float)totalWeight);

				timeSinceLastYield = Time.realtimeSinceStartup;
				yield return null;
			}



			// Load bundles, currentWeight shouldn't be changed
			long currentProgress2 = currentWeight;
			foreach (SGAssetBundle bundle in bundleLoads)
			{

				try
				{
					// A module failure deletes the bundle's cached file and cancels the bundle
					// through the bundle service, then ends the request with the exception.
					if (bundle.IsLoaded == false)
					{
						this.Module.Load(bundle);
					}
				}
				catch (Exception e)
				{
					// Don't leave bad bundles on the system
					this.Client.AssetBundles.Delete(bundle);

					// Broadcast the exception
					request.OnException.Invoke(e);
					yield break;
				}

				
				currentWeight += 1; // add 1 so loading bundles and assets doesn't look 50% complete when it's only loaded 1 of 2
				currentProgress2 = currentWeight;

				// Fire off progress updates
				if (Time.realtimeSinceStartup - timeSinceLastYield > (60f / 900f))
				{
					// 60/900 is about 0.067 s. Progress is reported and a frame yielded only when
					// more time than that has passed since the last yield, so quick loads are
					// batched within one frame.
					request.OnProgress.Invoke((float)currentProgress2 / (float)totalWeight);
					timeSinceLastYield = Time.realtimeSinceStartup;
					yield return null;
				}
			}


			foreach (SGAsset asset in assetLoad)
			{
				// Load the assets
				if (request.Asyncronous)
				{
					// Runs the module's asynchronous load as a client coroutine and waits for it
					// to finish; Unload, which releases the object through the module, is passed
					// along with the asset.
					yield return this.Client.StartCoroutine(this.Module.LoadAsync(asset, this.Unload));
				}
				else
				{
					this.Module.Load(asset, this.Unload);
				}

				// Catch bad loads
				if (asset.Asset == null)
				{
					// A failed asset is reported with its bundle's name, but the request goes on
					// to the next asset.
					string bundleName = (asset.Bundle == null)
                        ? "null"
                        : asset.Bundle.Name;

					asset.LoadProgress = 0;
					SGAssetException e = new SGAssetException(asset.Name, "Failed to load asset \"" + asset.Name + "\" from bundle \"" + bundleName + "\"!");

                    request.OnException.Invoke(e);
				}

				currentWeight += 1;
				currentProgress2 = currentWeight;

				// Fire off progress updates
				if (Time.realtimeSinceStartup - timeSinceLastYield > (60f / 900f))
				{
					request.OnProgress.Invoke((float)currentProgress2 / (float)totalWeight);
					timeSinceLastYield = Time.realtimeSinceStartup;
					yield return null;
				}
			}

			// 100% complete on the loading but other stuff to do still
			// do it before onComplete is broadcast in case new load requests are in the oncomplete callbacks
			// Instantiate
			foreach (ISGAssetServiceLoadRequestItem item in request.Items)
			{
				SGAsset asset = this.Manifest.GetClientAsset(item.AssetName);
				if (asset != null
				 && asset.IsLoaded == true)
				{
					if (asset.Asset == null)
					{
						throw new SGAssetNotLoadedException(asset.Name);
					}

					var prefab = asset.Asset as GameObject;
					if (prefab != null)
					{
						// Makes InstantiateCount copies and passes each one with its index to
						// OnInstantiated; a count of zero makes none.
						for (int i = 0; i < item.InstantiateCount; ++i)
						{
                            var go = CreateInstance<GameObject>(asset);
							item.OnInstantiated.Invoke(go, i);
						}
					}
					else
					{
						SGAssetManifestScriptableObject scriptableObject = asset.Asset as SGAssetManifestScriptableObject;
						if (scriptableObject != null)
						{
							// Gives the scriptable object its SGAsset so that its own
							// reference-count calls reach that asset.
							scriptableObject.Asset = asset;

							// Tell the listener it's loaded
							if (item.OnLoaded != null)
							{
								item.OnLoaded.Invoke(scriptableObject);
							}
						}
					}
				}

				// Fire off progress updates
				if (Time.realtimeSinceStartup - timeSinceLastYield > (60f / 900f))
				{
					request.OnProgress.Invoke((float)currentWeight / (float)totalWeight);
					timeSinceLastYield = Time.realtimeSinceStartup;
					yield return null;
				}
			}

			// Leave the progress at the number we got to in case remaining work takes a while
			request.OnProgress.Invoke((float)currentWeight / (float)totalWeight);

			// Pop the ref counters
			foreach (ISGAssetServiceLoadRequestItem item in request.Items)
			{
				if (item.Unload)
				{
					// Get the assets
					SGAsset asset = this.Manifest.GetClientAsset(item.AssetName);
					if (asset != null)
					{
						asset.PopReferenceCount();
					}
				}
			}

			foreach (SGAssetBundle bundle in bundleLoads)
			{
				bundle.PopLoadReferenceCount();
			}

			request.OnComplete.Invoke();

		}

		/// <summary>
		/// Uncached download bytes plus one unit per bundle load and per asset load, matching the
		/// increments made in DoProcessLoadRequest.
		/// </summary>
		long CalculateTotalItemWeight(SGAssetBundle[] bundleDownloads, SGAssetBundle[] bundleLoads, SGAsset[] assetLoad)
		{
            long total = 0;

			foreach(SGAssetBundle bundle in bundleDownloads)
			{
                if (!bundle.IsCached)
					total += bundle.Size;
			}

			total += (long)(bundleLoads.Length);
			foreach(SGAsset asset in assetLoad)
			{
				total += 1;
			}

			return total;
		}


		/// <summary>
		/// Gathers over every item, whatever its Load flag. A name missing from the manifest is
		/// reported through OnException and skipped; for a Load item, each of the other two gathers
		/// reports the same name again.
		/// </summary>
		SGAssetBundle[] GatherAssetBundleNeedingDownload(ISGAssetServiceLoadRequest request)
		{
			List<SGAssetBundle> bundles = new List<SGAssetBundle>();

			if (this.Module is SGAssetBundleAssetServiceModule)
			{
				foreach (ISGAssetServiceLoadRequestItem item in request.Items)
				{

					SGAsset asset = this.Manifest.GetClientAsset(item.AssetName);
					if (asset != null)
					{
						if (asset.Bundle != null)
						{
							this.GatherAssetBundleNeedingDownload(bundles, asset.Bundle);
						}
					}
					else
					{
						SGAssetManifestNotFoundException e = new SGAssetManifestNotFoundException(item.AssetName);

                        request.OnException.Invoke(e);
					}
				}
			}

			return bundles.ToArray();
		}

		private void GatherAssetBundleNeedingDownload(List<SGAssetBundle> bundles, SGAssetBundle bundle)
		{

			// Resets and lists a bundle only once, but walks its dependencies on every visit, so a
			// shared dependency is checked each time it is reached.
			if (bundle.IsCached == false && bundles.Contains(bundle) == false)
			{
				// Reset it
				bundle.Reset();

				// Mark it for downloading
				bundles.Add(bundle);
			}

			foreach (SGAssetBundle dependency in bundle.Dependencies)
			{
				this.GatherAssetBundleNeedingDownload(bundles, dependency);
			}
		}

		SGAssetBundle[] GatherAssetBundleNeedingLoad(ISGAssetServiceLoadRequest request)
		{
			List<SGAssetBundle> bundles = new List<SGAssetBundle>();

			if (this.Module is SGAssetBundleAssetServiceModule)
			{
				foreach (ISGAssetServiceLoadRequestItem item in request.Items)
				{
					if (item.Load == false)
					{
						continue;
					}



					SGAsset asset = this.Manifest.GetClientAsset(item.AssetName);
					if (asset != null)
					{
						if (asset.Bundle != null)
						{
							this.GatherAssetBundleNeedingLoad(bundles, asset.Bundle);
						}
					}
					else
					{
						SGAssetManifestNotFoundException e = new SGAssetManifestNotFoundException(item.AssetName);

						request.OnException.Invoke(e);
					}
				}
			}

			return bundles.ToArray();
		}
		private void GatherAssetBundleNeedingLoad(List<SGAssetBundle> bundles, SGAssetBundle bundle)
		{
			if (bundle.IsLoaded  == false && bundles.Contains(bundle) == false)
			{
				bundles.Add(bundle);
			}

			foreach (SGAssetBundle dependency in bundle.Dependencies)
			{
				this.GatherAssetBundleNeedingLoad(bundles, dependency);
			}
		}



		/// <summary>
		/// Unlike the bundle gathers, this one does not depend on the module type, and it leaves
		/// out assets that are already loaded.
		/// </summary>
		SGAsset[] GatherAssetsNeedingLoad(ISGAssetServiceLoadRequest request)
		{
			List<SGAsset> assets = new List<SGAsset>();


			foreach (ISGAssetServiceLoadRequestItem item in request.Items)
			{
				if (item.Load == false)
				{
					continue;
				}

				SGAsset asset = this.Manifest.GetClientAsset(item.AssetName);
				if (asset != null)
				{
					// Avoid duplicates
					if (asset.IsLoaded == false && assets.Contains(asset) == false)
					{
						assets.Add(asset);
					}
				}
				else
				{
					SGAssetManifestNotFoundException e = new SGAssetManifestNotFoundException(item.AssetName);
					request.OnException.Invoke(e);

					if (request.FailOnItemError)
					{
						request.Cancel();
					}
				}
			}

			return assets.ToArray();
		}

		private void Unload(SGAsset asset)
		{
			if (asset.Asset != null)
			{
				this.Module.Unload(asset.Asset);
                asset.SetAsset(null, null);
			}
		}

		/// <summary>
		/// Lower-cases first so the extension strips match any case; for example, "Reels.Unity3D"
		/// becomes "reels". Both strings are removed wherever they occur, not only at the end.
		/// </summary>
		public string GetCleanBundleName(string assetBundleName)
		{	
			return assetBundleName.ToLower().Replace(".unity3d", string.Empty).Replace(".ogv", string.Empty);
		}

		public string GetSlotsAssetBundlePathCallback(string assetBundleName)
		{
			var bundlePath = SGAssetBundleService.GetSlotCachePath(Manifest.SlotBundles[GetCleanBundleName(assetBundleName)].FileName);

			return bundlePath;
		}

		public string GetSlotsLooseAssetPathCallback(string assetName)
		{
			var bundlePath = SGAssetBundleService.GetSlotCachePath(Manifest.SlotBundles[GetCleanBundleName(assetName)].FileName);

			return bundlePath;
		}

		public bool HasAssetBundleNamedCallback(string assetBundleName)
		{
			return Manifest.SlotBundles.ContainsKey(GetCleanBundleName(assetBundleName));
		}

		public long GetSlotsBundleSizeCallback(string assetBundleName)
		{
			return Manifest.SlotBundles[GetCleanBundleName(assetBundleName)].Size;
		}

		/// <summary>
		/// Uses TryGetValue, so an unknown name returns false instead of throwing.
		/// </summary>
		public bool IsAssetBundleCachedCallback(string assetBundleName)
		{
			var bundleName = GetCleanBundleName(assetBundleName);

			SGSlotAssetBundle bundle = null;
			if (Manifest.SlotBundles.TryGetValue(bundleName, out bundle))
			{
				return bundle.IsCached;
			}

			return false;
		}

		#endregion

    


		#region ISGAssetServiceHandler
		public bool IsLoaded(string name)
		{

			SGAsset asset = this.Manifest.GetClientAsset(name);
			if (asset == null)
			{
				return false;
			}

			return this.Manifest.GetClientAsset(name).IsLoaded;
		}

		public T CreateInstance<T>(string name) where T : class
		{
			SGAsset asset = this.Manifest.GetClientAsset(name);
			if (asset != null)
			{
				return this.CreateInstance<T>(asset);
			}

			throw new SGAssetNotLoadedException(name);
		}

		/// <summary>
		/// When the asset is loaded, instantiates a GameObject from it and adds
		/// SGAssetServiceAssetInstance. T only selects what is returned: the GameObject itself, an
		/// interface found by GetIComponent, or a component of type T.
		/// </summary>
		public T CreateInstance<T>(SGAsset assetManifest) where T : class
		{
			if (assetManifest.Asset == null)
			{
				throw new SGAssetNotLoadedException(assetManifest.Name);
			}


			Type type = typeof(T);

			// Instantiate the game object
			GameObject gameObject = GameObject.Instantiate<GameObject>(assetManifest.Asset as GameObject);
			gameObject.name = assetManifest.Name;
			
			// Add the monobehaviour for death watch
			SGAssetServiceAssetInstance instance = gameObject.AddComponent<SGAssetServiceAssetInstance>();
			// On an active object Unity runs the new component's Awake inside AddComponent while
			// its Asset is still unset, so Awake's push does nothing and the count is pushed here.
			assetManifest.PushInstanceCount(instance);


			// Return the type they asked for
			if (type == typeof(GameObject))
			{
				return gameObject as T;
			}
			else if (type.IsInterface == true)
			{
				return gameObject.GetIComponent<T>();
			}

			return (gameObject.GetComponent(typeof(T))) as T;
		}



		#endregion



		#region Manifest handling
		protected virtual void DownloadAssetBundleManifests(ISGAssetServiceManifestRequest request)
		{
			this.Client.StartCoroutine(this.DoDownloadAssetBundleManifests(request));
		}

		/// <summary>
		/// Existing cache files are used as they are. Only a missing client or slot manifest is
		/// downloaded, and the two downloads run at the same time.
		/// </summary>
		protected IEnumerator DoDownloadAssetBundleManifests(ISGAssetServiceManifestRequest request)
		{
			request.OnStarted.Invoke();

			// Local Cached content
			WWW clientDownload = null;
			WWW slotDownload = null;

			if (File.Exists(request.ClientManifestCachePath) == false)
			{
				clientDownload = new WWW(request.ClientManifestUrl);
			}

			if (File.Exists(request.SlotManifestCachePath) == false)
			{
				slotDownload = new WWW(request.SlotManifestUrl);
			}

			// Wait for them all to finish
			bool clientFinished = false;
			bool slotFinished = false;
			// Polls once per frame; a download that was never started counts as finished.
			do
			{
				clientFinished = (clientDownload == null || clientDownload.isDone);
				slotFinished = (slotDownload == null || slotDownload.isDone);

				yield return null;
			} while (clientFinished == false || slotFinished == false);


			// Check for errors!
			if (clientDownload != null)
			{
				// The client result is checked first, so a client error ends the request before
				// any slot bytes are written.
				if (string.IsNullOrEmpty(clientDownload.error) == false)
				{
					Exception clientException = new Exception("Failed to download client manifest \"" + request.ClientManifestUrl + "\".\n" + clientDownload.error);
					request.OnException.Invoke(clientException);
					yield break;
				}

				File.WriteAllBytes(request.ClientManifestCachePath, clientDownload.bytes);
			}

			if (slotDownload != null)
			{
				if (string.IsNullOrEmpty(slotDownload.error) == false)
				{
					Exception slotException = new Exception("Failed to download slot manifest \"" + request.SlotManifestUrl + "\".\n" + slotDownload.error);
					request.OnException.Invoke(slotException);
					yield break;
				}

				File.WriteAllBytes(request.SlotManifestCachePath, slotDownload.bytes);
			}



			// Load the Manifest
			this.Manifest = this.Module.LoadCachedManifest(request.ClientManifestCachePath);
			if (this.Manifest == null)
			{
				Exception e = new Exception("Failed to load cached manifest \"" + request.ClientManifestCachePath + "\".  Please verify it was correctly downlaoded from s3.");
				request.OnException.Invoke(e);
				yield break;
			}

            this.Manifest.LoadSlotManifest(request.SlotManifestCachePath);
            this.Manifest.ClientManifestName = request.ClientManifestName;
            this.Manifest.SlotManifestName = request.SlotManifestName;
			// Fire off the loading of the bundle manifest
			this.Client.Broadcast(this.Manifest);

			request.OnProgress.Invoke(1f);
			request.OnComplete.Invoke();


			// Fix bundle names
            BundleRenamer.RenameBundles();

            // Runs after OnComplete, so completion listeners run before unlisted cache files are
            // deleted.
            CleanAllBundlesOnDevice(Manifest);

        }

        /// <summary>
        /// Deletes every subdirectory of rootDir once per device. The PlayerPrefs flag is set
        /// afterwards even when rootDir is missing or a deletion failed.
        /// </summary>
        void CleanLegacyBundles(string rootDir)
        {
            bool legacyBundlesCleaned = PlayerPrefs.GetInt("LegacyBundlesCleaned") == 1;

            if (!legacyBundlesCleaned)
            {
                var now = DateTime.Now;
                UnityEngine.Debug.Log(string.Format("---#### Clean legacy bundles from {0} started ####---", rootDir));
                if (Directory.Exists(rootDir))
                {
                    string[] dirs = Directory.GetDirectories(rootDir);

                    for (int i = 0; i < dirs.Length; i++)
                    {
                        try
                        {
                            if (Directory.Exists(dirs[i]))
                            {
                                UnityEngine.Debug.Log(string.Format("---#### deleting directory: {0} ####---", dirs[i]));
                                Directory.Delete(dirs[i], true);
                            }
                        }
                        catch (Exception e)
                        {
                            UnityEngine.Debug.LogError(e.Message);
                        }
                    }
                }
                else
                {
                    UnityEngine.Debug.LogError("---#### Directory not exist ####---");
                }
                
                PlayerPrefs.SetInt("LegacyBundlesCleaned", 1);
                UnityEngine.Debug.Log(string.Format("---#### Clean legacy bundles from device finished (took: {0}ms ) ####---", (DateTime.Now - now).Milliseconds));
            }
        }

        /// <summary>
        /// Each cache folder keeps only the files named in its own bundle table plus both manifest
        /// names. The names must be distinct, because Dictionary.Add throws ArgumentException on a
        /// duplicate key.
        /// </summary>
        private void CleanAllBundlesOnDevice(SGAssetServiceManifest manifest)
        {
            Dictionary<string, bool> whitelist = new Dictionary<string, bool>();

            foreach (var bundle in manifest.ClientBundles.Values)
            {
                whitelist.Add(bundle.FileName, true);
            }

            whitelist.Add(manifest.ClientManifestName, true);
            whitelist.Add(manifest.SlotManifestName, true);
            CleanBundlesOnDevice(whitelist, SGAssetBundleService.GetClientCachePath());

            whitelist.Clear();

            foreach (var bundle in manifest.SlotBundles.Values)
            {
                whitelist.Add(bundle.FileName, true);
            }

            whitelist.Add(manifest.ClientManifestName, true);
            whitelist.Add(manifest.SlotManifestName, true);
            CleanBundlesOnDevice(whitelist, SGAssetBundleService.GetSlotCachePath());
        }

        private void CleanBundlesOnDevice(Dictionary<string, bool> whitelist, string cachePath)
        {
            var now = DateTime.Now;
            DirectoryInfo dir = new DirectoryInfo(cachePath);
            FileInfo[] files = dir.GetFiles();

            int count = 0;
            for (int i = 0; i < files.Length; i++)
            {
                try
                {
                    var file = files[i];
                    // Checks top-level files only, matched by exact, case-sensitive name; a file
                    // whose deletion throws IOException is skipped.
                    if (!whitelist.ContainsKey(file.Name) && File.Exists(file.FullName))
                    {
                        File.Delete(file.FullName);
                        count++;
                    }
                }
                catch (IOException e)
                {
                }
            }
        }

		#endregion
    }
}
