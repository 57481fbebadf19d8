/*
 * Runs a five-reel slot game with a base reel set (0) and a free-spin reel set (1), sharing 12
 * symbol indices where 0 is wild, 10 is the bonus symbol and 11 is the pick symbol. Reel landings
 * feed counters (_iBonusSymbolCount, _iPickBonusSymbolCount). After the spin,
 * AddPrePayBonusRoundsToQueue turns those counters into queued bonus rounds, and
 * InitBonus/UpdateBonus dispatch on the bonus ID to the matching Init/Update pair. Each Update
 * pair is a small state machine in _iBonusSubstate. It waits on the action queue of
 * _sprite_GameTimer between steps and ends with CheckPayoutStatus. Base-game spins can carry
 * random wilds or a pick-symbol anticipation animation. During free spins each wild that lands
 * stays locked at its position until the free-spin outro clears the list.
 */
using System;
using System.Collections.Generic;
using Unity.IL2CPP.CompilerServices;

namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.WildFlash
{
	/// <summary>
	/// Under IL2CPP these attributes turn off the runtime null, array-bounds and divide-by-zero
	/// checks for this class, so every index used below (symbol, reel, wedge, jackpot) must already
	/// be in range.
	/// </summary>
	[Il2CppSetOption(Option.NullChecks, false)]
	[Il2CppSetOption(Option.ArrayBoundsChecks, false)]
	[Il2CppSetOption(Option.DivideByZeroChecks, false)]
	public class WildFlashSlotGame : HydraReelSlotGame
	{
		/// <summary>
		/// Shared anchor at the centre of the stage, passed to most sprite factories; it is a
		/// single instance, so it must not be changed after construction.
		/// </summary>
		private PhantomPoint _CENTER = new PhantomPoint(0.5f, 0.5f);
		private const float _FLOAT0 = 0f;
		private const float _FLOAT1 = 1f;
		private const float _FLOAT_HALF = 0.5f;
		private const float _INFOTEXT_FADE_DURATION = 250f;
		private const float _INFOTEXT_WAIT_BEFORE_ANIM = 1000f;
		private const float _FIRST_REEL_SPIN_DURATION = 500f;
		private const float _REEL_STOP_DURATION = 100f;
		private const float _FSMUSIC_FADE_DURATION = 250f;
		private const float _JACKPOT_WINNER_DURATION = 2000f;
		private const float _REEL_DEBOUNCE_DURATION = 370f;
		/// <summary>
		/// Base-game symbols, indexed by symbol ID 0–11; built in InitSymbolLists and used by reel
		/// set 0 and as the winning symbol of the pickem line.
		/// </summary>
		private HydraSymbol[] _pSymbols_Main;
		/// <summary>
		/// Free-spin symbols, same indexing; used by reel set 1, where symbol 10 is also marked as
		/// a scatter.
		/// </summary>
		private HydraSymbol[] _pSymbols_Free;
		private WildFlashAssetMap _assetmap_WildFlash;
		private HydraVelranexAssetMap _assetMap_Velranex;
		private PhantomSprite _sprite_Logo;
		private PhantomSprite _sprite_BG_Bkg;
		private PhantomSprite _sprite_FiveOfAKind;
		/// <summary>
		/// Never drawn; only its action queue is used as a timer. Dummy actions and queued sounds
		/// on it hold ActionsComplete false, which gates each bonus substate.
		/// </summary>
		private PhantomSprite _sprite_GameTimer;
		private PhantomSprite _sprite_Transition;
		private PhantomSprite _sprite_TenFreeGamesScreen;
		private PhantomSprite _sprite_FiveFreeGamesScreen;
		private PhantomSprite _sprite_TallyScreen;
		private PhantomSprite _sprite_TouchToStart;
		private PhantomSprite _sprite_FSTallyFont;
		private PhantomSprite _sprite_FreeGamesInPlay;
		private PhantomSprite _sprite_BonusWheelArrow;
		private PhantomSprite _sprite_BonusWheel;
		private PhantomSprite _sprite_BonusWheelPressToStart;
		private PhantomSprite[] _sprites_BonusWheelJackpot;
		private PhantomSprite _sprite_BonusWheelCredits;
		private PhantomSprite _sprite_BonusWheelTallyFont;
		private PhantomSprite _sprite_RandomWildAnimation;
		private PhantomSprite _sprite_RandomWildAnimationHit;
		private PhantomSprite _sprite_RandomWildFrameGlow;
		/// <summary>
		/// Three jackpot value texts, indexed by jackpot ID 0–2. They are embedded into the first
		/// info-text composition and refreshed by UpdateJackpotPrizes whenever the bet changes.
		/// </summary>
		private PhantomSprite[] _sprites_JackpotFont;
		private List<PhantomSprite> _sprites_RandomWild;
		/// <summary>
		/// Overlay sprites for wilds locked during free spins, kept in step with
		/// _lockedWildSymbolPositions: PostSpinCleanup adds to both lists together and
		/// InitFSTransOut clears both.
		/// </summary>
		private List<PhantomSprite> _sprites_LockedWild;
		private List<PhantomSprite> _sprites_LockedWildHit;
		/// <summary>
		/// One accumulator serves both the free-spin tally and the wheel credit tally; SetSprite
		/// retargets it before each use and Reset clears it when the tally fades out.
		/// </summary>
		private CreditAccumulator _creditAccumulatorFeature;
		private HydraInfotext _infoText_Base;
		private HydraWheelv2 _bonusWheel;
		private WildFlashRandomWildsLogic _randomWildsLogic;
		private WildFlashPickemInfo _pickemInfo;
		private HydraPickemBonus _pickemBonus;
		private IPickemBonusMediaController _pickemMediaController;
		/// <summary>
		/// Maps wheel wedge ID to the layer of the wheel composition that shows that wedge's prize.
		/// Wedge 0 uses layer 3, wedge 5 uses layer 2.
		/// </summary>
		private int[] _iWheelPrizeLayers = new int[8] { 3, 4, 5, 1, 6, 2, 7, 8 };
		/// <summary>
		/// Number of consecutive reels, counting from reel 0, that landed a bonus symbol this spin;
		/// three or more queues free spins or a retrigger.
		/// </summary>
		private int _iBonusSymbolCount;
		/// <summary>
		/// Jackpot won on the wheel this spin: 0, 1 or 2 for wedges 5, 3 and 0, else -1. Reset
		/// every spin and used to index _sprites_JackpotFont and _sprites_BonusWheelJackpot.
		/// </summary>
		private int _iBonusJackpotId = -1;
		/// <summary>
		/// Count of pick symbols (index 11) landed under the rule in HandlePickBonusHit; three or
		/// more queues the pickem bonus.
		/// </summary>
		private int _iPickBonusSymbolCount;
		/// <summary>
		/// Step of whichever bonus state machine is running; each Init method sets it to 0.
		/// </summary>
		private int _iBonusSubstate;
		private int _iBonusWheelStop;
		/// <summary>
		/// Forced wheel wedge 0–7 from the cheat window, or -1 for none. CheatBonusWheelStop cycles
		/// it through -1, 0, 1, …, 7 and back to -1.
		/// </summary>
		private int _iCheatBonusWheelStop = -1;
		/// <summary>
		/// Button labels whose index is the prize type stored in the pickem cheat script.
		/// CheatIsOkayToAddPick treats 0 as unique, 1–3 as mutually exclusive and 4 as unlimited.
		/// </summary>
		private string[] _sCheatPickPrizeTexts = new string[5] { "Wheel", "Credits + 1", "Credits + 2", "Credits + 3", "Credits Only" };
		/// <summary>
		/// True only for the spin that queued a retrigger; it keeps AddPostPayBonusRoundsToQueue
		/// from queueing the free-spin outro on that spin.
		/// </summary>
		private bool _bRetriggeredSpin;
		/// <summary>
		/// Limits retriggers to one per free-spin session; CalibrateFreeSpins clears it.
		/// </summary>
		private bool _bRetriggeredOnceAlready;
		/// <summary>
		/// Set while the random-wild or pick anticipation animation plays; OkayToDoSkillStop
		/// refuses skill stops until a reset callback clears it.
		/// </summary>
		private bool _bDoingPreAnimation;
		/// <summary>
		/// Reel/row positions of wilds locked during the current free-spin session; they are
		/// restyled as wilds after every free spin.
		/// </summary>
		private List<SlotSymbolPosition> _lockedWildSymbolPositions;
		private int _iCheatRandomWildButtonId;
		private bool _bCheatRandomWildFeature;
		private int _iCheatBonusWheelButtonId;
		/// <summary>
		/// Prize types chosen in the cheat window, at most one per pickem button, before
		/// CheatSetPickScript hands them to the media controller.
		/// </summary>
		private List<int> _iCheatPickemScript;
		public override PhantomSample GetIntroMusic()
		{
			return this._assetmap_WildFlash.sample_WFGameIntro;
		}

		public override void InitPreAssetVariables()
		{
			base.InitPreAssetVariables();
			this._lockedWildSymbolPositions = new List<SlotSymbolPosition>();
		}

		public override void InitPostAssetVariables()
		{
			base.InitPostAssetVariables();
			this.UpdateJackpotPrizes();
		}

		protected override void InitPaylineConfigData()
		{
			// The payline count is not fixed; it is the number of shapes in the loaded config, and
			// all of them are bet.
			this.pPaylineConfigData = new PaylineConfigData(this.assetMap_HydraBase.GetTextAssetData("HandOfTheDevil_30_PaylineConfig"));
			this.m_iNumberOfPaylines = this.pPaylineConfigData.GetPaylineShapes().Length;
			this.m_iPaylinesBetCount = this.m_iNumberOfPaylines;
			this.m_iBetPerLine = SlotGame.CONFIG_defaultBetPerLine;
		}

		public override void InitAssetBundles(Dictionary<string, PhantomAssetBundle> pLoadedBundles, int stageWidth, int stageHeight)
		{
			base.InitAssetBundles(pLoadedBundles, stageWidth, stageHeight);
			this._assetmap_WildFlash = new WildFlashAssetMap(pLoadedBundles["WildFlash.unity3d"], stageWidth, stageHeight);
			this._assetMap_Velranex = new HydraVelranexAssetMap(pLoadedBundles["VelranexProView.unity3d"], stageWidth, stageHeight);
		}

		public override void InitMathModel()
		{
			base.InitMathModel();
			this.mathModel = new WildFlashMathModel();
			this.mathModel.SetMathLoader(this._assetmap_WildFlash.mathLoader);
			this.mathModel.InitMathVars();
		}

		protected override void InitSymbolLists()
		{
			// Every symbol is sized from this one coordinate rect, so all 24 symbol objects share
			// one width and height.
			PhantomRect phantomRect = this._assetmap_WildFlash.Coords.GetRect(11);
			this._pSymbols_Main = new HydraSymbol[12];
			this._pSymbols_Free = new HydraSymbol[12];
			for (int i = 0; i < 12; i++)
			{
				// Each symbol index gets two separate objects, one per reel set, so wild or
				// animation changes made on one reel set do not reach the other.
				HydraSymbol hydraSymbol = new HydraSymbolUnclipped(i, new AnimatingTileMap(), phantomRect.w, phantomRect.h, false, default(PhantomRect));
				hydraSymbol.SetAECompAsSymbolAnimation(this._assetmap_WildFlash.aeComps_BaseSymbol[i]);
				// Base-game symbol 10 gets no pay table; its free-spin twin at the same index
				// does.
				if (i != 10)
				{
					hydraSymbol.SetSymbolPay(this.mathModel.GetHydraSymbolPays(i));
				}
				this._pSymbols_Main[i] = hydraSymbol;
				HydraSymbol freeHydraSymbol = new HydraSymbolUnclipped(i, new AnimatingTileMap(), phantomRect.w, phantomRect.h, false, default(PhantomRect));
				freeHydraSymbol.SetAECompAsSymbolAnimation(this._assetmap_WildFlash.aeComps_FreeSymbol[i]);
				freeHydraSymbol.SetSymbolPay(this.mathModel.GetHydraSymbolPays(i));
				this._pSymbols_Free[i] = freeHydraSymbol;
			}
			// These flags are set after the loop, so the loop must not depend on them.
			this._pSymbols_Main[0].SetWildBehavior(true, true);
			this._pSymbols_Main[10].SetIsBonusSymbol(true);
			this._pSymbols_Free[0].SetWildBehavior(true, true);
			this._pSymbols_Free[10].SetIsBonusSymbol(true);
			// Only the free-spin symbol 10 is a scatter; in the base game it is just a bonus
			// symbol counted by HandleBonusHit.
			this._pSymbols_Free[10].SetIsScatterSymbol(true);
		}

		protected override void InitReelSets()
		{
			// Both sets share the payline shapes and colours but take their own symbols and reel
			// strips from the math model; the math model must already exist.
			this.InitReelSet(0, this.m_iBetPerLine, this._pSymbols_Main, this.pPaylineConfigData.GetPaylineShapes(), this.pPaylineConfigData.GetPaylineColors(), (this.mathModel as WildFlashMathModel).GetReelProbsForSet(0));
			this.InitReelSet(1, this.m_iBetPerLine, this._pSymbols_Free, this.pPaylineConfigData.GetPaylineShapes(), this.pPaylineConfigData.GetPaylineColors(), (this.mathModel as WildFlashMathModel).GetReelProbsForSet(1));
			// InitReelSet leaves every set inactive and hidden, so only set 0 is enabled here;
			// UpdateFSTransIn and UpdateFSTransOut later swap the two.
			this.ToggleReelSet(0, true);
		}

		/// <summary>
		/// Toggles activity, visibility and line broadcasting together, so exactly one reel set
		/// drives spins, rendering and win lines.
		/// </summary>
		private void ToggleReelSet(int iSetID, bool isEnabled)
		{
			this.pListReelSets.At(iSetID).SetIsActive(isEnabled);
			this.pListReelSets.At(iSetID).SetIsVisible(isEnabled);
			this.pListReelSets.At(iSetID).SetDoBroadcastLineInfo(isEnabled);
		}

		protected override void InitReelSet(int iSetID, long betPerLine, HydraSymbol[] symbols, int[][] paylines, PhantomColor[] paylineColors, int[][] reelProbs)
		{
			// The number of reels comes from the reel strip table. Reel IDs above 4 would get the
			// empty default rect from GetRectForReel.
			int reelCount = reelProbs.Length;
			HydraReelSet hydraReelSet = new HydraReelSet(this.ShowAsCash);
			// Every reel landing on this set calls HandleReelLandedEvent, which also chains the
			// stop of the next reel.
			hydraReelSet.AttachHandleReelLandedEventDelegate(HandleReelLandedEvent);
			hydraReelSet.AttachGetMultiplierForPayoutDelegate(GetMultiplierForPayout);
			hydraReelSet.SetReelSetID(iSetID);
			hydraReelSet.AttachPaylineShapes(paylines);
			hydraReelSet.AttachPaylineColors(paylineColors);
			hydraReelSet.SetBetPerLine(betPerLine);
			hydraReelSet.SetPaylinesBetCount(this.m_iPaylinesBetCount);
			hydraReelSet.SetShouldStopAnimationsWhenCyclingPaylines(true);
			hydraReelSet.AttachPaylineRenderer(new HydraPaylineRenderer(null, null));
			hydraReelSet.SetIsActive(false);
			hydraReelSet.SetIsVisible(false);
			hydraReelSet.SetDoBroadcastLineInfo(false);
			int i;
			for (i = 0; i < reelCount; i++)
			{
				// Each reel shows 3 visible rows, which matches the fixed row loop 1..3 in
				// GetSymbolsOnReelSet.
				HydraSlotReel hydraSlotReel = new HydraSlotReel(i, symbols, reelProbs[i], 3, GetRectForReel(i), true);
				hydraSlotReel.SetUseDirectSymbolSizeOption(true);
				hydraReelSet.Add(hydraSlotReel);
			}
			hydraReelSet.Init();
			this.pListReelSets.Add(hydraReelSet);
		}

		protected override HydraPaychart GetNewHydraPaychart()
		{
			return new HydraOnDemandPaychart("WildFlash");
		}

		public override void InitPaycharts()
		{
			base.InitPaycharts();
			// Sets the area the paychart draws in and passes null as its open sound.
			this.m_pPaychartObject.SetPayglassDrawRect(this._assetmap_WildFlash.Coords.GetRect(14));
			this.m_pPaychartObject.SetPaychartOpenSound(null);
		}

		public override void InitInfotexts()
		{
			// Info text refreshes on SPIN_STARTED; InfoTextTransIn and InfoTextTransOut supply the
			// fade timings for each entry.
			this._infoText_Base = new HydraInfotext(1, 3);
			this._infoText_Base.SetUpdateCheckSlotEvent(SlotEventTypes.SPIN_STARTED);
			for (int i = 0; i < this._assetmap_WildFlash.aeComps_Info_Winstack.Length; i++)
			{
				PhantomSprite sprite = PhantomSpriteFactory.CreateAnimatingAECompSprite(this._assetmap_WildFlash.aeComps_Info_Winstack[i], _CENTER);
				this._infoText_Base.AddInfotextSpriteAndTransitionDelegates(sprite, InfoTextTransIn, InfoTextTransOut);
				// The first win-stack composition shows the three jackpot values. Its layers 5, 1
				// and 3 are replaced with jackpot texts 0, 1 and 2, so _sprites_JackpotFont must
				// already be built by InitPhantomSprites.
				if (i == 0)
				{
					sprite.GetAEComp().ReplaceLayerWithPhantomSprite(5, this._sprites_JackpotFont[0]);
					sprite.GetAEComp().ReplaceLayerWithPhantomSprite(1, this._sprites_JackpotFont[1]);
					sprite.GetAEComp().ReplaceLayerWithPhantomSprite(3, this._sprites_JackpotFont[2]);
				}
			}
		}

		public override void InitPhantomSprites()
		{
			base.InitPhantomSprites();
			this._sprite_Logo = PhantomSpriteFactory.CreateAnimatingAECompSprite(this._assetmap_WildFlash.aeComp_Info_WildFlashLogo, _CENTER);
			this._sprite_BG_Bkg = PhantomSpriteFactory.CreateAnimatingAECompSprite(this._assetmap_WildFlash.aeComp_Bkg, _CENTER, 1f);
			this.spriteReelPlate = PhantomSpriteFactory.CreateAnimatingAECompSprite(this._assetmap_WildFlash.aeComp_BG_FRM, _CENTER, 1f);
			// The free-spin reel plate starts at fade 0 and the base plate at 1; the free-spin
			// transitions cross-fade them.
			this.spriteFreeSpinReelPlate = PhantomSpriteFactory.CreateAnimatingAECompSprite(this._assetmap_WildFlash.aeComp_FS_FRM, _CENTER, 0f);
			this._sprite_FiveOfAKind = PhantomSpriteFactory.CreateAnimatingAECompSprite(this._assetmap_WildFlash.aeComp_Celebrations_FiveOfAKind, _CENTER);
			this._sprite_Transition = PhantomSpriteFactory.CreateAnimatingAECompSprite(this._assetmap_WildFlash.aeComp_TRN_OrangeWipe, _CENTER);
			this._sprite_TenFreeGamesScreen = PhantomSpriteFactory.CreateAnimatingAECompSprite(this._assetmap_WildFlash.aeComp_FS_Intro_10_FreeGames, _CENTER);
			this._sprite_FiveFreeGamesScreen = PhantomSpriteFactory.CreateAnimatingAECompSprite(this._assetmap_WildFlash.aeComp_FS_Intro_5_FreeGames, _CENTER);
			this._sprite_TallyScreen = PhantomSpriteFactory.CreateAnimatingAECompSprite(this._assetmap_WildFlash.aeComp_FS_Outro_IDLE, _CENTER);
			this._sprite_TouchToStart = PhantomSpriteFactory.CreateAnimatingAECompSprite(this._assetmap_WildFlash.aeComp_FS_Press_to_Start, _CENTER);
			this._sprite_FreeGamesInPlay = PhantomSpriteFactory.CreateTextureSprite(this._assetmap_WildFlash.texture_FreeGamesInPlay, this._assetmap_WildFlash.Coords.GetMidPoint(12));
			this._sprite_RandomWildAnimation = PhantomSpriteFactory.CreateAnimatingAECompSprite(this._assetmap_WildFlash.aeComp_Random_Wild_Animation, _CENTER);
			this._sprite_RandomWildAnimationHit = PhantomSpriteFactory.CreateAnimatingAECompSprite(this._assetmap_WildFlash.aeComp_Random_Wild_Animation_Hit, _CENTER);
			this._sprite_RandomWildFrameGlow = PhantomSpriteFactory.CreateAnimatingAECompSprite(this._assetmap_WildFlash.aeComp_Random_Wild_Frm_glow, _CENTER);
			this._sprite_BonusWheelArrow = PhantomSpriteFactory.CreateAnimatingAECompSprite(this._assetmap_WildFlash.aeComp_WheelArrow, _CENTER);
			this._sprite_BonusWheel = PhantomSpriteFactory.CreateAnimatingAECompSprite(this._assetmap_WildFlash.aeComp_Wheel, this._assetmap_WildFlash.Coords.GetRect(60).Center());
			// Cloned so the wheel prompt animates independently of _sprite_TouchToStart, which
			// uses the same composition.
			this._sprite_BonusWheelPressToStart = PhantomSpriteFactory.CreateAnimatingAECompSprite(this._assetmap_WildFlash.aeComp_FS_Press_to_Start.Clone() as AnimatingAEComposition, this._assetmap_WildFlash.Coords.GetMidPoint(59));
			this._sprite_BonusWheelCredits = PhantomSpriteFactory.CreateTextureSprite(this._assetmap_WildFlash.texture_WheelTallyCredits, this._assetmap_WildFlash.Coords.GetMidPoint(56));
			this._sprite_BonusWheelTallyFont = PhantomSpriteFactory.CreateFontSprite(this._assetmap_WildFlash.font_WinstackFontMediumFG, this._assetmap_WildFlash.Coords.GetMidPoint(55), 0f, string.Empty, this._assetmap_WildFlash.Coords.GetRect(55).w);
			this._sprites_BonusWheelJackpot = new PhantomSprite[this._assetmap_WildFlash.aeComps_WheelJackpot.Length];
			for (int i = 0; i < this._assetmap_WildFlash.aeComps_WheelJackpot.Length; i++)
			{
				this._sprites_BonusWheelJackpot[i] = PhantomSpriteFactory.CreateAnimatingAECompSprite(this._assetmap_WildFlash.aeComps_WheelJackpot[i], _CENTER);
			}
			// Exactly three jackpot texts, matching jackpot IDs 0–2 and the three-iteration loop
			// in UpdateJackpotPrizes.
			this._sprites_JackpotFont = new PhantomSprite[3];
			for (int i = 0; i < 3; i++)
			{
				this._sprites_JackpotFont[i] = PhantomSpriteFactory.CreateFontSprite(this._assetmap_WildFlash.font_WinstackFontJackpot, _CENTER, 1f, string.Empty, 1f);
			}
			// Created empty: it is used only as a timer through its action queue.
			this._sprite_GameTimer = new PhantomSprite();
			this._sprite_FSTallyFont = PhantomSpriteFactory.CreateFontSprite(this._assetmap_WildFlash.font_WinstackFontLargeFG, this._assetmap_WildFlash.Coords.GetMidPoint(13), 0f, string.Empty, 1f);
			this._sprite_FSTallyFont.SetDrawWithinWidth(this._assetmap_WildFlash.Coords.GetRect(13).w);
			// The accumulator starts bound to the free-spin tally text and shows amounts
			// abbreviated.
			this._creditAccumulatorFeature = new CreditAccumulator(this._sprite_FSTallyFont);
			this._creditAccumulatorFeature.ShowAsCash = this.ShowAsCash;
			this._creditAccumulatorFeature.bAbbreviateMoneyString = true;
			this._sprites_RandomWild = new List<PhantomSprite>();
			this._sprites_LockedWild = new List<PhantomSprite>();
			this._sprites_LockedWildHit = new List<PhantomSprite>();
		}

		/// <summary>
		/// Returns the layout rect for reels 0–4; any other ID falls through and returns a default
		/// rect.
		/// </summary>
		private PhantomRect GetRectForReel(int iReelID)
		{
			PhantomRect result = default(PhantomRect);
			switch (iReelID)
			{
			case 0:
				result = this._assetmap_WildFlash.Coords.GetRect(6);
				break;
			case 1:
				result = this._assetmap_WildFlash.Coords.GetRect(7);
				break;
			case 2:
				result = this._assetmap_WildFlash.Coords.GetRect(8);
				break;
			case 3:
				result = this._assetmap_WildFlash.Coords.GetRect(9);
				break;
			case 4:
				result = this._assetmap_WildFlash.Coords.GetRect(10);
				break;
			}
			return result;
		}

		public override void InitCelebrations()
		{
			base.InitCelebrations();
			// Paired by index with durations: a win at or above winAmounts[i] uses durations[i] as
			// its count-up time.
			int[] winAmounts = new int[9] { 0, 25, 41, 97, 161, 241, 520, 1250, 10000000 };
			float[] durations = new float[9]
			{
				959f, 2165f, 2600f, 4381f, 9686f, 26107f, 35000f, 80172f, 160922f
			};
			this.pSlotCelebrationManager = new HydraSlotCelebrations(this.ShowAsCash);
			this.pSlotCelebrationManager.SetWinAmountsAndCountupDurations(winAmounts, durations);
			// Threshold levels 1–3 are the ones that get the looping particle systems set up just
			// below.
			this.pSlotCelebrationManager.SetThreshold(0, 0f);
			this.pSlotCelebrationManager.SetThreshold(1, 10f);
			this.pSlotCelebrationManager.SetThreshold(2, 25f);
			this.pSlotCelebrationManager.SetThreshold(3, 75f);
			this.pSlotCelebrationManager.AddMainParticleSystem(this._assetMap_Velranex.pParticle_GlowCoins, 1);
			this.pSlotCelebrationManager.AddMainParticleSystem(this._assetMap_Velranex.pParticle_GlowCoins, 2);
			this.pSlotCelebrationManager.AddMainParticleSystem(this._assetMap_Velranex.pParticle_GlowCoinsAndGems, 3);
			this.pSlotCelebrationManager.SetMainAreaParticleSystemToLoopWithDelay(1, true, 2000f, null);
			this.pSlotCelebrationManager.SetMainAreaParticleSystemToLoopWithDelay(2, true, 2500f, null);
			this.pSlotCelebrationManager.SetMainAreaParticleSystemToLoopWithDelay(3, true, 2500f, null);
			this.pSlotCelebrationManager.SetPlayTrailingAudioForBangups(true);
			this.pSlotCelebrationManager.InitBaseSamples(this._assetmap_WildFlash.samples_Set3_BG_CR, null);
			this.pSlotCelebrationManager.InitFreeSpinSamples(this._assetmap_WildFlash.sample_WF_FGLoop_01, this._assetmap_WildFlash.sample_WF_CreditRackSync_01, this._assetmap_WildFlash.sample_WF_CreditRackStop_01);
			this.pSlotCelebrationManager.SetFreeSpinMusicFadeInDuration(250f);
		}

		public override void InitAllOtherAssets()
		{
			base.InitAllOtherAssets();
			// One palette button per pickem choice, each button's event ID being its index; the
			// same count limits the cheat pick script.
			this._pickemInfo = new WildFlashPickemInfo(this._assetmap_WildFlash);
			HydraPhantomButtonPalette hydraPhantomButtonPalette = new HydraPhantomButtonPalette();
			for (int i = 0; i < this._pickemInfo.GetNumberOfButtons(); i++)
			{
				PhantomRect pickemButtonRect = this._pickemInfo.GetPickemButtonRect(i);
				HydraPhantomButton hydraPhantomButton = new HydraPhantomButton(pickemButtonRect, pickemButtonRect.Center());
				hydraPhantomButton.SetEventID(i);
				hydraPhantomButtonPalette.AddButton(hydraPhantomButton, false);
			}
			this._pickemMediaController = new WildFlashMediaController(this._assetmap_WildFlash, this.mathModel as WildFlashMathModel, this.ShowAsCash);
			// The insta-spin flag is passed twice to the pickem bonus constructor.
			this._pickemBonus = new HydraPickemBonus(this._pickemMediaController, hydraPhantomButtonPalette, this.bInstaSpinsEnabled, this.bInstaSpinsEnabled);
			this._bonusWheel = new HydraWheelv2();
			this._bonusWheel.AttachControlSprite(this._sprite_BonusWheel);
			// Spin-control values for the wheel; SlowDownInterpParam then shapes the slowdown.
			this._bonusWheel.SetControlVariables(200f, 1000f, 1800f, 270f);
			this._bonusWheel.SlowDownInterpParam = 1.7f;
			this._bonusWheel.SetInstaSpinsEnabled(this.bInstaSpinsEnabled);
			// Splits the wheel into 8 equal wedges of 45°, each centred on a multiple of 45°.
			// Wedge 0 spans 337.5 to 382.5, wedge 1 spans 382.5 to 427.5, and so on.
			int wedgeCount = 8;
			float wedgeAngle = 360f / (float)wedgeCount;
			float halfWedgeAngle = wedgeAngle / 2f;
			// The angles keep growing past 360 rather than wrapping.
			float wedgeStart = 360f - halfWedgeAngle;
			for (int i = 0; i < wedgeCount; i++)
			{
				float wedgeEnd = wedgeStart + wedgeAngle;
				this._bonusWheel.AddWedge(new HydraWheelWedge(wedgeStart, wedgeEnd, i, 0));
				wedgeStart = wedgeEnd;
			}
			// Needle offset and starting rotation are both 3 half-wedges, 3 × 22.5 = 67.5°.
			this._bonusWheel.SetNeedleLocationOffset(halfWedgeAngle * 3f);
			this._bonusWheel.SetRotationToDegree(halfWedgeAngle * 3f);
			this._randomWildsLogic = new WildFlashRandomWildsLogic(this.mathModel as WildFlashMathModel);
		}

		public override void InitBonus()
		{
			base.InitBonus();
			// Bonus IDs match the iUniqueID set by the Add…ToQueue helpers: 0 five of a kind, 1
			// free-spin intro, 3 free-spin outro, 4 pickem, 5 retrigger. ID 2, the free spins
			// themselves, has no case here.
			switch (GetCurrentBonusID())
			{
			case 0:
				this.InitFiveOfAKindBonus();
				break;
			case 1:
				this.InitFSTransIn();
				break;
			case 3:
				this.InitFSTransOut();
				break;
			case 4:
				this.InitPickemBonus();
				break;
			case 5:
				this.InitRetrigger();
				break;
			}
		}

		public override void UpdateBonus()
		{
			base.UpdateBonus();
			switch (GetCurrentBonusID())
			{
			case 0:
				this.UpdateFiveOfAKindBonus();
				break;
			case 1:
				this.UpdateFSTransIn();
				break;
			case 3:
				this.UpdateFSTransOut();
				break;
			case 4:
				this.UpdatePickemBonus();
				break;
			case 5:
				this.UpdateRetrigger();
				break;
			}
			// Runs after every bonus update, whichever bonus is active.
			this.UpdateGameLayers();
		}

		protected override void AddPrePayBonusRoundsToQueue(PhantomArrayList<BonusInformation> theQueue)
		{
			base.AddPrePayBonusRoundsToQueue(theQueue);
			// The pickem is queued before free spins, so on a spin that triggers both, the pick
			// bonus plays first.
			if (this._iPickBonusSymbolCount >= 3)
			{
				this.AddPickemBonusToQueue(theQueue);
			}
			// Three bonus symbols starts free spins in the base game. During free spins they queue
			// a retrigger at most once per session.
			if (this._iBonusSymbolCount >= 3)
			{
				if (this.IsDoingFreeSpins)
				{
					// Later qualifying spins in the same session queue nothing.
					if (!this._bRetriggeredOnceAlready)
					{
						this._bRetriggeredOnceAlready = true;
						this._bRetriggeredSpin = true;
						this.AddRetriggerBonusToQueue(theQueue);
					}
				}
				else
				{
					this.AddFSTransInToQueue(theQueue);
					this.AddFreeSpinsBonusToQueue(theQueue);
				}
			}
			// Five-of-a-kind celebration is base game only and can be queued alongside the other
			// bonuses.
			if (!this.IsDoingFreeSpins && this.HasFiveOfAKind())
			{
				this.AddFiveOfAKindBonusToQueue(theQueue);
			}
		}

		protected override void AddPostPayBonusRoundsToQueue(PhantomArrayList<BonusInformation> theQueue)
		{
			base.AddPostPayBonusRoundsToQueue(theQueue);
			// The outro is queued only after the last free spin. The retrigger check matters
			// because the retrigger round adds its spins after this check runs.
			if (this.IsDoingFreeSpins && !this.FreeSpinsRemain() && !this._bRetriggeredSpin)
			{
				this.AddFSTransOutToQueue(theQueue);
			}
		}

		protected override void ResetSpinBasedVariables()
		{
			base.ResetSpinBasedVariables();
			// Clearing these per-spin counters before each spin keeps landings from one spin out
			// of the next spin's bonus checks.
			this._iBonusJackpotId = -1;
			this._iBonusSymbolCount = 0;
			this._iPickBonusSymbolCount = 0;
			this._bRetriggeredSpin = false;
			// Lock-hit overlays last one spin; the persistent locked overlays are kept in
			// _sprites_LockedWild.
			this._sprites_LockedWildHit.Clear();
		}

		public override void InstaSpinReels(bool bBroadcastSpinStarted)
		{
			base.InstaSpinReels(bBroadcastSpinStarted);
			// Insta spins skip the landing callbacks, so each reel's landing is replayed here to
			// run the bonus counters and locked-wild checks.
			HydraReelSet hydraReelSet = this.pListReelSets.At(this.GetAppropriateReelSetId());
			for (int i = 0; i < hydraReelSet.GetNumberOfReels(); i++)
			{
				hydraReelSet.GetReel(i).InstaSpinHandleReelLandedEvent(i);
			}
		}

		public override void PreSpinCleanUp()
		{
			base.PreSpinCleanUp();
			// Random wilds are decided only in the base game; in free spins the branch instead
			// shows the locked-wild overlays.
			if (!this.IsDoingFreeSpins)
			{
				float phantomGetTimeMS = PhantomUtil.PhantomGetTimeMS();
				this._randomWildsLogic.UpdateRandomWildBonusFeature(this._bCheatRandomWildFeature, this.IsDoingFreeSpins);
				// Positions come from the random-wild logic; PostSpinCleanup later restyles the
				// same positions as wilds.
				if (this._randomWildsLogic.AnyRandomWildFeatureThisSpin())
				{
					this._bDoingPreAnimation = true;
					this._sprite_RandomWildAnimation.QueueFade(phantomGetTimeMS);
					this._sprite_RandomWildAnimation.QueueStartAnimation(phantomGetTimeMS);
					this._assetmap_WildFlash.sample_WF_BigLightningHit_01.Play();
					float animationDuration = this._sprite_RandomWildAnimation.GetAEComp().GetAnimationDuration(-1, -1);
					// Trigger symbols start halfway through the big animation plus 200 ms, e.g. a
					// 2000 ms animation gives a 1200 ms delay; insta spins use 0.
					float triggerDelay = ((!this.bInstaSpinsEnabled) ? (animationDuration / 2f + 200f) : 0f);
					float triggerAnimationDuration = this._assetmap_WildFlash.aeComp_RandomWildTriggerSymbol.GetAnimationDuration(-1, -1);
					for (int i = 0; i < this._randomWildsLogic.RandomWildSymbolPositions.Count; i++)
					{
						SlotSymbolPosition slotSymbolPosition = this._randomWildsLogic.RandomWildSymbolPositions[i];
						PhantomPoint symbolMidPosition = this.GetReelSet(this.GetAppropriateReelSetId()).GetSymbolMidPosition(slotSymbolPosition.reel, slotSymbolPosition.row);
						PhantomSprite phantomSprite = PhantomSpriteFactory.CreateAnimatingAECompSprite(this._assetmap_WildFlash.aeComp_RandomWildTriggerSymbol.Clone() as AnimatingAEComposition, symbolMidPosition);
						phantomSprite.QueueFade(phantomGetTimeMS + triggerDelay);
						phantomSprite.QueueStartAnimation(phantomGetTimeMS + triggerDelay);
						this._sprites_RandomWild.Add(phantomSprite);
					}
					// Reel 0 keeps spinning until the trigger animations end, e.g. 1200 + 800 =
					// 2000 ms; without random wilds it is 500 ms.
					this.SetFirstReelSpinDuration(triggerDelay + triggerAnimationDuration);
					// With insta spins the reset runs at once, so skill stops are not blocked.
					if (!this.bInstaSpinsEnabled)
					{
						HydraTime.StartTimer(triggerDelay + triggerAnimationDuration, false, -1, ResetRandomWildAnimation);
					}
					else
					{
						this.ResetRandomWildAnimation();
					}
				}
				else
				{
					this.SetFirstReelSpinDuration(500f);
				}
			}
			else
			{
				// Sets every locked-wild overlay to fade level 1 for the spin; PostSpinCleanup
				// sets them back to 0 once the landed symbols carry the wild animation themselves.
				for (int j = 0; j < this._sprites_LockedWild.Count; j++)
				{
					this._sprites_LockedWild[j].SetFadeLevel(1f);
				}
			}
		}

		public override void SetupPostSpinVariables()
		{
			base.SetupPostSpinVariables();
			// Random wilds and this anticipation exclude each other; the random-wild animation
			// takes precedence.
			if (!this.IsDoingFreeSpins && !this._randomWildsLogic.AnyRandomWildFeatureThisSpin() && this.HasPickemFeatureThisSpin())
			{
				float phantomGetTimeMS = PhantomUtil.PhantomGetTimeMS();
				this._bDoingPreAnimation = true;
				this._assetmap_WildFlash.sample_WF_PreCog.Play();
				this._sprite_RandomWildFrameGlow.QueueFade(phantomGetTimeMS, 0f, 1f, 1000f);
				this._sprite_RandomWildFrameGlow.QueueFade(phantomGetTimeMS + 1250f, 1f, 0f, 250f);
				this._sprite_RandomWildFrameGlow.QueueFade(phantomGetTimeMS + 1750f, 0f, 1f, 250f);
				this._sprite_RandomWildFrameGlow.QueueFade(phantomGetTimeMS + 2250f, 1f, 0f, 750f);
				this._sprite_RandomWildAnimationHit.QueueFade(phantomGetTimeMS + 1000f);
				this._sprite_RandomWildAnimationHit.QueueStartAnimation(phantomGetTimeMS + 1000f);
				this._sprite_RandomWildAnimationHit.QueueScale(phantomGetTimeMS + 2250f, 1f, 0.8f, 500f);
				this._sprite_RandomWildAnimationHit.QueueScale(phantomGetTimeMS + 2750f, 0.8f, 0f, 250f);
				this._sprite_GameTimer.QueuePlaySound(phantomGetTimeMS + 1500f, this._assetmap_WildFlash.sample_WF_BigLightningHit_01);
				// Holds reel 0 for 3000 ms, matching the end of the last glow fade;
				// ResetPreCogAnimation at 4000 ms clears the skill-stop block.
				this.GetReelSet(0).GetReel(0).Stop(3000f);
				// Glow timeline: in over 0–1000 ms, out at 1250, in at 1750, out from 2250 to
				// 3000. The hit animation starts at 1000 and shrinks to 0.8 and then to 0 between
				// 2250 and 3000.
				HydraTime.StartTimer(4000f, false, -1, ResetPreCogAnimation);
			}
		}

		protected override void PostSpinCleanup()
		{
			base.PostSpinCleanup();
			// Restyling happens after the reels stop, so the symbols shown as wild match the
			// positions animated before the spin.
			if (!this.IsDoingFreeSpins)
			{
				if (this._randomWildsLogic.AnyRandomWildFeatureThisSpin())
				{
					HydraReelSet reelSet = this.GetReelSet(0);
					for (int i = 0; i < this._randomWildsLogic.RandomWildSymbolPositions.Count; i++)
					{
						SlotSymbolPosition slotSymbolPosition = this._randomWildsLogic.RandomWildSymbolPositions[i];
						// Random wilds always modify reel set 0 symbols, since this branch only
						// runs in the base game.
						HydraSymbol reelSymbol = reelSet.GetReel(slotSymbolPosition.reel).GetReelSymbol(slotSymbolPosition.row);
						reelSymbol.ClearListOfAECompsAsSymbolsAnimations();
						// Bonus (10) and pick (11) symbols keep a distinct look but still become
						// wild; every other index uses the generic random-wild animation.
						switch (reelSymbol.GetIndex())
						{
						case 10:
							reelSymbol.SetAECompAsSymbolAnimation(this._assetmap_WildFlash.aeComp_RandomWildFreeHitSymbol);
							reelSymbol.SetWildBehavior(true, true);
							break;
						case 11:
							reelSymbol.SetAECompAsSymbolAnimation(this._assetmap_WildFlash.aeComp_RandomWildBonusSymbol);
							reelSymbol.SetWildBehavior(true, true);
							break;
						default:
							reelSymbol.SetAECompAsSymbolAnimation(this._assetmap_WildFlash.aeComp_RandomWildSymbol);
							reelSymbol.SetWildBehavior(true, true);
							break;
						}
						reelSymbol.SetSymbolAsDirty();
					}
					// Trigger sprites are needed only for the spin that created them.
					this._sprites_RandomWild.Clear();
				}
			}
			else
			{
				// Free-spin branch: any newly landed wild joins the lock list, then every locked
				// position is turned wild on reel set 1.
				HydraReelSet reelSet = this.GetReelSet(1);
				// Symbol 0 is the wild; this lists every visible wild on reel set 1 after the
				// spin.
				List<HydraSymbol> symbolsOnReelSet = this.GetSymbolsOnReelSet(1, 0);
				for (int j = 0; j < symbolsOnReelSet.Count; j++)
				{
					HydraSymbol hydraSymbol = symbolsOnReelSet[j];
					// The check keeps a position from being locked twice, so each position has one
					// overlay sprite.
					if (!this.IsLockedWildPositionAlready(hydraSymbol.SymbolPosition))
					{
						PhantomSprite item = PhantomSpriteFactory.CreateAnimatingAECompSprite(this._assetmap_WildFlash.aeComps_FreeSymbol[0].Clone() as AnimatingAEComposition, hydraSymbol.GetMidPosition());
						this._sprites_LockedWild.Add(item);
						this._lockedWildSymbolPositions.Add(new SlotSymbolPosition(hydraSymbol.SymbolPosition.reel, hydraSymbol.SymbolPosition.row));
					}
				}
				// Reapplies all locks, old and new, because the reel symbols at those positions
				// are new after each spin.
				for (int k = 0; k < this._lockedWildSymbolPositions.Count; k++)
				{
					SlotSymbolPosition slotSymbolPosition = this._lockedWildSymbolPositions[k];
					HydraSymbol reelSymbol = reelSet.GetReel(slotSymbolPosition.reel).GetReelSymbol(slotSymbolPosition.row);
					reelSymbol.ClearListOfAECompsAsSymbolsAnimations();
					// A bonus symbol that lands on a locked spot keeps its own animation but
					// becomes wild.
					switch (reelSymbol.GetIndex())
					{
					case 10:
						reelSymbol.SetAECompAsSymbolAnimation(this._assetmap_WildFlash.aeComp_RandomWildFreeHitSymbol);
						reelSymbol.SetWildBehavior(true, true);
						break;
					default:
						reelSymbol.SetAECompAsSymbolAnimation(this._assetmap_WildFlash.aeComps_FreeSymbol[0]);
						reelSymbol.SetWildBehavior(true, true);
						break;
					}
					reelSymbol.SetSymbolAsDirty();
				}
				// The restyled reel symbols now show the wilds, so the overlays are set to fade
				// level 0 until the next PreSpinCleanUp.
				for (int l = 0; l < this._sprites_LockedWild.Count; l++)
				{
					this._sprites_LockedWild[l].SetFadeLevel(0f);
				}
			}
		}

		public override bool OkayToDoSkillStop()
		{
			// Skill stops stay blocked during the random-wild and anticipation animations so that
			// the reel timing set by SetFirstReelSpinDuration or Stop(3000f) is kept.
			if (this._bDoingPreAnimation)
			{
				return false;
			}
			return base.OkayToDoSkillStop();
		}

		/// <summary>
		/// Left empty; the reel-plate fades are queued in UpdateFSTransIn case 4 and
		/// UpdateFSTransOut case 2.
		/// </summary>
		public override void FadeToFreeSpinReelPlate(float fDuration)
		{
		}

		public override void FadeBackToBaseReelPlate(float fDuration)
		{
		}

		public override void CalibrateFreeSpins()
		{
			base.CalibrateFreeSpins();
			// A new free-spin session allows one retrigger again.
			this._bRetriggeredOnceAlready = false;
		}

		protected override void AddFreeSpinWinInfoToRelevantPaylineList(WinningLineInfo line)
		{
			// The total includes iFreeSpinWinOffset, which InitFSTransIn raised by the scatter
			// trigger pay.
			line.creditsWon = this.m_i64FreeSpinWinAmount + this.iFreeSpinWinOffset;
			line.text = this.GetFreeSpinsPaidText(line.creditsWon);
			line.winningLineType = WinningLineTypes.BONUS;
			// The line marks every bonus symbol on base reel set 0 as its trigger symbols.
			this.SetTriggerSymbolsOnPayline(0, line, 10);
			this.pListReelSets.At(0).AddWinningLine(line);
		}

		protected override float GetTransitionOutOfFreeSpinModeDuration()
		{
			return 500f;
		}

		/// <summary>
		/// A reel set counts as spinning while any reel moves or any visible symbol animation
		/// plays, so end-of-spin waits for the wild-lock and random-wild animations.
		/// </summary>
		protected override bool AreAnyReelsSpinning()
		{
			int i = 0;
			bool result = false;
			for (i = 0; i < this.pListReelSets.Size(); i++)
			{
				if (this.pListReelSets[i].GetIsActive())
				{
					if (this.pListReelSets[i].AnyReelIsSpinning() || this.AnySymbolAnimatingOnReelSet(i))
					{
						result = true;
					}
				}
			}
			return result;
		}

		public override void SetBetPerLine(long lNewBetPerLineAmount)
		{
			base.SetBetPerLine(lNewBetPerLineAmount);
			// The guard covers calls made before InitMathModel; without it UpdateJackpotPrizes
			// would dereference a null model.
			if (this.mathModel != null)
			{
				this.UpdateJackpotPrizes();
			}
		}

		public override bool CollectablesEnabled()
		{
			return true;
		}

		protected override void SetupCollectablesInfo(CollectablesSlotInfo collectableInfo)
		{
			base.SetupCollectablesInfo(collectableInfo);
			// Per-reel-set values for the collectables system, passed through as given.
			collectableInfo.SetReelSetInfo(0, 15, -1);
			collectableInfo.SetReelSetInfo(1, 15, 2);
		}

		public override void HandleReelLandedEvent(int reelSetID, int reelID)
		{
			HydraReelSet reelSet = GetReelSet(reelSetID);
			// Bonus symbols are counted in both modes; pick symbols only count in the base game,
			// locked wilds only in free spins.
			HandleBonusHit(reelSetID, reelID);
			if (!IsDoingFreeSpins)
			{
				HandlePickBonusHit(reelID);
			}
			else
			{
				HandleLockedWildHit(reelID);
			}
			// Reel 4 plays its own stop sound; reels 0–3 share one.
			if (reelID == 4)
			{
				_assetmap_WildFlash.sample_ST_BG_ReelStop5.Play();
			}
			else
			{
				_assetmap_WildFlash.sample_ST_BG_ReelStop1_4.Play();
			}
			// Stop chaining: each landing reel stops the next after 100 ms, so reel 4 lands last.
			if (reelID < reelSet.GetNumberOfReels() - 1)
			{
				reelSet.StopReel(reelID + 1, 100f);
			}
		}

		protected override void HandleShowWinningLine(SlotEvent e)
		{
			base.HandleShowWinningLine(e);
			SlotEventShowWinningLine slotEventShowWinningLine = e as SlotEventShowWinningLine;
			// Only the line being cycled now is decorated.
			WinningLineInfo winningLineInfo = slotEventShowWinningLine.winningLines.At(slotEventShowWinningLine.currentShowingIndex);
			for (int i = 0; i < winningLineInfo.winningSymbolCount; i++)
			{
				HydraSymbol hydraSymbol = winningLineInfo.GetSymbolsInPayline().At(i);
				int index = hydraSymbol.GetIndex();
				// Bonus, pick, symbol 1 and wild symbols get a custom render action lasting one
				// payline cycle interval.
				if (index == 10 || index == 1 || index == 11 || hydraSymbol.SymbolIsWild())
				{
					WildFlashSymbolRenderAction action = new WildFlashSymbolRenderAction(PhantomUtil.PhantomGetTimeMS(), GetPaylineCycleInterval());
					hydraSymbol.AddHydraActionToQueue(action);
				}
				// On a pick-symbol line after a wheel jackpot, the won jackpot text shows
				// "WINNER!" for one cycle. Checking ActionsComplete first stops a repeat call from
				// saving "WINNER!" as the text to restore.
				if (winningLineInfo.GetWinningSymbol() == 11 && _iBonusJackpotId != -1 && _sprites_JackpotFont[_iBonusJackpotId].ActionsComplete())
				{
					float phantomGetTimeMS = PhantomUtil.PhantomGetTimeMS();
					// The current amount is saved so it can be restored when the cycle ends.
					string savedJackpotText = _sprites_JackpotFont[_iBonusJackpotId].GetText();
					_sprites_JackpotFont[_iBonusJackpotId].QueueChangeText(phantomGetTimeMS, "WINNER!");
					_sprites_JackpotFont[_iBonusJackpotId].QueueChangeText(phantomGetTimeMS + GetPaylineCycleInterval(), savedJackpotText);
					// This extra 200 ms action keeps the sprite busy until the restore has run.
					_sprites_JackpotFont[_iBonusJackpotId].QueueDummyAction(phantomGetTimeMS + GetPaylineCycleInterval() + 200f, 0f);
				}
			}
		}

		public override void HandleShowPaycharts(SlotEvent e)
		{
			// The info text is disabled and the logo set to fade 1 while paycharts are open;
			// HandleReturnToGamePaychart reverses both.
			_infoText_Base.SetEnabled(false);
			_sprite_Logo.SetFadeLevel(1f);
			base.HandleShowPaycharts(e);
			assetMap_HydraBase.pSample_ButtonClick.Play();
		}

		public override void HandleNextPaychart(SlotEvent e)
		{
			assetMap_HydraBase.pSample_ButtonClick.Play();
		}

		public override void HandlePreviousPaychart(SlotEvent e)
		{
			assetMap_HydraBase.pSample_ButtonClick.Play();
		}

		public override void HandleReturnToGamePaychart(SlotEvent e)
		{
			assetMap_HydraBase.pSample_ButtonClick.Play();
			_infoText_Base.SetEnabled(true);
			_sprite_Logo.SetFadeLevel(0f);
		}

		public override void UpdateGameObjects()
		{
			base.UpdateGameObjects();
			// The accumulator always updates with PENNY denomination.
			_creditAccumulatorFeature.Update(SlotMachineDenominations.PENNY, ShowAsCash, m_iBetPerLine);
			_sprite_GameTimer.Update();
		}

		public override void UpdateReelPlateLayer()
		{
			_sprite_BG_Bkg.Update();
			base.UpdateReelPlateLayer();
		}

		public override void RenderReelPlateLayer()
		{
			_sprite_BG_Bkg.Draw();
			base.RenderReelPlateLayer();
		}

		public override void UpdateSymbolOverlayLayer()
		{
			base.UpdateSymbolOverlayLayer();
			// Insta spins neither update nor draw the wild overlays, so sprites queued for them
			// stay idle.
			if (!bInstaSpinsEnabled)
			{
				int i = 0;

				for (; i < _sprites_RandomWild.Count; i++)
				{
					_sprites_RandomWild[i].Update();
				}
				i = 0;
				for (; i < _sprites_LockedWild.Count; i++)
				{
					_sprites_LockedWild[i].Update();
				}
				i = 0;
				for (; i < _sprites_LockedWildHit.Count; i++)
				{
					_sprites_LockedWildHit[i].Update();
				}
				_sprite_RandomWildAnimation.Update();
				_sprite_RandomWildFrameGlow.Update();
				_sprite_RandomWildAnimationHit.Update();
			}
		}

		public override void RenderSymbolOverlayLayer()
		{
			base.RenderSymbolOverlayLayer();
			if (!bInstaSpinsEnabled)
			{
				int i = 0;

				for (; i < _sprites_RandomWild.Count; i++)
				{
					_sprites_RandomWild[i].Draw();
				}
				i = 0;
				for (; i < _sprites_LockedWild.Count; i++)
				{
					_sprites_LockedWild[i].Draw();
				}
				i = 0;
				for (; i < _sprites_LockedWildHit.Count; i++)
				{
					_sprites_LockedWildHit[i].Draw();
				}
				_sprite_RandomWildAnimation.Draw();
				_sprite_RandomWildFrameGlow.Draw();
				_sprite_RandomWildAnimationHit.Draw();
			}
		}

		protected override void UpdateInfotext()
		{
			base.UpdateInfotext();
			_infoText_Base.Update();
		}

		public override void UpdateGameLogoAndInfoBanners()
		{
			_sprite_FreeGamesInPlay.Update();
		}

		public override void RenderGameLogoAndInfoBanners()
		{
			base.RenderGameLogoAndInfoBanners();
			_infoText_Base.Draw();
			_sprite_FreeGamesInPlay.Draw();
		}

		public override void UpdateGameOverlayLayer()
		{
			base.UpdateGameOverlayLayer();
			_sprite_FiveOfAKind.Update();
			_sprite_TenFreeGamesScreen.Update();
			_sprite_FiveFreeGamesScreen.Update();
			_sprite_TallyScreen.Update();
			_sprite_FSTallyFont.Update();
			_sprite_TouchToStart.Update();
			_pickemBonus.Update();
			_sprite_BonusWheel.Update();
			_bonusWheel.Update();
			_sprite_BonusWheelArrow.Update();
			_sprite_BonusWheelPressToStart.Update();
			_sprite_BonusWheelCredits.Update();
			_sprite_BonusWheelTallyFont.Update();
			for (int i = 0; i < _sprites_BonusWheelJackpot.Length; i++)
			{
				_sprites_BonusWheelJackpot[i].Update();
			}
			_sprite_Transition.Update();
		}

		public override void UpdatePaycharts()
		{
			base.UpdatePaycharts();
			_sprite_Logo.Update();
		}

		public override void RenderPaycharts()
		{
			base.RenderPaycharts();
			_sprite_Logo.Draw();
		}

		public override void RenderGameOverlay()
		{
			base.RenderGameOverlay();
			// In insta-spin mode no bonus overlay is drawn; the bonus state machines still run,
			// but skip their waits.
			if (!bInstaSpinsEnabled)
			{
				_sprite_FiveOfAKind.Draw();
				_sprite_TenFreeGamesScreen.Draw();
				_sprite_FiveFreeGamesScreen.Draw();
				_sprite_TallyScreen.Draw();
				_sprite_FSTallyFont.Draw();
				_sprite_TouchToStart.Draw();
				_pickemBonus.Draw();
				_bonusWheel.Draw();
				_sprite_BonusWheelArrow.Draw();
				_sprite_BonusWheelPressToStart.Draw();
				_sprite_BonusWheelCredits.Draw();
				_sprite_BonusWheelTallyFont.Draw();
				for (int i = 0; i < _sprites_BonusWheelJackpot.Length; i++)
				{
					_sprites_BonusWheelJackpot[i].Draw();
				}
				_sprite_Transition.Draw();
			}
		}

		public override void RenderBonusRound()
		{
			base.RenderBonusRound();
			RenderGameLayers();
		}

		protected override void InitCheatWindow()
		{
			base.InitCheatWindow();
			HydraReelSet hydraReelSet = pListReelSets.At(0);
			// Two cheat stop sets, each with 5 reels of one stop; both use reel set 0 and aim for
			// bonus symbol 10 on every reel.
			int[][][] cheatReelStops = HydraUtil.CreateActiveReelStops(2, 5);
			for (int i = 0; i < 5; i++)
			{
				// Stops come from reel set 0's strips, even for the second set.
				cheatReelStops[0][i][0] = hydraReelSet.GetReel(i).GetRandomReelStopForDesiredLandingSymbol(10);
				cheatReelStops[1][i][0] = hydraReelSet.GetReel(i).GetRandomReelStopForDesiredLandingSymbol(10);
			}
			pCheatWindow.ActivateFreeSpinCheat(cheatReelStops);
			// Toggle cheats start inactive; their button indexes are kept so CheatRefreshButtons
			// can relabel them.
			pCheatWindow.AddCustomCheat("Random Wild: Inactive", CheatRandomWildFeature, false);
			_iCheatRandomWildButtonId = pCheatWindow.GetLastCustomButtonIndex();
			pCheatWindow.AddCustomCheat("Bonus Wheel: Inactive", CheatBonusWheelStop, false);
			_iCheatBonusWheelButtonId = pCheatWindow.GetLastCustomButtonIndex();
			pCheatWindow.AddCustomCheat("Find Pick Bonus", CheatFindPickBonus, true);
			pCheatWindow.AddCustomCheat("Kill FS", CheatKillFS, true);
			pCheatWindow.AddCustomCheat("Kill Bankroll", CheatKillBankRoll, false);
			// The pickem cheat panel offers one button per prize type in _sCheatPickPrizeTexts,
			// plus set and clear.
			_iCheatPickemScript = new List<int>();
			pCheatWindow.AddPickemCheatWindow();
			for (int j = 0; j < 5; j++)
			{
				pCheatWindow.AddPickemCheatButton(_sCheatPickPrizeTexts[j], CheatAddPick, 0, false);
			}
			pCheatWindow.AddPickemCheatButton("Set Prize List", CheatSetPickScript, 0, true);
			pCheatWindow.AddPickemCheatButton("Clear Prize List", CheatClearPickScript, 0, true);
			pCheatWindow.AddPickemPickedText("Pickem: Inactive");
			pCheatWindow.AddPickemPickedText(" ");
			// Labels the toggle buttons from the current cheat state.
			CheatRefreshButtons();
		}

		private void CheatRandomWildFeature(ButtonEvent e)
		{
			_bCheatRandomWildFeature = !_bCheatRandomWildFeature;
			CheatRefreshButtons();
		}

		private void CheatBonusWheelStop(ButtonEvent e)
		{
			// Each press moves to the next wedge; after 7 it wraps to -1 (off).
			_iCheatBonusWheelStop++;
			if (_iCheatBonusWheelStop >= 8)
			{
				_iCheatBonusWheelStop = -1;
			}
			CheatRefreshButtons();
		}

		private void CheatFindPickBonus(ButtonEvent e)
		{
			// Forces the next landing to show pick symbol 11 on every reel of the current reel
			// set.
			HydraReelSet hydraReelSet = pListReelSets.At(GetAppropriateReelSetId());
			int[][] cheatReelStops = new int[5][];
			for (int i = 0; i < 5; i++)
			{
				cheatReelStops[i] = new int[1];
				cheatReelStops[i][0] = hydraReelSet.GetReel(i).GetRandomReelStopForDesiredLandingSymbol(11);
				hydraReelSet.GetReel(i).SetReelPosition(cheatReelStops[i][0]);
			}
			// Positions are set directly and also registered as cheat stops for the reel set.
			hydraReelSet.CheatAllReels(cheatReelStops);
			hydraReelSet.SetReelsToCheat();
		}

		private void CheatKillFS(ButtonEvent e)
		{
			// Only shortens a session with more than one spin left, so the current spin becomes
			// the last.
			if (IsDoingFreeSpins && m_iNumberOfFreeSpins > 1)
			{
				SetNumberOfFreeSpins(1);
			}
		}

		private void CheatKillBankRoll(ButtonEvent e)
		{
			// Sets credits to exactly the largest total bet.
			m_iCredits = GetMaxTotalBetAmount(true);
		}

		private void CheatAddPick(ButtonEvent e)
		{
			// Event IDs of the pickem cheat buttons index _sCheatPickPrizeTexts.
			if (CheatIsOkayToAddPick(e.eventID))
			{
				_iCheatPickemScript.Add(e.eventID);
				pCheatWindow.AddPickemPickedText(_sCheatPickPrizeTexts[e.eventID]);
			}
		}

		private bool CheatIsOkayToAddPick(int prizeType)
		{
			// No more picks than there are pickem buttons.
			if (_iCheatPickemScript.Count >= _pickemInfo.GetNumberOfButtons())
			{
				return false;
			}
			// Prize types 1–3 are mutually exclusive: once any one is in the script, none of 1–3
			// can be added.
			if (prizeType >= 1 && prizeType <= 3 && (_iCheatPickemScript.IndexOf(1) >= 0 || _iCheatPickemScript.IndexOf(2) >= 0 || _iCheatPickemScript.IndexOf(3) >= 0))
			{
				return false;
			}
			// Type 0 may appear at most once; type 4 has no limit.
			if (prizeType == 0 && _iCheatPickemScript.IndexOf(0) >= 0)
			{
				return false;
			}
			return true;
		}

		private void CheatSetPickScript(ButtonEvent e)
		{
			// Fills the rest of the script: one 0 if missing, one 1 if none of 1–3, then 4s. An
			// empty script with 5 buttons becomes 0, 1, 4, 4, 4.
			while (_iCheatPickemScript.Count < _pickemInfo.GetNumberOfButtons())
			{
				if (_iCheatPickemScript.IndexOf(0) < 0)
				{
					_iCheatPickemScript.Add(0);
				}
				else if (_iCheatPickemScript.IndexOf(1) < 0 && _iCheatPickemScript.IndexOf(2) < 0 && _iCheatPickemScript.IndexOf(3) < 0)
				{
					_iCheatPickemScript.Add(1);
				}
				else
				{
					_iCheatPickemScript.Add(4);
				}
			}
			(_pickemMediaController as WildFlashMediaController).SetPickemCheats(_iCheatPickemScript);
			// The local script and the panel text are reset after the hand-off.
			_iCheatPickemScript.Clear();
			pCheatWindow.ResetTextOnWindow(0);
			pCheatWindow.AddPickemPickedText("Pickem: Active");
			pCheatWindow.AddPickemPickedText(" ");
		}

		private void CheatClearPickScript(ButtonEvent e)
		{
			(_pickemMediaController as WildFlashMediaController).ClearPickemCheats();
			_iCheatPickemScript.Clear();
			pCheatWindow.ResetTextOnWindow(0);
			pCheatWindow.AddPickemPickedText("Pickem: Inactive");
			pCheatWindow.AddPickemPickedText(" ");
		}

		private void CheatRefreshButtons()
		{
			if (_bCheatRandomWildFeature)
			{
				pCheatWindow.SetCheatText(_iCheatRandomWildButtonId, "Random Wild: Active");
				pCheatWindow.SetCheatTextColor(_iCheatRandomWildButtonId, true);
			}
			else
			{
				pCheatWindow.SetCheatText(_iCheatRandomWildButtonId, "Random Wild: Inactive");
				pCheatWindow.SetCheatTextColor(_iCheatRandomWildButtonId, false);
			}
			// -1 means no forced wedge; the early return skips the wedge label.
			if (_iCheatBonusWheelStop == -1)
			{
				pCheatWindow.SetCheatText(_iCheatBonusWheelButtonId, "Bonus Wheel: Inactive");
				pCheatWindow.SetCheatTextColor(_iCheatBonusWheelButtonId, false);
				return;
			}
			// Labels indexed by wedge ID; wedges 0, 3 and 5 are the ones UpdatePickemBonus maps to
			// jackpots 2, 1 and 0.
			string[] wedgeLabels = new string[8] { "mega", "credits1", "credits2", "maxi", "credits3", "mini", "credits4", "credits5" };
			pCheatWindow.SetCheatText(_iCheatBonusWheelButtonId, "Bonus Wheel: " + wedgeLabels[_iCheatBonusWheelStop]);
			pCheatWindow.SetCheatTextColor(_iCheatBonusWheelButtonId, true);
		}

		private int GetAppropriateReelSetId()
		{
			// Reel set 1 during free spins, else reel set 0.
			return IsDoingFreeSpins ? 1 : 0;
		}

		private bool HasFiveOfAKind()
		{
			HydraReelSet hydraReelSet = pListReelSets.At(GetAppropriateReelSetId());
			// Evaluates lines on the current reel set; any line with more than 4 matching symbols,
			// i.e. all 5 reels, counts.
			PhantomArrayList<WinningLineInfo> dummyPaylines = hydraReelSet.GetDummyPaylines(GetTotalBetAmount(false), m_iBetPerLine, IsDoingFreeSpins);
			if (dummyPaylines.Size() > 0)
			{
				for (int i = 0; i < dummyPaylines.Size(); i++)
				{
					WinningLineInfo winningLineInfo = dummyPaylines.At(i);
					if (winningLineInfo.winningSymbolCount > 4)
					{
						return true;
					}
				}
			}
			return false;
		}

		private void AddFiveOfAKindBonusToQueue(PhantomArrayList<BonusInformation> theQueue)
		{
			BonusInformation bonusInformation = new BonusInformation();
			bonusInformation.bHideHUDItems = false;
			bonusInformation.bNeedsToShowPaylineInfo = false;
			bonusInformation.bNeedToShowTriggeredText = false;
			bonusInformation.eTaskType = BonusRoundTasks.BONUS;
			bonusInformation.iUniqueID = 0;
			// Insta spins use zero display times.
			bonusInformation.fTimeToShowTriggered = (bInstaSpinsEnabled ? 0f : 10f);
			bonusInformation.fTimeToTransitionOutOf = (bInstaSpinsEnabled ? 0f : 10f);
			bonusInformation.m_bUsePayoutTaskQueue = false;
			bonusInformation.line.winningLineType = WinningLineTypes.SPECIFIC_SYMBOLS;
			AddBonusToQueue(bonusInformation, theQueue);
		}

		private void InitFiveOfAKindBonus()
		{
			if (!bInstaSpinsEnabled)
			{
				float phantomGetTimeMS = PhantomUtil.PhantomGetTimeMS();
				// The timer is held for the full celebration animation before
				// UpdateFiveOfAKindBonus ends it.
				float animationDuration = _sprite_FiveOfAKind.GetAEComp().GetAnimationDuration(-1, -1);
				_sprite_FiveOfAKind.QueueFade(phantomGetTimeMS);
				_sprite_FiveOfAKind.QueueStartAnimation(phantomGetTimeMS);
				// With insta spins nothing is queued, so the update finishes on its first frame.
				_sprite_GameTimer.QueueDummyAction(PhantomUtil.PhantomGetTimeMS(), animationDuration);
				_assetmap_WildFlash.sample_WF_5aK.Play();
			}
		}

		private void UpdateFiveOfAKindBonus()
		{
			// Fades the celebration out once the timer empties, then ends the bonus round.
			if (_sprite_GameTimer.ActionsComplete())
			{
				if (!bInstaSpinsEnabled)
				{
					float phantomGetTimeMS = PhantomUtil.PhantomGetTimeMS();
					_sprite_FiveOfAKind.QueueStopAnimation(phantomGetTimeMS);
					_sprite_FiveOfAKind.QueueFade(phantomGetTimeMS, 1f, 0f);
				}
				CheckPayoutStatus();
			}
		}

		private void HandleBonusHit(int reelSetId, int reelId)
		{
			HydraReelSet hydraReelSet = pListReelSets.At(reelSetId);
			// Visible rows are numbered from 1.
			for (int i = 1; i < hydraReelSet.GetNumberOfVisibleRowsForReel(reelId) + 1; i++)
			{
				HydraSymbol hydraSymbolImage = hydraReelSet.GetHydraSymbolImage(reelId, i);
				// A bonus symbol counts only if every earlier reel counted one: the count must
				// equal the reel index. Hits on reels 0, 1, 2 give 3; a miss on reel 1 means later
				// hits never count. Extra hits on the same reel are ignored.
				if (hydraSymbolImage.IsBonusSymbol() && _iBonusSymbolCount == reelId)
				{
					// Anticipation sounds exist only for the reel indexes the sample array covers.
					if (reelId < _assetmap_WildFlash.samples_Anticipation.Length)
					{
						_assetmap_WildFlash.samples_Anticipation[reelId].Play();
					}
					_iBonusSymbolCount++;
				}
			}
		}

		private void HandlePickBonusHit(int reelId)
		{
			HydraReelSet hydraReelSet = pListReelSets.At(0);
			for (int i = 1; i < hydraReelSet.GetNumberOfVisibleRowsForReel(reelId) + 1; i++)
			{
				HydraSymbol hydraSymbolImage = hydraReelSet.GetHydraSymbolImage(reelId, i);
				// A pick hit counts only when the running count equals the reel index divided by
				// two. Reels 0, 2 and 4 give 1, 2 and 3. A second hit on reel 1 after reel 0 is
				// ignored, since 1 / 2 = 0 ≠ 1.
				if (hydraSymbolImage.GetIndex() != 11 || _iPickBonusSymbolCount != reelId / 2)
				{
					continue;
				}
				_iPickBonusSymbolCount++;
				// Pick anticipation sounds play on the hits counted at reels 2 and 4.
				if (reelId == 2)
				{
					_assetmap_WildFlash.sample_WF_Pick_Ant1.Play();
				}
				else if (reelId == 4)
				{
					_assetmap_WildFlash.sample_WF_Pick_Ant3.Play();
				}
			}
		}

		private void HandleLockedWildHit(int reelId)
		{
			HydraReelSet reelSet = GetReelSet(1);
			bool anyWildLocked = false;
			for (int i = 1; i < reelSet.GetNumberOfVisibleRowsForReel(reelId) + 1; i++)
			{
				HydraSymbol hydraSymbolImage = reelSet.GetHydraSymbolImage(reelId, i);
				// Only wilds not locked yet animate here; insta spins skip the animation
				// altogether.
				if (hydraSymbolImage.GetIndex() != 0 || IsLockedWildPositionAlready(hydraSymbolImage.SymbolPosition) || bInstaSpinsEnabled)
				{
					continue;
				}
				float phantomGetTimeMS = PhantomUtil.PhantomGetTimeMS();
				float animationDuration = _assetmap_WildFlash.aeComp_FSWildLock.GetAnimationDuration(-1, -1);
				PhantomPoint symbolMidPosition = reelSet.GetSymbolMidPosition(reelId, i);
				PhantomSprite item = PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetmap_WildFlash.aeComp_FSWildLock.Clone() as AnimatingAEComposition, symbolMidPosition);
				// The lock animation starts 370 ms after landing, runs its full length, then fades
				// out.
				item.QueueFade(phantomGetTimeMS + 370f);
				item.QueueStartAnimation(phantomGetTimeMS + 370f);
				item.QueueFade(phantomGetTimeMS + 370f + animationDuration, 1f, 0f);
				_sprites_LockedWildHit.Add(item);
				_assetmap_WildFlash.sample_WF_LockingWild_01.Play();
				anyWildLocked = true;
			}
			// After the last reel, end of spin is delayed until the last lock animation ends, so
			// PostSpinCleanup runs after it.
			if (reelId == 4 && anyWildLocked)
			{
				DelayEndOfSpin = PhantomUtil.PhantomGetTimeMS() + 370f + _assetmap_WildFlash.aeComp_FSWildLock.GetAnimationDuration(-1, -1);
			}
		}

		private void AddFSTransInToQueue(PhantomArrayList<BonusInformation> theQueue)
		{
			BonusInformation bonusInformation = new BonusInformation();
			bonusInformation.bHideHUDItems = false;
			bonusInformation.bNeedsToShowPaylineInfo = false;
			bonusInformation.bNeedToShowTriggeredText = false;
			bonusInformation.eTaskType = BonusRoundTasks.BONUS;
			// These IDs are the ones InitBonus and UpdateBonus dispatch on.
			bonusInformation.iUniqueID = 1;
			bonusInformation.fTimeToShowTriggered = 0f;
			bonusInformation.fTimeToTransitionOutOf = 0f;
			AddBonusToQueue(bonusInformation, theQueue);
		}

		private void AddFSTransOutToQueue(PhantomArrayList<BonusInformation> theQueue)
		{
			BonusInformation bonusInformation = new BonusInformation();
			bonusInformation.bHideHUDItems = false;
			bonusInformation.bNeedsToShowPaylineInfo = false;
			bonusInformation.bNeedToShowTriggeredText = false;
			bonusInformation.eTaskType = BonusRoundTasks.BONUS;
			bonusInformation.iUniqueID = 3;
			bonusInformation.fTimeToShowTriggered = 0f;
			bonusInformation.fTimeToTransitionOutOf = 0f;
			bonusInformation.m_bUsePayoutTaskQueue = false;
			bonusInformation.line.winningLineType = WinningLineTypes.SPECIFIC_SYMBOLS;
			AddBonusToQueue(bonusInformation, theQueue);
		}

		private void AddFreeSpinsBonusToQueue(PhantomArrayList<BonusInformation> theQueue)
		{
			BonusInformation bonusInformation = new BonusInformation();
			bonusInformation.bHideHUDItems = false;
			bonusInformation.bNeedsToShowPaylineInfo = true;
			bonusInformation.bNeedToShowTriggeredText = true;
			bonusInformation.eTaskType = BonusRoundTasks.FREE_SPINS;
			// ID 2 has no case in InitBonus; the free-spin task type drives the spins.
			bonusInformation.iUniqueID = 2;
			bonusInformation.fTimeToShowTriggered = 0f;
			bonusInformation.fTimeToTransitionOutOf = 0f;
			bonusInformation.m_bUsePayoutTaskQueue = true;
			// The initial spin count depends on how many consecutive bonus symbols landed.
			bonusInformation.iFreeSpinCount = (mathModel as WildFlashMathModel).GetNumberOfInitialFreeSpins(_iBonusSymbolCount);
			bonusInformation.line.winningLineType = WinningLineTypes.SPECIFIC_SYMBOLS;
			AddBonusToQueue(bonusInformation, theQueue);
		}

		private void AddRetriggerBonusToQueue(PhantomArrayList<BonusInformation> theQueue)
		{
			BonusInformation bonusInformation = new BonusInformation();
			bonusInformation.bHideHUDItems = false;
			bonusInformation.bNeedsToShowPaylineInfo = false;
			bonusInformation.bNeedToShowTriggeredText = false;
			bonusInformation.eTaskType = BonusRoundTasks.BONUS;
			bonusInformation.iUniqueID = 5;
			bonusInformation.fTimeToShowTriggered = 0f;
			bonusInformation.fTimeToTransitionOutOf = 0f;
			AddBonusToQueue(bonusInformation, theQueue);
		}

		private void AddPickemBonusToQueue(PhantomArrayList<BonusInformation> theQueue)
		{
			BonusInformation bonusInformation = new BonusInformation();
			bonusInformation.bHideHUDItems = false;
			bonusInformation.bNeedsToShowPaylineInfo = false;
			bonusInformation.bNeedToShowTriggeredText = false;
			bonusInformation.eTaskType = BonusRoundTasks.BONUS;
			bonusInformation.iUniqueID = 4;
			bonusInformation.fTimeToShowTriggered = 0f;
			bonusInformation.fTimeToTransitionOutOf = 0f;
			AddBonusToQueue(bonusInformation, theQueue);
		}

		private void InitFSTransIn()
		{
			float phantomGetTimeMS = PhantomUtil.PhantomGetTimeMS();
			// The scatter pay is added to the free-spin offset, so the final free-spin total
			// includes it.
			long triggerPay = GetBaseGameScatterBonusPay();
			iFreeSpinWinOffset += triggerPay;
			string dashText = "Trigger Pay " + HydraUtil.GetFormattedNumberStringFromPennies(triggerPay, true, m_iBetPerLine >= 100L, false, 1, ShowAsCash);
			SlotEventDispatcher.Broadcast(new SlotEventSetDashText(dashText));
			if (!bInstaSpinsEnabled)
			{
				_sprite_GameTimer.QueuePlaySound(phantomGetTimeMS, _assetmap_WildFlash.sample_AlarmBell);
				// The timer holds until 800 ms before the bell sample ends.
				float bellWait = _assetmap_WildFlash.sample_AlarmBell.GetSampleLength() - 800f;
				_sprite_GameTimer.QueueDummyAction(phantomGetTimeMS, bellWait);
			}
			// The substate is reset here because UpdateFSTransIn starts from case 0.
			_iBonusSubstate = 0;
		}

		private void UpdateFSTransIn()
		{
			// Each call first waits for the timer, so every step below runs after the wait the
			// previous step queued. With insta spins nothing is queued, so one step runs per
			// frame.
			if (!_sprite_GameTimer.ActionsComplete())
			{
				return;
			}
			float phantomGetTimeMS = PhantomUtil.PhantomGetTimeMS();
			switch (_iBonusSubstate)
			{
			// Step 0 starts the wipe and waits for half of it.
			case 0:
			{
				if (!bInstaSpinsEnabled)
				{
					float animationDuration = _sprite_Transition.GetAEComp().GetAnimationDuration(-1, -1);
					_sprite_Transition.QueueFade(phantomGetTimeMS);
					_sprite_Transition.QueueStartAnimation(phantomGetTimeMS);
					_sprite_GameTimer.QueuePlaySound(phantomGetTimeMS, _assetmap_WildFlash.sample_WF_FG_IntroTransition_01);
					_sprite_GameTimer.QueueDummyAction(phantomGetTimeMS, animationDuration / 2f);
				}
				_iBonusSubstate = 1;
				break;
			}
			// At mid-wipe the free-games screen and in-play banner fade in and the info text is
			// hidden.
			case 1:
				if (!bInstaSpinsEnabled)
				{
					_sprite_TenFreeGamesScreen.QueueFade(phantomGetTimeMS);
					_infoText_Base.SetEnabled(false);
					_sprite_FreeGamesInPlay.QueueFade(phantomGetTimeMS);
					float animationDuration = _sprite_Transition.GetAEComp().GetAnimationDuration(-1, -1) / 2f;
					_sprite_GameTimer.QueueDummyAction(phantomGetTimeMS, animationDuration);
				}
				_iBonusSubstate = 2;
				break;
			// The free-games screen stays for 3000 ms.
			case 2:
				if (!bInstaSpinsEnabled)
				{
					float animationDuration = 3000f;
					_sprite_GameTimer.QueueDummyAction(phantomGetTimeMS, animationDuration);
				}
				_iBonusSubstate = 3;
				break;
			// The wipe plays again, covering the switch in step 4.
			case 3:
				if (!bInstaSpinsEnabled)
				{
					float animationDuration = _sprite_Transition.GetAEComp().GetAnimationDuration(-1, -1);
					_sprite_Transition.QueueStartAnimation(phantomGetTimeMS);
					_sprite_GameTimer.QueueDummyAction(phantomGetTimeMS, animationDuration / 2f);
				}
				_iBonusSubstate = 4;
				break;
			// Runs even with insta spins so the game state switches: plates cross-fade, set 0 is
			// disabled and set 1 is randomized and enabled.
			case 4:
			{
				_sprite_TenFreeGamesScreen.QueueFade(phantomGetTimeMS, 1f, 0f);
				spriteReelPlate.QueueFade(phantomGetTimeMS, 1f, 0f);
				spriteFreeSpinReelPlate.QueueFade(phantomGetTimeMS, 0f, 1f);
				// Set 0 must be disabled before set 1 is enabled so that only one set broadcasts
				// lines.
				ToggleReelSet(0, false);
				GetReelSet(1).RandomizeReels();
				ToggleReelSet(1, true);
				if (!bInstaSpinsEnabled)
				{
					float animationDuration = _sprite_Transition.GetAEComp().GetAnimationDuration(-1, -1) / 2f;
					_sprite_TouchToStart.QueueFade(phantomGetTimeMS + animationDuration, 0f, 1f, 500f);
					_sprite_TouchToStart.QueueStartAnimation(phantomGetTimeMS + animationDuration + 500f);
					_sprite_GameTimer.QueuePlaySound(phantomGetTimeMS + animationDuration, _assetmap_WildFlash.sample_WF_Wait_01, true);
					_sprite_GameTimer.QueueDummyAction(phantomGetTimeMS, animationDuration);
				}
				_iBonusSubstate = 5;
				break;
			}
			// Waits for a release of the mouse button or touch; insta spins skip the wait.
			case 5:
				if (PhantomUtil.IsMouseButtonUp() || bInstaSpinsEnabled)
				{
					_iBonusSubstate = 6;
				}
				break;
			// Stops the prompt and wait loop, starts the free-spin music and hands control back
			// through CheckPayoutStatus.
			case 6:
				if (!bInstaSpinsEnabled)
				{
					_sprite_TouchToStart.ClearActionsQueue();
					_sprite_TouchToStart.QueueStopAnimation(phantomGetTimeMS);
					_sprite_TouchToStart.QueueFade(phantomGetTimeMS, 1f, 0f, 500f);
					_sprite_GameTimer.QueueFadeOutSound(phantomGetTimeMS, 500f, _assetmap_WildFlash.sample_WF_Wait_01, false);
					pSlotCelebrationManager.StartFreeSpinMusic();
				}
				// This ends the intro round; the queued free-spins bonus runs next.
				CheckPayoutStatus();
				break;
			}
		}

		private void InitFSTransOut()
		{
			float phantomGetTimeMS = PhantomUtil.PhantomGetTimeMS();
			float animationDuration = _sprite_Transition.GetAEComp().GetAnimationDuration(-1, -1);
			_sprite_Transition.QueueFade(phantomGetTimeMS);
			_sprite_Transition.QueueStartAnimation(phantomGetTimeMS);
			pSlotCelebrationManager.StopFreeSpinMusic(250f);
			// The outro starts the wipe and halves the remaining time before the tally screen
			// appears.
			EndPaylineCycling();
			if (!bInstaSpinsEnabled)
			{
				_sprite_GameTimer.QueuePlaySound(phantomGetTimeMS, _assetmap_WildFlash.sample_WF_FG_OutroTransition_02);
				_sprite_TallyScreen.QueueFade(phantomGetTimeMS + animationDuration / 2f);
				_sprite_GameTimer.QueueDummyAction(phantomGetTimeMS, animationDuration);
			}
			_iBonusSubstate = 0;
			// Locked wilds are dropped here, ending their persistence for this session.
			_sprites_LockedWild.Clear();
			_lockedWildSymbolPositions.Clear();
		}

		private void UpdateFSTransOut()
		{
			if (!_sprite_GameTimer.ActionsComplete())
			{
				return;
			}
			float phantomGetTimeMS = PhantomUtil.PhantomGetTimeMS();
			switch (_iBonusSubstate)
			{
			case 0:
			{
				// Tally shown is free-spin winnings plus the trigger-pay offset.
				long tallyAmount = m_i64FreeSpinWinAmount + iFreeSpinWinOffset;
				float animationDuration = 4000f;
				// The count-up takes 3000 ms of a 4000 ms hold, leaving 1000 ms showing the final
				// amount.
				float countUpDuration = animationDuration - 1000f;
				if (!bInstaSpinsEnabled)
				{
					_sprite_FSTallyFont.QueueFade(phantomGetTimeMS);
					_creditAccumulatorFeature.SetSprite(_sprite_FSTallyFont);
					_creditAccumulatorFeature.Add(tallyAmount, countUpDuration, phantomGetTimeMS);
					_sprite_GameTimer.QueuePlaySound(phantomGetTimeMS, _assetmap_WildFlash.sample_WF_CreditRackSync_01, true);
					_sprite_GameTimer.QueueStopSound(phantomGetTimeMS + countUpDuration, _assetmap_WildFlash.sample_WF_CreditRackSync_01);
					_sprite_GameTimer.QueueDummyAction(phantomGetTimeMS, animationDuration);
				}
				_iBonusSubstate = 1;
				break;
			}
			case 1:
				if (!bInstaSpinsEnabled)
				{
					float animationDuration = _sprite_Transition.GetAEComp().GetAnimationDuration(-1, -1) / 2f;
					_sprite_Transition.QueueStartAnimation(phantomGetTimeMS);
					_sprite_GameTimer.QueueDummyAction(phantomGetTimeMS, animationDuration);
				}
				_iBonusSubstate = 2;
				break;
			// Runs even with insta spins: resets the tally, cross-fades the plates back and
			// re-enables reel set 0 before disabling set 1.
			case 2:
			{
				float animationDuration = _sprite_Transition.GetAEComp().GetAnimationDuration(-1, -1) / 2f;
				_sprite_FSTallyFont.QueueFade(phantomGetTimeMS, 1f, 0f);
				_creditAccumulatorFeature.Reset();
				_sprite_TallyScreen.QueueFade(phantomGetTimeMS, 1f, 0f);
				spriteReelPlate.QueueFade(phantomGetTimeMS, 0f, 1f);
				spriteFreeSpinReelPlate.QueueFade(phantomGetTimeMS, 1f, 0f);
				// The order here is the reverse of the intro's step 4.
				ToggleReelSet(0, true);
				ToggleReelSet(1, false);
				_infoText_Base.SetEnabled(true);
				_sprite_FreeGamesInPlay.QueueFade(phantomGetTimeMS, 1f, 0f);
				if (!bInstaSpinsEnabled)
				{
					_sprite_GameTimer.QueueDummyAction(phantomGetTimeMS, animationDuration);
				}
				_iBonusSubstate = 3;
				break;
			}
			// Fades the wipe and ends the round.
			case 3:
				_sprite_Transition.QueueFade(phantomGetTimeMS, 1f, 0f);
				CheckPayoutStatus();
				break;
			}
		}

		private long GetBaseGameScatterBonusPay()
		{
			// Pay row of symbol 10, entry at index 2, times the total bet.
			return (mathModel as WildFlashMathModel).GetHydraSymbolPayArray()[10][2] * GetTotalBetAmount(true);
		}

		private void SetTriggerSymbolsOnPayline(int reelSetId, WinningLineInfo line, int symbolId)
		{
			PhantomArrayList<HydraSymbol> phantomArrayList = new PhantomArrayList<HydraSymbol>();
			List<HydraSymbol> symbolsOnReelSet = GetSymbolsOnReelSet(reelSetId, symbolId);
			// Fixed colour for the trigger box.
			line.payboxColor = new PhantomColor(0.98f, 0f, 0.482f, 1f);
			line.AddWinningSymbol(symbolId);
			for (int i = 0; i < symbolsOnReelSet.Count; i++)
			{
				HydraSymbol hydraSymbol = symbolsOnReelSet[i];
				line.AddSymbolOfInterest(hydraSymbol.SymbolPosition.reel, hydraSymbol.SymbolPosition.row);
				phantomArrayList.Add(hydraSymbol);
			}
			line.SetSymbolsInPayline(phantomArrayList);
			// The line's symbol count is the number of matching visible symbols, not a payline
			// length.
			line.winningSymbolCount = phantomArrayList.Size();
		}

		private List<HydraSymbol> GetSymbolsOnReelSet(int reelSetId, int symbolId)
		{
			List<HydraSymbol> matchingSymbols = new List<HydraSymbol>();
			HydraReelSet reelSet = GetReelSet(reelSetId);
			// Fixed 5 reels × rows 1–3, matching the 3 visible rows each reel is built with.
			for (int i = 0; i < 5; i++)
			{
				for (int j = 1; j <= 3; j++)
				{
					HydraSymbol hydraSymbolImage = reelSet.GetHydraSymbolImage(i, j);
					if (hydraSymbolImage.GetIndex() == symbolId)
					{
						matchingSymbols.Add(hydraSymbolImage);
					}
				}
			}
			return matchingSymbols;
		}

		protected float InfoTextTransIn(PhantomSprite pSprite, float fStartTime, int iIndex)
		{
			float animationDuration = pSprite.GetAEComp().GetAnimationDuration(-1, -1);
			// Fades in over 250 ms and starts the animation at 1000 ms.
			pSprite.QueueFade(fStartTime, 0f, 1f, 250f);
			pSprite.QueueStartAnimation(fStartTime + 1000f);
			// The return value is the time the entry occupies: 1250 ms plus the animation, e.g. a
			// 3000 ms animation gives 4250.
			return 1250f + animationDuration;
		}

		protected float InfoTextTransOut(PhantomSprite pSprite, float fStartTime, int iIndex)
		{
			// Fades out over 250 ms and stops the animation when the fade ends; the returned 250
			// is the time this takes.
			pSprite.QueueFade(fStartTime, 1f, 0f, 250f);
			pSprite.QueueStopAnimation(fStartTime + 250f);
			return 250f;
		}

		private void InitPickemBonus()
		{
			(_pickemMediaController as WildFlashMediaController).SetBetInfo(GetTotalBetAmount(true), m_iBetPerLine);
			// Bet info is passed to the media controller before the bonus resets.
			_pickemBonus.ResetState();
			_iBonusSubstate = 0;
		}

		private void UpdatePickemBonus()
		{
			// The pick bonus updates every frame, even while the timer holds the substates.
			_pickemBonus.UpdateBonus();
			if (!_sprite_GameTimer.ActionsComplete())
			{
				return;
			}
			float waitDuration;
			float phantomGetTimeMS = PhantomUtil.PhantomGetTimeMS();
			switch (_iBonusSubstate)
			{
			// When picks finish, go to the wheel if the media controller flagged it, otherwise
			// straight to payout (step 9).
			case 0:
				if (_pickemBonus.IsFinished())
				{
					if ((_pickemMediaController as WildFlashMediaController).bBonusWheelTriggered)
					{
						_iBonusSubstate = 1;
					}
					else
					{
						_iBonusSubstate = 9;
					}
				}
				break;
			// Re-enables every wedge's prize layer, undoing the one hidden in step 6 of a previous
			// wheel.
			case 1:
			{
				for (int j = 0; j < _iWheelPrizeLayers.Length; j++)
				{
					_sprite_BonusWheel.GetAEComp().SetLayerDisabled(_iWheelPrizeLayers[j], false);
				}
				if (!bInstaSpinsEnabled)
				{
					_sprite_GameTimer.QueuePlaySound(phantomGetTimeMS, _assetmap_WildFlash.sample_WF_WheelRises_01);
					float wheelRiseDelay = 400f;
					_sprite_BonusWheel.QueueFade(phantomGetTimeMS + wheelRiseDelay);
					_sprite_BonusWheel.QueueScale(phantomGetTimeMS + wheelRiseDelay, 0f, 1.2f, 300f);
					_sprite_BonusWheel.QueueScale(phantomGetTimeMS + wheelRiseDelay + 300f, 1.2f, 1f, 100f);
					_sprite_BonusWheelArrow.QueueFade(phantomGetTimeMS + wheelRiseDelay);
					_sprite_BonusWheelArrow.QueueStartAnimation(phantomGetTimeMS + wheelRiseDelay);
				}
				_iBonusSubstate = 2;
				if (!bInstaSpinsEnabled)
				{
					_sprite_GameTimer.QueueDummyAction(phantomGetTimeMS, 1350f);
				}
				break;
			}
			// Shows the prompt once the 1350 ms rise ends.
			case 2:
				_sprite_BonusWheelPressToStart.QueueFade(phantomGetTimeMS);
				_sprite_BonusWheelPressToStart.QueueStartAnimation(phantomGetTimeMS);
				_iBonusSubstate = 3;
				break;
			// Waits for a tap; insta spins skip it.
			case 3:
				if (PhantomUtil.IsMouseButtonUp() || bInstaSpinsEnabled)
				{
					_iBonusSubstate = 4;
				}
				break;
			// The math model picks the wedge, using the cheat wedge when set (≥ 0).
			case 4:
				_sprite_BonusWheelPressToStart.QueueFade(phantomGetTimeMS, 1f, 0f, 500f);
				// The stop is kept for steps 6 and 9.
				_iBonusWheelStop = (mathModel as WildFlashMathModel).GetNextWheelStop(_iCheatBonusWheelStop);
				_bonusWheel.SpinToWedgeID(_iBonusWheelStop, true);
				if (!bInstaSpinsEnabled)
				{
					// Wedges 3, 5 and 0 have their own spin sounds; all others share one.
					if (_iBonusWheelStop == 3)
					{
						_sprite_GameTimer.QueuePlaySound(phantomGetTimeMS, _assetmap_WildFlash.sample_WF_WheelSpin_Maxi);
					}
					else if (_iBonusWheelStop == 5)
					{
						_sprite_GameTimer.QueuePlaySound(phantomGetTimeMS, _assetmap_WildFlash.sample_WF_WheelSpin_Mini);
					}
					else if (_iBonusWheelStop == 0)
					{
						_sprite_GameTimer.QueuePlaySound(phantomGetTimeMS, _assetmap_WildFlash.sample_WF_WheelSpin_Mega);
					}
					else
					{
						_sprite_GameTimer.QueuePlaySound(phantomGetTimeMS, _assetmap_WildFlash.sample_WF_WheelSpin_02);
					}
				}
				_iBonusSubstate = 5;
				break;
			// Steps on when the wheel stops, then holds 500 ms.
			case 5:
				if (_bonusWheel.IsStopped())
				{
					_iBonusSubstate = 6;
					if (!bInstaSpinsEnabled)
					{
						_sprite_GameTimer.QueueDummyAction(phantomGetTimeMS, 500f);
					}
				}
				break;
			// Hides the landed wedge's prize layer and decides jackpot or credits.
			case 6:
			{
				// The prize layer is looked up through _iWheelPrizeLayers.
				_sprite_BonusWheel.GetAEComp().SetLayerDisabled(_iWheelPrizeLayers[_iBonusWheelStop], true);
				_iBonusJackpotId = -1;
				// Wedge 3 maps to jackpot 1, wedge 5 to jackpot 0 and wedge 0 to jackpot 2; the
				// other wedges pay credits.
				if (_iBonusWheelStop == 3)
				{
					_iBonusJackpotId = 1;
				}
				else if (_iBonusWheelStop == 5)
				{
					_iBonusJackpotId = 0;
				}
				else if (_iBonusWheelStop == 0)
				{
					_iBonusJackpotId = 2;
				}
				if (_iBonusJackpotId != -1)
				{
					_sprites_BonusWheelJackpot[_iBonusJackpotId].QueueFade(phantomGetTimeMS);
					_sprites_BonusWheelJackpot[_iBonusJackpotId].QueueStartAnimation(phantomGetTimeMS);
					waitDuration = 3500f;
				}
				else
				{
					// The credit prize is the wedge prize times the total bet.
					long wheelPrize = (mathModel as WildFlashMathModel).GetPrizeForWheelStop(_iBonusWheelStop) * GetTotalBetAmount(true);
					if (bInstaSpinsEnabled)
					{
						SlotEventDispatcher.Broadcast(new SlotEventBonusEnded(wheelPrize, m_eCurrentDenomination, bDreamWorld, false, 100));
					}
					_sprite_BonusWheelCredits.QueueFade(phantomGetTimeMS, 0f, 1f, 500f);
					// The tally starts 1000 ms later and counts for 3000 ms on both the media
					// controller and the wheel tally text, then holds until 5500 ms.
					float tallyDelay = 1000f;
					(_pickemMediaController as WildFlashMediaController).AddWinningAmountToTally(wheelPrize, phantomGetTimeMS + tallyDelay, 3000f);
					_sprite_BonusWheelTallyFont.QueueFade(phantomGetTimeMS + tallyDelay, 0f, 1f, 0f);
					_creditAccumulatorFeature.SetSprite(_sprite_BonusWheelTallyFont);
					_creditAccumulatorFeature.Add(wheelPrize, 3000f, phantomGetTimeMS + tallyDelay);
					// A jackpot holds only 3500 ms.
					waitDuration = 5500f;
				}
				_iBonusSubstate = 7;
				if (!bInstaSpinsEnabled)
				{
					_sprite_GameTimer.QueueDummyAction(phantomGetTimeMS, waitDuration);
				}
				break;
			}
			// Hides the wheel and its prize display, then passes the jackpot result to the media
			// controller before the outro.
			case 7:
				_sprite_BonusWheel.QueueFade(phantomGetTimeMS, 1f, 0f);
				_sprite_BonusWheelArrow.QueueFade(phantomGetTimeMS, 1f, 0f);
				if (_iBonusJackpotId != -1)
				{
					_sprites_BonusWheelJackpot[_iBonusJackpotId].QueueFade(phantomGetTimeMS, 1f, 0f);
				}
				else
				{
					_sprite_BonusWheelCredits.QueueFade(phantomGetTimeMS, 1f, 0f);
					_sprite_BonusWheelTallyFont.QueueFade(phantomGetTimeMS, 1f, 0f);
					_creditAccumulatorFeature.Reset();
				}
				(_pickemMediaController as WildFlashMediaController).bBonusWheelTriggered = false;
				(_pickemMediaController as WildFlashMediaController).iBonusWheelJackpot = _iBonusJackpotId;
				// The outro's returned duration is the next hold.
				waitDuration = (_pickemMediaController as WildFlashMediaController).PlayOutro(phantomGetTimeMS);
				_iBonusSubstate = 8;
				if (!bInstaSpinsEnabled)
				{
					_sprite_GameTimer.QueueDummyAction(phantomGetTimeMS, waitDuration);
				}
				break;
			// Plays the pay-and-leave animation; after a jackpot the info text is reset to its
			// first frame.
			case 8:
				waitDuration = (_pickemMediaController as WildFlashMediaController).PlayPayAndLeave(phantomGetTimeMS);
				_iBonusSubstate = 9;
				// Step 9 runs after this hold.
				if (_iBonusJackpotId != -1)
				{
					_infoText_Base.ResetToFirstFrame();
				}
				if (!bInstaSpinsEnabled)
				{
					_sprite_GameTimer.QueueDummyAction(phantomGetTimeMS, waitDuration);
				}
				break;
			// Builds one non-payline win for the pick feature and adds it to the current reel set.
			case 9:
			{
				WinningLineInfo winningLineInfo = new WinningLineInfo();
				winningLineInfo.winningLineType = WinningLineTypes.SPECIFIC_SYMBOLS;
				winningLineInfo.paylineIndex = -1;
				winningLineInfo.creditsWon = (_pickemMediaController as WildFlashMediaController).GetTotalWinAmount();
				if (bInstaSpinsEnabled)
				{
					SlotEventDispatcher.Broadcast(new SlotEventBonusEnded(winningLineInfo.creditsWon, m_eCurrentDenomination, bDreamWorld, false, 4));
				}
				// A jackpot adds its bet-scaled prize on top of the pick winnings and is labelled
				// "Jackpot"; otherwise the line is labelled "Feature Pays:".
				if (_iBonusJackpotId != -1)
				{
					long jackpotPrize = (mathModel as WildFlashMathModel).GetPrizeForWheelStop(_iBonusWheelStop) * GetTotalBetAmount(true);
					winningLineInfo.creditsWon += jackpotPrize;
					winningLineInfo.text = "Jackpot " + HydraUtil.GetFormattedNumberStringFromPennies(winningLineInfo.creditsWon, true, m_iBetPerLine >= 100L, false, 1, ShowAsCash);
					if (bInstaSpinsEnabled)
					{
						SlotEventDispatcher.Broadcast(new SlotEventBonusEnded(jackpotPrize, m_eCurrentDenomination, bDreamWorld, false, 100));
					}
				}
				else
				{
					winningLineInfo.text = "Feature Pays: " + HydraUtil.GetFormattedNumberStringFromPennies(winningLineInfo.creditsWon, true, m_iBetPerLine >= 100L, false, 1, ShowAsCash);
				}
				// The win shows the base-game pick symbol and every visible symbol 11 on the
				// current reel set.
				winningLineInfo.SetWinningHydraSymbol(_pSymbols_Main[11]);
				SetTriggerSymbolsOnPayline(GetAppropriateReelSetId(), winningLineInfo, 11);
				pListReelSets.At(GetAppropriateReelSetId()).AddWinningLine(winningLineInfo);
				CheckPayoutStatus();
				break;
			}
			}
		}

		private void InitRetrigger()
		{
			float phantomGetTimeMS = PhantomUtil.PhantomGetTimeMS();
			// The retrigger count is always asked for three symbols, whatever count landed.
			int numberOfRetriggerFreeSpins = mathModel.GetNumberOfRetriggerFreeSpins(3);
			AdjustNumberOfFreeSpins(numberOfRetriggerFreeSpins, true);
			if (!bInstaSpinsEnabled)
			{
				_sprite_FiveFreeGamesScreen.QueueFade(phantomGetTimeMS, 0f, 1f, 500f);
				_sprite_FiveFreeGamesScreen.QueueFade(phantomGetTimeMS + 2000f, 1f, 0f, 500f);
				// The zero-length action at +3000 ms holds the timer until after the screen's
				// fade-out ends at 2500 ms.
				_sprite_GameTimer.QueueDummyAction(phantomGetTimeMS + 3000f, 0f);
			}
		}

		private void UpdateRetrigger()
		{
			// Ends the retrigger round once the timer empties.
			if (_sprite_GameTimer.ActionsComplete())
			{
				CheckPayoutStatus();
			}
		}

		private void ResetRandomWildAnimation()
		{
			float phantomGetTimeMS = PhantomUtil.PhantomGetTimeMS();
			// Clears the skill-stop block and fades out the big lightning animation.
			_bDoingPreAnimation = false;
			_sprite_RandomWildAnimation.QueueStopAnimation(phantomGetTimeMS);
			_sprite_RandomWildAnimation.QueueFade(phantomGetTimeMS, 1f, 0f);
		}

		private bool AnySymbolAnimatingOnReelSet(int reelSetId)
		{
			HydraReelSet reelSet = GetReelSet(reelSetId);
			bool result = false;
			// Checks 5 reels; it returns on the first visible symbol whose animation still plays.
			for (int i = 0; i < 5; i++)
			{
				for (int j = 1; j < reelSet.GetNumberOfVisibleRowsForReel(i) + 1; j++)
				{
					HydraSymbol hydraSymbolImage = reelSet.GetHydraSymbolImage(i, j);
					if (hydraSymbolImage.AECompSymbolAnimationsAreAnimating())
					{
						result = true;
						return result;
					}
				}
			}
			return result;
		}

		private void UpdateJackpotPrizes()
		{
			for (int i = 0; i < 3; i++)
			{
				int jackpotPrize = (mathModel as WildFlashMathModel).GetJackpotPrize(i);
				// The jackpot prize times the total bet, formatted as money; called at start-up
				// and on each bet change.
				_sprites_JackpotFont[i].SetText(HydraUtil.GetFormattedNumberStringFromPennies(jackpotPrize * GetTotalBetAmount(true), true, m_iBetPerLine >= 100L, false, 1, ShowAsCash));
			}
		}

		private bool IsLockedWildPositionAlready(SlotSymbolPosition symbolPosition)
		{
			// Linear search over the locked positions, matching on reel and row.
			bool result = false;
			for (int i = 0; i < _lockedWildSymbolPositions.Count; i++)
			{
				if (_lockedWildSymbolPositions[i].reel == symbolPosition.reel && _lockedWildSymbolPositions[i].row == symbolPosition.row)
				{
					result = true;
					break;
				}
			}
			return result;
		}

		private bool HasPickemFeatureThisSpin()
		{
			// Counts reels with at least one pick symbol anywhere; unlike HandlePickBonusHit, any
			// three reels qualify.
			int reelsWithPick = 0;
			for (int i = 0; i < 5; i++)
			{
				HydraSlotReel reel = GetReelSet(0).GetReel(i);
				// The break moves on to the next reel after the first hit, so each reel counts at
				// most once.
				for (int j = 1; j <= reel.iVisibleRowCount; j++)
				{
					if (GetReelSet(0).GetSymbolImageIndex(i, j) == 11)
					{
						reelsWithPick++;
						break;
					}
				}
			}
			if (reelsWithPick >= 3)
			{
				return true;
			}
			return false;
		}

		private void ResetPreCogAnimation()
		{
			float phantomGetTimeMS = PhantomUtil.PhantomGetTimeMS();
			// Clears the skill-stop block and ends the anticipation glow and hit sprites.
			_bDoingPreAnimation = false;
			_sprite_RandomWildFrameGlow.QueueStopAnimation(phantomGetTimeMS);
			_sprite_RandomWildFrameGlow.QueueFade(phantomGetTimeMS, 1f, 0f);
			_sprite_RandomWildAnimationHit.QueueStopAnimation(phantomGetTimeMS);
			// Scale goes back to 1 while the sprite fades out, ready for the next anticipation.
			_sprite_RandomWildAnimationHit.QueueScale(phantomGetTimeMS, 0f, 1f);
			_sprite_RandomWildAnimationHit.QueueFade(phantomGetTimeMS, 1f, 0f);
		}

		public override void HandleToggleCheating(SlotEvent e)
		{
			base.HandleToggleCheating(e);
			// Keeps the math model's cheat flag in line with the global setting.
			if (mathModel != null)
			{
				(mathModel as WildFlashMathModel).IsCheatingEnabled = PhantomGame.CONFIG_IsCheatingEnabled;
			}
		}
	}
}
