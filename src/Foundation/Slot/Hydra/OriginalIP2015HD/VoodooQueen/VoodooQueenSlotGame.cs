/*
 * Runs a slot game with two reel sets: set 0 for normal play and set 1 for free spins. Each set
 * has five 4-row reels (0-4) and five 12-row reels (5-9). Initialisation builds the 58-entry
 * symbol tables, both reel sets, the celebrations, the paycharts and every effect sprite.
 * UpdateGameObjects then advances all sprites each frame, and the Render* overrides draw the scene
 * that matches IsDoingFreeSpins. Reel landings drive the landing effects, the bonus tally
 * iBonusCount and the chained reel stops with anticipation. The payout queue receives bonus rounds
 * by numeric ID (0-6), which InitBonus, InitBonusTriggered and UpdateBonus dispatch on, sharing
 * state through boolean flags and timer-only PhantomSprite objects whose ActionsComplete gates
 * each CheckPayoutStatus call.
 */
using System;
using System.Runtime.CompilerServices;
using System.Collections.Generic;
using UnityEngine;
using Unity.IL2CPP.CompilerServices;
using Junk;
using Assets.scripts;
namespace RENNOTIA.Foundation.Slot.Hydra.OriginalIP2015HD.VoodooQueen
{
	/// <summary>
	/// IL2CPP is told to leave out array-bounds, null and divide-by-zero checks in this class's
	/// generated code, so every index into the fixed-size sprite and symbol arrays below must
	/// already be in range.
	/// </summary>
	[Il2CppSetOption(Option.ArrayBoundsChecks, false)]
	[Il2CppSetOption(Option.NullChecks, false)]
	[Il2CppSetOption(Option.DivideByZeroChecks, false)]

	public class VoodooQueenSlotGame : OriginalIPSlotGame2015HD {
		/// <summary>
		/// Asset map for the game's own bundle, built in InitAssetBundles. InitMathModel,
		/// InitSymbolLists and all the sprite setup read from it, so InitAssetBundles has to run
		/// before any of them.
		/// </summary>
		private VoodooQueenAssetMap assetMap_VoodooQueen;

		private PhantomSprite pSprite_Intro;
		private PhantomSprite pSprite_IntroParticle;
		/// <summary>
		/// Never drawn: it is created empty and used only as a dummy-action timer whose
		/// ActionsComplete ends the intro. The other pSprite_*Timer fields below work the same way
		/// for their bonus rounds.
		/// </summary>
		private PhantomSprite pSprite_IntroTimer = new PhantomSprite();

		private PhantomSprite pSprite_ReelFrame;
		private PhantomSprite pSprite_FGReelFrame;

		private PhantomSprite pSprite_BGReelFrameAmbient;
		private PhantomSprite pSprite_FGReelFrameAmbient;

		private PhantomSprite pSprite_BGBackground;
		private PhantomSprite pSprite_FGBackground;

		private PhantomSprite pSprite_AmbientAnimation;
		private PhantomSprite pSprite_FGAmbientAnimation;

		private PhantomSprite pSprite_MainAnticipation;
		private PhantomSprite pSprite_ColossalAnticipation;

		private PhantomSprite pSprite_InfoText;
		private PhantomSprite pSprite_FGInfoText;

		private PhantomSprite pSprite_FGTallyText;

		private PhantomSprite pSprite_TransInParticle;
		private PhantomSprite pSprite_TransInABonusTimer = new PhantomSprite();
		private PhantomSprite pSprite_TransInBBonusTimer = new PhantomSprite();
		private PhantomSprite pSprite_TransOutParticle;
		private PhantomSprite pSprite_TransOutABonusTimer = new PhantomSprite();
		private PhantomSprite pSprite_TransOutBBonusTimer = new PhantomSprite();

		private PhantomSprite pSprite_TransCrowFeathers;
        /// <summary>
        /// Never drawn. RenderPaylineOverlayLayer reads its fade level, from 0 to 1, as the
        /// progress of the wipe between the base and free-spin scenes, and the transition rounds
        /// queue fades on it to animate that progress.
        /// </summary>
        private PhantomSprite pSprite_CrowTransitionInterp = new PhantomSprite();

		private PhantomSprite pSprite_Retrigger;

		private PhantomSprite pSprite_WildTransferBonusTimer = new PhantomSprite();

		/// <summary>
		/// Not drawn. It holds the queue of time-delayed sound play and stop actions, so it must be
		/// updated every frame for those sounds to fire on time.
		/// </summary>
		private PhantomSprite pSprite_Sounds = new PhantomSprite();

		/// <summary>
		/// Per-reel effect sprites indexed by reel 0-9. Slots 0-4 hold the variants built for the
		/// 4-row reels and slots 5-9 those built for the 12-row reels, as chosen in
		/// InitPhantomSprites. pSprites_WildLand covers reels 0-4 only.
		/// </summary>
		private PhantomSprite[] pSprites_BonusLand = new PhantomSprite[10];
		private PhantomSprite[] pSprites_WildLand = new PhantomSprite[5];

		private PhantomSprite[] pSprites_BonusPay = new PhantomSprite[10];
		private PhantomSprite[] pSprites_APay = new PhantomSprite[10];
		private PhantomSprite[] pSprites_BPay = new PhantomSprite[10];
		private PhantomSprite[] pSprites_WildPay = new PhantomSprite[10];

		private PhantomSprite[] pSprites_FGBonusPay = new PhantomSprite[10];
		private PhantomSprite[] pSprites_FGAPay = new PhantomSprite[10];
		private PhantomSprite[] pSprites_FGBPay = new PhantomSprite[10];
		private PhantomSprite[] pSprites_FGWildPay = new PhantomSprite[10];

		private PhantomSprite[] pSprites_TransIn = new PhantomSprite[2];
		private PhantomSprite[] pSprites_TransOut = new PhantomSprite[2];

		private PhantomSprite[] pSprites_TransInCrows = new PhantomSprite[10];
		private PhantomSprite[] pSprites_TransOutCrows = new PhantomSprite[10];

		/// <summary>
		/// The particle grid is indexed [reel 0-4][row 1-12], and the transfer and overlay grids
		/// [set][reel 0-4][row 1-12]. Entry 0 of each row array stays null, which is why the update
		/// and draw loops start at index 1. Reel index i refers to the target 12-row reel i + 5.
		/// </summary>
		private PhantomSprite[][] pSprites_WildTransferParticle = new PhantomSprite[5][];
		private PhantomSprite[][][] pSprites_WildTransfer = new PhantomSprite[2][][];
		private PhantomSprite[][][] pSprites_WildOverlay = new PhantomSprite[2][][];

		private PhantomPoint pPoint_WorldMid = new PhantomPoint(0.5f, 0.5f);
		/// <summary>
		/// (2, 2) lies outside the 0-to-1 range used for positions such as pPoint_WorldMid and the
		/// transition clip rects. Sprites are parked there to hide them while they keep running.
		/// </summary>
		private PhantomPoint pPoint_OffScreen = new PhantomPoint(2f, 2f);

		/// <summary>
		/// Symbol tables per reel set ([0] normal, [1] free spins), indexed by symbol type 0-57.
		/// The clump types 19-22 and 50-57 are left null.
		/// </summary>
		private HydraSymbol[][] pSymbols = new HydraSymbol[2][];

		/// <summary>
		/// Stays true from construction until the intro times out on its own or
		/// ResetSpinBasedVariables runs. While it is true, StartAmbientAndStoryboardMusic is
		/// suppressed unless bIntroClickedThrough is set.
		/// </summary>
		private bool bPlayingIntro = true;
		private bool bIntroClickedThrough = false;
		private bool bShouldUpdateIntro = true;
		/// <summary>
		/// Phase flag for the info text cycle. It is true while the text is shown and waiting to
		/// fade out, and false while the text is hidden and waiting to fade back in. The two
		/// timestamps below mark when each phase began.
		/// </summary>
		private bool bInfotextCanFadeOut = true;
		/// <summary>
		/// The render layers read these transition flags to swap in the clipped wipe drawn by
		/// RenderPaylineOverlayLayer and to hide the frame being wiped away.
		/// </summary>
		private bool bDoingWildTransfer = false;
		private bool bDoingTransIn = false;
		private bool bDoingTransOut = false;
		/// <summary>
		/// Set when a retrigger is queued and cleared by ResetSpinBasedVariables. While it is set,
		/// AddPostPayBonusRoundsToQueue does not queue the transition out of free spins.
		/// </summary>
		private bool bHasRetriggered = false;
		/// <summary>
		/// One flag per main reel 0-4, rewritten by ShouldWildTransferFeatureTrigger: true when
		/// every visible row of that reel is wild. The wild transfer rounds read it to pick which
		/// reels transfer.
		/// </summary>
		private bool[] bWildTransferWillTrigger = new bool[5];
		private bool bWildTransferClickedThrough = false;
		/// <summary>
		/// Indexed [set][reel 0-4]: true when the wild transfer onto reel i + 5 found a bonus piece
		/// that kept its type but took wild behavior. HandleShowWinningLine and InitRetriggerBonus
		/// read it, and ResetSpinBasedVariables clears the active set's row only.
		/// </summary>
		private bool[][] bWildIsAlsoABonus = new bool[][] { new bool[5], new bool[5] };
		
		private float fTimeInfotextStarted = 0;
		private float fTimeInfotextFadedOut = 0;

		/// <summary>
		/// Symbol piece sizes written in InitSymbolLists. The normal pair ends up from type 18, the
		/// last non-clump type below 23, and the colossal pair from type 49, the last non-clump
		/// type from 23 up. They size and offset the bonus and pay effects and the built bonus
		/// symbols.
		/// </summary>
		private float fNormalSymbolWidth;
		private float fNormalSymbolHeight;
		private float fColossalSymbolWidth;
		private float fColossalSymbolHeight;

		/// <summary>
		/// iBonusCount counts landed reels showing a bonus piece this spin and indexes the bonus
		/// trigger sample. iWildCount counts full-wild reels and indexes the wild stack sample.
		/// ResetSpinBasedVariables resets both.
		/// </summary>
		private int iBonusCount = 0;
		private int iWildCount = 0;
		/// <summary>
		/// DisableAppropriateLayersInTransitionIntrosAndSetVariables sets the count and the
		/// multiplier, and DisableAppropriateRetriggerLayers sets the increment. The multiplier
		/// times the total bet is the scatter pay credited when free spins trigger.
		/// </summary>
		private int iFreeSpinsMultiplier = 1;
		private int iFreeSpinsCount = 1;
		private int iFreeSpinsIncrement = 1;


		public VoodooQueenSlotGame () {

		}

		/// <summary>
		/// The base class loads its assets first. The game's own map then comes from the bundle
		/// keyed VoodooQueen.unity3d, which has to be in pLoadedBundles, or the dictionary indexer
		/// throws KeyNotFoundException.
		/// </summary>
		public override void InitAssetBundles (Dictionary<string, PhantomAssetBundle> pLoadedBundles, int stageWidth, int stageHeight) {
			base.InitAssetBundles (pLoadedBundles, stageWidth, stageHeight);
			this.assetMap_VoodooQueen = new VoodooQueenAssetMap (pLoadedBundles ["VoodooQueen.unity3d"], stageWidth, stageHeight);
		}

		/// <summary>
		/// Replaces the model the base created with the game's own model and points it at the game
		/// map's math loader before InitMathVars runs. The asset map must therefore exist, and
		/// InitSymbolLists and InitReelSets depend on the model built here.
		/// </summary>
		public override void InitMathModel () {
			base.InitMathModel ();
			this.mathModel = new VoodooQueenMathModel ();
			this.mathModel.SetMathLoader (this.assetMap_VoodooQueen.pMathLoader);
			this.mathModel.InitMathVars ();
		}

		#region overriden from OriginalIPSlotGame

		/// <summary>
		/// Builds two 58-entry symbol tables with identical rules. Clump types are skipped. Wilds
		/// (0, 23) get wild behavior. Bonus types pay nothing and are chained as two-piece tall
		/// symbols (17-18, 48-49). A and B types are chained as four-piece (1-4, 5-8) or
		/// eight-piece (24-31, 32-39) tall symbols, and only the last piece of each chain escapes
		/// the non-adjustable mark. Types 9-16 and 40-47 keep only their pays.
		/// </summary>
		protected override void InitSymbolLists () {
			base.InitSymbolLists ();
			int i = 0;
			int j = 0;

			for (j = 0; j < 2; j++) {
				bool b = j == 0;
				this.pSymbols [j] = new HydraSymbol[58];
				for (i = 0; i < this.pSymbols[j].Length; i++) {
					// Clump types get no HydraSymbol here, so pSymbols[j][i] stays null for 19-22
					// and 50-57, and nothing may dereference those entries.
					if (this.IsClumpSymbol (i)) {
						
					}
					else {
						// Slice out the shape of the current symbol using the raw slicing coordinates and use that shape for spawning an instance of our custom sprite class
						PhantomRect pShape = i < 23 ? this.assetMap_VoodooQueen.pCoordLoader.GetRect (12) : this.assetMap_VoodooQueen.pCoordLoader.GetRect (6);
						// These values are overwritten on every non-clump type, so the ones left
						// afterwards come from type 18 (normal) and type 49 (colossal). Each range
						// reads a single fixed rect, so every type in a range gives the same size
						// anyway.
						if (i < 23) {
							this.fNormalSymbolWidth = pShape.w;
							this.fNormalSymbolHeight = pShape.h;
						}
						else {
							this.fColossalSymbolWidth = pShape.w;
							this.fColossalSymbolHeight = pShape.h;
						}
						// Set 0 takes its animations from pAnims_Main and set 1 from pAnims_Free,
						// both indexed by symbol type, so the same type looks different in the two
						// modes.
						AnimatingTileMap pTileMapAnimation = b ? this.assetMap_VoodooQueen.pAnims_Main [i] : this.assetMap_VoodooQueen.pAnims_Free [i];
						HydraSymbol pSymbol = new HydraSymbol (i, pTileMapAnimation, pShape.w, pShape.h);
						pSymbol.SetSymbolPay (this.mathModel.GetHydraSymbolPays (i));
						
						if (this.IsWildSymbol (i)) {
							pSymbol.SetWildBehavior (true, true);
						}
						else {
							if (this.IsBonusSymbol (i)) {
								pSymbol.SetIsBonusSymbol (true);
								pSymbol.SetWildBehavior (false, false);
								pSymbol.SetRenderBehavior (true, true);
                                // Bonus pieces pay nothing as line symbols. Their win comes from
                                // the scatter line that SetBonusScatterPay builds when free spins
                                // trigger.
                                pSymbol.SetSymbolPay (new int[5]);
								if (this.IsMainBonusSymbol (i)) {
									this.SetTallSymbol (pSymbol, 17, 18);
								}
								else {
									this.SetTallSymbol (pSymbol, 48, 49);
								}
								// Every piece of the bonus chain except the second one (18 or 49)
								// is marked non-adjustable. The A and B chains below apply the
								// same rule to their last piece.
								if (i != 18 && i != 49) {
									pSymbol.SetIsAdjustable (false);
								}
							}
							else {
								if (this.IsASymbol (i)) {
									if (this.IsMainASymbol (i)) {
										this.SetTallSymbol (pSymbol, 1, 4);
									}
									else {
										this.SetTallSymbol (pSymbol, 24, 31);
									}
									if (i != 4 && i != 31) {
										pSymbol.SetIsAdjustable (false);
									}
								} 
								else {
									if (this.IsBSymbol (i)) {
										if (this.IsMainBSymbol (i)) {
											this.SetTallSymbol (pSymbol, 5, 8);
										}
										else {
											this.SetTallSymbol (pSymbol, 32, 39);
										}
										if (i != 8 && i != 39) {
											pSymbol.SetIsAdjustable (false);
										}
									}
								}
							}
						}
						this.pSymbols [j] [i] = pSymbol;
					}
				}
			}
		}

		/// <summary>
		/// Adds every type from iStartSymbolType to iEndSymbolType inclusive as a piece of pSymbol.
		/// For example, (24, 31) adds the eight types 24 through 31, and equal bounds add one
		/// piece.
		/// </summary>
		private void SetTallSymbol (HydraSymbol pSymbol, int iStartSymbolType, int iEndSymbolType) {
			int i = 0;
			for (i = iStartSymbolType; i <= iEndSymbolType; i++) {
				pSymbol.AddTallSymbolPiece (i);
			}
		}

		/// <summary>
		/// The symbol types fall into two ranges: types 0-22 appear on the 4-row reels and types
		/// 23-57 on the 12-row reels. Each classifier below tests one family across both ranges by
		/// combining a main test and a colossal test.
		/// </summary>
		private bool IsClumpSymbol (int iSymbolType) {
			return this.IsMainClumpSymbol (iSymbolType) || this.IsColossalClumpSymbol (iSymbolType);
		}

		private bool IsMainClumpSymbol (int iSymbolType) {
			return iSymbolType == 19 || iSymbolType == 20 || iSymbolType == 21 || iSymbolType == 22;
		}

		private bool IsColossalClumpSymbol (int iSymbolType) {
			return iSymbolType == 50 || iSymbolType == 51 || iSymbolType == 52 || iSymbolType == 53 || iSymbolType == 54 || iSymbolType == 55 || iSymbolType == 56 || iSymbolType == 57;
		}

		private bool IsASymbol (int iSymbolType) {
			return this.IsMainASymbol (iSymbolType) || this.IsColossalASymbol (iSymbolType);
		}

		private bool IsMainASymbol (int iSymbolType) {
			return iSymbolType == 1 || iSymbolType == 2 || iSymbolType == 3 || iSymbolType == 4;
		}

		private bool IsColossalASymbol (int iSymbolType) {
			return iSymbolType == 24 || iSymbolType == 25 || iSymbolType == 26 || iSymbolType == 27 || iSymbolType == 28 || iSymbolType == 29 || iSymbolType == 30 || iSymbolType == 31;
		}

		private bool IsBSymbol (int iSymbolType) {
            return this.IsMainBSymbol (iSymbolType) || this.IsColossalBSymbol (iSymbolType);
		}

		private bool IsMainBSymbol (int iSymbolType) {
			return iSymbolType == 5 || iSymbolType == 6 || iSymbolType == 7 || iSymbolType == 8;
		}

		private bool IsColossalBSymbol (int iSymbolType) {
			return iSymbolType == 32 || iSymbolType == 33 || iSymbolType == 34 || iSymbolType == 35 || iSymbolType == 36 || iSymbolType == 37 || iSymbolType == 38 || iSymbolType == 39;
		}

		/// <summary>
		/// The wild types are 0 on the 4-row reels and 23 on the 12-row reels. ChangeSymbolToWild
		/// writes type 23, so converted symbols pass this test.
		/// </summary>
		private bool IsWildSymbol (int iSymbolType) {
            return this.IsMainWildSymbol (iSymbolType) || this.IsColossalWildSymbol (iSymbolType);
		}

		private bool IsMainWildSymbol (int iSymbolType) {
			return iSymbolType == 0;
		}

		private bool IsColossalWildSymbol (int iSymbolType) {
			return iSymbolType == 23;
		}

		private bool IsBonusSymbol (int iSymbolType) {
			return this.IsMainBonusSymbol (iSymbolType) || this.IsColossalBonusSymbol (iSymbolType);
		}

		private bool IsMainBonusSymbol (int iSymbolType) {
			return iSymbolType == 17 || iSymbolType == 18;
		}

		private bool IsColossalBonusSymbol (int iSymbolType) {
			return iSymbolType == 48 || iSymbolType == 49;
		}

		/// <summary>
		/// Replaces the base payline setup with the shapes from the
		/// PaylineConfiguration_100_Colossal text asset. Every payline is bet, so the bet count
		/// equals the shape count, and each bet covers two lines.
		/// </summary>
		public override void InitPaylineRenderer () {
			base.InitPaylineRenderer ();
			this.pPaylineConfigData = new PaylineConfigData(this.assetMap_HydraBase.GetTextAssetData("PaylineConfiguration_100_Colossal"));
			this.m_iNumberOfPaylines = this.pPaylineConfigData.GetPaylineShapes().Length;
			this.m_iPaylinesBetCount = this.m_iNumberOfPaylines;
			this.m_iBetPerLine = CONFIG_defaultBetPerLine;
			this.m_iLinesPerBet = 2;
		}

		/// <summary>
		/// Maps reels 0-9 to coordinate rects 11, 10, 9, 8, 7, 5, 4, 3, 2, 1, skipping rect 6; for
		/// example, reel 5 uses rect 5 and reel 9 uses rect 1. iSetID is never read, so both sets
		/// share the same reel rects. A reel index above 9 falls outside the table.
		/// </summary>
		private PhantomRect GetRectForReel (int iSetID, int iReelID) {
			int[] iYTable = { 11, 10, 9, 8, 7, 5, 4, 3, 2, 1 };
			return this.assetMap_VoodooQueen.pCoordLoader.GetRect (iYTable [iReelID]);
		}

		/// <summary>
		/// Builds set 0 and then set 1, so their positions in pListReelSets match the IDs passed to
		/// GetReelSet elsewhere. Each set uses its own symbol table and its own reel probabilities
		/// from the math model.
		/// </summary>
		protected override void InitReelSets () {
			base.InitReelSets ();
			int i = 0;
			for (i = 0; i < 2; i++) {
				this.InitColossalReelSet (i, this.m_iBetPerLine, this.pSymbols [i], this.pPaylineConfigData.GetPaylineShapes (), this.pPaylineConfigData.GetPaylineColors (), (this.mathModel as VoodooQueenMathModel).GetReelProbsForSet (i));
			}
		}

		/// <summary>
		/// Creates one 10-reel set: reels 0-4 show 4 rows and reels 5-9 show 12. The 12-row reels
		/// take their slot height from symbol type 24, spin at twice the standard speed and bounce
		/// at fixed fractions of that height. Only set 0 starts active, visible and broadcasting
		/// line info; CalibrateFreeSpins and CalibrateNormalSpins swap this later.
		/// </summary>
		protected void InitColossalReelSet (int iSetID, long betPerLine, HydraSymbol[] symbols, int[][] paylines, PhantomColor[] paylineColors, int[][] reelProbs) {
			HydraColossalReelSet pReelSet;
			int i = 0;
			bool bIsActive = iSetID == 0;
			pReelSet = new HydraColossalReelSet (true);
			// The landing, payout multiplier and colossal multiplier callbacks are attached before
			// Init, so the set can reach back into this game from its first spin.
			pReelSet.AttachHandleReelLandedEventDelegate (this.HandleReelLandedEvent);
			pReelSet.AttachGetMultiplierForPayoutDelegate (this.GetMultiplierForPayout);
			pReelSet.AttachGetColossalReelMultiplierForPayoutDelegate (this.GetColossalReelMultiplier);


			pReelSet.SetReelSetID (iSetID);
			pReelSet.AttachPaylineShapes (paylines);
			pReelSet.AttachPaylineColors (paylineColors);
			pReelSet.SetBetPerLine (betPerLine);
			pReelSet.SetPaylinesBetCount (m_iPaylinesBetCount);
			pReelSet.SetUseConstantPaylineCycleRate (false);

			for (i = 0; i < 10; i++) {
				HydraSlotReel pReel;
				if (i < 5) {
					pReel = new HydraSlotReel (i, symbols, reelProbs [i], 4, this.GetRectForReel (iSetID, i), true);
				} 
				else {
					pReel = new HydraSlotReel (i, symbols, reelProbs [i], 12, this.GetRectForReel (iSetID, i), true);
					// Type 24 is the first piece of the eight-piece colossal A symbol, and its
					// height is used as the slot height for every 12-row reel.
					pReel.fSlotSymbolHeight = symbols [24].GetSymbolHeight ();
					pReel.SetStandardReelSpinSpeed (pReel.fStandardReelSpinSpeed * 2f);
					// The three bounce values are fractions of the slot height. With a height of
					// 100 they are 92, 38 and 15.
					pReel.SetBounceHeight (0.92f * pReel.fSlotSymbolHeight, 0.38f * pReel.fSlotSymbolHeight, 0.15f * pReel.fSlotSymbolHeight);

				}
				pReel.SetReelStopSound (this.assetMap_HydraBase.pSample_reelstop);
				pReelSet.Add (pReel);
			}

			
			pReelSet.AttachPaylineRenderer (this.GetPaylineRenderer());
			pReelSet.SetIsActive (bIsActive);
			pReelSet.SetIsVisible (bIsActive);
			pReelSet.SetDoBroadcastLineInfo (bIsActive);
			pReelSet.Init ();
			this.pListReelSets.Add (pReelSet);
		}

		/// <summary>
		/// Each call builds a new renderer, so the two sets get separate instances that share the
		/// base drawables, both with an 8-unit line thickness.
		/// </summary>
		private HydraPaylineRenderer GetPaylineRenderer () {
			HydraPaylineRendererHD pResult = new HydraPaylineRendererHD (this.assetMap_HydraBase.paylineDrawable, this.assetMap_HydraBase.payboxDrawable);
			pResult.SetPaylineThickness (8f);
			return pResult;
		}

		/// <summary>
		/// Returns 5 for every payline during free spins and 1 otherwise. iPaylineID is never read,
		/// so the multiplier is the same on every line.
		/// </summary>
		public int GetColossalReelMultiplier (int iPaylineID) {
			int iResult = this.IsDoingFreeSpins ? 5 : 1;
			return iResult;
		}

		/// <summary>
		/// Maps celebration levels 1-9 to sounds: 1 is the micro pay, 2 the small pays, 3-5 share
		/// the counter loop with its stinger, 6-7 share the small jack pair and 8-9 the large jack
		/// pair. fTimes gives 18 countup durations in milliseconds, passed with null win amounts,
		/// and the win meter celebrations are switched off.
		/// </summary>
		public override void InitCelebrations () {
			base.InitCelebrations ();
			float[] fTimes = { 0, 450, 1500, 1500, 2000, 2000, 4000, 8000, 16000, 16000, 16000, 13714, 27428, 54856.5f, 54856f, 48000, 96000, 96000 };
            OriginalIPSlotCelebrationsSample pMicroPaySample = new OriginalIPSlotCelebrationsSample(new PhantomSample[] { this.assetMap_VoodooQueen.pSample_VQMicroPay }, null, false);
			OriginalIPSlotCelebrationsSample pSmallPaySample = new OriginalIPSlotCelebrationsSample (this.assetMap_VoodooQueen.pSamples_VQSmallPays, null, false);
			OriginalIPSlotCelebrationsSample pRegularCelebrationsSample = new OriginalIPSlotCelebrationsSample (this.assetMap_VoodooQueen.pSamples_VQCounterLoops, new PhantomSample [] { this.assetMap_VoodooQueen.pSample_VQStinger }, true);
			OriginalIPSlotCelebrationsSample pSmallJackSample = new OriginalIPSlotCelebrationsSample (new PhantomSample[] { this.assetMap_VoodooQueen.pSample_VQSmallJackLoop }, new PhantomSample[] { this.assetMap_VoodooQueen.pSample_VQSmallJackStinger }, true);
			OriginalIPSlotCelebrationsSample pLargeJackSample = new OriginalIPSlotCelebrationsSample (new PhantomSample[] { this.assetMap_VoodooQueen.pSample_VQLargeJackLoop }, new PhantomSample[] { this.assetMap_VoodooQueen.pSample_VQLargeJackStinger }, true);

			// The manager is cast to OriginalIPSlotCelebrations2015HD to reach the free-spin
			// sample setup and the per-level sample registration.
			OriginalIPSlotCelebrations2015HD pCelebrationsManager = this.pSlotCelebrationManager as OriginalIPSlotCelebrations2015HD;

			pCelebrationsManager.InitFreeSpinSamples (this.assetMap_VoodooQueen.pSample_VQBonusLoop, this.assetMap_VoodooQueen.pSample_VQBonusBangupLoop, this.assetMap_VoodooQueen.pSample_VQBonusBangupStinger);
			pCelebrationsManager.AddCelebrationSample (1, pMicroPaySample);
			pCelebrationsManager.AddCelebrationSample (2, pSmallPaySample);
			pCelebrationsManager.AddCelebrationSample (3, pRegularCelebrationsSample);
			pCelebrationsManager.AddCelebrationSample (4, pRegularCelebrationsSample);
			pCelebrationsManager.AddCelebrationSample (5, pRegularCelebrationsSample);
			pCelebrationsManager.AddCelebrationSample (6, pSmallJackSample);
			pCelebrationsManager.AddCelebrationSample (7, pSmallJackSample);
			pCelebrationsManager.AddCelebrationSample (8, pLargeJackSample);
			pCelebrationsManager.AddCelebrationSample (9, pLargeJackSample);
			pCelebrationsManager.AddCelebrationVoiceSamples (this.assetMap_OIPBase.pSample_CelebrationVoice [0]);
			pCelebrationsManager.SetWinAmountsAndCountupDurations (null, fTimes);
			pCelebrationsManager.SetWinMeterCelebrationsActive (false);
		}

		/// <summary>
		/// Adds one page sprite per help-page composition in array order, so the page order follows
		/// pAEComps_HelpPages. The open sound is cleared, because HandleOpenPaycharts plays the
		/// button click itself.
		/// </summary>
		public override void InitPaycharts () {
			base.InitPaycharts ();
			PhantomSprite pPaychartPage;
			int i = 0;

			for (i = 0; i < this.assetMap_VoodooQueen.pAEComps_HelpPages.Length; i++) {
				pPaychartPage = new PhantomSprite ();
				pPaychartPage.CreateFromAnimatingAEComposition (this.assetMap_VoodooQueen.pAEComps_HelpPages [i]);
				this.m_pPaychartObject.AddPaychartPageSprite (pPaychartPage);
			}
			this.m_pPaychartObject.SetPaychartOpenSound (null);
		}

		/// <summary>
		/// Creates every effect sprite once. Most compositions and particles are cloned, so each
		/// sprite holds its own layer and playback state. The free-spin intro and outro
		/// compositions are used as they are, with some of their layers replaced by the crow,
		/// feather, particle and tally sprites so that those play inside the transition.
		/// </summary>
		public override void InitPhantomSprites () {
			base.InitPhantomSprites ();
			int i = 0;
			int j = 0;
			int k = 0;
			HydraReelSet pNormalSet = this.GetReelSet (0);
			int iShimmerLayer = 18;
			// The width is read from layer 18 of outro 0 before that layer is replaced by the
			// tally text below. This gives the font sprite the width of the layer it takes over.
			float fShimmerWidth = this.assetMap_VoodooQueen.pAEComps_FG_Outros [0].GetLayer (iShimmerLayer).GetDrawWidth ();
			#region CreatePhantomSprites
			// Game background sprites
			this.pSprite_Intro = PhantomSpriteFactory.CreateAnimatingAECompSprite (this.assetMap_VoodooQueen.pAEComp_IM_Voodoo_AECompData, this.pPoint_WorldMid, 1f);
			this.pSprite_IntroParticle = PhantomSpriteFactory.CreateParticleSprite (this.assetMap_VoodooQueen.pParticle_IM_IntroMovie_VooDoo, this.pPoint_WorldMid, 1f, true, true);

            // Cloned so that the base and free-spin frames hold separate copies of one
            // composition. Both copies have layer 26 replaced by their own ambient particle, and
            // only the base copy has layers 24 and 25 disabled.
            this.pSprite_ReelFrame = PhantomSpriteFactory.CreateAnimatingAECompSprite (this.assetMap_VoodooQueen.pAEComp_VoodooQueen_ReelFrames_AECompData.Clone(), this.pPoint_WorldMid, 1f);
			this.pSprite_BGReelFrameAmbient = PhantomSpriteFactory.CreateParticleSprite (this.assetMap_VoodooQueen.pParticle_BG_ReelAmbient, this.pPoint_WorldMid, 1f, true, true);
			this.pSprite_ReelFrame.GetAEComp ().ReplaceLayerWithPhantomSprite (26, this.pSprite_BGReelFrameAmbient, false);
			this.pSprite_ReelFrame.GetAEComp ().SetLayerDisabled (25, true);
			this.pSprite_ReelFrame.GetAEComp ().SetLayerDisabled (24, true);
			this.pSprite_ReelFrame.GetAEComp ().SetAttachedLayersToAnimateSimultaneously (true);
			this.pSprite_ReelFrame.StartAnimation ();

            this.pSprite_FGReelFrame = PhantomSpriteFactory.CreateAnimatingAECompSprite (this.assetMap_VoodooQueen.pAEComp_VoodooQueen_ReelFrames_AECompData.Clone(), this.pPoint_WorldMid, 1f);
			this.pSprite_FGReelFrameAmbient = PhantomSpriteFactory.CreateParticleSprite (this.assetMap_VoodooQueen.pParticle_FG_ReelAmbient, this.pPoint_WorldMid, 1f, true, true);
			this.pSprite_FGReelFrame.GetAEComp ().ReplaceLayerWithPhantomSprite (26, this.pSprite_FGReelFrameAmbient, false);
			this.pSprite_FGReelFrame.GetAEComp ().SetAttachedLayersToAnimateSimultaneously (true);
			this.pSprite_FGReelFrame.StartAnimation ();

			this.pSprite_BGBackground = PhantomSpriteFactory.CreateAnimatingAECompSprite (this.assetMap_VoodooQueen.pAEComp_BG_Bkg_AECompData, this.pPoint_WorldMid, 1f);
			this.pSprite_FGBackground = PhantomSpriteFactory.CreateAnimatingAECompSprite (this.assetMap_VoodooQueen.pAEComp_FG_Bkg_AECompData, this.pPoint_WorldMid, 1f);

			this.pSprite_AmbientAnimation = PhantomSpriteFactory.CreateParticleSprite (this.assetMap_VoodooQueen.pParticle_BG_Ambient, this.pPoint_WorldMid, 1f, true, true);
			this.pSprite_AmbientAnimation.StartAnimation ();
			this.pSprite_FGAmbientAnimation = PhantomSpriteFactory.CreateParticleSprite (assetMap_VoodooQueen.pParticle_FG_Ambient, this.pPoint_WorldMid, 1f, true, true);
			this.pSprite_FGAmbientAnimation.StartAnimation ();

			// The main anticipation starts centred on reel 4's clip rect in set 0. The colossal
			// anticipation waits off screen until DoReelAnticipation moves it onto a 12-row reel.
			this.pSprite_MainAnticipation = PhantomSpriteFactory.CreateParticleSprite (this.assetMap_VoodooQueen.pParticle_Anticipation_Main, pNormalSet.GetClipRectForReel (4).Center (), 1f, true, true);
			this.pSprite_ColossalAnticipation = PhantomSpriteFactory.CreateParticleSprite (this.assetMap_VoodooQueen.pParticle_Anticipation_Colossal, this.pPoint_OffScreen, 1f, true, true);

			// The base info text has layer 5 disabled while the free-spin copy keeps it. Both
			// start at once, and fTimeInfotextStarted opens the fade cycle that UpdateGameObjects
			// runs.
			this.pSprite_InfoText = PhantomSpriteFactory.CreateAnimatingAECompSprite (this.assetMap_VoodooQueen.pAEComp_VoodooQueen_InfoText_AECompData.Clone(), this.pPoint_WorldMid, 1f);
			this.pSprite_InfoText.GetAEComp ().SetLayerDisabled (5, true);
			this.pSprite_InfoText.StartAnimation ();
			this.pSprite_FGInfoText = PhantomSpriteFactory.CreateAnimatingAECompSprite (this.assetMap_VoodooQueen.pAEComp_VoodooQueen_InfoText_AECompData.Clone(), this.pPoint_WorldMid, 1f);
			this.pSprite_FGInfoText.StartAnimation ();
			this.fTimeInfotextStarted = PhantomUtil.PhantomGetTimeMS ();

			this.pSprite_FGTallyText = PhantomSpriteFactory.CreateFontSprite (this.assetMap_VoodooQueen.pFont_GameFont, new PhantomPoint (), 1f, string.Empty, fShimmerWidth);

            this.pSprite_TransInParticle = PhantomSpriteFactory.CreateParticleSprite (this.assetMap_VoodooQueen.pParticle_TransInParticles, new PhantomPoint (), 1f, true, true);
			this.pSprite_TransOutParticle = PhantomSpriteFactory.CreateParticleSprite (this.assetMap_VoodooQueen.pParticle_TransOutParticles, new PhantomPoint (), 1f, true, true);

            this.pSprite_TransCrowFeathers = PhantomSpriteFactory.CreateParticleSprite (this.assetMap_VoodooQueen.pParticle_CrowFeathers.Clone(), new PhantomPoint (), 1f, true, true);

            // Created at alpha 0. InitBonusTriggered fades it in for the retrigger round and fades
            // it back out after the composition's duration.
            this.pSprite_Retrigger = PhantomSpriteFactory.CreateAnimatingAECompSprite (this.assetMap_VoodooQueen.pAEComp_Retrigger_AECompData, this.pPoint_WorldMid, 0f);

			// 2D Symbol sprites
			for (i = 0; i < 10; i++) {
                // Slot i serves reel i. Indices 0-4 take the variants without the small or 8-tall
                // suffix, and 5-9 take the small or 8-tall variants. The base and free-spin pay
                // sprites are separate clones, so each keeps its own action queue.
                this.pSprites_BonusLand [i] = PhantomSpriteFactory.CreateParticleSprite (i < 5 ? this.assetMap_VoodooQueen.pParticle_SymBONUS_Land.Clone() : this.assetMap_VoodooQueen.pParticle_SymBONUSsm_Land.Clone(), new PhantomPoint (), 1f, true, true);
                this.pSprites_BonusPay [i] = PhantomSpriteFactory.CreateAnimatingAECompSprite (i < 5 ? this.assetMap_VoodooQueen.pAEComp_SymBONUS_Trigger_AECompData.Clone() : this.assetMap_VoodooQueen.pAEComp_SymBONUS_TriggerSm_AECompData.Clone(), new PhantomPoint (), 1f);
                this.pSprites_APay [i] = PhantomSpriteFactory.CreateParticleSprite (i < 5 ? this.assetMap_VoodooQueen.pParticle_SymA4T_Pay.Clone() : this.assetMap_VoodooQueen.pParticle_SymA8T_Pay.Clone(), new PhantomPoint (), 1f, true, true);
                this.pSprites_BPay [i] = PhantomSpriteFactory.CreateParticleSprite (i < 5 ? this.assetMap_VoodooQueen.pParticle_SymB4T_Pay.Clone() : this.assetMap_VoodooQueen.pParticle_SymB8T_Pay.Clone(), new PhantomPoint (), 1f, true, true);
                this.pSprites_WildPay [i] = PhantomSpriteFactory.CreateParticleSprite (i < 5 ? this.assetMap_VoodooQueen.pParticle_SymWILD_Pay.Clone() : this.assetMap_VoodooQueen.pParticle_SymWILDsm_Pay.Clone(), new PhantomPoint (), 1f, true, true);

                this.pSprites_FGBonusPay [i] = PhantomSpriteFactory.CreateAnimatingAECompSprite (i < 5 ? this.assetMap_VoodooQueen.pAEComp_SymBONUS_Trigger_AECompData.Clone() : this.assetMap_VoodooQueen.pAEComp_SymBONUS_TriggerSm_AECompData.Clone(), new PhantomPoint (), 1f);
                this.pSprites_FGAPay [i] = PhantomSpriteFactory.CreateParticleSprite (i < 5 ? this.assetMap_VoodooQueen.pParticle_SymA4T_Pay.Clone() : this.assetMap_VoodooQueen.pParticle_SymA8T_Pay.Clone(), new PhantomPoint (), 1f, true, true);
                this.pSprites_FGBPay [i] = PhantomSpriteFactory.CreateParticleSprite (i < 5 ? this.assetMap_VoodooQueen.pParticle_SymB4T_Pay.Clone() : this.assetMap_VoodooQueen.pParticle_SymB8T_Pay.Clone(), new PhantomPoint (), 1f, true, true);
                this.pSprites_FGWildPay [i] = PhantomSpriteFactory.CreateParticleSprite (i < 5 ? this.assetMap_VoodooQueen.pParticle_SymWILD_Pay.Clone() : this.assetMap_VoodooQueen.pParticle_SymWILDsm_Pay.Clone(), new PhantomPoint (), 1f, true, true);
			}

		    for (i = 0; i < 5; i++) {
                // Only the five 4-row reels get a wild landing sprite, each centred on that reel's
                // clip rect in set 0.
                this.pSprites_WildLand[i] = PhantomSpriteFactory.CreateParticleSprite(this.assetMap_VoodooQueen.pParticle_ReelWild_Land.Clone(), pNormalSet.GetClipRectForReel(i).Center(), 1f, true, true);
		    }

			// Ten crows each for the intro and the outro, cloned from two different compositions.
			// The loop below places them into layers 2-11 of intro 0 and outro 0.
			for (i = 0; i < this.pSprites_TransInCrows.Length; i++) {
                this.pSprites_TransInCrows[i] = PhantomSpriteFactory.CreateAnimatingAECompSprite(this.assetMap_VoodooQueen.pAEComp_TransCrow_AECompData.Clone(), new PhantomPoint(), 1f);
                this.pSprites_TransOutCrows[i] = PhantomSpriteFactory.CreateAnimatingAECompSprite(this.assetMap_VoodooQueen.pAEComp_TransCrow2_AECompData.Clone(), new PhantomPoint(), 1f);
			}

			// Only composition index 0 gets the feathers (intro layer 0, outro layer 1) and the
			// crows (layers 2-11). Both indices get the transition particle at layer 12 for index
			// 0 or layer 0 for index 1, and both outros get the tally text at layer 18 or 6. The
			// same feather and particle sprites are shared across indices, and the wrapping
			// sprites are created only after the layers are replaced.
			for (i = 0; i < 2; i++) {

				if (i == 0) {
                    this.assetMap_VoodooQueen.pAEComps_FG_Intros[i].ReplaceLayerWithPhantomSprite(0, this.pSprite_TransCrowFeathers, false);
                    this.assetMap_VoodooQueen.pAEComps_FG_Outros[i].ReplaceLayerWithPhantomSprite(1, this.pSprite_TransCrowFeathers, false);
					for (j = 0; j < this.pSprites_TransInCrows.Length; j++) {
                        this.assetMap_VoodooQueen.pAEComps_FG_Intros[i].ReplaceLayerWithPhantomSprite(j+2, this.pSprites_TransInCrows[j], false);
                        this.assetMap_VoodooQueen.pAEComps_FG_Outros[i].ReplaceLayerWithPhantomSprite(j+2, this.pSprites_TransOutCrows[j], false);
					}
				}

                this.assetMap_VoodooQueen.pAEComps_FG_Intros[i].ReplaceLayerWithPhantomSprite(i == 0 ? 12 : 0, this.pSprite_TransInParticle, false);
                this.pSprites_TransIn[i] = PhantomSpriteFactory.CreateAnimatingAECompSprite(this.assetMap_VoodooQueen.pAEComps_FG_Intros[i], this.pPoint_WorldMid, 0f);

                this.assetMap_VoodooQueen.pAEComps_FG_Outros[i].ReplaceLayerWithPhantomSprite(i == 0 ? 12 : 0, this.pSprite_TransOutParticle , false);
                this.assetMap_VoodooQueen.pAEComps_FG_Outros[i].ReplaceLayerWithPhantomSprite(i == 0 ? 18 : 6, this.pSprite_FGTallyText, false);
                this.pSprites_TransOut[i] = PhantomSpriteFactory.CreateAnimatingAECompSprite(this.assetMap_VoodooQueen.pAEComps_FG_Outros[i], this.pPoint_WorldMid, 0f);
			
			}
			
			// Builds the [set][reel][row] grids for rows 1-12. The transfer sprites start off
			// screen at alpha 0, from the base or free-spin composition. The overlays sit on row k
			// of 12-row reel j + 5 in set 0, also at alpha 0.
			for (i = 0; i < 2; i++) {
				this.pSprites_WildTransfer [i] = new PhantomSprite[5][];
				this.pSprites_WildOverlay [i] = new PhantomSprite[5][];

				for (j = 0; j < 5; j++) {
					this.pSprites_WildTransfer [i] [j] = new PhantomSprite[13];
					this.pSprites_WildOverlay [i] [j] = new PhantomSprite[13];
					if (i == 0) {
						// The particle row arrays are allocated only when i is 0, so the second
						// pass replaces their entries with new sprites, and a single particle grid
						// serves both reel sets.
						this.pSprites_WildTransferParticle [j] = new PhantomSprite[13];
					}
					for (k = 1; k <= 12; k++) {
                        this.pSprites_WildTransfer[i][j][k] = PhantomSpriteFactory.CreateAnimatingAECompSprite(i == 0 ? this.assetMap_VoodooQueen.pAEComp_SymWILD_BGTransfer_AECompData.Clone() : this.assetMap_VoodooQueen.pAEComp_SymWILD_FGTransfer_AECompData.Clone(), this.pPoint_OffScreen, 0f);
                        this.pSprites_WildOverlay[i][j][k] = PhantomSpriteFactory.CreateTextureSprite(i == 0 ? this.assetMap_VoodooQueen.pTexture_BGWild : this.assetMap_VoodooQueen.pTexture_FGWild, pNormalSet.GetSymbolMidPosition(j + 5, k), 0f);
                        this.pSprites_WildTransferParticle[j][k] = PhantomSpriteFactory.CreateParticleSprite(this.assetMap_VoodooQueen.pParticle_SymWILD_Transfer.Clone(), pNormalSet.GetSymbolMidPosition(j + 5, k), 1f, true, true);
					}
				}
			}
			#endregion
		}

		/// <summary>
		/// Starts the intro as soon as the assets are ready. The crow interp is zeroed, so no wipe
		/// shows until a transition round fades it up.
		/// </summary>
		public override void InitPostAssetVariables () {
			base.InitPostAssetVariables ();
			this.InitGameIntro ();
			this.bPlayingIntro = true;
            this.pSprite_CrowTransitionInterp.SetFadeLevel(0f);
		}

		/// <summary>
		/// Advances every sprite each frame; a sprite left out here never advances its queued
		/// actions. The crow interp is updated first, so its fade level is current for this frame's
		/// render. The wild transfer and overlay grids are updated only for the active set, while
		/// the shared particle grid is always updated.
		/// </summary>
		public override void UpdateGameObjects () {
            this.pSprite_CrowTransitionInterp.Update();
			base.UpdateGameObjects ();
			float fCurrentTime = PhantomUtil.PhantomGetTimeMS ();
			#region UpdateSprites
			// This is what updates everything - if it is NOT here, it will not update!
			this.pSprite_TransInABonusTimer.Update ();
			this.pSprite_TransInBBonusTimer.Update ();
			this.pSprite_TransOutABonusTimer.Update ();
			this.pSprite_TransOutBBonusTimer.Update ();
			this.pSprite_WildTransferBonusTimer.Update ();
			this.pSprite_IntroTimer.Update ();

			if (this.bShouldUpdateIntro) {
				this.UpdateGameIntro ();
			}
			if (this.pSprite_Intro != null) {
				this.pSprite_Intro.Update ();
				this.pSprite_IntroParticle.Update ();
			}

			// Once the text has been shown for its animation duration plus 5000 ms, it fades out
			// over 1000 ms. 2500 ms after that, it fades back in over 250 ms and restarts. For a
			// 4000 ms animation started at t, the fade-out begins at t + 9000 and the restart at t
			// + 11500. Because bInfotextCanFadeOut starts true, the first branch to fire is the
			// fade-out.
			if (fCurrentTime >= (this.fTimeInfotextFadedOut + 2500f) && !this.bInfotextCanFadeOut) {
				this.pSprite_InfoText.QueueFade (fCurrentTime, 0f, 1f, 250f);
				this.pSprite_InfoText.QueueStartAnimation (fCurrentTime);
				this.pSprite_FGInfoText.QueueFade (fCurrentTime, 0f, 1f, 250f);
				this.pSprite_FGInfoText.QueueStartAnimation (fCurrentTime);
				this.fTimeInfotextStarted = fCurrentTime;
				this.bInfotextCanFadeOut = true;
			}
			if (fCurrentTime >= (this.fTimeInfotextStarted + this.assetMap_VoodooQueen.pAEComp_VoodooQueen_InfoText_AECompData.GetAnimationDuration (-1, -1, -1) + 5000f) && this.bInfotextCanFadeOut) {
				this.pSprite_InfoText.QueueFade (fCurrentTime, 1f, 0f, 1000f);
				this.pSprite_FGInfoText.QueueFade (fCurrentTime, 1f, 0f, 1000f);
				this.fTimeInfotextFadedOut = fCurrentTime;
				this.bInfotextCanFadeOut = false;
			}

			this.pSprite_Sounds.Update ();

			this.pSprite_MainAnticipation.Update ();
			this.pSprite_ColossalAnticipation.Update ();

			this.pSprite_InfoText.Update ();

			this.pSprite_FGInfoText.Update ();

			this.pSprite_ReelFrame.Update ();
			this.pSprite_BGBackground.Update ();

			this.pSprite_AmbientAnimation.Update ();
			this.pSprite_BGReelFrameAmbient.Update ();

			this.Update1DSpriteArray (this.pSprites_BonusLand, 0);
			this.Update1DSpriteArray (this.pSprites_WildLand, 0);

			this.Update1DSpriteArray (this.pSprites_BonusPay, 0);
			this.Update1DSpriteArray (this.pSprites_FGBonusPay, 0);

			this.pSprite_FGReelFrame.Update ();
			this.pSprite_FGBackground.Update ();

			this.pSprite_FGAmbientAnimation.Update ();
			this.pSprite_FGReelFrameAmbient.Update ();

			this.pSprite_Retrigger.Update ();

			this.Update1DSpriteArray (this.pSprites_APay, 0);
			this.Update1DSpriteArray (this.pSprites_BPay, 0);
			this.Update1DSpriteArray (this.pSprites_WildPay, 0);

			this.Update1DSpriteArray (this.pSprites_FGAPay, 0);
			this.Update1DSpriteArray (this.pSprites_FGBPay, 0);
			this.Update1DSpriteArray (this.pSprites_FGWildPay, 0);

			this.Update2DSpriteArray (this.pSprites_WildTransfer [this.GetAppropriateReelSetID()], 0, 1);
			this.Update2DSpriteArray (this.pSprites_WildOverlay [this.GetAppropriateReelSetID()], 0, 1);
			this.Update2DSpriteArray (this.pSprites_WildTransferParticle, 0, 1);

			this.Update1DSpriteArray (this.pSprites_TransIn, 0);
			this.Update1DSpriteArray (this.pSprites_TransOut, 0);
			#endregion
		}

		/// <summary>
		/// Updates the entries from iIStart to the end of the array. Every entry in that span must
		/// be non-null.
		/// </summary>
		private void Update1DSpriteArray (PhantomSprite[] pSprite, int iIStart) {
			int i = 0;
			for (i = iIStart; i < pSprite.Length; i++) {
				pSprite [i].Update ();
			}
		}

		/// <summary>
		/// Skips the first iJStart entries of each inner array. Callers pass 1 because row index 0
		/// of the wild grids is never filled.
		/// </summary>
		private void Update2DSpriteArray (PhantomSprite[][] pSprite, int iIStart, int iJStart) {
			int i = 0;
			int j = 0;
			for (i = iIStart; i < pSprite.Length; i++) {
				for (j = iJStart; j < pSprite [i].Length; j++) {
					pSprite [i] [j].Update ();
				}
			}
		}

		private void Draw1DSpriteArray (PhantomSprite[] pSprite, int iIStart) {
			int i = 0;
			for (i = iIStart; i < pSprite.Length; i++) {
				pSprite [i].Draw ();
			}
		}

		/// <summary>
		/// Draws entry i clipped to reel i's rect in set 0, so an effect on any reel is cut at that
		/// reel's edges. The clip is unset after each sprite so it does not leak into later
		/// drawing.
		/// </summary>
		private void Draw1DSpriteArrayClippedToReels (PhantomSprite[] pSprite, int iIStart) {
			int i = 0;
			for (i = iIStart; i < pSprite.Length; i++) {
				DrawUtils.SetClipRect (this.GetRectForReel (0, i));
				pSprite [i].Draw ();
				DrawUtils.UnSetClipRect ();
			}
		}

		private void Draw2DSpriteArray (PhantomSprite[][] pSprite, int iIStart, int iJStart) {
			int i = 0;
			int j = 0;
			for (i = iIStart; i < pSprite.Length; i++) {
				for (j = iJStart; j < pSprite [i].Length; j++) {
					pSprite [i] [j].Draw ();
				}
			}
		}

		/// <summary>
		/// Clears pending actions first, so nothing queued earlier can restart the effect after the
		/// kill, and then queues the particle kill at fTime.
		/// </summary>
		private void Kill1DSpriteArrayParticles (PhantomSprite[] pSprite, int iIStart, float fTime) {
			int i = 0;
			for (i = iIStart; i < pSprite.Length; i++) {
				pSprite [i].ClearActionsQueue ();
				pSprite [i].QueueKillParticles (fTime);
			}
		}

		/// <summary>
		/// Clears pending actions, queues a stop at fTime and hides the sprite at once by setting
		/// its fade level to 0. Play1DPayAEComp later fades it back to 1 when the effect plays
		/// again.
		/// </summary>
		private void Kill1DSpriteArrayAEComps (PhantomSprite[] pSprite, int iIStart, float fTime) {
			int i = 0;
			for (i = iIStart; i < pSprite.Length; i++) {
				pSprite [i].ClearActionsQueue ();
				pSprite [i].QueueStopAnimation (fTime);
				pSprite [i].SetFadeLevel (0f);
			}
		}

		/// <summary>
		/// Draws the base background or the free-spin background, depending on IsDoingFreeSpins.
		/// </summary>
		public override void RenderReelPlateLayer () {
			base.RenderReelPlateLayer ();
			if (!this.IsDoingFreeSpins) {
				this.pSprite_BGBackground.Draw ();
			} else {
				this.pSprite_FGBackground.Draw ();
			}
		}

		public override void RenderPreSymbolLayer () {
			base.RenderPreSymbolLayer ();
			if (!this.IsDoingFreeSpins) {
				this.pSprite_AmbientAnimation.Draw ();
			} else {
				this.pSprite_FGAmbientAnimation.Draw ();
			}
		}

		/// <summary>
		/// Draws the effects over the symbols for the current mode. The reel frame is skipped while
		/// that mode is being wiped away (trans-out in base mode, trans-in in free-spin mode),
		/// because RenderPaylineOverlayLayer then draws the frame clipped. Landing, info text,
		/// anticipation and the active set's wild transfer sprites follow the mode-specific pay
		/// effects.
		/// </summary>
		public override void RenderSymbolOverlayLayer () {
			base.RenderSymbolOverlayLayer ();
			if (!this.IsDoingFreeSpins) {
				if (!this.bDoingTransOut) {
                    this.pSprite_ReelFrame.Draw();
				}
				this.Draw1DSpriteArrayClippedToReels (this.pSprites_APay, 0);
				this.Draw1DSpriteArrayClippedToReels (this.pSprites_BPay, 0);
				this.Draw2DSpriteArray (this.pSprites_WildOverlay [0], 0, 1);
				this.Draw1DSpriteArray (this.pSprites_WildPay, 0);
			} else {
				if (!this.bDoingTransIn) {
					this.pSprite_FGReelFrame.Draw ();
				}
				this.Draw1DSpriteArrayClippedToReels (this.pSprites_FGAPay, 0);
				this.Draw1DSpriteArrayClippedToReels (this.pSprites_FGBPay, 0);
				this.Draw2DSpriteArray (this.pSprites_WildOverlay [1], 0, 1);
				this.Draw1DSpriteArray (this.pSprites_FGWildPay, 0);
			}
			this.Draw1DSpriteArrayClippedToReels (this.pSprites_BonusLand, 0);
			this.Draw1DSpriteArray (this.pSprites_WildLand, 0);
			if (!this.IsDoingFreeSpins) {
				this.pSprite_InfoText.Draw ();
			} else {
				this.pSprite_FGInfoText.Draw ();
			}
			this.pSprite_MainAnticipation.Draw ();
			this.pSprite_ColossalAnticipation.Draw ();
			this.Draw2DSpriteArray (this.pSprites_WildTransfer [this.GetAppropriateReelSetID()], 0, 1);
			this.Draw2DSpriteArray (this.pSprites_WildTransferParticle, 0, 1);
		}

		/// <summary>
		/// During a transition, redraws the incoming scene (the free set on trans-in, the normal
		/// set on trans-out) inside a clip rect driven by the crow interp fade level f. On trans-in
		/// the rect starts at x = 1 - f with width f - 0.001, so f = 0.25 shows the strip from x
		/// 0.75. On trans-out it starts at x 0 with width 1 - 1.2f, which is non-positive until f
		/// drops below about 0.83 and full width at f = 0.
		/// </summary>
		public override void RenderPaylineOverlayLayer () {
			base.RenderPaylineOverlayLayer ();
			int i = 0;
			int j = 0;
			HydraReelSet pNormalSet = this.GetReelSet(0);
			HydraReelSet pFreeSet = this.GetReelSet(1);

			if (this.bDoingTransIn || this.bDoingTransOut) {
				
				float fInterp = this.pSprite_CrowTransitionInterp.GetFadeLevel();
				HydraReelSet pWhichSet = this.bDoingTransOut ? pNormalSet : pFreeSet;
				PhantomSprite pBackground = this.bDoingTransOut ? this.pSprite_BGBackground : this.pSprite_FGBackground;
				PhantomSprite pAmbientAnim = this.bDoingTransOut ? this.pSprite_AmbientAnimation : this.pSprite_FGAmbientAnimation;
				PhantomSprite pReelFrame = this.bDoingTransOut ? this.pSprite_ReelFrame : this.pSprite_FGReelFrame;
				PhantomSprite pInfotext = this.bDoingTransOut ? this.pSprite_InfoText : this.pSprite_FGInfoText;
				
				PhantomRect pClipRect = new PhantomRect (this.bDoingTransOut ? 0f : 1f - fInterp, 0f, this.bDoingTransOut ? 1f - (fInterp * 1.2f) : fInterp - 0.001f, 1f);
				DrawUtils.SetClipRect (pClipRect);

				pBackground.Draw ();
				pAmbientAnim.Draw ();

				// Every row from 1 to the reel's visible row count is drawn on all ten reels of
				// the chosen set, so the reels themselves appear inside the clipped scene.
				for (i = 0; i < 10; i++) {
					for (j = 1; j <= pWhichSet.GetNumberOfVisibleRowsForReel (i); j++) {
						pWhichSet.GetHydraSymbolImage (i, j).Draw ();
					}
				}
				
				pReelFrame.Draw ();
				pInfotext.Draw ();

				DrawUtils.UnSetClipRect ();
			}
			// The bonus pay effects for the current mode are drawn here, after the payline layer,
			// so they sit above it.
			if (!this.IsDoingFreeSpins) {
				this.Draw1DSpriteArrayClippedToReels (this.pSprites_BonusPay, 0);
			} else {
				this.Draw1DSpriteArrayClippedToReels (this.pSprites_FGBonusPay, 0);
			}
		}

		/// <summary>
		/// The intro sprites are drawn only until UpdateGameIntro sets pSprite_Intro to null. The
		/// intro particle is guarded by the same check because it is never set to null itself.
		/// </summary>
		public override void RenderGameOverlay () {
			base.RenderGameOverlay ();
			if (this.pSprite_Intro != null) {
				this.pSprite_Intro.Draw ();
				this.pSprite_IntroParticle.Draw ();
			}
			this.pSprite_Retrigger.Draw ();
			this.Draw1DSpriteArray (this.pSprites_TransIn, 0);
			this.Draw1DSpriteArray (this.pSprites_TransOut, 0);
		}

		protected override void PostSpinCleanup () {
			base.PostSpinCleanup ();
			this.KillLandingParticlesAndAEComps (PhantomUtil.PhantomGetTimeMS ());
		}

		/// <summary>
		/// Runs before each spin. It clears the bonus and wild tallies and the anticipation and
		/// retrigger flags, ends the intro state, clears bWildIsAlsoABonus for the active set only,
		/// and stops the pay and landing effects.
		/// </summary>
		protected override void ResetSpinBasedVariables () {
			base.ResetSpinBasedVariables ();
			float fTime = PhantomUtil.PhantomGetTimeMS ();
			int i = 0;

			this.iBonusCount = 0;
			this.iWildCount = 0;
			this.m_bDoingAnticipation = false;
			this.bPlayingIntro = false;
			this.bHasRetriggered = false;
			for (i = 0; i < 5; i++) {
				this.bWildIsAlsoABonus [this.GetAppropriateReelSetID()] [i] = false;
			}

			this.KillPayParticlesAndAEComps (fTime);
			this.KillLandingParticlesAndAEComps (fTime);
		}

		/// <summary>
		/// Stops the pay effects for both modes, then hides the active set's wild overlays on rows
		/// 1-12 of reels 0-4.
		/// </summary>
		private void KillPayParticlesAndAEComps (float fTime) {
			int i = 0;
			int j = 0;
			// Normal symbol win particles
			this.Kill1DSpriteArrayAEComps (this.pSprites_BonusPay, 0, fTime);
			this.Kill1DSpriteArrayParticles (this.pSprites_APay, 0, fTime);
			this.Kill1DSpriteArrayParticles (this.pSprites_BPay, 0, fTime);
			this.Kill1DSpriteArrayParticles (this.pSprites_WildPay, 0, fTime);
			// Free Spins symbol win particles
			this.Kill1DSpriteArrayAEComps (this.pSprites_FGBonusPay, 0, fTime);
			this.Kill1DSpriteArrayParticles (this.pSprites_FGAPay, 0, fTime);
			this.Kill1DSpriteArrayParticles (this.pSprites_FGBPay, 0, fTime);
			this.Kill1DSpriteArrayParticles (this.pSprites_FGWildPay, 0, fTime);
			// Wild symbol win overlay sprites
			for (i = 4; i >= 0; i--) {
				for (j = 1; j <= 12; j++) {
					this.pSprites_WildOverlay [this.GetAppropriateReelSetID()] [i] [j].SetFadeLevel (0f);
				}
			}
		}

		private void KillLandingParticlesAndAEComps (float fTime) {
			this.Kill1DSpriteArrayParticles (this.pSprites_BonusLand, 0, fTime);
			this.Kill1DSpriteArrayParticles (this.pSprites_WildLand, 0, fTime);
		}

		/// <summary>
		/// Skips the spin animation. After spinning the active sets, it fires each active set's
		/// HandleReelLandedEvent and each reel's insta handler in reel order, then runs
		/// SetupPostSpinVariables. The order matters because the landing logic counts bonus reels
		/// as they arrive.
		/// </summary>
		public override void InstaSpinReels (bool bBroadcastSpinStarted) {
			if (bBroadcastSpinStarted) {
				// The free-spin flag in the broadcast is true during free spins or whenever the
				// spin was not paid for.
				SlotEventDispatcher.Broadcast (new SlotEventSpinStarted (this.m_iPaylinesBetCount, this.m_iNumberOfPaylines, this.m_iBetPerLine, this.m_iMaxBetPerLine, this.GetTotalBetAmount (true), this.GetMaxTotalBetAmount (true), (this.IsDoingFreeSpins || !this.PaidForSpin ()), this.GetTotalFeatureBet (), this.m_iLinesPerBet));
			}
			this.SpinActiveReels ();
			for (int i = 0; i < this.pListReelSets.Size (); i++) {
                if (this.pListReelSets[i].GetIsActive())
                {
                    for (int j = 0; j < this.pListReelSets[i].GetNumberOfReels(); j++)
                    {
					    this.pListReelSets [i].HandleReelLandedEvent (j);
					    this.pListReelSets [i].GetReel (j).InstaSpinHandleReelLandedEvent (j);
				    }
                }
			}
			this.SetupPostSpinVariables ();
		}

		/// <summary>
		/// Called once per reel as it lands, in order 0-9. It positions and starts the landing
		/// effects, positions the tall-symbol pay effects that HandleShowWinningLine later starts,
		/// counts bonus reels, and chains the stop of the next reel, delaying it with anticipation
		/// once two bonus reels have landed.
		/// </summary>
		public override void HandleReelLandedEvent (int reelSetID, int reelID) {
			base.HandleReelLandedEvent (reelSetID, reelID);
			int i = 0;
			float fCurrentTime = PhantomUtil.PhantomGetTimeMS ();
			HydraReelSet pSet = this.GetReelSet (reelSetID);
			// True only for reel 9 of a 10-reel set, where there is no next reel to stop.
			bool bIsTheLastReel = reelID + 1 >= pSet.GetNumberOfReels ();

			#region LandingSymbols

			// Regular Bonus symbols
			if (pSet.GetNumberOfSymbolsOnReel (reelID, 17) + pSet.GetNumberOfSymbolsOnReel (reelID, 48) + pSet.GetNumberOfSymbolsOnReel (reelID, 18) + pSet.GetNumberOfSymbolsOnReel (reelID, 49) > 0) {
				// There is no landing effect or sound on reel 7 while no bonus has landed yet, or
				// on reel 9 while fewer than two have landed. Otherwise the first bonus piece
				// found in row order places the landing and pay sprites, the landing starts 350 ms
				// later, and the trigger sample indexed by the count so far plays after 150 ms.
				// Only after that does iBonusCount rise.
				if (!(reelID == 7 && this.iBonusCount == 0) && !(reelID == 9 && this.iBonusCount == 0) && !(reelID == 9 && this.iBonusCount == 1)) {
					for (i = 1; i <= pSet.GetNumberOfVisibleRowsForReel (reelID); i++) {
						if (this.IsBonusSymbol (pSet.GetSymbolImageIndex (reelID, i))) {
							// Top pieces (17, 48) shift the sprite by plus half a piece height and
							// bottom pieces (18, 49) by minus half. The normal or colossal height
							// is used to match the reel, so with a height of 100 the shift is 50.
							if (pSet.GetSymbolImageIndex (reelID, i) == 17) {
								this.Set2TallMidPosition (this.pSprites_BonusLand [reelID], pSet, reelID, i, true, this.fNormalSymbolHeight);
								this.Set2TallMidPosition (this.IsDoingFreeSpins ? this.pSprites_FGBonusPay [reelID] : this.pSprites_BonusPay [reelID], pSet, reelID, i, true, this.fNormalSymbolHeight);
							} 
							else if (pSet.GetSymbolImageIndex (reelID, i) == 48) {
								this.Set2TallMidPosition (this.pSprites_BonusLand [reelID], pSet, reelID, i, true, this.fColossalSymbolHeight);
								this.Set2TallMidPosition (this.IsDoingFreeSpins ? this.pSprites_FGBonusPay [reelID] : this.pSprites_BonusPay [reelID], pSet, reelID, i, true, this.fColossalSymbolHeight);
							} 
							else if (pSet.GetSymbolImageIndex (reelID, i) == 18) {
								this.Set2TallMidPosition (this.pSprites_BonusLand [reelID], pSet, reelID, i, false, this.fNormalSymbolHeight);
								this.Set2TallMidPosition (this.IsDoingFreeSpins ? this.pSprites_FGBonusPay [reelID] : this.pSprites_BonusPay [reelID], pSet, reelID, i, false, this.fNormalSymbolHeight);
							} 
							else if (pSet.GetSymbolImageIndex (reelID, i) == 49) {
								this.Set2TallMidPosition (this.pSprites_BonusLand [reelID], pSet, reelID, i, false, this.fColossalSymbolHeight);
								this.Set2TallMidPosition (this.IsDoingFreeSpins ? this.pSprites_FGBonusPay [reelID] : this.pSprites_BonusPay [reelID], pSet, reelID, i, false, this.fColossalSymbolHeight);
							}
							this.pSprites_BonusLand [reelID].QueueStartAnimation (fCurrentTime + 350f);
							break;
						}
					}
					this.pSprite_Sounds.QueuePlaySound (fCurrentTime + 150f, this.assetMap_VoodooQueen.pSamples_VQBonusTrigs [this.iBonusCount]);
					this.iBonusCount++;
				}
			}

			// A Symbols
			if (pSet.GetNumberOfSymbolsOnReel (reelID, 1) + pSet.GetNumberOfSymbolsOnReel (reelID, 24) + pSet.GetNumberOfSymbolsOnReel (reelID, 4) + pSet.GetNumberOfSymbolsOnReel (reelID, 31) > 0) {
				// Only the first piece (1, 24) or the last piece (4, 31) places the pay sprite;
				// middle pieces are passed over. The first match in row order ends the search, so
				// a reel showing both ends of a stack uses the upper row.
				for (i = 1; i <= pSet.GetNumberOfVisibleRowsForReel (reelID); i++) {
					if (this.IsASymbol(pSet.GetSymbolImageIndex(reelID, i))) {
						if (pSet.GetSymbolImageIndex (reelID, i) == 1) {
							this.Set4TallMidPosition (this.IsDoingFreeSpins ? this.pSprites_FGAPay [reelID] : this.pSprites_APay [reelID], pSet, reelID, i, true, this.fNormalSymbolHeight);
							break;
						} 
						else if (pSet.GetSymbolImageIndex (reelID, i) == 4) {
							this.Set4TallMidPosition (this.IsDoingFreeSpins ? this.pSprites_FGAPay [reelID] : this.pSprites_APay [reelID], pSet, reelID, i, false, this.fNormalSymbolHeight);
							break;
						}
						else if (pSet.GetSymbolImageIndex (reelID, i) == 24) {
							this.Set8TallMidPosition (this.IsDoingFreeSpins ? this.pSprites_FGAPay [reelID] : this.pSprites_APay [reelID], pSet, reelID, i, true, this.fColossalSymbolHeight);
							break;
						} 
						else if (pSet.GetSymbolImageIndex (reelID, i) == 31) {
							this.Set8TallMidPosition (this.IsDoingFreeSpins ? this.pSprites_FGAPay [reelID] : this.pSprites_APay [reelID], pSet, reelID, i, false, this.fColossalSymbolHeight);
							break;
						} 
					}
				}
			}

			// B Symbols
			if (pSet.GetNumberOfSymbolsOnReel (reelID, 5) + pSet.GetNumberOfSymbolsOnReel (reelID, 32) + pSet.GetNumberOfSymbolsOnReel (reelID, 8) + pSet.GetNumberOfSymbolsOnReel (reelID, 39) > 0) {
				for (i = 1; i <= pSet.GetNumberOfVisibleRowsForReel (reelID); i++) {
					if (this.IsBSymbol(pSet.GetSymbolImageIndex(reelID, i))) {
						if (pSet.GetSymbolImageIndex (reelID, i) == 5) {
							this.Set4TallMidPosition (this.IsDoingFreeSpins ? this.pSprites_FGBPay [reelID] : this.pSprites_BPay [reelID], pSet, reelID, i, true, this.fNormalSymbolHeight);
							break;
						} 
						else if (pSet.GetSymbolImageIndex (reelID, i) == 8) {
							this.Set4TallMidPosition (this.IsDoingFreeSpins ? this.pSprites_FGBPay [reelID] : this.pSprites_BPay [reelID], pSet, reelID, i, false, this.fNormalSymbolHeight);
							break;
						}
						else if (pSet.GetSymbolImageIndex (reelID, i) == 32) {
							this.Set8TallMidPosition (this.IsDoingFreeSpins ? this.pSprites_FGBPay [reelID] : this.pSprites_BPay [reelID], pSet, reelID, i, true, this.fColossalSymbolHeight);
							break;
						} 
						else if (pSet.GetSymbolImageIndex (reelID, i) == 39) {
							this.Set8TallMidPosition (this.IsDoingFreeSpins ? this.pSprites_FGBPay [reelID] : this.pSprites_BPay [reelID], pSet, reelID, i, false, this.fColossalSymbolHeight);
							break;
						} 
					}
				}
			}

			// Wild symbol wilds trigger
			if (pSet.GetNumberOfSymbolsOnReel (reelID, 0) == 4) {
				this.pSprites_WildLand [reelID].QueueStartAnimation (fCurrentTime + 350f);
				this.pSprite_Sounds.QueuePlaySound (fCurrentTime + 150f, this.assetMap_VoodooQueen.pSamples_VQWildStackTrigs [this.iWildCount]);
				this.iWildCount++;
			}
			#endregion

			#region Anticipation
			// With two or more bonus reels counted, landing reel 3, 4, 6 or 8 starts anticipation
			// on reel 4, 5, 7 or 9 respectively.
			if (this.iBonusCount >= 2 && (reelID == 3 || reelID == 4 || reelID == 6 || reelID == 8)) {
				this.DoReelAnticipation (reelID + 1);
			}
			// Reels stop in a chain: each landing stops the next reel at once unless anticipation
			// is active, except that reels 6 and 8 always follow reels 5 and 7 at once. For
			// example, with two bonus reels by reel 3, reel 4 waits 1500 ms, reel 5 also waits
			// 1500 ms, reel 6 stops at once after 5, and reel 7 waits again.
			if ((!bIsTheLastReel && !this.m_bDoingAnticipation) || reelID == 5 || reelID == 7) {
				pSet.StopReel (reelID + 1, 0f);
			}
			// After reel 9 lands, both anticipation effects are parked off screen and the
			// anticipation sound is stopped.
			if (bIsTheLastReel) {
				this.pSprite_MainAnticipation.SetMidPosition (this.pPoint_OffScreen);
				this.pSprite_ColossalAnticipation.SetMidPosition (this.pPoint_OffScreen);
				this.pSprite_Sounds.QueueStopSound (fCurrentTime, this.assetMap_VoodooQueen.pSample_VQAnticipation);
			}
			#endregion
		}

		/// <summary>
		/// Does nothing during a skill stop, which leaves m_bDoingAnticipation false so the caller
		/// stops the next reel at once. Reels below 5 use the main effect centred on reel 4,
		/// whatever iReel is; reels 5-9 use the colossal effect centred on that reel. The reel
		/// stops 1500 ms late, and the sound starts only on the first call in a spin.
		/// </summary>
		private void DoReelAnticipation (int iReel) {
			if (this.m_bDoingSkillStop) {
				return;
			}
			float fTime = PhantomUtil.PhantomGetTimeMS ();
			if (iReel < 5) {
				this.pSprite_MainAnticipation.SetMidPosition (this.GetReelSet (this.GetAppropriateReelSetID()).GetClipRectForReel (4).Center ());
				this.pSprite_MainAnticipation.QueueStartAnimation (fTime);
			} 
			else {
				this.pSprite_MainAnticipation.SetMidPosition (this.pPoint_OffScreen);
				this.pSprite_ColossalAnticipation.SetMidPosition (this.GetReelSet (this.GetAppropriateReelSetID()).GetClipRectForReel (iReel).Center ());
				this.pSprite_ColossalAnticipation.QueueStartAnimation (fTime);
			}
			this.GetReelSet (this.GetAppropriateReelSetID()).StopReel (iReel, 1500f);
			if (!this.m_bDoingAnticipation) {
                this.pSprite_Sounds.QueuePlaySound(fTime, this.assetMap_VoodooQueen.pSample_VQAnticipation);
			}
			this.m_bDoingAnticipation = true;
		}

		// Positioning helpers for colossal symbols

		private void Set2TallMidPosition (PhantomSprite pSprite, HydraReelSet pSet, int iReel, int iRow, bool bIsTheTop, float fHeightToUse) {
			if (bIsTheTop) { 
				pSprite.SetMidPositionXY (pSet.GetSymbolMidPosition (iReel, iRow).x, pSet.GetSymbolMidPosition (iReel, iRow).y + (fHeightToUse * 0.5f));
			}
			else {
				pSprite.SetMidPositionXY (pSet.GetSymbolMidPosition (iReel, iRow).x, pSet.GetSymbolMidPosition (iReel, iRow).y - (fHeightToUse * 0.5f));
			}
		}

		/// <summary>
		/// A shift of 1.5 piece heights from the first or last piece reaches the middle of a
		/// four-piece stack. With a height of 100, the sprite sits 150 from piece 1 or piece 4.
		/// </summary>
		private void Set4TallMidPosition (PhantomSprite pSprite, HydraReelSet pSet, int iReel, int iRow, bool bIsTheTop, float fHeightToUse) {
			if (bIsTheTop) {
				pSprite.SetMidPositionXY (pSet.GetSymbolMidPosition (iReel, iRow).x, pSet.GetSymbolMidPosition (iReel, iRow).y + (fHeightToUse * 1.5f));
			}
			else {
				pSprite.SetMidPositionXY (pSet.GetSymbolMidPosition (iReel, iRow).x, pSet.GetSymbolMidPosition (iReel, iRow).y - (fHeightToUse * 1.5f));
			}
		}

		/// <summary>
		/// A shift of 3.5 piece heights from the first or last piece reaches the middle of an
		/// eight-piece stack. With a colossal height of 80, the sprite sits 280 from piece 24 or
		/// 31.
		/// </summary>
		private void Set8TallMidPosition (PhantomSprite pSprite, HydraReelSet pSet, int iReel, int iRow, bool bIsTheTop, float fHeightToUse) {
			if (bIsTheTop) {
				pSprite.SetMidPositionXY (pSet.GetSymbolMidPosition (iReel, iRow).x, pSet.GetSymbolMidPosition (iReel, iRow).y + (fHeightToUse * 3.5f));
			}
			else {
				pSprite.SetMidPositionXY (pSet.GetSymbolMidPosition (iReel, iRow).x, pSet.GetSymbolMidPosition (iReel, iRow).y - (fHeightToUse * 3.5f));
			}
		}


		/// <summary>
		/// Runs for each winning line shown in the cycle. It first stops all pay effects. For a
		/// line win it plays the A, B or wild effect on each winning reel; for a scatter or
		/// specific-symbol win it plays the bonus effect on each bonus symbol of interest. The
		/// effect arrays are chosen by IsDoingFreeSpins.
		/// </summary>
		protected override void HandleShowWinningLine (SlotEvent e) {
			base.HandleShowWinningLine (e);
			int i = 0;
			int iReelSetID = this.GetAppropriateReelSetID();
			int[] piPaylineShape;
			int iEndI;
			float fTime = PhantomUtil.PhantomGetTimeMS ();

			SlotEventShowWinningLine pEvent = e as SlotEventShowWinningLine;
            SlotSymbolPosition pPosition;
			HydraReelSet pSelectedReelSet = GetReelSet(iReelSetID);
			WinningLineInfo pWinningLine = pEvent.winningLines.At (pEvent.currentShowingIndex);
			
			this.KillPayParticlesAndAEComps (fTime);
			
			if (pWinningLine.winningLineType == WinningLineTypes.LINE) {
				piPaylineShape = pSelectedReelSet.GetPaylineShape (pWinningLine.paylineIndex);
				// Payline indices divisible by 4 run on reels 0-4, and all the others start at
				// reel 5. For example, index 8 with 3 winning symbols covers reels 0-2, while
				// index 9 with 3 covers reels 5-7. The row comes from shape entry i - iEndI.
				iEndI = pWinningLine.paylineIndex % 4 == 0 ? 0 : 5;
				for (i = iEndI; i < pWinningLine.winningSymbolCount + iEndI; i++) {
                    pPosition = new SlotSymbolPosition(i, piPaylineShape[i - iEndI]);

					if (this.IsASymbol(pSelectedReelSet.GetHydraSymbolImage(pPosition.reel, pPosition.row).GetIndex())) {
                        this.Play1DPayParticles(fTime, this.IsDoingFreeSpins ? this.pSprites_FGAPay : this.pSprites_APay, pPosition, pSelectedReelSet);
					}
                    else if (this.IsBSymbol(pSelectedReelSet.GetHydraSymbolImage(pPosition.reel, pPosition.row).GetIndex()))
                    {
                        this.Play1DPayParticles(fTime, this.IsDoingFreeSpins ? this.pSprites_FGBPay : this.pSprites_BPay, pPosition, pSelectedReelSet);
					}
                    else if (this.IsWildSymbol(pSelectedReelSet.GetHydraSymbolImage(pPosition.reel, pPosition.row).GetIndex()) || ((pPosition.reel >= 5) && this.bWildIsAlsoABonus[iReelSetID][pPosition.reel - 5]))
                    {
                        if (pPosition.reel >= 5)
                        {
                            this.pSprites_WildOverlay[this.IsDoingFreeSpins ? 1 : 0][pPosition.reel - 5][pPosition.row].QueueFade(fTime, 0f, 1f, 0f);
                            this.pSprites_WildOverlay[this.IsDoingFreeSpins ? 1 : 0][pPosition.reel - 5][pPosition.row].QueueFade(fTime + 1500f, 1f, 0f, 0f);
						}

                        (IsDoingFreeSpins ? this.pSprites_FGWildPay[pPosition.reel] : this.pSprites_WildPay[pPosition.reel]).SetMidPosition(pSelectedReelSet.GetSymbolMidPosition(pPosition.reel, pPosition.row));
                        this.Play1DPayParticles(fTime, this.IsDoingFreeSpins ? this.pSprites_FGWildPay : this.pSprites_WildPay, pPosition, pSelectedReelSet);
					}
				}
			}
			
			else if (pWinningLine.winningLineType == WinningLineTypes.SPECIFIC_SYMBOLS || pWinningLine.winningLineType == WinningLineTypes.SCATTER) {
                
                for (i = 0; i < pWinningLine.winningSymbolCount; i++)
                {
                    pPosition = pWinningLine.symbolsOfInterest[i];
					if (this.IsBonusSymbol(pSelectedReelSet.GetSymbolImageIndex(pPosition.reel, pPosition.row))) {
                        this.Play1DPayAEComp(fTime, this.IsDoingFreeSpins ? this.pSprites_FGBonusPay : this.pSprites_BonusPay, pPosition, pSelectedReelSet);
					}
				}
			}
		}

        /// <summary>
        /// There is one sprite per reel, indexed by ssp.reel, so two winning positions on one reel
        /// restart the same effect. The effect runs for 1500 ms. ssp.row and pSet are not read, so
        /// the position comes from whatever the landing handler or the wild branch set.
        /// </summary>
        private void Play1DPayParticles(float fTime, PhantomSprite[] pSprites, SlotSymbolPosition ssp, HydraReelSet pSet)
        {
            pSprites[ssp.reel].QueueStartAnimation(fTime);
            pSprites[ssp.reel].QueueStopAnimation(fTime + 1500f);
		}

        /// <summary>
        /// Shows the composition instantly, plays it for 1300 ms and then hides it instantly, so
        /// the sprite is visible only while it animates.
        /// </summary>
        private void Play1DPayAEComp(float fTime, PhantomSprite[] pSprites, SlotSymbolPosition ssp, HydraReelSet pSet)
        {
            pSprites[ssp.reel].QueueFade(fTime, 0f, 1f, 0f);
            pSprites[ssp.reel].QueueStartAnimation(fTime);
            pSprites[ssp.reel].QueueStopAnimation(fTime + 1300f);
            pSprites[ssp.reel].QueueFade(fTime + 1300f, 1f, 0f, 0f);
		}

		/// <summary>
		/// Adds the free-spin cheat and five custom buttons. The free-spin cheat's reel stops are
		/// computed once here, at init.
		/// </summary>
		protected override void InitCheatWindow () {
			base.InitCheatWindow ();
			this.GenerateFreeSpinsCheat ();
			pCheatWindow.AddCustomCheat("A Symbols", new HydraPhantomButton.HandleButtonEvent(this.CheatASymbol), true);
			pCheatWindow.AddCustomCheat("B Symbols", new HydraPhantomButton.HandleButtonEvent(this.CheatBSymbol), true);
			pCheatWindow.AddCustomCheat("Wild Symbols", new HydraPhantomButton.HandleButtonEvent(this.CheatWildSymbol), true);
			pCheatWindow.AddCustomCheat("Wild Symbols + FS", new HydraPhantomButton.HandleButtonEvent(this.CheatWildBonusSymbol), true);
			pCheatWindow.AddCustomCheat("Set Free Spins to 1", new HydraPhantomButton.HandleButtonEvent(this.CheatKillFreeSpins), true);
		}

		/// <summary>
		/// Builds one stop per reel for each set, landing bonus type 17 on reels 0-4 and type 48 on
		/// reels 5-9, which gives ten bonus reels in all.
		/// </summary>
		private void GenerateFreeSpinsCheat () {
			int i = 0;
			int[][][] iaTable = new int[2][][];
			int j = 0;
			for (j = 0; j < 2; j++) {
				iaTable [j] = new int[10][];
				for (i = 0; i < 10; i++) {
					iaTable [j] [i] = new int[1];
					if (i < 5) {
						iaTable [j] [i] [0] = this.GetReelSet (j).GetReel (i).GetRandomReelStopForDesiredLandingSymbol (17);
					} 
					else {
						iaTable [j] [i] [0] = this.GetReelSet (j).GetReel (i).GetRandomReelStopForDesiredLandingSymbol (48);
					}
				}
			}
			pCheatWindow.ActivateFreeSpinCheat (iaTable);
		}

		/// <summary>
		/// Picks a random stop on the active set that lands type 1 on reels 0-4 and type 24 on
		/// reels 5-9, moves each reel there and hands the table to the set as its cheat. The other
		/// symbol cheats below follow the same steps with different types.
		/// </summary>
		private void CheatASymbol (ButtonEvent e) {
			int i;
			int[][] iaTable = new int[10][];
			HydraReelSet pSet = this.GetReelSet (this.GetAppropriateReelSetID());
			for (i = 0; i < pSet.GetNumberOfReels(); i++) {
				iaTable [i] = new int[1];
				if (i < 5) {
					iaTable [i] [0] = pSet.GetReel (i).GetRandomReelStopForDesiredLandingSymbol (1);
				} 
				else {
					iaTable [i] [0] = pSet.GetReel (i).GetRandomReelStopForDesiredLandingSymbol (24);
				}
				pSet.GetReel (i).SetReelPosition (iaTable [i] [0]);
			}
			pSet.CheatAllReels (iaTable);
			pSet.SetReelsToCheat ();
		}

		/// <summary>
		/// Uses type 5 on the 4-row reels and type 32 on the 12-row reels.
		/// </summary>
		private void CheatBSymbol (ButtonEvent e) {
			int i;
			int[][] iaTable = new int[10][];
			HydraReelSet pSet = this.GetReelSet (this.GetAppropriateReelSetID());
			for (i = 0; i < pSet.GetNumberOfReels(); i++) {
				iaTable [i] = new int[1];
				if (i < 5) {
					iaTable [i] [0] = pSet.GetReel (i).GetRandomReelStopForDesiredLandingSymbol (5);
				} 
				else {
					iaTable [i] [0] = pSet.GetReel (i).GetRandomReelStopForDesiredLandingSymbol (32);
				}
				pSet.GetReel (i).SetReelPosition (iaTable [i] [0]);
			}
			pSet.CheatAllReels (iaTable);
			pSet.SetReelsToCheat ();
		}

		/// <summary>
		/// Uses wild type 0 on the 4-row reels and wild type 23 on the 12-row reels.
		/// </summary>
		private void CheatWildSymbol (ButtonEvent e) {
			int i;
			int[][] iaTable = new int[10][];
			HydraReelSet pSet = this.GetReelSet (this.GetAppropriateReelSetID());
			for (i = 0; i < pSet.GetNumberOfReels(); i++) {
				iaTable [i] = new int[1];
				if (i < 5) {
					iaTable [i] [0] = pSet.GetReel (i).GetRandomReelStopForDesiredLandingSymbol (0);
				} 
				else {
					iaTable [i] [0] = pSet.GetReel (i).GetRandomReelStopForDesiredLandingSymbol (23);
				}
				pSet.GetReel (i).SetReelPosition (iaTable [i] [0]);
			}
			pSet.CheatAllReels (iaTable);
			pSet.SetReelsToCheat ();
		}

		/// <summary>
		/// Combines wild type 0 on the 4-row reels with bonus type 48 on the 12-row reels, so any
		/// wild transfer that triggers lands on reels holding bonus pieces.
		/// </summary>
		private void CheatWildBonusSymbol (ButtonEvent e) {
			int i;
			int[][] iaTable = new int[10][];
			HydraReelSet pSet = this.GetReelSet (this.GetAppropriateReelSetID());
			for (i = 0; i < pSet.GetNumberOfReels(); i++) {
				iaTable [i] = new int[1];
				if (i < 5) {
					iaTable [i] [0] = pSet.GetReel (i).GetRandomReelStopForDesiredLandingSymbol (0);
				} 
				else {
					iaTable [i] [0] = pSet.GetReel (i).GetRandomReelStopForDesiredLandingSymbol (48);
				}
				pSet.GetReel (i).SetReelPosition (iaTable [i] [0]);
			}
			pSet.CheatAllReels (iaTable);
			pSet.SetReelsToCheat ();
		}

		/// <summary>
		/// Has no effect outside free spins. During free spins it sets the remaining count to 1, so
		/// the next spin is the last one.
		/// </summary>
		private void CheatKillFreeSpins (ButtonEvent e) {
			if (this.IsDoingFreeSpins) {
				this.SetNumberOfFreeSpins (1);
			}
		}
		#endregion 

		#region overriden functions from HydraSlotGame
		/// <summary>
		/// Opening the paycharts hides the base reel frame, and closing them restores it; the
		/// free-spin frame is left as it is.
		/// </summary>
		public override void HandleOpenPaycharts () {
			base.HandleOpenPaycharts ();
			this.assetMap_HydraBase.pSample_ButtonClick.Play ();
			this.pSprite_ReelFrame.SetFadeLevel (0f);
		}

		public override void HandleClosePaycharts (SlotEvent e) {
			base.HandleClosePaycharts (e);
			this.assetMap_HydraBase.pSample_ButtonClick.Play ();
			this.pSprite_ReelFrame.SetFadeLevel (1f);
		}

		public override void HandleNextPaychart (SlotEvent e) {
			base.HandleNextPaychart (e);
			this.assetMap_HydraBase.pSample_ButtonClick.Play ();
		}

		public override void HandlePreviousPaychart (SlotEvent e) {
			base.HandlePreviousPaychart (e);
			this.assetMap_HydraBase.pSample_ButtonClick.Play ();
		}
		
		public override PhantomSample GetIntroMusic () {
			return this.assetMap_VoodooQueen.pSample_VQIntro;
		}

		public override PhantomSample GetStoryboardMusicSample () {
			return this.assetMap_VoodooQueen.pSample_VQStoryboard;
		}

		public override PhantomSample GetAmbientStoryboardMusicSample () {
			return this.assetMap_VoodooQueen.pSample_VQStoryboardAmb;
		}

		/// <summary>
		/// All four transition durations are zero. The visible change between modes comes from the
		/// crow transition rounds queued by the bonus queue methods.
		/// </summary>
		public override float GetTransitionIntoFreeSpinsFadeDuration() { return 0f; }
		protected override float GetTransitionOutOfBonusRoundDuration() { return 0f; }
		protected override float GetTransitionOutOfFreeSpinModeDuration() { return 0f; }
		protected override float GetTransitionOutOfFreeSpinsFadeDuration() { return 0f; }
		#endregion

		#region game intro functions
		/// <summary>
		/// Blocks input until UpdateGameIntro ends the intro. The intro timer runs for the length
		/// of the intro music sample, and the intro particle stops after 3000 ms.
		/// </summary>
		private void InitGameIntro () {
			float fCurrentTime = PhantomUtil.PhantomGetTimeMS ();
			SlotEventDispatcher.Broadcast (new SlotEventDisableInput ());
			this.pSprite_Intro.QueueStartAnimation (fCurrentTime);
			this.pSprite_IntroParticle.QueueStartAnimation (fCurrentTime);
			this.pSprite_IntroParticle.QueueStopAnimation (fCurrentTime + 3000f);
			this.pSprite_IntroTimer.QueueDummyAction (fCurrentTime, this.assetMap_VoodooQueen.pSample_VQIntro.GetSampleLength());
		}

		/// <summary>
		/// Called every frame while bShouldUpdateIntro is set; either a mouse-up or the timer
		/// finishing ends the intro. Either way, input is re-enabled, the intro music fades over
		/// 250 ms, and the intro sprites and their data are released. pSprite_Intro is set to null,
		/// so update and draw skip both intro sprites afterwards.
		/// </summary>
		private void UpdateGameIntro () {
			this.bIntroClickedThrough = PhantomUtil.IsMouseButtonUp ();
			if (this.pSprite_IntroTimer.ActionsComplete () || this.bIntroClickedThrough) {
				// On a click the music starts with a 150 ms fade while bPlayingIntro stays true
				// until ResetSpinBasedVariables. bIntroClickedThrough is cleared only after the
				// call, because the override needs it set to let the call through.
				if (this.bIntroClickedThrough) {
					this.StartAmbientAndStoryboardMusic (150f);
					this.bIntroClickedThrough = false;
				} 
				else {
					// On a timeout, bPlayingIntro is cleared before the music call so the override
					// lets it through with the normal fade-in time.
					this.bPlayingIntro = false;
					this.StartAmbientAndStoryboardMusic (this.fInitialAmbientFadeInTime);
				}
				SlotEventDispatcher.Broadcast (new SlotEventEnableInput ());
				this.GetIntroMusic ().SetFadeOut (250f);
				this.pSprite_Intro.SetFadeLevel (0f);
				this.pSprite_IntroParticle.ClearActionsQueue ();
				this.pSprite_IntroParticle.StopAnimation ();
				this.pSprite_IntroParticle.SetMidPosition (this.pPoint_OffScreen);
				this.pSprite_Intro.nullPointers ();
				this.pSprite_IntroParticle.nullPointers ();
				this.pSprite_Intro = null;
				this.assetMap_VoodooQueen.pAEComp_IM_Voodoo_AECompData.ResetData (); 
				this.assetMap_VoodooQueen.pParticle_IM_IntroMovie_VooDoo.Unload ();
				this.bShouldUpdateIntro = false;
			}
		}

		/// <summary>
		/// Drops the music start while the intro is playing, unless the player has clicked through.
		/// </summary>
		protected override void StartAmbientAndStoryboardMusic (float fFadeInTime) {
			if (!this.bPlayingIntro || this.bIntroClickedThrough) {
				base.StartAmbientAndStoryboardMusic (fFadeInTime);
			}
		}
		#endregion

		#region free spins logic
		protected int GetAppropriateReelSetID () {
			if (this.IsDoingFreeSpins) {
				return 1;
			} 
			else {
				return 0;
			}
		}

		/// <summary>
		/// The top of the dashboard is the height of coordinate rect 0.
		/// </summary>
		public override float GetYCoordForTheTopOfDashboard () {
			return this.assetMap_VoodooQueen.pCoordLoader.GetRect(0).h;
		}
		/// <summary>
		/// Queues rounds in this order: the wild transfer round, when any main reel is fully wild;
		/// then, with three or more bonus reels, either the transition in (ID 0), free spins (ID 4)
		/// and transition out B (ID 3) outside free spins, or the retrigger (ID 6) during them. The
		/// layer setup runs before queueing because it sets iFreeSpinsCount, which
		/// AddFreeSpinsBonusToQueue reads.
		/// </summary>
		protected override void AddPrePayBonusRoundsToQueue (PhantomArrayList<BonusInformation> theQueue) {
			base.AddPrePayBonusRoundsToQueue (theQueue);
			// Trigger the wild transfer animations before calculating the payout
			if (this.ShouldWildTransferFeatureTrigger()) {
				this.AddWildTransferBonusToQueue (theQueue);
			}

			if (this.FreeSpinsTriggerCount () >= 3) {
				if (!this.IsDoingFreeSpins) {
					this.DisableAppropriateLayersInTransitionIntrosAndSetVariables (this.FreeSpinsTriggerCount ());
					this.AddTransInABonusToQueue (theQueue);
					this.AddFreeSpinsBonusToQueue (theQueue);
					this.AddTransOutBBonusToQueue (theQueue);
				} 
				else {
					this.DisableAppropriateRetriggerLayers (this.FreeSpinsTriggerCount ());
					this.AddRetriggerBonusToQueue (theQueue);
				}
			}
		}

		/// <summary>
		/// Checks reels 0-4 of the active set and records in bWildTransferWillTrigger whether each
		/// reel's visible rows are all wild (type 0 or 23). It returns true if any reel qualifies.
		/// Every flag is rewritten on each call; for example, if only reel 2 shows four wilds, the
		/// flags are false, false, true, false, false and the result is true.
		/// </summary>
		private bool ShouldWildTransferFeatureTrigger () {
			int i = 0;
			int j = 0;
			HydraReelSet pSet = this.GetReelSet (this.GetAppropriateReelSetID());
			bool bResult = false;
			for (i = 0; i < 5; i++) {
				this.bWildTransferWillTrigger [i] = true;
				for (j = 1; j <= pSet.GetNumberOfVisibleRowsForReel (i); j++) {
					if (!this.IsWildSymbol(pSet.GetSymbolImageIndex(i, j))) {
						this.bWildTransferWillTrigger [i] = false;
						break;
					}
				}
				if (!bResult && this.bWildTransferWillTrigger [i]) {
					bResult = true;
				}
			}
			return bResult;
		}

		/// <summary>
		/// Counts reels, not pieces: a reel adds 1 if any visible row holds a bonus piece. A
		/// two-piece bonus on reel 0 therefore counts once, and the result ranges from 0 to the
		/// number of reels.
		/// </summary>
		private int FreeSpinsTriggerCount () {
			int i = 0;
			int j = 0;
			int iResult = 0;
			HydraReelSet pSet = this.GetReelSet (this.GetAppropriateReelSetID());
			for (i = 0; i < pSet.GetNumberOfReels (); i++) {
				for (j = 1; j <= pSet.GetNumberOfVisibleRowsForReel (i); j++) {
					if (this.IsBonusSymbol (pSet.GetSymbolImageIndex (i, j))) {
						iResult++;
						break;
					}
				}
			}
			return iResult;
		}

		/// <summary>
		/// Picks the intro layer variants and the free-spin values by bonus reel count: 3 gives 8
		/// spins at multiplier 2, 4 gives 12 at 5, 5 or 6 give 20 at 20. Any other count, including
		/// 7 or more, takes the same values as 3. Layer 19 of intro 0 and layer 7 of intro 1 are
		/// enabled in every case, while layers 18, 20, 6 and 8 are disabled.
		/// </summary>
		private void DisableAppropriateLayersInTransitionIntrosAndSetVariables (int iBonusCount) {
			switch (iBonusCount) {
                case 3: {
					this.assetMap_VoodooQueen.pAEComps_FG_Intros [0].SetLayerDisabled (23, false);
					this.assetMap_VoodooQueen.pAEComps_FG_Intros [0].SetLayerDisabled (22, true);
					this.assetMap_VoodooQueen.pAEComps_FG_Intros [0].SetLayerDisabled (21, true);
					this.assetMap_VoodooQueen.pAEComps_FG_Intros [0].SetLayerDisabled (20, true);
					this.assetMap_VoodooQueen.pAEComps_FG_Intros [0].SetLayerDisabled (19, false);
					this.assetMap_VoodooQueen.pAEComps_FG_Intros [0].SetLayerDisabled (18, true);
					this.assetMap_VoodooQueen.pAEComps_FG_Intros [1].SetLayerDisabled (11, false);
					this.assetMap_VoodooQueen.pAEComps_FG_Intros [1].SetLayerDisabled (10, true);
					this.assetMap_VoodooQueen.pAEComps_FG_Intros [1].SetLayerDisabled (9, true);
					this.assetMap_VoodooQueen.pAEComps_FG_Intros [1].SetLayerDisabled (8, true);
					this.assetMap_VoodooQueen.pAEComps_FG_Intros [1].SetLayerDisabled (7, false);
					this.assetMap_VoodooQueen.pAEComps_FG_Intros [1].SetLayerDisabled (6, true);
					this.iFreeSpinsCount = 8;
					this.iFreeSpinsMultiplier = 2;
					break;
                }
                case 4: {
					this.assetMap_VoodooQueen.pAEComps_FG_Intros [0].SetLayerDisabled (23, true);
					this.assetMap_VoodooQueen.pAEComps_FG_Intros [0].SetLayerDisabled (22, false);
					this.assetMap_VoodooQueen.pAEComps_FG_Intros [0].SetLayerDisabled (21, true);
					this.assetMap_VoodooQueen.pAEComps_FG_Intros [0].SetLayerDisabled (20, true);
					this.assetMap_VoodooQueen.pAEComps_FG_Intros [0].SetLayerDisabled (19, false);
					this.assetMap_VoodooQueen.pAEComps_FG_Intros [0].SetLayerDisabled (18, true);
					this.assetMap_VoodooQueen.pAEComps_FG_Intros [1].SetLayerDisabled (11, true);
					this.assetMap_VoodooQueen.pAEComps_FG_Intros [1].SetLayerDisabled (10, false);
					this.assetMap_VoodooQueen.pAEComps_FG_Intros [1].SetLayerDisabled (9, true);
					this.assetMap_VoodooQueen.pAEComps_FG_Intros [1].SetLayerDisabled (8, true);
					this.assetMap_VoodooQueen.pAEComps_FG_Intros [1].SetLayerDisabled (7, false);
					this.assetMap_VoodooQueen.pAEComps_FG_Intros [1].SetLayerDisabled (6, true);
					this.iFreeSpinsCount = 12;
					this.iFreeSpinsMultiplier = 5;
					break;
                }
                case 5:
				case 6: {
					this.assetMap_VoodooQueen.pAEComps_FG_Intros [0].SetLayerDisabled (23, true);
					this.assetMap_VoodooQueen.pAEComps_FG_Intros [0].SetLayerDisabled (22, true);
					this.assetMap_VoodooQueen.pAEComps_FG_Intros [0].SetLayerDisabled (21, false);
					this.assetMap_VoodooQueen.pAEComps_FG_Intros [0].SetLayerDisabled (20, true);
					this.assetMap_VoodooQueen.pAEComps_FG_Intros [0].SetLayerDisabled (19, false);
					this.assetMap_VoodooQueen.pAEComps_FG_Intros [0].SetLayerDisabled (18, true);
					this.assetMap_VoodooQueen.pAEComps_FG_Intros [1].SetLayerDisabled (11, true);
					this.assetMap_VoodooQueen.pAEComps_FG_Intros [1].SetLayerDisabled (10, true);
					this.assetMap_VoodooQueen.pAEComps_FG_Intros [1].SetLayerDisabled (9, false);
					this.assetMap_VoodooQueen.pAEComps_FG_Intros [1].SetLayerDisabled (8, true);
					this.assetMap_VoodooQueen.pAEComps_FG_Intros [1].SetLayerDisabled (7, false);
					this.assetMap_VoodooQueen.pAEComps_FG_Intros [1].SetLayerDisabled (6, true);
					this.iFreeSpinsCount = 20;
					this.iFreeSpinsMultiplier = 20;
					break;
                }
                default: {
					this.assetMap_VoodooQueen.pAEComps_FG_Intros [0].SetLayerDisabled (23, false);
					this.assetMap_VoodooQueen.pAEComps_FG_Intros [0].SetLayerDisabled (22, true);
					this.assetMap_VoodooQueen.pAEComps_FG_Intros [0].SetLayerDisabled (21, true);
					this.assetMap_VoodooQueen.pAEComps_FG_Intros [0].SetLayerDisabled (20, true);
					this.assetMap_VoodooQueen.pAEComps_FG_Intros [0].SetLayerDisabled (19, false);
					this.assetMap_VoodooQueen.pAEComps_FG_Intros [0].SetLayerDisabled (18, true);
					this.assetMap_VoodooQueen.pAEComps_FG_Intros [1].SetLayerDisabled (11, false);
					this.assetMap_VoodooQueen.pAEComps_FG_Intros [1].SetLayerDisabled (10, true);
					this.assetMap_VoodooQueen.pAEComps_FG_Intros [1].SetLayerDisabled (9, true);
					this.assetMap_VoodooQueen.pAEComps_FG_Intros [1].SetLayerDisabled (8, true);
					this.assetMap_VoodooQueen.pAEComps_FG_Intros [1].SetLayerDisabled (7, false);
					this.assetMap_VoodooQueen.pAEComps_FG_Intros [1].SetLayerDisabled (6, true);
					this.iFreeSpinsCount = 8;
					this.iFreeSpinsMultiplier = 2;
					break;
                }
			}
		}

		/// <summary>
		/// Marks the spin as retriggered, then picks the extra spins by bonus reel count: 3 gives
		/// 8, 4 gives 12, 5 or 6 give 20, and any other count gives 8. Exactly one of retrigger
		/// layers 2-4 is enabled in each case.
		/// </summary>
		private void DisableAppropriateRetriggerLayers (int iBonusCount) {
			this.bHasRetriggered = true;
			switch (iBonusCount) {
                case 3: {
					this.assetMap_VoodooQueen.pAEComp_Retrigger_AECompData.SetLayerDisabled (4, false);
					this.assetMap_VoodooQueen.pAEComp_Retrigger_AECompData.SetLayerDisabled (3, true);
					this.assetMap_VoodooQueen.pAEComp_Retrigger_AECompData.SetLayerDisabled (2, true);
					this.iFreeSpinsIncrement = 8;
					break;
                }
                case 4: {
					this.assetMap_VoodooQueen.pAEComp_Retrigger_AECompData.SetLayerDisabled (4, true);
					this.assetMap_VoodooQueen.pAEComp_Retrigger_AECompData.SetLayerDisabled (3, false);
					this.assetMap_VoodooQueen.pAEComp_Retrigger_AECompData.SetLayerDisabled (2, true);
					this.iFreeSpinsIncrement = 12;
					break;
                }
                case 5:
                case 6: {
					this.assetMap_VoodooQueen.pAEComp_Retrigger_AECompData.SetLayerDisabled (4, true);
					this.assetMap_VoodooQueen.pAEComp_Retrigger_AECompData.SetLayerDisabled (3, true);
					this.assetMap_VoodooQueen.pAEComp_Retrigger_AECompData.SetLayerDisabled (2, false);
					this.iFreeSpinsIncrement = 20;
					break;
                }
                default: {
					this.assetMap_VoodooQueen.pAEComp_Retrigger_AECompData.SetLayerDisabled (4, false);
					this.assetMap_VoodooQueen.pAEComp_Retrigger_AECompData.SetLayerDisabled (3, true);
					this.assetMap_VoodooQueen.pAEComp_Retrigger_AECompData.SetLayerDisabled (2, true);
					this.iFreeSpinsIncrement = 8;
					break;
                }
			}
		}

		/// <summary>
		/// Queues the transition out of free spins (ID 2) once the free-spin count reaches 0 during
		/// free spins, except on a spin that retriggered.
		/// </summary>
		protected override void AddPostPayBonusRoundsToQueue (PhantomArrayList<BonusInformation> theQueue) {
			base.AddPostPayBonusRoundsToQueue (theQueue);
			if (this.IsDoingFreeSpins && this.m_iNumberOfFreeSpins == 0 && !bHasRetriggered) {
				this.AddTransOutABonusToQueue (theQueue);
			}
		}

		/// <summary>
		/// Makes set 1 the only active, visible, line-broadcasting set and ends set 0's payline
		/// cycle. CalibrateNormalSpins below is the mirror image.
		/// </summary>
		public override void CalibrateFreeSpins () {
			base.CalibrateFreeSpins ();
			HydraReelSet pSet0 = this.GetReelSet(0);
			HydraReelSet pSet1 = this.GetReelSet(1);
			pSet0.SetIsActive (false);
			pSet0.SetIsVisible (false);
			pSet0.SetDoBroadcastLineInfo (false);
			pSet0.EndPaylineCycle (false);


			pSet1.SetIsActive (true);
			pSet1.SetIsVisible (true);
			pSet1.SetDoBroadcastLineInfo (true);
		}

		public override void CalibrateNormalSpins () {
			base.CalibrateNormalSpins ();
			
			HydraReelSet pSet0 = this.GetReelSet(0);
			HydraReelSet pSet1 = this.GetReelSet(1);
			pSet0.SetIsActive (true);
			pSet0.SetIsVisible (true);
			pSet0.SetDoBroadcastLineInfo (true);
			
			
			pSet1.SetIsActive (false);
			pSet1.SetIsVisible (false);
			pSet1.SetDoBroadcastLineInfo (false);
			pSet1.EndPaylineCycle (true);
		}

		#region Queueing

		/// <summary>
		/// Round ID 0, with the bonus symbols as its line. The triggered phase lasts 3000 ms unless
		/// insta-spins are on. Payline info is off, so SetWinningLinesForBonus fills the line
		/// without adding it to the set.
		/// </summary>
		private void AddTransInABonusToQueue (PhantomArrayList<BonusInformation> theQueue) {
			BonusInformation pBonus = new BonusInformation ();
			pBonus.bNeedsToShowPaylineInfo = false;
			pBonus.eTaskType = BonusRoundTasks.BONUS;
			pBonus.iUniqueID = 0;
			pBonus.fTimeToShowTriggered = bInstaSpinsEnabled ? 0f : 3000f;
			pBonus.fTimeToTransitionOutOf = 0f;
			pBonus.line.winningLineType = WinningLineTypes.SPECIFIC_SYMBOLS;
			this.SetWinningLinesForBonus (pBonus, this.GetReelSet(this.GetAppropriateReelSetID()));
			this.AddBonusToQueue (pBonus, theQueue);
		}

		/// <summary>
		/// Round ID 1. AddFreeSpinsBonusToQueue queues it inside the free-spins round's own task
		/// queue rather than the main queue.
		/// </summary>
		private void AddTransInBBonusToQueue (PhantomArrayList<BonusInformation> theQueue) {
			BonusInformation pBonus = new BonusInformation ();
			pBonus.eTaskType = BonusRoundTasks.BONUS;
			pBonus.iUniqueID = 1;
			pBonus.fTimeToShowTriggered = 0f;
			pBonus.fTimeToTransitionOutOf = 0f;
			pBonus.bNeedsToShowPaylineInfo = false;
			pBonus.line.winningLineType = WinningLineTypes.SPECIFIC_SYMBOLS;
			this.AddBonusToQueue (pBonus, theQueue);
		}

		/// <summary>
		/// Round ID 4, with iFreeSpinsCount spins and its own payout task queue holding transition
		/// in B. Its line shows payline info, so the bonus symbols are added as a winning line of
		/// the active set, and SetBonusScatterPay adds the scatter line to set 0.
		/// </summary>
		private void AddFreeSpinsBonusToQueue (PhantomArrayList<BonusInformation> theQueue) {
			BonusInformation pBonus = new BonusInformation ();
			pBonus.bNeedsToShowPaylineInfo = true;
			pBonus.bNeedToShowTriggeredText = true;
			pBonus.eTaskType = BonusRoundTasks.FREE_SPINS;
			pBonus.iUniqueID = 4;
			pBonus.fTimeToShowTriggered = 0f;
			pBonus.fTimeToTransitionOutOf = 0f;
			pBonus.m_bUsePayoutTaskQueue = true;
			pBonus.iFreeSpinCount = this.iFreeSpinsCount;
			pBonus.line.winningLineType = WinningLineTypes.SPECIFIC_SYMBOLS;
			AddTransInBBonusToQueue(pBonus.m_TaskQueue);
			this.SetWinningLinesForBonus (pBonus, this.GetReelSet(this.GetAppropriateReelSetID()));
			this.SetBonusScatterPay ();
			this.AddBonusToQueue (pBonus, theQueue);
		}

		/// <summary>
		/// Round ID 2. Its triggered phase lasts 3000 ms unless insta-spins are on.
		/// </summary>
		private void AddTransOutABonusToQueue (PhantomArrayList<BonusInformation> theQueue) {
			BonusInformation pBonus = new BonusInformation ();
			pBonus.eTaskType = BonusRoundTasks.BONUS;
			pBonus.iUniqueID = 2;
			pBonus.fTimeToShowTriggered = bInstaSpinsEnabled ? 0f : 3000f;
			pBonus.fTimeToTransitionOutOf = 0f;
			pBonus.bNeedsToShowPaylineInfo = false;
			this.AddBonusToQueue (pBonus, theQueue);
		}

		/// <summary>
		/// Round ID 3, with no triggered phase.
		/// </summary>
		private void AddTransOutBBonusToQueue (PhantomArrayList<BonusInformation> theQueue) {
			BonusInformation pBonus = new BonusInformation ();
			pBonus.eTaskType = BonusRoundTasks.BONUS;
			pBonus.iUniqueID = 3;
			pBonus.fTimeToShowTriggered = 0f;
			pBonus.fTimeToTransitionOutOf = 0f;
			pBonus.bNeedsToShowPaylineInfo = false;
			this.AddBonusToQueue (pBonus, theQueue);
		}

		/// <summary>
		/// Round ID 5, whose whole effect runs in InitWildTransferBonus and
		/// UpdateWildTransferBonus.
		/// </summary>
		private void AddWildTransferBonusToQueue (PhantomArrayList<BonusInformation> theQueue) {
			BonusInformation pBonus = new BonusInformation ();
			pBonus.eTaskType = BonusRoundTasks.BONUS;
			pBonus.iUniqueID = 5;
			pBonus.fTimeToShowTriggered = 0f;
			pBonus.fTimeToTransitionOutOf = 0f;
			pBonus.bNeedsToShowPaylineInfo = false;
			pBonus.line.winningLineType = WinningLineTypes.SPECIFIC_SYMBOLS;
			this.AddBonusToQueue (pBonus, theQueue);
		}

		/// <summary>
		/// Round ID 6. Its triggered phase lasts the retrigger composition's full duration unless
		/// insta-spins are on, which matches the fade-out that InitBonusTriggered queues at that
		/// time.
		/// </summary>
		private void AddRetriggerBonusToQueue (PhantomArrayList<BonusInformation> theQueue) {
			BonusInformation pBonus = new BonusInformation ();
			pBonus.bNeedsToShowPaylineInfo = false;
			pBonus.bNeedToShowTriggeredText = true;
			pBonus.eTaskType = BonusRoundTasks.BONUS;
			pBonus.iUniqueID = 6;
			pBonus.fTimeToShowTriggered = bInstaSpinsEnabled ? 0f : this.assetMap_VoodooQueen.pAEComp_Retrigger_AECompData.GetAnimationDuration (-1, -1, -1f);
			pBonus.fTimeToTransitionOutOf = 0f;
			pBonus.line.winningLineType = WinningLineTypes.SPECIFIC_SYMBOLS;
			this.SetWinningLinesForBonus (pBonus, this.GetReelSet(this.GetAppropriateReelSetID()));
			this.AddBonusToQueue (pBonus, theQueue);
		}
		#endregion

		#region details for winning symbol sets
		/// <summary>
		/// For each reel showing a bonus piece, adds one symbol to the line together with the reel
		/// and row where the piece was found. It also sets the line's count, fixed paybox colour
		/// and reel set ID.
		/// </summary>
		private void SetWinningLinesForBonus (BonusInformation pBonusInfo, HydraReelSet pSet) {
			int i = 0;
			int j = 0;
			PhantomArrayList<HydraSymbol> pSymbolList = new PhantomArrayList<HydraSymbol> ();
			for (i = 0; i < pSet.GetNumberOfReels(); i++) {
				if (pSet.GetNumberOfSymbolsOnReel (i, 17) + pSet.GetNumberOfSymbolsOnReel (i, 48) + pSet.GetNumberOfSymbolsOnReel (i, 18) + pSet.GetNumberOfSymbolsOnReel (i, 49) > 0) {
					HydraSymbol pBonusMainSymbol = this.GetBonusSymbolOnReel (pSet, i);
					j = pBonusMainSymbol.SymbolPosition.row;
					// A piece cut by the window edge (bottom piece 18 or 49 in row 1, or top piece
					// 17 or 48 in the last row, 4 or 12) is used as found. Otherwise a new
					// double-height symbol of type 17 or 48 is built, shifted half a piece height
					// from the found piece: plus for a top piece and minus for a bottom piece. For
					// example, piece 17 in row 2 with height 100 gives a 200-high symbol offset by
					// 50.
					if (!((j == 1 && (pBonusMainSymbol.GetIndex () == 18 || pBonusMainSymbol.GetIndex () == 49)) || (j == (i < 5 ? 4 : 12) && (pBonusMainSymbol.GetIndex () == 17 || pBonusMainSymbol.GetIndex () == 48)))) {
						HydraSymbol pBonusExtraSymbol = new HydraSymbol (i < 5 ? 17 : 48, null, i < 5 ? this.fNormalSymbolWidth : this.fColossalSymbolWidth, i < 5 ? this.fNormalSymbolHeight * 2f : this.fColossalSymbolHeight * 2f);
						pBonusExtraSymbol.SetMidPosition (pBonusMainSymbol.GetMidPosition().Add (new PhantomPoint (0f, i < 5 ? (pBonusMainSymbol.GetIndex () == 17 ? this.fNormalSymbolHeight / 2f : -this.fNormalSymbolHeight / 2f) : (pBonusMainSymbol.GetIndex () == 48 ? this.fColossalSymbolHeight / 2f : -this.fColossalSymbolHeight / 2f))));
						pSymbolList.Add (pBonusExtraSymbol);
					} 
					else {
						pSymbolList.Add (pBonusMainSymbol);
					}
					// The symbol of interest records the reel and the row where the first bonus
					// piece was found, whichever branch built the symbol.
					pBonusInfo.line.AddSymbolOfInterest (i, j);
				}
			}
			pBonusInfo.line.winningSymbolCount = pSymbolList.Size ();
			pBonusInfo.line.SetSymbolsInPayline (pSymbolList);
			pBonusInfo.line.payboxColor = new PhantomColor (0.99215686f, 0.54901963f, 0f);
			pBonusInfo.line.iReelSet = pSet.GetReelSetID ();
			// Only lines that show payline info are added to the set's winning lines.
			if (pBonusInfo.bNeedsToShowPaylineInfo) {
				pSet.AddWinningLine (pBonusInfo.line);
			}
		}


		/// <summary>
		/// Returns the first visible bonus piece, scanning from row 1 downward, or null when there
		/// is none. Both callers first check the bonus type counts on the reel.
		/// </summary>
		private HydraSymbol GetBonusSymbolOnReel (HydraReelSet pSet, int iReelID) {
			int i = 0;
			for (i = 1; i <= pSet.GetNumberOfVisibleRowsForReel (iReelID); i++) {
				HydraSymbol pSymbol = pSet.GetHydraSymbolImage (iReelID, i);
				if (this.IsBonusSymbol (pSymbol.GetIndex ())) {
					return pSymbol;
				}
			}
			return null;
		}

		/// <summary>
		/// Builds the bonus symbols exactly as SetWinningLinesForBonus does, but always from set 0,
		/// and adds them to set 0 as a scatter line worth iFreeSpinsMultiplier times the total bet.
		/// For example, multiplier 5 with a total bet of 200 credits 1000. The label formats that
		/// amount from pennies.
		/// </summary>
		private void SetBonusScatterPay () {
			int i = 0;
			int j = 0;
			PhantomArrayList<HydraSymbol> pSymbolList = new PhantomArrayList<HydraSymbol> ();
			HydraReelSet pSet = this.GetReelSet(0);
			WinningLineInfo pBonusePayline = new WinningLineInfo ();
			for (i = 0; i < pSet.GetNumberOfReels(); i++) {
				if (pSet.GetNumberOfSymbolsOnReel (i, 17) + pSet.GetNumberOfSymbolsOnReel (i, 48) + pSet.GetNumberOfSymbolsOnReel (i, 18) + pSet.GetNumberOfSymbolsOnReel (i, 49) > 0) {
					HydraSymbol pBonusMainSymbol = this.GetBonusSymbolOnReel (pSet, i);
					j = pBonusMainSymbol.SymbolPosition.row;
					if (!((j == 1 && (pBonusMainSymbol.GetIndex () == 18 || pBonusMainSymbol.GetIndex () == 49)) || (j == (i < 5 ? 4 : 12) && (pBonusMainSymbol.GetIndex () == 17 || pBonusMainSymbol.GetIndex () == 48)))) {
						HydraSymbol pBonusExtraSymbol = new HydraSymbol (i < 5 ? 17 : 48, null, i < 5 ? this.fNormalSymbolWidth : this.fColossalSymbolWidth, i < 5 ? this.fNormalSymbolHeight * 2f : this.fColossalSymbolHeight * 2f);
						pBonusExtraSymbol.SetMidPosition (pBonusMainSymbol.GetMidPosition().Add (new PhantomPoint (0f, i < 5 ? (pBonusMainSymbol.GetIndex () == 17 ? this.fNormalSymbolHeight / 2f : -this.fNormalSymbolHeight / 2f) : (pBonusMainSymbol.GetIndex () == 48 ? this.fColossalSymbolHeight / 2f : -this.fColossalSymbolHeight / 2f))));
						pSymbolList.Add (pBonusExtraSymbol);
					} 
					else {
						pSymbolList.Add (pBonusMainSymbol);
					}
					pBonusePayline.AddSymbolOfInterest (i, j);
				}
			}
			pBonusePayline.winningSymbolCount = pSymbolList.Size ();
			pBonusePayline.SetSymbolsInPayline (pSymbolList);
			pBonusePayline.payboxColor = new PhantomColor (0.99215686f, 0.54901963f, 0f);
			pBonusePayline.iReelSet = pSet.GetReelSetID ();
			pBonusePayline.creditsWon = this.iFreeSpinsMultiplier * this.GetTotalBetAmount (true);
			pBonusePayline.winningLineType = WinningLineTypes.SCATTER;
			pBonusePayline.text = "Scatter Pay: " + HydraUtil.GetFormattedNumberStringFromPennies (pBonusePayline.creditsWon, true, this.m_iBetPerLine >= 100, false, 1, true);
			pSet.AddWinningLine (pBonusePayline);
		}
		#endregion

		#region initializing and updating bonus round functions
		/// <summary>
		/// Handles round IDs 0-3, 5 and 6 here; any other ID, including the free-spins round 4,
		/// goes to the base class.
		/// </summary>
		public override void InitBonus () {
			switch (this.GetCurrentBonusID()) {
			case 0:
				this.InitTransInABonus ();
				break;
			case 1:
				this.InitTransInBBonus ();
				break;
			case 2:
				this.InitTransOutABonus ();
				break;
			case 3:
				this.InitTransOutBBonus ();
				break;
			case 6:
				this.InitRetriggerBonus ();
				break;
			case 5:
				this.InitWildTransferBonus ();
				break;
			default:
				base.InitBonus ();
				break;
			}
		}

		/// <summary>
		/// Only the transition in (0) and the retrigger (6) get their own triggered phase here.
		/// Both play the bonus sound and the bonus symbol effects. Round 0 also stops the ambient
		/// music, and round 6 fades the retrigger overlay in over 150 ms and out after its full
		/// duration.
		/// </summary>
		public override void InitBonusTriggered () {
			float fTime = PhantomUtil.PhantomGetTimeMS ();
			switch (this.GetCurrentBonusID()) {
                case 0: {
					this.StopAmbientAndStoryboardMusic (150f);
					this.pSprite_Sounds.QueuePlaySound (fTime, this.assetMap_VoodooQueen.pSample_VQBonus);
					this.PlayBonusTriggeredParticle ();
					break;
                }
                case 6: {
					this.pSprite_Sounds.QueuePlaySound (fTime, this.assetMap_VoodooQueen.pSample_VQBonus);
					this.PlayBonusTriggeredParticle ();
					this.pSprite_Retrigger.QueueFade (fTime, 0f, 1f, 150f);
					this.pSprite_Retrigger.QueueStartAnimation (fTime);
					this.pSprite_Retrigger.QueueFade (fTime + this.assetMap_VoodooQueen.pAEComp_Retrigger_AECompData.GetAnimationDuration (-1, -1, -1f), 1f, 0f, 150f);
					break;
                }
                default: {
					base.InitBonusTriggered ();
					break;
                }
			}
		}

		public override void UpdateBonus () {
			switch (this.GetCurrentBonusID()) {
                case 0: {
					this.UpdateTransInABonus ();
					break;
                }
                case 1: {
					this.UpdateTransInBBonus ();
					break;
                }
                case 2: {
					this.UpdateTransOutABonus ();
					break;
                }
                case 3: {
					this.UpdateTransOutBBonus ();
					break;
                }
                case 6: {
					this.UpdateRetriggerBonus ();
					break;
                }
                case 5: {
					this.UpdateWildTransferBonus ();
					break;
                }
                default: {
					base.UpdateBonus ();
					break;
                }
			}
		}

		/// <summary>
		/// Plays the bonus pay effect for every visible bonus piece of the active set. The sprite
		/// is chosen by reel, so two pieces on one reel queue the same sprite twice for the same
		/// time.
		/// </summary>
		private void PlayBonusTriggeredParticle () {
			int i = 0;
			int j = 0;
			float fTime = PhantomUtil.PhantomGetTimeMS ();
			HydraReelSet pSet = this.GetReelSet(this.GetAppropriateReelSetID());
			for (i = 0; i < 10; i++) {
				for (j = 1; j <= pSet.GetNumberOfVisibleRowsForReel (i); j++) {
                    SlotSymbolPosition ssp = new SlotSymbolPosition(i, j);
					if (this.IsBonusSymbol(pSet.GetSymbolImageIndex(i, j))) {
                        this.Play1DPayAEComp(fTime, this.IsDoingFreeSpins ? this.pSprites_FGBonusPay : this.pSprites_BonusPay, ssp, pSet);
					}
				}
			}
		}

		/// <summary>
		/// Starts the crow transition into free spins. It randomizes the free reels, staggers the
		/// ten crows by a random 0-300 ms each, shows intro 0 and hides intro 1, and fades the crow
		/// interp from 0 to 1 over 1250 ms after a 250 ms delay to drive the wipe. It also stops
		/// the pay and landing effects.
		/// </summary>
		private void InitTransInABonus () {
			float fTime = PhantomUtil.PhantomGetTimeMS ();
			float fSampleDelay;
			int i = 0;

			this.bDoingTransIn = true;
			this.GetReelSet (1).RandomizeReels ();

			for (i = 0; i < this.pSprites_TransInCrows.Length; i++) {
				fSampleDelay = UnityEngine.Random.Range (0f, 300f);
				this.pSprites_TransInCrows [i].QueueStartAnimation (fTime + fSampleDelay);
			}

			this.pSprite_TransCrowFeathers.QueueStartAnimation (fTime);
			this.pSprite_TransInParticle.QueueStartAnimation (fTime);

			this.pSprites_TransIn [0].QueueFade (fTime, 0f, 1f, 0f);
			this.pSprites_TransIn [1].QueueFade (fTime, 1f, 0f, 0f);
			this.pSprites_TransIn [0].QueueStartAnimation (fTime);

			this.pSprite_Sounds.QueuePlaySound (fTime, this.assetMap_VoodooQueen.pSample_VQBonusTransition);
			this.pSprite_CrowTransitionInterp.QueueFade (fTime + 250f, 0f, 1f, 1250f);
            this.pSprite_Sounds.QueuePlaySound(fTime, this.assetMap_VoodooQueen.pSample_VQBonusIntro, true);
		
			this.KillPayParticlesAndAEComps (fTime);
			this.KillLandingParticlesAndAEComps (fTime);
			this.SetFreeSpinWinOffset ();
			// The free-spin win offset is reset and then raised by the same multiplier-times-bet
			// amount that SetBonusScatterPay credits.
			this.iFreeSpinWinOffset += (this.iFreeSpinsMultiplier * this.GetTotalBetAmount (true));
			if (!this.bInstaSpinsEnabled) {
				this.pSprite_TransInABonusTimer.QueueDummyAction (fTime, 3000f);
			}
		}

		/// <summary>
		/// After the 3000 ms timer, waits for a mouse-up, or proceeds at once with insta-spins. It
		/// then stops the intro sound, plays the click sound and lets the queue advance through
		/// CheckPayoutStatus.
		/// </summary>
		private void UpdateTransInABonus () {
			float fTime = PhantomUtil.PhantomGetTimeMS ();
			if (this.pSprite_TransInABonusTimer.ActionsComplete ()) {
				if (PhantomUtil.IsMouseButtonUp () || this.bInstaSpinsEnabled) {
					this.pSprite_Sounds.QueueStopSound (fTime, this.assetMap_VoodooQueen.pSample_VQBonusIntro);
					this.pSprite_Sounds.QueuePlaySound (fTime, this.assetMap_OIPBase.pSample_ClickToStart);
					this.CheckPayoutStatus ();
				}
			}
		}

		/// <summary>
		/// Swaps intro 0 for intro 1, starts the free-spin music and times the round to intro 1's
		/// duration. With insta-spins nothing is started or queued.
		/// </summary>
		private void InitTransInBBonus () {
			if (!this.bInstaSpinsEnabled) {
				float fTime = PhantomUtil.PhantomGetTimeMS ();
				this.pSlotCelebrationManager.StartFreeSpinMusic ();
				this.pSprite_TransInParticle.QueueStartAnimation (fTime);
				this.pSprites_TransIn [0].QueueFade (fTime, 1f, 0f, 0f);
				this.pSprites_TransIn [1].QueueFade (fTime, 0f, 1f, 0f);
				this.pSprites_TransIn [1].QueueStartAnimation (fTime);
				this.pSprite_TransInBBonusTimer.QueueDummyAction (fTime, this.assetMap_VoodooQueen.pAEComps_FG_Intros[1].GetAnimationDuration (-1, -1, -1f));
			}
		}

		/// <summary>
		/// Once the timer is done, hides intro 1 and clears bDoingTransIn, so the free-spin frame
		/// is drawn normally again and the wipe stops.
		/// </summary>
		private void UpdateTransInBBonus () {
			if (this.pSprite_TransInBBonusTimer.ActionsComplete ()) {
				this.pSprites_TransIn [1].SetFadeLevel (0f);
				this.bDoingTransIn = false;
				this.CheckPayoutStatus ();
			}
		}

		/// <summary>
		/// Starts the crow transition back to normal play. It ends the free set's payline cycle,
		/// staggers the outro crows, shows outro 0, and fades the crow interp from 1 to 0 over 1150
		/// ms after 150 ms, so the normal scene grows from the left. The free-spin music stops
		/// within 150 ms, and the tally text shows the free-spin win plus iFreeSpinWinOffset.
		/// </summary>
		private void InitTransOutABonus () {
			int i = 0;
			float fSampleDelay;
			float fTime = PhantomUtil.PhantomGetTimeMS ();

			HydraReelSet pSet = this.GetReelSet (1);
			this.bDoingTransOut = true;
			pSet.EndPaylineCycle (true);

			for (i = 0; i < this.pSprites_TransOutCrows.Length; i++) {
				fSampleDelay = UnityEngine.Random.Range (0f, 300f);
				this.pSprites_TransOutCrows [i].QueueStartAnimation (fTime + fSampleDelay);
			}

			this.pSprite_TransCrowFeathers.QueueStartAnimation (fTime);
			this.pSprite_TransOutParticle.QueueStartAnimation (fTime);

			this.pSprites_TransOut [0].QueueFade (fTime, 0f, 1f, 0f);
			this.pSprites_TransOut [1].QueueFade (fTime, 1f, 0f, 0f);
			this.pSprites_TransOut [0].QueueStartAnimation (fTime);

			this.pSprite_Sounds.QueuePlaySound (fTime, this.assetMap_VoodooQueen.pSample_VQBonusTransition);
			this.pSprite_CrowTransitionInterp.QueueFade (fTime + 150f, 1f, 0f, 1150f);

			this.KillPayParticlesAndAEComps (fTime);
			this.KillLandingParticlesAndAEComps (fTime);

			this.pSlotCelebrationManager.StopFreeSpinMusic (150f);

			this.pSprite_Sounds.QueuePlaySound (fTime, this.assetMap_VoodooQueen.pSample_VQBonusOutro);
			this.pSprite_FGTallyText.SetText (HydraUtil.GetFormattedNumberStringFromPennies (this.m_i64FreeSpinWinAmount + this.iFreeSpinWinOffset, true, this.m_iBetPerLine >= 100, false, 1, true));
			if (!this.bInstaSpinsEnabled) {
				this.pSprite_TransOutABonusTimer.QueueDummyAction (fTime, 3000f);
			}
		}

		/// <summary>
		/// After the 3000 ms timer, waits for a mouse-up, or proceeds at once with insta-spins. It
		/// then plays the click, stops the outro sound and advances the queue.
		/// </summary>
		private void UpdateTransOutABonus () {
			float fTime = PhantomUtil.PhantomGetTimeMS ();
			if (this.pSprite_TransOutABonusTimer.ActionsComplete ()) {
				if (PhantomUtil.IsMouseButtonUp () || this.bInstaSpinsEnabled) {
					this.pSprite_Sounds.QueuePlaySound (fTime, this.assetMap_OIPBase.pSample_ClickToStart);
					this.pSprite_Sounds.QueueStopSound (fTime, this.assetMap_VoodooQueen.pSample_VQBonusOutro);
					this.CheckPayoutStatus ();
				}
			}
		}

		/// <summary>
		/// Swaps outro 0 for outro 1 and times the round at 1250 ms. With insta-spins nothing is
		/// queued.
		/// </summary>
		private void InitTransOutBBonus () {
			if (!this.bInstaSpinsEnabled) {
				float fTime = PhantomUtil.PhantomGetTimeMS ();
				this.pSprite_TransOutParticle.QueueStartAnimation (fTime);
				this.pSprites_TransOut [0].QueueFade (fTime, 1f, 0f, 0f);
				this.pSprites_TransOut [1].QueueFade (fTime, 0f, 1f, 0f);
				this.pSprites_TransOut [1].QueueStartAnimation (fTime);
				this.pSprite_TransOutBBonusTimer.QueueDummyAction (fTime, 1250f);
			}
		}

		/// <summary>
		/// Restarts the ambient music, which the override lets through once bPlayingIntro is clear.
		/// It then clears bDoingTransOut so the normal frame is drawn unclipped again.
		/// </summary>
		private void UpdateTransOutBBonus () {
			if (this.pSprite_TransOutBBonusTimer.ActionsComplete ()) {
				this.pSprites_TransOut [1].SetFadeLevel (0f);
				this.StartAmbientAndStoryboardMusic (this.fInitialAmbientFadeInTime);
				this.bDoingTransOut = false;
				this.CheckPayoutStatus ();
			}
		}

		/// <summary>
		/// Adds iFreeSpinsIncrement spins. Then, on each 12-row reel of the free set whose flag
		/// shows that a transfer gave its bonus piece wild behavior, it turns every bonus piece on
		/// rows 1-12 into wild type 23.
		/// </summary>
		private void InitRetriggerBonus () {
			int i = 0;
			int j = 0;
			HydraReelSet pSet = this.GetReelSet (1);
			this.AdjustNumberOfFreeSpins (iFreeSpinsIncrement, true);
			for (i = 4; i >= 0; i--) {
				for (j = 1; j <= 12; j++) {
                    if (this.IsBonusSymbol(pSet.GetSymbolImageIndex(i + 5, j)) && this.bWildIsAlsoABonus[1][i])
                    {
						this.ChangeSymbolToWild (pSet, i + 5, j);
					} 
				}
			}
		}
	
		/// <summary>
		/// This round has no animation phase of its own, so each update advances the queue straight
		/// away.
		/// </summary>
		private void UpdateRetriggerBonus () {
			this.CheckPayoutStatus ();
		}

		/// <summary>
		/// Flies wilds from each fully wild 4-row reel, handled from reel 4 down to 0, onto all
		/// twelve rows of the matching 12-row reel. Each triggering reel plays the next wild
		/// transfer sample. The next reel starts a random 150-250 ms later.
		/// </summary>
		private void InitWildTransferBonus () {
			int i = 0;
			int j = 0;
			int iReelSet = this.GetAppropriateReelSetID();
			int iSampleCount = 0;
			float fTime = PhantomUtil.PhantomGetTimeMS ();
			float fSampleDelay = 0f;
			float fAnimDelay = 0f;
			HydraReelSet pSet = this.GetReelSet (this.GetAppropriateReelSetID());

			this.bDoingWildTransfer = true;
			for (i = 4; i >= 0; i--) {
				if (this.bWildTransferWillTrigger [i]) {
					this.pSprite_Sounds.QueuePlaySound (fTime + fSampleDelay, this.assetMap_VoodooQueen.pSamples_VQWildTransfers [iSampleCount]);
					fAnimDelay = 0f;
					for (j = 1; j <= 12; j++) {
						// Rows 1-3 launch from row 1 of the 4-row reel, rows 4-6 from row 2, rows
						// 7-9 from row 3 and rows 10-12 from row 4, using integer division. For
						// example, j = 7 gives (6 / 3) + 1 = 3.
						this.pSprites_WildTransfer [iReelSet] [i] [j].SetMidPosition (pSet.GetSymbolMidPosition (i, ((j - 1) / 3) + 1));
						this.pSprites_WildTransfer [iReelSet] [i] [j].QueueFade (fTime + fSampleDelay + fAnimDelay, 0f, 1f, 0f);
						this.pSprites_WildTransfer [iReelSet] [i] [j].QueueStartAnimation (fTime + fSampleDelay + fAnimDelay);
						// Each sprite arcs to row j of reel i + 5 over the composition's length
						// minus 50 ms, then fades out over 150 ms while that row's overlay fades
						// in. The landing particle starts 500 ms before the end, and successive
						// rows start 60 ms apart.
						this.pSprites_WildTransfer [iReelSet] [i] [j].QueueSkewedParabola (fTime + fSampleDelay + fAnimDelay, pSet.GetSymbolMidPosition (i, ((j - 1) / 3) + 1), pSet.GetSymbolMidPosition (i + 5, j), -0.1f, this.pSprites_WildTransfer [iReelSet] [i] [j].GetAEComp ().GetAnimationDuration (-1, -1, -1f) - 50f);
						this.pSprites_WildTransfer [iReelSet] [i] [j].QueueFade (fTime + fSampleDelay + fAnimDelay + this.pSprites_WildTransfer [iReelSet] [i] [j].GetAEComp ().GetAnimationDuration (-1, -1, -1f) - 50f, 1f, 0f, 150f);
						this.pSprites_WildOverlay [iReelSet] [i] [j].QueueFade (fTime + fSampleDelay + fAnimDelay + this.pSprites_WildTransfer [iReelSet] [i] [j].GetAEComp ().GetAnimationDuration (-1, -1, -1f) - 50f, 0f, 1f, 150f);
						this.pSprites_WildTransferParticle [i] [j].QueueStartAnimation (fTime + fSampleDelay + fAnimDelay + this.pSprites_WildTransfer [iReelSet] [i] [j].GetAEComp ().GetAnimationDuration (-1, -1, -1f) - 500f);
						fAnimDelay += 60f;
					}
					iSampleCount++;
					fSampleDelay += UnityEngine.Random.Range (150f, 250f);
				}
			}
			if (!this.bInstaSpinsEnabled) {
				// The timer covers one composition length, plus the summed reel delays, plus the
				// last reel's row stagger. For example, a 1000 ms composition, two reels with
				// delays of 200 and 180, and 720 ms of stagger give 2100 ms. fSampleDelay includes
				// the delay added after the last reel.
				this.pSprite_WildTransferBonusTimer.QueueDummyAction (fTime, this.pSprites_WildTransfer [iReelSet] [0] [1].GetAEComp ().GetAnimationDuration (-1, -1, -1f) + fSampleDelay + fAnimDelay);
			}
		}

		/// <summary>
		/// Cuts every transfer short and applies its result. On a click-through, the sound queue is
		/// cleared and wild transfer samples 4 down to 0 are stopped. For each triggered reel, the
		/// transfer and overlay sprites on rows 1-12 of reel i + 5 fade out over 150 ms and the
		/// particles stop.
		/// </summary>
		private void FinishWildTransferBonus () {
			int i = 0;
			int j = 0;
			int iReelSet = this.GetAppropriateReelSetID();
			float fTime = PhantomUtil.PhantomGetTimeMS ();
			HydraReelSet pSet = this.GetReelSet (this.GetAppropriateReelSetID());
			for (i = 4; i >= 0; i--) {
				if (this.bWildTransferClickedThrough) {
					this.pSprite_Sounds.ClearActionsQueue();
					this.pSprite_Sounds.QueueStopSound (fTime, this.assetMap_VoodooQueen.pSamples_VQWildTransfers [i]);
				}
				if (this.bWildTransferWillTrigger [i]) {
					for (j = 1; j <= 12; j++) {
						this.pSprites_WildTransfer [iReelSet] [i] [j].ClearActionsQueue ();
						this.pSprites_WildTransfer [iReelSet] [i] [j].QueueStopAnimation (fTime);
						this.pSprites_WildTransfer [iReelSet] [i] [j].QueueFadeFromCurrent (fTime, 0f, 150f);
						// A bonus piece keeps its type but gains wild behavior and the type 23
						// wild pays, and the reel is flagged in bWildIsAlsoABonus. Any other
						// symbol becomes type 23.
						if (this.IsBonusSymbol(pSet.GetSymbolImageIndex(i + 5, j))) {
							this.bWildIsAlsoABonus [this.GetAppropriateReelSetID()] [i] = true;
							pSet.GetHydraSymbolImage (i + 5, j).SetWildBehavior (true, true);
							pSet.GetHydraSymbolImage (i + 5, j).SetSymbolPay (this.mathModel.GetHydraSymbolPays (23));
						} 
						else {
							this.ChangeSymbolToWild (pSet, i + 5, j);
						}
						this.pSprites_WildOverlay [iReelSet] [i] [j].ClearActionsQueue ();
						this.pSprites_WildOverlay [iReelSet] [i] [j].QueueFadeFromCurrent (fTime, 0f, 150f);
						this.pSprites_WildTransferParticle [i] [j].ClearActionsQueue ();
						this.pSprites_WildTransferParticle [i] [j].QueueStopAnimation (fTime);
					}
				}
			}
		}

		/// <summary>
		/// Overwrites the symbol type at that reel and row with 23, the wild used on the 12-row
		/// reels.
		/// </summary>
		private void ChangeSymbolToWild (HydraReelSet pSet, int iReel, int iRow) {
			pSet.SetSymbolType (iReel, iRow, 23);
		}

		/// <summary>
		/// A mouse-up during the wild transfer marks a click-through and clears the timer's pending
		/// wait, so UpdateWildTransferBonus can finish on its next check.
		/// </summary>
		public override void HandleBonusInput () {
			base.HandleBonusInput ();
			if (this.bDoingWildTransfer && PhantomUtil.IsMouseButtonUp ()) {
				this.bWildTransferClickedThrough = true;
				this.pSprite_WildTransferBonusTimer.ClearActionsQueue ();
			}
		}

		/// <summary>
		/// Once the timer is done, finishes the transfer, resets both transfer flags and advances
		/// the queue.
		/// </summary>
		private void UpdateWildTransferBonus () {
			if (this.pSprite_WildTransferBonusTimer.ActionsComplete ()) {
				this.FinishWildTransferBonus ();
				this.bDoingWildTransfer = false;
				this.bWildTransferClickedThrough = false;
				this.CheckPayoutStatus ();
			}
		}

		#endregion
		#endregion

		#region collectables
		public override bool CollectablesEnabled() {
			return true;
		}
		/// <summary>
		/// For each set, registers its slot count as the number of reels times the visible rows of
		/// reel 0; for example, 10 reels by 4 rows gives 40. It passes 4 for set 1 and -1 for set
		/// 0, and adds filter value 63 for reels 5 and up.
		/// </summary>
		protected override void SetupCollectablesInfo( CollectablesSlotInfo collectableInfo )
		{
			base.SetupCollectablesInfo(collectableInfo);
			
			{
				int slots = 0;
				for( int iReelSet = 0 ; iReelSet < pListReelSets.Size() ; iReelSet++ ) {
					slots = pListReelSets[iReelSet].GetNumberOfReels() * pListReelSets[iReelSet].GetNumberOfVisibleRowsForReel(0); //add up slot  locations 
					collectableInfo.SetReelSetInfo( iReelSet, slots, ((iReelSet==1)?(4):(-1)) );
					
					for(int iReel = 5; iReel < pListReelSets[iReelSet].GetNumberOfReels(); ++iReel )
					{
						pSlotCollectablesManager.filterTableController.ReelFilterAdd (iReelSet, iReel, 63);
					}
				}
			}
		}
		#endregion
	}
}
