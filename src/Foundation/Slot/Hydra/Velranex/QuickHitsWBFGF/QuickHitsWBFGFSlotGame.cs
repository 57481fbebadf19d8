/*
 * Runs a five-reel, 30-line slot game in which landing three bonus symbols on the base reels
 * starts a pick-em, and the pick-em chooses one of four free-spin rounds, each played on its own
 * reel set. Setup builds three parallel 12-symbol lists and four reel sets: set 0 is the base
 * game, set 1 serves the 2x and 3x rounds, set 2 uses the fever symbols and set 3 the locking-wild
 * symbols. As each reel lands, HandleReelLandedEvent counts bonus and quick-hit symbols, records
 * locked wild positions and stops the next reel. The pre-pay and post-pay queue builders turn that
 * per-spin state into bonus entries with numeric IDs. InitBonus and UpdateBonus dispatch on those
 * IDs to run the pick-em, the move into free spins, the tally screen and the return to set 0.
 * winningRound carries the picked round from the pick-em to the transition-in, the payout
 * multiplier, the music and the transition-out.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Unity.IL2CPP.CompilerServices;

namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.QuickHitsWBFGF
{
	/// <summary>
	/// The Il2CppSetOption attributes switch off IL2CPP's generated null, array-bounds and
	/// divide-by-zero checks for the whole class, so every index used below has to stay in range by
	/// construction.
	/// </summary>
	[Il2CppSetOption(Option.NullChecks, false)]
	[Il2CppSetOption(Option.ArrayBoundsChecks, false)]
	[Il2CppSetOption(Option.DivideByZeroChecks, false)]
	public class QuickHitsWBFGFSlotGame : HydraReelSlotGame
	{
		/// <summary>
		/// Holds coordinates, the math loader, payline config, symbol compositions and samples;
		/// nearly every init step reads it, so InitAssetBundles has to have filled it first.
		/// </summary>
		private QuickHitsWBFGFAssetMap pAssetMap;

		/// <summary>
		/// Shared base-theme assets; this class only passes them on to the celebration manager.
		/// </summary>
		private HydraVelranexAssetMap pAssetMap_VelranexBase;

		/// <summary>
		/// Symbol list for reel sets 0 and 1; SetSymbolPays and the tally and pick-em pay
		/// calculations read index 8 from it.
		/// </summary>
		private HydraSymbol[] pSymbols;

		/// <summary>
		/// Symbol list for reel set 3; indices 0 and 11 show symbol 9's art here.
		/// </summary>
		private HydraSymbol[] pLockingSymbols;

		/// <summary>
		/// Symbol list for reel set 2; index 10 carries the quick-hit fever animation here.
		/// </summary>
		private HydraSymbol[] pFeverSymbols;

		/// <summary>
		/// One rect per reel, filled by InitCoords and read by InitReelSet and by the anticipation
		/// particles.
		/// </summary>
		private PhantomRect[] pReelsRects;

		private PhantomSprite pSprite_fiveOfAKindAEComp;

		private PhantomSprite pSprite_BonusTimer;

		private PhantomSprite pReelFrame;

		/// <summary>
		/// Chooses the reel-spin music sample for each spin from the range it was built with.
		/// </summary>
		private RandomWithoutRepeat pStoryBoardSelector;

		private CoordLoader pCoordLoader;

		private PhantomSprite pFreeSpinReelFrameSprite;

		/// <summary>
		/// Tally screen phase: 0 waits for the intro timer, 1 runs the credit rack-up, 2 waits for
		/// the final timer before completing.
		/// </summary>
		private int m_eSubGameState;

		private QuickHitsWBFGFPickemMediaController controller;

		private HydraPickemBonus pickemBonus;

		private HydraSymbol pSymbol_LockingWildBonus;

		/// <summary>
		/// Reel of the wild whose locking animation is deferred to bonus 107.
		/// </summary>
		private int iLockingWild_ReelID;

		private PhantomSprite tallyFontSprite;

		private CreditAccumulator tallyAccumulator;

		private PhantomSprite freeSpinOutParticleSprite;

		/// <summary>
		/// Bonus symbols counted this spin, and only those landing in reel order; also the next
		/// free slot in bonusSprites and bonusSymbols.
		/// </summary>
		private int nBonusSymbolsLanded;

		/// <summary>
		/// Quick-hit symbols counted this spin; compared against the per-reel thresholds in
		/// IsItPossibleForQuickHitsToPay.
		/// </summary>
		private int nQuickHitSymbolsLanded;

		/// <summary>
		/// Intro durations in milliseconds, indexed by winningRound.
		/// </summary>
		private float[] fFSIntroTuneDurations;

		/// <summary>
		/// Holds a dummy action lasting until the last landed bonus symbol's animation ends; bonus
		/// 106 waits on it.
		/// </summary>
		private PhantomSprite fsAnimTimer;

		/// <summary>
		/// Per-reel upper bound of the reel-position range treated as a quick-hit clump on set 2.
		/// </summary>
		private int[] iClumpIndicesBeginning;

		/// <summary>
		/// Per-reel lower bound of that clump range.
		/// </summary>
		private int[] iClumpIndicesEnding;

		/// <summary>
		/// One anticipation particle per reel; a pending action queue also marks the sprite as
		/// busy, which blocks a new anticipation.
		/// </summary>
		private PhantomSprite[] pSprites_ClumpAnticipation;

		/// <summary>
		/// Running counter that rotates through the three pass-by samples.
		/// </summary>
		private int nSoundIndexForQHPassBy;

		/// <summary>
		/// Set when a new wild locks on the last reel, which queues bonus 107 before payouts.
		/// </summary>
		private bool bLastReelLockingWild;

		/// <summary>
		/// Set by the timer callback once the deferred locking animation has had its 1000 ms.
		/// </summary>
		private bool bLockingWildsDelayFinished;

		/// <summary>
		/// True from the free-spin transition-in until the last reel of the next spin lands; it
		/// lengthens the first reel's spin time.
		/// </summary>
		private bool bFirstFreeSpinsSpin;

		/// <summary>
		/// Delay in milliseconds passed to StopReel when one reel's landing stops the next.
		/// </summary>
		private float fBaseReelDelay = 150f;

		private int nVisibleRows = 3;

		private PhantomArrayList<PhantomRect> pickemRects = new PhantomArrayList<PhantomRect>();

		/// <summary>
		/// Centres of coordinates 0 to 41, parallel to rects.
		/// </summary>
		private PhantomPoint[] midPoints = new PhantomPoint[42];

		/// <summary>
		/// Coordinate rects 0 to 41; 24 to 41 also become pick-em buttons and 7 holds the tally
		/// text.
		/// </summary>
		private PhantomRect[] rects = new PhantomRect[42];

		/// <summary>
		/// Shake sprites for bonus symbols on reels 1 to 3, at slot reelID minus 1.
		/// </summary>
		private PhantomSprite[] bonusSprites = new PhantomSprite[3];

		/// <summary>
		/// Bonus symbols that landed on reels 1 to 3, in the same slots as bonusSprites; both
		/// arrays are handed to the pick-em controller.
		/// </summary>
		private HydraSymbol[] bonusSymbols = new HydraSymbol[3];

		/// <summary>
		/// Prizes built in the cheat window, each prize value being an index into sCheatText.
		/// </summary>
		private PhantomPrizeList<PhantomPrize> phantomPrizesCheats = new PhantomPrizeList<PhantomPrize>();

		private const int TWO_X_CHEAT = 0;

		private const int THREE_X_CHEAT = 1;

		private const int LOCKING_CHEAT = 2;

		private const int FEVER_CHEAT = 3;

		/// <summary>
		/// Prize value that reached three picks in the cheat window, or -1 while none has.
		/// </summary>
		private int iPrizePicked = -1;

		private const int WINDOW_PICKS = 0;

		/// <summary>
		/// Button labels; a prize value equals its label's index here and is the winningRound the
		/// pick-em produces.
		/// </summary>
		private string[] sCheatText = new string[4] { "QH Fever", "Locking Wilds", "3x Mult", "2x Mult" };

		/// <summary>
		/// True when a prize has three picks and Set may hand the list to the math model.
		/// </summary>
		private bool bSetable;

		/// <summary>
		/// True after Set; Go needs it, and InitPickemBonus clears it together with the cheat
		/// prizes.
		/// </summary>
		private bool bSet;

		/// <summary>
		/// Set by InitTransOutBonus; UpdateGame returns to reel set 0 once dummyTimerSprite is
		/// idle.
		/// </summary>
		private bool isTransitionFromTallyScreen;

		private PhantomSprite pSprite_TallyScreenBackdrop;

		public PhantomSprite tallyScreenEnter;

		public PhantomSprite tallyScreenLoop;

		public PhantomSprite tallyScreenExit;

		/// <summary>
		/// Picked free-spin round: 0 uses reel set 2, 1 reel set 3 with locking wilds, 2 and 3 reel
		/// set 1 with multipliers 3 and 2; -1 after the round ends.
		/// </summary>
		private int winningRound;

		/// <summary>
		/// Highest fade the tally backdrop reaches.
		/// </summary>
		private float fTallyBackdropMaxFade = 0.5f;

		/// <summary>
		/// Invisible sprite used only to queue timed sound fades.
		/// </summary>
		private PhantomSprite dummySoundSprite = new PhantomSprite();

		/// <summary>
		/// Invisible sprite whose queued dummy actions time the tally and transition-out phases.
		/// </summary>
		private PhantomSprite dummyTimerSprite = new PhantomSprite();

		/// <summary>
		/// Free-spin loop music keyed by winningRound.
		/// </summary>
		private Dictionary<int, PhantomSample> freeSpinRoundMusic = new Dictionary<int, PhantomSample>();

		/// <summary>
		/// Free-spin credit sync samples keyed by winningRound.
		/// </summary>
		private Dictionary<int, PhantomSample> freeSpinBangup = new Dictionary<int, PhantomSample>();

		/// <summary>
		/// Positions of wilds locked during the locking-wild round; each position is added once and
		/// the list is cleared at transition-out.
		/// </summary>
		private PhantomArrayList<SlotSymbolPosition> lockingWildLocations = new PhantomArrayList<SlotSymbolPosition>();

		/// <summary>
		/// Landed-wild overlay sprites, slot i matching entry i of lockingWildLocations; slots stay
		/// null until first needed.
		/// </summary>
		private PhantomSprite[] lockedWildSprites = new PhantomSprite[16];

		/// <summary>
		/// How long a clump sprite stays busy after a spin starts on top of a clump.
		/// </summary>
		private float fClumpSpinOffDuration = 750f;

		/// <summary>
		/// Timer handle; -1 lets HydraTime.InitializeTimer assign one.
		/// </summary>
		private int iTimerID_LastReelLockingWild = -1;

		public override void Awake()
		{
			base.Awake();
			UsePhantomSpriteMeshRenderablePixelHack = true;
		}

		/// <summary>
		/// Fixes 30 paylines, bets all of them and creates the timer sprites that the bonus code
		/// queues on before the base initialisation runs.
		/// </summary>
		public override void InitPreAssetVariables()
		{
			m_iNumberOfPaylines = 30;
			m_iPaylinesBetCount = m_iNumberOfPaylines;
			pSprite_BonusTimer = new PhantomSprite();
			fsAnimTimer = new PhantomSprite();
			bLastReelLockingWild = false;
			bLockingWildsDelayFinished = false;
			base.InitPreAssetVariables();
		}

		public override void InitPostAssetVariables()
		{
			// Range of indices into pSamples_reelSpins that StartStoryboardMusic draws from.
			pStoryBoardSelector = new RandomWithoutRepeat(0, 4);
			// Round 0 uses a fixed 2280 ms and rounds 1 to 3 use 60% of their transition-in sample
			// length; UpdateTransInBonus adds 800 ms on top, e.g. round 0 gives a 3080 ms music
			// delay.
			fFSIntroTuneDurations = new float[4];
			fFSIntroTuneDurations[0] = 2280f;
			fFSIntroTuneDurations[1] = 0.6f * pAssetMap.pSample_QHB_TransIn_LockingWild.GetSampleLength();
			fFSIntroTuneDurations[2] = 0.6f * pAssetMap.pSample_QHB_FG_3X_TransIn.GetSampleLength();
			fFSIntroTuneDurations[3] = 0.6f * pAssetMap.pSample_QHB_FG_2X_TransIn.GetSampleLength();
			// Clump ranges are sized from set 2 because only that set's reels are checked against
			// them; a reel is in its clump when ending <= position <= beginning, e.g. reel 2
			// matches 8 through 21 while reels 0 and 4 match position 0 alone.
			HydraReelSet hydraReelSet = pListReelSets.At(2);
			int numberOfReels = hydraReelSet.GetNumberOfReels();
			iClumpIndicesBeginning = new int[numberOfReels];
			iClumpIndicesBeginning[0] = 0;
			iClumpIndicesBeginning[1] = 19;
			iClumpIndicesBeginning[2] = 21;
			iClumpIndicesBeginning[3] = 17;
			iClumpIndicesBeginning[4] = 0;
			iClumpIndicesEnding = new int[numberOfReels];
			iClumpIndicesEnding[0] = 0;
			iClumpIndicesEnding[1] = 2;
			iClumpIndicesEnding[2] = 8;
			iClumpIndicesEnding[3] = 4;
			iClumpIndicesEnding[4] = 0;
			// The locking flags are cleared again after the base initialisation has run.
			base.InitPostAssetVariables();
			bLastReelLockingWild = false;
			bLockingWildsDelayFinished = false;
			// Registers the timer that LockingWildBonus starts; when it fires,
			// LockingWildBonusFinished releases bonus 107.
			iTimerID_LastReelLockingWild = HydraTime.InitializeTimer(iTimerID_LastReelLockingWild, LockingWildBonusFinished);
		}

		public override void InitAssetBundles(Dictionary<string, PhantomAssetBundle> pLoadedBundles, int stageWidth, int stageHeight)
		{
			base.InitAssetBundles(pLoadedBundles, stageWidth, stageHeight);
			// Bundles are looked up by file name, so both names have to be present in
			// pLoadedBundles.
			pAssetMap = new QuickHitsWBFGFAssetMap(pLoadedBundles["QuickHitsWildBlueFreeGamesFever.unity3d"], stageWidth, stageHeight);
			pAssetMap_VelranexBase = new HydraVelranexAssetMap(pLoadedBundles["VelranexProView.unity3d"], stageWidth, stageHeight);
		}

		/// <summary>
		/// Builds the background, the five-of-a-kind celebration, both reel frames, the exit
		/// particle, the three bonus shake sprites, the pick-em, the tally screen and one
		/// anticipation particle per reel.
		/// </summary>
		public override void InitPhantomSprites()
		{
			base.InitPhantomSprites();
			spriteReelPlate.CreateFromAnimatingAEComposition(pAssetMap.pAEComp_Backgrounds_BaseBackground_AECompData);
			spriteReelPlate.SetMidPosition(pAssetMap.pCoords.GetMidPoint(0));
			pSprite_fiveOfAKindAEComp = new PhantomSprite();
			pSprite_fiveOfAKindAEComp.CreateFromAnimatingAEComposition(pAssetMap.pAEComp_TransitionandCelebrationScreens_5ofakind_AECompData);
			pSprite_fiveOfAKindAEComp.SetMidPositionXY(0.5f, 0.5f);
			pReelFrame = new PhantomSprite();
			pReelFrame.CreateFromAnimatingAEComposition(pAssetMap.pAEComp_QHFeverLayout_BaseReelPlate_AECompData);
			pReelFrame.SetMidPositionXY(0.5f, 0.5f);
			// Uses the same composition as pReelFrame but starts invisible; it goes to the pick-em
			// controller, and InitTransOutBonus fades it back to 0.
			pFreeSpinReelFrameSprite = new PhantomSprite();
			pFreeSpinReelFrameSprite.CreateFromAnimatingAEComposition(pAssetMap.pAEComp_QHFeverLayout_BaseReelPlate_AECompData);
			pFreeSpinReelFrameSprite.SetMidPositionXY(0.5f, 0.5f);
			pFreeSpinReelFrameSprite.SetFadeLevel(0f);
			freeSpinOutParticleSprite = new PhantomSprite();
			freeSpinOutParticleSprite.CreateFromParticleSystem(pAssetMap.pParticle_LockingWildTransfer);
			freeSpinOutParticleSprite.SetMidPositionXY(0.5f, 0.5f);
			// Hidden until a bonus symbol lands; HandleReelLandedEvent moves each one onto its
			// symbol.
			for (int i = 0; i < bonusSprites.Length; i++)
			{
				bonusSprites[i] = new PhantomSprite();
				bonusSprites[i].CreateFromAnimatingAEComposition(pAssetMap.pAEComp_SymbolAnimations_QuickHitFeverShake_AECompData);
				bonusSprites[i].SetFadeLevel(0f);
			}
			// Both helpers read pickemRects, midPoints and rects, which
			// LoadingCoordinateRectangles fills.
			InitializePickem();
			InitializeTallyScreen();
			pSprites_ClumpAnticipation = new PhantomSprite[5];
			for (int j = 0; j < pSprites_ClumpAnticipation.Length; j++)
			{
				// Each sprite gets its own clone of the particle system, centred on its reel's
				// rect from InitCoords.
				pSprites_ClumpAnticipation[j] = PhantomSpriteFactory.CreateParticleSprite(pAssetMap.pParticle_QuickHitAnticipation.Clone(), pReelsRects[j].Center());
			}
		}

		/// <summary>
		/// Keys match winningRound; rounds 2 and 3 share one loop and one credit sync sample.
		/// </summary>
		public override void InitPhantomSamples()
		{
			base.InitPhantomSamples();
			freeSpinRoundMusic.Add(0, pAssetMap.pSample_QHB_FG_QuickHitFever_Loop);
			freeSpinRoundMusic.Add(1, pAssetMap.pSample_QHB_FG_LockingWilds_Loop);
			freeSpinRoundMusic.Add(2, pAssetMap.pSample_QHB_FG_2X3X_Loop);
			freeSpinRoundMusic.Add(3, pAssetMap.pSample_QHB_FG_2X3X_Loop);
			freeSpinBangup.Add(0, pAssetMap.pSample_QHB_FG_QuickHitFever_Credit_Sync);
			freeSpinBangup.Add(1, pAssetMap.pSample_QHB_FG_LockingWild_Credit_Sync);
			freeSpinBangup.Add(2, pAssetMap.pSample_QHB_FG_2X3X_Credit_Sync);
			freeSpinBangup.Add(3, pAssetMap.pSample_QHB_FG_2X3X_Credit_Sync);
		}

		public override void InitMathModel()
		{
			mathModel = new QuickHitsWBFGFMathModel();
			mathModel.SetMathLoader(pAssetMap.pMath);
			mathModel.InitMathVars();
		}

		/// <summary>
		/// Builds three 12-entry lists that share indices and pays and differ only in art: pSymbols
		/// for sets 0 and 1, pFeverSymbols for set 2 and pLockingSymbols for set 3.
		/// </summary>
		protected override void InitSymbolLists()
		{
			pSymbols = new HydraSymbol[12];
			pFeverSymbols = new HydraSymbol[12];
			pLockingSymbols = new HydraSymbol[12];
			int i;
			CoordLoader coords = pAssetMap.pCoords;
			// Coordinate 1 sets the width and height of every symbol, and its clip rect is applied
			// to symbol 0's composition.
			PhantomRect rect = coords.GetRect(1);
			AnimatingAEComposition animatingAEComposition = pAssetMap.pAEComps_Symbols[0];
			animatingAEComposition.CreateRelativeClipRect(rect);
			for (i = 0; i < 12; i++)
			{
				pSymbols[i] = new HydraSymbol(i, null, rect.w, rect.h);
				// In the base list symbol 11 ends up with symbol 0's art; the others use their own
				// composition.
				if (i != 11)
				{
					pSymbols[i].SetAECompAsSymbolAnimation(pAssetMap.pAEComps_Symbols[i]);
				}
				else if (i == 0)
				{
					pSymbols[i].SetAECompAsSymbolAnimation(animatingAEComposition);
				}
				else
				{
					pSymbols[i].SetAECompAsSymbolAnimation(pAssetMap.pAEComps_Symbols[0]);
				}
				pSymbols[i].SetSymbolPay(mathModel.GetHydraSymbolPays(i));
				pFeverSymbols[i] = new HydraSymbol(i, null, rect.w, rect.h);
				// The fever list gives symbol 10 the fever animation and makes it non-adjustable,
				// and symbol 11 reuses symbol 0's art.
				if (i == 10)
				{
					pFeverSymbols[i].SetAECompAsSymbolAnimation(pAssetMap.pAEComp_Symbol_QuickHitFever);
					pFeverSymbols[i].SetIsAdjustable(false);
				}
				else if (i == 11)
				{
					pFeverSymbols[i].SetAECompAsSymbolAnimation(pAssetMap.pAEComps_Symbols[0]);
				}
				else
				{
					pFeverSymbols[i].SetAECompAsSymbolAnimation(pAssetMap.pAEComps_Symbols[i]);
				}
				pFeverSymbols[i].SetSymbolPay(mathModel.GetHydraSymbolPays(i));
				pLockingSymbols[i] = new HydraSymbol(i, null, rect.w, rect.h);
				// The locking list shows symbols 0 and 11 with symbol 9's art.
				if (i == 0)
				{
					pLockingSymbols[i].SetAECompAsSymbolAnimation(pAssetMap.pAEComps_Symbols[9]);
				}
				else if (i == 11)
				{
					pLockingSymbols[i].SetAECompAsSymbolAnimation(pAssetMap.pAEComps_Symbols[9]);
				}
				else
				{
					pLockingSymbols[i].SetAECompAsSymbolAnimation(pAssetMap.pAEComps_Symbols[i]);
				}
				pLockingSymbols[i].SetSymbolPay(mathModel.GetHydraSymbolPays(i));
			}
			// Any-pay groups and wild, bonus and scatter flags are applied to all three lists in
			// the same way.
			SetSymbolPays(pSymbols);
			SetSymbolPays(pFeverSymbols);
			SetSymbolPays(pLockingSymbols);
			base.InitSymbolLists();
		}

		/// <summary>
		/// Links symbols 1, 2 and 3 to each other as any-pay partners sharing one five-entry table,
		/// and symbols 4 and 5 likewise with a smaller table.
		/// </summary>
		private void SetSymbolPays(HydraSymbol[] symbols)
		{
			int[] payouts = new int[5] { 0, 0, 10, 50, 100 };
			symbols[1].AddAnyPaySymbol(2);
			symbols[1].AddAnyPaySymbol(3);
			symbols[1].SetAnySymbolPay(payouts);
			symbols[2].AddAnyPaySymbol(1);
			symbols[2].AddAnyPaySymbol(3);
			symbols[2].SetAnySymbolPay(payouts);
			symbols[3].AddAnyPaySymbol(2);
			symbols[3].AddAnyPaySymbol(1);
			symbols[3].SetAnySymbolPay(payouts);
			int[] payouts2 = new int[5] { 0, 0, 2, 5, 25 };
			symbols[4].AddAnyPaySymbol(5);
			symbols[4].SetAnySymbolPay(payouts2);
			symbols[5].AddAnyPaySymbol(4);
			symbols[5].SetAnySymbolPay(payouts2);
			// Symbols 0, 9 and 11 are wilds; 8 is the bonus symbol and 10 the scatter, both with
			// their wild flags cleared.
			symbols[0].SetWildBehavior(true, true);
			symbols[8].SetIsBonusSymbol(isBonus: true);
			symbols[8].SetWildBehavior(false, false);
			symbols[10].SetWildBehavior(false, false);
			symbols[10].SetIsScatterSymbol(isScatter: true);
			symbols[9].SetWildBehavior(true, true);
			symbols[11].SetWildBehavior(true, true);
		}

		/// <summary>
		/// The reel count is the length of the first payline shape; coordinates 2 through 6 become
		/// the five reel rects.
		/// </summary>
		protected override void InitCoords()
		{
			pReelsRects = new PhantomRect[pAssetMap.pPaylineConfig.GetPaylineShapes()[0].Length];
			pReelsRects[0] = pAssetMap.pCoords.GetRect(2);
			pReelsRects[1] = pAssetMap.pCoords.GetRect(3);
			pReelsRects[2] = pAssetMap.pCoords.GetRect(4);
			pReelsRects[3] = pAssetMap.pCoords.GetRect(5);
			pReelsRects[4] = pAssetMap.pCoords.GetRect(6);
			base.InitCoords();
		}

		/// <summary>
		/// Coordinate 0 replaces the first base rect before the shared rect tables load.
		/// </summary>
		protected override void InitBaseGameCoords()
		{
			base.InitBaseGameCoords();
			pList_HydraBaseCoords.ReplaceAt(0, pAssetMap.pCoords.GetRect(0));
			LoadingCoordinateRectangles();
		}

		/// <summary>
		/// Caches coordinates 0 to 41 and their centres before building the pick-em rects.
		/// </summary>
		private void LoadingCoordinateRectangles()
		{
			pCoordLoader = pAssetMap.pCoords;
			for (int i = 0; i < 42; i++)
			{
				rects[i] = pCoordLoader.GetRect(i);
				midPoints[i] = rects[i].Center();
			}
			CreatingRectsForPickObjects();
		}

		/// <summary>
		/// Coordinates 24 to 41 inclusive give 18 pick rects in order, so button event ID n covers
		/// coordinate 24 + n.
		/// </summary>
		private void CreatingRectsForPickObjects()
		{
			for (int i = 24; i <= 41; i++)
			{
				pickemRects.Add(pCoordLoader.GetRect(i));
			}
		}

		/// <summary>
		/// The quick-hit scatter pays for symbol 10 are set before any reel set is built, so all
		/// four sets use them.
		/// </summary>
		protected override void InitReelSets()
		{
			int i = 0;
			HydraPhantomMathModel hydraPhantomMathModel = mathModel as HydraPhantomMathModel;
			pSymbols[10].SetSymbolPay((mathModel as QuickHitsWBFGFMathModel).GetQuickHitScatterPays());
			pFeverSymbols[10].SetSymbolPay((mathModel as QuickHitsWBFGFMathModel).GetQuickHitScatterPays());
			pLockingSymbols[10].SetSymbolPay((mathModel as QuickHitsWBFGFMathModel).GetQuickHitScatterPays());
			// Set 2 takes the fever list, set 3 the locking list, and sets 0 and 1 the base list;
			// each gets its own reel probabilities from the math model.
			for (i = 0; i < 4; i++)
			{
				if (i == 2)
				{
					InitReelSet(i, m_iBetPerLine, pFeverSymbols, pAssetMap.pPaylineConfig.GetPaylineShapes(), pAssetMap.pPaylineConfig.GetPaylineColors(), hydraPhantomMathModel.GetReelProbsForSet(i));
				}
				else if (i == 3)
				{
					InitReelSet(i, m_iBetPerLine, pLockingSymbols, pAssetMap.pPaylineConfig.GetPaylineShapes(), pAssetMap.pPaylineConfig.GetPaylineColors(), hydraPhantomMathModel.GetReelProbsForSet(i));
				}
				else
				{
					InitReelSet(i, m_iBetPerLine, pSymbols, pAssetMap.pPaylineConfig.GetPaylineShapes(), pAssetMap.pPaylineConfig.GetPaylineColors(), hydraPhantomMathModel.GetReelProbsForSet(i));
				}
			}
			// InitReelSet leaves every set inactive and hidden, so only set 0 is live afterwards.
			HydraReelSet hydraReelSet = pListReelSets.At(0);
			hydraReelSet.SetIsActive(isActive: true);
			hydraReelSet.SetIsVisible(isVisible: true);
			hydraReelSet.SetDoBroadcastLineInfo(true);
		}

		/// <summary>
		/// Creates one reel per entry of the first payline shape, each with nVisibleRows rows in
		/// its reel rect, and adds the set to pListReelSets in call order, which makes reelSetID
		/// its list index. Landing and payout delegates route back into HandleReelLandedEvent and
		/// GetMultiplierForPayout.
		/// </summary>
		protected override void InitReelSet(int reelSetID, long betPerLine, HydraSymbol[] symbols, int[][] paylines, PhantomColor[] paylineColors, int[][] reelProbs)
		{
			HydraReelSet hydraReelSet = new HydraReelSet();
			hydraReelSet.AttachHandleReelLandedEventDelegate(HandleReelLandedEvent);
			hydraReelSet.AttachGetMultiplierForPayoutDelegate(GetMultiplierForPayout);
			hydraReelSet.SetReelSetID(reelSetID);
			hydraReelSet.AttachPaylineShapes(paylines);
			hydraReelSet.AttachPaylineColors(paylineColors);
			hydraReelSet.SetBetPerLine(m_iBetPerLine);
			hydraReelSet.SetPaylinesBetCount(m_iPaylinesBetCount);
			hydraReelSet.AttachPaylineRenderer(new HydraPaylineRenderer(null, null));
			for (int i = 0; i < paylines[0].Length; i++)
			{
				HydraSlotReel hydraSlotReel = new HydraSlotReel(i, symbols, reelProbs[i], nVisibleRows, pReelsRects[i]);
				hydraReelSet.Add(hydraSlotReel);
				// The last reel gets its own stop sound.
				if (paylines[0].Length == i + 1)
				{
					hydraSlotReel.SetReelStopSound(pAssetMap.pSample_Set3_BG_ReelStop5);
				}
				else
				{
					hydraSlotReel.SetReelStopSound(pAssetMap.pSample_Set3_BG_ReelStop1_4);
				}
				hydraSlotReel.SetUseDirectSymbolSizeOption(true);
			}
			hydraReelSet.SetIsActive(isActive: false);
			hydraReelSet.SetIsVisible(isVisible: false);
			hydraReelSet.SetDoBroadcastLineInfo(false);
			hydraReelSet.Init();
			pListReelSets.Add(hydraReelSet);
		}

		public override void InitPaycharts()
		{
			m_pPaychartObject = new HydraPaychart();
			m_pPaychartObject.SetPayglassDrawRect(GetReelPlateDrawRect());
			// One paychart page per pay-screen composition, in array order.
			for (int i = 0; i < pAssetMap.pAEComps_PayScreens.Length; i++)
			{
				PhantomSprite phantomSprite = new PhantomSprite();
				phantomSprite.CreateFromAnimatingAEComposition(pAssetMap.pAEComps_PayScreens[i]);
				m_pPaychartObject.AddPaychartPageSprite(phantomSprite);
			}
		}

		public override void InitCelebrations()
		{
			// The celebration manager gets both asset maps; UpdateTransInBonus and InitPickemBonus
			// later cast it back to QuickHitsWBFGFSlotCelebrations.
			pSlotCelebrationManager = new QuickHitsWBFGFSlotCelebrations(ShowAsCash, pAssetMap_VelranexBase, pAssetMap);
			pSlotCelebrationManager.SetFreeSpinMusicFadeInDuration(200f);
		}

		/// <summary>
		/// Builds one enabled button per pick rect with event IDs 0, 1, 2 and so on in rect order,
		/// then a single-round, untimed pick-em driven by the media controller.
		/// </summary>
		private void InitializePickem()
		{
			HydraPhantomButtonPalette hydraPhantomButtonPalette = new HydraPhantomButtonPalette();
			int iButtonEventID = 0;
			foreach (PhantomRect pickemRect in pickemRects)
			{
				HydraPhantomButton hydraPhantomButton = new HydraPhantomButton(pickemRect, pickemRect.Center(), null, null, null, null);
				hydraPhantomButton.SetEnabled(true);
				hydraPhantomButton.SetEventID(iButtonEventID);
				iButtonEventID++;
				hydraPhantomButtonPalette.AddButton(hydraPhantomButton);
			}
			// The controller shares the reel plate, both frames, the reel sets and the pick
			// positions, so it can change them during the pick-em.
			controller = new QuickHitsWBFGFPickemMediaController(spriteReelPlate, pFreeSpinReelFrameSprite, pAssetMap, midPoints, pReelFrame, pListReelSets, pickemRects);
			pickemBonus = new HydraPickemBonus(controller, hydraPhantomButtonPalette, isTimed: false, hasMultipleRounds: false);
		}

		private void InitializeTallyScreen()
		{
			// A coloured box centred on coordinate 0 and scaled by 50 serves as the dimming
			// backdrop.
			pSprite_TallyScreenBackdrop = PhantomSpriteFactory.CreateTextureSprite(assetMap_HydraBase.pTexture_coloredBox, pAssetMap.pCoords.GetMidPoint(0));
			pSprite_TallyScreenBackdrop.SetScale(50f);
			tallyScreenEnter = new PhantomSprite();
			tallyScreenEnter.CreateFromAnimatingAEComposition(pAssetMap.pAEComp_TransitionandCelebrationScreens_TallyScreenEnter_AECompData);
			tallyScreenEnter.SetMidPosition(pAssetMap.pCoords.GetMidPoint(0));
			tallyScreenEnter.SetFadeLevel(0f);
			tallyScreenLoop = new PhantomSprite();
			tallyScreenLoop.CreateFromAnimatingAEComposition(pAssetMap.pAEComp_TransitionandCelebrationScreens_TallyScreenEndless_AECompData);
			tallyScreenLoop.SetMidPosition(pAssetMap.pCoords.GetMidPoint(0));
			tallyScreenLoop.SetFadeLevel(0f);
			tallyScreenExit = new PhantomSprite();
			tallyScreenExit.CreateFromAnimatingAEComposition(pAssetMap.pAEComp_TransitionandCelebrationScreens_TallyScreenExit_AECompData);
			tallyScreenExit.SetMidPosition(pAssetMap.pCoords.GetMidPoint(0));
			tallyScreenExit.SetFadeLevel(0f);
			tallyFontSprite = new PhantomSprite();
			// The tally text starts empty and invisible; it is centred on coordinate 7 and kept
			// within that rect's width.
			tallyFontSprite.CreateFromText(string.Empty, pAssetMap.pFont_TallyFont);
			tallyFontSprite.SetMidPosition(midPoints[7]);
			tallyFontSprite.SetDrawWithinWidth(rects[7].w);
			tallyFontSprite.SetFadeLevel(0f);
			// The accumulator drives tallyFontSprite; UpdateTallyScreen adds to it and UpdateGame
			// resets it.
			tallyAccumulator = new CreditAccumulator(tallyFontSprite);
			tallyAccumulator.SetUsesAbbreviatedMoneyString(true);
		}

		/// <summary>
		/// Returns the first active set in list order and throws when none is active, so callers
		/// such as CheckToPlayFiveOfAKind have to run while a set is live.
		/// </summary>
		private HydraReelSet GetActiveReelSet()
		{
			foreach (HydraReelSet pListReelSet in pListReelSets)
			{
				if (pListReelSet.GetIsActive())
				{
					return pListReelSet;
				}
			}
			throw new Exception("None of the reel sets are active");
		}

		public override PhantomSample GetIntroMusic()
		{
			return pAssetMap.pSample_GameIntro;
		}

		/// <summary>
		/// True only for a line whose type is the enum's zero value and which has exactly five
		/// winning symbols; a four-symbol line or a line of any other type gives false.
		/// </summary>
		private bool IsFiveOfAKind(int numberOfWinningSymbols, WinningLineTypes winningLineType, PhantomArrayList<HydraSymbol> symbols)
		{
			if (winningLineType != 0 || numberOfWinningSymbols != 5)
			{
				return false;
			}
			return true;
		}

		/// <summary>
		/// Runs for each reel as it lands; besides counting symbols it stops the next reel, so a
		/// spin's stops chain from left to right through this method.
		/// </summary>
		public override void HandleReelLandedEvent(int reelSetID, int reelID)
		{
			base.HandleReelLandedEvent(reelSetID, reelID);
			HydraReelSet hydraReelSet = pListReelSets.At(reelSetID);
			HydraSlotReel hydraSlotReel = pListReelSets[reelSetID].GetHydraSlotReel(reelID);
			int bonusSymbolsOnReel = GetNumberOfSymbolsOnReel(reelSetID, reelID, 8);
			int quickHitSymbolsOnReel = GetNumberOfSymbolsOnReel(reelSetID, reelID, 10);
			// Bonus symbols count only in strict order from reel 1: reel 1 needs none counted
			// before it, reel 2 one and reel 3 two, and reel 0 never qualifies.
			if (bonusSymbolsOnReel > 0 && IsItPossibleForBonusToOccur(reelID))
			{
				nBonusSymbolsLanded++;
				HydraSymbol hydraSymbol = GetBonusSymbol(hydraSlotReel);
				// Reels 1, 2 and 3 each play their own anticipation sample.
				if (reelID == 1)
				{
					pAssetMap.pSample_QHB_Ant1.Play();
				}
				if (reelID == 2)
				{
					pAssetMap.pSample_QHB_Ant2.Play();
				}
				if (reelID == 3)
				{
					pAssetMap.pSample_QHB_Ant3.Play();
				}
				hydraSymbol.StartAnimation(WinningLineTypes.NORMAL_PAYLINE);
				// Clearing first leaves the timer tracking only the latest bonus symbol's
				// animation; insta-spin mode queues no wait.
				fsAnimTimer.ClearActionsQueue();
				if (!bInstaSpinsEnabled)
				{
					fsAnimTimer.QueueDummyAction(PhantomUtil.PhantomGetTimeMS() + hydraSymbol.GetAnimationDuration());
				}
				PhantomPoint bonusSymbolMidPosition = GetBonusSymbolMidPosition(hydraSlotReel, hydraSymbol);
				// reelID minus 1 maps reels 1 to 3 onto slots 0 to 2.
				bonusSprites[reelID - 1].SetMidPosition(bonusSymbolMidPosition);
				bonusSymbols[reelID - 1] = hydraSymbol;
			}
			else if (reelSetID == 3)
			{
				// Wild locking on set 3 runs only when this reel counted no bonus symbol.
				AddLockingSymboLocation(reelSetID, reelID);
			}
			// Quick hits count when the reel can still reach its threshold and, on set 3, when a
			// quick hit on it sits outside the locked positions; e.g. one already counted plus one
			// on reel 3 gives 2 and counts, while none before and one on reel 3 gives 1 and does
			// not.
			if (quickHitSymbolsOnReel > 0 && IsItPossibleForQuickHitsToPay(reelSetID, reelID) && CountQuickHitSymbol(reelSetID, reelID))
			{
				nQuickHitSymbolsLanded += quickHitSymbolsOnReel;
				pAssetMap.pSample_QHB_QuickHitAnt.Play();
			}
			// Every reel but the last stops its right neighbour after fBaseReelDelay; the last one
			// ends the long first free spin.
			bool bLastReel = reelID + 1 == hydraReelSet.GetNumberOfReels();
			float reelDelay = fBaseReelDelay;
			if (!bLastReel)
			{
				hydraReelSet.StopReel(reelID + 1, reelDelay);
			}
			else
			{
				bFirstFreeSpinsSpin = false;
			}
		}

		/// <summary>
		/// The counter acts as a gate, e.g. reel 2 passes only when reel 1 already counted one
		/// bonus symbol.
		/// </summary>
		private bool IsItPossibleForBonusToOccur(int nReelId)
		{
			return nBonusSymbolsLanded == nReelId - 1;
		}

		/// <summary>
		/// Reel 3 needs at least 2 quick hits in total and reel 4 at least 3, counting the ones on
		/// this reel; other reels always pass. E.g. 2 counted before reel 4 plus 1 on it gives 3
		/// and passes.
		/// </summary>
		private bool IsItPossibleForQuickHitsToPay(int nReelSetId, int nReelId)
		{
			int numberOfSymbolsOnReel = pListReelSets.At(nReelSetId).GetNumberOfSymbolsOnReel(nReelId, 10);
			switch (nReelId)
			{
			case 3:
				return numberOfSymbolsOnReel + nQuickHitSymbolsLanded >= 2;
			case 4:
				return numberOfSymbolsOnReel + nQuickHitSymbolsLanded >= 3;
			default:
				return true;
			}
		}

		/// <summary>
		/// Finds the symbol by reference among visible rows 1 to 3 and throws when it isn't there,
		/// so the symbol has to come from this reel.
		/// </summary>
		private PhantomPoint GetBonusSymbolMidPosition(HydraSlotReel reel, HydraSymbol symbol)
		{
			for (int i = 1; i <= 3; i++)
			{
				HydraSymbol reelSymbol = reel.GetReelSymbol(i);
				if (reelSymbol == symbol)
				{
					return reel.GetSymbolMidPosition(i);
				}
			}
			throw new Exception("Should not get here when searching for bonus symbol");
		}

		/// <summary>
		/// Always true outside set 3. On set 3 it scans rows 1 to 3: the first quick hit at an
		/// unlocked position gives true, locked ones set false and the scan goes on, and a reel
		/// with no quick hit stays true. E.g. row 1 locked and row 3 unlocked gives true, while one
		/// locked quick hit alone gives false.
		/// </summary>
		private bool CountQuickHitSymbol(int reelSetID, int reelID)
		{
			bool result = true;
			if (reelSetID != 3)
			{
				result = true;
			}
			else
			{
				HydraSlotReel hydraSlotReel = pListReelSets[reelSetID].GetHydraSlotReel(reelID);
				for (int i = 1; i <= 3; i++)
				{
					HydraSymbol reelSymbol = hydraSlotReel.GetReelSymbol(i);
					if (reelSymbol.GetIndex() == 10)
					{
						SlotSymbolPosition item = new SlotSymbolPosition(reelID, i);
						if (lockingWildLocations.Contains(item))
						{
							result = false;
							continue;
						}
						result = true;
						break;
					}
				}
			}
			return result;
		}

		/// <summary>
		/// Records each visible wild at a position not yet locked. Reels below 4 animate and sound
		/// at once, while reel 4 records the position and defers its animation to bonus 107. During
		/// a skill stop the position is still recorded but no animation starts. Wilds already
		/// locked have their animation turned off so they don't play again.
		/// </summary>
		private void AddLockingSymboLocation(int reelSetID, int reelID)
		{
			HydraSlotReel hydraSlotReel = pListReelSets[reelSetID].GetHydraSlotReel(reelID);
			for (int i = 1; i <= 3; i++)
			{
				HydraSymbol reelSymbol = hydraSlotReel.GetReelSymbol(i);
				if (reelSymbol.SymbolIsWild())
				{
					SlotSymbolPosition item = new SlotSymbolPosition(reelID, i);
					if (!lockingWildLocations.Contains(item))
					{
						if (reelID < 4)
						{
							if (!m_bDoingSkillStop)
							{
								reelSymbol.ClearListOfAECompsAsSymbolsAnimations();
								reelSymbol.SetAECompAsSymbolAnimation(pAssetMap.pArray_LockingBlueAnimation[reelID]);
								reelSymbol.StartAnimation(WinningLineTypes.NORMAL_PAYLINE);
								pAssetMap.pSample_QHF_LockedWild.Play();
							}
							lockingWildLocations.Add(item);
						}
						else
						{
							lockingWildLocations.Add(item);
							if (!m_bDoingSkillStop)
							{
								// With several new wilds on this reel, the last one found is the
								// one whose animation is deferred.
								initLockingWildBonus(reelSymbol, reelID);
								bLastReelLockingWild = true;
							}
						}
					}
					else
					{
						reelSymbol.SetAnimationEnabled(false);
					}
				}
			}
		}

		/// <summary>
		/// Stores the wild and its reel for LockingWildBonus, which runs when bonus 107 starts.
		/// </summary>
		private void initLockingWildBonus(HydraSymbol pSymbol, int iReelID)
		{
			iLockingWild_ReelID = iReelID;
			pSymbol_LockingWildBonus = pSymbol;
		}

		/// <summary>
		/// Plays the deferred locking animation chosen by reel and starts the 1000 ms timer;
		/// UpdateBonus keeps bonus 107 open until the timer fires or the mouse is pressed.
		/// </summary>
		private void LockingWildBonus()
		{
			pSymbol_LockingWildBonus.ClearListOfAECompsAsSymbolsAnimations();
			pSymbol_LockingWildBonus.SetAECompAsSymbolAnimation(pAssetMap.pArray_LockingBlueAnimation[iLockingWild_ReelID]);
			pSymbol_LockingWildBonus.StartAnimation(WinningLineTypes.NORMAL_PAYLINE);
			pAssetMap.pSample_QHF_LockedWild.Play();
			HydraTime.StartTimer(1000f, false, iTimerID_LastReelLockingWild, LockingWildBonusFinished);
		}

		private void LockingWildBonusFinished()
		{
			bLockingWildsDelayFinished = true;
		}

		/// <summary>
		/// Called from AddPrePayBonusRoundsToQueue after each spin, and does nothing unless free
		/// spins are running on set 3. Each locked position is rewritten to symbol 11, a wild, with
		/// its landed animation drawn on the second layer. A hidden overlay sprite is prepared for
		/// the same slot, and ResetSpinBasedVariables shows it when the next spin starts so the
		/// wild stays visible over the spinning reel.
		/// </summary>
		private void UpdateLockingWildSymbols()
		{
			HydraReelSet hydraReelSet = pListReelSets.At(3);
			if (!IsDoingFreeSpins || !hydraReelSet.GetIsActive())
			{
				return;
			}
			for (int i = 0; i < lockingWildLocations.Size(); i++)
			{
				SlotSymbolPosition slotSymbolPosition = lockingWildLocations.At(i);
				int reel = slotSymbolPosition.reel;
				int row = slotSymbolPosition.row;
				if (lockedWildSprites[i] == null)
				{
					PhantomSprite phantomSprite = new PhantomSprite();
					// The landed animation is picked by the position's order in the list, not by
					// its reel.
					phantomSprite.CreateFromAnimatingAEComposition(pAssetMap.pArray_LockingBlueAnimationLanded[i]);
					phantomSprite.SetMidPosition(hydraReelSet.GetSymbolMidPosition(reel, row));
					phantomSprite.SetFadeLevel(0f);
					lockedWildSprites[i] = phantomSprite;
				}
				else
				{
					lockedWildSprites[i].SetFadeLevel(0f);
				}
				hydraReelSet.SetSymbolType(reel, row, 11);
				HydraSymbol hydraSymbolImage = hydraReelSet.GetHydraSymbolImage(reel, row);
				hydraSymbolImage.ClearListOfAECompsAsSymbolsAnimations();
				hydraSymbolImage.SetAECompAsSymbolAnimation(pAssetMap.pArray_LockingBlueAnimationLanded[i]);
				hydraSymbolImage.SetRenderBehavior(rendersOnSecondLayer: true, animatesOnSecondLayer: true);
			}
		}

		/// <summary>
		/// After the base handling, every symbol 9 in the shown line switches to the win animation
		/// picked by its position in the line (0 for the first) and restarts.
		/// </summary>
		protected override void HandleShowWinningLine(SlotEvent e)
		{
			base.HandleShowWinningLine(e);
			SlotEventShowWinningLine slotEventShowWinningLine = e as SlotEventShowWinningLine;
			WinningLineInfo winningLineInfo = slotEventShowWinningLine.winningLines.At(slotEventShowWinningLine.currentShowingIndex);
			for (int i = 0; i < winningLineInfo.winningSymbolCount; i++)
			{
				int index = winningLineInfo.GetSymbolsInPayline().At(i).GetIndex();
				if (index == 9)
				{
					HydraSymbol hydraSymbol = winningLineInfo.GetSymbolsInPayline().At(i);
					hydraSymbol.ClearListOfAECompsAsSymbolsAnimations();
					hydraSymbol.SetAECompAsSymbolAnimation(pAssetMap.pArray_LockingBlueAnimationWin[i]);
					hydraSymbol.StartAnimation(WinningLineTypes.NORMAL_PAYLINE);
				}
			}
		}

		/// <summary>
		/// Returns the first visible symbol flagged as bonus and not as scatter, or null when the
		/// reel has none.
		/// </summary>
		private HydraSymbol GetBonusSymbol(HydraSlotReel reel)
		{
			HydraSymbol result = null;
			for (int i = 1; i <= 3; i++)
			{
				HydraSymbol reelSymbol = reel.GetReelSymbol(i);
				if (!reelSymbol.IsBonusSymbol() || reelSymbol.IsScatterSymbol())
				{
					continue;
				}
				return reelSymbol;
			}
			return result;
		}

		/// <summary>
		/// A new sample is drawn on every call, but it fades in only outside free spins; the intro
		/// always fades out.
		/// </summary>
		public override void StartStoryboardMusic(float fFadeInTime)
		{
			m_pSampleStoryBoardMusic = pAssetMap.pSamples_reelSpins[pStoryBoardSelector.GetNextIndex()];
			if (!IsDoingFreeSpins && m_pSampleStoryBoardMusic != null)
			{
				m_pSampleStoryBoardMusic.SetFadeIn(fFadeInTime, 100f);
			}
			FadeOutIntro(fFadeInTime);
		}

		public override void StopStoryboardMusic(float fFadeOutTime)
		{
			// Fades out only a sample that is actually playing.
			if (m_pSampleStoryBoardMusic != null && m_pSampleStoryBoardMusic.IsPlaying(0))
			{
				m_pSampleStoryBoardMusic.SetFadeOut(fFadeOutTime);
			}
		}

		public override void HandleShowPaycharts(SlotEvent e)
		{
			base.HandleShowPaycharts(e);
			assetMap_HydraBase.pSample_ButtonClick.Play();
		}

		public override void HandleNextPaychart(SlotEvent e)
		{
			base.HandleNextPaychart(e);
			assetMap_HydraBase.pSample_ButtonClick.Play();
		}

		public override void HandlePreviousPaychart(SlotEvent e)
		{
			base.HandlePreviousPaychart(e);
			assetMap_HydraBase.pSample_ButtonClick.Play();
		}

		public override void HandleReturnToGamePaychart(SlotEvent e)
		{
			assetMap_HydraBase.pSample_ButtonClick.Play();
		}

		/// <summary>
		/// Advances the timer and sound sprites, the pick-em and the tally art every frame. After
		/// the transition-out, once dummyTimerSprite is idle, it returns to set 0 and resets the
		/// accumulator so the next tally starts from zero.
		/// </summary>
		public override void UpdateGame()
		{
			base.UpdateGame();
			dummySoundSprite.Update();
			dummyTimerSprite.Update();
			if (pickemBonus != null)
			{
				pickemBonus.Update();
			}
			pFreeSpinReelFrameSprite.Update();
			pSprite_TallyScreenBackdrop.Update();
			tallyScreenEnter.Update();
			tallyScreenLoop.Update();
			tallyScreenExit.Update();
			freeSpinOutParticleSprite.Update();
			tallyFontSprite.Update();
			UpdateSprites(lockedWildSprites);
			UpdateSprites(pSprites_ClumpAnticipation);
			if (isTransitionFromTallyScreen && dummyTimerSprite.ActionsComplete())
			{
				SetActiveReelSetToMain();
				CheckToPlayFiveOfAKind();
				isTransitionFromTallyScreen = false;
				tallyAccumulator.Reset();
			}
		}

		/// <summary>
		/// Skips null entries, since lockedWildSprites slots stay null until used and are nulled
		/// again at transition-out.
		/// </summary>
		private void UpdateSprites(IEnumerable<PhantomSprite> sprites)
		{
			foreach (PhantomSprite sprite in sprites)
			{
				if (sprite != null)
				{
					sprite.Update();
				}
			}
		}

		public override void UpdateGameObjects()
		{
			base.UpdateGameObjects();
			pSprite_fiveOfAKindAEComp.Update();
			pSprite_BonusTimer.Update();
			fsAnimTimer.Update();
			pReelFrame.Update();
			foreach (PhantomSprite phantomSprite in pSprites_ClumpAnticipation)
			{
				phantomSprite.Update();
			}
		}

		/// <summary>
		/// The five-of-a-kind, locked-wild and anticipation sprites draw above the symbols.
		/// </summary>
		public override void RenderSymbolOverlayLayer()
		{
			base.RenderSymbolOverlayLayer();
			pSprite_fiveOfAKindAEComp.Draw();
			DrawSprites(lockedWildSprites);
			DrawSprites(pSprites_ClumpAnticipation);
		}

		public override void RenderPreSymbolLayer()
		{
			// Drawing the frame before the base layer keeps it beneath the symbols.
			pReelFrame.Draw();
			base.RenderPreSymbolLayer();
		}

		/// <summary>
		/// Zeroes the per-spin counters so the order gates in IsItPossibleForBonusToOccur start
		/// over, regenerates the cheat stops, shows the locked-wild overlays and clears the
		/// anticipation queues so this spin can trigger them again.
		/// </summary>
		protected override void ResetSpinBasedVariables()
		{
			base.ResetSpinBasedVariables();
			nBonusSymbolsLanded = 0;
			nQuickHitSymbolsLanded = 0;
			GenerateCheatToTriggerFreeSpins();
			foreach (PhantomSprite phantomSprite in lockedWildSprites)
			{
				if (phantomSprite != null)
				{
					phantomSprite.SetFadeLevel(1f);
				}
			}
			foreach (PhantomSprite phantomSprite in pSprites_ClumpAnticipation)
			{
				phantomSprite.ClearActionsQueue();
			}
		}

		/// <summary>
		/// Clears the locking flags for the new spin; on set 2, reels already showing a clump are
		/// blocked from anticipating while it spins away.
		/// </summary>
		public override void SetAllReelsToSpin()
		{
			base.SetAllReelsToSpin();
			bLastReelLockingWild = false;
			bLockingWildsDelayFinished = false;
			HydraReelSet qhReelSet = pListReelSets.At(2);
			if (qhReelSet.GetIsActive())
			{
				PreventAnyAnticipationsOnStartOfSpin(qhReelSet);
			}
		}

		/// <summary>
		/// Checks set 2 every frame while the reels spin, but only during free spins.
		/// </summary>
		public override void UpdateSpinningReelsState()
		{
			base.UpdateSpinningReelsState();
			HydraReelSet hydraReelSet = pListReelSets.At(2);
			if (IsDoingFreeSpins && hydraReelSet.GetIsActive())
			{
				DoQuickHitAnticipationWork(hydraReelSet);
			}
		}

		/// <summary>
		/// Looks at the inner reels only, 1 through the second-to-last, so 1 to 3 on five reels. A
		/// spinning reel whose position is inside its clump range starts its particle when the
		/// sprite is idle, and then plays the next pass-by sample.
		/// </summary>
		private void DoQuickHitAnticipationWork(HydraReelSet qhFeverSet)
		{
			int iFirstInnerReel = 1;
			int iLastReel = qhFeverSet.GetNumberOfReels() - 1;
			float fTimeMS = PhantomUtil.PhantomGetTimeMS();
			for (int i = iFirstInnerReel; i < iLastReel; i++)
			{
				int reelPosition = qhFeverSet.GetReel(i).GetReelPosition();
				if (reelPosition <= iClumpIndicesBeginning[i] && reelPosition >= iClumpIndicesEnding[i] && qhFeverSet.GetReel(i).IsSpinning())
				{
					PhantomSprite phantomSprite = pSprites_ClumpAnticipation[i];
					bool bAnticipationStarted = false;
					if (phantomSprite.ActionsComplete())
					{
						if (!bInstaSpinsEnabled)
						{
							// Insta-spin mode queues no fade or animation, but the pass-by sound
							// still plays.
							phantomSprite.QueueFade(fTimeMS, 0f, 1f, 0f);
							phantomSprite.QueueStartAnimation(fTimeMS);
						}
						bAnticipationStarted = true;
					}
					if (bAnticipationStarted)
					{
						// Rotates through three samples, e.g. counter value 4 plays sample 1.
						pAssetMap.pSample_QHPasses[nSoundIndexForQHPassBy++ % 3].Play();
					}
				}
			}
		}

		/// <summary>
		/// For each set 2 reel whose position is inside its clump at spin start, queues 750 ms
		/// dummy actions, so DoQuickHitAnticipationWork finds the sprite busy while the visible
		/// clump spins away.
		/// </summary>
		private void PreventAnyAnticipationsOnStartOfSpin(HydraReelSet qhReelSet)
		{
			float fTimeMS = PhantomUtil.PhantomGetTimeMS();
			for (int i = 0; i < qhReelSet.GetNumberOfReels(); i++)
			{
				if (AreAnyClumpsPresentOnReel(qhReelSet.GetReel(i), i))
				{
					PhantomSprite phantomSprite = pSprites_ClumpAnticipation[i];
					if (!bInstaSpinsEnabled)
					{
						phantomSprite.QueueDummyAction(fTimeMS + fClumpSpinOffDuration);
						phantomSprite.QueueDummyAction(fTimeMS + fClumpSpinOffDuration);
					}
				}
			}
		}

		/// <summary>
		/// Range test shared with DoQuickHitAnticipationWork, without its spinning check.
		/// </summary>
		private bool AreAnyClumpsPresentOnReel(HydraSlotReel qhReel, int iReelId)
		{
			int reelPosition = qhReel.GetReelPosition();
			return reelPosition <= iClumpIndicesBeginning[iReelId] && reelPosition >= iClumpIndicesEnding[iReelId];
		}

		/// <summary>
		/// Builds the queue in this order: the deferred locking wild (107), the wait for bonus
		/// animations (106), then pick-em and free spins (101, 102). Locked wilds are then written
		/// onto the reels, and finally the five-of-a-kind celebration (100) is added.
		/// </summary>
		protected override void AddPrePayBonusRoundsToQueue(PhantomArrayList<BonusInformation> theQueue)
		{
			if (bLastReelLockingWild)
			{
				AddLockingWildDelayBonus(theQueue);
			}
			if (!fsAnimTimer.ActionsComplete())
			{
				AddWaitBonusToQueue(theQueue);
			}
			InitializeBonusForMainReelSet(theQueue);
			UpdateLockingWildSymbols();
			if (CheckToPlayFiveOfAKind())
			{
				AddFiveOfaKindBonus(theQueue);
			}
		}

		/// <summary>
		/// Entry 107 plays the deferred last-reel locking animation before payouts.
		/// </summary>
		private void AddLockingWildDelayBonus(PhantomArrayList<BonusInformation> theQueue)
		{
			BonusInformation bonusInformation = new BonusInformation();
			bonusInformation.fTimeToShowTriggered = 0f;
			bonusInformation.fTimeToShowTriggered = 0f;
			bonusInformation.eTaskType = BonusRoundTasks.BONUS;
			bonusInformation.iUniqueID = 107;
			AddBonusToQueue(bonusInformation, theQueue);
		}

		/// <summary>
		/// Entry 106 holds payouts until fsAnimTimer empties or the mouse is released.
		/// </summary>
		private void AddWaitBonusToQueue(PhantomArrayList<BonusInformation> theQueue)
		{
			BonusInformation bonusInformation = new BonusInformation();
			bonusInformation.fTimeToShowTriggered = 0f;
			bonusInformation.fTimeToTransitionOutOf = 0f;
			bonusInformation.iUniqueID = 106;
			AddBonusToQueue(bonusInformation, theQueue);
		}

		/// <summary>
		/// Entry 100 keeps the HUD visible during the celebration.
		/// </summary>
		private void AddFiveOfaKindBonus(PhantomArrayList<BonusInformation> theQueue)
		{
			BonusInformation bonusInformation = new BonusInformation();
			bonusInformation.fTimeToTransitionOutOf = 0f;
			bonusInformation.fTimeToShowTriggered = 0f;
			bonusInformation.bHideHUDItems = false;
			bonusInformation.iUniqueID = 100;
			AddBonusToQueue(bonusInformation, theQueue);
		}

		private void InitializeBonusForMainReelSet(PhantomArrayList<BonusInformation> theQueue)
		{
			HydraReelSet hydraReelSet = pListReelSets.At(0);
			// Needs at least three bonus symbols on the active base set and does nothing when
			// bTestBaseGameOnly is set.
			if (!bTestBaseGameOnly && hydraReelSet.GetIsActive() && hydraReelSet.GetTotalNumberOfSymbolsOnReels(8) > 2)
			{
				// Hands over the sprites and symbols recorded during landing, so the controller
				// animates the actual bonus symbols.
				controller.SetBonusSprites(bonusSprites);
				controller.SetBonusSymbols(bonusSymbols);
				AddPickemBonusToQueue(theQueue);
				AddFreeSpinsBonusToQueue(theQueue);
			}
		}

		/// <summary>
		/// Adds entry 101 together with a scatter line built from every symbol 8 on set 0; its
		/// credits are that symbol's pay for the count times the total bet, e.g. a pay of 5 with a
		/// total bet of 30 gives 150.
		/// </summary>
		private void AddPickemBonusToQueue(PhantomArrayList<BonusInformation> theQueue)
		{
			BonusInformation bonusInformation = new BonusInformation();
			bonusInformation.bNeedsToShowPaylineInfo = true;
			bonusInformation.bNeedToShowTriggeredText = true;
			bonusInformation.eTaskType = BonusRoundTasks.BONUS;
			bonusInformation.fTimeToShowTriggered = ((!bInstaSpinsEnabled) ? 50f : 5f);
			bonusInformation.fTimeToTransitionOutOf = 0f;
			bonusInformation.iUniqueID = 101;
			HydraReelSet hydraReelSet = pListReelSets.At(0);
			PhantomArrayList<HydraSymbol> phantomArrayList = new PhantomArrayList<HydraSymbol>();
			HydraReelSetIterator hydraReelSetIterator = new HydraReelSetIterator(hydraReelSet);
			while (hydraReelSetIterator.GetNext())
			{
				if (hydraReelSetIterator.pSymbol.GetIndex() == 8)
				{
					phantomArrayList.Add(hydraReelSetIterator.pSymbol);
				}
			}
			WinningLineInfo winningLineInfo = new WinningLineInfo();
			winningLineInfo.SetSymbolsInPayline(phantomArrayList);
			winningLineInfo.winningSymbolCount = phantomArrayList.Count;
			winningLineInfo.winningLineType = WinningLineTypes.SCATTER;
			winningLineInfo.creditsWon = pSymbols[8].GetSymbolPay(phantomArrayList.Count) * GetTotalBetAmount();
			winningLineInfo.text = hydraReelSet.GetLinePayTextForPayline(-1, winningLineInfo.creditsWon, GetMultiplierForPayout());
			hydraReelSet.AddWinningLine(winningLineInfo);
			theQueue.Add(bonusInformation);
		}

		/// <summary>
		/// Entry 102 awards the math model's initial spin count for three bonus symbols. The
		/// transition-in (103) goes into the entry's own task queue, so it runs as part of the
		/// free-spins entry.
		/// </summary>
		private void AddFreeSpinsBonusToQueue(PhantomArrayList<BonusInformation> theQueue)
		{
			BonusInformation bonusInformation = new BonusInformation();
			bonusInformation.bNeedsToShowPaylineInfo = true;
			bonusInformation.bNeedToShowTriggeredText = true;
			bonusInformation.eTaskType = BonusRoundTasks.FREE_SPINS;
			bonusInformation.fTimeToShowTriggered = 0f;
			bonusInformation.fTimeToTransitionOutOf = 0f;
			bonusInformation.iFreeSpinCount = mathModel.GetNumberOfInitialFreeSpins(3);
			bonusInformation.iUniqueID = 102;
			bonusInformation.m_bUsePayoutTaskQueue = true;
			bonusInformation.line.winningLineType = WinningLineTypes.BONUS;
			SetWinningLinesForBonus(bonusInformation, 0);
			AddTransInFreeSpinToQueue(bonusInformation.m_TaskQueue);
			AddBonusToQueue(bonusInformation, theQueue);
		}

		/// <summary>
		/// Entry 103 takes 4000 ms to transition out, or 1 ms with insta spins.
		/// </summary>
		private void AddTransInFreeSpinToQueue(PhantomArrayList<BonusInformation> theQueue)
		{
			BonusInformation bonusInformation = new BonusInformation();
			bonusInformation.bNeedsToShowPaylineInfo = false;
			bonusInformation.bNeedToShowTriggeredText = true;
			bonusInformation.eTaskType = BonusRoundTasks.BONUS;
			bonusInformation.fTimeToShowTriggered = 0f;
			bonusInformation.fTimeToTransitionOutOf = (bInstaSpinsEnabled ? 1 : 4000);
			bonusInformation.iUniqueID = 103;
			AddBonusToQueue(bonusInformation, theQueue);
		}

		private void SetTriggerWinningLines(BonusInformation freeSpins)
		{
			PhantomArrayList<HydraSymbol> phantomArrayList = new PhantomArrayList<HydraSymbol>();
			WinningLineInfo winningLineInfo = new WinningLineInfo();
			long i64TriggerWin = GetTotalBetAmount(multiplyByPaylinesBetCount: false) * 2;
			HydraReelSet hydraReelSet = pListReelSets.At(0);
			for (int i = 0; i < hydraReelSet.GetNumberOfReels(); i++)
			{
				for (int j = 1; j <= hydraReelSet.GetNumberOfVisibleRowsForReel(i); j++)
				{
					HydraSymbol hydraSymbolImage = hydraReelSet.GetHydraSymbolImage(i, j);
					if (hydraSymbolImage.IsBonusSymbol())
					{
						phantomArrayList.Add(hydraSymbolImage);
						break;
					}
				}
			}
			foreach (HydraSymbol item in phantomArrayList)
			{
				int index = item.GetIndex();
				winningLineInfo.AddWinningSymbol(index);
			}
			winningLineInfo.SetSymbolsInPayline(phantomArrayList);
			winningLineInfo.creditsWon = i64TriggerWin;
			winningLineInfo.winningLineType = WinningLineTypes.SPECIFIC_SYMBOLS;
			hydraReelSet.AddWinningLine(winningLineInfo);
		}

		/// <summary>
		/// Collects the first bonus symbol on each reel of the given set as symbols of interest.
		/// The line is added to the set only when the entry shows payline info, and it replaces
		/// pBonusInfo.line in either case.
		/// </summary>
		private void SetWinningLinesForBonus(BonusInformation pBonusInfo, int iSetID)
		{
			PhantomArrayList<HydraSymbol> phantomArrayList = new PhantomArrayList<HydraSymbol>();
			HydraSymbol hydraSymbol = null;
			HydraReelSet hydraReelSet = pListReelSets.At(iSetID);
			WinningLineInfo winningLineInfo = new WinningLineInfo();
			winningLineInfo.winningLineType = WinningLineTypes.SPECIFIC_SYMBOLS;
			for (int i = 0; i < hydraReelSet.GetNumberOfReels(); i++)
			{
				for (int j = 1; j <= hydraReelSet.GetNumberOfVisibleRowsForReel(i); j++)
				{
					hydraSymbol = hydraReelSet.GetHydraSymbolImage(i, j);
					if (hydraSymbol.IsBonusSymbol())
					{
						winningLineInfo.AddSymbolOfInterest(i, j);
						winningLineInfo.SetWinningHydraSymbol(hydraSymbol);
						phantomArrayList.Add(hydraSymbol);
						break;
					}
				}
			}
			winningLineInfo.winningSymbolCount = phantomArrayList.Size();
			winningLineInfo.SetSymbolsInPayline(phantomArrayList);
			if (pBonusInfo.bNeedsToShowPaylineInfo)
			{
				hydraReelSet.AddWinningLine(winningLineInfo);
			}
			pBonusInfo.line = winningLineInfo;
		}

		public override void InitBonusTriggered()
		{
			base.InitBonusTriggered();
			// Entry 101 rings the alarm bell as it triggers; EndPaylineCycling fades the bell out.
			if (GetCurrentBonusID() == 101)
			{
				float fTimeMS = PhantomUtil.PhantomGetTimeMS();
				dummySoundSprite.QueueFadeInSound(fTimeMS, 0f, pAssetMap.pSample_Set3_AlarmBell);
			}
		}

		public override void InitBonus()
		{
			base.InitBonus();
			switch (GetCurrentBonusID())
			{
			// Queues the five-of-a-kind sound, animation and fade-in, with pSprite_BonusTimer
			// running for the composition's length; insta-spin mode queues nothing.
			case 100:
			{
				float fTimeMS = PhantomUtil.PhantomGetTimeMS();
				if (!bInstaSpinsEnabled)
				{
					pSprite_fiveOfAKindAEComp.QueuePlaySound(fTimeMS, pAssetMap.pSample_QHB_5aK);
					pSprite_fiveOfAKindAEComp.QueueStartAnimation(fTimeMS);
					pSprite_BonusTimer.QueueDummyAction(fTimeMS + pSprite_fiveOfAKindAEComp.GetAnimatingComposition().GetAnimationDuration());
					pSprite_fiveOfAKindAEComp.QueueFade(fTimeMS, 0f, 1f, 0f);
				}
				break;
			}
			case 101:
				InitPickemBonus();
				break;
			case 103:
				InitTransInBonus();
				break;
			case 104:
				InitTransOutBonus();
				break;
			case 105:
				InitTallyScreen();
				break;
			case 107:
				LockingWildBonus();
				break;
			}
		}

		/// <summary>
		/// Checks each bonus every frame and calls CheckPayoutStatus when it is done, which moves
		/// the queue on.
		/// </summary>
		public override void UpdateBonus()
		{
			base.UpdateBonus();
			switch (GetCurrentBonusID())
			{
			case 106:
				if (fsAnimTimer.ActionsComplete() || PhantomUtil.IsMouseButtonUp())
				{
					CheckPayoutStatus();
				}
				break;
			case 100:
				if (pSprite_BonusTimer.ActionsComplete())
				{
					float fTimeMS = PhantomUtil.PhantomGetTimeMS();
					// Fades the celebration out once its timer ends.
					pSprite_fiveOfAKindAEComp.QueueFade(fTimeMS, 1f, 0f, 0f);
					CheckPayoutStatus();
				}
				break;
			case 101:
				// The pick-em runs until it finishes, and insta-spin mode goes straight to
				// teardown; resetting the bonus and controller readies them for the next trigger.
				if (!pickemBonus.IsFinished() && !bInstaSpinsEnabled)
				{
					pickemBonus.UpdateBonus();
					break;
				}
				pickemBonus.DeInit();
				pickemBonus.ResetState();
				controller.DeInit();
				CheckPayoutStatus();
				break;
			case 103:
				UpdateTransInBonus();
				break;
			case 105:
				UpdateTallyScreen();
				break;
			case 104:
				CheckPayoutStatus();
				break;
			case 107:
				// Finishes when the 1000 ms locking timer fires or on a mouse press.
				if (bLockingWildsDelayFinished || PhantomUtil.IsMouseButtonDown())
				{
					CheckPayoutStatus();
				}
				break;
			}
		}

		/// <summary>
		/// Outside free spins the base value is kept. In free spins, round 3 gives 2 and round 2
		/// gives 3, and any other round, including -1, gives 1.
		/// </summary>
		public override int GetMultiplierForPayout()
		{
			int result = base.GetMultiplierForPayout();
			if (IsDoingFreeSpins)
			{
				switch (winningRound)
				{
				case 3:
					result = 2;
					break;
				case 2:
					result = 3;
					break;
				default:
					result = 1;
					break;
				}
			}
			return result;
		}

		/// <summary>
		/// Puts the tally in phase 0. The backdrop and enter animation start now, and 500 ms later
		/// the loop replaces the enter art and the zero total fades in. The free-spin music stops
		/// and a timer is queued for phase 0 to wait on; insta-spin mode queues none of this.
		/// </summary>
		private void InitTallyScreen()
		{
			float fTimeMS = PhantomUtil.PhantomGetTimeMS();
			m_eSubGameState = 0;
			if (!bInstaSpinsEnabled)
			{
				dummySoundSprite.QueueFadeInSound(fTimeMS, 50f, pAssetMap.pSample_QHB_TransOut);
				pSprite_TallyScreenBackdrop.QueueFade(fTimeMS, 0f, fTallyBackdropMaxFade);
				tallyScreenEnter.QueueFade(fTimeMS, 0f, 1f, 0f);
				tallyScreenEnter.QueueStartAnimation(fTimeMS);
				fTimeMS += 500f;
				tallyScreenLoop.QueueFade(fTimeMS, 0f, 1f, 0f);
				tallyScreenLoop.QueueStartAnimation(fTimeMS);
				tallyScreenEnter.QueueFade(fTimeMS, 1f, 0f, 0f);
				tallyFontSprite.QueueFade(fTimeMS, 0f, 1f, 0f);
				tallyFontSprite.SetText(HydraUtil.GetFormattedNumberStringFromPennies(0L, bUseCommas: false, bAbbreviate: true, iAbbreviationDecimals: 1, bShowAsCash: true));
				pSlotCelebrationManager.StopFreeSpinMusic(50f);
				dummyTimerSprite.QueueDummyAction(fTimeMS, 500f);
			}
		}

		/// <summary>
		/// Updates the rack-up text every frame whatever the phase, then moves through phases 0, 1
		/// and 2 as the timers and the accumulator allow.
		/// </summary>
		private void UpdateTallyScreen()
		{
			float fTimeMS = PhantomUtil.PhantomGetTimeMS();
			tallyAccumulator.Update((SlotMachineDenominations)m_eCurrentDenomination, ShowAsCash, m_iBetPerLine);
			tallyFontSprite.SetText(HydraUtil.GetFormattedNumberStringFromPennies(tallyAccumulator.GetCurrentValue(), bUseCommas: false, bAbbreviate: true, iAbbreviationDecimals: 1, bShowAsCash: true));
			tallyFontSprite.Update();
			if (m_eSubGameState == 0)
			{
				if (dummyTimerSprite.ActionsComplete())
				{
					EndPaylineCycling();
					// The total is the free-spin winnings plus the pay for three bonus symbols
					// times the total bet, e.g. 500 + 200 = 700, racked up over the length of the
					// rack-up loop sample.
					long i64Amount = m_i64FreeSpinWinAmount + pSymbols[8].GetSymbolPay(3) * GetTotalBetAmount();
					tallyAccumulator.Add(i64Amount, pAssetMap.pSample_QHB_FinalRackUp_Loop.GetSampleLength(), fTimeMS);
					dummySoundSprite.QueueFadeInSound(fTimeMS, 0f, pAssetMap.pSample_QHB_FinalRackUp_Loop);
					dummyTimerSprite.QueueDummyAction(fTimeMS, pAssetMap.pSample_QHB_FinalRackUp_Loop.GetSampleLength());
					m_eSubGameState = 1;
				}
			}
			else if (m_eSubGameState == 1)
			{
				// Phase 1 ends when the rack-up finishes, on a mouse release or in insta-spin
				// mode. A cut-short rack-up awards the rest at once and fades the loop; a finished
				// one plays the stop sample and waits 1000 ms.
				if (!tallyAccumulator.IsAdjusting() || PhantomUtil.IsMouseButtonUp() || bInstaSpinsEnabled)
				{
					bool bAwardedRemaining = false;
					if (tallyAccumulator.IsAdjusting())
					{
						tallyAccumulator.AwardRemainingCredits();
						bAwardedRemaining = true;
					}
					if (PhantomUtil.IsMouseButtonUp())
					{
						dummySoundSprite.ClearActionsQueue();
						dummySoundSprite.QueueFadeOutSound(fTimeMS, 1500f, pAssetMap.pSample_QHB_TransOut);
					}
					m_eSubGameState = 2;
					if (bAwardedRemaining)
					{
						if (!bInstaSpinsEnabled)
						{
							dummyTimerSprite.QueueDummyAction(fTimeMS, 0f);
							dummySoundSprite.QueueFadeOutSound(fTimeMS, 50f, pAssetMap.pSample_QHB_FinalRackUp_Loop);
						}
					}
					else if (!bInstaSpinsEnabled)
					{
						dummySoundSprite.QueueFadeInSound(fTimeMS, 0f, pAssetMap.pSample_QHB_FinalRackUp_Stop);
						dummyTimerSprite.QueueDummyAction(fTimeMS, 1000f);
					}
				}
			}
			else if (m_eSubGameState == 2 && dummyTimerSprite.ActionsComplete())
			{
				CheckPayoutStatus();
			}
		}

		/// <summary>
		/// Insta-spin mode broadcasts the bonus end right away using winningRound + 10. Otherwise
		/// the particle and the tally fades start 500 ms from now and the timer ends 500 ms after
		/// that.
		/// </summary>
		private void InitTransOutBonus()
		{
			float fTimeMS = PhantomUtil.PhantomGetTimeMS();
			if (bInstaSpinsEnabled)
			{
				SlotEventDispatcher.Broadcast(new SlotEventBonusEnded(m_i64FreeSpinWinAmount, m_eCurrentDenomination, bDreamWorld, IsDoingFreeSpins, winningRound + 10));
			}
			else
			{
				fTimeMS += 500f;
				float fCompositionDuration = 200f;
				freeSpinOutParticleSprite.QueueStartAnimation(fTimeMS);
				pSprite_TallyScreenBackdrop.QueueFade(fTimeMS, fTallyBackdropMaxFade, 0f, fCompositionDuration);
				tallyScreenEnter.QueueFade(fTimeMS, 1f, 0f, fCompositionDuration);
				tallyScreenLoop.QueueFade(fTimeMS, 1f, 0f, fCompositionDuration);
				tallyFontSprite.QueueFade(fTimeMS, 1f, 0f, fCompositionDuration);
				fTimeMS += 500f;
			}
			// Reset after the broadcast has read it, so GetMultiplierForPayout falls back to 1.
			ResetWinningRound();
			if (!bInstaSpinsEnabled)
			{
				dummyTimerSprite.QueueDummyAction(fTimeMS, 0f);
			}
			// Drops the overlays and clears the locations so the next locking round starts empty.
			for (int i = 0; i < lockedWildSprites.Length; i++)
			{
				lockedWildSprites[i] = null;
			}
			if (winningRound == 1)
			{
				HydraReelSet hydraReelSet = pListReelSets.At(3);
				for (int j = 0; j < lockingWildLocations.Size(); j++)
				{
					SlotSymbolPosition slotSymbolPosition = lockingWildLocations.At(j);
					int reel = slotSymbolPosition.reel;
					int row = slotSymbolPosition.row;
					hydraReelSet.SetSymbolType(reel, row, 11);
					HydraSymbol hydraSymbolImage = hydraReelSet.GetHydraSymbolImage(reel, row);
					hydraSymbolImage.ClearListOfAECompsAsSymbolsAnimations();
					hydraSymbolImage.SetAECompAsSymbolAnimation(pAssetMap.pAEComps_Symbols[9]);
				}
			}
			lockingWildLocations.Clear();
			if (!bInstaSpinsEnabled)
			{
				// Swaps the frame and background back to the base art.
				pFreeSpinReelFrameSprite.QueueFade(fTimeMS, 1f, 0f, 0f);
				pReelFrame.QueueChangeAnimatingTilemap(fTimeMS, pAssetMap.pAEComp_QHFeverLayout_BaseReelPlate_AECompData);
				spriteReelPlate.QueueChangeAnimatingTilemap(fTimeMS, pAssetMap.pAEComp_Backgrounds_BaseBackground_AECompData);
				spriteReelPlate.QueueFade(fTimeMS, 0f, 1f, 0f);
			}
			// UpdateGame finishes the return to set 0 once dummyTimerSprite is idle.
			isTransitionFromTallyScreen = true;
		}

		private void ResetWinningRound()
		{
			winningRound = -1;
		}

		/// <summary>
		/// Activates set 0 and deactivates, hides and mutes every other set.
		/// </summary>
		private void SetActiveReelSetToMain()
		{
			HydraReelSet hydraReelSet = pListReelSets.At(0);
			hydraReelSet.SetIsActive(isActive: true);
			hydraReelSet.SetIsVisible(isVisible: true);
			hydraReelSet.SetDoBroadcastLineInfo(true);
			int i = 0;
			while (i < pListReelSets.Size())
			{
				if (i != 0)
				{
					pListReelSets.At(i).SetIsActive(isActive: false);
					pListReelSets.At(i).SetIsVisible(isVisible: false);
					pListReelSets.At(i).SetDoBroadcastLineInfo(false);
				}
				i++;
			}
		}

		/// <summary>
		/// Once pSprite_BonusTimer is idle, completes bonus 103 and starts the round's loop and
		/// credit sync music, delayed by the round's intro length plus 800 ms.
		/// </summary>
		private void UpdateTransInBonus()
		{
			if (pSprite_BonusTimer.ActionsComplete())
			{
				CheckPayoutStatus();
				pSlotCelebrationManager.InitFreeSpinSamples(freeSpinRoundMusic[winningRound], freeSpinBangup[winningRound], pAssetMap.pSample_QHB_FG_Credit_Stop);
				(pSlotCelebrationManager as QuickHitsWBFGFSlotCelebrations).FreeSpinMusicDelay = fFSIntroTuneDurations[winningRound] + 800f;
				pSlotCelebrationManager.StartFreeSpinMusic();
			}
		}

		/// <summary>
		/// Hides set 0 and shows the picked round's set; for a winningRound outside 0 to 3, set 0
		/// is re-enabled instead. Sets the flag that gives the first free spin a 1900 ms first-reel
		/// spin.
		/// </summary>
		private void InitTransInBonus()
		{
			HydraReelSet hydraReelSet = pListReelSets.At(0);
			hydraReelSet.SetIsActive(isActive: false);
			hydraReelSet.SetIsVisible(isVisible: false);
			hydraReelSet.SetDoBroadcastLineInfo(false);
			switch (winningRound)
			{
			case 1:
				hydraReelSet = pListReelSets.At(3);
				break;
			case 0:
				hydraReelSet = pListReelSets.At(2);
				break;
			case 2:
			case 3:
				hydraReelSet = pListReelSets.At(1);
				break;
			}
			hydraReelSet.SetIsActive(isActive: true);
			hydraReelSet.SetIsVisible(isVisible: true);
			hydraReelSet.SetDoBroadcastLineInfo(true);
			bFirstFreeSpinsSpin = true;
		}

		public override void RenderBonusRound()
		{
			RenderGameLayers();
		}

		/// <summary>
		/// Draw order puts the pick-em under the backdrop, the tally art, the text and the exit
		/// particle.
		/// </summary>
		public override void RenderGameOverlay()
		{
			if (pickemBonus != null)
			{
				pickemBonus.Draw();
			}
			pSprite_TallyScreenBackdrop.Draw();
			tallyScreenEnter.Draw();
			tallyScreenLoop.Draw();
			tallyScreenExit.Draw();
			tallyFontSprite.Draw();
			freeSpinOutParticleSprite.Draw();
		}

		/// <summary>
		/// Fades the bell out only while it is playing.
		/// </summary>
		protected override void EndPaylineCycling()
		{
			base.EndPaylineCycling();
			if (pAssetMap.pSample_Set3_AlarmBell.IsPlaying())
			{
				float fTimeMS = PhantomUtil.PhantomGetTimeMS();
				dummySoundSprite.QueueFadeOutSound(fTimeMS, 0f, pAssetMap.pSample_Set3_AlarmBell);
			}
		}

		private void DrawSprites(IEnumerable<PhantomSprite> sprites)
		{
			foreach (PhantomSprite sprite in sprites)
			{
				if (sprite != null)
				{
					sprite.Draw();
				}
			}
		}

		public override void RenderReelPlateLayer()
		{
			base.RenderReelPlateLayer();
			pFreeSpinReelFrameSprite.Draw();
		}

		/// <summary>
		/// Asks the active set for its lines with the total bet not multiplied by the payline
		/// count, and stops at the first five-of-a-kind.
		/// </summary>
		private bool CheckToPlayFiveOfAKind()
		{
			HydraReelSet activeReelSet = GetActiveReelSet();
			PhantomArrayList<WinningLineInfo> dummyPaylines = activeReelSet.GetDummyPaylines(GetTotalBetAmount(false), m_iBetPerLine, IsDoingFreeSpins);
			bool bFiveOfAKind = false;
			foreach (WinningLineInfo item in dummyPaylines)
			{
				PhantomArrayList<HydraSymbol> symbolsInPayline = item.GetSymbolsInPayline();
				int winningSymbolCount = item.winningSymbolCount;
				WinningLineTypes winningLineType = item.winningLineType;
				bFiveOfAKind = IsFiveOfAKind(winningSymbolCount, winningLineType, symbolsInPayline);
				if (bFiveOfAKind)
				{
					break;
				}
			}
			return bFiveOfAKind;
		}

		/// <summary>
		/// Once free spins have started and none are left, queues the tally (105) and then the
		/// transition-out (104).
		/// </summary>
		protected override void AddPostPayBonusRoundsToQueue(PhantomArrayList<BonusInformation> theQueue)
		{
			if (IsDoingFreeSpins && m_iNumberOfFreeSpins == 0)
			{
				AddTallyScreen(theQueue);
				AddFreeSpinTransOutToQueue(theQueue);
			}
		}

		/// <summary>
		/// Entry 105 takes 1000 ms to show and 3000 ms to leave, or 1 ms each with insta spins.
		/// </summary>
		private void AddTallyScreen(PhantomArrayList<BonusInformation> theQueue)
		{
			BonusInformation bonusInformation = new BonusInformation();
			bonusInformation.bNeedsToShowPaylineInfo = false;
			bonusInformation.bNeedToShowTriggeredText = true;
			bonusInformation.eTaskType = BonusRoundTasks.BONUS;
			bonusInformation.fTimeToShowTriggered = ((!bInstaSpinsEnabled) ? 1000f : 1f);
			bonusInformation.fTimeToTransitionOutOf = ((!bInstaSpinsEnabled) ? 3000f : 1f);
			bonusInformation.iUniqueID = 105;
			AddBonusToQueue(bonusInformation, theQueue);
		}

		/// <summary>
		/// Entry 104 takes 3000 ms to transition out, or 1 ms with insta spins.
		/// </summary>
		private void AddFreeSpinTransOutToQueue(PhantomArrayList<BonusInformation> theQueue)
		{
			BonusInformation bonusInformation = new BonusInformation();
			bonusInformation.bNeedsToShowPaylineInfo = false;
			bonusInformation.bNeedToShowTriggeredText = true;
			bonusInformation.eTaskType = BonusRoundTasks.BONUS;
			bonusInformation.fTimeToShowTriggered = 0f;
			bonusInformation.fTimeToTransitionOutOf = (bInstaSpinsEnabled ? 1 : 3000);
			bonusInformation.iUniqueID = 104;
			AddBonusToQueue(bonusInformation, theQueue);
		}

		/// <summary>
		/// The prize of the final pick sets winningRound, e.g. with three picks it comes from
		/// prizes[2]. Used cheat prizes are cleared, and the bonus-symbol pay for the count on set
		/// 0 times the total bet goes to the celebrations early as the free-spin offset.
		/// </summary>
		private void InitPickemBonus()
		{
			PhantomPrizeList<PhantomPrize> pickemPrizeList = (mathModel as QuickHitsWBFGFMathModel).GetPickemPrizeList();
			controller.NumberofPicks = (mathModel as QuickHitsWBFGFMathModel).iPicked;
			controller.phantomPrizes = pickemPrizeList;
			int iPicked = (mathModel as QuickHitsWBFGFMathModel).iPicked;
			winningRound = (int)pickemPrizeList.prizes[iPicked - 1].iPrizeValue;
			iPrizePicked = -1;
			if (bSet)
			{
				phantomPrizesCheats.prizes.Clear();
				bSet = false;
			}
			HydraReelSet hydraReelSet = pListReelSets.At(0);
			iFreeSpinWinOffset = pSymbols[8].GetSymbolPay(hydraReelSet.GetTotalNumberOfSymbolsOnReels(8)) * GetTotalBetAmount();
			(pSlotCelebrationManager as QuickHitsWBFGFSlotCelebrations).SetFreeSpinOffsetEarly(iFreeSpinWinOffset);
		}

		/// <summary>
		/// Adds two pick-em windows with four prize buttons, Remove, Set and Go, and arms the
		/// free-spin cheat with fixed stops for set 0.
		/// </summary>
		protected override void InitCheatWindow()
		{
			base.InitCheatWindow();
			phantomPrizesCheats.prizes.Clear();
			pCheatWindow.AddPickemCheatWindow();
			pCheatWindow.AddPickemCheatWindow();
			for (int i = 0; i < sCheatText.Length; i++)
			{
				pCheatWindow.AddPickemCheatButton(sCheatText[i], PickemAdd, 0);
			}
			pCheatWindow.AddPickemCheatButton("Remove", Remove, -1, bGreen: true);
			pCheatWindow.AddPickemCheatButton("Set", Set, -1, bGreen: true);
			pCheatWindow.AddPickemCheatButton("Go", Go, -1, bGreen: true);
			int[][][] cheatReelStops = HydraUtil.CreateActiveReelStops(2, 5);
			cheatReelStops[0][0][0] = 13;
			cheatReelStops[0][1][0] = 14;
			cheatReelStops[0][2][0] = 23;
			cheatReelStops[0][3][0] = 21;
			cheatReelStops[0][4][0] = 24;
			pCheatWindow.ActivateFreeSpinCheat(cheatReelStops);
		}

		/// <summary>
		/// Works on window 0 only and stops once a prize is complete. Each prize value can be added
		/// up to three times, and the third one marks it picked and allows Set. E.g. three clicks
		/// on "Locking Wilds" set iPrizePicked to 1.
		/// </summary>
		private void PickemAdd(ButtonEvent e)
		{
			int eventID = e.eventID;
			if (pCheatWindow.GetActiveWindow() != 0 || iPrizePicked != -1)
			{
				return;
			}
			string pickedText = sCheatText[eventID];
			int count = phantomPrizesCheats.prizes.FindAll((PhantomPrize x) => x.iPrizeValue == eventID).Count;
			if (count < 3)
			{
				PhantomPrize item = new PhantomPrize(eventID);
				phantomPrizesCheats.prizes.Add(item);
				pCheatWindow.AddPickemPickedText(pickedText);
				bSetable = false;
			}
			if (count == 2)
			{
				iPrizePicked = eventID;
				pCheatWindow.ToggleButtonGreen(pCheatWindow.GetActiveWindow(), eventID);
				bSetable = true;
			}
		}

		/// <summary>
		/// On window 0 it removes the newest prize and clears the completed pick, and it reverts
		/// the button's green if that value had three entries. On another window it only clears its
		/// text and disallows Set.
		/// </summary>
		protected override void Remove(ButtonEvent e)
		{
			if (pCheatWindow.GetActiveWindow() == 0)
			{
				if (0 < phantomPrizesCheats.prizes.Count)
				{
					iPrizePicked = -1;
					int index = phantomPrizesCheats.prizes.Count - 1;
					int eventID = (int)phantomPrizesCheats.prizes[index].iPrizeValue;
					int count = phantomPrizesCheats.prizes.FindAll((PhantomPrize x) => x.iPrizeValue == eventID).Count;
					if (0 < count)
					{
						phantomPrizesCheats.prizes.RemoveAt(phantomPrizesCheats.prizes.Count - 1);
						pCheatWindow.RemovePickemPickedText();
					}
					if (count == 3)
					{
						pCheatWindow.ToggleButtonGreen(pCheatWindow.GetActiveWindow(), eventID);
					}
				}
			}
			else
			{
				bSetable = false;
				pCheatWindow.RemovePickemPickedText();
			}
		}

		/// <summary>
		/// Needs a prize list already set; it regenerates the bonus stops and starts free spins.
		/// </summary>
		protected void Go(ButtonEvent e)
		{
			if (bSet)
			{
				GenerateCheatToTriggerFreeSpins();
				pCheatWindow.HandleStartFreeSpins(e);
			}
		}

		/// <summary>
		/// Passes the cheat prizes to the math model, which InitPickemBonus reads on the next
		/// pick-em.
		/// </summary>
		protected override void Set(ButtonEvent e)
		{
			if (bSetable)
			{
				(mathModel as QuickHitsWBFGFMathModel).SetCheatList(phantomPrizesCheats);
				bSetable = false;
				bSet = true;
				pCheatWindow.ToggleButtonGreen(0, iPrizePicked);
				ResetCheats();
			}
		}

		private void ResetCheats()
		{
			pCheatWindow.ResetTextOnWindow(0);
		}

		private void SetBonusStops(ButtonEvent e)
		{
			int[][][] cheatReelStops = new int[4][][];
			for (int i = 0; i < cheatReelStops.Length; i++)
			{
				HydraReelSet hydraReelSet = pListReelSets.At(i);
				cheatReelStops[i] = new int[hydraReelSet.GetNumberOfReels()][];
				for (int j = 0; j < cheatReelStops[i].Length; j++)
				{
					HydraSlotReel reel = hydraReelSet.GetReel(j);
					cheatReelStops[i][j] = new int[1];
					cheatReelStops[i][j][0] = reel.GetRandomReelStopForDesiredLandingSymbol(8);
				}
			}
			pCheatWindow.ActivateFreeSpinCheat(cheatReelStops);
		}

		/// <summary>
		/// For each of the four reel sets, gives every reel a random stop that lands symbol 8.
		/// </summary>
		private void GenerateCheatToTriggerFreeSpins()
		{
			int[][][] cheatReelStops = new int[4][][];
			for (int i = 0; i < cheatReelStops.Length; i++)
			{
				HydraReelSet hydraReelSet = pListReelSets.At(i);
				cheatReelStops[i] = new int[hydraReelSet.GetNumberOfReels()][];
				for (int j = 0; j < cheatReelStops[i].Length; j++)
				{
					HydraSlotReel reel = hydraReelSet.GetReel(j);
					cheatReelStops[i][j] = new int[1];
					cheatReelStops[i][j][0] = reel.GetRandomReelStopForDesiredLandingSymbol(8);
				}
			}
			pCheatWindow.ActivateFreeSpinCheat(cheatReelStops);
		}

		public override void SpinActiveReels()
		{
			// The first free spin's first reel spins 1900 ms, other spins 150 ms.
			if (IsDoingFreeSpins && bFirstFreeSpinsSpin)
			{
				fFirstReelSpinDuration = 1900f;
			}
			else
			{
				fFirstReelSpinDuration = 150f;
			}
			base.SpinActiveReels();
		}

		public override bool CollectablesEnabled()
		{
			return true;
		}

		/// <summary>
		/// Sets 1 to 3 are registered with 102, the same ID as the free-spins entry; set 0 has no
		/// bonus ID.
		/// </summary>
		protected override void SetupCollectablesInfo(CollectablesSlotInfo collectableInfo)
		{
			base.SetupCollectablesInfo(collectableInfo);
			collectableInfo.SetReelSetInfo(0, 15);
			collectableInfo.SetReelSetInfo(1, 15, 102);
			collectableInfo.SetReelSetInfo(2, 15, 102);
			collectableInfo.SetReelSetInfo(3, 15, 102);
		}
	}
}
