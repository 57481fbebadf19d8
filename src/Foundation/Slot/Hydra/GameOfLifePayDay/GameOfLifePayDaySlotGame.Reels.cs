/*
 * Builds this slot game's reel sets and drives their stopping. Each InitReelSet call makes one
 * five-reel set, hooks its landing and payout-multiplier callbacks back into this class, and
 * appends it to pListReelSets. Sets 0 and 1 are registered with their payline renderer. When a
 * reel lands in set 2 or 3, the next reel is stopped in both the current and the watermark set, so
 * the reels stop one after another.
 */
using Zenmetor;
using Galmelia.Gameplay.Base;
using RENNOTIA.Foundation.Slot.Hydra;
using RENNOTIA.Foundation.Slot.Hydra.GameOfLifePayDay;
using RENNOTIA.Foundation.Slot.Hydra.GameOfLifePayDayBase;
using UnityEngine;

namespace RENNOTIA.Foundation.Slot.Hydra.GameOfLifePayDay
{
	public partial class GameOfLifePayDaySlotGame : HydraReelSlotGame
	{
		protected override void InitReelSet(int 			iSetID, 
											long 			betPerLine, 
											HydraSymbol[] 	symbols, 
											int[][] 		paylines, 
											PhantomColor[] 	paylineColors, 
											int[][] 		reelProbs)
		{
			base.InitReelSet(iSetID, betPerLine, symbols, paylines, paylineColors, reelProbs);
		
			var reelSetDeck				= new HydraReelSet(true);
			var iReelsPerSet			= 0;
			 
			iReelsPerSet = 5;
			reelSetDeck.SetNumberOfReels(iReelsPerSet);
			reelSetDeck.AttachHandleReelLandedEventDelegate(HandleReelLandedEvent);
			reelSetDeck.AttachGetMultiplierForPayoutDelegate(GetMultiplierForPayout);
			reelSetDeck.SetReelSetID(iSetID);
			reelSetDeck.AttachPaylineShapes(paylines);
			reelSetDeck.AttachPaylineColors(paylineColors);
			reelSetDeck.SetBetPerLine(betPerLine);
			reelSetDeck.SetPaylinesBetCount(m_iPaylinesBetCount);
			reelSetDeck.SetUseConstantPaylineCycleRate(true);
			reelSetDeck.AttachPaylineRenderer(GetPaylineRenderer());

			
			for (var j = 0; j < iReelsPerSet; j++)
			{

				// Reel j takes reelProbs[j] and the j-th stop sound, so both arrays need at least
				// five entries; every set shares the same reel rects because GetRectForReel
				// ignores iSetID.
				var slotReel = new HydraSlotReel(j, symbols, reelProbs[j], 3, GetRectForReel(iSetID, j), true);

	            if (iSetID == 0 || iSetID == 1)
	            {
		            slotReel.SetReelStopSound(pAssetMap_GOL.samples_reel_stopa[j]);					
	             }


				reelSetDeck.Add(slotReel);
			}
			
			reelSetDeck.SetIsActive(false);
			reelSetDeck.SetIsVisible(false);
			reelSetDeck.SetDoBroadcastLineInfo(false);
			// The as cast yields null if mathModel is some other model type.
			reelSetDeck.SetMathModel(mathModel as GameOfLifePayDayMathModel);

			reelSetDeck.UsesPayoutEvaluator = true;
			// Init is called only after all reels and settings are attached.
			reelSetDeck.Init();
			pListReelSets.Add(reelSetDeck);
			
	        //subscribe the paylinerenderer to the reelset events fired when paylines added
	        if (iSetID == 0)
	        {
	            (pListReelSets[iSetID].GetPaylineRenderer() as GameOfLifePayDayPaylineRenderer).AddReelSetToPaylineRenderer(pListReelSets[0]);
	        }
	        // Indexing pListReelSets by iSetID relies on sets being appended in ID order from 0.
	        if (iSetID == 1)
	        {
	            (pListReelSets[iSetID].GetPaylineRenderer() as GameOfLifePayDayPaylineRenderer).AddReelSetToPaylineRenderer(pListReelSets[1]);

	        }
			
		}
		
		public override bool DoesScatterIncludeFeatureBet()
		{
			return true;
		}
		
		private HydraPaylineRenderer GetPaylineRenderer()
		{
			var paylineRenderer = 	new GameOfLifePayDayPaylineRenderer(null, assetMap_HydraBase.payboxDrawable, pAssetMap_GOL.pAEComp_SymbolAnimations_Paybox_AECompData, pPaylineConfigData);
									
			paylineRenderer.SetPaylineThickness(0f);

			return paylineRenderer;
		}
		
		private PhantomRect GetRectForReel(int iSetID, int iReelID)
		{
		return pAssetMap_GOL.coordLoader_Game.GetRect(_iReelRectCoordIDs[iReelID]);	
		}
		
		public override void HandleReelLandedEvent(int iSetID, int iReelID)
		{
   			base.HandleReelLandedEvent(iSetID, iReelID);
    		// The result is false only for the last reel of the current set: with five reels, reel
    		// 4 landing stops nothing more, while reel 2 landing stops reel 3.
    		bool doesNextReelNeedToBeStopped = (iReelID == GetCurrentReelSet().GetNumberOfReels() - 1) ? false : true;
    		var pWatermarkReelSet = GetReelSet(GetCurrentWatermarkReelSetID());

 			if (doesNextReelNeedToBeStopped == true)
    		{
				if (iSetID == 2 || iSetID == 3)
     			{
	        		GetCurrentReelSet().StopReel(iReelID + 1, 300.0f);
	        		pWatermarkReelSet.StopReel(iReelID + 1, 300.0f);
				}
			}

			// Runs for every landed reel, whatever the set ID.
			HandleAnySymbolLanding(pWatermarkReelSet, GetCurrentReelSet(), iReelID);

		}
		
	}
}
