/*
 * Describes a batch of assets to load: a serialized list of items set in the Unity inspector, plus
 * items added at run time, which Items returns in that order. Each Item holds an asset name,
 * whether to load it, how many instances to create and whether it is released after the request.
 * It also carries Unity events raised when the asset loads and on each instantiation. The remove
 * and clear methods act on the run-time list, except ClearAll, which also empties the serialized
 * one.
 */
using System;
using System.Collections.Generic;

using UnityEngine;
using UnityEngine.Events;

namespace RENNOTIA.Client
{
	public class SGAssetServiceLoadRequest : SGAsyncRequest, ISGAssetServiceLoadRequest
	{
		[SerializeField] protected bool m_asynconous;
		[SerializeField] protected List<Item> m_items;
		/// <summary>
		/// Not serialized, so it starts false unless a caller sets FailOnItemError.
		/// </summary>
		protected bool m_failOnItemError = false;

		private List<ISGAssetServiceLoadRequestItem> m_addedItems = new List<ISGAssetServiceLoadRequestItem>();


		public SGAssetServiceLoadRequest() { }

		public bool Asyncronous { get { return m_asynconous; } }

		public virtual IEnumerable<ISGAssetServiceLoadRequestItem> Items
		{
			get
			{
				if (m_items != null)
				{
					foreach (ISGAssetServiceLoadRequestItem item in m_items)
						yield return item;
				}

				foreach (ISGAssetServiceLoadRequestItem addedLoadRequestsItems in AddedItems)
					yield return addedLoadRequestsItems;
			}
		}

		private List<ISGAssetServiceLoadRequestItem> AddedItems { get { return m_addedItems; } set { m_addedItems = value; } }

		public virtual bool FailOnItemError { get { return m_failOnItemError; } set { m_failOnItemError = value; } }

		public void Add(ISGAssetServiceLoadRequestItem item)
		{
			AddedItems.Add(item);
		}

		public void ClearAll()
		{
			if (m_items != null)
				m_items.Clear();
			AddedItems.Clear();
		}

		public void AddRange(ISGAssetServiceLoadRequestItem[] items)
		{
			AddedItems.AddRange(items);
		}

		public int RemoveRequestItem(string a_requestName)
		{
			// Matches only run-time items, by exact asset name; returns how many were removed, 0
			// when none match.
			return m_addedItems.RemoveAll(delegate(ISGAssetServiceLoadRequestItem request) { return request.AssetName == a_requestName; });
		}

		public void ClearAddedRequests()
		{
			m_addedItems.Clear();
		}

		[Serializable]
		public class Item : ISGAssetServiceLoadRequestItem
		{
			[SerializeField]
			private string m_name;
			[SerializeField]
			private bool m_load;
			[SerializeField]
			private int m_instantiateCount;
			[SerializeField]
			private bool m_autoRelease;
			[SerializeField]
			private UnityEvent<GameObject, int> m_onInstantiated;
			[SerializeField]
			private UnityEvent<SGAssetManifestScriptableObject> m_onLoaded;

			/// <summary>
			/// UnityEvent&lt;T0,T1&gt; and UnityEvent&lt;T0&gt; are abstract, so these empty
			/// subclasses give the constructors a concrete type to create.
			/// </summary>
			class OnInstantiatedEvent : UnityEvent<GameObject, int> {}
			class OnLoadedEvent : UnityEvent<SGAssetManifestScriptableObject> { }

			/// <summary>
			/// Defaults: loaded, one instance, released after the request, with no asset name.
			/// </summary>
			protected Item()
			{
				OnInstantiated = new OnInstantiatedEvent();
				m_onLoaded = new OnLoadedEvent();
				AssetName = null;
				Load = true;
				InstantiateCount = 1;
				Unload = true;
			}

			/// <summary>
			/// Leaves OnLoaded unset, so code that reads it must check for null before adding
			/// listeners.
			/// </summary>
			public Item(string assetName, bool load, int instantiateCount, bool autoRelease = true, UnityAction<GameObject, int> callback = null)
			{
				OnInstantiated = new OnInstantiatedEvent();
				AssetName = assetName;
				Load = load;
				InstantiateCount = instantiateCount;
				Unload = autoRelease;
				if (callback != null)
				{
					OnInstantiated.AddListener(callback);
				}
			}

			/// <summary>
			/// Sets no instance count and leaves OnInstantiated unset; only OnLoaded is created.
			/// </summary>
			public Item(string assetName, bool load, bool autoRelease, UnityEngine.Events.UnityAction<SGAssetManifestScriptableObject> loadCallback = null)
			{
				OnLoaded = new OnLoadedEvent();
				AssetName = assetName;
				Load = load;
				InstantiateCount = 0;
				Unload = autoRelease;
				if (loadCallback != null)
				{
					OnLoaded.AddListener(loadCallback);
				}
			}

			/// <summary>
			/// The named form the lobby, slot and message requests use: the asset is loaded
			/// (populateOnLoad), instantiated once when instantiate is set or popCount times, and kept
			/// cached after the request when forceCached is set. priority and inGame do not change how
			/// the item loads.
			/// </summary>
			public Item(string assetName, bool populateOnLoad = true, bool instantiate = false, int priority = 0, UnityAction<GameObject, int> onLoadedAction = null, UnityAction<SGAssetManifestScriptableObject> loadAction = null, bool forceCached = false, int popCount = 0, bool inGame = false, UnityAction<GameObject, int> onSuccessAction = null)
			{
				OnInstantiated = new OnInstantiatedEvent();
				OnLoaded = new OnLoadedEvent();
				AssetName = assetName;
				Load = populateOnLoad;
				// instantiate only forces a minimum of one: true with popCount 0 gives 1, true
				// with popCount 3 gives 3, and false with popCount 2 still gives 2.
				InstantiateCount = instantiate && popCount < 1 ? 1 : popCount;
				Unload = !forceCached;
				// Both instantiation callbacks go on the same event and run in the order they were
				// added, onLoadedAction first.
				if (onLoadedAction != null)
				{
					OnInstantiated.AddListener(onLoadedAction);
				}
				if (onSuccessAction != null)
				{
					OnInstantiated.AddListener(onSuccessAction);
				}
				if (loadAction != null)
				{
					OnLoaded.AddListener(loadAction);
				}
			}

			public string AssetName { get { return m_name; } set { m_name = value; } }
			public bool Load { get { return m_load; } set { m_load = value; } }
			public int InstantiateCount { get { return m_instantiateCount; } set { m_instantiateCount = value; } }
			public bool Unload { get { return m_autoRelease; } set { m_autoRelease = value; } }
			public UnityEvent<GameObject, int> OnInstantiated { get { return m_onInstantiated; } protected set { m_onInstantiated = value; } }
			public UnityEvent<SGAssetManifestScriptableObject> OnLoaded { get { return m_onLoaded; } protected set { m_onLoaded = value; } }
		}
	}
}
