namespace RENNOTIA.Foundation.Slot
{
	/// <summary>
	/// Phantom reel strip set.
	/// </summary>
	public class PhantomReelStripSet
	{
		
		public PhantomReelStripSet()
		{
			
		}

		#region Methods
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
		/// Adds a reel to the set.
		/// </summary>
		/// <param name="pReelStrip">P reel strip.</param>
		public void addReel(PhantomReelStrip pReelStrip)
        {
			this.pListReels.Add(pReelStrip);
        }
		
		/// <summary>
		/// Spins the reels.
		/// </summary>
		/// <returns>The reels.</returns>
		public int[] SpinReels()
        {
            int[] iReelStops = new int[this.GetNumberOfReels()];
			
			for(int iReelIndex = 0; iReelIndex < pListReels.Size(); ++iReelIndex)
			{
				iReelStops[iReelIndex] = pListReels[iReelIndex].Spin();
			}
			
            return iReelStops;
        }

		/// <summary>
		/// For a forced spin, iCheatStops needs one entry per reel. Otherwise the stops are ignored
		/// and every reel spins from its weights.
		/// </summary>
		public int[] SpinReels(bool bIsCheatSpin, int[] iCheatStops)
		{
			int[] iReelStops = new int[this.GetNumberOfReels()];
			
			for(int iReelIndex = 0; bIsCheatSpin && iReelIndex < pListReels.Size(); ++iReelIndex)
			{
				iReelStops[iReelIndex] = pListReels[iReelIndex].Spin(bIsCheatSpin, iCheatStops[iReelIndex]);
			}

			if (!bIsCheatSpin)
			{
				iReelStops = SpinReels();	//	if the reels are not being forced, spin all reels normally
			}

			return iReelStops;
		}
		
		/// <summary>
		/// Gets the phantom reel at reel.
		/// </summary>
		/// <returns>The phantom reel strip.</returns>
		/// <param name="reel">Reel.</param>
		public PhantomReelStrip GetReel(int reel)
		{
            return (this.pListReels[reel]);
		}
		
		/// <summary>
		/// Gets the number of reels.
		/// </summary>
		/// <returns>The number of reels.</returns>
		public int GetNumberOfReels()
		{
			return (this.pListReels.Size());
		}
		#endregion
		
		#region Members
		private string str_Identifier;
		private PhantomArrayList<PhantomReelStrip> pListReels = new PhantomArrayList<PhantomReelStrip>();
		#endregion		
	}
}
