/*
 * Wraps one Unity AssetBundle with its manifest data: Setup links each bundle to the bundles it
 * depends on and creates its SGAsset entries, and from then on loading is tracked by a single
 * reference count. The push calls raise the count on this bundle and, recursively, on every
 * dependency. The matching pop calls lower it, clamped at zero, and unload any loaded bundle whose
 * count reaches zero. Enumerating a bundle yields the bundle itself, then its direct dependencies.
 */
using System;
using System.Collections;
using System.Collections.Generic;

using UnityEngine;

using SyneMex.AssetBundles;

namespace RENNOTIA.Client
{
	/// <summary>
	/// The asset bundle object implmentation which also acts as a project to Unity's AssetBundle class.
	/// </summary>
	public class SGAssetBundle : SGBaseAssetBundle, IEnumerable<SGAssetBundle>
	{
		public List<SGAsset> Assets { get; protected set; }
		public List<SGAssetBundle> Dependencies { get; private set; }
		/// <summary>
		/// Bundles that list this one as a dependency; their Setup calls fill this list, not this
		/// bundle's own Setup.
		/// </summary>
		public List<SGAssetBundle> Dependant { get; private set; }
		public bool IsLeaf { get { return Dependencies == null || Dependencies.Count == 0; } }

		public bool IsLoaded	{	get { return AssetBundle != null;	}	}
		
		//this is a reference count. It is used for the load refence count as well as the common bundle reference count.
		//The bundle is unloaded when this value reaches 0
		private int LoadReferenceCount { get; set; }
		public float LoadProgress { get; set; }
		
		public Exception LoadException { get; set; }

		public AssetBundle AssetBundle { get; private set; }

		/// <summary>
		/// Always true, so the common-bundle push and pop below always change the count.
		/// </summary>
		public bool IsCommonBundle { get { return true; } }

		public SGAssetBundle()
		{
			Dependencies = new List<SGAssetBundle>();
			Dependant = new List<SGAssetBundle>();
			Assets = new List<SGAsset>();
		}
		
		/// <summary>
		/// Every name the manifest returns must already be a key in bundles, or the indexer throws;
		/// each call appends, so calling it twice duplicates dependency links and assets.
		/// </summary>
		public void Setup( BundlesManifest manifest, Dictionary<string,SGAssetBundle> bundles, string bundleShortName )
		{
			//Here "bundleShortName" is a key. This uses an unnecessary level of indirection to change the key from full bundle name
			//to the short name, as the manifest expects.
			string[] depentNames = manifest.GetAllDependencies(bundleShortName);
		
			foreach( string depentName in depentNames )
			{
				bundles[depentName].Dependant.Add(this);
				Dependencies.Add(bundles[depentName]);
			}
			
			string[] assetNames = manifest.GetAllAssetBundleAssetNames(bundleShortName);
			foreach( string assetName in assetNames )
			{
				SGAsset asset = new SGAsset(assetName);
				Assets.Add(asset);
			}
			
			// Points each asset back at this bundle, which asset loading follows to reach the open
			// Unity bundle.
			if (this.Assets != null)
			{	
				foreach (SGAsset asset in Assets)
				{	
					asset.Bundle = this;
					
				}
			}
		}
		
		public override void Reset()
		{
			base.Reset();
			
			if( IsLoaded )
			{
				// Unload(false) frees the bundle data but keeps objects already loaded from it;
				// the count and progress are cleared only when a bundle was loaded.
				AssetBundle.Unload(false);
				AssetBundle = null;
				
				LoadProgress = 0.0f;
				LoadReferenceCount = 0;
			}
		}
		
		public void HardReset()
		{
			base.Reset();
			
			if( AssetBundle != null )
			{ 
				// Unload(true) also destroys every object already loaded from the bundle.
				AssetBundle.Unload(true);
				AssetBundle = null;
				
				LoadProgress = 0.0f;
				LoadReferenceCount = 0;
			}
		}
		
		
		public void SetAssetBundle( AssetBundle bundle )
		{
			AssetBundle = bundle;
		}
		
		public void PushLoadReferenceCount()
		{
			LoadReferenceCount++;
			
			// A dependency reached by two paths through the graph is pushed twice; the pop walks
			// the same paths, so the amounts balance.
			foreach( SGAssetBundle dependency in Dependencies )
			{
				dependency.PushLoadReferenceCount();
			}
		}
		
		public void PopLoadReferenceCount()
		{
			foreach( SGAssetBundle dependency in Dependencies )
			{
				dependency.PopLoadReferenceCount();
			}
			
			// Clamped so extra pops leave zero instead of a negative count, e.g. a count of 1
			// popped twice stays 0.
			LoadReferenceCount = Mathf.Max(LoadReferenceCount-1, 0);
			
			if( LoadReferenceCount == 0 && AssetBundle != null )
			{
				AssetBundle.Unload(false);
				AssetBundle = null;
				
				LoadProgress = 0.0f;
			}
		}
		
		public void PushCommonBundleReference()
		{
			if( IsCommonBundle )
			{
				LoadReferenceCount++;
			}
			
			foreach( SGAssetBundle dependency in Dependencies )
			{
				dependency.PushCommonBundleReference();
			}
		}
		
		public void PopCommonBundleReference()
		{
			if( IsCommonBundle )
			{
				LoadReferenceCount = Mathf.Max(LoadReferenceCount-1, 0);
				
				if( LoadReferenceCount == 0 && AssetBundle != null )
				{
					AssetBundle.Unload(false);
					AssetBundle = null;
					
					LoadProgress = 0.0f;
				}
			}
		
			foreach( SGAssetBundle dependency in Dependencies )
			{
				dependency.PopCommonBundleReference();
			}
		}
		
		public IEnumerator<SGAssetBundle> GetEnumerator()
		{
			yield return this;
			
			if( Dependencies != null )
			{
				foreach( SGAssetBundle dependant in Dependencies )
				{
					yield return dependant;
				}
			}
		}
		
		System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
		{
			return GetEnumerator();
		}
	}
}
