using System;

namespace RENNOTIA.Foundation.Slot
{
	/// <summary>
	/// Phantom reel strip.
	/// </summary>
	public class PhantomReelStrip
	{
		public PhantomReelStrip()
		{

		}

		#region Methods
		/// <summary>
		/// Adds the symbol to the reel sequence.
		/// </summary>
		/// <param name="pNewSymbol">P new symbol.</param>
		/// <param name="iWeightForThisReelStop">I weight for this reel stop.</param>
		public void AddSymbol(PhantomMathSymbol pNewSymbol, int iWeightForThisReelStop)
        {
			pwtVirtualArray.AddWeightPair(this.pList_ReelStrip.Size(), iWeightForThisReelStop);
			this.pList_ReelStrip.Add(pNewSymbol);            
        }

		/// <summary>
		/// Sets the identifier.
		/// </summary>
		/// <param name="identifier">Identifier.</param>
		public void SetIdentifier(string identifier)
		{
			this.str_Identifier = identifier;
		}

		/// <summary>
		/// Gets the identifier.
		/// </summary>
		/// <returns>The identifier.</returns>
		public string GetIdentifier()
		{
			return (this.str_Identifier);			
		}
		
		/// <summary>
		/// Gets the size of the reel.
		/// </summary>
		/// <returns>The size.</returns>
		public int Size()
        {
			return (this.pList_ReelStrip.Size());          
        }
		
		/// <summary>
		/// Gets the symbol at index.
		/// </summary>
		/// <returns>The symbol at index.</returns>
		/// <param name="index">Index.</param>
		public PhantomMathSymbol GetSymbolAtIndex(int index)
		{
			// Offset plus stop wraps around the strip. For example, with size 20, stop 19 and
			// offset 2 the index is 1. A negative index stays negative.
			return (this.pList_ReelStrip[index % pList_ReelStrip.Size()]);	//	Modding it to avoid errors
		}

		/// <summary>
		/// Gets the symbol image index.
		/// </summary>
		/// <returns>The symbol image index.</returns>
		public int GetSymbolImageIndex(int pos)
		{
			return(this.pList_ReelStrip[pos].GetSymbolImageIndex());
		}

		/// <summary>
		/// Gets the reel stop.
		/// </summary>
		/// <returns>The reel stop.</returns>
		public int GetReelStop()
		{
			return (this.position);
		}
		
		/// <summary>
		/// Spin this reel.
		/// </summary>
		/// <returns>The reel to.</returns>
		public int Spin()
		{
			this.position = this.pwtVirtualArray.GetWeightedRandomID();
			
			return (this.position);
		}

		/// <summary>
		/// A forced stop bypasses the weight table and is not checked against the strip size.
		/// </summary>
		public int Spin(bool bIsCheatSpin, int iCheatStop)
		{
			int outVal = -1;
			
			if(bIsCheatSpin)
			{
				position = iCheatStop;
				outVal = position;
			}
			else
			{
				outVal = Spin();
			}

			return outVal;
		}
		#endregion
		
		#region Members
		private string str_Identifier;
		private int position;
		private PhantomWeightTable pwtVirtualArray = new PhantomWeightTable(null);
		private PhantomArrayList<PhantomMathSymbol> pList_ReelStrip = new PhantomArrayList<PhantomMathSymbol>();		
		#endregion		
		
	}
}
