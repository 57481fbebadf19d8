namespace RENNOTIA.Foundation.Slot
{
	/// <summary>
	/// Phantom symbol set.
	/// </summary>
	public class PhantomSymbolSet
	{
		
		public PhantomSymbolSet()
		{
			
		}

		public PhantomArrayList<PhantomMathSymbol> GetListSymbols()
		{
			return pListSymbols;
		}

		public void SetIdentifier(string id)
		{
			this.str_Identifier = id;
		}
		
		public string GetIdentifier()
		{
			return (this.str_Identifier);
		}
		
		/// <summary>
		/// Adds the new symbol.
		/// </summary>
		/// <param name="pNewSymbol">P new symbol.</param>
		public void AddSymbol(PhantomMathSymbol pNewSymbol)
		{
			this.pListSymbols.Add(pNewSymbol);
		}
		
		private string str_Identifier;
		private PhantomArrayList<PhantomMathSymbol> pListSymbols = new PhantomArrayList<PhantomMathSymbol>();
	}
}
