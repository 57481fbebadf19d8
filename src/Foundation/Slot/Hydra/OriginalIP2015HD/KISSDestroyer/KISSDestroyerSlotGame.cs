/*
 * Runs a five-reel slot game where each mode, base game and free spins, has a normal reel set and
 * a KISS reel set that spin together and land one reel after another through
 * HandleReelLandedEvent. Once every reel stops, the KISS set's tall symbols are copied onto the
 * normal set as wilds or mystery symbols before the base payout runs. Tall-symbol runs, free-spins
 * scatters and a symbol multiplier on reel 5 then add their own winning lines. Four talls plus the
 * bonus symbol queue a free-spins chain whose intro tallies the spins, multiplier and scatter
 * credits from the math model. Init overrides build assets, symbols, reel sets and celebrations,
 * while the update and render overrides drive particle and composition sprites timed against fTime
 * in milliseconds.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Unity.IL2CPP.CompilerServices;

namespace RENNOTIA.Foundation.Slot.Hydra.OriginalIP2015HD.KISSDestroyer
{
    [Unity.IL2CPP.CompilerServices.Il2CppSetOption(Unity.IL2CPP.CompilerServices.Option.NullChecks, false)]
    [Unity.IL2CPP.CompilerServices.Il2CppSetOption(Unity.IL2CPP.CompilerServices.Option.ArrayBoundsChecks, false)]
    [Unity.IL2CPP.CompilerServices.Il2CppSetOption(Unity.IL2CPP.CompilerServices.Option.DivideByZeroChecks, false)]
    public partial class KISSDestroyerSlotGame : OriginalIPSlotGame2015HD
    {
        // MAP
        private KISSDestroyerAssetMap assetMap_KISSDestroyer;

        // Extra PhantomSprites
        PhantomSprite pSprite_BlockBox;
        /// <summary>
        /// The meter-down sprite hosts the three number fonts on its layers 1 to 3. The meter-up
        /// sprite supplies their on-screen positions and takes over from the down sprite partway
        /// through the free-spins entry.
        /// </summary>
        PhantomSprite pSprite_TransInMeterDown;
        PhantomSprite pSprite_TransInMeterUp;
        /// <summary>
        /// Entry and exit door pairs for free spins: each End sprite plays once the player clicks
        /// after its partner has finished.
        /// </summary>
        PhantomSprite pSprite_TransIn;
        PhantomSprite pSprite_TransInEnd;
        PhantomSprite pSprite_TransOut;
        /// <summary>
        /// Shown through layer 10 of both outro compositions, where it holds the free-spins total.
        /// </summary>
        PhantomSprite pSprite_TransOutFont;
        PhantomSprite pSprite_TransOutEnd;

        // Extra Particle Sprites
        PhantomSprite[] pSprites_MultiplierScalers;
        /// <summary>
        /// The 10x and 100x bursts and their ambient versions all sit at row 4 of reel 4, and they
        /// play at most once per spin when a big multiplier pays.
        /// </summary>
        PhantomSprite pSprite_10XWin;
        PhantomSprite pSprite_100XWin;
        PhantomSprite pSprite_10XWinBig;
        PhantomSprite pSprite_100XWinBig;

        // Extra Fonts
        PhantomSprite pSprite_MultiplierFont;
        PhantomSprite pSprite_FreeSpinsFont;
        PhantomSprite pSprite_CreditsFont;

        // Local Variables
        private int[] iFourTallHeads;
        /// <summary>
        /// Scatter credits per C or WILD symbol during free spins. The entry tally sets it, and
        /// InitScatterPay multiplies it by the symbol count and the bet per line.
        /// </summary>
        long lScatterAmount;
        /// <summary>
        /// Free-spins payout multiplier from the entry tally; GetMultiplierForPayout returns it
        /// while free spins run.
        /// </summary>
        int iMultiplierPay;
        /// <summary>
        /// Spin count from the entry tally, copied into m_iNumberOfFreeSpins once the entry doors
        /// open.
        /// </summary>
        int iNumFreeSpins;
        /// <summary>
        /// Keeps the big multiplier effects to one showing per spin; ResetSpinBasedVariables clears
        /// it.
        /// </summary>
        bool bShowedBigMult;
        /// <summary>
        /// Button indexes saved in InitCheatWindow so each handler can relabel its own button.
        /// </summary>
        int iSetCheatID;
        int iMultiplierCheatID;
        int iKISSCheatID;

        /// <summary>
        /// This spin's multiplier composition from ae_Mults. It is attached to the iSymToChange
        /// symbol on reel 4 while that symbol spins in.
        /// </summary>
        AnimatingAEComposition aeCompToAttach;
        // Line tracking for transition series
        private WinningLineInfo bonusLineTracker;

        // Local bools
        private bool bGameLoaded;
        /// <summary>
        /// True while the intro movie plays; UpdateIntroAnimations watches it to decide when to end
        /// the intro.
        /// </summary>
        private bool bDoingIntroMovie;
        /// <summary>
        /// Limits the small-multiplier sound to once per spin.
        /// </summary>
        private bool bPlayedMultSound;

        // Local floats

        private float fTime;

        // Local PhantomPoints
        private PhantomPoint pPoint_FreeSpinsPos;
        /// <summary>
        /// Meter positions read in InitPostAssetVariables; the intro particles fly to these points.
        /// </summary>
        private PhantomPoint pPoint_CreditsPos;
        private PhantomPoint pPoint_MultiplierPos;

        // Local Strings
        string[] strings_KISSDestroyerEncouragementText;
        /// <summary>
        /// The index is the symbol ID. InitSymbolLists fills the base and free lists from the same
        /// tilemaps but with different pay rules.
        /// </summary>
        private HydraSymbol[] pSymbolsBase = new HydraSymbol[29];   // 0 to 24 are reel symbols/pics; 25 to 28 are misc. pics
        private HydraSymbol[] pSymbolsFree = new HydraSymbol[29];   // "                                                "
        /// <summary>
        /// These pre-built sprites are replaced by factory-made ones in InitPhantomSprites.
        /// </summary>
        private PhantomSprite pSprite_BaseAmbientUnder = new PhantomSprite();
        private PhantomSprite pSprite_ReelsAmbientUnder = new PhantomSprite();
		private PhantomSprite pSprite_ReelsAmbientOver = new PhantomSprite();
		private PhantomSprite pSprite_FSAmbientUnder = new PhantomSprite();
		private PhantomSprite pSprite_FullReelAnticipation = new PhantomSprite();
		private PhantomSprite pSprite_Dummy = new PhantomSprite();
		private PhantomSprite pSprite_BasePlate = new PhantomSprite();
		private PhantomSprite pSprite_FreePlate = new PhantomSprite();
		private PhantomSprite pSprite_ReelFrame_Base = new PhantomSprite();
		private PhantomSprite pSprite_ReelFrame_Free = new PhantomSprite();
		/// <summary>
		/// Per-reel effect arrays with one slot per reel. Land plays when a tall or bonus symbol
		/// lands, and Pay (particles) and PayAE (compositions) play together when it pays.
		/// </summary>
		private PhantomSprite[] pSprites_WildLand = new PhantomSprite[5];
		private PhantomSprite[] pSprites_ALand = new PhantomSprite[5];
		private PhantomSprite[] pSprites_BLand = new PhantomSprite[5];
		private PhantomSprite[] pSprites_CLand = new PhantomSprite[5];
		private PhantomSprite[] pSprites_BonusLand = new PhantomSprite[5];
		private PhantomSprite[] pSprites_WildPay = new PhantomSprite[5];
		private PhantomSprite[] pSprites_APay = new PhantomSprite[5];
		private PhantomSprite[] pSprites_BPay = new PhantomSprite[5];
		private PhantomSprite[] pSprites_CPay = new PhantomSprite[5];
		private PhantomSprite[] pSprites_BonusPay = new PhantomSprite[5];
		private PhantomSprite[] pSprites_WildPayAE = new PhantomSprite[5];
		private PhantomSprite[] pSprites_APayAE = new PhantomSprite[5];
		private PhantomSprite[] pSprites_BPayAE = new PhantomSprite[5];
		private PhantomSprite[] pSprites_CPayAE = new PhantomSprite[5];
		private PhantomSprite[] pSprites_BonusPayAE = new PhantomSprite[5];
		/// <summary>
		/// Eight slots, two per reel for reels 0 to 3. The second of each pair is used only when a
		/// wild needs a second flight to the meter.
		/// </summary>
		private PhantomSprite[] pSprites_IntroParticles = new PhantomSprite[8];
		private PhantomSprite[] pSprites_IntroParticlesPoof = new PhantomSprite[8];
		/// <summary>
		/// Badge pairs for reels 0 to 3, shown during the free-spins entry.
		/// </summary>
		private PhantomSprite[] pSprites_Badges = new PhantomSprite[8];
		/// <summary>
		/// Symbol IDs for the reel 5 multiplier carrier, indexed by the math model's answer of 0 to
		/// 3.
		/// </summary>
		private int[] iFifthSyms = new int[] { 25, 26, 27, 28 };
		/// <summary>
		/// Used for cheat labels, and it matches GetMultID's order, so index k here is also scaler
		/// k and ae_Mults[k].
		/// </summary>
		private int[] iMults = new int[] { 2, 3, 5, 10, 100 };
		/// <summary>
		/// Button labels for the member cheat, indexed 0 to 3.
		/// </summary>
		string[] sMembers = new string[] { "Gene", "Paul", "Ace", "Peter" };

		// Cheats
		int iSymToChange = -1;
		/// <summary>
		/// Chooses which pair of sets the drag cheat may move; see IsSetEnabledForDragging.
		/// </summary>
		bool bCheatMain = true;
		/// <summary>
		/// Multiplier value for this spin's carrier symbol, read from the math model in
		/// ResetSpinBasedVariables.
		/// </summary>
		int iMultiplierForSymbol = 1;
		/// <summary>
		/// -1 means off; otherwise the value is an index into iMults.
		/// </summary>
		int iCheatMultiplier = -1;
		/// <summary>
		/// -1 means off; otherwise the value is an index into sMembers.
		/// </summary>
		int iCheatKISSMember = -1;
		/// <summary>
		/// KillGameIntro sets this to null, and both render and update check for null before using
		/// it.
		/// </summary>
		private PhantomSprite pSprite_aeCompIntroMovie = new PhantomSprite();

        /// <summary>
        /// Screen-fraction points: the screen middle, a point off screen used to park placeholder
        /// symbols, and the shift applied to the first badge of a wild pair.
        /// </summary>
        private PhantomPoint pPoint_WorldMid = new PhantomPoint(.5f, .5f);
        private PhantomPoint pPoint_OffScreen = new PhantomPoint(-.5f, -.5f);
        private PhantomPoint pPoint_DoubleBadgeOffset = new PhantomPoint(0f, -.02f);

        //Delegate
        private delegate void BonusFunction();

		/// <summary>
		/// Set true for every reel when free spins trigger.
		/// </summary>
		private bool[] bReelTriggeredBonus = new bool[5];

        /// <summary>
        /// Init and update handlers indexed by bonus ID. Slots left unset stay null, and InitBonus
        /// and UpdateBonus skip them.
        /// </summary>
        private BonusFunction[] myBonusInitFunctions = new BonusFunction[5];
		private BonusFunction[] myBonusUpdateFunctions = new BonusFunction[5];

		public KISSDestroyerSlotGame()
		{
		}

		/// <summary>
		/// Runs the base bundle setup first, then builds this game's asset map from its named
		/// bundle. The key must exist in pLoadedBundles or the dictionary lookup throws, and every
		/// later Init method reads assetMap_KISSDestroyer.
		/// </summary>
		public override void InitAssetBundles(Dictionary<string, PhantomAssetBundle> pLoadedBundles, int stageWidth, int stageHeight)
        {
			base.InitAssetBundles(pLoadedBundles, stageWidth, stageHeight);
			assetMap_KISSDestroyer = new KISSDestroyerAssetMap(pLoadedBundles["KISSDestroyerIterationOne.unity3d"], stageWidth, stageHeight);
		}

        /// <summary>
        /// Fills the bonus dispatch tables that InitBonus and UpdateBonus index by
        /// GetCurrentBonusID(). Both delay IDs share InitFreeSpinsDelay and have no update entry,
        /// so their update step does nothing. InitPaylineConfigData replaces the payline counts set
        /// here with the shape count whenever it runs.
        /// </summary>
        override public void InitPreAssetVariables()
        {
            base.InitPreAssetVariables();

            // Init Bonus Functions
            myBonusInitFunctions[(int)KISSDestroyer_Bonuses.TRANSITION_INFREESPINS_KISSDESTROYER] = InitFreeSpinsTransIn;
			myBonusInitFunctions[(int)KISSDestroyer_Bonuses.INTRO_DELAY] = InitFreeSpinsDelay;
            myBonusInitFunctions[(int)KISSDestroyer_Bonuses.TRANSITION_OUTFREESPINS_KISSDESTROYER] = InitFreeSpinsTransOut;
            myBonusInitFunctions[(int)KISSDestroyer_Bonuses.OUTRO_DELAY] = InitFreeSpinsDelay;

			myBonusUpdateFunctions[(int)KISSDestroyer_Bonuses.TRANSITION_INFREESPINS_KISSDESTROYER] = UpdateFreeSpinsTransIn;
			myBonusUpdateFunctions[(int)KISSDestroyer_Bonuses.TRANSITION_OUTFREESPINS_KISSDESTROYER] = UpdateFreeSpinsTransOut;

            m_iNumberOfPaylines = 50;
            m_iPaylinesBetCount = 50;
        }

        override protected void InitBaseGameCoords()
        {
            base.InitBaseGameCoords();
        }

        /// <summary>
        /// Reads the first-frame positions of layers 1, 2 and 3 of the meter-up composition into
        /// the free-spins, credits and multiplier points. On the meter-down composition those same
        /// layer numbers hold the matching fonts, so the flying particles land on the right
        /// numbers. pSprite_TransInMeterUp is created in InitPhantomSprites, which must already
        /// have run.
        /// </summary>
        public override void InitPostAssetVariables()
        {
            // Put things in here that access the assemap
            base.InitPostAssetVariables();

            // Get Line translation coords
            iFourTallHeads = new int[] { 4, 8, 12, 0 };

            // Grab transition numbers positions
            pPoint_FreeSpinsPos = new PhantomPoint(pSprite_TransInMeterUp.GetAEComp().GetLayer(1).GetFrame(0).xPos, pSprite_TransInMeterUp.GetAEComp().GetLayer(1).GetFrame(0).yPos);
            pPoint_CreditsPos = new PhantomPoint(pSprite_TransInMeterUp.GetAEComp().GetLayer(2).GetFrame(0).xPos, pSprite_TransInMeterUp.GetAEComp().GetLayer(2).GetFrame(0).yPos);
			pPoint_MultiplierPos = new PhantomPoint(pSprite_TransInMeterUp.GetAEComp().GetLayer(3).GetFrame(0).xPos, pSprite_TransInMeterUp.GetAEComp().GetLayer(3).GetFrame(0).yPos);
        }


        /// <summary>
        /// Loads the payline shapes from the game's text asset, then sets both the payline count
        /// and the bet count to the number of shapes.
        /// </summary>
        override protected void InitPaylineConfigData()
        {
            base.InitPaylineConfigData();
            pPaylineConfigData = new PaylineConfigData(assetMap_KISSDestroyer.GetTextAssetData("PaylineConfiguration_50_Lines_Blade"));
			m_iNumberOfPaylines = pPaylineConfigData.GetPaylineShapes().Length;
			m_iPaylinesBetCount = (int)m_iNumberOfPaylines;
        }


        override protected void HandleFinishedLoading(SlotEvent e)
        {
            base.HandleFinishedLoading(e);
        }

        /// <summary>
        /// Adds three cycling cheat buttons after the base ones. Each button's index is read back
        /// straight after AddCustomCheat, because its handler later passes that index to
        /// SetCheatText to relabel itself. The free-spin cheat starts with a generated stop layout,
        /// which ResetSpinBasedVariables renews every spin.
        /// </summary>
        protected override void InitCheatWindow()
        {
            base.InitCheatWindow();
            pCheatWindow.ActivateFreeSpinCheat(GenerateRandomFreeSpinStops());
            pCheatWindow.AddCustomCheat("Cheat Set: Main", HandleCheatSet, true);
            iSetCheatID = pCheatWindow.GetLastCustomButtonIndex();
            pCheatWindow.AddCustomCheat("Set Multiplier", HandleCheatMultiplier, true);
            iMultiplierCheatID = pCheatWindow.GetLastCustomButtonIndex();
			pCheatWindow.AddCustomCheat("Set KISS Member", HandleCheatKISSMember, true);
			iKISSCheatID = pCheatWindow.GetLastCustomButtonIndex();
        }

        /// <summary>
        /// Flips which pair of reel sets the drag cheat may move: the normal sets when bCheatMain
        /// is true, the KISS sets otherwise. The button label follows the flag.
        /// </summary>
        void HandleCheatSet(ButtonEvent e)
        {
            bCheatMain = !bCheatMain;
            pCheatWindow.SetCheatText(iSetCheatID, bCheatMain ? "Cheat Set: Main" : "Cheat Set: KISS");
        }

		/// <summary>
		/// Cycles iCheatMultiplier through -1, 0, 1, 2, 3, 4 and back to -1, where -1 means no
		/// forced multiplier. For 0 to 4 the label shows iMults at that index, so three presses
		/// from -1 reach index 2 and show Multiplier: 5. ResetSpinBasedVariables passes the value
		/// plus one, so the model sees 0 for none and 1 to 5 otherwise.
		/// </summary>
		void HandleCheatMultiplier(ButtonEvent e)
		{
            iCheatMultiplier++;
            if (iCheatMultiplier > 4)
            {
                iCheatMultiplier = -1;
                pCheatWindow.SetCheatText(iMultiplierCheatID, "Set Multiplier");
            }
            else
            {
				pCheatWindow.SetCheatText(iMultiplierCheatID, "Multiplier: " + iMults[iCheatMultiplier].ToString());
            }
		}

		/// <summary>
		/// Cycles iCheatKISSMember through -1 to 3 in the same way, labelling the button from
		/// sMembers. The math model receives the value plus one, so 0 means no forced choice and 1
		/// to 4 pick an entry.
		/// </summary>
		void HandleCheatKISSMember(ButtonEvent e)
		{
            iCheatKISSMember++;
            if(iCheatKISSMember > 3)
            {
                iCheatKISSMember = -1;
                pCheatWindow.SetCheatText(iKISSCheatID, "Set KISS Member");
            }
            else
            {
				pCheatWindow.SetCheatText(iKISSCheatID, "KISS Member: " + (sMembers[iCheatKISSMember]));
            }
		}

		/// <summary>
		/// Builds a cheat layout with one stop per reel for each of the four reel sets, indexed
		/// [set][reel][0]. On the two KISS sets, reels 0 to 3 get stops that put a random tall
		/// symbol in row 1. Reel 4 lands the bonus symbol on the base KISS set and another tall on
		/// the free-spins KISS set, so the base layout meets FreeSpinsShouldBeStarted. The other
		/// sets get a plain random stop.
		/// </summary>
		protected int[][][] GenerateRandomFreeSpinStops()
		{
			int[][][] tempFreeSpinPositions = new int[4][][];
			int i, j;
			for (i = 0; i < 4; i++)
			{
				tempFreeSpinPositions[i] = new int[5][];
				for (j = 0; j < 5; j++)
				{
					tempFreeSpinPositions[i][j] = new int[1];
					if (i == (int)ReelSets.RS_KISS_BASE || i == (int)ReelSets.RS_KISS_FREESPINS)
					{
						// Check if this is a 4-tall head
						PhantomArrayList<int> stops;
						if (j < 4)
						{
							// Gathers every stop that lands the chosen tall symbol in row 1, then
							// picks one at random. IntRange is given the list size as its top
							// bound, so that bound is excluded and the index stays inside the
							// list.
							stops = GetReelSet(i).GetReel(j).GetPossibleReelStopsForDesiredLandingSymbolInPosition(GetRandomFourTallHeadID(j), 1);
							// We want to randomly select one of these
							tempFreeSpinPositions[i][j][0] = stops[SDRandomSingleton.Instance.IntRange(0, stops.Size())];
						}
						else
						{
							if (i == (int)KISSDestroyer_Sets.RS_KISS_BASE)
							{
								stops = GetReelSet(i).GetReel(j).GetPossibleReelStopsForDesiredLandingSymbolInPosition((int)Symbols.SYM_KISS_BONUS, 1);
								tempFreeSpinPositions[i][j][0] = stops[SDRandomSingleton.Instance.IntRange(0, stops.Size())];
							}
							else
							{
								stops = GetReelSet(i).GetReel(j).GetPossibleReelStopsForDesiredLandingSymbolInPosition(GetRandomFourTallHeadID(j), 1);
								tempFreeSpinPositions[i][j][0] = stops[SDRandomSingleton.Instance.IntRange(0, stops.Size())];
							}
						}
					}
					else
					{
						// Normal sets, the free one included, take any stop from 0 up to the main
						// set's iMaxReelStop for reel j.
						tempFreeSpinPositions[i][j][0] = SDRandomSingleton.Instance.IntRange(0, GetMainReelSet().GetReel(j).iMaxReelStop);
					}
				}
			}
			return tempFreeSpinPositions;
		}

		/// <summary>
		/// Returns a random entry of iFourTallHeads for the given reel. Reels 1 to 4 can draw any
		/// of the four entries. For reel 0 the top bound is Length - 1 = 3, and since the top bound
		/// is exclusive (as in the stop picks above), the last entry can never be drawn there.
		/// </summary>
		private int GetRandomFourTallHeadID(int iReel)
		{
			// There are 4 band members that can land
			// The first reel does not have a chance to land the wild head

			if (iReel > 0)
			{
				return iFourTallHeads[SDRandomSingleton.Instance.IntRange(0, iFourTallHeads.Length)];
			}

			return iFourTallHeads[SDRandomSingleton.Instance.IntRange(0, iFourTallHeads.Length - 1)];
		}

        /// <summary>
        /// Creates the celebration manager as OriginalIPSlotCelebrations2015HD, so every as-cast
        /// below yields it. Each level gets its sounds: level 1 a single micro-pay sample, level 2
        /// the small-pay set, levels 3 to 5 the counter loop with a stinger, 6 and 7 the small
        /// jackpot, 8 and 9 the large jackpot. The same sample objects serve several levels.
        /// Win-meter celebrations are switched off, and a fixed table of count-up durations is set.
        /// </summary>
        override public void InitCelebrations()
        {
            pSlotCelebrationManager = new OriginalIPSlotCelebrations2015HD(ShowAsCash, CONFIG_GraphicsMode);
            pSlotCelebrationManager.SetThresholds(GetCelebrationThresholds());
            (pSlotCelebrationManager as OriginalIPSlotCelebrations2015HD).AddAssetMap(assetMap_OIPBase);
            (pSlotCelebrationManager as OriginalIPSlotCelebrations2015HD).AddEffects(CONFIG_GraphicsMode);

            (pSlotCelebrationManager as OriginalIPSlotCelebrations2015HD).AddCelebrationWinSamples(assetMap_OIPBase.pSample_CelebrationWins);

            OriginalIPSlotCelebrationsSample sample_ToFindOAKUFO = new OriginalIPSlotCelebrationsSample(new PhantomSample[]
                                            {
                                                assetMap_KISSDestroyer.pSample_OKMicroPay
                                            }, null);

            OriginalIPSlotCelebrationsSample sample_ToFindOAKUFOThree = new OriginalIPSlotCelebrationsSample(assetMap_KISSDestroyer.pSamples_SmallPays, null);

            OriginalIPSlotCelebrationsSample sample_Counter = new OriginalIPSlotCelebrationsSample(assetMap_KISSDestroyer.pSamples_CounterLoops,
                                                new PhantomSample[]{ assetMap_KISSDestroyer.pSample_OKStinger }, true);

            OriginalIPSlotCelebrationsSample sample_SmallJackpot = new OriginalIPSlotCelebrationsSample(new PhantomSample[]{ assetMap_KISSDestroyer.pSample_OKSmallJackLoop },
                                              new PhantomSample[] { assetMap_KISSDestroyer.pSample_OKSmallJackStinger }, true);

            OriginalIPSlotCelebrationsSample sample_LargeJackpot = new OriginalIPSlotCelebrationsSample(new PhantomSample[] { assetMap_KISSDestroyer.pSample_OKLargeJackLoop },
                                              new PhantomSample[] { assetMap_KISSDestroyer.pSample_OKLargeJackStinger }, true);

            (pSlotCelebrationManager as OriginalIPSlotCelebrations2015HD).InitFreeSpinSamples(assetMap_KISSDestroyer.pSample_OKBonusMusicLoop, assetMap_KISSDestroyer.pSample_OKBonusCounterLoop, assetMap_KISSDestroyer.pSample_OKBonusCounterStinger);

            (pSlotCelebrationManager as OriginalIPSlotCelebrations2015HD).AddCelebrationSample(1, sample_ToFindOAKUFO);
            (pSlotCelebrationManager as OriginalIPSlotCelebrations2015HD).AddCelebrationSample(2, sample_ToFindOAKUFOThree);
            (pSlotCelebrationManager as OriginalIPSlotCelebrations2015HD).AddCelebrationSample(3, sample_Counter);
            (pSlotCelebrationManager as OriginalIPSlotCelebrations2015HD).AddCelebrationSample(4, sample_Counter);
            (pSlotCelebrationManager as OriginalIPSlotCelebrations2015HD).AddCelebrationSample(5, sample_Counter);
            (pSlotCelebrationManager as OriginalIPSlotCelebrations2015HD).AddCelebrationSample(6, sample_SmallJackpot);
            (pSlotCelebrationManager as OriginalIPSlotCelebrations2015HD).AddCelebrationSample(7, sample_SmallJackpot);
            (pSlotCelebrationManager as OriginalIPSlotCelebrations2015HD).AddCelebrationSample(8, sample_LargeJackpot);
            (pSlotCelebrationManager as OriginalIPSlotCelebrations2015HD).AddCelebrationSample(9, sample_LargeJackpot);

            (pSlotCelebrationManager as OriginalIPSlotCelebrations2015HD).AddCelebrationVoiceSamples(assetMap_OIPBase.pSample_CelebrationVoice[0]);

            (pSlotCelebrationManager as OriginalIPSlotCelebrations2015HD).SetWinMeterCelebrationsActive(false);
            (pSlotCelebrationManager as OriginalIPSlotCelebrations2015HD).SetWinAmountsAndCountupDurations(null, new float[] { 1500, 1500, 1500, 1500, 5549, 5549, 5549, 5549, 11098, 11098, 17194, 17194, 38682, 38682, 38682, 21006, 42012, 84024 });
        }

        /// <summary>
        /// Adds one paychart page per composition in ae_Paycharts, in array order after the base
        /// pages, and uses the button click as the open sound.
        /// </summary>
        override public void InitPaycharts()
        {
            base.InitPaycharts();
            int i;

            for (i = 0; i < assetMap_KISSDestroyer.ae_Paycharts.Length; i++)
            {
                PhantomSprite pSprite_ToAdd = new PhantomSprite();
                pSprite_ToAdd.CreateFromAnimatingAEComposition(assetMap_KISSDestroyer.ae_Paycharts[i]);
                m_pPaychartObject.AddPaychartPageSprite(pSprite_ToAdd);
            }

            m_pPaychartObject.SetPaychartOpenSound(assetMap_HydraBase.pSample_ButtonClick);
        }


		/// <summary>
		/// Draws the reel frame for the current mode; RenderReelPlateLayer calls it after the black
		/// block box. Only the frame in use is updated, so the other frame's animation holds where
		/// it stopped.
		/// </summary>
		private void RenderBaseReelFrame()
		{
			if (!IsDoingFreeSpins)
			{
				pSprite_ReelFrame_Base.Update();
				pSprite_ReelFrame_Base.Draw();
			}
			else
			{
				pSprite_ReelFrame_Free.Update();
				pSprite_ReelFrame_Free.Draw();
			}
		}

		/// <summary>
		/// Replaces the base math model with this game's own. The loader must be attached before
		/// InitMathVars reads from it. Code throughout this class casts mathModel to
		/// KISSDestroyerMathModel, which relies on this override having run.
		/// </summary>
		public override void InitMathModel()
		{
			base.InitMathModel();
			mathModel = new KISSDestroyerMathModel();
			mathModel.SetMathLoader(assetMap_KISSDestroyer.mathLoader_KISSDestroyer);
			mathModel.InitMathVars();
		}

        /// <summary>
        /// Uses this game's intro sample in place of the base one.
        /// </summary>
        public override void InitPhantomSamples()
        {
            base.InitPhantomSamples();
            m_pSampleIntro = assetMap_KISSDestroyer.pSample_OKIntro;
        }

        public override PhantomSample GetStoryboardMusicSample()
        {
            return assetMap_KISSDestroyer.pSample_OKStoryboard;
        }
        public override PhantomSample GetAmbientStoryboardMusicSample()
        {
            return assetMap_KISSDestroyer.pSample_OKStoryboardAmb;
        }


        /// <summary>
        /// Creates every game sprite from the asset map. The meter-down sprite's layers 1 to 3 are
        /// replaced with the three number fonts. Layer 10 of both outro compositions is replaced
        /// with the total font, which is created at layer 10's draw width. Per-reel arrays are
        /// filled through SetupArrayWithAEComp and SetupArrayWithParticles, and the multiplier
        /// effects are placed at row 4 of reel 4 on the main set.
        /// </summary>
        public override void InitPhantomSprites()
        {
			base.InitPhantomSprites();
			int i = 0;
            pSprite_aeCompIntroMovie = PhantomSpriteFactory.CreateAnimatingAECompSprite(assetMap_KISSDestroyer.ae_GenericIntro_Animation_AECompData, pPoint_WorldMid);

            pSprite_BaseAmbientUnder = PhantomSpriteFactory.CreateParticleSprite(assetMap_KISSDestroyer.pPart_BaseGame_Ambient, pPoint_WorldMid);
			pSprite_ReelsAmbientUnder = PhantomSpriteFactory.CreateParticleSprite(assetMap_KISSDestroyer.pPart_BG_Reels_RearParticles, pPoint_WorldMid);
			pSprite_ReelsAmbientOver = PhantomSpriteFactory.CreateParticleSprite(assetMap_KISSDestroyer.pPart_BG_Reels_FrontParticles, pPoint_WorldMid);
			pSprite_FSAmbientUnder = PhantomSpriteFactory.CreateParticleSprite(assetMap_KISSDestroyer.pPart_FreeGame_Ambient, pPoint_WorldMid);
			pSprite_FullReelAnticipation = PhantomSpriteFactory.CreateParticleSprite(assetMap_KISSDestroyer.pPart_Anticipate, pPoint_WorldMid, 0.0f);

			// The three number fonts start empty; GatherFourTallSpecialNumsAndSetFontText fills
			// them when free spins begin.
			pSprite_MultiplierFont = PhantomSpriteFactory.CreateFontSprite(assetMap_KISSDestroyer.pFont_Intro, new PhantomPoint(), 1, "");
			pSprite_FreeSpinsFont = PhantomSpriteFactory.CreateFontSprite(assetMap_KISSDestroyer.pFont_Intro, new PhantomPoint(), 1, "");
			pSprite_CreditsFont = PhantomSpriteFactory.CreateFontSprite(assetMap_KISSDestroyer.pFont_Intro, new PhantomPoint(), 1, "");

			pSprite_TransInMeterDown = PhantomSpriteFactory.CreateAnimatingAECompSprite(assetMap_KISSDestroyer.ae_TallyMeter_Down_AECompData, pPoint_WorldMid, 0.0f);
			pSprite_TransInMeterUp = PhantomSpriteFactory.CreateAnimatingAECompSprite(assetMap_KISSDestroyer.ae_TallyMeter_Up_AECompData, pPoint_WorldMid, 0.0f);
			pSprite_TransInMeterDown.GetAEComp().ReplaceLayerWithPhantomSprite(1, pSprite_FreeSpinsFont, false);
			pSprite_TransInMeterDown.GetAEComp().ReplaceLayerWithPhantomSprite(2, pSprite_CreditsFont, false);
			pSprite_TransInMeterDown.GetAEComp().ReplaceLayerWithPhantomSprite(3, pSprite_MultiplierFont, false);
			pSprite_TransIn = PhantomSpriteFactory.CreateAnimatingAECompSprite(assetMap_KISSDestroyer.ae_FG_TransIntroENTER_AECompData, pPoint_WorldMid, 0.0f);
			pSprite_TransInEnd = PhantomSpriteFactory.CreateAnimatingAECompSprite(assetMap_KISSDestroyer.ae_FG_TransIntroEXIT_AECompData, pPoint_WorldMid, 0.0f);
			pSprite_TransOut = PhantomSpriteFactory.CreateAnimatingAECompSprite(assetMap_KISSDestroyer.ae_FG_TransOutroENTER_AECompData, pPoint_WorldMid, 0.0f);
			pSprite_TransOutFont = PhantomSpriteFactory.CreateFontSprite(assetMap_KISSDestroyer.pFont_Tally, pPoint_WorldMid, 1, "", assetMap_KISSDestroyer.ae_FG_TransOutroENTER_AECompData.GetLayer(10).GetDrawWidth());
			pSprite_TransOutEnd = PhantomSpriteFactory.CreateAnimatingAECompSprite(assetMap_KISSDestroyer.ae_FG_TransOutroEXIT_AECompData, pPoint_WorldMid, 0.0f);
			pSprite_BasePlate = PhantomSpriteFactory.CreateAnimatingAECompSprite(assetMap_KISSDestroyer.ae_BG_BKG_AECompData, pPoint_WorldMid);
            pSprite_FreePlate = PhantomSpriteFactory.CreateAnimatingAECompSprite(assetMap_KISSDestroyer.ae_FG_BKG_AECompData, pPoint_WorldMid);
            pSprite_ReelFrame_Base = PhantomSpriteFactory.CreateAnimatingAECompSprite(assetMap_KISSDestroyer.ae_BG_Reels_AECompData, pPoint_WorldMid);
			pSprite_ReelFrame_Free = PhantomSpriteFactory.CreateAnimatingAECompSprite(assetMap_KISSDestroyer.ae_FG_Reels_AECompData, pPoint_WorldMid);
            

			// A black, opaque box the size of the main set's clip rect and centred on it.
			// RenderReelPlateLayer draws it between the rear reel particles and the reel frame.
			pSprite_BlockBox = PhantomSpriteFactory.CreateTextureSprite(assetMap_HydraBase.pTexture_whiteBox, GetMainReelSet().GetClipRect().Center());
			pSprite_BlockBox.SetDesiredDimensions(GetMainReelSet().GetClipRect().w, GetMainReelSet().GetClipRect().h);
			pSprite_BlockBox.SetColor(new PhantomColor(0.0f, 0, 0, 1));

			// Special effects thrown in after PhantomSpriteFactory creates them
			assetMap_KISSDestroyer.ae_FG_TransOutroENTER_AECompData.ReplaceLayerWithPhantomSprite(10, pSprite_TransOutFont);
			assetMap_KISSDestroyer.ae_FG_TransOutroEXIT_AECompData.ReplaceLayerWithPhantomSprite(10, pSprite_TransOutFont);


            // This will exemplify the creation of particle systems that use multiple path files/contain multiple reel suppositions
            // Each one is made up of a normal particle system (the base) for Reel 0, and cloned versions of this base for the other neighboring reels
            // What distinguishes these arrays is that each type of particle (Land/Pay) has a unique particle file for them.

            SetupArrayWithAEComp(pSprites_BonusLand, assetMap_KISSDestroyer.ae_SymBonus_BonusLand_AECompData);
			SetupArrayWithAEComp(pSprites_WildLand, assetMap_KISSDestroyer.ae_SymWILD_BonusLand_AECompData);
			SetupArrayWithAEComp(pSprites_ALand, assetMap_KISSDestroyer.ae_SymA_BonusLand_AECompData);
			SetupArrayWithAEComp(pSprites_BLand, assetMap_KISSDestroyer.ae_SymB_BonusLand_AECompData);
			SetupArrayWithAEComp(pSprites_CLand, assetMap_KISSDestroyer.ae_SymC_BonusLand_AECompData);

			SetupArrayWithParticles(pSprites_BonusPay, assetMap_KISSDestroyer.pPart_Pay_SymBonus);
			SetupArrayWithParticles(pSprites_WildPay, assetMap_KISSDestroyer.pPart_Pay_SymWild);
			SetupArrayWithParticles(pSprites_APay, assetMap_KISSDestroyer.pPart_Pay_SymA);
			SetupArrayWithParticles(pSprites_BPay, assetMap_KISSDestroyer.pPart_Pay_SymB);
			SetupArrayWithParticles(pSprites_CPay, assetMap_KISSDestroyer.pPart_Pay_SymC);
            SetupArrayWithParticles(pSprites_IntroParticles, assetMap_KISSDestroyer.pPart_TallyMeter_Win, false);
            SetupArrayWithParticles(pSprites_IntroParticlesPoof, assetMap_KISSDestroyer.pPart_TallyMeter_Add);

			// Animate these seperately
			SetupArrayWithAEComp(pSprites_BonusPayAE, assetMap_KISSDestroyer.ae_SymBonus_Pay_AECompData);
			SetupArrayWithAEComp(pSprites_WildPayAE, assetMap_KISSDestroyer.ae_SymWild_Pay_AECompData);
			SetupArrayWithAEComp(pSprites_APayAE, assetMap_KISSDestroyer.ae_SymA_Pay_AECompData);
			SetupArrayWithAEComp(pSprites_BPayAE, assetMap_KISSDestroyer.ae_SymB_Pay_AECompData);
			SetupArrayWithAEComp(pSprites_CPayAE, assetMap_KISSDestroyer.ae_SymC_Pay_AECompData);

			// The scalers and aeCompToAttach both index ae_Mults through GetMultID, so scaler k
			// animates the same composition as a symbol carrying that multiplier.
			pSprites_MultiplierScalers = new PhantomSprite[] {
				PhantomSpriteFactory.CreateAnimatingAECompSprite(assetMap_KISSDestroyer.ae_Mults[0].Clone(), GetMainReelSet().GetSymbolMidPosition(4, 4), 0.0f),	// Cloned so each scaler has its own comp
				PhantomSpriteFactory.CreateAnimatingAECompSprite(assetMap_KISSDestroyer.ae_Mults[1].Clone(), GetMainReelSet().GetSymbolMidPosition(4, 4), 0.0f),	// The comps in the asset map are also attached to the reel symbols
				PhantomSpriteFactory.CreateAnimatingAECompSprite(assetMap_KISSDestroyer.ae_Mults[2].Clone(), GetMainReelSet().GetSymbolMidPosition(4, 4), 0.0f),
				PhantomSpriteFactory.CreateAnimatingAECompSprite(assetMap_KISSDestroyer.ae_Mults[3].Clone(), GetMainReelSet().GetSymbolMidPosition(4, 4), 0.0f),
				PhantomSpriteFactory.CreateAnimatingAECompSprite(assetMap_KISSDestroyer.ae_Mults[4].Clone(), GetMainReelSet().GetSymbolMidPosition(4, 4), 0.0f)
			};

			pSprite_100XWin = PhantomSpriteFactory.CreateParticleSprite(assetMap_KISSDestroyer.pPart_100xMult_Anim, GetMainReelSet().GetSymbolMidPosition(4, 4));
			pSprite_10XWin = PhantomSpriteFactory.CreateParticleSprite(assetMap_KISSDestroyer.pPart_10xMult_Anim, GetMainReelSet().GetSymbolMidPosition(4, 4));
			pSprite_100XWinBig = PhantomSpriteFactory.CreateParticleSprite(assetMap_KISSDestroyer.pPart_100xMult_AmbientAnim, GetMainReelSet().GetSymbolMidPosition(4, 4));
			pSprite_10XWinBig = PhantomSpriteFactory.CreateParticleSprite(assetMap_KISSDestroyer.pPart_10xMult_AmbientAnim, GetMainReelSet().GetSymbolMidPosition(4, 4));

			// Fills eight badges, two per reel for reels 0 to 3. Badges 2k and 2k+1 both come from
			// ae_Badges[k]: the even one uses the asset map's composition and the odd one a clone,
			// so the two can animate apart. i starts at 0 from its declaration.
			for (; i < pSprites_Badges.Length; i++)
			{
				pSprites_Badges[i] = PhantomSpriteFactory.CreateAnimatingAECompSprite(GetClonedAECompFromAssetMap(i%2, assetMap_KISSDestroyer.ae_Badges[Mathf.FloorToInt(i/2)]), pPoint_WorldMid);
			}
        }

		/// <summary>
		/// Creates one sprite per slot, each centred on reel i of the main set. Slot 0 uses the
		/// given composition itself and the other slots get clones, so each reel's sprite keeps its
		/// own playback state.
		/// </summary>
		private void SetupArrayWithAEComp(PhantomSprite[] pSprites, AnimatingAEComposition ae_ToUse)
		{
			int i = 0;
			for (i = 0; i < pSprites.Length; ++i)
			{
				pSprites[i] = PhantomSpriteFactory.CreateAnimatingAECompSprite(GetClonedAECompFromAssetMap(i, ae_ToUse), GetMainReelSet().GetClipRectForReel(i).Center(), 0.0f);
			}
		}

		/// <summary>
		/// Works like SetupArrayWithAEComp but for particle systems. A five-slot array is placed
		/// per reel; any other length, such as the eight-slot intro arrays, starts at the screen
		/// middle, and later code moves those slots. The two flags go straight to the factory, and
		/// the intro flight particles pass false for the full offset.
		/// </summary>
		private void SetupArrayWithParticles(PhantomSprite[] pSprites, PhantomParticleSystem pPart_ToUse, bool bActivateFullOffset = true, bool bActivateNewClipping = true)
		{
			int i = 0;
			for (i = 0; i < pSprites.Length; ++i)
			{
				PhantomPoint midPoint = (pSprites.Length == 5) ? GetMainReelSet().GetClipRectForReel(i).Center() : pPoint_WorldMid;
				pSprites[i] = PhantomSpriteFactory.CreateParticleSprite(GetClonedParticleFromAssetMap(i, pPart_ToUse), midPoint, 1.0f, bActivateFullOffset, bActivateNewClipping);
			}
		}

        /// <summary>
        /// Returns five particle sprites, all at the screen middle: reel 0 uses the given system
        /// and reels 1 to 4 use clones of it.
        /// </summary>
        private PhantomSprite[] CreateReelBasedParticleSprite(PhantomParticleSystem pPart_Base)
		{
			int i = 0;
			PhantomSprite[] pSprite_ToRet = new PhantomSprite[5];
			for (i = 0; i < 5; i++)
			{
				pSprite_ToRet[i] = // Since Reel 0 is the base, do not copy it....
					PhantomSpriteFactory.CreateParticleSprite(	// Go ahead and draw this base over it
						(i == 0) ? pPart_Base :					// if it's Reel 0 use the base
						pPart_Base.Clone(),						// else clone this up for the other reels
						pPoint_WorldMid);
			}
			return pSprite_ToRet;
		}

		/// <summary>
		/// Index 0 gets the original system and every other index gets a clone, so one asset map
		/// entry can back a whole per-reel array without the reels sharing particle state.
		/// </summary>
		private PhantomParticleSystem GetClonedParticleFromAssetMap(int iIndex, PhantomParticleSystem pPart)
		{
			if (iIndex != 0)
			{
				return pPart.Clone();
			}
			return pPart;
		}

		/// <summary>
		/// Follows the same rule as GetClonedParticleFromAssetMap, for compositions.
		/// </summary>
		private AnimatingAEComposition GetClonedAECompFromAssetMap(int iIndex, AnimatingAEComposition aeComp)
		{
			if (iIndex != 0)
			{
				return aeComp.Clone();
			}
			return aeComp;
		}

        /// <summary>
        /// Fills exactly five slots, so the array must hold at least five. Slot 0 uses the original
        /// system and the rest use clones, and each is centred on its reel of the main set.
        /// </summary>
        private void InitializeArrayOfReelBasedParticles(PhantomSprite[] pSprites_ToUse, PhantomParticleSystem pPart_ToUse)
        {
            int i = 0;

            for (i = 0; i < 5; i++)
            {
                pSprites_ToUse[i] = new PhantomSprite();
                pSprites_ToUse[i].CreateFromParticleSystem(GetClonedParticleFromAssetMap(i,pPart_ToUse));
                pSprites_ToUse[i].SetMidPosition(GetMainReelSet().GetClipRectForReel(i).Center());
            }
        }

        public override bool DoesScatterIncludeFeatureBet()
        {
            return true;
        }

        /// <summary>
        /// Builds all 29 symbols for each mode from the same tilemaps, sized from coordinate rect
        /// 6. In the base list only IDs 16 to 24 get their math-model pays, and every other ID gets
        /// five zero pays. In the free list IDs 0 to 24 get their pays, and 25 to 28 get no
        /// SetSymbolPay call. Every symbol in both lists takes the wild symbol's pays as its
        /// wild-only pay.
        /// </summary>
        override protected void InitSymbolLists()
        {
            base.InitSymbolLists();
            PhantomRect tempRect;
            int i;
            tempRect = assetMap_KISSDestroyer.coords_KISSDestroyer.GetRect(6);
            for (i = 0; i < pSymbolsBase.Length; i++)
            {
                HydraSymbol tempSym = new HydraSymbol(i, assetMap_KISSDestroyer.pAnimTilemaps_Main[i], tempRect.w, tempRect.h);
                if ((i < 25) && (i > 15))
                {
                    tempSym.SetSymbolPay((mathModel as KISSDestroyerMathModel).GetHydraSymbolPays(i));
                }
                else
                {
                    tempSym.SetSymbolPay(new int[5]);
                }
                tempSym.SetWildOnlySymbolPay((mathModel as KISSDestroyerMathModel).GetHydraSymbolPays((int)Symbols.SYM_WILD));
                pSymbolsBase[i] = tempSym;
            }

            for (i = 0; i < pSymbolsFree.Length; i++)
            {
                HydraSymbol tempSym = new HydraSymbol(i, assetMap_KISSDestroyer.pAnimTilemaps_Main[i], tempRect.w, tempRect.h);
                if (i < 25)
                {
                    tempSym.SetSymbolPay((mathModel as KISSDestroyerMathModel).GetHydraSymbolPays(i));
                }
                tempSym.SetWildOnlySymbolPay((mathModel as KISSDestroyerMathModel).GetHydraSymbolPays((int)Symbols.SYM_WILD));
                pSymbolsFree[i] = tempSym;
            }
        }

        /// <summary>
        /// Creates the four reel sets in a fixed order. HandleDraggingReels and
        /// SetupCollectablesInfo treat a set's position in pListReelSets as its ID, so this order
        /// must stay in step with the set IDs. The base sets share pSymbolsBase and the free sets
        /// share pSymbolsFree, but each set gets its own reel probabilities.
        /// </summary>
        override protected void InitReelSets()
        {
            // Invoke the base
            base.InitReelSets();

            // Initialize both reel sets
            InitReelSet((int)KISSDestroyer_Sets.RS_DEFAULT_BASE, m_iBetPerLine, pSymbolsBase, pPaylineConfigData.GetPaylineShapes(), pPaylineConfigData.GetPaylineColors(), (mathModel as KISSDestroyerMathModel).GetReelProbsForSet((int)KISSDestroyer_Sets.RS_DEFAULT_BASE));
            InitReelSet((int)KISSDestroyer_Sets.RS_DEFAULT_FREESPINS, m_iBetPerLine, pSymbolsFree, pPaylineConfigData.GetPaylineShapes(), pPaylineConfigData.GetPaylineColors(), (mathModel as KISSDestroyerMathModel).GetReelProbsForSet((int)KISSDestroyer_Sets.RS_DEFAULT_FREESPINS));
			InitReelSet((int)KISSDestroyer_Sets.RS_KISS_BASE, m_iBetPerLine, pSymbolsBase, pPaylineConfigData.GetPaylineShapes(), pPaylineConfigData.GetPaylineColors(), (mathModel as KISSDestroyerMathModel).GetReelProbsForSet((int)KISSDestroyer_Sets.RS_KISS_BASE));
			InitReelSet((int)KISSDestroyer_Sets.RS_KISS_FREESPINS, m_iBetPerLine, pSymbolsFree, pPaylineConfigData.GetPaylineShapes(), pPaylineConfigData.GetPaylineColors(), (mathModel as KISSDestroyerMathModel).GetReelProbsForSet((int)KISSDestroyer_Sets.RS_KISS_FREESPINS));
        }

		/// <summary>
		/// Calls the base version, then builds a separate five-reel set with four buffer symbols
		/// per reel and appends it to pListReelSets. The landing and payout-multiplier delegates
		/// both point back at this class, so every set's landings reach HandleReelLandedEvent. Sets
		/// 0 and 2 start active and visible, with only set 0 broadcasting line info; sets 1 and 3
		/// start hidden and inactive. Sets 2 and 3 put every reel at position 7 before Init.
		/// </summary>
		override protected void InitReelSet(int reelSetID, long betPerLine, HydraSymbol[] symbols, int[][] paylines, PhantomColor[] paylineColors, int[][] reelProbs)
		{
            // Overriding the normal call to handle changed things in this game like reel size
			base.InitReelSet(reelSetID, betPerLine, symbols, paylines, paylineColors, reelProbs);
			int i;
			int numReels = 5;
			int symbolBuffer = 4;
			HydraReelSet tempReelSet = new HydraReelSet(true);
			tempReelSet.SetNumberOfReels(numReels);
			tempReelSet.AttachHandleReelLandedEventDelegate(this.HandleReelLandedEvent);            
			tempReelSet.AttachGetMultiplierForPayoutDelegate(this.GetMultiplierForPayout);
            tempReelSet.SetReelSetID(reelSetID);
			tempReelSet.AttachPaylineShapes(paylines);
			tempReelSet.AttachPaylineColors(paylineColors);
			tempReelSet.SetBetPerLine(betPerLine);
			tempReelSet.SetPaylinesBetCount(m_iPaylinesBetCount);
			tempReelSet.SetUseConstantPaylineCycleRate(false);

			for (i = 0; i < numReels; i++)
			{
				HydraSlotReel tempReel = new HydraSlotReel(i, symbols, reelProbs[i], symbolBuffer, GetClipRectForReelOnSet(reelSetID, i), true);
				tempReel.SetReelStopSound(assetMap_OIPBase.pSample_ReelStop);
				tempReelSet.Add(tempReel);
			}
			HydraPaylineRendererHD tempRenderer = new HydraPaylineRendererHD(assetMap_HydraBase.paylineDrawable, assetMap_HydraBase.payboxDrawable);
			tempRenderer.SetPaylineThickness(8.0f);
			tempReelSet.AttachPaylineRenderer(tempRenderer);

            if ((reelSetID == 0) || (reelSetID == 2))
            {
                tempReelSet.SetIsActive(true);
                tempReelSet.SetIsVisible(true);
                if (reelSetID != 2)
                {
                    tempReelSet.SetDoBroadcastLineInfo(true);
                }
            }
            else if ((reelSetID == 1) || (reelSetID == 3))
            {
                tempReelSet.SetIsActive(false);
                tempReelSet.SetIsVisible(false);
                tempReelSet.SetDoBroadcastLineInfo(false);
            }

			if ((reelSetID == 3) || (reelSetID == 2))
			{
				for (i = 0; i < tempReelSet.GetNumberOfReels(); i++)
				{
					tempReelSet.GetHydraSlotReel(i).SetReelPosition(7);
				}
			}

			tempReelSet.Init();
            tempReelSet.SetMinimumScalePositionForAllReels(tempReelSet.GetClipRect().Center());
			pListReelSets.Add(tempReelSet);
		}

        /// <summary>
        /// Maps reels to coordinate rects in reverse order: reel 0 uses rect 5 and reel 4 uses rect
        /// 1. The set ID is not consulted, so the normal and KISS sets line up reel for reel, and
        /// positions taken from the main set fit any set. A reel outside 0 to 4 gets the unit rect.
        /// </summary>
        private PhantomRect GetClipRectForReelOnSet(int iSet, int iReel)
        {
            PhantomRect rRectToUse = new PhantomRect(0, 0, 1, 1);
            switch (iReel)
            {
                case 0:
                    rRectToUse = assetMap_KISSDestroyer.coords_KISSDestroyer.GetRect(5);
                    break;
                case 1:
                    rRectToUse = assetMap_KISSDestroyer.coords_KISSDestroyer.GetRect(4);
                    break;
                case 2:
                    rRectToUse = assetMap_KISSDestroyer.coords_KISSDestroyer.GetRect(3);
                    break;
                case 3:
                    rRectToUse = assetMap_KISSDestroyer.coords_KISSDestroyer.GetRect(2);
                    break;
                case 4:
                    rRectToUse = assetMap_KISSDestroyer.coords_KISSDestroyer.GetRect(1);
                    break;
            }
            return rRectToUse;
        }

        /// <summary>
        /// Applies one mode's activity, visibility and line-broadcast flags to a set, ending its
        /// payline cycle first if asked. Randomizing gives random reels to every set except the
        /// free-spins KISS set, whose reels are all placed at position 7.
        /// </summary>
        private void ConfigureReelSet(HydraReelSet pSet, bool bRandomize, bool bEndPaylineCycle, bool bBroadcast, bool bVisible, bool bActive)
        {
            pSet.SetIsActive(bActive);
            pSet.SetIsVisible(bVisible);
            pSet.SetDoBroadcastLineInfo(bBroadcast);
            if (bEndPaylineCycle)
            {
                pSet.EndPaylineCycle();
            }
            if (bRandomize)
            {
				if (pSet.GetReelSetID() != (int)ReelSets.RS_KISS_FREESPINS)
				{
					pSet.RandomizeReels();
				}
				else
				{
					for (int j = 0; j < pSet.GetNumberOfReels(); j++)
					{
						pSet.GetReel(j).SetReelPosition(7);
					}
				}
            }
        }

        /// <summary>
        /// Hides and deactivates both base sets, then shows the free-spins pair with fresh reels.
        /// Only the normal free set broadcasts line info, so the win display follows it while the
        /// KISS set only spins and draws.
        /// </summary>
        override public void CalibrateFreeSpins()
        {
            base.CalibrateFreeSpins();
            ConfigureReelSet(GetMainReelSet(), false, false, false, false, false);
			ConfigureReelSet(GetMainKISSReelSet(), false, false, false, false, false);
            ConfigureReelSet(GetFreeReelSet(), true, false, true, true, true);
			ConfigureReelSet(GetFreeKISSReelSet(), true, false, false, true, true);
        }

        /// <summary>
        /// Reverses CalibrateFreeSpins. The free normal set ends its payline cycle before it is
        /// hidden, the free KISS set is hidden without that step, and the base pair is shown with
        /// only the main set broadcasting. Neither base set is randomized here.
        /// </summary>
        override public void CalibrateNormalSpins()
        {
            base.CalibrateNormalSpins();
            ConfigureReelSet(GetFreeReelSet(), false, true, false, false, false);
			ConfigureReelSet(GetFreeKISSReelSet(), false, false, false, false, false);
			ConfigureReelSet(GetMainReelSet(), false, false, true, true, true);
			ConfigureReelSet(GetMainKISSReelSet(), false, false, false, true, true);
        }

        override protected float GetTransitionOutOfFreeSpinModeDuration()
        {
            return 0;
        }

        override protected float GetTransitionOutOfFreeSpinsFadeDuration()
        {
            return 0;
        }

        /// <summary>
        /// Blocks input and sets both flags, then queues the intro movie and all four ambient
        /// particle layers at the current fTime. Input stays blocked until KillGameIntro runs.
        /// bGameLoaded also gates the anticipation stop in DoSkillStop.
        /// </summary>
        override protected void StartGameIntro()
        {
            base.StartGameIntro();
            SlotEventDispatcher.Broadcast(new SlotEventDisableInput());
            bDoingIntroMovie = true;
            bGameLoaded = true;
            pSprite_aeCompIntroMovie.QueueStartAnimation(fTime);

			pSprite_BaseAmbientUnder.QueueStartAnimation(fTime);
			pSprite_FSAmbientUnder.QueueStartAnimation(fTime);
			pSprite_ReelsAmbientOver.QueueStartAnimation(fTime);
			pSprite_ReelsAmbientUnder.QueueStartAnimation(fTime);
        }

        /// <summary>
        /// Stops and hides the intro, re-enables input, then releases the sprite and drops the
        /// asset map's intro composition. Afterwards the sprite field is null;
        /// UpdateIntroAnimations and RenderGameOverlay check for that, and the intro cannot be
        /// started again without being rebuilt.
        /// </summary>
        protected void KillGameIntro()
        {
            bDoingIntroMovie = false;
            pSprite_aeCompIntroMovie.QueueStopAnimation(fTime);
            pSprite_aeCompIntroMovie.SetFadeLevel(0);
            SlotEventDispatcher.Broadcast(new SlotEventEnableInput());
            pSprite_aeCompIntroMovie.nullPointers();
            pSprite_aeCompIntroMovie = null;
            assetMap_KISSDestroyer.ae_GenericIntro_Animation_AECompData = null;

        }

        /// <summary>
        /// Clears per-spin effect state and pushes any cheat choices into the math model before the
        /// base reset runs, then reads this spin's carrier symbol and multiplier back from the
        /// model. GetKissForMultiplier gives -1 for none or 0 to 3, which iFifthSyms turns into
        /// symbol IDs 25 to 28, so 2 becomes 27. The multiplier value picks the composition that
        /// UpdateSpinningReelsState attaches.
        /// </summary>
        override protected void ResetSpinBasedVariables()
        {
            bShowedBigMult = false;
            ResetAllPayAnimations();
			pCheatWindow.ActivateFreeSpinCheat(GenerateRandomFreeSpinStops());
			if (CONFIG_IsCheatingEnabled)
			{
				(mathModel as KISSDestroyerMathModel).SetKissForMult(iCheatKISSMember + 1);
				(mathModel as KISSDestroyerMathModel).SetMultForKiss(iCheatMultiplier + 1);
			}
            base.ResetSpinBasedVariables();
            iSymToChange = (mathModel as KISSDestroyerMathModel).GetKissForMultiplier(IsDoingFreeSpins);
            if (iSymToChange != -1)
            {
                iSymToChange = iFifthSyms[iSymToChange];
            }

            iMultiplierForSymbol = (mathModel as KISSDestroyerMathModel).GetMultiplierForKiss(IsDoingFreeSpins);
            // A multiplier value that GetMultID does not list falls back to entry 0 of ae_Mults.
            aeCompToAttach = assetMap_KISSDestroyer.ae_Mults[GetMultID(iMultiplierForSymbol)];
			bPlayedMultSound = false;
        }

        /// <summary>
        /// Turns a multiplier value into its index in iMults, ae_Mults and
        /// pSprites_MultiplierScalers: 2 gives 0, 3 gives 1, 5 gives 2, 10 gives 3 and 100 gives 4.
        /// Any other value, including 1, gives 0.
        /// </summary>
        private int GetMultID(long iMult)
        {
            switch (iMult)
            {
                case 2:
                    return 0;
                case 3:
                    return 1;
                case 5:
                    return 2;
                case 10:
                    return 3;
                case 100:
                    return 4;
                default:
                    return 0;
            }
        }

		/// <summary>
		/// Stops every pay, landing and scaler effect when the base class ends payline cycling, so
		/// nothing from the last win keeps playing.
		/// </summary>
		protected override void EndPaylineCycling()
		{
			base.EndPaylineCycling();
			ResetAllPayAnimations();
		}

        /// <summary>
        /// Every reel set calls this as each of its reels lands, and it drives the stop order. For
        /// reels 0 to 3 it either starts anticipation on the next reel or stops that reel at once,
        /// so reels stop one after another. A tall landing effect plays when reels 0 through this
        /// one all show tall or bonus symbols in row 1. Example: talls on reels 0, 1 and 2 of the
        /// current KISS set make reel 3 stop after a 1500 ms anticipation.
        /// </summary>
        override public void HandleReelLandedEvent(int reelSetID, int reelID)
        {
            base.HandleReelLandedEvent(reelSetID, reelID);

			HydraReelSet pSet = GetReelSet(reelSetID);
			bool bIsTall = TallSymbolLandedUpToThisReel(pSet, reelID);

            // Perform the logic to translate possible special co-ordinates and handle the current reel
            if (bIsTall)
            {
				if (pSet.GetReel(reelID).GetReelSymbol(4).GetPaylineMultiplier() > 1)
				{
					PlayLandingSoundAndAnimationForTallSymbol(pSet, reelID, 0); 
				}
				else
				{			
					PlayLandingSoundAndAnimationForTallSymbol(pSet, reelID, 0);
				}
            }

			// Only landings on the KISS sets clear the anticipation effect; landings on the normal
			// sets leave it running.
			if ((reelSetID != (int)ReelSets.RS_DEFAULT_BASE) && (reelSetID != (int)ReelSets.RS_DEFAULT_FREESPINS))
			{
				StopAllAnticipations();
			}

			if (reelID < 4)
			{
				if (reelID > 1 && TallSymbolLandedUpToThisReel(IsDoingFreeSpins ? GetFreeKISSReelSet() : GetMainKISSReelSet(), reelID))
				{
					DoReelAnticipation(reelID + 1);
				}
				else
				{
					if ((reelSetID != (int)ReelSets.RS_DEFAULT_BASE) && (reelSetID != (int)ReelSets.RS_DEFAULT_FREESPINS))
					{
						StopAllAnticipationSounds();
					}
					// Without anticipation, this set's next reel is told to stop with no delay,
					// which keeps the landing chain moving.
					pSet.StopReel(reelID+1, 0);
				}
			}
			else
			{
				// The last reel has no reel after it, so this step only fades the anticipation
				// sound.
				StopAllAnticipationSounds();
			}

        }

		/// <summary>
		/// Starts the multiplier composition on the reel 4, row 4 symbol. When talls reach reel 4,
		/// the trigger sound is skipped and the animation waits 500 ms; otherwise the sound plays
		/// and the animation starts at once. Index 0 is read, so UpdateSpinningReelsState must
		/// already have attached a composition to that symbol.
		/// </summary>
		private void HandleMultiplierLanded(HydraReelSet pSet)
		{
			if (!TallSymbolLandedUpToThisReel(pSet, 4))
			{
				pSet.GetReel(4).GetReelSymbol(4).GetAECompSymbolAnimations()[0].QueuePlaySound(fTime, assetMap_KISSDestroyer.pSample_OKReelFiveTrig);
			}
			pSet.GetReel(4).GetReelSymbol(4).GetAECompSymbolAnimations()[0].QueueStartAnimation(fTime + (TallSymbolLandedUpToThisReel(pSet, 4) ? 500 : 0));
		}

		/// <summary>
		/// Counts the run of reels from reel 0 whose row 1 shows A, B, C or WILD, stopping at the
		/// first other symbol; five in a row returns 5. Unlike TallSymbolLandedUpToThisReel, the
		/// bonus symbol ends the run, so four talls followed by the bonus give 4, the free-spins
		/// trigger count.
		/// </summary>
		private int GetNumberOfTallSymbolsLanded(HydraReelSet pSet)
		{
			int i = 0;
            int symImageIndex;
			for (i = 0; i < 5; i++)
            {
                symImageIndex = pSet.GetSymbolImageIndex(i, 1);
                if (symImageIndex != (int)Symbols.SYM_A && symImageIndex != (int)Symbols.SYM_B && symImageIndex != (int)Symbols.SYM_C && symImageIndex != (int)Symbols.SYM_WILD)
                {
                    return i;
                }
                if (i == 4)
                {
                    return 5;
                }
            }
            return 0;
		}

		/// <summary>
		/// Returns the highest reel whose row 1 holds C or WILD, the symbols counted as scatters
		/// here. With none it returns 0, the same answer as a lone scatter on reel 0; callers only
		/// compare the result with 4 or add one to it.
		/// </summary>
		private int GetLastScatterSymbolLanded(HydraReelSet pSet)
		{
			int i = 0;
			int iLastScatteIndex = 0;
			for (i = 0; i < 5; i++)
			{
				int iSymImage = pSet.GetSymbolImageIndex(i, 1);
				if (iSymImage == (int)Symbols.SYM_C || iSymImage == (int)Symbols.SYM_WILD)
				{
					iLastScatteIndex = i;
				}
			}
			return iLastScatteIndex;
		}

        /// <summary>
        /// Reports whether the first iNumTalls reels hold more than one kind of tall symbol,
        /// comparing each reel with reel 0 and letting a later WILD match anything. A, WILD, A
        /// gives false and A, B gives true. WILD, A also gives true, because reel 0's symbol is the
        /// reference and only later wilds are excused.
        /// </summary>
        private bool GetMixedTallsLanded(int iNumTalls, HydraReelSet pSet)
        {
            int i = 0;
            for (i = 1; i < iNumTalls; i++)
            {
                if (pSet.GetSymbolImageIndex(i, 1) != pSet.GetSymbolImageIndex(0, 1))
                {
                    if (pSet.GetSymbolImageIndex(i, 1) != (int)Symbols.SYM_WILD)
                    {
                        return true;
                    }
                }
            }

            return false;
        }

		/// <summary>
		/// Limits the drag cheat to the normal sets or to the KISS sets, depending on bCheatMain.
		/// The argument is a list index from HandleDraggingReels, treated as a set ID.
		/// </summary>
		private bool IsSetEnabledForDragging(int iSet)
		{
            return bCheatMain ? ((iSet == (int)ReelSets.RS_DEFAULT_BASE) || (iSet == (int)ReelSets.RS_DEFAULT_FREESPINS)) : ((iSet == (int)ReelSets.RS_KISS_BASE) || (iSet == (int)ReelSets.RS_KISS_FREESPINS));
		}

        /// <summary>
        /// The functions uses the main animation motions, not a special case.
        /// </summary>
        /// <param name="mousePos"></param>
        protected override void HandleDraggingReels(PhantomPoint mousePos)
        {
			// Clears effects, then searches the active sets that the cheat mode allows for the
			// reel whose clip rect contains the cursor, storing the set in cheatReel[0] and the
			// reel in cheatReel[1]. If nothing matches, both stay -1 and dragging stays off.
			ResetAllPayAnimations();
            bool bReelFound = false;
            fCheatLastYPos = mousePos.y;
            cheatReel[0] = -1;
            cheatReel[1] = -1;
            int i = 0;
            int j = 0;

            for (i = 0; i < pListReelSets.Size(); i++)
            {
                if (pListReelSets[i].GetIsActive() && IsSetEnabledForDragging(i))
                {
                    for (j = 0; j < pListReelSets[i].GetNumberOfReels(); j++)
                    {
                        if (pListReelSets[i].GetClipRectForReel(j).Contains(mousePos))
                        {
                            cheatReel[0] = i;
                            cheatReel[1] = j;
                            bReelFound = true;
                            break;
                        }
                    }
                }
            }
            if (bReelFound)
            {
                bIsCheatingReels = true;
                fCheatLastYPos = mousePos.y;
            }
        }

		/// <summary>
		/// True when the reel 4, row 4 symbol carries a payline multiplier above 1.
		/// </summary>
		private bool MultiplierLanded(HydraReelSet pSet)
		{
			return pSet.GetReel(4).GetReelSymbol(4).GetPaylineMultiplier() > 1;
		}

        /// <summary>
        /// True when every reel from 0 to iTargetReel shows A, B, C, WILD or the bonus symbol in
        /// row 1. For example, A, B and bonus on reels 0 to 2 give true for target 2, but false for
        /// target 3 when reel 3 shows any other symbol.
        /// </summary>
        private bool TallSymbolLandedUpToThisReel(HydraReelSet pSet, int iTargetReel)
        {
            int i = 0;
			int symImage;
            for (i = 0; i <= iTargetReel; i++)
            {
				symImage = pSet.GetSymbolImageIndex(i, 1);
                if (symImage != (int)Symbols.SYM_A && symImage != (int)Symbols.SYM_B && symImage != (int)Symbols.SYM_C && symImage != (int)Symbols.SYM_WILD && symImage != (int)Symbols.SYM_KISS_BONUS)
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Plays the landing effect picked by the target reel's row 1 symbol. At fTime plus 350 ms
        /// plus fDelay it fades in over 50 ms, plays that reel's entry of pSamples_BonusTrigs and
        /// starts; once its composition's duration has passed, it fades out over 50 ms. Callers
        /// reach this only after TallSymbolLandedUpToThisReel, so the symbol is one of the five
        /// that have landing arrays.
        /// </summary>
        private void PlayLandingSoundAndAnimationForTallSymbol(HydraReelSet pSet, int iTargetReel, float fDelay = 0)
        {
            PhantomSprite[] pTargetReelArray = GetLandingSpritesForSymbol(pSet.GetSymbolImageIndex(iTargetReel, 1));
            pTargetReelArray[iTargetReel].QueueFade(fTime + 350 + fDelay, (float)(0), 1, 50);
            pTargetReelArray[iTargetReel].SetCurrentTile(0);
            pTargetReelArray[iTargetReel].QueuePlaySound(fTime + 350 + fDelay, assetMap_KISSDestroyer.pSamples_BonusTrigs[iTargetReel]);
            pTargetReelArray[iTargetReel].QueueStartAnimation(fTime + 350 + fDelay);
            pTargetReelArray[iTargetReel].QueueFade(fTime + 350 + fDelay + pTargetReelArray[iTargetReel].GetAnimatingAEComp().GetAnimationDuration(), 1, (float)(0), 50);


        }

        /// <summary>
        /// Each of the five tall or bonus symbol IDs has its own landing array; any other ID
        /// returns null.
        /// </summary>
        private PhantomSprite[] GetLandingSpritesForSymbol(int iSym)
        {
            switch (iSym)
            {
                case ((int)Symbols.SYM_WILD):
                    return pSprites_WildLand;
                case ((int)Symbols.SYM_A):
                    return pSprites_ALand;
                case ((int)Symbols.SYM_B):
                    return pSprites_BLand;
                case ((int)Symbols.SYM_C):
                    return pSprites_CLand;
                case ((int)Symbols.SYM_KISS_BONUS):
                    return pSprites_BonusLand;
            }
            return null;
        }

		/// <summary>
		/// Particle pay arrays per symbol, the partner of GetAEPayArrayForSymbol; any other ID
		/// returns null.
		/// </summary>
		private PhantomSprite[] GetPayArrayForSymbol(int iSym)
		{
			switch (iSym)
			{
				case ((int)Symbols.SYM_WILD):
					return pSprites_WildPay;
				case ((int)Symbols.SYM_A):
					return pSprites_APay;
				case ((int)Symbols.SYM_B):
					return pSprites_BPay;
				case ((int)Symbols.SYM_C):
					return pSprites_CPay;
				case ((int)Symbols.SYM_KISS_BONUS):
					return pSprites_BonusPay;
			}
			return null;
		}

		/// <summary>
		/// Composition pay arrays per symbol; AnimateBonusSymbolPays starts these alongside the
		/// particle arrays.
		/// </summary>
		private PhantomSprite[] GetAEPayArrayForSymbol(int iSym)
		{
			switch (iSym)
			{
				case ((int)Symbols.SYM_WILD):
					return pSprites_WildPayAE;
				case ((int)Symbols.SYM_A):
					return pSprites_APayAE;
				case ((int)Symbols.SYM_B):
					return pSprites_BPayAE;
				case ((int)Symbols.SYM_C):
					return pSprites_CPayAE;
				case ((int)Symbols.SYM_KISS_BONUS):
					return pSprites_BonusPayAE;
			}
			return null;
		}

        /// <summary>
        /// Runs each frame while the reels are spinning. While any reel moves, it watches the
        /// symbol in row 0 of the current KISS set's reel 4: when it is iSymToChange and has no
        /// composition yet, the multiplier composition and value are attached. Once no reel is
        /// spinning, the KISS set's symbols are copied to the normal set. The multiplier animation
        /// then plays if a win reaches reel 5 by payline, tall run or free-spins scatter; otherwise
        /// its composition is removed.
        /// </summary>
        public override void UpdateSpinningReelsState()
        {
			HydraReelSet pKISSReelSet = IsDoingFreeSpins ? GetFreeKISSReelSet() : GetMainKISSReelSet();
			if (!AreAnyReelsSpinning())
			{
				SetCurrentKISSSetToInactiveAndTransferSymbols();
				if (PayGoesToFifthReel() || TallSymbolLandedUpToThisReel(pKISSReelSet, 4) || (IsDoingFreeSpins && GetLastScatterSymbolLanded(pKISSReelSet) == 4 && lScatterAmount > 0))
				{
					if (MultiplierLanded(pKISSReelSet))
					{
						HandleMultiplierLanded(pKISSReelSet);
					}
				}
				else if (MultiplierLanded(pKISSReelSet))
				{
					pKISSReelSet.GetReel(4).GetReelSymbol(4).ClearListOfAECompsAsSymbolsAnimations();
				}
			}
			else
			{
                if (pKISSReelSet.GetReel(4).GetReelSymbol(0).GetIndex() == iSymToChange)
				{
					if (pKISSReelSet.GetReel(4).GetReelSymbol(0).GetAECompSymbolAnimations().Size() == 0)
					{
						pKISSReelSet.GetReel(4).GetReelSymbol(0).SetAECompAsSymbolAnimation(aeCompToAttach);
						pKISSReelSet.GetReel(4).GetReelSymbol(0).GetAECompSymbolAnimations()[0].SetCurrentTile(0);
						pKISSReelSet.GetReel(4).GetReelSymbol(0).SetPaylineMultiplierBehavior(iMultiplierForSymbol, false);
						pKISSReelSet.GetReel(4).GetReelSymbol(0).SetSymbolAsDirty();
					}
				}
			}

            // With insta spins enabled, a matching row 4 symbol also gets the multiplier value set
            // directly, without a composition being attached.
            if (bInstaSpinsEnabled)
            {
                if (pKISSReelSet.GetReel(4).GetReelSymbol(4).GetIndex() == iSymToChange)
                {
                    pKISSReelSet.GetReel(4).GetReelSymbol(4).SetPaylineMultiplierBehavior(iMultiplierForSymbol, false);
                }
            }
            
            // Continue on with regular querying
            base.UpdateSpinningReelsState();
        }

        /// <summary>
        /// Re-activates the current KISS set, which was deactivated when the last spin's symbols
        /// were copied, so it spins with the normal set. Every set gets the insta-spin flag, but
        /// only active sets spin.
        /// </summary>
        override public void SpinActiveReels()
        {
			// Start the KISS reel set
			ActivateCurrentKISSReelSet();
            for (int i = 0; i < pListReelSets.Size(); i++)
            {
				pListReelSets[i].m_bInstaSpinsEnabled = bInstaSpinsEnabled;
                if (pListReelSets[i].GetIsActive())
                {
                    pListReelSets[i].SpinAllReels(fFirstReelSpinDuration, mathModel);
                }
            }
            RecordSlotAnalyticsThisSpin();
        }

		/// <summary>
		/// Gets the current normal set's payline list from GetDummyPaylines at the current bet, and
		/// reports whether any line has a winning symbol count of 5.
		/// </summary>
		private bool PayGoesToFifthReel()
		{
			HydraReelSet tempReelSetForPaylines = IsDoingFreeSpins ? GetFreeReelSet() : GetMainReelSet();
			PhantomArrayList<WinningLineInfo> pList = tempReelSetForPaylines.GetDummyPaylines(GetTotalBetAmount(true), m_iBetPerLine, IsDoingFreeSpins);

			for (int i = 0; i < pList.Size(); i++)
			{
				if (pList[i].winningSymbolCount == 5)
				{
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Deactivates the current KISS set and copies its result onto the normal set of the same
		/// mode, reel by reel over visible rows 1 to GetNumberOfVisibleRows, using reel 0's row
		/// count for all reels. When the KISS reel shows WILD in row 1, every visible row of the
		/// normal reel becomes wild. Otherwise each row where the KISS reel shows anything but the
		/// mystery symbol turns into the mystery symbol on the normal reel.
		/// </summary>
		private void SetCurrentKISSSetToInactiveAndTransferSymbols()
		{
			int i = 0;
			int j = 0;
            HydraReelSet pRSPoint = GetReelSet(IsDoingFreeSpins ? (int)ReelSets.RS_DEFAULT_FREESPINS : (int)ReelSets.RS_DEFAULT_BASE);
			HydraReelSet pCurrentKISS = GetReelSet(IsDoingFreeSpins ? (int)ReelSets.RS_KISS_FREESPINS : (int)ReelSets.RS_KISS_BASE);
			pCurrentKISS.SetIsActive(false);
			for (i = 0; i < pCurrentKISS.GetNumberOfReels(); i++)
			{
				for (j = 1; j <= pCurrentKISS.GetReel(0).GetNumberOfVisibleRows(); j++)
				{
					if (pCurrentKISS.GetSymbolImageIndex(i, 1) == (int)Symbols.SYM_WILD)
					{
						pRSPoint.GetReel(i).GetReelSymbol(j).SetWildBehavior(true, true);
					}
					else if (pCurrentKISS.GetSymbolImageIndex(i, j) != (int)Symbols.SYM_KISS_MYSTERY)
					{
						pRSPoint.SetSymbolType(i, j, (int)Symbols.SYM_KISS_MYSTERY);
					}
				}
			}
		}

		/// <summary>
		/// Marks the current mode's KISS set as active, so it spins and lands alongside the normal
		/// set.
		/// </summary>
		private void ActivateCurrentKISSReelSet()
		{
			GetReelSet(IsDoingFreeSpins ? (int)ReelSets.RS_KISS_FREESPINS : (int)ReelSets.RS_KISS_BASE).SetIsActive(true);
		}

        /// <summary>
        /// After the base skill stop, clears the anticipation effect, but only once StartGameIntro
        /// has set bGameLoaded.
        /// </summary>
        override public void DoSkillStop()
        {
            base.DoSkillStop();
            if (bGameLoaded)
            {
                StopAllAnticipations();
            }
        }

		/// <summary>
		/// Does nothing during insta spins or skill stops, or for reels past 4. Otherwise it moves
		/// the effect onto the target reel, starts it, and tells both the normal and the KISS set
		/// to stop that reel after 1500 ms so the two land together. The sound is skipped when the
		/// target is reel 4. m_bDoingAnticipation lets PostSpinCleanup clear the effect.
		/// </summary>
		private void DoReelAnticipation(int iReel)
		{
			if (!(bInstaSpinsEnabled || m_bDoingSkillStop) && iReel <= 4)
			{
				// Define local state for less cluttered code
				HydraReelSet pSet = IsDoingFreeSpins ? GetFreeReelSet() : GetMainReelSet();
				HydraReelSet pKISSSet = IsDoingFreeSpins ? GetFreeKISSReelSet() : GetMainKISSReelSet();

				m_bDoingAnticipation = true;
				pSprite_FullReelAnticipation.SetFadeLevel(1.0f);
				// The position comes from the main set's reel rects even during free spins; every
				// set uses the same rects.
				pSprite_FullReelAnticipation.SetMidPosition(GetMainReelSet().GetClipRectForReel(iReel).Center());
				pSprite_FullReelAnticipation.QueueStartAnimation(fTime);
				pSet.StopReel(iReel, 1500f);
				pKISSSet.StopReel(iReel, 1500f);
				if (iReel != 4)
				{
					PlayAnticipationSound();
				}
			}
		}

		/// <summary>
		/// Clears queued actions first, so a start already in the queue cannot bring the effect
		/// back after the stop.
		/// </summary>
		protected void StopAllAnticipations()
		{
            pSprite_FullReelAnticipation.ClearActionsQueue();
			pSprite_FullReelAnticipation.QueueStopAnimation(fTime);
			pSprite_FullReelAnticipation.SetFadeLevel(0.0f);
		}
		
		/// <summary>
		/// Fades the anticipation sample out over 250 ms.
		/// </summary>
		protected void StopAllAnticipationSounds()
		{
			assetMap_KISSDestroyer.pSample_OKAnticipation.SetFadeOut(250);
		}

		protected void PlayAnticipationSound()
		{
			assetMap_KISSDestroyer.pSample_OKAnticipation.Play();
		}

		/// <summary>
		/// Clears the anticipation effect after the base cleanup if one ran this spin, then drops
		/// the flag.
		/// </summary>
		protected override void PostSpinCleanup()
		{
			base.PostSpinCleanup();
			if (m_bDoingAnticipation)
			{
				StopAllAnticipations();
				m_bDoingAnticipation = false;
			}

		}

        private void HandleBonusLanded(int reelID, HydraReelSet pSet)
        {
        }

		/// <summary>
		/// Starts one reel's landing sprite at the current fTime.
		/// </summary>
		private void HandleSymbolLanded(PhantomSprite[] pSprites_Landed, int iReelID)
		{
			pSprites_Landed[iReelID].QueueStartAnimation(fTime);
		}

        /// <summary>
        /// Each of the three paychart handlers adds the click sound on top of the base handling.
        /// </summary>
        public override void HandleReturnToGamePaychart(SlotEvent e)
        {
            base.HandleReturnToGamePaychart(e);
            assetMap_HydraBase.pSample_ButtonClick.Play();
        }

        public override void HandlePreviousPaychart(SlotEvent e)
        {
            base.HandlePreviousPaychart(e);
            assetMap_HydraBase.pSample_ButtonClick.Play();
        }

        public override void HandleNextPaychart(SlotEvent e)
        {
            base.HandleNextPaychart(e);
            assetMap_HydraBase.pSample_ButtonClick.Play();
        }

        /// <summary>
        /// Plays pay effects over the current KISS set for reels 0 to iNumTalls - 1, first
        /// refreshing fTime so they start now. Reels showing the mystery symbol are skipped, and
        /// when bBonusPay is false only C and WILD animate. If reel 4's row 4 symbol carries a
        /// multiplier, its scaler bounces and a 10x or 100x effect and sound play; bShowedBigMult
        /// keeps these to once per spin, and bPlayedMultSound does the same for the
        /// small-multiplier sound.
        /// </summary>
        private void AnimateBonusSymbolPays(int iNumTalls, bool bBonusPay)
        {
            fTime = PhantomUtil.PhantomGetTimeMS();
            int i;
            HydraReelSet pSet = IsDoingFreeSpins ? GetReelSet((int)ReelSets.RS_KISS_FREESPINS) : GetReelSet((int)ReelSets.RS_KISS_BASE);

            PhantomSprite[] pPaySpriteArray;
            PhantomSprite[] pPaySpriteArrayAE;
            // Animate each pay so long as they are not, you know, padding
            for (i = 0; i < iNumTalls; i++)
            {
                if (pSet.GetSymbolImageIndex(i, 1) != (int)Symbols.SYM_KISS_MYSTERY)
                {
                    if ((bBonusPay) || (pSet.GetSymbolImageIndex(i, 1) == (int)Symbols.SYM_C || pSet.GetSymbolImageIndex(i, 1) == (int)Symbols.SYM_WILD))
                    {
                        // Find the array and set it up
						pPaySpriteArray = GetPayArrayForSymbol(pSet.GetSymbolImageIndex(i, 1));
						pPaySpriteArrayAE = GetAEPayArrayForSymbol(pSet.GetSymbolImageIndex(i, 1));
                        pPaySpriteArray[i].SetFadeLevel(1.0f);
                        pPaySpriteArray[i].SetCurrentTile(0);
                        pPaySpriteArray[i].QueueStartAnimation(fTime);

						pPaySpriteArrayAE[i].SetFadeLevel(1.0f);
						pPaySpriteArrayAE[i].SetCurrentTile(0);
						pPaySpriteArrayAE[i].QueueStartAnimation(fTime);

						// Do the scalers if needed
						if ((i == 4) && (pSet.GetReel(i).GetReelSymbol(4).GetPaylineMultiplier() > 1))
						{
							// GetMultID turns the multiplier into the scaler index; for example, 5
							// gives scaler 2.
							PhantomSprite scalerToUse = pSprites_MultiplierScalers[GetMultID(pSet.GetReel(i).GetReelSymbol(4).GetPaylineMultiplier())];
							scalerToUse.ClearActionsQueue();
							scalerToUse.SetCurrentTile(19);
							scalerToUse.SetScale(1.0f);
							scalerToUse.SetFadeLevel(1.0f);
							// The scale bounce runs until fTime + 750, then the scaler fades out
							// over 250 ms from that point.
							scalerToUse.QueueScaleBounce(fTime, fTime + 750, fTime + 250, 1.0f, 1.0f, 1.75f, 3);
							scalerToUse.QueueFade(fTime + 750, 1.0f, 0.0f, 250);

							if (!bShowedBigMult)
							{
								if (pSet.GetReel(i).GetReelSymbol(4).GetPaylineMultiplier() == 10)
								{
									pSprite_10XWin.QueueStartAnimation(fTime);
									pSprite_10XWinBig.QueueStartAnimation(fTime);
									assetMap_KISSDestroyer.pSample_OKMult10x.Play();
								}
								else if (pSet.GetReel(i).GetReelSymbol(4).GetPaylineMultiplier() == 100)
								{
									pSprite_100XWin.QueueStartAnimation(fTime);
									pSprite_100XWinBig.QueueStartAnimation(fTime);
									assetMap_KISSDestroyer.pSample_OKMult100x.Play();
								}
								else
								{
									if (!bPlayedMultSound)
									{
										assetMap_KISSDestroyer.pSample_OKReelFiveMult.Play();
										bPlayedMultSound = true;
									}
								}
								bShowedBigMult = true;
							}
						}
                    }
                }
            }
        }

        /// <summary>
        /// Moves the reel's sprite onto the given row of the set, kills leftover particles, then
        /// starts and shows it at fTimePassed.
        /// </summary>
        private void PlayPayAnimation(float fTimePassed, PhantomSprite[] pSprites_ToPlay, int iReel, int iRow, HydraReelSet pSet)
        {
            // Get Mid position
            pSprites_ToPlay[iReel].SetMidPosition(pSet.GetSymbolMidPosition(iReel, iRow));

            // Kill Particles
            pSprites_ToPlay[iReel].QueueKillParticles(fTimePassed);

            // Queue Animation
            pSprites_ToPlay[iReel].QueueStartAnimation(fTimePassed);

            // Set/Fade sprite lvls instantly
            pSprites_ToPlay[iReel].SetFadeLevel(1.0f);
        }

        /// <summary>
        /// Stops and hides every per-reel landing, pay and scaler sprite at the current fTime. The
        /// 10x and 100x bursts only lose their particles, and their ambient versions are left
        /// alone.
        /// </summary>
        private void ResetAllPayAnimations()
        {
			ResetPayArray(pSprites_APay);
			ResetPayArray(pSprites_BPay);
			ResetPayArray(pSprites_CPay);
			ResetPayArray(pSprites_WildPay);
			ResetPayArray(pSprites_BonusPay);

			ResetPayArray(pSprites_APayAE);
			ResetPayArray(pSprites_BPayAE);
			ResetPayArray(pSprites_CPayAE);
			ResetPayArray(pSprites_WildPayAE);
			ResetPayArray(pSprites_BonusPayAE);

			ResetPayArray(pSprites_ALand);
			ResetPayArray(pSprites_BLand);
			ResetPayArray(pSprites_CLand);
			ResetPayArray(pSprites_WildLand);
			ResetPayArray(pSprites_BonusLand);

			ResetPayArray(pSprites_MultiplierScalers);

			pSprite_100XWin.QueueKillParticles(fTime);
			pSprite_10XWin.QueueKillParticles(fTime);
        }

		/// <summary>
		/// For every slot, kills particles, stops the animation and sets the fade to 0, all at
		/// fTime.
		/// </summary>
		private void ResetPayArray(PhantomSprite[] pSprites)
		{
			int i = 0;

			for (i = 0; i < pSprites.Length; i++)
			{
				pSprites[i].QueueKillParticles(fTime);
				pSprites[i].QueueStopAnimation(fTime);
				pSprites[i].SetFadeLevel(0);
			}
		}

        // Local Bonus Functions
        override public void InitBonusTriggered()
        {
            // When the free-spins entry bonus triggers, ambient and storyboard music stop over 250
            // ms, the bonus sting plays, and all five KISS reels play their full pay effect.
            base.InitBonusTriggered();
			int iBonusID = GetCurrentBonusID();
			if (iBonusID == (int)KISSDestroyer_Bonuses.TRANSITION_INFREESPINS_KISSDESTROYER)
			{
                StopAmbientAndStoryboardMusic(250); assetMap_KISSDestroyer.pSample_OKBonus.Play(); AnimateBonusSymbolPays(5, true);
			}
        }

        /// <summary>
        /// Runs the init entry registered for the current bonus ID, if any. The ID must be below 5,
        /// the table size.
        /// </summary>
        override public void InitBonus()
        {
            base.InitBonus();
			if (myBonusInitFunctions[GetCurrentBonusID()] != null)
			{
				myBonusInitFunctions[GetCurrentBonusID()]();
			}
        }

        /// <summary>
        /// Re-reads the clock into fTime every frame. InitFreeSpinsTransIn and
        /// GatherFourTallSpecialNumsAndSetFontText push fTime forward to build timelines, and this
        /// reset brings it back to real time on the next frame.
        /// </summary>
        override public void UpdateGame()
        {
            base.UpdateGame();
            fTime = PhantomUtil.PhantomGetTimeMS();
        }

        /// <summary>
        /// Updates pSprite_Dummy, whose dummy action times the door animations, plus the game
        /// layers and objects, then runs the current bonus's update entry if it has one.
        /// </summary>
        override public void UpdateBonus()
        {
            base.UpdateBonus();
			pSprite_Dummy.Update();
            
			UpdateGameLayers();
			UpdateGameObjects();
			if (myBonusUpdateFunctions[GetCurrentBonusID()] != null)
			{
				myBonusUpdateFunctions[GetCurrentBonusID()]();
			}
        }

        /// <summary>
        /// Both delay bonuses just re-check the payout status when they start.
        /// </summary>
        private void InitFreeSpinsDelay()
        {
            CheckPayoutStatus();
        }

        /// <summary>
        /// Builds the free-spins entry by moving fTime forward. SetFreeSpinWinOffset runs first,
        /// and the tally meter drops at once; after 1000 ms the numbers are gathered, which moves
        /// fTime further per reel. 1000 ms later meter-up replaces meter-down and the badges fade
        /// out over 250 ms, then 1000 ms after that the doors close. pSprite_Dummy is queued for
        /// the doors' duration so the update step can tell when they have finished.
        /// </summary>
        private void InitFreeSpinsTransIn()
        {
			// InitSprites
			assetMap_KISSDestroyer.pSample_OKBonusMusicIntro.Loop();
            SetFreeSpinWinOffset();

            // Start the jams
			pSprite_TransInMeterDown.SetCurrentTile(0);
			pSprite_TransInMeterDown.SetFadeLevel(1.0f);
			pSprite_TransInMeterDown.QueueStartAnimation(fTime);
			fTime += 1000;
			GatherFourTallSpecialNumsAndSetFontText();
			fTime += 1000;
			pSprite_TransInMeterDown.QueueFade(fTime, 1, 0, 0);
			pSprite_TransInMeterUp.SetCurrentTile(0);
			pSprite_TransInMeterUp.SetFadeLevel(0.0f);
			pSprite_TransInMeterUp.QueueFade(fTime, 0, 1, 0);
			pSprite_TransInMeterUp.QueueStartAnimation(fTime);
            // Fade out the badges
            for (int i = 0; i < pSprites_Badges.Length; i++)
            {
                pSprites_Badges[i].QueueFade(fTime, 1, 0, 250);
            }
			fTime += 1000;
			pSprite_TransIn.QueuePlaySound(fTime, assetMap_KISSDestroyer.pSample_OKBonusDoorsClose);
			pSprite_TransIn.SetCurrentTile(0);
            pSprite_TransIn.QueueFade(fTime, 0, 1, 0);
			pSprite_TransIn.QueueStartAnimation(fTime);
			pSprite_Dummy.QueueDummyAction(fTime, pSprite_TransIn.GetAEComp().GetAnimationDuration());
        }

        /// <summary>
        /// Waits for a mouse release or insta spins while the doors' dummy action has finished. It
        /// then opens the doors, starts the free-spins music and sets m_iNumberOfFreeSpins from
        /// iNumFreeSpins, replacing the iNumSpins[0] count the bonus was queued with. A release
        /// before the doors finish has no effect, so another click is needed.
        /// </summary>
        private void UpdateFreeSpinsTransIn()
        {
			// Check for ease out
			if (PhantomUtil.IsMouseButtonUp() || bInstaSpinsEnabled)
			{
				if (pSprite_Dummy.ActionsComplete())
				{
					// Show the end of it
					pSprite_TransInEnd.QueuePlaySound(fTime, assetMap_KISSDestroyer.pSample_OKBonusDoorsOpen);
					pSprite_TransInEnd.SetCurrentTile(0);
					pSprite_TransInEnd.SetFadeLevel(1.0f);
					pSprite_TransInEnd.QueueStartAnimation(fTime);

					pSprite_TransIn.QueueFade(fTime, 1, 0, 0);
					assetMap_OIPBase.pSample_ClickToStart.Play();
					ResetAllPayAnimations();
					((OriginalIPSlotCelebrations2015HD)(pSlotCelebrationManager)).StartFreeSpinMusic();
					assetMap_KISSDestroyer.pSample_OKBonusMusicIntro.Stop();
                    CheckPayoutStatus();

                    m_iNumberOfFreeSpins = iNumFreeSpins;
				}
			}
        }

        /// <summary>
        /// Stops the free-spins music over 250 ms, plays the outro and the closing doors, and
        /// writes the total (m_i64FreeSpinWinAmount plus iFreeSpinWinOffset) into the font on layer
        /// 10 of the outro compositions. The dummy action again times the doors.
        /// </summary>
        private void InitFreeSpinsTransOut()
        {
			((OriginalIPSlotCelebrations2015HD)(pSlotCelebrationManager)).StopFreeSpinMusic(250);
			assetMap_KISSDestroyer.pSample_OKBonusMusicOutro.Play();
			pSprite_TransOut.QueuePlaySound(fTime, assetMap_KISSDestroyer.pSample_OKBonusDoorsClose);
            pSprite_TransOut.SetCurrentTile(0);
			pSprite_TransOut.SetFadeLevel(1.0f);
			pSprite_TransOut.QueueStartAnimation(fTime);
			pSprite_TransOutFont.SetText(HydraUtil.GetFormattedNumberStringFromPennies((m_i64FreeSpinWinAmount + iFreeSpinWinOffset), true, (m_iBetPerLine >= 100), false, 1, true));
			pSprite_Dummy.QueueDummyAction(fTime, pSprite_TransOut.GetAEComp().GetAnimationDuration());        
        }

        /// <summary>
        /// Uses the same click gate as the entry. Once it passes, it opens the doors, hides them
        /// after their own duration, and puts bonusLineTracker, the triggering tall line saved by
        /// SetWinningLinesForBonus, back on the main set.
        /// </summary>
        private void UpdateFreeSpinsTransOut()
        {
			// Check for ease out
			if (PhantomUtil.IsMouseButtonUp() || bInstaSpinsEnabled)
			{
				if (pSprite_Dummy.ActionsComplete())
				{
					pSprite_TransOutEnd.QueuePlaySound(fTime, assetMap_KISSDestroyer.pSample_OKBonusDoorsOpen);
					pSprite_TransOutEnd.SetCurrentTile(0);
					pSprite_TransOutEnd.SetFadeLevel(1.0f);
					pSprite_TransOutEnd.QueueStartAnimation(fTime);

					pSprite_TransOut.QueueFade(fTime, 1, 0, 0);
					pSprite_TransOutEnd.QueueFade(fTime + pSprite_TransOutEnd.GetAEComp().GetAnimationDuration(), 1, 0, 0);
					assetMap_KISSDestroyer.pSample_OKBonusMusicIntro.Stop();
					assetMap_OIPBase.pSample_ClickToStart.Play();
					ResetAllPayAnimations();
                    CheckPayoutStatus();
                    GetMainReelSet().AddWinningLine(bonusLineTracker);
				}
			}
        }
		#region <Payout Management>
		/// <summary>
		/// Before the base payout, rows 1 to 4 of the normal set's reel 4 take this spin's
		/// multiplier when the KISS set's reel 4, row 4 carries one. After the payout it adds a
		/// tall line when reels 0 and 1 show tall or bonus symbols, and a scatter line in free
		/// spins when lScatterAmount is above 0; each line is added only if it pays. The KISS set
		/// is then reactivated.
		/// </summary>
		protected override void DoPaylinePayouts()
		{

			HydraReelSet pMain = IsDoingFreeSpins ? GetFreeReelSet() : GetMainReelSet();
            HydraReelSet pKISS = IsDoingFreeSpins ? GetReelSet((int)ReelSets.RS_KISS_FREESPINS) : GetReelSet((int)ReelSets.RS_KISS_BASE);
			if (pKISS.GetReel(4).GetReelSymbol(4).GetPaylineMultiplier() > 1)
			{
				pMain.GetReel(4).GetReelSymbol(1).SetPaylineMultiplierBehavior(iMultiplierForSymbol, true);
				pMain.GetReel(4).GetReelSymbol(2).SetPaylineMultiplierBehavior(iMultiplierForSymbol, true);
				pMain.GetReel(4).GetReelSymbol(3).SetPaylineMultiplierBehavior(iMultiplierForSymbol, true);
				pMain.GetReel(4).GetReelSymbol(4).SetPaylineMultiplierBehavior(iMultiplierForSymbol, true);
			}
			base.DoPaylinePayouts();

            // Check for the special win conditions that need to be handled here
			if (TallSymbolLandedUpToThisReel(pKISS, 1))
			{
                WinningLineInfo line = InitTallPay(true);
                
				if (line.creditsWon > 0)
				{
					pMain.AddWinningLine(line);
				}
			}
			// Pay scatter
			if (lScatterAmount > 0 && IsDoingFreeSpins)
			{
                WinningLineInfo line = InitScatterPay(true);

                if (line.creditsWon > 0)
				{
					pMain.AddWinningLine(line);
				}
			}

			if (IsDoingFreeSpins)
			{
				GetFreeKISSReelSet().SetIsActive(true);
			}
			else
			{
				GetMainKISSReelSet().SetIsActive(true);
			}
		}

        /// <summary>
        /// Builds a stand-alone winning line for the run of tall symbols on the current KISS set.
        /// With bUseWinAmount, credits are the mixed pay for the run length, or entry iNumTalls - 1
        /// of GetHydraSymbolPays(0) for a single kind, times m_iBetPerLine. Without it, a bonus
        /// symbol on reel 4 adds one to the count. The line holds one placeholder symbol per
        /// counted reel and a see-through paybox.
        /// </summary>
        private WinningLineInfo InitTallPay(bool bUseWinAmount)
        {
            int i = 0;
            HydraReelSet pKISS = IsDoingFreeSpins ? GetReelSet((int)ReelSets.RS_KISS_FREESPINS) : GetReelSet((int)ReelSets.RS_KISS_BASE);
            int iNumTalls = GetNumberOfTallSymbolsLanded(pKISS);
			bool bMixed = GetMixedTallsLanded(iNumTalls, pKISS);
            string strToShow = bMixed ? "Band Members Pay" : GetNameOfBandMember(pKISS.GetSymbolImageIndex(0, 1)) + " Pays";

            // Init a winning line info to throw into the group on the main before it starts paying
            WinningLineInfo pLineToMake = new WinningLineInfo();
            // Syms
            PhantomArrayList<HydraSymbol> pSyms = new PhantomArrayList<HydraSymbol>();
            if (bUseWinAmount)
            {
                // For three matching talls at a bet of 10 per line, the credits are
                // GetHydraSymbolPays(0)[2] times 10.
                pLineToMake.creditsWon = (bMixed ? (mathModel as KISSDestroyerMathModel).GetMixedPay(iNumTalls) : mathModel.GetHydraSymbolPays(0)[iNumTalls - 1]) * m_iBetPerLine;
            }
            else
            {
				if (pKISS.GetSymbolImageIndex(4, 1) == (int)Symbols.SYM_KISS_BONUS)
				{
					iNumTalls++;
				}
            }
            pLineToMake.winningLineType = WinningLineTypes.SPECIFIC_SYMBOLS;
            pLineToMake.winningSymbolCount = iNumTalls;
            pLineToMake.payboxColor = new PhantomColor(1, 1, 1, 0);
            for (i = 0; i < pLineToMake.winningSymbolCount; i++)
            {
                pSyms.Add(new HydraSymbol(0, null, GetMainReelSet().GetClipRectForReel(0).w, GetMainReelSet().GetClipRectForReel(0).h));
                pSyms[pSyms.Size() - 1].SetMidPosition(pPoint_OffScreen);		// Just to limit graphical problems throwing them in the middle of the screen
                pLineToMake.SetSymbolsInPayline(pSyms);
            }

            // Use the real symbol if not mixed
            if (!bMixed && iNumTalls > 0)
            {
                // Only a single-kind run records its real symbol; a mixed run leaves the winning
                // symbol unset.
                pLineToMake.AddWinningSymbol(pKISS.GetSymbolImageIndex(0, 1));
            }


            // Do info text
            if ((pLineToMake.winningSymbolCount == 5 && pKISS.GetReel(4).GetReelSymbol(4).GetPaylineMultiplier() > 1) || (GetMultiplierForPayout() > 1)) // Make sure to check for standard Multiplier usage too
            {
                int iMult = GetMultiplierForPayout();
                if (pLineToMake.winningSymbolCount == 5 && pKISS.GetReel(4).GetReelSymbol(4).GetPaylineMultiplier() > 1)
                {
                    iMult *= iMultiplierForSymbol;
                }
				
				pLineToMake.text = strToShow + " at " + iMult.ToString() + "X: " + HydraUtil.GetFormattedNumberStringFromPennies(pLineToMake.creditsWon * iMult, true, (m_iBetPerLine >= 100), false, 1, true);
				pLineToMake.creditsWon *= iMult;
            }
			else if (bUseWinAmount)
            {
				pLineToMake.text = strToShow + ": " + HydraUtil.GetFormattedNumberStringFromPennies(pLineToMake.creditsWon, true, (m_iBetPerLine >= 100), false, 1, true);
            }
            else
            {
				// With no win amount and no multiplier, the line is only a label for the bonus.
				pLineToMake.text = "KISS Bonus Activated!";
            }
            return pLineToMake;
        }

        /// <summary>
        /// Builds the free-spins scatter line, where every C and WILD on the free KISS set pays
        /// lScatterAmount per line. For example, 3 such symbols with lScatterAmount 10 at 5 per
        /// line give 3 × 10 × 5 = 150. The line spans reel 0 to the last scatter reel. When a
        /// multiplier sits on reel 4 and the last scatter is on reel 4, one symbol's share is
        /// raised to the multiplier: with 3x, 150 + 10 × 5 × 2 = 250.
        /// </summary>
        private WinningLineInfo InitScatterPay(bool bUseWinAmount)
        {
            int i = 0;
            HydraReelSet pKISS = GetReelSet((int)ReelSets.RS_KISS_FREESPINS);
            int iNumberOfSpecialSymbols = pKISS.GetTotalNumberOfSymbolsOnReels((int)Symbols.SYM_C, true) + pKISS.GetTotalNumberOfSymbolsOnReels((int)Symbols.SYM_WILD, true);
            int iLastScatterSym = GetLastScatterSymbolLanded(pKISS);
            string strToShow = "Catman Scatter Pays";

            WinningLineInfo pLineToMake = new WinningLineInfo();
            // Make empty symbols
            PhantomArrayList<HydraSymbol> pSyms = new PhantomArrayList<HydraSymbol>();
            if (bUseWinAmount)
            {
                pLineToMake.creditsWon = iNumberOfSpecialSymbols * lScatterAmount * m_iBetPerLine;
            }
            pLineToMake.winningLineType = WinningLineTypes.SCATTER;
            pLineToMake.winningSymbolCount = iLastScatterSym + 1;
            pLineToMake.payboxColor = new PhantomColor(1, 1, 1, 0);
            for (i = 0; i < pLineToMake.winningSymbolCount; i++)
            {
                pSyms.Add(new HydraSymbol(0, null, GetMainReelSet().GetClipRectForReel(0).w, GetMainReelSet().GetClipRectForReel(0).h));
                pSyms[pSyms.Size() - 1].SetMidPosition(pPoint_OffScreen);		// Just to limit graphical problems throwing them in the middle of the screen
                pLineToMake.SetSymbolsInPayline(pSyms);
            }

            // Both text branches show the same wording; the first branch also adds the reel 5
            // multiplier share.
            if ((pLineToMake.winningSymbolCount == 5 && pKISS.GetReel(4).GetReelSymbol(4).GetPaylineMultiplier() > 1) || (GetMultiplierForPayout() > 1))
            {
                if (pKISS.GetReel(4).GetReelSymbol(4).GetPaylineMultiplier() > 1 && (GetLastScatterSymbolLanded(pKISS) == 4))
                {
                    pLineToMake.creditsWon += lScatterAmount * m_iBetPerLine * (iMultiplierForSymbol - 1);
                }

				pLineToMake.text = strToShow + ": " + HydraUtil.GetFormattedNumberStringFromPennies(pLineToMake.creditsWon, true, (m_iBetPerLine >= 100), false, 1, true);
            }
			else if (bUseWinAmount)
            {
				pLineToMake.text = strToShow + ": " + HydraUtil.GetFormattedNumberStringFromPennies(pLineToMake.creditsWon, true, (m_iBetPerLine >= 100), false, 1, true);
            }
            else
            {
				pLineToMake.text = "KISS Bonus Activated!";
            }

            return pLineToMake;
        }

        /// <summary>
        /// Maps the four tall symbol IDs to the names used in line text; any other ID gives an
        /// empty name.
        /// </summary>
        private string GetNameOfBandMember(int iSym)
        {
            switch (iSym)
            {
                case ((int)Symbols.SYM_WILD):
                    return "Demon";
                case ((int)Symbols.SYM_A):
                    return "Starchild";
                case ((int)Symbols.SYM_B):
                    return "Spaceman";
                case ((int)Symbols.SYM_C):
                    return "Catman";
            }

            return "";
        }

		/// <summary>
		/// During free spins every payout uses iMultiplierPay from the free-spins intro; the base
		/// game defers to the base class. InitReelSet also attaches this as each set's
		/// payout-multiplier delegate.
		/// </summary>
		public override int GetMultiplierForPayout()
		{
			if (IsDoingFreeSpins)
			{
				return iMultiplierPay;
			}
			return base.GetMultiplierForPayout();
		}

		#endregion

		#region <Bonus Queue Management>

		/// <summary>
		/// Queues bonuses that run before payouts. In the base game, when FreeSpinsShouldBeStarted
		/// holds and bTestBaseGameOnly is off, every reel is flagged as a trigger and the
		/// free-spins chain is queued. Otherwise, when a win reaches reel 5 by tall run, free-spins
		/// scatter or payline and a multiplier has landed, a short delay is queued so the
		/// multiplier animation plays first.
		/// </summary>
		protected override void AddPrePayBonusRoundsToQueue(PhantomArrayList<BonusInformation> theQueue)
		{
			base.AddPrePayBonusRoundsToQueue(theQueue);
            HydraReelSet pKiss = IsDoingFreeSpins ? GetFreeKISSReelSet() : GetMainKISSReelSet();

			if (FreeSpinsShouldBeStarted() && !bTestBaseGameOnly && !IsDoingFreeSpins)
			{
				// Add condition for allowing free spins triggered now
				bReelTriggeredBonus[0] = true;
				bReelTriggeredBonus[1] = true;
				bReelTriggeredBonus[2] = true;
				bReelTriggeredBonus[3] = true;
				bReelTriggeredBonus[4] = true;
				AddFreeSpinsBonus(theQueue, false);
			}
			else if (TallSymbolLandedUpToThisReel(pKiss, 4) || (IsDoingFreeSpins && GetLastScatterSymbolLanded(pKiss) == 4) || PayGoesToFifthReel())
			{
				if (MultiplierLanded(pKiss))
				{
					AddMultiplierLandingDelay(theQueue);
				}
			}
		}

		/// <summary>
		/// Queues the free-spins exit once no free spins remain.
		/// </summary>
		protected override void AddPostPayBonusRoundsToQueue(PhantomArrayList<BonusInformation> theQueue)
		{
			base.AddPostPayBonusRoundsToQueue(theQueue);

			if (m_iNumberOfFreeSpins == 0 && IsDoingFreeSpins)
			{
				AddFreeSpinsOutroBonus(theQueue);
			}
		}

		/// <summary>
		/// True when the current KISS set shows at least one bonus symbol and exactly four talls in
		/// a row from reel 0. A run of five does not qualify, and neither does a bonus symbol
		/// inside the first four reels, since it ends the run early.
		/// </summary>
		private bool FreeSpinsShouldBeStarted()
		{
            HydraReelSet pKISS = IsDoingFreeSpins ? GetFreeKISSReelSet() : GetMainKISSReelSet();
			return (pKISS.GetTotalNumberOfSymbolsOnReels((int)Symbols.SYM_KISS_BONUS, false) > 0) && GetNumberOfTallSymbolsLanded(pKISS) == 4;
		}
        
		/// <summary>
		/// Queues the free-spins chain in order: the entry transition, shown for 3000 ms (0 with
		/// insta spins) and carrying the tall line; the free-spins round with an intro delay in its
		/// task queue and iNumSpins[0] spins; then a 2000 ms delay. Both delays use INTRO_DELAY, so
		/// both run InitFreeSpinsDelay.
		/// </summary>
		protected void AddFreeSpinsBonus(PhantomArrayList<BonusInformation> theQueue, bool bPutOnTop)
		{
            // Celebration
            BonusInformation pCelebratePaylines = new BonusInformation();
            pCelebratePaylines.bHideHUDItems = false;
            pCelebratePaylines.bNeedsToShowPaylineInfo = false;
            pCelebratePaylines.eTaskType = BonusRoundTasks.BONUS;
            pCelebratePaylines.iUniqueID = (int)KISSDestroyer_Bonuses.TRANSITION_INFREESPINS_KISSDESTROYER;
            pCelebratePaylines.fTimeToShowTriggered = bInstaSpinsEnabled ? 0f : 3000;      // This is a delay
            pCelebratePaylines.fTimeToTransitionOutOf = 0;

            pCelebratePaylines.m_bUsePayoutTaskQueue = false;

            pCelebratePaylines.line.winningLineType = WinningLineTypes.SPECIFIC_SYMBOLS;
            SetWinningLinesForBonus(pCelebratePaylines, (int)ReelSets.RS_DEFAULT_BASE);
            AddBonusToQueue(pCelebratePaylines, theQueue);

            // Delays/screens for the free spins
            BonusInformation pTransitionDelay = new BonusInformation();
            pTransitionDelay.bHideHUDItems = false;
            pTransitionDelay.eTaskType = BonusRoundTasks.BONUS;
            pTransitionDelay.iUniqueID = (int)KISSDestroyer_Bonuses.INTRO_DELAY;
            pTransitionDelay.fTimeToShowTriggered = bInstaSpinsEnabled ? 0f : 500;
            pTransitionDelay.fTimeToTransitionOutOf = 0;

            // Init Free Spins
            BonusInformation pFreeSpins = new BonusInformation();
            pFreeSpins.bHideHUDItems = false;
            pFreeSpins.bNeedsToShowPaylineInfo = true;
            pFreeSpins.eTaskType = BonusRoundTasks.FREE_SPINS;
            pFreeSpins.iUniqueID = (int)KISSDestroyer_Bonuses.PAYLINE_CELEBRATION_FREESPINS;
            pFreeSpins.fTimeToShowTriggered = 0;
            pFreeSpins.fTimeToTransitionOutOf = 0;
			pFreeSpins.m_bUsePayoutTaskQueue = true;
            pFreeSpins.m_TaskQueue.Add(pTransitionDelay);
			pFreeSpins.iFreeSpinCount = (mathModel as KISSDestroyerMathModel).iNumSpins[0];
            pFreeSpins.line.winningLineType = WinningLineTypes.SPECIFIC_SYMBOLS;
            SetWinningLinesForBonus(pFreeSpins, (int)ReelSets.RS_DEFAULT_BASE);
            AddBonusToQueue(pFreeSpins, theQueue);

            // Out of free spins screen delay
            BonusInformation pTransitionOutDelay = new BonusInformation();
            pTransitionOutDelay.bHideHUDItems = false;
            pTransitionOutDelay.eTaskType = BonusRoundTasks.BONUS;
            pTransitionOutDelay.iUniqueID = (int)KISSDestroyer_Bonuses.INTRO_DELAY;
            pTransitionOutDelay.fTimeToShowTriggered = (bInstaSpinsEnabled ? 0f : 2000);
            pTransitionOutDelay.fTimeToTransitionOutOf = 0;

            AddBonusToQueue(pTransitionOutDelay, theQueue);
		}

		/// <summary>
		/// Queues the exit transition with no display delay; its handlers are InitFreeSpinsTransOut
		/// and UpdateFreeSpinsTransOut.
		/// </summary>
		private void AddFreeSpinsOutroBonus(PhantomArrayList<BonusInformation> theQueue)
		{
			BonusInformation pFreeSpinsTransOut = new BonusInformation();
			pFreeSpinsTransOut.bHideHUDItems = false;
			pFreeSpinsTransOut.bNeedsToShowPaylineInfo = false;
			pFreeSpinsTransOut.eTaskType = BonusRoundTasks.BONUS;
			pFreeSpinsTransOut.iUniqueID = (int)KISSDestroyer_Bonuses.TRANSITION_OUTFREESPINS_KISSDESTROYER;
			pFreeSpinsTransOut.fTimeToShowTriggered = 0;
			pFreeSpinsTransOut.fTimeToTransitionOutOf = 0;

			pFreeSpinsTransOut.m_bUsePayoutTaskQueue = false;
			pFreeSpinsTransOut.line.winningLineType = WinningLineTypes.SPECIFIC_SYMBOLS;
			AddBonusToQueue(pFreeSpinsTransOut, theQueue);
		}

		/// <summary>
		/// Queues a pause while the multiplier animation plays: 1000 ms when talls reach reel 4, to
		/// cover the 500 ms later start in HandleMultiplierLanded, 500 ms otherwise, and 0 with
		/// insta spins.
		/// </summary>
		private void AddMultiplierLandingDelay(PhantomArrayList<BonusInformation> theQueue)
		{
			BonusInformation pLandDelay = new BonusInformation();
			pLandDelay.bHideHUDItems = false;
			pLandDelay.eTaskType = BonusRoundTasks.BONUS;
			pLandDelay.iUniqueID = (int)KISSDestroyer_Bonuses.MULTIPLIER_LAND_DELAY;
			pLandDelay.fTimeToShowTriggered = bInstaSpinsEnabled ? 0f : TallSymbolLandedUpToThisReel(IsDoingFreeSpins ? GetFreeKISSReelSet() : GetMainKISSReelSet(), 4) ? 1000 : 500;
			pLandDelay.fTimeToTransitionOutOf = 0;
			AddBonusToQueue(pLandDelay, theQueue);
		}

		#endregion

		/// <summary>
		/// Does not call the base handler. As each winning line is shown, it clears effects and
		/// replays pay effects on the KISS set for that line's symbol count. Scatter lines animate
		/// only C and WILD, while other lines animate every non-mystery reel in the count.
		/// </summary>
		protected override void HandleShowWinningLine(SlotEvent e)
        {
            // Update the special symbol status
            HydraReelSet pSet = IsDoingFreeSpins ? GetFreeReelSet() : GetMainReelSet();
            WinningLineInfo pLine = pSet.GetCurrentWinningLines()[pSet.GetCurrentWinningLineIndex()];
			ResetAllPayAnimations();
			AnimateBonusSymbolPays(pLine.winningSymbolCount, !(pLine.winningLineType == WinningLineTypes.SCATTER));
        }

        /// <summary>
        /// Attaches a display-only tall line, built by InitTallPay(false) with no credits, to the
        /// bonus. When the bonus shows payline info, the line is also kept in bonusLineTracker so
        /// the free-spins exit can show it again. iSetIDToQuery does not change the result.
        /// </summary>
        protected void SetWinningLinesForBonus(BonusInformation pBonusInfo, int iSetIDToQuery)
        {
            // All KISS bonus is is basically .SPECIFIC_SYMBOLS with multiplier

            WinningLineInfo line = InitTallPay(false);

            // Set this win to be displayed
            if (pBonusInfo.bNeedsToShowPaylineInfo)
            {
                bonusLineTracker = line;
            }

            // Set this to the bonus itself so the payout can query it
            pBonusInfo.line = line;
        }
		protected PhantomColor GetColorForBonusPaybox()
        {
            return new PhantomColor(0.5f, 0, 0, 1);
        }


        override public void HandleInput()
        {
            base.HandleInput();
        }

        /// <summary>
        /// Maps the 1-based tally IDs used in the wild trigger rows to meter positions: 1 is the
        /// multiplier, 2 free spins and 3 credits; anything else gives the origin.
        /// </summary>
        private PhantomPoint GetAttachPositionByMusician(int iD)
        {
            switch (iD)
            {
                case 1:
                    return pPoint_MultiplierPos;
                case 2:
                    return pPoint_FreeSpinsPos;
                case 3:
                    return pPoint_CreditsPos;
            }
            return new PhantomPoint();
        }

        /// <summary>
        /// Works out the free-spins award and schedules its reveal. Counts of A, B and C on the
        /// base KISS set start the multiplier, spin and scatter tallies, and each wild adds one to
        /// every tally named in its trigger row from the math model. The final tallies index the
        /// model's iNumSpins, iMults and lCreditScatter tables. The fonts start at entry 0 and step
        /// up through queued text changes as particles fly from each reel to its number.
        /// </summary>
        private void GatherFourTallSpecialNumsAndSetFontText()
        {
			// Find the base symbols landed for the multipliers, free spins, and credit scatters
			int iNumMults = GetMainKISSReelSet().GetTotalNumberOfSymbolsOnReels((int)Symbols.SYM_A, true);
			int iNumFSs = GetMainKISSReelSet().GetTotalNumberOfSymbolsOnReels((int)Symbols.SYM_B, true);
			int iNumScats = GetMainKISSReelSet().GetTotalNumberOfSymbolsOnReels((int)Symbols.SYM_C, true);
			int[] iNums = { iNumMults, iNumFSs, iNumScats };

			// Check for the KISS member being present and if they are, add to their values as needed
			int j = 0;
			int k = 0;
			// Running tallies for the on-screen reveal. Slots 1, 2 and 3 follow multiplier, spins
			// and credits, as the text updates read them; slot 0 is not read.
			int[] iBonusIDHolder = new int[4];

			// Time to find wilds from the the above checks
			int iRowForWildIndex = 0;
			float fHoldDelayBeforeSecondWild = 500;
			float fHoldDelayAfterSecondWild = 750;

			(mathModel as KISSDestroyerMathModel).SetKissForWildFSTriggerCount(GetMainKISSReelSet().GetTotalNumberOfSymbolsOnReels((int)Symbols.SYM_WILD, true));
			int[][] bBonusTriggers = (mathModel as KISSDestroyerMathModel).GetKissForWildFSTrigger();
			for (j = 0; j < bBonusTriggers.Length; j++)
			{
				// Rows whose first entry is -1 add nothing.
				if (bBonusTriggers[j][0] != -1)
				{
					for (k = 0; k < bBonusTriggers[j].Length; k++)
					{
                        // Tally IDs are 1-based and iNums is 0-based, hence the -1. For example,
                        // A, B, B, WILD with a wild row of {1, 3} ends with tallies 2, 2 and 1 for
                        // multiplier, spins and scatter.
                        iNums[bBonusTriggers[j][k] - 1]++;
					}
				}
			}

			for (j = 0; j < pSprites_Badges.Length; j++)
            {
                pSprites_Badges[j].SetCurrentTile(0);
                pSprites_Badges[j].SetFadeLevel(1.0f);
                pSprites_Badges[j].SetMidPosition(pPoint_WorldMid);
            }

			// Set the text sprites
			iNumFreeSpins = (mathModel as KISSDestroyerMathModel).iNumSpins[iNums[(int)PayAttachment_Symbols.SPINS - 1]];
			iMultiplierPay = (mathModel as KISSDestroyerMathModel).iMults[iNums[(int)PayAttachment_Symbols.MULTIPLIER - 1]];
			lScatterAmount = (mathModel as KISSDestroyerMathModel).lCreditScatter[iNums[(int)PayAttachment_Symbols.CREDIT_SCATTER - 1]];
			// Every iBonusIDHolder slot is still 0 here, so each font starts from entry 0 of its
			// table.
			pSprite_CreditsFont.SetText((mathModel as KISSDestroyerMathModel).lCreditScatter[iBonusIDHolder[3]].ToString());
            pSprite_MultiplierFont.SetText((mathModel as KISSDestroyerMathModel).iMults[iBonusIDHolder[1]].ToString() + "X");
			pSprite_FreeSpinsFont.SetText((mathModel as KISSDestroyerMathModel).iNumSpins[iBonusIDHolder[2]].ToString());

			// Schedules reels 0 to 3 one after another by moving fTime forward. Each badge starts;
			// 333 ms later a particle flies for 500 ms from row 4 of the reel to its meter number,
			// where a poof and a ding play and the number ticks up. A random 500 to 750 ms gap
			// follows. k walks through pSamples_Dings so each landing gets the next ding.
			k = 0;
			for (j = 0; j < 4; j++)
			{
				pSprites_IntroParticles[j * 2].QueuePlaySound(fTime + 333, assetMap_KISSDestroyer.pSamples_FlameSwoosh[UnityEngine.Random.Range(0, assetMap_KISSDestroyer.pSamples_FlameSwoosh.Length)]);
				pSprites_IntroParticlesPoof[j * 2].QueuePlaySound(fTime + 833, assetMap_KISSDestroyer.pSamples_Dings[k]);
				k++;
				switch (GetMainKISSReelSet().GetSymbolImageIndex(j, 1))
				{
					case ((int)Symbols.SYM_A):
						pSprites_Badges[j * 2].GetAEComp().ReplaceLayerWithPhantomSprite(0, PhantomSpriteFactory.CreateTextureSprite(assetMap_KISSDestroyer.GetPhantomTextureFromJSON("Plaque_Multiplier"), new PhantomPoint(), 1.0f));
						pSprites_Badges[j * 2].QueueStartAnimation(fTime);
						fTime += 333;
						pSprites_IntroParticles[j * 2].SetMidPosition(GetMainReelSet().GetSymbolMidPosition(j, 4));
						pSprites_IntroParticles[j * 2].QueueStartAnimation(fTime);
						pSprites_IntroParticles[j * 2].QueueMove(fTime, pSprites_IntroParticles[j * 2].GetMidPosition(), pPoint_MultiplierPos, 500);
                        pSprites_IntroParticlesPoof[j * 2].QueueMoveFromCurrentPosition(fTime + 500, pPoint_MultiplierPos);
						pSprites_IntroParticlesPoof[j * 2].QueueStartAnimation(fTime + 500);
						iBonusIDHolder[(int)PayAttachment_Symbols.MULTIPLIER]++;
						pSprite_MultiplierFont.QueueChangeText(fTime + 500, (mathModel as KISSDestroyerMathModel).iMults[iBonusIDHolder[1]].ToString() + "X");
						break;
					case ((int)Symbols.SYM_B):
						pSprites_Badges[j * 2].GetAEComp().ReplaceLayerWithPhantomSprite(0, PhantomSpriteFactory.CreateTextureSprite(assetMap_KISSDestroyer.GetPhantomTextureFromJSON("Plaque_Spins"), new PhantomPoint(), 1.0f));
						pSprites_Badges[j * 2].QueueStartAnimation(fTime);
						fTime += 333;
						pSprites_IntroParticles[j * 2].SetMidPosition(GetMainReelSet().GetSymbolMidPosition(j, 4));
						pSprites_IntroParticles[j * 2].QueueStartAnimation(fTime);
						pSprites_IntroParticles[j * 2].QueueMove(fTime, pSprites_IntroParticles[j * 2].GetMidPosition(), pPoint_FreeSpinsPos, 500);
						pSprites_IntroParticlesPoof[j * 2].QueueMoveFromCurrentPosition(fTime + 500, pPoint_FreeSpinsPos);
                        pSprites_IntroParticlesPoof[j * 2].QueueStartAnimation(fTime + 500);
						iBonusIDHolder[(int)PayAttachment_Symbols.SPINS]++;
						pSprite_FreeSpinsFont.QueueChangeText(fTime + 500, (mathModel as KISSDestroyerMathModel).iNumSpins[iBonusIDHolder[2]].ToString());
						break;
					case ((int)Symbols.SYM_C):
						pSprites_Badges[j * 2].GetAEComp().ReplaceLayerWithPhantomSprite(0, PhantomSpriteFactory.CreateTextureSprite(assetMap_KISSDestroyer.GetPhantomTextureFromJSON("Plaque_Scatter"), new PhantomPoint(), 1.0f));
						pSprites_Badges[j*2].QueueStartAnimation(fTime);
                        fTime += 333;
						pSprites_IntroParticles[j * 2].SetMidPosition(GetMainReelSet().GetSymbolMidPosition(j, 4));
						pSprites_IntroParticles[j * 2].QueueStartAnimation(fTime);
						pSprites_IntroParticles[j * 2].QueueMove(fTime, pSprites_IntroParticles[j * 2].GetMidPosition(), pPoint_CreditsPos, 500);
						pSprites_IntroParticlesPoof[j * 2].QueueMoveFromCurrentPosition(fTime + 500, pPoint_CreditsPos);
						pSprites_IntroParticlesPoof[j * 2].QueueStartAnimation(fTime + 500);
						iBonusIDHolder[(int)PayAttachment_Symbols.CREDIT_SCATTER]++;
						pSprite_CreditsFont.QueueChangeText(fTime + 500, (mathModel as KISSDestroyerMathModel).lCreditScatter[iBonusIDHolder[3]].ToString());
						break;
					// A wild shows both badges of its pair and sends two particles from the same
					// start point, one for each entry of its trigger row. The second badge appears
					// after a random 500 to 750 ms wait, while the first slides by
					// pPoint_DoubleBadgeOffset. iRowForWildIndex moves to the next trigger row for
					// each wild, so the rows are used in reel order.
					case ((int)Symbols.SYM_WILD):
						pSprites_Badges[j * 2].QueueStartAnimation(fTime);
						pSprites_Badges[j * 2].GetAEComp().ReplaceLayerWithPhantomSprite(0, GetWildSpriteForBadge(bBonusTriggers[iRowForWildIndex][0]));
						pSprites_Badges[j * 2 + 1].GetAEComp().ReplaceLayerWithPhantomSprite(0, GetWildSpriteForBadge(bBonusTriggers[iRowForWildIndex][1]));
                        pSprites_IntroParticles[j * 2].SetMidPosition(GetMainReelSet().GetSymbolMidPosition(j, 4));
                        pSprites_IntroParticles[j * 2 + 1].SetMidPosition(GetMainReelSet().GetSymbolMidPosition(j, 4));
                        fTime += 333;
						PhantomPoint holdMid = pSprites_IntroParticles[j*2].GetMidPosition();
						PhantomPoint attachMid = GetAttachPositionByMusician(bBonusTriggers[iRowForWildIndex][0]);
						pSprites_IntroParticles[j*2].QueueStartAnimation(fTime);
						pSprites_IntroParticles[j*2].QueueMove(fTime, holdMid, attachMid, 500);
						pSprites_IntroParticlesPoof[j*2].QueueMoveFromCurrentPosition(fTime + 500, attachMid);
						pSprites_IntroParticlesPoof[j*2].QueueStartAnimation(fTime + 500);
						iBonusIDHolder[bBonusTriggers[iRowForWildIndex][0]]++;
						pSprite_MultiplierFont.QueueChangeText(fTime + 500, (mathModel as KISSDestroyerMathModel).iMults[iBonusIDHolder[1]].ToString() + "X");
						pSprite_FreeSpinsFont.QueueChangeText(fTime + 500, (mathModel as KISSDestroyerMathModel).iNumSpins[iBonusIDHolder[2]].ToString());
						pSprite_CreditsFont.QueueChangeText(fTime + 500, (mathModel as KISSDestroyerMathModel).lCreditScatter[iBonusIDHolder[3]].ToString());
						// UnityEngine.Random.Range with float bounds returns a value from 500 to
						// 750 inclusive.
						fTime += UnityEngine.Random.Range(fHoldDelayBeforeSecondWild, fHoldDelayAfterSecondWild);
						pSprites_Badges[j * 2 + 1].QueueStartAnimation(fTime);
                        pSprites_Badges[j * 2].QueueMove(fTime, pPoint_WorldMid, pPoint_WorldMid.Add(pPoint_DoubleBadgeOffset), 250);
						fTime += 333;
						attachMid = GetAttachPositionByMusician(bBonusTriggers[iRowForWildIndex][1]);
						pSprites_IntroParticles[j*2+1].QueueStartAnimation(fTime);
						pSprites_IntroParticles[j*2+1].QueueMove(fTime, holdMid, attachMid, 500);
						pSprites_IntroParticlesPoof[j*2+1].QueueMoveFromCurrentPosition(fTime + 500, attachMid);
						pSprites_IntroParticlesPoof[j*2+1].QueueStartAnimation(fTime + 500);
                        pSprites_IntroParticlesPoof[j * 2 + 1].QueuePlaySound(fTime + 500, assetMap_KISSDestroyer.pSamples_Dings[k]);
                        pSprites_IntroParticles[j * 2 + 1].QueuePlaySound(fTime, assetMap_KISSDestroyer.pSamples_FlameSwoosh[UnityEngine.Random.Range(0, assetMap_KISSDestroyer.pSamples_FlameSwoosh.Length)]);
                        k++;
                        iBonusIDHolder[bBonusTriggers[iRowForWildIndex][1]]++;
						pSprite_MultiplierFont.QueueChangeText(fTime + 500, (mathModel as KISSDestroyerMathModel).iMults[iBonusIDHolder[1]].ToString() + "X");
						pSprite_FreeSpinsFont.QueueChangeText(fTime + 500, (mathModel as KISSDestroyerMathModel).iNumSpins[iBonusIDHolder[2]].ToString());
						pSprite_CreditsFont.QueueChangeText(fTime + 500, (mathModel as KISSDestroyerMathModel).lCreditScatter[iBonusIDHolder[3]].ToString());
						iRowForWildIndex++;
						break;
				}
				fTime += UnityEngine.Random.Range(fHoldDelayBeforeSecondWild, fHoldDelayAfterSecondWild);
			}
        }

		/// <summary>
		/// Builds a new plaque sprite for tally ID 1, 2 or 3; any other ID gives null.
		/// </summary>
		private PhantomSprite GetWildSpriteForBadge(int iKISS)
		{
			switch (iKISS)
			{
				case 1:
					return PhantomSpriteFactory.CreateTextureSprite(assetMap_KISSDestroyer.GetPhantomTextureFromJSON("Plaque_Multiplier"), new PhantomPoint(), 1.0f);
				case 2:
					return PhantomSpriteFactory.CreateTextureSprite(assetMap_KISSDestroyer.GetPhantomTextureFromJSON("Plaque_Spins"), new PhantomPoint(), 1.0f);
				case 3:
					return PhantomSpriteFactory.CreateTextureSprite(assetMap_KISSDestroyer.GetPhantomTextureFromJSON("Plaque_Scatter"), new PhantomPoint(), 1.0f);
			}
			return null;
		}

		/// <summary>
		/// Fades the sprite from its current level to 0 over 250 ms, starting at fTimePassed.
		/// </summary>
		private void FadeOutSprite(float fTimePassed, PhantomSprite pSprite_ToFade)
		{
			pSprite_ToFade.QueueFadeFromCurrent(fTimePassed, 0.0f, 250);
		}

		/// <summary>
		/// The four getters fetch sets by enum ID. The normal base set also supplies the reel rects
		/// and symbol positions used to place sprites in every mode.
		/// </summary>
		private HydraReelSet GetMainReelSet()
		{
			return GetReelSet((int)ReelSets.RS_DEFAULT_BASE);
		}

		private HydraReelSet GetFreeReelSet()
		{
			return GetReelSet((int)ReelSets.RS_DEFAULT_FREESPINS);
        }

		private HydraReelSet GetMainKISSReelSet()
		{
			return GetReelSet((int)ReelSets.RS_KISS_BASE);
		}

		private HydraReelSet GetFreeKISSReelSet()
		{
			return GetReelSet((int)ReelSets.RS_KISS_FREESPINS);
		}

		/// <summary>
		/// Gives the mid position of the row holding iSym on the reel, shifted by the reel's
		/// current scroll offset so it follows a moving reel.
		/// </summary>
		private PhantomPoint GetRealPositionForSymbolOnReel(int reel, int iSym, HydraReelSet pSet)
		{
			return pSet.GetSymbolMidPosition(reel, pSet.GetSymbolRowOnReel(reel, iSym)).Add(new PhantomPoint(0, pSet.GetReel(reel).fCurrentYOffset));
		}

        private void RenderSpriteArray(PhantomSprite[] pSprites)
        {
            for (int i = 0; i < pSprites.Length; i++)
            {
                pSprites[i].Draw();
            }
        }
        private void UpdateSpriteArray(PhantomSprite[] pSprites)
        {
            for (int i = 0; i < pSprites.Length; i++)
	        {
                pSprites[i].Update();
	        }
        }

        /// <summary>
        /// Updates only the current mode's ambient layer plus both reel ambient layers; the plate
        /// sprites are drawn without being updated here.
        /// </summary>
        override public void UpdateReelPlateLayer()
        {

			if (!IsDoingFreeSpins)
			{
				pSprite_BaseAmbientUnder.Update();
			}
			else
			{
				pSprite_FSAmbientUnder.Update();
			}
			pSprite_ReelsAmbientUnder.Update();
			pSprite_ReelsAmbientOver.Update();
        }

		/// <summary>
		/// Draws back to front: the mode's plate and ambient layer, the rear reel particles, the
		/// black block box, the mode's reel frame, then the front reel particles.
		/// </summary>
		override public void RenderReelPlateLayer()
        {
			base.RenderReelPlateLayer();

			if (!IsDoingFreeSpins)
			{
				pSprite_BasePlate.Draw();
				pSprite_BaseAmbientUnder.Draw();
			}
			else
			{
				pSprite_FreePlate.Draw();
				pSprite_FSAmbientUnder.Draw();
			}
			pSprite_ReelsAmbientUnder.Draw();
			pSprite_BlockBox.Draw();
			RenderBaseReelFrame();
			pSprite_ReelsAmbientOver.Draw();

        }
		/// <summary>
		/// Draws every transition sprite each frame, with the badges and intro particles on top.
		/// </summary>
		override public void RenderCelebrationsOverlayLayer()
        {
			base.RenderCelebrationsOverlayLayer();
			pSprite_TransInMeterDown.Draw();
			pSprite_TransInMeterUp.Draw();
			pSprite_TransIn.Draw();
			pSprite_TransInEnd.Draw();
			pSprite_TransOut.Draw();
			pSprite_TransOutEnd.Draw();
            RenderSpriteArray(pSprites_Badges);
            RenderSpriteArray(pSprites_IntroParticles);
            RenderSpriteArray(pSprites_IntroParticlesPoof);
        }
		/// <summary>
		/// Updates the same sprites that RenderCelebrationsOverlayLayer draws, so their queued
		/// actions keep running.
		/// </summary>
		override public void UpdateCelebrationsOverlayLayer()
        {
			base.UpdateCelebrationsOverlayLayer();
			pSprite_TransInMeterDown.Update();
			pSprite_TransInMeterUp.Update();
			pSprite_TransIn.Update();
			pSprite_TransInEnd.Update();
			pSprite_TransOut.Update();
			pSprite_TransOutEnd.Update();
            UpdateSpriteArray(pSprites_Badges);
            UpdateSpriteArray(pSprites_IntroParticles);
            UpdateSpriteArray(pSprites_IntroParticlesPoof);
        }

		/// <summary>
		/// Skipped while paycharts are showing, but UpdateSymbolOverlayLayer still runs, so the
		/// effects keep time. Landing effects go under the pay compositions, pay particles go above
		/// them, and then come anticipation and the multiplier effects, with the ambient 10x and
		/// 100x versions on top.
		/// </summary>
		override public void RenderSymbolOverlayLayer()
        {
			base.RenderSymbolOverlayLayer();
			if (m_eRenderState != RenderStates.SHOWING_PAYCHARTS)
			{
				RenderSpriteArray(pSprites_WildLand);
				RenderSpriteArray(pSprites_ALand);
				RenderSpriteArray(pSprites_BLand);
				RenderSpriteArray(pSprites_CLand);
				RenderSpriteArray(pSprites_BonusLand);

				RenderSpriteArray(pSprites_WildPayAE);
				RenderSpriteArray(pSprites_APayAE);
				RenderSpriteArray(pSprites_BPayAE);
				RenderSpriteArray(pSprites_CPayAE);
				RenderSpriteArray(pSprites_BonusPayAE);

				RenderSpriteArray(pSprites_WildPay);
				RenderSpriteArray(pSprites_APay);
				RenderSpriteArray(pSprites_BPay);
				RenderSpriteArray(pSprites_CPay);
				RenderSpriteArray(pSprites_BonusPay);

				pSprite_FullReelAnticipation.Draw();

				pSprite_100XWin.Draw();
				pSprite_10XWin.Draw();
				RenderSpriteArray(pSprites_MultiplierScalers);
				pSprite_100XWinBig.Draw();
				pSprite_10XWinBig.Draw();
			}
        }
		override public void UpdateSymbolOverlayLayer()
        {
			base.UpdateSymbolOverlayLayer();

			UpdateSpriteArray(pSprites_WildLand);
			UpdateSpriteArray(pSprites_ALand);
			UpdateSpriteArray(pSprites_BLand);
			UpdateSpriteArray(pSprites_CLand);
			UpdateSpriteArray(pSprites_BonusLand);

			UpdateSpriteArray(pSprites_WildPayAE);
			UpdateSpriteArray(pSprites_APayAE);
			UpdateSpriteArray(pSprites_BPayAE);
			UpdateSpriteArray(pSprites_CPayAE);
			UpdateSpriteArray(pSprites_BonusPayAE);

			UpdateSpriteArray(pSprites_WildPay);
			UpdateSpriteArray(pSprites_APay);
			UpdateSpriteArray(pSprites_BPay);
			UpdateSpriteArray(pSprites_CPay);
			UpdateSpriteArray(pSprites_BonusPay);

			pSprite_FullReelAnticipation.Update();

			pSprite_100XWin.Update();
			pSprite_10XWin.Update();
			UpdateSpriteArray(pSprites_MultiplierScalers);
			pSprite_100XWinBig.Update();
			pSprite_10XWinBig.Update();
        }

        /// <summary>
        /// Ends the intro when its queued actions finish or on a mouse press. After that the sprite
        /// is null, so later frames skip its update.
        /// </summary>
        private void UpdateIntroAnimations()
        {
            if (bDoingIntroMovie)
            {
                if (pSprite_aeCompIntroMovie.ActionsComplete() || PhantomUtil.IsMouseButtonDown())
                {
                    KillGameIntro();
                }
            }
            if (pSprite_aeCompIntroMovie != null)
            {
                pSprite_aeCompIntroMovie.Update();
            }
        }

        /// <summary>
        /// Draws the intro over the game until KillGameIntro sets the sprite to null.
        /// </summary>
        override public void RenderGameOverlay()
        {
            base.RenderGameOverlay();
            if (pSprite_aeCompIntroMovie != null)
            {
                pSprite_aeCompIntroMovie.Draw();
            }
        }

        override public void UpdateGameOverlayLayer()
        {
            base.UpdateGameOverlayLayer();
            UpdateIntroAnimations();
        }


        /// <summary>
        /// Ignores cheat input while either free-spins transition bonus runs, since those steps
        /// continue on a mouse release.
        /// </summary>
        public override void HandleCheatInput()
        {
            // Eject on some stuff
            if (GetCurrentBonusID() == (int)KISSDestroyer_Bonuses.TRANSITION_INFREESPINS_KISSDESTROYER || GetCurrentBonusID() == (int)KISSDestroyer_Bonuses.TRANSITION_OUTFREESPINS_KISSDESTROYER)
            {
                return;
            }

            base.HandleCheatInput();
        }

		public override bool CollectablesEnabled()
		{
			return true;
		}

		/// <summary>
		/// Reports each of the four sets as 5 times reel 0's visible row count, taking the set ID
		/// from its list index. The free normal set is passed 2 and the others -1.
		/// </summary>
		protected override void SetupCollectablesInfo(CollectablesSlotInfo collectableInfo)
		{
			base.SetupCollectablesInfo(collectableInfo);
			int iTotal;
			for (int i = 0; i < 4; i++)
			{
				iTotal = 5 * pListReelSets[i].GetNumberOfVisibleRowsForReel(0);
				collectableInfo.SetReelSetInfo(i, iTotal, (i == (int)ReelSets.RS_DEFAULT_FREESPINS) ? 2 : -1);
			}
		}
    }
}
