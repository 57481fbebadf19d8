using System;

namespace RENNOTIA.Foundation.Slot
{

	/*************************************************************************************/

	/// <summary>
	/// Phantom mathematical representation of an generic symbol.
	/// </summary>
	public class PhantomMathSymbol
	{
		public override string ToString()
		{	
			return this.identifier;
		}
		
		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="id">Text identifier.</param>
		/// <param name="val">Symbol value.</param>
		public PhantomMathSymbol(string id, int val, int symbolImageIndex, bool isAnySymbol)
		{
			identifier = id;
			identifier2 = val;
			imageIndex = symbolImageIndex;
			bIsAnySymbol = isAnySymbol;
		}	
		
		/// <summary>
		/// Equality compares the text id, the int value and both wild lists; the image index and
		/// the "Any" flag are ignored.
		/// </summary>
		public static bool operator == (PhantomMathSymbol lhs, PhantomMathSymbol rhs) {
			if ((object)lhs == null || (object)rhs == null) return (object)lhs == (object)rhs;
			return lhs.identifier == rhs.identifier && lhs.identifier2 == rhs.identifier2 && lhs.wildMatches.Equals(rhs.wildMatches) && lhs.wildMatches2.Equals(rhs.wildMatches2);
		}
		
		public static bool operator != (PhantomMathSymbol lhs, PhantomMathSymbol rhs) {
			if ((object)lhs == null || (object)rhs == null) return (object)lhs != (object)rhs;
			return lhs.identifier != rhs.identifier || lhs.identifier2 != rhs.identifier2 || 
				!lhs.wildMatches.Equals(rhs.wildMatches) || !lhs.wildMatches2.Equals(rhs.wildMatches2);
		}
		
		/// <summary>
		/// A null-state symbol (empty id, value -1, image -1) is never equal to anything, including
		/// another null-state symbol. The cast assumes obj is a PhantomMathSymbol.
		/// </summary>
		public override bool Equals(object obj) {
			
			if (obj == null || ((PhantomMathSymbol)obj).IsNull())
	        {
	            return false;
	        }
			
	        PhantomMathSymbol other = obj as PhantomMathSymbol;
	        if ((object)other == null)
	        {
	            return false;
	        }

	        return this.identifier == other.identifier && this.identifier2 == other.identifier2 && 
				this.wildMatches.Equals(other.wildMatches) && this.wildMatches2.Equals(other.wildMatches2);
		}
		
		public bool Equals(PhantomMathSymbol pSymbol) {
	        if ((object)pSymbol == null) {
	            return false;
	        }

	        return this.identifier == pSymbol.identifier && this.identifier2 == pSymbol.identifier2 && 
				this.wildMatches.Equals(pSymbol.wildMatches) && this.wildMatches2.Equals(pSymbol.wildMatches2);
    	}

		/// <summary>
		/// This marks the placeholder used for empty override slots. A symbol counts as null only
		/// when all three fields hold these values.
		/// </summary>
		public bool IsNull() {
			return (identifier == string.Empty && identifier2 == -1 && imageIndex == -1);
		}
		
		/// <summary>
		/// This mixes the same fields that Equals compares, so equal symbols get equal hashes.
		/// </summary>
		public override int GetHashCode() {
			return identifier.GetHashCode() ^ identifier2 ^ wildMatches.GetHashCode() ^ wildMatches2.GetHashCode();
		}

		/// <summary>
		/// Determines whether this is any symbol.
		/// </summary>
		/// <returns><c>true</c> if it is any symbol; otherwise, <c>false</c>.</returns>
		/// <param name="symbol">Symbol.</param>
		public bool Matches(PhantomMathSymbol symbol) {
			return (Matches(symbol.GetIntValue()));
		}

		/// <summary>
		/// Matches when the value is this symbol's own, or when this symbol is wild for that value.
		/// </summary>
		public bool Matches(int id) {
			return (Equals(id) || IsWildFor(id));
		}
		
		public bool Equals(string id) {
			return (this.identifier.Equals(id));
		}

		public bool Equals(int id) {
			return (this.identifier2 == id);
		}
		
		public bool IsWildFor(string id) {
			return (this.wildMatches.Contains(id));
		}
		
		/// <summary>
		/// The int wild list is only consulted when the string wild list is non-empty. A symbol
		/// with int wild matches alone never acts as a wild.
		/// </summary>
		public bool IsWildFor(int id) {
			if (IsWildSymbol()) {
				return (this.wildMatches2.Contains(id));
			}

			return false;
		}
		
		public bool IsWildSymbol()
		{
			return (this.wildMatches.Size()>0);
		}
		
		/// <summary>
		/// Adds a symbol as a valid wildcard match.
		/// </summary>
		/// <param name="wildMatch">Wild match.</param>
		public void AddWildMatch(string wildMatch)
		{
			wildMatches.Add(wildMatch);
		}

		public void AddWildMatch(int wildMatch)
		{
			wildMatches2.Add(wildMatch);
		}

		/// <summary>
		/// Gets the int value.
		/// </summary>
		/// <returns>The int value.</returns>
		public int GetIntValue()
		{
			return (this.identifier2);
		}
		
		/// <summary>
		/// Sets the symbol image index.
		/// </summary>
		public void SetSymbolImageIndex(int symbolImageIndex)
		{
			this.imageIndex = symbolImageIndex;
		}

		/// <summary>
		/// Gets the symbol image index.
		/// </summary>
		/// <returns>The symbol image index.</returns>
		public int GetSymbolImageIndex()
		{
			return (this.imageIndex);
		}
		
		/// <summary>
		/// Is the symbol the "Any" symbol?
		/// </summary>
		/// <returns><c>true</c>, if symbol is the "Any" symbol, <c>false</c> otherwise.</returns>
		public bool IsTheAnySymbol()
		{
			return (bIsAnySymbol);
		}

		private string identifier;
		private int identifier2;
		private int imageIndex;
		private bool bIsAnySymbol;
		private PhantomArrayList<string> wildMatches = new PhantomArrayList<string>();
		private PhantomArrayList<int> wildMatches2 = new PhantomArrayList<int>();
	}
}
