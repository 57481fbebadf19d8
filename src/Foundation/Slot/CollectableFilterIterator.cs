namespace RENNOTIA.Foundation.Slot
{
	/// <summary>
	/// Walks the visible symbols passed to a filter event and lets handlers despawn collectables on
	/// the current symbol or on a chosen row.
	/// </summary>
	public class CollectableFilterIterator : ICollectableFilterIterator
	{
		private ISGSlotCollectablesManager m_collectableManager;
		private SymbolInfo[] m_pSymbolInfos;
		private SymbolInfo m_targetInfo;
		private int m_iRowID = -1;
		private int m_infoLength;

		public CollectableFilterIterator(ISGSlotCollectablesManager m_collectableManager)
		{
			this.m_collectableManager = m_collectableManager;
		}


		/// <summary>
		/// These getters read the current symbol, the entry that GetNext last returned.
		/// </summary>
		public int iSetID
		{
			get { return m_targetInfo.iSetID; }
		}

		public int iReelID
		{
			get { return m_targetInfo.iReelID; }
		}

		public int iSubReelID
		{
			get { return m_targetInfo.iSubReelID; }
		}

		public int iRowID
		{
			get { return m_iRowID; }
		}

		public int iSymbolID
		{
			get { return m_targetInfo.iSymbolID; }
		}

		/// <summary>
		/// Setup must come before GetNext; m_infoLength and the row index are only set here.
		/// </summary>
		public void Setup(SymbolInfo[] symbolInfos)
		{
			m_pSymbolInfos = symbolInfos;
			Reset();
		}

		public bool GetNext()
		{
			// Stops once every entry has been returned; an empty array returns false on the first
			// call.
			if(m_iRowID == m_infoLength)
			{
				return false;
			}
			m_targetInfo = m_pSymbolInfos[m_iRowID];
			++m_iRowID;
			return true;
		}

		/// <summary>
		/// Does nothing until GetNext has returned true at least once, because Reset clears the
		/// target.
		/// </summary>
		public void FilterCurrentSymbol()
		{
			if (m_targetInfo != null)
			{
				m_collectableManager.OnSymbolDeSpawn(m_targetInfo);
			}
		}

		/// <summary>
		/// The row number is taken as one-based and decremented to an array index.
		/// </summary>
		public void FilterTargetSymbol(int iRowID)
		{
			--iRowID;
			if (iRowID >= 0 && iRowID < m_infoLength)
			{
				m_collectableManager.OnSymbolDeSpawn(m_pSymbolInfos[iRowID]);
			}
		}

		/// <summary>
		/// No element is read, so an empty array is fine.
		/// </summary>
		private void Reset()
		{
			m_iRowID = 0;
			m_infoLength = m_pSymbolInfos.Length;
			m_targetInfo = null;
		}

	}

}
