/*
 * A slot collectables manager in which every callback and setter does nothing. It reports itself
 * enabled and never forcing spawning, and all four filter views return the same
 * NullCollectablesFilter.
 */
namespace RENNOTIA.Foundation.Slot
{
	public sealed class NullSlotCollectablesManager : ISGSlotCollectablesManager, ICollectablesCanForceSpawning
	{
        private ICollectablesFilter nullFilter = new NullCollectablesFilter();
		public void Init()
		{}

		public void OnSymbolSpawn(SymbolInfo info)
		{}

		public void OnReelStateChanged(ReelStates iReelState, SymbolInfo[] visableSymbols)
		{}

		public void OnSymbolDeSpawn(SymbolInfo info)
		{}

		public void SetCollectablesSlotInfoObject (ICollectablesSlotInfo slotInfo)
		{}

		public void OnSlotDestroy()
		{}

        public void SetClientCollectablesManager(ISGCollectablesManager clientManager)
        {
        }

        public bool bEnabled
        {
            get { return true; }
            // Writes are dropped, so bEnabled still reads true after being set to false.
            set { }
        }

        public bool forceCollectableSpawning
		{
			get { return false; }
			set {  }
		}

		public ICollectablesFilterTableController filterTableController
		{
            get { return nullFilter; }
		}

		public ICollectablesFilterTableChecker filterTableChecker
		{
            get { return nullFilter; }
		}

		public ICollectablesFilterEventController filterEventController
		{
            get { return nullFilter; }
		}

		public ICollectablesFilterEventDispatcher filterEventDispatcher
		{
            get { return nullFilter; }
		}

	}
}
