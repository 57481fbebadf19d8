/*
 * Keeps four Hashtables of blocked keys, one for each kind of packed SymbolInfo id: reel, set plus
 * symbol, stop, and row. A symbol is enabled only when none of its four keys is in its table. Each
 * Add or Remove method builds its key with the matching SymbolInfo.Make helper, so callers must
 * pass the same id parts that the symbol's own key was built from. Handlers are gathered into a
 * multicast FilterDelegate, and DispatchFilterEvent loads the given symbols into one shared
 * iterator before passing it to them.
 */
using System.Collections;

namespace RENNOTIA.Foundation.Slot
{
    using FilterDelegate = CollectablesFilter.FilterDelegate;

    public sealed class CollectablesFilter : ICollectablesFilter, ICollectablesFilterTableController,
											 ICollectablesFilterTableChecker, ICollectablesFilterEventController, ICollectablesFilterEventDispatcher
	{
		public delegate void FilterDelegate( ICollectableFilterIterator filter );

		private FilterDelegate m_filterEvent;
		private CollectableFilterIterator m_filterIterator;

		private Hashtable filterTable_RSUID = new Hashtable();
		private Hashtable filterTable_SSUID = new Hashtable();
		private Hashtable filterTable_SUID = new Hashtable();
        private Hashtable filterTable_RRSUID = new Hashtable();

		public CollectablesFilter(ISGSlotCollectablesManager collectableManager)
		{
			m_filterIterator = new CollectableFilterIterator (collectableManager);
		}

		//
		//	Collectables Filter
		//	Setting up things to filter
		//

		public void ReelFilterAdd(int iSetID, int iReelID, int iSubReelID = 0x3F)
		{
			// The key matches only symbols whose RSUID has this same sub-reel, so with the default
			// 0x3F it matches only symbols built with sub-reel 0x3F.
			uint key = SymbolInfo.MakeRSUID(iSetID, iReelID, iSubReelID);
			// Hashtable.Add throws on a key that is already present, so adding the same filter
			// twice throws, while Remove of an absent key does nothing.
			filterTable_RSUID.Add(key, true);
		}

		public void ReelFilterRemove(int iSetID, int iReelID, int iSubReelID = 0x3F)
		{
			uint key = SymbolInfo.MakeRSUID(iSetID, iReelID, iSubReelID);
			filterTable_RSUID.Remove(key);
		}

		public void SymbolFilterAdd(int iSetID, int iSymbolID)
		{
			uint key = SymbolInfo.MakeSSUID(iSetID, iSymbolID);
			filterTable_SSUID.Add(key, true);
		}

		public void SymbolFilterRemove(int iSetID, int iSymbolID)
		{
			uint key = SymbolInfo.MakeSSUID(iSetID, iSymbolID);
			filterTable_SSUID.Remove(key);
		}

		public void ReelStopFilterAdd(int iStopID, int iSetID, int iReelID, int iSubReelID = 0x3F)
		{
			uint key = SymbolInfo.MakeSUID(iStopID, iSetID, iReelID, iSubReelID);
			filterTable_SUID.Add(key, true);
		}

		public void ReelStopFilterRemove(int iStopID, int iSetID, int iReelID, int iSubReelID = 0x3F)
		{
			uint key = SymbolInfo.MakeSUID(iStopID, iSetID, iReelID, iSubReelID);
			filterTable_SUID.Remove(key);
		}

        public void RowFilterAdd(int iSetID, int iReelID, int iRow)
        {
            uint key = SymbolInfo.MakeRRSUID(iSetID, iReelID, iRow);
            filterTable_RRSUID.Add(key, true);
        }

        public void RowFilterRemove(int iSetID, int iReelID, int iRow)
        {
            uint key = SymbolInfo.MakeRRSUID(iSetID, iReelID, iRow);
            filterTable_RRSUID.Remove(key);
        }

        //
        //  Collectables Filter Checker
        //  Checking if filter exists or not
        //

		public bool ReelEnabled(uint RSUID)
		{
			// The Hashtable indexer returns null for a missing key, so "enabled" means the key was
			// never added or was removed.
			return (filterTable_RSUID[RSUID] == null);
		}

		public bool SymbolEnabled(uint SSUID)
		{
			return (filterTable_SSUID[SSUID] == null);
		}

		public bool StopEnabled(uint SUID)
		{
			return (filterTable_SUID[SUID] == null);
		}

        public bool RowEnabled(uint RRSUID)
        {
            return (filterTable_RRSUID[RRSUID] == null);
        }

        public bool SymbolInfoEnabled(SymbolInfo symbolInfo)
        {
            // The && operator stops at the first blocked key, so later tables are not consulted.
            return ReelEnabled(symbolInfo.RSUID) && SymbolEnabled(symbolInfo.SSUID) && StopEnabled(symbolInfo.SUID) && RowEnabled (symbolInfo.RRSUID);
        }

        //
        //	Handling the Filter events
        //

		public void AddHandleFilterEvent( FilterDelegate handleFilterEvent)
		{
			// Delegate combination lets the same handler be added twice, and then it runs twice.
			// Each removal takes off one copy.
			m_filterEvent += handleFilterEvent;
		}

		public void RemoveHandleFilterEvent( FilterDelegate handleFilterEvent)
		{
			m_filterEvent -= handleFilterEvent;
		}

		public void ClearHandleFilterEvents( )
		{
			m_filterEvent = null;
		}

		public void DispatchFilterEvent(SymbolInfo[] infos)
		{
			// Setup runs whether or not handlers exist. All handlers share this one iterator, so
			// whatever position one handler leaves it at is where the next one starts.
			m_filterIterator.Setup(infos);
			if (m_filterEvent != null)
			{
				m_filterEvent(m_filterIterator);
			}
		}


	}
}
