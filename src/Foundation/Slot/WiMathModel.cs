/*
 * Builds a slot math model from configuration parts that subclasses supply, then spins and
 * evaluates reels through the selected configuration. InitMathVars runs InitSymbolPays and the
 * Make hooks in a fixed order before the base setup. That order creates symbol sets and reel strip
 * sets before MakeConfigurations combines them by identifier into dMathConfigs. SetReelProbs and
 * SetFreeSpinReelProbs load the strips named by a prefix into the visual reels. Spins, line and
 * scatter results, symbol overrides and screen refreshes all go through pMathConfig, which must be
 * set before use.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace RENNOTIA.Foundation.Slot
{
	public class WiMathModel : LegacyMathModel
	{
		/// <summary>
		/// Prefix for base game reel strip identifiers; reel n is looked up as this prefix followed
		/// by n.
		/// </summary>
		protected string str_GamePercent;
		/// <summary>
		/// Same prefix rule, for free game reel strips.
		/// </summary>
		protected string str_FGLabel;
		protected string str_MainGameLabel;
		protected string str_MainSymbols;
		protected string str_BaseGameConfigIdentifier;
		protected string str_FreeGameConfigIdentifier;

		/// <summary>
		/// Configurations by label, each pairing one symbol set with one reel strip set.
		/// </summary>
		protected Dictionary<string,PhantomMathConfiguration> dMathConfigs = new Dictionary<string, PhantomMathConfiguration>();
		/// <summary>
		/// The configuration that every spin and result call uses; nothing here assigns it.
		/// </summary>
		protected PhantomMathConfiguration pMathConfig;
		
		protected Dictionary<string,PhantomSymbolSet> dSymbolSets = new Dictionary<string, PhantomSymbolSet>();

		/// <summary>
		/// Individual reel strips by identifier, read by the reel probability methods.
		/// </summary>
		protected Dictionary<string,PhantomReelStrip> dReelStripList = new Dictionary<string, PhantomReelStrip>();
		protected Dictionary<string,PhantomReelStripSet> dReelstripSets = new Dictionary<string, PhantomReelStripSet>();

		protected PhantomArrayList<PhantomPaylineComboSet> pListPaylineComboSets = new PhantomArrayList<PhantomPaylineComboSet>();
		protected PhantomArrayList<PhantomScatterComboSet> pListScatterComboSets = new PhantomArrayList<PhantomScatterComboSet>();
		protected PhantomArrayList<PhantomCountScatterComboSet> pListCountScatterComboSets = new PhantomArrayList<PhantomCountScatterComboSet>();
		
		protected PhantomArrayList<PhantomArrayList<int>> pScreenGeometry;
		
		protected SlotPaylineConfiguration slotPaylineConfig;
		
		private string str_GameDirectory = string.Empty;

		#region - Sets up math configuration

		public WiMathModel() : base() { }
		
		public override void InitMathVars() {
			Initialize();
			// Model-specific data is built before the base initialization runs.
			base.InitMathVars();
		}

		private void Initialize() {
			InitSymbolPays();
			
			// Order matters, because MakeConfigurations looks up symbol sets and reel strip sets
			// by identifier, and the lookup throws KeyNotFoundException for identifiers not yet
			// added.
			MakeSymbolSetList();
			MakeComboSetList();
			MakeReelStripList();
			MakeReelStripSets();
			MakeConfigurations();
		}

		protected virtual void MakeConfigurations() {
		}
		
		protected virtual void MakeSymbolSetList() {
		}
		
		protected virtual void MakeComboSetList() {
		}
		
		protected virtual void MakeReelStripList() {
		}
		
		protected virtual void MakeReelStripSets() {
		}
		
		protected virtual string GetGameDirectory() {
			return str_GameDirectory;
		}

		protected virtual void InitSymbolPays() {
		}
		#endregion - Sets up math configuration
		#region - Setting reel positions and probabilities
		protected virtual void RandomizeAllReelPositions(WiSlotReelIp[] slotReels) {
			for(int iReel = 0; iReel < slotReels.Length; iReel++) { 
				// Random.Range with int arguments excludes the upper bound, so a reel with 40
				// stops gets a position from 0 to 39.
				slotReels[iReel].SetReelPosition(UnityEngine.Random.Range(0, slotReels[iReel].GetNumberOfStops()));
			}
		}
		
		protected void AddReelsToReelStripList(PhantomReelStrip[] reels) {
			for (int i=0; i < reels.Length; i++) {
				// Add throws ArgumentException on an identifier already present, so each strip
				// identifier must be unique.
				dReelStripList.Add(reels[i].GetIdentifier(), reels[i]);
			}
		}
		
		public void SetReelProbs(WiSlotReelIp[] slotReels)
		{
			//Read the Reel information off the information stored in pReelStripList and save it to the 2D array

			int iVisualReelCount = NumberOfReels;
			int[][] symbolsToArray = new int[iVisualReelCount][];
			PhantomReelStrip reelStrip;
			int arraySize = 0;
			
			
			for (int visualReel = 0; visualReel < iVisualReelCount; ++visualReel) {
				// Reel numbers in keys start at 1, so the first visual reel uses the prefix plus
				// "1"; a missing key leaves reelStrip null.
				dReelStripList.TryGetValue(str_GamePercent + (visualReel+1), out reelStrip);
				arraySize = reelStrip.Size();
				symbolsToArray[visualReel] = new int[arraySize];
				
				for (int i = 0; i < arraySize; ++i) {
					// Each stop's symbol image index, not the symbol object, becomes the reel's
					// strip entry.
					symbolsToArray[visualReel][i] = reelStrip.GetSymbolImageIndex(i);
				}
				// slotReels needs at least NumberOfReels entries.
				slotReels[visualReel].InitReelStrip( symbolsToArray[visualReel], symbolsToArray[visualReel].Length);
			}
		}
		
		public void SetFreeSpinReelProbs(WiSlotReelIp[] slotReels)
		{
			//Read the Reel information off of pReelStripList and save it to the 2D array

			int iVisualReelCount = NumberOfReels;
			int[][] symbolsToArray = new int[iVisualReelCount][];
			PhantomReelStrip reelStrip;
			int arraySize = 0;

			for (int visualReel = 0; visualReel < iVisualReelCount; ++visualReel) {
				// Same lookup as SetReelProbs, with the free game prefix.
				dReelStripList.TryGetValue(str_FGLabel+ (visualReel+1), out reelStrip);
				arraySize = reelStrip.Size();
				symbolsToArray[visualReel] = new int[arraySize];

				for (int i = 0; i < arraySize; ++i) {
					symbolsToArray[visualReel][i] = reelStrip.GetSymbolImageIndex(i);
				}
				slotReels[visualReel].InitReelStrip(symbolsToArray[visualReel], symbolsToArray[visualReel].Length);
			}
		}
		#endregion - Setting reel probabilities
		#region - Setting up the subset of data for each game configuration
        protected void AddReelsetToDictionary(PhantomReelStrip[] reels, string str_Identifier)
        {
            PhantomReelStripSet reelSet = new PhantomReelStripSet();
            reelSet.SetIdentifier(str_Identifier);

            for (int reel = 0; reel < reels.Length; reel++)
            {
                // Reels are added in array order.
                reelSet.addReel(reels[reel]);
            }

            // A duplicate set identifier makes Add throw.
            dReelstripSets.Add(reelSet.GetIdentifier(), reelSet);
        }

		protected void AddConfigurationToDictionary(string strConfigLabel, string str_SymbolSetIdentifier, String str_ReelstripSetIdentifier) {
			PhantomMathConfiguration mathConfig = new PhantomMathConfiguration();
			// Every configuration shares the payline and scatter combo lists, the screen geometry
			// and the payline configuration. Only the symbol set and reel strip set differ, and
			// count scatter combos get a new empty list. Both identifiers must already be in their
			// dictionaries.
			mathConfig.Initialize(GetGameDirectory(), dSymbolSets[str_SymbolSetIdentifier], dReelstripSets[str_ReelstripSetIdentifier],
				pListPaylineComboSets, pListScatterComboSets, new PhantomArrayList<PhantomCountScatterComboSet>(), pScreenGeometry, slotPaylineConfig);
			
			dMathConfigs.Add(strConfigLabel, mathConfig);
		}

		#endregion - Setting up the subset of data for each game configuration

        /// <summary>
        /// The default null means no symbol is left out of winning symbol counts.
        /// </summary>
        protected virtual PhantomMathSymbol GetAnySymbol() { return null; }

		#region - Spins the reels and gets the results
		public int[] SpinReels(bool bIsCheatSpin, int[] iCheatStops) {
			// Game features run after the stops are chosen and before they are returned.
			int[] reelStops = pMathConfig.SpinReels(bIsCheatSpin, iCheatStops);
			PerformGameFeatures();
			return reelStops;
		}

		protected virtual void PerformGameFeatures() {
		}

		public WinningLineInfo GetWinningPayline(int payline) {
            WinningLineInfo lineInfo = new WinningLineInfo();
			PhantomArrayList<PhantomPaylineCombo> paylineComboList = pMathConfig.GetLineResult(payline);

			// An empty result returns a fresh WinningLineInfo unchanged; otherwise only the first
			// combo on the payline is used.
			if(paylineComboList.Size() > 0)
			{
				PhantomPaylineCombo combo = paylineComboList[0];
				lineInfo.AddWinningSymbol(combo.GetSymbol(0).GetSymbolImageIndex());
				// Credits are the combo payout times the payline multiplier, which is 1 unless
				// overridden.
				lineInfo.creditsWon = combo.GetPayoutValue() * GetMultiplierForPayline(payline);

				int symbolCount = 0;
				// Example: a five-symbol combo with two symbols matching GetAnySymbol's value
				// counts 3, and with no any-symbol all five count.
				for(int i = 0; i < combo.GetComboListSize(); i++)
				{
					//Making sure to not add to count if Wild
					if(GetAnySymbol() == null || combo.GetSymbol(i).GetIntValue() != GetAnySymbol().GetIntValue())
					{
						symbolCount++;
					}
				}
				
				lineInfo.winningSymbolCount = symbolCount;
			}
			
			return lineInfo;
		}

		protected virtual int GetMultiplierForPayline(int payline) {
			return 1;
		}

		public PhantomArrayList<WinningLineInfo> GetWinningScatterLines() {
			PhantomArrayList<WinningLineInfo> scatterInfoList = new PhantomArrayList<WinningLineInfo>();
			// The list allocated above is replaced by the configuration's own result list.
			scatterInfoList = pMathConfig.GetScatterResults();

			return scatterInfoList;
		}

		public int GetSymbolPayout(int symbol, int symbolCount) {
			return GetSymbolPay(symbol, symbolCount);
		}

		public void SetOverriddenSymbol(PhantomMathSymbol symbol, int reel, int offset) {
			pMathConfig.SetOverriddenSymbol(symbol, reel, offset);
		}
		
		public void PerformPrePayMathActions() {
			// Both pre-pay and post-pay actions only refresh the configuration's screen.
			pMathConfig.RefreshScreen();
		}
		
		public void PerformPostPayMathActions() {
			pMathConfig.RefreshScreen();
		}
		#endregion - Spins the reels and gets the results
		
		public virtual int GetOffset(int reel, int row) {
			// Returns -1 for every reel and row unless a subclass overrides it.
			return -1;
		}
	}
}
