/*
 * Runs one five-reel slot game and its fireball bonus sequence on top of HydraReelSlotGame. It
 * loads the game's assets and builds seven reel sets: sets 0 and 1 are five reels by four rows for
 * the base and free games, and sets 2 to 6 are three-by-three game-in-game sets. Backgrounds,
 * symbol animations, wheels and banners are drawn in layered update and render passes. Reel-landed
 * callbacks count fireball symbols (index 7) to drive anticipation, landing effects and sounds.
 * When five or more land, AddPrePayBonusRoundsToQueue queues a chain of bonus rounds, and
 * InitBonus and UpdateBonus dispatch on their IDs. Most rounds call CheckPayoutStatus to advance
 * once an animation or the dummy timer sprite completes. Wheel and game-in-game wins build up in
 * separate base-game and free-game totals, which the win-reset round posts as winning lines.
 */
namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.FireballIIAfterburn
{
	using System.Collections.Generic;
	using UnityEngine;
	
	
	[Unity.IL2CPP.CompilerServices.Il2CppSetOptionAttribute(Unity.IL2CPP.CompilerServices.Option.NullChecks, false)]
	[Unity.IL2CPP.CompilerServices.Il2CppSetOptionAttribute(Unity.IL2CPP.CompilerServices.Option.DivideByZeroChecks, false)]
	[Unity.IL2CPP.CompilerServices.Il2CppSetOptionAttribute(Unity.IL2CPP.CompilerServices.Option.ArrayBoundsChecks, false)]
	public class FireballIIAfterburnSlotGame : HydraReelSlotGame
	{
		
		/// <summary>
		/// Built in InitAssetBundles; later init steps read textures, sounds, coordinates and the
		/// math loader from it, so asset bundle setup has to run before math, symbols or sprites
		/// are created.
		/// </summary>
		private FireballIIAfterburnAssetMap _assetmap_fb2ab;
		
		private FireBallIIAfterBurnPaylineRenderer _paylineRenderer_fb2ab;
		
		/// <summary>
		/// Shared top-screen object; InitPostAssetVariables builds it first because the launching
		/// fireballs, the game-in-game manager and both credit and jackpot wheels take it as a
		/// constructor argument.
		/// </summary>
		private FireBallIIAfterBurnTopScreenBkg _topScreenPlanets_fb2ab;
		
		private FireBallIIAfterBurnCreditWheel _wheelbonus_CreditWheel;
		
		private FireBallIIAfterBurnJackpotWheel _wheelbonus_JPWheel;
		
		private FireBallIIAfterBurnFreeGameWheel _wheelbonus_FGWheel;
		
		private FireBallIIAfterBurnLaunchingFireBalls _lauchingFireBalls_fb2ab;
		
		private FireBallIIAfterBurnGIGManager _gigManager_fb2ab;
		
		private PhantomSprite _sprite_BasegameBkg;
		
		private PhantomSprite _sprite_BaseGameReelFrame;
		
		private PhantomSprite _sprite_Anticipation;
		
		/// <summary>
		/// Five landing particle sprites, one per base-game reel and indexed by reel ID; each holds
		/// its own cloned particle system so reels can burst independently.
		/// </summary>
		private PhantomSprite[] _sprites_FireBall_Landing;
		
		/// <summary>
		/// A sprite used purely as a timer: bonus init methods queue a dummy action of some
		/// duration on it, and the matching update methods poll ActionsComplete before calling
		/// CheckPayoutStatus.
		/// </summary>
		private PhantomSprite _sprite_BonusDummyTimer;
		
		private PhantomSprite _sprite_FreegameBkg;
		
		private PhantomSprite _sprite_FreeGameReelFrame;
		
		private PhantomSprite _sprite_RetriggerBannerBg;
		
		private PhantomSprite _sprite_RetriggerBanner;
		
		private PhantomSprite _sprite_RetriggerParticles;
		
		private PhantomSprite _sprite_FiveOfAKind;
		
		/// <summary>
		/// Five-by-four grids indexed [reel][row - 1] of prebuilt win animations, one grid per
		/// animated symbol type; GetAppropriateSymbolAnimation picks the cell for a winning
		/// position.
		/// </summary>
		private PhantomSprite[][] _sprites_Red7_SymbolAnimations;
		
		private PhantomSprite[][] _sprites_Silver7_SymbolAnimations;
		
		private PhantomSprite[][] _sprites_Blue7_SymbolAnimations;
		
		private PhantomSprite[][] _sprites_Bonus_SymbolAnimations;
		
		private PhantomSprite[][] _sprites_Wild_SymbolAnimations;
		
		/// <summary>
		/// Kept in step with _symbolPositions_AnimatingPositions: AddAnimationForPaylineSymbols
		/// appends to both at once, and ResetPaylineAnimations walks them by a shared index before
		/// clearing both.
		/// </summary>
		private System.Collections.Generic.List<PhantomSprite> _sprites_SymbolAnimationsActive;
		
		/// <summary>
		/// Reel/row positions whose static symbol is currently hidden under an animation; checked
		/// so a position shared by several winning lines starts only one animation.
		/// </summary>
		private System.Collections.Generic.List<SlotSymbolPosition> _symbolPositions_AnimatingPositions;
		
		/// <summary>
		/// The five game-in-game reel sets in ID order 2 to 6; InitReelSets creates the list and
		/// InitReelSet appends each set whose ID is neither 0 nor 1.
		/// </summary>
		private System.Collections.Generic.List<HydraReelSet> _reelsets_GIG;
		
		private PhantomPoint _point_CenterPoint;
		
		// These variables are for Retrigger Banner Animation
		private bool _bIsRetriggerBannerActive;
		
		/// <summary>
		/// Clip rectangle drawn around the retrigger banner; its x slides from
		/// _fRetriggerRectInitXPos to _fRetriggerRectFinalXPos to uncover the banner from its left
		/// edge.
		/// </summary>
		private PhantomRect _clipRect_RetriggerRect;
		
		private float _fRetriggerRectInitXPos;
		
		private float _fRetriggerRectFinalXPos;
		
		/// <summary>
		/// Delay handed to StopReel for the next reel. It is 500 for normal stops, and one of the
		/// longer values is chosen when the fourth fireball has landed.
		/// </summary>
		private float _fReelStopDuration;
		
		// These variables are for Storyboard Musicselector
		private HydraSymbol[] _symbols_MainSymbols;
		
		/// <summary>
		/// Built with the arguments 0 and 9; its GetNextIndex result indexes samples_ReelSpin to
		/// pick the base-game spin track.
		/// </summary>
		private RandomWithoutRepeat _storyboardMusicSelector;
		
		/// <summary>
		/// Remembers which spin track StartStoryboardMusic started, so StopStoryboardMusic fades
		/// that same sample.
		/// </summary>
		private int _iCurrentReelSpinTrack;
		
		// variables
		private int _iNumberOfWildSymbolsLanded;
		
		/// <summary>
		/// Running total of fireball symbols on the reels landed so far this spin. Exactly 4 starts
		/// anticipation on the next reel, and 5 or more triggers the fireball bonus queue and the
		/// last-reel landing effect.
		/// </summary>
		private int _iNumberOfFireBallSymbolsLanded;
		
		/// <summary>
		/// Written as a side effect by GetNumberOfLandedSymbols for whichever symbol index it
		/// counts, not only fireballs; HandlePossibilityOfBonusSymbolLanding reads it immediately
		/// after counting symbol 7.
		/// </summary>
		private int _iNumberOfFireBallSymbolsOnCurrentReel;
		
		/// <summary>
		/// Cheat-window button indexes captured with GetLastCustomButtonIndex right after each
		/// AddCustomCheat, and later used to change that button's text and color.
		/// </summary>
		private int _iMysterySymbolCheatButtonIndex;
		
		/// <summary>
		/// Forced credit-wheel wedge. -1 means no cheat, and the cheat button cycles it from 0 to
		/// 15.
		/// </summary>
		private int _iCreditWheelWedgeIndex;
		
		private int _iCreditWheelWedgeCheatButtonID;
		
		/// <summary>
		/// Forced jackpot-wheel wedge. -1 means no cheat, and the button cycles it from 0 to 7.
		/// </summary>
		private int _iJackpotWheelWedgeIndex;
		
		private int _iJackpotWheelWedgeCheatButtonID;
		
		/// <summary>
		/// Forced free-game-wheel wedge. -1 means no cheat, and the button cycles it from 0 to 7.
		/// </summary>
		private int _iFGWheelWedgeIndex;
		
		private int _iFGWheelWedgeCheatButtonID;
		
		/// <summary>
		/// Free spins won on this trigger; IsFGConditionMet adds up the free-game wheel's wedge
		/// values into it, and ResetSpinBasedVariables clears it each spin.
		/// </summary>
		private int _iNumberOfFreeSpins;
		
		/// <summary>
		/// Multiplier passed to the free-game wheel; InitPhantomSprites sets it to 1, and it is
		/// replaced from the math model only outside free spins, so a retrigger reuses the value
		/// from the base-game trigger.
		/// </summary>
		private int _iFGMultiplier;
		
		private int _iFireBallBonusCheatButtonID;
		
		private int _iFireBallBonusListButtonID;
		
		/// <summary>
		/// Bonus type IDs from GetFireballBonusFeatures, one per launched fireball;
		/// AddCorrespondingBonuses turns it into per-type counts and the launching animation
		/// receives it as-is.
		/// </summary>
		private int[] _iBonusTriggeredList;
		
		// Bonus Positions on Screen, that will be used for the Launch FireBall Bonus Logic
		private System.Collections.Generic.List<PhantomPoint> _points_BonusSymbolsPositions;
		
		// Prize for the Credit Wheel Bonus
		private PhantomPickemPrize[] _pWheelPrizes;
		
		// Free Game Wheel Bonus
		private PhantomPickemPrize[] _pFGWheelPrizes;
		
		/// <summary>
		/// Next index into samples_thumpas; each fireball landing sound advances it, and
		/// PreSpinCleanUp sets it back to 0.
		/// </summary>
		private int _iBonusLandingSoundCount;
		
		/// <summary>
		/// Per-type counts of the triggered bonuses, rebuilt as a new eight-element array on each
		/// trigger. Entries 0 to 4 are the game-in-game bonuses, 5 is the credit wheel, 6 is the
		/// jackpot wheel and 7 is the free-game wheel, matching the order AddCorrespondingBonuses
		/// queues them in.
		/// </summary>
		private int[] _iTriggeredBonusCount;
		
		/// <summary>
		/// Payline configuration shared by all five game-in-game reel sets, stored apart from the
		/// base config held in pPaylineConfigData.
		/// </summary>
		private PaylineConfigData _paylineConfigData_GIG;
		
		/// <summary>
		/// Bonus payout lines for the two modes; the BonusWinningLine property chooses one by
		/// IsDoingFreeSpins, so a line built during the base game is not overwritten by one built
		/// during free spins.
		/// </summary>
		private WinningLineInfo _winningLine_BaseGameBonus;
		
		private WinningLineInfo _winningLine_FreeGameBonus;

		// this is used to bubble up arbitrary wins from the whole bonus game
		private WinningLineInfo _WinningLine_Bonus_TotalGamePay;
		
		// Bonus Active Booleans
		private bool _bIsCRWheelBonusActive;
		
		private bool _bIsJPWheelBonusActive;
		
		private bool _bIsFGWheelBonusActive;
		
		// Wheel Bonus Cheat - Booleans
		private bool _bIsCRWheelCheatON;
		
		private bool _bIsJPWheelCheatON;
		
		private bool _bIsFGWheelCheatON;
		
		// These private bools are to check if a symbols sound needs to be played when there is a win
		private bool _bSymbolSoundForRed7;
		
		private bool _bSymbolSoundForSilver7;
		
		private bool _bSymbolSoundForBlue7;
		
		private bool _bSymbolSoundForBonus;
		
		private bool _bSymbolSoundForWild;
		
		/// <summary>
		/// Set when the free-game wheel bonus starts and passed to the main banner animations;
		/// ResetSpinBasedVariables clears it each spin.
		/// </summary>
		private bool _bIsFGConditionMet;
		
		/// <summary>
		/// Set when a free-spin retrigger is queued; while true, AddPostPayBonusRoundsToQueue skips
		/// both the delay round and the tally/transition-out rounds for that spin.
		/// </summary>
		private bool _bHasRetriggered;
		
		/// <summary>
		/// Bonus winnings gathered in the base game. ResetSpinBasedVariables clears it only outside
		/// free spins, so it lives on through the free game, where it becomes the free-spin win
		/// offset and later the grand total.
		/// </summary>
		private long _lTotalBonusWinAmount_BG;
		
		/// <summary>
		/// Bonus winnings gathered during the current free spin; ResetSpinBasedVariables clears it
		/// only on free-game spins.
		/// </summary>
		private long _lTotalBonusWinAmount_FG;
		
		/// <summary>
		/// Free spins that retriggers may still add. AddFreeSpinsBonusToQueue sets it to the cap
		/// minus the initial award, and InitFSRetrigger draws it down.
		/// </summary>
		private int _iTotalFreeSpinsAvailable;
		
		/// <summary>
		/// Upper bound on free spins per free game. An initial award of 10 leaves 990 for
		/// retriggers to use.
		/// </summary>
		private const int _iMaxRetriggerCount = 1000;
		
		// These ReelIds are for manual sound of reel landing. When of these triggers try to find
		// given symbols to play sound, else play normal (non symbol specific) sound.
		private string _strRedSevenReelIds;
		
		/// <summary>
		/// Strings of single-digit line positions appended by CheckWildAndRedSevenSymbolsInPayline;
		/// PlaySymbolLandingSound tests each landing reel's ID with Contains. Red sevens at
		/// positions 0 and 2 of a scoring line give "02".
		/// </summary>
		private string _strWildReelIds;
		
		public FireballIIAfterburnSlotGame()
		{
		}
		
		/// <summary>
		/// Chains to the base loader, then builds this game's asset map from its own bundle. The
		/// Dictionary indexer throws KeyNotFoundException if that bundle key is absent.
		/// </summary>
		public override void InitAssetBundles(System.Collections.Generic.Dictionary<string, PhantomAssetBundle> pLoadedBundles, int stageWidth, int stageHeight)
		{
			base.InitAssetBundles(pLoadedBundles, stageWidth, stageHeight);
			_assetmap_fb2ab = new FireballIIAfterburnAssetMap(pLoadedBundles["FireballIIAfterburn.unity3d"], stageWidth, stageHeight);
		}
		
		public override void InitPreAssetVariables()
		{
			base.InitPreAssetVariables();
			// we're currently using this variable for display only but the name might accurately reflect the
			// nature of this variable one day, so I'm going to set it to 0 so that it can get incremented
			// wagers but otherwise won't be used
			this.m_iFeatureBet = 0;
			// Forty lines, all of them bet: the bet line count is made equal to the line count.
			this.m_iNumberOfPaylines = 40;
			this.m_iPaylinesBetCount = this.m_iNumberOfPaylines;
			this.m_iBetPerLine = SlotGame.CONFIG_defaultBetPerLine;
			this._point_CenterPoint = new PhantomPoint(0.5f, 0.5f);
			// GetNextIndex picks the spin track from within the range given here;
			// StartStoryboardMusic reads it once per base-game spin.
			this._storyboardMusicSelector = new RandomWithoutRepeat(0, 9);
			// Wheel wedge selection index  set to -1 untill the cheat for the wheel is enabled.
			this._iCreditWheelWedgeIndex = -1;
			this._iJackpotWheelWedgeIndex = -1;
			this._iFGWheelWedgeIndex = -1;
            this.UseLegacyInterpreter = true;
		}
		
		/// <summary>
		/// Builds this game's math model from the asset map's math loader, so InitAssetBundles must
		/// already have run.
		/// </summary>
		public override void InitMathModel()
		{
			base.InitMathModel();
			this.mathModel = new FireBallIIAfterBurnMathModel();
			this.mathModel.SetMathLoader(this._assetmap_fb2ab.mathLoader_FireBallIIAfterBurn);
			this.mathModel.InitMathVars();
			// Adds seven payline configs, two base configs and then five game-in-game configs, in
			// the same order as the seven reel sets that InitReelSets creates with IDs 0 to 6.
			for (int i = 0; (i < 2); i = (i + 1))
			{
				(this.mathModel as HydraPhantomMathModel).AddPaylineConfig(this._assetmap_fb2ab.paylinesConfigData_BaseGame);
			}
			for (int i = 2; (i < 7); i = (i + 1))
			{
				(this.mathModel as HydraPhantomMathModel).AddPaylineConfig(this._assetmap_fb2ab.paylineConfigData_GIG);
			}
		}
		
		/// <summary>
		/// The contracted interpreter wraps a frame generator built on the math model, so
		/// InitMathModel has to run first; UpdateGIG later casts Interpreter back to this type.
		/// </summary>
		public override void InitInterpreterData()
		{
			FireBallIIAfterBurnFrameSequenceGenerator pFrameSequenceGenerator = new FireBallIIAfterBurnFrameSequenceGenerator((this.mathModel as HydraPhantomMathModel));
			this.Interpreter = new RENNOTIA.Foundation.Slot.Interpreter.ContractedSlotGameInterpreter(pFrameSequenceGenerator);
		}
		
		/// <summary>
		/// Base and free-game reel sets use pPaylineConfigData; the game-in-game config is kept
		/// separately for the sets with IDs 2 to 6.
		/// </summary>
		protected override void InitPaylineConfigData()
		{
			base.InitPaylineConfigData();
			this.pPaylineConfigData = this._assetmap_fb2ab.paylinesConfigData_BaseGame;
			this._paylineConfigData_GIG = this._assetmap_fb2ab.paylineConfigData_GIG;
		}
		
		/// <summary>
		/// Creates all 44 symbols in one array shared by every reel set. Indexes 0 to 7 are
		/// base-game symbols sized from coordinate entry 6, and 8 to 43 are game-in-game symbols
		/// sized from entry 19.
		/// </summary>
		protected override void InitSymbolLists()
		{
			const float fBaseGameSymbolAnimationDuration = 2400.0f;
			// Evaluates to 1600 ms and applies only to the fireball symbol; the other base symbols
			// keep 2400 ms.
			const float fBonusSymbolAnimationDuration = 800.0f * 2.0f;
			HydraSymbol pSymbol;
			int iSymbolIndex = 0;
			this._symbols_MainSymbols = new HydraSymbol[44];
			PhantomRect pRect = this.GetRectForCoord(6);
			for (iSymbolIndex = 0; (iSymbolIndex < 8); iSymbolIndex = (iSymbolIndex + 1))
			{
				pSymbol = new HydraSymbol(iSymbolIndex, this._assetmap_fb2ab.animTileMaps_BaseGameSymbols[iSymbolIndex], pRect.w, pRect.h);
				this._symbols_MainSymbols[iSymbolIndex] = pSymbol;
				pSymbol.SetAnimationDuration(fBaseGameSymbolAnimationDuration);
			}
			// Setting some properties of the Wild symbols
			this._symbols_MainSymbols[0].SetWildBehavior(true, true);
			// Setting some properties of the FireBall symbols
			this._symbols_MainSymbols[7].SetIsScatterSymbol(true);
			this._symbols_MainSymbols[7].SetIsBonusSymbol(true);
			this._symbols_MainSymbols[7].SetAnimationDuration(fBonusSymbolAnimationDuration);
			//Setting the properties of the Symbols for GIG
			pRect = this.GetRectForCoord(19);
			// Game-in-game tile maps start at index 0, so symbol 8 takes tile map 0 and symbol 43
			// takes tile map 35. These symbols get no explicit animation duration.
			for (iSymbolIndex = 8; (iSymbolIndex < 44); iSymbolIndex = (iSymbolIndex + 1))
			{
				pSymbol = new HydraSymbol(iSymbolIndex, this._assetmap_fb2ab.animTilemaps_GIGSymbols[(iSymbolIndex - 8)], pRect.w, pRect.h);
				this._symbols_MainSymbols[iSymbolIndex] = pSymbol;
			}
		}
		
		public override PhantomSample GetIntroMusic()
		{
			return this._assetmap_fb2ab.sample_FB_Intro;
		}
		
		/// <summary>
		/// Plays a spin track and fades out the intro over 500 ms, but only in the base game;
		/// during free spins the celebration manager's free-spin music plays instead.
		/// </summary>
		public override void StartStoryboardMusic(float fFadeInTime)
		{
			if (!this.IsDoingFreeSpins)
			{
				this._iCurrentReelSpinTrack = this._storyboardMusicSelector.GetNextIndex();
				this._assetmap_fb2ab.samples_ReelSpin[this._iCurrentReelSpinTrack].Play();
				this.FadeOutIntro(500f);
			}
		}
		
		public override void StopStoryboardMusic(float fFadeOutTime)
		{
			// Same free-spin guard as the start method. A fade is requested only if the last
			// chosen track is still playing, so calling stop twice is harmless.
			if ((!this.IsDoingFreeSpins && (this._assetmap_fb2ab.samples_ReelSpin[this._iCurrentReelSpinTrack] != null)))
			{
				if (this._assetmap_fb2ab.samples_ReelSpin[this._iCurrentReelSpinTrack].IsPlaying())
				{
					this._assetmap_fb2ab.samples_ReelSpin[this._iCurrentReelSpinTrack].SetFadeOut(fFadeOutTime, -1f, 8);
				}
			}
		}
		
		/// <summary>
		/// Clears per-spin counters and flags. Only the bonus total for the current mode is
		/// cleared, so the base-game total stays intact for the whole free game.
		/// </summary>
		protected override void ResetSpinBasedVariables()
		{
			base.ResetSpinBasedVariables();
			this._iNumberOfWildSymbolsLanded = 0;
			this._iNumberOfFireBallSymbolsLanded = 0;
			this.m_bDoingAnticipation = false;
			if (!this.IsDoingFreeSpins)
			{
				this._lTotalBonusWinAmount_BG = 0;
			}
			else
			{
				this._lTotalBonusWinAmount_FG = 0;
			}
			this._iNumberOfFreeSpins = 0;
			this._bHasRetriggered = false;
			this._bIsFGConditionMet = false;
			// Emptied here because CheckWildAndRedSevenSymbolsInPayline appends digits, and stale
			// digits would make a later spin play landing thumps on the wrong reels.
			this._strRedSevenReelIds = string.Empty;
			this._strWildReelIds = string.Empty;
		}
		
		/// <summary>
		/// Builds the bonus helpers once assets, math and celebrations exist; the top screen comes
		/// first because every helper after it takes it as an argument.
		/// </summary>
		public override void InitPostAssetVariables()
		{
			base.InitPostAssetVariables();
			this._topScreenPlanets_fb2ab = new FireBallIIAfterBurnTopScreenBkg(this._assetmap_fb2ab, (this.mathModel as HydraPhantomMathModel), this.ShowAsCash, m_iBetPerLine, (this.pSlotCelebrationManager as FireBallIIAfterBurnCelebrations), this.GetTotalBetAmount(false), assetMap_HydraBase.pTexture_whiteBox);
			this._lauchingFireBalls_fb2ab = new FireBallIIAfterBurnLaunchingFireBalls(this._assetmap_fb2ab, this._topScreenPlanets_fb2ab);
			this._gigManager_fb2ab = new FireBallIIAfterBurnGIGManager(this.ShowAsCash, this._assetmap_fb2ab, this._reelsets_GIG, (this.mathModel as HydraPhantomMathModel), this._topScreenPlanets_fb2ab, assetMap_HydraBase.pTexture_whiteBox, this.pSlotCelebrationManager as FireBallIIAfterBurnCelebrations, this.bInstaSpinsEnabled);
			// IsDoingFreeSpins and bInstaSpinsEnabled are passed as bool values, so the wheels get
			// the state as it stands when this method runs.
			this._wheelbonus_CreditWheel = new FireBallIIAfterBurnCreditWheel(this._assetmap_fb2ab, this.mathModel as HydraPhantomMathModel, this._topScreenPlanets_fb2ab, pSlotCelebrationManager as FireBallIIAfterBurnCelebrations, assetMap_HydraBase.pTexture_whiteBox, bInstaSpinsEnabled, IsDoingFreeSpins);
			this._wheelbonus_JPWheel = new FireBallIIAfterBurnJackpotWheel(this._assetmap_fb2ab, this.mathModel as HydraPhantomMathModel, this._topScreenPlanets_fb2ab, pSlotCelebrationManager as FireBallIIAfterBurnCelebrations, assetMap_HydraBase.pTexture_whiteBox, bInstaSpinsEnabled, IsDoingFreeSpins);
			this._wheelbonus_FGWheel = new FireBallIIAfterBurnFreeGameWheel(this._assetmap_fb2ab, this.mathModel as HydraPhantomMathModel, this._topScreenPlanets_fb2ab, assetMap_HydraBase.pTexture_whiteBox);
		}
		
		// Init A single reel set. Cannot be handled by base game, because there are mixed number of reels and number of rows for reels
		protected override void InitReelSets()
		{
			base.InitReelSets();
			// The list has to exist before the InitReelSet calls, since each game-in-game set is
			// appended to it as it is built.
			this._reelsets_GIG = new List<HydraReelSet>();
			// Sets 0 and 1 (base and free game) use the base payline config. Sets 2 to 6 use the
			// game-in-game config, with reel probabilities fetched by the same ID.
			InitReelSet(0, this.m_iBetPerLine, this._symbols_MainSymbols, this.pPaylineConfigData.GetPaylineShapes(), this.pPaylineConfigData.GetPaylineColors(), (this.mathModel as FireBallIIAfterBurnMathModel).GetReelProbsForSet(0));
			InitReelSet(1, this.m_iBetPerLine, this._symbols_MainSymbols, this.pPaylineConfigData.GetPaylineShapes(), this.pPaylineConfigData.GetPaylineColors(), (this.mathModel as FireBallIIAfterBurnMathModel).GetReelProbsForSet(1));
			InitReelSet(2, this.m_iBetPerLine, this._symbols_MainSymbols, this._paylineConfigData_GIG.GetPaylineShapes(), this._paylineConfigData_GIG.GetPaylineColors(), (this.mathModel as FireBallIIAfterBurnMathModel).GetReelProbsForSet(2));
			InitReelSet(3, this.m_iBetPerLine, this._symbols_MainSymbols, this._paylineConfigData_GIG.GetPaylineShapes(), this._paylineConfigData_GIG.GetPaylineColors(), (this.mathModel as FireBallIIAfterBurnMathModel).GetReelProbsForSet(3));
			InitReelSet(4, this.m_iBetPerLine, this._symbols_MainSymbols, this._paylineConfigData_GIG.GetPaylineShapes(), this._paylineConfigData_GIG.GetPaylineColors(), (this.mathModel as FireBallIIAfterBurnMathModel).GetReelProbsForSet(4));
			InitReelSet(5, this.m_iBetPerLine, this._symbols_MainSymbols, this._paylineConfigData_GIG.GetPaylineShapes(), this._paylineConfigData_GIG.GetPaylineColors(), (this.mathModel as FireBallIIAfterBurnMathModel).GetReelProbsForSet(5));
			InitReelSet(6, this.m_iBetPerLine, this._symbols_MainSymbols, this._paylineConfigData_GIG.GetPaylineShapes(), this._paylineConfigData_GIG.GetPaylineColors(), (this.mathModel as FireBallIIAfterBurnMathModel).GetReelProbsForSet(6));
			// InitReelSet leaves every set inactive and hidden, so only the base-game set is made
			// active, visible and broadcasting here.
			this.SetReelState(this.pListReelSets[0], true);
            // hackery, but works for this game.
            this.UsesPayoutEvaluator = true;
            // Turns off the constant payline cycle rate for the base-game set only.
            this.pListReelSets[0].SetUseConstantPaylineCycleRate(false);
		}
		
		/// <summary>
		/// Builds one reel set, wires its landing, multiplier and resort callbacks, and appends it
		/// to pListReelSets. Its list index matches iSetID only when sets are added in ID order, as
		/// InitReelSets does.
		/// </summary>
		protected override void InitReelSet(int iSetID, long betPerLine, HydraSymbol[] symbols, int[][] paylines, PhantomColor[] paylineColors, int[][] reelProbs)
		{
			HydraReelSet pSet = new HydraReelSet(this.ShowAsCash);
			pSet.AttachHandleReelLandedEventDelegate(new HydraReelSet.DelegateHandleReelLandedEvent(this.HandleReelLandedEvent));
			pSet.AttachGetMultiplierForPayoutDelegate(new HydraReelSet.DelegateGetMultiplierForPayout(this.GetMultiplierForPayout));
			pSet.SetReelSetID(iSetID);
			pSet.AttachPaylineShapes(paylines);
			pSet.AttachPaylineColors(paylineColors);
			pSet.SetBetPerLine(betPerLine);
			pSet.SetPaylinesBetCount(this.m_iPaylinesBetCount);
            pSet.UsesPayoutEvaluator = true;
			// IDs 0 and 1 get five reels of four rows; any other ID gets three reels of three
			// rows. reelProbs must hold an entry for every reel built.
			bool bIsForGIG = ((iSetID != 0) && (iSetID != 1));
			int iNumberOfReels = bIsForGIG ? 3 : 5;
			int iNumberOfRows = bIsForGIG ? 3 : 4;
			for (int iReelID = 0; (iReelID < iNumberOfReels); iReelID = (iReelID + 1))
			{
				HydraSlotReel pReel;
				if (!bIsForGIG)
				{
					pReel = new HydraSlotReel(iReelID, symbols, reelProbs[iReelID], iNumberOfRows, this.GetRectForReel(iReelID), true);
				}
				else
				{
					// Game-in-game reels take their screen rectangles from GetRectForGIGReel
					// instead of the base reel coordinates.
					pReel = new HydraSlotReel(iReelID, symbols, reelProbs[iReelID], iNumberOfRows, this.GetRectForGIGReel(iReelID), true);
				}
				pReel.SetBounceEnabled(false);
				pSet.Add(pReel);
			}
			// Every new set starts inactive, hidden and not broadcasting line info; callers turn
			// on the one that should show.
			this.SetReelState(pSet, false);
			pSet.AttachResortWinningLinesDelegate(new HydraReelSet.DelegateResortWinningLines(this.ResortWinningLines));
			pSet.Init();
			pSet.SetMathModel((this.mathModel as FireBallIIAfterBurnMathModel));
			this.pListReelSets.Add(pSet);
			if (bIsForGIG)
			{
				// Game-in-game sets get their own interpreter, keyed by set ID and bet per line,
				// and are also listed in _reelsets_GIG.
				pSet.Interpreter = new FireBallIIAfterBurnGigReelSetInterpreter(iSetID, betPerLine);
				this._reelsets_GIG.Add(pSet);
			}
		}
		
		/// <summary>
		/// After the base sort, any line with a payline index above -1 and type SPECIFIC_POSITIONS
		/// acts as a pivot. Each later line paying more is moved into the pivot's slot, and
		/// comparison then continues against the moved line. With credits 10, 30, 50 at slots 0 to
		/// 2, this yields 30, 10, 50 and then 50, 30, 10.
		/// </summary>
		public override PhantomArrayList<WinningLineInfo> ResortWinningLines(PhantomArrayList<WinningLineInfo> pList_Lines)
		{
			pList_Lines = base.ResortWinningLines(pList_Lines);
			for (int i = 0; (i < pList_Lines.Size()); i = (i + 1))
			{
				if (((pList_Lines.At(i).paylineIndex > -1) && (pList_Lines.At(i).winningLineType == WinningLineTypes.SPECIFIC_POSITIONS)))
				{
					for (int j = (i + 1); (j < pList_Lines.Size()); j = (j + 1))
					{
						if ((pList_Lines.At(i).creditsWon < pList_Lines.At(j).creditsWon))
						{
							// Inserting at i shifts the old j entry to j + 1, so removing at j + 1
							// drops the duplicate and keeps the list length unchanged.
							pList_Lines.Insert(i, pList_Lines[j]);
							pList_Lines.RemoveAt((j + 1));
						}
					}
				}
			}
			return pList_Lines;
		}
		
		public override void InitPhantomSprites()
		{
			base.InitPhantomSprites();		

			// Base-game backgrounds start fully visible and free-game ones (below) start at fade
			// 0; InitFSTransIn and InitFSTransOut swap these fade levels.
			this._sprite_BasegameBkg = PhantomSpriteFactory.CreateAnimatingAECompSprite(this._assetmap_fb2ab.aeComp_BaseGameBkg, this._point_CenterPoint, 1.0f);
			this._sprite_BaseGameReelFrame = PhantomSpriteFactory.CreateAnimatingAECompSprite(this._assetmap_fb2ab.aeComp_BaseGameReelFrame, this._point_CenterPoint, 1.0f);

			// This has to be created early, because since it has particles the init method must be called with an exact match to SlotReels initial call
			// in order for particles to be eg in the right position when spin starts.
			this._paylineRenderer_fb2ab = new FireBallIIAfterBurnPaylineRenderer(this._assetmap_fb2ab);
			// The anticipation effect starts hidden, and StartAnticipation moves it to the reel
			// that is about to stop.
			this._sprite_Anticipation = PhantomSpriteFactory.CreateParticleSprite(this._assetmap_fb2ab.particle_Anticipation, default(PhantomPoint), 0.0f,true,true);
			this._iNumberOfFireBallSymbolsLanded = 0;
			this.m_bDoingAnticipation = false;
			this._sprites_FireBall_Landing = new PhantomSprite[5];
			for (int i = 0; (i < this._sprites_FireBall_Landing.Length); i = (i + 1))
			{
				// Each reel gets its own clone of the landing particle system, so landings on
				// separate reels animate on their own.
				this._sprites_FireBall_Landing[i] = PhantomSpriteFactory.CreateParticleSprite(this._assetmap_fb2ab.particle_FireBallLanding.Clone(), this.GetPointForReel(i), 0.0f,true,true);
			}
			this._points_BonusSymbolsPositions = new System.Collections.Generic.List<PhantomPoint>();
			this._iBonusLandingSoundCount = 0;
			this._sprite_BonusDummyTimer = new PhantomSprite();
			this.InitializeSymbolAnimations();
            this._sprite_FreegameBkg = PhantomSpriteFactory.CreateAnimatingAECompSprite(this._assetmap_fb2ab.aeComp_FreeGameBkg, this._point_CenterPoint, 0.0f);
            this._sprite_FreeGameReelFrame = PhantomSpriteFactory.CreateAnimatingAECompSprite(this._assetmap_fb2ab.aeComp_FreeGameReelFrame, this._point_CenterPoint, 0.0f);
			PhantomPoint pPoint = this._assetmap_fb2ab.Coords.GetMidPoint(27);
			this._clipRect_RetriggerRect = this._assetmap_fb2ab.Coords.GetRect(27);
			// The clip starts one banner width to the left of the banner's rectangle. A rectangle
			// at x 100 with width 300 clips from x -200, covering none of the banner, and slides
			// to x 100 as the banner is revealed.
			this._fRetriggerRectInitXPos = (this._clipRect_RetriggerRect.x - this._clipRect_RetriggerRect.w);
			this._fRetriggerRectFinalXPos = this._clipRect_RetriggerRect.x;
			this._clipRect_RetriggerRect.x = this._fRetriggerRectInitXPos;
			this._sprite_RetriggerBannerBg = PhantomSpriteFactory.CreateTextureSprite(this._assetmap_fb2ab.texture_RetriggerBg, pPoint, 0.0f);
			this._sprite_RetriggerBanner = PhantomSpriteFactory.CreateTextureSprite(this._assetmap_fb2ab.texture_Retrigger, pPoint, 0.0f);
			this._sprite_RetriggerParticles = PhantomSpriteFactory.CreateAnimatingAECompSprite(this._assetmap_fb2ab.aeComp_RetiggerParticle, pPoint, 0.0f);
			// Default free-game wheel multiplier until the math model supplies one on a base-game
			// trigger.
			this._iFGMultiplier = 1;
			this._sprite_FiveOfAKind = PhantomSpriteFactory.CreateTextureSprite(this._assetmap_fb2ab.texture_FiveOfAKind, this._assetmap_fb2ab.Coords.GetMidPoint(23), 0.0f);
			// Starting scale 0.8 matches the value InitBonusFiveOfAKind scales up from and
			// KillFiveOfAKindAnimation restores.
			this._sprite_FiveOfAKind.SetScale(0.8f);
		}
		
		/// <summary>
		/// Prebuilds one animation sprite per symbol type for every cell of the five-by-four grid,
		/// so showing a win only fades and starts an existing sprite. All start at fade 0.
		/// </summary>
		private void InitializeSymbolAnimations()
		{
			int iReelID = 0;
			int iRowID = 0;
			this._sprites_SymbolAnimationsActive = new System.Collections.Generic.List<PhantomSprite>();
			this._symbolPositions_AnimatingPositions = new System.Collections.Generic.List<SlotSymbolPosition>();
			this._sprites_Red7_SymbolAnimations = new PhantomSprite[5][];
			this._sprites_Silver7_SymbolAnimations = new PhantomSprite[5][];
			this._sprites_Blue7_SymbolAnimations = new PhantomSprite[5][];
			this._sprites_Bonus_SymbolAnimations = new PhantomSprite[5][];
			this._sprites_Wild_SymbolAnimations = new PhantomSprite[5][];
			PhantomPoint pSpritePoint;
			PhantomPoint pReelPoint;
			PhantomRect pRect = this._assetmap_fb2ab.Coords.GetRect(6);
            PhantomParticleSystem pRed7ParticleSystem = this._assetmap_fb2ab.particle_Red7_SymbolParticle;
            // These two particle sprites are templates only; a clone of each replaces a layer
            // inside every red and blue seven animation.
            PhantomSprite pSprite_Red7Particle = PhantomSpriteFactory.CreateParticleSprite(pRed7ParticleSystem, new PhantomPoint(), 1.0f, false, true);
            PhantomParticleSystem pBlue7ParticleSystem = this._assetmap_fb2ab.particle_Blue7_SymbolParticle;
            PhantomSprite pSprite_Blue7Particle = PhantomSpriteFactory.CreateParticleSprite(pBlue7ParticleSystem, new PhantomPoint(), 1.0f, false, true);
			
			for (iReelID = 0; (iReelID < 5); iReelID = (iReelID + 1))
			{
				this._sprites_Red7_SymbolAnimations[iReelID] = new PhantomSprite[4];
				this._sprites_Silver7_SymbolAnimations[iReelID] = new PhantomSprite[4];
				this._sprites_Blue7_SymbolAnimations[iReelID] = new PhantomSprite[4];
				this._sprites_Bonus_SymbolAnimations[iReelID] = new PhantomSprite[4];
				this._sprites_Wild_SymbolAnimations[iReelID] = new PhantomSprite[4];
				
				// Each column takes its x from the reel coordinate entries 1 to 5, and y starts at
				// the midpoint of entry 6. Each row steps down by that entry's height, so cell
				// [reel][0] lies over visible row 1.
				pSpritePoint = this._assetmap_fb2ab.Coords.GetMidPoint(6);
				pReelPoint = this._assetmap_fb2ab.Coords.GetMidPoint((1 + iReelID));
				pSpritePoint.x = pReelPoint.x;
				for (iRowID = 0; (iRowID < 4); iRowID = (iRowID + 1))
				{
					this._sprites_Red7_SymbolAnimations[iReelID][iRowID] = PhantomSpriteFactory.CreateAnimatingAECompSprite(this._assetmap_fb2ab.aeComp_Red7_SymbolAnimation.Clone(), pSpritePoint, 0.0f);
                    // Red sevens get the particle clone in the layer numbered 12 and blue sevens
                    // in the layer numbered 10; silver seven, fireball and wild animations keep
                    // their own layers.
                    this._sprites_Red7_SymbolAnimations[iReelID][iRowID].GetAEComp().ReplaceLayerWithPhantomSprite(12, pSprite_Red7Particle.Clone(), false);
					
					this._sprites_Silver7_SymbolAnimations[iReelID][iRowID] = PhantomSpriteFactory.CreateAnimatingAECompSprite(this._assetmap_fb2ab.aeComp_Silver7_SymbolAnimation.Clone(), pSpritePoint, 0.0f);
					this._sprites_Blue7_SymbolAnimations[iReelID][iRowID] = PhantomSpriteFactory.CreateAnimatingAECompSprite(this._assetmap_fb2ab.aeComp_Blue7_SymbolAnimation.Clone(), pSpritePoint, 0.0f);
                    this._sprites_Blue7_SymbolAnimations[iReelID][iRowID].GetAEComp().ReplaceLayerWithPhantomSprite(10, pSprite_Blue7Particle.Clone(), false);
				
					this._sprites_Bonus_SymbolAnimations[iReelID][iRowID] = PhantomSpriteFactory.CreateAnimatingAECompSprite(this._assetmap_fb2ab.aeComp_Bonus_SymbolAnimation.Clone(), pSpritePoint, 0.0f);
					this._sprites_Wild_SymbolAnimations[iReelID][iRowID] = PhantomSpriteFactory.CreateAnimatingAECompSprite(this._assetmap_fb2ab.aeComp_Wild_SymbolAnimation.Clone(), pSpritePoint, 0.0f);
					pSpritePoint.y = (pSpritePoint.y + pRect.h);
				}
			}
		}
		
		// this is to make it easy to check if this info is from the free game or not
		private WinningLineInfo BonusWinningLine
		{
			get
			{
				if (this.IsDoingFreeSpins)
				{
					return this._winningLine_FreeGameBonus;
				}
				else
				{
					return this._winningLine_BaseGameBonus;
				}
			}
			set
			{
				if (this.IsDoingFreeSpins)
				{
					this._winningLine_FreeGameBonus = value;
				}
				else
				{
					this._winningLine_BaseGameBonus = value;
				}
			}
		}
		
		/// <summary>
		/// Sets up this game's celebration manager. InitPostAssetVariables and many later casts
		/// expect it to be a FireBallIIAfterBurnCelebrations.
		/// </summary>
		public override void InitCelebrations()
		{
			base.InitCelebrations();
			this.pSlotCelebrationManager = new FireBallIIAfterBurnCelebrations(this.ShowAsCash);
			// Win thresholds and bang-up count durations pair by index: 0 pairs with 255 ms, 20
			// with 4894 ms, 200 with 8019 ms and 1500 with 22250 ms.
			int[] iArrWinAmounts = new int[] {
					0,
					20,
					200,
					1500};
			float[] fArrDurations = new float[] {
					255f,
					4894f,
					8019f,
					22250f};
			this.pSlotCelebrationManager.SetAllowBangUpIndexToChangeBecauseOfBetLevel(false);
			this.pSlotCelebrationManager.SetWinAmountsAndCountupDurations(iArrWinAmounts, fArrDurations);
			this.pSlotCelebrationManager.SetPlayTrailingAudioForBangups(true);
			this.pSlotCelebrationManager.InitBaseSamples(this._assetmap_fb2ab.samples_BangUps, this._assetmap_fb2ab.samples_Stinger);
			this.pSlotCelebrationManager.InitFreeSpinSamples(this._assetmap_fb2ab.sample_freespin_loop1, this._assetmap_fb2ab.sample_freespin_rollup, this._assetmap_fb2ab.sample_freespin_snap);
			// Bang-up sample 1 and stinger sample 0 serve as the counter loop and stinger.
			this.pSlotCelebrationManager.SetCounterLoopAndStinger(this._assetmap_fb2ab.samples_BangUps[1], this._assetmap_fb2ab.samples_Stinger[0]);
		}
		
		/// <summary>
		/// Updates the reel-plate sprites in the same order RenderReelPlateLayer draws them; both
		/// background pairs update every frame, and fade level decides which one shows.
		/// </summary>
		public override void UpdateReelPlateLayer()
		{
			base.UpdateReelPlateLayer();
			this._sprite_BasegameBkg.Update();
			this._sprite_FreegameBkg.Update();
			this._topScreenPlanets_fb2ab.Update();
			this._sprite_BaseGameReelFrame.Update();
			this._sprite_FreeGameReelFrame.Update();
		}
		
		public override void RenderReelPlateLayer()
		{
			base.RenderReelPlateLayer();
			this._sprite_BasegameBkg.Draw();
			this._sprite_FreegameBkg.Draw();
			this._topScreenPlanets_fb2ab.Draw();
			this._sprite_BaseGameReelFrame.Draw();
			this._sprite_FreeGameReelFrame.Draw();
		}
		
		/// <summary>
		/// Advances overlay effects every frame whether or not a bonus is running, including all
		/// three wheels, the game-in-game manager and the retrigger banner slide.
		/// </summary>
		public override void UpdateGameOverlayLayer()
		{
			base.UpdateGameOverlayLayer();
			for (int i = 0; (i < this._sprites_FireBall_Landing.Length); i = (i + 1))
			{
				this._sprites_FireBall_Landing[i].Update();
			}
			this._wheelbonus_CreditWheel.UpdateWheel();
			this._wheelbonus_JPWheel.UpdateWheel();
			this._wheelbonus_FGWheel.UpdateWheel();
			this._topScreenPlanets_fb2ab.UpdateWheelLogo();
			this._topScreenPlanets_fb2ab.UpdateJackpotMeter();
			this._sprite_BonusDummyTimer.Update();
			this._gigManager_fb2ab.Update();
			this._topScreenPlanets_fb2ab.UpdateBonusWinBanner();
			this.UpdateRetriggerBanner();
			this._sprite_FiveOfAKind.Update();
		}
		
		/// <summary>
		/// Draw order decides what overlaps. The active wheel is drawn after the two other planet
		/// logos and before its own logo, so its logo stays on top of it.
		/// </summary>
		public override void RenderGameOverlay()
		{
			base.RenderGameOverlay();
			for (int i = 0; (i < this._sprites_FireBall_Landing.Length); i = (i + 1))
			{
				this._sprites_FireBall_Landing[i].Draw();
			}
			if (this._bIsFGWheelBonusActive)
			{
				// Drawing ordering so that the Planets appeared as they had in the game
				this._topScreenPlanets_fb2ab.DrawCRWheelLogo();
				this._topScreenPlanets_fb2ab.DrawJPWheelLogo();
				this._wheelbonus_FGWheel.DrawWheel();
				this._topScreenPlanets_fb2ab.DrawFGWheelLogo();
				this._wheelbonus_FGWheel.DrawFGWheelMultiplierAnimation();
			}
			else if (this._bIsCRWheelBonusActive)
			{
				// Drawing ordering so that the Planets appeared as they had in the game
				this._topScreenPlanets_fb2ab.DrawFGWheelLogo();
				this._topScreenPlanets_fb2ab.DrawJPWheelLogo();
				this._wheelbonus_CreditWheel.DrawWheel();
				this._topScreenPlanets_fb2ab.DrawCRWheelLogo();
			}
			else if (!this._bIsJPWheelBonusActive)
			{
				// Drawing the planets for the base game.
				this._topScreenPlanets_fb2ab.DrawCRWheelLogo();
				this._topScreenPlanets_fb2ab.DrawJPWheelLogo();
				this._topScreenPlanets_fb2ab.DrawFGWheelLogo();
			}
			// The jackpot meter is drawn in both branches; when the jackpot wheel is active it is
			// drawn after the wheel and its logo so it stays visible.
			if (this._bIsJPWheelBonusActive)
			{
				this._topScreenPlanets_fb2ab.DrawCRWheelLogo();
				this._topScreenPlanets_fb2ab.DrawFGWheelLogo();
				this._wheelbonus_JPWheel.DrawWheel();
				this._topScreenPlanets_fb2ab.DrawJPWheelLogo();
				this._topScreenPlanets_fb2ab.DrawJackpotMeter();
			}
			else
			{
				this._topScreenPlanets_fb2ab.DrawJackpotMeter();
			}
			this._lauchingFireBalls_fb2ab.Draw();
			this._gigManager_fb2ab.Draw();
			this._topScreenPlanets_fb2ab.DrawBonusWinBanner();
			this._sprite_RetriggerBannerBg.Draw();
			// Only the banner text sprite is clipped; its background and particles draw in full.
			DrawUtils.AddClipRect(this._clipRect_RetriggerRect);
			this._sprite_RetriggerBanner.Draw();
			DrawUtils.RemoveLastClipRectAdded();
			this._sprite_RetriggerParticles.Draw();
			this._sprite_FiveOfAKind.Draw();
		}
		
		/// <summary>
		/// Updates only the animations started for the current winning lines, plus the anticipation
		/// effect.
		/// </summary>
		public override void UpdateSymbolOverlayLayer()
		{
			base.UpdateSymbolOverlayLayer();
			for (int i = 0; (i < this._sprites_SymbolAnimationsActive.Count); i = (i + 1))
			{
				this._sprites_SymbolAnimationsActive[i].Update();
			}
			this._sprite_Anticipation.Update();
		}
		
		public override void RenderSymbolOverlayLayer()
		{
			base.RenderSymbolOverlayLayer();
			for (int i = 0; (i < this._sprites_SymbolAnimationsActive.Count); i = (i + 1))
			{
				this._sprites_SymbolAnimationsActive[i].Draw();
			}
			this._sprite_Anticipation.Draw();
		}
		
		public override void UpdatePaylineLayer()
		{
			base.UpdatePaylineLayer();
			this._paylineRenderer_fb2ab.UpdatePayline();
		}
		
		public override void RenderPaylineLayer()
		{
			base.RenderPaylineLayer();
			this._paylineRenderer_fb2ab.DrawPayline();
		}
		
		/// <summary>
		/// Draws only the base-game and free-game reel sets, without calling the base method; the
		/// game-in-game sets 2 to 6 are not drawn by this method.
		/// </summary>
		public override void RenderSymbolsLayer()
		{
			for (int i = 0; (i < 2); i = (i + 1))
			{
				this.pListReelSets[i].Render();
			}
		}
		
		/// <summary>
		/// Queues the retrigger sequence. At the current time t, particles fade in instantly and
		/// play the retrigger sound. At t + 100 the background fades in over 200 ms and the clip is
		/// set back to hide the text. At t + 3100 the particles are killed, both banner sprites
		/// fade out over 500 ms, and an 800 ms dummy action starts on the timer sprite.
		/// </summary>
		private void InitRetriggerBanner()
		{
			float fTime = PhantomUtil.PhantomGetTimeMS();
			this._sprite_RetriggerParticles.QueueFade(fTime, 0.0f, 1.0f, 0.0f);
			this._sprite_RetriggerParticles.QueuePlaySound(fTime, this._assetmap_fb2ab.sample_retrigger);
			this._sprite_RetriggerParticles.QueueStartAnimation(fTime);
			fTime = (fTime + 100f);
			this._clipRect_RetriggerRect.x = this._fRetriggerRectInitXPos;
			this._sprite_RetriggerBannerBg.QueueFade(fTime, 0.0f, 1.0f, 200f);
			this._sprite_RetriggerBanner.SetFadeLevel(1.0f);
			// Enables the clip slide in UpdateRetriggerBanner; the text sprite is set fully opaque
			// and is revealed only through the moving clip.
			this._bIsRetriggerBannerActive = true;
			fTime = (fTime + 3000f);
			this._sprite_RetriggerParticles.QueueKillParticles(fTime);
			this._sprite_RetriggerParticles.StopAnimation();
			this._sprite_RetriggerBannerBg.QueueFade(fTime, 1.0f, 0.0f, 500f);
			this._sprite_RetriggerBanner.QueueFade(fTime, 1.0f, 0.0f, 500f);
			this._sprite_BonusDummyTimer.QueueDummyAction(fTime, 800f);
		}
		
		/// <summary>
		/// While the slide is active, the clip x follows the particle animation's current tile.
		/// Once it reaches the final x it is pinned there and the slide stops.
		/// </summary>
		private void UpdateRetriggerBanner()
		{
			this._sprite_RetriggerBannerBg.Update();
			this._sprite_RetriggerBanner.Update();
			this._sprite_RetriggerParticles.Update();
			if (this._bIsRetriggerBannerActive)
			{
				this._clipRect_RetriggerRect.x = this.GetRetriggerClipRectValue();
				if ((this._clipRect_RetriggerRect.x >= this._fRetriggerRectFinalXPos))
				{
					this._clipRect_RetriggerRect.x = this._fRetriggerRectFinalXPos;
					this._bIsRetriggerBannerActive = false;
				}
			}
		}
		
		/// <summary>
		/// Before each spin the top-screen bonus state resets and fireball landing sounds start
		/// again from sample 0.
		/// </summary>
		public override void PreSpinCleanUp()
		{
			base.PreSpinCleanUp();
			this._topScreenPlanets_fb2ab.ResetAllBonuses();
			this._iBonusLandingSoundCount = 0;
		}
		
		/// <summary>
		/// The mystery-symbol cheat lasts a single spin: after every spin it goes back to -1 and
		/// the button returns to its idle text.
		/// </summary>
		protected override void PostSpinCleanup()
		{
			base.PostSpinCleanup();
			(this.mathModel as FireBallIIAfterBurnMathModel).iCheatMysterySymbol = -1;
			this.UpdateMysteryCheatButton((this.mathModel as FireBallIIAfterBurnMathModel).iCheatMysterySymbol);
		}
		
		/// <summary>
		/// Runs as each reel of any set lands. It refreshes landing-sound data on the first reel
		/// and counts fireballs. It then stops the next reel with a delay based on anticipation,
		/// cleans up effects on the fifth reel, and plays landing sounds.
		/// </summary>
		public override void HandleReelLandedEvent(int iReelSetID, int iReelID)
		{
			base.HandleReelLandedEvent(iReelSetID, iReelID);
			// At the first landing the result is already known, so the dummy paylines are read
			// once here to find which reels carry scoring wilds and red sevens.
			if ((iReelID == 0))
			{
				this.CheckWildAndRedSevenSymbolsInPayline();
				// Resetting the Sounds if the any of the previous sounds is played.
				this.pSlotCelebrationManager.SetFreeSpinsCounter(this._assetmap_fb2ab.sample_freespin_rollup);
				this.pSlotCelebrationManager.SetFreeSpinStinger(this._assetmap_fb2ab.sample_freespin_snap);
			}
			this.HandlePossibilityOfBonusSymbolLanding(iReelSetID, iReelID);
			if ((iReelID == 0))
			{
				this._fReelStopDuration = 500.0f;
			}
			// The next reel of this set stops (a game-in-game's three reels land here too).
			if ((iReelID < this.pListReelSets.At(iReelSetID).GetNumberOfReels() - 1))
			{
				// Anticipation happens only when exactly four fireballs have landed. The longer
				// delay is chosen only while the delay still equals 500, so once it is raised the
				// remaining reels keep it. For example, four fireballs after reel 2 stop reels 3
				// and 4 at 2250 unless reel 3 adds a fifth.
				if ((this._iNumberOfFireBallSymbolsLanded == 4))
				{
					this.StartAnticipation((iReelID + 1), iReelSetID);
					if ((iReelID == 0))
					{
						this._fReelStopDuration = 1375;
					}
					else if (((iReelID == 1) && (this._fReelStopDuration == 500.0f)))
					{
						this._fReelStopDuration = 1666f;
					}
					else if (((iReelID == 2) && (this._fReelStopDuration == 500.0f)))
					{
						this._fReelStopDuration = 2250f;
					}
					else if (((iReelID == 3) && (this._fReelStopDuration == 500.0f)))
					{
						this._fReelStopDuration = 3000f;
					}
					this.pListReelSets.At(iReelSetID).StopReel((iReelID + 1), this._fReelStopDuration);
				}
				else
				{
					// With fewer than four fireballs, or five or more, the next reel stops at the
					// normal 500 delay.
					this._fReelStopDuration = 500.0f;
					this.pListReelSets.At(iReelSetID).StopReel((iReelID + 1), this._fReelStopDuration);
				}
			}
			// Reel 4 is the last reel only for the five-reel sets. The three-reel game-in-game
			// sets never reach it, so these cleanups never run for them.
			if ((iReelID == 4))
			{
				if (this.m_bDoingAnticipation)
				{
					this.StopAnticipation(this._fReelStopDuration);
				}
				this.StopBonusSymbolLandingAnimation();
			}
			// Must follow HandlePossibilityOfBonusSymbolLanding: the wild count inside overwrites
			// the per-reel fireball count that was just used.
			this.PlaySymbolLandingSound(iReelSetID, iReelID);
			this._assetmap_fb2ab.sample_reelstop.Play();
		}
		
		/// <summary>
		/// Clears the per-symbol win sound flags before each payout pass, so each symbol's win
		/// sound plays at most once per payout cycle.
		/// </summary>
		public override void SetSlotToPayout(bool bDoPaylinePayouts, bool bDoScatterPayouts, bool bDoBonusOnlyPayout)
		{
			// Resetting the values to default
			this._bSymbolSoundForRed7 = false;
			this._bSymbolSoundForSilver7 = false;
			this._bSymbolSoundForBlue7 = false;
			this._bSymbolSoundForBonus = false;
			this._bSymbolSoundForWild = false;
			base.SetSlotToPayout(bDoPaylinePayouts, bDoScatterPayouts, bDoBonusOnlyPayout);
		}
		
		/// <summary>
		/// Draws the shown line, starts its symbol animations and plays at most one symbol sound.
		/// Wild is checked first, then the three sevens, then the fireball, and each sound plays
		/// only if it has not played yet this payout.
		/// </summary>
		protected override void HandleShowWinningLine(SlotEvent e)
		{
			base.HandleShowWinningLine(e);
			SlotEventShowWinningLine eShowLine = (e as SlotEventShowWinningLine);
			WinningLineInfo winningLine = eShowLine.winningLines.At(eShowLine.currentShowingIndex);
			this._paylineRenderer_fb2ab.CreatePayline(winningLine, this.GetAppropriateReelSet());
			this.AddAnimationForPaylineSymbols(winningLine);
			// This is the winning line which was set as the anticipation/bonus info	and the winning sound in played as below
			if ((winningLine.paylineIndex == -2))
			{
				return;
			}
			// Checking for the mixed combination of Sevens. Not going to play sound of ain't any wild while evaluating mixed sevens payline.	
			bool bCheckIsMixedPayline = this.IsMixedPayline(winningLine);
			if ((!this._bSymbolSoundForWild && this.IsWinningLineHaveSymbol(winningLine, 0)))
			{
				this._assetmap_fb2ab.sample_wild.Play();
				this._bSymbolSoundForWild = true;
			}
			else if ((!this._bSymbolSoundForRed7 && !bCheckIsMixedPayline && this.IsWinningLineHaveSymbol(winningLine, 1)))
			{
				this._assetmap_fb2ab.sample_red_7.Play();
				this._bSymbolSoundForRed7 = true;
			}
			else if ((!this._bSymbolSoundForSilver7 && !bCheckIsMixedPayline && this.IsWinningLineHaveSymbol(winningLine, 2)))
			{
				this._assetmap_fb2ab.sample_white_7.Play();
				this._bSymbolSoundForSilver7 = true;
			}
			else if ((!this._bSymbolSoundForBlue7 && !bCheckIsMixedPayline && this.IsWinningLineHaveSymbol(winningLine, 3)))
			{
				this._assetmap_fb2ab.sample_black_7.Play();
				this._bSymbolSoundForBlue7 = true;
			}
			else if ((!this._bSymbolSoundForBonus && this.IsWinningLineHaveSymbol(winningLine, 7)))
			{
				this._assetmap_fb2ab.sample_fireball.Play();
				this._bSymbolSoundForBonus = true;
			}
		}
		
		/// <summary>
		/// Checks only the line's first symbol, so a line led by a wild counts as a wild line even
		/// if sevens follow.
		/// </summary>
		private bool IsWinningLineHaveSymbol(WinningLineInfo winningLine, int SymbolIndex)
		{
			if ((winningLine.GetSymbolsInPayline()[0].GetIndex() == SymbolIndex))
			{
				return true;
			}
			return false;
		}
		
		/// <summary>
		/// A line is mixed only if its first symbol is a seven (1, 2 or 3) and at least one other
		/// winning symbol has a different index, wilds included. Seed 1 followed by 1, 0 is mixed,
		/// and 1, 1, 1 is not.
		/// </summary>
		private bool IsMixedPayline(WinningLineInfo winningline)
		{
			bool bIsMixedPayline = false;
			int iCount;
			HydraSymbol pSeed = winningline.GetSymbolsInPayline()[0];
			if (!this.IsWinnigSymbolIsSeven(pSeed.GetIndex()))
			{
				return bIsMixedPayline;
			}
			for (iCount = 1; (iCount < winningline.winningSymbolCount); iCount = (iCount + 1))
			{
				HydraSymbol pSymbol = winningline.GetSymbolsInPayline()[iCount];
				if ((pSymbol.GetIndex() == pSeed.GetIndex()))
				{
					continue;
				}
				bIsMixedPayline = true;
			}
			return bIsMixedPayline;
		}
		
		/// <summary>
		/// When payline cycling ends, payline visuals and symbol animations are cleared, the
		/// fireball sound is stopped, and the five-of-a-kind banner is hidden.
		/// </summary>
		protected override void EndPaylineCycling()
		{
			base.EndPaylineCycling();
			this._paylineRenderer_fb2ab.OnEndPaylineCycle();
			this.ResetPaylineAnimations();
			this._assetmap_fb2ab.sample_fireball.Stop();
			this.KillFiveOfAKindAnimation();
		}
		
		private bool IsWinnigSymbolIsSeven(int WinningSymbolID)
		{
			if (((WinningSymbolID == 1) || (WinningSymbolID == 2) || (WinningSymbolID == 3)))
			{
				return true;
			}
			return false;
		}
		
		private HydraReelSet GetAppropriateReelSet()
		{
			if (this.IsDoingFreeSpins)
			{
				return this.pListReelSets.At(1);
			}
			return this.pListReelSets.At(0);
		}
		
		/// <summary>
		/// For each winning position whose symbol is a wild, a seven or a fireball and is not
		/// already animating, the static symbol is hidden and the prebuilt animation over that cell
		/// is shown and started. Rows are 1-based here, which is why row - 1 indexes the grid.
		/// </summary>
		private void AddAnimationForPaylineSymbols(WinningLineInfo winningLine)
		{
			int iSymbolCount;
			HydraReelSet pSet = this.GetAppropriateReelSet();
			HydraSymbol pSymbol;
			PhantomSprite pSpriteAnimation;
			List<SlotSymbolPosition> pPositions = winningLine.GetSlotSymbolPositionsForWinningSymbols();
			for (iSymbolCount = 0; (iSymbolCount < pPositions.Count); iSymbolCount = (iSymbolCount + 1))
			{
				pSymbol = pSet.GetHydraSymbolImage(pPositions[iSymbolCount].reel, pPositions[iSymbolCount].row);
				if ((this.IsSymbolAnimationEnabled(pSymbol) && !this._symbolPositions_AnimatingPositions.Contains(pPositions[iSymbolCount])))
				{
					this._symbolPositions_AnimatingPositions.Add(pPositions[iSymbolCount]);
					pSymbol.SetVisibility(false);
					pSpriteAnimation = this.GetAppropriateSymbolAnimation(pPositions[iSymbolCount], pSymbol);
					pSpriteAnimation.SetFadeLevel(1.0f);
					pSpriteAnimation.StartAnimation();
					this._sprites_SymbolAnimationsActive.Add(pSpriteAnimation);
				}
			}
		}
		
		private bool IsSymbolAnimationEnabled(HydraSymbol pSymbol)
		{
			switch (pSymbol.GetIndex())
			{
				case 0:
				case 1:
				case 2:
				case 3:
				case 7:
					return true;
				default:
					return false;
			}
		}
		
		private PhantomSprite GetAppropriateSymbolAnimation(SlotSymbolPosition SymbolPosition, HydraSymbol pSymbol)
		{
			switch (pSymbol.GetIndex())
			{
				case 0:
					return this._sprites_Wild_SymbolAnimations[SymbolPosition.reel][(SymbolPosition.row - 1)];
				case 7:
					return this._sprites_Bonus_SymbolAnimations[SymbolPosition.reel][(SymbolPosition.row - 1)];
				case 1:
					return this._sprites_Red7_SymbolAnimations[SymbolPosition.reel][(SymbolPosition.row - 1)];
				case 2:
					return this._sprites_Silver7_SymbolAnimations[SymbolPosition.reel][(SymbolPosition.row - 1)];
				case 3:
					return this._sprites_Blue7_SymbolAnimations[SymbolPosition.reel][(SymbolPosition.row - 1)];
				default:
					return null;
			}
		}
		
		/// <summary>
		/// Makes every hidden symbol visible again and stops its animation, relying on both
		/// tracking lists having matching length and order. Symbols are looked up on the current
		/// mode's reel set, so this must run before the active set changes.
		/// </summary>
		private void ResetPaylineAnimations()
		{
			int iAnimCount = 0;
			HydraReelSet pSet = this.GetAppropriateReelSet();
			for (iAnimCount = 0; (iAnimCount < this._symbolPositions_AnimatingPositions.Count); iAnimCount = (iAnimCount + 1))
			{
				HydraSymbol pSymbol = pSet.GetHydraSymbolImage(this._symbolPositions_AnimatingPositions[iAnimCount].reel, this._symbolPositions_AnimatingPositions[iAnimCount].row);
				pSymbol.SetVisibility(true);
				this._sprites_SymbolAnimationsActive[iAnimCount].StopAnimation();
				this._sprites_SymbolAnimationsActive[iAnimCount].SetFadeLevel(0.0f);
			}
			this._symbolPositions_AnimatingPositions.Clear();
			this._sprites_SymbolAnimationsActive.Clear();
		}
		
		/// <summary>
		/// Collects the line positions of red sevens and wilds on every SPECIFIC_POSITIONS dummy
		/// line. Positions repeat if several lines share them, which only adds duplicate digits to
		/// the strings.
		/// </summary>
		public void CheckWildAndRedSevenSymbolsInPayline()
		{
			PhantomArrayList<WinningLineInfo> pEmptyWinningLines = this.pListReelSets[this.GetAppropriateReelSetID()].GetDummyPaylines(this.GetTotalBetAmount(true), this.m_iBetPerLine, this.IsDoingFreeSpins);
			WinningLineInfo pLineInfo;
			for (int i = 0; (i < pEmptyWinningLines.Size()); i = (i + 1))
			{
				pLineInfo = pEmptyWinningLines[i];
				if (pLineInfo.winningLineType == WinningLineTypes.SPECIFIC_POSITIONS)
				{
					for (int j = 0; (j < pLineInfo.winningSymbolCount); j = (j + 1))
					{
						if ((pLineInfo.GetSymbolsInPayline()[j].GetIndex() == 1))
						{
							this._strRedSevenReelIds += j.ToString();
						}
						else if ((pLineInfo.GetSymbolsInPayline()[j].GetIndex() == 0))
						{
							this._strWildReelIds += j.ToString();
						}
					}
				}
			}
		}

		
		protected override HydraPaychart GetNewHydraPaychart()
		{
			return new HydraOnDemandPaychart(this.SlotInfo.PaychartFolderName);
		}
		
		/// <summary>
		/// Builds the paychart and its three navigation buttons. The second SetPayglassDrawRect
		/// call, using coordinate entry 25, runs last.
		/// </summary>
		public override void InitPaycharts()
		{
			this.m_pPaychartObject = this.GetNewHydraPaychart();
			this.m_pPaychartObject.SetPayglassDrawRect(GetPaychartDrawRect());
			this.m_pPaychartObject.ActivateNavigationButton(0, this.assetMap_HydraBase.pTexture_PaychartNavigationButtons_Previous, this.pList_HydraPaychartCoords[0], this.pList_HydraPaychartCoords[0].Center(), this.assetMap_HydraBase.pSample_helpPrevious);
			this.m_pPaychartObject.ActivateNavigationButton(1, this.assetMap_HydraBase.pTexture_PaychartNavigationButtons_ReturnToGame, this.pList_HydraPaychartCoords[1], this.pList_HydraPaychartCoords[1].Center(), this.assetMap_HydraBase.pSample_helpReturnToGame);
			this.m_pPaychartObject.ActivateNavigationButton(2, this.assetMap_HydraBase.pTexture_PaychartNavigationButtons_Next, this.pList_HydraPaychartCoords[2], this.pList_HydraPaychartCoords[2].Center(), this.assetMap_HydraBase.pSample_helpNext);
			this.m_pPaychartObject.SetPayglassDrawRect(_assetmap_fb2ab.Coords.GetRect(25));
		}
		
		/// <summary>
		/// These paychart handlers only play the button click and do not call their base
		/// implementations.
		/// </summary>
		public override void HandleShowPaycharts(SlotEvent e)
		{
			this.assetMap_HydraBase.pSample_ButtonClick.Play();
		}
		
		public override void HandleNextPaychart(SlotEvent e)
		{
			this.assetMap_HydraBase.pSample_ButtonClick.Play();
		}
		
		public override void HandlePreviousPaychart(SlotEvent e)
		{
			this.assetMap_HydraBase.pSample_ButtonClick.Play();
		}
		
		public override void HandleReturnToGamePaychart(SlotEvent e)
		{
			this.assetMap_HydraBase.pSample_ButtonClick.Play();
		}
		
		public override bool CollectablesEnabled()
		{
			return true;
		}
		
		/// <summary>
		/// Sets up collectables for the base and free-game sets, then registers symbol filters for
		/// each game-in-game set. The ranges for sets 2 to 6 are 8 to 13, 14 to 22, 23 to 29, 30 to
		/// 36 and 37 to 43, covering all 36 game-in-game symbols in order.
		/// </summary>
		protected override void SetupCollectablesInfo(CollectablesSlotInfo collectableInfo)
		{
			base.SetupCollectablesInfo(collectableInfo);
			collectableInfo.SetReelSetInfo(0, 20, -1);
			collectableInfo.SetReelSetInfo(1, 20, 112);
			int[] iSymbolStarts = new int[] {
					8,
					14,
					23,
					30,
					37};
			int[] iSymbolCount = new int[] {
					6,
					9,
					7,
					7,
					7};
			int iID = -1;
			for (int j = 2; (j < 7); j = (j + 1))
			{
				// iID starts at -1 so that its first increment matches set 2 with the first
				// start/count pair.
				iID = (iID + 1);
				int iSymbolStart = iSymbolStarts[iID];
				for (int k = 0; (k < iSymbolCount[iID]); k = (k + 1))
				{
					this.pSlotCollectablesManager.filterTableController.SymbolFilterAdd(j, iSymbolStart);
					iSymbolStart = (iSymbolStart + 1);
				}
			}
		}
		
		/// <summary>
		/// Returns a new rectangle for the coordinate ID, which symbol and reel constructors
		/// receive.
		/// </summary>
		private PhantomRect GetRectForCoord(int iCoordID)
		{
			return this._assetmap_fb2ab.Coords.GetNewRect(iCoordID);
		}
		
		// All the info of each reel set is contained in reel set class.
		// Handling them in this way is easier than creating and deleting instances
		// - Sounds are not used with active flag
		// - Only one set should be active and visible at once
		private void SetReelState(HydraReelSet pSet, bool bIsActive)
		{
			pSet.SetIsActive(bIsActive);
			pSet.SetIsVisible(bIsActive);
			pSet.SetDoBroadcastLineInfo(bIsActive);
		}
		
		/// <summary>
		/// Changes activity and line broadcasting but leaves visibility alone, so a reel set stays
		/// on screen while a bonus runs over it.
		/// </summary>
		private void SetReelStateWithoutFading(HydraReelSet pSet, bool bIsActive)
		{
			pSet.SetIsActive(bIsActive);
			pSet.SetDoBroadcastLineInfo(bIsActive);
		}
		
		/// <summary>
		/// Base reels 0 to 4 use coordinate entries 1 to 5; any other ID gets an empty rectangle.
		/// </summary>
		private PhantomRect GetRectForReel(int iReelID)
		{
			switch (iReelID)
			{
				case 0:
					return this.GetRectForCoord(1);
				case 1:
					return this.GetRectForCoord(2);
				case 2:
					return this.GetRectForCoord(3);
				case 3:
					return this.GetRectForCoord(4);
				case 4:
					return this.GetRectForCoord(5);
				default:
					return new PhantomRect(0.0f, 0.0f, 0.0f, 0.0f);
			}
		}
		
		/// <summary>
		/// The game-in-game reels map in reverse: reel 0 to entry 18, reel 1 to 17 and reel 2 to
		/// 16.
		/// </summary>
		private PhantomRect GetRectForGIGReel(int iReelID)
		{
			switch (iReelID)
			{
				case 0:
					return this.GetRectForCoord(18);
				case 1:
					return this.GetRectForCoord(17);
				case 2:
					return this.GetRectForCoord(16);
			}
			return new PhantomRect(0.0f, 0.0f, 0.0f, 0.0f);
		}
		
		/// <summary>
		/// A red seven thump plays when this reel's digit is in the red seven string and a red
		/// seven is visible on it, and the sample is chosen by reel ID. A wild thump uses the
		/// running wild-reel count instead, so the first wild reel plays sample 0 whatever its
		/// position.
		/// </summary>
		private void PlaySymbolLandingSound(int iReelSetID, int iReelID)
		{
			if ((this._strRedSevenReelIds.Contains(iReelID.ToString()) && this.IsRedSevenLanded(iReelSetID, iReelID)))
			{
				this._assetmap_fb2ab.samples_thumpbs[iReelID].Play();
			}
			if ((this._strWildReelIds.Contains(iReelID.ToString()) && (this.GetNumberOfLandedSymbols(iReelSetID, iReelID, 0) > 0)))
			{
				this._iNumberOfWildSymbolsLanded = (this._iNumberOfWildSymbolsLanded + 1);
				this._assetmap_fb2ab.samples_thumpbs[(this._iNumberOfWildSymbolsLanded - 1)].Play();
			}
		}
		
		/// <summary>
		/// Scans the visible rows, which are 1-based, and stops at the first red seven.
		/// </summary>
		private bool IsRedSevenLanded(int iSetID, int iReelID)
		{
			bool bReturnValue = false;
			int iRowID = 0;
			for (iRowID = 1; (iRowID < (this.pListReelSets[iSetID].GetNumberOfVisibleRowsForReel(iReelID) + 1)); iRowID = (iRowID + 1))
			{
				HydraSymbol pSymbol = this.pListReelSets[iSetID].GetHydraSymbolImage(iReelID, iRowID);
				if ((pSymbol.GetIndex() == 1))
				{
					bReturnValue = true;
					break;
				}
			}
			return bReturnValue;
		}
		
		/// <summary>
		/// Adds this reel's fireballs to the spin total. The landing effect and sound run only if
		/// this reel had at least one, which GetNumberOfLandedSymbols has just recorded.
		/// </summary>
		private void HandlePossibilityOfBonusSymbolLanding(int iReelSetID, int iReelID)
		{
			this._iNumberOfFireBallSymbolsLanded = (this._iNumberOfFireBallSymbolsLanded + this.GetNumberOfLandedSymbols(iReelSetID, iReelID, 7));
			if ((this._iNumberOfFireBallSymbolsOnCurrentReel > 0))
			{
				this.StartBonusSymbolLandingAnimation(iReelID, this._iNumberOfFireBallSymbolsLanded);
				this.PlayBonusSymbolLandingSound(iReelID, this._iNumberOfFireBallSymbolsLanded);
			}
		}
		
		/// <summary>
		/// Counts the visible rows showing the given symbol index. It stores the count in
		/// _iNumberOfFireBallSymbolsOnCurrentReel whatever symbol is asked for, and returns the
		/// count.
		/// </summary>
		private int GetNumberOfLandedSymbols(int ReelSetID, int ReelID, int SymbolIndexToCheck)
		{
			this._iNumberOfFireBallSymbolsOnCurrentReel = 0;
			int iRow = 0;
			for (iRow = 1; (iRow < (this.pListReelSets[ReelSetID].GetNumberOfVisibleRowsForReel(ReelID) + 1)); iRow = (iRow + 1))
			{
				HydraSymbol pSymbol = this.pListReelSets[ReelSetID].GetHydraSymbolImage(ReelID, iRow);
				if ((pSymbol.GetIndex() == SymbolIndexToCheck))
				{
					this._iNumberOfFireBallSymbolsOnCurrentReel = (this._iNumberOfFireBallSymbolsOnCurrentReel + 1);
				}
			}
			return this._iNumberOfFireBallSymbolsOnCurrentReel;
		}
		
		/// <summary>
		/// Reels 0 to 3 always play the next fireball thump. Reel 4 plays one only when the total
		/// has reached five, so a fifth-reel fireball that completes a trigger is the one that
		/// sounds. Fireballs on reels 0, 2 and 4 with five in total play samples 0, 1 and 2.
		/// </summary>
		private void PlayBonusSymbolLandingSound(int iReelID, int iNumberOfFireBallSymbolsLanded)
		{
			if ((iReelID < 5))
			{
				if ((iReelID < 4))
				{
					this._assetmap_fb2ab.samples_thumpas[this._iBonusLandingSoundCount].Play();
					this._iBonusLandingSoundCount = (this._iBonusLandingSoundCount + 1);
				}
				if (((iReelID == 4) && (iNumberOfFireBallSymbolsLanded >= 5)))
				{
					this._assetmap_fb2ab.samples_thumpas[this._iBonusLandingSoundCount].Play();
					this._iBonusLandingSoundCount = (this._iBonusLandingSoundCount + 1);
				}
			}
		}
		
		/// <summary>
		/// Moves the anticipation effect onto the given reel's midpoint, shows it, starts it and
		/// plays the wind-up loop; m_bDoingAnticipation lets the last-reel landing stop it.
		/// </summary>
		private void StartAnticipation(int iReelID, int iReelSetID)
		{
			this._sprite_Anticipation.SetMidPosition(this.GetPointForReel(iReelID));
			this._sprite_Anticipation.SetFadeLevel(1.0f);
			this._sprite_Anticipation.StartAnimation();
			this._assetmap_fb2ab.sample_wind_up.Play();
			this.m_bDoingAnticipation = true;
		}
		
		private void StopAnticipation(float fTime)
		{
			this._sprite_Anticipation.QueueFade(fTime, 1.0f, 0.0f, 200f);
			this._sprite_Anticipation.QueueStopAnimation(fTime);
			this._sprite_Anticipation.QueueFadeOutSound(fTime, 200f, this._assetmap_fb2ab.sample_wind_up,false);
			this.m_bDoingAnticipation = false;
		}
		
		private PhantomPoint GetPointForReel(int iReelID)
		{
			switch (iReelID)
			{
				case 0:
					return this._assetmap_fb2ab.Coords.GetMidPoint(1);
				case 1:
					return this._assetmap_fb2ab.Coords.GetMidPoint(2);
				case 2:
					return this._assetmap_fb2ab.Coords.GetMidPoint(3);
				case 3:
					return this._assetmap_fb2ab.Coords.GetMidPoint(4);
				case 4:
					return this._assetmap_fb2ab.Coords.GetMidPoint(5);
				default:
					return new PhantomPoint(0.0f, 0.0f);
			}
		}
		
		/// <summary>
		/// Uses the same gating as the landing sound: reels 0 to 3 always burst, and reel 4 bursts
		/// only once the total reaches five.
		/// </summary>
		private void StartBonusSymbolLandingAnimation(int iReelID, int iNumberOfFireBallSymbolsLanded)
		{
			if ((iReelID < 5))
			{
				if ((iReelID < 4))
				{
					this._sprites_FireBall_Landing[iReelID].SetMidPosition(this.GetPointForReel(iReelID));
					this._sprites_FireBall_Landing[iReelID].SetFadeLevel(1.0f);
					this._sprites_FireBall_Landing[iReelID].StartAnimation();
				}
				if (((iReelID == 4) && (iNumberOfFireBallSymbolsLanded >= 5)))
				{
					this._sprites_FireBall_Landing[iReelID].SetMidPosition(this.GetPointForReel(iReelID));
					this._sprites_FireBall_Landing[iReelID].SetFadeLevel(1.0f);
					this._sprites_FireBall_Landing[iReelID].StartAnimation();
				}
			}
		}
		
		/// <summary>
		/// 200 ms from now, all five landing bursts are set to fade 0 and stopped, whether or not
		/// each one started.
		/// </summary>
		private void StopBonusSymbolLandingAnimation()
		{
			int iParticleCount;
			float fTime = (PhantomUtil.PhantomGetTimeMS() + 200f);
			for (iParticleCount = 0; (iParticleCount < this._sprites_FireBall_Landing.Length); iParticleCount = (iParticleCount + 1))
			{
				this._sprites_FireBall_Landing[iParticleCount].QueueFade(fTime, 0.0f, 0.0f);
				this._sprites_FireBall_Landing[iParticleCount].QueueStopAnimation(fTime);
			}
		}
		
		/// <summary>
		/// Case 106 reads the credit-wheel prizes, 107 the jackpot-wheel prizes and 108 the
		/// free-game-wheel prizes, passing that wheel's triggered count. Any active cheat is
		/// applied before the read. The result is stored in _pWheelPrizes and returned, so an
		/// unknown ID returns the previous array.
		/// </summary>
		public PhantomPickemPrize[] GetWheelPrizes(int iWheelBonusID)
		{
			switch (iWheelBonusID)
			{
				case 106:
					if (this._bIsCRWheelCheatON)
					{
						this.SetCheatValueForWheel(this._bIsCRWheelCheatON, 5);
					}
					this._pWheelPrizes = (this.mathModel as FireBallIIAfterBurnMathModel).GetCreditWheelPrizes(this._iTriggeredBonusCount[5]);
					break;
				case 107:
					if (this._bIsJPWheelCheatON)
					{
						this.SetCheatValueForWheel(this._bIsJPWheelCheatON, 6);
					}
					this._pWheelPrizes = (this.mathModel as FireBallIIAfterBurnMathModel).GetJackpotWheelPrizes(this._iTriggeredBonusCount[6]);
					break;
				case 108:
					if (this._bIsFGWheelCheatON)
					{
						this.SetCheatValueForWheel(this._bIsFGWheelCheatON, 7);
					}
					this._pWheelPrizes = (this.mathModel as FireBallIIAfterBurnMathModel).GetFreeSpinWheelPrizes(this._iTriggeredBonusCount[7]);
					break;
			}
			return this._pWheelPrizes;
		}
		
		/// <summary>
		/// Shows the main bonus banner with the current mode's total, then queues tally banners
		/// from 1000 ms on. Each shown banner adds the value its call returns to the running start
		/// time. After the main banner fades out, the dummy timer runs for the total plus 1500 ms.
		/// </summary>
		private void InitFeatureTransOutBonus()
		{
			float fTime = 0.0f;
			if (this.IsDoingFreeSpins)
			{
				this._topScreenPlanets_fb2ab.FadeInFireBallMainBannerAnimation(this._lTotalBonusWinAmount_FG, this._bIsFGConditionMet, false);
			}
			else
			{
				this._topScreenPlanets_fb2ab.FadeInFireBallMainBannerAnimation(this._lTotalBonusWinAmount_BG, this._bIsFGConditionMet, false);
			}
			fTime = 1000f;
			// Game-in-game and wheel tallies appear only when that bonus was triggered and won
			// something; the free-game wheel tally appears whenever it was triggered, with amount
			// 0.
			if (((this._iTriggeredBonusCount[0] > 0) && (this._gigManager_fb2ab.GetWinningsForGIg(0) > 0)))
			{
				fTime = (fTime + this._topScreenPlanets_fb2ab.FadeInTriggeredBonusTallyBanners(0, this._gigManager_fb2ab.GetWinningsForGIg(0), fTime));
			}
			if (((this._iTriggeredBonusCount[1] > 0) && (this._gigManager_fb2ab.GetWinningsForGIg(1) > 0)))
			{
				fTime = (fTime + this._topScreenPlanets_fb2ab.FadeInTriggeredBonusTallyBanners(1, this._gigManager_fb2ab.GetWinningsForGIg(1), fTime));
			}
			if (((this._iTriggeredBonusCount[2] > 0) && (this._gigManager_fb2ab.GetWinningsForGIg(2) > 0)))
			{
				fTime = (fTime + this._topScreenPlanets_fb2ab.FadeInTriggeredBonusTallyBanners(2, this._gigManager_fb2ab.GetWinningsForGIg(2), fTime));
			}
			if (((this._iTriggeredBonusCount[3] > 0) && (this._gigManager_fb2ab.GetWinningsForGIg(3) > 0)))
			{
				fTime = (fTime + this._topScreenPlanets_fb2ab.FadeInTriggeredBonusTallyBanners(3, this._gigManager_fb2ab.GetWinningsForGIg(3), fTime));
			}
			if (((this._iTriggeredBonusCount[4] > 0) && (this._gigManager_fb2ab.GetWinningsForGIg(4) > 0)))
			{
				fTime = (fTime + this._topScreenPlanets_fb2ab.FadeInTriggeredBonusTallyBanners(4, this._gigManager_fb2ab.GetWinningsForGIg(4), fTime));
			}
			if (((this._iTriggeredBonusCount[5] > 0) && (this._wheelbonus_CreditWheel.TotalWinInCreditWheel > 0)))
			{
				fTime = (fTime + this._topScreenPlanets_fb2ab.FadeInTriggeredBonusTallyBanners(5, this._wheelbonus_CreditWheel.TotalWinInCreditWheel, fTime));
			}
			if (((this._iTriggeredBonusCount[6] > 0) && (this._wheelbonus_JPWheel.TotalWinInJackpotWheel > 0)))
			{
				fTime = (fTime + this._topScreenPlanets_fb2ab.FadeInTriggeredBonusTallyBanners(6, this._wheelbonus_JPWheel.TotalWinInJackpotWheel, fTime));
			}
			if ((this._iTriggeredBonusCount[7] > 0))
			{
				fTime = (fTime + this._topScreenPlanets_fb2ab.FadeInTriggeredBonusTallyBanners(7, 0, fTime));
			}
			this._topScreenPlanets_fb2ab.FadeOutFireBallMainBannerAnimation(fTime, false);
			fTime = (fTime + 1500);
			this._sprite_BonusDummyTimer.QueueDummyAction(PhantomUtil.PhantomGetTimeMS(), fTime);
		}
		
		/// <summary>
		/// Moves into the free game. The base-game bonus total becomes the free-spin win offset,
		/// the backgrounds swap, and set 0 is turned off. Set 1 is randomized and then given set
		/// 0's visible symbols so the reels look unchanged, before it is turned on and the
		/// free-spin music starts.
		/// </summary>
		private void InitFSTransIn()
		{
			this.iFreeSpinWinOffset = this._lTotalBonusWinAmount_BG;
			this._sprite_FreegameBkg.SetFadeLevel(1.0f);
			this._sprite_FreeGameReelFrame.SetFadeLevel(1.0f);
			this._sprite_BasegameBkg.SetFadeLevel(0.0f);
			this._sprite_BaseGameReelFrame.SetFadeLevel(0.0f);
			this.SetReelState(this.pListReelSets.At(0), false);
			pListReelSets[1].RandomizeReels();
			this.SetFreeGameReelSetInitialSymbols();
			this.SetReelState(this.pListReelSets.At(1), true);
			this.pSlotCelebrationManager.StartFreeSpinMusic();
			this._sprite_BonusDummyTimer.QueueDummyAction(PhantomUtil.PhantomGetTimeMS(), 500f);
		}
		
		/// <summary>
		/// Copies the symbol index at rows 0 to 3 of each of the five reels from set 0 to set 1,
		/// and marks each free-game image dirty so it redraws with the copied symbol.
		/// </summary>
		private void SetFreeGameReelSetInitialSymbols()
		{
			for (int iCount = 0; (iCount < 5); iCount = (iCount + 1))
			{
				for (int jCount = 0; (jCount < 4); jCount = (jCount + 1))
				{
					HydraSymbol pSymbol = this.pListReelSets[0].GetHydraSymbolImage(iCount, jCount);
					this.pListReelSets[1].SetSymbolType(iCount, jCount, pSymbol.GetIndex());
					this.pListReelSets[1].GetHydraSymbolImage(iCount, jCount).SetSymbolAsDirty();
				}
			}
		}
		
		/// <summary>
		/// After the 500 ms hold, the celebration win amount and offset are reset so free-spin wins
		/// count from zero.
		/// </summary>
		private void UpdateFSTransIn()
		{
			if (this._sprite_BonusDummyTimer.ActionsComplete())
			{
				this.pSlotCelebrationManager.ResetWinAmount();
				this.pSlotCelebrationManager.ResetWinOffset();
				this.CheckPayoutStatus();
			}
		}
		
		/// <summary>
		/// Swaps back to the base-game backgrounds and reel set. Payline animations are cleared
		/// first, while the free-game set is still the one GetAppropriateReelSet returns.
		/// </summary>
		private void InitFSTransOut()
		{
			this._sprite_BasegameBkg.SetFadeLevel(1.0f);
			this._sprite_BaseGameReelFrame.SetFadeLevel(1.0f);
			this._sprite_FreegameBkg.SetFadeLevel(0.0f);
			this._sprite_FreeGameReelFrame.SetFadeLevel(0.0f);
			this.ResetPaylineAnimations();
			this._paylineRenderer_fb2ab.OnEndPaylineCycle();
			this.SetReelState(this.pListReelSets.At(0), true);
			this.SetReelState(this.pListReelSets.At(1), false);
			this._sprite_BonusDummyTimer.QueueDummyAction(PhantomUtil.PhantomGetTimeMS(), 100f);
		}
		
		private void UpdateFSTransOut()
		{
			if (this._sprite_BonusDummyTimer.ActionsComplete())
			{
				this.CheckPayoutStatus();
			}
		}
		
		/// <summary>
		/// The free-spin part is the accumulator value minus the base-game bonus total, and the
		/// base total is then raised to the grand total. With an accumulator of 5000 and a base
		/// total of 1200, the tally shows 3800 and the total becomes 5000. With insta spins, the
		/// free-spin win amount is added to the total instead.
		/// </summary>
		private void InitFGTallyBanners()
		{
			float fTime = 0.0f;
			long lAccumulatedAmount = ((this.pSlotCelebrationManager as FireBallIIAfterBurnCelebrations).GetCurrentValueForAccumulator() - this._lTotalBonusWinAmount_BG);
			this._lTotalBonusWinAmount_BG = ((this.bInstaSpinsEnabled == true) ? (this._lTotalBonusWinAmount_BG + (this.m_i64FreeSpinWinAmount)) : (this.pSlotCelebrationManager as FireBallIIAfterBurnCelebrations).GetCurrentValueForAccumulator());
			this._topScreenPlanets_fb2ab.FadeInFireBallMainBannerAnimation(this._lTotalBonusWinAmount_BG, this._bIsFGConditionMet, true);
			fTime = 1000f;
			if ((lAccumulatedAmount > 0))
			{
				fTime = (fTime + this._topScreenPlanets_fb2ab.FadeInFGTallyBanners(7, lAccumulatedAmount, fTime));
			}
			this._topScreenPlanets_fb2ab.FadeOutFireBallMainBannerAnimation(fTime, true);
			fTime = (fTime + 1500);
			this._sprite_BonusDummyTimer.QueueDummyAction(PhantomUtil.PhantomGetTimeMS(), fTime);
		}
		
		/// <summary>
		/// The five-of-a-kind banner scales from 0.8 to 1 and fades in over 200 ms, then 1000 ms
		/// later fades and shrinks over 300 ms. The zero-length dummy action lets the bonus finish
		/// on its next update while the banner keeps animating, until EndPaylineCycling kills it.
		/// </summary>
		private void InitBonusFiveOfAKind()
		{
			float fTime = PhantomUtil.PhantomGetTimeMS();
			this._sprite_FiveOfAKind.QueueScale(fTime, 0.8f, 1.0f, 200f);
			this._sprite_FiveOfAKind.QueueFade(fTime, 0.0f, 1.0f, 200f);
			fTime = (fTime + 1000f);
			this._sprite_FiveOfAKind.QueueFade(fTime, 1.0f, 0.0f, 300f);
			this._sprite_FiveOfAKind.QueueScale(fTime, 1.0f, 0.8f, 300f);
			this._sprite_BonusDummyTimer.QueueDummyAction(PhantomUtil.PhantomGetTimeMS(), 0f);
		}
		
		private void UpdateFGTallyBanners()
		{
			if (this._sprite_BonusDummyTimer.ActionsComplete())
			{
				this.CheckPayoutStatus();
			}
		}
		
		private void UpdateBonusFiveOfAKind()
		{
			if (_sprite_BonusDummyTimer.ActionsComplete())
			{
				this.CheckPayoutStatus();
			}
		}
		
		/// <summary>
		/// A retrigger adds at most the spins still allowed under the cap. With 5 left and 8 won, 5
		/// are added and 0 remain. The next retrigger then only shows the maximum message for 2 s.
		/// </summary>
		private void InitFSRetrigger()
		{
			if ((this._iTotalFreeSpinsAvailable <= 0))
			{
				this._sprite_BonusDummyTimer.QueueDummyAction(PhantomUtil.PhantomGetTimeMS(), 2000f);
				SlotEventDispatcher.Broadcast(new SlotEventSetDashText("Exceeded Maximum Free Spins"));
				return;
			}
			if ((this._iNumberOfFreeSpins > this._iTotalFreeSpinsAvailable))
			{
				this._iNumberOfFreeSpins = this._iTotalFreeSpinsAvailable;
			}
			this._iTotalFreeSpinsAvailable = (this._iTotalFreeSpinsAvailable - this._iNumberOfFreeSpins);
			this.AdjustNumberOfFreeSpins(this._iNumberOfFreeSpins, true);
			this.InitRetriggerBanner();
		}
		
		private void UpdateFSRetrigger()
		{
			if ((this._sprite_BonusDummyTimer.ActionsComplete() == true))
			{
				this.CheckPayoutStatus();
			}
		}
		
		private void InitDelayDummyBonus()
		{
			this._sprite_BonusDummyTimer.QueueDummyAction(PhantomUtil.PhantomGetTimeMS(), 600f);
		}
		
		private void UpdateDelayDummyBonus()
		{
			if ((this._sprite_BonusDummyTimer.ActionsComplete() == true))
			{
				this.CheckPayoutStatus();
			}
		}
		
		/// <summary>
		/// If the free-game wheel was triggered, this fetches its prizes (applying any wedge cheat)
		/// and adds each prize's wedge value into _iNumberOfFreeSpins. GetWheelPrizes returns the
		/// _pWheelPrizes field itself, so both arrays read in the loop are the same one.
		/// </summary>
		private bool IsFGConditionMet()
		{
			if ((this._iTriggeredBonusCount[7] > 0))
			{
				this._pFGWheelPrizes = this.GetWheelPrizes(FireBallIIAfterBurnMathModel.FREE_GAME_WHEEL_BONUS_ID);
				for (int i = 0; (i < this._pFGWheelPrizes.Length); i = (i + 1))
				{
					this._iNumberOfFreeSpins = (this._iNumberOfFreeSpins + this._wheelbonus_FGWheel.GetWedgeValueAtID(this._pWheelPrizes[i].iPrizeType));
				}
				return true;
			}
			return false;
		}
		
		private int GetAppropriateReelSetID()
		{
			if (this.IsDoingFreeSpins)
			{
				return 1;
			}
			return 0;
		}
		
		/// <summary>
		/// True when any dummy line with a real payline index has exactly five winning symbols; it
		/// decides whether the five-of-a-kind round is queued.
		/// </summary>
		private bool IsThereAtLeastOneFiveOfAKindPayline()
		{
			PhantomArrayList<WinningLineInfo> pEmptyWinningLines = this.pListReelSets.At(this.GetAppropriateReelSetID()).GetDummyPaylines(this.GetTotalBetAmount(false), this.m_iBetPerLine, this.IsDoingFreeSpins);
			for (int i = 0; (i < pEmptyWinningLines.Size()); i = (i + 1))
			{
				if (((pEmptyWinningLines[i].paylineIndex >= 0) && (pEmptyWinningLines[i].winningSymbolCount == 5)))
				{
					return true;
				}
			}
			return false;
		}
		
		private void KillFiveOfAKindAnimation()
		{
			this._sprite_FiveOfAKind.ClearActionsQueue();
			this._sprite_FiveOfAKind.SetFadeLevel(0.0f);
			this._sprite_FiveOfAKind.SetScale(0.8f);
		}
		
		/// <summary>
		/// Maps the retrigger particle tile to the clip x. Tiles up to 22 give the start x, tiles
		/// above 55 give the final x, and tiles in between interpolate linearly. With a start of
		/// -200 and an end of 100, tile 38.5 gives -200 plus (300 / 33) * 16.5, which is -50.
		/// </summary>
		private float GetRetriggerClipRectValue()
		{
			float fX1 = this._fRetriggerRectInitXPos;
			float fX2 = this._fRetriggerRectFinalXPos;
			float fBloomFrame = this._sprite_RetriggerParticles.GetCurrentTile();
			if ((fBloomFrame < 22.0f))
			{
				return fX1;
			}
			else if ((fBloomFrame > 55.0f))
			{
				return fX2;
			}
			float fDeltaX = ((fX2 - fX1) / (55.0f - 22.0f));
			float fValue = (((fDeltaX * (fBloomFrame - 22.0f)) + fX1));
			return fValue;
		}
		
		/// <summary>
		/// With five or more fireballs, this queues in order: the launch animation, each triggered
		/// bonus type, the tally banners and the meter fade. Then it queues either the free-game
		/// transition plus free spins (base game) or a retrigger (free game), and finally the win
		/// reset. Five-of-a-kind is checked on every spin, and fireball cheats are cleared each
		/// time so they last one spin.
		/// </summary>
		protected override void AddPrePayBonusRoundsToQueue(PhantomArrayList<BonusInformation> theQueue)
		{
			base.AddPrePayBonusRoundsToQueue(theQueue);
			if ((this._iNumberOfFireBallSymbolsLanded >= 5))
			{
				this._assetmap_fb2ab.sample_bonus_trigger.Play();
				this._iBonusTriggeredList = (this.mathModel as FireBallIIAfterBurnMathModel).GetFireballBonusFeatures();
				this.AddLaunchingFireBallBonus(theQueue);
				this.AddCorrespondingBonuses(this._iBonusTriggeredList, theQueue);
				this.AddFeatureTransOutBonusToQueue(theQueue);
				this.AddFadeInBGMeterDummyBonusToQueue(theQueue);
				// IsFGConditionMet must come after AddCorrespondingBonuses, because it reads the
				// per-type counts and fills _iNumberOfFreeSpins before the free spins are queued.
				if (this.IsFGConditionMet())
				{
					if (!this.IsDoingFreeSpins)
					{
						this.AddTransInBonusToQueue(theQueue);
						this.AddFreeSpinsBonusToQueue(theQueue, this._iNumberOfFreeSpins);
					}
					else
					{
						this._bHasRetriggered = true;
						this.AddRetriggerBonusToQueue(theQueue);
					}
				}
				this.AddWinAmountResetBonusToQueue(theQueue);
			}
			if (this.IsThereAtLeastOneFiveOfAKindPayline())
			{
				this.AddFiveOfAKindBonusToQueue(theQueue);
			}
			this.ResetFireBallCheats(null);
		}
		
		/// <summary>
		/// On a free spin with no retrigger and no line wins, a short delay round is queued. When
		/// the last free spin finishes without a retrigger, the tally banner and transition-out
		/// rounds are queued.
		/// </summary>
		protected override void AddPostPayBonusRoundsToQueue(PhantomArrayList<BonusInformation> theQueue)
		{
			base.AddPostPayBonusRoundsToQueue(theQueue);
			// Check where the free spins trigger and if there is no wins for it
			if (((this.IsDoingFreeSpins && !this._bHasRetriggered) && (this.GetDummyTotalWinAmount() == 0)))
			{
				this.AddDelayDummyBonusToQueue(theQueue);
			}
			// Check if free game is active, free game count is zero and the free game has no retrigger
			if (((this.IsDoingFreeSpins && (this.m_iNumberOfFreeSpins == 0)) && !this._bHasRetriggered))
			{
				this.AddFGTallyBannerBonusToQueue(theQueue);
				this.AddTransOutBonusToQueue(theQueue);
			}
		}
		
		protected override float GetTransitionOutOfFreeSpinModeDuration()
		{
			return 100f;
		}
		
		private void AddCreditWheelBonusToQueue(PhantomArrayList<BonusInformation> theQueue)
		{
			BonusInformation pInfo = this.CreateNewBonus(FireBallIIAfterBurnMathModel.WHEEL_BONUS_CREDIT_WHEEL);
			this.AddBonusToQueue(pInfo, theQueue);
		}
		
		private void AddJackpotWheelBonusToQueue(PhantomArrayList<BonusInformation> theQueue)
		{
			BonusInformation pInfo = this.CreateNewBonus(FireBallIIAfterBurnMathModel.WHEEL_BONUS_JACKPOT_WHEEL);
			this.AddBonusToQueue(pInfo, theQueue);
		}
		
		private void AddFGWheelBonusToQueue(PhantomArrayList<BonusInformation> theQueue)
		{
			BonusInformation pInfo = this.CreateNewBonus(FireBallIIAfterBurnMathModel.FREE_GAME_WHEEL_BONUS_ID);
			this.AddBonusToQueue(pInfo, theQueue);
		}
		
		/// <summary>
		/// Like the other internal rounds built by hand here, this uses the payout task queue. The
		/// transition-in, transition-out, retrigger and win-reset rounds leave that setting at its
		/// default.
		/// </summary>
		private void AddFadeInBGMeterDummyBonusToQueue(PhantomArrayList<BonusInformation> theQueue)
		{
			BonusInformation pInfo = new BonusInformation();
			pInfo.eTaskType = BonusRoundTasks.BONUS;
			pInfo.iUniqueID = FireBallIIAfterBurnMathModel.FADE_IN_BG_METER_ID;
			pInfo.fTimeToShowTriggered = 0;
			pInfo.fTimeToTransitionOutOf = 0;
			pInfo.m_bUsePayoutTaskQueue = true;
			this.AddBonusToQueue(pInfo, theQueue);
		}
		
		private void AddFeatureTransOutBonusToQueue(PhantomArrayList<BonusInformation> theQueue)
		{
			BonusInformation pInfo = new BonusInformation();
			pInfo.eTaskType = BonusRoundTasks.BONUS;
			pInfo.iUniqueID = FireBallIIAfterBurnMathModel.FEATURE_TRANS_OUT_BONUS;
			pInfo.fTimeToShowTriggered = 0;
			pInfo.fTimeToTransitionOutOf = 0;
			pInfo.m_bUsePayoutTaskQueue = true;
			this.AddBonusToQueue(pInfo, theQueue);
		}
		
		private void AddFGTallyBannerBonusToQueue(PhantomArrayList<BonusInformation> theQueue)
		{
			BonusInformation pInfo = new BonusInformation();
			pInfo.eTaskType = BonusRoundTasks.BONUS;
			pInfo.iUniqueID = FireBallIIAfterBurnMathModel.FG_TALLY_BANNER;
			pInfo.fTimeToShowTriggered = 0;
			pInfo.fTimeToTransitionOutOf = 0;
			pInfo.m_bUsePayoutTaskQueue = true;
			this.AddBonusToQueue(pInfo, theQueue);
		}
		
		private void AddTransInBonusToQueue(PhantomArrayList<BonusInformation> theQueue)
		{
			BonusInformation pInfo = new BonusInformation();
			pInfo.eTaskType = BonusRoundTasks.BONUS;
			pInfo.iUniqueID = FireBallIIAfterBurnMathModel.FREE_SPIN_TRANS_IN_BONUS;
			pInfo.fTimeToShowTriggered = 0;
			pInfo.fTimeToTransitionOutOf = 0;
			this.AddBonusToQueue(pInfo, theQueue);
		}
		
		private void AddTransOutBonusToQueue(PhantomArrayList<BonusInformation> theQueue)
		{
			BonusInformation pInfo = new BonusInformation();
			pInfo.eTaskType = BonusRoundTasks.BONUS;
			pInfo.iUniqueID = FireBallIIAfterBurnMathModel.FREE_SPIN_TRANS_OUT_BONUS;
			pInfo.fTimeToShowTriggered = 0;
			pInfo.fTimeToTransitionOutOf = 0;
			this.AddBonusToQueue(pInfo, theQueue);
		}
		
		private void AddRetriggerBonusToQueue(PhantomArrayList<BonusInformation> theQueue)
		{
			BonusInformation pInfo = new BonusInformation();
			pInfo.eTaskType = BonusRoundTasks.BONUS;
			pInfo.iUniqueID = FireBallIIAfterBurnMathModel.FREE_SPIN_RETRIGGER;
			pInfo.fTimeToShowTriggered = 0;
			pInfo.fTimeToTransitionOutOf = 0;
			this.AddBonusToQueue(pInfo, theQueue);
		}
		
		/// <summary>
		/// Queues the free spins under unique ID 112, the same ID SetupCollectablesInfo gives reel
		/// set 1. It also sets the retrigger allowance to the cap minus this award.
		/// </summary>
		private void AddFreeSpinsBonusToQueue(PhantomArrayList<BonusInformation> theQueue, int iNumberOfFreeSpins)
		{
			BonusInformation pInfo = new BonusInformation();
			pInfo.eTaskType = BonusRoundTasks.FREE_SPINS;
			pInfo.iUniqueID = 112;
			pInfo.fTimeToShowTriggered = 0;
			pInfo.fTimeToTransitionOutOf = 0;
			pInfo.iFreeSpinCount = iNumberOfFreeSpins;
			this._iTotalFreeSpinsAvailable = (FireballIIAfterburnSlotGame._iMaxRetriggerCount - iNumberOfFreeSpins);
			this.AddBonusToQueue(pInfo, theQueue);
		}
		
		private void AddFiveOfAKindBonusToQueue(PhantomArrayList<BonusInformation> theQueue)
		{
			BonusInformation pInfo = this.CreateNewBonus(FireBallIIAfterBurnMathModel.FIVE_OF_A_KIND);
			this.AddBonusToQueue(pInfo, theQueue);
		}
		
		/// <summary>
		/// Shared builder for wheel and five-of-a-kind rounds: a bonus task that shows payline info
		/// and uses the payout task queue, with no trigger or transition delays.
		/// </summary>
		private BonusInformation CreateNewBonus(int bonusID)
		{
			BonusInformation pBonusInfo = new BonusInformation()
			{
				bNeedsToShowPaylineInfo = true,
				eTaskType = BonusRoundTasks.BONUS,
				iUniqueID = bonusID,
				fTimeToShowTriggered = 0f,
				fTimeToTransitionOutOf = 0f,
				m_bUsePayoutTaskQueue = true
			};
			return pBonusInfo;
		}
		
		/// <summary>
		/// The launch round waits 1500 ms to show the trigger and 500 ms to leave it. It also
		/// builds the current mode's bonus line and a fresh total-pay line. The total-pay line gets
		/// index -2 so HandleShowWinningLine plays no symbol sound for it.
		/// </summary>
		private void AddLaunchingFireBallBonus(PhantomArrayList<BonusInformation> theQueue)
		{
			BonusInformation pInfo = new BonusInformation();
			pInfo.iUniqueID = FireBallIIAfterBurnMathModel.FIREBALL_BONUS_COLLECT_ANIMATION;
			pInfo.fTimeToShowTriggered = 1500;
			pInfo.fTimeToTransitionOutOf = 500;
			this.BonusWinningLine = this.GetBonusWinningLine();
			this._WinningLine_Bonus_TotalGamePay = new WinningLineInfo();
			this._WinningLine_Bonus_TotalGamePay.paylineIndex = -2;
			this.AddBonusToQueue(pInfo, theQueue);
		}
		
		/// <summary>
		/// Scans the five reels' visible rows 1 to 4 on the current mode's set for fireballs. Each
		/// match is recorded as a position of interest and as a symbol, and its screen midpoint
		/// goes into _points_BonusSymbolsPositions for the launching animation.
		/// </summary>
		private WinningLineInfo GetBonusWinningLine()
		{
			WinningLineInfo pReturnLine = new WinningLineInfo();
			pReturnLine.winningLineType = WinningLineTypes.SPECIFIC_SYMBOLS;
			PhantomArrayList<HydraSymbol> pSymbolsOfInterest = new PhantomArrayList<HydraSymbol>();
			this._points_BonusSymbolsPositions = new System.Collections.Generic.List<PhantomPoint>();
			List<SlotSymbolPosition> pSymbolOfInterest = new List<SlotSymbolPosition>();
			int i = 0;
			int j = 1;
			for (i = 0; (i < 5); i = (i + 1))
			{
				for (j = 1; (j < 5); j = (j + 1))
				{
					HydraSymbol pSymbol = this.GetAppropriateReelSet().GetHydraSymbolImage(i, j);
					if ((pSymbol.GetIndex() == 7))
					{
						pReturnLine.AddSymbolOfInterest(i, j);
						pSymbolOfInterest.Add(new SlotSymbolPosition(i, j));
						this._points_BonusSymbolsPositions.Add(pSymbol.GetMidPosition());
						pSymbolsOfInterest.Add(pSymbol);
					}
				}
			}
			pReturnLine.winningSymbolCount = pSymbolsOfInterest.Size();
			pReturnLine.SetSymbolsInPayline(pSymbolsOfInterest);
			pReturnLine.SetSlotSymbolPositionsForWinningSymbols(pSymbolOfInterest);
			return pReturnLine;
		}
		
		/// <summary>
		/// Counts each triggered type into a new eight-slot array, then queues each type that
		/// occurred once, in type order 0 to 7. The count goes on to set how many wheel prizes are
		/// fetched and whether tally banners appear. A type ID outside 0 to 7 would throw
		/// IndexOutOfRangeException.
		/// </summary>
		private void AddCorrespondingBonuses(int[] TriggeredBonusArray, PhantomArrayList<BonusInformation> theQueue)
		{
			this._iTriggeredBonusCount = new int[8];
			for (int i = 0; (i < TriggeredBonusArray.Length); i = (i + 1))
			{
				this._iTriggeredBonusCount[TriggeredBonusArray[i]] = (this._iTriggeredBonusCount[TriggeredBonusArray[i]] + 1);
			}
			if ((this._iTriggeredBonusCount[0] > 0))
			{
				this.AddGIGBonus(FireBallIIAfterBurnMathModel.BALLOON_CLUSTER_BONUS, theQueue);
			}
			if ((this._iTriggeredBonusCount[1] > 0))
			{
				this.AddGIGBonus(FireBallIIAfterBurnMathModel.ASTRO_BOY_BONUS, theQueue);
			}
			if ((this._iTriggeredBonusCount[2] > 0))
			{
				this.AddGIGBonus(FireBallIIAfterBurnMathModel.PIXIE_BONUS, theQueue);
			}
			if ((this._iTriggeredBonusCount[3] > 0))
			{
				this.AddGIGBonus(FireBallIIAfterBurnMathModel.LUCKY_STAR_BONUS, theQueue);
			}
			if ((this._iTriggeredBonusCount[4] > 0))
			{
				this.AddGIGBonus(FireBallIIAfterBurnMathModel.CAT_KAROUSEL, theQueue);
			}
			if ((this._iTriggeredBonusCount[5] > 0))
			{
				this.AddCreditWheelBonusToQueue(theQueue);
			}
			if ((this._iTriggeredBonusCount[6] > 0))
			{
				this.AddJackpotWheelBonusToQueue(theQueue);
			}
			if ((this._iTriggeredBonusCount[7] > 0))
			{
				this.AddFGWheelBonusToQueue(theQueue);
			}
		}
		
		/// <summary>
		/// Game-in-game rounds set only their ID and zero delays, leaving the task type and queue
		/// settings at BonusInformation's defaults.
		/// </summary>
		private void AddGIGBonus(int GIGIndex, PhantomArrayList<BonusInformation> theQueue)
		{
			BonusInformation GIGInfo = new BonusInformation();
			GIGInfo.iUniqueID = GIGIndex;
			GIGInfo.fTimeToShowTriggered = 0;
			GIGInfo.fTimeToTransitionOutOf = 0;
			this.AddBonusToQueue(GIGInfo, theQueue);
		}
		
		public void AddWinAmountResetBonusToQueue(PhantomArrayList<BonusInformation> theQueue)
		{
			BonusInformation pInfo = new BonusInformation();
			pInfo.eTaskType = BonusRoundTasks.BONUS;
			pInfo.iUniqueID = FireBallIIAfterBurnMathModel.WIN_AMOUNT_RESET;
			pInfo.fTimeToShowTriggered = 0;
			pInfo.fTimeToTransitionOutOf = 0;
			this.AddBonusToQueue(pInfo, theQueue);
		}
		
		private void AddDelayDummyBonusToQueue(PhantomArrayList<BonusInformation> theQueue)
		{
			BonusInformation pInfo = new BonusInformation();
			pInfo.bHideHUDItems = false;
			pInfo.bNeedsToShowPaylineInfo = false;
			pInfo.bNeedToShowTriggeredText = false;
			pInfo.eTaskType = BonusRoundTasks.BONUS;
			pInfo.iUniqueID = FireBallIIAfterBurnMathModel.FG_DUMMY_DELAY_BONUS_ID;
			pInfo.fTimeToShowTriggered = 0;
			pInfo.fTimeToTransitionOutOf = 0;
			pInfo.m_bUsePayoutTaskQueue = false;
			this.AddBonusToQueue(pInfo, theQueue);
		}
		
		/// <summary>
		/// Starts the round named by GetCurrentBonusID. Most rounds deactivate the current reel set
		/// without hiding it, so the reels stay visible under the overlay until the matching update
		/// turns them back on.
		/// </summary>
		public override void InitBonus()
		{
			base.InitBonus();
			switch (this.GetCurrentBonusID())
			{
				#region LAUNCHING BONUS
                    // The launch round fades out free-spin music if it is playing. It then hands
                    // the fireball screen positions and the triggered type list to the launching
                    // animation.
                    case FireBallIIAfterBurnMathModel.FIREBALL_BONUS_COLLECT_ANIMATION:
                        if (this.IsDoingFreeSpins)
                        {
                            this.pSlotCelebrationManager.FadeOutFreeSpinMusic(1000f, 0);
                        }
                        this._topScreenPlanets_fb2ab.InitLaunchingFireBalls(this.IsDoingFreeSpins);
                        this._lauchingFireBalls_fb2ab.InitLaunchingBonus(this._points_BonusSymbolsPositions, this._iBonusTriggeredList);
                        this.SetReelStateWithoutFading(this.GetAppropriateReelSet(), false);
                        break;
				#endregion
				#region WHEEL BONUS INIT	
				case FireBallIIAfterBurnMathModel.WHEEL_BONUS_CREDIT_WHEEL:
					(this.pSlotCelebrationManager as FireBallIIAfterBurnCelebrations).IsAnyBonusActive = true;
					this._wheelbonus_CreditWheel.InitBonus(this.GetWheelPrizes(FireBallIIAfterBurnMathModel.WHEEL_BONUS_CREDIT_WHEEL), this.m_iBetPerLine, this.GetTotalBetAmount(false), this.bAutoClickEnabled);
					this._bIsCRWheelBonusActive = true;
					this.SetReelStateWithoutFading(this.GetAppropriateReelSet(), false);
					break;
				// Starting the jackpot wheel also closes the top-screen launch state and fades in
				// the meter with the true flag; the credit wheel does neither.
				case FireBallIIAfterBurnMathModel.WHEEL_BONUS_JACKPOT_WHEEL:
					(this.pSlotCelebrationManager as FireBallIIAfterBurnCelebrations).IsAnyBonusActive = true;
					this._wheelbonus_JPWheel.InitBonus(this.GetWheelPrizes(FireBallIIAfterBurnMathModel.WHEEL_BONUS_JACKPOT_WHEEL), this.m_iBetPerLine, this.GetTotalBetAmount(false), this.bAutoClickEnabled);
					this._topScreenPlanets_fb2ab.ExitLaunchingFireBalls();
					this._topScreenPlanets_fb2ab.FadeInBGMeter(500, true);
					this._bIsJPWheelBonusActive = true;
					this.SetReelStateWithoutFading(this.GetAppropriateReelSet(), false);
					break;
				// The multiplier is drawn from the math model only on a base-game trigger; a
				// free-game retrigger reuses the stored multiplier. The wheel takes the prize
				// array that IsFGConditionMet already fetched.
				case FireBallIIAfterBurnMathModel.FREE_GAME_WHEEL_BONUS_ID:
					if (!this.IsDoingFreeSpins)
					{
						this._iFGMultiplier = (this.mathModel as FireBallIIAfterBurnMathModel).GetFSMultiplier();
					}
					this._wheelbonus_FGWheel.InitBonus(this._pFGWheelPrizes, this._iFGMultiplier);
					this._bIsFGWheelBonusActive = true;
					this._bIsFGConditionMet = true;
					this.SetReelStateWithoutFading(this.GetAppropriateReelSet(), false);
					break;
				// Fades in the meter, fades out the total bonus banner and holds for 1000 ms
				// before the update advances.
				case FireBallIIAfterBurnMathModel.FADE_IN_BG_METER_ID:
					this._topScreenPlanets_fb2ab.FadeInBGMeter(500, false);
					this._topScreenPlanets_fb2ab.FadeOutTotalBonusWinBanner();
					this._sprite_BonusDummyTimer.QueueDummyAction(PhantomUtil.PhantomGetTimeMS(), 1000f);
					break;
				#endregion
				#region GIG INIT
				case FireBallIIAfterBurnMathModel.BALLOON_CLUSTER_BONUS:
				case FireBallIIAfterBurnMathModel.ASTRO_BOY_BONUS:
				case FireBallIIAfterBurnMathModel.PIXIE_BONUS:
				case FireBallIIAfterBurnMathModel.LUCKY_STAR_BONUS:
				case FireBallIIAfterBurnMathModel.CAT_KAROUSEL:
					(this.pSlotCelebrationManager as FireBallIIAfterBurnCelebrations).IsAnyBonusActive = true;
					this._gigManager_fb2ab.InitGIGBonus(this.GetCurrentBonusID(), 1, this.m_iBetPerLine, this.GetTotalBetAmount(false), this.bAutoClickEnabled);
					this.SetReelStateWithoutFading(this.GetAppropriateReelSet(), false);
					break;
				#endregion
				case FireBallIIAfterBurnMathModel.FEATURE_TRANS_OUT_BONUS:
					this.SetReelStateWithoutFading(this.GetAppropriateReelSet(), false);
					this.InitFeatureTransOutBonus();
					break;
				case FireBallIIAfterBurnMathModel.FREE_SPIN_TRANS_IN_BONUS:
					this.InitFSTransIn();
					break;
				case FireBallIIAfterBurnMathModel.FREE_SPIN_TRANS_OUT_BONUS:
					this.InitFSTransOut();
					break;
				case FireBallIIAfterBurnMathModel.FREE_SPIN_RETRIGGER:
					this.InitFSRetrigger();
					break;
				case FireBallIIAfterBurnMathModel.FG_TALLY_BANNER:
					this.InitFGTallyBanners();
					break;
				// Writes the current mode's bonus total into its bonus line and adds two lines to
				// the reel set: the fireball bonus pay and the total game pay. A bonus of 500 with
				// 120 in line wins shows "Game Pays" as 620. This round advances at once.
				case FireBallIIAfterBurnMathModel.WIN_AMOUNT_RESET:
					if (!this.IsDoingFreeSpins)
					{
						this.BonusWinningLine.creditsWon = this._lTotalBonusWinAmount_BG;
					}
					else
					{
						this.BonusWinningLine.creditsWon = this._lTotalBonusWinAmount_FG;
						// A free spin with no line wins gets null counter and stinger samples; the
						// next first-reel landing restores them.
						if ((this.GetDummyTotalWinAmount() == 0))
						{
							this.pSlotCelebrationManager.SetFreeSpinsCounter(null);
							this.pSlotCelebrationManager.SetFreeSpinStinger(null);
						}
					}
					this.BonusWinningLine.text = ("FireBall Bonus Pays: " + HydraUtil.GetFormattedNumberStringFromPennies(this.BonusWinningLine.creditsWon, true, (this.m_iBetPerLine >= 100), false, 1, this.ShowAsCash));
					this._WinningLine_Bonus_TotalGamePay.text = ("Game Pays: " + HydraUtil.GetFormattedNumberStringFromPennies((this.BonusWinningLine.creditsWon + this.GetDummyTotalWinAmount()), true, (this.m_iBetPerLine >= 100), false, 1, this.ShowAsCash));
					this.GetAppropriateReelSet().AddWinningLine(this._WinningLine_Bonus_TotalGamePay);
					this.GetAppropriateReelSet().AddWinningLine(this.BonusWinningLine);
					// Back in the base game, the celebration win amount and offset are reset and
					// any free-spin music is stopped.
					if (!this.IsDoingFreeSpins)
					{
						this.pSlotCelebrationManager.ResetWinAmount();
						this.pSlotCelebrationManager.ResetWinOffset();
						this.pSlotCelebrationManager.StopFreeSpinMusic(500f);
					}
					this.CheckPayoutStatus();
					break;
				case FireBallIIAfterBurnMathModel.FIVE_OF_A_KIND:
					this.InitBonusFiveOfAKind();
					break;
				case FireBallIIAfterBurnMathModel.FG_DUMMY_DELAY_BONUS_ID:
					this.InitDelayDummyBonus();
					break;
			}
		}
		
		/// <summary>
		/// Updates the game layers first so reels and overlays keep animating under the bonus. All
		/// three wheels update every frame, and the switch then checks only the current round for
		/// completion.
		/// </summary>
		public override void UpdateBonus()
		{
			base.UpdateGameLayers();
			base.UpdateBonus();
			this.pSlotCelebrationManager.UpdateAccumulator();
			this._wheelbonus_CreditWheel.Update();
			this._wheelbonus_JPWheel.Update();
			this._wheelbonus_FGWheel.Update();
			switch (this.GetCurrentBonusID())
			{
				// Once the launch animation reports itself inactive, the reels are turned back on,
				// the launcher is reset for the next trigger, and the queue advances.
				case FireBallIIAfterBurnMathModel.FIREBALL_BONUS_COLLECT_ANIMATION:
					this._lauchingFireBalls_fb2ab.Update();
					if ((this._lauchingFireBalls_fb2ab.IsLaunchingBounsActive == false))
					{
						this.SetReelStateWithoutFading(this.GetAppropriateReelSet(), true);
						this._lauchingFireBalls_fb2ab.Reset();
						this._topScreenPlanets_fb2ab.ExitLaunchingFireBalls();
						this.CheckPayoutStatus();
					}
					break;
				#region WHEEL BUNUS UPDATE
				// Credit Wheel
				case FireBallIIAfterBurnMathModel.WHEEL_BONUS_CREDIT_WHEEL:
					// When the wheel finishes, its total goes into the current mode's bonus total,
					// bonus-active is cleared, and the queue advances. The wheel cheat is reset
					// afterwards so it applies to one wheel only.
					if (this._wheelbonus_CreditWheel.IsFinished())
					{
						this.SetReelStateWithoutFading(this.GetAppropriateReelSet(), true);
						this._topScreenPlanets_fb2ab.FadeInPlanets(7);
						if (this.IsDoingFreeSpins)
						{
							this._lTotalBonusWinAmount_FG = (this._lTotalBonusWinAmount_FG + this._wheelbonus_CreditWheel.TotalWinInCreditWheel);
						}
						else
						{
							this._lTotalBonusWinAmount_BG = (this._lTotalBonusWinAmount_BG + this._wheelbonus_CreditWheel.TotalWinInCreditWheel);
						}
						(this.pSlotCelebrationManager as FireBallIIAfterBurnCelebrations).IsAnyBonusActive = false;
						this.CheckPayoutStatus();
						this._bIsCRWheelBonusActive = false;
						this.ResetCRWheelCheat();
					}
					break;
				// Jackpot Wheel
				case FireBallIIAfterBurnMathModel.WHEEL_BONUS_JACKPOT_WHEEL:
					if (this._wheelbonus_JPWheel.IsFinished())
					{
						this.SetReelStateWithoutFading(this.GetAppropriateReelSet(), true);
						this._topScreenPlanets_fb2ab.FadeInPlanets(0);
						this._topScreenPlanets_fb2ab.FadeOutBGMeter(0);
						if (this.IsDoingFreeSpins)
						{
							this._lTotalBonusWinAmount_FG = (this._lTotalBonusWinAmount_FG + this._wheelbonus_JPWheel.TotalWinInJackpotWheel);
						}
						else
						{
							this._lTotalBonusWinAmount_BG = (this._lTotalBonusWinAmount_BG + this._wheelbonus_JPWheel.TotalWinInJackpotWheel);
						}
						(this.pSlotCelebrationManager as FireBallIIAfterBurnCelebrations).IsAnyBonusActive = false;
						this.CheckPayoutStatus();
						this._bIsJPWheelBonusActive = false;
						this.ResetJPWheelCheat();
					}
					break;
				// Free Game Wheel
				case FireBallIIAfterBurnMathModel.FREE_GAME_WHEEL_BONUS_ID:
					// The free-game wheel adds no credits here; its wedge values were already
					// turned into free spins by IsFGConditionMet.
					if (this._wheelbonus_FGWheel.IsFinished())
					{
						this.SetReelStateWithoutFading(this.GetAppropriateReelSet(), true);
						this._topScreenPlanets_fb2ab.FadeInPlanets(6);
						this.CheckPayoutStatus();
						this._bIsFGWheelBonusActive = false;
						this.ResetFGWheelCheat();
					}
					break;
				// Fade In BG Meter
				case FireBallIIAfterBurnMathModel.FADE_IN_BG_METER_ID:
					// After the 1000 ms hold, the top-screen accumulator resets, free-spin music
					// returns if the free game is running, and the bonus loop sample fades over
					// 500 ms.
					if (this._sprite_BonusDummyTimer.ActionsComplete())
					{
						this.CheckPayoutStatus();
						this._topScreenPlanets_fb2ab.ResetAccumulatorBeforeStart();
						if (this.IsDoingFreeSpins)
						{
							this.pSlotCelebrationManager.FadeInFreeSpinMusic(500f);
						}
                        this._assetmap_fb2ab.sample_fireball_bonus_loop1.SetFadeOut(500f);
					}
					break;
				#endregion
				#region GIG UPDATE
				case FireBallIIAfterBurnMathModel.BALLOON_CLUSTER_BONUS:
				case FireBallIIAfterBurnMathModel.ASTRO_BOY_BONUS:
				case FireBallIIAfterBurnMathModel.PIXIE_BONUS:
				case FireBallIIAfterBurnMathModel.LUCKY_STAR_BONUS:
				case FireBallIIAfterBurnMathModel.CAT_KAROUSEL:
					this.UpdateGIG(this.GetCurrentBonusID());
					break;
				#endregion
				case FireBallIIAfterBurnMathModel.FEATURE_TRANS_OUT_BONUS:
					if (this._sprite_BonusDummyTimer.ActionsComplete())
					{
						this.SetReelStateWithoutFading(this.GetAppropriateReelSet(), true);
						this.CheckPayoutStatus();
					}
					break;
				case FireBallIIAfterBurnMathModel.FREE_SPIN_TRANS_IN_BONUS:
					this.UpdateFSTransIn();
					break;
				case FireBallIIAfterBurnMathModel.FREE_SPIN_TRANS_OUT_BONUS:
					this.UpdateFSTransOut();
					break;
				case FireBallIIAfterBurnMathModel.FREE_SPIN_RETRIGGER:
					this.UpdateFSRetrigger();
					break;
				case FireBallIIAfterBurnMathModel.FG_TALLY_BANNER:
					this.UpdateFGTallyBanners();
					break;
				case FireBallIIAfterBurnMathModel.FIVE_OF_A_KIND:
					this.UpdateBonusFiveOfAKind();
					break;
				case FireBallIIAfterBurnMathModel.FG_DUMMY_DELAY_BONUS_ID:
					this.UpdateDelayDummyBonus();
					break;
			}
		}
		
		public override void RenderBonusRound()
		{
			base.RenderGameLayers();
			base.RenderBonusRound();
		}
		
		/// <summary>
		/// Maps each game-in-game ID to reel sets 2 to 6, in the same order AddCorrespondingBonuses
		/// queues them; any other ID gives null.
		/// </summary>
		private HydraReelSet GetAppropriateGIGReelSet(int BonusID)
		{
			switch (BonusID)
			{
				case FireBallIIAfterBurnMathModel.BALLOON_CLUSTER_BONUS:
					return this.pListReelSets.At(2);
				case FireBallIIAfterBurnMathModel.ASTRO_BOY_BONUS:
					return this.pListReelSets.At(3);
				case FireBallIIAfterBurnMathModel.PIXIE_BONUS:
					return this.pListReelSets.At(4);
				case FireBallIIAfterBurnMathModel.LUCKY_STAR_BONUS:
					return this.pListReelSets.At(5);
				case FireBallIIAfterBurnMathModel.CAT_KAROUSEL:
					return this.pListReelSets.At(6);
				default:
					return null;
			}
		}
		
		/// <summary>
		/// If the active game-in-game reel set has a cheat set and play is not paused between
		/// spins, the interpreter is asked for a modified frame sequence for that game-in-game,
		/// which is then played. When the manager finishes, its winnings go into the current mode's
		/// total and the frame modification is deinitialized.
		/// </summary>
		private void UpdateGIG(int GIGBonusID)
		{
			if ((!this.IsPausedBetweenFreeSpins() && this.pListReelSets.At(this._gigManager_fb2ab.GetCurrenActiveGIGID()).GetIsCheating()))
			{
				InterruptData pData = new InterruptData();
				// The manager's active game-in-game ID serves both as the index into pListReelSets
				// and as the interrupt type.
				pData.type = this._gigManager_fb2ab.GetCurrenActiveGIGID();
				(this.Interpreter as RENNOTIA.Foundation.Slot.Interpreter.ContractedSlotGameInterpreter).InitializeFrameSequenceModification(pData, mathModel);
				System.Collections.Generic.List<Frame> newSequenceFrame = (this.Interpreter as RENNOTIA.Foundation.Slot.Interpreter.ContractedSlotGameInterpreter).ModifyFrameSequenceForSpin(pData, mathModel);
				RENNOTIA.Foundation.Slot.Interpreter.InterpreterSpinData spinData = null;
				this.InterpretFrames(newSequenceFrame, spinData);
				(this.Interpreter as RENNOTIA.Foundation.Slot.Interpreter.ContractedSlotGameInterpreter).DeinitializeFrameSequenceModification(pData, mathModel);
			}
			this._gigManager_fb2ab.UpdateBonus(GIGBonusID, this.IsPausedBetweenFreeSpins(), this.IsDoingFreeSpins);
			if (this._gigManager_fb2ab.IsFinished())
			{
				this.SetReelStateWithoutFading(this.GetAppropriateReelSet(), true);
				if (this.IsDoingFreeSpins)
				{
					this._lTotalBonusWinAmount_FG = (this._lTotalBonusWinAmount_FG + this._gigManager_fb2ab.GetTotalWinningForCurrentGIG());
				}
				else
				{
					this._lTotalBonusWinAmount_BG = (this._lTotalBonusWinAmount_BG + this._gigManager_fb2ab.GetTotalWinningForCurrentGIG());
				}
				(this.pSlotCelebrationManager as FireBallIIAfterBurnCelebrations).IsAnyBonusActive = false;
                (this.Interpreter as RENNOTIA.Foundation.Slot.Interpreter.ContractedSlotGameInterpreter).DeinitializeFrameSequenceModification(new InterruptData(), this.mathModel);
				this.CheckPayoutStatus();
			}
		}
		
		/// <summary>
		/// Adds this game's cheats. The free-spin cheat lands a fireball on every reel of sets 0
		/// and 1, on a random row from 1 to 3 (Random.Range excludes its int max), giving five
		/// fireballs and a bonus trigger.
		/// </summary>
		protected override void InitCheatWindow()
		{
			base.InitCheatWindow();
			int iSetCount;
			int iReelCount;
			int[][][] iFreeSpinWheelInfo = HydraUtil.CreateActiveReelStops(2, 5);
			for (iSetCount = 0; (iSetCount < 2); iSetCount = (iSetCount + 1))
			{
				for (iReelCount = 0; (iReelCount < 5); iReelCount = (iReelCount + 1))
				{
					iFreeSpinWheelInfo[iSetCount][iReelCount][0] = this.pListReelSets[iSetCount].GetReel(iReelCount).GetRandomReelStopForDesiredLandingSymbolInPosition(7, UnityEngine.Random.Range(1, 4));
				}
			}
			this.pCheatWindow.ActivateFreeSpinCheat(iFreeSpinWheelInfo);
			this.pCheatWindow.AddCustomCheat("Mystery Index", Cheat_MysterySymbol);
			this._iMysterySymbolCheatButtonIndex = this.pCheatWindow.GetLastCustomButtonIndex();
			(this.mathModel as FireBallIIAfterBurnMathModel).iCheatMysterySymbol = -1;
			this.UpdateMysteryCheatButton(-1);
			this.pCheatWindow.AddCustomCheat("Cheat Credit Wheel Index", this.CheatCreditWheelWedgeValue, true);
			this._iCreditWheelWedgeCheatButtonID = this.pCheatWindow.GetLastCustomButtonIndex();
			this.pCheatWindow.AddCustomCheat("Cheat Jackpot Wheel Index", this.CheatJackpotWheelWedgeValue, true);
			this._iJackpotWheelWedgeCheatButtonID = this.pCheatWindow.GetLastCustomButtonIndex();
			this.pCheatWindow.AddCustomCheat("Cheat FG Wheel Index", this.CheatFGWheelWedgeValue, true);
			this._iFGWheelWedgeCheatButtonID = this.pCheatWindow.GetLastCustomButtonIndex();
			this.pCheatWindow.AddCustomCheat("Kill Free Spins", this.Cheat_KillFreeSpins, true);
			// The button label is replaced at once by SetTextForFireBallBonusCheat with the
			// current cheat bonus name.
			this.pCheatWindow.AddCustomCheat("g", this.CheatFireBallBonusID, true);
			this._iFireBallBonusCheatButtonID = this.pCheatWindow.GetLastCustomButtonIndex();
			this.SetTextForFireBallBonusCheat();
			this.pCheatWindow.AddCustomCheat("Add Bonus Cheat", this.AddCurrentCheatedBonus);
			this.pCheatWindow.AddCustomCheat("Remove Last Cheat", this.RemoveLastAddedCheateBonus);
			this.pCheatWindow.AddCustomCheat("Reset FireBall Cheat", this.ResetFireBallCheats);
			// A display-only button with no handler; UpdateFireBallCheatListButton writes the
			// queued cheat bonus names into it.
			this.pCheatWindow.AddCustomCheat("0", null);
			this._iFireBallBonusListButtonID = this.pCheatWindow.GetLastCustomButtonIndex();
		}
		
		/// <summary>
		/// Cycles the forced mystery symbol -1, 0, 1 through 7, then back to -1, and updates the
		/// button text.
		/// </summary>
		private void Cheat_MysterySymbol(ButtonEvent e)
		{
			(this.mathModel as FireBallIIAfterBurnMathModel).iCheatMysterySymbol++;
			if (((this.mathModel as FireBallIIAfterBurnMathModel).iCheatMysterySymbol > 7))
			{
				(this.mathModel as FireBallIIAfterBurnMathModel).iCheatMysterySymbol = -1;
			}
			this.UpdateMysteryCheatButton((this.mathModel as FireBallIIAfterBurnMathModel).iCheatMysterySymbol);
		}
		
		private void UpdateMysteryCheatButton(int SymbolIndex)
		{
			if ((SymbolIndex == -1))
			{
				this.pCheatWindow.SetCheatText(this._iMysterySymbolCheatButtonIndex, "Cheat Mystery");
				this.pCheatWindow.SetCheatTextColor(this._iMysterySymbolCheatButtonIndex, false);
			}
			else
			{
				this.pCheatWindow.SetCheatText(this._iMysterySymbolCheatButtonIndex, ("Mystery :" + this.GetSymbolNameForIndex(SymbolIndex)));
				this.pCheatWindow.SetCheatTextColor(this._iMysterySymbolCheatButtonIndex, true);
			}
		}
		
		/// <summary>
		/// Any index not listed, 7 included, is shown as "FireBall".
		/// </summary>
		private string GetSymbolNameForIndex(int SymbolIndex)
		{
			switch (SymbolIndex)
			{
				case 0:
					return "Wild";
				case 1:
					return "Red 7";
				case 2:
					return "Sil 7";
				case 3:
					return "Blue 7";
				case 4:
					return "Bar";
				case 5:
					return "Galaxy";
				case 6:
					return "Nebula";
				default:
					return "FireBall";
			}
		}
		
		/// <summary>
		/// Steps the credit-wheel wedge 0 to 15 and then back to off. Turning it on only sets a
		/// flag; the wedge reaches the math model when GetWheelPrizes runs, while turning it off
		/// clears the math cheat at once with null.
		/// </summary>
		private void CheatCreditWheelWedgeValue(ButtonEvent e)
		{
			this._iCreditWheelWedgeIndex = (this._iCreditWheelWedgeIndex + 1);
			if ((this._iCreditWheelWedgeIndex > 15))
			{
				this._iCreditWheelWedgeIndex = -1;
				this.pCheatWindow.SetCheatTextColor(this._iCreditWheelWedgeCheatButtonID, false);
				this.pCheatWindow.SetCheatText(this._iCreditWheelWedgeCheatButtonID, "Cheat Credit Wheel Index");
				this._bIsCRWheelCheatON = false;
				(this.mathModel as FireBallIIAfterBurnMathModel).SetCreditWheelCheat(this._bIsCRWheelCheatON, null);
			}
			else
			{
				this.pCheatWindow.SetCheatText(this._iCreditWheelWedgeCheatButtonID, ("Credit Wheel : " + this._iCreditWheelWedgeIndex.ToString()));
				this.pCheatWindow.SetCheatTextColor(this._iCreditWheelWedgeCheatButtonID, true);
				this._bIsCRWheelCheatON = true;
			}
		}
		
		private void CheatJackpotWheelWedgeValue(ButtonEvent e)
		{
			this._iJackpotWheelWedgeIndex = (this._iJackpotWheelWedgeIndex + 1);
			if ((this._iJackpotWheelWedgeIndex > 7))
			{
				this._iJackpotWheelWedgeIndex = -1;
				this.pCheatWindow.SetCheatTextColor(this._iJackpotWheelWedgeCheatButtonID, false);
				this.pCheatWindow.SetCheatText(this._iJackpotWheelWedgeCheatButtonID, "Cheat Jackpot Wheel Index");
				this._bIsJPWheelCheatON = false;
				(this.mathModel as FireBallIIAfterBurnMathModel).SetJackpotWheelCheat(this._bIsJPWheelCheatON, null);
			}
			else
			{
				this.pCheatWindow.SetCheatText(this._iJackpotWheelWedgeCheatButtonID, ("Jackpot Wheel : " + this._iJackpotWheelWedgeIndex.ToString()));
				this.pCheatWindow.SetCheatTextColor(this._iJackpotWheelWedgeCheatButtonID, true);
				this._bIsJPWheelCheatON = true;
			}
		}
		
		private void CheatFGWheelWedgeValue(ButtonEvent e)
		{
			this._iFGWheelWedgeIndex = (this._iFGWheelWedgeIndex + 1);
			if ((this._iFGWheelWedgeIndex > 7))
			{
				this._iFGWheelWedgeIndex = -1;
				this.pCheatWindow.SetCheatTextColor(this._iFGWheelWedgeCheatButtonID, false);
				this.pCheatWindow.SetCheatText(this._iFGWheelWedgeCheatButtonID, "Cheat FG Wheel Index");
				this._bIsFGWheelCheatON = false;
				(this.mathModel as FireBallIIAfterBurnMathModel).SetFreeSpinWheelCheat(this._bIsFGWheelCheatON, null);
			}
			else
			{
				this.pCheatWindow.SetCheatText(this._iFGWheelWedgeCheatButtonID, ("FG Wheel : " + this._iFGWheelWedgeIndex.ToString()));
				this.pCheatWindow.SetCheatTextColor(this._iFGWheelWedgeCheatButtonID, true);
				this._bIsFGWheelCheatON = true;
			}
		}
		
		/// <summary>
		/// Builds one forced wedge per triggered instance of the wheel, all set to the same index.
		/// A credit wheel triggered twice with wedge 3 gives [3, 3].
		/// </summary>
		private void SetCheatValueForWheel(bool bIsWheelCheatON, int iWheelID)
		{
			if ((this._iTriggeredBonusCount[iWheelID] > 0))
			{
				int iCount;
				int[] iCheat_WinWedgeValues = new int[this._iTriggeredBonusCount[iWheelID]];
				for (iCount = 0; (iCount < this._iTriggeredBonusCount[iWheelID]); iCount = (iCount + 1))
				{
					iCheat_WinWedgeValues[iCount] = this.GetCheatValueForWheels(iWheelID);
				}
				this.PassCheatValueForWheelsToMath(iWheelID, bIsWheelCheatON, iCheat_WinWedgeValues);
			}
		}
		
		private int GetCheatValueForWheels(int iWheelID)
		{
			switch (iWheelID)
			{
				case 5:
					return this._iCreditWheelWedgeIndex;
				case 6:
					return this._iJackpotWheelWedgeIndex;
				case 7:
					return this._iFGWheelWedgeIndex;
				default:
					return -1;
			}
		}
		
		private void PassCheatValueForWheelsToMath(int iWheelID, bool bIsWheelCheatON, int[] iCheat_WinWedgeValues)
		{
			switch (iWheelID)
			{
				case 5:
					(this.mathModel as FireBallIIAfterBurnMathModel).SetCreditWheelCheat(bIsWheelCheatON, iCheat_WinWedgeValues);
					break;
				case 6:
					(this.mathModel as FireBallIIAfterBurnMathModel).SetJackpotWheelCheat(bIsWheelCheatON, iCheat_WinWedgeValues);
					break;
				case 7:
					(this.mathModel as FireBallIIAfterBurnMathModel).SetFreeSpinWheelCheat(bIsWheelCheatON, iCheat_WinWedgeValues);
					break;
			}
		}
		
		/// <summary>
		/// While reels spin, the free-spin count is set to 0; otherwise it is set to 1.
		/// </summary>
		private void Cheat_KillFreeSpins(ButtonEvent e)
		{
			if (this.AreAnyReelsSpinning())
			{
				this.SetNumberOfFreeSpins(0);
			}
			else
			{
				this.SetNumberOfFreeSpins(1);
			}
		}
		
		private void CheatFireBallBonusID(ButtonEvent e)
		{
			(this.mathModel as FireBallIIAfterBurnMathModel).CheatFireBallBonusIndex();
			this.SetTextForFireBallBonusCheat();
		}
		
		private void SetTextForFireBallBonusCheat()
		{
			this.pCheatWindow.SetCheatText(this._iFireBallBonusCheatButtonID, this.GetAppropriateBonusText(true, 0));
		}
	
		/// <summary>
		/// Turns a bonus type index into a short cheat label, either from the math model's current
		/// cheat index or from the given value. Types 0 to 4 become G0 to G4, 5 becomes CW, 6 JW, 7
		/// FW, and anything else gives null.
		/// </summary>
		private string GetAppropriateBonusText(bool ReadFromMath = true, int CheatIndexToSet = 0)
		{
			int iBonusIndex = CheatIndexToSet;
			if ((ReadFromMath == true))
			{
				iBonusIndex = (this.mathModel as FireBallIIAfterBurnMathModel).GetFireBallCurrentCheatIndex();
			}
			switch (iBonusIndex)
			{
				case 0:
					return "G0";
				case 1:
					return "G1";
				case 2:
					return "G2";
				case 3:
					return "G3";
				case 4:
					return "G4";
				case 5:
					return "CW";
				case 6:
					return "JW";
				case 7:
					return "FW";
				default:
					return null;
			}
		}
		
		private void AddCurrentCheatedBonus(ButtonEvent e)
		{
			(this.mathModel as FireBallIIAfterBurnMathModel).AddFireBallCheatedIndex();
			this.UpdateFireBallCheatListButton();
		}
		
		private void RemoveLastAddedCheateBonus(ButtonEvent e)
		{
			(this.mathModel as FireBallIIAfterBurnMathModel).RemoveLastAddedFireBallBonus();
			this.UpdateFireBallCheatListButton();
		}
		
		private void ResetFireBallCheats(ButtonEvent e)
		{
			(this.mathModel as FireBallIIAfterBurnMathModel).ResetFireBallCheats();
			this.UpdateFireBallCheatListButton();
		}
		
		/// <summary>
		/// Writes the math model's queued fireball cheat list as labels, each followed by a comma,
		/// such as "G1, CW, ".
		/// </summary>
		private void UpdateFireBallCheatListButton()
		{
			string sNumbersCheat = string.Empty;
			int iCount = 0;
			System.Collections.Generic.List<int> i_CheatIndex = (this.mathModel as FireBallIIAfterBurnMathModel).GetFireBallCheatedIndex();
			for (iCount = 0; (iCount < i_CheatIndex.Count); iCount = (iCount + 1))
			{
				sNumbersCheat = (sNumbersCheat + (this.GetAppropriateBonusText(false, i_CheatIndex[iCount]) + ", "));
			}
			this.pCheatWindow.SetCheatText(this._iFireBallBonusListButtonID, (string.Empty + sNumbersCheat));
		}
		
		/// <summary>
		/// Puts the credit-wheel cheat back to off, restores its button, and clears the math
		/// model's wedge cheat; UpdateBonus calls this when the credit wheel finishes.
		/// </summary>
		private void ResetCRWheelCheat()
		{
			this._iCreditWheelWedgeIndex = -1;
			this.pCheatWindow.SetCheatTextColor(this._iCreditWheelWedgeCheatButtonID, false);
			this.pCheatWindow.SetCheatText(this._iCreditWheelWedgeCheatButtonID, "Cheat Credit Wheel Index");
			this._bIsCRWheelCheatON = false;
			(this.mathModel as FireBallIIAfterBurnMathModel).SetCreditWheelCheat(this._bIsCRWheelCheatON, null);
		}
		
		private void ResetJPWheelCheat()
		{
			this._iJackpotWheelWedgeIndex = -1;
			this.pCheatWindow.SetCheatTextColor(this._iJackpotWheelWedgeCheatButtonID, false);
			this.pCheatWindow.SetCheatText(this._iJackpotWheelWedgeCheatButtonID, "Cheat Jackpot Wheel Index");
			this._bIsJPWheelCheatON = false;
			(this.mathModel as FireBallIIAfterBurnMathModel).SetJackpotWheelCheat(this._bIsJPWheelCheatON, null);
		}
		
		private void ResetFGWheelCheat()
		{
			this._iFGWheelWedgeIndex = -1;
			this.pCheatWindow.SetCheatTextColor(this._iFGWheelWedgeCheatButtonID, false);
			this.pCheatWindow.SetCheatText(this._iFGWheelWedgeCheatButtonID, "Cheat FG Wheel Index");
			this._bIsFGWheelCheatON = false;
			(this.mathModel as FireBallIIAfterBurnMathModel).SetFreeSpinWheelCheat(this._bIsFGWheelCheatON, null);
		}
		
		/// <summary>
		/// Each bet change also refreshes the top screen with the new bet per line and total bet.
		/// </summary>
		public override void DoBetOneCredit()
		{
			base.DoBetOneCredit();
			this._topScreenPlanets_fb2ab.UpdateBetAmount(this.m_iBetPerLine, this.GetTotalBetAmount(false));
		}
		
		public override void DoBetOneLessCredit()
		{
			base.DoBetOneLessCredit();
			this._topScreenPlanets_fb2ab.UpdateBetAmount(this.m_iBetPerLine, this.GetTotalBetAmount(false));
		}
		
		public override void DoMaxBet()
		{
			base.DoMaxBet();
			this._topScreenPlanets_fb2ab.UpdateBetAmount(this.m_iBetPerLine, this.GetTotalBetAmount(false));
		}
	}
}
