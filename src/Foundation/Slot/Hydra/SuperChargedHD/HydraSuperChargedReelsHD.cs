/*
 * Runs a slot game with eight reel sets: main set 0 with mini sets 1–3 in the base game, and main
 * set 4 with mini sets 5–7 during free spins. After each spin, any main-set reel that is wild in
 * every visible row adds a charge to a multiplier slot in iArray_SuperChargedMultipliers and
 * unlocks the mini set above it. Symbols on the last main reel then queue numbered bonus rounds
 * that spin, unlock or kill the mini sets. InitBonus and UpdateBonus dispatch on the bonus ID, and
 * iSubGameState together with a dummy timer sprite paces each step until CheckPayoutStatus is
 * called. A pending charge can be redeemed through a dashboard button, a panel, the bet buttons or
 * cash-out, and is paid out through a special-award broadcast. Symbol, award, sound and animation
 * hooks return fixed defaults (-1, 0, 1 or empty bodies) here and are virtual.
 */
using RENNOTIA.Foundation.Hardware.Phantom.Render;

namespace RENNOTIA.Foundation.Slot.Hydra.SuperChargedHD {
	
	public class HydraSuperChargedReelsHD : HydraReelSlotGame {
		/// <summary>
		/// The Blade asset map supplies the reel-stop, bell, bonus-trigger and coin sounds, plus
		/// the big-win particles, fonts and textures that the celebration manager uses.
		/// </summary>
		protected RENNOTIA.Foundation.Slot.Hydra.BladeHD.HydraBladeAssetMapHD assetMap_Blade;
		protected HydraSuperChargedReelsAssetMapHD pAssetMap_SuperChargedReels;
		/// <summary>
		/// This sprite is never drawn. The Init* bonus methods queue dummy actions on it as a
		/// delay, and the matching Update* methods wait for ActionsComplete before moving to the
		/// next step.
		/// </summary>
		protected PhantomSprite pSprite_SuperChargedDummyTimer;
		protected PhantomSprite pSprite_TransitionDummy;
		protected PhantomSprite pSprite_SpinSymbolAnimation;
		protected PhantomSprite pSprite_KillSymbolAnimation;
		protected PhantomSprite pSprite_KillSymbolText;
		protected PhantomSprite pSprite_RedeemPanel;
		protected PhantomSprite pSprite_RedeemPanelText;
		/// <summary>
		/// Each of these three arrays has four entries. Entry 0 is a bare sprite, and entries 1–3
		/// belong to the left, middle and right mini sets, matching the values
		/// GetSetForThisMultiplier returns.
		/// </summary>
		protected PhantomSprite[] pSprite_MultiplierBurst;
		protected PhantomSprite[] pSprite_MultiplierInfoText;
		protected PhantomSprite[] pSprite_MultipliedInfoText;
		protected HydraPhantomButton pHydraButton_RedeemChargeButton;
		protected HydraPhantomButton pHydraButton_InPanelRedeemCharge;
		protected HydraPhantomButton pHydraButton_InPanelReturnToGame;
		protected PhantomSample pSample_KillSymbolSFX;
		protected PhantomSample pSample_SpinSymbolSFX;
		protected PhantomSample pSample_SpinSymbolWithMultiplierSFX;
		/// <summary>
		/// These are scratch fields. GetHandlerFunctionForReelSet and
		/// GetMultiplierForPayoutFunctionForReelSet store their pick here before returning it.
		/// </summary>
		public HydraReelSet.DelegateHandleReelLandedEvent handler;
		public HydraReelSet.DelegateGetMultiplierForPayout multiplierForPayout;
		/// <summary>
		/// Passed to the celebration manager's constructor in InitCelebrations.
		/// </summary>
		protected bool bCountupFreeSpinsInstantly;
		/// <summary>
		/// Set when a retrigger is queued during free spins and cleared in ResetSpinBasedVariables.
		/// While it is set, AddPostPayBonusRoundsToQueue does not queue the transition out.
		/// </summary>
		protected bool bHasRetriggered;
		protected bool bHasPressedPanelRedeemCharge;
		protected bool bHasPressedDashboardRedeemChargeButton;
		/// <summary>
		/// True from the end of the unlock bonus until the charge is redeemed, killed or forced out
		/// on cash-out. HasSpecialAwardPending returns it, and while it is true the bet buttons,
		/// Max Bet and cash-out open the redeem bonus instead of acting normally.
		/// </summary>
		protected bool bRedeemChargeShouldBeActive;
		/// <summary>
		/// Carries the redeemed amount from the panel decision in UpdateRedeemButtonBonus to the
		/// special-award broadcast in bonus 86, which then zeroes it.
		/// </summary>
		protected long lRedeemChargePayout;
		/// <summary>
		/// Step counter for bonuses that run over several frames. The super-charge spin bonus uses
		/// 1 to 3. The redeem bonus uses 4, 6 and 7, where the panel buttons move it from 6 to 7.
		/// </summary>
		protected int iSubGameState;
		/// <summary>
		/// Holds the charge level per slot, indexed like reel set IDs. SearchReelsForStackedWilds
		/// increments the slot whose number equals the reel that landed full of wilds. Readers map
		/// both base and free-spin mini sets onto slots 1–3 through GetSetForThisMultiplier.
		/// </summary>
		protected int[] iArray_SuperChargedMultipliers;
		/// <summary>
		/// One text sprite per multiplier slot. InitPhantomSprites fills all eight, and the spin
		/// bonus swaps entries 1–3 for sprites in another font.
		/// </summary>
		protected PhantomSprite[] pSprite_SuperChargedMutliplierText;
		protected PhantomSprite[] pSprite_SuperChargedWinAmountText;
		protected CreditAccumulator[] pCreditAccumulatorSuperChargedSet;
		/// <summary>
		/// bOkayToSkillStopSuperChargeSet opens the window for stopping the mini sets early and is
		/// set when they start spinning. bDoingSkillStopOnSuperChargeSets records that a repeat-bet
		/// request arrived inside that window.
		/// </summary>
		protected bool bOkayToSkillStopSuperChargeSet;
		protected bool bDoingSkillStopOnSuperChargeSets;
		private PhantomPoint _CENTER = new PhantomPoint(0.5f, 0.5f);
		/// <summary>
		/// These three arrays are indexed by mini-set position (0 left, 1 middle, 2 right). The
		/// base-game and free-spin mini sets share them.
		/// </summary>
		protected PhantomSprite[] pSprite_MiniSetsLockScreens = new PhantomSprite[3];
		protected PhantomSprite[] pSprite_ReelFlashes = new PhantomSprite[3];
		protected PhantomSprite[] pSprite_KillReelSetAnims = new PhantomSprite[3];
		/// <summary>
		/// Indexed by reel set ID; InitReelSet passes each entry to that set's payline renderer.
		/// </summary>
		protected PhantomPoint[] pPoints_MiddleBottomOfReelSets = new PhantomPoint[8];
		/// <summary>
		/// Indexed by the step of the spin-multiplier count-up, so ActivateEnhancedSpinMultiplier
		/// supports spin multipliers from 2 up to 5.
		/// </summary>
		protected PhantomSample[] pSample_MultiplierTrigSounds = new PhantomSample[5];
		protected int iReelCount = 5;
		/// <summary>
		/// The loops below visit rows 1 through iRowCountVisible, so row index 0 is never
		/// inspected.
		/// </summary>
		protected int iRowCount = 4;
		protected int iRowCountVisible = 3;
		protected int iSpinMultiplier = 1;
		/// <summary>
		/// One flag per reel of the current main set. SearchReelsForStackedWilds sets a reel's flag
		/// when every visible row of that reel is wild.
		/// </summary>
		protected bool[] bHasFullReelWildsLanded = new bool[5];
		/// <summary>
		/// Indexed by reel set ID; only entries 1–3 and 5–7 are read. All sets start locked and are
		/// locked again after a kill or a redeem.
		/// </summary>
		protected bool[] bIsMiniSetLocked = new bool[8];
		/// <summary>
		/// InitCoords fills this list with 31 rects. Only entries 16 and 17 get real values, and
		/// those are used for the big-win meter.
		/// </summary>
		protected PhantomArrayList<PhantomRect> pList_HydraBladeCoords = new PhantomArrayList<PhantomRect>();
		/// <summary>
		/// Both times are in milliseconds: the base delay between reel stops, and the delay between
		/// steps of the spin-multiplier count-up.
		/// </summary>
		protected float fBaseReelStopTime = 100f;
		protected float fSpinMultiplierAnimationDelay = 250f;
		
		protected override void Init() {
			base.Init();
		}
		
		
		
		public override void InitPreAssetVariables() {
			base.InitPreAssetVariables();
		}
		
		
		public override void InitPostAssetVariables() {
			base.InitPostAssetVariables();
			
			// Every multiplier slot starts at zero, with no wild reels flagged and every mini set
			// locked.
			iArray_SuperChargedMultipliers = new int[8];
			for(int i = 0; i < iArray_SuperChargedMultipliers.Length; i++) {
				iArray_SuperChargedMultipliers[i] = 0;
			}
			
			for(int i = 0; i < iReelCount; i++) {
				bHasFullReelWildsLanded[i] = false;
			}
			
			for(int i = 0; i < 8; i++) {
				bIsMiniSetLocked[i] = true;
			}
		}
		
		
		public override void InitAssetBundles(System.Collections.Generic.Dictionary<string, PhantomAssetBundle> pLoadedBundles, int stageWidth, int stageHeight) {
			base.InitAssetBundles(pLoadedBundles, stageWidth, stageHeight);
			
			// Looks like this game follows Blade's spritesheet, but doens't necessarily inherit the Blade HD computer
			assetMap_Blade = new RENNOTIA.Foundation.Slot.Hydra.BladeHD.HydraBladeAssetMapHD(pLoadedBundles["HydraBladeHD.unity3d"], stageWidth, stageHeight);
			// Both bundle keys must be loaded, because the Dictionary indexer throws
			// KeyNotFoundException for a missing key.
			pAssetMap_SuperChargedReels = new HydraSuperChargedReelsAssetMapHD(pLoadedBundles["HydraSuperChargedReelsHD.unity3d"], stageWidth, stageHeight);
		}
		
		
		
		public override void InitPhantomSprites() {
			base.InitPhantomSprites();
			
			// The sprites built below read pAssetMap_SuperChargedReels, so InitAssetBundles must
			// run first. UpdateGameObjects calls Update on all of them without null checks, so
			// every Setup method must fill all of its slots.
			pSprite_SuperChargedDummyTimer = new PhantomSprite();
			pSprite_TransitionDummy = new PhantomSprite();
			pSprite_SpinSymbolAnimation = new PhantomSprite();
			pSprite_KillSymbolAnimation = new PhantomSprite();
			pSprite_KillSymbolText = new PhantomSprite();
			
			// All eight texts start blank and hidden. Slots other than 1–3 get the default
			// half-size rect from GetSuperChargedMultiplierRect.
			pSprite_SuperChargedMutliplierText = new PhantomSprite[8];
			for(int i = 0; i < pSprite_SuperChargedMutliplierText.Length; i++) {
				pSprite_SuperChargedMutliplierText[i] = GetSuperChargedReelSetFont(i, GetSuperChargedMultiplierRect(i), 0);
			}
			
			SetupMiniSetsLockedScreens();
			SetupMiniSetsReelFlashes();
			SetupKillReelSetAnims();
			SetupRedeemButtonAssets();
			SetupSpinSymbolAndKillSymbolOverlayAnims();
			SetupSpinAndKillSounds();
			SetupMultiplierBurstAnim();
		}
		
		
		
		public override void InitPhantomSamples() {
			base.InitPhantomSamples();
			
			pSample_MultiplierTrigSounds[0] = pAssetMap_SuperChargedReels.pSample_Super_Charged_Reels_Multiplier_1;
			pSample_MultiplierTrigSounds[1] = pAssetMap_SuperChargedReels.pSample_Super_Charged_Reels_Multiplier_2;
			pSample_MultiplierTrigSounds[2] = pAssetMap_SuperChargedReels.pSample_Super_Charged_Reels_Multiplier_3;
			pSample_MultiplierTrigSounds[3] = pAssetMap_SuperChargedReels.pSample_Super_Charged_Reels_Multiplier_4;
			pSample_MultiplierTrigSounds[4] = pAssetMap_SuperChargedReels.pSample_Super_Charged_Reels_Multiplier_5;
		}
		
		
		
		public override void InitPaycharts() {
			m_pPaychartObject = new HydraPaychart();
			m_pPaychartObject.SetPayglassDrawRect(GetReelPlateDrawRect());
		}
		
		
		protected virtual float GetWinningSymbolMaxScale() {
			return 1.1f;
		}
		
		
		protected float GetGlobalReelframeScale() {
			return 1.0f;
		}
		
		
		/// <summary>
		/// All four symbol-decoration getters return the base asset map's colored box.
		/// </summary>
		protected virtual PhantomTexture GetBaseSymbolShadow() {
			return assetMap_HydraBase.pTexture_coloredBox;
		}
		
		
		protected virtual PhantomTexture GetBaseSymbolOutline() {
			return assetMap_HydraBase.pTexture_coloredBox;
		}
		
		
		protected virtual PhantomTexture GetMiniSymbolShadow() {
			return assetMap_HydraBase.pTexture_coloredBox;
		}
		
		
		protected virtual PhantomTexture GetMiniSymbolOutline() {
			return assetMap_HydraBase.pTexture_coloredBox;
		}
		
		
		
		protected override void InitReelSet(int iSetID, long betPerLine, HydraSymbol[] symbols, int[][] paylines, PhantomColor[] paylineColors, int[][] reelProbs) {
			// Builds reel set iSetID and appends it to pListReelSets. Methods throughout look sets
			// up with pListReelSets.At(id) and pListReelSets[id], so sets must be added in ID
			// order 0–7 for a set's list position to equal its ID.
			base.InitReelSet(iSetID, betPerLine, symbols, paylines, paylineColors, reelProbs);
			
			HydraReelSet reelSet;
			int j;
			reelSet = new HydraReelSet(ShowAsCash);
			// Each set gets its own landed-event handler and payout-multiplier delegate, so a mini
			// set's wins are multiplied by its own slot.
			reelSet.AttachHandleReelLandedEventDelegate(GetHandlerFunctionForReelSet(iSetID));
			reelSet.AttachGetMultiplierForPayoutDelegate(GetMultiplierForPayoutFunctionForReelSet(iSetID));
			
			reelSet.SetReelSetID(iSetID);
			reelSet.AttachPaylineShapes(paylines);
			reelSet.AttachPaylineColors(paylineColors);
			reelSet.SetBetPerLine(betPerLine);
			reelSet.SetPaylinesBetCount(m_iPaylinesBetCount);
			
			// Each of the five reels shows iRowCountVisible rows. Every set uses the same bounce
			// height, with the third value half of the first two.
			for(j = 0; j < iReelCount; j ++) {
				float iBounceHeight = 0.0f;
				float fSpeedForMainSymbol = 0.0011f;
				float fSpeedForMiniSymbol = 0.003f;
				HydraSlotReel reel = new HydraSlotReel(j, symbols, reelProbs[j], iRowCountVisible, GetRectForReel(iSetID, j), true);
				// Mini sets (1–3 and 5–7) get a spin speed of 0.0011, and the main sets 0 and 4
				// get 0.003.
				if(IsThisSetASuperChargeSet(iSetID)) {
					iBounceHeight = GetBounceHeightForMiniSymbol();
					reel.SetBounceHeight(iBounceHeight, iBounceHeight, iBounceHeight / 2.0f);
					reel.SetStandardReelSpinSpeed(fSpeedForMainSymbol);
				}
				else {
					iBounceHeight = GetBounceHeightForMiniSymbol();
					reel.SetBounceHeight(iBounceHeight, iBounceHeight, iBounceHeight / 2.0f);
					reel.SetStandardReelSpinSpeed(fSpeedForMiniSymbol);
				}
				reel.SetUseDirectSymbolSizeOption(true);
				reelSet.Add(reel);
			}
			
			PhantomTexture symbolShadow;
			PhantomTexture symbolOutline;
			PhantomTexture symbolColoredBox;
			
			// Main sets 0 and 4 use the base shadow and outline, and all other sets use the mini
			// ones. In both cases the shadow getter also supplies the colored box.
			if(iSetID == 4 || iSetID == 0) {
				symbolShadow = GetBaseSymbolShadow();
				symbolOutline = GetBaseSymbolOutline();
				symbolColoredBox = GetBaseSymbolShadow();
			}
			else {
				symbolShadow = GetMiniSymbolShadow();
				symbolOutline = GetMiniSymbolOutline();
				symbolColoredBox = GetMiniSymbolShadow();
			}
			
			PhantomPoint symbolReelplateDrawSize = new PhantomPoint(0.0048828125f, 0.008680556f);
			HydraSymbolScalingPaylineRenderer paylineRenderer = new HydraSymbolScalingPaylineRenderer(
				delegate { return GetGlobalReelframeScale(); }, 
				null, 
				GetWinningSymbolMaxScale(), 
				m_fPaylineCycleRate * 0.4f, 
				pPoints_MiddleBottomOfReelSets[iSetID], 
				symbolShadow, 
				symbolOutline, 
				symbolColoredBox, 
				symbolReelplateDrawSize);
			paylineRenderer.SetShouldAllClonedSymbolsAnimate(true);
			paylineRenderer.SetPaylineCycleRate(GetPaylineCycleInterval());
			reelSet.AttachPaylineRenderer(paylineRenderer);
			
			// Start-up layout: free-spin sets 4–7 are hidden and idle, main set 0 is active and
			// broadcasts its line info, and base mini sets 1–3 are shown but idle until a spin
			// bonus activates them.
			if(iSetID == 4 || iSetID == 5 || iSetID == 6 || iSetID == 7) {
				reelSet.SetIsActive(false);
				reelSet.SetIsVisible(false);
				reelSet.SetDoBroadcastLineInfo(false);
			}
			else if(iSetID == 0 || iSetID == 1 || iSetID == 2 || iSetID == 3) {
				if(iSetID == 0) {
					reelSet.SetIsActive(true);
					reelSet.SetDoBroadcastLineInfo(true);
				}
				else {
					reelSet.SetIsActive(false);
					reelSet.SetDoBroadcastLineInfo(false);
				}
				reelSet.SetIsVisible(true);
			}
			
			reelSet.Init();
			pListReelSets.Add(reelSet);
		}
		
		
		protected bool IsThisSetASuperChargeSet(int iSetID) {
			// True only for the six mini sets 1–3 and 5–7. It is false for main sets 0 and 4 and
			// for any ID outside 0–7, which HandleReelLandedEvent relies on to end its chain at
			// the last mini set.
			bool bIsSuperCharged = false;
			if(iSetID == 5 || iSetID == 6 || iSetID == 7 || iSetID == 1 || iSetID == 2 || iSetID == 3) {
				bIsSuperCharged = true;
			}
			return bIsSuperCharged;
		}
		
		
		public virtual HydraReelSet.DelegateHandleReelLandedEvent GetHandlerFunctionForReelSet(int reelSetID) {
			// Maps each of the eight set IDs to its own handler. An ID outside 0–7 returns
			// whatever the field already held, which is null if nothing was assigned yet.
			switch(reelSetID) {
				// Base Game
				case 0:
					handler = HandleReelLandedEventForMainSet;
					break;
				case 1:
					handler = HandleReelLandedEventForMainMiniLeft;
					break;
				case 2:
					handler = HandleReelLandedEventForMainMiniMiddle;
					break;
				case 3:
					handler = HandleReelLandedEventForMainMiniRight;
					break;
				case 4:
					handler = HandleReelLandedEventForFreeSet;
					break;
				// Free Spins
				case 5:
					handler = HandleReelLandedEventForFSMiniLeft;
					break;
				case 6:
					handler = HandleReelLandedEventForFSMiniMiddle;
					break;
				case 7:
					handler = HandleReelLandedEventForFSMiniRight;
					break;
			}
			return handler;
		}
		
		
		public virtual HydraReelSet.DelegateGetMultiplierForPayout GetMultiplierForPayoutFunctionForReelSet(int reelSetID) {
			// Sets 0 and 4 use the base game's multiplier. Base and free-spin mini sets in the
			// same position share one slot; for example, sets 2 and 6 both read slot 2.
			switch(reelSetID) {
				// Base Game
				case 0:
					multiplierForPayout = GetMultiplierForPayout;
					break;
				case 1:
					multiplierForPayout = GetMultiplierForPayoutTopLeft;
					break;
				case 2:
					multiplierForPayout = GetMultiplierForPayoutTopMiddle;
					break;
				case 3:
					multiplierForPayout = GetMultiplierForPayoutTopRight;
					break;
				case 4:
					multiplierForPayout = GetMultiplierForPayout;
					break;
				// Free Spins
				case 5:
					multiplierForPayout = GetMultiplierForPayoutTopLeft;
					break;
				case 6:
					multiplierForPayout = GetMultiplierForPayoutTopMiddle;
					break;
				case 7:
					multiplierForPayout = GetMultiplierForPayoutTopRight;
					break;
			}
			return multiplierForPayout;
		}
		
		
		// Base Game
		protected virtual void HandleReelLandedEventForMainSet(int iSetID, int iReelID) {
			// Each per-set handler is virtual and can be overridden on its own. Here every one of
			// them forwards to HandleReelLandedEvent.
			HandleReelLandedEvent(iSetID, iReelID);
		}
		
		
		protected virtual void HandleReelLandedEventForMainMiniLeft(int iSetID, int iReelID) {
			HandleReelLandedEvent(iSetID, iReelID);
		}
		
		
		protected virtual void HandleReelLandedEventForMainMiniMiddle(int iSetID, int iReelID) {
			HandleReelLandedEvent(iSetID, iReelID);
		}
		
		
		protected virtual void HandleReelLandedEventForMainMiniRight(int iSetID, int iReelID) {
			HandleReelLandedEvent(iSetID, iReelID);
		}
		
		
		// Free Spin
		protected virtual void HandleReelLandedEventForFreeSet(int iSetID, int iReelID) {
			HandleReelLandedEvent(iSetID, iReelID);
		}
		
		
		protected virtual void HandleReelLandedEventForFSMiniLeft(int iSetID, int iReelID) {
			HandleReelLandedEvent(iSetID, iReelID);
		}
		
		
		protected virtual void HandleReelLandedEventForFSMiniMiddle(int iSetID, int iReelID) {
			HandleReelLandedEvent(iSetID, iReelID);
		}
		
		
		protected virtual void HandleReelLandedEventForFSMiniRight(int iSetID, int iReelID) {
			HandleReelLandedEvent(iSetID, iReelID);
		}
		
		
		public override void HandleReelLandedEvent(int iSetID, int iReelID) {
			// Reels stop in a chain: each landed reel schedules the stop of the reel to its right.
			// When a mini set's last reel lands, it starts the stop chain of the next charged mini
			// set.
			base.HandleReelLandedEvent(iSetID, iReelID);
			
			// Main Reel Set and Free Spins Set
			if(!IsThisSetASuperChargeSet(iSetID)) {
				// In main sets the next reel stops fBaseReelStopTime + 200 ms later, which is 300
				// ms with the default 100 ms base. The bonus check looks at reel 0 of this set. If
				// that reel shows a bonus symbol and the next reel is the last one, that reel is
				// slowed for 500 ms and stopped at 600 ms instead.
				if(iReelID < iReelCount - 1) {
					// Quece up a slowdown and wait for reel 5 to stop if reel 4 contains a bonus symbol
					if(iReelID + 1 ==  iReelCount - 1) {
						if(ReelContainsBonusSymbol(iSetID, 0)) {
							pListReelSets.At(iSetID).GetReel(iReelID + 1).StartSlowDown(500f);
							pListReelSets.At(iSetID).GetReel(iReelID + 1).SetSlowDownAmount(0.002f);
							pListReelSets.At(iSetID).StopReel(iReelID + 1, fBaseReelStopTime + 500f);
						}
						else {
							pListReelSets.At(iSetID).StopReel(iReelID + 1, fBaseReelStopTime + 200f); // This will cause the minireel sets bonus to wait a little bit for the next reel to stop
						}
					}
					else {
						pListReelSets.At(iSetID).StopReel(iReelID + 1, fBaseReelStopTime + 200f); // This will cause the minireel sets bonus to wait a little bit for the next reel to stop
					}
				}
			}
			// Mini Reel Sets in Base Game (1, 2, 3) and Free Spins (5, 6, 7)
			else {
				// Mini-set reels stop fBaseReelStopTime (100 ms by default) apart.
				if(iReelID < iReelCount - 1) {
					pListReelSets.At(iSetID).StopReel(iReelID + 1, fBaseReelStopTime);
				}
				else { // Spin Magic Reel based off of the Triggered Stacked Wild Reel (Spin follows sequence left-right middle-right)
					// Once a mini set's last reel lands, the next set to the right starts stopping
					// at fBaseReelStopTime + 500 ms if its slot is charged; otherwise the set
					// after that is tried. For example, if set 1 is done, slot 2 is 0 and slot 3
					// is 2, then reel 0 of set 3 is stopped. Sets 3 and 7 end the chain because
					// set 4 is not a mini set and ID 8 fails the bound.
					if(iSetID + 1 < 8 && IsThisSetASuperChargeSet(iSetID + 1)) { // Handles skipping to the next mini reel set if multiplier is zero
						if(IsSuperChargedSetAvailableForSpinning(GetSetForThisMultiplier(iSetID + 1))) {
							pListReelSets.At(iSetID + 1).StopReel(0, fBaseReelStopTime + 500f);
						}
						else if(IsThisSetASuperChargeSet(iSetID + 2) && IsSuperChargedSetAvailableForSpinning(GetSetForThisMultiplier(iSetID + 2))) {
							pListReelSets.At(iSetID + 2).StopReel(0, fBaseReelStopTime + 500f);
						}
					}
				}
			}
			
			// Warining Sound and Small Anticipation for stuff
			PlayBonusSymbolLandingSound(iSetID, iReelID);
			
			// Skill Stop busines
			PlayReelStop(iReelID);
		}
		
		
		protected virtual void PlayReelStop(int iReelID) {
			// During a skill stop on the mini sets, only each set's last reel plays the stop
			// sound, so the staggered stops do not stack five sounds per set.
			if(bDoingSkillStopOnSuperChargeSets == false || iReelID == 4) {
				assetMap_Blade.pSample_ReelStop.Play();
			}
		}
		
		
		protected virtual HydraPaylineRenderer GetPaylineRenderer() {
			return new HydraPaylineRenderer(assetMap_HydraBase.paylineDrawable, assetMap_HydraBase.payboxDrawable);
		}
		
		
		protected virtual PhantomRect GetRectForReel(int iSetID, int iReelID) {
			return new PhantomRect(0, 0, 1, 1);
		}

		
		protected override void InitCoords() {
			// The list is filled before base.InitCoords runs, so entries 16 and 17 exist when
			// InitCelebrationCoords assigns them by index.
			for(int i = 0; i < 31; i++) {
				pList_HydraBladeCoords.Add(new PhantomRect(0f, 0f, 0f, 0f));
			}
			base.InitCoords();
		}
		
		
		protected override void InitCelebrationCoords() {
			base.InitCelebrationCoords();
			// Both big-win entries take the same rect, entry 0 of the Blade coords.
			// InitCelebrations uses entry 16 for the meter background and entry 17 for the
			// count-up text.
			pList_HydraBladeCoords[16] = (assetMap_Blade.pCoords.GetRect(0));
			pList_HydraBladeCoords[17] = (assetMap_Blade.pCoords.GetRect(0));
		}
		
		
		
		public override void InitCelebrations() {
			base.InitCelebrations();
			
			// This class casts the manager to HydraSuperChargedReelsCelebrationsHD everywhere it
			// uses it, so the manager must stay that type.
			pSlotCelebrationManager = new HydraSuperChargedReelsCelebrationsHD(ShowAsCash, bCountupFreeSpinsInstantly);
			((HydraSuperChargedReelsCelebrationsHD)pSlotCelebrationManager).SetBangups(assetMap_Blade.pSamples_BladeBangUps);
			((HydraSuperChargedReelsCelebrationsHD)pSlotCelebrationManager).SetStingers(assetMap_Blade.pSamples_BladeStingers);
			pSlotCelebrationManager.AddMainParticleSystem(assetMap_Blade.pParticle_CoinSpray, 3);
			pSlotCelebrationManager.AddMainParticleSystem(assetMap_Blade.pParticle_Jewels, 4);
			((HydraSuperChargedReelsCelebrationsHD)pSlotCelebrationManager).InitBigWinBeams(assetMap_Blade.pParticle_BladeHoG);
			((HydraSuperChargedReelsCelebrationsHD)pSlotCelebrationManager).InitBigWinFaderSprite(assetMap_HydraBase.pTexture_coloredBox);
			((HydraSuperChargedReelsCelebrationsHD)pSlotCelebrationManager).SetBigWinFont(assetMap_Blade.pFont_BigWinFont, pList_HydraBladeCoords[17]);
			((HydraSuperChargedReelsCelebrationsHD)pSlotCelebrationManager).InitBigWinMeterGlowAndFlash(assetMap_Blade.pParticle_BladeWinMeter);
			((HydraSuperChargedReelsCelebrationsHD)pSlotCelebrationManager).AddBigWinMeterBackgroundTextureAndCountupRect(assetMap_Blade.pTexture_BigWinMeter, pList_HydraBladeCoords[16], pList_HydraBladeCoords[17]);
			PhantomSample[] coinSounds = assetMap_Blade.pSample_Coins;
			(pSlotCelebrationManager as HydraSuperChargedReelsCelebrationsHD).SetBigWinSounds(coinSounds[0], coinSounds[1], coinSounds[2]);
			
			// Win-amount fonts for mini sets 1–3 are stored at manager positions 0–2, the same
			// positions GetTotalWinAmount writes to.
			for(int i = 0; i < 3; i++) {
				(pSlotCelebrationManager as HydraSuperChargedReelsCelebrationsHD).SetMiniSetWinFont(
					GetSuperChargedReelSetFont(i + 1, GetSuperChargedWinAmountRect(i + 1), 0f)
				,i);
			}
		}
		
		
		
		public override void Draw() {
			// Layers are drawn back to front in the order listed, so later calls cover earlier
			// ones.
			switch(m_eRenderState) {
				case RenderStates.SHOWING_REELS: {
					RenderReelPlateLayer();
					RenderGameLogoAndInfoBanners();
					RenderPreSymbolLayer();
					RenderSymbolsLayer();
					RenderSymbolOverlayLayer();
					RenderPaylineLayer();
					RenderPaylineOverlayLayer();
					RenderCelebrationWinMeters();
					RenderCreditAndBetInformation();
					RenderDashboardInformationText();
					RenderGameOverlay();
					RenderCelebrations();
					break;
				}
				case RenderStates.SHOWING_PAYCHARTS: {
					// The current draw region is saved so the help-screen subregion can be undone
					// after the paycharts are drawn.
					PhantomRect backupDrawRect = DrawUtils.GetUnscaledDrawRegionRect();
					
					// Change the subregion for the help screen
					if(CONFIG_UseHelpScreenSubregion) {
						 DrawUtils.SetDrawRegion(CONFIG_HelpScreenSubregion);
					}
					// Only render the rest of the game if it doesn't have a subregion set for the paycharts. 
					if(CONFIG_ShouldRenderGameBehindPaycharts) {
						RenderGameLayers();
					}
					RenderPaycharts();
					
					// Renset the draw region to render the rest of the game
					if(CONFIG_UseHelpScreenSubregion) {
						DrawUtils.SetDrawRegion(backupDrawRect);
					}
					break;
				}
				case RenderStates.SHOWING_BONUS: {
					RenderBonusRound();
					break;
				}
			}
			
			// Only draw the cheat window if the ChangeBetWarning is not visible
			if(!IsChangeBetWarningInterfaceVisible()) {
				// The cheat window draws inside its own subregion, and the previous region is
				// restored afterwards so later drawing is not clipped.
				PhantomRect backupDrawRect = DrawUtils.GetUnscaledDrawRegionRect();
				DrawUtils.SetDrawRegion(pRect_CheatSubregion);
					RenderCheatWindow();
				DrawUtils.SetDrawRegion(backupDrawRect);
			}
		}
		
		
		
		public override void RenderBonusRound() {
			// Bonuses draw the same layers as SHOWING_REELS, but through RenderReelStuff. That
			// method draws the win meters, and with them the redeem button, right after the reel
			// plate, beneath the symbols and paylines.
			RenderReelStuff();
		}
		
		
		protected virtual void RenderReelStuff() {
			RenderReelPlateLayer();
			RenderCelebrationWinMeters();
			RenderGameLogoAndInfoBanners();
			RenderPreSymbolLayer();
			RenderSymbolsLayer();
			RenderSymbolOverlayLayer();
			RenderPaylineLayer();
			RenderPaylineOverlayLayer();
			RenderCreditAndBetInformation();
			RenderDashboardInformationText();
			RenderGameOverlay();
			RenderCelebrations();
		}
		
		
		public override void UpdateGameObjects() {
			// Ticks every sprite and button this class owns. None of these calls checks for null,
			// so the Setup methods must have filled every array.
			base.UpdateGameObjects();
			
			pHydraButton_RedeemChargeButton.Update();
			pSprite_SuperChargedDummyTimer.Update();
			pSprite_TransitionDummy.Update();
			pSprite_RedeemPanel.Update();
			pHydraButton_InPanelRedeemCharge.Update();
			pHydraButton_InPanelReturnToGame.Update();
			pSprite_RedeemPanelText.Update();
			pSprite_SpinSymbolAnimation.Update();
			pSprite_KillSymbolAnimation.Update();
			pSprite_KillSymbolText.Update();
			for(int i = 0; i < pSprite_MultiplierBurst.Length; i++) {
				pSprite_MultiplierBurst[i].Update();
			}
			for(int i = 0; i < pSprite_MultiplierInfoText.Length; i++) {
				pSprite_MultiplierInfoText[i].Update();
			}
			for(int i = 0; i < pSprite_MultipliedInfoText.Length; i++) {
				pSprite_MultipliedInfoText[i].Update();
			}
			for(int i = 0; i < pSprite_SuperChargedMutliplierText.Length; i++) {
				pSprite_SuperChargedMutliplierText[i].Update();
			}
			for(int i = 0; i < pSprite_ReelFlashes.Length; i++) {
				pSprite_ReelFlashes[i].Update();
			}
			for(int i = 0; i < pSprite_KillReelSetAnims.Length; i++) {
				pSprite_KillReelSetAnims[i].Update();
			}
			for(int i = 0; i < pSprite_MiniSetsLockScreens.Length; i++) {
				pSprite_MiniSetsLockScreens[i].Update();
			}
		}
	
		
		
		public override void RenderPreSymbolLayer() {
			// Bursts and multiplier captions are drawn under the base layer, and mini-set win
			// amounts above it. The multiplier texts come last so they sit on top.
			for(int i = 0; i < pSprite_MultiplierBurst.Length; i++) {
				pSprite_MultiplierBurst[i].Draw();
			}
			
			for(int i = 0; i < pSprite_MultiplierInfoText.Length; i++) {
				pSprite_MultiplierInfoText[i].Draw();
			}

			for(int i = 0; i < pSprite_MultipliedInfoText.Length; i++) {
				pSprite_MultipliedInfoText[i].Draw();
			}
			
			base.RenderPreSymbolLayer();

			// The celebration manager is null until InitCelebrations has run.
			if(pSlotCelebrationManager != null) {
				(pSlotCelebrationManager as HydraSuperChargedReelsCelebrationsHD).DrawMiniSetWinAmounts();
			}
			
			for(int i = 0; i < pSprite_SuperChargedMutliplierText.Length; i++) {
				pSprite_SuperChargedMutliplierText[i].Draw();
			}
		}
		
		
		protected override void RenderCelebrationWinMeters() {
			base.RenderCelebrationWinMeters();
			
			// The dashboard redeem button is drawn with the win meters; UpdateGame decides whether
			// it is enabled.
			pHydraButton_RedeemChargeButton.Draw(null);
		}
		
		
		
		public override void RenderGameOverlay() {
			// Flashes and kill animations are drawn before the redeem panel, so the panel, its two
			// buttons and its amount end up on top.
			base.RenderGameOverlay();
			for(int i = 0; i < pSprite_ReelFlashes.Length; i++) {
				pSprite_ReelFlashes[i].Draw();
			}
			for(int i = 0; i < pSprite_KillReelSetAnims.Length; i++) {
				pSprite_KillReelSetAnims[i].Draw();
			}
			pSprite_RedeemPanel.Draw();
			pHydraButton_InPanelRedeemCharge.Draw(null);
			pHydraButton_InPanelReturnToGame.Draw(null);
			pSprite_RedeemPanelText.Draw();
		}
		
		
		
		public override void RenderSymbolOverlayLayer() {
			// The base layer is not drawn here. Spin and kill overlays sit over the symbols, and
			// the lock screens cover any mini set that is locked.
			pSprite_SpinSymbolAnimation.Draw();
			pSprite_KillSymbolAnimation.Draw();
			pSprite_KillSymbolText.Draw();
			
			for(int i = 0; i < pSprite_MiniSetsLockScreens.Length; i++) {
				pSprite_MiniSetsLockScreens[i].Draw();
			}
		}
		
		
		
		public override void CalibrateFreeSpins() {
			// Switches to the free-spin layout. Base sets 0–3 go idle and hidden, and set 4
			// becomes the only active set. Sets 5–7 are shown but stay idle until a spin bonus
			// activates them. Sets 4–7 are randomized first so they open on new random symbols.
			base.CalibrateFreeSpins();
			
			pListReelSets[0].SetIsActive(false);
			pListReelSets[0].SetIsVisible(false);
			pListReelSets[0].SetDoBroadcastLineInfo(false);
			
			pListReelSets[1].SetIsActive(false);
			pListReelSets[1].SetIsVisible(false);
			pListReelSets[1].SetDoBroadcastLineInfo(false);
			
			pListReelSets[2].SetIsActive(false);
			pListReelSets[2].SetIsVisible(false);
			pListReelSets[2].SetDoBroadcastLineInfo(false);
			
			pListReelSets[3].SetIsActive(false);
			pListReelSets[3].SetIsVisible(false);
			pListReelSets[3].SetDoBroadcastLineInfo(false);
			
			pListReelSets[4].RandomizeReels();
			pListReelSets[4].SetIsActive(true);
			pListReelSets[4].SetIsVisible(true);
			pListReelSets[4].SetDoBroadcastLineInfo(true);
			
			pListReelSets[5].RandomizeReels();
			pListReelSets[5].SetIsActive(false);
			pListReelSets[5].SetIsVisible(true);
			pListReelSets[5].SetDoBroadcastLineInfo(false);
			
			pListReelSets[6].RandomizeReels();
			pListReelSets[6].SetIsActive(false);
			pListReelSets[6].SetIsVisible(true);
			pListReelSets[6].SetDoBroadcastLineInfo(false);
			
			pListReelSets[7].RandomizeReels();
			pListReelSets[7].SetIsActive(false);
			pListReelSets[7].SetIsVisible(true);
			pListReelSets[7].SetDoBroadcastLineInfo(false);
		}
		
		
		
		public override void CalibrateNormalSpins() {
			// Reverses CalibrateFreeSpins: set 0 is active and shown, and sets 1–3 are shown but
			// idle. Sets 4–7 have their payline cycles ended before they are hidden.
			base.CalibrateNormalSpins();
			
			pListReelSets[0].SetIsActive(true);
			pListReelSets[0].SetIsVisible(true);
			pListReelSets[0].SetDoBroadcastLineInfo(true);
			
			pListReelSets[1].SetIsActive(false);
			pListReelSets[1].SetIsVisible(true);
			pListReelSets[1].SetDoBroadcastLineInfo(false);
			
			pListReelSets[2].SetIsActive(false);
			pListReelSets[2].SetIsVisible(true);
			pListReelSets[2].SetDoBroadcastLineInfo(false);
			
			pListReelSets[3].SetIsActive(false);
			pListReelSets[3].SetIsVisible(true);
			pListReelSets[3].SetDoBroadcastLineInfo(false);
			
			pListReelSets[4].EndPaylineCycle(true);
			pListReelSets[4].SetIsActive(false);
			pListReelSets[4].SetIsVisible(false);
			pListReelSets[4].SetDoBroadcastLineInfo(false);
			
			pListReelSets[5].EndPaylineCycle(true);
			pListReelSets[5].SetIsActive(false);
			pListReelSets[5].SetIsVisible(false);
			pListReelSets[5].SetDoBroadcastLineInfo(false);
			
			pListReelSets[6].EndPaylineCycle(true);
			pListReelSets[6].SetIsActive(false);
			pListReelSets[6].SetIsVisible(false);
			pListReelSets[6].SetDoBroadcastLineInfo(false);
			
			pListReelSets[7].EndPaylineCycle(true);
			pListReelSets[7].SetIsActive(false);
			pListReelSets[7].SetIsVisible(false);
			pListReelSets[7].SetDoBroadcastLineInfo(false);
		}
		
		
		
		protected bool HasAFullReelOfWildsLanded() {
			// True if any of the five reels landed full of wilds on the current spin.
			bool bHasAWild = false;
			for(int i = 0; i < 5; i++) {
				if(bHasFullReelWildsLanded[i] == true) {
					bHasAWild = true;
				}
			}
			return bHasAWild;
		}
		
		
		protected bool AreAllThreeMiniReelSetsLocked() {
			// Checks sets 1–3 in the base game and sets 5–7 during free spins. It returns true
			// only when all three of them are locked.
			bool bAreAllReelSetsLocked = false;
			if(IsDoingFreeSpins == false) {
				if(bIsMiniSetLocked[1] == true && bIsMiniSetLocked[2] == true && bIsMiniSetLocked[3] == true) {
					bAreAllReelSetsLocked = true;
				}
			}
			else {
				if(bIsMiniSetLocked[5] == true && bIsMiniSetLocked[6] == true && bIsMiniSetLocked[7] == true) {
					bAreAllReelSetsLocked = true;
				}
			}
			return bAreAllReelSetsLocked;
		}
		
		
		protected int GetMainReelSetEnum(bool bDoingFS) {
			// Set 4 is the main set during free spins, and set 0 otherwise.
			if(bDoingFS == true) {
				return 4;
			}
			return 0;
		}
		
		
		
		protected override void AddPrePayBonusRoundsToQueue(PhantomArrayList<BonusInformation> theQueue) {
			// Queue order matters: unlock (98), then spin (96), then kill (97), then either
			// free-spin entry (93 followed by 92) or a retrigger (95). The unlock is skipped when
			// the last main reel shows a kill symbol. ShouldTheMiniSetsBeLocked must run before
			// AreAllThreeMiniReelSetsLocked because the latter reads the flags the former writes.
			if(HasAFullReelOfWildsLanded() == true && GetNumberOfSymbolsOnReel(GetMainReelSetEnum(IsDoingFreeSpins), 4, GetKillMultiplierSymbol()) == 0) {
				ShouldTheMiniSetsBeLocked();
				if(AreAllThreeMiniReelSetsLocked() == false) {
					AddUnlockMinisBonusToQueue(theQueue);
				}
			}
				
			// The spin bonus needs a spin symbol on the last main reel and a charge in at least
			// one of slots 1–3. The kill bonus needs only a kill symbol there, so both can be
			// queued on the same spin.
			if(ShouldWeSpinOrKillSuperChargeReels(true) == true) {
				if(IsSuperChargedSetAvailableForSpinning(1) == true || IsSuperChargedSetAvailableForSpinning(2) == true || IsSuperChargedSetAvailableForSpinning(3) == true) {
					AddSuperChargeSpinBonusToQueue(theQueue);
				}
			}
			if(ShouldWeSpinOrKillSuperChargeReels(false) == true) {
				AddKillMiniSetsBonusToQueue(theQueue);
			}
			
			
			// During free spins a new trigger becomes a retrigger and sets bHasRetriggered, which
			// holds back the transition out for this spin.
			if(HasTheFreeSpinConditionsBeenMet() == true) {
				if(IsDoingFreeSpins == false) {
					AddTransInBonusToQueue(theQueue);
					AddFreeSpinsBonusToQueue(theQueue);
				}
				else {
					bHasRetriggered = true;
					AddRetriggerBonusToQueue(theQueue);
				}
			}
		}
		
		
		
		// This is delayed so that meter lock and such doesn't occur while countup is still looping
		protected override void AddPostPayBonusRoundsToQueue(PhantomArrayList<BonusInformation> theQueue) {
			// The transition out is queued only after the last free spin has paid and no retrigger
			// happened on that spin.
			if(IsDoingFreeSpins == true && m_iNumberOfFreeSpins == 0 && bHasRetriggered == false) {
				AddTransOutBonusToQueue(theQueue);
			}
		}

		
		
		protected virtual void AddTransInBonusToQueue(PhantomArrayList<BonusInformation> theQueue) {
			// Bonus IDs used in this class: 92 free spins, 93 transition in, 94 transition out, 95
			// retrigger, 96 super-charge spin, 97 kill, 98 unlock, 99 redeem panel, 86
			// special-award broadcast. InitBonus and UpdateBonus dispatch on these IDs.
			BonusInformation bonusInfo = new BonusInformation();
			
			bonusInfo.bHideHUDItems = false;
			bonusInfo.bNeedsToShowPaylineInfo = false;
			bonusInfo.bNeedToShowTriggeredText = true;
			bonusInfo.eTaskType = BonusRoundTasks.BONUS;
			bonusInfo.iUniqueID = 93;
			bonusInfo.fTimeToShowTriggered = GetTimeToShowTriggeredForBonus(bonusInfo.iUniqueID);
			bonusInfo.fTimeToTransitionOutOf = GetTimeToTransitionOutOfForBonus(bonusInfo.iUniqueID);
			bonusInfo.m_bUsePayoutTaskQueue = false;
			bonusInfo.line.winningLineType = RENNOTIA.Foundation.Slot.WinningLineTypes.SPECIFIC_SYMBOLS;
			// Collects the bonus symbols of set 0 into the bonus line. Because
			// bNeedsToShowPaylineInfo is false, the line is stored on bonusInfo but not added to
			// the set.
			SetWinningLinesForBonus(bonusInfo, 0);
			
			AddBonusToQueue(bonusInfo, theQueue);
		}
		
		
		
		protected virtual void AddTransOutBonusToQueue(PhantomArrayList<BonusInformation> theQueue) {
			BonusInformation bonusInfo = new BonusInformation();
			
			bonusInfo.bHideHUDItems = false;
			bonusInfo.bNeedsToShowPaylineInfo = false;
			bonusInfo.bNeedToShowTriggeredText = true;
			bonusInfo.eTaskType = BonusRoundTasks.BONUS;
			bonusInfo.iUniqueID = 94;
			bonusInfo.fTimeToShowTriggered = GetTimeToShowTriggeredForBonus(bonusInfo.iUniqueID);
			bonusInfo.fTimeToTransitionOutOf = GetTimeToTransitionOutOfForBonus(bonusInfo.iUniqueID);
			bonusInfo.m_bUsePayoutTaskQueue = false;
			bonusInfo.line.winningLineType = RENNOTIA.Foundation.Slot.WinningLineTypes.SPECIFIC_SYMBOLS;
			SetWinningLinesForBonus(bonusInfo, 0);
			
			AddBonusToQueue(bonusInfo, theQueue);
		}
		
		
		
		protected virtual void AddFreeSpinsBonusToQueue(PhantomArrayList<BonusInformation> theQueue) {
			BonusInformation bonusInfo = new BonusInformation();
			
			bonusInfo.bHideHUDItems = false;
			bonusInfo.bNeedsToShowPaylineInfo = true;
			bonusInfo.bNeedToShowTriggeredText = true;
			bonusInfo.eTaskType = BonusRoundTasks.FREE_SPINS;
			bonusInfo.iUniqueID = 92;
			bonusInfo.fTimeToShowTriggered = GetTimeToShowTriggeredForBonus(bonusInfo.iUniqueID);
			bonusInfo.fTimeToTransitionOutOf = GetTimeToTransitionOutOfForBonus(bonusInfo.iUniqueID);
			bonusInfo.m_bUsePayoutTaskQueue = true;
			// The spin count comes from GetNumberOfFreeSpinsAwarded, which returns -1 in this
			// class.
			bonusInfo.iFreeSpinCount = GetNumberOfFreeSpinsAwarded();
			bonusInfo.line.winningLineType = RENNOTIA.Foundation.Slot.WinningLineTypes.SPECIFIC_SYMBOLS;
			SetWinningLinesForBonus(bonusInfo, 0);
			
			AddBonusToQueue(bonusInfo, theQueue);
		}
		
		
		
		protected virtual void AddRetriggerBonusToQueue(PhantomArrayList<BonusInformation> theQueue) {
			BonusInformation bonusInfo = new BonusInformation();
			
			bonusInfo.bHideHUDItems = false;
			bonusInfo.bNeedsToShowPaylineInfo = false;
			bonusInfo.bNeedToShowTriggeredText = true;
			bonusInfo.eTaskType = BonusRoundTasks.BONUS;
			bonusInfo.iUniqueID = 95;
			bonusInfo.fTimeToShowTriggered = GetTimeToShowTriggeredForBonus(bonusInfo.iUniqueID);
			bonusInfo.fTimeToTransitionOutOf = GetTimeToTransitionOutOfForBonus(bonusInfo.iUniqueID);
			bonusInfo.m_bUsePayoutTaskQueue = false;
			// No symbols are collected for the retrigger, so its line carries only the line type.
			bonusInfo.line.winningLineType = RENNOTIA.Foundation.Slot.WinningLineTypes.SPECIFIC_SYMBOLS;
			
			AddBonusToQueue(bonusInfo, theQueue);
		}
		
		
		
		protected virtual void AddSuperChargeSpinBonusToQueue(PhantomArrayList<BonusInformation> theQueue) {
			BonusInformation bonusInfo = new BonusInformation();
			
			bonusInfo.bHideHUDItems = false;
			// Unlike the transition bonuses, the spin, kill and unlock bonuses show payline info
			// and use the payout task queue.
			bonusInfo.bNeedsToShowPaylineInfo = true;
			bonusInfo.bNeedToShowTriggeredText = true;
			bonusInfo.eTaskType = BonusRoundTasks.BONUS;
			bonusInfo.iUniqueID = 96;
			bonusInfo.fTimeToShowTriggered = GetTimeToShowTriggeredForBonus(bonusInfo.iUniqueID);
			bonusInfo.fTimeToTransitionOutOf = GetTimeToTransitionOutOfForBonus(bonusInfo.iUniqueID);
			bonusInfo.m_bUsePayoutTaskQueue = true;
			bonusInfo.line.winningLineType = RENNOTIA.Foundation.Slot.WinningLineTypes.SPECIFIC_SYMBOLS;
			
			AddBonusToQueue(bonusInfo, theQueue);
		}
		
		
		protected virtual void AddKillMiniSetsBonusToQueue(PhantomArrayList<BonusInformation> theQueue) {
			BonusInformation bonusInfo = new BonusInformation();
			
			bonusInfo.bHideHUDItems = false;
			bonusInfo.bNeedsToShowPaylineInfo = true;
			bonusInfo.bNeedToShowTriggeredText = true;
			bonusInfo.eTaskType = BonusRoundTasks.BONUS;
			bonusInfo.iUniqueID = 97;
			// The kill bonus uses a fixed 10 ms trigger time instead of
			// GetTimeToShowTriggeredForBonus.
			bonusInfo.fTimeToShowTriggered = 10f;
			bonusInfo.fTimeToTransitionOutOf = GetTimeToTransitionOutOfForBonus(bonusInfo.iUniqueID);
			bonusInfo.m_bUsePayoutTaskQueue = true;
			bonusInfo.line.winningLineType = RENNOTIA.Foundation.Slot.WinningLineTypes.SPECIFIC_SYMBOLS;
			
			AddBonusToQueue(bonusInfo, theQueue);
		}
		
		
		
		protected virtual void AddUnlockMinisBonusToQueue(PhantomArrayList<BonusInformation> theQueue) {
			BonusInformation bonusInfo = new BonusInformation();
			
			bonusInfo.bHideHUDItems = false;
			bonusInfo.bNeedsToShowPaylineInfo = true;
			bonusInfo.bNeedToShowTriggeredText = true;
			bonusInfo.eTaskType = BonusRoundTasks.BONUS;
			bonusInfo.iUniqueID = 98;
			bonusInfo.fTimeToShowTriggered = GetTimeToShowTriggeredForBonus(bonusInfo.iUniqueID);
			bonusInfo.fTimeToTransitionOutOf = GetTimeToTransitionOutOfForBonus(bonusInfo.iUniqueID);
			bonusInfo.m_bUsePayoutTaskQueue = true;
			bonusInfo.line.winningLineType = RENNOTIA.Foundation.Slot.WinningLineTypes.SPECIFIC_SYMBOLS;
			
			AddBonusToQueue(bonusInfo, theQueue);
		}
		
		
		
		protected virtual void SetupKillSymbolLine(BonusInformation pKillLineBonus, int iSetIDToQuery) {
			// Gathers every visible kill symbol of the given set, rows 1 to the visible count on
			// each reel, into one SPECIFIC_SYMBOLS line, with the last one found as the winning
			// symbol. The line is always stored on the bonus, but is added to the set only when
			// the bonus shows payline info.
			PhantomArrayList<HydraSymbol> symbolsOfInterest = new PhantomArrayList<HydraSymbol>();
			HydraSymbol currImage = null;
			int i = iSetIDToQuery;
			int j, k;
			
			RENNOTIA.Foundation.Slot.WinningLineInfo lineWin = new RENNOTIA.Foundation.Slot.WinningLineInfo();
			lineWin.winningLineType = RENNOTIA.Foundation.Slot.WinningLineTypes.SPECIFIC_SYMBOLS;
			
			for(j = 0; j < pListReelSets[i].GetNumberOfReels(); j ++) {
				for(k = 1; k < (pListReelSets[i].GetNumberOfVisibleRowsForReel(j) + 1); k ++) {
					currImage = (pListReelSets[i].GetHydraSymbolImage(j,k));
					if(currImage.GetIndex() == GetKillMultiplierSymbol()) {
						lineWin.AddSymbolOfInterest(j, k);
						lineWin.SetWinningHydraSymbol(currImage);
						symbolsOfInterest.Add(currImage);
					}
				}
			}
			// For example, kill symbols on reel 4 rows 1 and 3 give a count of 2.
			lineWin.winningSymbolCount = symbolsOfInterest.Size();
			lineWin.SetSymbolsInPayline(symbolsOfInterest);
			
			if(pKillLineBonus.bNeedsToShowPaylineInfo == true) {
				pListReelSets[i].AddWinningLine(lineWin);
			}
			
			pKillLineBonus.line = lineWin;
		}

		
		
		protected virtual HydraSymbol GetKillSymbol() {
			HydraSymbol kill = null;
			
			return kill;
		}
		
		
		protected virtual float GetTimeToShowTriggeredForBonus(int iBonusID) {
			// Every listed ID and the default return 10 ms, so unlisted IDs such as 96 and 98 get
			// the same value.
			switch(iBonusID) {
					
					case 92:	// Free Spins
						return 10f;
					
					case 93:	// Transition IN
						return 10f;
					
					case 94:	// Transition OUT
						return 10f;
					
					case 95:	// Retrigger
						return 10f;
				
				default: {
					return bInstaSpinsEnabled == true ? 10f : 10f;
				}
			}
		}
		
		
		
		protected virtual float GetTimeToTransitionOutOfForBonus(int iBonusID) {
			switch(iBonusID) {
					
					case 92:	// Free Spins
						return 10f;
					
					case 93:	// TransIn
						return 10f;
					
					case 94:	// TransOut
						return 10f;
					
					case 95:	// Retrigger
						return 10f;
					
					case 96:	// SuperChargeReelsSpin
						return 10f;
				
				default: {
					return bInstaSpinsEnabled == true ? 10f : 10f;
				}
			}
		}
		
		
		
		protected override float GetTransitionOutOfFreeSpinsFadeDuration() {
			return 10f;
		}
		
		
		
		protected virtual void SetWinningLinesForBonus(BonusInformation pBonusInfo, int iSetIDToQuery) {
			// Uses the same scan as SetupKillSymbolLine, but selects symbols whose IsBonusSymbol
			// is true. For example, bonus symbols at reel 0 row 2 and reel 2 row 1 give a
			// two-symbol line whose winning symbol is the one on reel 2.
			PhantomArrayList<HydraSymbol> symbolsOfInterest = new PhantomArrayList<HydraSymbol>();
			HydraSymbol currImage = null;
			int i = iSetIDToQuery;
			int j, k;
			
			RENNOTIA.Foundation.Slot.WinningLineInfo lineWin = new RENNOTIA.Foundation.Slot.WinningLineInfo();
			lineWin.winningLineType = RENNOTIA.Foundation.Slot.WinningLineTypes.SPECIFIC_SYMBOLS;
			
			for(j = 0; j < pListReelSets[i].GetNumberOfReels(); j ++) {
				for(k = 1; k < (pListReelSets[i].GetNumberOfVisibleRowsForReel(j) + 1); k ++) {
					currImage = (pListReelSets[i].GetHydraSymbolImage(j,k));
					if(currImage.IsBonusSymbol()) {
						lineWin.AddSymbolOfInterest(j, k);
						lineWin.SetWinningHydraSymbol(currImage);
						symbolsOfInterest.Add(currImage);
					}
				}
			}
			lineWin.winningSymbolCount = symbolsOfInterest.Size();
			lineWin.SetSymbolsInPayline(symbolsOfInterest);
			
			if(pBonusInfo.bNeedsToShowPaylineInfo == true) {
				pListReelSets[i].AddWinningLine(lineWin);
			}
			
			pBonusInfo.line = lineWin;
		}
		
		
		
		// This function determines if there are enough free spin symbols to award free spins
		protected virtual bool HasTheFreeSpinConditionsBeenMet() {
			// Counts the GetBonusSymbol() index across all reel sets; two or more meet the
			// free-spin condition.
			if(GetTotalNumberOfSymbolsOnAllReelSets(GetBonusSymbol(), true) >= 2) {
				return true;
			}
			return false;
		}
		
		
		
		public override void InitBonusTriggered() {
			// Only the transition-in bonus plays the bells when its trigger text shows.
			base.InitBonusTriggered();
			if(GetCurrentBonusID() == 93) { //TransIn
				// Warning sound for anticipation
				assetMap_Blade.pSample_Bells.Play();
			}
		}
		
		
		
		public override void InitBonus() {
			// Dispatches on the current bonus ID to the matching Init method; ID 92 has no case
			// here.
			base.InitBonus();
			
			if(GetCurrentBonusID() == 93) { //TransIn
				InitFSTransIn();
			}
			else if(GetCurrentBonusID() == 94) { //TransOut
				InitFSTransOut();
			}
			else if(GetCurrentBonusID() == 95) { //Retrigger
				InitFSRetrigger();
			}
			else if(GetCurrentBonusID() == 96) { //SuperChargeSpinBonus
				InitSuperChargeSpinBonus();
			}
			else if(GetCurrentBonusID() == 98) { //UnlockMinisBonus
				InitUnlockMiniReelSetsBonus();
			}
			else if(GetCurrentBonusID() == 97) { //KillReelSetsBonus
				InitKillReelSetsBonus();
			}
			else if(GetCurrentBonusID() == 99) { // Redeem Charged Reels Main Function
				InitRedeemButtonBonus();
			}
			else if(GetCurrentBonusID() == 86) { // This is a 'special event' we can use to call specific functions right before Payout occurs, becareful not to call specific broadcasts events after this as it may mess up the function order (i.e. Payout occurs before extended event broadcast below)
				// The broadcast reads lRedeemChargePayout before it is zeroed. The flag set in
				// UpdateRedeemButtonBonus is cleared before CheckPayoutStatus runs.
				SlotEventDispatcher.Broadcast(new SlotEventSpecialAward(lRedeemChargePayout));
				lRedeemChargePayout = 0;
				m_bNeedToCheckPayoutStatus = false;
				CheckPayoutStatus();
			}
		}
		
		
		/// <summary>
		/// The three free-spin transition hooks do nothing in this class.
		/// </summary>
		protected virtual void InitFSTransIn() {}
		
		protected virtual void InitFSTransOut() {}
		
		protected virtual void InitFSRetrigger() {}
		
		
		
		protected virtual void InitUnlockMiniReelSetsBonus() {
			// Flashes the mini-set position above each of reels 1–3 that landed full of wilds,
			// with reel i using flash i-1. A full wild reel 0 or 4 still triggers the sounds but
			// flashes nothing. The end sound is queued on flash 0, 850 ms after the activate
			// sound, and the 10 ms timer starts 1000 ms in.
			int i;
			float fCurrentTime = PhantomUtil.PhantomGetTimeMS();
			bool bHasASetBecomeAvailable = false;
			
			for(i = 0; i < iReelCount; i++) {
				if(bHasFullReelWildsLanded[i] == true) {
					bHasASetBecomeAvailable = true;
					if(i == 1) {
						if(bInstaSpinsEnabled == false) {
							pSprite_ReelFlashes[0].QueueFade(fCurrentTime, 0.0f, 1.0f, 200f);
							pSprite_ReelFlashes[0].QueueStartAnimation(fCurrentTime);
						}
					}
					else if(i == 2) {
						if(bInstaSpinsEnabled == false) {
							pSprite_ReelFlashes[1].QueueFade(fCurrentTime, 0.0f, 1.0f, 200f);
							pSprite_ReelFlashes[1].QueueStartAnimation(fCurrentTime);
						}
					}
					else if(i == 3) {
						if(bInstaSpinsEnabled == false) {
							pSprite_ReelFlashes[2].QueueFade(fCurrentTime, 0.0f, 1.0f, 200f);
							pSprite_ReelFlashes[2].QueueStartAnimation(fCurrentTime);
						}
					}
				}
			}
			if(bInstaSpinsEnabled == false && bHasASetBecomeAvailable == true) {
				pAssetMap_SuperChargedReels.pSample_Super_Charged_Reels_Activate_SFX.Play();
				pSprite_ReelFlashes[0].QueuePlaySound(fCurrentTime + 850f, pAssetMap_SuperChargedReels.pSample_Super_Charged_Reels_Increase_End);
			}
			
			fCurrentTime += 1000;
			if(bInstaSpinsEnabled == false) {
				pSprite_SuperChargedDummyTimer.QueueDummyAction(fCurrentTime, 10f);
			}
		}
		
		
		
		// This function handles the entire "spin the wheel to modify the reel sets" bonus functionality
		protected virtual void InitSuperChargeSpinBonus() {
			// State 1 waits for the timer queued at the end of this method;
			// UpdateSuperChargeSpinBonus then spins the charged mini sets.
			iSubGameState = 1;
			float fCurrentTime = PhantomUtil.PhantomGetTimeMS();
			bool bPlayingWithMultiplier = false;
			
			// A spin multiplier of 1 means none. Above 1, the burst effects are queued on every
			// charged position.
			iSpinMultiplier = GetSpinMultiplierFromMathModel(IsDoingFreeSpins);
			if(iSpinMultiplier > 1) {
				bPlayingWithMultiplier = true;
				ActivateMultiplierBursts(fCurrentTime);
			}
			
			ChangeSpinSymbolAnimationMultiplierLayer(iSpinMultiplier);
			if(IsDoingFreeSpins == false) {
				// The spin animation is placed on the spin symbol in the last reel. During free
				// spins the row is taken from set 4, but the position still comes from set 0.
				pSprite_SpinSymbolAnimation.SetMidPosition(GetSymbolMidPosition(0, 4, GetSymbolRowOnReel(0, 4, GetSpinSymbol())));
			}
			else {
				pSprite_SpinSymbolAnimation.SetMidPosition(GetSymbolMidPosition(0, 4, GetSymbolRowOnReel(4, 4, GetSpinSymbol())));
			}
			// These make it so that multiplier spin symbols only play a single sound, while non multiplied spin symbols play multiple sounds
			if(bPlayingWithMultiplier == false && pSample_SpinSymbolSFX != null) {
				if(bInstaSpinsEnabled == false) {
					pSprite_SpinSymbolAnimation.QueuePlaySound(fCurrentTime, pSample_SpinSymbolSFX);
					pSprite_SpinSymbolAnimation.QueuePlaySound(fCurrentTime, pAssetMap_SuperChargedReels.pSample_Super_Charged_Reels_Spin_Hit);
				}
			}
			else {
				if(pSample_SpinSymbolWithMultiplierSFX != null && bInstaSpinsEnabled == false) {
					pSprite_SpinSymbolAnimation.QueuePlaySound(fCurrentTime, pSample_SpinSymbolWithMultiplierSFX);
				}
			}
			if(bInstaSpinsEnabled == false) {
				pSprite_SpinSymbolAnimation.QueueFade(fCurrentTime, 0.0f, 1.0f, 10.0f);
				pSprite_SpinSymbolAnimation.QueueStartAnimation(fCurrentTime);
			}
			// Timeline: the animation's full duration, then 250 ms per multiplier step, then a 250
			// ms timer. For example, a multiplier of 3 adds 750 ms of count-up before the timer.
			fCurrentTime += pSprite_SpinSymbolAnimation.GetAEComp().GetAnimationDuration(-1, -1, -1.0f);
			
			// Update All of the multipliers
			if(iSpinMultiplier > 1) {
				ActivateEnhancedSpinMultiplier(iSpinMultiplier, fCurrentTime);
				fCurrentTime += (iSpinMultiplier * fSpinMultiplierAnimationDelay);
			}
			if(bInstaSpinsEnabled == false) {
				pSprite_SuperChargedDummyTimer.QueueDummyAction(fCurrentTime, 250.0f);
			}
		}
		
		
		protected virtual void InitKillReelSetsBonus() {
			float fCurrentTime = PhantomUtil.PhantomGetTimeMS();
			
			int i;
			int iStartingReelOfInterest = -1;
			// The bonus pays the consolation value, which GetConsolationWinningsForKilledSets
			// returns as 0 in this class.
			m_i64BonusWinAmount = GetConsolationWinningsForKilledSets();
			
			if(IsDoingFreeSpins == false) {
				iStartingReelOfInterest = 0;
			}
			else {
				iStartingReelOfInterest = 4;
			}
			
			pSprite_KillSymbolText.SetText(HydraUtil.GetFormattedNumberStringFromPennies(GetConsolationWinningsForKilledSets(), true, (m_iBetPerLine >= 100), false, 1, ShowAsCash));
			pSprite_KillSymbolText.SetDrawWithinWidth(0.048828125f);
			// The kill animation sits on the kill symbol of the last main reel, and the amount
			// text is positioned relative to it.
			pSprite_KillSymbolAnimation.SetMidPosition(GetSymbolMidPosition(iStartingReelOfInterest, 4, GetSymbolRowOnReel(iStartingReelOfInterest, 4, GetKillMultiplierSymbol())));
			PhantomPoint midPosition = pSprite_KillSymbolAnimation.GetMidPosition();
			// This was done because each symbol has only a small amount of 'highlight' that is within the symbol, and as such the text will sit too low overall. This nudges it into the magic position (do the same thing for "Bovine Mooltiplied FS" Text)
			midPosition = new PhantomPoint(midPosition.x + 0.001953125f, midPosition.y + 0.052083332f);
			pSprite_KillSymbolText.SetMidPosition(midPosition);
			// When all mini sets are locked, the animation is still started below, but without the
			// kill sound.
			if(bInstaSpinsEnabled == false && (AreAllThreeMiniReelSetsLocked() == false)) {
				pSprite_KillSymbolAnimation.QueueFade(fCurrentTime, 0.0f, 1.0f, 10f);
				pSprite_KillSymbolAnimation.QueueStartAnimation(fCurrentTime);
				if(pSample_KillSymbolSFX != null) {
					pSprite_KillSymbolAnimation.QueuePlaySound(fCurrentTime, pSample_KillSymbolSFX);
				}
			}
			// The amount fades in 937.5 ms after the animation starts, together with the end
			// sound.
			float iTimeForRedeemButtonBonusPanelOffset = 937.5f;
			if(bInstaSpinsEnabled == false) {
				if(AreAllThreeMiniReelSetsLocked()) {
					pSprite_KillSymbolAnimation.QueueFade(fCurrentTime, 0.0f, 1.0f, 10f);
					pSprite_KillSymbolAnimation.QueueStartAnimation(fCurrentTime);
				}
				pSprite_KillSymbolText.QueueFade(fCurrentTime + iTimeForRedeemButtonBonusPanelOffset, 0.0f, 1.0f, 100f);
				pSprite_KillSymbolText.QueuePlaySound(fCurrentTime + iTimeForRedeemButtonBonusPanelOffset, pAssetMap_SuperChargedReels.pSample_Super_Charged_Reels_Increase_End, false);
			}
			// Kill animations play only at positions whose slot still holds a charge. This check
			// must come before ResetAndClearMultipliersForMiniSets zeroes the slots.
			if(IsDoingFreeSpins == false) {
				if(IsSuperChargedSetAvailableForSpinning(1) == true) {
					KillReelSetAnimAtTarget(0);
				}
				if(IsSuperChargedSetAvailableForSpinning(2) == true) {
					KillReelSetAnimAtTarget(1);
				}
				if(IsSuperChargedSetAvailableForSpinning(3) == true) {
					KillReelSetAnimAtTarget(2);
				}
			}
			else {
				if(IsSuperChargedSetAvailableForSpinning(5) == true) {
					KillReelSetAnimAtTarget(0);
				}
				if(IsSuperChargedSetAvailableForSpinning(6) == true) {
					KillReelSetAnimAtTarget(1);
				}
				if(IsSuperChargedSetAvailableForSpinning(7) == true) {
					KillReelSetAnimAtTarget(2);
				}
			}
			// Drops the pending charge: redeem is switched off, wild flags are cleared, every set
			// is locked again and multipliers are zeroed. The 2000 ms timer then paces
			// UpdateKillReelSetsBonus.
			bRedeemChargeShouldBeActive = false;
			for(i = 0; i < iReelCount; i++) {
				bHasFullReelWildsLanded[i] = false;
			}
			for(i = 0; i < 8; i++) {
				bIsMiniSetLocked[i] = true;
			}
			
			ResetAndClearMultipliersForMiniSets();
			if(bInstaSpinsEnabled == false) {
				pSprite_SuperChargedDummyTimer.QueueDummyAction(fCurrentTime, 2000f);
			}
		}
		
		
		protected virtual void InitRedeemButtonBonus() {
			// Opens the redeem panel. The amount is the sum over the current mode's three mini
			// sets, input is disabled, and state 4 waits for the panel fade before the buttons are
			// enabled.
			float fCurrentTime = PhantomUtil.PhantomGetTimeMS();
			
			pSprite_RedeemPanel.QueueFade(fCurrentTime, 0.0f, 1.0f, 250f);
			if(IsDoingFreeSpins == false) {
				m_i64BonusWinAmount = GetRedeemCreditsAwardValueOnSet(1);
				m_i64BonusWinAmount += GetRedeemCreditsAwardValueOnSet(2);
				m_i64BonusWinAmount += GetRedeemCreditsAwardValueOnSet(3);
			}
			else {
				m_i64BonusWinAmount = GetRedeemCreditsAwardValueOnSet(5);
				m_i64BonusWinAmount += GetRedeemCreditsAwardValueOnSet(6);
				m_i64BonusWinAmount += GetRedeemCreditsAwardValueOnSet(7);
			}
			
			pSprite_RedeemPanelText.SetText(HydraUtil.GetFormattedNumberStringFromPennies(m_i64BonusWinAmount, true, (m_iBetPerLine >= 100), false, 1, ShowAsCash));
			pSprite_RedeemPanelText.QueueFade(fCurrentTime, 0.0f, 1.0f, 250f);
			
			// This timer is queued even with insta spins, unlike the timers in the other bonuses.
			pSprite_SuperChargedDummyTimer.QueueDummyAction(fCurrentTime, 250f);
			SlotEventDispatcher.Broadcast(new SlotEventDisableInput());
			iSubGameState = 4;
		}
		
		
		protected void KillReelSetAnimAtTarget(int iTarget) {
			// iTarget is a mini-set position from 0 to 2. Timeline from now: the kill animation
			// fades in over 100 ms and starts, the lock screen appears at 100 ms, and the kill
			// animation fades out at 1000 ms over 250 ms.
			float fCurrentTime = PhantomUtil.PhantomGetTimeMS();
			
			if(bInstaSpinsEnabled == false) {
				pSprite_KillReelSetAnims[iTarget].QueueFade(fCurrentTime, 0.0f, 1.0f, 100f);
				pSprite_KillReelSetAnims[iTarget].QueueStartAnimation(fCurrentTime);
				pSprite_KillReelSetAnims[iTarget].QueueFade(fCurrentTime + 1000f, 1.0f, 0.0f, 250f);
				pSprite_MiniSetsLockScreens[iTarget].QueueFade(fCurrentTime + 100f, 0.0f, 1.0f, 10f);
			}
		}
		
		
		
		public override void UpdateBonus() {
			// Mirrors the dispatch in InitBonus. Bonus 86 completes in InitBonus and has no update
			// step.
			base.UpdateBonus();
			
			if(GetCurrentBonusID() == 93) { //TransIn
				UpdateFSTransIn();
			}
			else if(GetCurrentBonusID() == 94) { //TransOut
				UpdateFSTransOut();
			}
			else if(GetCurrentBonusID() == 95) { //Retrigger
				UpdateFSRetrigger();
			}	
			else if(GetCurrentBonusID() == 96) { //SuperChargeSpinBonus
				UpdateSuperChargeSpinBonus();
			}
			else if(GetCurrentBonusID() == 98) { //UnlockMinisBonus
				UpdateUnlockMiniReelSetsBonus();
			}
			else if(GetCurrentBonusID() == 97) { //KillReelSetsBonus
				UpdateKillReelSetsBonus();
			}
			else if(GetCurrentBonusID() == 99) { // Redeem Charged Reels Main Function
				UpdateRedeemButtonBonus();
			}
		}
		
		
		protected virtual void UpdateFSTransIn() {}
		
		protected virtual void UpdateFSTransOut() {}
		
		protected virtual void UpdateFSRetrigger() {}
		
		
		protected virtual void UpdateUnlockMiniReelSetsBonus() {
			// Once the unlock flashes are done, hide them and fade out the lock screens of the unlocked mini sets
			if(pSprite_SuperChargedDummyTimer.ActionsComplete()){
				int i;
				float fCurrentTime = PhantomUtil.PhantomGetTimeMS();
				
				// This handles closing the flash animations
				for(i = 0; i < 3; i++) {
					pSprite_ReelFlashes[i].SetFadeLevel(0.0f);
				}
				
				// For each unlocked mini set, the lock screen at its position fades from its
				// current level to clear over 250 ms. Sets 1 and 5 share position 0, sets 2 and 6
				// position 1, and sets 3 and 7 position 2.
				for(i = 0; i < pListReelSets.Size(); i++) {
					if(IsThisSetASuperChargeSet(i) && !bIsMiniSetLocked[i]) {
						if(i == 1 || i == 5){
							if(bInstaSpinsEnabled == false) {
								pSprite_MiniSetsLockScreens[0].QueueFade(fCurrentTime, pSprite_MiniSetsLockScreens[0].GetFadeLevel(), 0.0f, 250f);
							}
						}
						else if(i == 2 || i == 6) {
							if(bInstaSpinsEnabled == false) {
								pSprite_MiniSetsLockScreens[1].QueueFade(fCurrentTime, pSprite_MiniSetsLockScreens[1].GetFadeLevel(), 0.0f, 250f);
							}
						}
						else {
							if(bInstaSpinsEnabled == false) {
								pSprite_MiniSetsLockScreens[2].QueueFade(fCurrentTime, pSprite_MiniSetsLockScreens[2].GetFadeLevel(), 0.0f, 250f);
							}
						}
					}
				}
				// From here the charge is pending, which enables redeeming through the dashboard
				// button, the bet buttons and cash-out.
				bRedeemChargeShouldBeActive = true;
				CheckPayoutStatus();
			}
		}
		
		
		protected virtual void UpdateSuperChargeSpinBonus() {
			float fCurrentTime = PhantomUtil.PhantomGetTimeMS();
			// iStarting to iEnding covers the current mode's main set and its three minis; the
			// main set is filtered out below by IsThisSetASuperChargeSet.
			int i, iStarting, iEnding;
			if(IsDoingFreeSpins == false) {
				iStarting = 0;
				iEnding = 3;
			}
			else {
				iStarting = 4;
				iEnding = 7;
			}
			// Walk through the animation steps
			if(iSubGameState == 1 && pSprite_SuperChargedDummyTimer.ActionsComplete()) {
				iSubGameState = 2;
			}
			else if (iSubGameState == 2 && pSprite_SuperChargedDummyTimer.ActionsComplete()){
				// This handles making the reel spin on the first proper reel
				bool bFirstOfTheChargedReelsHasSpun = false;
				for(i = iStarting; i <= iEnding; i++) {
					if(IsThisSetASuperChargeSet(i) && IsSuperChargedSetAvailableForSpinning(GetSetForThisMultiplier(i))) {
						pListReelSets.At(i).SetIsActive(true);
						if(bFirstOfTheChargedReelsHasSpun == false) {
							bFirstOfTheChargedReelsHasSpun = true;
							// Only the first charged set gets fFirstReelSpinDuration, and the
							// others pass -1. Stops are then chained through
							// HandleReelLandedEvent.
							pListReelSets.At(i).SpinAllReels(fFirstReelSpinDuration, mathModel);
						}
						else {
							pListReelSets.At(i).SpinAllReels(-1, mathModel);
						}
					}
				}
				bOkayToSkillStopSuperChargeSet = true;
				bDoingSkillStopOnSuperChargeSets = false;
				iSubGameState = 3;
				if(bInstaSpinsEnabled == false) {
					pSprite_SuperChargedDummyTimer.QueueDummyAction(fCurrentTime, 100f);
				}
			}
			else if (iSubGameState == 3 && pSprite_SuperChargedDummyTimer.ActionsComplete()){
				// On a skill-stop request, every active mini set that allows it is stopped 50 ms
				// apart, at m_fSkillStopDelay, +50 and +100. Clearing
				// bOkayToSkillStopSuperChargeSet keeps this from repeating.
				if(bOkayToSkillStopSuperChargeSet == true && bDoingSkillStopOnSuperChargeSets == true) {
					int iCount = 0;
					float iTimeBetweenStops = 50f;
					for(i = 0; i < pListReelSets.Size(); i++) {
						HydraReelSet currReelSet = pListReelSets.At(i);
						if(currReelSet != null && currReelSet.GetIsActive() == true && currReelSet.OkayToDoSkillStop() == true && currReelSet.GetReelSetID() != 0 && currReelSet.GetReelSetID() != 4) {
							m_bDoingSkillStop = true;
							bOkayToSkillStopSuperChargeSet = false;
							currReelSet.DoSkillStop(m_fSkillStopDelay + (iTimeBetweenStops  * iCount));
							iCount++;
						}
					}
				}
				// The bonus ends once no charged mini set has a reel spinning.
				if(AreAnyReelsSpinningOnSuperChargeSets() == false) {
					CheckPayoutStatus();
				}
			}
		}
		
		
		
		public override void HandleRequestRepeatBetExternal(SlotEvent e) {
			base.HandleRequestRepeatBetExternal(e);
			
			// A repeat-bet request made inside the stop window is recorded here and acted on in
			// state 3 of UpdateSuperChargeSpinBonus.
			if(bOkayToSkillStopSuperChargeSet == true) {
				bDoingSkillStopOnSuperChargeSets = true;
			}
		}
		
		
		
		public override bool OkayToDoSkillStop() {
			// Also allows a skill stop while charged mini sets are still spinning inside the stop
			// window.
			return base.OkayToDoSkillStop() || (bOkayToSkillStopSuperChargeSet == true && AreAnyReelsSpinningOnSuperChargeSets() == true);
		}
		
		
		
		protected virtual void UpdateKillReelSetsBonus() {
			// After the 2000 ms timer, the kill animations are hidden and reset to their first
			// tile. The kill-symbol line is then built from set 0 for the first entry of
			// m_CurrentBonusStack.
			if( pSprite_SuperChargedDummyTimer.ActionsComplete() ) {
				for(int i = 0; i < 3; i++) {
					pSprite_KillReelSetAnims[i].ClearActionsQueue();
					pSprite_KillReelSetAnims[i].SetFadeLevel(0.0f);
					pSprite_KillReelSetAnims[i].SetCurrentTile(0);
				}
				SetupKillSymbolLine(m_CurrentBonusStack.First(), 0);
				CheckPayoutStatus();
			}
		}
		
		
		protected virtual void UpdateRedeemButtonBonus() {
			// When the popup is shown turn it on
			if(iSubGameState == 4 && pSprite_SuperChargedDummyTimer.ActionsComplete()) {
				pHydraButton_InPanelRedeemCharge.SetEnabled(true);
				pHydraButton_InPanelReturnToGame.SetEnabled(true);
				
				pHydraButton_InPanelReturnToGame.SetVisible(true);
				pHydraButton_InPanelRedeemCharge.SetVisible(true);
				
				iSubGameState = 6;
			}
			// When the Players decision is made, close the popup, and we're done
			else if(iSubGameState == 7 && pSprite_SuperChargedDummyTimer.ActionsComplete()) {
				// Redeeming adds the line pay while m_i64BonusWinAmount still holds the total. The
				// amount then moves to lRedeemChargePayout for bonus 86 to broadcast.
				if(bHasPressedPanelRedeemCharge == true) {
					if(IsDoingFreeSpins == false) {
						pListReelSets.At(0).EndPaylineCycle();
						pListReelSets.At(1).EndPaylineCycle();
						pListReelSets.At(2).EndPaylineCycle();
						pListReelSets.At(3).EndPaylineCycle();
						(pSlotCelebrationManager as HydraSuperChargedReelsCelebrationsHD).ResetMiniSetWinnings();
					}
					else {
						pListReelSets.At(4).EndPaylineCycle();
						pListReelSets.At(5).EndPaylineCycle();
						pListReelSets.At(6).EndPaylineCycle();
						pListReelSets.At(7).EndPaylineCycle();
						(pSlotCelebrationManager as HydraSuperChargedReelsCelebrationsHD).ResetMiniSetWinnings();
					}
					AddLinePayForRedeemPanelFunction();
					lRedeemChargePayout = m_i64BonusWinAmount;
					m_i64BonusWinAmount = 0;
					m_bNeedToCheckPayoutStatus = true;
					AddBroadcastSpecialEventBonusRoundToQueue(GetRelevantTaskQueue());
				}
				else {
					// Returning to the game pays nothing now, and the charge stays pending because
					// bRedeemChargeShouldBeActive is left unchanged.
					m_i64BonusWinAmount = 0;
					
					
					// 5/18 is when this was put in. It will turn the Winning Lines around the symbols off after the Redeem Button Bonus Popup disappears, but NOT when the redeem the charge on the popup, because that has its own stuff that reverses those (and includes the win meter win amounts)
					if(IsDoingFreeSpins == false) {
						pListReelSets.At(0).EndPaylineCycle();
						pListReelSets.At(1).EndPaylineCycle();
						pListReelSets.At(2).EndPaylineCycle();
						pListReelSets.At(3).EndPaylineCycle();
					}
					else {
						pListReelSets.At(4).EndPaylineCycle();
						pListReelSets.At(5).EndPaylineCycle();
						pListReelSets.At(6).EndPaylineCycle();
						pListReelSets.At(7).EndPaylineCycle();
					}
				}
				// Input disabled in InitRedeemButtonBonus is re-enabled in both cases.
				SlotEventDispatcher.Broadcast(new SlotEventEnableInput());
				// CheckPayoutStatus reads IsDoingFreeSpins, so it is forced true for this one call
				// and then set back to the value it had before.
				bool bWasDoingFreeSpins = IsDoingFreeSpins;
				IsDoingFreeSpins = true;		// Set these two to true, so that we can check only the Free Spins sets for presence of bonus steps (like in teasers)
				CheckPayoutStatus();
				IsDoingFreeSpins = bWasDoingFreeSpins;		// Set back to the previous value
			}
		}
		
		
		
		protected virtual int GetBonusSymbol() {
			// The symbol and award-count hooks here all return -1 and are virtual.
			return -1;
		}
		
		
		protected virtual int GetKillMultiplierSymbol() {
			return -1;
		}
		
		
		protected virtual int GetSpinSymbol() {
			return -1;
		}
		
		
		protected virtual int GetNumberOfFreeSpinsAwarded() {
			return -1;
		}
		
		
		protected virtual int GetNumberOfRetriggerSpins() {
			return -1;
		}
		
		
		protected virtual void SetupMiniSetsLockedScreens() {
			// Lock screens and kill animations are bare sprites here; this class only changes
			// their fade level and animation queue.
			for(int i = 0; i < pSprite_MiniSetsLockScreens.Length; i++) {
				pSprite_MiniSetsLockScreens[i] = new PhantomSprite();
			}
		}
		
		
		protected virtual void SetupMiniSetsReelFlashes() {
			for(int i = 0; i < pSprite_ReelFlashes.Length; i++) {
				// One flash per mini-set position, each built from one of the asset map's three
				// flash comps, centered and hidden.
				pSprite_ReelFlashes[i] = PhantomSpriteFactory.CreateAnimatingAECompSprite(
					pAssetMap_SuperChargedReels.pAEComp_ReelFlashes[i], 
					_CENTER,
					0.0f);
			}
		}
		
		
		protected virtual void SetupKillReelSetAnims() {
			for(int i = 0; i < pSprite_KillReelSetAnims.Length; i++) {
				pSprite_KillReelSetAnims[i] = new PhantomSprite();
			}
		}
		
		
		protected virtual void SetupSpinSymbolAndKillSymbolOverlayAnims() {}
		
		
		protected virtual void SetupSpinAndKillSounds() {}
		
		
		protected virtual void SetupRedeemButtonAssets() {
			// Each button takes a rect, its center and four state textures. The dashboard button
			// starts visible but disabled until UpdateGame enables it. The panel buttons stay
			// hidden until the redeem bonus reaches state 6.
			pHydraButton_RedeemChargeButton = new HydraPhantomButton(
				pAssetMap_SuperChargedReels.Coords.GetRect(44),
				pAssetMap_SuperChargedReels.Coords.GetRect(44).Center(),
				pAssetMap_SuperChargedReels.pTexture_RedeemButtonsForDash[0],
				pAssetMap_SuperChargedReels.pTexture_RedeemButtonsForDash[1],
				pAssetMap_SuperChargedReels.pTexture_RedeemButtonsForDash[2],
				pAssetMap_SuperChargedReels.pTexture_RedeemButtonsForDash[3]
			);
			pHydraButton_RedeemChargeButton.buttonEventHandler = HandleRedeemButtonEvent;
			pHydraButton_RedeemChargeButton.SetControlName("RedeemButton");
			pHydraButton_RedeemChargeButton.SetEnabled(false);
			pHydraButton_RedeemChargeButton.SetVisible(true);
			
			pHydraButton_InPanelRedeemCharge = new HydraPhantomButton(
				pAssetMap_SuperChargedReels.Coords.GetRect(47),
				pAssetMap_SuperChargedReels.Coords.GetRect(47).Center(),
				pAssetMap_SuperChargedReels.pTexture_RedeemButtons[0],
				pAssetMap_SuperChargedReels.pTexture_RedeemButtons[1],
				pAssetMap_SuperChargedReels.pTexture_RedeemButtons[2],
				pAssetMap_SuperChargedReels.pTexture_RedeemButtons[3]
			);
			pHydraButton_InPanelRedeemCharge.buttonEventHandler = HandleRedeemChargesButtonEvent;
			pHydraButton_InPanelRedeemCharge.SetControlName("RedeemCharges");
			pHydraButton_InPanelRedeemCharge.SetEnabled(false);
			pHydraButton_InPanelRedeemCharge.SetVisible(false);
			pHydraButton_InPanelReturnToGame = new HydraPhantomButton(
				pAssetMap_SuperChargedReels.Coords.GetRect(48),
				pAssetMap_SuperChargedReels.Coords.GetRect(48).Center(),
				pAssetMap_SuperChargedReels.pTexture_ReturnToGameFromPanel[0],
				pAssetMap_SuperChargedReels.pTexture_ReturnToGameFromPanel[1],
				pAssetMap_SuperChargedReels.pTexture_ReturnToGameFromPanel[2],
				pAssetMap_SuperChargedReels.pTexture_ReturnToGameFromPanel[3]
			);
			pHydraButton_InPanelReturnToGame.buttonEventHandler = HandleReturnToGameButtonEvent;
			pHydraButton_InPanelReturnToGame.SetControlName("ReturnToGame");
			pHydraButton_InPanelReturnToGame.SetEnabled(false);
			pHydraButton_InPanelReturnToGame.SetVisible(false);
			
			pSprite_RedeemPanel = PhantomSpriteFactory.CreateAnimatingAECompSprite(
				pAssetMap_SuperChargedReels.pAEComp_RedeemPanel,
				pAssetMap_SuperChargedReels.Coords.GetMidPoint(45),
				0
			);
			pSprite_RedeemPanelText = PhantomSpriteFactory.CreateFontSprite(
				pAssetMap_SuperChargedReels.pFont_RedeemCharge,
				pAssetMap_SuperChargedReels.Coords.GetMidPoint(46),
				0f,
				string.Empty,
				pAssetMap_SuperChargedReels.Coords.GetRect(46).w
			);
		}
		
		
		protected virtual void SetupMultiplierBurstAnim() {
			// Each burst is built from a Clone() of the burst comp. Plain captions start visible
			// (fade 1) and multiplied captions hidden (fade 0), and ActivateMultiplierBursts swaps
			// them.
			pSprite_MultiplierBurst = new PhantomSprite[4];
			pSprite_MultiplierBurst[0] = new PhantomSprite();
			pSprite_MultiplierBurst[1] = PhantomSpriteFactory.CreateAnimatingAECompSprite(
					pAssetMap_SuperChargedReels.pAEComp_MultiplierBurst.Clone(), 
					pAssetMap_SuperChargedReels.Coords.GetMidPoint(26),
					0.0f);
			pSprite_MultiplierBurst[2] = PhantomSpriteFactory.CreateAnimatingAECompSprite(
					pAssetMap_SuperChargedReels.pAEComp_MultiplierBurst.Clone(), 
					pAssetMap_SuperChargedReels.Coords.GetMidPoint(27),
					0.0f);
			pSprite_MultiplierBurst[3] = PhantomSpriteFactory.CreateAnimatingAECompSprite(
					pAssetMap_SuperChargedReels.pAEComp_MultiplierBurst.Clone(), 
					pAssetMap_SuperChargedReels.Coords.GetMidPoint(28),
					0.0f);
			
			pSprite_MultiplierInfoText = new PhantomSprite[4];
			pSprite_MultiplierInfoText[0] = new PhantomSprite();
			pSprite_MultiplierInfoText[1] = PhantomSpriteFactory.CreateTextureSprite(
					pAssetMap_SuperChargedReels.pTexture_MultiplierInfoText[0], 
					pAssetMap_SuperChargedReels.Coords.GetMidPoint(39),
					1.0f);
			pSprite_MultiplierInfoText[2] = PhantomSpriteFactory.CreateTextureSprite(
					pAssetMap_SuperChargedReels.pTexture_MultiplierInfoText[1], 
					pAssetMap_SuperChargedReels.Coords.GetMidPoint(41),
					1.0f);
			pSprite_MultiplierInfoText[3] = PhantomSpriteFactory.CreateTextureSprite(
					pAssetMap_SuperChargedReels.pTexture_MultiplierInfoText[2], 
					pAssetMap_SuperChargedReels.Coords.GetMidPoint(43),
					1.0f);
			
			pSprite_MultipliedInfoText = new PhantomSprite[4];
			pSprite_MultipliedInfoText[0] = new PhantomSprite();
			pSprite_MultipliedInfoText[1] = PhantomSpriteFactory.CreateTextureSprite(
					pAssetMap_SuperChargedReels.pTexture_MultipliedInfoText[0], 
					pAssetMap_SuperChargedReels.Coords.GetMidPoint(38),
					0.0f);
			pSprite_MultipliedInfoText[2] = PhantomSpriteFactory.CreateTextureSprite(
					pAssetMap_SuperChargedReels.pTexture_MultipliedInfoText[1], 
					pAssetMap_SuperChargedReels.Coords.GetMidPoint(40),
					0.0f);
			pSprite_MultipliedInfoText[3] = PhantomSpriteFactory.CreateTextureSprite(
					pAssetMap_SuperChargedReels.pTexture_MultipliedInfoText[2], 
					pAssetMap_SuperChargedReels.Coords.GetMidPoint(42),
					0.0f);
			
		}
		
		
		
		public override void ClearOverlaysAndSetSymbolTypes() {
			// Clears the previous overlays and wild flags before SearchReelsForStackedWilds sets
			// the flags again for the current result.
			base.ClearOverlaysAndSetSymbolTypes();
			// Clear out the overlays from the previous game, whatever it was
			pSprite_SpinSymbolAnimation.ClearActionsQueue();
			pSprite_SpinSymbolAnimation.SetFadeLevel(0f);
			pSprite_KillSymbolAnimation.ClearActionsQueue();
			pSprite_KillSymbolAnimation.SetFadeLevel(0f);
			pSprite_KillSymbolText.ClearActionsQueue();
			pSprite_KillSymbolText.SetFadeLevel(0f);
			
			// Reset lock condition
			for(int i = 0; i < iReelCount; i++) {
				bHasFullReelWildsLanded[i] = false;
			}
			
			SearchReelsForStackedWilds();
		}
		
		
		
		// This function searches for full reels of wilds and unlocks sets and increments the multiplier right away on those Wilds
		protected virtual void SearchReelsForStackedWilds() {
			{
				// This logic searches a reelset to see if any of the reels are full of Wild Symbols. Then increment the multiplier and mark the mini set as unlocked
				int j, k;
				float fCurrentTime = PhantomUtil.PhantomGetTimeMS();
				int nReelsOfWilds = 0;
				// Searches set 4 during free spins and set 0 otherwise.
				int iStartAtThisMainReelSet = IsDoingFreeSpins == true ? 4 : 0;
				HydraReelSet reelSetForWildSearching = pListReelSets.At(iStartAtThisMainReelSet);
				
				for(j = 0; j < reelSetForWildSearching.GetNumberOfReels(); j++) {
					nReelsOfWilds = 0;
					
					// Counting stops at the first non-wild row, so only a reel that is wild in all
					// three visible rows reaches iRowCountVisible.
					for(k = 1; k < iRowCountVisible + 1; k++) {
						HydraSymbol symbolToCompare = reelSetForWildSearching.GetHydraSymbolImage(j,k);
						if(symbolToCompare.SymbolIsWild()) {
							nReelsOfWilds++;
						} 
						else {
							break;
						}
					}
					// Since we're looking for 3 of a kind, we use the iRowCountVisible constant rather than "3"
					
					
					if(nReelsOfWilds == iRowCountVisible) {
						// The reel index doubles as the multiplier slot. A full wild reel 2
						// increments slot 2, which mini sets 2 and 6 read; reels 0 and 4 increment
						// slots 0 and 4.
						bHasFullReelWildsLanded[j] = true;
						int offset = j;
						IncrementMultiplierForReelSet(offset, fCurrentTime);
					}
				}
			}
		}
		
		
		
		
		
		// This function goes with SearchReelsForStackedWilds: it unlocks the mini sets whose reel landed full of wilds and locks the others
		protected void ShouldTheMiniSetsBeLocked() {
			// Reel 1 maps to set 1 or 5, reel 2 to set 2 or 6, and reel 3 to set 3 or 7; reels 0
			// and 4 change nothing. Each mapped set is locked or unlocked from its reel's flag
			// alone.
			for(int i = 0; i < iReelCount; i++) {
				if(IsDoingFreeSpins == false) {
					if(bHasFullReelWildsLanded[i] == true) {
						switch(i) {
							case 1:
								bIsMiniSetLocked[1] = false;
								break;
							case 2:
								bIsMiniSetLocked[2] = false;
								break;
							case 3:
								bIsMiniSetLocked[3] = false;
								break;
						}
					}
					else if (bHasFullReelWildsLanded[i] == false) {
						switch(i) {
							case 1:
								bIsMiniSetLocked[1] = true;
								break;
							case 2:
								bIsMiniSetLocked[2] = true;
								break;
							case 3:
								bIsMiniSetLocked[3] = true;
								break;
						}
					}
				}
				else if(IsDoingFreeSpins == true) {
					if(bHasFullReelWildsLanded[i] == true) {
						switch(i) {
							case 1:
								bIsMiniSetLocked[5] = false;
								break;
							case 2:
								bIsMiniSetLocked[6] = false;
								break;
							case 3:
								bIsMiniSetLocked[7] = false;
								break;
						}
					}
					else if (bHasFullReelWildsLanded[i] == false) {
						switch(i) {
							case 1:
								bIsMiniSetLocked[5] = true;
								break;
							case 2:
								bIsMiniSetLocked[6] = true;
								break;
							case 3:
								bIsMiniSetLocked[7] = true;
								break;
						}
					}
				}
			}
		}
		
		
		
		protected virtual bool ShouldWeSpinOrKillSuperChargeReels(bool bSearchForSpinSymbol) {
			// Scans the visible rows of the current main set's last reel for the spin symbol when
			// the argument is true, or the kill symbol when it is false.
			int i;
			int iStartingReelOfInterest;
			bool bMatchFound = false;
			if(IsDoingFreeSpins == false) { //If it's not doing the bonus, search the main set
				iStartingReelOfInterest = 0;
			}
			else {
				iStartingReelOfInterest = 4;
			}
			HydraReelSet reelSetOfInterest = pListReelSets.At(iStartingReelOfInterest);	// Set to be queried for Bonus Symbols
			for(i = 1; i < iRowCountVisible + 1; i++) {
				HydraSymbol hSymbol = reelSetOfInterest.GetHydraSymbolImage(iReelCount - 1, i);
				if(bSearchForSpinSymbol) {
					if(hSymbol.GetIndex() == GetSpinSymbol()) {
						bMatchFound = true;
					}
				}
				else {
					if(hSymbol.GetIndex() == GetKillMultiplierSymbol()) {
						bMatchFound = true;
					}
				}
			}
			return bMatchFound;
		}
		
		
		
		protected virtual bool IsSuperChargedSetAvailableForSpinning(int iSetID) {
			// Expects a slot index from 0 to 7. Callers pass either a slot from
			// GetSetForThisMultiplier or 1–3 directly.
			return (iArray_SuperChargedMultipliers[iSetID] > 0);
		}
		
		
		
		protected virtual void IncrementMultiplierForReel(int reelSetID) {
			iArray_SuperChargedMultipliers[reelSetID]++;
		}
		
		
		
		protected float IncrementMultiplierForReelSet(int iSetID, float fTime) {
			// Charges only when a full wild reel exists and the last main reel has no kill symbol.
			// Each charge queues the new value as text, for example "2x", with a fade-in from 0
			// over 250 ms. The return value is the time added to fTime.
			float timeInitial = fTime;
			
			// If a full reel of Wilds has landed on top of the reel, do the multiplier stuff, otherwise do nothing
			if(HasAFullReelOfWildsLanded() == true && GetNumberOfSymbolsOnReel(GetMainReelSetEnum(IsDoingFreeSpins), 4, GetKillMultiplierSymbol()) == 0) {
				IncrementMultiplierForReel(iSetID);
				if(iArray_SuperChargedMultipliers[iSetID] >= 1) { // Fade text into immediately (it gets incremented by the Search function) if it's the first multiplier
					if(bInstaSpinsEnabled == false) {
						pSprite_SuperChargedMutliplierText[iSetID].QueueChangeText(fTime, iArray_SuperChargedMultipliers[iSetID].ToString() + "x");
						pSprite_SuperChargedMutliplierText[iSetID].QueueFade(fTime, 0.0f, 1.0f, 250f);
					}
				}
				else {
					if(bInstaSpinsEnabled == false) {
						pSprite_SuperChargedMutliplierText[iSetID].QueueScale(fTime, 1.0f, 1.2f, 150f);// Some odd timings here that are part of the cluster
						fTime += 150;
						pSprite_SuperChargedMutliplierText[iSetID].QueueChangeText(fTime, iArray_SuperChargedMultipliers[iSetID].ToString() + "x");
						pSprite_SuperChargedMutliplierText[iSetID].QueueScale(fTime, 1.2f, 1.0f, 150f);
						fTime += 1000; // Add in a bit of extra time to compensate for the quick system cluster that reduces this after the first line event.
					}
				}
			}
			return fTime - timeInitial;
		}
		
		
		
		public void ResetAndClearMultipliersForMiniSets() {
			// Zeroes all eight slots and fades each text from its current level to hidden over 200
			// ms. With insta spins the texts are left untouched.
			int i;
			float fCurrentTime = PhantomUtil.PhantomGetTimeMS();
			for(i = 0; i < 8; i++) {
				iArray_SuperChargedMultipliers[i] = 0;
				if(bInstaSpinsEnabled == false) {
					pSprite_SuperChargedMutliplierText[i].SetText(iArray_SuperChargedMultipliers[i] + "x");
					pSprite_SuperChargedMutliplierText[i].QueueFade(fCurrentTime, pSprite_SuperChargedMutliplierText[i].GetFadeLevel(), 0.0f, 200f);
				}
			}
		}
		
		
		
		public void ResetEnhancedSpinMultipliersForMiniSets(float fTime) {
			// Undoes ActivateMultiplierBursts and ActivateEnhancedSpinMultiplier. Bursts and
			// multiplied captions fade out, plain captions fade back in, and texts for charged
			// slots 1–3 are rebuilt in the mini-reel font with their base value.
			int i;
			for(i = 0; i < pSprite_MultiplierBurst.Length; i++) {
				pSprite_MultiplierBurst[i].ClearActionsQueue();
				pSprite_MultiplierBurst[i].QueueFade(fTime, pSprite_MultiplierBurst[i].GetFadeLevel(), 0.0f, 250f);
			}
			for(i = 0; i < pSprite_MultipliedInfoText.Length; i++) {
				pSprite_MultipliedInfoText[i].ClearActionsQueue();
				pSprite_MultipliedInfoText[i].QueueFade(fTime, pSprite_MultipliedInfoText[i].GetFadeLevel(), 0.0f, 250f);
			}
			for(i = 0; i < pSprite_MultiplierInfoText.Length; i++) {
				pSprite_MultiplierInfoText[i].ClearActionsQueue();
				pSprite_MultiplierInfoText[i].QueueFade(fTime, pSprite_MultiplierInfoText[i].GetFadeLevel(), 1.0f, 250f);
			}
			for(i = 1; i < 4; i++) {
				if(iArray_SuperChargedMultipliers[i] > 0 && bInstaSpinsEnabled == false) {
					pSprite_SuperChargedMutliplierText[i] = GetSuperChargedReelSetFont(i, GetSuperChargedMultiplierRect(i), pSprite_SuperChargedMutliplierText[i].GetFadeLevel());
					pSprite_SuperChargedMutliplierText[i].QueueChangeText(fTime, iArray_SuperChargedMultipliers[i].ToString() + "x");
				}
			}
		}
		
		
		public override int GetMultiplierForPayout() {
			return base.GetMultiplierForPayout();
		}
		
		
		public virtual int GetMultiplierForPayoutTopLeft() {
			// Returns slot 1 times the spin multiplier when the spin multiplier is above 1. For
			// example, a slot value of 2 with a spin multiplier of 3 gives 6, and an uncharged
			// slot returns 0.
			int iMultiplier = iArray_SuperChargedMultipliers[1];
			if(iSpinMultiplier > 1) {
				iMultiplier = iArray_SuperChargedMultipliers[1] * iSpinMultiplier;
			}
			return iMultiplier;
		}
		
		
		
		public virtual int GetMultiplierForPayoutTopMiddle() {
			int iMultiplier = iArray_SuperChargedMultipliers[2];
			if(iSpinMultiplier > 1) {
				iMultiplier = iArray_SuperChargedMultipliers[2] * iSpinMultiplier;
			}
			return iMultiplier;
		}
		
		
		
		public virtual int GetMultiplierForPayoutTopRight() {
			int iMultiplier = iArray_SuperChargedMultipliers[3];
			if(iSpinMultiplier > 1) {
				iMultiplier = iArray_SuperChargedMultipliers[3] * iSpinMultiplier;
			}
			return iMultiplier;
		}
		
		
		
		public virtual PhantomSprite GetSuperChargedReelSetFont(int iSetID, PhantomRect pRect, float fFadeLevel) {
			// Creates a blank text sprite centered in pRect. Mini sets get the color of their
			// position (red left, blue middle, pink right), and main sets 0 and 4 keep the font's
			// own color.
			PhantomSprite pSpriteTO = PhantomSpriteFactory.CreateFontSprite(
				pAssetMap_SuperChargedReels.pFont_MiniReel, 
				pRect.Center(),
				fFadeLevel,
				string.Empty,
				pRect.w);
			
			if(iSetID != 0 && iSetID != 4) {
				if(iSetID == 1 || iSetID == 5) { 		// Red - top left
					pSpriteTO.SetColor(pAssetMap_SuperChargedReels._FONT_COLOR_RED);
				}
				if(iSetID == 2 || iSetID == 6) {		// Blue - top middle
					pSpriteTO.SetColor(pAssetMap_SuperChargedReels._FONT_COLOR_BLUE);
				}
				if(iSetID == 3 || iSetID == 7) {		// Pink - top right
					pSpriteTO.SetColor(pAssetMap_SuperChargedReels._FONT_COLOR_PINK);
				}
			}
			return pSpriteTO;
		}
		
		
		public virtual PhantomRect GetSuperChargedMultiplierRect(int iSetID) {
			// Slots 1–3 take their rects from the asset map coords, and any other ID gets a
			// half-size rect at the origin.
			PhantomRect pRectTO = new PhantomRect(0, 0, 0.500f, 0.500f);
			switch(iSetID) {
				case 1:
					pRectTO = pAssetMap_SuperChargedReels.Coords.GetRect(30);
					break;
				case 2:
					pRectTO = pAssetMap_SuperChargedReels.Coords.GetRect(33);
					break;
				case 3:
					pRectTO = pAssetMap_SuperChargedReels.Coords.GetRect(36);
					break;
			}
			return pRectTO;
		}
		
		
		public virtual PhantomRect GetSuperChargedMultipliedRect(int iSetID) {
			// Uses the same fallback; ActivateEnhancedSpinMultiplier places the rebuilt text here.
			PhantomRect pRectTO = new PhantomRect(0, 0, 0.500f, 0.500f);
			switch(iSetID) {
				case 1:
					pRectTO = pAssetMap_SuperChargedReels.Coords.GetRect(31);
					break;
				case 2:
					pRectTO = pAssetMap_SuperChargedReels.Coords.GetRect(34);
					break;
				case 3:
					pRectTO = pAssetMap_SuperChargedReels.Coords.GetRect(37);
					break;
			}
			return pRectTO;
		}
		
		
		public virtual PhantomRect GetSuperChargedWinAmountRect(int iSetID) {
			// Uses the same fallback; InitCelebrations places the mini-set win fonts here.
			PhantomRect pRectTO = new PhantomRect(0, 0, 0.500f, 0.500f);
			switch(iSetID) {
				case 1:
					pRectTO = pAssetMap_SuperChargedReels.Coords.GetRect(29);
					break;
				case 2:
					pRectTO = pAssetMap_SuperChargedReels.Coords.GetRect(32);
					break;
				case 3:
					pRectTO = pAssetMap_SuperChargedReels.Coords.GetRect(35);
					break;
			}
			return pRectTO;
		}
		
		
		
		protected virtual bool AreAnyReelsSpinningOnSuperChargeSets() {
			// Only charged sets are checked, so a mini set that was never spun does not count as
			// spinning.
			bool bSpinning = false;
			
			// Base game = 1, 2, 3; Free Spins = 5, 6, 7 
			int i, iStart, iEnd;
			iStart = (IsDoingFreeSpins == false) ? 1 : 5;
			iEnd = (IsDoingFreeSpins == false) ? 3 : 7;
			for(i = iStart; i <= iEnd; i++) {
				if(IsSuperChargedSetAvailableForSpinning(GetSetForThisMultiplier(i)) && pListReelSets.At(i).AnyReelIsSpinning()) {
					bSpinning = true;
				}
			}
			return bSpinning;
		}
		
		
		
		// Deactivate the mini reel sets before spinning the active reels
		public override void SpinActiveReels() {
			int i;
			// Mini sets are made idle before base.SpinActiveReels runs; the spin bonus later
			// reactivates the charged ones.
			for(i = 0; i < pListReelSets.Size(); i++) {
				if(IsThisSetASuperChargeSet(i)) {
					pListReelSets.At(i).SetIsActive(false);
				}
			}
			base.SpinActiveReels();
		}
		
		
		
		public override long GetTotalWinAmount() {
			int i,j;
			long totalWinSoFar = 0;
			WinningLineInfo tempLine;
			PhantomArrayList<WinningLineInfo> winningLines;
			
			// Only iterate through the FS ReelSets if we're doing free spins, otherwise, make sure we only look up the base sets
			for(i = (IsDoingFreeSpins == false ? 1 : 5); i <= (IsDoingFreeSpins == false ? 3 : 7); i++) {
				// Reset the mini set win amount to 0 before we apply the most recent win
				totalWinSoFar = 0;
				
				// Only tally up the win meter if the reel is unlocked, where as the above part will always clear it out first
				if(iArray_SuperChargedMultipliers[GetSetForThisMultiplier(i)] > 0) {			
					// Reports each charged mini set's line total to the celebration manager at
					// position slot−1, then returns the base total unchanged. For example, lines
					// of 50 and 30 on set 2 show 80 at position 1.
					winningLines = pListReelSets[i].GetCurrentWinningLines();
					for(j = 0; j < winningLines.Size(); j++) {
						tempLine = winningLines[j];
						totalWinSoFar += tempLine.creditsWon;
					}
					(pSlotCelebrationManager as HydraSuperChargedReelsCelebrationsHD).SetWinAmountForMiniSetID(totalWinSoFar, GetSetForThisMultiplier(i) - 1);
				}
			}
			return base.GetTotalWinAmount();
		 }
		
		
		protected virtual int GetSetForThisMultiplier(int iReelSetID) {
			// Maps both base and free-spin mini sets to slots 1–3; any other ID maps to 0.
			int iSetForRealMultiplier = 0;
			switch(iReelSetID) {
				case 1:
				case 5:
					iSetForRealMultiplier = 1;
					break;
				case 2:
				case 6:
					iSetForRealMultiplier = 2;
					break;
				case 3:
				case 7:
					iSetForRealMultiplier = 3;
					break;
			}
			return iSetForRealMultiplier;
		}
		
		
		protected virtual int GetSetForRedeemPanelExcludingFSSets(int iSetOfInterest) {
			// Maps mini sets of both modes to positions 0–2; any other ID also maps to 0.
			int iSetForRedeemPanel = 0;
			switch(iSetOfInterest) {
				case 1:
				case 5:
					iSetForRedeemPanel = 0;
					break;
				case 2:
				case 6:
					iSetForRedeemPanel = 1;
					break;
				case 3:
				case 7:
					iSetForRedeemPanel = 2;
					break;
			}
			return iSetForRedeemPanel;
		}
		
		
		
		protected override void ResetSpinBasedVariables() {
			// Per-spin reset: skill-stop and retrigger flags are cleared, the spin multiplier
			// returns to 1, overlays and burst effects are cleared, mini-set win amounts are reset
			// and celebrations are stopped.
			base.ResetSpinBasedVariables();
			
			float fCurrentTime = PhantomUtil.PhantomGetTimeMS();
			bDoingSkillStopOnSuperChargeSets = false;
			bOkayToSkillStopSuperChargeSet = false;
			bHasRetriggered = false;
			iSpinMultiplier = 1;
			ClearSpinSymbolAnimations();
			ResetEnhancedSpinMultipliersForMiniSets(fCurrentTime);
			(pSlotCelebrationManager as HydraSuperChargedReelsCelebrationsHD).ResetMiniSetWinnings();
			(pSlotCelebrationManager as HydraSuperChargedReelsCelebrationsHD).StopCelebrations();
		}
		
		
		
		protected virtual int GetSpinMultiplierFromMathModel(bool bDoingFreeSpins) {
			// A value of 1 means no spin multiplier; InitSuperChargeSpinBonus adds bursts and the
			// count-up only above 1.
			return 1;
		}
		
		
		protected virtual void ChangeSpinSymbolAnimationMultiplierLayer(int iSpinMulti) {}
		
		
		
		protected virtual void ActivateEnhancedSpinMultiplier(int iMultiplier, float fTime) {
			// For each charged slot from 1 to 3, the text is rebuilt in the multiplier font at the
			// multiplied rect and then counts up one step every 250 ms. For example, a slot value
			// of 2 with iMultiplier 3 shows 2x, 4x and 6x with sounds 0, 1 and 2. The sound array
			// limits iMultiplier to 5.
			int i;
			for(i = 1; i < 4; i++) {
				if(iArray_SuperChargedMultipliers[i] > 0) {
					pSprite_SuperChargedMutliplierText[i].ClearActionsQueue();
					if(bInstaSpinsEnabled == false) {
						PhantomRect pRect = GetSuperChargedMultipliedRect(i);
						pSprite_SuperChargedMutliplierText[i] = PhantomSpriteFactory.CreateFontSprite( 
							pAssetMap_SuperChargedReels.pFont_MultiFont, 
							pRect.Center(),
							pSprite_SuperChargedMutliplierText[i].GetFadeLevel(),
							pSprite_SuperChargedMutliplierText[i].GetText(),
							pRect.w);
						
						int ii;
						float currTime = fTime;
						for(ii = iMultiplier; ii > 0; ii--) {
							pSprite_SuperChargedMutliplierText[i].QueuePlaySound(currTime, pSample_MultiplierTrigSounds[iMultiplier - ii]);
							pSprite_SuperChargedMutliplierText[i].QueueChangeText(currTime, (iArray_SuperChargedMultipliers[i] * (iMultiplier - ii + 1)).ToString() + "x");
							currTime += fSpinMultiplierAnimationDelay;
						}
					}
				}
			}
		}
		
		
		protected virtual long GetConsolationWinningsForKilledSets() {
			return 0;
		}
		
		
		protected void AddCustomRedeemButtonBonus() {
			// Marks the dashboard press so UpdateGame keeps the button off, queues redeem bonus 99
			// and calls CheckPayoutStatus.
			bHasPressedDashboardRedeemChargeButton = true;
			pHydraButton_RedeemChargeButton.SetEnabled(false);

			AddRedeemChargedReelsBonusToQueue(GetRelevantTaskQueue());
			pHydraButton_RedeemChargeButton.SetEnabled(false);
			CheckPayoutStatus();
		}
		
		
		
		protected void HandleRedeemButtonEvent(ButtonEvent e) {
			// The press is ignored while any reel spins or the win meter is still counting.
			if(e.controlName == "RedeemButton" && !AreAnyReelsSpinning() && !pSlotCelebrationManager.IsWinAmountAdjusting()) {
				AddCustomRedeemButtonBonus();
			}
		}
		
		
		
		protected void HandleRedeemChargesButtonEvent(ButtonEvent e) {
			// Redeeming hides the panel, clears the charge (flags, lock screens and multipliers)
			// and resets the win meter. Setting state 7 lets UpdateRedeemButtonBonus pay through
			// bonus 86.
			if(e.controlName == "RedeemCharges") {
				int i;
				float fCurrentTime = PhantomUtil.PhantomGetTimeMS();
				bHasPressedPanelRedeemCharge = true;
				bHasPressedDashboardRedeemChargeButton = false;
				pSprite_RedeemPanel.QueueFade(fCurrentTime, pSprite_RedeemPanel.GetFadeLevel(), 0.0f, 250f);
				pSprite_RedeemPanelText.QueueFade(fCurrentTime, pSprite_RedeemPanelText.GetFadeLevel(), 0.0f, 250f);
				pHydraButton_InPanelRedeemCharge.SetEnabled(false);
				pHydraButton_InPanelRedeemCharge.SetVisible(false);
				
				pHydraButton_InPanelReturnToGame.SetEnabled(false);
				pHydraButton_InPanelReturnToGame.SetVisible(false);
				bRedeemChargeShouldBeActive = false;
				
				// Trun off the sets you just won
				for(i = 0; i < pSprite_MultiplierBurst.Length; i++) {
					pSprite_MultiplierBurst[i].ClearActionsQueue();
					pSprite_MultiplierBurst[i].QueueFade(fCurrentTime, pSprite_MultiplierBurst[i].GetFadeLevel(), 0.0f, 250f);
				}
				for(i = 0; i < pSprite_MultipliedInfoText.Length; i++) {
					pSprite_MultipliedInfoText[i].ClearActionsQueue();
					pSprite_MultipliedInfoText[i].QueueFade(fCurrentTime, pSprite_MultipliedInfoText[i].GetFadeLevel(), 0.0f, 250f);
				}
				for(i = 0; i < pSprite_MultiplierInfoText.Length; i++) {
					pSprite_MultiplierInfoText[i].ClearActionsQueue();
					pSprite_MultiplierInfoText[i].QueueFade(fCurrentTime, pSprite_MultiplierInfoText[i].GetFadeLevel(), 1.0f, 250f);
				}
				// Lock screens snap back in over 10 ms at all three positions.
				for(i = 0; i < 3; i++) {
					pSprite_MiniSetsLockScreens[i].QueueFade(fCurrentTime, 0f, 1.0f, 10f);
				}
				for(i = 0; i < iReelCount; i++) {
					bHasFullReelWildsLanded[i] = false;
				}
				for(i = 0; i < 8; i++) {
					bIsMiniSetLocked[i] = true;
				}
				
				ResetAndClearMultipliersForMiniSets();
				pSlotCelebrationManager.ResetWinAmount();
				iSubGameState = 7;
			}
		}
		
		
		
		protected void HandleReturnToGameButtonEvent(ButtonEvent e) {
			// Returning keeps the charge pending and re-enables the dashboard button. Setting
			// state 7 lets UpdateRedeemButtonBonus close the bonus without paying.
			if(e.controlName == "ReturnToGame") {
				bHasPressedPanelRedeemCharge = false;
				bHasPressedDashboardRedeemChargeButton = false;
				pHydraButton_RedeemChargeButton.SetEnabled(true);
				float fCurrentTime = PhantomUtil.PhantomGetTimeMS();
				pSprite_RedeemPanel.QueueFade(fCurrentTime, pSprite_RedeemPanel.GetFadeLevel(), 0.0f, 250f);
				pSprite_RedeemPanelText.QueueFade(fCurrentTime, pSprite_RedeemPanelText.GetFadeLevel(), 0.0f, 250f);
				pHydraButton_InPanelRedeemCharge.SetEnabled(false);
				pHydraButton_InPanelRedeemCharge.SetVisible(false);
				pHydraButton_InPanelReturnToGame.SetEnabled(false);
				pHydraButton_InPanelReturnToGame.SetVisible(false);
				iSubGameState = 7;
			}
		}
		
		
		
		protected virtual long GetRedeemCreditsAwardValueOnSet(int iSetOfInterest) {
			return 0;
		}
		
		
		
		protected virtual void AddBroadcastSpecialEventBonusRoundToQueue(PhantomArrayList<BonusInformation> theQueue) {
			// Bonus 86 has no trigger text and does not use the payout task queue; InitBonus
			// broadcasts the special award when it starts.
			BonusInformation bonusInfo = new BonusInformation();
			
			bonusInfo.bHideHUDItems = false;
			bonusInfo.bNeedsToShowPaylineInfo = true;
			bonusInfo.bNeedToShowTriggeredText = false;
			bonusInfo.eTaskType = BonusRoundTasks.BONUS;
			bonusInfo.iUniqueID = 86;
			bonusInfo.fTimeToShowTriggered = 10f;
			bonusInfo.fTimeToTransitionOutOf = 10f;
			bonusInfo.m_bUsePayoutTaskQueue = false;
			bonusInfo.line.winningLineType = RENNOTIA.Foundation.Slot.WinningLineTypes.SPECIFIC_SYMBOLS;
			
			AddBonusToQueue(bonusInfo, theQueue);
		}
		
		
		
		protected virtual void AddRedeemChargedReelsBonusToQueue(PhantomArrayList<BonusInformation> theQueue) {
			// Bonus 99 is a bonus-only payout event, and its empty line is added to the current
			// main set.
			BonusInformation bonusInfo = new BonusInformation();
			
			bonusInfo.bHideHUDItems = false;
			bonusInfo.bNeedsToShowPaylineInfo = false;
			bonusInfo.bNeedToShowTriggeredText = false;
			bonusInfo.bAddBonusOnlyPayoutEvent = true;
			bonusInfo.eTaskType = BonusRoundTasks.BONUS;
			bonusInfo.iUniqueID = 99;
			bonusInfo.fTimeToShowTriggered = 100f;
			bonusInfo.fTimeToTransitionOutOf = 100f;
			bonusInfo.m_bUsePayoutTaskQueue = false;
			bonusInfo.line.winningLineType = RENNOTIA.Foundation.Slot.WinningLineTypes.SPECIFIC_SYMBOLS;
			pListReelSets[GetMainReelSetEnum(IsDoingFreeSpins)].AddWinningLine(bonusInfo.line);
			
			AddBonusToQueue(bonusInfo, theQueue);
		}
		
		
		protected void AddLinePayForRedeemPanelFunction() {
			// Puts the redeemed amount on the current main set as a captioned payline with no
			// symbols. It must run before m_i64BonusWinAmount is cleared.
			WinningLineInfo payout = new WinningLineInfo();
			payout.creditsWon = m_i64BonusWinAmount;
			payout.text = "Redeem Charged Reels For: " + HydraUtil.GetFormattedNumberStringFromPennies(m_i64BonusWinAmount, true, (m_iBetPerLine >= 100), false, 1, ShowAsCash);
			payout.winningSymbolCount = 0;
			payout.payboxColor = new PhantomColor(0f, 0f, 0f, 1f);
			pListReelSets.At(GetMainReelSetEnum(IsDoingFreeSpins)).AddWinningLine(payout);
		}
		
		
		
		public override long GetTotalBetAmount(bool includeFeatureBet) {
			// Total bet is fixed at 40 times the bet per line, whatever includeFeatureBet says;
			// for example, 25 per line bets 1000.
			return (m_iBetPerLine * 40L);
		}
		
		
		
		public override long GetMaxTotalBetAmount(bool includeFeatureBet) {
			return (GetMaxBetPerLine() * 40L);
		}
		
		
		
		public override void StartCountup(long winAmount) {
			base.StartCountup(winAmount);
			// The dashboard redeem button is disabled while a win counts up.
			pHydraButton_RedeemChargeButton.SetEnabled(false);
		}
		
		
		
		public override void UpdateGame() {
			// Applies only in the base game. The button is disabled during bonuses, spins and
			// countups, and enabled once everything has finished with a charge pending and no
			// redeem already requested. During free spins this method does not change it.
			base.UpdateGame(); 
			if(IsDoingFreeSpins == false) {
				if( m_eGameState == GameStates.DOING_BONUS) {
					pHydraButton_RedeemChargeButton.SetEnabled(false);
				}
				else if(AreAnyReelsSpinning() == true) {
					pHydraButton_RedeemChargeButton.SetEnabled(false);
				}
				else if(pSlotCelebrationManager.IsWinAmountAdjusting() == true) {
					pHydraButton_RedeemChargeButton.SetEnabled(false);
				}
				if(IsCountupAndSpinCompleted() == true && bRedeemChargeShouldBeActive == true && bHasPressedDashboardRedeemChargeButton == false) {
					pHydraButton_RedeemChargeButton.SetEnabled(true);
				}
			}
		}
		
		
		
		// When Max Bet is pressed, the game does not collect the "RedeemCharge" and proceeds to spend out the credit meter. It only collects the charged reel payout when the Redeem Charged Reels button is pressed
		public override void DoMaxBet() {
			bool bIsMaxSpendingOccurring = false;
			// When the bet is already at max, Max Bet falls through to the base behavior even with
			// a charge pending. Otherwise a pending charge opens the redeem bonus.
			if(GetTotalBetAmount(true) >= GetMaxTotalBetAmount(true)) {
				bIsMaxSpendingOccurring = true; 		// Cannot max bet whilst a money panel is active
			}
			else {
				bIsMaxSpendingOccurring = false; 		//Can max bet while a money panel is active because the player will still have enough credits on his credit meter
			}
			if(bRedeemChargeShouldBeActive == true && bIsMaxSpendingOccurring == false) {
				AddCustomRedeemButtonBonus();
			}
			else {
				base.DoMaxBet();
			}
		}
		
		
		
		public override void DoBetOneCredit() {
			// An unfinished countup is paid out and its celebration stopped before the bet changes
			// or the redeem bonus opens.
			if(IsCountupAndSpinCompleted() == false) {
				AwardRemainingCredits();
				pSlotCelebrationManager.StopCelebrations();
			}
			if(bRedeemChargeShouldBeActive == true) {
				AddCustomRedeemButtonBonus();
			}
			else {
				base.DoBetOneCredit();
			}
		}
		
		
		
		public override void DoBetOneLessCredit() {
			// Same rule as DoBetOneCredit, applied to lowering the bet.
			if(IsCountupAndSpinCompleted() == false) {
				AwardRemainingCredits();
				pSlotCelebrationManager.StopCelebrations();
			}
			if(bRedeemChargeShouldBeActive == true) {
				AddCustomRedeemButtonBonus();
			}
			else {
				base.DoBetOneLessCredit();
			}
		}
		
		
		
		protected override void DoCashOut(bool bForceCashOut) {
			// With a charge pending, a normal cash-out opens the redeem bonus instead. A forced
			// cash-out pays the charge on sets 1–3 as a special award, clears it and then cashes
			// out.
			if(HasSpecialAwardPending()) {
				if(bForceCashOut == true) { // When the Odds change screen pops, we must force cash out to ensure that no money is lost behind the popup. The power switch contacts this.
					long iRedeemChargedReelsValue = 0L;
					iRedeemChargedReelsValue = GetRedeemCreditsAwardValueOnSet(1);
					iRedeemChargedReelsValue += GetRedeemCreditsAwardValueOnSet(2);
					iRedeemChargedReelsValue += GetRedeemCreditsAwardValueOnSet(3);
					SlotEventDispatcher.Broadcast(new SlotEventSpecialAward(iRedeemChargedReelsValue));
					bRedeemChargeShouldBeActive = false;
					ResetAndClearMultipliersForMiniSets();
					base.DoCashOut(bForceCashOut);
				}
				else {
					AddCustomRedeemButtonBonus();
				}
			}
			else if(IsCountupAndSpinCompleted() && pSlotCelebrationManager != null && !pSlotCelebrationManager.IsWinAmountAdjusting()) {
				base.DoCashOut(bForceCashOut);
			}
		}
		
		
		
		public override bool HasSpecialAwardPending() {
			return bRedeemChargeShouldBeActive;
		}
		
		
		protected virtual float GetBounceHeightForMiniSymbol() {
			return 0.0f;
		}
		
		
		public override void TransitionOutOfFreeSpins()
		{
			base.TransitionOutOfFreeSpins();
			ClearSpinSymbolAnimations();
		}
		
		protected virtual void ClearSpinSymbolAnimations()
		{
			pSprite_SpinSymbolAnimation.ClearActionsQueue();
			pSprite_KillSymbolAnimation.ClearActionsQueue();
			pSprite_KillSymbolText.ClearActionsQueue();
			pSprite_SpinSymbolAnimation.SetFadeLevel(0f);
			pSprite_KillSymbolAnimation.SetFadeLevel(0f);
			pSprite_KillSymbolText.SetFadeLevel(0f);
		}
		
		
		protected virtual bool ReelContainsBonusSymbol(int iSetID, int iReelID) {
			// Checks the visible rows 1–3 of one reel.
			bool bDoesReelContainBonus = false;
			int i;
			
			HydraReelSet currentReelSet = pListReelSets.At(iSetID);
			
			for(i = 1; i <= iRowCountVisible; i++) {
				if(currentReelSet.GetHydraSymbolImage(iReelID, i).IsBonusSymbol()) {
					bDoesReelContainBonus = true;
				}
			}
			
			return bDoesReelContainBonus;
		}
		
		
		protected virtual void PlayBonusSymbolLandingSound(int iSetID, int iReelID) {
			// Plays once per bonus symbol on the landed reel. Reel 0 plays trigger sound 0, and a
			// later reel plays sound 5 only when reel 0 of the same set also holds a bonus symbol.
			int i;
			
			HydraReelSet currentReelSet = pListReelSets.At(iSetID);
			
			for(i = 1; i <= iRowCountVisible; i++) {
				if(currentReelSet.GetHydraSymbolImage(iReelID, i).IsBonusSymbol()) {
					if(iReelID > 0) {
						if(ReelContainsBonusSymbol(iSetID, 0) == true) {
							assetMap_Blade.pSamples_BladeBonusTrigs[5].Play();
						}
					}
					else {
						assetMap_Blade.pSamples_BladeBonusTrigs[0].Play();
					}
				}
			}
		}
		
		
		protected virtual void ActivateMultiplierBursts(float fTime) {
			// Scans all eight slots. Each charged slot lights the burst at its mapped position and
			// swaps the plain caption for the multiplied one, while slots 0 and 4 map to the bare
			// sprites at index 0.
			int i;
			for(i = 0; i < iArray_SuperChargedMultipliers.Length; i++) {
				if(iArray_SuperChargedMultipliers[i] > 0) {
					pSprite_MultiplierBurst[GetSetForThisMultiplier(i)].QueueFade(fTime, 0.0f, 1.0f, 0.0f);
					pSprite_MultiplierBurst[GetSetForThisMultiplier(i)].QueueStartAnimation(fTime);
					
					pSprite_MultipliedInfoText[GetSetForThisMultiplier(i)].QueueFade(fTime, 0.0f, 1.0f, 250f);
					pSprite_MultiplierInfoText[GetSetForThisMultiplier(i)].QueueFade(fTime, 1.0f, 0.0f, 250f);
				}
			}
		}
		
	}
}
