/*
 * Runs a five-reel anyway-pay slot game on top of HydraReelSlotGame, with a base reel set, a
 * free-spin reel set, a pick'em jackpot bonus driven by DIAMOND_WILD symbols and a free-spin
 * feature set off by a run of feature symbols starting at the leftmost reel. The init overrides
 * build the asset map, math model, symbols, reel sets and sprites, and each step reads what an
 * earlier one created. On each spin, ResetSpinBasedVariables clears per-spin state,
 * HandleReelLandedEvent stops the reels left to right and records which reels extend the feature
 * run, and SetupPostSpinVariables decides whether free spins or the pick'em will trigger. Those
 * flags feed AddPrePayBonusRoundsToQueue and AddPostPayBonusRoundsToQueue, whose bonus IDs
 * InitBonus and UpdateBonus dispatch on. Most stages wait on queued actions of the invisible
 * _pSprite_BonusTimer, and UpdateGameObjects advances every sprite kept in _list_SpritesCreated.
 */
using UnityEngine;
using System.Collections.Generic;
using Unity.IL2CPP.CompilerServices;

namespace RENNOTIA
{
    namespace Foundation
    {
        namespace Slot
        {
            namespace Hydra
            {
                namespace Velranex
                {
                    namespace DiamondEternity
                    {           
                        /// <summary>
                        /// The class holds per-spin state (trigger flags, wild counts,
                        /// consecutiveSymbols), which ResetSpinBasedVariables clears, and
                        /// long-lived sprites and custom objects that are built once during init.
                        /// The attributes turn off IL2CPP null, array-bounds and divide-by-zero
                        /// checks for the whole class. Under IL2CPP, an out-of-range index into the
                        /// five-entry per-reel arrays or the sample arrays is therefore not sure to
                        /// throw, so indexes passed to them must stay in range.
                        /// </summary>
                        [Il2CppSetOption(Option.NullChecks, false)]
                        [Il2CppSetOption(Option.ArrayBoundsChecks, false)]
                        [Il2CppSetOption(Option.DivideByZeroChecks, false)]
                        public class DiamondEternitySlotGame : HydraReelSlotGame
	                    {
		                    // Asset Maps
                            private DiamondEternityAssetMap                             _assetMap_DE;
            
                            // Symbol colleciton
                            private HydraSymbol[][]                                     _pSymbols = null;
                            
                            // Sprite used for reel plate
                            private PhantomSprite                                       pSprite_BGReelPlate = null;
                            /// <summary>
                            /// The free-spin plate and frame are created at fade 0 and the base
                            /// ones at fade 1. FadeToFreeSpinReelPlate and FadeBackToBaseReelPlate
                            /// cross-fade the two pairs, and RenderReelPlateLayer draws all four
                            /// every frame, so only the fade level decides which pair is seen.
                            /// </summary>
                            private PhantomSprite                                       pSprite_FSReelPlate = null;
            
                            // Sprite used for reel frame
                            private PhantomSprite                                       pSprite_BGReelFrame = null;
                            /// <summary>
                            /// The frames follow the same cross-fade as the plates.
                            /// UpdateReelPlateLayer updates these two frames directly, while the
                            /// plates are advanced only through the _list_SpritesCreated loop in
                            /// UpdateGameObjects.
                            /// </summary>
                            private PhantomSprite                                       pSprite_FSReelFrame = null;
            
                            // Sprites used for all the jackpot meters
                            private PhantomSprite                                       pSprite_JackpotMeterGrand = null;
                            /// <summary>
                            /// GRAND and MINI sit at the left meter position and MAJOR and MINOR at
                            /// the right one. DisplayRequiredJackpotMeterSet shows one pair, GRAND
                            /// with MAJOR or MINI with MINOR, and fades the other pair to 0, so the
                            /// two pairs take turns in the same places.
                            /// </summary>
                            private PhantomSprite                                       pSprite_JackpotMeterMajor = null;
                            private PhantomSprite                                       pSprite_JackpotMeterMini = null;
                            private PhantomSprite                                       pSprite_JackpotMeterMinor = null;

                            /// <summary>
                            /// Text sprites for the four meter values, each limited to the width of
                            /// coords rect 10. The Left ones sit at the midpoint of rect 10 and the
                            /// Right ones at the midpoint of rect 9. Their fade is switched
                            /// together with their meter in DisplayRequiredJackpotMeterSet.
                            /// </summary>
                            private PhantomSprite                                       pSprite_JackpotMeterFontGrandLeft = null;
                            private PhantomSprite                                       pSprite_JackpotMeterFontMajorRight = null;
                            private PhantomSprite                                       pSprite_JackpotMeterFontMiniLeft = null;
                            private PhantomSprite                                       pSprite_JackpotMeterFontMinorRight = null;
            
                            // Wild landing animation
                            private PhantomSprite[]                                     _pSprites_SymWildLandingAnim = null;
                            /// <summary>
                            /// Five entries, one per reel. A landing sprite is placed over a wild
                            /// as its reel lands. The loop sprite for a reel has two uses: it
                            /// animates wilds on a payline being shown, and it serves as the
                            /// overlay for a wild that extends a bonus-trigger run.
                            /// </summary>
                            private PhantomSprite[]                                     _pSprites_SymWildLoopAnim = null;
            
                            // All the sprites created in the game
                            private List<PhantomSprite>                                 _list_SpritesCreated = null;
            
                            // Game Properties
                            protected int                                               iProgressiveSwitchCounter = 0;
            
                            // Progressive meter values
                            private int[]                                               iProgressivePrizeValues = null;
            
                            // Conditional Variables
                            private bool[]                                              bPlayGongTrig = null;
                            private bool[]                                              bPlayGongBatTrig = null;
                            /// <summary>
                            /// Five flags each, one per reel, cleared every spin. bPlayGongTrig
                            /// marks reels whose feature symbol extends the run that starts at reel
                            /// 0, and bPlayBatStop marks reels that landed a DIAMOND_WILD.
                            /// PlayLandingSounds reads both to pick the sample for that reel.
                            /// </summary>
                            private bool[]                                              bPlayBatStop = null;
                            /// <summary>
                            /// Filled by SetupPostSpinVariables from the final reel stops.
                            /// PlayLandingSounds treats a value of 3 or more as enough to play the
                            /// gong-bat sample on any reel that landed a wild.
                            /// </summary>
                            private int                                                 iWildCountBeforeReelsLand = 0;
                            /// <summary>
                            /// Number of reels this spin that landed a DIAMOND_WILD, counted in
                            /// landing order. It picks the bat reel-stop sample, so the first wild
                            /// reel plays pSamples_BatReelStop[0] and the second plays [1].
                            /// </summary>
                            private int                                                 m_nWildBatCount = 0;
            
                            // Custom Objects
                            private DiamondEternityBatBowl                              pCustomBatBowl = null;
                            /// <summary>
                            /// Both objects are built in InitPostAssetVariables and are updated and
                            /// drawn from the overlay layer. The bowl receives a bat animation from
                            /// each landing wild, and the pick'em runs the FUBATPICKEM bonus and
                            /// reports its result back through iBonusSubstate, bShouldEndBonus and
                            /// iBabyWon.
                            /// </summary>
                            private DiamondEternityBabyPickem                           pCustomBabyPickem = null;

                            // Cheat variables
                            private bool                                                bCheatQuickPotFill = false;
                            /// <summary>
                            /// When set, SetWillWeTriggerPickem triggers the pick'em whenever any
                            /// DIAMOND_WILD is visible, instead of asking the math model.
                            /// </summary>
                            private bool                                                bCheatPickemConditionsBeenMet = false;
                            /// <summary>
                            /// Cheat-window button indexes, captured right after each
                            /// AddCustomCheat so that CheatRefreshButtons can relabel and recolor
                            /// those buttons later.
                            /// </summary>
                            private int                                                 iCheatPickemButtonIdx = 0;
                            private int                                                 iCheatPickemPrizeButtonIdx = 0;
                            private int                                                 iCheatQuickPotFillButtonIdx = 0;
                            /// <summary>
                            /// -1 means no forced prize. Values 0 to 3 index sCheatPickemPrizeTexts
                            /// (GRAND, MAJOR, MINOR, MINI) and are handed to the pick'em in
                            /// InitBonus. This matches the iBabyWon order that UpdateBonus uses to
                            /// choose the jackpot.
                            /// </summary>
                            private int                                                 iCheatPickemPrize = -1;
                            private string[]                                            sCheatPickemPrizeTexts = null;
                            /// <summary>
                            /// Set after each spin by SetWillWeTriggerPickem, cleared in
                            /// ResetSpinBasedVariables, and read through ShouldWeTriggerPickem when
                            /// post-pay bonuses are queued.
                            /// </summary>
                            private bool                                                bTriggerPickem = false;
            
                            // Free Spins specific sprites
                            private PhantomSprite                                       _pSprite_FreeGamesIntro = null;
                            /// <summary>
                            /// The retrigger intro and retrigger loop banners are scaled to 0.7 in
                            /// InitPhantomSprites. The normal intro and loop banners keep their
                            /// default scale.
                            /// </summary>
                            private PhantomSprite                                       _pSprite_FreeGamesIntroRetrigger = null;
                            private PhantomSprite                                       _pSprite_FreeGamesLoop = null;
                            private PhantomSprite                                       _pSprite_FreeGamesLoopRetrigger = null;
                            private PhantomSprite                                       _pSprite_FreeGamesLoopParticle = null;
                            /// <summary>
                            /// This sprite is never drawn. It only carries queued dummy actions and
                            /// sounds, and the Update* bonus handlers treat its ActionsComplete as
                            /// the signal that the current stage's wait has ended.
                            /// </summary>
                            private PhantomSprite                                       _pSprite_BonusTimer = null;
                            /// <summary>
                            /// Sized to coords rect 0. TriggerFSIntroBanner fades it to 0.6 behind
                            /// the free-spin banners, and RemoveFSIntroBanner fades it back to 0.
                            /// </summary>
                            private PhantomSprite                                       _pSprite_BlackBG = null;
                            /// <summary>
                            /// Placed at the midpoint of coords rect 24. InitFSTransIn fades it in,
                            /// and UpdateFSClickToContinue hides it at once when the player
                            /// releases the mouse button.
                            /// </summary>
                            private PhantomSprite                                       _pSprite_PressToStart = null;
            
                            // Bonus Symbol overlay
                            private PhantomArrayList<PhantomSprite>                     _pList_BonusSymbolOverlays = null;
                            /// <summary>
                            /// A single sprite shared by all reels. When a shown line holds several
                            /// DIAMOND symbols, it ends up at the last one handled in
                            /// HandleShowWinningLine.
                            /// </summary>
                            private PhantomSprite                                       _pSprite_DiamondAnim = null;
            
                            // Game selection
                            private PhantomSprite[]                                     _pSprites_BonusSymbolOverlay = null;
            
                            // Conditions
                            private bool                                                _bWillTrigerFreespins = false;
                            /// <summary>
                            /// Length of the leftmost run of reels that each hold a DIAMOND_WILD or
                            /// DIAMOND_SYMBOL, counted in SetWillTriggerFreeSpins. It is also
                            /// passed to the math model to size the first award of free spins.
                            /// </summary>
                            private int consecutiveSymbols                          = 0;

                            /// <summary>
                            /// Static, so every instance shares it, and it is reassigned each time
                            /// InitPreAssetVariables runs. Every full-screen composition and the
                            /// black background are placed at this point.
                            /// </summary>
                            public static PhantomPoint                                  pScreenMidPoint = default(PhantomPoint);

		                    public DiamondEternitySlotGame()
		                    {
		                    }
		
                            /// <summary>
                            /// Passed as the truncate flag to every
                            /// GetFormattedNumberStringFromPennies call in this class.
                            /// </summary>
                            private bool bShouldTruncateFont
                            {
                                get
                                {
                                    return false; // this can be set individually per game.
                                }
                            }

                            public override bool CollectablesEnabled()
                            {
                                return true;
                            }

                            /// <summary>
                            /// Registers both reel sets with the collectables info. Set 0 is given
                            /// -1 as the symbol argument and set 1 is given DIAMOND_WILD; both use
                            /// 15 as the middle argument.
                            /// </summary>
                            protected override void SetupCollectablesInfo(CollectablesSlotInfo collectableInfo)
                            {
                                base.SetupCollectablesInfo(collectableInfo);
                                collectableInfo.SetReelSetInfo(0, 15, -1);
                                collectableInfo.SetReelSetInfo(1, 15, (int)SymbolNumbers.DIAMOND_WILD);
                            }
		
		                    /// <summary>
		                    /// Passes null as the paychart open sound after base setup. The
		                    /// paychart navigation handlers below each play assetMap_HydraBase's
		                    /// click sample after their base call.
		                    /// </summary>
		                    public override void InitPaycharts()
		                    {
			                    base.InitPaycharts();
			                    m_pPaychartObject.SetPaychartOpenSound(null);
		                    }
		
		                    protected override HydraPaychart GetNewHydraPaychart()
		                    {
                                return new HydraOnDemandPaychart("DiamondEternity");
		                    }

                            /// <summary>
                            /// Uses coords rect 0, the same rect whose size InitPhantomSprites
                            /// gives to _pSprite_BlackBG.
                            /// </summary>
                            public override PhantomRect GetPaychartDrawRect()
                            {
                                return _assetMap_DE.pCoordsLoader.GetRect(0);
                            }
		
		                    /// <summary>
		                    /// Each of the four paychart handlers below keeps the base behavior and
		                    /// then plays the shared click sample.
		                    /// </summary>
		                    public override void HandleShowPaycharts(SlotEvent e)
		                    {
			                    base.HandleShowPaycharts(e);
			                    assetMap_HydraBase.pSample_Click.Play();
		                    }
		
		                    public override void HandleReturnToGamePaychart(SlotEvent e)
		                    {
			                    base.HandleReturnToGamePaychart(e);
			                    assetMap_HydraBase.pSample_Click.Play();
		                    }
		
		                    public override void HandleNextPaychart(SlotEvent e)
		                    {
			                    base.HandleNextPaychart(e);
			                    assetMap_HydraBase.pSample_Click.Play();
		                    }
		
		                    public override void HandlePreviousPaychart(SlotEvent e)
		                    {
			                    base.HandlePreviousPaychart(e);
			                    assetMap_HydraBase.pSample_Click.Play();
		                    }
		
		                    /// <summary>
		                    /// Builds a [reel set][reel][stop] table for the built-in free-spin
		                    /// cheat. Only set 0 receives the five fixed stops; set 1 keeps the
		                    /// zeros that array allocation leaves. The method then registers the
		                    /// custom cheats and stores the indexes of the three buttons whose look
		                    /// CheatRefreshButtons changes.
		                    /// </summary>
		                    protected override void InitCheatWindow()
		                    {
			                    base.InitCheatWindow();

			                    const int fsTriggerReel0 = 21;
			                    const int fsTriggerReel1 = 4;
			                    const int fsTriggerReel2 = 51;
			                    const int fsTriggerReel3 = 14;
			                    const int fsTriggerReel4 = 43;

			                    int[][][] fsCheats = new int[2][][];
			                    for (int reelSetIndex = 0; reelSetIndex < 2; reelSetIndex++) {
				                    fsCheats[reelSetIndex] = new int[5][];
				                    for (int reelIndex = 0; reelIndex < 5; reelIndex++) {
					                    fsCheats[reelSetIndex][reelIndex] = new int[1];
				                    }
			                    }

			                    fsCheats[0][0][0] = fsTriggerReel0;
			                    fsCheats[0][1][0] = fsTriggerReel1;
			                    fsCheats[0][2][0] = fsTriggerReel2;
			                    fsCheats[0][3][0] = fsTriggerReel3;
			                    fsCheats[0][4][0] = fsTriggerReel4;

			                    // Add the FREESPIN CHEAT!
			                    pCheatWindow.ActivateFreeSpinCheat(fsCheats);

			                    pCheatWindow.AddCustomCheat("Find Wilds", CheatFindWilds);
                                pCheatWindow.AddCustomCheat("Find Diamond Symbol", CheatFindDiamond);
                                pCheatWindow.AddCustomCheat("Kill Free Spins", Cheat_KillFreeSpins);

			                    pCheatWindow.AddCustomCheat("Trigger Pickem on Wilds", CheatTriggerPickem);
			                    // GetLastCustomButtonIndex must be read straight after the
			                    // matching AddCustomCheat, before another button is added, or the
			                    // stored index would point at the wrong button.
			                    iCheatPickemButtonIdx = pCheatWindow.GetLastCustomButtonIndex();
			
			                    pCheatWindow.AddCustomCheat("Force Prize: ", CheatPickemPrize);
			                    iCheatPickemPrizeButtonIdx = pCheatWindow.GetLastCustomButtonIndex();

			                    pCheatWindow.AddCustomCheat("Quick Pot Fill", CheatQuickPotFill);
			                    iCheatQuickPotFillButtonIdx = pCheatWindow.GetLastCustomButtonIndex();
			
			                    // Makes the three toggle buttons match the current cheat fields
			                    // right away, so the prize button reads "None" from the start.
			                    CheatRefreshButtons();
		                    }
		
		                    /// <summary>
		                    /// Flips the forced pick'em flag, then recolors its button to show the
		                    /// new state.
		                    /// </summary>
		                    private void CheatTriggerPickem(ButtonEvent e) 
		                    {
			                    bCheatPickemConditionsBeenMet = !bCheatPickemConditionsBeenMet;
			                    CheatRefreshButtons();
		                    }
		
		                    /// <summary>
		                    /// Bats needed per pot fill: 1 with the quick-fill cheat on, otherwise
		                    /// 5. InitPostAssetVariables and CheatQuickPotFill both pass this value
		                    /// to the bowl.
		                    /// </summary>
		                    private int GetBatsFlyPerFill()
		                    {
			                    if (bCheatQuickPotFill) 
				                    return 1;
			                    return 5;
		                    }
		
		                    /// <summary>
		                    /// Sends the new value to the bowl at once, so pCustomBatBowl must
		                    /// already exist. It is created in InitPostAssetVariables, after the
		                    /// cheat window.
		                    /// </summary>
		                    private void CheatQuickPotFill(ButtonEvent e) 
		                    {
			                    bCheatQuickPotFill = !bCheatQuickPotFill;
			                    pCustomBatBowl.SetBatsFlyPerFill(GetBatsFlyPerFill());
			                    CheatRefreshButtons();
		                    }

                            /// <summary>
                            /// Forces a DIAMOND_WILD onto reels 1, 2 and 3 of the active reel set
                            /// by picking a random stop that lands that symbol on each, moving the
                            /// reel there and handing the stops to the set's cheat. Reels 0 and 4
                            /// keep stop 0 from new int[1]. Example: on five reels the cheat array
                            /// is {0, s1, s2, s3, 0}.
                            /// </summary>
                            private void CheatFindWilds(ButtonEvent e)
                            {
                                HydraReelSet pSet = GetAppropriateReelSet();

                                int[][] iFreeSpinsCheat = new int[pSet.GetNumberOfReels()][];
                                for (int r = 0; r < iFreeSpinsCheat.Length; r++)
                                {
                                    iFreeSpinsCheat[r] = new int[1];
                                }

                                for (int r = 1; r < 4; r++)
                                {
                                    iFreeSpinsCheat[r][0] = pSet.GetReel(r).GetRandomReelStopForDesiredLandingSymbol((int)SymbolNumbers.DIAMOND_WILD);
                                    pSet.GetReel(r).SetReelPosition(iFreeSpinsCheat[r][0]);
                                }

                                pSet.CheatAllReels(iFreeSpinsCheat);
                                pSet.SetReelsToCheat();
                            }

                            /// <summary>
                            /// Same pattern as CheatFindWilds, but only reel 2 gets a stop, chosen
                            /// to land a DIAMOND symbol; every other reel keeps stop 0.
                            /// </summary>
                            private void CheatFindDiamond(ButtonEvent e)
                            {
                                HydraReelSet pSet = GetAppropriateReelSet();

                                int[][] iFreeSpinsCheat = new int[pSet.GetNumberOfReels()][];
                                for (int r = 0; r < iFreeSpinsCheat.Length; r++)
                                {
                                    iFreeSpinsCheat[r] = new int[1];
                                }

                                for (int r = 2; r < 3; r++)
                                {
                                    iFreeSpinsCheat[r][0] = pSet.GetReel(r).GetRandomReelStopForDesiredLandingSymbol((int)SymbolNumbers.DIAMOND);
                                    pSet.GetReel(r).SetReelPosition(iFreeSpinsCheat[r][0]);
                                }

                                pSet.CheatAllReels(iFreeSpinsCheat);
                                pSet.SetReelsToCheat();
                            }
		
		                    /// <summary>
		                    /// Shows toggle state through text color on the pick'em and quick-fill
		                    /// buttons. It relabels the prize button with "None" or the prize name.
		                    /// The name lookup needs iCheatPickemPrize to be -1 or 0 to 3, which
		                    /// CheatPickemPrize keeps it within.
		                    /// </summary>
		                    private void CheatRefreshButtons()
		                    {
			                    if (bCheatPickemConditionsBeenMet)
				                    pCheatWindow.SetCheatTextColor(iCheatPickemButtonIdx, true);
			                    else
				                    pCheatWindow.SetCheatTextColor(iCheatPickemButtonIdx, false);
			
			                    if (iCheatPickemPrize == -1)
			                    {
				                    pCheatWindow.SetCheatText(iCheatPickemPrizeButtonIdx,"Force Prize: None");
				                    pCheatWindow.SetCheatTextColor(iCheatPickemPrizeButtonIdx, false);
			                    }
			                    else
			                    {
				                    pCheatWindow.SetCheatText(iCheatPickemPrizeButtonIdx,"Force Prize: " + sCheatPickemPrizeTexts[iCheatPickemPrize]);
				                    pCheatWindow.SetCheatTextColor(iCheatPickemPrizeButtonIdx, true);
			                    }
			
			                    if (bCheatQuickPotFill)
				                    pCheatWindow.SetCheatTextColor(iCheatQuickPotFillButtonIdx, true);
			                    else
				                    pCheatWindow.SetCheatTextColor(iCheatQuickPotFillButtonIdx, false);
		                    }
		
		                    /// <summary>
		                    /// Cycles the forced prize through -1, 0, 1, 2, 3 and back to -1 on
		                    /// each press. Example: from 3, the increment gives 4, which wraps to
		                    /// -1 ("None").
		                    /// </summary>
		                    private void CheatPickemPrize(ButtonEvent e)
		                    {
			                    iCheatPickemPrize++;
			                    if (iCheatPickemPrize >= 4)
			                    {
				                    iCheatPickemPrize = -1;
			                    }
			                    CheatRefreshButtons();
		                    }

                            /// <summary>
                            /// When reels are spinning, the free spin count is set to 0; otherwise
                            /// it is set to 1, which leaves one more spin to play out.
                            /// </summary>
                            private void Cheat_KillFreeSpins(ButtonEvent e)
                            {
                                if (AreAnyReelsSpinning())
                                {
                                    SetNumberOfFreeSpins(0);
                                } else {
                                    SetNumberOfFreeSpins(1);
                                }
                            }
		
		                    /// <summary>
		                    /// The dictionary indexer throws KeyNotFoundException if
		                    /// "DiamondEternity.unity3d" is not among the loaded bundles. Every
		                    /// later init step reads _assetMap_DE, so this must succeed first.
		                    /// </summary>
		                    public override void InitAssetBundles(Dictionary<string, PhantomAssetBundle> pLoadedBundles, int stageWidth, int stageHeight)
		                    {
			                    base.InitAssetBundles(pLoadedBundles, stageWidth, stageHeight);
			                    _assetMap_DE = new DiamondEternityAssetMap(pLoadedBundles["DiamondEternity.unity3d"],  stageWidth, stageHeight);
		                    }
		
		                    /// <summary>
		                    /// Needs _assetMap_DE for the math loader, so it must run after
		                    /// InitAssetBundles. It creates the game-specific math model, loads its
		                    /// variables, and leaves iSymbolPay as the array returned by
		                    /// GetHydraSymbolPayArray.
		                    /// </summary>
		                    public override void InitMathModel()
		                    {
			                    base.InitMathModel();
			                    mathModel = new DiamondEternityMathModel();
			                    mathModel.SetMathLoader(_assetMap_DE.pMathLoader);
			                    mathModel.InitMathVars();
			
			                    iSymbolPay = new int[14][];
			                    for (int j = 0; j < 14; j++)
			                    {
				                    iSymbolPay[j] = new int[5];
			                    }
			
			                    iSymbolPay = mathModel.GetHydraSymbolPayArray();
		                    }
		                    
		                    /// <summary>
		                    /// Sets counts and allocates the per-reel arrays and lists that
		                    /// InitPhantomSprites, InitPostAssetVariables and the spin handlers
		                    /// index into. It has to run before them.
		                    /// </summary>
		                    public override void InitPreAssetVariables()
		                    {
                                int counter = 0;
			                    base.InitPreAssetVariables();
			
			                    // 14 matches the number of symbols built per reel set in
			                    // InitSymbolLists. The payline bet count is set equal to the
			                    // payline count of 243.
			                    animatingSymbolCount = 14;
			                    m_iNumberOfPaylines	= 243;
			                    m_iPaylinesBetCount = m_iNumberOfPaylines;
			                    
			                    m_iBetPerLine = SlotGame.CONFIG_defaultBetPerLine;
			
			                    // Initialize the sprite collection
			                    _list_SpritesCreated = new List<PhantomSprite>();
			                    // Five entries each, one per reel. This matches the fixed 0 to 4
			                    // loops and the reel IDs used as indexes throughout the class.
			                    _pSprites_SymWildLandingAnim = new PhantomSprite[5];
			                    _pSprites_SymWildLoopAnim = new PhantomSprite[5];
                                bPlayGongTrig = new bool[5];
                                bPlayGongBatTrig = new bool[5];
                                bPlayBatStop = new bool[5];
                                for (counter = 0; counter < 5; counter++)
                                {
                                    bPlayGongTrig[counter] = false;
                                    bPlayGongBatTrig[counter] = false;
                                    bPlayBatStop[counter] = false;
                                }

                                // Order matters: index 0 to 3 is the value iCheatPickemPrize
                                // carries and passes to the pick'em, and it follows the same order
                                // as the iBabyWon mapping in UpdateBonus.
                                sCheatPickemPrizeTexts = new string[] { "GRAND", "MAJOR", "MINOR", "MINI" };
                                _pList_BonusSymbolOverlays = new PhantomArrayList<PhantomSprite>(); 
                                _pSprites_BonusSymbolOverlay = new PhantomSprite[5];
                                // Reassigns the shared static point each time this runs.
                                // InitPhantomSprites reads it, so this must come first.
                                pScreenMidPoint = new PhantomPoint(0.5f, 0.5f);
		                    }

                            /// <summary>
                            /// Runs after the sprites exist, since
                            /// SetTextOnProgressiveMetersAtTopOfScreen writes to the meter font
                            /// sprites. The bowl takes the current bats-per-fill value and the
                            /// insta-spin flag as they stand now. The pick'em takes the math model
                            /// cast to DiamondEternityMathModel. iProgressivePrizeValues is filled
                            /// here before the first meter text is set.
                            /// </summary>
                            public override void InitPostAssetVariables()
                            {
                                base.InitPostAssetVariables();
                                pCustomBatBowl = new DiamondEternityBatBowl(_assetMap_DE, GetBatsFlyPerFill(), bInstaSpinsEnabled);
                                pCustomBabyPickem = new DiamondEternityBabyPickem(_assetMap_DE, 
                                                                                  assetMap_HydraBase, 
                                                                                  (mathModel as DiamondEternityMathModel), bInstaSpinsEnabled);
                                iProgressivePrizeValues = GetJackpotValues();
                                SetTextOnProgressiveMetersAtTopOfScreen();
                            }
		                    
		                    /// <summary>
		                    /// Replaces the base celebration manager with the game-specific one. It
		                    /// gives the manager the bang-up samples, the big-win sample and a
		                    /// BIG-level particle system, and sets how that particle system loops
		                    /// and stops.
		                    /// </summary>
		                    public override void InitCelebrations()
		                    {
			                    base.InitCelebrations();
			                    pSlotCelebrationManager = new DiamondEternityCelebrations(ShowAsCash);
			                    
			                    // Eighteen bang-up samples, indexes 0 to 17. Index 17 is also the
			                    // sample handed to SetBigWinSample below.
			                    PhantomSample[] pSamples_Trigger = 
			                    {
				                    _assetMap_DE.pSamples_Bangups[0],
				                    _assetMap_DE.pSamples_Bangups[1],
				                    _assetMap_DE.pSamples_Bangups[2],
				                    _assetMap_DE.pSamples_Bangups[3],
				                    _assetMap_DE.pSamples_Bangups[4],
				                    _assetMap_DE.pSamples_Bangups[5],
				                    _assetMap_DE.pSamples_Bangups[6],
				                    _assetMap_DE.pSamples_Bangups[7],
				                    _assetMap_DE.pSamples_Bangups[8],
				                    _assetMap_DE.pSamples_Bangups[9],
				                    _assetMap_DE.pSamples_Bangups[10],
				                    _assetMap_DE.pSamples_Bangups[11],
				                    _assetMap_DE.pSamples_Bangups[12],
				                    _assetMap_DE.pSamples_Bangups[13],
				                    _assetMap_DE.pSamples_Bangups[14],
				                    _assetMap_DE.pSamples_Bangups[15],
				                    _assetMap_DE.pSamples_Bangups[16],
				                    _assetMap_DE.pSamples_Bangups[17]
			                    };
			
			                    // Passing false keeps the bang-up index from being moved by the
			                    // bet level.
			                    pSlotCelebrationManager.SetAllowBangUpIndexToChangeBecauseOfBetLevel(false);
			                    pSlotCelebrationManager.InitBaseSamples(pSamples_Trigger);
			
			                    (pSlotCelebrationManager as DiamondEternityCelebrations).SetBangups(_assetMap_DE.pSamples_Bangups);
			                    (pSlotCelebrationManager as DiamondEternityCelebrations).SetBigWinSample(_assetMap_DE.pSamples_Bangups[17]);
			                    (pSlotCelebrationManager as DiamondEternityCelebrations).AddMainParticleSystem(_assetMap_DE.pPart_BigWin, (int)CelebrationLevel.BIG);
			                    // Sets the BIG-level main particle system to loop, with 2500 as
			                    // the delay argument and null as the last argument. The next call
			                    // sets the force-stop flag for that level's looping particle
			                    // sample.
			                    pSlotCelebrationManager.SetMainAreaParticleSystemToLoopWithDelay(
				                    (int)CelebrationLevel.BIG,
				                    true, 
				                    2500,
				                    null
				                    )
				                    ;
			                    pSlotCelebrationManager.SetForceStopLoopingParticleSample(true, (int)CelebrationLevel.BIG);
		                    }
		
		                    /// <summary>
		                    /// Builds two independent sets of 14 HydraSymbol objects, one per reel
		                    /// set. Each set uses its own animation time map from _assetMap_DE and
		                    /// pays from the math model, so InitMathModel must have run first.
		                    /// </summary>
		                    protected override void InitSymbolLists()
		                    {
                                int reelCounter = 0;
                                int symbolCounter = 0;
                                HydraSymbol hSym = null;
                                // Coords rect 6 gives the width and height of every symbol in both
                                // sets.
                                PhantomRect symRect = _assetMap_DE.pCoordsLoader.GetRect(6);

                                // Initialize the symbol conglomeration to be used to make reels.
                                _pSymbols = new HydraSymbol[2][];
                                for (reelCounter = 0; reelCounter < 2; reelCounter++)
                                {
                                    _pSymbols[reelCounter] = new HydraSymbol[14];

                                    //Create symbol base game
                                    for (symbolCounter = 0; symbolCounter < 14; symbolCounter++)
                                    {
                                        hSym = new HydraSymbol(symbolCounter,
                                            _assetMap_DE.pAnimsTimeMap_Symbols[reelCounter][symbolCounter],
                                             symRect.w,
                                             symRect.h
                                            );
                                        // Symbol index doubles as the key into the math model's
                                        // pay table. Animation is turned off here and then turned
                                        // back on only for the three feature symbols below.
                                        hSym.SetSymbolPay(mathModel.GetHydraSymbolPays((int)symbolCounter));
                                        hSym.SetAnimationEnabled(false);

                                        // Only three indices get special behavior. Every other
                                        // symbol stays a plain paying symbol with animation off.
                                        switch ((SymbolNumbers)hSym.GetIndex())
                                        {
                                            case SymbolNumbers.DIAMOND: // Wild
                                                hSym.SetAnimationEnabled(true);
                                                hSym.SetRenderBehavior(true, true);
                                                hSym.SetWildBehavior(true, false);
                                                hSym.SetIsBonusSymbol(false);
                                                hSym.SetIsScatterSymbol(false);
                                                // The multiplier comes from the math model at init
                                                // time, so a change to it later is not picked up by
                                                // these symbols.
                                                hSym.SetWildOnlyMultiplierBehavior((mathModel as DiamondEternityMathModel).GetDiamondMultiplier(), false);
                                                break;
                                            case SymbolNumbers.DIAMOND_WILD: // Fu Bat (Pick 'em)
                                                hSym.SetWildBehavior(true, false);
                                                hSym.SetAnimationEnabled(true);
                                                hSym.SetIsBonusSymbol(true);
                                                break;
                                            case SymbolNumbers.DIAMOND_SYMBOL: // Half Diamond Scatter
                                                hSym.SetIsBonusSymbol(true);
                                                hSym.SetRenderBehavior(true, true);
                                                hSym.SetAnimationEnabled(true);
                                                hSym.SetIsScatterSymbol(true);
                                                // Requires scatters on adjacent reels, matching the
                                                // left-to-right run that SetWillTriggerFreeSpins
                                                // counts.
                                                hSym.SetScattersMustBeAdjacentBehavior(true);
                                                break;
                                            default:
                                                break;
                                        }

                                        // Each reel set gets its own instances, so state set on a
                                        // base-set symbol is kept apart from the free-spin symbol
                                        // with the same index.
                                        _pSymbols[reelCounter][symbolCounter] = hSym;
                                    }
                                }
		                    }
		
		                    /// <summary>
		                    /// The base set is added first and the free-spin set second.
		                    /// SetAppropriateReelSet and GetAppropriateReelSet look sets up by list
		                    /// position, so each set's list position must equal its SetIDs value.
		                    /// Both get null payline shapes and colors because the sets are
		                    /// anyway-pay.
		                    /// </summary>
		                    protected override void InitReelSets()
		                    {
			                    InitReelSet((int)SetIDs.BASE_SET_ID, m_iBetPerLine, _pSymbols[0], null, null, (mathModel as DiamondEternityMathModel).GetReelProbsForSet(0));
			                    InitReelSet((int)SetIDs.FREE_SPINS_ID, m_iBetPerLine, _pSymbols[1], null, null, (mathModel as DiamondEternityMathModel).GetReelProbsForSet(1));
			                    SetAppropriateReelSet((int)SetIDs.BASE_SET_ID);
		                    }
		
		                    /// <summary>
		                    /// Builds one DiamondEternityHydraReelSet with five reels, wires its
		                    /// landing and multiplier callbacks to this class, attaches the game's
		                    /// payline renderer, sets it to anyway-pay, and appends it to
		                    /// pListReelSets. Because of the append, the order of calls decides
		                    /// each set's list index.
		                    /// </summary>
		                    protected override void InitReelSet(int reelSetID, long betPerLine, HydraSymbol[] symbols, int[][] paylines, PhantomColor[] paylineColors, int[][] reelProbs)
		                    {
                                int reelcounter = 0;
                                HydraReelSet pSet = new DiamondEternityHydraReelSet();			
	
			                    // Every reel landing in this set calls HandleReelLandedEvent,
			                    // which stops the next reel and does the feature bookkeeping.
			                    pSet.AttachHandleReelLandedEventDelegate(HandleReelLandedEvent);
			                    pSet.AttachGetMultiplierForPayoutDelegate(GetMultiplierForPayout);
			
			                    pSet.SetReelSetID(reelSetID);
			                    pSet.AttachPaylineShapes(paylines);
			                    pSet.AttachPaylineColors(paylineColors);
			                    pSet.SetBetPerLine(betPerLine);
			                    pSet.SetPaylinesBetCount(m_iPaylinesBetCount);
			                    pSet.SetUsePaylineColorOnMessageText(false);

                                for (reelcounter = 0; reelcounter < 5; reelcounter++)
                                {
                                    // Each reel uses its own strip from reelProbs[reelcounter], so
                                    // reelProbs needs at least five entries. The 3 matches rows 1
                                    // to 3, which this class scans elsewhere. GetRectForReel gives
                                    // the reel's rect.
                                    HydraSlotReel pReel = new HydraSlotReel(reelcounter, symbols, reelProbs[reelcounter]
                                        , 3, GetRectForReel(reelSetID, (int)reelcounter), true);

                                    pReel.SetReelStopSound(_assetMap_DE.pSample_ReelStop);
                                    pReel.SetBounceHeight(0.041666668f, 0.027777778f, 0.013888889f);
                                    // The secondary clip rect spans all five reels, as computed by
                                    // GetRectForAllReels.
                                    pReel.SetSecondaryClipRect(GetRectForAllReels(reelSetID));
                                    pSet.Add(pReel);
                                }

                                DiamondEternityPaylineRenderer plineRenderer = new DiamondEternityPaylineRenderer(_assetMap_DE.pTileMap_EmptyPayingSymbols);
                                pSet.AttachPaylineRenderer(plineRenderer);

                                // The free-spin set, or any set when bTestFreeSpins is on, shows
                                // "Bonus Reels in Play!"; the base set shows an empty message.
                                if (reelSetID == (int)SetIDs.FREE_SPINS_ID
                                    || bTestFreeSpins
                                    )
                                {
                                    pSet.SetEncouragementMessage("Bonus Reels in Play!");
                                }
                                else
                                {
                                    pSet.SetEncouragementMessage("");
                                }

                                pSet.SetIsAnywayPayGame(true, false, false);
			                    pSet.Init();
			                    // The append order here decides the list index that the reel-set
			                    // lookups rely on.
			                    pListReelSets.Add(pSet);
		                    }
		
		                    /// <summary>
		                    /// After base setup, clears both reel plate drawables. The plates are
		                    /// drawn instead by the composition sprites in RenderReelPlateLayer.
		                    /// </summary>
		                    public override void InitPhantomTextures()
		                    {
			                    base.InitPhantomTextures();
			                    reelPlateDrawable = null;
			                    freeSpinReelPlateDrawable = null;
		                    }
		
		                    /// <summary>
		                    /// Needs the arrays and list from InitPreAssetVariables and the
		                    /// compositions from _assetMap_DE. Every sprite made through the local
		                    /// CreateAnimatingAECompSprite also lands in _list_SpritesCreated for
		                    /// updating.
		                    /// </summary>
		                    public override void InitPhantomSprites()
		                    {
			                    base.InitPhantomSprites();
			
			                    PhantomSprite pSprite = null;
                                int iCounter = 0;
			
			                    // The base plate and frame start fully visible (fade 1) and the
			                    // free-spin ones hidden (fade 0), matching the base reel set that
			                    // InitReelSets makes active.
			                    pSprite_BGReelPlate = CreateAnimatingAECompSprite(_assetMap_DE.ae_BGReelPlate, pScreenMidPoint, 1);				// Reel Plate
			                    pSprite_BGReelFrame = CreateAnimatingAECompSprite(_assetMap_DE.ae_BGReelFrame, pScreenMidPoint, 1);				// Reel Frame
			
			                    pSprite_FSReelPlate = CreateAnimatingAECompSprite(_assetMap_DE.ae_FSReelPlate, pScreenMidPoint, 0);				// Free Spin Reel Plate
			                    pSprite_FSReelFrame = CreateAnimatingAECompSprite(_assetMap_DE.ae_FSReelFrame, pScreenMidPoint, 0);				// Free Spin Reel Frame
			
			                    // All four meters are created at fade 0.
			                    // DisplayRequiredJackpotMeterSet below decides which pair shows.
			                    pSprite_JackpotMeterGrand = GetRequiredJackpotMeterSprite((int)EJackpotMeter.GRAND);
			                    pSprite_JackpotMeterMajor = GetRequiredJackpotMeterSprite((int)EJackpotMeter.MAJOR);
			                    pSprite_JackpotMeterMini = GetRequiredJackpotMeterSprite((int)EJackpotMeter.MINI);
			                    pSprite_JackpotMeterMinor = GetRequiredJackpotMeterSprite((int)EJackpotMeter.MINOR);

                                // Rect 10 gives both the text width limit and the left text
                                // position, and rect 9 gives the right text position. The meters
                                // themselves use rects 8 and 7.
                                float fFontWidth = _assetMap_DE.pCoordsLoader.GetRect(10).w;
			                    PhantomPoint pFontMidPointLeft = _assetMap_DE.pCoordsLoader.GetMidPoint(10);
			                    PhantomPoint pFontMidPointRight = _assetMap_DE.pCoordsLoader.GetMidPoint(9);

                                // Grand Left Font
			                    pSprite_JackpotMeterFontGrandLeft = PhantomSpriteFactory.CreateFontSprite(_assetMap_DE.pFont_JackpotMeterFont, pFontMidPointLeft, 0f, string.Empty, 1f);
			                    pSprite_JackpotMeterFontGrandLeft.SetDrawWithinWidth(fFontWidth);
			
			                    // Major Right Font
                                pSprite_JackpotMeterFontMajorRight = PhantomSpriteFactory.CreateFontSprite(_assetMap_DE.pFont_JackpotMeterFont, pFontMidPointRight, 0f, string.Empty, 1f);
			                    pSprite_JackpotMeterFontMajorRight.SetDrawWithinWidth(fFontWidth);
			
			                    // Mini Left Font
			                    pSprite_JackpotMeterFontMiniLeft = PhantomSpriteFactory.CreateFontSprite(_assetMap_DE.pFont_JackpotMeterFont, pFontMidPointLeft, 0f, string.Empty, 1f);
			                    pSprite_JackpotMeterFontMiniLeft.SetDrawWithinWidth(fFontWidth);
			
			                    // Minor Right Text
			                    pSprite_JackpotMeterFontMinorRight = PhantomSpriteFactory.CreateFontSprite(_assetMap_DE.pFont_JackpotMeterFont, pFontMidPointRight, 0f, string.Empty, 1f);
			                    pSprite_JackpotMeterFontMinorRight.SetDrawWithinWidth(fFontWidth);

			                    // Starts with the GRAND/MAJOR pair showing. It does nothing while
			                    // bInstaSpinsEnabled is set, so in that mode the meters keep their
			                    // created fade of 0.
			                    DisplayRequiredJackpotMeterSet(true);

			                    // Each reel gets its own clone of the wild landing, wild loop and
			                    // scatter overlay compositions, and its own cloned particle
			                    // systems set into fixed layers. Without the clones, the five
			                    // reels would share one animation and one emitter.
			                    for (iCounter = 0; iCounter < 5; iCounter++)
			                    {
				                    _pSprites_SymWildLandingAnim[iCounter] = CreateAnimatingAECompSprite(
					                    _assetMap_DE.ae_SymbolWildLandingAnim.Clone(), pScreenMidPoint, 0
					                    );
				
				                    pSprite = CreateParticleSprite(_assetMap_DE.pPart_SymWild_FuBatCoin, true);
				                    _pSprites_SymWildLandingAnim[iCounter].GetAnimatingAEComp().ReplaceLayerWithPhantomSprite(
					                    4, pSprite);
				
				                    _pSprites_SymWildLoopAnim[iCounter] = CreateAnimatingAECompSprite(
					                    _assetMap_DE.ae_SymbolWildLoop.Clone(), pScreenMidPoint, 0
					                    );
				
				                    pSprite = CreateParticleSprite(_assetMap_DE.pPart_SymWildLoop, true);
				                    _pSprites_SymWildLoopAnim[iCounter].GetAEComp().ReplaceLayerWithPhantomSprite(
					                    12, pSprite);

                                    // Bonus Symbol Overlay
                                    _pSprites_BonusSymbolOverlay[iCounter] = CreateAnimatingAECompSprite(
                                        _assetMap_DE.ae_SymbolAlterOverlay.Clone(), pScreenMidPoint, 0
                                        );

                                    pSprite = CreateParticleSprite(_assetMap_DE.pPart_AlterSym_Box, true);
                                    _pSprites_BonusSymbolOverlay[iCounter].GetAEComp().ReplaceLayerWithPhantomSprite(
                                        10, pSprite);

                                    pSprite = CreateParticleSprite(_assetMap_DE.pPart_AlterSym_Jewel, true);
                                    _pSprites_BonusSymbolOverlay[iCounter].GetAEComp().ReplaceLayerWithPhantomSprite(
					                    20, pSprite);
			                    }

                                // Free Spins Specific Sprites
                                _pSprite_FreeGamesIntro = CreateAnimatingAECompSprite(_assetMap_DE.ae_FreeGamesIntro, pScreenMidPoint, 0);
                                // The retrigger banners are scaled to 0.7. The normal intro and
                                // loop banners keep their default scale.
                                _pSprite_FreeGamesIntroRetrigger = CreateAnimatingAECompSprite(_assetMap_DE.ae_FreeGamesRetriggerIntro, pScreenMidPoint, 0);
                                _pSprite_FreeGamesIntroRetrigger.SetScale(0.7f);

                                _pSprite_FreeGamesLoop = CreateAnimatingAECompSprite(_assetMap_DE.ae_FreeGamesLoop, pScreenMidPoint, 0);
                                // A single uncloned particle sprite. TriggerFSIntroBanner places
                                // this same sprite as a layer of the intro and then of the loop
                                // composition, whichever variant is playing.
                                _pSprite_FreeGamesLoopParticle = CreateParticleSprite(_assetMap_DE.pPart_FSBanner_Intro);
                                _pSprite_FreeGamesLoopRetrigger = CreateAnimatingAECompSprite(_assetMap_DE.ae_FreeGamesRetriggerLoop, pScreenMidPoint, 0);
                                _pSprite_FreeGamesLoopRetrigger.SetScale(0.7f);

                                // Sprite for timing events
                                _pSprite_BonusTimer = new PhantomSprite();
                                // The timer is added to the update list so that its queued dummy
                                // actions and sounds actually elapse. Without that, the waits in
                                // the bonus Update* handlers could not complete.
                                _list_SpritesCreated.Add(_pSprite_BonusTimer);

                                // Sprite for blackening background
                                _pSprite_BlackBG = PhantomSpriteFactory.CreateTextureSprite(assetMap_HydraBase.pTexture_coloredBox, pScreenMidPoint, 0f);
                                // The black overlay is stretched to the size of coords rect 0, the
                                // same rect used as the paychart draw rect.
                                var gameRect = _assetMap_DE.pCoordsLoader.GetRect(0);
                                _pSprite_BlackBG.SetDesiredDimensions(gameRect.w, gameRect.h);
                                _list_SpritesCreated.Add(_pSprite_BlackBG);

                                _pSprite_PressToStart = PhantomSpriteFactory.CreateTextureSprite(_assetMap_DE.pTexture_TouchToStart, _assetMap_DE.pCoordsLoader.GetMidPoint(24), 0f);
                                _list_SpritesCreated.Add(_pSprite_PressToStart);

                                // Diamond Animation
                                _pSprite_DiamondAnim = CreateAnimatingAECompSprite(_assetMap_DE.ae_DiamondAnim, pScreenMidPoint, 0);
                                
                                // The diamond composition gets two uncloned particle sprites in
                                // fixed layers. There is one diamond sprite, so nothing else needs
                                // its own copy.
                                pSprite = CreateParticleSprite(_assetMap_DE.pPart_SymDiamond_Bg);
                                _pSprite_DiamondAnim.GetAEComp().ReplaceLayerWithPhantomSprite(11, pSprite);
                                
                                pSprite = CreateParticleSprite(_assetMap_DE.pPart_SymDiamond_X5);
                                _pSprite_DiamondAnim.GetAEComp().ReplaceLayerWithPhantomSprite(42, pSprite);
		                    }
		                    
		                    /// <summary>
		                    /// After the base update, advances every registered sprite that still
		                    /// has queued actions. Null entries and idle sprites are skipped.
		                    /// </summary>
		                    public override void UpdateGameObjects()
		                    {
			                    base.UpdateGameObjects();
			
			                    int iCounter = 0;
			                    for (iCounter = 0; iCounter < _list_SpritesCreated.Count; iCounter++)
			                    {
				                    if (_list_SpritesCreated[iCounter] != null &&
				                    !_list_SpritesCreated[iCounter].ActionsComplete())
				                    {
					                    _list_SpritesCreated[iCounter].Update();
				                    }
			                    }
		                    }
		
		                    /// <summary>
		                    /// Advances the bowl and the pick'em every frame. Both must exist, so
		                    /// this relies on InitPostAssetVariables having run.
		                    /// </summary>
		                    public override void UpdateGameOverlayLayer()
		                    {
			                    base.UpdateGameOverlayLayer();
			                    pCustomBatBowl.Update();
			                    pCustomBabyPickem.Update();
		                    }
		                    
		                    /// <summary>
		                    /// Updates only the two frames, and does not call the base method. The
		                    /// plates are advanced by the _list_SpritesCreated loop in
		                    /// UpdateGameObjects.
		                    /// </summary>
		                    public override void UpdateReelPlateLayer()
		                    {
			                    pSprite_BGReelFrame.Update();
			                    pSprite_FSReelFrame.Update();
		                    }
		               
		                    /// <summary>
		                    /// Draws both plates, both frames, all four meters and all four value
		                    /// texts every frame. Fade levels decide which ones appear, and later
		                    /// draws cover earlier ones.
		                    /// </summary>
		                    public override void RenderReelPlateLayer()
		                    {
			                    pSprite_BGReelPlate.Draw();
			                    pSprite_FSReelPlate.Draw();
			
			                    pSprite_BGReelFrame.Draw();
			                    pSprite_FSReelFrame.Draw();
			
			                    pSprite_JackpotMeterGrand.Draw();
			                    pSprite_JackpotMeterMajor.Draw();
			                    pSprite_JackpotMeterMini.Draw();
			                    pSprite_JackpotMeterMinor.Draw();

			                    pSprite_JackpotMeterFontGrandLeft.Draw();
			                    pSprite_JackpotMeterFontMajorRight.Draw();
			                    pSprite_JackpotMeterFontMiniLeft.Draw();
			                    pSprite_JackpotMeterFontMinorRight.Draw();
		                    }
		                    
		                    /// <summary>
		                    /// Draw order sets layering. Per-reel wild and overlay sprites come
		                    /// first, then the diamond, bowl and pick'em. The black background
		                    /// follows so it dims everything beneath, and the free-spin banners and
		                    /// press-to-start sprite draw last, on top of it.
		                    /// </summary>
		                    public override void RenderGameOverlay()
		                    {
			                    base.RenderGameOverlay();

                                int iCounter = 0;
                                for (iCounter = 0; iCounter < 5; iCounter++)
                                {
                                    _pSprites_SymWildLoopAnim[iCounter].Draw();
                                    _pSprites_SymWildLandingAnim[iCounter].Draw();
                                    _pSprites_BonusSymbolOverlay[iCounter].Draw();
                                }
                                
                                // Draw Bonus Symbol Overlay
                                _pSprite_DiamondAnim.Draw();
			                    pCustomBatBowl.Draw();
                                pCustomBabyPickem.Draw();
			
			                    // Draw Free Spin Sprites
			                    _pSprite_BlackBG.Draw();
			                    _pSprite_FreeGamesIntro.Draw();
			                    _pSprite_FreeGamesIntroRetrigger.Draw();
			                    _pSprite_FreeGamesLoop.Draw();
			                    _pSprite_FreeGamesLoopRetrigger.Draw();
			                    _pSprite_PressToStart.Draw();
		                    }		
		
		                    /// <summary>
		                    /// Clears per-spin counters and flags before a new spin, swaps the
		                    /// jackpot meter pair every third spin, and stops any wild and overlay
		                    /// animation left from the last spin. It also empties
		                    /// _pList_BonusSymbolOverlays so new overlays can be collected.
		                    /// </summary>
		                    protected override void ResetSpinBasedVariables()
		                    {
			                    base.ResetSpinBasedVariables();
			
			                    m_nBonusTriggerSoundsPlayed	= 0;
			                    m_nWildBatCount = 0;
                                consecutiveSymbols                  = 0;
			                    iWildCountBeforeReelsLand		= 0;
                                bTriggerPickem = false;

                                int iCounter = 0;
			                    for (iCounter = 0; iCounter < 5; iCounter++)
			                    {
				                    bPlayBatStop[iCounter] = false;
				                    bPlayGongBatTrig[iCounter] = false;
				                    bPlayGongTrig[iCounter] = false;
                            }

                                // Check for progressive meter switching
                                iProgressiveSwitchCounter++;
			                    // Worked example: the counter goes 1, 2, 3 over three spins, and
			                    // on the third spin the meters swap and the counter returns to 0.
			                    if (iProgressiveSwitchCounter >= 3)
			                    {
				                    // Grand and Major both at full fade means that pair is
				                    // showing, so the Mini/Minor pair is shown instead, and the
				                    // other way round.
				                    if (pSprite_JackpotMeterGrand.GetFadeLevel() == 1.0f && 
				                    pSprite_JackpotMeterMajor.GetFadeLevel() == 1.0f)
				                    {
					                    DisplayRequiredJackpotMeterSet(false);
				                    }
				                    else
				                    {
					                    DisplayRequiredJackpotMeterSet(true);
				                    }
				                    iProgressiveSwitchCounter = 0;
			                    }
			
			                    // Stop Wild Animation
			                    StopWildAnimation();

                                // Cleared here and set again after the spin by
                                // SetWillTriggerFreeSpins.
                                _bWillTrigerFreespins = false;

                                // Besides hiding the loop, overlay and diamond sprites, this
                                // empties _pList_BonusSymbolOverlays so overlays from the last
                                // spin are not animated again.
                                ClearSymbolsAnimation();
		                    }
		
		                    /// <summary>
		                    /// Runs after the reels stop. It first sets the free-spin and pick'em
		                    /// flags, then counts feature symbols on the final stops into
		                    /// iWildCountBeforeReelsLand, which PlayLandingSounds reads.
		                    /// </summary>
		                    public override void SetupPostSpinVariables()
		                    {
			                    SetWillTriggerFreeSpins();
			                    SetWillWeTriggerPickem();
			
			                    int i = 0;
			                    int j = 0;
			                    int iReelStopsAway = 0;
			                    int iSymbol = 0;
			                    HydraReelSet pSet = GetAppropriateReelSet();
			
			                    // Loop through set symbols for wild symbols
			                    for (i = 0; i < 5; i++)
			                    {
				                    // The three visible stops follow the final stop and wrap
				                    // around the strip. Example: strip size 60 and final stop 58
				                    // give j=1 at 59, j=2 at 60-60=0 and j=3 at 1.
				                    int iSize = pSet.GetReel(i).iMaxReelStop;
				                    int iCurrReel = pSet.GetReel(i).iFinalReelStop;
			
				                    for (j = 1; j <= 3; j++)
				                    {
					                    if (iCurrReel + j >= iSize)
					                    {
						                    iReelStopsAway = iCurrReel + j - iSize;
						                    iSymbol = pSet.GetReel(i).GetSymbolIDAtReelStop(iReelStopsAway);
					                    }
					                    else
					                    {
						                    iReelStopsAway = iCurrReel + j;
						                    iSymbol = pSet.GetReel(i).GetSymbolIDAtReelStop(iReelStopsAway);
					                    }
			
					                    // Counting happens only when reel 0 shows a
					                    // DIAMOND_SYMBOL. Otherwise the inner loop runs without
					                    // changing iWildCountBeforeReelsLand.
					                    if (GetNumberOfSymbolsOnReel(GetAppropriateReelSetID(), 0, (int)SymbolNumbers.DIAMOND_SYMBOL) > 0)
					                    {
            							
						                    // A reel holding either feature symbol has each of its
						                    // three stops checked, and each DIAMOND_WILD or
						                    // DIAMOND_SYMBOL found adds one.
						                    if (GetNumberOfSymbolsOnReel(GetAppropriateReelSetID(), i, (int)SymbolNumbers.DIAMOND_SYMBOL) > 0 || 
						                        GetNumberOfSymbolsOnReel(GetAppropriateReelSetID(), i, (int)SymbolNumbers.DIAMOND_WILD) > 0)
						                    {
							                    if (iSymbol == (int)SymbolNumbers.DIAMOND_WILD || iSymbol == (int)SymbolNumbers.DIAMOND_SYMBOL)
							                    {
								                    iWildCountBeforeReelsLand++;
							                    }
						                    }
						                    else if (GetNumberOfSymbolsOnReel(GetAppropriateReelSetID(), i, (int)SymbolNumbers.DIAMOND_SYMBOL) == 0 || 
                                                    GetNumberOfSymbolsOnReel(GetAppropriateReelSetID(), i, (int)SymbolNumbers.DIAMOND_WILD) == 0)
						                    {
							                    // This branch is reached only when reel i holds
							                    // neither feature symbol. Setting i to 12 and
							                    // breaking ends both loops, because the outer test i
							                    // < 5 then fails. Example: symbol on reel 0, wild on
							                    // reel 1, nothing on reel 2, so only reels 0 and 1
							                    // are counted.
							                    i = 12;
							                    break;
						                    }
					                    }
				                    }
			                    }
		                    }
            		
		                    /// <summary>
		                    /// Called by the reel set each time a reel lands. It stops the next
		                    /// reel, which gives left-to-right stopping, and starts wild landing
		                    /// animations. It extends the feature run, places overlays, starts bat
		                    /// animations and then plays the right landing sound.
		                    /// </summary>
		                    public override void HandleReelLandedEvent(int iSetID, int iReelID)
		                    {
			                    base.HandleReelLandedEvent(iSetID, iReelID);

			                    // Stop next reel			
			                    if (iReelID < 4)
			                    {
				                    // Reel 4 is the last reel, so no further stop is requested
				                    // after it.
				                    pListReelSets.At(iSetID ).StopReel(iReelID + 1);
			                    }
			
			                    PlaySymbolsAnimation(iSetID, iReelID);
			
			                    // m_nBonusTriggerSoundsPlayed counts reels in the unbroken feature
			                    // run from reel 0, and reel k extends it only when the count
			                    // equals k. Example: DIAMOND_SYMBOL on reels 0, 1 and 3 gives
			                    // counts 1 and then 2, and reel 3 is skipped because 2 is not 3.
			                    // PlayLandingSounds can also raise the count for a wild reel.
			                    if (GetNumberOfSymbolsOnReel(iSetID, iReelID, 
				                    (int)SymbolNumbers.DIAMOND_SYMBOL) > 0)
			                    {
				                    if (iReelID == 0)
				                    {
					                    m_nBonusTriggerSoundsPlayed++;
					                    CreateBonusSymbolOverlay(iReelID, GetSymbolRowOnReel(iSetID, iReelID, (int)SymbolNumbers.DIAMOND_SYMBOL),
						                    (int)SymbolNumbers.DIAMOND_SYMBOL);

					
					                    bPlayGongTrig[iReelID]= true;
				                    }
				                    else if (iReelID >= 1 && m_nBonusTriggerSoundsPlayed == iReelID)
				                    {
					                    m_nBonusTriggerSoundsPlayed++;
					                    CreateBonusSymbolOverlay(iReelID, GetSymbolRowOnReel(iSetID, iReelID, (int)SymbolNumbers.DIAMOND_SYMBOL),
                                            (int)SymbolNumbers.DIAMOND_SYMBOL);
					                    bPlayGongTrig[iReelID]= true;
				                    }
			                    }
			
			                    // Plays bat animation over wilds
			                    if (GetNumberOfSymbolsOnReel(iSetID, iReelID, (int)SymbolNumbers.DIAMOND_WILD) > 0)
			                    {
				                    // Marks this reel as a wild reel and counts it, which picks
				                    // its bat sample. Outside insta spins it also sends a bat from
				                    // this reel and row to the bowl.
				                    bPlayBatStop[iReelID] = true;
				                    m_nWildBatCount++;

                                    if (!bInstaSpinsEnabled)
                                    {
                                        float playTime = PhantomUtil.PhantomGetTimeMS();
                                        int row = GetSymbolRowOnReel(iSetID, iReelID, (int)SymbolNumbers.DIAMOND_WILD);
                                        
                                        if (!bInstaSpinsEnabled)
                                            pCustomBatBowl.StartBatAnim(playTime, iReelID, row);
                                    }
                                    
					                    // Wilds join the run only when reel 0 shows a
					                    // DIAMOND_SYMBOL. A wild on reel 1 extends the run only if
					                    // reel 0 set its gong flag, and gets the loop overlay in
					                    // that case.
					                    if (GetNumberOfSymbolsOnReel(iSetID, 0, (int)SymbolNumbers.DIAMOND_SYMBOL) > 0)
					                    {
						                    if (iReelID == 1)
						                    {
							                    if (bPlayGongTrig[iReelID - 1])
							                    {
								                    bPlayGongTrig[iReelID] = true;
								                    CreateBonusSymbolOverlay(iReelID, GetSymbolRowOnReel(iSetID, iReelID, (int)SymbolNumbers.DIAMOND_WILD),
                                                        (int)SymbolNumbers.DIAMOND_WILD);
							                    }
						                    }
						                    else if (iReelID > 1)
						                    {
							                    // Plays sound overlay over wilds
							                    if (GetNumberOfSymbolsOnReel(iSetID, 1, (int)SymbolNumbers.DIAMOND_SYMBOL) > 0 || 
								                    GetNumberOfSymbolsOnReel(iSetID, 1, (int)SymbolNumbers.DIAMOND_WILD) > 0)
							                    {
								                    // From reel 2 on, reel 1 must hold a feature symbol.
								                    // The gong flag is set only when the previous reel
								                    // also landed a wild, but the loop overlay is placed
								                    // either way.
								                    if (bPlayBatStop[iReelID - 1] == true)
								                    {
									                    bPlayGongTrig[iReelID] = true;
									
								                    }
								                    CreateBonusSymbolOverlay(iReelID, GetSymbolRowOnReel(iSetID, iReelID, (int)SymbolNumbers.DIAMOND_WILD),
									                    (int)SymbolNumbers.DIAMOND_WILD);
							                    }
						                    }
					                    }
			                    }				
								
			                    // Plays the landing sound on reels
			                    PlayLandingSounds(iReelID);
		                    }
		
		                    /// <summary>
		                    /// Returns 5 in insta-spin mode and 3200 otherwise.
		                    /// </summary>
		                    public override float GetPaylineCycleInterval()
		                    {
                                if (bInstaSpinsEnabled)
                                    return 5;

			                    return 3200;
		                    }
		
		                    public override long GetTotalBetAmount(bool includeFeatureBet)
		                    {
			                    return m_iBetPerLine * 88;
		                    }
		
		                    /// <summary>
		                    /// Same fixed multiple of 88, applied to the largest bet per line.
		                    /// </summary>
		                    public override long GetMaxTotalBetAmount(bool includeFeatureBet)
		                    {
			                    return (GetMaxBetPerLine() * 88);
		                    }
		
		                    public override PhantomSample GetIntroMusic()
		                    {
			                    return _assetMap_DE.pSample_SlotGameIntro;
		                    }
		
		                    /// <summary>
		                    /// Jackpot texts are jackpot value times m_iBetPerLine, so every path
		                    /// that changes the bet, including the two overrides below, rewrites
		                    /// the meter texts.
		                    /// </summary>
		                    public override void SetBetPerLine(long lNewBetPerLineAmount)
		                    {
			                    base.SetBetPerLine(lNewBetPerLineAmount);
			                    SetTextOnProgressiveMetersAtTopOfScreen();
		                    }
		
		                    public override void SetBetPerLineAmounts(PhantomArrayList<long> amountsArray, long newDefaultBetPerLine)
		                    {
			                    base.SetBetPerLineAmounts(amountsArray, newDefaultBetPerLine);
			                    SetTextOnProgressiveMetersAtTopOfScreen();
		                    }
		
		                    public override void DoPlayRepeatBet()
		                    {
			                    base.DoPlayRepeatBet();
			                    SetTextOnProgressiveMetersAtTopOfScreen();
		                    }
		
		                    /// <summary>
		                    /// Allows dragging only when no free-spin bonus is at the end of the
		                    /// current stack or at the front of the task queue, the reels are shown
		                    /// and idle (showing payouts or placing bets), and all winning paylines
		                    /// have been shown. A drag then also clears the wild and overlay
		                    /// animations.
		                    /// </summary>
		                    protected override void HandleDraggingReels(PhantomPoint mousePos)
		                    {
			                    bool bFreeSpinsBonusInCurrentStack = m_CurrentBonusStack.Size() > 0 && m_CurrentBonusStack.Last().eTaskType == BonusRoundTasks.BONUS;
			                    bool bIsFreeSpinBonus = GetRelevantTaskQueue().Size() > 0 && GetRelevantTaskQueue().First().eTaskType == BonusRoundTasks.BONUS;

			                    bool bReelsHaveStopped = m_eGameState == GameStates.SHOWING_PAYOUTS || m_eGameState == GameStates.PLACING_BETS;
			                    bool bShouldReelsBeDragged = !bFreeSpinsBonusInCurrentStack && !bIsFreeSpinBonus && 
				                    m_eRenderState == RenderStates.SHOWING_REELS && bReelsHaveStopped;
			
			                    if (bShouldReelsBeDragged && GetAppropriateReelSet().HasShownAllWinningPaylines())
			                    {
				                    base.HandleDraggingReels(mousePos);

                                    // Clear Symbols Animation on dragging reels
                                    StopWildAnimation();
                                    ClearSymbolsAnimation();
			                    }
		                    }

                            /// <summary>
                            /// The base game's fade runs first. Outside insta spins, the base plate
                            /// and frame fade out while the free-spin ones fade in over the same
                            /// duration, starting now.
                            /// </summary>
                            public override void FadeToFreeSpinReelPlate(float fDuration)
                            {
                                base.FadeToFreeSpinReelPlate(fDuration);
                                float fTime = PhantomUtil.PhantomGetTimeMS();

                                if (!bInstaSpinsEnabled)
                                {
                                    pSprite_BGReelPlate.QueueFade(fTime, 1.0f, 0.0f, fDuration);
                                    pSprite_FSReelPlate.QueueFade(fTime, 0.0f, 1.0f, fDuration);

                                    pSprite_BGReelFrame.QueueFade(fTime, 1.0f, 0.0f, fDuration);
                                    pSprite_FSReelFrame.QueueFade(fTime, 0.0f, 1.0f, fDuration);
                                }
                            }

                            /// <summary>
                            /// The reverse cross-fade: the base plate and frame fade back in and
                            /// the free-spin ones fade out, again skipped in insta-spin mode.
                            /// </summary>
                            public override void FadeBackToBaseReelPlate(float fDuration)
                            {
                                base.FadeBackToBaseReelPlate(fDuration);
                                float fTime = PhantomUtil.PhantomGetTimeMS();

                                if (!bInstaSpinsEnabled)
                                {
                                    pSprite_BGReelPlate.QueueFade(fTime, 0.0f, 1.0f, fDuration);
                                    pSprite_FSReelPlate.QueueFade(fTime, 1.0f, 0.0f, fDuration);
                                    pSprite_BGReelFrame.QueueFade(fTime, 0.0f, 1.0f, fDuration);
                                    pSprite_FSReelFrame.QueueFade(fTime, 1.0f, 0.0f, fDuration);
                                }
                            }

                            /// <summary>
                            /// For the winning line being shown, it finds each symbol on the line
                            /// and starts the matching animation at that symbol. Wilds use their
                            /// reel's loop sprite, DIAMOND uses the single diamond sprite and
                            /// DIAMOND_SYMBOL uses its reel's overlay sprite. If one reel has two
                            /// such symbols on the line, the sprite ends at the last one.
                            /// </summary>
                            protected override void HandleShowWinningLine(SlotEvent e)
                            {
                                base.HandleShowWinningLine(e);
                                int iCounter = 0;
                                SlotSymbolPosition pWildPos;
                                HydraSymbol pSymbol;
                                int iReelID = 0;
                                SlotEventShowWinningLine pLineEvent = e as SlotEventShowWinningLine;
                                WinningLineInfo pLine = pLineEvent.winningLines.At(pLineEvent.currentShowingIndex);

                                //Loop through symbols_array to find the wilds.
                                for (iCounter = 0; iCounter < pLine.GetSymbolsInPayline().Count; iCounter++)
                                {
                                    pWildPos = pLine.GetSymbolsInPayline().At(iCounter).SymbolPosition;
                                    pSymbol = GetAppropriateReelSet().GetHydraSymbolImage(pWildPos.reel, pWildPos.row);
                                    // The reel index picks the per-reel sprite, so it must be 0 to
                                    // 4.
                                    iReelID = pSymbol.SymbolPosition.reel;

                                    // Wild Symbol
                                    if (pSymbol.GetIndex() == (int)SymbolNumbers.DIAMOND_WILD)
                                    {
                                        // Wild Symbol running animation
                                        if (!bInstaSpinsEnabled)
                                        {
                                            _pSprites_SymWildLoopAnim[iReelID].SetMidPosition(pSymbol.GetMidPosition());
                                            _pSprites_SymWildLoopAnim[iReelID].SetFadeLevel(1.0f);
                                            _pSprites_SymWildLoopAnim[iReelID].StartAnimation();
                                        }
                                    }
                                    // Diamond animation
                                    else if (pSymbol.GetIndex() == (int)SymbolNumbers.DIAMOND)
                                    {
                                        //Diamond Symbol running animation
                                        if (!bInstaSpinsEnabled)
                                        {
                                            _pSprite_DiamondAnim.SetMidPosition(pSymbol.GetMidPosition());
                                            _pSprite_DiamondAnim.SetFadeLevel(1.0f);
                                            _pSprite_DiamondAnim.StartAnimation();
                                        }
                                    }
                                    // Scatter running animation
                                    else if (pSymbol.GetIndex() == (int)SymbolNumbers.DIAMOND_SYMBOL)
                                    {
                                        if (!bInstaSpinsEnabled)
                                        {
                                            _pSprites_BonusSymbolOverlay[iReelID].SetMidPosition(pSymbol.GetMidPosition());
                                            _pSprites_BonusSymbolOverlay[iReelID].SetFadeLevel(1.0f);
                                            _pSprites_BonusSymbolOverlay[iReelID].StartAnimation();
                                        }
                                    }
                                }
                            }

                            /// <summary>
                            /// During free spins, shows the remaining count. Example: 7 left gives
                            /// "Free Games Remaining: 7".
                            /// </summary>
                            public override string GetEncouragementText()
                            {
                                if (IsDoingFreeSpins)
                                {
                                    return "Free Games Remaining: " + m_iNumberOfFreeSpins.ToString();
                                }

                                return "Good Luck!";
                            }

                            /// <summary>
                            /// Hides symbol animations once payline cycling ends so they do not
                            /// linger over the idle reels.
                            /// </summary>
                            protected override void EndPaylineCycling()
                            {
                                base.EndPaylineCycling();
                                ClearSymbolsAnimation();
                            }

                            //========================================================
                            // Non - Overridden Functions
                            //========================================================
                            private PhantomSprite CreateAnimatingAECompSprite(AnimatingAEComposition pAE,
                                PhantomPoint pPoint = default(PhantomPoint), float pFadeLevel = 1)
                            {
                                // Wraps the factory call and registers the sprite in
                                // _list_SpritesCreated, which is what lets UpdateGameObjects run
                                // its queued fades and animations.
                                PhantomSprite pSpriteSoFar =
                                PhantomSpriteFactory.CreateAnimatingAECompSprite(pAE, pPoint, pFadeLevel);

                                _list_SpritesCreated.Add(pSpriteSoFar);
                                return pSpriteSoFar;
                            }
		
		                    /// <summary>
		                    /// Maps reels 0 to 4 onto coords rects 1 to 5. iSetID does not change
		                    /// the result, so both reel sets share the same layout, and any other
		                    /// reel index gets a 1 by 1 rect at the origin.
		                    /// </summary>
		                    private PhantomRect GetRectForReel(int iSetID, int iReelID)
		                    {
			                    switch (iReelID)
			                    {
			                    case 0:
				                    return _assetMap_DE.pCoordsLoader.GetRect(1);
			                    case 1:
				                    return _assetMap_DE.pCoordsLoader.GetRect(2);
			                    case 2:
				                    return _assetMap_DE.pCoordsLoader.GetRect(3);
			                    case 3:
				                    return _assetMap_DE.pCoordsLoader.GetRect(4);
			                    case 4:
				                    return _assetMap_DE.pCoordsLoader.GetRect(5);
			                    default:
				                    return new PhantomRect(0, 0, 1, 1);
			                    }
		                    }
		
		                    /// <summary>
		                    /// Creates the meter sprite for one jackpot level at fade 0: GRAND and
		                    /// MINI at the left point (coords midpoint 8), MAJOR and MINOR at the
		                    /// right point (midpoint 7). An unknown ID returns the plain
		                    /// PhantomSprite made first, which is not registered for updates.
		                    /// </summary>
		                    private PhantomSprite GetRequiredJackpotMeterSprite(int jackpotMeterId)
		                    {
			                    PhantomSprite requiredJackpotMeter = new PhantomSprite();
			                    PhantomPoint midPointLeft = _assetMap_DE.pCoordsLoader.GetMidPoint(8);
			                    PhantomPoint midPointRight = _assetMap_DE.pCoordsLoader.GetMidPoint(7);

                                switch ((EJackpotMeter)jackpotMeterId)
			                    {
			                    case EJackpotMeter.GRAND:
				                    requiredJackpotMeter = CreateAnimatingAECompSprite(_assetMap_DE.ae_JackpotMeterGrand, midPointLeft, 0);
				                    break;
			                    case EJackpotMeter.MAJOR:
				                    requiredJackpotMeter = CreateAnimatingAECompSprite(_assetMap_DE.ae_JackpotMeterMajor, midPointRight, 0);
				                    break;
			                    case EJackpotMeter.MINI:
				                    requiredJackpotMeter = CreateAnimatingAECompSprite(_assetMap_DE.ae_JackpotMeterMini, midPointLeft, 0);
				                    break;
			                    case EJackpotMeter.MINOR:
				                    requiredJackpotMeter = CreateAnimatingAECompSprite(_assetMap_DE.ae_JackpotMeterMinor, midPointRight, 0);
				                    break;
                                default:
                                    break;
			                    }
			                    return requiredJackpotMeter;
                            }
		
		                    /// <summary>
		                    /// Cloning gives the caller its own particle system, which the per-reel
		                    /// loop in InitPhantomSprites relies on. Without cloning, the asset
		                    /// map's particle system is used directly.
		                    /// </summary>
		                    private PhantomSprite CreateParticleSprite(PhantomParticleSystem pPhantomParticle, bool isCloneRequired = false)
		                    {
			                    PhantomSprite pParticleSprite = null;
			                    if (isCloneRequired)
			                    {
				                    pParticleSprite = PhantomSpriteFactory.CreateParticleSprite(pPhantomParticle.Clone());
			                    }
			                    else
			                    {
				                    pParticleSprite = PhantomSpriteFactory.CreateParticleSprite(pPhantomParticle);
			                    }
			                    return pParticleSprite;
		                    }

                            /// <summary>
                            /// Shows one pair of meters with their texts at full fade and running,
                            /// and hides and stops the other pair. In insta-spin mode it changes
                            /// nothing, so the swap check in ResetSpinBasedVariables keeps reading
                            /// the same fade levels.
                            /// </summary>
                            private void DisplayRequiredJackpotMeterSet(bool displayGrandMajorSet)
		                    {
                                if (!bInstaSpinsEnabled)
                                {
			                        if (displayGrandMajorSet)
			                        {
				                        pSprite_JackpotMeterFontGrandLeft.SetFadeLevel(1);
				                        pSprite_JackpotMeterGrand.SetFadeLevel(1);
				                        pSprite_JackpotMeterGrand.StartAnimation();
				
				                        pSprite_JackpotMeterFontMajorRight.SetFadeLevel(1);
				                        pSprite_JackpotMeterMajor.SetFadeLevel(1);
				                        pSprite_JackpotMeterMajor.StartAnimation();
				
				                        // Stop the other anim and fade out sprite
				                        pSprite_JackpotMeterFontMiniLeft.SetFadeLevel(0);
				                        pSprite_JackpotMeterMini.SetFadeLevel(0);
				                        pSprite_JackpotMeterMini.StopAnimation();
				
				                        pSprite_JackpotMeterFontMinorRight.SetFadeLevel(0);
				                        pSprite_JackpotMeterMinor.SetFadeLevel(0);
				                        pSprite_JackpotMeterMinor.StopAnimation();
			                        }
			                        else
			                        {
				                        pSprite_JackpotMeterFontGrandLeft.SetFadeLevel(0);
				                        pSprite_JackpotMeterGrand.SetFadeLevel(0);
				                        pSprite_JackpotMeterGrand.StopAnimation();
				
				                        pSprite_JackpotMeterFontMajorRight.SetFadeLevel(0);
				                        pSprite_JackpotMeterMajor.SetFadeLevel(0);
				                        pSprite_JackpotMeterMajor.StopAnimation();
							
                                        pSprite_JackpotMeterFontMiniLeft.SetFadeLevel(1);
				                        pSprite_JackpotMeterMini.SetFadeLevel(1);
				                        pSprite_JackpotMeterMini.StartAnimation();
				
				                        pSprite_JackpotMeterFontMinorRight.SetFadeLevel(1);
				                        pSprite_JackpotMeterMinor.SetFadeLevel(1);
				                        pSprite_JackpotMeterMinor.StartAnimation();
			                        }
                                }
		                    }

                            private void SetTextOnProgressiveMetersAtTopOfScreen()
		                    {
                                if (mathModel != null)
			                    {
				                    pSprite_JackpotMeterFontGrandLeft.SetText(HydraUtil.GetFormattedNumberStringFromPennies(GetProgressiveJackpotValue((int)EJackpotMeter.GRAND) * m_iBetPerLine,
					                    true, bShouldTruncateFont));
				                    pSprite_JackpotMeterFontGrandLeft.Update();
                                    
                                    pSprite_JackpotMeterFontMajorRight.SetText(HydraUtil.GetFormattedNumberStringFromPennies(GetProgressiveJackpotValue((int)EJackpotMeter.MAJOR) * m_iBetPerLine,
					                    true, bShouldTruncateFont));
				                    pSprite_JackpotMeterFontMajorRight.Update();
				
				                    pSprite_JackpotMeterFontMiniLeft.SetText(HydraUtil.GetFormattedNumberStringFromPennies(GetProgressiveJackpotValue((int)EJackpotMeter.MINI) * m_iBetPerLine,
					                    true, bShouldTruncateFont));
				                    pSprite_JackpotMeterFontMiniLeft.Update();
                                    
                                    pSprite_JackpotMeterFontMinorRight.SetText(HydraUtil.GetFormattedNumberStringFromPennies(GetProgressiveJackpotValue((int)EJackpotMeter.MINOR) * m_iBetPerLine,
					                    true, bShouldTruncateFont));
				                    pSprite_JackpotMeterFontMinorRight.Update();
			                    }
		                    }
		
		                    /// <summary>
		                    /// The level is an EJackpotMeter value cast to int and used as a direct
		                    /// index into the math model's jackpot array.
		                    /// </summary>
		                    private int GetProgressiveJackpotValue(int iProgressiveLevel)
		                    {
			                    return iProgressivePrizeValues[iProgressiveLevel];
		                    }
		
		                    private int[] GetJackpotValues()
		                    {
			                    return (mathModel as DiamondEternityMathModel).GetJackpotValues();
		                    }
		
		                    /// <summary>
		                    /// Outside insta spins, this waits 300 from now, then fades the reel's
		                    /// landing sprite in instantly at the given row and starts its
		                    /// animation at the same time.
		                    /// </summary>
		                    private void PlayLandingWildAnimations(int iReelID, int iRowID)
		                    {
                                float currTime = PhantomUtil.PhantomGetTimeMS();

			                    if (!bInstaSpinsEnabled)
			                    {
                                    currTime += 300;
				                    _pSprites_SymWildLandingAnim[iReelID].QueueFade(currTime, 0.0f, 1.0f, 0.0f);
				                    _pSprites_SymWildLandingAnim[iReelID].SetMidPosition(GetSymbolMidPosition(GetAppropriateReelSetID(),
					                    iReelID, iRowID));
				                    _pSprites_SymWildLandingAnim[iReelID].QueueStartAnimation(currTime);
			                    }
		                    }
		
		                    /// <summary>
		                    /// Scans rows 1 to 3 of the landed reel and plays the landing animation
		                    /// for each DIAMOND_WILD. Only the first wild on the reel queues a 2000
		                    /// dummy action on the bonus timer, and that is the wait the
		                    /// WILD_LAND_DELAY stage later holds on.
		                    /// </summary>
		                    private void PlaySymbolsAnimation(int iSetID, int iReelID)
		                    {
			                    int iSymID;
			                    bool hasTriggeredTimer = false;
			                    
			                    for (iSymID = 1; iSymID <= 3; iSymID++)
			                    {
				                    if (GetSymbolImageIndex(iSetID, iReelID, iSymID) == (int)SymbolNumbers.DIAMOND_WILD)
				                    {
					                    PlayLandingWildAnimations(iReelID, iSymID);

					                    if (!hasTriggeredTimer)
					                    {
                                            if (!bInstaSpinsEnabled)
                                            {
                                                _pSprite_BonusTimer.QueueDummyAction(PhantomUtil.PhantomGetTimeMS(), 2000);
                                            }
					                        hasTriggeredTimer = true;
					                    }
				                    }
			                    }
		                    }
		
		                    /// <summary>
		                    /// For all five reels, drops any pending landing actions, including a
		                    /// 300-delayed start, and queues an immediate stop and an instant fade
		                    /// to 0.
		                    /// </summary>
		                    private void StopWildAnimation()
		                    {
                                int iCounter = 0;
			                    float iCurrTime = PhantomUtil.PhantomGetTimeMS();
			                    
			                    for (iCounter = 0; iCounter < 5; iCounter++)
			                    {
				                    _pSprites_SymWildLandingAnim[iCounter].ClearActionsQueue();
				                    _pSprites_SymWildLandingAnim[iCounter].QueueStopAnimation(iCurrTime);
				                    _pSprites_SymWildLandingAnim[iCounter].QueueFade(iCurrTime, 1, 0, 0);
			                    }
		                    }
		
		                    /// <summary>
		                    /// Picks at most one sample for the reel that just landed, in priority
		                    /// order. A wild reel that extends the run, or that lands once at least
		                    /// 3 feature symbols were counted, plays a gong-bat sample and raises
		                    /// m_nBonusTriggerSoundsPlayed first. Otherwise a run reel plays a gong
		                    /// sample, and otherwise a wild reel plays a bat reel-stop sample.
		                    /// </summary>
		                    private void PlayLandingSounds(int iReelID)
		                    {   
			                    // Plays gong bat fly trigger sound
			                    if (bPlayBatStop[iReelID] && iWildCountBeforeReelsLand >= 3 ||
				                    bPlayBatStop[iReelID] && bPlayGongTrig[iReelID])
			                    {
				                    m_nBonusTriggerSoundsPlayed++;
                                    if (!bInstaSpinsEnabled)
                                    {
					                    // The sample index is the count just incremented, minus
					                    // one. Example: after two run reels the count becomes 3,
					                    // so pSamples_GongBatFlyTrigs[2] plays.
					                    _assetMap_DE.pSamples_GongBatFlyTrigs[m_nBonusTriggerSoundsPlayed - 1].Play();
                                    }
			                    }
			                    // Plays gong trigger sound
			                    else if (bPlayGongTrig[iReelID])
			                    {
                                    if (!bInstaSpinsEnabled)
                                    {
					                    _assetMap_DE.pSamples_GongTrigs[m_nBonusTriggerSoundsPlayed - 1].Play();
                                    }
			                    }
			                    // Plays bat reel stop sound
			                    else if (bPlayBatStop[iReelID])
			                    {
                                    if (!bInstaSpinsEnabled)
                                    {
					                    _assetMap_DE.pSamples_BatReelStop[m_nWildBatCount - 1].Play();
                                    }
			                    }
		                    }
		
		                    /// <summary>
		                    /// Counts every visible DIAMOND_WILD on all reels of the active set.
		                    /// With at least one, the pick'em triggers if the cheat flag is on, or
		                    /// if the math model's ShouldTriggerPickem says so for that count. With
		                    /// none, bTriggerPickem keeps its value, which ResetSpinBasedVariables
		                    /// set to false.
		                    /// </summary>
		                    private void SetWillWeTriggerPickem()
		                    {
			                    HydraReelSet pHReelSet;
			                    int iReelSetID;
                                int iReelCounter = 0;
                                int iRowIndex = 0;
			                    int iBatAndSymSize = 0;
			
			                    iReelSetID = GetAppropriateReelSet().GetReelSetID();
			                    pHReelSet = GetAppropriateReelSet();
			
			                    // Check to make sure a wild is on the base set. Will also calculate size of entire wild symbols
			                    for (iReelCounter = 0; iReelCounter < pHReelSet.GetNumberOfReels(); iReelCounter++)
			                    {
				                    for (iRowIndex = 1; iRowIndex <= pHReelSet.GetNumberOfVisibleRowsForReel(iReelCounter); iRowIndex++)
				                    {
					                    if (pHReelSet.GetSymbolImageIndex(iReelCounter, iRowIndex) == (int)SymbolNumbers.DIAMOND_WILD)
					                    {
						                    iBatAndSymSize++;
					                    }
				                    }
			                    }
			
			                    // Check to make sure we can trigger the pickem
			                    if (0 < iBatAndSymSize)
			                    {
				                    // Logic for pickem that need to be forced
				                    if (bCheatPickemConditionsBeenMet)
				                    {
					                    bTriggerPickem = true;
				                    }
				                    else
				                    {
					                    bTriggerPickem = (mathModel as DiamondEternityMathModel).ShouldTriggerPickem(iBatAndSymSize);
				                    }
			                    }
		                    }
		
		                    /// <summary>
		                    /// Counts reels from the left that hold at least one DIAMOND_WILD or
		                    /// DIAMOND_SYMBOL in a visible row, and stops at the first reel with
		                    /// neither. Three or more sets the free-spin flag. Example: reels 0, 1
		                    /// and 2 qualify and reel 3 does not, giving 3 and a trigger. Reels 0,
		                    /// 2 and 3 give only 1.
		                    /// </summary>
		                    private void SetWillTriggerFreeSpins()
		                    {
			                    HydraReelSet pHReelSet;
                                int iReelCounter, iRowIndex = 0;
			
			                    bool bRowHasScatter = false;
			
			                    pHReelSet = GetAppropriateReelSet();
			
			                    // Check for regular scatters
			                    for (iReelCounter = 0; iReelCounter < pHReelSet.GetNumberOfReels(); iReelCounter++)
			                    {
				                    bRowHasScatter = false;
				                    for (iRowIndex = 1; iRowIndex <= pHReelSet.GetNumberOfVisibleRowsForReel(iReelCounter); iRowIndex++)
				                    {
					                    if ((pHReelSet.GetSymbolImageIndex(iReelCounter, iRowIndex) == (int)SymbolNumbers.DIAMOND_WILD || 
                                             pHReelSet.GetSymbolImageIndex(iReelCounter, iRowIndex) == (int)SymbolNumbers.DIAMOND_SYMBOL))
					                    {
						                    consecutiveSymbols++;
						                    bRowHasScatter = true;
						                    break;
					                    }
				                    }
				
				                    if (!bRowHasScatter)
				                    {
					                    break;
				                    }
			                    }
			
			                    // Set this variable for calculating payouts for free spins
			                    if (consecutiveSymbols >= 3)
			                    {
				                    _bWillTrigerFreespins = true;
			                    }
			                    else
			                    {
				                    _bWillTrigerFreespins = false;
			                    }
		                    }

                            /// <summary>
                            /// Makes exactly one reel set active, visible and broadcasting line
                            /// info, and turns the others off. bTestFreeSpins forces index 1.
                            /// Matching is by list position, which relies on the order in
                            /// InitReelSets.
                            /// </summary>
                            private void SetAppropriateReelSet(int pSetId)
                            {
                                if (bTestFreeSpins)
                                    pSetId = 1;

                                for (int iCounter = 0; iCounter < pListReelSets.Count; iCounter++)
                                {
                                    if (iCounter == pSetId)
                                    {
                                        pListReelSets.At(iCounter).SetIsActive(true);
                                        pListReelSets.At(iCounter).SetIsVisible(true);
                                        pListReelSets.At(iCounter).SetDoBroadcastLineInfo(true);
                                    }
                                    else
                                    {
                                        pListReelSets.At(iCounter).SetIsActive(false);
                                        pListReelSets.At(iCounter).SetIsVisible(false);
                                        pListReelSets.At(iCounter).SetDoBroadcastLineInfo(false);
                                    }
                                }
                            }

                            /// <summary>
                            /// Returns the set at the list position equal to the current set ID, so
                            /// this also depends on that list order.
                            /// </summary>
                            private HydraReelSet GetAppropriateReelSet()
                            {
                                return pListReelSets.At(GetAppropriateReelSetID());
                            }

		                    /// <summary>
		                    /// The free-spin set is chosen while free spins run or when
		                    /// bTestFreeSpins is on, otherwise the base set.
		                    /// </summary>
		                    private int GetAppropriateReelSetID()
		                    {
			                    if (IsDoingFreeSpins
				                    || bTestFreeSpins
				                    )
				                    {
				                    return (int)SetIDs.FREE_SPINS_ID;
			                    }
			                    return (int)SetIDs.BASE_SET_ID;
		                    }
		
		                    /// <summary>
		                    /// Moves the reel's scatter overlay sprite, or its wild loop sprite,
		                    /// onto the given row and records it in _pList_BonusSymbolOverlays.
		                    /// TriggerBonusOverlaysAnimation later animates everything recorded
		                    /// there. Only DIAMOND_SYMBOL and DIAMOND_WILD are passed in this
		                    /// class.
		                    /// </summary>
		                    private void CreateBonusSymbolOverlay(int iReeld, int iRowId, int iSymbolId)
		                    {
			                    PhantomSprite pBonusSprite = null;

			                    if (iSymbolId == (int)SymbolNumbers.DIAMOND_SYMBOL)
			                    {
				                    pBonusSprite = _pSprites_BonusSymbolOverlay[iReeld];
			                    }
			                    else if (iSymbolId == (int)SymbolNumbers.DIAMOND_WILD)
			                    {
				                    pBonusSprite = _pSprites_SymWildLoopAnim[iReeld];
			                    }
                                pBonusSprite.SetMidPosition(GetSymbolMidPosition(GetAppropriateReelSetID(), iReeld, iRowId));
			                    _pList_BonusSymbolOverlays.Add(pBonusSprite);
		                    }
		
		                    private void UpdateDrawBonusSymbolOverlay(PhantomArrayList<PhantomSprite> pBonusOverlaysSpriteList,
			                    bool pIsUpdateRequired)
		                    {
			                    if (pBonusOverlaysSpriteList != null)
			                    {
                                    for (int iCounter = 0; iCounter < pBonusOverlaysSpriteList.Size(); iCounter++)
				                    {
					                    if (pIsUpdateRequired)
					                    {
						                    pBonusOverlaysSpriteList.At(iCounter).Update();
					                    }
					                    else
					                    {
						                    pBonusOverlaysSpriteList.At(iCounter).Draw();
					                    }
				                    }
			                    }
		                    }
		
		                    /// <summary>
		                    /// Stages the transition into free spins relative to now. The trigger
		                    /// sound plays at now+200, the overlays animate then, and the banner,
		                    /// wait music and press-to-start fade-in follow once the overlay
		                    /// animation ends. Example: now=10000 and an overlay duration of 1500
		                    /// give the sound at 10200 and the banner at 11700.
		                    /// </summary>
		                    private void InitFSTransIn()
		                    {
			                    float iCurrTime = PhantomUtil.PhantomGetTimeMS();

                                float iWildDelay = 200;
			                    float iButtonAnimDelay = _pSprite_FreeGamesIntro.GetAnimatingComposition().GetAnimationDuration();

			                    // SetFreeSpinWinOffset is called before any of the timed steps are
			                    // queued.
			                    SetFreeSpinWinOffset();		
			                    iCurrTime += iWildDelay;
			                    _pSprite_BonusTimer.QueuePlaySound(iCurrTime, _assetMap_DE.pSample_feature_trigger);

                                if (!bInstaSpinsEnabled)
                                {
                                    TriggerBonusOverlaysAnimation(iCurrTime);
                                    float iScatterAnimDelay = _assetMap_DE.ae_SymbolAlterOverlay.GetAnimationDuration();

                                    // Trigger Free Spin Intro Banner
                                    TriggerFSIntroBanner(iCurrTime + iScatterAnimDelay);

                                    // This dummy action keeps UpdateFSTransIn waiting until the
                                    // overlay animation has played.
                                    _pSprite_BonusTimer.QueueDummyAction(iCurrTime, iScatterAnimDelay);

                                    // Play waiting music and start to play the text animation
                                    _pSprite_FreeGamesIntro.QueuePlaySound(iCurrTime + iScatterAnimDelay, _assetMap_DE.pSample_feature_wait, true);
                                    _pSprite_PressToStart.QueueFade(iCurrTime + iScatterAnimDelay, 0, 1, iButtonAnimDelay);
                                }
		                    }

                            /// <summary>
                            /// Fades the black background to 0.6 over 500, plays the intro banner
                            /// for its own duration, then hides it and starts the loop banner in
                            /// the same instant. The shared particle sprite is moved into each
                            /// composition as a layer. The retrigger path uses the retrigger pair
                            /// and different layer numbers.
                            /// </summary>
                            private void TriggerFSIntroBanner(float fTime, bool bIsRetrigger = false)
                            {
                                if (bInstaSpinsEnabled)
                                    return;

                                _pSprite_BlackBG.QueueFadeFromCurrent(fTime, 0.6f, 500);
                                float animDuration = 0;

                                // Trigger retrigger intro
                                if (bIsRetrigger)
                                {
                                    // Replace ParticleSprite
                                    animDuration = _pSprite_FreeGamesIntroRetrigger.GetAnimatingComposition().GetAnimationDuration();
                                    _pSprite_FreeGamesIntroRetrigger.GetAEComp().ReplaceLayerWithPhantomSprite(2,
                                        _pSprite_FreeGamesLoopParticle);

                                    _pSprite_FreeGamesIntroRetrigger.QueueFade(fTime, 0, 1, 0);
                                
                                    _pSprite_FreeGamesIntroRetrigger.QueueStartAnimation(fTime);
                                    fTime += animDuration;
                                    _pSprite_FreeGamesIntroRetrigger.QueueFade(fTime, 1, 0, 0);
                                    _pSprite_FreeGamesIntroRetrigger.QueueStopAnimation(fTime);

                                    // Trigger Retrigger Loop banner
                                    _pSprite_FreeGamesLoopRetrigger.GetAEComp().ReplaceLayerWithPhantomSprite(5,
                                        _pSprite_FreeGamesLoopParticle);

                                    _pSprite_FreeGamesLoopRetrigger.QueueFade(fTime, 0, 1, 0);
                                    _pSprite_FreeGamesLoopRetrigger.QueueStartAnimation(fTime);
                                }
                                // Trigger normal intro
                                else
                                {
                                    // Replace ParticleSprite
                                    animDuration = _pSprite_FreeGamesIntro.GetAnimatingComposition().GetAnimationDuration();
                                    _pSprite_FreeGamesIntro.GetAEComp().ReplaceLayerWithPhantomSprite(2,
                                        _pSprite_FreeGamesLoopParticle);
                                    _pSprite_FreeGamesIntro.QueueFade(fTime, 0, 1, 0);
                                    _pSprite_FreeGamesIntro.QueueStartAnimation(fTime);
                                    fTime += animDuration;
                                    _pSprite_FreeGamesIntro.QueueFade(fTime, 1, 0, 0);
                                    _pSprite_FreeGamesIntro.QueueStopAnimation(fTime);

                                    // Trigger Free Spin Loop Banner
                                    _pSprite_FreeGamesLoop.GetAEComp().ReplaceLayerWithPhantomSprite(12,
                                        _pSprite_FreeGamesLoopParticle);

                                    _pSprite_FreeGamesLoop.QueueFade(fTime, 0, 1, 0);
                                    _pSprite_FreeGamesLoop.QueueStartAnimation(fTime);
                                }
                            }

                            /// <summary>
                            /// Drops whatever the chosen banner pair still has queued, fades both
                            /// out over fDelay, and stops the loop banner at the end of that fade.
                            /// It also fades the black background back to 0. The bIsRetrigger flag
                            /// must match the one used in TriggerFSIntroBanner, or the visible
                            /// banners are left untouched.
                            /// </summary>
                            private void RemoveFSIntroBanner(float fTime, float fDelay, bool bIsRetrigger = false)
                            {
                                if (bInstaSpinsEnabled)
                                    return;

                                if (bIsRetrigger)
                                {
                                    _pSprite_FreeGamesIntroRetrigger.ClearActionsQueue();
                                    _pSprite_FreeGamesIntroRetrigger.QueueFade(fTime, 1, 0, fDelay);

                                    _pSprite_FreeGamesLoopRetrigger.ClearActionsQueue();
                                    _pSprite_FreeGamesLoopRetrigger.QueueStopAnimation(fTime + fDelay);
                                    _pSprite_FreeGamesLoopRetrigger.QueueFade(fTime, 1, 0, fDelay);
                                }
                                else
                                {
                                    _pSprite_FreeGamesIntro.ClearActionsQueue();
                                    _pSprite_FreeGamesIntro.QueueFade(fTime, 1, 0, fDelay);

                                    _pSprite_FreeGamesLoop.ClearActionsQueue();
                                    _pSprite_FreeGamesLoop.QueueStopAnimation(fTime + fDelay);
                                    _pSprite_FreeGamesLoop.QueueFade(fTime, 1, 0, fDelay);
                                }

                                // Fade out Black bg
                                _pSprite_BlackBG.QueueFadeFromCurrent(fTime, 0.0f, fDelay);
                            }
		
                            private void InitFSClickToContinue()
                            {
                            }

                            /// <summary>
                            /// Adds 8 free spins through AdjustNumberOfFreeSpins. Outside insta
                            /// spins it then plays the trigger sound at now+200, animates the
                            /// overlays and shows the retrigger banner after them. A 200 dummy
                            /// action at now+200 plus the trigger sound's duration gives
                            /// UpdateFSRetrigger something to wait on.
                            /// </summary>
                            private void InitFSRetrigger()
                            {
                                float iCurrTime = PhantomUtil.PhantomGetTimeMS();

                                float iWildDelay = 200;
                                float iScatterSoundDuration = _assetMap_DE.pSample_feature_trigger.GetAssetDuration();

                                AdjustNumberOfFreeSpins(8, true);
                                iCurrTime += iWildDelay;

                                if (!bInstaSpinsEnabled)
                                {
                                    _pSprite_BonusTimer.QueuePlaySound(iCurrTime, _assetMap_DE.pSample_feature_trigger);

                                    TriggerBonusOverlaysAnimation(iCurrTime);
                                    float iScatterAnimDelay = _assetMap_DE.ae_SymbolAlterOverlay.GetAnimationDuration();

                                    TriggerFSIntroBanner(iCurrTime + iScatterAnimDelay, true);

                                    iCurrTime += iScatterSoundDuration;
                                    _pSprite_BonusTimer.QueueDummyAction(iCurrTime, 200);
                                }
                            }

                            /// <summary>
                            /// Waits until the bonus timer has no pending actions, which includes
                            /// the 2000 wild-landing wait, then clears the landing animations and
                            /// lets the bonus sequence move on.
                            /// </summary>
                            private void UpdateWildLandDelay()
                            {
                                if (_pSprite_BonusTimer.ActionsComplete())
                                {
                                    StopWildAnimation();
                                    CheckPayoutStatus();
                                }
                            }

                            /// <summary>
                            /// Holds the transition stage until the timer actions queued in
                            /// InitFSTransIn are done.
                            /// </summary>
                            private void UpdateFSTransIn()
                            {
                                if (_pSprite_BonusTimer.ActionsComplete())
                                {
                                    CheckPayoutStatus();
                                }
                            }

                            /// <summary>
                            /// While waiting for the player, it queues another overlay-length wait
                            /// each time the timer empties and replays the overlays, so they keep
                            /// looping. A mouse-button release, or insta-spin mode, ends the stage:
                            /// the wait music fades over 1000, the banner is removed over 2000, the
                            /// prompt is hidden, the timer is cleared, and the sequence moves on.
                            /// </summary>
                            private void UpdateFSClickToContinue()
                            {
                                if (_pSprite_BonusTimer.ActionsComplete())
                                {
                                    // Reqeue animation
                                    float currTime = PhantomUtil.PhantomGetTimeMS();
                                    _pSprite_BonusTimer.QueueDummyAction(PhantomUtil.PhantomGetTimeMS(), _assetMap_DE.ae_SymbolAlterOverlay.GetAnimationDuration());
                                    TriggerBonusOverlaysAnimation(currTime);
                                }

                                if (PhantomUtil.IsMouseButtonUp()
                                    || bInstaSpinsEnabled)
                                {
                                    float currTime = PhantomUtil.PhantomGetTimeMS();
                                    if (!bInstaSpinsEnabled)
                                    {
                                        _assetMap_DE.pSample_feature_wait.SetFadeOut(1000);
                                        RemoveFSIntroBanner(currTime, 2000);

                                        _pSprite_PressToStart.ClearActionsQueue();
                                        _pSprite_PressToStart.SetFadeLevel(0);
                                    }
                                    _pSprite_BonusTimer.ClearActionsQueue();
                                    CheckPayoutStatus();
                                }
                            }
		
                            private bool ShouldWeTriggerPickem()
		                    {
			                    return bTriggerPickem;
                            }

                            /// <summary>
                            /// Builds one rect from reel 0's top-left corner to reel 4's
                            /// bottom-right corner. Example: reel 0 at (10,20) and reel 4 at
                            /// (410,20) with size 80 by 300 give (10, 20, 480, 300). It takes reel
                            /// 0's y as the top.
                            /// </summary>
                            private PhantomRect GetRectForAllReels(int iSetID)
		                    {
			                    PhantomRect firstRect = GetRectForReel(iSetID, 0);
			                    PhantomRect lastRect = GetRectForReel(iSetID, 4);

			                    PhantomPoint rightBottomPoint = new PhantomPoint(lastRect.x + lastRect.w, lastRect.y + lastRect.h);
			                    PhantomPoint leftTopPoint = new PhantomPoint(firstRect.x, firstRect.y);

			                    PhantomRect newRect = new PhantomRect(firstRect.x, firstRect.y,
				                    rightBottomPoint.x - leftTopPoint.x, rightBottomPoint.y - leftTopPoint.y);
		
			                    return newRect;
		                    }
		
		                    /// <summary>
		                    /// Sets creditsWon to 0 on every current winning line of the active
		                    /// set. The pick'em and free-spin trigger call this so those lines show
		                    /// without adding credits.
		                    /// </summary>
		                    private void CleanWinningLines()
		                    {
			                    int iCounter = 0;
			                    PhantomArrayList<WinningLineInfo> pWinningLines = GetAppropriateReelSet().GetCurrentWinningLines();
			                    for (iCounter = 0; iCounter < pWinningLines.Size(); iCounter++)
			                    {
				                    (pWinningLines.At(iCounter)).creditsWon = 0;
			                    }
		                    }

                            /// <summary>
                            /// Hides and stops every wild loop, scatter overlay and diamond sprite,
                            /// drops any queued overlay actions, and forgets the recorded overlays.
                            /// The wild landing sprites are left alone; StopWildAnimation handles
                            /// those.
                            /// </summary>
                            private void ClearSymbolsAnimation()
                            {
                                for (int iCounter = 0; iCounter < 5; iCounter++)
                                {
                                    _pSprites_SymWildLoopAnim[iCounter].SetFadeLevel(0);
                                    _pSprites_SymWildLoopAnim[iCounter].StopAnimation();

                                    _pSprites_BonusSymbolOverlay[iCounter].ClearActionsQueue();
                                    _pSprites_BonusSymbolOverlay[iCounter].SetFadeLevel(0);
                                    _pSprites_BonusSymbolOverlay[iCounter].StopAnimation();
                                }

                                _pSprite_DiamondAnim.SetFadeLevel(0);
                                _pSprite_DiamondAnim.StopAnimation();

			                    _pList_BonusSymbolOverlays.Clear();
		                    }
		
		                    /// <summary>
		                    /// Only when free spins will trigger, and outside insta spins, each
		                    /// recorded overlay fades to full at fTime with zero duration and
		                    /// starts its animation at the same time.
		                    /// </summary>
		                    private void TriggerBonusOverlaysAnimation(float fTime)
		                    {
			                    // fade in and play the scatter scatter anim on the bonus overlays
			                    if (_bWillTrigerFreespins)
			                    {
				                    for (int iCounter = 0; iCounter < _pList_BonusSymbolOverlays.Count; iCounter++)
				                    {
                                        if (!bInstaSpinsEnabled)
                                        {
					                        _pList_BonusSymbolOverlays[iCounter].QueueFadeFromCurrent(fTime, 1.0f, 0.0f);
					                        _pList_BonusSymbolOverlays[iCounter].QueueStartAnimation(fTime);
                                        }
				                    }
			                    }
		                    }
		
		                    /// <summary>
		                    /// The wild-landing delay is queued first on every spin. Free-spin
		                    /// stages follow only when the trigger flag is set and neither test
		                    /// mode is on. During free spins that means a retrigger; otherwise the
		                    /// transition, the click-to-continue and the free spins themselves, in
		                    /// that order.
		                    /// </summary>
		                    protected override void AddPrePayBonusRoundsToQueue(PhantomArrayList<BonusInformation> theQueue)
		                    {
			                    base.AddPrePayBonusRoundsToQueue(theQueue);
                                
			                    AddWildLandDelayToQueue(theQueue);
                                if (_bWillTrigerFreespins
				                    && !bTestBaseGameOnly && !bTestFreeSpins
                                    )
			                    {
				                    if (IsDoingFreeSpins)
				                    {
					                    AddRetriggerBonusToQueue(theQueue);
				                    }
				                    else
				                    {
					                    AddTransIntoFSToQueue(theQueue);
					                    AddClickToContinueBonusToFreeSpinsQueue(theQueue);
					                    AddFreeSpinsBonusToQueue(theQueue);
				                    }
			                    }
		                    }
		
		                    /// <summary>
		                    /// Queues the FUBATPICKEM bonus after the payouts when
		                    /// SetWillWeTriggerPickem chose it. Its triggered time is the FuBat
		                    /// intro animation's duration, or 10 in insta-spin mode, and it reports
		                    /// only its bonus payout.
		                    /// </summary>
		                    protected override void AddPostPayBonusRoundsToQueue(PhantomArrayList<BonusInformation> theQueue)
		                    {
			                    base.AddPostPayBonusRoundsToQueue(theQueue);
			
			                    if (ShouldWeTriggerPickem())
			                    {
                                    float fAniDuration = _assetMap_DE.ae_FuBatIntro.GetAnimationDuration();

				                    BonusInformation bonus = new BonusInformation();
				                    bonus.bHideHUDItems = false;
				                    bonus.bNeedsToShowPaylineInfo = false;
				                    bonus.bNeedToShowTriggeredText = false;
				                    bonus.eTaskType = BonusRoundTasks.BONUS;
				                    bonus.iUniqueID = (int)DiamondEternityBonusIDs.FUBATPICKEM;
				                    bonus.fTimeToShowTriggered = (bInstaSpinsEnabled) ? 10 : fAniDuration;
				                    bonus.fTimeToTransitionOutOf = 10;
				                    bonus.m_bUsePayoutTaskQueue = false;
				                    bonus.line.winningLineType = WinningLineTypes.SPECIFIC_SYMBOLS;
				                    bonus.bAddPaylinePayoutsEvent = false;
				                    bonus.bAddBonusOnlyPayoutEvent = true;
				                    AddBonusToQueue(bonus, theQueue);
			                    }
                            }
                
                            /// <summary>
                            /// A bonus stage with zero show and transition times. It exists so that
                            /// UpdateWildLandDelay can hold the sequence until the wild-landing
                            /// wait on the timer has passed.
                            /// </summary>
                            private void AddWildLandDelayToQueue(PhantomArrayList<BonusInformation> theQueue)
		                    {
			                    BonusInformation bonus = new BonusInformation();
			                    bonus.bHideHUDItems = false;
			                    bonus.bNeedsToShowPaylineInfo = false;
			                    bonus.bNeedToShowTriggeredText = false;
			                    bonus.eTaskType = BonusRoundTasks.BONUS;
			                    bonus.iUniqueID = (int)DiamondEternityBonusIDs.WILD_LAND_DELAY;
			                    bonus.fTimeToShowTriggered = 0;
			                    bonus.fTimeToTransitionOutOf = 0;
			                    bonus.m_bUsePayoutTaskQueue = false;
			                    bonus.line.winningLineType = WinningLineTypes.SPECIFIC_SYMBOLS;
			                    AddBonusToQueue(bonus, theQueue);
		                    }
		
		                    /// <summary>
		                    /// Marks the run of feature symbols as this stage's line, so it shows
		                    /// triggered text. Its line info is not added to the reel set, because
		                    /// bNeedsToShowPaylineInfo is false.
		                    /// </summary>
		                    private void AddTransIntoFSToQueue(PhantomArrayList<BonusInformation> theQueue)
		                    {
			                    BonusInformation bonus = new BonusInformation();
			                    bonus.bHideHUDItems = false;
			                    bonus.bNeedsToShowPaylineInfo = false;
			                    bonus.bNeedToShowTriggeredText = true;
			                    bonus.eTaskType = BonusRoundTasks.BONUS;
			                    bonus.iUniqueID = (int)DiamondEternityBonusIDs.TRANS_INTO_FS;
			                    bonus.fTimeToShowTriggered = 10;
			                    bonus.fTimeToTransitionOutOf = 10;
			                    bonus.m_bUsePayoutTaskQueue = false;
			                    bonus.line.winningLineType = WinningLineTypes.SPECIFIC_SYMBOLS;
			
			                    SetWinningLinesForBonus(bonus, GetAppropriateReelSetID());
			                    AddBonusToQueue(bonus, theQueue);
		                    }
		
		                    /// <summary>
		                    /// A stage with no line of its own. UpdateFSClickToContinue ends it on
		                    /// input.
		                    /// </summary>
		                    private void AddClickToContinueBonusToFreeSpinsQueue(PhantomArrayList<BonusInformation> theQueue)
		                    {
			                    BonusInformation bonus = new BonusInformation();
			                    bonus.bHideHUDItems = false;
			                    bonus.bNeedsToShowPaylineInfo = false;
			                    bonus.bNeedToShowTriggeredText = false;
			                    bonus.eTaskType = BonusRoundTasks.BONUS;
			                    bonus.iUniqueID = (int)DiamondEternityBonusIDs.CLICK_TO_CONTINUE_FS;
			                    bonus.fTimeToShowTriggered = 10;
			                    bonus.fTimeToTransitionOutOf = 10;
			                    bonus.m_bUsePayoutTaskQueue = false;
			                    bonus.line.winningLineType = WinningLineTypes.SPECIFIC_SYMBOLS;
			                    AddBonusToQueue(bonus, theQueue);
		                    }
		
		                    /// <summary>
		                    /// The free-spin award itself. Its count comes from the math model for
		                    /// the length of the run. Example: a run of 4 asks
		                    /// GetNumberOfInitialFreeSpins(4). Because bNeedsToShowPaylineInfo is
		                    /// true, the run is also added to the reel set as a winning line.
		                    /// </summary>
		                    private void AddFreeSpinsBonusToQueue(PhantomArrayList<BonusInformation> theQueue)
		                    {
			                    BonusInformation bonus = new BonusInformation();
			                    bonus.bHideHUDItems = false;
			                    bonus.bNeedsToShowPaylineInfo = true;
			                    bonus.bNeedToShowTriggeredText = true;
			                    bonus.eTaskType = BonusRoundTasks.FREE_SPINS;
			                    bonus.iUniqueID = (int)DiamondEternityBonusIDs.FREE_SPINS;
			                    bonus.fTimeToShowTriggered = 0;
			                    bonus.fTimeToTransitionOutOf = 0;
			                    bonus.m_bUsePayoutTaskQueue = true;
			                    // consecutiveSymbols still holds this spin's run, since
			                    // ResetSpinBasedVariables clears it only on the next spin.
			                    bonus.iFreeSpinCount = mathModel.GetNumberOfInitialFreeSpins(consecutiveSymbols);
			                    bonus.line.winningLineType = WinningLineTypes.SPECIFIC_SYMBOLS;
			                    SetWinningLinesForBonus(bonus, GetAppropriateReelSetID());
			                    AddBonusToQueue(bonus, theQueue);
                            }

                            /// <summary>
                            /// Retrigger stage, set up like the transition stage but with its own
                            /// ID, which InitBonus and UpdateBonus route to the retrigger handlers.
                            /// </summary>
                            private void AddRetriggerBonusToQueue(PhantomArrayList<BonusInformation> theQueue)
		                    {
			                    BonusInformation bonus = new BonusInformation();
			                    bonus.bHideHUDItems = false;
			                    bonus.bNeedsToShowPaylineInfo = false;
			                    bonus.bNeedToShowTriggeredText = true;
			                    bonus.eTaskType = BonusRoundTasks.BONUS;
			                    bonus.iUniqueID = (int)DiamondEternityBonusIDs.TRANS_INTO_FS_RETRIGGER;
			                    bonus.fTimeToShowTriggered = 10;
			                    bonus.fTimeToTransitionOutOf = 10;
			                    bonus.m_bUsePayoutTaskQueue = false;
			                    bonus.line.winningLineType = WinningLineTypes.SPECIFIC_SYMBOLS;
			                    SetWinningLinesForBonus(bonus, GetAppropriateReelSetID());
			                    AddBonusToQueue(bonus, theQueue);
		                    }
		
		                    /// <summary>
		                    /// Builds a specific-symbols line from the DIAMOND_SYMBOL and
		                    /// DIAMOND_WILD symbols on reels before index
		                    /// m_nBonusTriggerSoundsPlayed. Example: a count of 3 takes those
		                    /// symbols from reels 0, 1 and 2 only. The set ID picks the reel set by
		                    /// list position, and the line is added to that set only when the bonus
		                    /// shows payline info.
		                    /// </summary>
		                    private void SetWinningLinesForBonus(BonusInformation pBonusInfo, int iSetIDToQuery)
		                    {
			                    PhantomArrayList<HydraSymbol> winningSymbolList = new PhantomArrayList<HydraSymbol>();
			                    HydraSymbol pHSymbol = null;
			                    int iReelID, iRowID;
			                    int iLineID = iSetIDToQuery;
			                    WinningLineInfo winningPayline = new WinningLineInfo();
			                    winningPayline.winningLineType = WinningLineTypes.SPECIFIC_SYMBOLS;
			                    int iDelayCounter = 0;
			
			                    for (iReelID = 0; iReelID < pListReelSets.At(iLineID).GetNumberOfReels(); iReelID++)
			                    {
				                    iDelayCounter = m_nBonusTriggerSoundsPlayed;
				                    for (iRowID = 1; iRowID < pListReelSets.At(iLineID).GetNumberOfVisibleRowsForReel(iReelID) + 1; iRowID++)
				                    {
					                    pHSymbol = pListReelSets.At(iLineID).GetHydraSymbolImage(iReelID, iRowID);
					                    if (pHSymbol.GetIndex() == (int)SymbolNumbers.DIAMOND_SYMBOL ||
						                    pHSymbol.GetIndex() == (int)SymbolNumbers.DIAMOND_WILD)
					                    {
						                    if (iReelID <= iDelayCounter - 1)
						                    {
							                    winningPayline.AddSymbolOfInterest(iReelID, iRowID);
							                    winningPayline.SetWinningHydraSymbol(pHSymbol);
							                    winningSymbolList.Add(pHSymbol);
						                    }
					                    }
				                    }
			                    }
			                    winningPayline.winningSymbolCount = winningSymbolList.Size();

			                    winningPayline.SetSymbolsInPayline(winningSymbolList);
			                    winningPayline.payboxColor = new PhantomColor(0xfd/255.0f, 0x8c/255.0f, 0x00/255.0f, 1.0f);
			
			                    if (pBonusInfo.bNeedsToShowPaylineInfo)
			                    {
				                    pListReelSets.At(iLineID).AddWinningLine(winningPayline);
 			                    }
			
			                    pBonusInfo.line = winningPayline;
		                    }
		
		                    /// <summary>
		                    /// After the base bonus rendering, the normal game layers are drawn as
		                    /// well.
		                    /// </summary>
		                    public override void RenderBonusRound()
		                    {
			                    base.RenderBonusRound();
			                    RenderGameLayers();
		                    }

                            /// <summary>
                            /// Switches to the free-spin set and clears leftover symbol animations.
                            /// CalibrateNormalSpins below does the reverse for the base set.
                            /// </summary>
                            public override void CalibrateFreeSpins()
                            {
                                SetAppropriateReelSet((int)SetIDs.FREE_SPINS_ID);
                                ClearSymbolsAnimation();
                            }

                            public override void CalibrateNormalSpins()
                            {
                                SetAppropriateReelSet((int)SetIDs.BASE_SET_ID);
                                ClearSymbolsAnimation();
                            }

                            /// <summary>
                            /// Outside insta spins, the pick'em's triggered phase closes the bowl's
                            /// pot and starts its burst, both at the same time.
                            /// </summary>
                            public override void InitBonusTriggered()
                            {
                                base.InitBonusTriggered();
                                float fTime = PhantomUtil.PhantomGetTimeMS();

                                if (GetCurrentBonusID() == (int)DiamondEternityBonusIDs.FUBATPICKEM)
                                {
                                    // Close the pot and burst
                                    if (!bInstaSpinsEnabled)
                                    {
                                        pCustomBatBowl.PlayPotCloseAnimation(fTime);
                                        pCustomBatBowl.StartPotBurstAnimation(fTime);
                                    }
                                }
                            }

                            /// <summary>
                            /// Starts the stage that matches the current bonus ID. WILD_LAND_DELAY
                            /// needs no setup because its wait was queued while the reels landed.
                            /// The pick'em clears and zeroes winning lines, starts with the forced
                            /// prize if one is set, shifts the view to the pick'em region, and,
                            /// outside insta spins, hands the pick'em the four formatted jackpot
                            /// amounts at the current bet.
                            /// </summary>
                            public override void InitBonus()
                            {
                                base.InitBonus();
                                float fTime = PhantomUtil.PhantomGetTimeMS();

                                if (GetCurrentBonusID() == (int)DiamondEternityBonusIDs.WILD_LAND_DELAY)
                                {
                                    
                                }
			                    else if (GetCurrentBonusID() == (int)DiamondEternityBonusIDs.TRANS_INTO_FS)
                                {
				                    InitFSTransIn();
                                }
			                    else if (GetCurrentBonusID() == (int)DiamondEternityBonusIDs.CLICK_TO_CONTINUE_FS)
                                {
				                    InitFSClickToContinue();
                                }
			                    else if (GetCurrentBonusID() == (int)DiamondEternityBonusIDs.TRANS_INTO_FS_RETRIGGER)
                                {
				                    InitFSRetrigger();
                                }
			                    else if (GetCurrentBonusID() == (int)DiamondEternityBonusIDs.FUBATPICKEM)
			                    {
				                    GetAppropriateReelSet().ClearWinningLines();
                                    pCustomBabyPickem.InitBonus(iCheatPickemPrize);

				                    // The view shifts to the pick'em sub-region over 1000, or 10
				                    // in insta-spin mode.
				                    pHydraActionQueue.AddAction(new HydraSlotGameActionShiftSubRegionRect(
					                    fTime,
					                    (bInstaSpinsEnabled) ? 10 : 1000,
					                    (int)SubRegionRect.PICK_A_BABY_MIDDLE)
				                    );
                        
				                    CleanWinningLines();
				
                                    if (!bInstaSpinsEnabled)
                                    {
				                        string miniStr = HydraUtil.GetFormattedNumberStringFromPennies(GetProgressiveJackpotValue((int)EJackpotMeter.MINI) * m_iBetPerLine,
					                        true, bShouldTruncateFont);
                                        string minorStr = HydraUtil.GetFormattedNumberStringFromPennies(GetProgressiveJackpotValue((int)EJackpotMeter.MINOR) * m_iBetPerLine,
					                        true, bShouldTruncateFont);
				                        string majorStr = HydraUtil.GetFormattedNumberStringFromPennies(GetProgressiveJackpotValue((int)EJackpotMeter.MAJOR) * m_iBetPerLine,
					                        true, bShouldTruncateFont);
				                        string grandStr = HydraUtil.GetFormattedNumberStringFromPennies(GetProgressiveJackpotValue((int)EJackpotMeter.GRAND) * m_iBetPerLine,
					                        true, bShouldTruncateFont);
				
				                        pCustomBabyPickem.SetJackpotStrings(miniStr, minorStr, majorStr, grandStr);
                                    }
			                    }
                            }

                            /// <summary>
                            /// Once the retrigger timer actions are done, removes the retrigger
                            /// banner over 1000 and lets the sequence move on.
                            /// </summary>
                            private void UpdateFSRetrigger()
                            {
                                if (_pSprite_BonusTimer.ActionsComplete())
                                {
                                    RemoveFSIntroBanner(PhantomUtil.PhantomGetTimeMS(), 1000, true);
                                    CheckPayoutStatus();
                                }
                            }

                            /// <summary>
                            /// Runs the update handler that matches the current bonus ID, then
                            /// updates the game layers so the reels and overlays keep animating
                            /// behind every bonus.
                            /// </summary>
                            public override void UpdateBonus()
                            {
                                base.UpdateBonus();

			                    if (GetCurrentBonusID() == (int)DiamondEternityBonusIDs.WILD_LAND_DELAY)
                                {
				                    UpdateWildLandDelay();
                                }
			                    else if (GetCurrentBonusID() == (int)DiamondEternityBonusIDs.TRANS_INTO_FS)
                                {
				                    UpdateFSTransIn();
                                }
			                    else if (GetCurrentBonusID() == (int)DiamondEternityBonusIDs.CLICK_TO_CONTINUE_FS)
                                {
				                    UpdateFSClickToContinue();
                                }
                                else if (GetCurrentBonusID() == (int)DiamondEternityBonusIDs.TRANS_INTO_FS_RETRIGGER)
                                {
                                    UpdateFSRetrigger();
                                }
			                    else if (GetCurrentBonusID() == (int)DiamondEternityBonusIDs.FUBATPICKEM)
			                    {
				                    pCustomBabyPickem.UpdateBonus();
				                    float fTime = PhantomUtil.PhantomGetTimeMS();

				                    // The pick'em signals its end with substate 5 and
				                    // bShouldEndBonus. Both are reset here so the end is handled
				                    // once. The bowl is emptied, the win is set from the chosen
				                    // jackpot, the view shifts back to the base region and the
				                    // sequence continues.
				                    if (pCustomBabyPickem.iBonusSubstate == 5 && pCustomBabyPickem.bShouldEndBonus)
				                    {
					                    pCustomBatBowl.ResetBowl();
					
					                    pCustomBabyPickem.bShouldEndBonus = false;
					                    pCustomBabyPickem.iBonusSubstate = -1;

					                    if (pCustomBabyPickem.iBabyWon == 3)
						                    m_i64BonusWinAmount = GetProgressiveJackpotValue((int)EJackpotMeter.MINI) * m_iBetPerLine;
					                    else if (pCustomBabyPickem.iBabyWon == 2)
						                    m_i64BonusWinAmount = GetProgressiveJackpotValue((int)EJackpotMeter.MINOR) * m_iBetPerLine;
					                    else if (pCustomBabyPickem.iBabyWon == 1)
						                    m_i64BonusWinAmount = GetProgressiveJackpotValue((int)EJackpotMeter.MAJOR) * m_iBetPerLine;
					                    else if (pCustomBabyPickem.iBabyWon == 0)
						                    m_i64BonusWinAmount = GetProgressiveJackpotValue((int)EJackpotMeter.GRAND) * m_iBetPerLine;
				
					                    // Records the pick'em win as a winning line on the active
					                    // set so it shows alongside the other lines.
					                    HackyPickemPaysFunction();
					
					                    pCustomBabyPickem.iBabyWon = (int)-1;
					                    pHydraActionQueue.AddAction(
						                    new HydraSlotGameActionShiftSubRegionRect(
							                    fTime, 
							                    (bInstaSpinsEnabled) ? 10 : 1000,
							                    (int)SubRegionRect.BASE_GAME)
					                    );
					                    CheckPayoutStatus();
				                    }
			                    }
			
			                    UpdateGameLayers();
		                    }
		
		                    /// <summary>
		                    /// Adds a line with no symbols whose credits equal the pick'em win and
		                    /// whose text gives the formatted amount.
		                    /// </summary>
		                    private void HackyPickemPaysFunction()
		                    {
			                    WinningLineInfo winningLineInfo = new WinningLineInfo();
			                    winningLineInfo.creditsWon = m_i64BonusWinAmount;
			                    winningLineInfo.text = "FuBat Pickem pays " + HydraUtil.GetFormattedNumberStringFromPennies(m_i64BonusWinAmount, true, bShouldTruncateFont);
			                    winningLineInfo.winningSymbolCount = 0;
			                    winningLineInfo.payboxColor = new PhantomColor(0.0f, 0.0f, 0.0f, 1.0f);
			                    GetAppropriateReelSet().AddWinningLine(winningLineInfo);
		                    }
		
		                    /// <summary>
		                    /// Zeroes the credits on the current winning lines once free spins are
		                    /// triggered, after the base setup.
		                    /// </summary>
		                    public override void InitFreeSpinsTriggered()
		                    {
			                    base.InitFreeSpinsTriggered();
			                    CleanWinningLines();
		                    }
                        }
                    }
                }
            }
        } 
    }
}
