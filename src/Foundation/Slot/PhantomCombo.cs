namespace RENNOTIA.Foundation.Slot
{
	/// <summary>
	/// One paying combination of the older math: a symbol per reel (the "any" symbol where any
	/// symbol will do) and what it pays.
	/// </summary>
	public class PhantomCombo
	{
		public int comboID;
		public int groupID;
		public long comboValue;
		protected PhantomArrayList<PhantomMathSymbol> pListSymbols = new PhantomArrayList<PhantomMathSymbol>();

		protected void AddSymbol(PhantomMathSymbol symbol)
		{
			pListSymbols.Add(symbol);
		}

		public PhantomMathSymbol GetSymbol(int index)
		{
			return pListSymbols[index];
		}

		public int GetComboListSize()
		{
			return pListSymbols.Size();
		}

		public long GetPayoutValue()
		{
			return comboValue;
		}
	}
}
