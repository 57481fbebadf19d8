namespace RENNOTIA.Foundation.Slot
{
	/*************************************************************************************/
	
	
	/// <summary>
	/// Phantom screen.
	/// </summary>
	public class PhantomScreen
	{
	    // we need to keep a definitive window so that we can always return the original window.
	    // otherwise we'd *have* to return a whole new window every time and lose reel stop information
	    // or return a copy every time which is slow but may cause less problems with ownership
        private PhantomArrayList<PhantomArrayList<int>> screenDef = new PhantomArrayList<PhantomArrayList<int>>();

        // visibleWindow holds the symbols currently shown, overriddenWindow the symbols forced onto the screen
        private PhantomArrayList<PhantomArrayList<PhantomMathSymbol>> visibleWindow = new PhantomArrayList<PhantomArrayList<PhantomMathSymbol>>();
        private PhantomArrayList<PhantomArrayList<PhantomMathSymbol>> overriddenWindow = new PhantomArrayList<PhantomArrayList<PhantomMathSymbol>>();

        // technically this is a dynamic management of which symbols go where on the screen for each payline
		private SlotPaylineConfiguration paylineConfig;
		/// <summary>
		/// Each entry holds references to the symbol objects in visibleWindow at the time of the
		/// last refresh, not live slots.
		/// </summary>
		private PhantomArrayList<PhantomArrayList<PhantomMathSymbol>> linePointers = new PhantomArrayList<PhantomArrayList<PhantomMathSymbol>>();

		private struct SymbolPosition {
			int reel;
			int offset;
			SymbolPosition(int _reel, int _offset)
			{
				reel = _reel;
				offset = _offset;
			}
			public static bool operator < (SymbolPosition lhs, SymbolPosition rhs) {
				return (lhs.reel < rhs.reel || (lhs.reel == rhs.reel && lhs.offset < rhs.offset));
			}
			public static bool operator > (SymbolPosition lhs, SymbolPosition rhs) {
				return (lhs.reel > rhs.reel || (lhs.reel == rhs.reel && lhs.offset > rhs.offset ));
			}
		}

		public PhantomScreen()
		{
		}

		#region Methods
		public override string ToString()
		{
			// At most 15 rows per reel can be shown here.
			string[] stringRepresentationMatrix = new string[15];
			string[] stringRepresentationMatrix2 = new string[15];

			for(int reel = 0; reel < this.screenDef.Size(); reel++)
			{
				for(int offset = 0; offset < this.screenDef[reel].Size(); offset++)
				{
					stringRepresentationMatrix[offset] += this.screenDef[reel][offset].ToString() + "\t";
					stringRepresentationMatrix2[offset] += this.visibleWindow[reel][offset].ToString() + "\t";
				}
			}
			
			string finalStringDefReview = string.Empty;
			for(int i = 0; i < stringRepresentationMatrix.Length; ++i)
			{
				if (stringRepresentationMatrix[i] != string.Empty)
				{
					finalStringDefReview += stringRepresentationMatrix[i] + "\n";
				}
			}
			
			string finalStringScreen = string.Empty;
			for(int i = 0; i < stringRepresentationMatrix2.Length; ++i)
			{
				if (stringRepresentationMatrix2[i] != string.Empty)
				{
					finalStringScreen += stringRepresentationMatrix2[i] + "\n";
				}
			}

			string linePointerMatrix = string.Empty;
			for (int i = 0; i < linePointers.Size(); i++) {
				linePointerMatrix += "Line " + i.ToString() + ":   ";
				for (int j = 0; j < linePointers[i].Size(); j++) {
					linePointerMatrix += linePointers[i][j].ToString() + "\t";
				}
				linePointerMatrix += "\n";
			}
			
			string finalString = string.Empty;
			finalString += "Screen offset Def's: \n" + finalStringDefReview + "\n";
			finalString += "Visible Symbols: \n" + finalStringScreen + "\n";
			finalString += "Symbols in Line: \n" + linePointerMatrix + "\n";
			
			return (finalString);
		}

        /// <summary>
        /// Each visible slot shows the strip symbol at the offset plus the reel stop. Override
        /// slots start as null-state symbols, which means "not overridden".
        /// </summary>
        public void Initialize(PhantomReelStripSet pReels, PhantomArrayList<PhantomArrayList<int>> screenOffsets, SlotPaylineConfiguration paylineConfig)
		{
			this.paylineConfig = paylineConfig;
			
			screenDef.Clear();
			visibleWindow.Clear();
			overriddenWindow.Clear();
			
			for (int reelNum = 0; reelNum < screenOffsets.Size(); ++reelNum) {
				
				screenDef.Add(new PhantomArrayList<int>());
				visibleWindow.Add(new PhantomArrayList<PhantomMathSymbol>());
				overriddenWindow.Add(new PhantomArrayList<PhantomMathSymbol>());
				
				PhantomReelStrip pReel = pReels.GetReel(reelNum);
				
				for (int offsetNum = 0; offsetNum < screenOffsets[reelNum].Size(); ++offsetNum) {
					screenDef[reelNum].Add(screenOffsets[reelNum][offsetNum]);

					// populate symbols on screen according to def
					visibleWindow[reelNum].Add(pReel.GetSymbolAtIndex(screenOffsets[reelNum][offsetNum] + pReel.GetReelStop()));

					//create overridden symbols, and initialize with indeterminately instantiated symbols
					overriddenWindow[reelNum].Add(new PhantomMathSymbol(string.Empty, -1, -1, false));
				}
			}
			
			RefreshLinePointers();
		}
		
		/// <summary>
		/// This must run after any change to visibleWindow. RefreshReel replaces the stored
		/// objects, so the old line pointers would keep the previous symbols. Payline offsets must
		/// be within each reel's row count.
		/// </summary>
		private void RefreshLinePointers()
		{
			this.linePointers.Clear();
			
			for (int i = 0; i < this.paylineConfig.GetNumberOfPaylines(); ++i)
			{
				PhantomArrayList<PhantomMathSymbol> lineSlots = new PhantomArrayList<PhantomMathSymbol>();
				int[] paylineShapeOffsetsForEachReel = this.paylineConfig.GetPaylineShapeForMathModel(i);
				for (int j = 0; j < paylineShapeOffsetsForEachReel.Length; ++j)
				{
					lineSlots.Add(this.visibleWindow[j][paylineShapeOffsetsForEachReel[j]]);
				}
				this.linePointers.Add(lineSlots);
			}
		}
		
		/// <summary>
		/// Re-spin all visible reel slots after having reels re-spun as they will be off-screen.
		/// </summary>
		/// <param name="pReels">P reels.</param>
		public void RefreshScreen(PhantomReelStripSet pReels)
		{
			for (int reelNum = 0; reelNum < this.screenDef.Size(); reelNum++)
			{
				RefreshReelWindow(pReels.GetReel(reelNum), reelNum);
			}
			this.RefreshLinePointers();
		}
		
		/// <summary>
		/// Refreshes the specified reel on the screen with the new reel stops given on spin time.
		/// </summary>
		/// <param name="pReel">P reel.</param>
		/// <param name="reel">Reel.</param>
		public void RefreshReel(PhantomReelStrip pReel, int reel)
		{
			RefreshReelWindow(pReel, reel);
			this.RefreshLinePointers();
		}

		private void RefreshReelWindow(PhantomReelStrip pReel, int reel)
		{
			for(int offset = 0; offset < this.screenDef[reel].Size(); offset ++)
			{
				PhantomMathSymbol symbolToDisplay;
				if(this.overriddenWindow[reel][offset].IsNull())
				{
					symbolToDisplay = pReel.GetSymbolAtIndex(this.screenDef[reel][offset] + pReel.GetReelStop()); 
				}
				else
				{
					symbolToDisplay = this.overriddenWindow[reel][offset];
				}
				
				this.visibleWindow[reel][offset] = symbolToDisplay; 
			}
		}
		
		/// <summary>
		/// Set the symbol to be overridden by this symbol
		/// </summary>
		/// <returns>The overridden symbol.</returns>
		/// <param name="symbol">Symbol.</param>
		/// <param name="reel">Reel.</param>
		/// <param name="offset">Offset.</param>
		public void SetOverriddenSymbol(PhantomMathSymbol symbol, int reel, int offset)
		{
			this.overriddenWindow[reel][offset] = symbol;
		}
		
		/// <summary>
		/// Resets the override symbols so that they aren't weirdly used when scrolling by obtaining random values off the reel strips.
		/// </summary>
		public void ResetOverriddenSymbols()
		{	
			//for every reel
			for (int i = 0; i < overriddenWindow.Size(); i++) {
				//for every offset within every reel
				for(int j = 0; j < overriddenWindow[i].Size(); j++)
				{
					//set the override symbol to something that uses defaultish values that can't be matched
					overriddenWindow[i][j] = new PhantomMathSymbol(string.Empty, -1, -1, false);
				}
			}
		}
		
		#region MathModletStuff
		/// <summary>
		/// Gets the symbol for payline.
		/// </summary>
		/// <returns>The symbol for payline.</returns>
		/// <param name="line">Line.</param>
		/// <param name="reel">Reel.</param>
		public PhantomMathSymbol GetSymbolForPayline(int line, int reel)
		{
			return (this.linePointers[line][reel]);
		}
		
		/// <summary>
		/// Gets the symbol for position on screen with reel/offset pair
		/// </summary>
		/// <param name="reel">Reel.</param>
		/// <param name="offset">Offset.</param>
		public PhantomMathSymbol GetSymbolForPosition(int reel, int offset)
		{
			return (this.visibleWindow[reel][offset]);
		}
		
		/// <summary>
		/// Gets the size of the screen.
		/// </summary>
		/// <returns>The size.</returns>
		public int Size()
		{
			return (this.visibleWindow.Size());
		}
		
		/// <summary>
		/// Gets the size of the reel at reel index.
		/// </summary>
		/// <returns>The size reel at.</returns>
		/// <param name="reel">Reel.</param>
		public int Size(int reel)
		{
			return (this.visibleWindow[reel].Size());
		}
		
		/// <summary>
		/// Gets the symbol on reel/offset
		/// </summary>
		/// <returns>The symbol.</returns>
		/// <param name="reel">Reel.</param>
		/// <param name="offset">Offset.</param>
		public PhantomMathSymbol Get(int reel, int offset)
		{
			return (this.visibleWindow[reel][offset]);
		}
		
		#endregion
		
		/// <summary>
		/// Counts the matching symbol.
		/// </summary>
		/// <returns>The matching symbol.</returns>
		/// <param name="symbol">Symbol.</param>
		/// <param name="reel">Reel.</param>
		public int CountMatchingSymbol(PhantomMathSymbol symbol, int reel, ref WinningLineInfo line)
		{
			int numberOfMatches = 0;
			
			for (int offset = 0; offset < this.Size(reel); offset++)
			{
				if (Get(reel, offset).Matches(symbol))
				{
					numberOfMatches ++;
					line.AddSymbolOfInterest(reel, this.screenDef[reel][offset]);
					++line.winningSymbolCount;					
				}
			}
			
			return (numberOfMatches);
		}
		#endregion
	}
}
