/*
 * Runs one five-reel, three-row ways slot game on top of the shared slot base class, overriding
 * its init, spin, bonus, update and render hooks. Init steps load two asset maps, the math model
 * and two reel sets (set 0 for base games, set 1 for free games), and then build sprites,
 * celebrations and infotexts from them. As each reel lands, HandleReelLandedEvent records per-reel
 * flags and the free-games bonus count _temp; these later choose the landing sounds and the pay
 * multiplier. After a spin, SetupPostSpinVariables decides the vault pick and the free-game
 * triggers. The two queue methods turn those decisions into bonus steps with IDs 0–6, which
 * InitBonus and UpdateBonus dispatch on. Ways wins are scored one symbol at a time in
 * DoAnywayPayForSymbolOnReelset, and the per-frame hooks draw every layer with reel 0's effects on
 * top.
 */
using System.Collections.Generic;
using Unity.IL2CPP.CompilerServices;

namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.GARRETRA.JackpotVaultFineDiamonds
{
	/// <summary>
	/// IL2CPP is told to skip null, array-bounds and divide-by-zero checks in this class, so every
	/// reel index into the five-element per-reel arrays and every row from 1 to 3 must stay in
	/// range by construction.
	/// </summary>
	[Il2CppSetOption(Option.NullChecks, false)]
	[Il2CppSetOption(Option.ArrayBoundsChecks, false)]
	[Il2CppSetOption(Option.DivideByZeroChecks, false)]
	public class JackpotVaultFineDiamondsSlotGame : HydraGARRETRASlotGame
	{
		/// <summary>
		/// Asset map for this game's own bundle. It supplies the coordinate rects (0 for the
		/// payglass, 1–5 for reels, 6 for symbol size, 7–8 for meters, 9–11 for texts, 12 for the
		/// outro), plus textures, samples and the math loader.
		/// </summary>
		private JackpotVaultFineDiamondsAssetMap assetMap_JackpotVault;

		private JackpotVaultFineDiamondsMathModel pMathModel_JackpotVault;

		/// <summary>
		/// Shared asset map from the second bundle; only its looping glow-coin particle system is
		/// used here, as the celebration's main-area effect.
		/// </summary>
		private HydraVelranexAssetMap pAssetMap_Velranex;

		/// <summary>
		/// Reel plate sprite, also handed to the base class as spriteReelPlate. It gets the base
		/// colour at init and in CalibrateNormalSpins, and the free-games colour when the player
		/// clicks past the free-games intro.
		/// </summary>
		private PhantomSprite pSprite_ReelPlate;

		private PhantomSprite pSprite_ReelFrame;

		/// <summary>
		/// Font sprites centred in rects 10 and 11 that show the jackpot amount for the side's
		/// current infotext index; ChangeLeftProgressiveText and ChangeRightProgressiveText rewrite
		/// their text.
		/// </summary>
		private PhantomSprite pSprite_LeftProgressiveText;

		private PhantomSprite pSprite_RightProgressiveText;

		private PhantomSprite pSprite_ReelShade;

		/// <summary>
		/// The intro comp, the loop comp and the intro particles start at fade 0. InitFSTransIn
		/// fades them in together, and the click that continues fades them out over 250 ms.
		/// </summary>
		protected PhantomSprite pSprite_FreeGamesIntro;

		protected PhantomSprite pSprite_FreeGamesLoop;

		protected PhantomSprite pSprite_FGIntro_Particles;

		/// <summary>
		/// Outro texture centred in rect 12; InitFSTransOut fades it in 1300 ms into the step and
		/// out 1700 ms later, together with the tally text.
		/// </summary>
		protected PhantomSprite pSprite_FreeGamesOutro;

		/// <summary>
		/// Multiplier landing comp; HandleMultiplierAnimation limits it to the frame range of the
		/// current multiplier level before starting it.
		/// </summary>
		protected PhantomSprite pSprite_FGMultiplierLanding;

		/// <summary>
		/// Full-screen white tint scaled by 3000; each wild trigger animation queues it to fade to
		/// half opacity 3200 ms after the trigger starts.
		/// </summary>
		public PhantomSprite pSprite_JackpotTransitionWhite_Tint;

		/// <summary>
		/// Invisible timer sprite. The vault bonuses queue a dummy action on it (2000 ms for the
		/// open step, 100 ms before the pick updates), and their update methods wait for
		/// ActionsComplete before moving on.
		/// </summary>
		private PhantomSprite pSprite_BonusTimer;

		private PhantomSprite pSprite_Sounds;

		/// <summary>
		/// Tally text that shows m_i64FreeSpinWinAmount during the outro; it starts faded out at
		/// scale 1.2.
		/// </summary>
		private PhantomSprite pSprite_TallyCreditText;

		/// <summary>
		/// The logo text and the bonus-in-play text share rect 9 and swap fade levels. The logo
		/// shows in base games; the other text shows in free games until a multiplier landing hides
		/// it.
		/// </summary>
		private PhantomSprite pSprite_LogoInfoText;

		private PhantomSprite pSprite_BonusInPlayInfoText;

		/// <summary>
		/// Timer sprite for the free-games intro: InitFSTransIn queues a 10 ms dummy action on it,
		/// and both intro update steps wait for that action to finish.
		/// </summary>
		private PhantomSprite pSprite_TransDummy;

		/// <summary>
		/// Wild effect sprites hold one entry per reel, indexed by reel 0–4, and are moved to the
		/// symbol's row when played. If a reel shows two wilds, the last row played moves the
		/// single sprite there.
		/// </summary>
		private PhantomSprite[] pSprites_WildLanding;

		private PhantomSprite[] pSprite_ParticleWildLanding;

		private PhantomSprite[] pSprites_WildLandingOpen;

		private PhantomSprite[] pSprites_WildLandingTrigger;

		private PhantomSprite[] pSprite_ParticleWildLandingOpen;

		private PhantomSprite[] pSprite_ParticleWildLoop;

		private PhantomSprite[] pSprite_ParticleWildTrigger;

		/// <summary>
		/// Per-reel static bonus textures. Each is faded in 350 ms after a bonus symbol lands, and
		/// hidden when the triggered animation plays on that reel or when a spin resets.
		/// </summary>
		protected PhantomSprite[] pSprite_FreeGamesBonusTexture;

		/// <summary>
		/// Per-reel bonus-triggered comps. Layer 1 of each is replaced with the matching sprite in
		/// pSprite_ParticleBonusTriggered, so the particles render inside the comp.
		/// </summary>
		private PhantomSprite[] pSprites_BonusTriggered;

		private PhantomSprite[] pSprite_ParticleBonusTriggered;

		/// <summary>
		/// One looping multiplier comp per level 1–5, selected by _temp - 1. PostSpinCleanup fades
		/// in the current level, and ResetSpinBasedVariables or InitFSTransOut fades it out.
		/// </summary>
		protected PhantomSprite[] pSprite_FGMultiplierLoop;

		/// <summary>
		/// Jackpot meter textures indexed [side, index]: side 0 is the left meter at rect 7 and
		/// side 1 the right meter at rect 8, and the index matches the side's infotext index.
		/// SetProgressiveAeComp keeps one texture of each side's pair visible.
		/// </summary>
		private PhantomSprite[,] pSprites_Progressive_Jackpot;

		/// <summary>
		/// Iterators over the symbols of reel sets 0 and 1; HandleSpinStarted walks the active one
		/// to undo symbol fades.
		/// </summary>
		private HydraReelSetIterator pIterator_Main;

		private HydraReelSetIterator pIterator_Free;

		/// <summary>
		/// Infotexts that cycle two entries per side and, on each change, call ChangeTileLeft or
		/// ChangeTileRight with the new index.
		/// </summary>
		private HydraInfotext pInfotext_LeftProgressive;

		private HydraInfotext pInfotext_RightProgressive;

		private int[] i64LeftProgressiveMultipliers = new int[2];

		private int[] i64RightProgressiveMultipliers = new int[2];

		/// <summary>
		/// Vault pick feature, updated and drawn every frame. Bonus ID 6 starts it through
		/// InitBonus and reads its result once it reports that it should end.
		/// </summary>
		protected JackpotVaultFineDiamondsVaultFeature pCustomVaultPick;

		private PhantomPoint pPoint_Mid;

		/// <summary>
		/// Per-reel landing flags, cleared when each spin resets. HandleReelLandedEvent sets
		/// bPlayScatter when a reel continues the bonus chain and bPlayVaultStop when a reel shows
		/// symbol 0, and PlayLandingSounds reads both for the same reel right after.
		/// </summary>
		protected bool[] bPlayScatter;

		protected bool[] bPlayScatterPlusVault;

		protected bool[] bPlayVaultStop;

		/// <summary>
		/// Forced vault prize for the cheat window: -1 means none, and 0–6 index
		/// sCheatPickemPrizeTexts. The value is passed as-is to pCustomVaultPick.InitBonus.
		/// </summary>
		protected int iCheatPickemPrize = -1;

		/// <summary>
		/// Labels for iCheatPickemPrize; CheatPickemPrize wraps the index back to -1 at 7, which
		/// matches these seven entries.
		/// </summary>
		protected string[] sCheatPickemPrizeTexts = new string[7] { "MINI", "MINOR", "MAJOR", "GRAND", "CREDIT_100", "CREDIT_160", "CREDIT_200" };

		/// <summary>
		/// Overlay sprites, updated only outside free games and insta-spins, and faded by
		/// BonusSymbolOverlaysQueueFade when the vault pick ends in a base game.
		/// </summary>
		protected PhantomArrayList<PhantomSprite> pList_BonusSymbolOverlays;

		/// <summary>
		/// Reel symbols drawn a second time in RenderSymbolOverlayLayer. The list gains every
		/// second-layer symbol of a reel that lands with symbol 0, and it is cleared at spin reset,
		/// on a reel drag and before the free-games outro.
		/// </summary>
		private List<HydraSymbol> pList_SymbolsOnOverlayLayer_SecondLayer;

		/// <summary>
		/// Symbols of the winning line shown last; HandleShowWinningLine clears their AE comp
		/// animations before it takes the next line's symbols.
		/// </summary>
		private List<HydraSymbol> ListOfWiningSymbols;

		private List<HydraSymbol> extraDiamonds;

		private const float SymbolBlink = 500f;

		private int iSym_Bonus;

		private int iSym_Wild;

		/// <summary>
		/// Free-game trigger and retrigger results for the current spin, set by
		/// SetWillWeTriggerFreeSpins and SetWillWeReTriggerFreeSpins and cleared in
		/// ResetSpinBasedVariables.
		/// </summary>
		private bool bWillWeTrigerFreespins;

		private bool bWillWeReTrigerFreespins;

		/// <summary>
		/// Number of reels with at least one symbol 0, added up by CountWildSymbols. It is reset to
		/// 0 per spin and at the start of the vault pick, and PlayLandingSounds treats 3 or more as
		/// enough to skip the scatter sample on a wild reel.
		/// </summary>
		private int m_nWildBatCount;

		/// <summary>
		/// Number of reel landings that show symbol 12 or 13 during free games in the current spin.
		/// The pay multiplier is _temp + 1 and the multiplier sprites use index _temp - 1. One
		/// increment per reel and a reset per spin keep it within 0–5; bonus symbols on reels 1 and
		/// 3 give 2, so wins pay ×3.
		/// </summary>
		private int _temp;

		/// <summary>
		/// Number of consecutive reels, starting at reel 0, that show symbol 0 or 13.
		/// SetWillWeTriggerFreeSpins records it only in base games, and the trigger and calibrate
		/// steps animate symbols only on these reels.
		/// </summary>
		private int iTotalConsecutiveBonusSymbol;

		/// <summary>
		/// Whether this spin triggers the vault feature. SetWillWeTriggerJackpotVaultFeature sets
		/// it, spin reset clears it, and both queue methods read it through
		/// ShouldWeTriggerJackpotVaultFeature.
		/// </summary>
		private bool bTriggerPickem;

		private PhantomColor pColor_BaseGameBgColor;

		private PhantomColor pColor_FreeGameBgColor;

		private const float _FLOAT0 = 0f;

		private const float _FLOAT1 = 1f;

		private const int AssociateBonusID = -1;

		/// <summary>
		/// Set when a retrigger is queued, so that AddPostPayBonusRoundsToQueue does not queue the
		/// free-games exit on the spin that used the last game; cleared per spin.
		/// </summary>
		private bool bRetriggered;

		/// <summary>
		/// Cheat toggle: while set, any spin that shows at least one symbol 0 triggers the vault
		/// pick without asking the math model.
		/// </summary>
		protected bool bCheatPickemConditionsBeenMet;

		/// <summary>
		/// Set once the cheat window exists; HandleDraggingReels then also clears wild effects and
		/// bonus textures.
		/// </summary>
		protected bool bCheatOpen;

		/// <summary>
		/// Cheat button indices, captured right after each AddCustomCheat so CheatRefreshButtons
		/// can recolour and relabel those buttons.
		/// </summary>
		protected int iCheatPickemButtonIdx;

		protected int iCheatPickemPrizeButtonIdx;

		/// <summary>
		/// Builds the on-demand paychart and limits its payglass to rect 0 of this game's
		/// coordinates; assetMap_JackpotVault must already exist when this runs.
		/// </summary>
		public override void InitPaycharts()
		{
			m_pPaychartObject = GetNewHydraPaychart();
			m_pPaychartObject.SetPayglassDrawRect(assetMap_JackpotVault.pCoords_JackpotVault.GetRect(0));
		}

		/// <summary>
		/// Loads the base bundles first, then this game's two asset maps; the Dictionary indexer
		/// throws KeyNotFoundException if either bundle key is absent. Every later init step reads
		/// these maps.
		/// </summary>
		public override void InitAssetBundles(Dictionary<string, PhantomAssetBundle> pLoadedBundles, int stageWidth, int stageHeight)
		{
			base.InitAssetBundles(pLoadedBundles, stageWidth, stageHeight);
			assetMap_JackpotVault = new JackpotVaultFineDiamondsAssetMap(pLoadedBundles["JackpotVaultFineDiamonds.unity3d"], stageWidth, stageHeight);
			pAssetMap_Velranex = new HydraVelranexAssetMap(pLoadedBundles["VelranexProView.unity3d"], stageWidth, stageHeight);
		}

		/// <summary>
		/// Creates the game's math model, points it at the asset map's math loader and initialises
		/// its variables before the pay table is read.
		/// </summary>
		public override void InitMathModel()
		{
			base.InitMathModel();
			mathModel = new JackpotVaultFineDiamondsMathModel();
			mathModel.SetMathLoader(assetMap_JackpotVault.pMathLoader_JackpotVault);
			mathModel.InitMathVars();
			iSymbolPay = new int[14][];
			for (int i = 0; i < 14; i++)
			{
				iSymbolPay[i] = new int[5];
			}
			// The model's array replaces the one allocated above. iSymbolPay[symbol][length - 1]
			// is the pay per bet-per-line that the ways evaluation reads.
			iSymbolPay = mathModel.GetHydraSymbolPayArray();
		}

		/// <summary>
		/// Allocates the sprites, the per-reel arrays (five entries, one per reel) and the lists
		/// that InitPhantomSprites and the spin hooks fill. It must run before InitPhantomSprites,
		/// which writes into these arrays.
		/// </summary>
		public override void InitPreAssetVariables()
		{
			base.InitPreAssetVariables();
			bPlayScatter = new bool[5];
			bPlayScatterPlusVault = new bool[5];
			bPlayVaultStop = new bool[5];
			pSprite_Sounds = new PhantomSprite();
			pSprite_TransDummy = new PhantomSprite();
			pSprite_BonusTimer = new PhantomSprite();
			pPoint_Mid = new PhantomPoint(0.5f, 0.5f);
			pColor_BaseGameBgColor = new PhantomColor(142f / 255f, 6f / 255f, 28f / 51f, 1f);
			pColor_FreeGameBgColor = new PhantomColor(6f / 255f, 38f / 255f, 139f / 255f, 1f);
			pSprite_FreeGamesIntro = new PhantomSprite();
			pSprite_FGIntro_Particles = new PhantomSprite();
			pSprite_FreeGamesLoop = new PhantomSprite();
			pSprite_JackpotTransitionWhite_Tint = new PhantomSprite();
			pSprite_FGMultiplierLanding = new PhantomSprite();
			pSprites_Progressive_Jackpot = new PhantomSprite[2, 2];
			pSprite_FGMultiplierLoop = new PhantomSprite[5];
			pSprite_FreeGamesBonusTexture = new PhantomSprite[5];
			pSprites_BonusTriggered = new PhantomSprite[5];
			pSprite_ParticleBonusTriggered = new PhantomSprite[5];
			pSprites_WildLanding = new PhantomSprite[5];
			pSprite_ParticleWildLanding = new PhantomSprite[5];
			pSprites_WildLandingOpen = new PhantomSprite[5];
			pSprites_WildLandingTrigger = new PhantomSprite[5];
			pSprite_ParticleWildLandingOpen = new PhantomSprite[5];
			pSprite_ParticleWildLoop = new PhantomSprite[5];
			pSprite_ParticleWildTrigger = new PhantomSprite[5];
			pList_SymbolsOnOverlayLayer_SecondLayer = new List<HydraSymbol>();
			ListOfWiningSymbols = new List<HydraSymbol>();
			pList_BonusSymbolOverlays = new PhantomArrayList<PhantomSprite>();
			extraDiamonds = new List<HydraSymbol>();
			// 243 is 3 rows to the power of 5 reels, the number of ways. It sets the lines bet
			// count, while GetTotalBetAmount prices a spin at 50 times bet per line.
			m_iNumberOfPaylines = 243;
			m_iPaylinesBetCount = m_iNumberOfPaylines;
			m_iBetPerLine = SlotGame.CONFIG_defaultBetPerLine;
			for (int i = 0; i < 5; i++)
			{
				bPlayScatterPlusVault[i] = false;
				bPlayScatter[i] = false;
				bPlayVaultStop[i] = false;
			}
		}

		/// <summary>
		/// Runs after the reel sets exist, because the iterators wrap sets 0 and 1. It also splits
		/// the math model's jackpot values per side and builds the vault pick feature with the cast
		/// math model.
		/// </summary>
		public override void InitPostAssetVariables()
		{
			base.InitPostAssetVariables();
			pIterator_Main = new HydraReelSetIterator(GetReelSet(0), false);
			pIterator_Free = new HydraReelSetIterator(GetReelSet(1), false);
			int[] progreesiveJackpotValues = GetProgreesiveJackpotValues();
			i64LeftProgressiveMultipliers[0] = progreesiveJackpotValues[0];
			i64LeftProgressiveMultipliers[1] = progreesiveJackpotValues[2];
			i64RightProgressiveMultipliers[0] = progreesiveJackpotValues[1];
			i64RightProgressiveMultipliers[1] = progreesiveJackpotValues[3];
			pCustomVaultPick = new JackpotVaultFineDiamondsVaultFeature(this, assetMap_JackpotVault, mathModel as JackpotVaultFineDiamondsMathModel, bInstaSpinsEnabled, ShowAsCash);
		}

		public override void InitPaylineRenderer()
		{
			base.InitPaylineRenderer();
		}

		/// <summary>
		/// Builds two separate 14-symbol arrays for the base and free sets, sized from rect 6, so
		/// each set can give the same symbol index different flags.
		/// </summary>
		protected override void InitSymbolLists()
		{
			base.InitSymbolLists();
			int i = 0;
			PhantomRect rect = assetMap_JackpotVault.pCoords_JackpotVault.GetRect(6);
			pSymbols_Main = new HydraSymbol[14];
			pSymbols_Free = new HydraSymbol[14];
			for (i = 0; i < 14; i++)
			{
				HydraSymbol hydraSymbol = new HydraSymbol(i, assetMap_JackpotVault.pAnimTilemaps_Main[i], rect.w, rect.h);
				hydraSymbol.SetSymbolPay((mathModel as JackpotVaultFineDiamondsMathModel).GetHydraSymbolPays(i));
				pSymbols_Main[i] = hydraSymbol;
			}
			for (i = 0; i < 14; i++)
			{
				HydraSymbol hydraSymbol2 = new HydraSymbol(i, assetMap_JackpotVault.pAnimTilemaps_Main[i], rect.w, rect.h);
				hydraSymbol2.SetSymbolPay((mathModel as JackpotVaultFineDiamondsMathModel).GetHydraSymbolPays(i));
				pSymbols_Free[i] = hydraSymbol2;
			}
			// Base set: symbol 0 is wild, bonus and scatter, and symbol 13 is bonus and scatter.
			// Both draw on the second layer and count only on adjacent reels.
			pSymbols_Main[0].SetWildBehavior(true);
			pSymbols_Main[0].SetIsBonusSymbol(true);
			pSymbols_Main[0].SetIsScatterSymbol(true);
			pSymbols_Main[0].SetRenderBehavior(rendersOnSecondLayer: true, animatesOnSecondLayer: true);
			pSymbols_Main[0].SetScattersMustBeAdjacentBehavior(true);
			pSymbols_Main[13].SetIsBonusSymbol(true);
			pSymbols_Main[13].SetRenderBehavior(rendersOnSecondLayer: true, animatesOnSecondLayer: true);
			pSymbols_Main[13].SetIsScatterSymbol(true);
			pSymbols_Main[13].SetScattersMustBeAdjacentBehavior(true);
			// Free set: symbol 0 is only wild, symbol 12 takes the bonus and scatter role, and
			// symbol 13 keeps the default flags.
			pSymbols_Free[0].SetWildBehavior(true);
			pSymbols_Free[0].SetIsBonusSymbol(false);
			pSymbols_Free[0].SetIsScatterSymbol(false);
			pSymbols_Free[0].SetRenderBehavior(rendersOnSecondLayer: true, animatesOnSecondLayer: true);
			pSymbols_Free[0].SetScattersMustBeAdjacentBehavior(false);
			pSymbols_Free[12].SetWildBehavior(false);
			pSymbols_Free[12].SetIsBonusSymbol(true);
			pSymbols_Free[12].SetIsScatterSymbol(true);
			pSymbols_Free[12].SetRenderBehavior(rendersOnSecondLayer: true, animatesOnSecondLayer: true);
			pSymbols_Free[12].SetScattersMustBeAdjacentBehavior(true);
		}

		/// <summary>
		/// InitReelSet appends to pListReelSets, so calling it for set 0 before set 1 makes At(0)
		/// the base set and At(1) the free set everywhere else.
		/// </summary>
		protected override void InitReelSets()
		{
			InitReelSet(0, m_iBetPerLine, pSymbols_Main, paylines, paylineColors, (mathModel as JackpotVaultFineDiamondsMathModel).GetReelProbsForSet(0));
			InitReelSet(1, m_iBetPerLine, pSymbols_Free, paylines, paylineColors, (mathModel as JackpotVaultFineDiamondsMathModel).GetReelProbsForSet(1));
		}

		/// <summary>
		/// Builds one reel set with this class's landing and multiplier callbacks, paying-symbol
		/// clones, five 3-row reels and a payline renderer, then appends it to pListReelSets.
		/// </summary>
		protected override void InitReelSet(int reelSetID, long betPerLine, HydraSymbol[] symbols, int[][] paylines, PhantomColor[] paylineColors, int[][] reelProbs)
		{
			PhantomArrayList<HydraSymbol> payingSymbols = new PhantomArrayList<HydraSymbol>();
			HydraReelSet.DelegateHandleReelLandedEvent pReelLandedHandler = HandleReelLandedEvent;
			JackpotVaultFineDiamondsReelSet jackpotVaultFineDiamondsReelSet = new JackpotVaultFineDiamondsReelSet(ShowAsCash);
			jackpotVaultFineDiamondsReelSet.AttachHandleReelLandedEventDelegate(pReelLandedHandler);
			jackpotVaultFineDiamondsReelSet.AttachGetMultiplierForPayoutDelegate(GetMultiplierForPayout);
			jackpotVaultFineDiamondsReelSet.SetReelSetID(reelSetID);
			jackpotVaultFineDiamondsReelSet.AttachPaylineShapes(paylines);
			jackpotVaultFineDiamondsReelSet.AttachPaylineColors(paylineColors);
			jackpotVaultFineDiamondsReelSet.SetBetPerLine(betPerLine);
			jackpotVaultFineDiamondsReelSet.SetPaylinesBetCount(m_iPaylinesBetCount);
			jackpotVaultFineDiamondsReelSet.SetMessageFont(GetGARRETRAMessageFont());
			jackpotVaultFineDiamondsReelSet.SetDashboardMessageRect(GetGARRETRAMessageFontRect());
			jackpotVaultFineDiamondsReelSet.SetUsePaylineColorOnMessageText(false);
			// GetHighestAnywayPayingSymbolIndex reads IsDoingFreeSpins at build time, so outside
			// free games this loop clones symbols 0–13 for both sets.
			for (int i = GetFirstSymbolIndex(); i <= GetHighestAnywayPayingSymbolIndex(); i++)
			{
				payingSymbols.Add(symbols[i].Clone());
			}
			jackpotVaultFineDiamondsReelSet.SetPayingSymbols(payingSymbols);
			for (int j = 0; j < iNumberOfReels; j++)
			{
				// Each reel shows 3 rows in the rect from GetRectForReel. The secondary clip rect
				// keeps the reel's vertical range but spans the full width from 0 to 1.
				HydraSlotReel reel = new HydraSlotReel(j, symbols, reelProbs[j], 3, GetRectForReel(reelSetID, j));
				reel.SetSecondaryClipRect(new PhantomRect(0f, GetRectForReel(reelSetID, j).y, 1f, GetRectForReel(reelSetID, j).h));
				reel.SetReelStopSound(GetReelStopSound());
				jackpotVaultFineDiamondsReelSet.Add(reel);
			}
			GARRETRAPaylineRenderer pRenderer = new GARRETRAPaylineRenderer(GetBlankSymbolPaysTileMap());
			pRenderer.SetPaylineCycleRate(150f);
			jackpotVaultFineDiamondsReelSet.AttachPaylineRenderer(pRenderer);
			// Set 1 starts hidden and inactive until CalibrateFreeSpins; when bTestFreeSpins is
			// set, set 0 starts hidden as well.
			if (reelSetID == 1 || bTestFreeSpins)
			{
				jackpotVaultFineDiamondsReelSet.SetIsActive(false);
				jackpotVaultFineDiamondsReelSet.SetIsVisible(false);
				jackpotVaultFineDiamondsReelSet.SetDoBroadcastLineInfo(false);
				jackpotVaultFineDiamondsReelSet.SetEncouragementMessage("Bonus Reels in Play!");
			}
			else
			{
				jackpotVaultFineDiamondsReelSet.SetIsActive(true);
				jackpotVaultFineDiamondsReelSet.SetIsVisible(true);
				jackpotVaultFineDiamondsReelSet.SetDoBroadcastLineInfo(true);
				jackpotVaultFineDiamondsReelSet.SetEncouragementMessage(string.Empty);
			}
			jackpotVaultFineDiamondsReelSet.Init();
			pListReelSets.Add(jackpotVaultFineDiamondsReelSet);
		}

		/// <summary>
		/// Creates every sprite from the asset map. The per-reel arrays allocated in
		/// InitPreAssetVariables receive cloned comps and particles so each reel animates on its
		/// own.
		/// </summary>
		public override void InitPhantomSprites()
		{
			base.InitPhantomSprites();
			pSprite_ReelPlate = PhantomSpriteFactory.CreateAnimatingAECompSprite(assetMap_JackpotVault.aeComp_ReelPlate, pPoint_Mid, 1f);
			pSprite_ReelFrame = PhantomSpriteFactory.CreateAnimatingAECompSprite(assetMap_JackpotVault.aeComp_ReelFrame, pPoint_Mid, 1f);
			pSprite_ReelShade = PhantomSpriteFactory.CreateTextureSprite(assetMap_JackpotVault.pTextures_Reel, pPoint_Mid, 1f);
			pSprite_ReelShade.SetFadeLevel(1f);
			pSprite_LeftProgressiveText = PhantomSpriteFactory.CreateFontSprite(assetMap_JackpotVault.pFont_Progressive, assetMap_JackpotVault.pCoords_JackpotVault.GetRect(10).Center(), 1f, string.Empty, assetMap_JackpotVault.pCoords_JackpotVault.GetRect(10).w);
			pSprite_RightProgressiveText = PhantomSpriteFactory.CreateFontSprite(assetMap_JackpotVault.pFont_Progressive, assetMap_JackpotVault.pCoords_JackpotVault.GetRect(11).Center(), 1f, string.Empty, assetMap_JackpotVault.pCoords_JackpotVault.GetRect(11).w);
			pSprite_TallyCreditText = PhantomSpriteFactory.CreateFontSprite(assetMap_JackpotVault.pFont_FGOutroTally, pPoint_Mid, 1f, string.Empty, 1f);
			pSprite_TallyCreditText.SetScale(1.2f);
			pSprite_TallyCreditText.SetFadeLevel(0f);
			pSprite_FreeGamesIntro = PhantomSpriteFactory.CreateAnimatingAECompSprite(assetMap_JackpotVault.aeComp_FreeGameIntro, pPoint_Mid, 0f);
			pSprite_FreeGamesLoop = PhantomSpriteFactory.CreateAnimatingAECompSprite(assetMap_JackpotVault.aeComp_FreeGameIntro_Loop, pPoint_Mid, 0f);
			pSprite_FGIntro_Particles = PhantomSpriteFactory.CreateParticleSprite(assetMap_JackpotVault.pParticle_FG_Intro, pPoint_Mid, 1f, bLoop: true, bClearParticlesOnStopAnimation: true);
			pSprite_FreeGamesOutro = PhantomSpriteFactory.CreateTextureSprite(assetMap_JackpotVault.pTextures_FGOutro, assetMap_JackpotVault.pCoords_JackpotVault.GetRect(12).Center(), 0f);
			pSprite_JackpotTransitionWhite_Tint = PhantomSpriteFactory.CreateTextureSprite(assetMap_JackpotVault.pTextures_WhiteTransition, pPoint_Mid, 0f);
			pSprite_JackpotTransitionWhite_Tint.SetScale(3000f);
			// Both textures of a side sit on the same midpoint (rect 7 for the left, rect 8 for
			// the right); only the fade levels set by SetProgressiveAeComp decide which one shows.
			for (int i = 0; i < 2; i++)
			{
				for (int j = 0; j < 2; j++)
				{
					int rectID = ((i == 0) ? 7 : 8);
					PhantomPoint midPoint = assetMap_JackpotVault.pCoords_JackpotVault.GetMidPoint(rectID);
					pSprites_Progressive_Jackpot[i, j] = PhantomSpriteFactory.CreateTextureSprite(assetMap_JackpotVault.pTextures_JackpotVaultMeter[i, j], midPoint, 1f);
				}
			}
			for (int k = 0; k < 5; k++)
			{
				pSprites_WildLanding[k] = PhantomSpriteFactory.CreateAnimatingAECompSprite(assetMap_JackpotVault.aeComp_Symbol_WildLanding[k].Clone(), pPoint_Mid, 0f);
				pSprite_ParticleWildLanding[k] = PhantomSpriteFactory.CreateParticleSprite(assetMap_JackpotVault.pParticle_Symbol_WildLanding[k].Clone(), pPoint_Mid, 1f, bLoop: true, bClearParticlesOnStopAnimation: true);
				pSprite_ParticleWildLoop[k] = PhantomSpriteFactory.CreateParticleSprite(assetMap_JackpotVault.pParticle_Symbol_WildLoop[k].Clone(), pPoint_Mid, 0f, bLoop: true, bClearParticlesOnStopAnimation: true);
				pSprites_WildLandingTrigger[k] = PhantomSpriteFactory.CreateAnimatingAECompSprite(assetMap_JackpotVault.aeComp_Symbol_WildTrigger.Clone(), pPoint_Mid, 0f);
				pSprite_ParticleWildTrigger[k] = PhantomSpriteFactory.CreateParticleSprite(assetMap_JackpotVault.pParticle_Symbol_WildTrigger.Clone(), pPoint_Mid, 0f, bLoop: true, bClearParticlesOnStopAnimation: true);
				// The trigger particle replaces layer 2 of the trigger comp, and further down the
				// scatter loop particle replaces layer 1 of the bonus-triggered comp, so each
				// particle is drawn as part of its comp.
				pSprites_WildLandingTrigger[k].GetAnimatingAEComp().ReplaceLayerWithPhantomSprite(2, pSprite_ParticleWildTrigger[k]);
				pSprites_WildLandingOpen[k] = PhantomSpriteFactory.CreateAnimatingAECompSprite(assetMap_JackpotVault.aeComp_Symbol_WildOpen.Clone(), pPoint_Mid, 0f);
				pSprite_ParticleWildLandingOpen[k] = PhantomSpriteFactory.CreateParticleSprite(assetMap_JackpotVault.pParticle_Symbol_WildOpen.Clone(), pPoint_Mid, 1f, bLoop: true, bClearParticlesOnStopAnimation: true);
				pSprite_FreeGamesBonusTexture[k] = PhantomSpriteFactory.CreateTextureSprite(assetMap_JackpotVault.pTextures_FGBonusSymbols, pPoint_Mid, 0f);
				pSprites_BonusTriggered[k] = PhantomSpriteFactory.CreateAnimatingAECompSprite(assetMap_JackpotVault.aeComp_Symbol_Scatter.Clone(), pPoint_Mid, 0f);
				pSprite_ParticleBonusTriggered[k] = PhantomSpriteFactory.CreateParticleSprite(assetMap_JackpotVault.pParticle_SymScatter_loop[k], pPoint_Mid, 1f, bLoop: true, bClearParticlesOnStopAnimation: true);
				pSprites_BonusTriggered[k].GetAnimatingAEComp().ReplaceLayerWithPhantomSprite(1, pSprite_ParticleBonusTriggered[k]);
			}
			pSprite_LogoInfoText = PhantomSpriteFactory.CreateTextureSprite(assetMap_JackpotVault.pTextures_JackpotVaultLogo, assetMap_JackpotVault.pCoords_JackpotVault.GetRect(9).Center(), 1f);
			pSprite_BonusInPlayInfoText = PhantomSpriteFactory.CreateTextureSprite(assetMap_JackpotVault.pTextures_BonusRealInPlay, assetMap_JackpotVault.pCoords_JackpotVault.GetRect(9).Center(), 0f);
			pSprite_FGMultiplierLanding = PhantomSpriteFactory.CreateAnimatingAECompSprite(assetMap_JackpotVault.aeComp_Multiplier_Landing.Clone(), assetMap_JackpotVault.pCoords_JackpotVault.GetRect(9).Center(), 0f);
			for (int l = 0; l < 5; l++)
			{
				pSprite_FGMultiplierLoop[l] = PhantomSpriteFactory.CreateAnimatingAECompSprite(assetMap_JackpotVault.aeComp_Multiplier_Loop[l].Clone(), assetMap_JackpotVault.pCoords_JackpotVault.GetRect(9).Center(), 0f);
			}
			// The base class's reel plate reference points to the same sprite, so a colour change
			// through either name affects one sprite.
			spriteReelPlate = pSprite_ReelPlate;
			spriteReelPlate.SetColor(pColor_BaseGameBgColor);
		}

		/// <summary>
		/// Builds the celebration manager with the 18 bang-up samples as its base samples and the
		/// looping glow-coin particles in main-area slot 1 with a 2500 ms loop delay. Sample 17
		/// also serves as the big-win sample.
		/// </summary>
		public override void InitCelebrations()
		{
			base.InitCelebrations();
			pSlotCelebrationManager = new JackpotVaultFineDiamondsCelebration(ShowAsCash, assetMap_JackpotVault);
			PhantomSample[] samples = new PhantomSample[18]
			{
				assetMap_JackpotVault.pSamples_Bangups[0],
				assetMap_JackpotVault.pSamples_Bangups[1],
				assetMap_JackpotVault.pSamples_Bangups[2],
				assetMap_JackpotVault.pSamples_Bangups[3],
				assetMap_JackpotVault.pSamples_Bangups[4],
				assetMap_JackpotVault.pSamples_Bangups[5],
				assetMap_JackpotVault.pSamples_Bangups[6],
				assetMap_JackpotVault.pSamples_Bangups[7],
				assetMap_JackpotVault.pSamples_Bangups[8],
				assetMap_JackpotVault.pSamples_Bangups[9],
				assetMap_JackpotVault.pSamples_Bangups[10],
				assetMap_JackpotVault.pSamples_Bangups[11],
				assetMap_JackpotVault.pSamples_Bangups[12],
				assetMap_JackpotVault.pSamples_Bangups[13],
				assetMap_JackpotVault.pSamples_Bangups[14],
				assetMap_JackpotVault.pSamples_Bangups[15],
				assetMap_JackpotVault.pSamples_Bangups[16],
				assetMap_JackpotVault.pSamples_Bangups[17]
			};
			pSlotCelebrationManager.SetAllowBangUpIndexToChangeBecauseOfBetLevel(false);
			pSlotCelebrationManager.InitBaseSamples(samples);
			PhantomParticleSystem particleSys = pAssetMap_Velranex.pParticle_GlowCoins;
			particleSys.SetLoopFlag(bLoop: true);
			pSlotCelebrationManager.AddMainParticleSystem(particleSys, 1);
			pSlotCelebrationManager.SetMainAreaParticleSystemToLoopWithDelay(1, true, 2500f);
			pSlotCelebrationManager.SetForceStopLoopingParticleSample(bForceStop: true, 1);
			(pSlotCelebrationManager as JackpotVaultFineDiamondsCelebration).SetBangups(assetMap_JackpotVault.pSamples_Bangups);
			(pSlotCelebrationManager as JackpotVaultFineDiamondsCelebration).SetBigWinSample(assetMap_JackpotVault.pSamples_Bangups[17]);
		}

		/// <summary>
		/// In free games the range ends at 12, which leaves symbol 13 out of ways evaluation and
		/// out of any paying-symbol list built then; base games evaluate symbols 0–13.
		/// </summary>
		protected override int GetHighestAnywayPayingSymbolIndex()
		{
			if (IsDoingFreeSpins)
			{
				return 12;
			}
			return 13;
		}

		protected override int GetFirstSymbolIndex()
		{
			return 0;
		}

		public override PhantomSample GetIntroMusic()
		{
			return assetMap_JackpotVault.pSample_GameIntro;
		}

		public override bool CollectablesEnabled()
		{
			return true;
		}

		protected override void SetupCollectablesInfo(CollectablesSlotInfo collectableInfo)
		{
			base.SetupCollectablesInfo(collectableInfo);
			collectableInfo.SetReelSetInfo(0, 15, -1);
			collectableInfo.SetReelSetInfo(1, 15, 0);
		}

		protected override PhantomSample GetReelStopSound()
		{
			return assetMap_JackpotVault.pSample_ReelStop;
		}

		public override long GetTotalBetAmount(bool includeFeatureBet)
		{
			return m_iBetPerLine * 50;
		}

		public override long GetMaxTotalBetAmount(bool includeFeatureBet)
		{
			return GetMaxBetPerLine() * 50;
		}

		protected override HydraPaychart GetNewHydraPaychart()
		{
			return new HydraOnDemandPaychart("JackpotVaultFineDiamonds");
		}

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

		public override float GetPaylineCycleInterval()
		{
			return 2000f;
		}

		protected override PhantomTileMap GetBlankSymbolPaysTileMap()
		{
			return assetMap_JackpotVault.pTileMap_EmptyPayingSymbols;
		}

		/// <summary>
		/// Both reel sets share rects 1–5: reel 0 uses rect 1 and reel 4 uses rect 5.
		/// </summary>
		protected override PhantomRect GetRectForReel(int iSetID, int iReelID)
		{
			return assetMap_JackpotVault.pCoords_JackpotVault.GetRect(1 + iReelID);
		}

		/// <summary>
		/// Free games pay with _temp + 1, and base games use the base class multiplier. Every reel
		/// set gets this method as its payout multiplier delegate.
		/// </summary>
		public override int GetMultiplierForPayout()
		{
			if (IsDoingFreeSpins)
			{
				return GetFreeSpinMultiplier();
			}
			return base.GetMultiplierForPayout();
		}

		/// <summary>
		/// Evaluates each symbol index in the range on its own, so one spin can add several winning
		/// lines, one per paying symbol.
		/// </summary>
		protected override void DoAnywayPayForReelset(HydraReelSet pSet)
		{
			for (int i = GetFirstSymbolIndex(); i <= GetHighestAnywayPayingSymbolIndex(); i++)
			{
				DoAnywayPayForSymbolOnReelset(i, pSet);
			}
		}

		protected override string GetAnywayPayWinningLineText(long i64CreditsWon, int iNumUniquePaylines, int iBasePay, int iMultiplier, int iPaylineLength)
		{
			return string.Empty + iPaylineLength + " pay at " + HydraUtil.GetFormattedNumberStringFromPennies(iBasePay * m_iBetPerLine, true, m_iBetPerLine >= 100, false, 1, ShowAsCash) + " (x" + iMultiplier * iNumUniquePaylines + ") = " + HydraUtil.GetFormattedNumberStringFromPennies(i64CreditsWon, true, m_iBetPerLine >= 100, false, 1, ShowAsCash);
		}

		protected override void ResetSpinBasedVariables()
		{
			base.ResetSpinBasedVariables();
			float time = PhantomUtil.PhantomGetTimeMS();
			bTriggerPickem = false;
			bWillWeTrigerFreespins = false;
			bWillWeReTrigerFreespins = false;
			bRetriggered = false;
			for (int i = 0; i < 5; i++)
			{
				bPlayScatterPlusVault[i] = false;
				bPlayScatter[i] = false;
				bPlayVaultStop[i] = false;
				pSprite_FreeGamesBonusTexture[i].ClearActionsQueue();
				pSprite_FreeGamesBonusTexture[i].SetFadeLevel(0f);
			}
			// Fades out the previous spin's multiplier sprites while _temp still holds the old
			// level; zeroing _temp first would lose the index.
			if (_temp > 0)
			{
				pSprite_FGMultiplierLanding.QueueFade(time, 1f, 0f, 0f);
				pSprite_FGMultiplierLoop[_temp - 1].QueueFade(time, 1f, 0f, 0f);
			}
			m_nWildBatCount = 0;
			_temp = 0;
			StopWildAnimation();
			StopBonusTriggeredAnimation();
			// In free games the bonus-in-play text comes back, because HandleMultiplierAnimation
			// may have hidden it.
			if (IsDoingFreeSpins)
			{
				pSprite_BonusInPlayInfoText.SetFadeLevel(1f);
			}
			extraDiamonds.Clear();
			pList_SymbolsOnOverlayLayer_SecondLayer.Clear();
		}

		/// <summary>
		/// After a reel drag, the overlay list and the bonus animations are cleared; with the cheat
		/// window open, wild effects and bonus textures are hidden as well.
		/// </summary>
		protected override void HandleDraggingReels(PhantomPoint mousePos)
		{
			base.HandleDraggingReels(mousePos);
			pList_SymbolsOnOverlayLayer_SecondLayer.Clear();
			StopBonusTriggeredAnimation();
			if (bCheatOpen)
			{
				StopWildAnimation();
				ReShowWildSymbols();
				for (int i = 0; i < 5; i++)
				{
					pSprites_WildLanding[i].SetFadeLevel(0f);
					pSprite_FreeGamesBonusTexture[i].ClearActionsQueue();
					pSprite_FreeGamesBonusTexture[i].SetFadeLevel(0f);
				}
			}
		}

		public override void DoPlayRepeatBet()
		{
			base.DoPlayRepeatBet();
		}

		/// <summary>
		/// Runs as each reel lands. It starts wild effects, records second-layer symbols for
		/// overlay drawing, shows static bonus textures, updates the free-games multiplier, builds
		/// the per-reel sound flags and finally plays the landing sounds.
		/// </summary>
		public override void HandleReelLandedEvent(int iSetID, int iReelID)
		{
			base.HandleReelLandedEvent(iSetID, iReelID);
			PlayWildSymbolsLandingAnim(iSetID, iReelID);
			// A reel that shows symbol 0 puts all of its second-layer symbols, not just symbol 0,
			// into the overlay list, so RenderSymbolOverlayLayer draws them again.
			if (GetNumberOfSymbolsOnReel(iSetID, iReelID, 0) > 0)
			{
				if (!bInstaSpinsEnabled)
				{
					assetMap_JackpotVault.pSample_VaultLand[iReelID].Play();
				}
				for (int i = 1; i <= 3; i++)
				{
					HydraSymbol hydraSymbol = pListReelSets.At(GetAppropriateReelSetID()).GetHydraSymbolImage(iReelID, i);
					if (hydraSymbol.DoesSymbolRenderOnSecondLayer())
					{
						pList_SymbolsOnOverlayLayer_SecondLayer.Add(hydraSymbol);
					}
				}
			}
			// Each reel that shows symbol 12 or 13 gets static textures on those rows. In free
			// games it also adds one to _temp, however many such symbols it shows, and plays the
			// multiplier animation for the new level.
			if (GetNumberOfSymbolsOnReel(iSetID, iReelID, 12) > 0 || GetNumberOfSymbolsOnReel(iSetID, iReelID, 13) > 0)
			{
				for (int j = 1; j <= 3; j++)
				{
					if (GetSymbolImageIndex(GetAppropriateReelSetID(), iReelID, j) == 12 || GetSymbolImageIndex(GetAppropriateReelSetID(), iReelID, j) == 13)
					{
						PlayStaticBonusSymbols(iReelID, j);
					}
				}
				if (IsDoingFreeSpins)
				{
					_temp++;
					if (_temp > 0)
					{
						HandleMultiplierAnimation(_temp);
					}
				}
			}
			// m_nBonusTriggerSoundsPlayed counts the unbroken chain of reels from reel 0: reel 0
			// starts it, and reel n joins only when the count equals n. With bonus symbols on
			// reels 0, 1 and 3, reel 3 finds a count of 2 and is not flagged.
			if (GetNumberOfSymbolsOnReel(iSetID, iReelID, 13) > 0 || GetNumberOfSymbolsOnReel(iSetID, iReelID, 12) > 0)
			{
				if (iReelID == 0)
				{
					m_nBonusTriggerSoundsPlayed++;
					bPlayScatter[iReelID] = true;
				}
				else if (m_nBonusTriggerSoundsPlayed == iReelID)
				{
					m_nBonusTriggerSoundsPlayed++;
					bPlayScatter[iReelID] = true;
				}
			}
			// A reel with symbol 0 extends the chain when reel 0 holds a bonus symbol. Reel 1
			// follows reel 0's flag, and later reels join when reel 1 shows 12, 13 or 0;
			// PlayLandingSounds advances the count for these reels.
			if (GetNumberOfSymbolsOnReel(iSetID, iReelID, 0) > 0)
			{
				bPlayVaultStop[iReelID] = true;
				if (GetNumberOfSymbolsOnReel(iSetID, 0, 13) > 0 || GetNumberOfSymbolsOnReel(iSetID, 0, 12) > 0)
				{
					if (iReelID == 1)
					{
						if (bPlayScatter[iReelID - 1])
						{
							bPlayScatter[iReelID] = true;
						}
					}
					else if (iReelID > 1 && (GetNumberOfSymbolsOnReel(iSetID, 1, 13) > 0 || GetNumberOfSymbolsOnReel(iSetID, 1, 12) > 0 || GetNumberOfSymbolsOnReel(iSetID, 1, 0) > 0))
					{
						bPlayScatter[iReelID] = true;
					}
				}
			}
			PlayLandingSounds(iReelID, iSetID);
		}

		/// <summary>
		/// Scores one symbol as ways. The run covers consecutive reels from reel 0, the ways are
		/// the product of per-reel matches, and the payout is pay × ways × bet per line × set
		/// multiplier, added to the set as one winning line.
		/// </summary>
		protected override void DoAnywayPayForSymbolOnReelset(int iSymbolIndex, HydraReelSet pSet)
		{
			int iPaylineLength = 0;
			int[] symbolCounts = new int[pSet.GetNumberOfReels()];
			int[] wildMultipliers = new int[pSet.GetNumberOfReels()];
			PhantomArrayList<HydraSymbol> winningSymbols = new PhantomArrayList<HydraSymbol>();
			PhantomArrayList<SlotSymbolPosition> symbolPositions = new PhantomArrayList<SlotSymbolPosition>();
			HydraSymbol firstSymbol = null;
			HydraSymbol firstNonBonusSymbol = null;
			bool bStartsWithScatter = false;
			for (int i = 0; i < wildMultipliers.Length; i++)
			{
				wildMultipliers[i] = 0;
			}
			// Run length counts reels from reel 0 that show the symbol, or symbol 0 or 12 in any
			// row, and stops at the first reel with none. Symbol 5 on reels 0 and 1, symbol 0 on
			// reel 2 and nothing matching on reel 3 gives 3.
			for (int j = 0; j < pSet.GetNumberOfReels(); j++)
			{
				if (pSet.GetNumberOfSymbolsOnReel(j, iSymbolIndex) <= 0 && !AreTherePaylineContributingWildOnReel(iPaylineLength, pSet, j))
				{
					break;
				}
				iPaylineLength++;
			}
			// There is no win when no reel matches or the pay table holds nothing for this length,
			// for example a run of 2 with iSymbolPay[i][1] = 0.
			if (iPaylineLength <= 0 || iSymbolPay[iSymbolIndex][iPaylineLength - 1] <= 0)
			{
				return;
			}
			for (int k = 0; k < iPaylineLength; k++)
			{
				symbolCounts[k] = pSet.GetNumberOfSymbolsOnReel(k, iSymbolIndex);
				// Symbols 0 and 12 are counted as matches on every reel of the run, on top of the
				// real symbol's own count, unless the evaluated symbol is that index itself.
				if (iSymbolIndex != 0)
				{
					symbolCounts[k] += pSet.GetNumberOfSymbolsOnReel(k, 0);
				}
				if (iSymbolIndex != 12)
				{
					symbolCounts[k] += pSet.GetNumberOfSymbolsOnReel(k, 12);
				}
				// Collects the rows shown as winning. A row counts if it is the symbol itself,
				// symbol 12, or a wild once a first symbol exists whose WildsCountAsThis is true;
				// a symbol 0 before the first match therefore counts in the ways but is not
				// collected.
				for (int l = 1; l <= pSet.GetNumberOfVisibleRowsForReel(k); l++)
				{
					HydraSymbol symbol = pSet.GetHydraSymbolImage(k, l);
					if (symbol.GetIndex() != iSymbolIndex && !CanSymbolSubstituteForParticularSym(symbol, firstSymbol))
					{
						continue;
					}
					if (winningSymbols.Size() == 0)
					{
						firstSymbol = symbol;
					}
					// A wild with multiplier m of 2 or more adds m - 1 extra ways on its reel; a
					// ×3 wild on reel 2 adds 2 to that reel's count.
					if (symbol.GetWildOnlyMultiplier() >= 2)
					{
						wildMultipliers[k] += symbol.GetWildOnlyMultiplier() - 1;
					}
					winningSymbols.Add(symbol);
					// If the first collected symbol is a non-wild scatter, the win is dropped
					// below. The flag is cleared only while firstNonBonusSymbol is null, which
					// happens when that first symbol is index 12 and a later row is neither
					// scatter nor wild.
					if (winningSymbols.Count == 1 && symbol.GetIndex() != 12)
					{
						firstNonBonusSymbol = symbol;
					}
					symbolPositions.Add(new SlotSymbolPosition(k, l));
					if (winningSymbols.Count == 1 && symbol.IsScatterSymbol() && !symbol.SymbolIsWild())
					{
						bStartsWithScatter = true;
					}
					if (firstNonBonusSymbol == null && !symbol.IsScatterSymbol() && !symbol.SymbolIsWild() && winningSymbols[0].IsScatterSymbol() && !winningSymbols[0].SymbolIsWild())
					{
						firstNonBonusSymbol = symbol;
						bStartsWithScatter = false;
					}
				}
			}
			int waysCount = symbolCounts[0];
			for (int m = 1; m < iPaylineLength; m++)
			{
				waysCount *= symbolCounts[m] + wildMultipliers[m];
			}
			int basePay = iSymbolPay[iSymbolIndex][iPaylineLength - 1];
			long basePayout = (long)basePay * (long)waysCount * m_iBetPerLine;
			if (basePayout <= 0 || bStartsWithScatter)
			{
				return;
			}
			// The set holds this class's GetMultiplierForPayout as its delegate, so free games
			// apply _temp + 1 here.
			long creditsWon = basePayout * pSet.GetMultiplierForPayout();
			WinningLineInfo winningLineInfo = new WinningLineInfo();
			winningLineInfo.winningLineType = WinningLineTypes.SPECIFIC_SYMBOLS;
			winningLineInfo.paylineIndex = iSymbolIndex;
			winningLineInfo.winningSymbolCount = winningSymbols.Size();
			winningLineInfo.AddWinningSymbol(iSymbolIndex);
			// The text receives the ways count as its unique-line count, so the shown (xN) is ways
			// times the free-games multiplier.
			winningLineInfo.text = GetAnywayPayWinningLineText(creditsWon, waysCount, basePay, GetFreeSpinMultiplier(), iPaylineLength);
			winningLineInfo.creditsWon = creditsWon;
			winningLineInfo.payboxColor = GetColorForBonusPaybox();
			winningLineInfo.SetSymbolsInPayline(winningSymbols);
			winningLineInfo.SetWinningHydraSymbol(winningSymbols.At(0));
			for (int n = 0; n < symbolPositions.Size(); n++)
			{
				winningLineInfo.AddSymbolOfInterest(symbolPositions.At(n).reel, symbolPositions.At(n).row);
			}
			pSet.GetPaylineRenderer();
			// Broadcasts the line pay with the rank of the first collected symbol and the run
			// length before the line is added to the set.
			SlotEventDispatcher.Broadcast(new SlotEventLinePay(winningLineInfo.GetWinningHydraSymbol().GetSymbolRank(), iPaylineLength));
			pSet.AddWinningLine(winningLineInfo);
		}

		/// <summary>
		/// Symbol 12 can always stand in. Any other symbol can stand in only when a first symbol
		/// exists, that symbol accepts wilds and the candidate is wild.
		/// </summary>
		private bool CanSymbolSubstituteForParticularSym(HydraSymbol pSymbolThatCanBeSubstitute, HydraSymbol pSymbolToSubstituteFor)
		{
			if (pSymbolThatCanBeSubstitute.GetIndex() == 12)
			{
				return true;
			}
			if (pSymbolToSubstituteFor == null)
			{
				return false;
			}
			if (pSymbolToSubstituteFor.WildsCountAsThis() && pSymbolThatCanBeSubstitute.SymbolIsWild())
			{
				return true;
			}
			return false;
		}

		/// <summary>
		/// A reel continues a run when it shows symbol 0 or 12 in any row, whatever the run length
		/// so far.
		/// </summary>
		private bool AreTherePaylineContributingWildOnReel(int iPaylineLengthSoFar, HydraReelSet pSet, int iReelID)
		{
			int wildCount = 0;
			wildCount += pSet.GetNumberOfSymbolsOnReel(iReelID, 0);
			wildCount += pSet.GetNumberOfSymbolsOnReel(iReelID, 12);
			return wildCount > 0;
		}

		/// <summary>
		/// Plays the landing samples for one reel from the flags that HandleReelLandedEvent set.
		/// </summary>
		private void PlayLandingSounds(int iReelID, int iSetID)
		{
			// On a reel with symbol 0 that is either flagged in the chain or lands when 3 or more
			// wild reels are counted, no scatter sample plays; only the chain count advances.
			if ((bPlayVaultStop[iReelID] && m_nWildBatCount >= 3) || (bPlayVaultStop[iReelID] && bPlayScatter[iReelID]))
			{
				// A scatter on this reel may already have been counted in HandleReelLandedEvent.
				if (m_nBonusTriggerSoundsPlayed <= iReelID)
				{
					m_nBonusTriggerSoundsPlayed++;
				}
			}
			else if (bPlayScatter[iReelID] && !bInstaSpinsEnabled)
			{
				// Chain reels advance the count before this runs, so reel n plays sample n; reel 0
				// plays sample 0 after its count became 1.
				assetMap_JackpotVault.pSamples_Scatters[m_nBonusTriggerSoundsPlayed - 1].Play();
			}
			// When reel 0 holds a bonus symbol and this reel, other than reel 0, shows symbol 0,
			// the scatter-plus-vault sample plays only if the reel to the left shows 12, 13 or 0;
			// otherwise the method returns silently.
			if (iReelID != 0 && (GetNumberOfSymbolsOnReel(iSetID, 0, 13) > 0 || GetNumberOfSymbolsOnReel(iSetID, 0, 12) > 0) && GetNumberOfSymbolsOnReel(iSetID, iReelID, 0) > 0)
			{
				for (int i = iReelID; i > 0; i--)
				{
					int offset = 1;
					if (GetNumberOfSymbolsOnReel(iSetID, iReelID - offset, 13) > 0 || GetNumberOfSymbolsOnReel(iSetID, iReelID - offset, 12) > 0 || GetNumberOfSymbolsOnReel(iSetID, iReelID - 1, 0) > 0)
					{
						offset++;
						continue;
					}
					return;
				}
				if (!bInstaSpinsEnabled)
				{
					// The sample index is reel + 1, so reel 2 plays sample 3; reel 3 plays its
					// sample only when free games are triggered or already running.
					if (iReelID != 3)
					{
						assetMap_JackpotVault.pSamples_Scatterplusvault[iReelID + 1].Play();
					}
					if (HaveFreeSpinsConditionsBeenMet() && iReelID == 3)
					{
						assetMap_JackpotVault.pSamples_Scatterplusvault[iReelID + 1].Play();
					}
					if (IsDoingFreeSpins && iReelID == 3)
					{
						assetMap_JackpotVault.pSamples_Scatterplusvault[iReelID + 1].Play();
					}
				}
			}
		}

		/// <summary>
		/// In free games with a multiplier above 1, fades in and starts the loop sprite for the
		/// final level once the spin is done.
		/// </summary>
		protected override void PostSpinCleanup()
		{
			base.PostSpinCleanup();
			float time = PhantomUtil.PhantomGetTimeMS();
			if (IsDoingFreeSpins && _temp != 0)
			{
				pSprite_FGMultiplierLoop[_temp - 1].QueueFade(time, 0f, 1f, 0f);
				pSprite_FGMultiplierLoop[_temp - 1].StartAnimation();
			}
		}

		/// <summary>
		/// Restores full fade on every symbol of the active set, so fades that BlinkSymbol queued
		/// during the last win display do not carry into the new spin.
		/// </summary>
		public override void HandleSpinStarted(SlotEvent e)
		{
			base.HandleSpinStarted(e);
			HydraReelSetIterator hydraReelSetIterator = (IsDoingFreeSpins ? pIterator_Free : pIterator_Main);
			hydraReelSetIterator.Reset();
			while (hydraReelSetIterator.GetNext())
			{
				PhantomSprite pSprite_Controller = hydraReelSetIterator.pSymbol.pSprite_Controller;
				pSprite_Controller.ClearActionsQueue();
				pSprite_Controller.SetFadeLevel(1f);
			}
		}

		/// <summary>
		/// Plays effects for the winning line now shown: symbol 0 gets the wild loop particles, 12
		/// and 13 get the bonus-triggered comp, and plain symbols blink. Symbols whose position
		/// reel is -1 get no positioned effect.
		/// </summary>
		protected override void HandleShowWinningLine(SlotEvent e)
		{
			iSym_Bonus = 0;
			iSym_Wild = 0;
			float time = PhantomUtil.PhantomGetTimeMS();
			SlotEventShowWinningLine slotEventShowWinningLine = e as SlotEventShowWinningLine;
			WinningLineInfo winningLineInfo = slotEventShowWinningLine.winningLines.At(slotEventShowWinningLine.currentShowingIndex);
			PhantomArrayList<HydraSymbol> symbolsInPayline = winningLineInfo.GetSymbolsInPayline();
			int winningSymbolCount = winningLineInfo.winningSymbolCount;
			foreach (HydraSymbol listOfWiningSymbol in ListOfWiningSymbols)
			{
				listOfWiningSymbol.ClearListOfAECompsAsSymbolsAnimations();
			}
			ListOfWiningSymbols.Clear();
			for (int i = 0; i < winningSymbolCount; i++)
			{
				HydraSymbol pSymbol = winningLineInfo.GetSymbolsInPayline().At(i);
				HydraSymbol hydraSymbol = symbolsInPayline.At(i);
				int index = hydraSymbol.GetIndex();
				ListOfWiningSymbols.Add(hydraSymbol);
				if (index == 0)
				{
					iSym_Wild++;
					if (hydraSymbol.SymbolPosition.reel != -1)
					{
						PlayWildSymbolsLoopAnim(hydraSymbol.SymbolPosition.reel, hydraSymbol.SymbolPosition.row);
					}
				}
				if (index == 12 || index == 13)
				{
					iSym_Bonus++;
					if (hydraSymbol.SymbolPosition.reel != -1)
					{
						PlayBonusTriggeredAnimation(hydraSymbol.SymbolPosition.reel, hydraSymbol.SymbolPosition.row);
					}
				}
				if (index != 12 && index != 13 && !hydraSymbol.SymbolIsWild() && !hydraSymbol.IsBonusSymbol())
				{
					BlinkSymbol(pSymbol.pSprite_Controller, time, i, pSymbol.GetMidPosition());
				}
			}
		}

		/// <summary>
		/// The per-reel wild and bonus sprites are updated here each frame, although they are drawn
		/// in RenderGameOverlay, RenderSymbolsLayer and RenderSymbolOverlayLayer.
		/// </summary>
		public override void UpdateReelPlateLayer()
		{
			base.UpdateReelPlateLayer();
			pSprite_ReelShade.Update();
			pSprite_ReelFrame.Update();
			for (int i = 0; i < 5; i++)
			{
				pSprites_WildLanding[i].Update();
				pSprite_ParticleWildLanding[i].Update();
				pSprite_ParticleWildLoop[i].Update();
				pSprites_WildLandingOpen[i].Update();
				pSprites_WildLandingTrigger[i].Update();
				pSprite_ParticleWildLandingOpen[i].Update();
				pSprites_BonusTriggered[i].Update();
				pSprite_FreeGamesBonusTexture[i].Update();
			}
		}

		public override void RenderReelPlateLayer()
		{
			base.RenderReelPlateLayer();
			pSprite_ReelFrame.Draw();
			pSprite_ReelShade.Draw();
			// Draws all four meter textures; the fade levels from SetProgressiveAeComp leave one
			// visible per side.
			for (int i = 0; i < 2; i++)
			{
				for (int j = 0; j < 2; j++)
				{
					pSprites_Progressive_Jackpot[i, j].Draw();
				}
			}
			pSprite_LogoInfoText.Draw();
			pSprite_BonusInPlayInfoText.Draw();
		}

		public override void UpdateGameOverlayLayer()
		{
			base.UpdateGameOverlayLayer();
			for (int i = 0; i < 5; i++)
			{
				pSprite_FGMultiplierLoop[i].Update();
			}
			pSprite_FGMultiplierLanding.Update();
			pSprite_FreeGamesIntro.Update();
			pSprite_FGIntro_Particles.Update();
			pSprite_FreeGamesLoop.Update();
			pSprite_FreeGamesOutro.Update();
			pSprite_TallyCreditText.Update();
			if (!bInstaSpinsEnabled && !IsDoingFreeSpins && pList_BonusSymbolOverlays != null)
			{
				for (int j = 0; j < pList_BonusSymbolOverlays.Size(); j++)
				{
					pList_BonusSymbolOverlays.At(j).Update();
				}
			}
		}

		public override void RenderSymbolsLayer()
		{
			base.RenderSymbolsLayer();
			// Draws reel 4 first and reel 0 last, so reel 0's effects sit on top where neighbours
			// overlap; RenderGameOverlay uses the same order.
			for (int i = 4; i >= 0; i--)
			{
				pSprites_BonusTriggered[i].Draw();
			}
		}

		/// <summary>
		/// Draws the reel effects, progressive texts and infotexts, the white tint, the multiplier,
		/// and the free-games intro and outro sprites, with the vault pick drawn last in this
		/// layer.
		/// </summary>
		public override void RenderGameOverlay()
		{
			base.RenderGameOverlay();
			for (int reel = 4; reel >= 0; reel--)
			{
				pSprites_WildLanding[reel].Draw();
				pSprite_ParticleWildLanding[reel].Draw();
				pSprites_WildLandingOpen[reel].Draw();
				pSprite_ParticleWildLandingOpen[reel].Draw();
				pSprite_ParticleWildLoop[reel].Draw();
				pSprites_WildLandingTrigger[reel].Draw();
			}
			pInfotext_LeftProgressive.Draw();
			pInfotext_RightProgressive.Draw();
			pSprite_LeftProgressiveText.Draw();
			pSprite_RightProgressiveText.Draw();
			pSprite_JackpotTransitionWhite_Tint.Draw();
			pSprite_Sounds.Update();
			pSprite_FGMultiplierLanding.Draw();
			for (int i = 0; i < 5; i++)
			{
				pSprite_FGMultiplierLoop[i].Draw();
			}
			pSprite_FreeGamesIntro.Draw();
			pSprite_FreeGamesLoop.Draw();
			pSprite_FGIntro_Particles.Draw();
			pSprite_FreeGamesOutro.Draw();
			pSprite_TallyCreditText.Draw();
			pCustomVaultPick.Draw();
		}

		public override void RenderSymbolOverlayLayer()
		{
			base.RenderSymbolOverlayLayer();
			for (int i = 4; i >= 0; i--)
			{
				pSprite_FreeGamesBonusTexture[i].Draw();
			}
			// Iterates the overlay list from last to first, so the earliest-added symbol is drawn
			// last and ends up on top.
			for (int j = pList_SymbolsOnOverlayLayer_SecondLayer.Count - 1; j >= 0; j--)
			{
				HydraSymbol hydraSymbol = pList_SymbolsOnOverlayLayer_SecondLayer[j];
				hydraSymbol.Draw(hydraSymbol.GetRenderTransform());
			}
		}

		/// <summary>
		/// Updates the vault pick, the timers, the progressive texts, the infotexts and the meters
		/// each frame, whether or not a bonus is running.
		/// </summary>
		public override void UpdateGame()
		{
			base.UpdateGame();
			pCustomVaultPick.Update();
			pSprite_BonusTimer.Update();
			pSprite_TransDummy.Update();
			pSprite_LeftProgressiveText.Update();
			pSprite_RightProgressiveText.Update();
			pInfotext_LeftProgressive.Update();
			pInfotext_RightProgressive.Update();
			pSprite_JackpotTransitionWhite_Tint.Update();
			for (int i = 0; i < 2; i++)
			{
				for (int j = 0; j < 2; j++)
				{
					pSprites_Progressive_Jackpot[i, j].Update();
				}
			}
			pSprite_LogoInfoText.Update();
			pSprite_BonusInPlayInfoText.Update();
		}

		/// <summary>
		/// Keeps the reel layers drawn while a bonus round is shown.
		/// </summary>
		public override void RenderBonusRound()
		{
			base.RenderBonusRound();
			RenderGameLayers();
		}

		public override string GetEncouragementText()
		{
			if (IsDoingFreeSpins)
			{
				return "Free Games Remaining: " + m_iNumberOfFreeSpins;
			}
			return "Good Luck!";
		}

		protected override bool HaveFreeSpinsConditionsBeenMet()
		{
			return bWillWeTrigerFreespins;
		}

		/// <summary>
		/// The order matters. The vault decision counts symbol 0 positions, CountWildSymbols adds
		/// this spin's wild reels to m_nWildBatCount, and the free-games check records
		/// iTotalConsecutiveBonusSymbol, which the queue methods use next.
		/// </summary>
		public override void SetupPostSpinVariables()
		{
			base.SetupPostSpinVariables();
			SetWillWeTriggerJackpotVaultFeature();
			CountWildSymbols();
			SetWillWeTriggerFreeSpins();
		}

		/// <summary>
		/// Swaps to the free set. The base set is hidden, made inactive and stops broadcasting line
		/// info; the free set is randomised, then shown, activated and set to broadcast.
		/// </summary>
		public override void CalibrateFreeSpins()
		{
			base.CalibrateFreeSpins();
			ReShowBonusSymbols();
			pSprite_LogoInfoText.SetFadeLevel(0f);
			pSprite_BonusInPlayInfoText.SetFadeLevel(1f);
			pListReelSets.At(0).SetIsActive(false);
			pListReelSets.At(0).SetIsVisible(false);
			pListReelSets.At(0).SetDoBroadcastLineInfo(false);
			pListReelSets.At(1).RandomizeReels();
			pListReelSets.At(1).SetIsVisible(true);
			pListReelSets.At(1).SetIsActive(true);
			pListReelSets.At(1).SetDoBroadcastLineInfo(true);
		}

		/// <summary>
		/// Returns to the base set. It restores the texts, hides the bonus textures, replays bonus
		/// animations and overlay wilds on the reels counted in iTotalConsecutiveBonusSymbol, and
		/// stops effects while the free set still shows symbol 0 or 12. It then clears the free
		/// set's lines and restores base visibility and colour.
		/// </summary>
		public override void CalibrateNormalSpins()
		{
			base.CalibrateNormalSpins();
			ReShowBonusSymbols();
			pSprite_LogoInfoText.SetFadeLevel(1f);
			pSprite_BonusInPlayInfoText.SetFadeLevel(0f);
			for (int i = 0; i < 5; i++)
			{
				pSprite_FreeGamesBonusTexture[i].ClearActionsQueue();
				pSprite_FreeGamesBonusTexture[i].SetFadeLevel(0f);
			}
			for (int j = 0; j < iTotalConsecutiveBonusSymbol; j++)
			{
				for (int k = 1; k <= 3; k++)
				{
					if (GetSymbolImageIndex(GetAppropriateReelSetID(), j, k) == 13)
					{
						PlayBonusTriggeredAnimation(j, k);
					}
					if (GetSymbolImageIndex(0, j, k) == 0)
					{
						HydraSymbol hydraSymbol = pListReelSets.At(GetAppropriateReelSetID()).GetHydraSymbolImage(j, k);
						if (hydraSymbol.DoesSymbolRenderOnSecondLayer())
						{
							pList_SymbolsOnOverlayLayer_SecondLayer.Add(hydraSymbol);
						}
					}
				}
			}
			ClearAnimation();
			pListReelSets.At(1).ClearWinningLines();
			pListReelSets.At(1).EndPaylineCycle();
			pListReelSets.At(1).SetIsActive(false);
			pListReelSets.At(1).SetIsVisible(false);
			pListReelSets.At(1).SetDoBroadcastLineInfo(false);
			pListReelSets.At(0).SetIsVisible(true);
			pListReelSets.At(0).SetIsActive(true);
			pListReelSets.At(0).SetDoBroadcastLineInfo(true);
			pSprite_ReelPlate.SetColor(pColor_BaseGameBgColor);
		}

		/// <summary>
		/// Queues the bonus steps that run before the spin's pay. A base-game trigger animates the
		/// triggering symbols, then queues the transition in (ID 1), click to continue (ID 2) and
		/// the free games themselves (ID 0). The vault open step (ID 5) and a free-games retrigger
		/// (ID 3) follow when their flags are set.
		/// </summary>
		protected override void AddPrePayBonusRoundsToQueue(PhantomArrayList<BonusInformation> theQueue)
		{
			base.AddPrePayBonusRoundsToQueue(theQueue);
			SetWillWeReTriggerFreeSpins();
			if (HaveFreeSpinsConditionsBeenMet() && !IsDoingFreeSpins && !bTestFreeSpins && !bTestBaseGameOnly)
			{
				// Only the first iTotalConsecutiveBonusSymbol reels are animated, matching the run
				// that triggered the games.
				for (int i = 0; i < iTotalConsecutiveBonusSymbol; i++)
				{
					for (int j = 1; j <= 3; j++)
					{
						if (GetSymbolImageIndex(GetAppropriateReelSetID(), i, j) == 13)
						{
							PlayBonusTriggeredAnimation(i, j);
						}
						if (GetSymbolImageIndex(GetAppropriateReelSetID(), i, j) == 0)
						{
							PlayWildSymbolsLoopAnim(i, j);
						}
					}
				}
				if (!bInstaSpinsEnabled)
				{
					assetMap_JackpotVault.pSample_FeatureTrigger.Play();
				}
				AddTransIntoFSToQueue(theQueue);
				AddClickToContinueBonusToFreeSpinsQueue(theQueue);
				AddFreeSpinsBonusToQueue(theQueue);
			}
			if (ShouldWeTriggerJackpotVaultFeature() && !bTestBaseGameOnly)
			{
				AddTriggerJackpotVaultOpenFeatureToQueue(theQueue);
			}
			if (bWillWeReTrigerFreespins && IsDoingFreeSpins)
			{
				if (!bInstaSpinsEnabled)
				{
					assetMap_JackpotVault.pSample_FeatureTrigger.Play();
				}
				AddRetriggerBonusToQueue(theQueue);
			}
		}

		/// <summary>
		/// After the pay, the vault pick (ID 6) is queued. The exit transition (ID 4) is queued
		/// once the last free game is used, unless this spin retriggered.
		/// </summary>
		protected override void AddPostPayBonusRoundsToQueue(PhantomArrayList<BonusInformation> theQueue)
		{
			base.AddPostPayBonusRoundsToQueue(theQueue);
			if (ShouldWeTriggerJackpotVaultFeature() && !bTestBaseGameOnly)
			{
				AddTriggerJackpotVaultFeatureToQueue(theQueue);
			}
			if (IsDoingFreeSpins && m_iNumberOfFreeSpins == 0 && !bRetriggered)
			{
				AddTransOutBonusToQueue(theQueue);
			}
		}

		/// <summary>
		/// Dispatches on the queued bonus ID. IDs 1–6 map to the steps the Add methods queue; the
		/// free games' ID 0 gets no game-specific init here.
		/// </summary>
		public override void InitBonus()
		{
			base.InitBonus();
			switch (GetCurrentBonusID())
			{
			case 1:
				InitFSTransIn();
				break;
			case 2:
				InitFSClickToContinue();
				break;
			case 3:
				InitFSRetrigger();
				break;
			case 4:
				InitFSTransOut();
				break;
			case 5:
				InitJackpotOpenFeature();
				break;
			case 6:
				InitJackpotFeature();
				break;
			}
		}

		/// <summary>
		/// Uses the same dispatch for per-frame updates, then updates the game layers so the reels
		/// keep animating.
		/// </summary>
		public override void UpdateBonus()
		{
			base.UpdateBonus();
			switch (GetCurrentBonusID())
			{
			case 1:
				UpdateFSTransIn();
				break;
			case 2:
				UpdateFSClickToContinue();
				break;
			case 3:
				UpdateFSRetrigger();
				break;
			case 4:
				UpdateFSTransOut();
				break;
			case 5:
				UpdateJackpotOpenFeature();
				break;
			case 6:
				UpdateJackpotFeature();
				break;
			}
			UpdateGameLayers();
		}

		/// <summary>
		/// Pre-pay vault open step (ID 5) with no payout queue and no bonus-only payout event;
		/// InitJackpotOpenFeature's 2000 ms timer decides when it ends.
		/// </summary>
		private void AddTriggerJackpotVaultOpenFeatureToQueue(PhantomArrayList<BonusInformation> theQueue)
		{
			float showTriggeredTime = 0f;
			BonusInformation bonusInformation = new BonusInformation();
			bonusInformation.bHideHUDItems = true;
			bonusInformation.bNeedsToShowPaylineInfo = false;
			bonusInformation.bNeedToShowTriggeredText = true;
			bonusInformation.eTaskType = BonusRoundTasks.BONUS;
			bonusInformation.iUniqueID = 5;
			bonusInformation.fTimeToShowTriggered = showTriggeredTime;
			bonusInformation.fTimeToTransitionOutOf = 10f;
			bonusInformation.m_bUsePayoutTaskQueue = false;
			bonusInformation.line.winningLineType = WinningLineTypes.SPECIFIC_SYMBOLS;
			bonusInformation.bAddBonusOnlyPayoutEvent = false;
			AddBonusToQueue(bonusInformation, theQueue);
		}

		/// <summary>
		/// Post-pay vault pick (ID 6) with a bonus-only payout event. Its transition-out time is
		/// the vault intro background's duration, or 5 with insta-spins.
		/// </summary>
		private void AddTriggerJackpotVaultFeatureToQueue(PhantomArrayList<BonusInformation> theQueue)
		{
			float showTriggeredTime = 0f;
			BonusInformation bonusInformation = new BonusInformation();
			bonusInformation.bHideHUDItems = true;
			bonusInformation.bNeedsToShowPaylineInfo = false;
			bonusInformation.bNeedToShowTriggeredText = true;
			bonusInformation.eTaskType = BonusRoundTasks.BONUS;
			bonusInformation.iUniqueID = 6;
			bonusInformation.fTimeToShowTriggered = (bInstaSpinsEnabled ? 5f : showTriggeredTime);
			bonusInformation.fTimeToTransitionOutOf = (bInstaSpinsEnabled ? 5f : assetMap_JackpotVault.aeComp_VaultFeatureIntro_Bkg.GetAnimationDuration());
			bonusInformation.m_bUsePayoutTaskQueue = false;
			bonusInformation.line.winningLineType = WinningLineTypes.SPECIFIC_SYMBOLS;
			bonusInformation.bAddBonusOnlyPayoutEvent = true;
			AddBonusToQueue(bonusInformation, theQueue);
		}

		/// <summary>
		/// Free-games exit step (ID 4) with fixed show and transition times of 10; the outro timing
		/// lives in InitFSTransOut.
		/// </summary>
		private void AddTransOutBonusToQueue(PhantomArrayList<BonusInformation> theQueue)
		{
			BonusInformation bonusInformation = new BonusInformation();
			bonusInformation.bHideHUDItems = false;
			bonusInformation.bNeedsToShowPaylineInfo = false;
			bonusInformation.bNeedToShowTriggeredText = false;
			bonusInformation.eTaskType = BonusRoundTasks.BONUS;
			bonusInformation.iUniqueID = 4;
			bonusInformation.fTimeToShowTriggered = 10f;
			bonusInformation.fTimeToTransitionOutOf = 10f;
			bonusInformation.m_bUsePayoutTaskQueue = false;
			bonusInformation.line.winningLineType = WinningLineTypes.SPECIFIC_SYMBOLS;
			AddBonusToQueue(bonusInformation, theQueue);
		}

		/// <summary>
		/// Free-games entry step (ID 1): 2000 to show the trigger and 1000 to transition out, both
		/// 5 with insta-spins.
		/// </summary>
		private void AddTransIntoFSToQueue(PhantomArrayList<BonusInformation> theQueue)
		{
			BonusInformation bonusInformation = new BonusInformation();
			bonusInformation.bHideHUDItems = false;
			bonusInformation.bNeedsToShowPaylineInfo = false;
			bonusInformation.bNeedToShowTriggeredText = true;
			bonusInformation.eTaskType = BonusRoundTasks.BONUS;
			bonusInformation.iUniqueID = 1;
			bonusInformation.fTimeToShowTriggered = (bInstaSpinsEnabled ? 5f : 2000f);
			bonusInformation.fTimeToTransitionOutOf = (bInstaSpinsEnabled ? 5f : 1000f);
			bonusInformation.m_bUsePayoutTaskQueue = false;
			AddBonusToQueue(bonusInformation, theQueue);
		}

		/// <summary>
		/// Free-games task (ID 0) carrying the awarded count and the triggering symbols as its
		/// line. Because bNeedsToShowPaylineInfo is true, SetWinningLinesForBonus also adds that
		/// line to the active set.
		/// </summary>
		private void AddFreeSpinsBonusToQueue(PhantomArrayList<BonusInformation> theQueue)
		{
			BonusInformation bonusInformation = new BonusInformation();
			bonusInformation.bHideHUDItems = false;
			bonusInformation.bNeedsToShowPaylineInfo = true;
			bonusInformation.bNeedToShowTriggeredText = true;
			bonusInformation.eTaskType = BonusRoundTasks.FREE_SPINS;
			bonusInformation.iUniqueID = 0;
			bonusInformation.fTimeToShowTriggered = 0f;
			bonusInformation.fTimeToTransitionOutOf = (bInstaSpinsEnabled ? 5f : 800f);
			bonusInformation.m_bUsePayoutTaskQueue = true;
			// The first free game queues its own payout tasks (the triggering spin's flags must not
			// trigger free games again).
			bonusInformation.m_bSetPayoutTasks = true;
			bonusInformation.iFreeSpinCount = GetNumberOfFreeSpinsAwarded(GetAppropriateReelSetID());
			bonusInformation.line.winningLineType = WinningLineTypes.SPECIFIC_SYMBOLS;
			SetWinningLinesForBonus(bonusInformation, GetAppropriateReelSetID());
			AddBonusToQueue(bonusInformation, theQueue);
		}

		/// <summary>
		/// Click-to-continue step (ID 2); UpdateFSClickToContinue waits for a mouse button release.
		/// </summary>
		private void AddClickToContinueBonusToFreeSpinsQueue(PhantomArrayList<BonusInformation> theQueue)
		{
			BonusInformation bonusInformation = new BonusInformation();
			bonusInformation.bHideHUDItems = false;
			bonusInformation.bNeedsToShowPaylineInfo = false;
			bonusInformation.bNeedToShowTriggeredText = false;
			bonusInformation.eTaskType = BonusRoundTasks.BONUS;
			bonusInformation.iUniqueID = 2;
			bonusInformation.fTimeToShowTriggered = 10f;
			bonusInformation.fTimeToTransitionOutOf = 10f;
			bonusInformation.m_bUsePayoutTaskQueue = false;
			AddBonusToQueue(bonusInformation, theQueue);
		}

		/// <summary>
		/// Retrigger step (ID 3). Its line is built but not added to the set, because
		/// bNeedsToShowPaylineInfo is false. bRetriggered is set first so the exit step is not
		/// queued.
		/// </summary>
		private void AddRetriggerBonusToQueue(PhantomArrayList<BonusInformation> theQueue)
		{
			bRetriggered = true;
			BonusInformation bonusInformation = new BonusInformation();
			bonusInformation.bHideHUDItems = false;
			bonusInformation.bNeedsToShowPaylineInfo = false;
			bonusInformation.bNeedToShowTriggeredText = true;
			bonusInformation.eTaskType = BonusRoundTasks.BONUS;
			bonusInformation.iUniqueID = 3;
			bonusInformation.fTimeToShowTriggered = 10f;
			bonusInformation.fTimeToTransitionOutOf = 10f;
			bonusInformation.m_bUsePayoutTaskQueue = false;
			bonusInformation.line.winningLineType = WinningLineTypes.SPECIFIC_SYMBOLS;
			SetWinningLinesForBonus(bonusInformation, GetAppropriateReelSetID());
			AddBonusToQueue(bonusInformation, theQueue);
		}

		/// <summary>
		/// Starts the intro sound, comps and particles at once and queues a 10 ms dummy action on
		/// pSprite_TransDummy; with insta-spins nothing is queued.
		/// </summary>
		private void InitFSTransIn()
		{
			float time = PhantomUtil.PhantomGetTimeMS();
			if (!bInstaSpinsEnabled)
			{
				pSprite_ReelPlate.QueuePlaySound(time, assetMap_JackpotVault.pSample_FreeGameFeature);
				pSprite_FreeGamesIntro.QueueFade(time, 0f, 1f, 0f);
				pSprite_FreeGamesIntro.QueueStartAnimation(time);
				pSprite_FGIntro_Particles.QueueFade(time, 0f, 1f, 0f);
				pSprite_FGIntro_Particles.QueueStartAnimation(time);
				pSprite_FreeGamesLoop.QueueFade(time, 0f, 1f, 0f);
				pSprite_FreeGamesLoop.QueueStartAnimation(time);
				pSprite_TransDummy.QueueDummyAction(time, 10f);
			}
		}

		private void InitFSClickToContinue()
		{
		}

		private void InitFSRetrigger()
		{
			// Adds the award of 8 games to the remaining free games.
			AdjustNumberOfFreeSpins(GetNumberOfFreeSpinsAwarded(GetAppropriateReelSetID()));
		}

		/// <summary>
		/// Schedules the outro from a start time t. The outro texture, the tally text and the
		/// multiplier fade-outs happen at t + 1300, and the outro and tally fade out at t + 3000.
		/// Nothing is queued with insta-spins.
		/// </summary>
		private void InitFSTransOut()
		{
			float time = PhantomUtil.PhantomGetTimeMS();
			float outroDuration = 1700f;
			float outroDelay = 1300f;
			if (!bInstaSpinsEnabled)
			{
				time += outroDelay;
				pList_SymbolsOnOverlayLayer_SecondLayer.Clear();
				pSprite_FreeGamesOutro.QueueFade(time, 0f, 1f, 0f);
				pSprite_TallyCreditText.SetText(HydraUtil.GetFormattedNumberStringFromPennies(m_i64FreeSpinWinAmount, true, m_iBetPerLine >= 100, false, 1, ShowAsCash));
				pSprite_TallyCreditText.QueueFade(time, 0f, 1f, 0f);
				if (_temp > 0)
				{
					pSprite_FGMultiplierLanding.QueueFade(time, 1f, 0f, 0f);
					pSprite_FGMultiplierLoop[_temp - 1].QueueFade(time, 1f, 0f, 0f);
				}
				time += outroDuration;
				pSprite_FreeGamesOutro.QueueFade(time, 1f, 0f, 0f);
				pSprite_TallyCreditText.QueueFade(time, 1f, 0f, 0f);
			}
		}

		/// <summary>
		/// Opens each visible symbol 0 with a stagger of 350 ms per reel (reel 0 at once, reel 4 at
		/// 1400 ms) and arms a 2000 ms timer that ends the step.
		/// </summary>
		private void InitJackpotOpenFeature()
		{
			for (int i = 0; i < 5; i++)
			{
				for (int j = 1; j <= 3; j++)
				{
					if (GetSymbolImageIndex(GetAppropriateReelSetID(), i, j) == 0)
					{
						PlayWildLandingOpenAnimations(i, j);
					}
				}
			}
			if (!bInstaSpinsEnabled)
			{
				pSprite_BonusTimer.QueueDummyAction(PhantomUtil.PhantomGetTimeMS(), 2000f);
			}
		}

		/// <summary>
		/// Clears the set's lines, resets the wild count and plays trigger animations on each
		/// symbol 0. It then starts the vault pick with the cheat prize, a start time 3566 ms ahead
		/// and the bet per line; a 100 ms timer gates the pick's updates.
		/// </summary>
		private void InitJackpotFeature()
		{
			pListReelSets[GetAppropriateReelSetID()].ClearWinningLines();
			float time = PhantomUtil.PhantomGetTimeMS();
			m_nWildBatCount = 0;
			for (int i = 0; i < 5; i++)
			{
				for (int j = 1; j <= 3; j++)
				{
					if (GetSymbolImageIndex(GetAppropriateReelSetID(), i, j) == 0)
					{
						PlayWildLandingTriggerAnimations(i, j);
					}
				}
			}
			time += 3566f;
			pCustomVaultPick.InitBonus(iCheatPickemPrize, time, m_iBetPerLine);
			ClearWinningLines();
			if (!bInstaSpinsEnabled)
			{
				pSprite_BonusTimer.QueueDummyAction(PhantomUtil.PhantomGetTimeMS(), 100f);
			}
		}

		/// <summary>
		/// Ends the entry step once the intro timer completes.
		/// </summary>
		private void UpdateFSTransIn()
		{
			if (pSprite_TransDummy.ActionsComplete())
			{
				CheckPayoutStatus();
			}
		}

		/// <summary>
		/// After the intro timer, waits for a mouse button release (not needed with insta-spins).
		/// It then fades the intro out over 250 ms and fades the reel plate in 500 ms later in the
		/// free-games colour.
		/// </summary>
		private void UpdateFSClickToContinue()
		{
			if (pSprite_TransDummy.ActionsComplete() && (PhantomUtil.IsMouseButtonUp() || bInstaSpinsEnabled))
			{
				float time = PhantomUtil.PhantomGetTimeMS();
				if (!bInstaSpinsEnabled)
				{
					pSprite_FreeGamesIntro.QueueFade(time, 1f, 0f, 250f);
					pSprite_FGIntro_Particles.QueueFade(time, 1f, 0f, 250f);
					pSprite_FreeGamesLoop.QueueFade(time, 1f, 0f, 250f);
					pSprite_ReelPlate.QueueFade(time + 500f, 0f, 1f, 0f);
					pSprite_ReelPlate.QueueStartAnimation(time + 500f);
					pSprite_ReelPlate.SetColor(pColor_FreeGameBgColor);
				}
				CheckPayoutStatus();
			}
		}

		private void UpdateFSRetrigger()
		{
			CheckPayoutStatus();
		}

		/// <summary>
		/// Resets _temp so later pays use multiplier 1, fades the free-games music over 1500 ms and
		/// ends the step on its first update.
		/// </summary>
		private void UpdateFSTransOut()
		{
			this._temp = 0;
			if (!bInstaSpinsEnabled)
			{
				assetMap_JackpotVault.pSample_FreeGameFeature.SetFadeOut(1500f);
			}
			CheckPayoutStatus();
		}

		private void UpdateJackpotOpenFeature()
		{
			if (pSprite_BonusTimer.ActionsComplete())
			{
				CheckPayoutStatus();
			}
		}

		/// <summary>
		/// Runs the pick once its timer completes. When the pick reaches substate 3 and asks to
		/// end, the win is read once, added as a display line and the payout check runs; setting
		/// the substate to -1 and clearing the flag keeps this block from running again.
		/// </summary>
		private void UpdateJackpotFeature()
		{
			if (pSprite_BonusTimer.ActionsComplete())
			{
				pCustomVaultPick.UpdateBonus();
			}
			pSlotCelebrationManager.UpdateAccumulator();
			float time = PhantomUtil.PhantomGetTimeMS();
			if (pCustomVaultPick.iBonusSubstate == 3 && pCustomVaultPick.bShouldEndBonus)
			{
				if (!IsDoingFreeSpins && pList_BonusSymbolOverlays.Size() > 0)
				{
					BonusSymbolOverlaysQueueFade(time, 1f, 200f);
				}
				pCustomVaultPick.bShouldEndBonus = false;
				pCustomVaultPick.iBonusSubstate = -1;
				m_i64BonusWinAmount = pCustomVaultPick.SetValuesForJackpotVaultFeature() * m_iBetPerLine;
				HackyPickemPaysFunction();
				CheckPayoutStatus();
				if (IsDoingFreeSpins)
				{
					pSprite_ReelPlate.QueuePlaySound(time, assetMap_JackpotVault.pSample_FreeGameFeature);
				}
			}
			UpdateGameLayers();
		}

		/// <summary>
		/// Adds a winning line to the active set that shows the vault win. It uses a clone of
		/// symbol 0 as its symbol and a black paybox, and marks no symbol positions.
		/// </summary>
		public void HackyPickemPaysFunction()
		{
			PhantomArrayList<HydraSymbol> phantomArrayList = new PhantomArrayList<HydraSymbol>();
			phantomArrayList.Add(pSymbols_Main[0].Clone());
			WinningLineInfo winningLineInfo = new WinningLineInfo();
			winningLineInfo.creditsWon = m_i64BonusWinAmount;
			winningLineInfo.text = "Jackpot Vault Pays " + HydraUtil.GetFormattedNumberStringFromPennies(m_i64BonusWinAmount, true, m_iBetPerLine >= 100, false, 1, ShowAsCash);
			winningLineInfo.winningSymbolCount = 1;
			winningLineInfo.payboxColor = new PhantomColor(0f, 0f, 0f, 1f);
			winningLineInfo.SetSymbolsInPayline(phantomArrayList);
			winningLineInfo.SetWinningHydraSymbol(pSymbols_Main[0].Clone());
			GetReelSet(GetAppropriateReelSetID()).AddWinningLine(winningLineInfo);
		}

		private void BonusSymbolOverlaysQueueFade(float time, float fade, float duration)
		{
			for (int i = 0; i < pList_BonusSymbolOverlays.Size(); i++)
			{
				pList_BonusSymbolOverlays.At(i).QueueFade(time, fade, duration);
			}
		}

		/// <summary>
		/// The multiplier is one more than the bonus reels counted this spin: _temp 0 gives ×1 and
		/// _temp 4 gives ×5.
		/// </summary>
		private int GetFreeSpinMultiplier()
		{
			return _temp + 1;
		}

		/// <summary>
		/// Every trigger or retrigger awards 8 games, whichever set is asked.
		/// </summary>
		private int GetNumberOfFreeSpinsAwarded(int iSetID)
		{
			return 8;
		}

		/// <summary>
		/// Counts consecutive reels from reel 0 that show symbol 12 or 0 in any row, and 3 or more
		/// retriggers. Matches on reels 0, 1 and 2 give 3, a retrigger; a miss on reel 1 stops the
		/// count at 1.
		/// </summary>
		private void SetWillWeReTriggerFreeSpins()
		{
			int count = 0;
			HydraReelSet hydraReelSet = pListReelSets.At(GetAppropriateReelSetID());
			bool bFoundOnReel = false;
			for (int i = 0; i < hydraReelSet.GetNumberOfReels(); i++)
			{
				bFoundOnReel = false;
				for (int j = 1; j <= hydraReelSet.GetNumberOfVisibleRowsForReel(i); j++)
				{
					if (hydraReelSet.GetReel(i).GetHydraSymbolOnRow(j).GetIndex() == 12 || hydraReelSet.GetReel(i).GetHydraSymbolOnRow(j).GetIndex() == 0)
					{
						count++;
						bFoundOnReel = true;
						break;
					}
				}
				if (!bFoundOnReel)
				{
					break;
				}
			}
			bWillWeReTrigerFreespins = ((count >= 3) ? true : false);
		}

		/// <summary>
		/// Makes the same consecutive-reel count for symbol 0 or 13, and 3 or more triggers free
		/// games. Only base games store the count in iTotalConsecutiveBonusSymbol.
		/// </summary>
		private void SetWillWeTriggerFreeSpins()
		{
			int count = 0;
			HydraReelSet hydraReelSet = pListReelSets.At(GetAppropriateReelSetID());
			bool bFoundOnReel = false;
			for (int i = 0; i < hydraReelSet.GetNumberOfReels(); i++)
			{
				bFoundOnReel = false;
				for (int j = 1; j <= hydraReelSet.GetNumberOfVisibleRowsForReel(i); j++)
				{
					if (hydraReelSet.GetSymbolImageIndex(i, j) == 0 || hydraReelSet.GetSymbolImageIndex(i, j) == 13)
					{
						count++;
						bFoundOnReel = true;
						break;
					}
				}
				if (!bFoundOnReel)
				{
					break;
				}
			}
			if (!IsDoingFreeSpins)
			{
				iTotalConsecutiveBonusSymbol = count;
			}
			bWillWeTrigerFreespins = ((count >= 3) ? true : false);
		}

		/// <summary>
		/// Stops and hides the bonus-triggered comp and particles on all five reels.
		/// </summary>
		private void StopBonusTriggeredAnimation()
		{
			float time = PhantomUtil.PhantomGetTimeMS();
			for (int i = 0; i < 5; i++)
			{
				pSprites_BonusTriggered[i].StopAnimation();
				pSprite_ParticleBonusTriggered[i].StopAnimation();
				pSprites_BonusTriggered[i].ClearActionsQueue();
				pSprite_ParticleBonusTriggered[i].ClearActionsQueue();
				pSprites_BonusTriggered[i].QueueFade(time, 1f, 0f, 0f);
				pSprite_ParticleBonusTriggered[i].QueueFade(time, 1f, 0f, 0f);
				ReShowBonusSymbols();
			}
		}

		/// <summary>
		/// Moves the reel's static bonus texture to the symbol and shows it 350 ms from now.
		/// </summary>
		private void PlayStaticBonusSymbols(int reelID, int rowID)
		{
			float time = PhantomUtil.PhantomGetTimeMS();
			if (!bInstaSpinsEnabled)
			{
				pSprite_FreeGamesBonusTexture[reelID].SetMidPosition(GetSymbolMidPosition(GetAppropriateReelSetID(), reelID, rowID));
				pSprite_FreeGamesBonusTexture[reelID].QueueFade(time + 350f, 0f, 1f, 0f);
			}
		}

		/// <summary>
		/// Stops all wild effects, or all bonus-triggered animations, when set 1 shows symbol 0 or
		/// 12 anywhere; each stop call acts on all five reels.
		/// </summary>
		private void ClearAnimation()
		{
			for (int i = 0; i < 5; i++)
			{
				for (int j = 1; j <= 3; j++)
				{
					if (GetSymbolImageIndex(1, i, j) == 0)
					{
						StopWildAnimation();
					}
					if (GetSymbolImageIndex(1, i, j) == 12)
					{
						StopBonusTriggeredAnimation();
					}
				}
			}
		}

		private void PlayWildSymbolsLandingAnim(int iSetID, int iReelID)
		{
			for (int i = 1; i <= 3; i++)
			{
				if (GetSymbolImageIndex(iSetID, iReelID, i) == 0)
				{
					PlayWildLandingAnimations(iReelID, i);
				}
			}
		}

		/// <summary>
		/// Shows the reel's wild landing comp and particles at the symbol, 300 ms from now.
		/// </summary>
		private void PlayWildLandingAnimations(int reelID, int rowID)
		{
			float time = PhantomUtil.PhantomGetTimeMS();
			time += 300f;
			if (!bInstaSpinsEnabled)
			{
				pSprites_WildLanding[reelID].QueueFade(time, 0f, 1f, 0f);
				pSprites_WildLanding[reelID].SetMidPosition(GetSymbolMidPosition(GetAppropriateReelSet(), reelID, rowID));
				pSprites_WildLanding[reelID].QueueStartAnimation(time);
				pSprite_ParticleWildLanding[reelID].QueueFade(time, 0f, 1f, 0f);
				pSprite_ParticleWildLanding[reelID].SetMidPosition(GetSymbolMidPosition(GetAppropriateReelSet(), reelID, rowID));
				pSprite_ParticleWildLanding[reelID].QueueStartAnimation(time);
			}
		}

		/// <summary>
		/// Shows looping wild particles at the symbol on that reel right away.
		/// </summary>
		private void PlayWildSymbolsLoopAnim(int iReelID, int iRowID)
		{
			float time = PhantomUtil.PhantomGetTimeMS();
			if (!bInstaSpinsEnabled)
			{
				pSprite_ParticleWildLoop[iReelID].QueueFade(time, 0f, 1f, 0f);
				pSprite_ParticleWildLoop[iReelID].SetMidPosition(GetSymbolMidPosition(GetAppropriateReelSet(), iReelID, iRowID));
				pSprite_ParticleWildLoop[iReelID].QueueStartAnimation(time);
			}
		}

		private void PlayWildLandingOpenAnimations(int reelID, int rowID)
		{
			float time = PhantomUtil.PhantomGetTimeMS();
			time += (float)reelID * 350f;
			if (!bInstaSpinsEnabled)
			{
				pSprites_WildLandingOpen[reelID].QueueFade(time, 0f, 1f, 0f);
				pSprites_WildLandingOpen[reelID].SetMidPosition(GetSymbolMidPosition(GetAppropriateReelSet(), reelID, rowID));
				pSprites_WildLandingOpen[reelID].QueueStartAnimation(time);
				pSprites_WildLandingOpen[reelID].QueuePlaySound(time, assetMap_JackpotVault.pSample_VaultOpen[reelID]);
				pSprite_ParticleWildLandingOpen[reelID].QueueFade(time, 0f, 1f, 0f);
				pSprite_ParticleWildLandingOpen[reelID].SetMidPosition(GetSymbolMidPosition(GetAppropriateReelSet(), reelID, rowID));
				pSprite_ParticleWildLandingOpen[reelID].QueueStartAnimation(time);
			}
		}

		/// <summary>
		/// Fades the reel's trigger comp in over 333 ms and plays the vault intro sample 1500 ms
		/// in. At 3200 ms it fades the white tint to 0.5 over 500 ms, and it hides the loop
		/// particles at once.
		/// </summary>
		private void PlayWildLandingTriggerAnimations(int reelID, int rowID)
		{
			float time = PhantomUtil.PhantomGetTimeMS();
			if (!bInstaSpinsEnabled)
			{
				pSprites_WildLandingTrigger[reelID].QueueFade(time, 0f, 1f, 333f);
				pSprites_WildLandingTrigger[reelID].SetMidPosition(GetSymbolMidPosition(GetAppropriateReelSet(), reelID, rowID));
				pSprites_WildLandingTrigger[reelID].QueueStartAnimation(time);
				pSprites_WildLandingTrigger[reelID].QueuePlaySound(time + 1500f, assetMap_JackpotVault.pSample_JackpotVaultFeatureIntro);
				pSprite_JackpotTransitionWhite_Tint.QueueFade(time + 3200f, 0f, 0.5f, 500f);
				pSprite_ParticleWildTrigger[reelID].QueueFade(time, 0f, 1f, 0f);
				pSprite_ParticleWildTrigger[reelID].SetMidPosition(GetSymbolMidPosition(GetAppropriateReelSet(), reelID, rowID));
				pSprite_ParticleWildTrigger[reelID].QueueStartAnimation(time);
				pSprite_ParticleWildLoop[reelID].SetFadeLevel(0f);
			}
		}

		/// <summary>
		/// Clears each queue before stopping, so pending delayed starts, such as the 300 ms landing
		/// delay, cannot show a sprite after it was hidden.
		/// </summary>
		public void StopWildAnimation()
		{
			float time = PhantomUtil.PhantomGetTimeMS();
			for (int i = 0; i < 5; i++)
			{
				pSprites_WildLanding[i].ClearActionsQueue();
				pSprites_WildLanding[i].QueueStopAnimation(time);
				pSprites_WildLanding[i].QueueFade(time, 1f, 0f, 0f);
				pSprites_WildLandingOpen[i].ClearActionsQueue();
				pSprites_WildLandingOpen[i].QueueStopAnimation(time);
				pSprites_WildLandingOpen[i].QueueFade(time, 1f, 0f, 0f);
				pSprites_WildLandingTrigger[i].ClearActionsQueue();
				pSprites_WildLandingTrigger[i].QueueStopAnimation(time);
				pSprites_WildLandingTrigger[i].QueueFade(time, 1f, 0f, 0f);
				pSprite_ParticleWildLanding[i].ClearActionsQueue();
				pSprite_ParticleWildLanding[i].QueueStopAnimation(time);
				pSprite_ParticleWildLanding[i].QueueFade(time, 1f, 0f, 0f);
				pSprite_ParticleWildLandingOpen[i].ClearActionsQueue();
				pSprite_ParticleWildLandingOpen[i].QueueStopAnimation(time);
				pSprite_ParticleWildLandingOpen[i].QueueFade(time, 1f, 0f, 0f);
				pSprite_ParticleWildLoop[i].ClearActionsQueue();
				pSprite_ParticleWildLoop[i].QueueStopAnimation(time);
				pSprite_ParticleWildLoop[i].QueueFade(time, 1f, 0f, 0f);
				pSprite_ParticleWildTrigger[i].ClearActionsQueue();
				pSprite_ParticleWildTrigger[i].QueueStopAnimation(time);
				pSprite_ParticleWildTrigger[i].QueueFade(time, 1f, 0f, 0f);
			}
		}

		/// <summary>
		/// Stops only the open and trigger comps and the trigger particles; the landing and loop
		/// effects keep running.
		/// </summary>
		public void StopWildTriggerAnimation()
		{
			float time = PhantomUtil.PhantomGetTimeMS();
			for (int i = 0; i < 5; i++)
			{
				pSprites_WildLandingOpen[i].ClearActionsQueue();
				pSprites_WildLandingOpen[i].QueueStopAnimation(time);
				pSprites_WildLandingOpen[i].QueueFade(time, 1f, 0f, 0f);
				pSprites_WildLandingTrigger[i].ClearActionsQueue();
				pSprites_WildLandingTrigger[i].QueueStopAnimation(time);
				pSprites_WildLandingTrigger[i].QueueFade(time, 1f, 0f, 0f);
				pSprite_ParticleWildTrigger[i].ClearActionsQueue();
				pSprite_ParticleWildTrigger[i].QueueStopAnimation(time);
				pSprite_ParticleWildTrigger[i].QueueFade(time, 1f, 0f, 0f);
			}
		}

		/// <summary>
		/// Shows the reel's triggered comp and particles at the symbol and hides the reel's static
		/// bonus texture there.
		/// </summary>
		private void PlayBonusTriggeredAnimation(int reelID, int rowID)
		{
			float time = PhantomUtil.PhantomGetTimeMS();
			if (!bInstaSpinsEnabled)
			{
				pSprites_BonusTriggered[reelID].QueueFade(time, 0f, 1f, 0f);
				pSprites_BonusTriggered[reelID].SetMidPosition(GetSymbolMidPosition(GetAppropriateReelSetID(), reelID, rowID));
				pSprites_BonusTriggered[reelID].QueueStartAnimation(time);
				pSprite_ParticleBonusTriggered[reelID].QueueFade(time, 0f, 1f, 0f);
				pSprite_ParticleBonusTriggered[reelID].SetMidPosition(GetSymbolMidPosition(GetAppropriateReelSetID(), reelID, rowID));
				pSprite_ParticleBonusTriggered[reelID].QueueStartAnimation(time);
				pSprite_FreeGamesBonusTexture[reelID].QueueFade(time, 1f, 0f, 0f);
				pSprite_FreeGamesBonusTexture[reelID].SetMidPosition(GetSymbolMidPosition(GetAppropriateReelSetID(), reelID, rowID));
			}
			HidingBonusSymbolsWhileAnim();
		}

		/// <summary>
		/// Plays the multiplier sample for the level and limits the landing comp to that level's
		/// frames: level 1 plays frames 0–13, level 3 plays 24–34 and level 5 plays 46–54.
		/// </summary>
		private void HandleMultiplierAnimation(int iBonusSymbolsCount)
		{
			float time = PhantomUtil.PhantomGetTimeMS();
			if (!bInstaSpinsEnabled)
			{
				assetMap_JackpotVault.pSamples_Multipliers[iBonusSymbolsCount - 1].Play();
				pSprite_BonusInPlayInfoText.SetFadeLevel(0f);
				pSprite_FGMultiplierLanding.QueueFade(time, 0f, 1f, 0f);
				if (iBonusSymbolsCount == 1)
				{
					pSprite_FGMultiplierLanding.GetAEComp().SetStartFrame(0);
					pSprite_FGMultiplierLanding.GetAEComp().SetEndFrame(13);
				}
				if (iBonusSymbolsCount == 2)
				{
					pSprite_FGMultiplierLanding.GetAEComp().SetStartFrame(13);
					pSprite_FGMultiplierLanding.GetAEComp().SetEndFrame(24);
				}
				if (iBonusSymbolsCount == 3)
				{
					pSprite_FGMultiplierLanding.GetAEComp().SetStartFrame(24);
					pSprite_FGMultiplierLanding.GetAEComp().SetEndFrame(34);
				}
				if (iBonusSymbolsCount == 4)
				{
					pSprite_FGMultiplierLanding.GetAEComp().SetStartFrame(34);
					pSprite_FGMultiplierLanding.GetAEComp().SetEndFrame(46);
				}
				if (iBonusSymbolsCount == 5)
				{
					pSprite_FGMultiplierLanding.GetAEComp().SetStartFrame(46);
					pSprite_FGMultiplierLanding.GetAEComp().SetEndFrame(54);
				}
				pSprite_FGMultiplierLanding.StartAnimation();
			}
		}

		/// <summary>
		/// Queues four instant fades 500 ms apart: hidden at t, shown at t + 500, hidden at t +
		/// 1000 and shown at t + 1500, so the symbol ends visible.
		/// </summary>
		private void BlinkSymbol(PhantomSprite sprite, float ftime, int index, PhantomPoint position)
		{
			if (!bInstaSpinsEnabled)
			{
				sprite.ClearActionsQueue();
				sprite.QueueFade(ftime, 1f, 0f, 0f);
				ftime += 500f;
				sprite.QueueFade(ftime, 0f, 1f, 0f);
				ftime += 500f;
				sprite.QueueFade(ftime, 1f, 0f, 0f);
				ftime += 500f;
				sprite.QueueFade(ftime, 0f, 1f, 0f);
			}
		}

		/// <summary>
		/// Returns set 1 during free games and set 0 otherwise; the rest of the class uses this to
		/// reach the active set.
		/// </summary>
		private int GetAppropriateReelSetID()
		{
			if (IsDoingFreeSpins)
			{
				return 1;
			}
			return 0;
		}

		/// <summary>
		/// Collects symbols 0, 12 and 13 from reels with an index below
		/// m_nBonusTriggerSoundsPlayed, so the landing chain decides which reels are highlighted; a
		/// count of 3 covers reels 0–2. The last symbol found becomes the winning symbol.
		/// </summary>
		private void SetWinningLinesForBonus(BonusInformation pBonusInfo, int iSetIDToQuery)
		{
			PhantomArrayList<HydraSymbol> phantomArrayList = new PhantomArrayList<HydraSymbol>();
			HydraSymbol hydraSymbol = null;
			int setID = iSetIDToQuery;
			WinningLineInfo winningLineInfo = new WinningLineInfo();
			winningLineInfo.winningLineType = WinningLineTypes.SPECIFIC_SYMBOLS;
			for (int i = 0; i < pListReelSets.At(setID).GetNumberOfReels(); i++)
			{
				int triggerCount = m_nBonusTriggerSoundsPlayed;
				for (int j = 1; j < pListReelSets.At(setID).GetNumberOfVisibleRowsForReel(i) + 1; j++)
				{
					hydraSymbol = pListReelSets.At(setID).GetHydraSymbolImage(i, j);
					if ((hydraSymbol.GetIndex() == 13 || hydraSymbol.GetIndex() == 12 || hydraSymbol.GetIndex() == 0) && i <= triggerCount - 1)
					{
						winningLineInfo.AddSymbolOfInterest(i, j);
						winningLineInfo.SetWinningHydraSymbol(hydraSymbol);
						phantomArrayList.Add(hydraSymbol);
					}
				}
			}
			winningLineInfo.winningSymbolCount = phantomArrayList.Size();
			winningLineInfo.SetSymbolsInPayline(phantomArrayList);
			winningLineInfo.payboxColor = new PhantomColor(253f / 255f, 28f / 51f, 0f, 1f);
			if (pBonusInfo.bNeedsToShowPaylineInfo)
			{
				pListReelSets.At(setID).AddWinningLine(winningLineInfo);
			}
			pBonusInfo.line = winningLineInfo;
		}

		/// <summary>
		/// Sets creditsWon to 0 on each current winning line of the active set.
		/// </summary>
		public void CleanWinningLines()
		{
			PhantomArrayList<WinningLineInfo> currentWinningLines = pListReelSets.At(GetAppropriateReelSetID()).GetCurrentWinningLines();
			for (int i = 0; i < currentWinningLines.Size(); i++)
			{
				currentWinningLines.At(i).creditsWon = 0L;
			}
		}

		private void HidingBonusSymbolsWhileAnim()
		{
			if (IsDoingFreeSpins)
			{
				HydraReelSet hydraReelSet = pListReelSets.At(1);
				for (int i = 0; i < 5; i++)
				{
					for (int j = 1; j <= 3; j++)
					{
						HydraSymbol hydraSymbolImage = hydraReelSet.GetHydraSymbolImage(i, j);
						if (hydraSymbolImage.GetIndex() != 13 && hydraSymbolImage.GetIndex() == 12)
						{
						}
					}
				}
				return;
			}
			HydraReelSet hydraReelSet2 = pListReelSets.At(0);
			for (int k = 0; k < 5; k++)
			{
				for (int l = 1; l <= 3; l++)
				{
					HydraSymbol hydraSymbolImage2 = hydraReelSet2.GetHydraSymbolImage(k, l);
					if (hydraSymbolImage2.GetIndex() != 13 && hydraSymbolImage2.GetIndex() == 12)
					{
					}
				}
			}
		}

		private void ReShowBonusSymbols()
		{
			HydraReelSet hydraReelSet = pListReelSets.At(GetAppropriateReelSetID());
			for (int i = 0; i < 5; i++)
			{
				for (int j = 1; j <= 3; j++)
				{
					HydraSymbol hydraSymbolImage = hydraReelSet.GetHydraSymbolImage(i, j);
					if (hydraSymbolImage.GetIndex() != 13 && hydraSymbolImage.GetIndex() == 12)
					{
					}
				}
			}
		}

		private void ReShowWildSymbols()
		{
			HydraReelSet hydraReelSet = pListReelSets.At(GetAppropriateReelSetID());
			for (int i = 0; i < 5; i++)
			{
				for (int j = 1; j <= 3; j++)
				{
					HydraSymbol hydraSymbolImage = hydraReelSet.GetHydraSymbolImage(i, j);
					if (hydraSymbolImage.GetIndex() == 0)
					{
					}
				}
			}
		}

		private int[] GetProgreesiveJackpotValues()
		{
			return (mathModel as JackpotVaultFineDiamondsMathModel).GetJackpotValues();
		}

		/// <summary>
		/// Counts every symbol 0 position, not reels. With none it returns and leaves
		/// bTriggerPickem as cleared at spin reset; otherwise the cheat forces the pick or the math
		/// model decides from the count.
		/// </summary>
		private void SetWillWeTriggerJackpotVaultFeature()
		{
			HydraReelSet hydraReelSet = pListReelSets.At(GetAppropriateReelSetID());
			int wildCount = 0;
			for (int i = 0; i < hydraReelSet.GetNumberOfReels(); i++)
			{
				for (int j = 1; j <= hydraReelSet.GetNumberOfVisibleRowsForReel(i); j++)
				{
					if (hydraReelSet.GetSymbolImageIndex(i, j) == 0)
					{
						wildCount++;
					}
				}
			}
			if (wildCount <= 0)
			{
				return;
			}
			if (bCheatPickemConditionsBeenMet)
			{
				bTriggerPickem = true;
			}
			else
			{
				bTriggerPickem = (mathModel as JackpotVaultFineDiamondsMathModel).GetWillTriggerVault(wildCount);
			}
		}

		public bool ShouldWeTriggerJackpotVaultFeature()
		{
			return bTriggerPickem;
		}

		/// <summary>
		/// Adds one per reel that shows symbol 0 in any row to m_nWildBatCount and returns the
		/// total; wilds in two rows of reel 0 plus one on reel 3 add 2. Calling it twice in one
		/// spin adds twice.
		/// </summary>
		public int CountWildSymbols()
		{
			HydraReelSet hydraReelSet = pListReelSets.At(GetAppropriateReelSetID());
			for (int i = 0; i < hydraReelSet.GetNumberOfReels(); i++)
			{
				for (int j = 1; j <= hydraReelSet.GetNumberOfVisibleRowsForReel(i); j++)
				{
					if (hydraReelSet.GetReel(i).GetHydraSymbolOnRow(j).GetIndex() == 0)
					{
						m_nWildBatCount++;
						break;
					}
				}
			}
			return m_nWildBatCount;
		}

		/// <summary>
		/// Each side's infotext gets two entries that share one sprite, with ChangeTileLeft or
		/// ChangeTileRight as the first transition callback and DoNothing as the second. Both
		/// infotexts check for updates when a spin ends.
		/// </summary>
		public override void InitInfotexts()
		{
			base.InitInfotexts();
			pInfotext_LeftProgressive = new HydraInfotext(1, 3);
			pInfotext_LeftProgressive.SetUpdateCheckSlotEvent(SlotEventTypes.SPIN_ENDED);
			PhantomSprite infotextSprite = new PhantomSprite();
			pInfotext_LeftProgressive.AddInfotextSpriteAndTransitionDelegates(infotextSprite, ChangeTileLeft, DoNothing);
			pInfotext_LeftProgressive.AddInfotextSpriteAndTransitionDelegates(infotextSprite, ChangeTileLeft, DoNothing);
			pInfotext_RightProgressive = new HydraInfotext(1, 3);
			pInfotext_RightProgressive.SetUpdateCheckSlotEvent(SlotEventTypes.SPIN_ENDED);
			infotextSprite = new PhantomSprite();
			pInfotext_RightProgressive.AddInfotextSpriteAndTransitionDelegates(infotextSprite, ChangeTileRight, DoNothing);
			pInfotext_RightProgressive.AddInfotextSpriteAndTransitionDelegates(infotextSprite, ChangeTileRight, DoNothing);
		}

		private float ChangeTileLeft(PhantomSprite pSprite, float fStartTime, int iIndex)
		{
			pSprite.SetCurrentTile(iIndex);
			ChangeLeftProgressiveText(iIndex);
			return 0f;
		}

		/// <summary>
		/// Shows multiplier × bet per line for index 0 or 1 and makes the matching meter texture
		/// the visible one on side 0.
		/// </summary>
		private void ChangeLeftProgressiveText(int iIndex)
		{
			long l64Amount = (long)i64LeftProgressiveMultipliers[iIndex] * m_iBetPerLine;
			int iSide = 0;
			pSprite_LeftProgressiveText.SetText(HydraUtil.GetFormattedNumberStringFromPennies(l64Amount, true, m_iBetPerLine >= 100, false, 1, ShowAsCash));
			SetProgressiveAeComp(pSprites_Progressive_Jackpot[iSide, iIndex], iSide);
		}

		private float ChangeTileRight(PhantomSprite pSprite, float fStartTime, int iIndex)
		{
			pSprite.SetCurrentTile(iIndex);
			ChangeRightProgressiveText(iIndex);
			return 0f;
		}

		private void ChangeRightProgressiveText(int iIndex)
		{
			long l64Amount = (long)i64RightProgressiveMultipliers[iIndex] * m_iBetPerLine;
			int iSide = 1;
			pSprite_RightProgressiveText.SetText(HydraUtil.GetFormattedNumberStringFromPennies(l64Amount, true, m_iBetPerLine >= 100, false, 1, ShowAsCash));
			SetProgressiveAeComp(pSprites_Progressive_Jackpot[iSide, iIndex], iSide);
		}

		/// <summary>
		/// Hides both meter textures of the side, then shows and starts the chosen one.
		/// </summary>
		private void SetProgressiveAeComp(PhantomSprite pSprite, int side)
		{
			for (int i = 0; i < 2; i++)
			{
				pSprites_Progressive_Jackpot[side, i].SetFadeLevel(0f);
			}
			pSprite.SetFadeLevel(1f);
			pSprite.StartAnimation();
		}

		private float DoNothing(PhantomSprite pSprite, float fStartTime, int iIndex)
		{
			return 0f;
		}

		/// <summary>
		/// Refreshes both jackpot amounts for the new bet at the currently shown indices; the null
		/// checks skip this while the sprites or infotexts do not exist yet.
		/// </summary>
		public override void SetBetPerLine(long lNewBetPerLineAmount)
		{
			base.SetBetPerLine(lNewBetPerLineAmount);
			if (pSprite_LeftProgressiveText != null && pSprite_RightProgressiveText != null && pInfotext_LeftProgressive != null && pInfotext_RightProgressive != null)
			{
				ChangeLeftProgressiveText(pInfotext_LeftProgressive.GetCurrentlyShownInfotextIndex());
				ChangeRightProgressiveText(pInfotext_RightProgressive.GetCurrentlyShownInfotextIndex());
			}
		}

		/// <summary>
		/// Also detaches both infotexts, which listen for spin-ended events.
		/// </summary>
		public override void RemoveSlotEventListeners()
		{
			base.RemoveSlotEventListeners();
			pInfotext_LeftProgressive.RemoveSlotEventListeners();
			pInfotext_RightProgressive.RemoveSlotEventListeners();
		}

		/// <summary>
		/// Adds the cheat buttons and a free-spin cheat with fixed stops for the first three reels
		/// of set 0; every other stop stays 0.
		/// </summary>
		protected override void InitCheatWindow()
		{
			base.InitCheatWindow();
			bCheatOpen = true;
			pCheatWindow.AddCustomCheat("Kill FS", CheatKillFS);
			int[][][] reelStops = new int[2][][];
			for (int i = 0; i < 2; i++)
			{
				reelStops[i] = new int[iNumberOfReels][];
				for (int j = 0; j < 5; j++)
				{
					reelStops[i][j] = new int[1];
				}
			}
			reelStops[0][0][0] = 22;
			reelStops[0][1][0] = 4;
			reelStops[0][2][0] = 51;
			pCheatWindow.ActivateFreeSpinCheat(reelStops);
			pCheatWindow.AddCustomCheat("Trigger JackpotVault on Wilds", CheatTriggerJackpotVault);
			iCheatPickemButtonIdx = pCheatWindow.GetLastCustomButtonIndex();
			pCheatWindow.AddCustomCheat("Force Prize: ", CheatPickemPrize);
			iCheatPickemPrizeButtonIdx = pCheatWindow.GetLastCustomButtonIndex();
			CheatRefreshButtons();
		}

		/// <summary>
		/// Cycles the forced prize through -1, 0, …, 6 and back to -1; from 6 the increment gives
		/// 7, which wraps to -1.
		/// </summary>
		private void CheatPickemPrize(ButtonEvent e)
		{
			iCheatPickemPrize++;
			if (iCheatPickemPrize >= 7)
			{
				iCheatPickemPrize = -1;
			}
			CheatRefreshButtons();
		}

		/// <summary>
		/// Leaves one free game when any remain, so the round ends after it.
		/// </summary>
		private void CheatKillFS(ButtonEvent e)
		{
			if (FreeSpinsRemain())
			{
				SetNumberOfFreeSpins(1);
			}
		}

		private void CheatTriggerJackpotVault(ButtonEvent e)
		{
			bCheatPickemConditionsBeenMet = !bCheatPickemConditionsBeenMet;
			CheatRefreshButtons();
		}

		/// <summary>
		/// Highlights the vault cheat button while the cheat is on, and labels the prize button
		/// "None" or with the selected prize text.
		/// </summary>
		private void CheatRefreshButtons()
		{
			if (bCheatPickemConditionsBeenMet)
			{
				pCheatWindow.SetCheatTextColor(iCheatPickemButtonIdx, true);
			}
			else
			{
				pCheatWindow.SetCheatTextColor(iCheatPickemButtonIdx, false);
			}
			if (iCheatPickemPrize == -1)
			{
				pCheatWindow.SetCheatText(iCheatPickemPrizeButtonIdx, "Force Prize: None");
				pCheatWindow.SetCheatTextColor(iCheatPickemPrizeButtonIdx, false);
			}
			else
			{
				pCheatWindow.SetCheatText(iCheatPickemPrizeButtonIdx, "Force Prize: " + sCheatPickemPrizeTexts[iCheatPickemPrize]);
				pCheatWindow.SetCheatTextColor(iCheatPickemPrizeButtonIdx, true);
			}
		}
	}
}
