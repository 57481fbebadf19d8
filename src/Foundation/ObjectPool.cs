/*
 * Recycles instances of one prefab up to a fixed maximum. SpawnObject pops an idle instance, or
 * instantiates a new one while under the cap. DespawnObject deactivates an instance and pushes it
 * back. _spawnedObjects tracks the instances that are handed out and _pool holds the idle ones,
 * and Destroy destroys both sets. The constructor can pre-warm the pool by spawning and then
 * despawning up to initialCapacity instances.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Collections;

namespace RENNOTIA.Foundation
{
    public class ObjectPool
    {
        GameObject _prefab;
        /// <summary>
        /// Counts instances ever instantiated, not idle ones, and is never decreased.
        /// </summary>
        uint _poolCount;
        uint _maxPoolCount;
        Stack<GameObject> _pool = new Stack<GameObject>();
        List<GameObject> _spawnedObjects = new List<GameObject>();

        public uint PoolCount
        {
            get
            {
                return _poolCount;
            }
        }

        public ObjectPool(GameObject prefab, uint maxCapacity, uint initialCapacity = 0)
        {
            _prefab = prefab;
            _maxPoolCount = maxCapacity;
            if (initialCapacity > 0)
            {
                // Pre-warming stops at the cap, so initialCapacity 5 with maxCapacity 3 creates 3
                // instances.
                for (int i = 0; i < initialCapacity && i < _maxPoolCount; i++)
                {
                    this.SpawnObject(false, prefab.transform.parent);
                }

                // Walks backwards because DespawnObject removes each entry from _spawnedObjects
                // during the loop.
                for (int i = _spawnedObjects.Count - 1; i >= 0; i--)
                {
                    this.DespawnObject(_spawnedObjects[i]);
                }
            }
        }

        public GameObject SpawnObject(bool setActive,Transform transform = null)
        {
            GameObject spawnedObject = null;
            if (_pool.Count > 0)
            {
                spawnedObject = _pool.Pop();
            }
            else if (_poolCount < _maxPoolCount)
            {
                _poolCount++;
                spawnedObject = GameObject.Instantiate(_prefab);
            }

            // Stays null when the pool is empty and the cap is reached, so callers must check the
            // returned value.
            if (spawnedObject != null)
            {
                if(transform){
                    spawnedObject.transform.parent = transform;
                }
                spawnedObject.SetActive(setActive);
                _spawnedObjects.Add(spawnedObject);
            }

            return spawnedObject;
        }

        public void DespawnObject(GameObject obj)
        {
            obj.SetActive(false);
            _spawnedObjects.Remove(obj);
            _pool.Push(obj);
        }

        public void Destroy()
        {
            foreach (GameObject obj in _spawnedObjects)
            {
                GameObject.Destroy(obj);
            }
            _spawnedObjects.Clear();

            foreach (GameObject obj in _pool)
            {
                GameObject.Destroy(obj);
            }
            _pool.Clear();
        }
    }
}
