/*
 * Holds the client and slot bundle tables and a name-to-asset lookup built from a BundlesManifest.
 * Setup(manifest) first creates every client bundle, then lets each bundle link its dependencies
 * and assets, and copies those assets into the lookup. ClientAssetMap then renames lookup entries.
 * LoadSlotManifest builds the slot table separately, from bundles and loose files. Reset
 * soft-resets all tracked assets and client bundles.
 */
using System.Collections.Generic;
using UnityEngine;

using SyneMex.AssetBundles;

namespace RENNOTIA.Client
{
	public class SGAssetServiceManifest
	{
		public string ClientManifestName;
		public string SlotManifestName;

		IDictionary<string, SGAsset> ClientAssets { get; set; }

		public SGAssetServiceManifest()
		{
			ClientBundles = new Dictionary<string,SGAssetBundle>();
			ClientAssets = new Dictionary<string, SGAsset>();
			SlotBundles = new Dictionary<string,SGSlotAssetBundle>();
		}
		public Dictionary<string, SGAssetBundle> ClientBundles { get; set; }
		public Dictionary<string, SGSlotAssetBundle> SlotBundles { get; set; }

		/// <summary>
		/// Maps a new key to an existing asset name; both Setup overloads move the asset from the
		/// value's entry to the key, so the old name no longer finds it.
		/// </summary>
		public Dictionary<string, string> ClientAssetMap { get; set; }

		public SGAsset GetClientAsset( string name )
		{
			SGAsset result = null;
			// Returns null both when there is no lookup and when the name is missing.
			if (ClientAssets == null) { return result; }
			ClientAssets.TryGetValue(name, out result);
			return result;
		}

		public bool HasClientAsset( string name )
		{
			return ClientAssets.ContainsKey(name);
		}

		public void AddClientAsset( string name, SGAsset asset )
		{
			ClientAssets.Add(name, asset);
		}

		public void Setup()
		{
			if (ClientAssetMap != null)
			{
				foreach (KeyValuePair<string, string> kvp in ClientAssetMap)
				{
					// Throws if the mapped name is not in the lookup; e.g. {"hero": "hero_prefab"}
					// removes "hero_prefab" and stores the same asset under "hero".
					SGAsset asset = ClientAssets[kvp.Value];
					ClientAssets.Remove(kvp.Value);
					ClientAssets.Remove(kvp.Key);
					ClientAssets.Add(kvp.Key, asset);
				}
			}
		}

		public void Setup( BundlesManifest manifest )
		{
			if( manifest == null )
			{
				return;
			}
			
			// Replaces the bundle table but not the asset lookup, so assets from an earlier call
			// remain.
			ClientBundles = new Dictionary<string, SGAssetBundle>();
		
			string[] bundleNames = manifest.GetAllAssetBundles();
			foreach( string bundleName in bundleNames )                                                                      
			{
				SGAssetBundle tBundle = new SGAssetBundle();
				tBundle.Name = bundleName;
				tBundle.FileName = manifest.GetAssetBundleDownloadFilename(bundleName);
				tBundle.Size = manifest.GetAssetBundleSize(bundleName);
				tBundle.CachePath = SGAssetBundleService.GetClientCachePath(manifest.GetAssetBundleDownloadFilename(bundleName));

				ClientBundles.Add( bundleName, tBundle );
			}

			// Runs only after the loop above has created every bundle, since each Setup looks up
			// its dependencies in this dictionary.
			foreach (KeyValuePair<string, SGAssetBundle> kvp in ClientBundles)
			{
				SGAssetBundle chunk = kvp.Value;
				chunk.Setup(manifest, ClientBundles, kvp.Key);
				if (chunk.Assets != null)
				{	
					foreach (SGAsset asset in chunk.Assets)
					{
						// The indexer overwrites, so when two bundles list the same asset name,
						// the one set up later wins.
						ClientAssets[asset.Name] = asset;
					}
				}
			}

			if (ClientAssetMap != null)
			{
				foreach( KeyValuePair<string, string> kvp in ClientAssetMap)
				{
					SGAsset asset = ClientAssets[kvp.Value];
					ClientAssets.Remove(kvp.Value);
					ClientAssets.Remove(kvp.Key);
					ClientAssets.Add( kvp.Key, asset );
				}
			}
		}
		
		public void LoadSlotManifest(string path)
		{
			BundlesManifest manifest = new BundlesManifest();
			manifest.Load(path);
			
			string[] bundleNames = manifest.GetAllAssetBundles();
			this.SlotBundles = new Dictionary<string, SGSlotAssetBundle>();
			int len = bundleNames.Length;
			for( int i = 0; i < len; i++ )
			{
				string name = bundleNames[i];
				SGSlotAssetBundle bundle = new SGSlotAssetBundle();
				bundle.Name = name;
				bundle.FileName = manifest.GetAssetBundleDownloadFilename(name);
				bundle.Size = manifest.GetAssetBundleSize(name);
				bundle.CachePath = SGAssetBundleService.GetSlotCachePath(bundle.FileName);
				this.SlotBundles.Add(name, bundle);
			}
			
			bundleNames = manifest.GetAllLooseFiles();
			len = bundleNames.Length;
			for( int i = 0; i < len; i++ )
			{
				// Loose files are keyed by their lowercased name without ".ogv", e.g. "Intro.ogv"
				// becomes "intro"; Add throws if that key matches a bundle name already present.
				string name = bundleNames[i].Replace( ".ogv", string.Empty );
				name = name.ToLower(); //assets are always lower cased
				SGSlotAssetBundle bundle = new SGSlotAssetBundle();
				bundle.Name = name;
				bundle.FileName = manifest.GetLooseDownloadFilename(bundleNames[i]);
				bundle.Size = manifest.GetLooseFileSize(bundleNames[i]);
				bundle.CachePath = SGAssetBundleService.GetSlotCachePath(bundle.FileName);
				this.SlotBundles.Add(name, bundle);
			}
		}
		
		public void Reset()
		{
			// Assets are reset before the bundles that hold them.
			foreach( SGAsset asset in ClientAssets.Values )
			{
				asset.Reset();
			}
			foreach( SGAssetBundle bundle in ClientBundles.Values )
			{
				bundle.Reset();
			}
		}
		
	}
}
