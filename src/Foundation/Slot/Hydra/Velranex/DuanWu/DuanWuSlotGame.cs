/*
 * Runs a five-reel, 50-line slot game with a base reel set (ID 0) and a free-spin reel set (ID 1),
 * building its symbols, reels, sprites, sounds and celebrations from one asset map and a
 * game-specific math model. A spin first passes through SetupPostSpinVariables, which reads the
 * settled result for jackpot, precog and free-spin wild-reel anticipation before reel 0 is
 * stopped. It then passes through HandleReelLandedEvent, which counts scatter coins per reel and
 * stops each next reel after a delay chosen from those counts. Pay then queues jackpot, pickem,
 * free-spin entry, free-spin and tally rounds by unique ID. InitBonus and UpdateBonus run each of
 * those rounds as a small substate machine paced by a timer sprite's queued actions. The landing
 * counters are reset at the start of each spin and the substates at the start of each round.
 */
using UnityEngine;
using System.Collections.Generic;
using HydraCasino.ReelEngine;
using HydraCasino.Slot;
using HydraCasino.Foundation;

namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.DuanWu
{
	/// <summary>
	/// IL2CPP builds of this class skip null, array-bounds and divide-by-zero checks, so every
	/// index into the fixed-size arrays below (5 per reel, 4 anticipation slots, 3 win fonts) has
	/// to be kept in range by the calling logic instead of relying on an exception.
	/// </summary>
	[Unity.IL2CPP.CompilerServices.Il2CppSetOption(Unity.IL2CPP.CompilerServices.Option.NullChecks, false) ]
	[Unity.IL2CPP.CompilerServices.Il2CppSetOption(Unity.IL2CPP.CompilerServices.Option.ArrayBoundsChecks, false) ]
	[Unity.IL2CPP.CompilerServices.Il2CppSetOption(Unity.IL2CPP.CompilerServices.Option.DivideByZeroChecks, false) ]
	public class DuanWuSlotGame : HydraReelSlotGame
	{
		//**************************************************
		// REFERENCE variables
		//**************************************************
		private DuanWuAssetMap _assetMap_DuanWu;

		private HydraSymbol[][] _symbols;

		CoordLoader _coordLoader_DuanWu;

		//**************************************************
		// Handler variables
		//**************************************************
		private DuanWuInfoTextManager _infoTextManager;
		/// <summary>
		/// Queued logo infotext driver built in InitInfotexts; UpdateGameObjects updates it every
		/// frame and RemoveSlotEventListeners detaches it.
		/// </summary>
		private SpecialEventInfotext _spriteInfoText_Base;

		/// <summary>
		/// Bonus descriptors are allocated once and refilled by the AddXBonusToQueue methods
		/// whenever a round qualifies, so a field set on one spin persists until overwritten. Their
		/// unique IDs, which InitBonus and UpdateBonus switch on, are jackpot 1, pickem 4,
		/// free-spin entry 2, free spins 0 and tally 3.
		/// </summary>
		private BonusInformation _bonusInformation_JackpotWinnerBonus;
		private BonusInformation _bonusInformation_pickemBonus;
		private BonusInformation transInBonus;
		private BonusInformation freeSpins;
		private BonusInformation tallyBonus;

		//**************************************************
		// Renderable variables
		//**************************************************
		//*
		//* B A S E  G A M E
		//*
		public DuanWuHydraSymbol[] symbols_Main;
		/// <summary>
		/// The free array is one entry shorter than the main one, so index 14 exists only in
		/// symbols_Main and the free set never has a symbol flagged as scatter.
		/// </summary>
		public DuanWuHydraSymbol[] symbols_Free;

		/// <summary>
		/// Base plate and frame are made at fade 1 and the free-game pair at fade 0.
		/// UpdateFSTransInBonus raises the free pair to 1 when the player taps through the entry,
		/// and CalibrateNormalSpins drops it back to 0.
		/// </summary>
		private PhantomSprite _sprite_BGReelPlate;
		private PhantomSprite _sprite_FGReelPlate;
		private PhantomSprite _sprite_BGReelFrame;
		private PhantomSprite _sprite_FGReelFrame;

		/// <summary>
		/// Used only as a timer: bonus substates queue a dummy action on it and advance once
		/// ActionsComplete reports the queue drained.
		/// </summary>
		private PhantomSprite _sprite_DummyTimer;
		/// <summary>
		/// Holds time-stamped sound actions so sounds can be scheduled against animations; queued
		/// sounds fire only because UpdateGameObjects updates it each frame.
		/// </summary>
		private PhantomSprite _sprite_Sound;
		/// <summary>
		/// Re-armed 1000 ms ahead every time it drains, and each drain broadcasts _InfotextEvent,
		/// giving the infotext rotation about one tick per second.
		/// </summary>
		private PhantomSprite _sprite_InfotextTimer;
		/// <summary>
		/// Shared dimming layer set to 60% fade in InitPhantomSprites and handed to the pickem
		/// media controller.
		/// </summary>
		private PhantomSprite _sprite_BlackBackground;

		private PhantomSprite _sprite_FSTransInIntro;
		private PhantomSprite _sprite_FSTransInLoop;
		private PhantomSprite _sprite_FSTransInOutro;
		private PhantomSprite _sprite_FSTransInCelebration;
		/// <summary>
		/// Remaining-spin count text. It and the remaining and reels-in-play labels are shown
		/// during the free-spin entry and drawn only while IsDoingFreeSpins. _sprite_LastFS takes
		/// the count's place when the count reaches zero.
		/// </summary>
		private PhantomSprite _sprite_NumberOfFSCount;
		private PhantomSprite _sprite_FSRemaining;
		private PhantomSprite _sprite_LastFS;
		private PhantomSprite _sprite_BonusReelsInPlay;
		private PhantomSprite _sprite_FSTallyYouWon;
		/// <summary>
		/// Fireworks sprite shared by the free-spin entry and the tally screen; each starts it
		/// after a frame-based delay taken from its own animation.
		/// </summary>
		private PhantomSprite _sprite_FSFireworksParticals;

		//*
		//*	Baby Precoq
		//*
		private PhantomSprite _sprite_BabyPreCog;

		/// <summary>
		/// One texture per scatter count from 3 to 5, indexed by count minus 3 in
		/// FSTransInAttachLayers; index 0 is attached by default in InitPhantomSprites.
		/// </summary>
		private PhantomSprite[] _sprites_FSWonFont;
		private PhantomSprite[] _sprites_LogoInfoTextIntro;
		/// <summary>
		/// One sprite per reel for each effect, so landings on different reels animate
		/// independently; a second hit on the same reel reuses and repositions that reel's sprite.
		/// </summary>
		private PhantomSprite[] _sprites_JadeCaseLanding;
		private PhantomSprite[] _sprites_BonusLanding;
		private PhantomSprite[] _sprites_BonusTriggered;
		/// <summary>
		/// Four slots indexed by a 1-based wild reel ID minus 1 in DoAnticipationOnReel and
		/// FadeOutAnticipation.
		/// </summary>
		private PhantomSprite[] _sprites_Anticipation_Reel;

		//*
		//*	J A C K P O T
		//*
		private List<WinningLineInfo> list_AllWinninglines;
		private List<int> list_JackpotWinner;


		//**************************************************
		// State variables
		//**************************************************
		private PhantomPoint _pointMid;

		/// <summary>
		/// Clip rect read from coordinate rect 3 and applied around the scatter landing and
		/// triggered sprites in RenderGameOverlay.
		/// </summary>
		PhantomRect rect_ReelsetMask;

		/// <summary>
		/// Per-spin counters zeroed in ResetSpinBasedVariables. Scatter coins are counted per
		/// symbol as each reel lands. Jade cases are counted only when PlayJadeCaseSymbolAnimations
		/// lights one, so reels 1 and 3 never raise that count.
		/// </summary>
		int iNumberOfScatterLanded;
		int iNumberOfJadeCaseLanded;

		/// <summary>
		/// Starts at 150 and is overwritten by each delay DoesAnticipationPossible returns;
		/// SetupPostSpinVariables passes its current value to reel 0 when no precog runs.
		/// </summary>
		float fDefaultReelStopDelay;

		/// <summary>
		/// Decided in SetupPostSpinVariables from the settled reel contents before the reels stop,
		/// then read when pre-pay bonus rounds are queued.
		/// </summary>
		bool bShouldTriggerJackpot;

		/// <summary>
		/// Free-spin entry state: 0 intro playing, 1 loop waiting for a tap, 2 outro and reel-set
		/// switch, 3 cleanup and payout check.
		/// </summary>
		int iFSTansInSubstate;

		/// <summary>
		/// Read from the math model at the start of each free spin. DoAnticipationOnReel treats it
		/// as 1-based, and HandleReelLandedEvent compares it with the landed reel ID to choose the
		/// wild-reel stop sound.
		/// </summary>
		int iWildReelToAnticipate;

		/// <summary>
		/// Last 1-based reel given anticipation; its default of 0 makes FadeOutAnticipation do
		/// nothing.
		/// </summary>
		int iLastAnticipatedReel;

		/// <summary>
		/// Jackpot presentation cursor: iPaylineCounter picks the current line and
		/// idummyPaylineRepeaterCounter counts its animation passes, two per line.
		/// </summary>
		int iPaylineCounter = 0;
		int idummyPaylineRepeaterCounter = 0;

		/// <summary>
		/// Jackpot presentation state: 1 pick the next line, 2 animate it, 3 fade all symbols back,
		/// 4 clean up and finish.
		/// </summary>
		int iJackpotSubstate;

		int iTextOrientation;
		//**************************************************
		// Render variables
		//**************************************************

		private PhantomRect[] _pscreenrects_LayoutRects;

		//**************************************************
		// SlotEvents
		//**************************************************
		// NOTE: data doesn't matter here.
		//
		// shadow reference not needed since the underlying
		// events won't be destroyed.
		//
		//**************************************************

		bool _bGroupPayline = false;

		private int eventDataDoesntMatter;

		/// <summary>
		/// Broadcast by the infotext timer; its event ID is the same one SpecialEventInfotext is
		/// built with in InitInfotexts.
		/// </summary>
		private SlotEventSlotSpecialEvent _InfotextEvent;

		//
		// Pickem stuff
		//
		private long _lPickemWinAmount = -1;
		/// <summary>
		/// This and _lPickemWinAmount stay -1 until the first InitPickemBonus, which sets them to
		/// the prize value and to total bet times that value; GetBonusPaidText prints both.
		/// </summary>
		private long _lPickemPrizeValue = -1;
		/// <summary>
		/// Deduplicated paying symbols and their positions for the combined win line built in
		/// HandleWinningSpin; both are cleared at the start of each such build.
		/// </summary>
		PhantomArrayList<HydraSymbol> _list_WinningSymbols;
		List<SlotSymbolPosition> _list_WinningSymbolPositions;

		bool isDoingPrecog;

		/// <summary>
		/// Parallel lists rebuilt by SetupSymbolPickemRects, holding at most one rect and position
		/// per reel, for the first pickem symbol found scanning rows downward.
		/// </summary>
		List<PhantomRect> _rects_SymbolPickem;
		List<SlotSymbolPosition> _slotSymbolPositions_SymbolPickem;
		PhantomPickemPrizeList _pickemPrizeList_PickemPrizes;
		/// <summary>
		/// Created per pickem round and kept afterwards; RenderBonusRound and UpdateGame draw and
		/// update it whenever it is non-null.
		/// </summary>
		HydraPickemBonus _pickemBonus_Pickem;

		/// <summary>
		/// Built on the first pickem round and reused, with only its prize list and prize swapped
		/// on later rounds.
		/// </summary>
		IPickemBonusMediaController _mediaController_Pickem;

		/// <summary>
		/// Wild-reel cheat state: the count cycles 0 to 4 and is pushed to the math model, and the
		/// button index is kept so that button can be relabelled.
		/// </summary>
		string sCheatWildReel = string.Empty;
		int iCheatWildReelCount = 0;
		int iCheat_WildReelButtonIdx = -1;
		public DuanWuSlotGame()
		{
		}

		public override PhantomSample GetIntroMusic()
		{
			return _assetMap_DuanWu.sample_GameIntro;
		}

		/// <summary>
		/// Runs after assets load. It needs _sprite_InfotextTimer from InitPreAssetVariables and
		/// the math model from InitMathModel. It also creates _infoTextManager, so SetBetPerLine
		/// and every other manager call depend on it having run.
		/// </summary>
		void SetPostAssetVariables()
		{
			float time = this.Time;
			// Arms the first infotext tick one second out; UpdateGameObjects re-arms it from then
			// on.
			_sprite_InfotextTimer.QueueDummyAction(time + 1000, 0);
			rect_ReelsetMask = _assetMap_DuanWu.coordLoader_DuanWu.GetRect( 3 );

			int idx_PayTable = 0;

			// Fills a 2 by 2 table row by row from jackpot entries 0 to 3 of the math model:
			// [0][0]=0, [0][1]=1, [1][0]=2, [1][1]=3, with the index rising across a row before
			// moving to the next.
			int[][] _payForSymbol = new int[2][];
			int i = 0;
			for (; i < _payForSymbol.Length; i++)
			{
				_payForSymbol[i] = new int[2];
				int j = 0;
				for (; j < (_payForSymbol[i].Length); j++)
				{
					_payForSymbol[i][j] = (this.mathModel as DuanWuMathModel).GetJackpotWinAmount(idx_PayTable);
					idx_PayTable++;
				}
			}

			// The manager receives the pay table before its bet and sprites are set.
			_infoTextManager = new DuanWuInfoTextManager(ShowAsCash, _assetMap_DuanWu);
			_infoTextManager.SetPaysForFonts(_payForSymbol);

			// Seeds the manager with the current bet; SetBetPerLine keeps it in step after that.
			_infoTextManager.BetPerLine = m_iBetPerLine;
			_infoTextManager.TotalBetAmount = GetTotalBetAmount(true);
			_infoTextManager.InitPhantomSprites();
		}

		/// <summary>
		/// Allocates the fixed-size arrays and reusable objects; nothing here reads the asset map
		/// or the math model.
		/// </summary>
		public override void InitPreAssetVariables()
		{
			base.InitPreAssetVariables();
			// All 50 lines are always bet, so the bet count tracks the line count.
			m_iNumberOfPaylines = 50;
			m_iPaylinesBetCount = m_iNumberOfPaylines;
			m_iBetPerLine = SlotGame.CONFIG_defaultBetPerLine;

			_pointMid = new PhantomPoint(0.5f, 0.5f);

			// Default gap in ms between one reel stopping and the next; DoesAnticipationPossible
			// chooses the longer gaps.
			fDefaultReelStopDelay = 150;

			//
			// Alignment for the text profile
			//
			iTextOrientation = PhantomText.PHANTOM_TEXT_ALIGN_RIGHT;

			//
			// symbols
			//
			symbols_Main				= new DuanWuHydraSymbol[15];
			symbols_Free				= new DuanWuHydraSymbol[14];

			// SOUNDS, COUNTDOWN, PRECOG VARIABLES
			_sprite_Sound			= new PhantomSprite();
			_sprite_DummyTimer		= new PhantomSprite();
			_sprite_InfotextTimer	= new PhantomSprite();

			// FREESPINS ARRAY VARIABLES
			_sprites_FSWonFont				= new PhantomSprite[3];
			_sprites_LogoInfoTextIntro		= new PhantomSprite[4];
			_sprites_Anticipation_Reel		= new PhantomSprite[4];

			// SCATTER ARRAY VARIABLES
			_sprites_JadeCaseLanding		= new PhantomSprite[5];
			_sprites_BonusLanding			= new PhantomSprite[5];
			_sprites_BonusTriggered			= new PhantomSprite[5];

			//
			// QUEUED LIST
			//
			// 1
			_bonusInformation_JackpotWinnerBonus	= new BonusInformation();
			_bonusInformation_pickemBonus			= new BonusInformation();
			transInBonus							= new BonusInformation();
			freeSpins								= new BonusInformation();
			tallyBonus								= new BonusInformation();

			// 2
			list_AllWinninglines					= new List<WinningLineInfo>();
			list_JackpotWinner						= new List<int>();

			//
			// Pickem stuff
			//
			_list_WinningSymbols									= new PhantomArrayList<HydraSymbol>();
			_list_WinningSymbolPositions							= new List<SlotSymbolPosition>();

			_rects_SymbolPickem										= new List<PhantomRect>();
			_slotSymbolPositions_SymbolPickem						= new List<SlotSymbolPosition>();
			_pickemPrizeList_PickemPrizes							= new PhantomPickemPrizeList();

			// This payload value is never read by this class.
			eventDataDoesntMatter = -1232356346;
			_InfotextEvent = new SlotEventSlotSpecialEvent(1569076, eventDataDoesntMatter);
		}

		public override void InitPostAssetVariables()
		{
			base.InitPostAssetVariables();
			SetPostAssetVariables();
		}

		/// <summary>
		/// Indexing the dictionary throws KeyNotFoundException if the game bundle was not loaded.
		/// The asset map built here must exist before the math model, symbols and sprites are
		/// initialised.
		/// </summary>
		public override void InitAssetBundles(Dictionary<string, PhantomAssetBundle> pLoadedBundles, int stageWidth, int stageHeight)
		{
			base.InitAssetBundles(pLoadedBundles, stageWidth, stageHeight);
			_assetMap_DuanWu = new DuanWuAssetMap(pLoadedBundles["DuanWu.unity3d"], stageWidth, stageHeight);
		}

		/// <summary>
		/// Replaces the base model with the game's own one and points it at the asset map's math
		/// loader, so InitAssetBundles must run first. Other methods cast mathModel back to
		/// DuanWuMathModel and get null if it is anything else.
		/// </summary>
		public override void InitMathModel()
		{
			base.InitMathModel();
			this.mathModel = new DuanWuMathModel();
			mathModel.SetMathLoader(_assetMap_DuanWu.mathLoader_DuanWu);
			this.mathModel.InitMathVars();
		}

		public override void InitPaylineRenderer()
		{
			base.InitPaylineRenderer();
			pPaylineConfigData = _assetMap_DuanWu.paylineConfig_DuanWu;
		}
		/// <summary>
		/// Keeps the info text manager's bet and total bet in step after each bet change. Called
		/// before SetPostAssetVariables, it would find _infoTextManager still null.
		/// </summary>
		public override void SetBetPerLine(long lNewBetPerLineAmount)
		{
			base.SetBetPerLine(lNewBetPerLineAmount);
			_infoTextManager.BetPerLine = m_iBetPerLine;
			_infoTextManager.TotalBetAmount = GetTotalBetAmount(true);
		}

		/// <summary>
		/// Builds one symbol per index for each set, giving it the shared size from rect 9, its
		/// render layer, its animation from aeComps_Symbols[set][index] and its pays from the math
		/// model. A symbol is stored only when its static tile map entry exists, otherwise the slot
		/// stays null. Every index configured after the loop therefore needs a tile map.
		/// </summary>
		protected override void InitSymbolLists()
		{
			base.InitSymbolLists();

			int i;
			int colums;
			//
			// Shouldn't have to do any null checking on objects created from DuanWuAssets
			//	they are all created from memory, not from the DB
			//
			PhantomRect pScreenRectOfSymbols;

			pScreenRectOfSymbols = _assetMap_DuanWu.coordLoader_DuanWu.GetRect(9);

			for (colums = 0; colums < 2; colums++)
			{
				{
					// Pass 0 is the base set with 15 symbols and pass 1 the free set with 14.
					bool b_base = colums == 0;
					int iLength = b_base ? 15 : 14;
					for (i = 0; i < iLength; i++)
					{
						DuanWuHydraSymbol pDWSymbols = new DuanWuHydraSymbol(i, null, pScreenRectOfSymbols.w, pScreenRectOfSymbols.h, this.GetSymbolLayer(i));

						pDWSymbols.SetAECompAsSymbolAnimation(_assetMap_DuanWu.aeComps_Symbols[colums][i]);
						pDWSymbols.SetSymbolPay((this.mathModel as DuanWuMathModel).GetHydraSymbolPays(i));
						if (b_base)
						{
							if (_assetMap_DuanWu.animTileMap_MainStaticSymbols[i] != null)
							{
								symbols_Main[i] = pDWSymbols;
								symbols_Main[i].SetAnimationDuration(_assetMap_DuanWu.aeComps_Symbols[0][i].GetAnimationDuration());
							}
						}
						else
						{
							if (_assetMap_DuanWu.animTileMap_FreeStaticSymbols[i] != null)
							{
								symbols_Free[i] = pDWSymbols;
								symbols_Free[i].SetAnimationDuration(_assetMap_DuanWu.aeComps_Symbols[1][i].GetAnimationDuration());
							}
						}
					}
				}
			}

			// Symbol 0 gets both wild flags and 12 only the first. 13 is the scatter coin counted
			// by HandleCoinScatterSymbolLanded, and 14, the pickem symbol, is kept out of wild
			// substitution.
			symbols_Main[0].SetRenderBehavior(true, true);
			symbols_Main[0].SetWildBehavior(true, true);

			symbols_Main[12].SetRenderBehavior(true, true);
			symbols_Main[12].SetWildBehavior(true, false);

			symbols_Main[13].SetRenderBehavior(true, true);
			symbols_Main[13].SetWildBehavior(false, false);
			symbols_Main[13].SetIsBonusSymbol(false);
			symbols_Main[13].SetIsScatterSymbol(true);

			symbols_Main[14].SetWildBehavior(false, false);

			symbols_Main[1].SetRenderBehavior(true, true);
			symbols_Main[2].SetRenderBehavior(true, true);
			symbols_Main[3].SetRenderBehavior(true, true);
			symbols_Main[4].SetRenderBehavior(true, true);
			symbols_Main[5].SetRenderBehavior(true, true);

			// The free set repeats the wild and render setup for 0, 12 and 1 to 5 but flags no
			// scatter, since its array stops at index 13.
			symbols_Free[0].SetRenderBehavior(true, true);
			symbols_Free[0].SetWildBehavior(true, true);

			symbols_Free[12].SetRenderBehavior(true, true);
			symbols_Free[12].SetWildBehavior(true, false);

			symbols_Free[1].SetRenderBehavior(true, true);
			symbols_Free[2].SetRenderBehavior(true, true);
			symbols_Free[3].SetRenderBehavior(true, true);
			symbols_Free[4].SetRenderBehavior(true, true);
			symbols_Free[5].SetRenderBehavior(true, true);
		}

		/// <summary>
		/// Maps a symbol index to its draw layer: 6 to 11 share the low-pay layer, 2 to 5 the
		/// payline layer, and 0, 1, 12, 13 and 14 each get their own. Any other index falls to the
		/// default layer.
		/// </summary>
		private int GetSymbolLayer(int iSymbolType)
		{
			switch (iSymbolType)
			{
				case 6:
				case 7:
				case 8:
				case 9:
				case 10:
				case 11:
					return (int)SlotRenderOrder.HYDRA_LOW_PAY_LINE_RENDERER;
				case 14:
					return (int)SlotRenderOrder.HYDRA_SCATTER_SYMBOL_LAYER;
				case 2:
				case 3:
				case 4:
				case 5:
					return (int)SlotRenderOrder.SLOT_PAYLINE_RENDERER_LAYER;
				case 1:
					return (int)SlotRenderOrder.SLOT_TYPE_PAY_GLASS;
				case 12:
					return (int)SlotRenderOrder.SLOT_BASE_WILD_SYMBOL;
				case 13:
					return (int)SlotRenderOrder.SLOT_HYDRA_BONUS_OR_PAY_TIP_SYMBOL;
				case 0:
					return (int)SlotRenderOrder.SPECIAL_SYMBOL_RENDER_LAYER;
				default:
					return (int)SlotRenderOrder.SLOT_DEFAULT_SYMBOL_LAYER;
			}
		}
		/// <summary>
		/// Builds every sprite this class draws. Logo infotexts start at fade 0, centred in rect
		/// 10. Each of the three scatter effect arrays gets a fresh clone of its composition per
		/// reel, so each reel plays independently.
		/// </summary>
		public override void InitPhantomSprites()
		{
			base.InitPhantomSprites();

			//*
			//* BASE  G A M E
			//*

			//
			// REEL PLATE / FRAME / Bumper
			//
			_sprite_BGReelPlate = PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetMap_DuanWu.aeComp_BGReelPlate, _pointMid, 1f);
			_sprite_BGReelFrame = PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetMap_DuanWu.aeComp_BGReelFrame, _pointMid, 1f);

			_sprite_FGReelPlate = PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetMap_DuanWu.aeComp_FGReelPlate, _pointMid, 0f);
			_sprite_FGReelFrame = PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetMap_DuanWu.aeComp_FGReelFrame, _pointMid, 0f);

			// The base plate is handed to the base class as spriteReelPlate; RenderReelPlateLayer
			// draws the frame and the free-game pair itself.
			this.spriteReelPlate = _sprite_BGReelPlate;

			//
			// LoadInfotexts
			//
			int i;
			for (i = 0; i < 4; i++)
			{
				_sprites_LogoInfoTextIntro[i] = PhantomSpriteFactory.CreateTextureSprite(_assetMap_DuanWu.textures_Infotexts[i], _assetMap_DuanWu.coordLoader_DuanWu.GetNewRect(10).Center(), 0.0f);
			}

			//
			// Symbol Sprites
			//
			for (i = 0; i < 5; i++)
			{
				_sprites_JadeCaseLanding[i] = PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetMap_DuanWu.aeComp_JadeCaseLanding.Clone(), new PhantomPoint(), 0);
				_sprites_BonusLanding[i] = PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetMap_DuanWu.aeComp_ScatterCoinLanding.Clone(), new PhantomPoint(), 0);
				_sprites_BonusTriggered[i] = PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetMap_DuanWu.aeComp_ScatterCoinFsTriggring.Clone(), new PhantomPoint(), 0);
			}

			_sprite_BlackBackground = PhantomSpriteFactory.CreateTextureSprite(this.assetMap_HydraBase.pTexture_coloredBox, _pointMid, 1.0f);
			_sprite_BlackBackground.SetFadeLevel(0.6f);

			//*
			//*	B A B Y  P R E C O G
			//*
			_sprite_BabyPreCog = _assetMap_DuanWu.GetBabyPreCogAnimation();

			//*
			//*	F R E E S P I N
			//*
			for (i = 0; i < 3; i++)
			{
				_sprites_FSWonFont[i] = PhantomSpriteFactory.CreateTextureSprite(_assetMap_DuanWu.textures_FSWinText[i], _pointMid, 1.0f);
			}

			//
			// FS TransitIn Objects
			//
			_sprite_FSTransInIntro = PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetMap_DuanWu.aeComp_FSTranInIntro, _pointMid, 0);
			// Layer 2 of each transition composition shows the win font. Font 0 sits there until
			// FSTransInAttachLayers swaps in the one for the actual scatter count.
			_sprite_FSTransInIntro.GetAEComp().ReplaceLayerWithPhantomSprite(2, _sprites_FSWonFont[0], true);

			_sprite_FSTransInLoop = PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetMap_DuanWu.aeComp_FSTranInLoop, _pointMid, 0);
			_sprite_FSTransInLoop.GetAEComp().ReplaceLayerWithPhantomSprite(2, _sprites_FSWonFont[0], true);

			_sprite_FSTransInOutro = PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetMap_DuanWu.aeComp_FSTranInOutro, _pointMid, 0);
			_sprite_FSTransInOutro.GetAEComp().ReplaceLayerWithPhantomSprite(2, _sprites_FSWonFont[0], true);

			_sprite_FSTransInCelebration = _assetMap_DuanWu.GetFSTransInCelebrationAnimation();

			i = 0;
			for (i = 0; i < 4; i++)
			{
				// Four slots, indexed later by 1-based reel ID minus 1.
				_sprites_Anticipation_Reel[i] = _assetMap_DuanWu.GetWildReelMultiperAnticipation();
			}

			_sprite_LastFS						= PhantomSpriteFactory.CreateTextureSprite(_assetMap_DuanWu.texture_LastFS, _assetMap_DuanWu.coordLoader_DuanWu.GetRect(17).Center(), 0.0f);
			_sprite_FSRemaining					= PhantomSpriteFactory.CreateTextureSprite(_assetMap_DuanWu.texture_FSRemaining, _assetMap_DuanWu.coordLoader_DuanWu.GetRect(17).Center(), 0.0f);
			
			_sprite_BonusReelsInPlay			= PhantomSpriteFactory.CreateTextureSprite(_assetMap_DuanWu.texture_BonusReelInPlay, _assetMap_DuanWu.coordLoader_DuanWu.GetRect(16).Center(), 0.0f);
			_sprite_NumberOfFSCount				= PhantomSpriteFactory.CreateFontSprite(_assetMap_DuanWu.font_FreeSpin, _assetMap_DuanWu.coordLoader_DuanWu.GetRect(19).Center(), 0.0f, string.Empty, 1.0f);

			_sprite_NumberOfFSCount.SetTextOrientation(iTextOrientation);

			_sprite_FSTallyYouWon				= _assetMap_DuanWu.GetFreeSpinOutro();
			_sprite_FSFireworksParticals		= _assetMap_DuanWu.GetFSTransInOutParticleSprite();
		}

		/// <summary>
		/// Reel set 0 is the base game and 1 the free game; GetAppropriateReelSetID and both
		/// calibrate methods rely on these IDs.
		/// </summary>
		protected override void InitReelSets()
		{
			base.InitReelSets();
			InitReelSet(0, m_iBetPerLine, this.symbols_Main, pPaylineConfigData.GetPaylineShapes(), pPaylineConfigData.GetPaylineColors(), (this.mathModel as DuanWuMathModel).GetReelProbsForSet(0));
			InitReelSet(1, m_iBetPerLine, this.symbols_Free, pPaylineConfigData.GetPaylineShapes(), pPaylineConfigData.GetPaylineColors(), (this.mathModel as DuanWuMathModel).GetReelProbsForSet(1));
		}

		/// <summary>
		/// After the base call, builds a game reel set wired to this class's landing, bounce and
		/// multiplier callbacks, with five reels whose strips come from reelProbs[reel]. The 4
		/// passed per reel matches the rows 1 to 4 scanned elsewhere. Only the base set starts
		/// active, visible and broadcasting line info; CalibrateReelSets and CalibrateNormalSpins
		/// swap these later.
		/// </summary>
		protected override void InitReelSet(int iReelSetID, long betPerLine, HydraSymbol[] symbols, int[][] paylines, PhantomColor[] paylineColors, int[][] reelProbs)
		{
			base.InitReelSet(iReelSetID, betPerLine, symbols, paylines, paylineColors, reelProbs);

			int j;
			bool isBaseSet = iReelSetID == 0;
			HydraReelSet ourReelSet = new HydraReelSet(ShowAsCash);
			ourReelSet.AttachHandleReelLandedEventDelegate(new HydraReelSet.DelegateHandleReelLandedEvent(this.HandleReelLandedEvent));
			ourReelSet.AttachOnBounceFinishedDelegate(new HydraReelSet.DelegateOnBounceFinished(this.HandleReelBounceFinished));
			ourReelSet.AttachGetMultiplierForPayoutDelegate(new HydraReelSet.DelegateGetMultiplierForPayout(this.GetMultiplierForPayout));

			ourReelSet.AttachPaylineRenderer(GetPaylineRenderer(iReelSetID));
			ourReelSet.AttachPaylineShapes(paylines);

			ourReelSet.SetReelSetID(iReelSetID);
			ourReelSet.SetBetPerLine(betPerLine);
			ourReelSet.SetPaylinesBetCount(m_iPaylinesBetCount);

			// brings payline animations into lockstep across reel sets.  think: big wins across freespins transitions.
			ourReelSet.SetUseConstantPaylineCycleRate(false);

			for (j = 0; j < 5; j++)
			{
				DuanWuSlotReel pReel = new DuanWuSlotReel(j, symbols, reelProbs[j], 4, GetRectForReel(iReelSetID, j), true, this);
				// The secondary clip keeps the reel's own y and height but spans the full 0 to 1
				// width.
				pReel.SetSecondaryClipRect(new PhantomRect(0, GetRectForReel(iReelSetID, j).y, 1, GetRectForReel(iReelSetID, j).h));

				ourReelSet.Add(pReel);
			}

			ourReelSet.SetIsActive(isBaseSet);
			ourReelSet.SetIsVisible(isBaseSet);
			ourReelSet.SetDoBroadcastLineInfo(isBaseSet);
			ourReelSet.Init();

			pListReelSets.Add(ourReelSet);
		}

		//* This change is made for split base and freegames reelsets
		private HydraPaylineRenderer GetPaylineRenderer(int iSetID)
		{
			return this.paylineRenderer as HydraPaylineRenderer;
		}

		/// <summary>
		/// Sets up the game's celebration manager. The two arrays are paired by position, twelve
		/// entries each, a win threshold beside its count-up duration. One coin spray is attached
		/// at levels 1, 2 and 3 with thresholds 20, 30 and 50.
		/// </summary>
		public override void InitCelebrations()
		{
			base.InitCelebrations();
			int[] winAmounts = new int[]
			{
				0, 
				25, 
				41, 
				97, 
				161, 
				241, 
				520, 
				1250, 
				1500, 
				1800,
				2500, 
				10000000
			};
			float[] countupDurations = new float[]
			{
				600f, 
				1580f, 
				4617f, 
				8800f, 
				12000f, 
				15570f, 
				19300, 
				24380, 
				36867, 
				43354,
				40000, 
				108000f
			};

			pSlotCelebrationManager = new DuanWuCelebrations(ShowAsCash, _assetMap_DuanWu.GetFireWorksParticle(), _assetMap_DuanWu.GetRubyParticle());
			pSlotCelebrationManager.InitBaseSamples(_assetMap_DuanWu.samples_CreditRack, _assetMap_DuanWu.samples_Stingers);
			pSlotCelebrationManager.InitFreeSpinSamples(_assetMap_DuanWu.sample_QSDW_FG_Loop,_assetMap_DuanWu.sample_QSDW_FG_CR_Sync, _assetMap_DuanWu.sample_QSDW_FG_CR_Stop);
			pSlotCelebrationManager.SetWinAmountsAndCountupDurations(winAmounts, countupDurations);
			pSlotCelebrationManager.SetPlayTrailingAudioForBangups(true);

			PhantomParticleSystem pParticleSystem = _assetMap_DuanWu.particle_CoinSpray;
			pSlotCelebrationManager.AddMainParticleSystem(pParticleSystem, 1);
			pSlotCelebrationManager.SetThreshold(1, 20f);
			pSlotCelebrationManager.AddMainParticleSystem(pParticleSystem, 2);
			pSlotCelebrationManager.SetThreshold(2, 30f);
			(pSlotCelebrationManager as DuanWuCelebrations).AddMainParticleSystem(pParticleSystem, 3);
			pSlotCelebrationManager.SetThreshold(3, 50f);
		}

		/// <summary>
		/// Registers four infotext slots, all with the same placeholder sprite. ShowInfotext and
		/// HideInfotext then fade _sprites_LogoInfoTextIntro at the slot index in place of that
		/// sprite.
		/// </summary>
		public override void InitInfotexts()
		{
			base.InitInfotexts();
			int i;
			PhantomSprite pSprite = new PhantomSprite();

			//
			// QUEUED INFOTEXT 
			//
			_spriteInfoText_Base = new SpecialEventInfotext(1, 12, 1569076);
			for (i = 0; i < 4; i++)
			{
				this._spriteInfoText_Base.AddInfotextSpriteAndTransitionDelegates(pSprite, new HydraInfotext.TransitionDelegate(this.ShowInfotext), new HydraInfotext.TransitionDelegate(this.HideInfotext));
			}
		}

		//
		// Winning Animation for Jackpots and Regular winning paylines
		//
		public void StopWinnerAnim()
		{
			_infoTextManager.StopWinnerInfoTextAnimation();
		}

		public override void RemoveSlotEventListeners()
		{
			base.RemoveSlotEventListeners();
			_spriteInfoText_Base.RemoveSlotEventListeners();
		}

		/// <summary>
		/// Runs at the start of each spin, before any reel lands, so both landing counters begin at
		/// 0 and precog is cleared. Leftover bonus sprites are stopped and every symbol fades back
		/// to full over 500 ms.
		/// </summary>
		protected override void ResetSpinBasedVariables()
		{
			base.ResetSpinBasedVariables();
			this.iNumberOfScatterLanded = 0;
			this.iNumberOfJadeCaseLanded = 0;
			this.isDoingPrecog = false;

			StopBonusHitAnimation();
			GetAllSymbolsFromReelSet(1f, this.Time, 500f);
			_infoTextManager.ResetInfoText();

			// In free spins a count of 0 marks the last spin: the last-spin label is shown and the
			// count and remaining labels are hidden. Otherwise the count text is refreshed.
			if (this.IsDoingFreeSpins)
			{
				if (this.m_iNumberOfFreeSpins == 0)
				{
					this._sprite_LastFS.SetFadeLevel(1.0f);
					this._sprite_NumberOfFSCount.SetFadeLevel(0.0f);
					this._sprite_FSRemaining.SetFadeLevel(0.0f);
				}
				else
				{
					this._sprite_NumberOfFSCount.SetText(this.m_iNumberOfFreeSpins.ToString());
				}
			}
		}

		/// <summary>
		/// Symbol fades are forced to 1 and the landing sprites stopped before the base skill stop
		/// runs, so symbols hidden under a landing effect reappear. A running precog is cut and its
		/// sound faded over 2000 ms, and any spin-up anticipation sound still playing fades over
		/// 500 ms.
		/// </summary>
		public override void DoSkillStop()
		{
			GetAllSymbolsFromReelSetDirect();
			StopSymbolAnimations();

			base.DoSkillStop();
			if (isDoingPrecog)
			{
				this._sprite_BabyPreCog.ClearActionsQueue();
				this._sprite_BabyPreCog.SetFadeLevel(0.0f);
				this._sprite_BabyPreCog.QueueStopAnimation(this.Time);
				this._sprite_Sound.QueueFadeOutSound(this.Time, 2000, this._assetMap_DuanWu.sample_QSDW_BG_Precog, false);
			}

			if (_assetMap_DuanWu.sample_QSDW_BG_PFAnt_Spinup.IsPlaying())
				this._sprite_Sound.QueueFadeOutSound(this.Time, 500, this._assetMap_DuanWu.sample_QSDW_BG_PFAnt_Spinup, false);
			if (_assetMap_DuanWu.sample_QSDW_BG_FGAnt_Spinup.IsPlaying())
				this._sprite_Sound.QueueFadeOutSound(this.Time, 500, this._assetMap_DuanWu.sample_QSDW_BG_FGAnt_Spinup, false);

			_infoTextManager.ResetInfoText();
		}

		/// <summary>
		/// Resolves a spin without animation. It optionally broadcasts the spin start, spins and
		/// runs SetupPostSpinVariables, then calls each active set's landed and bounce handlers
		/// reel by reel in order, so the landing counters build up as in a normal spin.
		/// </summary>
		public override void InstaSpinReels(bool bBroadcastSpinStarted)
		{
			if (bBroadcastSpinStarted)
			{
				// The free-spin flag sent here is also set for spins that were not paid for.
				SlotEventDispatcher.Broadcast(new SlotEventSpinStarted(this.m_iPaylinesBetCount, this.m_iNumberOfPaylines, this.m_iBetPerLine, this.m_iMaxBetPerLine, this.GetTotalBetAmount(true), this.GetMaxTotalBetAmount(true), this.IsDoingFreeSpins || !this.PaidForSpin(), this.GetTotalFeatureBet(), this.m_iLinesPerBet));
			}
			this.SpinActiveReels();
			this.SetupPostSpinVariables();
			for (int i = 0; i < this.pListReelSets.Size(); i++)
			{
				if (this.pListReelSets[i].GetIsActive())
				{
					for (int j = 0; j < this.pListReelSets[i].GetNumberOfReels(); j++)
					{
						this.pListReelSets[i].GetReel(j).InstaSpinHandleReelLandedEvent(j);
						this.pListReelSets[i].HandleReelLandedEvent(j);
						this.pListReelSets[i].OnBounceFinished(j);
					}
				}
			}
		}

		/// <summary>
		/// Jade-case effects run when a reel's bounce finishes, only in the base game and never
		/// during a skill stop.
		/// </summary>
		private void HandleReelBounceFinished(int iReelSetID, int iReelID)
		{
			if (!this.IsDoingFreeSpins && !m_bDoingSkillStop)
			{
				this.PlayJadeCaseSymbolAnimations(iReelSetID, iReelID);
			}
		}

		/// <summary>
		/// Per-reel landing handler. It counts scatter coins on the landed reel, plays the coin or
		/// plain stop sounds, and fires the triggered animation when the last reel lands with 3 or
		/// more coins. It then stops the next reel after the delay from DoesAnticipationPossible;
		/// reel 4 stops no further reel.
		/// </summary>
		public override void HandleReelLandedEvent(int iReelSetID, int iReelID)
		{
			base.HandleReelLandedEvent(iReelSetID, iReelID);

			HydraReelSet pSet;

			pSet = GetReelSet(GetAppropriateReelSetID());

			bool bLastReel = iReelID == 4;
			HandleCoinScatterSymbolLanded(iReelSetID, iReelID);

			//
			// Bonus State of the Coin
			//
			if (!this.IsDoingFreeSpins)
			{
				if (!m_bDoingSkillStop)
				{
					PlayBonusAnimations(iReelSetID, iReelID);
				}
				else
				{
					this._assetMap_DuanWu.sample_ReelStop.Play();
				}
				//*
				//*	showing payout of the felwa triggered animation
				//*
				if (this.iNumberOfScatterLanded > 2 && iReelID == 4)
				{
					// More than 2 coins once reel 4 lands is the same 3-coin condition that queues
					// free spins.
					PlayBonusTriggeredAnimation();
				}
			}
			//
			// Freespins will force a wildreel to be anticipated 
			// and this will play a un/anticipation sound
			//
			else
			{
				if (iReelID == this.iWildReelToAnticipate)
				{
					this._assetMap_DuanWu.sample_QSDW_FG_WildReel_Stop.Play();
				}
				else
				{
					this._assetMap_DuanWu.sample_ReelStop.Play();
				}
			}

			if (!bLastReel)
			{
				// Example: coins on reels 0 and 1 make the count 2 when reel 1 lands, so reel 2
				// stops 1500 ms later instead of 150.
				fDefaultReelStopDelay = this.DoesAnticipationPossible(iReelID);
				pSet.StopReel(iReelID + 1, fDefaultReelStopDelay);
			}
		}

		/// <summary>
		/// Chooses the gap before the next reel stops. It is 1500 ms once 2 or more scatter coins
		/// have landed, otherwise 2000 ms when exactly 2 jade cases are counted as reel 3 lands,
		/// otherwise 150 ms. The scatter rule wins when both hold.
		/// </summary>
		private float DoesAnticipationPossible(int iReelID)
		{
			float reelStopInMiliSec = 150;

			if (iNumberOfScatterLanded >= 2)
				reelStopInMiliSec = 1500;
			else if (iNumberOfJadeCaseLanded == 2 && iReelID == 3)
				reelStopInMiliSec = 2000;

			return reelStopInMiliSec;
		}
		protected override void HandleShowWinningLine(SlotEvent e)
		{
			base.HandleShowWinningLine(e);
		}

		/// <summary>
		/// Runs once the spin result is set and before reel 0 is told to stop, so the jackpot check
		/// and symbol counts read the final layout. In the base game, a precog outcome for the
		/// count of symbol 13 delays reel 0 to 6600 ms.
		/// </summary>
		public override void SetupPostSpinVariables()
		{
			base.SetupPostSpinVariables();
			//
			// CHECK EVERY REELS FOR FELWA
			// CHECK EVERY REELS FOR PICKEM
			//
			// DO THIS CHECK BEFORE STOPPING!
			//

			HydraReelSet pSet = this.GetAppropriateReelSet();
			bShouldTriggerJackpot = ContainsWinningJackpotLines();
			int iPickSymbolCount = GetSymbolsLanded(13, pSet);

			if ( (this.mathModel as DuanWuMathModel).IsPreCog( iPickSymbolCount ) && !IsDoingFreeSpins)
			{
				this.isDoingPrecog = true;
				this.PlayPrecogVideo();
				pSet.GetReel(0).Stop(6600);
			}
			else
			{
				pSet.GetReel(0).Stop(fDefaultReelStopDelay);
			}

			// In free spins the previous anticipation sprite is reset, this spin's wild reel is
			// read from the math model and marked, and reel 0 is given a 2210 ms stop.
			if (this.IsDoingFreeSpins)
			{
				this.FadeOutAnticipation(this.Time, iLastAnticipatedReel);
				iWildReelToAnticipate = (this.mathModel as DuanWuMathModel)._iReplacedReel;
				this.DoAnticipationOnReel(iWildReelToAnticipate);
				pSet.GetReel(0).Stop(2210);
			}
		}

		/// <summary>
		/// Scans the visible rows of the last reel for symbol 12. For each payline ending on that
		/// row, it counts reel 0 plus each following reel that shows reel 0's symbol or wild 0,
		/// stopping at the first other symbol; the +1 adds the last reel. Example: a line on rows
		/// 2,1,1,1,3 showing 7,7,0,7,12 counts 4, plus 1 is 5, so the method returns true.
		/// </summary>
		bool ContainsWinningJackpotLines()
		{
			HydraReelSet pSet = this.GetAppropriateReelSet();


			int[][] _payShapes = pPaylineConfigData.GetPaylineShapes();
			int iReelID;
			int iSymbolType, iSymbolTypeLeftReel;
			int iLeftCount = 0;

			// k stays fixed on the last reel; only j walks its rows.
			for (int k = pSet.GetNumberOfReels() - 1, j = 1; j <= pSet.GetNumberOfVisibleRowsForReel(k); j++)
			{
				iSymbolType = pSet.GetSymbolImageIndex(k, j);

				if (iSymbolType == 12)
				{
					for (int i = 0; i < _payShapes.Length; i++)
					{
						if (_payShapes[i][k] == j)
						{
							iLeftCount = 1;
							iSymbolType = pSet.GetSymbolImageIndex(0, _payShapes[i][0]);
							for (iReelID = 1; iReelID < k; iReelID++)
							{
								iSymbolTypeLeftReel = pSet.GetSymbolImageIndex(iReelID, _payShapes[i][iReelID]);

								if (iSymbolType == iSymbolTypeLeftReel || iSymbolTypeLeftReel == 0)
								{
									iLeftCount++;
								}
								else
								{
									break;
								}
							}

							if ((iLeftCount + 1) >= 5)
							{
								return true;
							}
						}
					}
				}
			}

			return false;
		}
		protected override void PostSpinCleanup()
		{
			base.PostSpinCleanup();
			this._infoTextManager.HandleSwitchInfotextSet();
		}

		/// <summary>
		/// The height of rect 1 serves as the dashboard's top y coordinate.
		/// </summary>
		public override float GetYCoordForTheTopOfDashboard()
		{
			return _assetMap_DuanWu.coordLoader_DuanWu.GetRect(1).h;
		}

		/// <summary>
		/// Queues rounds in this order: jackpot, pickem (base game only), then the free-spin entry
		/// followed by the free spins. The scatter test is not limited to the base game, so three
		/// coins during free spins also queue them.
		/// </summary>
		protected override void AddPrePayBonusRoundsToQueue(PhantomArrayList<BonusInformation> theQueue)
		{
			base.AddPrePayBonusRoundsToQueue(theQueue);

			//*
			//* Jackpot Bonus Round
			//*
			if (bShouldTriggerJackpot)
			{
				AddJackpotBonusToQueue(theQueue);
			}

			//*
			//* Pickem bonus Round
			//*
			if (!IsDoingFreeSpins && ShouldPickemBonusTrigger())
			{
				AddPickemBonusToQueue(theQueue);
			}

			//*
			//* Freespins Bonus Round
			//*
			if (iNumberOfScatterLanded >= 3)
			{
				AddFreeSpinTransInBonusToQueue(theQueue);
				AddFreeSpinsBonusToQueue(theQueue);
			}
		}

		/// <summary>
		/// The tally is queued after the pay of the free spin that leaves the count at zero.
		/// </summary>
		protected override void AddPostPayBonusRoundsToQueue(PhantomArrayList<BonusInformation> theQueue)
		{
			base.AddPostPayBonusRoundsToQueue(theQueue);

			//*
			//*	Freespins tally
			//*
			if ( IsDoingFreeSpins && m_iNumberOfFreeSpins == 0)
			{
				AddTallyBonusToQueue(theQueue);
			}
		}
		//*
		//*	P I C K E M
		//*
		void AddPickemBonusToQueue(PhantomArrayList<BonusInformation> theQueue)
		{
			// Pickem round, ID 4: every pickem symbol on the base set becomes a symbol of
			// interest, and because payline info is on, the line is added to that set.
			_bonusInformation_pickemBonus.eTaskType = BonusRoundTasks.BONUS;
			_bonusInformation_pickemBonus.iUniqueID = 4;
			_bonusInformation_pickemBonus.fTimeToShowTriggered = 0f;
			_bonusInformation_pickemBonus.fTimeToTransitionOutOf = 0f;
			_bonusInformation_pickemBonus.bNeedsToShowPaylineInfo = true;
			_bonusInformation_pickemBonus.line.winningLineType = WinningLineTypes.SPECIFIC_SYMBOLS;
			SetWinningLinesForBonusOrPickem(_bonusInformation_pickemBonus, GetReelSet(0), true);

			AddBonusToQueue(_bonusInformation_pickemBonus, theQueue);
		}

		//*
		//*	J A C K P O T 
		//*
		// Add to queue
		void AddJackpotBonusToQueue(PhantomArrayList<BonusInformation> theQueue)
		{
			// Jackpot round, ID 1: collects the scatter coins as symbols of interest, but with
			// payline info off no line is added here; InitJackpotBonus adds its own summary line.
			_bonusInformation_JackpotWinnerBonus.bHideHUDItems = false;
			_bonusInformation_JackpotWinnerBonus.bNeedsToShowPaylineInfo = false;
			_bonusInformation_JackpotWinnerBonus.bNeedToShowTriggeredText = false;
			_bonusInformation_JackpotWinnerBonus.m_bUsePayoutTaskQueue = true;
			_bonusInformation_JackpotWinnerBonus.fTimeToShowTriggered = 0f;
			_bonusInformation_JackpotWinnerBonus.fTimeToTransitionOutOf = 0f;
			_bonusInformation_JackpotWinnerBonus.eTaskType = BonusRoundTasks.BONUS;
			_bonusInformation_JackpotWinnerBonus.iUniqueID = 1;
			SetWinningLinesForBonusOrPickem(_bonusInformation_JackpotWinnerBonus, GetAppropriateReelSet(), false);
			AddBonusToQueue(_bonusInformation_JackpotWinnerBonus, theQueue);
		}

		//*
		//*	F R E E - S P I N S
		//*
		// Add to queue
		void AddFreeSpinTransInBonusToQueue(PhantomArrayList<BonusInformation> theQueue)
		{
			// Free-spin entry, ID 2, allowing 3100 ms for the triggered text.
			transInBonus.bNeedsToShowPaylineInfo = false;
			transInBonus.bNeedToShowTriggeredText = true;
			transInBonus.eTaskType = BonusRoundTasks.BONUS;
			transInBonus.fTimeToShowTriggered = 3100;
			transInBonus.fTimeToTransitionOutOf = 0;
			transInBonus.iUniqueID = 2;
			AddBonusToQueue(transInBonus, theQueue);
		}
		// Add to queue
		void AddFreeSpinsBonusToQueue(PhantomArrayList<BonusInformation> theQueue)
		{
			// Free-spin round, ID 0, with the spin count the math model gives for the landed
			// scatter count; its line collects the base set's coins and is added there before its
			// type becomes BONUS.
			freeSpins.bNeedsToShowPaylineInfo	= true;
			freeSpins.bNeedToShowTriggeredText	= true;

			freeSpins.eTaskType					= BonusRoundTasks.FREE_SPINS;
			freeSpins.fTimeToShowTriggered		= 800;
			freeSpins.fTimeToTransitionOutOf	= 0;
			freeSpins.iFreeSpinCount			= GetNumberOfFreeSpins();
			freeSpins.iUniqueID					= 0;
			freeSpins.m_bUsePayoutTaskQueue		= true;

			SetWinningLinesForBonusOrPickem(freeSpins, GetReelSet(0), false);
			freeSpins.line.winningLineType		= WinningLineTypes.BONUS;
			AddBonusToQueue(this.freeSpins, theQueue);
		}

		//*
		//*	T A L L Y - B O N U S
		//*
		// Add to queue
		void AddTallyBonusToQueue(PhantomArrayList<BonusInformation> theQueue)
		{
			// Tally round, ID 3, shown with no triggered text, remaining text or payline.
			tallyBonus.bNeedToShowTriggeredText		= false;
			tallyBonus.bNeedToShowFreeSpinsRemainText = false;
			tallyBonus.bNeedsToShowPaylineInfo		= false;
			tallyBonus.iUniqueID					= 3;
			tallyBonus.eTaskType					= BonusRoundTasks.BONUS;
			tallyBonus.fTimeToShowTriggered			= 0;
			tallyBonus.fTimeToTransitionOutOf		= 0;

			AddBonusToQueue(this.tallyBonus, theQueue);
		}

		// Add to queue
		private void SetWinningLinesForBonusOrPickem(BonusInformation pBonusInfo, HydraReelSet pSet, bool bIsThisForPickem)
		{
			// Scans every visible row of each reel for pickem symbols when bIsThisForPickem,
			// otherwise for scatter coins, recording each match on the bonus line and counting
			// them. A pickem line takes the current _lPickemWinAmount as its credits. The line is
			// added to the set only when the round asks to show payline info.
			int iRow = 0;
			int iReel = 0;

			PhantomArrayList<HydraSymbol> _hydraSymbols = new PhantomArrayList<HydraSymbol>();
			HydraSymbol pHydraSymbol;
			bool isTrue = false;

			for (iReel = 0; iReel < pSet.GetNumberOfReels(); iReel++)
			{
				for (iRow = 1; iRow <= pSet.GetNumberOfVisibleRowsForReel(iReel); iRow++)
				{
					pHydraSymbol = pSet.GetHydraSymbolImage(iReel, iRow);

					isTrue = bIsThisForPickem ? IsPickemSymbol(pHydraSymbol.GetIndex()): IsBonusSymbol(pHydraSymbol.GetIndex());

					if ( isTrue )
					{
						pBonusInfo.line.AddSymbolOfInterest(iReel, iRow);
						pBonusInfo.line.SetWinningHydraSymbol(pHydraSymbol);

						_hydraSymbols.Add(pHydraSymbol);
					}
				}
			}

			pBonusInfo.line.winningSymbolCount = _hydraSymbols.Size();
			pBonusInfo.line.SetSymbolsInPayline(_hydraSymbols);
			pBonusInfo.line.iReelSet = pSet.GetReelSetID();

			if (bIsThisForPickem)
				pBonusInfo.line.creditsWon =_lPickemWinAmount;

			if (pBonusInfo.bNeedsToShowPaylineInfo)
			{
				pSet.AddWinningLine(pBonusInfo.line);
			}
		}

		/// <summary>
		/// Starts the round whose unique ID is current; ID 0, the free spins, has no case here.
		/// </summary>
		public override void InitBonus()
		{
			switch (GetCurrentBonusID())
			{
				case 1:
					InitJackpotBonus();
					break;
				case 4:
					InitPickemBonus();
					break;
				case 2:
					InitFSTransInBonus();
					break;
				case 3:
					InitTallyBonus();
					break;
			}
		}

		/// <summary>
		/// Advances the current round each frame; each Update method calls CheckPayoutStatus once
		/// its round is over.
		/// </summary>
		public override void UpdateBonus()
		{
			switch (GetCurrentBonusID())
			{
				case 1:
					UpdateJackpotBonus();
					break;
				case 4:
					UpdatePickemBonus();
					break;
				case 2:
					UpdateFSTransInBonus();
					break;
				case 3:
					UpdateTallyBonus();
					break;
			}
		}

		//*
		//*	P I C K E M 
		//*
		void InitPickemBonus()
		{
			// Sets up a pickem round. The math model prepares prizes, and each pickem rect becomes
			// a button whose event ID is its list index. The first prize in the model's list fixes
			// the win: a total bet of 50 and a prize value of 10 give 500, added to the bonus win
			// here, before any pick is made.
			int i = 0;
			HydraPhantomButtonPalette buttonPalette = new HydraPhantomButtonPalette();
			HydraPhantomButton button;
			HydraReelSet reelSet = GetReelSet(0);

			(this.mathModel as DuanWuMathModel).SetupPickBonus();
			SetupSymbolPickemRects(reelSet);

			for ( i = 0; i < _rects_SymbolPickem.Count; i++)
			{
				button = new HydraPhantomButton(_rects_SymbolPickem[i], _rects_SymbolPickem[i].Center());

				button.SetEventID(i);
				buttonPalette.AddButton(button, false);
			}

			_pickemPrizeList_PickemPrizes.Clear();

			_pickemPrizeList_PickemPrizes = (this.mathModel as DuanWuMathModel).ppplPickBonusPrizes;

			PhantomPickemPrizeList pList = _pickemPrizeList_PickemPrizes;
			PhantomPickemPrize pPrize = pList.GetNext();

			_lPickemWinAmount = this.GetTotalBetAmount(false) * pPrize.iPrizeValue;
			_lPickemPrizeValue = pPrize.iPrizeValue;

			if (_mediaController_Pickem == null)
			{
				_mediaController_Pickem = new DuanWuPickemMediaController(_assetMap_DuanWu, _rects_SymbolPickem, reelSet, _slotSymbolPositions_SymbolPickem, this._sprite_BlackBackground);
			}
			(_mediaController_Pickem as DuanWuPickemMediaController).PickemPrizeList = pList;
			(_mediaController_Pickem as DuanWuPickemMediaController).PickemPrize = pPrize;

			_pickemBonus_Pickem = new HydraPickemBonus(_mediaController_Pickem, buttonPalette, bInstaSpinsEnabled, bInstaSpinsEnabled);
			m_i64BonusWinAmount += this._lPickemWinAmount;
		}

		/// <summary>
		/// Drives the pickem object until it reports finished, then returns to the payout flow.
		/// </summary>
		void UpdatePickemBonus()
		{
			_pickemBonus_Pickem.UpdateBonus();

			if (_pickemBonus_Pickem.IsFinished())
			{
				CheckPayoutStatus();
			}
		}

		//*
		//*	J A C K P O T 
		//*
		// Init State for Jackpot
		protected void InitJackpotBonus()
		{
			// Keeps the active set's dummy paylines that have 5 winning symbols ending in 12. Each
			// is priced by GetWinningJackpots from two facts: whether positions 1 to 3 hold a
			// wild, and whether position 0 is 6 to 11. The award is the model's jackpot bonus for
			// that index times bet per line; e.g. a bonus of 100 at 25 per line adds 2500.
			float fTime = this.Time;

			int iPaytableIndex;
			bool bHasWild;

			HydraReelSet pSet = GetAppropriateReelSet();

			PhantomArrayList<WinningLineInfo> _AllJackpotPayline;
			_AllJackpotPayline = pSet.GetDummyPaylines(this.GetTotalBetAmount(false), m_iBetPerLine, this.IsDoingFreeSpins);

			int i = 0;
			for (; i < _AllJackpotPayline.Count; i++)
			{	
				WinningLineInfo _theJackpotPayline = _AllJackpotPayline.At(i);

				if (_theJackpotPayline.winningSymbolCount == 5 && _theJackpotPayline.GetSymbolsInPayline().At(4).GetIndex() == 12)
				{
					bHasWild = false;
					for (int j = 1; j < _theJackpotPayline.winningSymbolCount - 1; j++)
					{
						if (_theJackpotPayline.GetSymbolsInPayline().At(j).SymbolIsWild())
						{
							bHasWild = true;
							break;
						}
					}

					iPaytableIndex = this.GetWinningJackpots(bHasWild, IsRoyalSymbolExitsInWinningLine(_theJackpotPayline.GetSymbolsInPayline().At(0).GetIndex()));
					list_AllWinninglines.Add(_AllJackpotPayline.At(i));
					list_JackpotWinner.Add(iPaytableIndex);

					m_i64BonusWinAmount += (this.mathModel as DuanWuMathModel).GetJackpotBonus(iPaytableIndex) * this.m_iBetPerLine;
				}
			}

			_infoTextManager.TotalBetAmount = GetTotalBetAmount(true);

			// With insta spins in the base game, the bonus end is broadcast at once with the total
			// found.
			if (bInstaSpinsEnabled && !IsDoingFreeSpins)
			{
				SlotEventDispatcher.Broadcast(new SlotEventBonusEnded(this.m_i64BonusWinAmount, this.m_eCurrentDenomination, this.bDreamWorld, false, 1));
			}

			_bonusInformation_JackpotWinnerBonus.line.creditsWon = m_i64BonusWinAmount;
			_bonusInformation_JackpotWinnerBonus.line.text = "Jackpot Paid: " + HydraUtil.GetFormattedNumberStringFromPennies(m_i64BonusWinAmount, true, m_iBetPerLine >= 100, false, 1, ShowAsCash);
			pSet.AddWinningLine(_bonusInformation_JackpotWinnerBonus.line.Clone());

			this.iJackpotSubstate = 1;
			this._sprite_DummyTimer.QueueDummyAction(fTime, 1);
		}

		// Update State for Jackpot
		protected void UpdateJackpotBonus()
		{
			// Runs when the timer drains, on a mouse release or with insta spins. Each line passes
			// through substates 1, 2, 3, 2, 3, 2: show its info text, animate it, fade all symbols
			// back and wait 2000 ms, animate again, then stop it and move on. Two lines run that
			// cycle twice before substate 1 finds none left and moves to 4.
			if (_sprite_DummyTimer.ActionsComplete() || PhantomUtil.IsMouseButtonUp() || bInstaSpinsEnabled)
			{
				float fTime = Time;
				// Insta spins count as a release, so the first visit to substate 2 jumps straight
				// to cleanup.
				bool isMouseUp = PhantomUtil.IsMouseButtonUp() || bInstaSpinsEnabled;
				switch (iJackpotSubstate)
				{
					case 1:
						if (iPaylineCounter < list_AllWinninglines.Count)
						{
							_infoTextManager.QueueWinningInfoTexts(fTime, list_JackpotWinner[iPaylineCounter], iPaylineCounter, this.IsDoingFreeSpins);
							iJackpotSubstate = 2;
						}
						else
						{
							iJackpotSubstate = 4;
						}
						this._sprite_DummyTimer.QueueDummyAction(fTime, 0);
						break;
					case 2:
						if (idummyPaylineRepeaterCounter < 2)
						{
							if (this.paylineRenderer != null)
							{
								(paylineRenderer as HydraPaylineRenderer).Reset();
								(paylineRenderer as HydraPaylineRenderer).CreatePayline(list_AllWinninglines[iPaylineCounter]);
							}

							list_AllWinninglines[iPaylineCounter].SetAllWinningSymbolsToAnimate();
							// Every symbol dims to 25% from 200 ms while this line's own symbols
							// fade back to full, so only the jackpot line stands out.
							GetAllSymbolsFromReelSet(0.25f, fTime + 200, 350);

							PhantomArrayList<HydraSymbol> _symbolsOfJackpot = list_AllWinninglines[iPaylineCounter].GetSymbolsInPayline();

							foreach (HydraSymbol symbol in _symbolsOfJackpot)
							{
								symbol.pSprite_Controller.QueueFadeFromCurrent(fTime + 200, 1f, 350);
							}

							idummyPaylineRepeaterCounter++;
							this.iJackpotSubstate = 3;
							// Waits the line's longest symbol animation before substate 3.
							fTime += list_AllWinninglines[iPaylineCounter].GetLongestAnimationInPayline();
							this._sprite_DummyTimer.QueueDummyAction(fTime, 0);
						}
						else
						{
							list_AllWinninglines[iPaylineCounter].StopSymbolAnimations();
							iPaylineCounter += 1;
							idummyPaylineRepeaterCounter = 0;
							_sprite_DummyTimer.ClearActionsQueue();
							this.iJackpotSubstate = 1;
						}

						if( isMouseUp )
						{
							iJackpotSubstate = 4;
						}
						break;
					case 3:
						// GetAllSymbolsFromReelSet returns its fade duration, so the next step
						// waits 350 + 2000 ms.
						fTime += GetAllSymbolsFromReelSet(1, fTime, 350) + 2000;
						this.iJackpotSubstate = 2;
						this._sprite_DummyTimer.QueueDummyAction(fTime, 0);
						break;

					case 4:
						// Resets the cursor and lists for the next jackpot; RemoveWinningLines
						// drops the first five-symbol line from the active set.
						iPaylineCounter = 0;
						idummyPaylineRepeaterCounter = 0;
						list_JackpotWinner.Clear();
						list_AllWinninglines.Clear();
						RemoveWinningLines();
						_infoTextManager.ResetInfoText();
						CheckPayoutStatus();
						break;
				}
			}
		}

		void RemoveDummyWinningLines()
		{
			PhantomArrayList<WinningLineInfo> _WLines;
			_WLines = GetAppropriateReelSet().GetCurrentWinningLines();

			for( int i = 0; i < _WLines.Size(); i ++ )
			{
				if( _WLines.At(i).winningLineType != WinningLineTypes.SPECIFIC_SYMBOLS)
				{
					_WLines.RemoveAt(i);
				}
			}
		}

		// Init State for FSTransInIntro
		private void InitFSTransInBonus()
		{
			// Starts the free-spin entry: attaches the win font for the scatter count, fades the
			// intro in, plays the transition sound now and the looping wait music from 5000 ms.
			// The celebration starts at the intro length over 4.5 (a 9000 ms intro gives 2000 ms)
			// and the fireworks after the length of frames 0 to 60. The timer drains after the
			// whole intro.
			float fTime = Time;
			float fSceneDuration;
			this.StopBonusHitAnimation();
			FSTransInAttachLayers(iNumberOfScatterLanded);

			_sprite_FSTransInIntro.QueueFade(fTime, 0, 1, 0);
			_sprite_FSTransInIntro.StartAnimation();

			_sprite_Sound.QueuePlaySound(fTime, _assetMap_DuanWu.sample_QSDW_FG_TransIn);
			_sprite_Sound.QueuePlaySound(fTime + 5000, _assetMap_DuanWu.sample_QSDW_FG_WaitLoop, true);

			fSceneDuration = this._sprite_FSTransInIntro.GetAnimatingComposition().GetAnimationDuration();
			_sprite_FSTransInCelebration.ClearActionsQueue();
			_sprite_FSTransInCelebration.QueueFade(fTime + fSceneDuration / 4.5f, 0, 1, 0);
			_sprite_FSTransInCelebration.QueueStartAnimation(fTime + fSceneDuration / 4.5f);

			float fFireworksDelay = GetAnimationDurationGivenStartAndEndFrame(_sprite_FSTransInIntro, 0, 60);

			_sprite_FSFireworksParticals.QueueFade(fTime + fFireworksDelay, 0, 1, 0);
			_sprite_FSFireworksParticals.QueueStartAnimation(fTime + fFireworksDelay);
			
			iFSTansInSubstate = 0;
			_sprite_DummyTimer.QueueDummyAction(fTime, fSceneDuration);
		}

		/// <summary>
		/// Kills particles on the replacement sprites of layers 0 to 11, so the celebration
		/// composition must keep at least 12 layers, each with a replacement sprite.
		/// </summary>
		private void KillParticlesFSTransIn()
		{
			this._sprite_FSTransInCelebration.ClearActionsQueue();
			_sprite_FSTransInCelebration.GetAEComp().GetLayer(0).GetReplacementSprite().KillParticles();
			_sprite_FSTransInCelebration.GetAEComp().GetLayer(1).GetReplacementSprite().KillParticles();
			_sprite_FSTransInCelebration.GetAEComp().GetLayer(2).GetReplacementSprite().KillParticles();
			_sprite_FSTransInCelebration.GetAEComp().GetLayer(3).GetReplacementSprite().KillParticles();
			_sprite_FSTransInCelebration.GetAEComp().GetLayer(4).GetReplacementSprite().KillParticles();
			_sprite_FSTransInCelebration.GetAEComp().GetLayer(5).GetReplacementSprite().KillParticles();
			_sprite_FSTransInCelebration.GetAEComp().GetLayer(6).GetReplacementSprite().KillParticles();
			_sprite_FSTransInCelebration.GetAEComp().GetLayer(7).GetReplacementSprite().KillParticles();
			_sprite_FSTransInCelebration.GetAEComp().GetLayer(8).GetReplacementSprite().KillParticles();
			_sprite_FSTransInCelebration.GetAEComp().GetLayer(9).GetReplacementSprite().KillParticles();
			_sprite_FSTransInCelebration.GetAEComp().GetLayer(10).GetReplacementSprite().KillParticles();
			_sprite_FSTransInCelebration.GetAEComp().GetLayer(11).GetReplacementSprite().KillParticles();
		}
		// Update State for FSTransInIntro
		private void UpdateFSTransInBonus()
		{
			// Moves on only when the timer drains. 0 swaps the intro for the loop. 1 waits for a
			// tap or insta spins, then shows the free-game plate, stops the fireworks and swaps
			// the wait music for a touch sound. 2 plays the outro, switches to the free reel set
			// and shows the spin labels and music. 3 clears particles, restores symbols and ends
			// the round.
			bool isMouseUp = PhantomUtil.IsMouseButtonUp() || bInstaSpinsEnabled;

			if (_sprite_DummyTimer.ActionsComplete())
			{
				switch (iFSTansInSubstate)
				{
					case 0:
					{
						float fTime = this.Time;
						iFSTansInSubstate = 1;
						_sprite_FSTransInIntro.QueueFade(fTime, 1, 0, 0);
						_sprite_FSTransInIntro.StopAnimation();

						_sprite_FSTransInLoop.QueueFade(fTime, 0, 1, 0);
						_sprite_FSTransInLoop.StartAnimation();
						_sprite_DummyTimer.QueueDummyAction(fTime, 0);
						break;
					}
					case 1:

						// Once its queued start has run, the celebration is faded and stopped
						// while the loop waits.
						if(_sprite_FSTransInCelebration.ActionsComplete())
						{
							_sprite_FSTransInCelebration.QueueFade(Time, 1, 0, 0);
							_sprite_FSTransInCelebration.StopAnimation();
						}

						if( isMouseUp )
						{
							_sprite_FGReelPlate.SetFadeLevel(1f);
							_sprite_FGReelFrame.SetFadeLevel(1f);

							iFSTansInSubstate = 2;
							_sprite_FSFireworksParticals.SetFadeLevel(0);
							_sprite_FSFireworksParticals.StopAnimation();

							_sprite_Sound.QueueStopSound(this.Time, _assetMap_DuanWu.sample_QSDW_FG_WaitLoop, false);
							_sprite_Sound.QueuePlaySound(this.Time, _assetMap_DuanWu.sample_QSDW_FG_Touch);
							 _sprite_DummyTimer.QueueDummyAction(this.Time, 0);
						}
						break;
					case 2:
						{
							float fTime = this.Time;
							iFSTansInSubstate = 3;
							float fSceneDuration = _sprite_FSTransInOutro.GetAEComp().GetAnimationDuration();

							_sprite_FSTransInCelebration.SetFadeLevel(0);
							_sprite_FSTransInCelebration.ClearActionsQueue();
							_sprite_FSTransInCelebration.StopAnimation();
							_sprite_FSTransInCelebration.KillParticles();

							_sprite_FSTransInLoop.QueueFade(fTime, 1, 0, 0);
							_sprite_FSTransInLoop.StopAnimation();

							_sprite_FSTransInOutro.QueueFade(fTime, 0, 1, 0);
							_sprite_FSTransInOutro.StartAnimation();

							// Makes reel set 1 the active, visible one and randomises its reels.
							CalibrateReelSets(true);

							_sprite_BonusReelsInPlay.SetFadeLevel(1);
							_sprite_FSRemaining.SetFadeLevel(1);
							_sprite_NumberOfFSCount.SetFadeLevel(1);

							_sprite_NumberOfFSCount.SetText(this.m_iNumberOfFreeSpins.ToString());

							_sprite_Sound.ClearActionsQueue();
							_sprite_Sound.QueueStopSound(fTime, _assetMap_DuanWu.sample_QSDW_FG_WaitLoop);
							fTime += fSceneDuration;

							//
							// PLAY MUSIC HERE
							//
							pSlotCelebrationManager.StartFreeSpinMusic();

							fSceneDuration = GetAnimationDurationGivenStartAndEndFrame(this._sprite_FSTransInOutro, 0, 157);
							// The outro fades 500 ms after the timer drains at the end of its
							// length, so cleanup in substate 3 begins before that fade.
							_sprite_FSTransInOutro.QueueFade(fTime + 500, 1, 0, 0);
							_sprite_FSTransInOutro.QueueStopAnimation(fTime + 500);
							_sprite_DummyTimer.QueueDummyAction(fTime, 0);

							// The entry win is kept as an offset: UpdatePayingOutState subtracts
							// it from the counted free-spin value and InitTallyBonus adds it back.
							// Example: 3 coins with a bonus pay of 5 at a total bet of 100 add
							// 500.
							iFreeSpinWinOffset += GetFSEntryWin();
						}
						break;
					case 3:

						KillParticlesFSTransIn();
						GetAllSymbolsFromReelSet(1, this.Time, 0);
						CheckPayoutStatus();
						break;
				}
			}
		}

		// Init State for FSTransInOutro
		private void InitTallyBonus()
		{
			// Writes the free-spin win plus the entry offset to the credits font, stops the
			// free-spin music over 2000 ms and ends the payline cycle. The timer drains after 2800
			// ms, ending the round, while the tally and fireworks fade and stop a full tally
			// length after that.
			float fTime = this.Time;
			float fSceneDuration;
			fSceneDuration = _sprite_FSTallyYouWon.GetAEComp().GetAnimationDuration();
			this._sprite_LastFS.SetFadeLevel(0.0f);
			_sprite_FSTallyYouWon.QueueFade( fTime, 0, 1, 0);
			_sprite_FSTallyYouWon.QueueStartAnimation(fTime);

			float fFireworksDelay = GetAnimationDurationGivenStartAndEndFrame(_sprite_FSTallyYouWon, 0, 90);
			_sprite_FSFireworksParticals.SetFadeLevel(1);
			_sprite_FSFireworksParticals.QueueStartAnimation(fTime + fFireworksDelay);

			_assetMap_DuanWu.sprite_CreditsFont.SetText(HydraUtil.GetFormattedNumberStringFromPennies(m_i64FreeSpinWinAmount + this.iFreeSpinWinOffset, true, m_iBetPerLine >= 100, false, 1, ShowAsCash));
			pSlotCelebrationManager.StopFreeSpinMusic( 2000 );

			_sprite_Sound.QueueStopSound(fTime, _assetMap_DuanWu.sample_QSDW_FG_Loop);
			_sprite_Sound.QueuePlaySound(fTime, _assetMap_DuanWu.sample_QSDW_FG_TransOut);

			GetReelSet(GetAppropriateReelSetID()).EndPaylineCycle();

			fTime += 2800;
			_sprite_DummyTimer.QueueDummyAction(fTime, 0);

			_sprite_FSTallyYouWon.QueueFade(fTime + fSceneDuration, 1, 0, 0);
			_sprite_FSTallyYouWon.QueueStopAnimation(fTime + fSceneDuration);

			//*
			//*	Fireword Particles kill
			//*
			_sprite_FSFireworksParticals.QueueStopAnimation(fTime + fSceneDuration);
			_sprite_FSFireworksParticals.QueueKillParticles(fTime + fSceneDuration);
		}
		// Update State for FSTransInOutro
		private void UpdateTallyBonus()
		{
			if (this._sprite_DummyTimer.ActionsComplete())
			{
				CheckPayoutStatus();
			}
		}

		/// <summary>
		/// Pickem buttons and media draw over the game layers whenever a pickem object exists.
		/// </summary>
		public override void RenderBonusRound()
		{
			this.RenderGameLayers();
			if (_pickemBonus_Pickem != null)
				_pickemBonus_Pickem.Draw();
		}

		/// <summary>
		/// The free-game plate and frame are always drawn; their fade level keeps them hidden in
		/// the base game.
		/// </summary>
		public override void RenderReelPlateLayer()
		{
			base.RenderReelPlateLayer();

			this._sprite_BGReelFrame.Draw();
			this._sprite_FGReelPlate.Draw();
			this._sprite_FGReelFrame.Draw();

			if (this.IsDoingFreeSpins)
			{
				this._sprite_BonusReelsInPlay.Draw();
				this._sprite_FSRemaining.Draw();
				this._sprite_NumberOfFSCount.Draw();
				this._sprite_LastFS.Draw();
			}
		}

		public override void RenderSymbolOverlayLayer()
		{
			base.RenderSymbolOverlayLayer();
			if (this.IsDoingFreeSpins)
			{
				this._assetMap_DuanWu.DrawArraysOfSprites(this._sprites_Anticipation_Reel);
			}
		}

		/// <summary>
		/// Scatter landing and triggered sprites are clipped to the reel-set mask. Everything after
		/// is drawn unclipped in order, so the transition and tally sprites sit on top.
		/// </summary>
		public override void RenderGameOverlay()
		{
			base.RenderGameOverlay();

			int i = 0;
			DrawUtils.AddClipRect(rect_ReelsetMask);
			for (; i < 5; i++)
			{
				this._sprites_BonusLanding[i].Draw();
				this._sprites_BonusTriggered[i].Draw();
			}
			DrawUtils.RemoveLastClipRectAdded();

			if (!IsDoingFreeSpins)
			{
				i = 0;
				for (; i < 4; i++)
				{
					this._sprites_LogoInfoTextIntro[i].Draw();
				}
			}
			this._infoTextManager.Draw();
			
			this._sprite_BabyPreCog.Draw();

			this._sprite_FSTransInIntro.Draw();
			this._sprite_FSTransInLoop.Draw();
			this._sprite_FSTransInCelebration.Draw();
			this._sprite_FSTransInOutro.Draw();
			this._sprite_FSTallyYouWon.Draw();
			this._sprite_FSFireworksParticals.Draw();
		}

		public override void UpdateReelPlateLayer()
		{
			base.UpdateReelPlateLayer();
			this._sprite_BGReelFrame.Update();
			this._sprite_FGReelPlate.Update();
			this._sprite_FGReelFrame.Update();
			this._sprite_BonusReelsInPlay.Update();
			this._sprite_FSRemaining.Update();
			this._sprite_NumberOfFSCount.Update();
			this._sprite_LastFS.Update();
		}

		public override void UpdateGame()
		{
			base.UpdateGame();
			this._infoTextManager.Update();

			if (_pickemBonus_Pickem != null)
				_pickemBonus_Pickem.Update();
		}

		public override void UpdateGameObjects()
		{
			base.UpdateGameObjects();
			_sprite_Sound.Update();
			_sprite_InfotextTimer.Update();
			_sprite_DummyTimer.Update();

			int i = 0;
			for (; i < 5; i++)
			{
				this._sprites_BonusLanding[i].Update();
				this._sprites_BonusTriggered[i].Update();
			}

			// Each drain re-arms the timer one second ahead and broadcasts the infotext event.
			if (_sprite_InfotextTimer.ActionsComplete())
			{
				_sprite_InfotextTimer.QueueDummyAction(this.Time + 1000f, 0);
				SlotEventDispatcher.Broadcast(_InfotextEvent);
			}
			this._spriteInfoText_Base.Update();

			// Logo infotexts update only in the base game, matching RenderGameOverlay, which draws
			// them only there.
			if (!IsDoingFreeSpins)
			{
				i = 0;
				for (; i < 4; i++)
				{
					this._sprites_LogoInfoTextIntro[i].Update();
				}
			}
			_sprite_BabyPreCog.Update();
			_sprite_FSTransInIntro.Update();
			_sprite_FSTransInLoop.Update();
			_sprite_FSTransInOutro.Update();
			_sprite_FSTransInCelebration.Update();
			_assetMap_DuanWu.UpdatesArrayOfSprites(_sprites_Anticipation_Reel);
			_sprite_FSTallyYouWon.Update();
			_sprite_FSFireworksParticals.Update();
		}

		protected override HydraPaychart GetNewHydraPaychart()
		{
			return new HydraOnDemandPaychart(this.SlotInfo.PaychartFolderName);
		}
		
		/// <summary>
		/// Builds an on-demand paychart from the slot's paychart folder and draws its glass in rect
		/// 2.
		/// </summary>
		public override void InitPaycharts()
		{
			this.m_pPaychartObject = GetNewHydraPaychart();
			m_pPaychartObject.SetPayglassDrawRect( this._assetMap_DuanWu.coordLoader_DuanWu.GetRect( 2 ) );
		}
		
		/// <summary>
		/// Each paychart navigation plays the shared click after the base handling.
		/// </summary>
		public override void HandleShowPaycharts(SlotEvent e)
		{
			base.HandleShowPaycharts(e);
			assetMap_HydraBase.pSample_ButtonClick.Play();
		}

		public override void HandleReturnToGamePaychart(SlotEvent e)
		{
			base.HandleReturnToGamePaychart(e);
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

		public override bool CollectablesEnabled()
		{
			return true;
		}

		/// <summary>
		/// Both reel sets report a bonus payout of 20; the third value is -1 for the base set and 0
		/// for the free set.
		/// </summary>
		protected override void SetupCollectablesInfo(CollectablesSlotInfo collectableInfo)
		{
			base.SetupCollectablesInfo(collectableInfo);
			int iMiscInfoBonusPayout = 20;
			collectableInfo.SetReelSetInfo(0, iMiscInfoBonusPayout, -1);
			collectableInfo.SetReelSetInfo(1, iMiscInfoBonusPayout, 0);
		}

		/// <summary>
		/// Adds the game's cheats. The free-spin cheat gets one stop per reel per set, chosen to
		/// land symbol 13. Custom buttons end free spins, force fixed layouts, force a layout of
		/// symbol 14 and cycle the wild reel; that last button's index is kept for relabelling.
		/// </summary>
		protected override void InitCheatWindow()
		{
			base.InitCheatWindow();
			int iReelSetID = 0;
			HydraReelSet pSet;

			int[][][] _layout = new int[pListReelSets.Size()][][];
			for (iReelSetID = 0; iReelSetID < pListReelSets.Size(); iReelSetID++)
			{
				pSet = this.GetReelSet(iReelSetID);
				_layout[iReelSetID] = new int[pSet.GetNumberOfReels()][];

				for (int iReelID = 0; iReelID < _layout[iReelSetID].Length; iReelID++)
				{
					_layout[iReelSetID][iReelID] = new int[1];
					_layout[iReelSetID][iReelID][0] = pSet.GetReel(iReelID).GetRandomReelStopForDesiredLandingSymbol(13);
				}
			}
			this.pCheatWindow.ActivateFreeSpinCheat(_layout);
			pCheatWindow.AddCustomCheat("Kill FS", new HydraPhantomButton.HandleButtonEvent(this.CheatKillFS), true);

			pCheatWindow.AddCustomCheat("Celebration 1", new HydraPhantomButton.HandleButtonEvent(this.TriggerCelebration1), true);
			pCheatWindow.AddCustomCheat("Celebration 2", new HydraPhantomButton.HandleButtonEvent(this.TriggerCelebration2), true);
			pCheatWindow.AddCustomCheat("Celebration 3", new HydraPhantomButton.HandleButtonEvent(this.TriggerCelebration3), true);
			pCheatWindow.AddCustomCheat("Maxi Jackpot", new HydraPhantomButton.HandleButtonEvent(this.MaxiJakpotTrigger), false);

			pCheatWindow.AddCustomCheat("Pickem ", new HydraPhantomButton.HandleButtonEvent((e) => { CheatSymbol(14); }), false);

			pCheatWindow.AddCustomCheat("Wild ReelID : ", new HydraPhantomButton.HandleButtonEvent(this.CheatPickemPrizeForFreeSpinOne), true);
			this.iCheat_WildReelButtonIdx = this.pCheatWindow.GetLastCustomButtonIndex();
			CheatRefreshButtons();
		}

		/// <summary>
		/// When any free spins remain, sets the remaining count to 1.
		/// </summary>
		private void CheatKillFS(ButtonEvent e)
		{
			if (FreeSpinsRemain())
			{
				int iFreeSpinsRemain = 1;
				SetNumberOfFreeSpins(iFreeSpinsRemain);
			}
		}


		/// <summary>
		/// For each reel of the active set, picks a stop that lands iSymbolId, moves the reel there
		/// and hands all stops to the set as cheat stops; the array holds 5 slots, one per reel.
		/// </summary>
		private void CheatSymbol(int iSymbolId)
		{
			int iReelID;
			int[][] _movingBlurReels = new int[5][];

			HydraReelSet pSet = GetReelSet(GetAppropriateReelSetID());
			for (iReelID = 0; iReelID < pSet.GetNumberOfReels(); iReelID++)
			{
				_movingBlurReels[iReelID] = new int[1];
				_movingBlurReels[iReelID][0] = pSet.GetReel(iReelID).GetRandomReelStopForDesiredLandingSymbol(iSymbolId);
				pSet.GetReel(iReelID).SetReelPosition(_movingBlurReels[iReelID][0]);
			}
			pSet.CheatAllReels(_movingBlurReels);

			pSet.SetReelsToCheat();
		}

		private int CreateCustomCheatButton(string sTextForButton, HydraPhantomButton.HandleButtonEvent newCheat, bool bActiveOnSpin = false, bool bIsButtonOn = false)
		{
			pCheatWindow.AddCustomCheat(sTextForButton, newCheat, bActiveOnSpin);
			int iReturnButtonIndex = pCheatWindow.GetLastCustomButtonIndex();

			pCheatWindow.SetCheatTextColor(iReturnButtonIndex, bIsButtonOn);


			return iReturnButtonIndex;
		}
		// 3: FS: Reels01&03 SYM 3, Reels02&04: SYM 4, All Reels: SYM 5
		private void TriggerCelebration1(ButtonEvent e)
		{
			// Forces these five stop positions onto the active set, both as current reel positions
			// and as cheat stops, giving the layout named in the comment above.
			int iReelID;
			int[][] _movingBlurReels = HydraUtil.CreateReelStops(5);

			HydraReelSet pSet = new HydraReelSet(true);
			pSet = GetAppropriateReelSet();

			_movingBlurReels[0][0] = 20;
			_movingBlurReels[1][0] = 29;
			_movingBlurReels[2][0] = 33;
			_movingBlurReels[3][0] = 57;
			_movingBlurReels[4][0] = 3;
			for (iReelID = 0; iReelID < pSet.GetNumberOfReels(); iReelID++)
			{
				pSet.GetReel(iReelID).SetReelPosition(_movingBlurReels[iReelID][0]);
			}
			pSet.CheatAllReels(_movingBlurReels);


			pSet.SetReelsToCheat();
		}

		// 4: FS: Reels01&03 SYM 5, Reels02&04: SYM 4, All Reels: SYM 3
		private void TriggerCelebration2(ButtonEvent e)
		{
			// Same forced-stop pattern with its own five positions.
			int iReelID;
			int[][] _movingBlurReels = HydraUtil.CreateReelStops(5);

			HydraReelSet pSet = new HydraReelSet(true);
			pSet = GetAppropriateReelSet();

			_movingBlurReels[0][0] = 20;
			_movingBlurReels[1][0] = 29;
			_movingBlurReels[2][0] = 33;
			_movingBlurReels[3][0] = 58;
			_movingBlurReels[4][0] = 99;
			for (iReelID = 0; iReelID < pSet.GetNumberOfReels(); iReelID++)
			{
				pSet.GetReel(iReelID).SetReelPosition(_movingBlurReels[iReelID][0]);
			}
			pSet.CheatAllReels(_movingBlurReels);


			pSet.SetReelsToCheat();
		}

		// 5: FS: Reels01&03 SYM 4, Reels02&04: SYM 5, All Reels:
		private void TriggerCelebration3(ButtonEvent e)
		{
			// Same forced-stop pattern with its own five positions.
			int iReelID;
			int[][] _movingBlurReels = HydraUtil.CreateReelStops(5);

			HydraReelSet pSet = new HydraReelSet(true);
			pSet = GetAppropriateReelSet();

			_movingBlurReels[0][0] = 20;
			_movingBlurReels[1][0] = 29;
			_movingBlurReels[2][0] = 34;
			_movingBlurReels[3][0] = 58;
			_movingBlurReels[4][0] = 93;
			for (iReelID = 0; iReelID < pSet.GetNumberOfReels(); iReelID++)
			{
				pSet.GetReel(iReelID).SetReelPosition(_movingBlurReels[iReelID][0]);
			}
			pSet.CheatAllReels(_movingBlurReels);


			pSet.SetReelsToCheat();
		}

		/// <summary>
		/// Same forced-stop pattern as the celebration cheats, with its own five positions.
		/// </summary>
		private void MaxiJakpotTrigger(ButtonEvent e)
		{
			int iReelID;
			int[][] _movingBlurReels = HydraUtil.CreateReelStops(5);

			HydraReelSet pSet = new HydraReelSet(true);
			pSet = GetAppropriateReelSet();

			_movingBlurReels[0][0] = 20;
			_movingBlurReels[1][0] = 24;
			_movingBlurReels[2][0] = 25;
			_movingBlurReels[3][0] = 51;
			_movingBlurReels[4][0] = 49;
			for (iReelID = 0; iReelID < pSet.GetNumberOfReels(); iReelID++)
			{
				pSet.GetReel(iReelID).SetReelPosition(_movingBlurReels[iReelID][0]);
			}
			pSet.CheatAllReels(_movingBlurReels);


			pSet.SetReelsToCheat();
		}

		/// <summary>
		/// Each press raises the wild reel count, and the fifth press wraps it to 0 and clears the
		/// string. Example: presses 1 to 4 show 1 to 4, and press 5 shows NONE.
		/// </summary>
		private void CheatPickemPrizeForFreeSpinOne(ButtonEvent e)
		{
			iCheatWildReelCount++;

			if (iCheatWildReelCount > 4)
			{
				iCheatWildReelCount = 0;
				sCheatWildReel = string.Empty;
			}
			else
			{
				sCheatWildReel = sCheatWildReel + "1";
			}
			CheatRefreshButtons();
		}

		private void CheatRefreshButtons()
		{
			this.RefershCheatWildMultiplier(this.iCheatWildReelCount, this.iCheat_WildReelButtonIdx, "WILD ReelID : ");
		}

		/// <summary>
		/// Relabels the button, and for counts above 0 sets the math model's wild reel ID; a count
		/// of 0 only relabels and leaves the model's value as it was.
		/// </summary>
		private void RefershCheatWildMultiplier(int refCount, int refIndex, string refText)
		{
			if (refCount == 0)
			{
				pCheatWindow.SetCheatText(refIndex, refText + "NONE ");
				pCheatWindow.SetCheatTextColor(refIndex, false);
			}
			else
			{
				pCheatWindow.SetCheatText(refIndex, refText + refCount);
				pCheatWindow.SetCheatTextColor(refIndex, true);
			}

			if (refCount > 0)
				(mathModel as DuanWuMathModel).iWildReelID = refCount;
		}

		/// <summary>
		/// Fades in the logo infotext for this slot over 500 ms and returns 500 as the transition
		/// length; the passed sprite is not used.
		/// </summary>
		float ShowInfotext(PhantomSprite pSprite, float fStartTime, int iInfotextIndex)
		{
			float fFadeDuration = 500;

			_sprites_LogoInfoTextIntro[iInfotextIndex].QueueFade(fStartTime, 0, 1, 500);

			return fFadeDuration;
		}

		float HideInfotext(PhantomSprite pSprite, float fStartTime, int iInfotextIndex)
		{
			float fFadeDuration = 500;

			_sprites_LogoInfoTextIntro[iInfotextIndex].QueueFade(fStartTime, 1, 0, 500);

			return fFadeDuration;
		}

		/// <summary>
		/// Clears, hides and stops all five jade-case and scatter landing sprites at once.
		/// </summary>
		void StopSymbolAnimations()
		{
			for (int i = 0; i < 5; i++)
			{
				_sprites_JadeCaseLanding[i].ClearActionsQueue();
				_sprites_JadeCaseLanding[i].SetFadeLevel(0);
				_sprites_JadeCaseLanding[i].StopAnimation();

				_sprites_BonusLanding[i].ClearActionsQueue();
				_sprites_BonusLanding[i].SetFadeLevel(0);
				_sprites_BonusLanding[i].StopAnimation();
			}
		}

		int GetNumberOfFreeSpins()
		{
			return (this.mathModel as DuanWuMathModel).GetNumberOfFreeSpinCount(this.iNumberOfScatterLanded);
		}

		/// <summary>
		/// Example: 3 coins with a bonus pay of 5 at a total bet of 100 give 500.
		/// </summary>
		long GetFSEntryWin()
		{
			//*	3	good
			//*	4	breathtaking
			//*	5	fantastic
			return (this.mathModel as DuanWuMathModel).GetBonusPay(this.iNumberOfScatterLanded) * this.GetTotalBetAmount(true);
		}

		/// <summary>
		/// Counts every coin on rows 1 to 4 of the landed reel, so one reel can add more than 1;
		/// over a spin the total equals the coins on all reels.
		/// </summary>
		public void HandleCoinScatterSymbolLanded(int iReelSetID, int iReelID)
		{
			for (int i = 1; i <= 4; i++)
			{
				if (this.GetReelSet(iReelSetID).GetReel(iReelID).GetHydraSymbolOnRow(i).GetIndex() == 13)
				{
					this.iNumberOfScatterLanded++;
				}
			}
		}

		/// <summary>
		/// Symbols 6 to 11 decide the royal branch of the jackpot table in GetWinningJackpots.
		/// </summary>
		bool IsRoyalSymbolExitsInWinningLine(int symbolId)
		{
			return symbolId == 6 ||
					symbolId == 7 ||
					symbolId == 8 ||
					symbolId == 9 ||
					symbolId == 10 ||
					symbolId == 11;
		}

		/// <summary>
		/// Queues a fade of rows 1 to 4 on all five reels of the active set and returns
		/// fadeDuration so callers can chain timing after it.
		/// </summary>
		float GetAllSymbolsFromReelSet(float fadeValue, float fTime, float fadeDuration)
		{
			int i = 0, j = 0;
			HydraReelSet pSet = GetReelSet(GetAppropriateReelSetID());

			for (i = 0; i < 5; i++)
			{
				HydraSymbol[] _Symbols = pSet.GetReel(i).slotSymbols;

				for (j = 1; j <= 4; j++)
				{
					_Symbols[j].pSprite_Controller.QueueFadeFromCurrent(fTime, fadeValue, fadeDuration);
				}
			}

			return fadeDuration;
		}

		/// <summary>
		/// Drops queued fades and forces full visibility at once, for skill stops.
		/// </summary>
		void GetAllSymbolsFromReelSetDirect()
		{
			int i = 0, j = 0;
			HydraReelSet pSet = GetReelSet(GetAppropriateReelSetID());

			for (i = 0; i < 5; i++)
			{
				HydraSymbol[] _Symbols = pSet.GetReel(i).slotSymbols;

				for (j = 1; j <= 4; j++)
				{
					_Symbols[j].pSprite_Controller.ClearActionsQueue();
					_Symbols[j].pSprite_Controller.SetFadeLevel(1.0f);
				}
			}
		}

		/// <summary>
		/// Lights a coin on the landed reel only while a trigger is still reachable: reels 0 to 2
		/// always, reel 3 after one earlier trigger sound, reel 4 after two. Example: coins on
		/// reels 0 and 3 light both, but a coin on reel 3 alone does not. The sample index is the
		/// number of trigger sounds played so far, and every row without a lit coin plays the plain
		/// stop sound.
		/// </summary>
		void PlayBonusAnimations(int iReelSet, int iReel)
		{
			//
			// Bonus State of the Symbol
			//
			for (int iRow = 1; iRow <= 4; iRow++)
			{
				int iSymbolType = GetSymbolImageIndex(iReelSet, iReel, iRow);

				if (iSymbolType == 13)
				{
					if (iReel <= 2 ||
						iReel == 3 && this.m_nBonusTriggerSoundsPlayed > 0 ||
						iReel == 4 && this.m_nBonusTriggerSoundsPlayed > 1)
					{
						PlayBonusHitAnimation(iReel, iRow);

						_sprite_Sound.QueuePlaySound(Time, _assetMap_DuanWu.samples_CoinBonusTriggred[m_nBonusTriggerSoundsPlayed]);
						this.m_nBonusTriggerSoundsPlayed++;
					}
					else
					{
						_assetMap_DuanWu.sample_ReelStop.Play();
					}
				}
				else
				{
					_assetMap_DuanWu.sample_ReelStop.Play();
				}
			}

			//*
			//*	Play the Poised Sound
			//*	after the second reel has stopped
			//*
			if (!this.IsDoingFreeSpins && !m_bDoingSkillStop)
			{
				// The spin-up sound plays as reels up to 3 land once 2 coins are down, covering
				// the slower 1500 ms gap before the next stop.
				if (this.iNumberOfScatterLanded >= 2 && iReel <= 3)
				{
					this._sprite_Sound.QueuePlaySound(this.Time, _assetMap_DuanWu.sample_QSDW_BG_FGAnt_Spinup);
				}
			}
		}

		/// <summary>
		/// Plays the spin-up sound when reel 3 finishes with 2 jade cases already counted. It then
		/// lights pickem symbols in a chain: reel 0 always, reel 2 after one, reel 4 after exactly
		/// two; reels 1 and 3 never light.
		/// </summary>
		void PlayJadeCaseSymbolAnimations(int iReelSet, int iReel)
		{
			if (iNumberOfJadeCaseLanded >= 2 && iReel == 3 && !m_bDoingSkillStop)
			{
				_sprite_Sound.QueuePlaySound(this.Time, this._assetMap_DuanWu.sample_QSDW_BG_PFAnt_Spinup);
			}
			//*
			//*	Pickem
			//*
			// reel 1 : 0 1 2 3 4
			// reel 2 : 0		4
			// reel 3 : 0		4
			// reel 4 : 0		4
			// reel 5 : 0 1 2 3 4

			//
			// Bonus State of the Symbol
			//
			for (int iRow = 1; iRow <= 4; iRow++)
			{
				int iSymbolType = GetSymbolImageIndex(iReelSet, iReel, iRow);

				if (iSymbolType == 14)
				{
					if (iReel == 0 ||
						iReel == 2 && iNumberOfJadeCaseLanded >= 1 ||
						iReel == 4 && iNumberOfJadeCaseLanded == 2)
					{
						//
						// HIDE THE PICKEM BONUS SYMBOL
						//
						float fTime = Time;
						HydraSymbol pResultSymbol = GetAppropriateReelSet().GetHydraSymbolImage(iReel, iRow);

						// The symbol hides 90 ms after the bounce and returns at 590 ms, while the
						// landing sprite runs its full length and then fades out.
						fTime += 90f;
						pResultSymbol.pSprite_Controller.QueueFadeFromCurrent(fTime, 0.0f, 0.0f);

						//
						// Do Bonus hit animation once it stopped done
						//
						_sprites_JadeCaseLanding[iReel].QueueFade(fTime, 0, 1, 0.0f);
						_sprites_JadeCaseLanding[iReel].SetMidPosition(this.GetSymbolMidPosition(GetAppropriateReelSetID(), iReel, iRow));
						_sprites_JadeCaseLanding[iReel].QueueStartAnimation(fTime);

						_sprite_Sound.QueuePlaySound(fTime, _assetMap_DuanWu.samples_JadeCaseBonusTriggred[iNumberOfJadeCaseLanded]);
						// The count rises after its sample is chosen, so the first landing uses
						// sample 0.
						iNumberOfJadeCaseLanded++;

						pResultSymbol.pSprite_Controller.QueueFadeFromCurrent(fTime + 500, 1f, 0f);

						fTime += _sprites_JadeCaseLanding[iReel].GetAnimatingComposition().GetAnimationDuration();
						_sprites_JadeCaseLanding[iReel].QueueFade(fTime, 1, 0, 0);
					}
					else
					{
						_assetMap_DuanWu.sample_ReelStop.Play();
					}
				}
			}
		}
		private HydraReelSet GetAppropriateReelSet()
		{
			return GetReelSet(GetAppropriateReelSetID());
		}

		/// <summary>
		/// Free spins use set 1; everything else uses set 0.
		/// </summary>
		private int GetAppropriateReelSetID()
		{

			if (IsDoingFreeSpins)
				return 1;

			return 0;
		}

		/// <summary>
		/// Reel IDs 0 to 4 map to coordinate rects 8 down to 4; the set ID does not change the
		/// result, and any other reel ID gets a unit rect.
		/// </summary>
		protected PhantomRect GetRectForReel(int iSetID, int iReelID)
		{
			switch (iReelID)
			{
				case 0:
					return _assetMap_DuanWu.coordLoader_DuanWu.GetRect(8);
				case 1:
					return _assetMap_DuanWu.coordLoader_DuanWu.GetRect(7);
				case 2:
					return _assetMap_DuanWu.coordLoader_DuanWu.GetRect(6);
				case 3:
						return _assetMap_DuanWu.coordLoader_DuanWu.GetRect(5);
				case 4:
						return _assetMap_DuanWu.coordLoader_DuanWu.GetRect(4);
				case 5:
				default:
					return new PhantomRect(0, 0, 1f, 1f);
			}
		}
		/// <summary>
		/// Hides the coin 350 ms after landing, plays the reel's landing sprite at the coin's
		/// position for its full length, then restores the coin and fades the sprite.
		/// </summary>
		void PlayBonusHitAnimation(int iReel, int iRow)
		{
			float fTime = Time;
			HydraSymbol pResultSymbol = GetAppropriateReelSet().GetHydraSymbolImage(iReel, iRow);

			fTime += 350f;
			pResultSymbol.pSprite_Controller.QueueFadeFromCurrent(fTime, 0.0f, 0.0f);
			//
			// Do Bonus hit animation once it stopped done
			//
			_sprites_BonusLanding[iReel].QueueFade(fTime, 0, 1, 0.0f);
			_sprites_BonusLanding[iReel].SetMidPosition(this.GetSymbolMidPosition(GetAppropriateReelSetID(), iReel, iRow));
			_sprites_BonusLanding[iReel].QueueStartAnimation(fTime);

			fTime += _sprites_BonusLanding[iReel].GetAnimatingComposition().GetAnimationDuration();
			pResultSymbol.pSprite_Controller.QueueFadeFromCurrent(fTime, 1f, 0.0f);
			_sprites_BonusLanding[iReel].QueueFade(fTime, 1, 0, 0);
		}

		/// <summary>
		/// Starts one landing-animation length after the last reel lands with 3 or more coins. Each
		/// coin on the active set is hidden behind its reel's triggered sprite and restored after
		/// the triggered length. Two coins on one reel share one sprite, which ends at the row
		/// scanned later. The alarm bell is queued for the same start time.
		/// </summary>
		void PlayBonusTriggeredAnimation()
		{
			float fTime = Time;
			fTime += _sprites_BonusLanding[0].GetAnimatingComposition().GetAnimationDuration();
			for (int i = 0; i < 5 ; i++)
			{
				for (int j = 1; j <= 4; j++)
				{
					if (this.GetSymbolImageIndex(GetAppropriateReelSetID(), i, j) == 13)
					{
						HydraSymbol pResultSymbol = GetAppropriateReelSet().GetHydraSymbolImage(i, j);
						pResultSymbol.pSprite_Controller.QueueFadeFromCurrent(fTime, 0.0f, 0.0f);

						_sprites_BonusTriggered[i].QueueFade(fTime, 0, 1, 0.0f);
						_sprites_BonusTriggered[i].SetMidPosition(this.GetSymbolMidPosition(GetAppropriateReelSetID(), i, j));
						_sprites_BonusTriggered[i].QueueStartAnimation(fTime);

						pResultSymbol.pSprite_Controller.QueueFadeFromCurrent(fTime + this._sprites_BonusTriggered[0].GetAEComp().GetAnimationDuration(), 1f, 0.0f);
					}
				}
			}
			_sprite_Sound.QueuePlaySound(fTime, _assetMap_DuanWu.sample_Set3_AlarmBell);
		}

		/// <summary>
		/// Clears and hides every landing and triggered sprite right away.
		/// </summary>
		void StopBonusHitAnimation()
		{
			int i;
			float fTime = Time;
			for( i = 0; i < 5; i ++ )
			{
				_sprites_BonusLanding[i].ClearActionsQueue();
				_sprites_BonusLanding[i].QueueStopAnimation(fTime);
				_sprites_BonusLanding[i].QueueFade(fTime, 1, 0, 0);

				_sprites_BonusTriggered[i].ClearActionsQueue();
				_sprites_BonusTriggered[i].QueueStopAnimation(fTime);
				_sprites_BonusTriggered[i].QueueFade(fTime, 1, 0, 0);
			}
		}

		/// <summary>
		/// Counts reels, not symbols, that show at least one pickem symbol, and triggers only on
		/// exactly 3. Example: pickem symbols on reels 0, 2 and 4 trigger; pickem symbols on four
		/// reels do not.
		/// </summary>
		bool ShouldPickemBonusTrigger()
		{
			int i = 0, j = 0, iSymbolPickemCount = 0;
			HydraReelSet pSet = GetReelSet(0);
			bool bIsTrue = false;

			for (i = 0; i < 5; i++)
			{
				for (j = 1; j <= pSet.GetNumberOfVisibleRowsForReel(i); j++)
				{
					if (IsPickemSymbol(pSet.GetSymbolImageIndex(i, j)))
					{
						iSymbolPickemCount++;
						break;
					}
				}
			}

			if (iSymbolPickemCount == 3)
			{
				bIsTrue = true;
			}

			return bIsTrue;
		}

		bool IsPickemSymbol(int iSymbolType)
		{
			return iSymbolType == 14;
		}

		bool IsBonusSymbol(int iSymbolType)
		{
			return iSymbolType == 13;
		}
		/// <summary>
		/// Without a wild the index is 21 for a royal start and 20 otherwise; with a wild it is 23
		/// for a royal start and 22 otherwise.
		/// </summary>
		int GetWinningJackpots(bool bWild, bool bRoyalSymbol)
		{
			int iReturnVal = -1;

			if (!bWild)
			{
				if (bRoyalSymbol)
				{
					iReturnVal = 21;
				}
				else
				{
					iReturnVal = 20;
				}
			}
			else
			{
				if( bRoyalSymbol )
				{
					iReturnVal = 23;
				}
				else
				{
					iReturnVal = 22;
				}
			}

			return iReturnVal;
		}

		/// <summary>
		/// Removes only the first five-symbol line from the active set's current lines.
		/// </summary>
		void RemoveWinningLines()
		{
			int i = 0;
			PhantomArrayList<WinningLineInfo> _WLines = this.GetAppropriateReelSet().GetCurrentWinningLines();
			for (i = 0; i < _WLines.Size(); i++)
			{
				WinningLineInfo w = _WLines.At(i);
				if (w.winningSymbolCount == 5)
				{
					_WLines.RemoveAt(i);
					break;
				}
			}
		}

		/// <summary>
		/// Only the first pickem symbol per reel, scanning rows 1 to 4, gets a rect, so rect and
		/// position indices line up with the button event IDs in InitPickemBonus.
		/// </summary>
		void SetupSymbolPickemRects(HydraReelSet reelSet_pSet)
		{
			int iReel = 0, iRow = 0;
			this._rects_SymbolPickem.Clear();
			this._slotSymbolPositions_SymbolPickem.Clear();

			for (iReel = 0; iReel < 5; iReel++)
			{
				iRow = 1;
				for (; iRow <= 4; iRow++)
				{
					if (this.IsPickemSymbol(reelSet_pSet.GetSymbolImageIndex(iReel, iRow)))
					{
						_rects_SymbolPickem.Add(GetSymbolRectFromMidPosition(reelSet_pSet, iReel, iRow));
						_slotSymbolPositions_SymbolPickem.Add(new SlotSymbolPosition(iReel, iRow));
						break;
					}
				}
			}
		}

		PhantomRect GetSymbolRectFromMidPosition(HydraReelSet reelSet_pSet, int iReel, int iRow)
		{
			PhantomRect pResultPhantomrect;
			HydraSymbol hySymbol = reelSet_pSet.GetHydraSlotReel(iReel).GetReelSymbol(iRow);
			pResultPhantomrect = hySymbol.GetRectAtCurrentPosition();
			return pResultPhantomrect;
		}

		/// <summary>
		/// Counts every occurrence of the symbol over the set's visible rows.
		/// </summary>
		int GetSymbolsLanded( int nSymbolIdToCheck, HydraReelSet pSet )
		{
			int iTotalSymbolLanded = 0;

			for( int iReelID = 0; iReelID < pSet.GetNumberOfReels(); iReelID++ )
			{
				for( int iRowID = 1; iRowID <= pSet.GetNumberOfVisibleRowsForReel( iReelID ); iRowID++ )
				{
					if( pSet.GetSymbolImageIndex(iReelID, iRowID) == nSymbolIdToCheck )
					{
						iTotalSymbolLanded++;
					}
				}
			}

			return iTotalSymbolLanded;
		}

		//*
		//*	P R E C O G
		//*
		//* & L O D E D  C O I N
		//*
		private void PlayPrecogVideo()
		{
			// Fades the precog in over 1500 ms and starts it now, then fades it out over the last
			// 1500 ms of its length and stops it at the end. Example: a 6000 ms animation fades
			// out from 4500 to 6000 ms.
			float fTime = this.Time;
			float fSceneDuration = _sprite_BabyPreCog.GetAEComp().GetAnimationDuration();
			this._sprite_BabyPreCog.ClearActionsQueue();
			this._sprite_BabyPreCog.QueueFade(fTime, 0, 1, 1500);
			this._sprite_Sound.QueuePlaySound(fTime, _assetMap_DuanWu.sample_QSDW_BG_Precog);
			this._sprite_BabyPreCog.StartAnimation();

			fTime += fSceneDuration - 1500;
			this._sprite_BabyPreCog.QueueFade(fTime, 1, 0, 1500);
			this._sprite_BabyPreCog.QueueStopAnimation(fTime + 1500);
		}

		//*
		//*	FS T R A N S I T I O N  I N  A N D  O U T
		//*
		//*	Freespins Transition
		//* FIREWORKS & THE RUBY & FIREWORKS
		//*
		void FSTransInAttachLayers(int iNumberOfFSCount)
		{
			// Expects 3 to 5 scatters: the count minus 3 picks font 0 to 2, and the same font goes
			// on layer 2 of all three transition parts.
			iNumberOfFSCount = iNumberOfFSCount - 3;
			this._sprite_FSTransInIntro.GetAEComp().ReplaceLayerWithPhantomSprite(2, this._sprites_FSWonFont[iNumberOfFSCount], true);
			this._sprite_FSTransInLoop.GetAEComp().ReplaceLayerWithPhantomSprite(2, this._sprites_FSWonFont[iNumberOfFSCount], true);
			this._sprite_FSTransInOutro.GetAEComp().ReplaceLayerWithPhantomSprite(2, this._sprites_FSWonFont[iNumberOfFSCount], true);
		}

		//*
		//*	Scatter Coins Anticipation
		//*
		// Reel Anticipation after 2 scatter coin
		// Start animation
		void DoAnticipationOnReel(int iAnticipateId)
		{
			// Takes a 1-based reel ID from 1 to 4 and places sprite ID-1 at the centre of reel
			// ID's rect. The no-stop sound always plays, but the sprite shows only outside a skill
			// stop. The ID is remembered for FadeOutAnticipation on the next spin.
			float fTime = this.Time;
			int _iReelId = iAnticipateId - 1;

			this._sprites_Anticipation_Reel[_iReelId].SetMidPosition(this.GetAnticipateReelPoint(iAnticipateId));

			_sprite_Sound.QueuePlaySound(fTime, this._assetMap_DuanWu.sample_QSDW_FG_WildReel_NoStop);

			if (!this.m_bDoingSkillStop)
			{
				this._sprites_Anticipation_Reel[_iReelId].QueueFade(fTime, 0, 1, 0);
				this._sprites_Anticipation_Reel[_iReelId].QueueStartAnimation(fTime);
			}
			this.iLastAnticipatedReel = iAnticipateId;
		}

		private PhantomPoint GetAnticipateReelPoint(int iReelIDToAnticipate)
		{
			return new PhantomPoint(this.GetRectForReel(1, iReelIDToAnticipate).Center().x, this.GetRectForReel(1, iReelIDToAnticipate).Center().y);
		}
		
		/// <summary>
		/// An ID of 0 means no anticipation was shown, and nothing is reset.
		/// </summary>
		void FadeOutAnticipation(float fTime, int iLastAnticipatedReelId)
		{
			int i = iLastAnticipatedReelId - 1;
			if (i < 0)
			{
				return;
			}
			this.ResetAnticipationSprite(i);
			iLastAnticipatedReelId = 0;
		}

		private void ResetAnticipationSprite(int index)
		{
			this._sprites_Anticipation_Reel[index].ClearActionsQueue();
			this._sprites_Anticipation_Reel[index].StopAnimation();
			this._sprites_Anticipation_Reel[index].SetFadeLevel(0);
		}

		/// <summary>
		/// The default of -1 for either frame is handed to the composition as it is.
		/// </summary>
		float GetAnimationDurationGivenStartAndEndFrame		(PhantomSprite _sprite,
															int iStartFrame = -1,
															int iEndFrame = -1)
		{
			return _sprite.GetAEComp().GetAnimationDuration(iStartFrame, iEndFrame);
		}

		//*
		//*	T W O  R E E L
		//*
		//*	Calibrating Reel Sets such as main or free games
		//*
		void CalibrateReelSets(bool bIsMainSet)
		{
			// Switches to the free game: set 1 becomes active, visible and broadcasting with
			// randomised reels, and set 0 is turned off.
			int iSetID = 0;

			//*
			//*	set 1 = 2 reels
			//*	set 2 = 3 reels
			//*	set 3 = 4 reels
			//*	set 4 = 5 reels
			//*
			for (iSetID = 0; iSetID < 2; iSetID++)
			{
				HydraReelSet pSet = GetReelSet(iSetID);
				bIsMainSet = iSetID == 0;

				pSet.SetIsActive(!bIsMainSet);
				pSet.SetIsVisible(!bIsMainSet);
				pSet.SetDoBroadcastLineInfo(!bIsMainSet);

				//*
				//*	if its main, the last set will be loaded again
				//*
				if (!bIsMainSet)	pSet.RandomizeReels();
			}
		}

		protected override float GetTransitionOutOfFreeSpinModeDuration()
		{
			return 1400f;
		}

		/// <summary>
		/// Returns to the base game: set 0 becomes active, both sets cycle paylines every 1500 ms,
		/// tally particles are killed, all four anticipation sprites are reset and the free-game
		/// plate is hidden.
		/// </summary>
		public override void CalibrateNormalSpins()
		{
			base.CalibrateNormalSpins();
			int iIndex = 0;

			//*
			//*	set 1 = 2 reels
			//*	set 2 = 3 reels
			//*	set 3 = 4 reels
			//*	set 4 = 5 reels
			//*
			for (iIndex = 0; iIndex < 2; iIndex++)
			{
				HydraReelSet pSet = GetReelSet(iIndex);

				bool bIsMainSet = iIndex == 0;
				pSet.SetIsActive(bIsMainSet);
				pSet.SetIsVisible(bIsMainSet);
				pSet.SetDoBroadcastLineInfo(bIsMainSet);
				pSet.SetPaylinesToCycle(1500f);
			}
			KillParticlesFSTallyScreen();

			for (int j = 0; j < 4; j++)
			{
				ResetAnticipationSprite(j);
			}

			_sprite_FGReelPlate.SetFadeLevel(0f);
			_sprite_FGReelFrame.SetFadeLevel(0f);
		}

		/// <summary>
		/// For a positive win with lines, shows all lines at once as one combined line and sets
		/// _bGroupPayline. Every symbol dims to 25% over 50 ms, and each paying symbol returns to
		/// full and animates, counted once even if it sits on several lines. The base handling runs
		/// only for zero wins or wins without lines.
		/// </summary>
		protected override void HandleWinningSpin(long lWinAmount)
		{
			WinningLineInfo combinationPaylineInfo = new WinningLineInfo();
			if (lWinAmount > 0L)
			{
				int k;
				int iSym;
				PhantomArrayList<WinningLineInfo> _reelWinningLines = GetAppropriateReelSet().GetCurrentWinningLines();
				if (_reelWinningLines.Count > 0)
				{
					//*
					//*	check if it can be grouped
					//*
					if (_reelWinningLines.Count >= 1)
					{
						combinationPaylineInfo.winningLineType = WinningLineTypes.COMBINATION;
						_bGroupPayline = true;
					}

					m_bBroadcastedFinishedPayout = false;
					m_bShownAllWinningPaylines = false;
					m_fPaylineChangedTimer = Time;
					AdvanceGameToShowingPayouts();

					_list_WinningSymbols.Clear();
					_list_WinningSymbolPositions.Clear();
					GetAllSymbolsFromReelSet(0.25f, this.Time, 50f);

					int j;
					for (j = 0; j < _reelWinningLines.Count; j++)
					{
						PhantomArrayList<HydraSymbol> _paySymbols = _reelWinningLines[j].GetPayingSymbolsInPayline();
						for (k = 0; k < _paySymbols.Count; k++)
						{
							HydraSymbol pPaySymbol = _paySymbols[k];
							if (!_list_WinningSymbols.Contains(pPaySymbol))
							{
								pPaySymbol.pSprite_Controller.QueueFadeFromCurrent(this.Time, 1f, 50f);

								_list_WinningSymbolPositions.Add(pPaySymbol.SymbolPosition);
								_list_WinningSymbols.Add(pPaySymbol);
							}
						}
					}

					combinationPaylineInfo.SetSymbolsInPayline(_list_WinningSymbols);
					combinationPaylineInfo.winningSymbolCount = this._list_WinningSymbols.Size();
					this.GetAppropriateReelSet().CreatePayline(combinationPaylineInfo);
					combinationPaylineInfo.SetAllWinningSymbolsToAnimate();

					return;
				}
			}
			else
			{
				this._bGroupPayline = false;
			}

			base.HandleWinningSpin(lWinAmount);
		}

		/// <summary>
		/// In group mode the cycle lasts the longest symbol animation plus 50 ms. After it,
		/// animations stop, group mode ends and symbols return to full, and later calls step
		/// through lines one by one at the normal rate. Insta spins skip all of this.
		/// </summary>
		public override void UpdatePaylineLayer()
		{
			if (bInstaSpinsEnabled)
			{
				return;
			}
			if (m_eGameState == GameStates.SHOWING_PAYOUTS || m_eGameState == GameStates.DOING_BONUS)
			{
				int j ;
				float paylineCycle = this.m_fPaylineCycleRate;
				if (this._bGroupPayline && this.GetAppropriateReelSet().GetCurrentWinningLines().Count > 0)
				{
					paylineCycle = this.GetLongestDurationForGroupPayline(this.GetAppropriateReelSet().GetCurrentWinningLines()) + 50f;
				}
				if (this.Time - this.m_fPaylineChangedTimer > paylineCycle || (this.HasShownAllWinningPaylines() && !this._bGroupPayline))
				{
					if (this._bGroupPayline)
					{
						PhantomArrayList<WinningLineInfo> curWinningLines = GetAppropriateReelSet().GetCurrentWinningLines();
						for (j = 0; j < curWinningLines.Count; j++)
						{
							curWinningLines[j].StopSymbolAnimations();
						}
						_bGroupPayline = false;
						GetAllSymbolsFromReelSet(1f, this.Time, 50f);
					}
					else
					{
						AdvanceWinningLines();
						m_fPaylineChangedTimer = Time;
					}
				}
			}
		}

		/// <summary>
		/// Example: a total bet of 50 and a prize value of 10 read as 50 X 10 = 500 in the
		/// formatted money style; both values are -1 before the first pickem.
		/// </summary>
		public override string GetBonusPaidText(long credits)
		{
			return "Bonus Pay: " + HydraUtil.GetFormattedNumberStringFromPennies(this.GetTotalBetAmount(false), true, this.m_iBetPerLine >= 100, false, 1, ShowAsCash) + " X " + this._lPickemPrizeValue + " = " + HydraUtil.GetFormattedNumberStringFromPennies(this._lPickemWinAmount, true, this.m_iBetPerLine >= 100, false, 1, ShowAsCash);
		}

		private float GetLongestDurationForGroupPayline( PhantomArrayList<WinningLineInfo> _WinningLineInfo )
		{
            float longestDuration = 0f;
			for (int i = 0; i < _WinningLineInfo.Count; i++)
			{
				float duration = _WinningLineInfo.At(i).GetLongestAnimationInPayline();
				if (duration > longestDuration)
				{
					longestDuration = duration;
				}
			}
			return longestDuration;
		}

		/// <summary>
		/// Counts the win up by comparing the celebration value before this frame's accumulator
		/// update with the value after. In the base game the difference goes to credits; in free
		/// spins the free-spin win is the value less the entry offset. Insta spins skip counting
		/// and force the wait to 0.
		/// </summary>
		public override void UpdatePayingOutState()
		{
            if (this.bInstaSpinsEnabled)
            {
                this.m_bShownAllWinningPaylines = true;
                this.m_fStateUpdateTimer = 0f;
            }
			long currentValue = this.pSlotCelebrationManager.GetCurrentValue();
			if (!this.bInstaSpinsEnabled)
			{
				this.pSlotCelebrationManager.UpdateAccumulator();
				if (this.IsDoingFreeSpins)
				{
					this.m_i64FreeSpinWinAmount = this.pSlotCelebrationManager.GetCurrentValue() - this.iFreeSpinWinOffset;
				}
				else
				{
					long j = this.pSlotCelebrationManager.GetCurrentValue() - currentValue;
					this.m_iCredits += j;
				}
			}
			if (!this.pSlotCelebrationManager.IsWinAmountAdjusting() || this.bInstaSpinsEnabled)
			{
				if (!this.m_bBroadcastedFinishedPayout)
				{
					if (!this.bInstaSpinsEnabled)
					{
						SlotEventDispatcher.Broadcast(new SlotEventFinishedPayout(-1, this.pSlotCelebrationManager.GetCurrentValue(), this.GetTotalBetAmount(true), this.m_eCurrentDenomination, this.bDreamWorld, this.IsDoingFreeSpins, this.PaidForSpin(), SlotMathSeedProvider.GetLastSeedUsed()));
					}
					this.m_bBroadcastedFinishedPayout = true;
				}
				if (!this.m_bShownAllWinningPaylines)
				{
					this.m_fStateUpdateTimer = PhantomUtil.PhantomGetTimeMS();
				}
				if (this.m_bNeedToCheckPayoutStatus)
				{
                    float postPayDelay;
                    if (IsDoingFreeSpins)
                    {
                        // Free spins wait the longest line animation times the number of lines,
                        // plus 100 ms. Example: 3 lines whose longest animation is 1200 ms wait
                        // 3700 ms.
                        postPayDelay = GetLongestDurationForGroupPayline(this.GetAppropriateReelSet().GetCurrentWinningLines()) * this.GetAppropriateReelSet().GetCurrentWinningLines().Count + 100f;
                    }
                    else
                    {
                        postPayDelay = this.GetPostPayDelayTime();
                    }
					if (this.bInstaSpinsEnabled)
					{
						postPayDelay = 0f;
					}
					float currentTimeInMS = PhantomUtil.PhantomGetTimeMS();
					if (this.NeedToFinishPayoutState(postPayDelay) && currentTimeInMS - this.m_fStateUpdateTimer > postPayDelay)
					{
						this.CheckPayoutStatus();
					}
				}
			}
		}

		/// <summary>
		/// Draws then updates one reel's jade-case sprite; no other method in this class draws or
		/// updates these sprites, so the caller drives them.
		/// </summary>
		public void UpdateJadeCaseLanding(int iReel)
		{
			_sprites_JadeCaseLanding[iReel].Draw();
			_sprites_JadeCaseLanding[iReel].Update();
		}

		/// <summary>
		/// Kills particles on layers 1 to 8 of the tally composition; layer 0 is left alone.
		/// </summary>
		void KillParticlesFSTallyScreen()
		{
			this._sprite_FSTallyYouWon.ClearActionsQueue();
			_sprite_FSTallyYouWon.GetAEComp().GetLayer(1).GetReplacementSprite().KillParticles();
			_sprite_FSTallyYouWon.GetAEComp().GetLayer(2).GetReplacementSprite().KillParticles();
			_sprite_FSTallyYouWon.GetAEComp().GetLayer(3).GetReplacementSprite().KillParticles();
			_sprite_FSTallyYouWon.GetAEComp().GetLayer(4).GetReplacementSprite().KillParticles();
			_sprite_FSTallyYouWon.GetAEComp().GetLayer(5).GetReplacementSprite().KillParticles();
			_sprite_FSTallyYouWon.GetAEComp().GetLayer(6).GetReplacementSprite().KillParticles();
			_sprite_FSTallyYouWon.GetAEComp().GetLayer(7).GetReplacementSprite().KillParticles();
			_sprite_FSTallyYouWon.GetAEComp().GetLayer(8).GetReplacementSprite().KillParticles();
		}

		/// <summary>
		/// Mirrors the global cheating flag into the math model whenever cheating is toggled.
		/// </summary>
		public override void HandleToggleCheating(SlotEvent e)
		{
			base.HandleToggleCheating(e);

			if (this.mathModel != null)
				(this.mathModel as DuanWuMathModel).IsCheatingEnabled = PhantomGame.CONFIG_IsCheatingEnabled;
		}

	}
}
