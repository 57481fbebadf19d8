/*
 * Runs a five-reel, 40-line slot with two reel sets: set 0 for base spins and set 1 for free
 * spins, swapped by CalibrateNormalSpins and CalibrateFreeSpins. The base class calls the Init
 * methods to build the asset map, sprites, math model, symbols and reel sets, and each reel set
 * calls back into this class through delegates to stop the next reel, count bonus symbol 12, apply
 * multipliers and re-sort winning lines. Three bonus symbols in a base spin queue a wheel bonus,
 * then either free spins or a curtains sequence, then a bonus-only payout. Before paylines pay,
 * mystery progressives drawn from the math model are queued as bonuses 0 to 2. InitBonus and
 * UpdateBonus dispatch on the queued unique ID, and each bonus step is timed by actions queued on
 * helper sprites and polled every update.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using RENNOTIA.Foundation.Slot;

namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.FiftiesSeriesDriveIn
{
	/// <summary>
	/// 40 pay-lines, 5 reels, Freespin included
	/// </summary>
	[Unity.IL2CPP.CompilerServices.Il2CppSetOption(Unity.IL2CPP.CompilerServices.Option.NullChecks, false)]
	[Unity.IL2CPP.CompilerServices.Il2CppSetOption(Unity.IL2CPP.CompilerServices.Option.ArrayBoundsChecks, false)]
	[Unity.IL2CPP.CompilerServices.Il2CppSetOption(Unity.IL2CPP.CompilerServices.Option.DivideByZeroChecks, false)]
	public class FiftiesSeriesDriveInSlotGame:
		HydraReelSlotGame
	{
		#region Variables
		/// <summary>
		/// Stays -1 while no progressive bonus runs. InitProgressives sets it to 0, and
		/// UpdateProgressives moves it to 1 and then 2 as each timed stage finishes.
		/// </summary>
		private int											_iProgressiveBonusState							= -1;
		/// <summary>
		/// -1 means the wheel stop is not forced. CheatWheelStop cycles it through 0 to 7, which
		/// also index _stringWheelStop, and InitNextWheelPrizeListVariables passes it to the math
		/// model before each wheel is drawn.
		/// </summary>
		private int											_iWheelStopCheat								= -1;

		private FiftiesSeriesDriveInAssetMap				_assetMap_FiftiesSeriesDriveIn					= null;
		/// <summary>
		/// StartStoryboardMusic picks a reel spin track with GetNextIndex. StopStoryboardMusic
		/// reads GetCurrentIndex, so both refer to the same sample_rs entry.
		/// </summary>
		private RandomWithoutRepeat							_randomWithoutRepeat_ReelSpinMusicSelector		= null;
		private PhantomSprite								_sprite_BG_Background							= null;
		private PhantomSprite								_sprite_FG_Background							= null;
		private PhantomSprite								_sprite_BG_ReelFrame							= null;
		private PhantomSprite								_sprite_FG_ReelFrame							= null;
		private PhantomSprite								_sprite_ReelFrame_ReelSet						= null;
		/// <summary>
		/// A sprite with no art, used only to queue timed play, stop and fade actions on samples.
		/// </summary>
		private PhantomSprite								_sprite_SoundTimer								= null;
		private PhantomSprite								_sprite_Curtains								= null;
		private PhantomSprite								_sprite_Transition								= null;
		/// <summary>
		/// A sprite with no art, used as a delay. The curtains and progressive steps queue dummy
		/// actions on it and poll ActionsComplete to know when to advance.
		/// </summary>
		private PhantomSprite								_sprite_DummyTimer								= null;
		private PhantomSprite								_sprite_WinBanner								= null;
		private PhantomSprite								_sprite_WinBannerFont							= null;
		private PhantomSprite								_sprite_ProgFont1								= null;
		private PhantomSprite								_sprite_ProgFont2								= null;
		private PhantomSprite								_sprite_ProgFont3								= null;
		private PhantomSprite								_sprite_ProgBanner								= null;
		private PhantomSprite								_sprite_ProgressiveParticle						= null;
		private PhantomSprite								_sprite_paylineFont								= null;
		private	PhantomSprite								_sprite_Meter1									= null;
		private	PhantomSprite								_sprite_Meter2									= null;
		private	PhantomSprite								_sprite_Meter3									= null;

		/// <summary>
		/// The prize wheel. It shares the asset map and celebration manager with this class, is
		/// updated in UpdateReelPlateLayer and is drawn in RenderSymbolOverlayLayer.
		/// </summary>
		private FiftiesSeriesDriveInWheel					_WheelFeature									= null;

		/// <summary>
		/// A reference to the queued wheel entry is kept here so that UpdateWheelBonus can later
		/// write the wheel's credit pay into that same BonusInformation.
		/// </summary>
		private BonusInformation							_bonusInformation_Wheel							= null;

		/// <summary>
		/// Indexed [reel set][symbol index]. Each of the two sets holds 13 symbols: index 0 is wild
		/// and index 12 is the bonus scatter.
		/// </summary>
		private HydraSymbol[][]								_symbols_GameReelSymbol							= null;

		/// <summary>
		/// The wheel prizes for the current trigger, in sequence order.
		/// InitNextWheelPrizeListVariables rebuilds it, and InitWheelBonus hands it to the wheel.
		/// </summary>
		private ArrayList									_prizeWheelList									= null;

		/// <summary>
		/// Set when any prize in the wheel sequence stops on segment 4 or 7. It becomes
		/// bNeedsToShowPaylineInfo of the queued wheel bonus.
		/// </summary>
		private bool										_bAddWheelWinningLine							= false;
		/// <summary>
		/// The sum of iFreeGames over the wheel sequence. Above zero, the wheel is followed by free
		/// spins and the curtains skip the win reset. At zero, the curtains follow directly.
		/// </summary>
		private int											_iTotalFreeSpins								= 0;
		/// <summary>
		/// The number of symbol 12 landed this spin. HandleReelLandedEvent adds to it reel by reel,
		/// ResetSpinBasedVariables zeroes it, and exactly 3 triggers the wheel.
		/// </summary>
		private int											_iNumbBonusSymbolLanded							= 0;

		/// <summary>
		/// Button indexes are captured right after each AddCustomCheat call, so later colour and
		/// text updates reach the right button.
		/// </summary>
		private int											_iWheelStopCheatButtonIndex						= 0;
		/// <summary>
		/// The three progressive flags are toggled by their buttons and are read only in
		/// AddPrePayBonusRoundsToQueue.
		/// </summary>
		private bool										_bProgressive1CheatEnabled						= false;
		private bool										_bProgressive2CheatEnabled						= false;
		private bool										_bProgressive3CheatEnabled						= false;
		/// <summary>
		/// Per-unit progressive values, with index 0 to 2 for levels 1 to 3, read once in
		/// InitPostAssetVariables. Meter text and prize matching multiply them by the total bet.
		/// </summary>
		private long[]										_lProgressiveValues								= null;
		/// <summary>
		/// The credits won per level this spin. A new array is made every spin, and
		/// UpdateProgressives pays out the entry of the level being shown.
		/// </summary>
		private long[]										_lProgWon										= null;
		private int											_iProgressive1CheatButtonIndex					= 0;
		private int											_iProgressive2CheatButtonIndex					= 0;
		private int											_iProgressive3CheatButtonIndex					= 0;
		/// <summary>
		/// The labels shown on the wheel stop button for values 0 to 7, in the same order as
		/// _iWheelStopCheat.
		/// </summary>
		private string[]									_stringWheelStop								= null;
		#endregion Variables

		#region Get Game Asset Methods
		/// <summary>
		/// HandleSpinStarted fades this intro sample out when a spin begins.
		/// </summary>
		public override PhantomSample GetIntroMusic()
		{
			return _assetMap_FiftiesSeriesDriveIn.sample_CR_SLOT_INTRO;
		}

		#endregion Get Game Asset Methods


		#region Init Methods
		public override void InitPreAssetVariables()
		{
			base.InitPreAssetVariables();

			// InitReelSet passes m_iPaylinesBetCount to each reel set, so all 40 lines are bet.
			m_iNumberOfPaylines					= 40;
			m_iPaylinesBetCount					= m_iNumberOfPaylines;

			_prizeWheelList						= new ArrayList();
			_iTotalFreeSpins					= 0;
			_bAddWheelWinningLine				= false;
			// Chooses the sample_rs track index within the bounds 0 and 9 as passed.
			_randomWithoutRepeat_ReelSpinMusicSelector = new RandomWithoutRepeat(0, 9);
			_iNumbBonusSymbolLanded				= 0;
			_bProgressive1CheatEnabled			= false;
			_bProgressive2CheatEnabled			= false;
			_bProgressive3CheatEnabled			= false;
			// One slot per progressive level, matching the layout of _lProgressiveValues.
			_lProgWon							= new long[3];
			_stringWheelStop					= new string[]{"FS 10 2X", "FS 15 1X", "FS 50 1X", "FS 25 2X", " 100X ", "FS 10 3X", "FS 5 5X", "10X Spin Again"};	// Cheater
		}

		public override void InitAssetBundles(Dictionary<string,PhantomAssetBundle> pLoadedBundles, int stageWidth, int stageHeight)
		{
			base.InitAssetBundles(pLoadedBundles, stageWidth, stageHeight);

			// The asset map is built from the first game-specific bundle. Every sprite, symbol,
			// coordinate and sample used below is read from it, so later Init methods need this
			// map set first.
			_assetMap_FiftiesSeriesDriveIn		= new FiftiesSeriesDriveInAssetMap(pLoadedBundles[SlotInfo.GameSpecificBundles[0]], stageWidth, stageHeight);
		}

		public override void InitPhantomSprites()
		{
			base.InitPhantomSprites();

			// Base-game art (BG) starts at FLOAT1 and free-spin art (FG) at FLOAT0.
			// CalibrateNormalSpins and CalibrateFreeSpins swap these fade levels to change mode.
			_sprite_BG_Background = PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetMap_FiftiesSeriesDriveIn.aeComp_Bkg_BG, FiftiesSeriesDriveInSlotEnums.MidPoint, FiftiesSeriesDriveInSlotEnums.FLOAT1);
			_sprite_BG_ReelFrame = PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetMap_FiftiesSeriesDriveIn.aeComp_RF_BG, FiftiesSeriesDriveInSlotEnums.MidPoint, FiftiesSeriesDriveInSlotEnums.FLOAT1);
			_sprite_FG_Background = PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetMap_FiftiesSeriesDriveIn.aeComp_Bkg_FG, FiftiesSeriesDriveInSlotEnums.MidPoint, FiftiesSeriesDriveInSlotEnums.FLOAT0);
			_sprite_FG_ReelFrame = PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetMap_FiftiesSeriesDriveIn.aeComp_RF_FG, FiftiesSeriesDriveInSlotEnums.MidPoint, FiftiesSeriesDriveInSlotEnums.FLOAT0);
			_sprite_ReelFrame_ReelSet = PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetMap_FiftiesSeriesDriveIn.aeComp_RF_ReelSet, FiftiesSeriesDriveInSlotEnums.MidPoint, FiftiesSeriesDriveInSlotEnums.FLOAT1);
			// The transition, win banner and progressive banner are built from Clone() of their
			// comps. Their layers are replaced below, and their animation is driven by queued
			// actions.
			_sprite_Transition = PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetMap_FiftiesSeriesDriveIn.aeComp_Transition.Clone(), FiftiesSeriesDriveInSlotEnums.MidPoint, FiftiesSeriesDriveInSlotEnums.FLOAT1);
			_sprite_WinBanner =  PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetMap_FiftiesSeriesDriveIn.aeComp_WinBanner.Clone(), FiftiesSeriesDriveInSlotEnums.MidPoint, FiftiesSeriesDriveInSlotEnums.FLOAT0);
			_sprite_WinBannerFont = PhantomSpriteFactory.CreateFontSprite(_assetMap_FiftiesSeriesDriveIn.font_BannerFont, new PhantomPoint(), FiftiesSeriesDriveInSlotEnums.FLOAT1, string.Empty, FiftiesSeriesDriveInSlotEnums.FLOAT1);
			_sprite_ProgFont1 = PhantomSpriteFactory.CreateFontSprite(_assetMap_FiftiesSeriesDriveIn.font_ProgFont1, _assetMap_FiftiesSeriesDriveIn.Coords.GetMidPoint(13), FiftiesSeriesDriveInSlotEnums.FLOAT1, string.Empty, FiftiesSeriesDriveInSlotEnums.FLOAT1);
			_sprite_ProgFont2 = PhantomSpriteFactory.CreateFontSprite(_assetMap_FiftiesSeriesDriveIn.font_ProgFont2, _assetMap_FiftiesSeriesDriveIn.Coords.GetMidPoint(14), FiftiesSeriesDriveInSlotEnums.FLOAT1, string.Empty, FiftiesSeriesDriveInSlotEnums.FLOAT1);
			_sprite_ProgFont3 = PhantomSpriteFactory.CreateFontSprite(_assetMap_FiftiesSeriesDriveIn.font_ProgFont3, _assetMap_FiftiesSeriesDriveIn.Coords.GetMidPoint(15), FiftiesSeriesDriveInSlotEnums.FLOAT1, string.Empty, FiftiesSeriesDriveInSlotEnums.FLOAT1);
			
			// All three meter fonts are limited to the width of rect 15, not to the rects they are
			// placed at.
			_sprite_ProgFont1.SetDrawWithinWidth(_assetMap_FiftiesSeriesDriveIn.Coords.GetRect(15).w);
			_sprite_ProgFont2.SetDrawWithinWidth(_assetMap_FiftiesSeriesDriveIn.Coords.GetRect(15).w);
			_sprite_ProgFont3.SetDrawWithinWidth(_assetMap_FiftiesSeriesDriveIn.Coords.GetRect(15).w);

			// The banner font replaces layer 13 of the win banner comp. Setting
			// _sprite_WinBannerFont text in InitCurtainsBonus changes what the banner shows, so
			// the font sprite has to exist before this call.
			_sprite_WinBanner.GetAEComp().ReplaceLayerWithPhantomSprite(13, _sprite_WinBannerFont, false);
			_sprite_WinBanner.GetAEComp().SetAttachedLayersToAnimateSimultaneously(true);
			_sprite_ProgBanner = PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetMap_FiftiesSeriesDriveIn.aeComp_ProgBanner.Clone(), FiftiesSeriesDriveInSlotEnums.MidPoint, FiftiesSeriesDriveInSlotEnums.FLOAT0);
			_sprite_ProgBanner.GetAEComp().SetAttachedLayersToAnimateSimultaneously(true);			
			_sprite_ProgressiveParticle = PhantomSpriteFactory.CreateParticleSprite(_assetMap_FiftiesSeriesDriveIn.particle_BigWinner.Clone(), new PhantomPoint(), FiftiesSeriesDriveInSlotEnums.FLOAT1, true, true);
			// The particle sprite takes layer 8 of the progressive banner so it animates with it.
			// EnableProgLayer only toggles layers 2 to 4 and leaves this layer alone.
			_sprite_ProgBanner.GetAEComp().ReplaceLayerWithPhantomSprite(8, _sprite_ProgressiveParticle, false);
			_sprite_Meter1 = PhantomSpriteFactory.CreateTextureSprite(_assetMap_FiftiesSeriesDriveIn.texture_ProgMeter1, _assetMap_FiftiesSeriesDriveIn.Coords.GetMidPoint(10), FiftiesSeriesDriveInSlotEnums.FLOAT1);
			_sprite_Meter2 = PhantomSpriteFactory.CreateTextureSprite(_assetMap_FiftiesSeriesDriveIn.texture_ProgMeter2, _assetMap_FiftiesSeriesDriveIn.Coords.GetMidPoint(11), FiftiesSeriesDriveInSlotEnums.FLOAT1);
			_sprite_Meter3 = PhantomSpriteFactory.CreateTextureSprite(_assetMap_FiftiesSeriesDriveIn.texture_ProgMeter3, _assetMap_FiftiesSeriesDriveIn.Coords.GetMidPoint(12), FiftiesSeriesDriveInSlotEnums.FLOAT1);
			_sprite_SoundTimer = new PhantomSprite();
			_sprite_DummyTimer = new PhantomSprite();
			_sprite_paylineFont = PhantomSpriteFactory.CreateFontSprite(_assetMap_FiftiesSeriesDriveIn.font_PaylineFont,new PhantomPoint(), FiftiesSeriesDriveInSlotEnums.FLOAT1, string.Empty, FiftiesSeriesDriveInSlotEnums.FLOAT1);
			// The payline win text is limited to the width of rect 8, the same rect that gives the
			// symbol size in InitSymbolLists.
			_sprite_paylineFont.SetDrawWithinWidth(_assetMap_FiftiesSeriesDriveIn.Coords.GetRect(8).w);
		}

		public override void InitMathModel()
		{
			base.InitMathModel();

			// The loader is attached before InitMathVars. InitSymbolLists and InitReelSets later
			// read symbol pays and reel probabilities from this model.
			mathModel = new FiftiesSeriesDriveInMathModel();
			((FiftiesSeriesDriveInMathModel)mathModel).SetMathLoader(_assetMap_FiftiesSeriesDriveIn.MathLoader_FiftiesSeriesDriveIn);
			((FiftiesSeriesDriveInMathModel)mathModel).InitMathVars();
		}

		protected override void InitPaylineConfigData()
		{
			base.InitPaylineConfigData();

			// Payline shapes and colours for both reel sets come from this config.
			pPaylineConfigData = _assetMap_FiftiesSeriesDriveIn.paylineConfigData_FiftiesSeriesDriveIn;
		}

		protected override void InitSymbolLists()
		{
			base.InitSymbolLists();

			int							i;
			int							j;
			HydraSymbol					symbol	= null;

			// Each reel set gets its own array of symbol objects, with tile maps from
			// animTileMaps_Symbol[i]. Both sets take their pays from the same math model entries.
			_symbols_GameReelSymbol = new HydraSymbol[2][];
			PhantomRect					rect	= _assetMap_FiftiesSeriesDriveIn.Coords.GetRect(8);

			for (i = 0; i < 2; i++)
			{
				_symbols_GameReelSymbol[i] = new HydraSymbol[13];
				for (j = 0; j < 13; j++)
				{
					symbol = new HydraSymbol(j, _assetMap_FiftiesSeriesDriveIn.animTileMaps_Symbol[i][j], rect.w, rect.h);
					symbol.SetSymbolPay(((FiftiesSeriesDriveInMathModel)mathModel).GetHydraSymbolPays(j));
					_symbols_GameReelSymbol[i][j] = symbol;
				}

				// Symbol 12 is both bonus and scatter. HandleReelLandedEvent counts it by index,
				// and SetWinningLinesForBonus collects it through IsBonusSymbol.
				_symbols_GameReelSymbol[i][12].SetIsBonusSymbol(true);
				_symbols_GameReelSymbol[i][12].SetIsScatterSymbol(true);
				// Symbol 0 is wild, with the multiplier settings passed here.
				// PaylineUsesMultiplierForPayout separately decides per line whether the free-spin
				// multiplier applies.
				_symbols_GameReelSymbol[i][0].SetWildBehavior(true, true);
				_symbols_GameReelSymbol[i][0].SetWildOnlyMultiplierBehavior(1, false);
				_symbols_GameReelSymbol[i][0].SetPaylineMultiplierBehavior(2, false);
				_symbols_GameReelSymbol[i][0].SetUsesMultiplierWithMaxPay(false);
			}
		}

		protected override void InitReelSets()
		{
			base.InitReelSets();

			// Set 0 is built before set 1 because InitReelSet appends to pListReelSets, which
			// makes list position equal the set ID. At(0), At(1) and GetReelSet elsewhere rely on
			// that order.
			InitReelSet(0, m_iBetPerLine, _symbols_GameReelSymbol[0], pPaylineConfigData.GetPaylineShapes(), pPaylineConfigData.GetPaylineColors(), ((FiftiesSeriesDriveInMathModel)mathModel).GetReelProbsForSet(0));
			InitReelSet(1, m_iBetPerLine, _symbols_GameReelSymbol[1], pPaylineConfigData.GetPaylineShapes(), pPaylineConfigData.GetPaylineColors(), ((FiftiesSeriesDriveInMathModel)mathModel).GetReelProbsForSet(1));
			// The game starts on set 0. Set 1 stays inactive, hidden and without line broadcasts
			// until CalibrateFreeSpins.
			ToggleReelSet(0, true);
			ToggleReelSet(1, false);
		}

		protected override void InitReelSet(int iSetID, long betPerLine, HydraSymbol[] symbols, int[][] paylines, PhantomColor[] paylineColors, int[][] reelProbs)
		{
			base.InitReelSet(iSetID, betPerLine, symbols, paylines, paylineColors, reelProbs);

			int								i		= -1;

			HydraReelSet					reelSet = new HydraReelSet(ShowAsCash);
			reelSet.SetNumberOfReels(5);
			reelSet.SetReelSetID(iSetID);
			reelSet.AttachPaylineShapes(paylines);
			reelSet.AttachPaylineColors(paylineColors);
			// These delegates route the payout multiplier, the per-line multiplier check, reel
			// landing and winning-line re-sorting from the reel set back into this class.
			reelSet.AttachGetMultiplierForPayoutDelegate(GetMultiplierForPayout);
			reelSet.AttachPaylineUsesMultiplierForPayoutDelegate(PaylineUsesMultiplierForPayout);
			reelSet.SetBetPerLine(betPerLine);
			reelSet.SetPaylinesBetCount(m_iPaylinesBetCount);
			reelSet.SetShouldStopAnimationsWhenCyclingPaylines(true);
			reelSet.SetMathModel(mathModel as HydraPhantomMathModel);
			reelSet.AttachHandleReelLandedEventDelegate(HandleReelLandedEvent);
			reelSet.AttachResortWinningLinesDelegate(ResortWinningLines);

			// Five reels, each with its own probability strip reelProbs[i] and screen rect from
			// GetReelRect.
			for (i = 0; i < 5; i++)
			{
				HydraSlotReel				reel	= new HydraSlotReel(i, symbols, reelProbs[i], 3, GetReelRect(i), true);
				reelSet.Add(reel);
			}

			// Each reel set gets a new renderer from GetPaylineRenderer rather than a shared one.
			reelSet.AttachPaylineRenderer(GetPaylineRenderer());
			reelSet.Init();

			pListReelSets.Add(reelSet);
		}
		#endregion Init Methods


		#region Sound Methods
		public override void HandleSpinStarted(SlotEvent e)
		{
			base.HandleSpinStarted(e);

			// Every spin start fades the intro music over 500.
			FadeOutIntro(500f);
		}

		public override void StartStoryboardMusic(float fFadeInTime)
		{
			base.StartStoryboardMusic(fFadeInTime);

			// Only base spins start a reel spin track. Free spins rely on the celebration
			// manager's free-spin music.
			if(IsDoingFreeSpins == false)
			{
				_assetMap_FiftiesSeriesDriveIn.sample_rs[_randomWithoutRepeat_ReelSpinMusicSelector.GetNextIndex()].Play();
			}
		}

		public override void StopStoryboardMusic(float fFadeOutTime)
		{
			base.StopStoryboardMusic(fFadeOutTime);

			// free spin music wins over the reel spin track if they're facing collision
			if(IsDoingFreeSpins == false)
			{
				// GetCurrentIndex returns the track chosen by the last GetNextIndex, so this fades
				// the sample that StartStoryboardMusic started, and only if it is still playing.
				PhantomSample				sample	= _assetMap_FiftiesSeriesDriveIn.sample_rs[_randomWithoutRepeat_ReelSpinMusicSelector.GetCurrentIndex()];

				if(sample != null)
				{
					if(sample.IsPlaying(0))
					{
						sample.SetFadeOut(fFadeOutTime, -1f, 8);
					}
				}
			}
		}
		#endregion Sound Methods


		#region Reelset and Reel Specific Methods
		/// <summary>
		/// Each reel set calls this as a reel lands. It counts bonus symbols, plays cues and starts
		/// stopping the next reel, so reels 0 to 4 stop one after another.
		/// </summary>
		public override void HandleReelLandedEvent(int iReelSetID, int iReelID)
		{
			base.HandleReelLandedEvent(iReelSetID, iReelID);
			HydraReelSet				reelSet	= pListReelSets.At(iReelSetID);

			// Example: with bonus symbols on reels 1, 2 and 3, the count reads 1, 2 and 3 as those
			// reels land.
			_iNumbBonusSymbolLanded										+= reelSet.GetNumberOfSymbolsOnReel(iReelID, 12);

			// A logo cue plays only while each landed reel from 1 on has added one bonus. Reel 1
			// with count 1 plays sample_Logo[0], reel 2 with count 2 plays sample_Logo[1], and
			// reel 3 with count 3 plays sample_Logo[2]. A reel without a bonus leaves the count
			// behind the reel ID, so later reels stay silent.
			if((_iNumbBonusSymbolLanded == iReelID) && (reelSet.GetNumberOfSymbolsOnReel(iReelID, 12) > 0) && (IsDoingFreeSpins == false))
			{
				_assetMap_FiftiesSeriesDriveIn.sample_Logo[_iNumbBonusSymbolLanded - 1].Play();
			}

			// Reel 4 is the last, so only reels 0 to 3 start the next stop.
			if(iReelID < 4)
			{
				// Two bonuses by reel 2 mean reel 3 could make three. Reel 3 then waits the
				// wind-up length minus 100 instead of 150, the wind-up restarts, and a stop is
				// queued at its end. Example: a 2600 wind-up stops reel 3 after 2500.
				if((iReelID == 2) && (_iNumbBonusSymbolLanded == 2) && (IsDoingFreeSpins == false))
				{	
					pListReelSets.At(iReelSetID).StopReel((iReelID + 1), _assetMap_FiftiesSeriesDriveIn.sample_WindUp.GetAssetDuration() - 100f);
					_assetMap_FiftiesSeriesDriveIn.sample_WindUp.Stop();
					_assetMap_FiftiesSeriesDriveIn.sample_WindUp.Play();
					_sprite_SoundTimer.QueueStopSound((PhantomUtil.PhantomGetTimeMS() + _assetMap_FiftiesSeriesDriveIn.sample_WindUp.GetAssetDuration()), _assetMap_FiftiesSeriesDriveIn.sample_WindUp, true);
				}
				else
				{
					pListReelSets.At(iReelSetID).StopReel((iReelID + 1), 150f);
				}
				// When reel 3 lands, the wind-up stops whether or not it played.
				if((iReelID == 3))
				{
					_assetMap_FiftiesSeriesDriveIn.sample_WindUp.Stop();
				}	
			}			
			// Each reel has its own stop sample, sample_rstop[0] to sample_rstop[4].
			_assetMap_FiftiesSeriesDriveIn.sample_rstop[iReelID].Play();
		}
		#endregion Reelset and Reel Specific Methods


		#region Celebrations and Feature Methods
		/// <summary>
		/// Returns the game to base mode: clears the win text, activates set 0, shows BG art, hides
		/// FG art and stops free-spin music over 250. UpdateCurtainsBonus calls this once its delay
		/// is done.
		/// </summary>
		public override void CalibrateNormalSpins()
		{
			base.CalibrateNormalSpins();

			_sprite_paylineFont.SetText(string.Empty);
			ToggleReelSet(0, true);
			ToggleReelSet(1, false);
			_sprite_BG_Background.SetFadeLevel(FiftiesSeriesDriveInSlotEnums.FLOAT1);
			_sprite_BG_ReelFrame.SetFadeLevel(FiftiesSeriesDriveInSlotEnums.FLOAT1);
			_sprite_FG_Background.SetFadeLevel(FiftiesSeriesDriveInSlotEnums.FLOAT0);
			_sprite_FG_ReelFrame.SetFadeLevel(FiftiesSeriesDriveInSlotEnums.FLOAT0);

			pSlotCelebrationManager.StopFreeSpinMusic(250f);
		}

		public override void CalibrateFreeSpins()
		{
			// The payline text is cleared before the base call here, while CalibrateNormalSpins
			// clears it after.
			_sprite_paylineFont.SetText(string.Empty);
			base.CalibrateFreeSpins();

			ToggleReelSet(0, false);
			ToggleReelSet(1, true);

			// Set 1 gets randomized reels each time free spins begin.
			pListReelSets[1].RandomizeReels();
			_sprite_BG_Background.SetFadeLevel(FiftiesSeriesDriveInSlotEnums.FLOAT0);
			_sprite_BG_ReelFrame.SetFadeLevel(FiftiesSeriesDriveInSlotEnums.FLOAT0);
			_sprite_FG_Background.SetFadeLevel(FiftiesSeriesDriveInSlotEnums.FLOAT1);
			_sprite_FG_ReelFrame.SetFadeLevel(FiftiesSeriesDriveInSlotEnums.FLOAT1);

			pSlotCelebrationManager.StartFreeSpinMusic();
		}

		public override void InitCelebrations()
		{
			base.InitCelebrations();

			// The 18 thresholds and 18 durations pair by index, so both arrays stay the same
			// length. Example: a win at tier 65 gets a count-up of 2800, and tier 520 gets 22000.
			int[]					iWinAmounts	= 
			new int[]{	0, 9, 17, 25, 33, 41, 65, 97, 129,
					161, 201, 241, 281, 520, 800, 1250, 1500, 10000000};
			float[]					fDurations		= 
			new float[]{	200f, 450f, 900f, 1200f, 1500f, 2400f, 2800f, 3500f, 4000f,
					5400f, 6800f, 8000f, 13990f, 22000f, 28000f, 34000f, 39938f, 40057f};  

			// Base wins count up with one stereo credit-rack loop and end with one ending sample.
			PhantomSample[]			baseSampleArray				= new PhantomSample[1] {_assetMap_FiftiesSeriesDriveIn.sample_CreditRack_STEREO};
			PhantomSample[]			baseEndingSampleArray		= new PhantomSample[1] {_assetMap_FiftiesSeriesDriveIn.sample_CreditRack_End};

			// A game-specific celebration manager is created here. InitPostAssetVariables hands it
			// to the wheel, and the curtains, wheel and mode changes call its win and music
			// methods.
			pSlotCelebrationManager = new FiftiesSeriesDriveInCelebrations(ShowAsCash, _assetMap_FiftiesSeriesDriveIn);
			pSlotCelebrationManager.SetWinAmountsAndCountupDurations(iWinAmounts, fDurations);
			pSlotCelebrationManager.InitBaseSamples(baseSampleArray, baseEndingSampleArray);
			// Only one free-spin track is given; the two other slots are null.
			pSlotCelebrationManager.InitFreeSpinSamples(_assetMap_FiftiesSeriesDriveIn.sample_FreeSpinMusic1, null, null);
			((FiftiesSeriesDriveInCelebrations)pSlotCelebrationManager).AddMainParticleSystem(_assetMap_FiftiesSeriesDriveIn.particle_BigWinner, 1);
		}

		public override void InitPostAssetVariables()
		{
			base.InitPostAssetVariables();

			// The as-cast yields null if the manager is not a FiftiesSeriesDriveInCelebrations, so
			// the wheel depends on InitCelebrations having created that type.
			_WheelFeature = new FiftiesSeriesDriveInWheel(_assetMap_FiftiesSeriesDriveIn, pSlotCelebrationManager as FiftiesSeriesDriveInCelebrations, bInstaSpinsEnabled);

			// need to get the hard-coded progressive values before we initialize the cheater because the progressives will be disabled if the player doesn't have enough credits
			_lProgressiveValues					= new long[3];
			bool[]						bTemp	= new bool[3];
			bTemp[0] = true;
			bTemp[1] = true;
			bTemp[2] = true;
			((FiftiesSeriesDriveInMathModel)mathModel).EnableProgCheat(bTemp);

			// we use a reverse iterator to set the values from lowest to highest
			PhantomPrizeList<PhantomPrize>		prizeList =((FiftiesSeriesDriveInMathModel)mathModel).GetProgressivePrizeList();
			// Starts at index 2 and walks down, so the first prize from the list lands in
			// _lProgressiveValues[2]. The list can yield at most three prizes here, or i drops
			// below zero.
			int						i		= _lProgressiveValues.Length - 1;

			while (prizeList.CheckNext() != null)
			{
				PhantomPrize				prize	= prizeList.GetNext();
				_lProgressiveValues[i] = prize.iPrizeValue;
				i--;
			}

			// All three flags are switched back off so normal spins begin with no progressive
			// forced.
			bTemp[0] = false;
			bTemp[1] = false;
			bTemp[2] = false;
			((FiftiesSeriesDriveInMathModel)mathModel).EnableProgCheat(bTemp);

			// populate the meters with the values
			_sprite_ProgFont1.SetText(HydraUtil.GetFormattedNumberStringFromPennies(GetTotalBetAmount(true) * (_lProgressiveValues[0]), true, m_iBetPerLine >= 100, false, 1, ShowAsCash));
			// Each meter shows total bet times its per-unit value in pennies. Example: a total bet
			// of 80 and a value of 250 show a formatted 20000.
			_sprite_ProgFont2.SetText(HydraUtil.GetFormattedNumberStringFromPennies(GetTotalBetAmount(true) * (_lProgressiveValues[1]), true, m_iBetPerLine >= 100, false, 1, ShowAsCash));
			_sprite_ProgFont3.SetText(HydraUtil.GetFormattedNumberStringFromPennies(GetTotalBetAmount(true) * (_lProgressiveValues[2]), true, m_iBetPerLine >= 100, false, 1, ShowAsCash));
		}
		#endregion Celebrations and Feature Methods


		#region Spin related Methods
		public override void PreSpinCleanUp()
		{
			base.PreSpinCleanUp();

			// Clears the last win amount before each new spin.
			_sprite_paylineFont.SetText(string.Empty);
		}

		protected override void ResetSpinBasedVariables()
		{
			base.ResetSpinBasedVariables();

			// A fresh array each spin means a level won last spin is not paid again by
			// UpdateProgressives.
			_lProgWon							= new long[3];
			_iNumbBonusSymbolLanded				= 0;
		}

		/// <summary>
		/// Places the shown line's win amount over the first symbol of that line.
		/// </summary>
		protected override void HandleShowWinningLine(SlotEvent e)
		{
			base.HandleShowWinningLine(e);

			WinningLineInfo				winningLine					= ((SlotEventShowWinningLine)e).winningLines.At(((SlotEventShowWinningLine)e).currentShowingIndex);
			PhantomArrayList<HydraSymbol> pList_WinningSymbols		= winningLine.GetSymbolsInPayline();

			// paylineIndex -2 marks the progressive lines queued by AddProgressive1BonusToQueue to
			// AddProgressive3BonusToQueue, and for those the text is cleared. A line with no
			// symbols and another index leaves the text as it was.
			if (pList_WinningSymbols.Size() > 0 && winningLine.paylineIndex != -2)
			{
				HydraSymbol					winningSymbol	= pList_WinningSymbols.At(0);
				PhantomPoint				mid_point		= winningSymbol.GetMidPosition();

				_sprite_paylineFont.SetMidPosition(mid_point);
				_sprite_paylineFont.SetText(HydraUtil.GetFormattedNumberStringFromPennies(winningLine.creditsWon, true, m_iBetPerLine >= 100, false, 1, ShowAsCash));
			}
			else if (winningLine.paylineIndex == -2)
			{
				_sprite_paylineFont.SetText(string.Empty);
			}
		}

		#region Get Multiplier methods		
		/// <summary>
		/// Both reel sets use this as their payout multiplier. During free spins it returns
		/// m_iFreeSpinMultiplier, which comes from the wheel's main prize, and
		/// PaylineUsesMultiplierForPayout decides which lines apply it.
		/// </summary>
		public override int GetMultiplierForPayout()
		{
			if (IsDoingFreeSpins)
			{
				return m_iFreeSpinMultiplier;
			}
			else
			{
				return 1;
			}
		}
		#endregion Get Multiplier methods
		#endregion Spin related Methods


		#region Cheat window related Methods
		#region Event Handlers
		/// <summary>
		/// Meter values scale with total bet, so every bet change reformats all three meters, as
		/// DoMaxBet also does.
		/// </summary>
		public override void HandleRequestBetIncrementExternal(SlotEvent e)
		{
			base.HandleRequestBetIncrementExternal(e);

			_sprite_ProgFont1.SetText(HydraUtil.GetFormattedNumberStringFromPennies(GetTotalBetAmount(true) * (_lProgressiveValues[0]), true, m_iBetPerLine >= 100, false, 1, ShowAsCash));
			_sprite_ProgFont2.SetText(HydraUtil.GetFormattedNumberStringFromPennies(GetTotalBetAmount(true) * (_lProgressiveValues[1]), true, m_iBetPerLine >= 100, false, 1, ShowAsCash));
			_sprite_ProgFont3.SetText(HydraUtil.GetFormattedNumberStringFromPennies(GetTotalBetAmount(true) * (_lProgressiveValues[2]), true, m_iBetPerLine >= 100, false, 1, ShowAsCash));
		}

		public override void HandleRequestBetDecrementExternal(SlotEvent e)
		{
			base.HandleRequestBetDecrementExternal(e);

			_sprite_ProgFont1.SetText(HydraUtil.GetFormattedNumberStringFromPennies(GetTotalBetAmount(true) * (_lProgressiveValues[0]), true, m_iBetPerLine >= 100, false, 1, ShowAsCash));
			_sprite_ProgFont2.SetText(HydraUtil.GetFormattedNumberStringFromPennies(GetTotalBetAmount(true) * (_lProgressiveValues[1]), true, m_iBetPerLine >= 100, false, 1, ShowAsCash));
			_sprite_ProgFont3.SetText(HydraUtil.GetFormattedNumberStringFromPennies(GetTotalBetAmount(true) * (_lProgressiveValues[2]), true, m_iBetPerLine >= 100, false, 1, ShowAsCash));
		}
		#endregion Event Handlers


		#region Rendering Methods
		/// <summary>
		/// The win text is drawn after the base so it sits over the payline graphics.
		/// </summary>
		public override void RenderPaylineLayer()
		{
			base.RenderPaylineLayer();

			_sprite_paylineFont.Draw();
		}
		#endregion Rendering Methods

		#region Match Vector related Methods
		/// <summary>
		/// Moves higher-paying lines forward, but only from positions that hold a real payline
		/// (index above -1 and type PAYLINE). Lines of other types stay where the base sort put
		/// them unless a payline position pulls them ahead.
		/// </summary>
		public override PhantomArrayList<WinningLineInfo> ResortWinningLines(PhantomArrayList<WinningLineInfo> pList_Lines)
		{
			pList_Lines = base.ResortWinningLines(pList_Lines);

			// Example: credits [5, 20, 10]. At i=0, j=1 finds 20 > 5, the insert gives [20, 5, 20,
			// 10] and RemoveAt(2) gives [20, 5, 10]. At i=1, j=2 finds 10 > 5, which gives [20,
			// 10, 5].
			for (int i = 0; i < pList_Lines.Size(); i++)
			{
				if ((pList_Lines.At(i).paylineIndex > -1) && (pList_Lines.At(i).winningLineType == WinningLineTypes.PAYLINE))
				{
					for (int j = i + 1; j < pList_Lines.Size(); j++)
					{
						if (pList_Lines.At(i).creditsWon < pList_Lines.At(j).creditsWon)
						{
							// The insert shifts the original entry from j to j+1, where RemoveAt
							// drops it. The size stays the same and the loop bounds still hold.
							pList_Lines.Insert(i, pList_Lines[j]);
							pList_Lines.RemoveAt(j + 1);
						}
					}
				}
			}

			return pList_Lines;
		}
		#endregion Match Vector related Methods
		#endregion Cheat window related Methods


		#region Total Bet related Methods
		/// <summary>
		/// After the base raises the bet to max, the meters are rescaled to the new total bet.
		/// </summary>
		public override void DoMaxBet()
		{
			base.DoMaxBet();

			_sprite_ProgFont1.SetText(HydraUtil.GetFormattedNumberStringFromPennies(GetTotalBetAmount(true) * (_lProgressiveValues[0]), true, m_iBetPerLine >= 100, false, 1, ShowAsCash));
			_sprite_ProgFont2.SetText(HydraUtil.GetFormattedNumberStringFromPennies(GetTotalBetAmount(true) * (_lProgressiveValues[1]), true, m_iBetPerLine >= 100, false, 1, ShowAsCash));
			_sprite_ProgFont3.SetText(HydraUtil.GetFormattedNumberStringFromPennies(GetTotalBetAmount(true) * (_lProgressiveValues[2]), true, m_iBetPerLine >= 100, false, 1, ShowAsCash));
		}
		#endregion Total Bet related Methods


		#region Freespin related methods
		/// <summary>
		/// The base uses this fixed 2000 as the length of the transition out of free spins.
		/// </summary>
		protected override float GetTransitionOutOfFreeSpinModeDuration()
		{
			return 2000f;
		}
		#endregion Freespin related methods


		#region Prepay Bonus
		/// <summary>
		/// Runs before paylines pay. Only in base spins is the math model asked for progressive
		/// prizes.
		/// </summary>
		protected override void AddPrePayBonusRoundsToQueue(PhantomArrayList<BonusInformation> theQueue)
		{
			base.AddPrePayBonusRoundsToQueue(theQueue);

			// progressives
			if (IsDoingFreeSpins == false)
			{
				bool[]						bTemp			= new bool[3];
				// The flags run level 3, 2, 1: the same order in which InitPostAssetVariables
				// stored list prizes into _lProgressiveValues[2], [1], [0].
				bTemp[0] = _bProgressive3CheatEnabled;
				bTemp[1] = _bProgressive2CheatEnabled;
				bTemp[2] = _bProgressive1CheatEnabled;
				((FiftiesSeriesDriveInMathModel)mathModel).EnableProgCheat(bTemp);

				PhantomPrizeList<PhantomPrize>		prizeList		= ((FiftiesSeriesDriveInMathModel)mathModel).GetProgressivePrizeList();

				while (prizeList.CheckNext() != null)
				{
					PhantomPrize				prize			= prizeList.GetNext();

					// Prizes are matched to levels by value, so if two levels had the same value
					// the first matching branch would take it. Each match records the win and
					// queues that level's bonus.
					if (prize.iPrizeValue == _lProgressiveValues[0])
					{
						// Example: a per-unit value of 500 and a total bet of 40 store and queue
						// 20000.
						_lProgWon[0]		= prize.iPrizeValue * GetTotalBetAmount(true);
						AddProgressive1BonusToQueue(theQueue, (GetTotalBetAmount(true) * prize.iPrizeValue));
					}
					else if (prize.iPrizeValue == _lProgressiveValues[1])
					{
						_lProgWon[1]		= prize.iPrizeValue * GetTotalBetAmount(true);
						AddProgressive2BonusToQueue(theQueue, (GetTotalBetAmount(true) * prize.iPrizeValue));
					}
					else if (prize.iPrizeValue == _lProgressiveValues[2])
					{
						_lProgWon[2]		= prize.iPrizeValue * GetTotalBetAmount(true);
						AddProgressive3BonusToQueue(theQueue, (GetTotalBetAmount(true) * prize.iPrizeValue));
					}
				}
			}
		}

		/// <summary>
		/// Queues level 1 under unique ID 0, which InitBonus and UpdateBonus route to
		/// InitProgressives(0) and UpdateProgressives(0). Levels 2 and 3 use IDs 1 and 2 the same
		/// way.
		/// </summary>
		private void AddProgressive1BonusToQueue(PhantomArrayList<BonusInformation> theQueue, long jackpotPrize)
		{
			BonusInformation				bonus_Info	= new BonusInformation();
			bonus_Info.eTaskType											= BonusRoundTasks.BONUS;
			bonus_Info.iUniqueID											= 0;
			bonus_Info.bHideHUDItems										= false;
			bonus_Info.bNeedsToShowPaylineInfo								= false;
			bonus_Info.fTimeToShowTriggered									= FiftiesSeriesDriveInSlotEnums.FLOAT0;
			bonus_Info.fTimeToTransitionOutOf								= FiftiesSeriesDriveInSlotEnums.FLOAT0;
			bonus_Info.line.winningLineType									= WinningLineTypes.BONUS;
			bonus_Info.line.creditsWon										= jackpotPrize;
			// -2 lets HandleShowWinningLine clear the payline font while this line is cycled.
			bonus_Info.line.paylineIndex									= -2;
			bonus_Info.line.text											= "LV 1 Mystery Progressive Pays: " + HydraUtil.GetFormattedNumberStringFromPennies(jackpotPrize, true, GetTotalBetAmount(true) >= 100, false, 1, ShowAsCash);
			AddBonusToQueue(bonus_Info, theQueue);
			// add the winning line of the prog as a line - this allows double win feature to double the check and show the line if a skip button is hit
			pListReelSets[0].AddWinningLine(bonus_Info.line.Clone());
		}

		/// <summary>
		/// Same as level 1 except for unique ID 1 and the text.
		/// </summary>
		private void AddProgressive2BonusToQueue(PhantomArrayList<BonusInformation> theQueue, long jackpotPrize)
		{
			BonusInformation				bonus_Info	= new BonusInformation();
			bonus_Info.eTaskType											= BonusRoundTasks.BONUS;
			bonus_Info.iUniqueID											= 1;
			bonus_Info.bHideHUDItems										= false;
			bonus_Info.bNeedsToShowPaylineInfo								= false;
			bonus_Info.fTimeToShowTriggered									= FiftiesSeriesDriveInSlotEnums.FLOAT0;
			bonus_Info.fTimeToTransitionOutOf								= FiftiesSeriesDriveInSlotEnums.FLOAT0;
			bonus_Info.line.winningLineType									= WinningLineTypes.BONUS;
			bonus_Info.line.creditsWon										= jackpotPrize;
			bonus_Info.line.paylineIndex									= -2;
			bonus_Info.line.text											= "LV 2 Mystery Progressive Pays: " + HydraUtil.GetFormattedNumberStringFromPennies(jackpotPrize, true, GetTotalBetAmount(true) >= 100, false, 1, ShowAsCash);
			AddBonusToQueue(bonus_Info, theQueue);
			// add the winning line of the prog as a line - this allows double win feature to double the check and show the line if a skip button is hit
			pListReelSets[0].AddWinningLine(bonus_Info.line.Clone());
		}

		/// <summary>
		/// Same as level 1 except for unique ID 2 and the text.
		/// </summary>
		private void AddProgressive3BonusToQueue(PhantomArrayList<BonusInformation> theQueue, long jackpotPrize)
		{
			BonusInformation				bonus_Info	= new BonusInformation();
			bonus_Info.eTaskType											= BonusRoundTasks.BONUS;
			bonus_Info.iUniqueID											= 2;
			bonus_Info.bHideHUDItems										= false;
			bonus_Info.bNeedsToShowPaylineInfo								= false;
			bonus_Info.fTimeToShowTriggered									= FiftiesSeriesDriveInSlotEnums.FLOAT0;
			bonus_Info.fTimeToTransitionOutOf								= FiftiesSeriesDriveInSlotEnums.FLOAT0;
			bonus_Info.line.winningLineType									= WinningLineTypes.BONUS;
			bonus_Info.line.creditsWon										= jackpotPrize;
			bonus_Info.line.paylineIndex									= -2;
			bonus_Info.line.text											= "LV 3 Mystery Progressive Pays: " + HydraUtil.GetFormattedNumberStringFromPennies(jackpotPrize, true, GetTotalBetAmount(true) >= 100, false, 1, ShowAsCash);
			AddBonusToQueue(bonus_Info, theQueue);
			// add the winning line of the prog as a line - this allows double win feature to double the check and show the line if a skip button is hit
			pListReelSets[0].AddWinningLine(bonus_Info.line.Clone());
		}
		#endregion Prepay Bonus


		#region Runtime Collectables Methods
		protected override void SetupCollectablesInfo(CollectablesSlotInfo collectableInfo)
		{
			base.SetupCollectablesInfo(collectableInfo);

			// Registers reel sets 0 and 1 with the values given; the sets differ only in the last
			// argument.
			collectableInfo.SetReelSetInfo(0, 15, -1);
			collectableInfo.SetReelSetInfo(1, 15, 200);
		}
		#endregion Runtime Collectables Methods


		#region Paychart Methods
		/// <summary>
		/// Collectables are always on for this game.
		/// </summary>
		public override bool CollectablesEnabled()
		{
			return true;
		}

		public override void InitPaycharts()
		{
			// Does not call base. It builds an on-demand paychart from the game's paychart folder
			// and sets its draw rect.
			m_pPaychartObject	= GetNewHydraPaychart();

			m_pPaychartObject.SetPayglassDrawRect(_assetMap_FiftiesSeriesDriveIn.Coords.GetRect(16));
		}

		protected override HydraPaychart GetNewHydraPaychart()
		{
			return new HydraOnDemandPaychart(SlotInfo.PaychartFolderName);
		}
		#endregion Paycharts Methods


		#region Paycharts Event Handlers
		/// <summary>
		/// Hides the three meters and their fonts while paycharts show. HandleReturnToGamePaychart
		/// restores all six to FLOAT1.
		/// </summary>
		public override void HandleShowPaycharts(SlotEvent e)
		{
			base.HandleShowPaycharts(e);

			assetMap_HydraBase.pSample_ButtonClick.Play();
			_sprite_ProgFont1.SetFadeLevel(FiftiesSeriesDriveInSlotEnums.FLOAT0);
			_sprite_ProgFont2.SetFadeLevel(FiftiesSeriesDriveInSlotEnums.FLOAT0);
			_sprite_ProgFont3.SetFadeLevel(FiftiesSeriesDriveInSlotEnums.FLOAT0);
			_sprite_Meter1.SetFadeLevel(FiftiesSeriesDriveInSlotEnums.FLOAT0);
			_sprite_Meter3.SetFadeLevel(FiftiesSeriesDriveInSlotEnums.FLOAT0);
			_sprite_Meter2.SetFadeLevel(FiftiesSeriesDriveInSlotEnums.FLOAT0);

		}

		public override void HandleReturnToGamePaychart(SlotEvent e)
		{
			base.HandleReturnToGamePaychart(e);

			assetMap_HydraBase.pSample_ButtonClick.Play();
			_sprite_ProgFont1.SetFadeLevel(FiftiesSeriesDriveInSlotEnums.FLOAT1);
			_sprite_ProgFont2.SetFadeLevel(FiftiesSeriesDriveInSlotEnums.FLOAT1);
			_sprite_ProgFont3.SetFadeLevel(FiftiesSeriesDriveInSlotEnums.FLOAT1);
			_sprite_Meter1.SetFadeLevel(FiftiesSeriesDriveInSlotEnums.FLOAT1);
			_sprite_Meter3.SetFadeLevel(FiftiesSeriesDriveInSlotEnums.FLOAT1);
			_sprite_Meter2.SetFadeLevel(FiftiesSeriesDriveInSlotEnums.FLOAT1);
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
		#endregion Paycharts Event Handlers


		#region Bonus Methods
		/// <summary>
		/// Dispatches on the unique ID set when each bonus was queued: 201 for the wheel, 204 for
		/// the curtains, and 0 to 2 for the progressive levels. Other IDs, such as 200 for free
		/// spins, get no setup here.
		/// </summary>
		public override void InitBonus()
		{
			base.InitBonus();

			switch (GetCurrentBonusID())
			{
			case 201:
				InitWheelBonus();
				break;
			case 204:
				InitCurtainsBonus();
				break;
			case 0:
				InitProgressives(0);
				break;
			case 1:
				InitProgressives(1);
				break;
			case 2:
				InitProgressives(2);
				break;
			}
		}
	
		public override void UpdateBonus()
		{
			base.UpdateBonus();

			// Game layers are updated before the bonus step, which then uses the same ID dispatch
			// as InitBonus.
			UpdateGameLayers();

			switch (GetCurrentBonusID())
			{
			case 201:
				UpdateWheelBonus();
				break;
			case 204:
				UpdateCurtainsBonus();
				break;
			case 0:
				UpdateProgressives(0);
				break;
			case 1:
				UpdateProgressives(1);
				break;
			case 2:
				UpdateProgressives(2);
				break;
			}
		}

		protected override void AddPostPayBonusRoundsToQueue(PhantomArrayList<BonusInformation> theQueue)
		{
			base.AddPostPayBonusRoundsToQueue(theQueue);


			//if we have 3 bonus symbols
			if ((_iNumbBonusSymbolLanded == 3) && (IsDoingFreeSpins == false))
			{
				// Fires only for exactly three bonus symbols in a base spin. The wheel sequence is
				// drawn before queuing so _iTotalFreeSpins can choose between free spins and
				// curtains.
				InitNextWheelPrizeListVariables();
				//	Add both Wheel and Curts on first pass
				AddWheelBonusToQueue(theQueue);
				if(_iTotalFreeSpins > 0)
				{
					AddFreeSpinsBonusToQueue(theQueue);
				}
				else
				{
					AddCurtainsBonusToQueue(theQueue);
				}
				AddPostPayPayoutEventToQueue(theQueue);
			}
			// so it doesn't play during FS
			if(IsDoingFreeSpins == true && m_iNumberOfFreeSpins == FiftiesSeriesDriveInSlotEnums.FLOAT0)
			{
				// When free spins are running and the remaining count equals FLOAT0, curtains are
				// queued to close the free-spin round.
				AddCurtainsBonusToQueue(theQueue);
			}		
		}

		/// <summary>
		/// A payout step that pays bonus wins only; payline and scatter payouts are left off.
		/// </summary>
		private void AddPostPayPayoutEventToQueue(PhantomArrayList<BonusInformation> theQueue)
		{			
			BonusInformation			eventInfo					= new BonusInformation();

			eventInfo.eTaskType										= BonusRoundTasks.PAYOUT;
			eventInfo.bAddPaylinePayoutsEvent						= false;
			eventInfo.bAddScatterPayoutsEvent						= false;
			eventInfo.bAddBonusOnlyPayoutEvent						= true;

			AddBonusToQueue(eventInfo, theQueue);
		}

		/// <summary>
		/// ID 201. The entry is kept in _bonusInformation_Wheel, and it shows payline info only if
		/// a segment 4 or 7 prize landed.
		/// </summary>
		private void AddWheelBonusToQueue(PhantomArrayList<BonusInformation> theQueue)			//Wheel
		{
			_bonusInformation_Wheel									= new BonusInformation();
			_bonusInformation_Wheel.eTaskType						= BonusRoundTasks.BONUS;
			_bonusInformation_Wheel.iUniqueID						= 201;
			_bonusInformation_Wheel.fTimeToShowTriggered			= FiftiesSeriesDriveInSlotEnums.FLOAT0;
			_bonusInformation_Wheel.fTimeToTransitionOutOf			= FiftiesSeriesDriveInSlotEnums.FLOAT0;
			_bonusInformation_Wheel.m_bUsePayoutTaskQueue			= true;
			_bonusInformation_Wheel.bNeedsToShowPaylineInfo			= _bAddWheelWinningLine;

			AddBonusToQueue(_bonusInformation_Wheel, theQueue);
		}

		/// <summary>
		/// Stops payline cycling and zeroes the celebration win, then starts the wheel with this
		/// trigger's prize list and total bet.
		/// </summary>
		private void InitWheelBonus()
		{
			EndPaylineCycling();
			pSlotCelebrationManager.ResetWinAmount();

			_WheelFeature.InitBonus(_prizeWheelList, GetTotalBetAmount(true));
		}

		/// <summary>
		/// Ending payline cycling also clears the win text shown over the symbols.
		/// </summary>
		protected override void EndPaylineCycling()
		{
			base.EndPaylineCycling();
			_sprite_paylineFont.SetText(string.Empty);
		}

		/// <summary>
		/// Draws a wheel sequence from the math model and fills _prizeWheelList, _iTotalFreeSpins
		/// and _bAddWheelWinningLine. AddPostPayBonusRoundsToQueue calls it once per trigger.
		/// </summary>
		private void InitNextWheelPrizeListVariables()
		{
			_bAddWheelWinningLine								= false;

			_prizeWheelList										= new ArrayList();
			_iTotalFreeSpins									= 0;

			FiftiesSeriesDriveInWheelPrize			prize;

			FiftiesSeriesDriveInMathModel			model	=((FiftiesSeriesDriveInMathModel)mathModel);
			model.ClearWheelSequence();
			
			//Cheater Wheel Stop.
			model.EnableCheatWheelStop(_iWheelStopCheat);

			FiftiesSeriesDriveInWheelPrize			mainWheelPrize	= model.SetWheelSequence();
			m_iFreeSpinMultiplier								= mainWheelPrize.iMult;	// there's only one freespin multi bonus per bonus round

			PhantomPrizeList<FiftiesSeriesDriveInWheelPrize>		wheelList		= model.GetWheelSequence(); 
			// Segment 7 continues to the next prize, and any other segment ends the list. Example:
			// stops 7, 7, 2 add three prizes and sum their free games, while stops 4, 1 end after
			// the 4.
			while(wheelList.CheckNext() != null)
			{
				prize											= wheelList.GetNext();
				_iTotalFreeSpins						+= prize.iFreeGames;
				_prizeWheelList.Add(prize);
				if(	prize.iStopSegment == 7
				||	prize.iStopSegment == 4)
				{
					_bAddWheelWinningLine							= true;
				}
				if(prize.iStopSegment != 7)
				{
					break;
				}
			}
		}

		/// <summary>
		/// Polls the wheel each update. When the wheel reaches state 5, the result is collected and
		/// the payout is checked.
		/// </summary>
		private void UpdateWheelBonus()
		{
			_WheelFeature.UpdateBonus();

			if (_WheelFeature.iCUR_STATE == 5)
			{
				// When free spins follow, the wheel fades out and the celebration win offset and
				// amount are reset before free spins begin.
				if(_iTotalFreeSpins > 0)
				{
					_WheelFeature.SetFadeLevel(FiftiesSeriesDriveInSlotEnums.FLOAT0, PhantomUtil.PhantomGetTimeMS());
					pSlotCelebrationManager.ResetWinOffset();
					pSlotCelebrationManager.ResetWinAmount();
				}
				_bonusInformation_Wheel.line.creditsWon				= _WheelFeature.lTotalWheelCreditPay;

				// Wheel Info
				if (_WheelFeature.lTotalWheelCreditPay > 0)
				{
					// A positive wheel pay also becomes a bonus line on set 0, marked with the
					// bonus symbol positions of the reel set that is currently active.
					WinningLineInfo				temp_line	= new WinningLineInfo();
					temp_line.creditsWon						= _WheelFeature.lTotalWheelCreditPay;
					temp_line.winningLineType					= WinningLineTypes.BONUS;
					temp_line.text								= GetBonusPaidText(_bonusInformation_Wheel.line.creditsWon);
					SetWinningLinesForBonus(temp_line, WinningLineTypes.BONUS, GetAppropriateReelSet());
					pListReelSets[0].AddWinningLine(temp_line);

					// With insta spins on, the wheel pay is also written to m_i64BonusWinAmount.
					if (bInstaSpinsEnabled == true)
					{
						m_i64BonusWinAmount						= _WheelFeature.lTotalWheelCreditPay;
					}
				}

				CheckPayoutStatus();
			}
		}

//	CURTAINS
		private void AddCurtainsBonusToQueue(PhantomArrayList<BonusInformation> theQueue)				//Curtains
		{
			// ID 204. It shows triggered text and payline info, and its line type is NONE.
			BonusInformation			bonus_Info	= new BonusInformation();
			bonus_Info.bHideHUDItems					= false;
			bonus_Info.bNeedsToShowPaylineInfo			= true;
			bonus_Info.bNeedToShowTriggeredText			= true;
			bonus_Info.eTaskType						= BonusRoundTasks.BONUS;
			bonus_Info.iUniqueID						= 204;
			bonus_Info.fTimeToShowTriggered				= FiftiesSeriesDriveInSlotEnums.FLOAT0;
			bonus_Info.fTimeToTransitionOutOf			= FiftiesSeriesDriveInSlotEnums.FLOAT0;
			bonus_Info.line.winningLineType				= WinningLineTypes.NONE;
			AddBonusToQueue(bonus_Info, theQueue);
		}

		/// <summary>
		/// Queues the whole curtains timeline from now. At 250 ms the win banner fades in with its
		/// sound, then fades out 4000 later. At 3250 ms the curtains sound and transition start;
		/// the transition reverses after fTransitionDuration while the wheel fades, then fades out
		/// at iTransitionDoubleLength.
		/// </summary>
		private void InitCurtainsBonus()
		{
			// Payline cycling is ended here only when free spins follow.
			if(_iTotalFreeSpins > 0)
			{
				EndPaylineCycling();
			}

			float						iTime					= PhantomUtil.PhantomGetTimeMS();
			pSlotCelebrationManager.StopFreeSpinMusic(250f);
			iTime												+= 250f;
			_sprite_WinBanner.QueueFadeFromCurrent(iTime, FiftiesSeriesDriveInSlotEnums.FLOAT1, FiftiesSeriesDriveInSlotEnums.FLOAT0);
			_sprite_SoundTimer.QueuePlaySound(iTime, _assetMap_FiftiesSeriesDriveIn.sample_WinBanner);
			_sprite_WinBanner.QueueFade(iTime + 4000f, FiftiesSeriesDriveInSlotEnums.FLOAT0, FiftiesSeriesDriveInSlotEnums.FLOAT0);
				//	While Loser Curts have no Banner, keep track of whether Wheel or FS values should be sent
			long						iWinLoss				= (_iTotalFreeSpins > 0)? m_i64FreeSpinWinAmount: (_WheelFeature.lTotalWheelCreditPay);
			// The banner shows the free-spin total when free spins were awarded, otherwise the
			// wheel pay.
			_sprite_WinBannerFont.SetText(HydraUtil.GetFormattedNumberStringFromPennies(iWinLoss, true, m_iBetPerLine >= 100, false, 1, ShowAsCash));
			iTime												+= 3000f;
				// AE for Curtains Banner + Logo
			float						fTransitionDuration		= _sprite_Transition.GetAEComp().GetAssetDuration() + 1000f;
			float						iTransitionDoubleLength = (_sprite_Transition.GetAEComp().GetAssetDuration() * 2f) + 1000f;
			_sprite_SoundTimer.QueuePlaySound(iTime, _assetMap_FiftiesSeriesDriveIn.sample_Curtains);
			_sprite_Transition.QueueFade(iTime, FiftiesSeriesDriveInSlotEnums.FLOAT1, FiftiesSeriesDriveInSlotEnums.FLOAT0);
			_sprite_Transition.QueueStartAnimation(iTime);
			//	Flip Animation FDIN Sample 4dB
			_sprite_Transition.QueueFadeFromCurrent(iTime, FiftiesSeriesDriveInSlotEnums.FLOAT1, FiftiesSeriesDriveInSlotEnums.FLOAT0);
			_sprite_Transition.QueueFlipAnimationPlayback(iTime + fTransitionDuration);
			_WheelFeature.SetFadeLevel(FiftiesSeriesDriveInSlotEnums.FLOAT0, iTime + fTransitionDuration);
				//	Flip Animation FDOUT Sample 4dB
			_sprite_Transition.QueueStartAnimation(iTime + fTransitionDuration);
			_sprite_Transition.QueueFadeFromCurrent(iTime + iTransitionDoubleLength, FiftiesSeriesDriveInSlotEnums.FLOAT0, FiftiesSeriesDriveInSlotEnums.FLOAT0);
			_sprite_Transition.QueueFlipAnimationPlayback(iTime + iTransitionDoubleLength);

				// dummy action that will be canceled when AE clip ends
			if(_iTotalFreeSpins > 0)
			{ fTransitionDuration -= 1000f; }
			// UpdateCurtainsBonus waits on this action, queued at iTime with fTransitionDuration
			// as its second argument. In the 1500 example that is 2500, or 1500 when free spins
			// follow.
			_sprite_DummyTimer.QueueDummyAction(iTime, fTransitionDuration);
		}

		/// <summary>
		/// Once the dummy delay is done, CalibrateNormalSpins runs on every update. With no free
		/// spins, the win reset and payout check also wait for the transition's queued actions to
		/// finish.
		/// </summary>
		private void UpdateCurtainsBonus()
		{
			if (_sprite_DummyTimer.ActionsComplete() == true)
			{
				if(_iTotalFreeSpins == 0)// Loser Curts - don't need to reset WinOffset/Amt when running into a transition with Free Spins
				{	
					if(_sprite_Transition.ActionsComplete() == true)
					{	// don't want to wait for the entire Transition to complete if it's about to transition into Freespin mode
						pSlotCelebrationManager.ResetWinOffset();
						pSlotCelebrationManager.ResetWinAmount();
						CheckPayoutStatus();
					}
				}
				else
				{
					CheckPayoutStatus();
				}
				CalibrateNormalSpins();
			}
		}
//	CURTAINS END

		private void AddFreeSpinsBonusToQueue(PhantomArrayList<BonusInformation> theQueue)		//Free Spins Bonus
		{
			// ID 200. It carries the summed free-spin count from the wheel sequence.
			BonusInformation			bonus_Info				= new BonusInformation();
			bonus_Info.bHideHUDItems								= false;
			bonus_Info.bNeedsToShowPaylineInfo						= true;
			bonus_Info.bNeedToShowTriggeredText						= true;
			bonus_Info.eTaskType									= BonusRoundTasks.FREE_SPINS;
			bonus_Info.iUniqueID									= 200;
			bonus_Info.fTimeToShowTriggered							= FiftiesSeriesDriveInSlotEnums.FLOAT0;
			bonus_Info.fTimeToTransitionOutOf						= FiftiesSeriesDriveInSlotEnums.FLOAT0;
			bonus_Info.m_bUsePayoutTaskQueue						= true;
			bonus_Info.iFreeSpinCount								= _iTotalFreeSpins;
			//free spins is a special case - some of the win text will show the credit count won so far
			bonus_Info.line.winningLineType							= WinningLineTypes.BONUS;
			AddBonusToQueue(bonus_Info, theQueue);
		}
		
		/// <summary>
		/// Builds a scatter line from every bonus symbol visible on the given set, recording
		/// positions and symbol indexes. It adds the line to the set only when the bonus shows
		/// payline info, and it always replaces pBonusInfo.line.
		/// </summary>
		protected virtual void SetWinningLinesForBonusRound(BonusInformation pBonusInfo, int iSetIDToQuery)
		{
			//collect all the scatters that landed and add them to a winning line
			PhantomArrayList<HydraSymbol>		scatterList				= new PhantomArrayList<HydraSymbol>();
			HydraSymbol							tempSymbol				= null;
			int									usedReelSetID			= iSetIDToQuery;
			WinningLineInfo						info					= new WinningLineInfo();
			info.winningLineType										= pBonusInfo.line.winningLineType;

			for (int i = 0; i < pListReelSets[usedReelSetID].GetNumberOfReels(); i++)
			{		//Reel- First Reel(0) to last reel
				// Rows run from 1 to the visible row count inclusive, so GetHydraSymbolImage is
				// addressed with 1-based rows.
				for (int j = 1; j < (pListReelSets[usedReelSetID].GetNumberOfVisibleRowsForReel(i) + 1); j++)
				{	//Row- Symbol Position, Top(1) to Bottom
					tempSymbol										= pListReelSets[usedReelSetID].GetHydraSymbolImage(i, j);
					if (tempSymbol.IsBonusSymbol() == true)
					{
						info.AddSymbolOfInterest(i, j);
						info.AddSlotSymbolPositionForWinningSymbol(new SlotSymbolPosition(i, j));
						info.SetWinningHydraSymbol(tempSymbol);
						info.AddWinningSymbol(tempSymbol.GetIndex());
						scatterList.Add(tempSymbol);
					}
				}
			}

			// The symbol count equals the number of bonus symbols found, which is zero if none are
			// visible.
			info.winningSymbolCount												= scatterList.Size();
			info.SetSymbolsInPayline(scatterList);

			if (pBonusInfo.bNeedsToShowPaylineInfo == true)
			{
				// by only adding one line for this scatter, at the end we only play one sample if it was zoomed
				pListReelSets[usedReelSetID].AddWinningLine(info);
			}
			// update this with the new line with the number of winning symbols
			pBonusInfo.line = info;
		}

		/// <summary>
		/// Plays the award sound and shows the banner with only that level's layer on: level 0 uses
		/// layer 2, level 1 uses layer 3, and level 2 uses layer 4.
		/// </summary>
		private void InitProgressives(int progressiveLevel)
		{
			float						iTime				= PhantomUtil.PhantomGetTimeMS();
			_sprite_SoundTimer.QueuePlaySound(iTime, _assetMap_FiftiesSeriesDriveIn.sample_ProgAward);
				// Banner
			if (progressiveLevel == 0)			//lvl1
			{
				EnableProgLayer(2);
				_sprite_ProgBanner.QueueFadeFromCurrent(iTime, FiftiesSeriesDriveInSlotEnums.FLOAT1, FiftiesSeriesDriveInSlotEnums.FLOAT0);
				_sprite_ProgBanner.QueueStartAnimation(iTime);
			}
			else if (progressiveLevel == 1)	//lvl 2
			{
				EnableProgLayer(3);
				_sprite_ProgBanner.QueueFadeFromCurrent(iTime, FiftiesSeriesDriveInSlotEnums.FLOAT1, FiftiesSeriesDriveInSlotEnums.FLOAT0);
				_sprite_ProgBanner.QueueStartAnimation(iTime);
			}
			else if (progressiveLevel == 2)	//lvl 3
			{
				EnableProgLayer(4);
				_sprite_ProgBanner.QueueFadeFromCurrent(iTime, FiftiesSeriesDriveInSlotEnums.FLOAT1, FiftiesSeriesDriveInSlotEnums.FLOAT0);
				_sprite_ProgBanner.QueueStartAnimation(iTime);
			}
			// A 2000 load delay that UpdateProgressives waits out in state 0.
			_sprite_DummyTimer.QueueDummyAction(iTime + 2000f, FiftiesSeriesDriveInSlotEnums.FLOAT0);
			_iProgressiveBonusState			= 0;
		}

		private void UpdateProgressives(int progressiveLevel)
		{
			// Works through three stages. State 0 waits out the load delay, then arms up to 9000
			// of display. State 1 ends early on mouse-up or insta spins, fades the sound and
			// banner and arms a 100 delay. State 2 sets the bonus win and checks payout.
			float						iTime				= PhantomUtil.PhantomGetTimeMS();
				// Load Delay
			if (_iProgressiveBonusState == 0 && _sprite_DummyTimer.ActionsComplete() == true)
			{
				_iProgressiveBonusState		= 1;
				_sprite_DummyTimer.QueueDummyAction(iTime + 9000f, FiftiesSeriesDriveInSlotEnums.FLOAT0);
			}
				// Post Delay
			else if (_iProgressiveBonusState == 1)
			{
				bool						bProgPost			= PhantomUtil.IsMouseButtonUp() || bInstaSpinsEnabled;
				if (bProgPost == true || _sprite_DummyTimer.ActionsComplete() == true)
				{
					// The pending 9000 wait is cleared first so a mouse-up does not leave it
					// queued before the 100 delay.
					_sprite_DummyTimer.ClearActionsQueue();
					_sprite_SoundTimer.QueueFadeOutSound(iTime, 200f, _assetMap_FiftiesSeriesDriveIn.sample_ProgAward, false);
					if (progressiveLevel == 0)			//lvl1
					{
						_sprite_ProgBanner.QueueFadeFromCurrent(iTime, FiftiesSeriesDriveInSlotEnums.FLOAT0, 100f);
						_sprite_ProgBanner.QueueStopAnimation(iTime);
					}
					else if (progressiveLevel == 1)	//lvl 2
					{
						_sprite_ProgBanner.QueueFadeFromCurrent(iTime, FiftiesSeriesDriveInSlotEnums.FLOAT0, 100f);
						_sprite_ProgBanner.QueueStopAnimation(iTime);
					}
					else if (progressiveLevel == 2)	//lvl 3
					{
						_sprite_ProgBanner.QueueFadeFromCurrent(iTime, FiftiesSeriesDriveInSlotEnums.FLOAT0, 100f);
						_sprite_ProgBanner.QueueStopAnimation(iTime);
					}
					_sprite_DummyTimer.QueueDummyAction(iTime + 100f, FiftiesSeriesDriveInSlotEnums.FLOAT0);	//	extra delay for AE dissolve
					_iProgressiveBonusState	= 2;
				}
			}
			else if (_iProgressiveBonusState == 2 && _sprite_DummyTimer.ActionsComplete() == true)
			{
				// Takes the amount that AddPrePayBonusRoundsToQueue recorded for this level.
				m_i64BonusWinAmount			= _lProgWon[progressiveLevel];
				CheckPayoutStatus();
			}
		}
		#endregion Bonus Methods

		#region Rendering Methods

		public override void RenderBonusRound()
		{
			base.RenderBonusRound();
			RenderGameLayers();
		}

		#region ReelPlate Layer Methods
		public override void UpdateReelPlateLayer()
		{
			base.UpdateReelPlateLayer();

			// Every timer the bonus steps poll is updated here, including the sound and dummy
			// timers read by UpdateCurtainsBonus and UpdateProgressives.
			_sprite_BG_Background.Update();
			_sprite_FG_Background.Update();
			_sprite_BG_ReelFrame.Update();
			_sprite_FG_ReelFrame.Update();
			_sprite_ReelFrame_ReelSet.Update();
			_WheelFeature.Update();
			_sprite_SoundTimer.Update();
			_sprite_DummyTimer.Update();
			_sprite_Transition.Update();
			_sprite_WinBanner.Update();
			_sprite_ProgBanner.Update();
			_sprite_Meter1.Update();
			_sprite_Meter3.Update();
			_sprite_Meter2.Update();
			_sprite_ProgFont1.Update();
			_sprite_ProgFont2.Update();
			_sprite_ProgFont3.Update();
			_sprite_paylineFont.Update();
			// The win text fades with the active reel set's payline renderer, so it shows and
			// hides with the lines.
			_sprite_paylineFont.SetFadeLevel(pListReelSets[GetAppropriateReelSet()].GetPaylineRenderer().pSprite_Controller.GetFadeLevel());
		}

		public override void RenderReelPlateLayer()
		{
			base.RenderReelPlateLayer();

			// BG and FG art both draw here; their fade levels, set by the Calibrate methods,
			// decide which one is seen.
			_sprite_BG_Background.Draw();
			_sprite_FG_Background.Draw();
			_sprite_BG_ReelFrame.Draw();
			_sprite_FG_ReelFrame.Draw();
			_sprite_ReelFrame_ReelSet.Draw();
		}
		#endregion ReelPlate Layer Methods

		#region Symbol Overlay Layer Methods
		public override void RenderSymbolOverlayLayer()
		{
			base.RenderSymbolOverlayLayer();
			// Draw order sets the layering. The wheel, meters and fonts draw first, then the win
			// banner, the wheel's transition-in, the curtains transition and the progressive
			// banner on top.
			_WheelFeature.Draw();
			_sprite_Meter1.Draw();
			_sprite_Meter3.Draw();
			_sprite_Meter2.Draw();
			_sprite_ProgFont1.Draw();
			_sprite_ProgFont2.Draw();
			_sprite_ProgFont3.Draw();
			_sprite_WinBanner.Draw();
			_WheelFeature.DrawTransIn();
			_sprite_Transition.Draw();
			_sprite_ProgBanner.Draw();
		}
		#endregion Symbol Overlay Layer Methods
		#endregion Rendering Methods


		#region Cheat button & view port text updater methods
		protected override void InitCheatWindow()
		{
			base.InitCheatWindow();

			// Forced stops for both reel sets put symbol 12 on reels 1 to 3 and stop reels 0 and 4
			// at 0, which lets AddPostPayBonusRoundsToQueue reach the wheel.
			int[][][]					iReelStops				= HydraUtil.CreateActiveReelStops(2, 5);
			HydraReelSet				reelSet					= pListReelSets.At(0);
			iReelStops[0][0][0]	= 0;
			iReelStops[0][1][0]	= reelSet.GetReel(1).GetRandomReelStopForDesiredLandingSymbol(12);
			iReelStops[0][2][0]	= reelSet.GetReel(2).GetRandomReelStopForDesiredLandingSymbol(12);
			iReelStops[0][3][0]	= reelSet.GetReel(3).GetRandomReelStopForDesiredLandingSymbol(12);
			iReelStops[0][4][0]	= 0;
			reelSet												= pListReelSets.At(1);
			iReelStops[1][0][0]	= 0;
			iReelStops[1][1][0]	= reelSet.GetReel(1).GetRandomReelStopForDesiredLandingSymbol(12);
			iReelStops[1][2][0]	= reelSet.GetReel(2).GetRandomReelStopForDesiredLandingSymbol(12);
			iReelStops[1][3][0]	= reelSet.GetReel(3).GetRandomReelStopForDesiredLandingSymbol(12);
			iReelStops[1][4][0]	= 0;
			pCheatWindow.ActivateFreeSpinCheat(iReelStops);
			pCheatWindow.AddCustomCheat("Kill Free Spin", Cheat_KillFreeSpins, true);
			int							btnIdx					= pCheatWindow.GetLastCustomButtonIndex();
			pCheatWindow.SetCheatTextColor(btnIdx, false);
			//Cheater Wheel Stop
			pCheatWindow.AddCustomCheat("Wheel Stop", CheatWheelStop, true);
			_iWheelStopCheatButtonIndex				= pCheatWindow.GetLastCustomButtonIndex();
			pCheatWindow.SetCheatTextColor(_iWheelStopCheatButtonIndex, false);
			// A label with no handler between the wheel button and the progressive buttons.
			pCheatWindow.AddCustomCheat("---", null, false);
			//Cheater Prog1
			pCheatWindow.AddCustomCheat("Progressive 1", CheatProgressive01, true);
			_iProgressive1CheatButtonIndex			= pCheatWindow.GetLastCustomButtonIndex();
			pCheatWindow.SetCheatTextColor(_iProgressive1CheatButtonIndex, false);
			//Cheater Prog2
			pCheatWindow.AddCustomCheat("Progressive 2", CheatProgressive02, true);
			_iProgressive2CheatButtonIndex			= pCheatWindow.GetLastCustomButtonIndex();
			pCheatWindow.SetCheatTextColor(_iProgressive2CheatButtonIndex, false);
			//Cheater Prog3
			pCheatWindow.AddCustomCheat("Progressive 3", CheatProgressive03, true);
			_iProgressive3CheatButtonIndex			= pCheatWindow.GetLastCustomButtonIndex();
			pCheatWindow.SetCheatTextColor(_iProgressive3CheatButtonIndex, false);
		}
		private void Cheat_KillFreeSpins(ButtonEvent e)
		{
			// While reels spin, the remaining free spins are set to 0; otherwise they are set to
			// 1.
			if (AreAnyReelsSpinning() == true)
			{
				SetNumberOfFreeSpins(0);
			}
			else
			{
				SetNumberOfFreeSpins(1);
			}
		}

		private void CheatWheelStop(ButtonEvent e)
		{
			// Cycles -1, 0, ..., 7 and back to -1. Example: from 3 a press gives 4 and shows
			// _stringWheelStop[4], while from 7 it resets to -1 and restores the label.
			if (_iWheelStopCheat == 7)	//	top end of the Array
			{
				_iWheelStopCheat											= -1;
				pCheatWindow.SetCheatTextColor(_iWheelStopCheatButtonIndex, false);
				pCheatWindow.SetCheatText(_iWheelStopCheatButtonIndex, "Wheel Stop");
			}
			else
			{
				_iWheelStopCheat											+= 1;
				pCheatWindow.SetCheatTextColor(_iWheelStopCheatButtonIndex, true);
				pCheatWindow.SetCheatText(_iWheelStopCheatButtonIndex, _stringWheelStop[_iWheelStopCheat]);
			}
		}

		private void CheatProgressive02(ButtonEvent e)
		{
			// Each press flips the flag, and the button colour shows whether the level is forced
			// on the next base spin.
			_bProgressive2CheatEnabled					= !_bProgressive2CheatEnabled;
			pCheatWindow.SetCheatTextColor(_iProgressive2CheatButtonIndex, _bProgressive2CheatEnabled);
		}

		private void CheatProgressive03(ButtonEvent e)
		{
			_bProgressive3CheatEnabled					= !_bProgressive3CheatEnabled;
			pCheatWindow.SetCheatTextColor(_iProgressive3CheatButtonIndex, _bProgressive3CheatEnabled);
		}

		private void CheatProgressive01(ButtonEvent e)
		{
			_bProgressive1CheatEnabled					= !_bProgressive1CheatEnabled;
			pCheatWindow.SetCheatTextColor(_iProgressive1CheatButtonIndex, _bProgressive1CheatEnabled);
		}
		#endregion Cheat button & view port text updater methods


		#region Additional methods
		//	Helper method to clean up the Get GameSpecific Assets
		private void ToggleReelSet(int reelSetID, bool enabled)
		{
			// Active, visible and line broadcast switch together, so the inactive set neither
			// draws nor reports lines.
			HydraReelSet				set		= GetReelSet(reelSetID);
			set.SetIsActive(enabled);
			set.SetIsVisible(enabled);
			set.SetDoBroadcastLineInfo(enabled);
		}

		private PhantomRect GetReelRect(int i)
		{
			// Reels 0 to 4 map to rects 3 to 7; any other index gets an all-FLOAT0 rect.
			switch (i)
			{
			case 0:
				return _assetMap_FiftiesSeriesDriveIn.Coords.GetRect(3);
			case 1:
				return _assetMap_FiftiesSeriesDriveIn.Coords.GetRect(4);
			case 2:
				return _assetMap_FiftiesSeriesDriveIn.Coords.GetRect(5);
			case 3:
				return _assetMap_FiftiesSeriesDriveIn.Coords.GetRect(6);
			case 4:
				return _assetMap_FiftiesSeriesDriveIn.Coords.GetRect(7);
			default:
				return new PhantomRect(FiftiesSeriesDriveInSlotEnums.FLOAT0, FiftiesSeriesDriveInSlotEnums.FLOAT0, FiftiesSeriesDriveInSlotEnums.FLOAT0, FiftiesSeriesDriveInSlotEnums.FLOAT0);
			}
		}

		private HydraPaylineRenderer GetPaylineRenderer()
		{
			// Each call builds a new renderer with the border textures, and the line thickness is
			// set to 8.
			HydraPaylineRendererHD		paylineRenderer			= new FiftiesSeriesDriveInPaylineRenderer(assetMap_HydraBase.paylineDrawable, _assetMap_FiftiesSeriesDriveIn.texture_SYM_XX_Border, _assetMap_FiftiesSeriesDriveIn.texture_SYM_XX_Borderflames);
			paylineRenderer.SetPaylineThickness(8f);
			return paylineRenderer;
		}

		protected virtual int GetAppropriateReelSet()
		{
			// Returns 1 during free spins and 0 otherwise. It drives the win text fade and chooses
			// the set whose bonus symbols mark the wheel's line.
			if(IsDoingFreeSpins == true)
			{
				return 1;
			}
			else
			{
				return 0;
			}
		}

		// this override is very specific to a single bonus with multiple reel sets with scatters on the reels
		private void SetWinningLinesForBonus(WinningLineInfo tempLineInfo, WinningLineTypes lineType, int iReelSetId)
		{
			//collect all the scatters that landed and add them to a winning line
			PhantomArrayList<HydraSymbol>		scatterList				= new PhantomArrayList<HydraSymbol>();
			// Works like SetWinningLinesForBonusRound, but records only symbols of interest and
			// the winning symbol, and leaves adding the line to the caller.
			HydraSymbol							tempSymbol				= null;
			int									usedReelSetID			= iReelSetId;
			tempLineInfo.winningLineType								= lineType;

			for (int i = 0; i < pListReelSets.At(usedReelSetID).GetNumberOfReels(); i++)
			{		//Reel- First Reel(0) to last reel
				for (int j = 1; j < (pListReelSets.At(usedReelSetID).GetNumberOfVisibleRowsForReel(i) + 1); j++)
				{	//Row- Symbol Position, Top(1) to Bottom
					tempSymbol										= (HydraSymbol)pListReelSets.At(usedReelSetID).GetHydraSymbolImage(i, j);
					if (tempSymbol.IsBonusSymbol() == true)
					{
						tempLineInfo.AddSymbolOfInterest(i, j);
						tempLineInfo.SetWinningHydraSymbol(tempSymbol);
						scatterList.Add(tempSymbol);
					}
				}
			}

			tempLineInfo.winningSymbolCount										= scatterList.Size();
			tempLineInfo.SetSymbolsInPayline(scatterList);
		}

		private bool PaylineUsesMultiplierForPayout(PhantomArrayList<HydraSymbol> pList_PaylineSymbols, int iPaylineIndex)
		{
			// During free spins the multiplier applies unless every symbol on the line is wild. An
			// all-wild line pays without it, while one non-wild symbol brings it in. An empty list
			// counts as all wild and returns false, and base spins always return false.
			if (IsDoingFreeSpins == true)
			{
				bool						bAllWilds			= true;

				for(int i = 0; i < pList_PaylineSymbols.Size(); i++)
				{
					bAllWilds										= bAllWilds && pList_PaylineSymbols.At(i).SymbolIsWild();
				}

				return !bAllWilds;
			}

			return false;
		}

		protected override void AddFreeSpinWinInfoToRelevantPaylineList(WinningLineInfo line)
		{
			// After the base handling, the free-spin win line is also added to set 0, then turned
			// into a bonus line marked with set 0's bonus symbols.
			base.AddFreeSpinWinInfoToRelevantPaylineList(line);
			pListReelSets.At(0).AddWinningLine(line);
			line.winningLineType												= WinningLineTypes.BONUS;
			SetWinningLinesForBonus(line, WinningLineTypes.BONUS, 0);
		}

		private void EnableProgLayer(int layer)
		{
			int							i					= 0;
			// Layers 2 to 4 are the ones InitProgressives picks per level. All three are disabled,
			// then only the requested layer is enabled, so banners for different levels do not
			// stack.
			i													= 2;

			for (; i <= 4; i++)
			{
				_sprite_ProgBanner.GetAEComp().SetLayerDisabled(i, true);
			}

			_sprite_ProgBanner.GetAEComp().SetLayerDisabled(layer, false);
		}
		#endregion Additional methods
	}
}
