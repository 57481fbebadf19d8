/*
 * Runs a five-reel, three-row slot game with 243 ways to win. It has one base reel set and five
 * free-spin reel sets, a tree that wilds charge and that can trigger a pick bonus, a card screen
 * that chooses which free-spin set plays, and tall free-spin symbols that expand down their reels.
 * The Init overrides build symbols, reel sets, sprites and celebrations from the asset map and the
 * math model. HandleReelLandedEvent records per-reel landing state that the sound, expansion and
 * queue-building code read later. The two queue builders push BonusInformation entries whose
 * iUniqueID selects the handlers in InitBonus and UpdateBonus, and ResetSpinBasedVariables clears
 * per-spin state before the next spin.
 */
using System.Collections.Generic;

namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.GARRETRA.TreeOfWealthJadeEternity {
	using Unity.IL2CPP.CompilerServices;
#pragma warning disable 0109
	// Turns off the IL2CPP-generated null, array-bounds and divide-by-zero checks for the whole
	// class, so in IL2CPP builds the index ranges noted on the arrays below are not enforced by
	// runtime checks.
	[Il2CppSetOption(Option.NullChecks, false)] [Il2CppSetOption(Option.ArrayBoundsChecks, false)] [Il2CppSetOption(Option.DivideByZeroChecks, false)]
#pragma warning restore 0109
	public partial class TreeOfWealthJadeEternitySlotGame : HydraGARRETRASlotGame {
		/// <summary>
		/// Midpoint of loader coordinate 0, cached in InitCoords; backgrounds are anchored on it
		/// and the per-reel animation sprites start there before they are moved onto a symbol.
		/// </summary>
		private PhantomPoint _CENTER_POINT;
		/// <summary>
		/// _FLOAT0 and _FLOAT1 serve both as fade levels (0 hidden, 1 opaque) and as times. Where a
		/// time is expected, _FLOAT1 is one millisecond, because all queue times here are
		/// PhantomGetTimeMS milliseconds.
		/// </summary>
		private float _FLOAT0;
		private float _FLOAT1 = 1f;
		/// <summary>
		/// One second in the milliseconds used by every queued action in this class.
		/// </summary>
		private float _1SECOND = 1000f;
		/// <summary>
		/// Has no initializer, so it is 0. The symbol-building loops start at this index and
		/// GetFirstSymbolIndex returns it.
		/// </summary>
		private int _SYMBOL_BONUS;
		/// <summary>
		/// Symbol 10. The anyway-pay and expansion code treat it, like the symbol whose ID equals
		/// the active free-spin reel set, as a symbol that expanding symbols may stand in for.
		/// </summary>
		private int _SYMBOL8 = 10;
		private int _SYMBOL_WILD = 11;      //Change to these two value if another golden wild is added
		private int _SYMBOL_WILD_GOLDEN = 12;
		/// <summary>
		/// First ID of the tall expanding symbols. Each free-spin set owns one tall symbol made of
		/// a head and two pieces: 13-15, 16-18, 19-21, 22-24 and 25-27. FindExpandingSymbolID picks
		/// the head for the active set, and any ID at or above 13 counts as part of an expanding
		/// symbol.
		/// </summary>
		private int _EXPANDING_SYM_START = 13;
		private int _iInstaSpinPickID = 1;

		/// <summary>
		/// The setter stores (value % 5) + 1, so a non-negative input lands in 1..5.
		/// UpdateFSTransIn adds 1 through the getter and setter. Starting from 1 it passes 2 and
		/// stores 3, then passes 4 and stores 5, then passes 6 and stores 2.
		/// </summary>
		protected int iInstaSpinPickID {
			get {
				return _iInstaSpinPickID;
			}
			set {
				_iInstaSpinPickID = (value % 5) + 1;
			}
		}

		/// <summary>
		/// Built in InitAssetBundles from the game bundle. Most Init methods read textures,
		/// compositions, samples and loader coordinates from it, so InitAssetBundles must run
		/// before them.
		/// </summary>
		protected TreeOfWealthJadeEternityAssetMap assetMap_TOWJE;
		private HydraVelranexPortraitAssetMap pAssetMap_Velranex;
		/// <summary>
		/// Typed alias of mathModel, assigned in InitReelSets. InitTree, InitPickEM and the landing
		/// code read it, so they depend on InitReelSets having run.
		/// </summary>
		private TreeOfWealthJadeEternityMathModel pMathModel_TOWJE;
		private PhantomSprite pSprite_GameBackGround;

		private PhantomSprite pSprite_GameBackGroundAnimation;
		private PhantomSprite pSprite_GameBKGTopScreen;
		private PhantomSprite[] pSpritesReelDivider;

		private PhantomSprite pSprite_MeterText_Grand;
		private PhantomSprite pSprite_MeterText_Major;
		private PhantomSprite pSprite_MeterText_Minor;
		private PhantomSprite pSprite_MeterText_Mini;
		/// <summary>
		/// Per-reel sprite arrays with one entry per reel index. Each entry comes from its own
		/// clone of a composition, so reels can animate independently.
		/// </summary>
		private PhantomSprite[] pSprite_BonusHitAnims;
		private PhantomSprite[] pSprites_WildCoin;
		private PhantomSprite[] pSprites_WildSymbols;
		private PhantomSprite[] pSprites_WildSymbols_Payline;  // conflict with the wild for base game wild lands
		private PhantomSprite pSprites_WildSymbol_3X;
		private PhantomSprite pSprite_Gold_WildSymbol_Landing;
		/// <summary>
		/// Tints for the background and the reel dividers: one for the base game, one for free
		/// spins and one for the pick bonus. The calibrate methods and the pick bonus switch
		/// between them.
		/// </summary>
		private PhantomColor pColor_BaseGameBgColor;
		private PhantomColor pColor_FreeSpinBgColor;
		private PhantomColor pColor_PickMBgColor;
		/// <summary>
		/// Card chosen on the card screen. It is 1..5 once a card is picked and -1 before that.
		/// GetFreeSpinSetToUse turns it into a reel set ID.
		/// </summary>
		private int m_iUserFGPickIndex = -1;
		/// <summary>
		/// Symbol tables for reel sets 1 to 5, with 28 entries each, indexed by symbol ID.
		/// InitReelSets gives each one to its own reel set.
		/// </summary>
		protected HydraSymbol[] pSymbols_Free_A;
		protected HydraSymbol[] pSymbols_Free_B;
		protected HydraSymbol[] pSymbols_Free_C;
		protected HydraSymbol[] pSymbols_Free_D;
		protected HydraSymbol[] pSymbols_Free_E;
		/// <summary>
		/// Bonus and wild symbols that render on their second layer. RenderGameOverlay draws them
		/// again above the reel effects, and the list is cleared every spin.
		/// </summary>
		private List<HydraSymbol> pList_SymbolsOnOverlayLayer_SecondLayer;
		/// <summary>
		/// Bonus and wild symbols on the free-spin trigger line, gathered by
		/// SetWinningLinesForBonus. InitBonusTriggered animates them for bonus 8.
		/// </summary>
		private List<HydraSymbol> pList_FS_PaylineSymbols;
		/// <summary>
		/// Symbols of the winning line shown most recently. They are kept so the animations added
		/// to them can be cleared before the next line is shown.
		/// </summary>
		private List<HydraSymbol> ListOfWiningSymbols;
		/// <summary>
		/// Incremented once per wild or golden wild in rows 1-3 as the reels land. A nonzero count
		/// queues the wild delay bonus, and getWildDelayTransOutDuration scales with it during
		/// skill stops.
		/// </summary>
		private int numberOfWildsLanded;
		private bool isComingOutOfFS; //Helps with the free spin number counter being updated during skillstop sequence instead of before the animation of all the wins are shown
		/// <summary>
		/// Trigger line stored when free spins are queued. InitFreeSpinsTriggered shows it on the
		/// base set, and it is dropped on the first reset after free spins end.
		/// </summary>
		private WinningLineInfo pFSWinningLine;
		private bool bRetriggered; //To help avoid showing both the regular 'retrigger' and other retrigger messages
		/// <summary>
		/// Result of SetWillWeTriggerPickem for the current spin. ShouldWeTriggerPickem returns it
		/// so that the tree-charged and pick bonuses get queued.
		/// </summary>
		protected bool bTriggerPickem;
		/// <summary>
		/// Set when three or more leading reels hold a bonus or a wild.
		/// HaveFreeSpinsConditionsBeenMet returns it, and HandlePickCardClick clears it once a card
		/// is chosen.
		/// </summary>
		protected bool bWillWeTrigerFreespins;
		/// <summary>
		/// Set when the last reel lands while expanding symbols were found, and cleared each spin.
		/// TriggerFeatureExpandingSymbol reads it to queue the expansion delay bonus.
		/// </summary>
		private bool bTriggerExpandingSymbol;
		/// <summary>
		/// Guards against a second card pick on the card screen. ResetPickCardGame clears it when
		/// free spins are calibrated.
		/// </summary>
		private bool isPicked;
		/// <summary>
		/// Per-reel landing flags from HandleReelLandedEvent that PlayLandingSounds uses to pick a
		/// sample. A gong flag marks a reel that extends the run of bonus or wild reels from reel
		/// 0. The bPlayBonusCoinTrig array below marks a reel that holds a wild.
		/// </summary>
		protected bool[] bPlayGongTrig;
		/// <summary>
		/// Counters reset on each reel landing and each shown winning line. HandleShowWinningLine
		/// fills them with the wilds and bonus-type symbols of the current line.
		/// </summary>
		private int iSym_Wild;
		private int iSym_Bonus;
		private PhantomSprite ExSprite1 = new PhantomSprite();
		private PhantomSprite ExSprite2 = new PhantomSprite();
		private PhantomSprite ExSprite3 = new PhantomSprite();
		private PhantomSprite ExSprite_Particle1 = new PhantomSprite();
		private PhantomSprite ExSprite_Particle2 = new PhantomSprite();
		private PhantomSprite ExSprite_Particle3 = new PhantomSprite();
		/// <summary>
		/// Count made in SetupPostSpinVariables of wild or bonus IDs at the stops just after each
		/// reel's final stop. PlayLandingSounds switches to the gong path when it reaches 3.
		/// </summary>
		protected int iWildCountBeforeReelsLand;
		protected int iNumBonusSymbolsLanded;
		/// <summary>
		/// Reel currently being evaluated by the anyway-pay code. GetWildSymbol reads it, so it
		/// must be set for a reel before the wild count for that reel is taken.
		/// </summary>
		private int iCurrentReelId;
		/// <summary>
		/// Jackpot multipliers from the math model: 0 mini, 1 minor, 2 major, 3 grand and 4 the
		/// coins prize. Each one is multiplied by the bet per line for display and for payment.
		/// </summary>
		private int[] i64ProgressiveMultipliers;
		private int iTotalConsecutiveBonusSymbol;
		/// <summary>
		/// Card-screen step: 0 when triggered, 1 while waiting for a pick, 2 after a pick while a
		/// short timer runs, and 5 once CheckPayoutStatus has been called.
		/// </summary>
		private int iBonusSubstate;
		/// <summary>
		/// Row shift of an expanded reel. InitExPandingDelay sets it, and the pay code reloads it
		/// for each reel from that reel's iShiftedCount.
		/// </summary>
		private int iXpandedPositions;
		/// <summary>
		/// Next entry of symExpanded that SetRevealingSymbol will set. It restarts at 0 every spin.
		/// </summary>
		private int symIndeex;
		private PhantomSprite pSprite_Sounds;
		/// <summary>
		/// Empty sprites used only as timers. A dummy action is queued on one of them, and an
		/// Update method polls ActionsComplete to decide when a bonus step may end.
		/// </summary>
		private PhantomSprite pSprite_FSTrigger_Timer;
		private PhantomSprite pSprite_BonusTimer;
		/// <summary>
		/// Charge meter on the left of the screen. Each wild reel adds a charge, and the tree is
		/// emptied after the pick bonus pays.
		/// </summary>
		private TreeOfWealthJadeEternityTree pTree;
		/// <summary>
		/// Developer toggle that makes GetBatsFlyPerFill return 1 instead of 5.
		/// </summary>
		private bool bCheatQuickPotFill = false;
		protected bool[] bPlayBonusCoinTrig;
		private PhantomSprite pSprite_DummyAction;
		/// <summary>
		/// Timer for the wild delay and tree-charged steps. AreAnyReelsSpinning treats unfinished
		/// actions on it as reels still spinning.
		/// </summary>
		private PhantomSprite pSprite_Dummy_WildDelay;
		private PhantomSprite pickem_Cards;
		private PhantomSprite pickem_Cards_Bg;
		/// <summary>
		/// Five card hit areas, one per card index, read from loader rects 72 down to 68.
		/// </summary>
		private PhantomRect[] picCard_ClickRects;
		private PhantomSprite[] pickem_CardClickGlows;
		private PhantomSprite[] pickem_Card_BlackOverlay;
		private TreeOfWealthJadeEternityBabyPickem pickEm_TOWJE;
		/// <summary>
		/// Set when a tall symbol is revealed in place instead of by shifting the reel. Until it is
		/// set, RenderSymbolOverlayLayer skips drawing the hidden pieces above the window.
		/// </summary>
		private bool bTriggerReveal;
		/// <summary>
		/// Amount subtracted from an entry of symOffSet on each clipped draw during a reveal.
		/// </summary>
		private float expandOffset;
		private float[] symOffSet;  // will only get used by the function which expands the symbols - This should almost be a local var than a field.
		private bool[] symExpanded; // will only get used by the function which expands the symbols
		private bool bExpandingSymbolExists;
		/// <summary>
		/// Whether reels 1, 2 and 3 (entries 0-2) may expand this spin. InitExPandingDelay computes
		/// it and ResetExpandingReels clears it.
		/// </summary>
		private bool[] bCanSymbolExpand;
		/// <summary>
		/// Head ID of the active set's tall symbol, from FindExpandingSymbolID. It is -1 until the
		/// first free-spin lookup and keeps its last value in the base game.
		/// </summary>
		private int iExpandingSymID;
		/// <summary>
		/// Expanding symbols and the neighbours they displace, gathered by SetExpandingSymbols. The
		/// list below holds their positions entry for entry, and both lists go to the payline
		/// renderer when the last reel lands.
		/// </summary>
		private List<HydraSymbol> pList_ExpandingSymbols;
		private List<SlotSymbolPosition> pList_ExpandingSymbols_Pos;
		/// <summary>
		/// Developer cheat state: a forced pick trigger, a forced prize index (-1 for none, 0-4
		/// into sCheatPickemPrizeTexts) and the indices of the cheat window buttons whose colour
		/// and label follow that state.
		/// </summary>
		protected bool bCheatPickemConditionsBeenMet = false;
		protected int iCheatPickemPrize = -1;
		protected int iCheatPickemButtonIdx;
		protected int iCheatPickemPrizeButtonIdx;
		protected int iCheatQuickPotFillButtonIdx;
		private int iShowPickCheatId;
		private bool bIsShowPickEnabled = true;
		protected string[] sCheatPickemPrizeTexts = new string[] { "MINI", "MINOR", "MAJOR", "GRAND", "COINS" };

		/// <summary>
		/// Only the reel cursor is set here. All other state is built by the Init overrides.
		/// </summary>
		public TreeOfWealthJadeEternitySlotGame(): base() {
			iCurrentReelId = 0;
        }

		public override void InitPreAssetVariables() {
			base.InitPreAssetVariables();
			// Sets the animation length used for symbols during winning-line display to 1000 ms.
			WinningLineInfo.fDefaultAnimationDurationForSymbols =1000f;
            // 243 is 3 rows to the power of 5 reels, the number of left-to-right ways. The bet
            // count is set to match.
            m_iNumberOfPaylines = 243;
            m_iPaylinesBetCount = m_iNumberOfPaylines;
			m_iBetPerLine = SlotGame.CONFIG_defaultBetPerLine;
			ListOfWiningSymbols = new List<HydraSymbol>();
			// One landing flag per reel, cleared in ResetSpinBasedVariables.
			bPlayGongTrig = new bool[NUMBER_OF_REELS];
			bPlayBonusCoinTrig = new bool[NUMBER_OF_REELS];
			// Six offsets and six flags for the clipped reveal. RenderExpandingSymbol uses even
			// offsets for row -1 pieces and odd offsets for other pieces on reels 1-3.
			symOffSet = new float[6];
            iSym_Wild = 0;
            iSym_Bonus = 0;
			// Five card slots indexed 0 to 4, one per reel. InitPickCards, UpdateFSTransIn and the
			// update and render loops all index them by reel.
			pickem_Card_BlackOverlay = new PhantomSprite[4 + 1];
			pickem_CardClickGlows = new PhantomSprite[4 + 1];
			picCard_ClickRects = new PhantomRect[4 + 1];
			symExpanded = new bool[6];
			// Colors the Base Game Reel Rectangles from the Paytable
			pColor_BaseGameBgColor = new PhantomColor (0x00 / 255f, 0xa7 / 255f, 0x66 / 255f, 1f);
			// Color to Change to when Bonus Sequence Begins
			pColor_FreeSpinBgColor = new PhantomColor (0xFB / 255f, 0x32 / 255f, 0x4A / 255f, 1f);
			pColor_PickMBgColor = new PhantomColor (0x8C / 255f, 0x04 / 255f, 0x71 / 255f, 1f);
			pSprite_DummyAction = new PhantomSprite ();
			pSprite_Dummy_WildDelay = new PhantomSprite ();
			// Five jackpot slots, filled from the model in InitPostAssetVariables.
			i64ProgressiveMultipliers = new int[5];
			pList_SymbolsOnOverlayLayer_SecondLayer = new List<HydraSymbol> ();
			pList_ExpandingSymbols = new List<HydraSymbol> ();
			pList_ExpandingSymbols_Pos = new List<SlotSymbolPosition> ();
			pList_FS_PaylineSymbols = new List<HydraSymbol> ();
			bExpandingSymbolExists = false;
			// One expansion flag for each of reels 1 to 3.
			bCanSymbolExpand = new bool[3];
			// -1 means that no free-spin set has chosen a head yet.
			iExpandingSymID = -1;
			bTriggerExpandingSymbol = false;
        }

		/// <summary>
		/// Both bundles are looked up by key, and a missing key makes the Dictionary indexer throw
		/// KeyNotFoundException.
		/// </summary>
		public override void InitAssetBundles (Dictionary<string, PhantomAssetBundle> pLoadedBundles, int stageWidth, int stageHeight) {
			base.InitAssetBundles (pLoadedBundles, stageWidth, stageHeight);
			assetMap_TOWJE = new TreeOfWealthJadeEternityAssetMap (pLoadedBundles["TreeOfWealth_JadeEternity.unity3d"], stageWidth, stageHeight);
			pAssetMap_Velranex = new HydraVelranexPortraitAssetMap (pLoadedBundles["VelranexPortrait.unity3d"], stageWidth, stageHeight);
		}

		public override PhantomSample GetIntroMusic() {
			return assetMap_TOWJE.sample_TOWJE_GameIntro;
		}

		/// <summary>
		/// Caches midpoint 0 after the base coordinates are set up. Sprites built later in
		/// InitPhantomSprites are anchored on it.
		/// </summary>
		protected override void InitCoords() {
			base.InitCoords();
			_CENTER_POINT = assetMap_TOWJE.pCoords_Loader.GetMidPoint(0);
		}

		/// <summary>
		/// The model needs its loader and InitMathVars before GetHydraSymbolPayArray is called.
		/// iSymbolPay then holds the model's table, indexed [symbol][number of matching reels - 1].
		/// </summary>
		public override void InitMathModel() {
			base.InitMathModel();
			mathModel = new TreeOfWealthJadeEternityMathModel();

			(mathModel as TreeOfWealthJadeEternityMathModel).SetMathLoader(assetMap_TOWJE.pMath_Loader);
			(mathModel as TreeOfWealthJadeEternityMathModel).InitMathVars();

			iSymbolPay = new int[28][];
			for (int i = 0; i < 28; i++)
				iSymbolPay[i] = new int[5];

			iSymbolPay = ((mathModel as TreeOfWealthJadeEternityMathModel).GetHydraSymbolPayArray());
		}

		public override void InitPhantomSprites() {
			base.InitPhantomSprites();
			InitBackGrounds();
			InitReelDivider();
			pSprite_Sounds = new PhantomSprite();
			InitAnimSymbolSprites();
			InitAllTimers();
			InitPickCards();
			// InitTree and InitPickEM read pMathModel_TOWJE, which is only assigned in
			// InitReelSets.
			InitTree();
			InitPickEM();
        }

		/// <summary>
		/// Builds four dividers for the gaps between the five reels, from loader point 46 for
		/// divider 0 down to point 43 for divider 3. All start in the base colour, which
		/// CalibrateFreeSpins and CalibrateNormalSpins swap.
		/// </summary>
		public void InitReelDivider(){
			int i =0;
			pSpritesReelDivider = new PhantomSprite[NUMBER_OF_REELS-1];
			pSpritesReelDivider[0] = PhantomSpriteFactory.CreateTextureSprite(assetMap_TOWJE.pTextureReelDivider, assetMap_TOWJE.pCoords_Loader.GetMidPoint(46),1f);
			pSpritesReelDivider[1] = PhantomSpriteFactory.CreateTextureSprite(assetMap_TOWJE.pTextureReelDivider,assetMap_TOWJE.pCoords_Loader.GetMidPoint(45),1f);
			pSpritesReelDivider[2] = PhantomSpriteFactory.CreateTextureSprite(assetMap_TOWJE.pTextureReelDivider, assetMap_TOWJE.pCoords_Loader.GetMidPoint(44),1f);
			pSpritesReelDivider[3] = PhantomSpriteFactory.CreateTextureSprite(assetMap_TOWJE.pTextureReelDivider, assetMap_TOWJE.pCoords_Loader.GetMidPoint(43),1f);
			for(i=0;i<pSpritesReelDivider.Length;i++){
				pSpritesReelDivider[i].SetColor(pColor_BaseGameBgColor);
			}
		}

		public void InitBackGrounds() {
			pSprite_GameBackGround = PhantomSpriteFactory.CreateAnimatingAECompSprite(assetMap_TOWJE.aeComp_GameBkg, _CENTER_POINT,1f);
			pSprite_GameBackGround.SetColor(pColor_BaseGameBgColor);
			pSprite_GameBKGTopScreen = PhantomSpriteFactory.CreateAnimatingAECompSprite(assetMap_TOWJE.aeComp_TopScreenBkg, _CENTER_POINT,1f);
			// Only the animated background gets a cloned composition and is started here.
			pSprite_GameBackGroundAnimation = PhantomSpriteFactory.CreateAnimatingAECompSprite(assetMap_TOWJE.aeComp_AnimBkg.Clone(), _CENTER_POINT,1f);
			pSprite_GameBackGroundAnimation.StartAnimation();
			
			// Each meter text is centered on its loader rect (47 grand, 48 major, 49 minor, 50
			// mini) and kept within that rect's width. ChangeJackpotMeterTexts fills in the text
			// later.
			pSprite_MeterText_Grand = PhantomSpriteFactory.CreateFontSprite(assetMap_TOWJE.pFont_Grand_MajorMeter, assetMap_TOWJE.pCoords_Loader.GetRect(47).Center(), _FLOAT1, "", _FLOAT1);
			pSprite_MeterText_Major = PhantomSpriteFactory.CreateFontSprite(assetMap_TOWJE.pFont_MajorMeter, assetMap_TOWJE.pCoords_Loader.GetRect(48).Center(),_FLOAT1, "", _FLOAT1);
			pSprite_MeterText_Minor = PhantomSpriteFactory.CreateFontSprite(assetMap_TOWJE.pFont_Minor_MiniMeter, assetMap_TOWJE.pCoords_Loader.GetRect(49).Center(), _FLOAT1, "", _FLOAT1);
			pSprite_MeterText_Mini = PhantomSpriteFactory.CreateFontSprite(assetMap_TOWJE.pFont_Minor_MiniMeter, assetMap_TOWJE.pCoords_Loader.GetRect(50).Center(), _FLOAT1, "", _FLOAT1);
			pSprite_MeterText_Grand.SetDrawWithinWidth(assetMap_TOWJE.pCoords_Loader.GetRect(47).w);
			pSprite_MeterText_Major.SetDrawWithinWidth(assetMap_TOWJE.pCoords_Loader.GetRect(48).w);
			pSprite_MeterText_Minor.SetDrawWithinWidth(assetMap_TOWJE.pCoords_Loader.GetRect(49).w);
			pSprite_MeterText_Mini.SetDrawWithinWidth(assetMap_TOWJE.pCoords_Loader.GetRect(50).w);
		}

		public void InitAnimSymbolSprites() {
			int i = 0;
			pSprite_BonusHitAnims = new PhantomSprite[NUMBER_OF_REELS];
			pSprites_WildSymbols = new PhantomSprite[NUMBER_OF_REELS];
			pSprites_WildSymbols_Payline = new PhantomSprite[NUMBER_OF_REELS];
            pSprites_WildSymbol_3X  = new PhantomSprite();
			// Three particle systems, one for each expanding reel 1-3, each made from its own
			// clone.
			ExSprite_Particle1.CreateFromParticleSystem(assetMap_TOWJE.pParticle_ExpandinfgSymbol.Clone());
			ExSprite_Particle2.CreateFromParticleSystem(assetMap_TOWJE.pParticle_ExpandinfgSymbol.Clone());
			ExSprite_Particle3.CreateFromParticleSystem(assetMap_TOWJE.pParticle_ExpandinfgSymbol.Clone());
			// ExSprite1-3 play the expansion effect on reels 1, 2 and 3. Each is placed at loader
			// point 7, 6 or 5 and hidden, has composition layers 3-5 tinted with the free-spin
			// colour, and has layer 6 replaced by that reel's particle sprite.
			ExSprite1 = PhantomSpriteFactory.CreateAnimatingAECompSprite(assetMap_TOWJE.aeComp_Extended_Sym.Clone(), assetMap_TOWJE.pCoords_Loader.GetMidPoint(7), 0f);
			ExSprite1.SetFadeLevel(0f);
			ExSprite1.GetAEComp().GetLayer(3).SetColorForLayer(pColor_FreeSpinBgColor);
			ExSprite1.GetAEComp().GetLayer(4).SetColorForLayer(pColor_FreeSpinBgColor);
			ExSprite1.GetAEComp().GetLayer(5).SetColorForLayer(pColor_FreeSpinBgColor);
			ExSprite1.GetAEComp().ReplaceLayerWithPhantomSprite(6, ExSprite_Particle1, true);
			ExSprite2 = PhantomSpriteFactory.CreateAnimatingAECompSprite(assetMap_TOWJE.aeComp_Extended_Sym.Clone(), assetMap_TOWJE.pCoords_Loader.GetMidPoint(6), 0f);
			ExSprite2.SetFadeLevel(0f);
			ExSprite2.GetAEComp().GetLayer(3).SetColorForLayer(pColor_FreeSpinBgColor);
			ExSprite2.GetAEComp().GetLayer(4).SetColorForLayer(pColor_FreeSpinBgColor);
			ExSprite2.GetAEComp().GetLayer(5).SetColorForLayer(pColor_FreeSpinBgColor);
			ExSprite2.GetAEComp().ReplaceLayerWithPhantomSprite(6, ExSprite_Particle2, true);
			ExSprite3 = PhantomSpriteFactory.CreateAnimatingAECompSprite(assetMap_TOWJE.aeComp_Extended_Sym.Clone(), assetMap_TOWJE.pCoords_Loader.GetMidPoint(5), 0f);
			ExSprite3.SetFadeLevel(0f);
			ExSprite3.GetAEComp().GetLayer(3).SetColorForLayer(pColor_FreeSpinBgColor);
			ExSprite3.GetAEComp().GetLayer(4).SetColorForLayer(pColor_FreeSpinBgColor);
			ExSprite3.GetAEComp().GetLayer(5).SetColorForLayer(pColor_FreeSpinBgColor);
			ExSprite3.GetAEComp().ReplaceLayerWithPhantomSprite(6, ExSprite_Particle3, true);
			expandOffset = 0f;
			// Every reel gets its own scatter-hit sprite, hidden until ShowBonusSprite moves it
			// onto a symbol and fades it in.
			for (i = 0; i < pSprite_BonusHitAnims.Length; i++) {
				// Symbol X Animations
				pSprite_BonusHitAnims [i] = PhantomSpriteFactory.CreateAnimatingAECompSprite (assetMap_TOWJE.aeComp_Sym_Scatter.Clone (), _CENTER_POINT, 0f);
				pSprite_BonusHitAnims [i].SetFadeLevel (0f);
			}
			
			// Landing and payline wild sprites for every reel. On reel 2 in the base game, the
			// golden landing sprite and the 3X sprite created below are used instead.
			for (i = 0; i < pSprites_WildSymbols.Length; i++) {
				// Symbol X Animations
				pSprites_WildSymbols [i] = PhantomSpriteFactory.CreateAnimatingAECompSprite (assetMap_TOWJE.aeComp_Sym_WildLanding.Clone (), _CENTER_POINT, 0f);
				pSprites_WildSymbols [i].SetFadeLevel (0f);
				pSprites_WildSymbols_Payline [i] = PhantomSpriteFactory.CreateAnimatingAECompSprite (assetMap_TOWJE.aeComp_SymWildRedSparkle.Clone (), _CENTER_POINT, 0f);
				pSprites_WildSymbols_Payline [i].SetFadeLevel (0f);
			}
			
			pSprite_Gold_WildSymbol_Landing = PhantomSpriteFactory.CreateAnimatingAECompSprite (assetMap_TOWJE.aeComp_SymWildGoldLanding.Clone (), _CENTER_POINT, 0f);
			pSprites_WildSymbol_3X = PhantomSpriteFactory.CreateAnimatingAECompSprite(assetMap_TOWJE.aeComp_SymGold_x3.Clone(),_CENTER_POINT,0f);
            pSprites_WildSymbol_3X.SetFadeLevel(0f);
			// One coin-travel sprite per reel, started hidden. PlayWildLandingAnimations flies it
			// from a wild to the tree.
			pSprites_WildCoin = new PhantomSprite[NUMBER_OF_REELS];
			for(i = 0; i < pSprites_WildCoin.Length; i++){
				// Symbol X Animations
				pSprites_WildCoin[i] = PhantomSpriteFactory.CreateAnimatingAECompSprite(assetMap_TOWJE.aeComp_Sym_WildCoinsTravel.Clone(), _CENTER_POINT, 0f);
				pSprites_WildCoin[i].SetFadeLevel(_FLOAT0);
			}
        }

		public void InitAllTimers() {
			pSprite_BonusTimer = new PhantomSprite();
			pSprite_FSTrigger_Timer = new PhantomSprite();
		}

		public void InitPickCards() {
			int i = 0;
			pickem_Cards_Bg = PhantomSpriteFactory.CreateAnimatingAECompSprite(assetMap_TOWJE.aeComp_PickCardBkG, assetMap_TOWJE.pCoords_Loader.GetMidPoint(3),_FLOAT1);
			pickem_Cards_Bg.SetFadeLevel(_FLOAT0);
			pickem_Cards = PhantomSpriteFactory.CreateAnimatingAECompSprite(assetMap_TOWJE.aeComp_PickCardFrG.Clone(), assetMap_TOWJE.pCoords_Loader.GetMidPoint(3),_FLOAT1);
			pickem_Cards.SetFadeLevel(_FLOAT0);
			// Card index 0 takes the rightmost-numbered rect, 72, and card 4 takes rect 68.
			picCard_ClickRects [0] = assetMap_TOWJE.pCoords_Loader.GetRect (72);
			picCard_ClickRects [1] = assetMap_TOWJE.pCoords_Loader.GetRect (71);
			picCard_ClickRects [2] = assetMap_TOWJE.pCoords_Loader.GetRect (70);
			picCard_ClickRects [3] = assetMap_TOWJE.pCoords_Loader.GetRect (69);
			picCard_ClickRects [4] = assetMap_TOWJE.pCoords_Loader.GetRect (68);
			// The loop writes slot i - 1 for i from 1 to NUMBER_OF_REELS, so the reel count cannot
			// exceed the five slots allocated in InitPreAssetVariables. Black overlays are drawn
			// at double scale, and overlays and glows both start hidden.
			for (i = 1; i < NUMBER_OF_REELS+1; i++) {
				pickem_Card_BlackOverlay [i - 1] = PhantomSpriteFactory.CreateTextureSprite (assetMap_TOWJE.pTexturePickCardBlackBox, picCard_ClickRects [i - 1].Center (),_FLOAT1);
				pickem_Card_BlackOverlay [i - 1].SetScale (2f);
				pickem_Card_BlackOverlay [i - 1].SetFadeLevel(_FLOAT0);
				pickem_CardClickGlows [i - 1] = PhantomSpriteFactory.CreateAnimatingAECompSprite (assetMap_TOWJE.aeComp_PickCardGlow.Clone (), picCard_ClickRects [i - 1].Center (),_FLOAT1);
				pickem_CardClickGlows [i - 1].SetFadeLevel(_FLOAT0);
			}
			// The glow layers are numbered in reverse: layer 43 holds glow 4 and layer 47 holds
			// glow 0. HandlePickCardClick enables the layers by the same mapping (index 0 to layer
			// 47), so both mappings must change together.
			pickem_Cards.GetAEComp().ReplaceLayerWithPhantomSprite(43, pickem_CardClickGlows[4],false);
			pickem_Cards.GetAEComp().ReplaceLayerWithPhantomSprite(44, pickem_CardClickGlows[3],false);
			pickem_Cards.GetAEComp().ReplaceLayerWithPhantomSprite(45, pickem_CardClickGlows[2],false);
			pickem_Cards.GetAEComp().ReplaceLayerWithPhantomSprite(46, pickem_CardClickGlows[1],false);
			pickem_Cards.GetAEComp().ReplaceLayerWithPhantomSprite(47, pickem_CardClickGlows[0],false);
		}

		/// <summary>
		/// Needs the coins per charge and the tree capacity from pMathModel_TOWJE, so InitReelSets
		/// must have assigned it first.
		/// </summary>
		public void InitTree() {
			//Init for left side of Game Screen - Phantom Sprite, Data Driven Text Sprites
			pTree = new TreeOfWealthJadeEternityTree(assetMap_TOWJE, pMathModel_TOWJE.getCoinsPerCharge(), pMathModel_TOWJE.getTreeCoinsCapacity());
		}
		/// <summary>
		/// The pick bonus receives both asset maps, the model alias and the instant-spin setting as
		/// it stands at this call.
		/// </summary>
		public void InitPickEM() {

			pickEm_TOWJE = new TreeOfWealthJadeEternityBabyPickem(assetMap_TOWJE, assetMap_HydraBase, pMathModel_TOWJE, bInstaSpinsEnabled);

		}

		public override void InitCelebrations() {
			base.InitCelebrations();

			// Instantiate Cel Manager
			pSlotCelebrationManager = new TreeOfWealthJadeEternityCelebrations(ShowAsCash, true);

			// Instantiate Sound Sample
			PhantomSample[] pSamples_Bangups;
			// The eighteen bang-up samples are copied one by one. Index 17 is also passed below as
			// the big-win sample.
			pSamples_Bangups = new PhantomSample[18];
			pSamples_Bangups[0] = assetMap_TOWJE.pSamples_Bangups[0];
			pSamples_Bangups[1] = assetMap_TOWJE.pSamples_Bangups[1];
			pSamples_Bangups[2] = assetMap_TOWJE.pSamples_Bangups[2];
			pSamples_Bangups[3] = assetMap_TOWJE.pSamples_Bangups[3];
			pSamples_Bangups[4] = assetMap_TOWJE.pSamples_Bangups[4];
			pSamples_Bangups[5] = assetMap_TOWJE.pSamples_Bangups[5];
			pSamples_Bangups[6] = assetMap_TOWJE.pSamples_Bangups[6];
			pSamples_Bangups[7] = assetMap_TOWJE.pSamples_Bangups[7];
			pSamples_Bangups[8] = assetMap_TOWJE.pSamples_Bangups[8];
			pSamples_Bangups[9] = assetMap_TOWJE.pSamples_Bangups[9];
			pSamples_Bangups[10] = assetMap_TOWJE.pSamples_Bangups[10];
			pSamples_Bangups[11] = assetMap_TOWJE.pSamples_Bangups[11];
			pSamples_Bangups[12] = assetMap_TOWJE.pSamples_Bangups[12];
			pSamples_Bangups[13] = assetMap_TOWJE.pSamples_Bangups[13];
			pSamples_Bangups[14] = assetMap_TOWJE.pSamples_Bangups[14];
			pSamples_Bangups[15] = assetMap_TOWJE.pSamples_Bangups[15];
			pSamples_Bangups[16] = assetMap_TOWJE.pSamples_Bangups[16];
			pSamples_Bangups[17] = assetMap_TOWJE.pSamples_Bangups[17];

			PhantomSample[] pSamples_Bangups_Features;
			// Four feature bang-ups from the increment samples and four stingers from the snap
			// samples, handed to the celebration manager below.
			pSamples_Bangups_Features = new PhantomSample[4];
			pSamples_Bangups_Features[0] = assetMap_TOWJE.pSamples_fx_win_increment[0];
			pSamples_Bangups_Features[1] = assetMap_TOWJE.pSamples_fx_win_increment[1];
			pSamples_Bangups_Features[2] = assetMap_TOWJE.pSamples_fx_win_increment[2];
			pSamples_Bangups_Features[3] = assetMap_TOWJE.pSamples_fx_win_increment[3];

			PhantomSample[] pSamples_Feature_Stingers;
			pSamples_Feature_Stingers = new PhantomSample[4];
			pSamples_Feature_Stingers[0] = assetMap_TOWJE.pSamples_fx_win_increment_Snap[0];
			pSamples_Feature_Stingers[1] = assetMap_TOWJE.pSamples_fx_win_increment_Snap[1];
			pSamples_Feature_Stingers[2] = assetMap_TOWJE.pSamples_fx_win_increment_Snap[2];
			pSamples_Feature_Stingers[3] = assetMap_TOWJE.pSamples_fx_win_increment_Snap[3];
			pSlotCelebrationManager.SetAllowBangUpIndexToChangeBecauseOfBetLevel(false);

			// Init Sounds
			pSlotCelebrationManager.InitBaseSamples(pSamples_Bangups, null);
			// The free-spin music is set on the manager. InitFSTransIn starts it, and
			// CalibrateNormalSpins and InitFSTransOut stop or fade it.
			pSlotCelebrationManager.SetFreeSpinsMusic(assetMap_TOWJE.sample_music_feature_jade_eternity);
			
			// Init Particles
			pSlotCelebrationManager.AddMainParticleSystem(pAssetMap_Velranex.particle_GlowCoins, 1);
			// Main particle system 1 is set to loop with a 2500 delay and to be force-stopped.
			pSlotCelebrationManager.SetMainAreaParticleSystemToLoopWithDelay(1, true, 2500, null);
			pSlotCelebrationManager.SetForceStopLoopingParticleSample(true, 1);

			(pSlotCelebrationManager as TreeOfWealthJadeEternityCelebrations).SetBangups(pSamples_Bangups);
			(pSlotCelebrationManager as TreeOfWealthJadeEternityCelebrations).SetFeatureBangups(pSamples_Bangups_Features);
			(pSlotCelebrationManager as TreeOfWealthJadeEternityCelebrations).SetBigWinSample(assetMap_TOWJE.pSamples_Bangups[17]);
			(pSlotCelebrationManager as TreeOfWealthJadeEternityCelebrations).SetFeatureStingers (pSamples_Feature_Stingers);
		}

		protected override void InitSymbolLists() {
			base.InitSymbolLists();
			int i = 0;
			// Every symbol in all six tables is sized from loader rect 38.
			PhantomRect symbol_designed_rect = assetMap_TOWJE.pCoords_Loader.GetRect(38);
			// Six tables of 28 symbols each: the base game, then free-spin sets A to E for reel
			// sets 1 to 5.
			pSymbols_Main = new HydraSymbol[28];
			pSymbols_Free_A = new HydraSymbol[28];
			pSymbols_Free_B = new HydraSymbol[28];
			pSymbols_Free_C = new HydraSymbol[28];
			pSymbols_Free_D = new HydraSymbol[28];
			pSymbols_Free_E = new HydraSymbol[28];
			#region Base Game Symbols
			// Builds every index from 0 to 27. Bonus, wild and golden wild also render on their
			// second layer, which HandleReelLandedEvent checks to copy them to the overlay list.
			// Animation starts off for all symbols and is turned back on below only for the
			// special ones.
			for (i = _SYMBOL_BONUS; i < 28; i++) {
                if (i == _SYMBOL_BONUS) {
                    pSymbols_Main[i] = new HydraSymbol(i, assetMap_TOWJE.pAnimTilemaps_Main[i], symbol_designed_rect.w, symbol_designed_rect.h);
                    pSymbols_Main[i].SetRenderBehavior(true, true);
                    pSymbols_Main[i].SetSymbolPay(((mathModel as TreeOfWealthJadeEternityMathModel).GetHydraSymbolPays(i)));
                }
                else if (i == _SYMBOL_WILD) {
                    pSymbols_Main[i] = new HydraSymbol(i, assetMap_TOWJE.pAnimTilemaps_Main[i], symbol_designed_rect.w, symbol_designed_rect.h);
                    pSymbols_Main[i].SetRenderBehavior(true, true);
                    pSymbols_Main[i].SetSymbolPay(((mathModel as TreeOfWealthJadeEternityMathModel).GetHydraSymbolPays(i)));
                }
				else if (i == _SYMBOL_WILD_GOLDEN) {
                    pSymbols_Main[i] = new HydraSymbol(i, assetMap_TOWJE.pAnimTilemaps_Main[i], symbol_designed_rect.w, symbol_designed_rect.h);
                    pSymbols_Main[i].SetRenderBehavior(true, true);
                    pSymbols_Main[i].SetSymbolPay(((mathModel as TreeOfWealthJadeEternityMathModel).GetHydraSymbolPays(i)));
                }
				else {
                    pSymbols_Main[i] = new HydraSymbol(i, assetMap_TOWJE.pAnimTilemaps_Main[i], symbol_designed_rect.w, symbol_designed_rect.h);
                    pSymbols_Main[i].SetSymbolPay(((mathModel as TreeOfWealthJadeEternityMathModel).GetHydraSymbolPays(i)));
                }
                pSymbols_Main[i].SetAnimationEnabled(false);
            }
			// The plain wild substitutes, animates, and counts as both bonus and scatter. Its
			// animation length comes from the red sparkle composition that the payline display
			// plays.
			pSymbols_Main[_SYMBOL_WILD].SetWildBehavior(true, true);
			pSymbols_Main[_SYMBOL_WILD].SetAnimationEnabled(true);
			pSymbols_Main[_SYMBOL_WILD].SetIsBonusSymbol(true);
			pSymbols_Main[_SYMBOL_WILD].SetIsScatterSymbol(true);
			pSymbols_Main[_SYMBOL_WILD].SetRenderBehavior(true, true);
			pSymbols_Main[_SYMBOL_WILD].SetAnimationDuration (assetMap_TOWJE.aeComp_SymWildRedSparkle.GetAnimationDuration (-1, -1));
			// The golden wild has its second wild flag off, unlike the plain wild, and carries the
			// model's special multiplier. Its animation length comes from the x3 composition.
			pSymbols_Main[_SYMBOL_WILD_GOLDEN].SetWildBehavior(true, false);
			pSymbols_Main[_SYMBOL_WILD_GOLDEN].SetAnimationEnabled(true);
			pSymbols_Main[_SYMBOL_WILD_GOLDEN].SetIsBonusSymbol(true);
			pSymbols_Main[_SYMBOL_WILD_GOLDEN].SetIsScatterSymbol(true);
			pSymbols_Main[_SYMBOL_WILD_GOLDEN].SetRenderBehavior(true, true);
			pSymbols_Main[_SYMBOL_WILD_GOLDEN].SetWildOnlyMultiplierBehavior((mathModel as TreeOfWealthJadeEternityMathModel).GetSplWildMultiplier(), true);
			pSymbols_Main[_SYMBOL_WILD_GOLDEN].SetAnimationDuration (assetMap_TOWJE.aeComp_SymGold_x3.GetAnimationDuration (-1, -1));
			// The bonus symbol is set as a non-wild with the second wild flag on, scatter counting
			// on and the rule that counted scatters must be on adjacent reels.
			pSymbols_Main[_SYMBOL_BONUS].SetWildBehavior(false, true);
			pSymbols_Main[_SYMBOL_BONUS].SetIsBonusSymbol(true);
			pSymbols_Main[_SYMBOL_BONUS].SetIsScatterSymbol(true);
			pSymbols_Main[_SYMBOL_BONUS].SetScatterCountingBehavior(true);
			pSymbols_Main[_SYMBOL_BONUS].SetAnimationEnabled(true);
			pSymbols_Main[_SYMBOL_BONUS].SetScattersMustBeAdjacentBehavior(true);
			pSymbols_Main[_SYMBOL_BONUS].SetRenderBehavior(true, true);
			pSymbols_Main[_SYMBOL_BONUS].SetAnimationDuration (assetMap_TOWJE.aeComp_Sym_Scatter.GetAnimationDuration (-1, -1));
        #endregion
            #region FreeSpins Set A
            //FS FreeSpin Symbols
            for (i = _SYMBOL_BONUS; i < 28; i++) {
                if (i == _SYMBOL_BONUS) {
                    pSymbols_Free_A[i] = new HydraSymbol(i, assetMap_TOWJE.pAnimTilemaps_Main[i], symbol_designed_rect.w, symbol_designed_rect.h);
                    pSymbols_Free_A[i].SetRenderBehavior(true, true);
                    pSymbols_Free_A[i].SetSymbolPay(((mathModel as TreeOfWealthJadeEternityMathModel).GetHydraSymbolPays(i)));
                }
                else if (i == _SYMBOL_WILD) {
                    pSymbols_Free_A[i] = new HydraSymbol(i, assetMap_TOWJE.pAnimTilemaps_Main[i], symbol_designed_rect.w, symbol_designed_rect.h);
                    pSymbols_Free_A[i].SetRenderBehavior(true, true);
                    pSymbols_Free_A[i].SetSymbolPay(((mathModel as TreeOfWealthJadeEternityMathModel).GetHydraSymbolPays(i)));
                }
				else {
                    pSymbols_Free_A[i] = new HydraSymbol(i, assetMap_TOWJE.pAnimTilemaps_Main[i], symbol_designed_rect.w, symbol_designed_rect.h);
                    pSymbols_Free_A[i].SetSymbolPay(((mathModel as TreeOfWealthJadeEternityMathModel).GetHydraSymbolPays(i)));
                }
                pSymbols_Free_A[i].SetAnimationEnabled(false);
            }
			// Set A repeats the base layout with one difference: the golden wild index 12 goes
			// through the plain branch and gets only its pay, with no wild or multiplier setup
			// after it.
			pSymbols_Free_A[_SYMBOL_WILD].SetWildBehavior(true, true);
			pSymbols_Free_A[_SYMBOL_WILD].SetAnimationEnabled(true);
			pSymbols_Free_A[_SYMBOL_WILD].SetIsBonusSymbol(true);
			pSymbols_Free_A[_SYMBOL_WILD].SetIsScatterSymbol(true);
			pSymbols_Free_A[_SYMBOL_WILD].SetRenderBehavior(true, true);
            // Head 13 and pieces 14 and 15 all act as wilds and bonus symbols but not as scatters.
            // AddTallSymbolPiece then ties the pieces to head 13 so they form one tall symbol.
            for (i = _EXPANDING_SYM_START; i <= 13 + 2; i++) { //Other symbols other than the main larger sized symbols
				pSymbols_Free_A[i].SetWildBehavior(true, true);
				pSymbols_Free_A[i].SetIsBonusSymbol(true);
				pSymbols_Free_A[i].SetIsScatterSymbol(false);
				pSymbols_Free_A[i].SetRenderBehavior(true, true);
			}
			pSymbols_Free_A[13].AddTallSymbolPiece (14);	//14 and 15 are the piece of symbol 13 // This order is based on the order of animated tilemaps.
            pSymbols_Free_A[13].AddTallSymbolPiece (15);
            pSymbols_Free_A[_SYMBOL_BONUS].SetWildBehavior(false, true);
            pSymbols_Free_A[_SYMBOL_BONUS].SetIsBonusSymbol(true);
            pSymbols_Free_A[_SYMBOL_BONUS].SetIsScatterSymbol(true);
            pSymbols_Free_A[_SYMBOL_BONUS].SetScatterCountingBehavior(true);
            pSymbols_Free_A[_SYMBOL_BONUS].SetAnimationEnabled(true);
            pSymbols_Free_A[_SYMBOL_BONUS].SetScattersMustBeAdjacentBehavior(true);
            pSymbols_Free_A[_SYMBOL_BONUS].SetRenderBehavior(true, true);
        #endregion
            #region FreeSpins Set B
            //FS FreeSpin Symbols
            for (i = _SYMBOL_BONUS; i < 28; i++) {
                if (i == _SYMBOL_BONUS) {
                    pSymbols_Free_B[i] = new HydraSymbol(i, assetMap_TOWJE.pAnimTilemaps_Main[i], symbol_designed_rect.w, symbol_designed_rect.h);
                    pSymbols_Free_B[i].SetRenderBehavior(true, true);
                    pSymbols_Free_B[i].SetSymbolPay(((mathModel as TreeOfWealthJadeEternityMathModel).GetHydraSymbolPays(i)));
                }
                else if (i == _SYMBOL_WILD) {
                    pSymbols_Free_B[i] = new HydraSymbol(i, assetMap_TOWJE.pAnimTilemaps_Main[i], symbol_designed_rect.w, symbol_designed_rect.h);
                    pSymbols_Free_B[i].SetRenderBehavior(true, true);
                    pSymbols_Free_B[i].SetSymbolPay(((mathModel as TreeOfWealthJadeEternityMathModel).GetHydraSymbolPays(i)));
                }
				else {
                    pSymbols_Free_B[i] = new HydraSymbol(i, assetMap_TOWJE.pAnimTilemaps_Main[i], symbol_designed_rect.w, symbol_designed_rect.h);
                    pSymbols_Free_B[i].SetSymbolPay(((mathModel as TreeOfWealthJadeEternityMathModel).GetHydraSymbolPays(i)));
                }
                pSymbols_Free_B[i].SetAnimationEnabled(false);
            }
			pSymbols_Free_B[_SYMBOL_WILD].SetWildBehavior(true, true);
			pSymbols_Free_B[_SYMBOL_WILD].SetAnimationEnabled(true);
			pSymbols_Free_B[_SYMBOL_WILD].SetIsBonusSymbol(true);
			pSymbols_Free_B[_SYMBOL_WILD].SetIsScatterSymbol(true);
			pSymbols_Free_B[_SYMBOL_WILD].SetRenderBehavior(true, true);
			// Set B uses the same tall-symbol pattern with head 16 and pieces 17 and 18.
			// FindExpandingSymbolID must return 16 for reel set 2.
			for(i=16;i<=16+2;i++){ //Other symbols other than the main larger sized symbols
				pSymbols_Free_B[i].SetWildBehavior(true, true);
				pSymbols_Free_B[i].SetIsBonusSymbol(true);
				pSymbols_Free_B[i].SetIsScatterSymbol(false);
				pSymbols_Free_B[i].SetRenderBehavior(true, true);
			}
			pSymbols_Free_B[16].AddTallSymbolPiece (17);	//17 and 18 are the piece of symbol 16 // This order is based on the order of animated tilemaps.
			pSymbols_Free_B[16].AddTallSymbolPiece (18);
			pSymbols_Free_B[_SYMBOL_BONUS].SetWildBehavior(false, true);
			pSymbols_Free_B[_SYMBOL_BONUS].SetIsBonusSymbol(true);
			pSymbols_Free_B[_SYMBOL_BONUS].SetIsScatterSymbol(true);
			pSymbols_Free_B[_SYMBOL_BONUS].SetScatterCountingBehavior(true);
			pSymbols_Free_B[_SYMBOL_BONUS].SetAnimationEnabled(true);
			pSymbols_Free_B[_SYMBOL_BONUS].SetScattersMustBeAdjacentBehavior(true);
			pSymbols_Free_B[_SYMBOL_BONUS].SetRenderBehavior(true, true);
        #endregion
            #region FreeSpins Set C
            //FS FreeSpin Symbols
            for (i = _SYMBOL_BONUS; i < 28; i++) {
                if (i == _SYMBOL_BONUS) {
                    pSymbols_Free_C[i] = new HydraSymbol(i, assetMap_TOWJE.pAnimTilemaps_Main[i], symbol_designed_rect.w, symbol_designed_rect.h);
                    pSymbols_Free_C[i].SetRenderBehavior(true, true);
                    pSymbols_Free_C[i].SetSymbolPay(((mathModel as TreeOfWealthJadeEternityMathModel).GetHydraSymbolPays(i)));
                }
                else if (i == _SYMBOL_WILD) {
                    pSymbols_Free_C[i] = new HydraSymbol(i, assetMap_TOWJE.pAnimTilemaps_Main[i], symbol_designed_rect.w, symbol_designed_rect.h);
                    pSymbols_Free_C[i].SetRenderBehavior(true, true);
                    pSymbols_Free_C[i].SetSymbolPay(((mathModel as TreeOfWealthJadeEternityMathModel).GetHydraSymbolPays(i)));
                }
				else {
                    pSymbols_Free_C[i] = new HydraSymbol(i, assetMap_TOWJE.pAnimTilemaps_Main[i], symbol_designed_rect.w, symbol_designed_rect.h);
                    pSymbols_Free_C[i].SetSymbolPay(((mathModel as TreeOfWealthJadeEternityMathModel).GetHydraSymbolPays(i)));
                }
                pSymbols_Free_C[i].SetAnimationEnabled(false);
            }
			pSymbols_Free_C[_SYMBOL_WILD].SetWildBehavior(true, true);
			pSymbols_Free_C[_SYMBOL_WILD].SetAnimationEnabled(true);
			pSymbols_Free_C[_SYMBOL_WILD].SetIsBonusSymbol(true);
			pSymbols_Free_C[_SYMBOL_WILD].SetIsScatterSymbol(true);
			pSymbols_Free_C[_SYMBOL_WILD].SetRenderBehavior(true, true);
			// Set C uses head 19 with pieces 20 and 21, which matches FindExpandingSymbolID for
			// reel set 3.
			for(i=19;i<=19+2;i++){ //Other symbols other than the main larger sized symbols
				pSymbols_Free_C[i].SetWildBehavior(true, true);
				pSymbols_Free_C[i].SetIsBonusSymbol(true);
				pSymbols_Free_C[i].SetIsScatterSymbol(false);
				pSymbols_Free_C[i].SetRenderBehavior(true, true);
			}
			pSymbols_Free_C[19].AddTallSymbolPiece (20);	//20 and 21 are the piece of symbol 19
			pSymbols_Free_C[19].AddTallSymbolPiece (21);
			pSymbols_Free_C[_SYMBOL_BONUS].SetWildBehavior(false, true);
			pSymbols_Free_C[_SYMBOL_BONUS].SetIsBonusSymbol(true);
			pSymbols_Free_C[_SYMBOL_BONUS].SetIsScatterSymbol(true);
			pSymbols_Free_C[_SYMBOL_BONUS].SetScatterCountingBehavior(true);
			pSymbols_Free_C[_SYMBOL_BONUS].SetAnimationEnabled(true);
			pSymbols_Free_C[_SYMBOL_BONUS].SetScattersMustBeAdjacentBehavior(true);
			pSymbols_Free_C[_SYMBOL_BONUS].SetRenderBehavior(true, true);
        #endregion
            #region FreeSpins Set D
            //FS FreeSpin Symbols
            for (i = _SYMBOL_BONUS; i < 28; i++) {
                if (i == _SYMBOL_BONUS) {
                    pSymbols_Free_D[i] = new HydraSymbol(i, assetMap_TOWJE.pAnimTilemaps_Main[i], symbol_designed_rect.w, symbol_designed_rect.h);
                    pSymbols_Free_D[i].SetRenderBehavior(true, true);
                    pSymbols_Free_D[i].SetSymbolPay(((mathModel as TreeOfWealthJadeEternityMathModel).GetHydraSymbolPays(i)));
                }
                else if (i == _SYMBOL_WILD) {
                    pSymbols_Free_D[i] = new HydraSymbol(i, assetMap_TOWJE.pAnimTilemaps_Main[i], symbol_designed_rect.w, symbol_designed_rect.h);
                    pSymbols_Free_D[i].SetRenderBehavior(true, true);
                    pSymbols_Free_D[i].SetSymbolPay(((mathModel as TreeOfWealthJadeEternityMathModel).GetHydraSymbolPays(i)));
                }
				else {
                    pSymbols_Free_D[i] = new HydraSymbol(i, assetMap_TOWJE.pAnimTilemaps_Main[i], symbol_designed_rect.w, symbol_designed_rect.h);
                    pSymbols_Free_D[i].SetSymbolPay(((mathModel as TreeOfWealthJadeEternityMathModel).GetHydraSymbolPays(i)));
                }
                pSymbols_Free_D[i].SetAnimationEnabled(false);
            }
			pSymbols_Free_D[_SYMBOL_WILD].SetWildBehavior(true, true);
			pSymbols_Free_D[_SYMBOL_WILD].SetAnimationEnabled(true);
			pSymbols_Free_D[_SYMBOL_WILD].SetIsBonusSymbol(true);
			pSymbols_Free_D[_SYMBOL_WILD].SetIsScatterSymbol(true);
			pSymbols_Free_D[_SYMBOL_WILD].SetRenderBehavior(true, true);
			// Set D uses head 22 with pieces 23 and 24, which matches FindExpandingSymbolID for
			// reel set 4.
			for(i=22;i<=22+2;i++){ //Other symbols other than the main larger sized symbols
				pSymbols_Free_D[i].SetWildBehavior(true, true);
				pSymbols_Free_D[i].SetIsBonusSymbol(true);
				pSymbols_Free_D[i].SetIsScatterSymbol(false);
				pSymbols_Free_D[i].SetRenderBehavior(true, true);
			}
			pSymbols_Free_D[22].AddTallSymbolPiece (23);	//23 and 24 are the piece of symbol 22
			pSymbols_Free_D[22].AddTallSymbolPiece (24);
			pSymbols_Free_D[_SYMBOL_BONUS].SetWildBehavior(false, true);
			pSymbols_Free_D[_SYMBOL_BONUS].SetIsBonusSymbol(true);
			pSymbols_Free_D[_SYMBOL_BONUS].SetIsScatterSymbol(true);
			pSymbols_Free_D[_SYMBOL_BONUS].SetScatterCountingBehavior(true);
			pSymbols_Free_D[_SYMBOL_BONUS].SetAnimationEnabled(true);
			pSymbols_Free_D[_SYMBOL_BONUS].SetScattersMustBeAdjacentBehavior(true);
			pSymbols_Free_D[_SYMBOL_BONUS].SetRenderBehavior(true, true);
        #endregion
            #region FreeSpins Set E
            //FS FreeSpin Symbols
            for (i = _SYMBOL_BONUS; i < 28; i++) {
                if (i == _SYMBOL_BONUS) {
                    pSymbols_Free_E[i] = new HydraSymbol(i, assetMap_TOWJE.pAnimTilemaps_Main[i], symbol_designed_rect.w, symbol_designed_rect.h);
                    pSymbols_Free_E[i].SetRenderBehavior(true, true);
                    pSymbols_Free_E[i].SetSymbolPay(((mathModel as TreeOfWealthJadeEternityMathModel).GetHydraSymbolPays(i)));
                }
                else if (i == _SYMBOL_WILD) {
                    pSymbols_Free_E[i] = new HydraSymbol(i, assetMap_TOWJE.pAnimTilemaps_Main[i], symbol_designed_rect.w, symbol_designed_rect.h);
                    pSymbols_Free_E[i].SetRenderBehavior(true, true);
                    pSymbols_Free_E[i].SetSymbolPay(((mathModel as TreeOfWealthJadeEternityMathModel).GetHydraSymbolPays(i)));
                }
				else {
                    pSymbols_Free_E[i] = new HydraSymbol(i, assetMap_TOWJE.pAnimTilemaps_Main[i], symbol_designed_rect.w, symbol_designed_rect.h);
                    pSymbols_Free_E[i].SetSymbolPay(((mathModel as TreeOfWealthJadeEternityMathModel).GetHydraSymbolPays(i)));
                }
                pSymbols_Free_E[i].SetAnimationEnabled(false);
            }
			pSymbols_Free_E[_SYMBOL_WILD].SetWildBehavior(true, true);
			pSymbols_Free_E[_SYMBOL_WILD].SetAnimationEnabled(true);
			pSymbols_Free_E[_SYMBOL_WILD].SetIsBonusSymbol(true);
			pSymbols_Free_E[_SYMBOL_WILD].SetIsScatterSymbol(true);
			pSymbols_Free_E[_SYMBOL_WILD].SetRenderBehavior(true, true);
			// Set E uses head 25 with pieces 26 and 27, which matches FindExpandingSymbolID for
			// reel set 5.
			for(i=25;i<=25+2;i++){ //Other symbols other than the main larger sized symbols
				pSymbols_Free_E[i].SetWildBehavior(true, true);
				pSymbols_Free_E[i].SetIsBonusSymbol(true);
				pSymbols_Free_E[i].SetIsScatterSymbol(false);
				pSymbols_Free_E[i].SetRenderBehavior(true, true);
			}
			pSymbols_Free_E[25].AddTallSymbolPiece (26);	//26 and 27 are the piece of symbol 25
			pSymbols_Free_E[25].AddTallSymbolPiece (27);
			pSymbols_Free_E[_SYMBOL_BONUS].SetWildBehavior(false, true);
			pSymbols_Free_E[_SYMBOL_BONUS].SetIsBonusSymbol(true);
			pSymbols_Free_E[_SYMBOL_BONUS].SetIsScatterSymbol(true);
			pSymbols_Free_E[_SYMBOL_BONUS].SetScatterCountingBehavior(true);
			pSymbols_Free_E[_SYMBOL_BONUS].SetAnimationEnabled(true);
			pSymbols_Free_E[_SYMBOL_BONUS].SetScattersMustBeAdjacentBehavior(true);
			pSymbols_Free_E[_SYMBOL_BONUS].SetRenderBehavior(true, true);
        #endregion
        }

        protected override void InitReelSets() {
			base.InitReelSets();
			// Assigns the typed alias that the rest of the class, including InitTree, reads.
			pMathModel_TOWJE = mathModel as TreeOfWealthJadeEternityMathModel;
			// Reel set IDs follow the order of the tables: 0 for the base game and 1-5 for sets
			// A-E. GetFreeSpinSetToUse returns these IDs.
			InitReelSet(0, m_iBetPerLine, pSymbols_Main, paylines, paylineColors, pMathModel_TOWJE.GetReelProbsForSet(0));
			InitReelSet(1, m_iBetPerLine, pSymbols_Free_A, paylines, paylineColors, pMathModel_TOWJE.GetReelProbsForSet(1));
			InitReelSet(2, m_iBetPerLine, pSymbols_Free_B, paylines, paylineColors, pMathModel_TOWJE.GetReelProbsForSet(2));
			InitReelSet(3, m_iBetPerLine, pSymbols_Free_C, paylines, paylineColors, pMathModel_TOWJE.GetReelProbsForSet(3));
			InitReelSet(4, m_iBetPerLine, pSymbols_Free_D, paylines, paylineColors, pMathModel_TOWJE.GetReelProbsForSet(4));
			InitReelSet(5, m_iBetPerLine, pSymbols_Free_E, paylines, paylineColors, pMathModel_TOWJE.GetReelProbsForSet(5));
			// Final state: only set 0 is active and visible, whatever InitReelSet chose, including
			// under bTestFreeSpins. All six sets broadcast line info.
			pListReelSets.At(0).SetIsActive(true);
			pListReelSets.At(0).SetIsVisible(true);
			pListReelSets.At(0).SetDoBroadcastLineInfo(true);
			for (int i = 1; i < 6; i++) {
				pListReelSets.At(i).SetIsActive(false);
				pListReelSets.At(i).SetIsVisible(false);
				pListReelSets.At(i).SetDoBroadcastLineInfo(true);
			}
		}

		protected override void InitReelSet(int reelSetID, long betPerLine, 
			HydraSymbol[] symbols, int[][] paylines,
			PhantomColor[] paylineColors, int[][] reelProbs) {

			// Every reel set reports landings to this game's HandleReelLandedEvent and asks
			// GetMultiplierForPayout for its payout multiplier.
			HydraReelSet.DelegateHandleReelLandedEvent handleReelLandedEvent = 
				new HydraReelSet.DelegateHandleReelLandedEvent (this.HandleReelLandedEvent);

			TreeOfWealthJadeEternityReelset reelSet = new TreeOfWealthJadeEternityReelset ();
			reelSet.AttachHandleReelLandedEventDelegate (handleReelLandedEvent);
			reelSet.AttachGetMultiplierForPayoutDelegate(new HydraReelSet.DelegateGetMultiplierForPayout(GetMultiplierForPayout));

			reelSet.SetReelSetID (reelSetID);
			reelSet.AttachPaylineShapes (paylines);
			reelSet.AttachPaylineColors (paylineColors);
			reelSet.SetBetPerLine (betPerLine);
			reelSet.SetPaylinesBetCount (m_iPaylinesBetCount);
			reelSet.SetMessageFont (GetGARRETRAMessageFont ());
			reelSet.SetDashboardMessageRect (GetGARRETRAMessageFontRect ());
			reelSet.SetUsePaylineColorOnMessageText (false);
			reelSet.SetUseConstantPaylineCycleRate (false);

            int i;
            // Paying symbols always come from the base table, cloned from GetFirstSymbolIndex to
            // GetHighestAnywayPayingSymbolIndex. Outside free spins that range is 0 through 12,
            // the golden wild.
            PhantomArrayList<HydraSymbol> symbolList = new PhantomArrayList<HydraSymbol>();
			for (i = GetFirstSymbolIndex(); i <= GetHighestAnywayPayingSymbolIndex(); i++)
            symbolList.Add(pSymbols_Main[i].Clone(false));
            
			reelSet.SetPayingSymbols (symbolList);

			for (i = 0; i < NUMBER_OF_REELS; i++) {
				// Each reel shows 3 rows inside the rect from GetRectForReel. Each reel also gets
				// the three bounce heights and a secondary clip rect from x 0 to 1 over the reel's
				// own height.
				HydraSlotReel reel = new HydraSlotReel (i, symbols, reelProbs[i], 3, GetRectForReel(reelSetID, i), true);
				reel.SetUseDirectSymbolSizeOption (true);				
				reel.SetBounceHeight(0.041666668f,
						0.027777778f,
						0.013888889f);
				reel.SetSecondaryClipRect(new PhantomRect(0, GetRectForReel(reelSetID, i).y, 1f, GetRectForReel(reelSetID, i).h));
				reelSet.Add (reel);
			}
			// Each reel set gets its own payline renderer, which the expansion and outside-symbol
			// code reach through GetPaylineRenderer.
			TreeOfWealthJadeEternityPayLineRenderer paylineRenderer = new TreeOfWealthJadeEternityPayLineRenderer (GetBlankSymbolPaysTileMap (), assetMap_TOWJE, this);
			reelSet.AttachPaylineRenderer (paylineRenderer);
			// Set 1, or any set under bTestFreeSpins, starts hidden with the bonus encouragement
			// text. InitReelSets overwrites the active and visible flags afterwards.
			if ((reelSetID == 1) || (bTestFreeSpins)) {
				reelSet.SetIsActive (false);
				reelSet.SetIsVisible (false);
				reelSet.SetDoBroadcastLineInfo (false);
				reelSet.SetEncouragementMessage ("Bonus Reels in Play!");
			} 
			else {
				reelSet.SetIsActive (true);
				reelSet.SetIsVisible (true);
				reelSet.SetDoBroadcastLineInfo (true);
				reelSet.SetEncouragementMessage ("");
			}
			// Init runs after all reels and the renderer are attached. The set is then appended,
			// so its list index equals reelSetID when the sets are built in order 0-5.
			reelSet.Init ();
			pListReelSets.Add (reelSet);
		}

		// currently switch case is used - it could also be an array of PhantomRect, with additional param of REELID, while drawing.
		protected override PhantomRect GetRectForReel (int iSetID, int iReelID) {

			PhantomRect rect = new PhantomRect ();
			// Reels map to loader rects in reverse order, reel 0 to rect 8 through reel 4 to rect
			// 4. iSetID is not read, so all six sets share one layout, and any other reel ID gets
			// an empty rect.
			switch (iReelID) {
			case 0:
				rect = assetMap_TOWJE.pCoords_Loader.GetRect (8);
				break;
			case 1:
				rect = assetMap_TOWJE.pCoords_Loader.GetRect (7);
				break;
			case 2:
				rect = assetMap_TOWJE.pCoords_Loader.GetRect (6);
				break;
			case 3:
				rect = assetMap_TOWJE.pCoords_Loader.GetRect (5);
				break;
			case 4:
				rect = assetMap_TOWJE.pCoords_Loader.GetRect (4);
				break;
			}
			return rect;
		}
		/// <summary>
		/// Loader rect 1 covers all five reels. UpdateFSTransIn accepts card clicks only inside it,
		/// and RenderExpandingSymbol clips to it before a reveal starts.
		/// </summary>
		private PhantomRect GetRectForAllReels(){
			PhantomRect rect = new PhantomRect ();
			rect = assetMap_TOWJE.pCoords_Loader.GetRect (1);
			return rect;
		}

		public override void InitPostAssetVariables() {
			base.InitPostAssetVariables();
			// Copies the model's five jackpot multipliers, so the model must return at least five
			// values.
			int[] Jackpot_InitialValues = GetProgreesiveJackpotValues ();
			i64ProgressiveMultipliers[0] = Jackpot_InitialValues [0];
			i64ProgressiveMultipliers[1] = Jackpot_InitialValues [1];
			i64ProgressiveMultipliers[2] = Jackpot_InitialValues [2];
			i64ProgressiveMultipliers[3] = Jackpot_InitialValues [3];
			i64ProgressiveMultipliers[4] = Jackpot_InitialValues [4];
			// Create Payline Shapes
			paylines = new int[2][];
			// Replaces the paylines array with two straight shapes: row 1 across all five reels
			// and row 2 across all five reels.
			paylines[0] = new int[] { 1, 1, 1, 1, 1 };
			paylines[1] = new int[]{2, 2, 2, 2, 2};
		}

		/// <summary>
		/// Hides the golden landing sprite and drops its queued actions before the base starts
		/// cycling lines, so it does not stay over the line display.
		/// </summary>
		protected override void StartPaylineCycling(int iSetID){
			pSprite_Gold_WildSymbol_Landing.ClearActionsQueue ();
			pSprite_Gold_WildSymbol_Landing.SetFadeLevel (_FLOAT0);
			base.StartPaylineCycling (iSetID);
		}

		#region Bonus Animation Code
		/// <summary>
		/// Clears the queued actions of every scatter, wild landing and payline wild sprite and of
		/// the 3X sprite, then queues a zero-length fade from 1 to 0 at the current time. The
		/// golden landing sprite is hidden at once.
		/// </summary>
		private void ClearBonusAnimation() {
			int i;
			float fTime = PhantomUtil.PhantomGetTimeMS ();
			for (i = 0; i < pSprite_BonusHitAnims.Length; i++) {
				pSprite_BonusHitAnims[i].ClearActionsQueue();
				pSprite_BonusHitAnims[i].QueueFade(fTime,_FLOAT1, _FLOAT0,_FLOAT0);

			}
			for (i =  0; i < pSprites_WildSymbols.Length; i++) {
				pSprites_WildSymbols[i].ClearActionsQueue();
				pSprites_WildSymbols[i].QueueFade(fTime, _FLOAT1, _FLOAT0,_FLOAT0);
			}
			for (i =  0; i < pSprites_WildSymbols.Length; i++) {
				pSprites_WildSymbols_Payline[i].ClearActionsQueue();
				pSprites_WildSymbols_Payline[i].QueueFade(fTime, _FLOAT1, _FLOAT0,_FLOAT0);
			}
            pSprites_WildSymbol_3X.ClearActionsQueue();
            pSprites_WildSymbol_3X.QueueFade(fTime, _FLOAT1, _FLOAT0,_FLOAT0);
			pSprite_Gold_WildSymbol_Landing.ClearActionsQueue();
			pSprite_Gold_WildSymbol_Landing.SetFadeLevel (_FLOAT0);
		}
		#endregion

		protected override HydraPaychart GetNewHydraPaychart() {
			return new HydraOnDemandPaychart("TreeOfWealth_JadeEternity");
		}

		// Paytable Assets are Already Drawn into Paytable Bundle and Placed Accordingly. Since There is No Data for This
		// It is Now Necessary to Define its Position and Resize, So There is No Need for Coordinates Management.
		public override void InitPaycharts() {
			base.InitPaycharts();
			m_pPaychartObject.SetPayglassDrawRect(assetMap_TOWJE.pCoords_Loader.GetRect(81));
		}

		//@Sample Button Press
		public override void HandleShowPaycharts(SlotEvent e) {
			// Each paychart navigation handler lets the base act first, then plays the shared
			// click sample.
			base.HandleShowPaycharts(e);
			assetMap_HydraBase.pSample_Click.Play();
		}

		//@Sample Button Press, @New, @Optimized
		public override void HandleReturnToGamePaychart(SlotEvent e) {
			base.HandleReturnToGamePaychart(e);
			assetMap_HydraBase.pSample_Click.Play();
		}

		//@Sample Button Press, @New, @Optimized
		public override void HandleNextPaychart(SlotEvent e) {
			base.HandleNextPaychart(e);
			assetMap_HydraBase.pSample_Click.Play();
		}

		//@Sample Button Press, @New, @Optimized
		public override void HandlePreviousPaychart(SlotEvent e) {
			base.HandlePreviousPaychart(e);
			assetMap_HydraBase.pSample_Click.Play();
		}

		protected override void ResetSpinBasedVariables() {
			// Reel expansion is undone only when a tall symbol was found on the last spin.
			// ResetExpandingReels returns reels 1-3 to height 0 on the set that
			// GetAppropriateReelSet reports.
			if (bExpandingSymbolExists) {
				ResetExpandingReels();
				pList_ExpandingSymbols_Pos.Clear ();
			}
			pTree.ResetSpinBasedTreeVariables ();
			ExSprite1.StopAnimation ();
			ExSprite2.StopAnimation ();
			ExSprite3.StopAnimation ();
			// New offset and flag arrays replace the last reveal's state, and symIndeex restarts
			// at 0 so the next reveal marks entries from 0 again.
			symOffSet = new float[6];
			symExpanded = new bool[6];
			bTriggerReveal = false;
			expandOffset = 0;
			bExpandingSymbolExists = false;
			bTriggerExpandingSymbol = false;
			symIndeex = 0;
			base.ResetSpinBasedVariables();
			int i;
			iWildCountBeforeReelsLand = 0;
			iCurrentReelId = 0;
			// Restarts the run of bonus and wild reels that HandleReelLandedEvent builds from reel
			// 0, which the gong samples and the trigger line both read.
			m_nBonusTriggerSoundsPlayed = 0;
            numberOfWildsLanded = 0;
			bWillWeTrigerFreespins = false;
			bTriggerPickem = false;
			for (i = 0; i < NUMBER_OF_REELS; i++) {
				bPlayGongTrig [i] = false;
				bPlayBonusCoinTrig [i] = false;
			}

			// Right after free spins end, the flag, the manager's matching flag and the stored
			// trigger line are cleared here, on the first reset back in the base game.
			if (isComingOutOfFS) {
				isComingOutOfFS = false;
				(pSlotCelebrationManager as TreeOfWealthJadeEternityCelebrations).SetComingOutOfFreeSpins (false);
				this.pFSWinningLine = null;
			}

			ClearBonusAnimation ();
			if (pSprites_WildSymbol_3X.GetAEComp ().IsAnimating()) {
				pSprites_WildSymbol_3X.StopAnimation ();			}
			// Clears the symbols that the payline renderer drew outside the visible rows during
			// the last line display.
			TreeOfWealthJadeEternityPayLineRenderer PaylineRenderereer = (TreeOfWealthJadeEternityPayLineRenderer)pListReelSets.At (GetAppropriateReelSet ()).GetPaylineRenderer ();
			PaylineRenderereer.ResetOutSideSymbols ();
			pSprites_WildSymbol_3X.SetFadeLevel(0f);
			pList_SymbolsOnOverlayLayer_SecondLayer.Clear();
			pList_ExpandingSymbols.Clear();
			pList_FS_PaylineSymbols.Clear();
			ExSprite1.SetFadeLevel(0f);
			ExSprite2.SetFadeLevel(0f);
			ExSprite3.SetFadeLevel(0f);
		}

		public override void SetupPostSpinVariables() {
			int reel,symbol,lastrealindex,finalReelStop;
			int curindex;
			HydraReelSet currentrs;
			// Reads the reel set that is about to land: the picked free-spin set during free
			// spins, set 0 otherwise.
			if (IsDoingFreeSpins) {
				currentrs = pListReelSets.At (GetFreeSpinSetToUse ());
			} else {
				currentrs = pListReelSets.At (0);
			}
			for(reel = 0;reel<NUMBER_OF_REELS;reel++){
				// For each reel, looks at the stops 1 and 2 after iFinalReelStop and wraps past
				// iMaxReelStop. With iMaxReelStop 40 and a final stop of 39, stop 40 becomes 0 and
				// stop 41 becomes 1.
				lastrealindex = currentrs.GetReel(reel).iMaxReelStop;
				finalReelStop = currentrs.GetReel(reel).iFinalReelStop;
				for(symbol=1;symbol<3;symbol++){
					if (finalReelStop + symbol >= lastrealindex) {
						curindex = currentrs.GetReel(reel).GetSymbolIDAtReelStop(finalReelStop+symbol-lastrealindex);
					}
					else{
						curindex = currentrs.GetReel(reel).GetSymbolIDAtReelStop(finalReelStop+symbol);
					}
					//Count Wilds
					if(GetNumberOfSymbolsOnReel(GetAppropriateReelSet(), 0, 0)>0){
						if(GetNumberOfSymbolsOnReel(GetAppropriateReelSet(), reel, 0)>0 || GetNumberOfSymbolsOnReel(GetAppropriateReelSet(), reel, 11)>0){
							if(curindex==11 || curindex==0){
								iWildCountBeforeReelsLand++;
							}
						}
						else if(GetNumberOfSymbolsOnReel(GetAppropriateReelSet(), reel, 0)<=0 || GetNumberOfSymbolsOnReel(GetAppropriateReelSet(), reel, 11)<=0){
							reel = 12;
							break;
						}
					}
				}//End of Symbol Loop
			}// End of Reel Loop
		}


		public override void InstaSpinReels(bool bBroadcastSpinStarted) {
			if (bBroadcastSpinStarted) {
				SlotEventDispatcher.Broadcast(new SlotEventSpinStarted(m_iPaylinesBetCount,
					m_iNumberOfPaylines, m_iBetPerLine, m_iMaxBetPerLine, GetTotalBetAmount(true), GetMaxTotalBetAmount(true),
					(IsDoingFreeSpins || (!PaidForSpin())), GetTotalFeatureBet(), m_iLinesPerBet));
			}

			// The landing state is computed before any reel is reported as landed, because the
			// landing sounds read iWildCountBeforeReelsLand.
			SpinActiveReels();
			SetupPostSpinVariables();

			// For each active set, reels are reported in order from 0 upward. Each reel gets its
			// insta-landed event, then the set's handler, then bounce-finished, so the run
			// counting in HandleReelLandedEvent proceeds left to right.
			for (int j = 0; j < pListReelSets.Size(); j++) {
				// instaspin all active reel sets
				if (pListReelSets[j].GetIsActive()) {
					// for every reel in this reelset
					for (int i = 0; i < pListReelSets[j].GetNumberOfReels(); i++) {
						// trigger the event
						pListReelSets[j].GetReel(i).InstaSpinHandleReelLandedEvent(i);
						// let the game handle the event
						pListReelSets[j].HandleReelLandedEvent(i);
						// trigger the onbouncefinished
						pListReelSets[j].OnBounceFinished(i);
					}
				}
			}
		}

		public override void HandleReelLandedEvent(int iSetID, int iReelID) {
			// iSym_Wild restarts on each reel. fBaseReelStopTime is set to 400 before the base
			// handler runs.
			iSym_Wild = 0;
			fBaseReelStopTime = 400f;
			base.HandleReelLandedEvent(iSetID, iReelID);
			bool isReelTheLastReel = iReelID == (NUMBER_OF_REELS - 1) ? true : false;
			// Starts a landing animation for each wild or golden wild in rows 1-3 of this reel and
			// adds them to numberOfWildsLanded.
			PlayWildAnimations (iSetID, iReelID, 0, false);
			// Rows 1-3 are the visible rows. Second-layer bonus and wild symbols are kept for the
			// overlay pass, and every symbol goes through the expanding-symbol bookkeeping.
			for(int row=1;row<=3;row++) {
				HydraSymbol pCurrentSymbol = pListReelSets.At(iSetID).GetHydraSymbolImage (iReelID, row);
				if (pCurrentSymbol.GetIndex () == _SYMBOL_BONUS || pCurrentSymbol.GetIndex () == _SYMBOL_WILD || pCurrentSymbol.GetIndex () == _SYMBOL_WILD_GOLDEN) {
					if (pCurrentSymbol.DoesSymbolRenderOnSecondLayer ()) {	//Fix for getting only the symbol that is longer than clipRect to renders the 
						pList_SymbolsOnOverlayLayer_SecondLayer.Add (pCurrentSymbol);	// same in the overlay layer.
					}
				}
				SetExpandingSymbols (pCurrentSymbol, iSetID, iReelID, row);
			}
			// Builds the run of consecutive reels from reel 0 that hold a bonus or wild. Reel 0
			// starts the run, and reel n extends it only when the count already equals n. With
			// hits on reels 0, 1 and 3, the count goes to 1, then 2, and stays 2 at reel 3.
			if (GetNumberOfSymbolsOnReel(iSetID, iReelID, _SYMBOL_BONUS) > 0 
                || GetNumberOfSymbolsOnReel(iSetID, iReelID, _SYMBOL_WILD) > 0  
                || GetNumberOfSymbolsOnReel(iSetID, iReelID, _SYMBOL_WILD_GOLDEN) > 0) {
				float fTime = PhantomUtil.PhantomGetTimeMS ();
				fTime += 400f;
				if (iReelID == 0) {
					m_nBonusTriggerSoundsPlayed++;
					bPlayGongTrig [iReelID] = true;
				}
				else if (iReelID >= 1 && m_nBonusTriggerSoundsPlayed == (iReelID)) {
					m_nBonusTriggerSoundsPlayed++;
					bPlayGongTrig [iReelID] = true;
				}
			}
			// Each reel holding a wild adds one charge to the tree that lands 1.5 s from now. It
			// also starts the tree animation 1 s from now.
			if (GetNumberOfSymbolsOnReel(iSetID, iReelID, _SYMBOL_WILD) > 0 || GetNumberOfSymbolsOnReel(iSetID, iReelID, _SYMBOL_WILD_GOLDEN) > 0) {
                bPlayBonusCoinTrig[iReelID] = true;
                iSym_Wild++;
				float fTime = PhantomUtil.PhantomGetTimeMS ();
                pTree.AddChargeToTree (pMathModel_TOWJE.getCoinsPerCharge(),fTime + (_1SECOND * 1.5f) );
				// When reel 0 shows a bonus, a wild reel also continues the gong chain. Reel 1
				// follows reel 0's gong flag, and later reels follow whether the reel before held
				// a bonus or wild.
				if (GetNumberOfSymbolsOnReel(iSetID, 0, _SYMBOL_BONUS) > 0) {
					if (iReelID == 1) {
						if (bPlayGongTrig [(iReelID - 1)]) {
							bPlayGongTrig [iReelID] = true;
						}
					} else if (iReelID > 1) {
						if (GetNumberOfSymbolsOnReel(iSetID, iReelID-1, _SYMBOL_BONUS) > 0 || GetNumberOfSymbolsOnReel(iSetID, iReelID-1, _SYMBOL_WILD) > 0  || GetNumberOfSymbolsOnReel(iSetID, iReelID-1, _SYMBOL_WILD_GOLDEN) > 0) {
							bPlayGongTrig [iReelID] = true;
						}
					}
				}
				PlayTreeCharingAnimation (iSetID, iReelID, GetSymbolRowOnReel(iSetID, iReelID, _SYMBOL_BONUS), (fTime +(_1SECOND)));
			}
			PlayLandingSounds (iReelID,iSetID);
         
			// The expanding lists are complete only after reel 4 lands. They go to the payline
			// renderer then, and the flag that queues the expansion delay bonus is set.
			if (isReelTheLastReel && bExpandingSymbolExists) {
				bTriggerExpandingSymbol = true;
				TreeOfWealthJadeEternityPayLineRenderer PaylineRenderereer = (TreeOfWealthJadeEternityPayLineRenderer)pListReelSets.At (iSetID).GetPaylineRenderer ();
				PaylineRenderereer.SetExpandingSymbols (pList_ExpandingSymbols, pList_ExpandingSymbols_Pos, iSetID);
			}
		}

		private void SetExpandingSymbols(HydraSymbol CurrentSymbol, int iSetID, int iReelID, int iRowID){
				if (IsDoingFreeSpins) {
					// Refreshes iExpandingSymID from the active set on every call during free
					// spins.
					FindExpandingSymbolID ();

					// Only a head or piece (ID 13 and up) starts collection. Lower symbols it
					// displaces are stored with position row 0 or -1, and the overlay pass and
					// payline renderer use those rows.
					if (CurrentSymbol.GetIndex () >= _EXPANDING_SYM_START) {

						// First two Rows
						if (iRowID == 2 && GetSymbolImageIndex (iSetID, iReelID, 1) < _EXPANDING_SYM_START) {
							pList_ExpandingSymbols.Add (pListReelSets.At (iSetID).GetHydraSymbolImage (iReelID, (iRowID - 1)));
							pList_ExpandingSymbols [pList_ExpandingSymbols.Count - 1].SetVisibility (true);
							pList_ExpandingSymbols_Pos.Add (new SlotSymbolPosition (iReelID, 0)); //Add Pos for symbols that are not expanding symbol
						}
						// First Two Rows
						if (iRowID == 3 && GetSymbolImageIndex (iSetID, iReelID, 1) < _EXPANDING_SYM_START) {
							pList_ExpandingSymbols.Add (pListReelSets.At (iSetID).GetHydraSymbolImage (iReelID, (iRowID - 2)));
							pList_ExpandingSymbols [pList_ExpandingSymbols.Count - 1].SetVisibility (true);
							pList_ExpandingSymbols_Pos.Add (new SlotSymbolPosition (iReelID, -1)); //Add Pos for symbols that are not expanding symbol
						}

						// Last Two Rows
						if (iRowID == 3 && GetSymbolImageIndex (iSetID, iReelID, 2) < _EXPANDING_SYM_START) {
							pList_ExpandingSymbols.Add (pListReelSets.At (iSetID).GetHydraSymbolImage (iReelID, (iRowID - 1)));
							pList_ExpandingSymbols [pList_ExpandingSymbols.Count - 1].SetVisibility (true);
							pList_ExpandingSymbols_Pos.Add (new SlotSymbolPosition (iReelID, 0)); //Add Pos for symbols that are not expanding symbol
						}
						// Other Wise Just Add Symbols
						pList_ExpandingSymbols.Add (CurrentSymbol);
						pList_ExpandingSymbols_Pos.Add (
							new SlotSymbolPosition (
								pList_ExpandingSymbols [pList_ExpandingSymbols.Count - 1].SymbolPosition.reel,
								pList_ExpandingSymbols [pList_ExpandingSymbols.Count - 1].SymbolPosition.row
							)
						);
						// To Get First Row Expanding Symbol
						if (iRowID == 1 && pListReelSets.At (iSetID).GetHydraSymbolImage (iReelID, 0).GetIndex () == _EXPANDING_SYM_START) {
							pList_ExpandingSymbols.Add (pListReelSets.At (iSetID).GetHydraSymbolImage (iReelID, (iRowID - 1)));
							pList_ExpandingSymbols_Pos.Add (new SlotSymbolPosition (iReelID, iRowID - 1));

						}
						// To Get Partially Shown Expanding Symbols at the Top
						if (iRowID == 1 && pListReelSets.At (iSetID).GetHydraSymbolImage (iReelID, (iRowID - 1)).GetIndex () > _EXPANDING_SYM_START) {
							// Everything will process in resize, to hide that, 
							// instead of drawing symbol at the top, get another symbol using striptop
							if (pListReelSets.At (iSetID).GetHydraSymbolImage (iReelID, (iRowID - 1)).GetIndex() == (CurrentSymbol.GetIndex() - 1)) {
								// When the current symbol in row 1 has a piece above it (ID over
								// 13), that row-0 piece is collected if it is the piece just
								// before the current one.
								pList_ExpandingSymbols.Add (pListReelSets.At (iSetID).GetHydraSymbolImage (iReelID, (iRowID - 1)));
								pList_ExpandingSymbols_Pos.Add (new SlotSymbolPosition (iReelID, iRowID - 1));
							}

							// The strip stop two rows up is cloned and hidden at scale 0 when it
							// holds the piece two before. For a 15 in row 1 with 14 in row 0, a 13
							// at strip row -1 is cloned.
							if (pListReelSets.At (iSetID).GetSymbolImageIndexOffReelStrip (iReelID, (iRowID - 2)) == (CurrentSymbol.GetIndex() - 2)) {
								pList_ExpandingSymbols.Add ((pListReelSets.At (iSetID) as TreeOfWealthJadeEternityReelset).GetClonedSymbolFromReelStrips (iReelID, (iRowID - 2)));	//This Symbol will be exactly on Position as It is. 
								pList_ExpandingSymbols [pList_ExpandingSymbols.Count - 1].pSprite_Controller.SetScale (0f); 			//To hide the cloned symbol, when it Appears there is no way using MoveToMidPos() function
								pList_ExpandingSymbols_Pos.Add (new SlotSymbolPosition (iReelID, iRowID - 2));
							}
						}//End of for Got Expanding Symbols from behind the scrim to render at first layer to avoid problems on animations
						if (pList_ExpandingSymbols.Count > 0)
							bExpandingSymbolExists = true;
					}// If expanding symbol found in the reel actually
				}
			
		}

		/// <summary>
		/// Once every winning line has been shown and no reel of the active set spins, dragging
		/// clears the overlay and expansion lists, the bonus sprites, the finished coin sprites and
		/// the three expansion effects.
		/// </summary>
		protected override void HandleDraggingReels(PhantomPoint mousePos) {
			base.HandleDraggingReels(mousePos);
			if (HasShownAllWinningPaylines() && !pListReelSets.At(GetAppropriateReelSet()).AnyReelIsSpinning()) {
				pList_SymbolsOnOverlayLayer_SecondLayer.Clear();
				pList_ExpandingSymbols.Clear();
				ClearBonusAnimation();
				StopWildCoinTravelAnimation();
				ExSprite1.SetFadeLevel(_FLOAT0);
				ExSprite2.SetFadeLevel(_FLOAT0);
				ExSprite3.SetFadeLevel(_FLOAT0);
			}
		}

		protected override void HandleShowWinningLine(SlotEvent e) {
			base.HandleShowWinningLine(e);
			iSym_Wild = 0; // Added for Pickem Condition so that the wilds need to be on same winning line and not total wilds
			iSym_Bonus = 0;
			int iSymbolLoop;
			SlotEventShowWinningLine showWinningLineEvent = (e as SlotEventShowWinningLine);
			WinningLineInfo currentWinningLine = showWinningLineEvent.winningLines.At(showWinningLineEvent.currentShowingIndex);
			PhantomArrayList<HydraSymbol> symbolsWinningPay = currentWinningLine.GetSymbolsInPayline();
			// The animations added to the previous line's symbols are cleared before the list is
			// refilled for this line.
			foreach (HydraSymbol symbolImage in ListOfWiningSymbols) {
				symbolImage.ClearListOfAECompsAsSymbolsAnimations ();
			}
			ListOfWiningSymbols.Clear ();
			for (iSymbolLoop = 0; iSymbolLoop < currentWinningLine.winningSymbolCount; iSymbolLoop++) {
				HydraSymbol symbolImage = symbolsWinningPay.At (iSymbolLoop);
				int symbolImageIndex = symbolImage.GetIndex ();
				ListOfWiningSymbols.Add (symbolImage);
				// Each wild on the line stops the finished coin sprites and plays payout
				// animations for every wild on its reel with the 3X layers shown. Tall pieces
				// count as wild, but only IDs 11 and 12 animate here.
				if (symbolImage.SymbolIsWild ()) { //Play Wild LandingAnimation
					StopWildCoinTravelAnimation ();
					if (symbolImage.GetIndex () == _SYMBOL_WILD || symbolImage.GetIndex () == _SYMBOL_WILD_GOLDEN) {
						PlayWildAnimations (GetAppropriateReelSet (), symbolImage.SymbolPosition.reel, 1, true);
					} //if You want to play animation based on Symbols Only, else play it from Reel SpeciFic Function.
					iSym_Wild++;
				}
				// iSym_Bonus counts bonus symbols and wilds below 13, so tall pieces are left out.
				// PlayBonusTriggeredAnimation skips wilds on its own.
				if (symbolImageIndex == _SYMBOL_BONUS || (symbolImage.SymbolIsWild () && symbolImageIndex < _EXPANDING_SYM_START)) {
					iSym_Bonus++;
					PlayBonusTriggeredAnimation (symbolImage);
				}
				// A symbol in row 1 or row 3 may have a bonus or wild just outside the window, in
				// row 0 or row 4. Such neighbours go to the renderer as outside symbols so they
				// are drawn with the line.
				if (symbolImage.SymbolPosition.row == 1) {
					HydraSymbol SymImage0 = pListReelSets.At (GetAppropriateReelSet ()).GetHydraSymbolImage (symbolImage.SymbolPosition.reel, 0);
					if (SymImage0.GetIndex () == _SYMBOL_BONUS || SymImage0.GetIndex () == _SYMBOL_WILD || SymImage0.GetIndex () == _SYMBOL_WILD_GOLDEN) {
						TreeOfWealthJadeEternityPayLineRenderer PaylineRenderereer = (TreeOfWealthJadeEternityPayLineRenderer)pListReelSets.At (GetAppropriateReelSet ()).GetPaylineRenderer ();
						PaylineRenderereer.SetOutSideSymbol (SymImage0);

					}
				}
				if (symbolImage.SymbolPosition.row == 3) {
					HydraSymbol SymImage4 = pListReelSets.At (GetAppropriateReelSet ()).GetHydraSymbolImage (symbolImage.SymbolPosition.reel, (3 + 1));
					if (SymImage4.GetIndex () == _SYMBOL_BONUS || SymImage4.GetIndex () == _SYMBOL_WILD || SymImage4.GetIndex () == _SYMBOL_WILD_GOLDEN) {
						TreeOfWealthJadeEternityPayLineRenderer PaylineRenderereer = (TreeOfWealthJadeEternityPayLineRenderer)pListReelSets.At (GetAppropriateReelSet ()).GetPaylineRenderer ();
						PaylineRenderereer.SetOutSideSymbol (SymImage4);

					}
				}
			}
		}

		#region  Game-Window/Phone Events
		public override void RemoveSlotEventListeners ()
		{
			base.RemoveSlotEventListeners ();
		}
		#endregion

		#region Feature Pays
		public override void CalibrateNormalSpins() {
			ExSprite1.StopAnimation ();
			ExSprite2.StopAnimation ();
			ExSprite3.StopAnimation ();
			ExSprite1.SetFadeLevel(0);
			ExSprite2.SetFadeLevel(0);
			ExSprite3.SetFadeLevel(0);
			// The bonus set is found through the stored pick, which nothing in this class clears,
			// so it is the set that was picked last.
			HydraReelSet baseGameReelset = (HydraReelSet)pListReelSets.At(0);
			HydraReelSet bonusRoundReelset = (HydraReelSet)pListReelSets.At(GetFreeSpinSetToUse());
			float fTime = PhantomUtil.PhantomGetTimeMS();
			// Set 0 is made active and visible before the base calibrates, and the bonus set is
			// deactivated, has its cycle ended and its lines cleared afterwards.
			baseGameReelset.SetIsActive(true);
			baseGameReelset.SetIsVisible(true);
			base.CalibrateNormalSpins();
			int i = 0;
			bonusRoundReelset.SetIsActive(false);
			bonusRoundReelset.SetIsVisible(false);
			bonusRoundReelset.EndPaylineCycle();
			bonusRoundReelset.ClearWinningLines();
			pSprite_GameBackGround.SetColor(pColor_BaseGameBgColor);
			for(i=0;i<pSpritesReelDivider.Length;i++){
				pSpritesReelDivider[i].SetColor(pColor_BaseGameBgColor);
			}
			// Stops the free-spin music at the current time on the sound timer sprite.
			pSprite_Sounds.QueueStopSound(fTime,assetMap_TOWJE.sample_music_feature_jade_eternity);
			ClearBonusAnimation ();
			pList_SymbolsOnOverlayLayer_SecondLayer.Clear ();
			pList_ExpandingSymbols.Clear ();
			if (bExpandingSymbolExists) {
				pList_ExpandingSymbols_Pos.Clear ();
			}
		}

		private void ResetPickCardGame() {
			this.isPicked = false;
		}
		public override void CalibrateFreeSpins() {

			// Adds the initial spins for the picked set before the base calibrates.
			// GetFreeSpinSetToUse depends on the card chosen on the card screen, which is queued
			// before the free-spins bonus.
			AdjustNumberOfFreeSpins(GetNumberOfFreeSpinsAwarded(), true);
			base.CalibrateFreeSpins();
			int i = 0;

			// Re-arms the card guard so that the next card screen accepts a pick.
			ResetPickCardGame ();

			HydraReelSet baseGameReelset = (HydraReelSet)pListReelSets.At(0);
			HydraReelSet freeSpinReelset = (HydraReelSet)pListReelSets.At(GetFreeSpinSetToUse());

			baseGameReelset.SetIsActive(false);
			baseGameReelset.SetIsVisible(false);
			freeSpinReelset.SetIsActive(true);
			freeSpinReelset.SetIsVisible(true);
			pSprite_GameBackGround.SetColor(pColor_FreeSpinBgColor);
			for(i=0;i<pSpritesReelDivider.Length;i++){
				pSpritesReelDivider[i].SetColor(pColor_FreeSpinBgColor);
			}
		}

		/// <summary>
		/// Each winning line stays on screen for 2400 ms while lines cycle.
		/// </summary>
		public override float GetPaylineCycleInterval() {
			return 2400f; // 2400
		}
		#endregion
		public override void UpdatePayingOutState() {
			base.UpdatePayingOutState();
		}

		/// <summary>
		/// Checks all six reel sets and pays each active one. Dummy paylines are then requested on
		/// the current set with the total bet.
		/// </summary>
		protected override void DoAnywayPayPayouts() {
			int i = 0;

			for (i = 0; i < 6; i++) {
				if(pListReelSets.At(i).GetIsActive()){
					DoAnywayPayForReelset (pListReelSets.At (i));
				}
			}
			pListReelSets.At(GetAppropriateReelSet()).GetDummyPaylines(GetTotalBetAmount(false), m_iBetPerLine, IsDoingFreeSpins);
		}

		/// <summary>
		/// Builds one winning line for a symbol and adds it to pSet. The two symbol lists run in
		/// step, one entry per symbol, and this method removes one entry from both, so callers that
		/// need the lists afterwards pass copies.
		/// </summary>
		private void CreatePaylineForSymbol(long i64CreditsWonAfterMultipliers, HydraReelSet pSet, int iSymbolIndex, PhantomArrayList<HydraSymbol> pListWinningHydraSymbols, int iNumUniquePaylines, int iBasePayAmount, int iMultiplierTracker, int iBasePayLineLength, PhantomArrayList<SlotSymbolPosition> pListSymbolsOfInterest) {
			int loop;
			WinningLineInfo winningLine = new WinningLineInfo();

			int indexOfGoldenSymbol = -1;
			// With no special multiplier (tracker 0 or 1), the last golden wild in the list is
			// dropped so the line renders without it.
			if (iMultiplierTracker <= 1) { // Wilds are unique paylines so this means the wilds are in the middle of a winning line
				for (loop = 0; loop < pListWinningHydraSymbols.Size(); loop++) {
					if (pListWinningHydraSymbols[loop].GetIndex () == _SYMBOL_WILD_GOLDEN) {
						indexOfGoldenSymbol = loop;
					}
				}
			} else { // we need to check to see if the golden wild is in the second reel and bump it down for the 8x payline rendering
				// With the multiplier applied and a golden wild present, the last non-golden
				// symbol on reel 2 is dropped instead, so the golden wild alone stands for that
				// reel. If there is no such symbol, nothing is removed.
				for (loop = 0; loop < pListWinningHydraSymbols.Size(); loop++) {
					if (pListWinningHydraSymbols[loop].GetIndex () == _SYMBOL_WILD_GOLDEN) {
						indexOfGoldenSymbol = loop;
					}
				}
				if (indexOfGoldenSymbol >= 0) {
					indexOfGoldenSymbol = -1;
					for (loop = 0; loop < pListWinningHydraSymbols.Size(); loop++) {
						if ((pListWinningHydraSymbols[loop].GetIndex () != _SYMBOL_WILD_GOLDEN) && (pListWinningHydraSymbols[loop].SymbolPosition.reel == 2)) {
							indexOfGoldenSymbol = loop;
						}
					}
				}
			}
			// One index removes the matching entries from both lists, because they were filled
			// together.
			if (indexOfGoldenSymbol >= 0) {
				// Remove what we did not mean to render for winning lines
				pListSymbolsOfInterest.RemoveAt (indexOfGoldenSymbol);
				pListWinningHydraSymbols.RemoveAt(indexOfGoldenSymbol);
			}
			winningLine.winningLineType = WinningLineTypes.SPECIFIC_SYMBOLS;
			winningLine.paylineIndex = iSymbolIndex;
			winningLine.winningSymbolCount = pListWinningHydraSymbols.Size();

			// Both paylineIndex and the winning symbol hold the symbol ID, so each paying symbol
			// yields its own line.
			winningLine.AddWinningSymbol(iSymbolIndex);
			winningLine.text = GetAnywayPayWinningLineText(i64CreditsWonAfterMultipliers,
				iNumUniquePaylines, iBasePayAmount, iMultiplierTracker,
				iBasePayLineLength);
			winningLine.creditsWon = i64CreditsWonAfterMultipliers;
			winningLine.payboxColor = GetColorForBonusPaybox();
			winningLine.SetSymbolsInPayline(pListWinningHydraSymbols);
			// Centroid is the Wild if there is one on the reels (Middle of the Screen)
			winningLine.SetWinningHydraSymbol(pListWinningHydraSymbols.At(0));

			for (loop = 0; loop < pListSymbolsOfInterest.Size(); loop++) {
				winningLine.AddSymbolOfInterest(pListSymbolsOfInterest.At(loop).reel,
					pListSymbolsOfInterest.At(loop).row);
			}
			HydraReelSet hrs = pSet;
			PaylineRenderer payLineRenderer = hrs.GetPaylineRenderer();
			SlotEventDispatcher.Broadcast(new SlotEventLinePay(winningLine.GetWinningHydraSymbol().GetSymbolRank(),
				iBasePayLineLength, true));
			pSet.AddWinningLine(winningLine);
		}

		/// <summary>
		/// Pays one symbol on one reel set, ways-style. It counts the run of reels from reel 0 that
		/// match, builds per-reel counts that include wilds and expansion, multiplies them into a
		/// number of ways, and pays the table value times ways times bet per line. A golden wild on
		/// reel 2 adds a multiplied line. CreatePaylineForSymbol turns each payment into a
		/// WinningLineInfo.
		/// </summary>
		protected override void DoAnywayPayForSymbolOnReelset(int iSymbolIndex, HydraReelSet pSet)
        {
			int iReelLoop, i, iRowLoop;
			int iConsecutiveReelCount = 0;
			long i64CreditsWonAfterMultipliers;
			int iBasePayAmount;
			int iMultiplierTracker = 0;
			int[] iSymbolCountOnReel = new int[pSet.GetNumberOfReels()];
			int[] iWildCountOnReel = new int[pSet.GetNumberOfReels()];
			PhantomArrayList<HydraSymbol> pListWinningHydraSymbols = new PhantomArrayList<HydraSymbol>();
			PhantomArrayList<SlotSymbolPosition> pListSymbolsOfInterest = new PhantomArrayList<SlotSymbolPosition>();

			HydraSymbol currentSymbol;
			HydraSymbol symbolToSubstituteFor = null;

			bool scattersOnLine = false;

            for (i = 0; i < iWildCountOnReel.Length; i++) {
				iWildCountOnReel[i] = 0;
            }

			// Counts reels from the left that hold the symbol or a contributing wild. A reel with
			// neither ends the run, unless an expanding symbol there contributes. That exception
			// only counts for the symbol whose ID equals the active reel set or for _SYMBOL8.
			for (iReelLoop = 0; iReelLoop < pSet.GetNumberOfReels(); iReelLoop++) {
				// Set before AreTherePaylineContributingWildsOnReel so that any GetWildSymbol call
				// sees this reel.
				iCurrentReelId = iReelLoop;
				if ((pSet.GetNumberOfSymbolsOnReel(iReelLoop, iSymbolIndex) > 0) || 
					AreTherePaylineContributingWildsOnReel(iConsecutiveReelCount, pSet, iReelLoop)) {
					iConsecutiveReelCount++;
				} else if ((iConsecutiveReelCount > 0 && pSet.GetNumberOfSymbolsOnReel (iReelLoop, iSymbolIndex) > 0) ||
					(pSet as TreeOfWealthJadeEternityReelset).AreTherePaylineContributingExPandingSymbol (iConsecutiveReelCount, pSet, iReelLoop)) {
                    if (iSymbolIndex == GetAppropriateReelSet() || iSymbolIndex == _SYMBOL8)
                        iConsecutiveReelCount++;
                    else
                        break;
				} else {
					break;
				}
			} // for iReelLoop

			// Pays only when the run is non-empty and the table entry for that many reels is
			// positive. iSymbolPay[s][n - 1] is the pay for n reels.
			if ((iConsecutiveReelCount > 0) && (iSymbolPay [iSymbolIndex][iConsecutiveReelCount - 1] > 0)) {
				
				#region from existing DoAnywayPay
				for (iReelLoop = 0; iReelLoop < iConsecutiveReelCount; iReelLoop++) {
					iCurrentReelId = iReelLoop;
					// The per-reel count is the symbol plus wilds. GetWildSymbol returns the
					// golden wild on reel 2 in the base game because iCurrentReelId was just set.
					// On reel 2 with a golden wild present, no wild is added, because the golden
					// wild is multiplied in separately below.
					iSymbolCountOnReel [iReelLoop] = pSet.GetNumberOfSymbolsOnReel (iReelLoop, iSymbolIndex);
					if ((iReelLoop != 2) || (pSet.GetNumberOfSymbolsOnReel (iReelLoop, _SYMBOL_WILD_GOLDEN) <= 0 )) { //On the middle reel the golden wild is counted separately
						iSymbolCountOnReel [iReelLoop] += pSet.GetNumberOfSymbolsOnReel (iReelLoop, GetWildSymbol ());
					}

                    // In free spins with expansion active, a tall symbol on this reel adds 3 for
                    // the set's low symbol or _SYMBOL8. It also adds one for each matching strip
                    // symbol shifted into view, checked at offsets iShiftedCount - 1 and
                    // iShiftedCount according to the head's row.
                    if (bExpandingSymbolExists && (pSet as TreeOfWealthJadeEternityReelset).AreTherePaylineContributingExPandingSymbol(iConsecutiveReelCount, pSet, iReelLoop)) {
                        FindExpandingSymbolID();
                        if (iSymbolIndex == GetAppropriateReelSet() || iSymbolIndex == _SYMBOL8) {
                            if (pSet.GetNumberOfSymbolsOnReel(iReelLoop, iExpandingSymID) > 0 || 
								pSet.GetNumberOfSymbolsOnReel(iReelLoop, iExpandingSymID +1) > 0 || 
								pSet.GetNumberOfSymbolsOnReel(iReelLoop, iExpandingSymID + 2) > 0) {
								iXpandedPositions = pSet.GetReel(iReelLoop).iShiftedCount;
								if (iXpandedPositions >= 1) {
									if (GetSymbolRowOnReel(pSet.GetReelSetID(), iReelLoop, iExpandingSymID) == 1) {
										if (GetSymbolImageIndexOffReelStrip(pSet.GetReelSetID(), iReelLoop, (-1 + iXpandedPositions)) == iSymbolIndex && iXpandedPositions >1) {
											iSymbolCountOnReel [iReelLoop] += 1;
										}
										if (GetSymbolImageIndexOffReelStrip(pSet.GetReelSetID(), iReelLoop, (iXpandedPositions)) == iSymbolIndex) {
											iSymbolCountOnReel [iReelLoop] += 1;
										}

									}
									else if(GetSymbolRowOnReel(pSet.GetReelSetID(), iReelLoop, iExpandingSymID) == 0){
										if (GetSymbolImageIndexOffReelStrip(pSet.GetReelSetID(), iReelLoop, (-1 + iXpandedPositions)) == iSymbolIndex) {
											iSymbolCountOnReel [iReelLoop] += 1;
										}
									}
								}
								iSymbolCountOnReel [iReelLoop] += 3;
                            }
                        }
                    }

					// Collects the visible matches. The first match becomes the symbol that others
					// may substitute for. Non-wild scatters are kept off the line and mark it as
					// holding scatters, and that blocks payment below.
					for (iRowLoop = 1; iRowLoop <= 3; iRowLoop++) {
						currentSymbol = pSet.GetHydraSymbolImage (iReelLoop, iRowLoop);
						if ((currentSymbol.GetIndex () == iSymbolIndex) || CanSymbolSubstituteForParticularSymbols (currentSymbol, symbolToSubstituteFor)) {  //Custom Methods for Expanding Symbol
							if (pListWinningHydraSymbols.Size () == 0)
								symbolToSubstituteFor = currentSymbol;

							if ((currentSymbol.IsScatterSymbol () == false) || (currentSymbol.SymbolIsWild () == true)) {
								pListWinningHydraSymbols.Add (currentSymbol);
								pListSymbolsOfInterest.Add (new SlotSymbolPosition (iReelLoop, iRowLoop));
							} else {
								scattersOnLine = true;
							}
						}
					}
				}

				// Computes the ways product over the run, starting from reel 0's count. Reel 2
				// with a golden wild multiplies by its count, or by the golden count when the
				// count is zero. Reels after 2 skip a zero factor, and reel 1 always multiplies.
				// Counts 2, 1, golden only (1), 3 give 2*1*1*3 = 6 ways.
				int iNumberOfWildsCountedAnywayPay = iSymbolCountOnReel [0];
				iCurrentReelId = 0;
				for (iReelLoop = 1; iReelLoop < iConsecutiveReelCount; iReelLoop++) {
					iCurrentReelId = iReelLoop;
					if ((iReelLoop == 2) && (pSet.GetNumberOfSymbolsOnReel (iReelLoop, _SYMBOL_WILD_GOLDEN) > 0)) { //Applies to the middle reel only
						if (iSymbolCountOnReel [iReelLoop] > 0) {
							iNumberOfWildsCountedAnywayPay *= iSymbolCountOnReel [iReelLoop];
						} else {
							iNumberOfWildsCountedAnywayPay *= pSet.GetNumberOfSymbolsOnReel (iReelLoop, _SYMBOL_WILD_GOLDEN);
						}
					} else if (iReelLoop > 2) { //Keeps Previous Data if Not Changed
						if ((iSymbolCountOnReel [iReelLoop] + iWildCountOnReel [iReelLoop]) > 0) {
							iNumberOfWildsCountedAnywayPay *= iSymbolCountOnReel [iReelLoop] + iWildCountOnReel [iReelLoop];
						}
					} else {
						iNumberOfWildsCountedAnywayPay *= iSymbolCountOnReel [iReelLoop] + iWildCountOnReel [iReelLoop];
					}
				}

				if (iConsecutiveReelCount >= 3 && pSet.GetNumberOfSymbolsOnReel (2, _SYMBOL_WILD_GOLDEN) > 0) {
					if (iSymbolCountOnReel [2] <= 0) { //IF 3X Golden WILD is Present and No Other Symbol is Present on 3rd Reel, Pay 8X - Else Pay Both
						iBasePayAmount = iSymbolPay [iSymbolIndex][iConsecutiveReelCount - 1] * (mathModel as TreeOfWealthJadeEternityMathModel).GetSplWildMultiplier ();
						i64CreditsWonAfterMultipliers = (long)iBasePayAmount * iNumberOfWildsCountedAnywayPay * m_iBetPerLine;
						if ((i64CreditsWonAfterMultipliers > 0) && (scattersOnLine == false)) {
							i64CreditsWonAfterMultipliers = i64CreditsWonAfterMultipliers * pSet.GetMultiplierForPayout ();
							iMultiplierTracker = (mathModel as TreeOfWealthJadeEternityMathModel).GetSplWildMultiplier ();
							CreatePaylineForSymbol (i64CreditsWonAfterMultipliers, pSet, iSymbolIndex,
								pListWinningHydraSymbols, iNumberOfWildsCountedAnywayPay, iBasePayAmount, iMultiplierTracker,
								iConsecutiveReelCount, pListSymbolsOfInterest);
						}
					} else {
						iBasePayAmount = iSymbolPay [iSymbolIndex][iConsecutiveReelCount - 1];
						i64CreditsWonAfterMultipliers = (long)iBasePayAmount * iNumberOfWildsCountedAnywayPay * m_iBetPerLine;
						if ((i64CreditsWonAfterMultipliers > 0) && (scattersOnLine == false)) {
							i64CreditsWonAfterMultipliers = i64CreditsWonAfterMultipliers * pSet.GetMultiplierForPayout ();
							// Copies are passed here because CreatePaylineForSymbol removes an
							// entry from the lists it receives, and the second line needs them
							// intact.
							CreatePaylineForSymbol (i64CreditsWonAfterMultipliers, pSet, iSymbolIndex,
								pListWinningHydraSymbols.CreateCopy (), iNumberOfWildsCountedAnywayPay, iBasePayAmount, iMultiplierTracker,
								iConsecutiveReelCount, pListSymbolsOfInterest.CreateCopy ());
						}
						iBasePayAmount = iSymbolPay [iSymbolIndex][iConsecutiveReelCount - 1] * (mathModel as TreeOfWealthJadeEternityMathModel).GetSplWildMultiplier ();
						i64CreditsWonAfterMultipliers = (long)iBasePayAmount * iNumberOfWildsCountedAnywayPay * m_iBetPerLine;
						if ((i64CreditsWonAfterMultipliers > 0) && (scattersOnLine == false)) {
							//	Used when Payline Contains Wild and Anyway Pays
							i64CreditsWonAfterMultipliers = i64CreditsWonAfterMultipliers * pSet.GetMultiplierForPayout ();
							iMultiplierTracker = (mathModel as TreeOfWealthJadeEternityMathModel).GetSplWildMultiplier ();
							CreatePaylineForSymbol (i64CreditsWonAfterMultipliers, pSet, iSymbolIndex,
								pListWinningHydraSymbols.CreateCopy (), iNumberOfWildsCountedAnywayPay, iBasePayAmount, iMultiplierTracker,
								iConsecutiveReelCount, pListSymbolsOfInterest.CreateCopy ());
						}
					}
				} else {
					// Without a golden wild in play, the pay is table value times ways times bet
					// per line times the set multiplier. iMultiplierTracker stays 0, so
					// CreatePaylineForSymbol drops any golden wild from the line.
					iBasePayAmount = iSymbolPay [iSymbolIndex][iConsecutiveReelCount - 1];
					i64CreditsWonAfterMultipliers = (long)iBasePayAmount * iNumberOfWildsCountedAnywayPay * m_iBetPerLine;
					if ((i64CreditsWonAfterMultipliers > 0) && (scattersOnLine == false)) {
						i64CreditsWonAfterMultipliers = i64CreditsWonAfterMultipliers * pSet.GetMultiplierForPayout ();
						CreatePaylineForSymbol (i64CreditsWonAfterMultipliers, pSet, iSymbolIndex,
							pListWinningHydraSymbols, iNumberOfWildsCountedAnywayPay, iBasePayAmount, iMultiplierTracker,
							iConsecutiveReelCount, pListSymbolsOfInterest);
					}
				}

				#endregion
			} // foreach sym that could anyway pay
		}

		//Added New to Check Expanding Symbol Could be Used as Substitute Symbol
		protected bool CanSymbolSubstituteForParticularSymbols(HydraSymbol pSymbolThatCanBeSubstitute, HydraSymbol pSymbolToSubstituteFor) {

			// With no target symbol yet there is no substitution. The first match in
			// DoAnywayPayForSymbolOnReelset becomes the target.
			if (pSymbolToSubstituteFor == null) {
				return false;
			}

			// In free spins, any tall piece or wild substitutes when the target is the set's low
			// symbol, _SYMBOL8 or an ID at or above iExpandingSymID. A wild below 13 also
			// substitutes for any target that wilds count as. Outside free spins only the wild
			// rule applies.
			if (IsDoingFreeSpins) {
				//Regular Symbols To Expanding Symbol and Wilds
				if (pSymbolToSubstituteFor.GetIndex () == GetAppropriateReelSet () || pSymbolToSubstituteFor.GetIndex () >= iExpandingSymID || pSymbolToSubstituteFor.GetIndex () == _SYMBOL8) {
					if (pSymbolThatCanBeSubstitute.GetIndex () >= _EXPANDING_SYM_START || pSymbolThatCanBeSubstitute.SymbolIsWild ()) {
						return true;
					}
				}

				//Wild Symbols Can Substitute Expanding Symbol
				if (pSymbolToSubstituteFor.WildsCountAsThis () && pSymbolThatCanBeSubstitute.SymbolIsWild () && 
					pSymbolThatCanBeSubstitute.GetIndex () < _EXPANDING_SYM_START) {
					return true;
				}
				return false;
			} else {
				return (pSymbolToSubstituteFor.WildsCountAsThis () && pSymbolThatCanBeSubstitute.SymbolIsWild ());
			}


		}

		/// <summary>
		/// Free spins use the picked set. Everything else, including the card screen before a pick,
		/// uses set 0.
		/// </summary>
		protected override int GetAppropriateReelSet()
		{
			if (IsDoingFreeSpins)
				return GetFreeSpinSetToUse();
			return 0;
		}
		/// <summary>
		/// The meters show multiplier times bet per line, so they are refreshed on every bet
		/// change.
		/// </summary>
		public override void SetBetPerLine(long lNewBetPerLineAmount) {
			base.SetBetPerLine(lNewBetPerLineAmount);
			ChangeJackpotMeterTexts ();
		}

		protected override PhantomTileMap GetBlankSymbolPaysTileMap() {
			return assetMap_TOWJE.pTileMap_EmptyPayingSymbols;
		}

		#region PlaySound on Landing
		/// <summary>
		/// Picks one landing sound per reel from the HandleReelLandedEvent flags. A wild reel that
		/// also continues the gong chain plays a coin sample. A wild reel with three or more early
		/// wilds but no chain plays the gong for the current run length. Otherwise coin and gong
		/// play independently, and a reel with neither plays the plain stop sample. The gong sample
		/// index is the run length minus one, so a run of 3 plays pSamples_Gong[2].
		/// </summary>
		protected void PlayLandingSounds(int iReelID, int iSetID){

			if ((bPlayBonusCoinTrig [iReelID] && (iWildCountBeforeReelsLand) >= 3 || (bPlayBonusCoinTrig [iReelID]) && bPlayGongTrig [iReelID] == true)) {
				if (bPlayBonusCoinTrig [iReelID] && bPlayGongTrig [iReelID] == true) {
					// Reel n plays the scatter coin sample when reel n - 1 is also in the chain,
					// and the tree coin sample otherwise. Both sample arrays are indexed by reel
					// minus one.
					if (iReelID >= 1 && bPlayGongTrig [iReelID - 1] == true) {
						//Play Normal Gong as we need to pass this
							assetMap_TOWJE.pSamples_fx_coin_Scatter [iReelID-1].Play ();
					} else {
						assetMap_TOWJE.pSamples_fx_coin_tree [iReelID-1].Play ();
					}
				} else {
					assetMap_TOWJE.pSamples_Gong [(m_nBonusTriggerSoundsPlayed-1)].Play (); //Payline Bonus Sound Trigger is Different based on No of Symbols landed on Reel 0
				}
			} else {
				if (bPlayBonusCoinTrig [iReelID] == true) {
					assetMap_TOWJE.pSamples_fx_coin_tree [iReelID-1].Play ();
				}

				if (bPlayGongTrig [iReelID] == true) { 
					assetMap_TOWJE.pSamples_Gong [(m_nBonusTriggerSoundsPlayed-1)].Play (); //Payline Bonus Sound Trigger is Different based on No of Symbols landed on Reel 0
				}

				if (bPlayBonusCoinTrig [iReelID] == false && bPlayGongTrig [iReelID] == false) {
					assetMap_TOWJE.sample_reel_stop.Play ();
				}
			}
		}

		#endregion
		#region Animations on GameWindow Events
		//Adding Wild Animation When having More Than or Equal to 2 Wilds on 1st Reel
		private void PlayWildAnimations(int iSetID, int iReelID, int iAnimType /* 0 for Reel Landing Animation, 1 for PayOut Actual Animation*/,
			bool needShow3XMultiplierOnSymbol) {
			// Type 0 counts each wild and starts its landing animation. Type 1 starts its payout
			// animation. Other values do nothing.
			for (int i = 1; i <= 3; i++) {
                if ((GetSymbolImageIndex(iSetID, iReelID, i) == _SYMBOL_WILD) || (GetSymbolImageIndex(iSetID, iReelID, i) == _SYMBOL_WILD_GOLDEN)) {
					if (iAnimType == 0) {
						numberOfWildsLanded++;
						PlayWildLandingAnimations (iReelID, i);

					} else if (iAnimType == 1) {
						PlayWildPayOutAnimations (iReelID, i, needShow3XMultiplierOnSymbol);
					}
				}
			}
		}
		#endregion
		#region Animaton Implementation	
		/// <summary>
		/// Moves the reel's scatter sprite onto the symbol, sets it transparent, queues a fade to
		/// full from fTime and starts its composition.
		/// </summary>
		private void ShowBonusSprite(int reelSetID, int reelID, int row,float fTime) {
			if(pSprite_BonusHitAnims[reelID] != null){
				pSprite_BonusHitAnims[reelID].SetMidPosition(GetSymbolMidPosition(reelSetID, reelID, row));
				pSprite_BonusHitAnims [reelID].SetFadeLevel (0f);
				pSprite_BonusHitAnims[reelID].QueueFadeFromCurrent(fTime,_FLOAT1, _FLOAT0); //Removed Timer Value as It is Called After some Animation of Before.
				pSprite_BonusHitAnims[reelID].StartAnimation ();
			}
		}
		private void PlayBonusTriggeredAnimation(HydraSymbol pSymbol) {
			float fTime = PhantomUtil.PhantomGetTimeMS ();
			fTime += 350f; // call around 
			int reelID = pSymbol.SymbolPosition.reel;
			int rowID = pSymbol.SymbolPosition.row;
			// Starts only when the reel's scatter sprite is idle and the symbol is not wild, so
			// several lines over the same reel do not restart it.
			if ((pSprite_BonusHitAnims[reelID] != null) && pSprite_BonusHitAnims[reelID].GetAnimatingComposition()!=null && (pSprite_BonusHitAnims[reelID].GetAnimatingComposition().IsAnimating() == false) && pSymbol.SymbolIsWild() == false) {
				ShowBonusSprite (GetAppropriateReelSet(), reelID, rowID,_FLOAT0);
			}
		}

		private void StopBonusTriggeredAnimation(int reelID, int rowID) {
			if (pSprite_BonusHitAnims[reelID] != null) {
				pSprite_BonusHitAnims[reelID].StopAnimation();
				pSprite_BonusHitAnims[reelID].SetFadeLevel(0f);
			}
		}

		private void PlayWildLandingAnimations(int reelID, int rowID) {
			if (pSprites_WildSymbols[reelID] != null) {
				float fTime = PhantomUtil.PhantomGetTimeMS ();
				fTime += 350f; // call around 
				// The landing sprite starts only when the reel's own wild sprite is idle. On reel
				// 2 in the base game, the golden landing sprite is used in place of it.
				if ((pSprites_WildSymbols[reelID].GetAnimatingComposition()!=null)&&(pSprites_WildSymbols[reelID].GetAnimatingComposition().IsAnimating () == false)) {
					PhantomSprite pSprite = new PhantomSprite ();
					if (reelID == 2) {
						if(IsDoingFreeSpins == false){
							pSprite = pSprite_Gold_WildSymbol_Landing;
						}
						else{
							pSprite = pSprites_WildSymbols[reelID];
						}
					} else {
						pSprite = pSprites_WildSymbols[reelID];
					}
					pSprite.SetMidPosition (GetSymbolMidPosition (GetAppropriateReelSet (), reelID, rowID));
					pSprite.QueueFade (fTime, 1f, 0f); //Removed Timer Value as It is Called After some Animation of Before.
					pSprite.QueueStartAnimation (fTime);
				}
				// The coin flies on every call. It appears at the wild at scale 0, grows over 20%
				// of the travel composition's length, moves to loader point 66 over 750 ms, and
				// shrinks over 750 ms starting at 22.5% of that length. With a 2000 ms asset, it
				// grows for 400 ms and starts shrinking at 450 ms.
				pSprites_WildCoin [reelID].SetScale (0f);
				pSprites_WildCoin [reelID].QueueFade (fTime,0f, 1f, 0f);
				pSprites_WildCoin [reelID].SetMidPosition (GetSymbolMidPosition (GetAppropriateReelSet (), reelID, rowID));
				pSprites_WildCoin [reelID].QueueStartAnimation (fTime);
				pSprites_WildCoin [reelID].QueueScale (fTime,0f, 1f, (assetMap_TOWJE.aeComp_Sym_WildCoinsTravel.GetAssetDuration () * 0.2f)); //Scale Up
				pSprites_WildCoin [reelID].QueueMoveFromCurrentPosition (fTime, assetMap_TOWJE.pCoords_Loader.GetMidPoint (66), 750f); //Move File - 750f Done
				pSprites_WildCoin [reelID].QueueScale (fTime + (assetMap_TOWJE.aeComp_Sym_WildCoinsTravel.GetAssetDuration () * 0.225f),1f, 0f, 750f); //Scale Down
			}
		}

		private void PlayTreeCharingAnimation(int reelSetID, int reelID, int row, float fTime /* After Appropriate Delay*/ ) {
			pTree.StartTreeAnimation(fTime); //fTime done as a precaution right now.
		}

		private void PlayTreeChargedAnimation(float fTime) {
			pTree.StartTreeChargedAnimation(fTime); //fTime done as a precaution right now.
		}

		private void PlayWildPayOutAnimations(int reelID, int rowID, bool needShow3XMultiplierOnSymbol) {
			if (pSprites_WildSymbols[reelID] != null) {
				PhantomSprite pSprite = new PhantomSprite ();
				// Reel 2 in the base game uses the 3X sprite. needShow3XMultiplierOnSymbol turns
				// its layers 25 and 26 on or off, so the caller decides whether the multiplier
				// marking shows.
				if (reelID == 2) {
					if (IsDoingFreeSpins == false) {
                        if (needShow3XMultiplierOnSymbol) { // this is for regual game play. if it is free spins, then there will not be 3x or 5x to show , the wild will behave as a regular wild

                            pSprites_WildSymbol_3X.GetAEComp().SetLayerDisabled(25, false);
                            pSprites_WildSymbol_3X.GetAEComp().SetLayerDisabled(26, false);
                        }
                        else {
                            pSprites_WildSymbol_3X.GetAEComp().SetLayerDisabled(25, true);
                            pSprites_WildSymbol_3X.GetAEComp().SetLayerDisabled(26, true);
                        }
						pSprite = pSprites_WildSymbol_3X;
					} else {
						pSprite = pSprites_WildSymbols_Payline[reelID];
					}
				} else {
					pSprite = pSprites_WildSymbols_Payline[reelID];
				}
				pSprite.SetMidPosition (GetSymbolMidPosition (GetAppropriateReelSet (), reelID, rowID));
				pSprite.SetFadeLevel (_FLOAT1);
				pSprite.StartAnimation ();
			}
		}
		private void StopWildCoinTravelAnimation(){
			int i;
			float fTime = PhantomUtil.PhantomGetTimeMS ();
			for (i = 0; i < NUMBER_OF_REELS; i++) {
				// Only coins whose queued actions are done are stopped and hidden. A coin still in
				// flight keeps its actions.
				if (pSprites_WildCoin [i].ActionsComplete ()) {
					pSprites_WildCoin [i].ClearActionsQueue ();
					pSprites_WildCoin [i].QueueStopAnimation (fTime);
					pSprites_WildCoin [i].SetFadeLevel (_FLOAT0);
                }
            }
		}

		#endregion

		#region Repeated Functins
		/// <summary>
		/// Each meter shows its multiplier times bet per line, formatted from pennies. A mini
		/// multiplier of 20 at a bet per line of 25 shows 500. Index 4 has no meter.
		/// </summary>
		private void ChangeJackpotMeterTexts() {
			long i64Multiplier;
			i64Multiplier = i64ProgressiveMultipliers [0] * m_iBetPerLine;
			pSprite_MeterText_Mini.SetText (HydraUtil.GetFormattedNumberStringFromPennies (i64Multiplier, true, (m_iBetPerLine >= 100L), false, 1, true));
			i64Multiplier = i64ProgressiveMultipliers [1] * m_iBetPerLine;
			pSprite_MeterText_Minor.SetText (HydraUtil.GetFormattedNumberStringFromPennies (i64Multiplier, true, (m_iBetPerLine >= 100L), false, 1, true));
			i64Multiplier = i64ProgressiveMultipliers [2] * m_iBetPerLine;
			pSprite_MeterText_Major.SetText (HydraUtil.GetFormattedNumberStringFromPennies (i64Multiplier, true, (m_iBetPerLine >= 100L), false, 1, true));
			i64Multiplier = i64ProgressiveMultipliers [3] * m_iBetPerLine;
			pSprite_MeterText_Grand.SetText (HydraUtil.GetFormattedNumberStringFromPennies (i64Multiplier, true, (m_iBetPerLine >= 100L), false, 1, true));
		}

		protected override int GetFirstSymbolIndex() { //Starting Symbol Used while Processing Anyway Pays Here, Not to Process with 0, As 0 is Bonus Here - Attention Required
			return _SYMBOL_BONUS;
		}

		/// <summary>
		/// The base game pays up to the golden wild (12). Free spins stop at the plain wild (11),
		/// so tall symbols 13-27 are never paid as their own symbol and count only through
		/// substitution.
		/// </summary>
		protected override int GetHighestAnywayPayingSymbolIndex()
        {
			if (GetAppropriateReelSet() == 0)
				return _SYMBOL_WILD_GOLDEN;
            return _SYMBOL_WILD;
		}
		/// <summary>
		/// The golden wild is the wild only for reel 2 in the base game, as given by
		/// iCurrentReelId. Every other case uses the plain wild.
		/// </summary>
		protected override int GetWildSymbol()
		{
			if(GetAppropriateReelSet() == 0 && iCurrentReelId == 2)
				return _SYMBOL_WILD_GOLDEN;
			return _SYMBOL_WILD;
		}

		/// <summary>
		/// The total bet is the bet per line times 88, whether or not the feature bet is requested.
		/// A bet of 5 per line gives 440, and the maximum is worked out the same way from the
		/// maximum bet per line.
		/// </summary>
		public override long GetTotalBetAmount(bool includeFeatureBet) {
			//Used in Spin, Spin and Show Payline States - GetTotalBetAmount
			return m_iBetPerLine * (88);
		}

		public override long GetMaxTotalBetAmount(bool includeFeatureBet) {
			return GetMaxBetPerLine() * (88);
		}

		/// <summary>
		/// Reports spinning while the wild-delay timer has unfinished actions. That holds back
		/// anything that waits for the reels, including the scatter delay test in
		/// AddPrePayBonusRoundsToQueue.
		/// </summary>
		protected override bool AreAnyReelsSpinning() {
			return base.AreAnyReelsSpinning () || !AreAllWildAnimationsFinished ();
		}

		/// <summary>
		/// True while the composition of any of the five coin sprites is animating.
		/// </summary>
		private bool AreWildsAnimating() {
			for (int i = 0; i < 5; i++) {
				if ((pSprites_WildCoin[i].GetAEComp()!=null)&&(pSprites_WildCoin [i].GetAEComp ().IsAnimating ()))
					return true;
			}
			return false;
		}

		private bool AreAllWildAnimationsFinished() {
			return pSprite_Dummy_WildDelay.ActionsComplete();
		}

		#region Free Spins Entry
		/// <summary>
		/// Stops a wild's own animation and clears its added compositions. Other symbols are left
		/// as they are.
		/// </summary>
		private void StopWildAnimOnFSEnter(HydraSymbol currentSymbol) {
			if (currentSymbol.SymbolIsWild() == true) {
				currentSymbol.StopAnimation ();
				currentSymbol.ClearListOfAECompsAsSymbolsAnimations ();
			}
		}
		#endregion

		/// <summary>
		/// Returns 1 under the quick pot fill cheat and 5 otherwise.
		/// </summary>
		private int GetBatsFlyPerFill() {
			if (bCheatQuickPotFill)
				return 1;
			return 5;
		}
		#region User Pick Selection
		private void SetUserPickIndex(int _usersSelectedFG) {
			this.m_iUserFGPickIndex = _usersSelectedFG;
		}
		private int GetUserPickIndex() {
			return this.m_iUserFGPickIndex;
		}
		/// <summary>
		/// The set ID is 6 minus the card number: card 5 gives set 1 and card 1 gives set 5. -1 or
		/// any other value falls back to set 0.
		/// </summary>
		private int GetFreeSpinSetToUse() {
			switch (GetUserPickIndex()) {
			case 5:
				return 1;
			case 4:
				return 2;
			case 3:
				return 3;
			case 2:
				return 4;
			case 1:
				return 5;
			default:
				return 0;
			}
		}
		#endregion
		/// <summary>
		/// True once the last reel has landed with expanding symbols. It also refreshes
		/// iExpandingSymID on the way.
		/// </summary>
		private bool TriggerFeatureExpandingSymbol() {
			if (bTriggerExpandingSymbol) {
				FindExpandingSymbolID ();
				return true;
			}
			return false;
		}
		/// <summary>
		/// Maps sets 1-5 to heads 10 + 3 * set: 13, 16, 19, 22 and 25. Set 0 leaves the previous
		/// value in place.
		/// </summary>
		private void FindExpandingSymbolID() {
			switch (GetAppropriateReelSet ()) {
			case 1:
				iExpandingSymID = _EXPANDING_SYM_START;
				break;
			case 2:
				iExpandingSymID = 16;
				break;
			case 3:
				iExpandingSymID = 19;
				break;
			case 4:
				iExpandingSymID = 22;
				break;
			case 5:
				iExpandingSymID = 25;
				break;
			}
		}
		#endregion
		#region Game Window Events


        public override void UpdateSymbolOverlayLayer() {
			base.UpdateSymbolOverlayLayer();
		}

		/// <summary>
		/// Advances the background and meter sprites each frame. The matching draws are in
		/// RenderReelPlateLayer.
		/// </summary>
		public override void UpdateReelPlateLayer() {
			base.UpdateReelPlateLayer();
			pSprite_GameBackGround.Update();
			pSprite_GameBackGroundAnimation.Update();
			pSprite_GameBKGTopScreen.Update();
			pSprite_MeterText_Grand.Update();
			pSprite_MeterText_Major.Update();
			pSprite_MeterText_Minor.Update();
			pSprite_MeterText_Mini.Update();
		}

		/// <summary>
		/// Timers and card sprites are advanced here, so their queued actions and ActionsComplete
		/// only move forward when this runs.
		/// </summary>
		public override void UpdateGame() {
			base.UpdateGame();
			pSprite_Sounds.Update ();
			pSprite_BonusTimer.Update ();
			pSprite_FSTrigger_Timer.Update ();
			pickem_Cards_Bg.Update ();
			pickem_Cards.Update ();
			for (int i = 0; i < 5; i++) {
				pickem_Card_BlackOverlay[i].Update ();
			}
			pSprite_DummyAction.Update ();
			pSprite_Dummy_WildDelay.Update ();
		}

		public override void UpdateGameOverlayLayer() {
			base.UpdateGameOverlayLayer();
			UpdateAllSpritesInArray(pSpritesReelDivider);
			UpdateAllSpritesInArray (pSprite_BonusHitAnims);
			UpdateAllSpritesInArray (pSprites_WildCoin);
			UpdateAllSpritesInArray (pSprites_WildSymbols);
			UpdateAllSpritesInArray (pSprites_WildSymbols_Payline);
			pSprites_WildSymbol_3X.Update();
			pSprite_Gold_WildSymbol_Landing.Update ();
			pTree.Update ();
			pickEm_TOWJE.Update ();
			ExSprite1.Update ();
			ExSprite2.Update ();
			ExSprite3.Update ();
		}
		private void UpdateAllSpritesInArray(PhantomSprite[] pSprites) {
			for (int i = 0; i < pSprites.Length; i++) {
				pSprites [i].Update ();
			}
		}
		#endregion
		#region Game Window Render Events

		/// <summary>
		/// Draws back to front: plate, win meters, banners, symbols, overlays, paylines, credit
		/// text, game overlay, celebrations, warning and border. A layer moved later in this list
		/// draws above the layers before it.
		/// </summary>
		protected override void RenderGameLayers() {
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
			RenderCelebrationsOverlayLayer();
			RenderChangeBetWarningInterface();
			RenderBorderLayer();
		}

		public override void RenderGameOverlay () {
			base.RenderGameOverlay ();
			// Overlay symbols are drawn from the end of the list back to the start, so the symbols
			// added first end up on top.
			for (int i = pList_SymbolsOnOverlayLayer_SecondLayer.Count - 1; i >= 0; i--) {
				HydraSymbol pCurrentSymbol = pList_SymbolsOnOverlayLayer_SecondLayer[i];
				pCurrentSymbol.Draw(pCurrentSymbol.GetRenderTransform());
			}
			// For each reel from 4 down to 0, draws the scatter hit, then the wild landing, then
			// (on reel 2) the golden landing, then the payline wild, then (on reel 2) the 3X
			// sprite.
			for (int i = pSprite_BonusHitAnims.Length - 1; i >= 0; i--) {
				pSprite_BonusHitAnims [i].Draw ();
				pSprites_WildSymbols [i].Draw ();
				if (i == 2) {
					pSprite_Gold_WildSymbol_Landing.Draw ();
				} //special case to draw 2 wilds for the 'Extra' Wild
				pSprites_WildSymbols_Payline [i].Draw ();
				if (i == 2) {
					pSprites_WildSymbol_3X.Draw ();

				}

			}
			for (int i = pSprites_WildCoin.Length - 1; i >= 0; i--) {
				pSprites_WildCoin [i].Draw ();

			}
			// The cards and their overlays are drawn last, above every reel effect.
			pickem_Cards_Bg.Draw ();
			pickem_Cards.Draw ();
			for (int i = 0; i < 5; i++) {
				pickem_Card_BlackOverlay[i].Draw ();
			}
		}

		public override void RenderSymbolsLayer() {
			base.RenderSymbolsLayer ();
		}

		public override void RenderSymbolOverlayLayer() {
			base.RenderSymbolOverlayLayer();
			// Tall pieces above the window (row below 1) are drawn clipped through
			// RenderExpandingSymbol, and only after bTriggerReveal is set. Every other collected
			// symbol draws normally.
			for (int i = 0; i <= pList_ExpandingSymbols.Count - 1; i++) {
				HydraSymbol pCurrentSymbol = pList_ExpandingSymbols[i];
				if (pCurrentSymbol.SymbolPosition.row < 1 && pCurrentSymbol.GetIndex () >= _EXPANDING_SYM_START) {
					if (bTriggerReveal == true) {
						RenderExpandingSymbol (pCurrentSymbol);
					} 
				} else {
					pCurrentSymbol.Draw(pCurrentSymbol.GetRenderTransform());
				}
			}
			// Repositions the displaced symbols on reels 1-3. Row -1 and row-1 lower symbols go to
			// loader points 33, 28 and 23, and row-2 lower symbols go to 32, 27 and 22. Each
			// collected symbol is then updated.
			for (int i = 0; i <= pList_ExpandingSymbols.Count - 1; i++) {
				HydraSymbol pCurrentSymbol = pList_ExpandingSymbols[i];
				if (pCurrentSymbol.SymbolPosition.row == -1) {
					switch(pCurrentSymbol.SymbolPosition.reel) {
					case 1:
						pCurrentSymbol.SetMidPosition (assetMap_TOWJE.pCoords_Loader.GetMidPoint (32+1));
						break;
					case 2:
						pCurrentSymbol.SetMidPosition (assetMap_TOWJE.pCoords_Loader.GetMidPoint (27+1));
						break;
					case 3:
						pCurrentSymbol.SetMidPosition (assetMap_TOWJE.pCoords_Loader.GetMidPoint (22+1));
						break;
					}
				}
				if (pCurrentSymbol.SymbolPosition.row == (1) && pCurrentSymbol.GetIndex () < _EXPANDING_SYM_START) {
					switch(pCurrentSymbol.SymbolPosition.reel) {
					case 1:
						pCurrentSymbol.SetMidPosition (assetMap_TOWJE.pCoords_Loader.GetMidPoint (32+1));
						break;
					case 2:
						pCurrentSymbol.SetMidPosition (assetMap_TOWJE.pCoords_Loader.GetMidPoint (27+1));
						break;
					case 3:
						pCurrentSymbol.SetMidPosition (assetMap_TOWJE.pCoords_Loader.GetMidPoint (22+1));
						break;
					}
				}
				if (pCurrentSymbol.SymbolPosition.row == (2) && pCurrentSymbol.GetIndex () < _EXPANDING_SYM_START) {
					switch(pCurrentSymbol.SymbolPosition.reel) {
					case 1:
						pCurrentSymbol.SetMidPosition (assetMap_TOWJE.pCoords_Loader.GetMidPoint (32));
						break;
					case 2:
						pCurrentSymbol.SetMidPosition (assetMap_TOWJE.pCoords_Loader.GetMidPoint (27));
						break;
					case 3:
						pCurrentSymbol.SetMidPosition (assetMap_TOWJE.pCoords_Loader.GetMidPoint (22));
						break;
					}
				}
				pCurrentSymbol.Update ();
			}
			ExSprite1.Draw ();
			ExSprite2.Draw ();
			ExSprite3.Draw ();
		}

		/// <summary>
		/// Timer callback from InitExPandingDelay. Each call marks the next reveal entry, up to
		/// six. The calls at 300, 600 and 900 ms mark entries 0, 1 and 2 for reels 1, 2 and 3.
		/// </summary>
		private void SetRevealingSymbol() {
			if (symIndeex < 6) {
				symExpanded[symIndeex] = true;
				symIndeex++;
			}
		}

		/// <summary>
		/// Draws a tall piece clipped to a rect whose top slides by 0.01 per call until it reaches
		/// the top of loader rect 33. Before the reel's symExpanded entry is set, the clip is
		/// loader rect 1, covering all reels. Reels 1-3 then use reel rects 7, 6 and 5, with
		/// offsets 0, 2, 4 for row -1 pieces and 1, 3, 5 for the others. The step is per draw, so
		/// the reveal speed follows the frame rate, and a 0.1 gap closes in 10 draws.
		/// </summary>
		public void RenderExpandingSymbol(HydraSymbol pSymbol) {
			PhantomRect expandRect = assetMap_TOWJE.pCoords_Loader.GetRect (33); //From Bottom Up Row
			PhantomRect tempRect;
			tempRect = new PhantomRect();

			tempRect = assetMap_TOWJE.pCoords_Loader.GetRect(1);
			expandOffset = 0.01f;
			if (pSymbol.SymbolPosition.row == (-1)) {
				switch(pSymbol.SymbolPosition.reel) {
				case 1:
					if (tempRect.y + symOffSet [0] > expandRect.UpperRight.y && symExpanded[0] == true) {
						symOffSet [0] -= expandOffset;
						tempRect = assetMap_TOWJE.pCoords_Loader.GetRect (7);
						tempRect.y += symOffSet [0];
					} else if(symExpanded[0] == true){
						tempRect = assetMap_TOWJE.pCoords_Loader.GetRect (7);
						tempRect.y = (expandRect.UpperRight.y);
					} 
					break;
				case 2:
					if (tempRect.y + symOffSet [2] > expandRect.UpperRight.y && symExpanded[1] == true) {
						symOffSet [2] -= expandOffset;
						tempRect = assetMap_TOWJE.pCoords_Loader.GetRect (6);
						tempRect.y += symOffSet [2];
					} else if(symExpanded[1] == true){
						tempRect = assetMap_TOWJE.pCoords_Loader.GetRect (6);
						tempRect.y = (expandRect.UpperRight.y);
					}
					break;
				case 3:
					if (tempRect.y + symOffSet [4] > expandRect.UpperRight.y && symExpanded[2] == true) {
						symOffSet [4] -= expandOffset;
						tempRect = assetMap_TOWJE.pCoords_Loader.GetRect (5);
						tempRect.y += symOffSet [4];
					} else if(symExpanded[2] == true){	//ExpandingSymbol Revealed
						tempRect = assetMap_TOWJE.pCoords_Loader.GetRect (5);
						tempRect.y = (expandRect.UpperRight.y);
					} 
					break;
				}
			} else {
				switch(pSymbol.SymbolPosition.reel) {
				case 1:
					if (tempRect.y + symOffSet [1] > expandRect.UpperRight.y && symExpanded[0] == true) {
						symOffSet [1] -= expandOffset;
						tempRect = assetMap_TOWJE.pCoords_Loader.GetRect (7);
						tempRect.y += symOffSet [1];
					} else if(symExpanded[0] == true){
						tempRect = assetMap_TOWJE.pCoords_Loader.GetRect (7);
						tempRect.y = (expandRect.UpperRight.y);
					} 
					break;
				case 2:
					if (tempRect.y + symOffSet [3] > expandRect.UpperRight.y && symExpanded[1] == true) {
						symOffSet [3] -= expandOffset;
						tempRect = assetMap_TOWJE.pCoords_Loader.GetRect (6);
						tempRect.y += symOffSet [3];
					} else if(symExpanded[1] == true){
						tempRect = assetMap_TOWJE.pCoords_Loader.GetRect (6);
						tempRect.y = (expandRect.UpperRight.y);
					}
					break;
				case 3:
					if (tempRect.y + symOffSet [5] > expandRect.UpperRight.y && symExpanded[2] == true) {
						symOffSet [5] -= expandOffset;
						tempRect = assetMap_TOWJE.pCoords_Loader.GetRect (5);
						tempRect.y += symOffSet [5];
					} else if(symExpanded[2] == true){
						tempRect = assetMap_TOWJE.pCoords_Loader.GetRect (5);
						tempRect.y = (expandRect.UpperRight.y);
					}
					break;
				}
			}
			DrawUtils.SetClipRect (tempRect);
			pSymbol.Draw(pSymbol.GetRenderTransform());
			DrawUtils.UnSetClipRect ();
		}

		/// <summary>
		/// Only active reel sets draw their paylines.
		/// </summary>
		public override void RenderPaylineLayer () {
			for (int iLoop=0; iLoop < pListReelSets.Size (); iLoop++) {
				if (pListReelSets [iLoop].GetIsActive () == true) {
					pListReelSets [iLoop].RenderPaylineLayer ();
				}
			}
		}

		public override void RenderBonusRound() {
			base.RenderBonusRound();
			RenderGameLayers ();
			int iBonusID = GetCurrentBonusID();
			switch (iBonusID) {
			case  4: //BabyPickM Program Uses it's own Textbox
				// After a three-match, the pick graphics draw above the top screen and the meters.
				// Before it, they draw beneath them.
				if(pickEm_TOWJE.GetMatchedThree() == true){
					pickEm_TOWJE.DrawPickEmBG ();
					pSprite_GameBKGTopScreen.Draw ();
					pSprite_GameBackGroundAnimation.Draw ();
					pSprite_MeterText_Grand.Draw ();
					pSprite_MeterText_Major.Draw ();
					pSprite_MeterText_Minor.Draw ();
					pSprite_MeterText_Mini.Draw ();
					pickEm_TOWJE.Draw ();
				}else {
					pickEm_TOWJE.DrawPickEmBG ();
					pickEm_TOWJE.Draw ();
					pSprite_GameBKGTopScreen.Draw ();
					pSprite_GameBackGroundAnimation.Draw ();
					pSprite_MeterText_Grand.Draw ();
					pSprite_MeterText_Major.Draw ();
					pSprite_MeterText_Minor.Draw ();
					pSprite_MeterText_Mini.Draw ();
		
				}
				break;
			}


		}

		/// <summary>
		/// Draws the background first, then the top screen, the animation, the meters, the tree and
		/// the dividers, each over the one before.
		/// </summary>
		public override void RenderReelPlateLayer() {
			pSprite_GameBackGround.Draw();
			pSprite_GameBKGTopScreen.Draw ();
			pSprite_GameBackGroundAnimation.Draw ();
			pSprite_MeterText_Grand.Draw ();
			pSprite_MeterText_Major.Draw ();
			pSprite_MeterText_Minor.Draw ();
			pSprite_MeterText_Mini.Draw ();
			pTree.Draw ();
			for (int i = 0; i < pSpritesReelDivider.Length; i++) {
				pSpritesReelDivider [i].Draw ();
			}
		}
		#endregion


		#region BaseGame Celebration Functins and Free Spins Gameflow
		// This Conditions are To Met Before fucntion call, Maybe we need to add more constraints before calling this function
		protected override bool HaveFreeSpinsConditionsBeenMet () {
			// Set by SetWillWeTriggerPickCard and cleared when a card is picked, so the trigger is
			// not queued a second time.
			return bWillWeTrigerFreespins;
		}
		/// <summary>
		/// Counts leading reels from reel 0 that hold a bonus, wild or golden wild, stopping at the
		/// first reel without one. Three or more sets the free-spin trigger. Hits on reels 0, 1, 2
		/// and 4 count 3 and trigger; hits on reels 0, 1, 3 and 4 count 2 and do not.
		/// </summary>
		protected void SetWillWeTriggerPickCard() {
			int reelID;
			HydraReelSet hrsToReturn = GetReelSet(GetAppropriateReelSet());
			int iBonusLandsCount = 0;
			for (reelID = 0; reelID < NUMBER_OF_REELS; reelID++) {
				if (hrsToReturn.GetNumberOfSymbolsOnReel (reelID, _SYMBOL_BONUS) > 0 || hrsToReturn.GetNumberOfSymbolsOnReel (reelID, _SYMBOL_WILD) > 0 || hrsToReturn.GetNumberOfSymbolsOnReel (reelID, _SYMBOL_WILD_GOLDEN) > 0) {
					iBonusLandsCount++;
				} else {
					break;
				}
			}
			if (iBonusLandsCount >= 3) {
				bWillWeTrigerFreespins = true;
			} else {
				bWillWeTrigerFreespins = false;
			}

		}

		/// <summary>
		/// Queues bonus 0, the card screen, with triggered text and the payout task queue.
		/// InitFSTransIn and UpdateFSTransIn run it.
		/// </summary>
		private void AddTriggerPickCard_FSToQueue(PhantomArrayList<BonusInformation> theQueue) {
			BonusInformation pBonus = new BonusInformation();

			// Messages
			pBonus.bNeedToShowTriggeredText = true;
			pBonus.bNeedToShowFreeSpinsRemainText = false;
			pBonus.bNeedsToShowPaylineInfo = false;

			// Event
			pBonus.iUniqueID = 0;
			pBonus.eTaskType = BonusRoundTasks.BONUS;
			// Time
			pBonus.fTimeToShowTriggered = 10f; //careful with this time large than timer
			pBonus.fTimeToTransitionOutOf = 0f; //careful with this time large than timer
			// Payout
			pBonus.m_bUsePayoutTaskQueue = true;

			AddBonusToQueue(pBonus, theQueue);
		}

		protected void InitFSTransIn() {
			float fTime = PhantomUtil.PhantomGetTimeMS ();
			// The cards fade in over one second and start animating after it. Glow layers 43-47
			// stay disabled until a pick turns one on.
			pickem_Cards_Bg.QueueFade (fTime,_FLOAT0, _FLOAT1, _1SECOND);
			pickem_Cards.QueueFade (fTime,_FLOAT0, _FLOAT1, _1SECOND);
			pickem_Cards.QueueStartAnimation (fTime + _1SECOND);
			pickem_Cards.GetAEComp ().SetLayerDisabled (47, true);
			pickem_Cards.GetAEComp ().SetLayerDisabled (46, true);
			pickem_Cards.GetAEComp ().SetLayerDisabled (45, true);
			pickem_Cards.GetAEComp ().SetLayerDisabled (44, true);
			pickem_Cards.GetAEComp ().SetLayerDisabled (43, true);
			int i = 0;
			for (i = 1; i < 6; i++) {
				pickem_CardClickGlows [i - 1].SetFadeLevel (_FLOAT0);
			}
			pSlotCelebrationManager.StartFreeSpinMusic ();
			// A 100 ms timer, then substate 1 waits for a pick.
			pSprite_BonusTimer.QueueDummyAction (fTime,100f);
			pList_SymbolsOnOverlayLayer_SecondLayer.Clear();
			ClearBonusAnimation ();
			iBonusSubstate = 1;
		}
		protected void UpdateFSTransIn() {
			float fTime = PhantomUtil.PhantomGetTimeMS ();
			PhantomPoint mousePos;
			bool bCheckMouseClicks;
			// A pick needs a mouse-up inside the all-reels rect, or instant spins, which pick
			// without input.
			if ((PhantomUtil.IsMouseButtonUp () && GetRectForAllReels ().Contains (PhantomUtil.GetCurrentMouseCoord ())) || bInstaSpinsEnabled) {
				bCheckMouseClicks = true;
			} else {
				bCheckMouseClicks = false;
			}
			if (iBonusSubstate == 1) {
				// While there is no click, the timer gets a zero-length action 0.75 s ahead, so it
				// stays busy while the screen waits.
				if (bCheckMouseClicks == false) {
					fTime += _1SECOND * 0.75f;
					pSprite_BonusTimer.QueueDummyAction (fTime,0f);
				}
				int j = 0;
				int clickedRectIndex = 0;
				if (bCheckMouseClicks) {
					mousePos = PhantomUtil.GetCurrentMouseCoord ();
					// Cards are tested from 5 down to 1. With instant spins, card 5, and so reel
					// set 1, is taken at once.
					j = NUMBER_OF_REELS;
					for (; j >= 1; j--) {
						if ((picCard_ClickRects [j - 1].Contains (mousePos) && !isPicked) || (bInstaSpinsEnabled == true && j == NUMBER_OF_REELS)) {
							HandlePickCardClick (j, fTime);
							isPicked = true; // prevents a duplicate pick
							clickedRectIndex = j - 1;
							// The cards and the background fade out over 1.3 s, starting 0.5 s
							// after the pick. The timer gets a 1 ms action, so substate 2 can
							// finish soon after.
							pickem_Cards.QueueFade (fTime + _1SECOND * 0.5f, _FLOAT0, _1SECOND * 1.3f);
							pickem_Cards_Bg.QueueFade (fTime + _1SECOND * 0.5f, _FLOAT1, _FLOAT0, _1SECOND * 1.3f);
							pSprite_BonusTimer.QueueDummyAction (fTime, _FLOAT1);
							iBonusSubstate = 2;
							iInstaSpinPickID += 1;
							break;
						}
					}
					// Each unchosen card's overlay is centered on its rect and faded out from 0.75
					// over 1.3 s, starting 0.5 s later.
					j = 0;
					for (; j < NUMBER_OF_REELS; j++) {
						if (j != clickedRectIndex) {
							pickem_Card_BlackOverlay [j].QueueFade (fTime + _1SECOND * 0.5f, 0.75f, 0f, _1SECOND * 1.3f);
							pickem_Card_BlackOverlay [j].SetMidPosition (picCard_ClickRects [j].Center ());
						}
					}
				}
			} 
			// Substate 2 ends when the timer is done. CheckPayoutStatus is called once, and
			// substate 5 stops any further calls.
			if(pSprite_BonusTimer.ActionsComplete()&&iBonusSubstate==2){
				CheckPayoutStatus();//We dont' want to prematurely CheckPayoutStatus (oteherwise hud will be redrawn and will overlap FS text)
				iBonusSubstate = 5;
			}
		}

		private void HandlePickCardClick(int selectedIndex, float fTime) {
			// Stores the pick first, because GetFreeSpinSetToUse below and the later free-spin
			// setup both read it.
			SetUserPickIndex (selectedIndex);
			bWillWeTrigerFreespins = false;
			pSprite_Sounds.QueuePlaySound (fTime, assetMap_TOWJE.sample_fx_selection);
			pickem_Cards.StopAnimation ();
			// Card index 0 maps to layer 47 and index 4 to layer 43, the glow mapping in
			// InitPickCards.
			switch (selectedIndex - 1) {
			case 0:
				pickem_Cards.GetAEComp ().SetLayerDisabled (47, false);
				pickem_Cards.GetAEComp ().GetLayer (47).GetReplacementSprite().QueueFade (fTime,_FLOAT1, _1SECOND * 0.5f);
				break;
			case 1:
				pickem_Cards.GetAEComp ().SetLayerDisabled (46, false);
				pickem_Cards.GetAEComp ().GetLayer (46).GetReplacementSprite().QueueFade (fTime, _FLOAT1, _1SECOND * 0.5f);
				break;
			case 2:
				pickem_Cards.GetAEComp ().SetLayerDisabled (45, false);
				pickem_Cards.GetAEComp ().GetLayer (45).GetReplacementSprite().QueueFade (fTime, _FLOAT1, _1SECOND * 0.5f);
				break;
			case 3:
				pickem_Cards.GetAEComp ().SetLayerDisabled (44, false);
				pickem_Cards.GetAEComp ().GetLayer (44).GetReplacementSprite().QueueFade (fTime,_FLOAT1, _1SECOND * 0.5f);
				break;
			case 4:
				pickem_Cards.GetAEComp ().SetLayerDisabled (43 , false);
				pickem_Cards.GetAEComp ().GetLayer (43).GetReplacementSprite().QueueFade (fTime,_FLOAT1, _1SECOND * 0.5f);
				break;
			}
			// The chosen card's glow fades in and its overlay is cleared. The other cards are
			// dimmed to 0.75 over 0.5 s.
			pickem_CardClickGlows [selectedIndex - 1].QueueFade (fTime, _FLOAT1, _1SECOND * 0.5f);
			pickem_Card_BlackOverlay [selectedIndex - 1].SetFadeLevel (0f);
			for (int i = 0; i < NUMBER_OF_REELS; i++) {
				if (i != (selectedIndex - 1)) {
					pickem_Card_BlackOverlay [i].QueueFade (fTime, 0.75f, _1SECOND * 0.5f);
					pickem_Card_BlackOverlay [i].SetMidPosition (picCard_ClickRects [i].Center ());
				}
			}
			pickem_Card_BlackOverlay [selectedIndex - 1].SetFadeLevel (0f);
			// The background turns to the free-spin colour, and the picked set replaces set 0 as
			// the visible and active set, with freshly randomized reels.
			pSprite_GameBackGround.QueueDummyAction (fTime, _1SECOND * 0.5f);
			pSprite_GameBackGround.SetColor (pColor_FreeSpinBgColor);
			pListReelSets.At (0).SetIsVisible (false);
			pListReelSets.At (GetFreeSpinSetToUse()).SetIsVisible (true);
			pListReelSets.At (0).SetIsActive (false);
			pListReelSets.At (GetFreeSpinSetToUse()).SetIsActive (true);
			pListReelSets.At (GetFreeSpinSetToUse()).RandomizeReels ();
		}

		/// <summary>
		/// Builds the trigger line from bonus, wild and golden wild symbols in the visible rows of
		/// reels below the run count m_nBonusTriggerSoundsPlayed. With a run of 3, symbols on reels
		/// 0-2 are included and any on reel 4 are not. Each included symbol is also kept in
		/// pList_FS_PaylineSymbols, and the line is stored in pFSWinningLine only for bonus ID 1.
		/// </summary>
		protected void SetWinningLinesForBonus(BonusInformation pBonusInfo, int iSetIDToQuery) {
			int reelID, rowID;
			PhantomArrayList<HydraSymbol> pWinningHydraSymbols = new PhantomArrayList<HydraSymbol>();
			HydraSymbol currentHydraSymbol = null;
			int groupSetID = iSetIDToQuery;
			WinningLineInfo stopLineWL = new WinningLineInfo ();
			stopLineWL.winningLineType = WinningLineTypes.SPECIFIC_SYMBOLS;
			for (reelID = 0; reelID < pListReelSets.At (groupSetID).GetNumberOfReels (); reelID++) {
				int temp = this.m_nBonusTriggerSoundsPlayed;
				for (rowID = 1; rowID < pListReelSets.At (groupSetID).GetNumberOfVisibleRowsForReel (reelID) + 1; rowID++) {
					currentHydraSymbol = pListReelSets.At (groupSetID).GetHydraSymbolImage (reelID, rowID);
					if ((currentHydraSymbol.GetIndex () == _SYMBOL_BONUS) || (currentHydraSymbol.GetIndex () == _SYMBOL_WILD) || (currentHydraSymbol.GetIndex () == _SYMBOL_WILD_GOLDEN)) {
						if (reelID <= (temp - 1)) {									//This value could change based on the landing of Stop Sympol
							stopLineWL.AddSymbolOfInterest (reelID, rowID);
							stopLineWL.SetWinningHydraSymbol (currentHydraSymbol);
							pWinningHydraSymbols.Add (currentHydraSymbol);
							pList_FS_PaylineSymbols.Add (currentHydraSymbol);
						} 
					}
				}
			}
			stopLineWL.winningSymbolCount = pWinningHydraSymbols.Size ();
			stopLineWL.SetSymbolsInPayline (pWinningHydraSymbols);

			stopLineWL.payboxColor = new PhantomColor(((float)0xFD / (float)255), ((float)0x8C / (float)255), ((float)0), 1.0f);

			if (pBonusInfo.iUniqueID == 1) {
				this.pFSWinningLine = stopLineWL;
			}
			pBonusInfo.line = stopLineWL;
		}
		
		private void AddBonus_FreeSpins(PhantomArrayList<BonusInformation> theQueue) {
			BonusInformation pBonus = new BonusInformation ();
			// Message
			pBonus.bHideHUDItems = false;
			pBonus.bNeedsToShowPaylineInfo = true;
			pBonus.bNeedToShowTriggeredText = true;
			pBonus.eTaskType = BonusRoundTasks.FREE_SPINS;
			// The ID must be 1 before SetWinningLinesForBonus runs, because that method stores the
			// line in pFSWinningLine only for ID 1.
			pBonus.iUniqueID = 1;
			pBonus.m_bUsePayoutTaskQueue = true;
			pBonus.fTimeToShowTriggered = 10f;
			// With instant spins the exit time is 0. Otherwise it is 1.
			pBonus.fTimeToTransitionOutOf = bInstaSpinsEnabled ? 0 : 1f; // careful with this time

			pBonus.line.winningLineType = WinningLineTypes.SPECIFIC_SYMBOLS;
			SetWinningLinesForBonus (pBonus, 0);
			AddBonusToQueue (pBonus, theQueue);
		}

		/// <summary>
		/// Queues bonus 3 without the payout task queue. bRetriggered stays set until
		/// UpdateFSRetrigger clears it.
		/// </summary>
		protected virtual void AddRetriggerBonusToQueue(PhantomArrayList<BonusInformation> theQueue) {
			BonusInformation pBonus = new BonusInformation();
			pBonus.bHideHUDItems = false;
			pBonus.bNeedsToShowPaylineInfo = false;
			pBonus.bNeedToShowTriggeredText = true;
			pBonus.eTaskType = BonusRoundTasks.BONUS;
			pBonus.iUniqueID = 3;
			pBonus.fTimeToShowTriggered = bInstaSpinsEnabled ? 0 : 10f; //careful with this time greater than timers
			pBonus.fTimeToTransitionOutOf = bInstaSpinsEnabled ? 0 : 10f; //careful with this time greater than timers
			//Payout
			pBonus.m_bUsePayoutTaskQueue = false;
			pBonus.line.winningLineType = WinningLineTypes.SPECIFIC_SYMBOLS;
			this.bRetriggered = true;
			AddBonusToQueue(pBonus, theQueue);
		}
		/// <summary>
		/// Queues bonus 6, which returns to the base game, with no text and no payout task queue.
		/// </summary>
		protected virtual void AddTransOutBonusToQueue(PhantomArrayList<BonusInformation> theQueue) {
			//Return to Game Mode
			BonusInformation pBonus = new BonusInformation();
			pBonus.bHideHUDItems = false;
			pBonus.bNeedsToShowPaylineInfo = false;
			pBonus.bNeedToShowTriggeredText = false;
			pBonus.eTaskType = BonusRoundTasks.BONUS;
			pBonus.iUniqueID = 6;
			pBonus.fTimeToShowTriggered = 1.0f; //careful with this time greater than timers
			pBonus.fTimeToTransitionOutOf = 1f; //careful with this time greater than timers
			//Payout
			pBonus.m_bUsePayoutTaskQueue = false;
			pBonus.line.winningLineType = WinningLineTypes.SPECIFIC_SYMBOLS;
			AddBonusToQueue(pBonus, theQueue);
		}
		/// <summary>
		/// Adds the retrigger spin count that the model gives for the picked set.
		/// </summary>
		protected virtual void InitFSRetrigger() {
			AdjustNumberOfFreeSpins(GetNumberOfRetriggerFreeSpins(), true);
		}

		protected virtual void InitFSClickToContinue() {
		}
		/// <summary>
		/// Bonus 2 ends on its first update.
		/// </summary>
		protected virtual void UpdateFSClickToContinue() {
				CheckPayoutStatus();
		}
		/// <summary>
		/// Outside instant spins, a 1 ms timer is queued, and the free-spin music fades over 3 s
		/// when no spins remain. With instant spins the timer is left as it is.
		/// </summary>
		protected virtual void InitFSTransOut() {
			float fTime = PhantomUtil.PhantomGetTimeMS ();
			if (bInstaSpinsEnabled == false) {
				pSprite_BonusTimer.QueueDummyAction (fTime, _FLOAT1); //Instead of using Timers, Use Sounds with Duration and Blank Text Boxes
				if (m_iNumberOfFreeSpins == 0) {
					pSlotCelebrationManager.FadeOutFreeSpinMusic (_1SECOND * 3f, 0);
				}
			}
		}
		/// <summary>
		/// Ends once the timer is done and clears the bonus sprites at the same time.
		/// </summary>
		private void UpdateFSTransOut() {
			if (pSprite_BonusTimer.ActionsComplete()) {
				CheckPayoutStatus();
				ClearBonusAnimation ();
			}
		}
		/// <summary>
		/// Ends on its first update and clears bRetriggered for the following states.
		/// </summary>
		protected virtual void UpdateFSRetrigger() {
				CheckPayoutStatus();
				bRetriggered = false; //just to reset value for the next states
		}

		/// <summary>
		/// Initial spins come from the model for the picked set, so they depend on the card chosen.
		/// </summary>
		private int GetNumberOfFreeSpinsAwarded() {
			return (mathModel as TreeOfWealthJadeEternityMathModel).GetNumberOfInitialFreeSpins(GetFreeSpinSetToUse());
		}

		private int GetNumberOfRetriggerFreeSpins()
		{
			return (mathModel as TreeOfWealthJadeEternityMathModel).GetNumberOfRetriggerFreeSpins (GetFreeSpinSetToUse ());
		}

		/// <summary>
		/// Queues a payout task (ID 9) for scatter payouts only. Its exit time is set to 0 outside
		/// free spins and left at the default during them.
		/// </summary>
		private void AddPostPayFreeSpinPayoutEventToQueue(PhantomArrayList<BonusInformation> theQueue) {
			BonusInformation pBonus = new BonusInformation();

			pBonus.eTaskType = BonusRoundTasks.PAYOUT;
			pBonus.iUniqueID = 9;

			// Bonus Info
			pBonus.bNeedsToShowPaylineInfo = true;
			pBonus.bNeedToShowTriggeredText = true;

			// Payout
			pBonus.bAddScatterPayoutsEvent = true;
			pBonus.bAddPaylinePayoutsEvent = false;
			pBonus.bAddBonusOnlyPayoutEvent = false;

			// Timers
			pBonus.fTimeToShowTriggered = 0.0f;
			if (!IsDoingFreeSpins) {
				pBonus.fTimeToTransitionOutOf = 0.0f;
			}

			AddBonusToQueue(pBonus, theQueue);
		}

		#endregion

		#region BaseGameBonus

		/// <summary>
		/// Counts wilds and golden wilds over every visible row of every reel on the current set.
		/// With at least one, the model decides the pick trigger from the count, the cheat flag and
		/// the set ID. With none, the flag keeps its per-spin reset value of false.
		/// </summary>
		protected void SetWillWeTriggerPickem() {
			HydraReelSet baseGameReelSet;
			int reelID, rowID;
			int bonusHitCount = 0;
			baseGameReelSet = GetReelSet (GetAppropriateReelSet ());
			for(reelID = 0;reelID < baseGameReelSet.GetNumberOfReels();reelID++) {
				for(rowID = 1; rowID <= baseGameReelSet.GetNumberOfVisibleRowsForReel(reelID); rowID++) {
					if ((baseGameReelSet.GetSymbolImageIndex (reelID, rowID) == _SYMBOL_WILD) || (baseGameReelSet.GetSymbolImageIndex (reelID, rowID) == _SYMBOL_WILD_GOLDEN)) {
						bonusHitCount++;
					}
				}
			}
			if (bonusHitCount > 0) {
				this.bTriggerPickem = (mathModel as TreeOfWealthJadeEternityMathModel).ShouldTriggerFeature (bonusHitCount, bCheatPickemConditionsBeenMet, GetAppropriateReelSet());
			}

		}
		private int[] GetProgreesiveJackpotValues() {
			return (mathModel as TreeOfWealthJadeEternityMathModel).GetJackpotValues();
		}
		/// <summary>
		/// Queues bonus 4 with the HUD items hidden and a bonus-only payout event. With instant
		/// spins both times are 0.
		/// </summary>
		private void AddTriggerPickemToQueue(PhantomArrayList<BonusInformation> theQueue) {
			float fTimeToShow = 1.0f + 0.0f; //careful with this time greater than timer+celebration
			BonusInformation pBonus = new BonusInformation();

			// Message - Done to clear all the Usage of FreeSpins Left Text
			pBonus.bHideHUDItems = true;
			pBonus.bNeedsToShowPaylineInfo = true;
			pBonus.bNeedToShowTriggeredText = true;

			// Event
			pBonus.eTaskType = BonusRoundTasks.BONUS;
			pBonus.iUniqueID = 4;

			//Time Length
			pBonus.fTimeToShowTriggered = bInstaSpinsEnabled ? 0 : fTimeToShow;
			pBonus.fTimeToTransitionOutOf = bInstaSpinsEnabled ? 0 : 1000f; //careful with this time greater than timer

			// Payout
			pBonus.m_bUsePayoutTaskQueue = false;
			pBonus.line.winningLineType = WinningLineTypes.SPECIFIC_SYMBOLS;
			pBonus.bAddBonusOnlyPayoutEvent = true;
			AddBonusToQueue(pBonus, theQueue);
		}

		//Bonus Begins - Pic em Call
		private void InitBonusBabyPickem() {
			for (int reelIndex = 0; reelIndex < iTotalConsecutiveBonusSymbol; reelIndex++) {
				for (int rowIndex = 1; rowIndex < 4; rowIndex++) {
					if (GetSymbolImageIndex (GetAppropriateReelSet (), reelIndex, rowIndex) == _SYMBOL_BONUS) {
						StopBonusTriggeredAnimation (reelIndex, rowIndex);
					}
					if (GetSymbolImageIndex (GetAppropriateReelSet (), reelIndex, rowIndex) == _SYMBOL_WILD) {
						StopWildAnimOnFSEnter (pListReelSets.At(GetAppropriateReelSet()).GetHydraSymbolImage(reelIndex, rowIndex));
					}
				}
			}
			// Reset each line back to 0 (just in case we don't payout)
			PhantomArrayList<WinningLineInfo> winningLines = GetReelSet(GetAppropriateReelSet()).GetCurrentWinningLines();
			for (int loop = 0; loop < winningLines.Size(); loop++) {
				winningLines.At(loop).creditsWon = 0;
			}
			// The zeroed lines are then removed from the set. In the base game the celebration win
			// amount is also reset.
			pListReelSets[GetAppropriateReelSet()].ClearWinningLines();
			if (IsDoingFreeSpins == false) {
				pSlotCelebrationManager.ResetWinAmount ();
			}
			float fTimeDelay = PhantomUtil.PhantomGetTimeMS ();
			if (IsDoingFreeSpins == true) {
				pSlotCelebrationManager.StopFreeSpinMusic (0f);
			}
			//Background Color Change
			if (IsDoingFreeSpins == false) {
				// The colour shift starts halfway through the transition composition and lasts 15%
				// of it. A 2000 ms composition shifts from 1000 ms to 1300 ms.
				pSprite_GameBackGround.QueueColorShift (fTimeDelay + (assetMap_TOWJE.aeComp_PickEm_Transition_Bkg.GetAnimationDuration (-1, -1) * 0.5f), 
					pColor_BaseGameBgColor, pColor_PickMBgColor, (assetMap_TOWJE.aeComp_PickEm_Transition_Bkg.GetAnimationDuration (-1, -1) * 0.15f));
			} else {
				pSprite_GameBackGround.QueueColorShift (fTimeDelay + (assetMap_TOWJE.aeComp_PickEm_Transition_Bkg.GetAnimationDuration (-1, -1) * 0.5f), 
					pColor_FreeSpinBgColor, pColor_PickMBgColor, (assetMap_TOWJE.aeComp_PickEm_Transition_Bkg.GetAnimationDuration (-1, -1) * 0.15f));
			}
			// Passes the forced prize cheat value, which is -1 when no prize is forced.
			pickEm_TOWJE.InitBonus (iCheatPickemPrize,0f);


			// Shifts sub-region 0 over one second. UpdateBonusBabyPickem shifts region 1 back when
			// the bonus ends.
			pHydraActionQueue.AddAction(new HydraSlotGameActionShiftSubRegionRect(fTimeDelay,
				_1SECOND, 0));
			CleanWinningLines ();
			//Pickem Strings of Jackpot Values
			string str_jackpot_mini, str_jackpot_Minor, str_jackpot_major, str_jackpot_grand, str_coins;
			// The prize strings are each jackpot multiplier times the bet per line, like the
			// meters, with index 4 for the coins prize.
			int[] jackpotAmounts = GetProgreesiveJackpotValues ();
			str_jackpot_mini = HydraUtil.GetFormattedNumberStringFromPennies (jackpotAmounts [0] *m_iBetPerLine, true,
				(m_iBetPerLine >= 100), false,
				1, true);
			str_jackpot_Minor = HydraUtil.GetFormattedNumberStringFromPennies (jackpotAmounts [1] * m_iBetPerLine, true,
				(m_iBetPerLine >= 100), false,
				1, true);
			str_jackpot_major = HydraUtil.GetFormattedNumberStringFromPennies (jackpotAmounts [2] * m_iBetPerLine, true,
				(m_iBetPerLine >= 100), false,
				1, true);
			str_jackpot_grand = HydraUtil.GetFormattedNumberStringFromPennies (jackpotAmounts [3] * m_iBetPerLine, true,
				(m_iBetPerLine >= 100), false,
				1, true);
			str_coins = HydraUtil.GetFormattedNumberStringFromPennies (jackpotAmounts [4] * m_iBetPerLine, true,
				(m_iBetPerLine >= 100), false,
				1, true);
			pickEm_TOWJE.SetJackpotStrings (str_jackpot_mini, str_jackpot_Minor, str_jackpot_major, str_jackpot_grand, str_coins);
			// Default timer
			pSprite_BonusTimer.QueueDummyAction(fTimeDelay, 10f);
		}
		/// Intercept the input to continue to avoid the use of a timer (and continue after a few seconds)
		private void UpdateBonusBabyPickem() {
			// The pick bonus only advances after the 10 ms start timer has run out.
			if (pSprite_BonusTimer.ActionsComplete()) {
				pickEm_TOWJE.UpdateBonus ();
			}
			float fTimeDelay = PhantomUtil.PhantomGetTimeMS ();
			// Ends when the pick bonus reaches substate 5 and asks to end. Both values are reset
			// first, so this block runs once.
			if ((pickEm_TOWJE.iBonusSubstate == 5) && (pickEm_TOWJE.bShouldEndBonus == true)) {
				pickEm_TOWJE.bShouldEndBonus = false;
				pickEm_TOWJE.iBonusSubstate = -1;
				// Add win amount to world
				int[] iJackPotAmounts = this.GetProgreesiveJackpotValues ();
				// iBabyWon 0-3 selects mini, minor, major or grand times the bet per line. Any
				// other value leaves m_i64BonusWinAmount as it was.
				if (pickEm_TOWJE.iBabyWon == 0) {
					m_i64BonusWinAmount = iJackPotAmounts [0] * this.m_iBetPerLine;
				} else if (pickEm_TOWJE.iBabyWon == 1) {
					m_i64BonusWinAmount = iJackPotAmounts [1] * this.m_iBetPerLine;
				} else if (pickEm_TOWJE.iBabyWon == 2) {
					m_i64BonusWinAmount = iJackPotAmounts [2] * this.m_iBetPerLine;
				} else if (pickEm_TOWJE.iBabyWon == 3) {
					m_i64BonusWinAmount = iJackPotAmounts [3] * this.m_iBetPerLine;
				} 
				// Turns the prize into a visible winning line before payout is checked.
				HackyPickemPaysFunction ();
				pickEm_TOWJE.iBabyWon = -1;
				pHydraActionQueue.AddAction (new HydraSlotGameActionShiftSubRegionRect (fTimeDelay, _1SECOND, 1));

				// Empties the tree, checks payout status, resets the pick bonus, then restores the
				// background colour of the mode being returned to.
				pTree.ResetTree ();
				CheckPayoutStatus ();
				pickEm_TOWJE.ResetPickem ();
				if (IsDoingFreeSpins == true) {
					pSprite_GameBackGround.SetColor (pColor_FreeSpinBgColor);
				} else {
					pSprite_GameBackGround.SetColor (pColor_BaseGameBgColor);
				}
			}
		}

		/// <summary>
		/// Doubles the prize when the pick bonus's double flag is on. It then adds a line with no
		/// symbols, holding the prize and the "Feature Pays" text, to the current set, so a prize
		/// of 500 doubled is credited as 1000.
		/// </summary>
		protected void HackyPickemPaysFunction(){
			
			WinningLineInfo pDummyWL = new WinningLineInfo();
			if(pickEm_TOWJE.doubleLuckISON == true){
				m_i64BonusWinAmount = m_i64BonusWinAmount * 2;
			}
			pDummyWL.creditsWon = m_i64BonusWinAmount;
			pDummyWL.text = "Feature Pays: " + HydraUtil.GetFormattedNumberStringFromPennies (m_i64BonusWinAmount, true,
				(m_iBetPerLine >= 100), false,
				1, true);
			pDummyWL.winningSymbolCount = 0;
			pDummyWL.payboxColor = new PhantomColor(0.0f, 0.0f, 0.0f, 1);
			GetReelSet(GetAppropriateReelSet()).AddWinningLine(pDummyWL);
		}

		/// <summary>
		/// Sets the credits of every current line to 0 without removing the lines.
		/// </summary>
		public void CleanWinningLines(){
			PhantomArrayList<WinningLineInfo> winningLines = GetReelSet(GetAppropriateReelSet()).GetCurrentWinningLines();
			for (int i = 0; i < winningLines.Size(); i++) {
				winningLines.At(i).creditsWon = 0;
			}
		}
		public bool ShouldWeTriggerPickem() {
			return this.bTriggerPickem; 
		}
		#endregion
		#region Feature - Scatter Wait Time Between Trigger Words and New Sound Track
		/// <summary>
		/// Queues bonus 8, whose exit time is the length of the trigger sample. Triggered text
		/// shows only in the base game.
		/// </summary>
		private void AddScatterDelayToQueue(PhantomArrayList<BonusInformation> theQueue) {
			BonusInformation pBonus = new BonusInformation();

			// Message
			if (!IsDoingFreeSpins) {
				pBonus.bNeedToShowTriggeredText = true; //To Show Line Wins Up
			}
			pBonus.bNeedsToShowPaylineInfo = true;
			pBonus.bNeedToShowFreeSpinsRemainText = false;


			// Event
			pBonus.iUniqueID = 8;
			pBonus.eTaskType = BonusRoundTasks.BONUS;
			// Time
			pBonus.fTimeToShowTriggered = 10f; // Cant be more than Timers
			pBonus.fTimeToTransitionOutOf = assetMap_TOWJE.sample_FeaturTrigger.GetAssetDuration();
			AddBonusToQueue(pBonus, theQueue);
		}
		/// <summary>
		/// The timer runs for the length of the trigger sample, which InitBonusTriggered plays for
		/// bonus 8.
		/// </summary>
		private void InitScatterDelay() {
			float fTimeDelay = PhantomUtil.PhantomGetTimeMS ();
			pSprite_FSTrigger_Timer.QueueDummyAction (fTimeDelay, assetMap_TOWJE.sample_FeaturTrigger.GetAssetDuration ());
		}

		private void UpdateScatterDelayBonus() {
			if (pSprite_FSTrigger_Timer.ActionsComplete () == true) {
				CheckPayoutStatus ();
			}
		}
		#endregion
		#region Feature - Wild Symbol Delay
		//Simply Added The Delay To Queue - So That Everything Else After in Normal Queue Will Fall here After Delay. Fixed a lot of Problems
		private void AddWildDelayToQueue(PhantomArrayList<BonusInformation> theQueue) {
			// Bonus 7 shows no text and leaves at once. Its real length comes from the timer set
			// in InitWildDelay.
			BonusInformation pBonus = new BonusInformation();

			// Message
			pBonus.bNeedToShowTriggeredText = false; //To Show Line Wins Up
			pBonus.bNeedToShowFreeSpinsRemainText = false;
			pBonus.bNeedsToShowPaylineInfo = false;

			// Event
			pBonus.iUniqueID = 7;
			pBonus.eTaskType = BonusRoundTasks.BONUS;
			//Time
			pBonus.fTimeToShowTriggered = 10f; //Change This Value to 10f into the Timer Text File - As the time below can exceed the Timer 
			pBonus.fTimeToTransitionOutOf = 0f; //Time Diff Between Wilds will be Known after This Time. ; Need to add 500f if more than 4-5 Wilds Lands.
			AddBonusToQueue(pBonus, theQueue);
		}
		/// <summary>
		/// Bonus 11 shows no text. Its length comes from the timer set in InitTreeCharged.
		/// </summary>
		private void AddTreeChargedToQueue(PhantomArrayList<BonusInformation> theQueue) {
			BonusInformation pBonus = new BonusInformation();

			// Message
			pBonus.bNeedToShowTriggeredText = false; //To Show Line Wins Up
			pBonus.bNeedToShowFreeSpinsRemainText = false;
			pBonus.bNeedsToShowPaylineInfo = false;

			// Event
			pBonus.iUniqueID = 11;
			pBonus.eTaskType = BonusRoundTasks.BONUS;
			//Time
			pBonus.fTimeToShowTriggered = 10f; //Change This Value to 10f into the Timer Text File - As the time below can exceed the Timer 
			pBonus.fTimeToTransitionOutOf = 0f; //Time Diff Between Wilds will be Known after This Time. ; Need to add 500f if more than 4-5 Wilds Lands.
			AddBonusToQueue(pBonus, theQueue);
		}
		/// <summary>
		/// Under skill stop, returns the landing composition's length plus 250 ms for each wild
		/// after the first, so 3 wilds and a 1200 ms composition give 1700 ms. Otherwise returns
		/// 2000 ms. Bonus 7 is only queued when at least one wild landed.
		/// </summary>
		private float getWildDelayTransOutDuration() {
			//just arbitrary right now
			if (m_bDoingSkillStop) {
				return assetMap_TOWJE.aeComp_Sym_WildLanding.GetAnimationDuration (-1, -1) + ((numberOfWildsLanded - 1) * 250);
			}
			return 2000;
		}

		/// <summary>
		/// While this timer runs, AreAnyReelsSpinning reports true.
		/// </summary>
		private void InitWildDelay() {
			float fTimeDelay = PhantomUtil.PhantomGetTimeMS ();
			pSprite_Dummy_WildDelay.QueueDummyAction (fTimeDelay, getWildDelayTransOutDuration ());
		}
		private void UpdateWildDelayBonus() {
			if (pSprite_Dummy_WildDelay.ActionsComplete() == true) {
				CheckPayoutStatus();
			}
		}
		/// <summary>
		/// Starts the charged tree animation now and waits its length minus 4500 ms, so a 7000 ms
		/// composition waits 2500 ms.
		/// </summary>
		private void InitTreeCharged() {
			float fTimeDelay = PhantomUtil.PhantomGetTimeMS ();
			PlayTreeChargedAnimation (fTimeDelay); //Start Normal Tree Win Animation - Save the Timer for the Last Possibility
			pSprite_Dummy_WildDelay.QueueDummyAction(fTimeDelay, (assetMap_TOWJE.aeComp_TreeCharged.GetAnimationDuration(-1,-1) - (1500*3)));
		}
		private void UpdateTreeCharged() {
			if (pSprite_Dummy_WildDelay.ActionsComplete() == true) {
				CheckPayoutStatus();
			}
		}
		#endregion
		#region Expanding Symbol Delay Fucniton
		/// <summary>
		/// Queues bonus 10 with triggered text and payline info, and 1 s show and exit times.
		/// </summary>
		private void AddExpandingSymbolDelayToTheQueue(PhantomArrayList<BonusInformation> theQueue) {
			BonusInformation pBonus = new BonusInformation();
			// Message
			pBonus.bNeedToShowTriggeredText = true; //To Show Line Wins Up - Image Not Wild Text
			pBonus.bNeedToShowFreeSpinsRemainText = false;
			pBonus.bNeedsToShowPaylineInfo = true;

			// Event
			pBonus.iUniqueID = 10;
			pBonus.eTaskType = BonusRoundTasks.BONUS;
			// Time
			pBonus.fTimeToShowTriggered = 1f; // Cant be more than Timers
			pBonus.fTimeToTransitionOutOf = 1f;
			AddBonusToQueue(pBonus, theQueue);
		}
		/// <summary>
		/// Decides which of reels 1-3 may expand and animates each one. An allowed reel either
		/// shifts its strip so the tall symbol fills the window, or reveals the symbol in place
		/// through clipped drawing. Each animated reel moves an effect sprite and plays a sound.
		/// The bonus ends through pSprite_FSTrigger_Timer, which lasts one second per animated reel
		/// after the last staggered start.
		/// </summary>
		private void InitExPandingDelay() {
			float fTimeDelay = PhantomUtil.PhantomGetTimeMS ();
			int reelID;
			int currentReelSet = GetAppropriateReelSet();
			int noOfexPandingSym = 0;
			// The counts on reels 0-2 of _SYMBOL8, of the set's low symbol (the ID equal to the
			// set), of wilds and of the head decide which reels may expand.
			int noOfSym8 = GetNumberOfSymbolsOnReel (currentReelSet, 0, _SYMBOL8);
			int noOfSym8_R1 = GetNumberOfSymbolsOnReel (currentReelSet, 1, _SYMBOL8);
			int noOfSym8_R2 = GetNumberOfSymbolsOnReel (currentReelSet, 2, _SYMBOL8);
			int noOfLowerSym = GetNumberOfSymbolsOnReel (currentReelSet, 0, currentReelSet);
			int noOfLowerSym_R1 = GetNumberOfSymbolsOnReel (currentReelSet, 1, currentReelSet);
			int noOfLowerSym_R2 = GetNumberOfSymbolsOnReel (currentReelSet, 2, currentReelSet);
			int noOfWilds_R1 = GetNumberOfSymbolsOnReel(currentReelSet, 1, _SYMBOL_WILD);
			int noOfWilds_R2 = GetNumberOfSymbolsOnReel(currentReelSet, 2, _SYMBOL_WILD);
			int noOfexPandingSym_R1 = GetNumberOfSymbolsOnReel (currentReelSet, 1, iExpandingSymID);
			int noOfexPandingSym_R2 = GetNumberOfSymbolsOnReel (currentReelSet, 2, iExpandingSymID);

			
				// Reel 1 may expand when reels 0 and 2 both hold _SYMBOL8 or both hold the low
				// symbol, or when reel 2 holds the head or a wild while reel 0 holds either. Each
				// later reel inherits true from the reel before it. Otherwise reel 2 needs a match
				// on reel 1, and reel 3 needs matches on reels 2 and 1, with reel 0 holding
				// _SYMBOL8 or the low symbol.
				for (reelID = 1; reelID < 4; reelID++) {
					switch(reelID) {
					case 1:
						//Not a Super Clean Code, Yet Makes sure it is working Right for any 1 instance of expanding Sym on top of all  the Lower Symbols
						//Currently it is kept for all possibilities to keep its base rather than being only for 1 instance of expanding Symbol
						if ((noOfSym8 > 0 && noOfSym8_R2 > 0) ||
					    	((noOfLowerSym > 0 && noOfLowerSym_R2 > 0) || 
								(noOfexPandingSym_R2 > 0 && (noOfSym8 > 0 || noOfLowerSym > 0)) ||
						    	(noOfWilds_R2 > 0 && (noOfSym8 > 0 || noOfLowerSym > 0)))) {
							bCanSymbolExpand [reelID - 1] = true;
						}
						break;
					case 2:
						if (bCanSymbolExpand [reelID-2] == true ||
						    ((noOfSym8_R1 > 0 || noOfexPandingSym_R1 > 0 || noOfLowerSym_R1 > 0 || noOfWilds_R1 > 0) && (noOfSym8 > 0 || noOfLowerSym > 0))) {
							bCanSymbolExpand [reelID - 1] = true;
						}
						break;
					case 3:
						if (bCanSymbolExpand [reelID-2] == true ||
							((noOfSym8_R2 > 0 || noOfexPandingSym_R2 > 0 || noOfLowerSym_R2 > 0 || noOfWilds_R2 > 0) &&
								(noOfSym8_R1 > 0 || noOfexPandingSym_R1 > 0 || noOfLowerSym_R1 > 0 || noOfWilds_R1 > 0) &&
								(noOfSym8 > 0 || noOfLowerSym > 0))) {
							bCanSymbolExpand [reelID - 1] = true;
						}
						break;
					}
				}
				// A reveal timer fires at 300 * reel ms for every reel. An allowed reel whose head
				// is below row 1 shifts by its row minus 1, so a head in row 3 shifts 2 rows and a
				// head in row 1 does not shift. Each animated reel adds 300 ms to fTimeDelay,
				// which staggers reels 1-3.
				for (reelID = 1; reelID < 4; reelID++) {
					int targetHeight = 1;
					int expandFrom = pListReelSets.At (currentReelSet).GetSymbolRowOnReel (reelID, iExpandingSymID);
					HydraTime.StartTimer (300 * reelID, false, -1,new System.Action (SetRevealingSymbol));
					if (bCanSymbolExpand [reelID - 1] == true) {

						if (expandFrom > targetHeight) {
							targetHeight = expandFrom - targetHeight;
						} else {
							targetHeight = 0; //Target Height is Always 1 Row, if Symbol Starts at 1, then No need for Expanding
						}

						if (targetHeight > 0) {
							fTimeDelay = fTimeDelay + (300);
							iXpandedPositions = targetHeight;
							// The effect sprite's target is strip row -(shift - 2): row 0 for a
							// 2-row shift and row 1 for a 1-row shift.
							PhantomPoint stripMidPoint = pListReelSets.At (currentReelSet).GetSymbolMidPosition (reelID, (-(iXpandedPositions - 2)));
							(pListReelSets.At(currentReelSet) as TreeOfWealthJadeEternityReelset).ExpandReel (reelID, fTimeDelay, targetHeight, false);

							// The effect sprite starts at its reel's loader point (31, 26 or 21),
							// fades in 50 ms later and travels for the reel's shift duration. Reel
							// 1 moves at +50 ms with its sound at +150 ms, and reels 2 and 3 move
							// at +150 ms with their sound at once.
							switch (reelID) {
							case 1:
								ExSprite1.SetMidPosition (assetMap_TOWJE.pCoords_Loader.GetMidPoint (31));
								ExSprite1.QueueFade (fTimeDelay + 50f, 1f, 0f);
								ExSprite1.QueueMoveFromCurrentPosition(fTimeDelay + 50f, stripMidPoint, pListReelSets.At(currentReelSet).GetReel(reelID).GetShiftDuration());
								ExSprite1.QueueStartAnimation (fTimeDelay);
								ExSprite1.QueuePlaySound(fTimeDelay + 150f, assetMap_TOWJE.sample_fx_transformations[0],false);
								noOfexPandingSym++;
								break;
							case 2:
								ExSprite2.SetMidPosition (assetMap_TOWJE.pCoords_Loader.GetMidPoint (26));
								ExSprite2.QueueFade (fTimeDelay + 50f, 1f, 0f);
								ExSprite2.QueueMoveFromCurrentPosition(fTimeDelay + 150f,stripMidPoint,pListReelSets.At(currentReelSet).GetReel(reelID).GetShiftDuration());
								ExSprite2.QueueStartAnimation (fTimeDelay);
								ExSprite2.QueuePlaySound(fTimeDelay, assetMap_TOWJE.sample_fx_transformations[1],false);
								noOfexPandingSym++;
								break;
							case 3:
								ExSprite3.SetMidPosition (assetMap_TOWJE.pCoords_Loader.GetMidPoint (21));
								ExSprite3.QueueFade (fTimeDelay + 50f, 1f, 0f);
								ExSprite3.QueueMoveFromCurrentPosition(fTimeDelay + 150f,stripMidPoint,pListReelSets.At(currentReelSet).GetReel(reelID).GetShiftDuration());
								ExSprite3.QueueStartAnimation (fTimeDelay);
								ExSprite3.QueuePlaySound(fTimeDelay, assetMap_TOWJE.sample_fx_transformations[2],false);
								noOfexPandingSym++;
								break;
							} //Add More in Queue For Up To 3 Reels Alone.

						} else if (pListReelSets.At (currentReelSet).GetSymbolRowOnReel (reelID, iExpandingSymID+2) != -1) { //in all conditions except the 2nd row not filled
							// No shift is needed, but the head's last piece is visible, so the
							// symbol is revealed in place. That turns on clipped drawing in
							// RenderSymbolOverlayLayer.
							fTimeDelay = fTimeDelay + (300);
							bTriggerReveal = true;

							int expandRow = pListReelSets.At (currentReelSet).GetSymbolRowOnReel (reelID, iExpandingSymID+2);
							PhantomPoint curendpos = pListReelSets.At (currentReelSet).GetSymbolMidPosition(reelID, iExpandingSymID + 2);
							float distance = 0; 
							
							// The end height depends on the last piece's row: loader point 37 for
							// row 1, point 36 for rows 2 and 3. The move time is the height of
							// loader rect _SYMBOL8 (index 10) divided by 0.00075 or 0.00125, so a
							// height of 0.15 gives 200 or 120. Row 3 needs no move.
							switch (expandRow) {
							case 1:
								curendpos.y = (assetMap_TOWJE.pCoords_Loader.GetMidPoint (37).y);
								distance = assetMap_TOWJE.pCoords_Loader.GetRect (_SYMBOL8).h / 0.00075f;
								break;
							case 2:
								curendpos.y = (assetMap_TOWJE.pCoords_Loader.GetMidPoint (36).y);
								distance = assetMap_TOWJE.pCoords_Loader.GetRect (_SYMBOL8).h / 0.00125f;
								break;
							case 3:
								curendpos.y = (assetMap_TOWJE.pCoords_Loader.GetMidPoint (36).y);
								distance = 0; //Symbol Already at Desired Position - Proper Positioning done in Render Overlay function (SetMidPosition)
								break;
							}
							
							switch (reelID) {
							case 1:
								ExSprite1.SetMidPosition (assetMap_TOWJE.pCoords_Loader.GetMidPoint (31));
								// For row 3 nothing is queued, and the reel does not add to the
								// timer's per-reel second.
								if (expandRow != 3) { //To Avoid Sound and Animation Playing when No animation is required
									ExSprite1.QueueFade (fTimeDelay + 50f, 1f, 0f);
									ExSprite1.QueueStartAnimation (fTimeDelay);
									ExSprite1.QueueMoveFromCurrentPosition (fTimeDelay, curendpos, distance);
									ExSprite1.QueuePlaySound (fTimeDelay, assetMap_TOWJE.sample_fx_transformations [0],false);
								noOfexPandingSym++;
								}
								break;
							case 2:
								ExSprite2.SetMidPosition (assetMap_TOWJE.pCoords_Loader.GetMidPoint (26));
								if (expandRow != 3) {
									ExSprite2.QueueFade (fTimeDelay + 50f, 1f, 0f);
									ExSprite2.QueueStartAnimation (fTimeDelay); 
									ExSprite2.QueueMoveFromCurrentPosition(fTimeDelay, curendpos, distance);
									ExSprite2.QueuePlaySound(fTimeDelay, assetMap_TOWJE.sample_fx_transformations[1],false);
								noOfexPandingSym++;
								}
								break;
							case 3:
								ExSprite3.SetMidPosition (assetMap_TOWJE.pCoords_Loader.GetMidPoint (21));
								if (expandRow != 3) {
									ExSprite3.QueueFade (fTimeDelay + 50f, 1f, 0f);
									ExSprite3.QueueStartAnimation (fTimeDelay);
									ExSprite3.QueueMoveFromCurrentPosition(fTimeDelay, curendpos, distance);
									ExSprite3.QueuePlaySound(fTimeDelay, assetMap_TOWJE.sample_fx_transformations[2],false);
								noOfexPandingSym++;
								}
								break;
							}
						} //Expanding Symbol on 2nd Row Only - Expand Fucntion

					}
				} //CanSymbol Expands - Satisfies All Conditions
				// The timer starts at the last staggered time and lasts one second per animated
				// reel. If two reels shift and the third does nothing, it starts at now + 600 ms
				// and lasts 2000 ms.
				pSprite_FSTrigger_Timer.QueueDummyAction(fTimeDelay, _1SECOND * noOfexPandingSym);
		}

		/// <summary>
		/// Bonus 10 ends once the expansion timer is done.
		/// </summary>
		private void UpdateExpandingDelayBonus() {
			if (pSprite_FSTrigger_Timer.ActionsComplete() == true) {
				CheckPayoutStatus();
			}
		}
		//Every On Top of Normal Spinning and Win Animation - Also Handle the Reset Spin Based Variables, Verified - It Hides All the XPand Action Trigger
		private void ResetExpandingReels() {
			// ExpandReel with height 0 and the reset flag returns reels 1-3 at once. The flags,
			// offsets and the effect sprites' animations and queues are cleared as well.
			float fTimeDelay = PhantomUtil.PhantomGetTimeMS ();
			int currentReelSet = GetAppropriateReelSet();
			int targetheight = 0;
			for (int reel_id = 1; reel_id < 4; reel_id++) {
				(pListReelSets.At (currentReelSet) as TreeOfWealthJadeEternityReelset).ExpandReel (reel_id, fTimeDelay, targetheight, true);
			}
			for (int i = 0; i < bCanSymbolExpand.Length; i++) {
				bCanSymbolExpand [i] = false; //Resets the edge cases which will not always get into the last reel
			}
			for (int i = 0; i < symOffSet.Length; i++) {
				symOffSet [i] = 0;
				symExpanded [i] = false;
			}
			ExSprite1.StopAnimation ();
			ExSprite2.StopAnimation ();
			ExSprite3.StopAnimation ();
			ExSprite1.ClearActionsQueue ();
			ExSprite2.ClearActionsQueue ();
			ExSprite3.ClearActionsQueue ();
			bTriggerReveal = false;
			expandOffset = 0f;
		}

		#endregion
		protected override void AddPrePayBonusRoundsToQueue(PhantomArrayList<BonusInformation> theQueue) {
			// put both pick em and freespins to see it work fine. 
			SetWillWeTriggerPickem();
			// Both trigger tests run before the base builds its queue. After the base, the queue
			// order is wild delay (7), expanding delay (10), scatter delay (8), then retrigger (3)
			// during free spins, or card screen (0) followed by free spins (1) in the base game.
			SetWillWeTriggerPickCard();

			base.AddPrePayBonusRoundsToQueue(theQueue);
			if(numberOfWildsLanded>0){
				AddWildDelayToQueue (theQueue);
			}
			#region Expanding Symbol Delay Condition in NextGame Play
			if(TriggerFeatureExpandingSymbol()){
				AddExpandingSymbolDelayToTheQueue (theQueue);
			}
			#endregion

			if (HaveFreeSpinsConditionsBeenMet() && !AreAnyReelsSpinning()) { //This will make sure to unnecesseraly run this in, odd cases and in sequence of Events.
				AddScatterDelayToQueue(theQueue);
			}
			if (HaveFreeSpinsConditionsBeenMet()) {
				if (IsDoingFreeSpins == true) {
					AddRetriggerBonusToQueue(theQueue);
                }
                else {
                    AddTriggerPickCard_FSToQueue(theQueue);
					AddBonus_FreeSpins(theQueue);
				}
			}
		}

		protected override void AddPostPayBonusRoundsToQueue(PhantomArrayList<BonusInformation> theQueue) {
			base.AddPostPayBonusRoundsToQueue(theQueue);
            // Free spins end only when none remain and every winning line has been shown.
            // isComingOutOfFS lets the next reset clear the trigger line.
            if (IsDoingFreeSpins
                && m_iNumberOfFreeSpins == 0
                && this.m_bShownAllWinningPaylines) {
                this.isComingOutOfFS = true;
                (pSlotCelebrationManager as TreeOfWealthJadeEternityCelebrations).SetComingOutOfFreeSpins(false);
                AddTransOutBonusToQueue(theQueue);
            }

            // A pick trigger queues the tree-charged step (11) before the pick bonus (4).
            if (ShouldWeTriggerPickem())
            {
                AddTreeChargedToQueue(theQueue);
                AddTriggerPickemToQueue(theQueue);
            }
		}
		#region Bonus Event Visibility and Bonus Level - Important Functions
		public override void InitBonusTriggered() {
			base.InitBonusTriggered();
			// On the card screen, the substate is reset and payline cycling stops.
			if (GetCurrentBonusID() == 0) {
				// Add some stoplines
				iBonusSubstate = 0;
				EndPaylineCycling ();
			}
			if (GetCurrentBonusID() == 8) {
				float fDelayTime = PhantomUtil.PhantomGetTimeMS();
				// Bonus 8 replays scatter hits for bonus symbols on the stored trigger line. The
				// list index is used as the sprite index, so only the first five entries can
				// animate.
				for (int i = 0; i < pList_FS_PaylineSymbols.Count; i++) {
					if (pList_FS_PaylineSymbols [i].GetIndex () == _SYMBOL_BONUS) {
						if (i < pSprite_BonusHitAnims.Length) {
							pSprite_BonusHitAnims [i].SetMidPosition (pList_FS_PaylineSymbols [i].GetMidPosition ());
							pSprite_BonusHitAnims [i].SetFadeLevel (1f);
							pSprite_BonusHitAnims [i].StartAnimation ();
						}
					}
				}
				pSprite_Sounds.QueuePlaySound (fDelayTime, assetMap_TOWJE.sample_FeaturTrigger);

			}
			if (GetCurrentBonusID() == 1) {
				iBonusSubstate = 0;
			}
			// The pick bonus resets its substate and marks the celebrations as being in a feature.
			if (GetCurrentBonusID() == 4) {
				iBonusSubstate = 0;
				(pSlotCelebrationManager as TreeOfWealthJadeEternityCelebrations).SetGameIsInFeature(true);
			}
		}
		/// <summary>
		/// Shows only the stored trigger line on set 0.
		/// </summary>
		public override void InitFreeSpinsTriggered()
		{
			base.InitFreeSpinsTriggered ();
			pListReelSets.At (0).ClearWinningLines ();
			pListReelSets.At (0).AddWinningLine (this.pFSWinningLine);
		}

		public override void InitBonus() {
			base.InitBonus();

			// The cases must match the iUniqueID values queued in this class: 0 card screen, 2
			// click to continue, 3 retrigger, 4 pick bonus, 6 trans out, 7 wild delay, 8 scatter
			// delay, 10 expanding delay, 11 tree charged. IDs 1 and 9 have no case here.
			switch (GetCurrentBonusID()) {
			case 8:
				InitScatterDelay ();
				break; //Special Case of ScatterDelay
			case 4:
				InitBonusBabyPickem();
				break;
			case 0:
				InitFSTransIn();
				break;
			case 2:
				InitFSClickToContinue();
				break;
			case 3:
				InitFSRetrigger();
				break;
			case 6:
				InitFSTransOut();
				break;
			case 7:
				InitWildDelay ();
				break;
			case 10:
				InitExPandingDelay ();
				break; //Special Case of Expanding Symbol
			case 11:
				InitTreeCharged ();
				break;
			}
		}

		public override void UpdateBonus() {
			base.UpdateBonus();

			// Animate backgrounds
			UpdateGameLayers();

			// Uses the same ID dispatch as InitBonus. The game layers are updated before and after
			// the step.
			switch (GetCurrentBonusID()) {
			case 8:
				UpdateScatterDelayBonus();
				break;
			case 4:
				UpdateBonusBabyPickem();
				break;
			case 0:
				UpdateFSTransIn();
				break;
			case 2:
				UpdateFSClickToContinue();
				break;
			case 3:
				UpdateFSRetrigger();
				break;
			case 6:
				UpdateFSTransOut();
				break;
			case 7:
				UpdateWildDelayBonus();
				break;
			case 10:
				UpdateExpandingDelayBonus();
				break;
			case 11:
				UpdateTreeCharged();
				break;
			}
			UpdateGameLayers();
		}
		#endregion
		#region Placed to modify From BaseGame to Special response or Timer change Logic
		//User Touch Duration Added here for Next Reel Spin - Called After Payout in Setafter Wild Delay
		protected override float GetPostPayDelayTime() {
			return 1f;
		}

		#endregion
		#region Collectable
		/// <summary>
		/// Collectables are always on for this game.
		/// </summary>
		public override bool CollectablesEnabled()
		{
			return true;
		} //Show The Collectable When Completed

		/// <summary>
		/// Sets 15 with -1 for set 0 and 15 with 1 for sets 1-5, and adds filter 63 to every reel
		/// 0-4 of sets 1-5.
		/// </summary>
		protected override void SetupCollectablesInfo(CollectablesSlotInfo collectableInfo)
		{
			base.SetupCollectablesInfo(collectableInfo);
			collectableInfo.SetReelSetInfo(0, 15, -1);
			collectableInfo.SetReelSetInfo (1, 15, 1);
			collectableInfo.SetReelSetInfo (2, 15, 1);
			collectableInfo.SetReelSetInfo (3, 15, 1);
			collectableInfo.SetReelSetInfo (4, 15, 1);
			collectableInfo.SetReelSetInfo (5, 15, 1);
			for (int i = 0; i < 5; i++) {
				pSlotCollectablesManager.filterTableController.ReelFilterAdd (1, i, 63);
				pSlotCollectablesManager.filterTableController.ReelFilterAdd (2, i, 63);
				pSlotCollectablesManager.filterTableController.ReelFilterAdd (3, i, 63);
				pSlotCollectablesManager.filterTableController.ReelFilterAdd (4, i, 63);
				pSlotCollectablesManager.filterTableController.ReelFilterAdd (5, i, 63);
			}
		}
		#endregion
		#region Cheats - GenerateBonus Cheat
		protected override void InitCheatWindow() {
			base.InitCheatWindow();

			//Add freespin cheats
			GenerateFreeSpinsCheat();

			pCheatWindow.AddCustomCheat("Kill FS", CheatKillFS, true);
			// Index of the Kill FS button, coloured according to bIsShowPickEnabled.
			iShowPickCheatId = pCheatWindow.GetLastCustomButtonIndex();
			pCheatWindow.SetCheatTextColor(iShowPickCheatId, bIsShowPickEnabled);

			// Setup our cheats
			pCheatWindow.AddCustomCheat("Find Wilds", CheatFindWilds, true);
			pCheatWindow.AddCustomCheat("Trigger Pickem on Wilds", CheatTriggerPickem, true);
			iCheatPickemButtonIdx = pCheatWindow.GetLastCustomButtonIndex();
			pCheatWindow.AddCustomCheat("Force Prize: ", CheatPickemPrize, true);
			iCheatPickemPrizeButtonIdx = pCheatWindow.GetLastCustomButtonIndex();
			pCheatWindow.AddCustomCheat("Quick Pot Fill", CheatQuickPotFill, true);
			iCheatQuickPotFillButtonIdx = pCheatWindow.GetLastCustomButtonIndex();
			// Brings the button colours and labels in line with the current cheat state.
			CheatRefreshButtons();
		}
		/// <summary>
		/// For every reel set and every reel, picks one random stop that lands the bonus symbol,
		/// and hands the table to the cheat window.
		/// </summary>
		private void GenerateFreeSpinsCheat() {
			int i;
			HydraReelSet rs;
			int[][][] Multi_FreeSpinReelsLocation;
			Multi_FreeSpinReelsLocation = new int[pListReelSets.Size()][][];
			for (i = 0; i < pListReelSets.Size(); i++) {
				rs = GetReelSet(i);
				Multi_FreeSpinReelsLocation[i] = new int[rs.GetNumberOfReels()][];
				for (int j = 0; j < Multi_FreeSpinReelsLocation[i].Length; j++) {
					Multi_FreeSpinReelsLocation[i][j] = new int[1];
					Multi_FreeSpinReelsLocation[i][j][0] = rs.GetReel(j).GetRandomReelStopForDesiredLandingSymbol(_SYMBOL_BONUS);
				}
			}
			pCheatWindow.ActivateFreeSpinCheat(Multi_FreeSpinReelsLocation);
		}

		private void CheatTriggerPickem(ButtonEvent e) {
			this.bCheatPickemConditionsBeenMet = ( ! this.bCheatPickemConditionsBeenMet);
			CheatRefreshButtons();
		}

		/// <summary>
		/// Reels 1 and 3 get a stop that lands the wild, and reel 2 gets one that lands the golden
		/// wild. Reels 0 and 4 keep stop 0 in the array passed to CheatAllReels.
		/// </summary>
		private void CheatFindWilds(ButtonEvent e) {
			HydraReelSet rs = GetReelSet(GetAppropriateReelSet());
			int[][] reelLocations = new int[rs.GetNumberOfReels()][];
			for (int j = 0; j < reelLocations.Length; j++) {
				reelLocations[j] = new int[1];
			}
			reelLocations[1][0] = rs.GetReel(1).GetRandomReelStopForDesiredLandingSymbol(_SYMBOL_WILD);
			reelLocations[2][0] = rs.GetReel(2).GetRandomReelStopForDesiredLandingSymbol(_SYMBOL_WILD_GOLDEN);
			reelLocations[3][0] = rs.GetReel(3).GetRandomReelStopForDesiredLandingSymbol(_SYMBOL_WILD);
			rs.GetReel(1).SetReelPosition(reelLocations[1][0]);
			rs.GetReel(2).SetReelPosition(reelLocations[2][0]);
			rs.GetReel(3).SetReelPosition(reelLocations[3][0]);
			GetReelSet(GetAppropriateReelSet()).CheatAllReels(reelLocations);
			GetReelSet(GetAppropriateReelSet()).SetReelsToCheat();
		}

		/// <summary>
		/// Cycles -1, 0, 1, 2, 3, 4, then back to -1. Value 4 is the COINS entry.
		/// </summary>
		private void CheatPickemPrize(ButtonEvent e) {
			iCheatPickemPrize++;
			if (iCheatPickemPrize >= 5) {
				iCheatPickemPrize = -1;
			}
			CheatRefreshButtons();
		}

		private void CheatQuickPotFill(ButtonEvent e) {
			this.bCheatQuickPotFill = ( ! this.bCheatQuickPotFill);
			CheatRefreshButtons();
		}

		/// <summary>
		/// The prize label reads sCheatPickemPrizeTexts, whose order matches prize indices 0-4.
		/// </summary>
		private void CheatRefreshButtons() {
			if (this.bCheatPickemConditionsBeenMet) {
				pCheatWindow.SetCheatTextColor(iCheatPickemButtonIdx, true);
			} else {
				pCheatWindow.SetCheatTextColor(iCheatPickemButtonIdx, false);
			}

			if (iCheatPickemPrize == -1) {
				pCheatWindow.SetCheatText(iCheatPickemPrizeButtonIdx, "Force Prize: None");
				pCheatWindow.SetCheatTextColor(iCheatPickemPrizeButtonIdx, false);
			} else {
				pCheatWindow.SetCheatText(iCheatPickemPrizeButtonIdx, "Force Prize: " + sCheatPickemPrizeTexts[iCheatPickemPrize]);
				pickEm_TOWJE.SetiCheatPikemPrize(iCheatPickemPrize);
				pCheatWindow.SetCheatTextColor(iCheatPickemPrizeButtonIdx, true);
			}
			if (this.bCheatQuickPotFill) {
				pCheatWindow.SetCheatTextColor(iCheatQuickPotFillButtonIdx, true);
			} else {
				pCheatWindow.SetCheatTextColor(iCheatQuickPotFillButtonIdx, false);
			}
		}

		/// <summary>
		/// When spins remain, sets the count to 1 so the next spin is the last.
		/// </summary>
		private void CheatKillFS(ButtonEvent e) {
			if (FreeSpinsRemain()) {
				SetNumberOfFreeSpins(1);
			}
		}
		#endregion
		#region Inherited From Super - Placed Empty
		/// <summary>
		/// Left empty, so input during bonuses is handled in the Update steps, such as the card
		/// clicks in UpdateFSTransIn.
		/// </summary>
		public override void HandleBonusInput() {
		}
		#endregion
	}

}
