/*
 * Tracks one loaded Unity object together with its reference count and its list of instance
 * wrappers. Pushing or popping an instance adjusts the reference count, and each reference change
 * is forwarded to the owning bundle's common reference count. When the count drops to zero while
 * an asset is set, the callback given to SetAsset runs. Reset moves any live instances onto a
 * clone so that this object can be reused.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;

namespace RENNOTIA.Client
{
    public class SGAsset
    {
        #region Properties

        public string Name { get; protected set; }
        public Object Asset { get; private set; }
        public SGAssetBundle Bundle { get; set; }
        public bool IsLoaded { get { return Asset != null; } }
        public float LoadProgress { get; set; }
        public int ReferenceCount { get; private set; }
        public int InstanceCount { get { return this.Instances.Count; } }
        private List<SGAssetServiceAssetInstance> m_instances;

        /// <summary>
        /// Created lazily because the named constructor doesn't allocate the list.
        /// </summary>
        List<SGAssetServiceAssetInstance> Instances
        {
            get
            {
                if (null == m_instances)
                {
                    m_instances = new List<SGAssetServiceAssetInstance>();
                }
                return m_instances;
            }
            set { m_instances = value; }
        }
        public bool HasInstance { get { return InstanceCount > 0; } }
        UnityAction<SGAsset> OnUnloaded { get; set; }

        #endregion Properties
        
        #region Methods

        public SGAsset ()
        {
            this.ReferenceCount = 0;
            this.Instances = new List<SGAssetServiceAssetInstance>();
        }

        public SGAsset (string name)
        {
            this.Name = name;
            this.Asset = null;
            this.Bundle = null;
            this.LoadProgress = 0;
            this.ReferenceCount = 0;
        }

        public void SetAsset(Object asset, UnityAction<SGAsset> onUnloaded)
        {
            this.Asset = asset;
            // Progress is 1 when an object is given and 0 when it is cleared.
            this.LoadProgress = (asset == null ? 0.0f : 1.0f);
            this.OnUnloaded = onUnloaded;
        }

        public void Reset()
        {
            if (IsLoaded)
            {
                // Live instances still point here, so the object and its instances are handed to a
                // clone before this one is emptied.
                if (this.InstanceCount > 0)
                {
                    // There are still assets being used.  Yikes.
                    // Create a new asset and set the old instances to that.
                    // Then kill this one.
                    SGAsset clone = new SGAsset()
                    {
                        Name = this.Name,
                        Asset = this.Asset,
                        Bundle = null,
                        LoadProgress = this.LoadProgress,
                        ReferenceCount = this.InstanceCount,
                        Instances = new List<SGAssetServiceAssetInstance>(this.Instances),
                        OnUnloaded = this.OnUnloaded
                    };

                    foreach (SGAssetServiceAssetInstance instance in this.Instances)
                    {
                        instance.Asset = clone;
                    }

                    this.Instances.Clear();

                    this.ReferenceCount = 0;
                    this.LoadProgress = 0.0f;
                    this.SetAsset(
                        null,
                        null);
                }
                else
                {
                    // With no instances, the counts are cleared and the callback runs, while Asset
                    // itself stays set.
                    this.ReferenceCount = 0;
                    this.LoadProgress = 0.0f;
                    this.OnUnloaded (this);
                }
            }
        }

        public void PushInstanceCount(SGAssetServiceAssetInstance inst)
        {
            if (null == Instances)
            {
                Instances = new List<SGAssetServiceAssetInstance>();
            }
            Instances.Add(inst);
            // Each instance also counts as one reference, so the instance count and the reference
            // count rise together.
            inst.Asset = this;
            PushReferenceCount();
        }

        public void PopInstanceCount(SGAssetServiceAssetInstance inst)
        {
            this.Instances.Remove(inst);
            inst.Asset = null;
            PopReferenceCount();
        }

        public void PushReferenceCount()
        {
            this.ReferenceCount++;
            if (null != this.Bundle)
            {
                this.Bundle.PushCommonBundleReference();
            }
        }

        public void PopReferenceCount()
        {
            // Decrements and clamps at zero: from 1 it becomes 0, and from 0 it stays 0 rather
            // than -1. In both cases the unload callback fires if Asset is still set.
            this.ReferenceCount = Mathf.Max(--this.ReferenceCount, 0);

            if (this.ReferenceCount <= 0)
            {
                this.ReferenceCount = 0;
                if (this.Asset != null)
                {
                    this.OnUnloaded(this);
                }
            }
            // The bundle's common reference is popped on every call, even when this asset's own
            // count was already zero.
            if (null != this.Bundle)
            {
                this.Bundle.PopCommonBundleReference();
            }
        }

        #endregion Methods
    }
}
