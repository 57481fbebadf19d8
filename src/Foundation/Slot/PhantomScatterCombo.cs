namespace RENNOTIA.Foundation.Slot
{
	/*************************************************************************************/


	/// <summary>
	/// Phantom scatter combo.
	/// </summary>
	public class PhantomScatterCombo : PhantomCombo
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="RENNOTIA.Foundation.Slot.PhantomScatterCombo"/> class.
		/// </summary>
		/// <param name="comboId">Combo identifier.</param>
		/// <param name="groupID">Group ID</param>
		/// <param name="payoutValue">Payout value.</param>
		public PhantomScatterCombo(int comboId, int groupID, long payoutValue)
		{
			comboID = comboId;
			this.groupID = groupID;
			comboValue = payoutValue;
		}
		
		/// <summary>
		/// One symbol is added per reel, with the "Any" symbol on reels marked false.
		/// </summary>
		public void AddScatterComboSymbols(bool[] bIsScatterSymbol, PhantomMathSymbol symbolToAdd, PhantomMathSymbol anySymbol)
		{
			for (int i = 0; i < bIsScatterSymbol.Length; i++) {
				if (bIsScatterSymbol[i]) {
					AddSymbol(symbolToAdd);
				}
				else
				{
					AddSymbol(anySymbol);
				}
			}
		}
		
		/// <summary>
		/// Matches the specified pScreen and line.
		/// </summary>
		/// <param name="pScreen">P screen.</param>
		/// <param name="line">Line.</param>
		public bool Matches(PhantomScreen pScreen, ref WinningLineInfo line)
		{	
			bool atLeastOneMatch = true;

			for(int i = 0; atLeastOneMatch && i < pScreen.Size(); i++)
            {
				if (pListSymbols[i].GetIntValue() != 0 && pScreen.CountMatchingSymbol(pListSymbols[i], i, ref line) == 0)
                {
					atLeastOneMatch = false;
                }
			}
			
			
			return (atLeastOneMatch);
		}
		
		/// <summary>
		/// gets the (first) symbol that we expect to have this scatter combo match up against
		/// </summary>
		/// <returns>The symbol for scatter combo. Returns an empty symbol if not available</returns>
		public PhantomMathSymbol GetSymbolForScatterCombo()
		{
			// If every symbol is "Any", the result is a new empty symbol with value 0.
			PhantomMathSymbol symbolForCombo = new PhantomMathSymbol(string.Empty, 0, 0, false);
			
			for(int i = 0; i < pListSymbols.Size(); ++i)
			{
				if(!pListSymbols[i].IsTheAnySymbol())
				{
					symbolForCombo = pListSymbols[i];
					break;
				}
			}
			
			return symbolForCombo;
		}
	}

	/*************************************************************************************/

	/// <summary>
	/// Phantom scatter combo set.
	/// </summary>
	public class PhantomScatterComboSet : PhantomComboSet
	{
		
		/// <summary>
		/// Initializes a new instance of the <see cref="RENNOTIA.Foundation.Slot.PhantomScatterComboSet"/> class.
		/// </summary>
		public PhantomScatterComboSet()
		{
		}
		
		/// <summary>
		/// Gets the list of combos.
		/// </summary>
		/// <returns>The list of combos.</returns>
		public PhantomArrayList<PhantomScatterCombo> GetListCombos()
		{
			return pListCombos;
		}
		
		/// <summary>
		/// Adds the new combo.
		/// </summary>
		/// <param name="pCombo">New combo.</param>
		public void AddCombo(PhantomScatterCombo pCombo)
		{
			this.pListCombos.Add(pCombo);
		}
		
		/// <summary>
		/// Gets the winning scatter combo.
		/// </summary>
		/// <returns>The scatter combo.</returns>
		/// <param name="pScreen">P screen.</param>
		/// <param name="line">Line.</param>
		public PhantomScatterCombo FindScatterCombo(PhantomScreen pScreen, ref WinningLineInfo line)
		{
 			for(int i = 0; i < pListCombos.Size(); ++i) {
				if(pListCombos[i].Matches(pScreen, ref line)) {
					return (pListCombos[i]);
				}
			}
			
			return (NullPhantomScatterCombo);
		}

		private PhantomArrayList<PhantomScatterCombo> pListCombos = new PhantomArrayList<PhantomScatterCombo>();
		
		static PhantomScatterCombo NullPhantomScatterCombo = new PhantomScatterCombo(-1, -1, -1);
	}
}
