/*
 * Loads Unity asset bundles and single assets from the local cache. A cached manifest file becomes
 * an SGAssetServiceManifest, a bundle is opened synchronously from its cache path, and an asset is
 * read from an already open bundle, either at once or inside a coroutine. Load on the bundle must
 * run before either asset load, since both read the bundle's open AssetBundle.
 */
using System;
using System.Collections;
using System.IO;

using UnityEngine;
using UnityEngine.Events;

using SyneMex.AssetBundles;
using RENNOTIA.Client.F88;

namespace RENNOTIA.Client
{
	/// <summary>
	/// Module that is reponsible for streaming of Unity asset bundles.
	/// </summary>
	public class SGAssetBundleAssetServiceModule : ISGAssetServiceModule
	{
		public SGAssetBundleAssetServiceModule()
		{}
		
		public virtual SGAssetServiceManifest LoadCachedManifest( string cachePath )
		{
			SGAssetServiceManifest assetManifest = null;
			// Returns null when no manifest file is cached at the path.
			if( File.Exists( cachePath ) )
			{
				BundlesManifest manifest = new BundlesManifest();
				manifest.Load( cachePath );
				assetManifest = new SGAssetServiceManifest();
				assetManifest.Setup( manifest );
			}
			
			return assetManifest;
		}
		
		public virtual void Load( SGAssetBundle bundle )
		{
			// A bundle that is already open is left as it is, so repeated calls do not reopen the
			// file.
			if( bundle.AssetBundle == null )
			{
				// LoadFromFile returns null on failure; that null is stored before the throw, so
				// the bundle stays unloaded.
				bundle.SetAssetBundle( AssetBundle.LoadFromFile( bundle.CachePath ) );
				if( bundle.AssetBundle == null )
				{
					throw new SGException("Failed to load cached AssetBundle '" + bundle.Name + "' from path '" + bundle.CachePath + "'.");
				}
			}
		}
		
		public virtual void Load( SGAsset sgAsset, UnityAction<SGAsset> onUnloaded )
		{
			string debugInfo;
			// Each of the three guards below logs the problem and returns without throwing, so the
			// caller gets no exception and the asset just stays unset.
			if (sgAsset == null)
			{
				debugInfo = "LoadAsset() Failed - sgAsset is null! " + (onUnloaded == null ? ", with no callback." : onUnloaded.ToString());
				F88Client.Instance.Crittercism.LeaveBreadcrumb(debugInfo);
				Exception exceptionPram = new Exception("LoadAsset() Failed - sgAsset is null!");
				F88LoggingUtil.DebugLog("SGAssetBundleAssetServiceModule", "Load", "LoadAsset_Failed_SGAsset_Is_NULL", exceptionPram, string.Empty);
				return;
			}
			else if (sgAsset.Bundle == null) 
			{
				debugInfo = "LoadAsset() Failed - sgAsset.Bundle is null! - Instance Count: "+ sgAsset.InstanceCount;
				
				F88Client.Instance.Crittercism.LeaveBreadcrumb(debugInfo+sgAsset.Name);
				string bundleASStr = ("LoadAsset() Failed - sgAsset.Bundle is null! - SGAsset Name: {0}, Instance Count: {1}").Formato(sgAsset.Name, sgAsset.InstanceCount);
				Exception bundleAS = new Exception(bundleASStr);
				F88LoggingUtil.DebugLog("SGAssetBundleAssetServiceModule", "Load", "LoadAsset_Failed_SGAssetBUNDLE_Is_NULL_SGAsset_Name_{0}".Formato(sgAsset.Name), bundleAS, string.Empty);
				return;
			}
			
			if( sgAsset.Bundle.AssetBundle == null ) 
			{
				
				debugInfo = "sgAsset.Bundle.Assetbundle is null! - Asset name: " + sgAsset.Name + " | Bundle: " + sgAsset.Bundle.Name;
				F88Client.Instance.Crittercism.LeaveBreadcrumb(debugInfo+sgAsset.Name);
				
				string abNullStr = ("sgAsset.Bundle.Assetbundle is null! - Asset name: {0}, Bundle name {1}").Formato(sgAsset.Name, sgAsset.Bundle.Name);
				Exception abNUll = new Exception(abNullStr);
				F88LoggingUtil.DebugLog("SGAssetBundleAssetServiceModule", "Load", "LoadAsset_Failed_SGAsset_Bundle_ASSETBUNDLE_Is_NULL_SGAsset_Name_{0}_Bundle_Name_{1}".Formato(sgAsset.Name, sgAsset.Bundle.Name), abNUll, string.Empty);
				
				return;
			}

			UnityEngine.Object asset = null;

			// Loads by the asset's name as any UnityEngine.Object; on success SetAsset stores it
			// together with the onUnloaded callback.
			asset = sgAsset.Bundle.AssetBundle.LoadAsset(sgAsset.Name, typeof(UnityEngine.Object));
			
			if (asset != null)
			{
				sgAsset.SetAsset(asset, onUnloaded);
			}
			else
			{
				string abAssNullStr = ("sgAsset.Bundle.Assetbundle.asset is null! - Asset name: {0}, Bundle name {1}, Asset Bundle name = {2}").Formato(sgAsset.Name, sgAsset.Bundle.Name, sgAsset.Bundle.AssetBundle.name);
				Exception abAssNUll = new Exception(abAssNullStr);
				F88LoggingUtil.DebugLog("SGAssetBundleAssetServiceModule", "Load", "ASSETBUNDLE_NULL_SGAsset_Name_{0}_Bundle_Name_{1}_AssetBundleName_{2}".Formato(sgAsset.Name, sgAsset.Bundle.Name, sgAsset.Bundle.AssetBundle.name), abAssNUll, string.Empty);				
			}
			
		}
		
		/// <summary>
		/// Coroutine form of asset loading: the bundle must already be open, and the caller has to
		/// run the coroutine to its end before the asset is set.
		/// </summary>
		public virtual IEnumerator LoadAsync( SGAsset sgAsset, UnityAction<SGAsset> onUnloaded )
		{
			UnityEngine.Object asset = null;
			AssetBundleRequest request = sgAsset.Bundle.AssetBundle.LoadAssetAsync(sgAsset.Name, typeof(UnityEngine.Object));
			yield return request;
			// Only a GameObject result is kept; any other asset type casts to null and SetAsset is
			// not called.
			asset = request.asset as GameObject;
			if( asset != null )
			{
				sgAsset.SetAsset(asset, onUnloaded);
			}
		}
		
		
		public void Unload( UnityEngine.Object instance )
		{
		}
	}
}
