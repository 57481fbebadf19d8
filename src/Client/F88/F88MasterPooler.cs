using System;
using System.Collections.Generic;
using RENNOTIA.Client.F88.Managers;
using UnityEngine;

namespace RENNOTIA.Client.F88
{
	/// <summary>
	/// Implemented by pooled components: Reset puts the object back to its default state when it
	/// returns to the pool.
	/// </summary>
	public interface IPoolable
	{
		void Reset();
	}

	/// <summary>
	/// Keeps one pool of inactive component instances per type. InitPool registers the prefab and
	/// fills the pool; Get hands out an active instance (a new copy of the prefab when the pool is
	/// empty); Return resets the instance, deactivates it and takes it off its parent.
	/// </summary>
	public class F88MasterPooler : BaseManager
	{
		private const string POOL_ROOT_NAME = "F88MasterPooler";

		private static F88MasterPooler s_instance;

		private readonly Dictionary<Type, Component> _prefabs = new Dictionary<Type, Component>();
		private readonly Dictionary<Type, Stack<Component>> _pools = new Dictionary<Type, Stack<Component>>();
		private GameObject _root;

		public F88MasterPooler()
		{
			s_instance = this;
		}

		protected override void OnDispose()
		{
			if (_root != null)
			{
				UnityEngine.Object.Destroy(_root);
			}
			_root = null;
			_prefabs.Clear();
			_pools.Clear();
			if (s_instance == this)
			{
				s_instance = null;
			}
		}

		private static F88MasterPooler Instance
		{
			get
			{
				if (s_instance == null)
				{
					s_instance = new F88MasterPooler();
				}
				return s_instance;
			}
		}

		private Transform Root
		{
			get
			{
				if (_root == null)
				{
					_root = new GameObject(POOL_ROOT_NAME);
					_root.SetActive(false);
					UnityEngine.Object.DontDestroyOnLoad(_root);
				}
				return _root.transform;
			}
		}

		/// <summary>
		/// Registers the prefab of T and makes sure the pool holds at least count instances.
		/// </summary>
		public static void InitPool<T>(T prefab, int count) where T : Component
		{
			var pooler = Instance;
			pooler._prefabs[typeof(T)] = prefab;
			var pool = pooler.GetPool(typeof(T));
			while (pool.Count < count)
			{
				var item = pooler.Create(typeof(T));
				if (item == null)
				{
					break;
				}
				pool.Push(item);
			}
		}

		/// <summary>
		/// Returns an active instance of T, taken from the pool or copied from the prefab. Null
		/// when no prefab of T was registered and the pool is empty.
		/// </summary>
		public static T Get<T>() where T : Component
		{
			var pooler = Instance;
			var pool = pooler.GetPool(typeof(T));
			Component item = null;
			while (pool.Count > 0 && item == null)
			{
				item = pool.Pop();
			}
			if (item == null)
			{
				item = pooler.Create(typeof(T));
			}
			if (item == null)
			{
				return null;
			}
			item.transform.SetParent(null);
			item.gameObject.SetActive(true);
			return (T)item;
		}

		/// <summary>
		/// Resets the instance, deactivates it and moves it under the pool's root, so it leaves
		/// whatever parent it had.
		/// </summary>
		public static void Return<T>(T item) where T : Component
		{
			if (item == null)
			{
				return;
			}
			var pooler = Instance;
			var poolable = item as IPoolable;
			if (poolable != null)
			{
				poolable.Reset();
			}
			item.gameObject.SetActive(false);
			item.transform.SetParent(pooler.Root);
			var pool = pooler.GetPool(item.GetType());
			if (!pool.Contains(item))
			{
				pool.Push(item);
			}
		}

		private Stack<Component> GetPool(Type type)
		{
			Stack<Component> pool;
			if (!_pools.TryGetValue(type, out pool))
			{
				pool = new Stack<Component>();
				_pools[type] = pool;
			}
			return pool;
		}

		private Component Create(Type type)
		{
			Component prefab;
			if (!_prefabs.TryGetValue(type, out prefab) || prefab == null)
			{
				return null;
			}
			var item = UnityEngine.Object.Instantiate(prefab, Root);
			item.gameObject.SetActive(false);
			return item;
		}
	}
}
