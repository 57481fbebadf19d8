/*
 * Implements the same five filter interfaces as CollectablesFilter but keeps no tables and no
 * handlers. Every add, remove, handler and dispatch call is ignored, and every reel, symbol, stop,
 * row and symbol info is reported as enabled. Nothing is ever filtered and no handler ever runs.
 */
namespace RENNOTIA.Foundation.Slot
{

	public sealed class NullCollectablesFilter : ICollectablesFilter, 
	  ICollectablesFilterTableController, ICollectablesFilterTableChecker, ICollectablesFilterEventController,
	  ICollectablesFilterEventDispatcher
	{
		public void DispatchFilterEvent(SymbolInfo[] infos)
		{}

		public void AddHandleFilterEvent( CollectablesFilter.FilterDelegate handleFilterEvent)
		{}
		public void RemoveHandleFilterEvent( CollectablesFilter.FilterDelegate handleFilterEvent)
		{}
		public void ClearHandleFilterEvents( )
		{}

        /// <summary>
        /// These answers match what CollectablesFilter gives when its tables are empty.
        /// </summary>
        public bool ReelEnabled(uint RSUID) { return true; }
        public bool SymbolEnabled(uint SSUID) { return true; }
        public bool StopEnabled(uint SUID) { return true; }
        public bool RowEnabled(uint RRSUID) { return true; }

        public bool SymbolInfoEnabled(SymbolInfo symbolInfo) { return true; }

        public void ReelFilterAdd(int iSetID, int iReelID, int iSubReelID = 0x3F) {}

        public void ReelFilterRemove(int iSetID, int iReelID, int iSubReelID = 0x3F) {}

        public void SymbolFilterAdd(int iSetID, int iSymbolID) { }

        public void SymbolFilterRemove(int iSetID, int iSymbolID) { }

        public void ReelStopFilterAdd(int iStopID, int iSetID, int iReelID, int iSubReelID = 0x3F) {   }

        public void ReelStopFilterRemove(int iStopID, int iSetID, int iReelID, int iSubReelID = 0x3F) {     }
        public void RowFilterAdd(int iSetID, int iReelID, int iRow) { }
        public void RowFilterRemove(int iSetID, int iReelID, int iRow){}

    }

}
