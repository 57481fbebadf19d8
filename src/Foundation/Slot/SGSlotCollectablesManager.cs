/*
 * Sits between the slot and a pluggable client ISGCollectablesManager, gating the client's
 * callbacks through an enabled flag and a CollectablesFilter it owns. A symbol spawn reaches the
 * client only when the manager is enabled and the filter allows the symbol. On the STOPPED reel
 * state the filter event is dispatched before the client sees the state change. Despawns always
 * reach the client and then reset the symbol's renderable. A client must be set before Init or any
 * callback other than OnSlotDestroy, because those call it without a null check.
 */
using UnityEngine;
using System;

namespace RENNOTIA.Foundation.Slot
{
	//	SGSlotCollectablesManager is a manager that handles the ISGCollectablesManager object that
	//	is currently plugged into it.  Through Unity's new Scriptable Object Feature, you can
	//	now customize Collectibles Behavior outside of the Collectibles Manager.
	//	Through Composition, we can enforce proper behavior.
	//	To add a Collectable Manager:
	//	SGSlotCollectablesManager instance = new SGSlotCollectablesManager();
	//	CollectableManager manager = ScriptableObject.CreateInstance<CollectableManager>();
	//	instance.SetClientCollectablesManager(manager);

	public sealed class SGSlotCollectablesManager : ISGSlotCollectablesManager, ICollectablesCanForceSpawning
	{
		private CollectablesFilter m_filter;
		private ISGCollectablesManager m_ClientCollectablesManager;
        private bool m_enabled = true;

		public SGSlotCollectablesManager()
		{
			// The filter's iterator despawns through this manager, so filtered symbols go through
			// OnSymbolDeSpawn and have their renderable cleared.
			m_filter = new CollectablesFilter(this);
		}

		public bool bEnabled
		{
			get { return m_enabled;}
			set { m_enabled = value;}
		}


		public bool forceCollectableSpawning
		{
			get
			{
				// The flag is forwarded only when the client implements
				// ICollectablesCanForceSpawning. Otherwise reads give false and writes are
				// dropped.
				ICollectablesCanForceSpawning forcer = m_ClientCollectablesManager as ICollectablesCanForceSpawning;
				if(forcer == null)
				{
					return false;
				}
				return forcer.forceCollectableSpawning;

			}

			set
			{
				ICollectablesCanForceSpawning forcer = m_ClientCollectablesManager as ICollectablesCanForceSpawning;
				if(forcer != null)
				{
					forcer.forceCollectableSpawning = value;
				}
			}
		}


		public void SetClientCollectablesManager(ISGCollectablesManager clientManager)
		{
			if(clientManager != m_ClientCollectablesManager)
			{
				if(m_ClientCollectablesManager != null)
				{
                    // The old client's slot info is carried over to the new client before the old
                    // one is replaced.
                    clientManager.SetCollectablesSlotInfoObject(m_ClientCollectablesManager.collectableSlotInfo);
                    if (m_ClientCollectablesManager is NullCollectablesManager)
                    {
                        // Only NullCollectablesManager clients are destroyed here, and other
                        // replaced clients are left alive.
                        UnityEngine.Object.Destroy(m_ClientCollectablesManager as UnityEngine.ScriptableObject); //Manually Destroy the Object
                    }
				}
				m_ClientCollectablesManager = clientManager;
			
			}
		}

		public ICollectablesFilterTableController filterTableController
		{
			get { return m_filter; }
		}

		public ICollectablesFilterTableChecker filterTableChecker
		{
			get { return m_filter; }
		}

		public ICollectablesFilterEventController filterEventController
		{
			get { return m_filter; }
		}

		public ICollectablesFilterEventDispatcher filterEventDispatcher
		{
			get { return m_filter; }
		}

		public void Init()
		{
			m_ClientCollectablesManager.Init();
		}

		public void OnSymbolSpawn(SymbolInfo info)
		{
			// The non-short-circuit & still runs SymbolInfoEnabled when the manager is disabled.
			if(m_enabled & m_filter.SymbolInfoEnabled(info))
			{
				m_ClientCollectablesManager.OnSymbolSpawn(info);				
			}
		}
		
		public void OnReelStateChanged(ReelStates iReelState, SymbolInfo[] visableSymbols)
		{
			if(m_enabled)
			{
			    // Dispatching first lets filter handlers despawn symbols before the client is told
			    // about STOPPED.
			    if (iReelState == ReelStates.STOPPED)
				{
				    m_filter.DispatchFilterEvent(visableSymbols);
			    }
			    m_ClientCollectablesManager.OnReelStateChanged(iReelState, visableSymbols);				
			}
		}
		

		public void OnSymbolDeSpawn(SymbolInfo info)
		{
		    // This has no bEnabled check, so despawns pass through even when the manager is
		    // disabled.
		    m_ClientCollectablesManager.OnSymbolDeSpawn(info);
            info.ClearRenderable();
		}

		public void SetCollectablesSlotInfoObject (ICollectablesSlotInfo slotInfo)
		{
			m_ClientCollectablesManager.SetCollectablesSlotInfoObject(slotInfo);
		}
		
		public void OnSlotDestroy()
		{
			if(m_ClientCollectablesManager != null)
			{
				m_ClientCollectablesManager.OnSlotDestroy();
			}
		}

    }
}
