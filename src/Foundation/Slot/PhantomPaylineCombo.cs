namespace RENNOTIA.Foundation.Slot
{
	/*************************************************************************************/


	/// <summary>
	/// Phantom payline combo.
	/// </summary>
	public class PhantomPaylineCombo : PhantomCombo
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="RENNOTIA.Foundation.Slot.PhantomPaylineCombo"/> class.
		/// </summary>
		/// <param name="comboId">Combo identifier.</param>
		/// <param name="groupID">Group ID</param>
		/// <param name="payoutValue">Payout value.</param>
		public PhantomPaylineCombo(int comboId, int groupID, long payoutValue)
		{
			comboID = comboId;
			this.groupID = groupID;
			comboValue = payoutValue;
		}
		
		/// <summary>
		/// The paying symbols fill the leftmost reels and the "Any" symbol pads the rest. For
		/// example, 3 paying symbols on 5 reels gives S S S Any Any. If nPayingSymbols is at least
		/// nReels, no padding is added.
		/// </summary>
		public void AddSymbolsForCombo(int nPayingSymbols, int nReels, PhantomMathSymbol symbolToAdd, PhantomMathSymbol anySymbol)
		{
			int i;
			for (i = 0; i < nPayingSymbols; i++) {
				AddSymbol(symbolToAdd);
			}
			
			for (i = 0; i < nReels - nPayingSymbols; i++) {
				AddSymbol(anySymbol);
			}
		}
	}


	/*************************************************************************************/


	/// <summary>
	/// Phantom payline combo set.
	/// </summary>
	public class PhantomPaylineComboSet : PhantomComboSet
	{
		
		/// <summary>
		/// Initializes a new instance of the <see cref="RENNOTIA.Foundation.Slot.PhantomPaylineComboSet"/> class.
		/// </summary>
		public PhantomPaylineComboSet()
		{

		}
		
		/// <summary>
		/// Gets the list of combos.
		/// </summary>
		/// <returns>The list of combos.</returns>
		public PhantomArrayList<PhantomPaylineCombo> GetListCombos()
		{
			return pListCombos;
		}

		/// <summary>
		/// Adds the new combo.
		/// </summary>
		/// <param name="pCombo">New combo.</param>
		public void AddCombo(PhantomPaylineCombo pCombo)
		{
			this.pListCombos.Add(pCombo);
		}

		public void SetSymbols(PhantomSymbolSet symSet)
		{
			for (int comboIndex = 0; comboIndex < this.pListCombos.Size (); ++comboIndex)
			{
				for(int symbolIndex = 0; symbolIndex < this.pListCombos[comboIndex].GetComboListSize(); ++symbolIndex)
				{
				}
			}
		}

		private PhantomArrayList<PhantomPaylineCombo> pListCombos = new PhantomArrayList<PhantomPaylineCombo>();
	}
}
