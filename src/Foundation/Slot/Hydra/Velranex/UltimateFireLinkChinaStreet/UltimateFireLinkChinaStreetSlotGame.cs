/*
 * Drives a 5-reel slot with two features on top of UltimateFireLinkSlotGame5x8. The first is a
 * pick-em that sets the free-game spin count and wild multiplier row. The second is a fire-link
 * round on a 40-cell reel set of stacked reels, where fireball symbols lock in place and are
 * tallied at the end. Init methods build the math model, symbols, reel sets and sprites, and the
 * Update and Render methods tick and draw them in layers each frame. After each spin,
 * AddPrePayBonusRoundsToQueue and AddPostPayBonusRoundsToQueue queue BonusInformation entries.
 * Their numeric IDs route InitBonus and UpdateBonus to paired methods, most of which wait on
 * _sprite_DummyTimer and then call CheckPayoutStatus. Reel set 0 is the base game, 1 the free
 * games and 2 the fire-link grid; CalibrateFreeSpins and CalibrateNormalSpins switch between them.
 */
using System;
using System.Collections.Generic;
using RENNOTIA.Foundation.Slot.Hydra;
using RENNOTIA.Foundation.Slot.Hydra.Velranex.UltimateFireLinkChinaStreet;
using Unity.IL2CPP.CompilerServices;
using UnityEngine;

namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.UltimateFireLinkChinaStreet
{
	/// <summary>
	/// IL2CPP null, array-bounds and divide-by-zero checks are switched off for this class, so a
	/// bad index or null reference in its methods is not caught by those generated checks.
	/// </summary>
	[Il2CppSetOption(Option.NullChecks, false)]
	[Il2CppSetOption(Option.ArrayBoundsChecks, false)]
	[Il2CppSetOption(Option.DivideByZeroChecks, false)]   
	public class UltimateFireLinkChinaStreetSlotGame : UltimateFireLinkSlotGame5x8
	{
		/// <summary>
		/// Counts the cells set up by GetApparopriateAttachmentLayer during a fire-link round; it
		/// is zeroed after asset loading and again at the fire-link trans-out.
		/// </summary>
		private int _iFireLinkCounter;
		/// <summary>
		/// Milliseconds that reel 3 keeps spinning after reel 2 lands when two or more free-game
		/// symbols already show; while that slowed stop is pending, _isDoingAnticipation blocks
		/// skill stop.
		/// </summary>
		private float _fAnticipationDuration = 2000f;
		private int _iBonusSubstate;
		/// <summary>
		/// Each row lists the three wild multipliers one pick-em result can reveal, and
		/// _pickemConfig[1] selects the row. When all reels land, HandleReelLandedEvent finds the
		/// slot of the rolled multiplier to choose the reveal sample; for example, row 2 with an 8x
		/// roll plays sample 1.
		/// </summary>
		protected int[][] _FG_MultiReveal = new int[][]
				                             {
				                             	new[] {2, 3, 5},
				                             	new[] {3, 5, 8},
				                             	new[] {5, 8, 10},
				                             	new[] {8, 10, 15},
				                             	new[] {10, 15, 25}
				                             };
		/// <summary>
		/// Index of the jackpot meter waiting in the second spot under the one shown; it cycles 0
		/// to 3 together with _iCurrentJpMeter.
		/// </summary>
		private int _iNextJpMeter = 1;
		/// <summary>
		/// Repeat period of the logo and info-text cycle in ms. It is 3000 only for the first run;
		/// PlayInfoTextAnimations then raises it to 15000 and restarts the timer.
		/// </summary>
		private float _fInfoTextLoopTime = 3000f;
		/// <summary>
		/// Repeat period in ms of the ambient fireball flights queued by AmbientAnimationMovement.
		/// </summary>
		private float _fAmbient_LoopTime = 10000f;
		/// <summary>
		/// Index into samples_Bonus_Sounds, advanced by each free-game symbol landing effect and
		/// cleared before every spin.
		/// </summary>
		private int _ibonusHitSoundCounter;
		/// <summary>
		/// Index into samples_Fireball_Sounds; it advances once for each reel that lands a fireball
		/// and is cleared in PreSpinCleanUp.
		/// </summary>
		private int _iFireballHitSoundCounter;
		private bool[] _bReelCheckedAfterStopping;
		/// <summary>
		/// Set when reel 3 gets the long anticipation stop and cleared in PostSpinCleanup; while
		/// true, OkayToDoSkillStop refuses a skill stop.
		/// </summary>
		private bool _isDoingAnticipation;
		/// <summary>
		/// True when one of the five fixed pick-em cards was taken rather than the mystery card;
		/// the math model receives it when rolling the wild multiplier.
		/// </summary>
		bool _bDoingNormalFreeSpins;
		/// <summary>
		/// Card chosen automatically under insta-spins; it advances after each use and wraps from 5
		/// back to 0.
		/// </summary>
		private int _iMathPick;
		/// <summary>
		/// The 29 base symbols shared by all three reel sets; InitSymbolLists makes 0 the wild and
		/// 28 the free-game scatter.
		/// </summary>
		private HydraSymbol[] _symbols_Main;
		/// <summary>
		/// Free-game symbols met so far in bounce order this spin; PlaySymbolLandedAnimation
		/// compares it with the reel number.
		/// </summary>
		private int _iFreeGameSymbolBounceCount;
		/// <summary>
		/// Up-front free-games award (2x total bet) held from the trigger until trans-out, when
		/// AddOffsetAmountToReward moves it into m_i64FreeSpinWinAmount and zeroes it.
		/// </summary>
		private long _lFreeGameTriggeredAmount;
		/// <summary>
		/// Spins awarded in the current free-games round, retriggers included; shown as the meter's
		/// total count.
		/// </summary>
		private int _iTotalFreeSpinsAwarded;
		private int _iCurrentFreeSpinNO;
		private PhantomSprite _sprite_DummyTimer, _sprite_BG, _sprite_ReelFrame, _sprite_WhiteFlash, _sprite_BGLogo, _sprite_OlveraLogo, _sprite_InfoText_1, _sprite_InfoText_2, _sprite_BigWin,
		                      _sprite_DummyReelFrame, _sprite_FGDummyReelFrame;
		private bool bAmbientRight;
		private PhantomSprite[] _sprite_AmbientFireBalls;
		PhantomPoint[] _points_AmbientBall_Startpos, _points_AmbientBall_Endpos;
		private PhantomSprite[] _sprites_JpMeters, _sprites_JpFonts;
		private int _iCurrentJpMeter, _iJPSpinCount;
		/// <summary>
		/// Jackpot meter values as multiples of bet per line, top meter first; UpdateReelPlateLayer
		/// turns them into meter text every frame.
		/// </summary>
		private long[] _lProgMeterMultipers;
		/// <summary>
		/// Base-game cells of this spin's fireball symbols. The math model's trigger test reads
		/// them, and LockingReels maps them onto locked cells of reel set 2.
		/// </summary>
		private List<SlotSymbolPosition> _fireLinkSymPositions;
		private PhantomSprite _sprite_FL_PressToStart;
		private PhantomSprite[] _sprite_Firelink_Pay_Font;
		private PhantomSprite _sprite_FL_Tally_Border, _sprite_FL_Tally_Blur;
		/// <summary>
		/// Winning-symbol overlays, indexed first by symbol ID and then by the symbol's position
		/// within the payline.
		/// </summary>
		private PhantomSprite[][] _sprites_Winning_Animations;
		private PhantomSprite[] _sprites_Sym_BonusLanded, _sprites_Sym_Bonus, _sprites_Sym_BonusTriggered;
		private List<PhantomSprite> _sprites_Symbol_Animations_List;
		/// <summary>
		/// Reel symbols faded to 0 under an overlay; ClearSymbolAnimationLists sets their fade back
		/// to 1 and empties the list.
		/// </summary>
		private List<HydraSymbol> _symbols_FadedList;
		/// <summary>
		/// Set when a free-games or fire-link total reaches 50x total bet; InitBigWinAfterFS plays
		/// the big win once and clears it.
		/// </summary>
		private bool _bIsBigWinFS;
		/// <summary>
		/// Direction of the next card bob queued by CardMovement.
		/// </summary>
		private bool _bIsBounceUp;
		/// <summary>
		/// Paylines computed from reel set 1 after each spin. An empty list queues the short
		/// end-of-spin delay in free games, and a paying wild among them turns on the multiplier
		/// path.
		/// </summary>
		private PhantomArrayList<WinningLineInfo> dummyLines;
		/// <summary>
		/// Tap areas of the six pick-em cards, coordinate rects 74 to 79.
		/// </summary>
		private PhantomRect[] _pickem_ClickRects;
		private PhantomSprite[] _sprites_PickEm_Intro, _sprites_PickEm_BackCard, _sprites_PickEm_FrontCard, _sprites_PickEm_FadeCard, _sprites_Pick_Mystery_FGCount,
		                       _sprites_Pick_Mystery_Multiplier;
		private PhantomSprite _sprite_FreeGame_PickEm_BG, _sprite_PickEm_Card, _sprite_PickEm_MysteryCard, _sprite_FreeGame_PickEm_Lantern, _sprite_FreeGame_PickEm_Multiplier,
		                      _sprite_Particle_PickEm_Multiplier, _sprite_Particle_PickEm_Selct, _sprite_Particle_PickEm_Award, _sprite_Particle_PickEm_Mystery,
		                      _sprite_FreeGame_PickEm_Multi_count, _sprite_FreeGame_PickEm_Mystery_Multi;
		/// <summary>
		/// Free-spin counts in the same order as the mystery-card count sprites, so
		/// MysteryCardSelection can map a count to its sprite.
		/// </summary>
		private int[] _iFreeSpinCount;
		private bool _bIspickem_Selected;
		private int _pickem_SelectedIndex;
		/// <summary>
		/// Result of the pick: [0] is the number of free spins, and [1] is the row in
		/// _FG_MultiReveal and the index of the mystery multiplier sprite.
		/// </summary>
		private int[] _pickemConfig = new int[2];
		/// <summary>
		/// Configurations of the five fixed cards; InitPhantomSprites replaces this with the math
		/// model's list.
		/// </summary>
		private int[][] _list_NormalFreeSpinConfig = new int[5][];
		/// <summary>
		/// Set by SetupPostSpinVariables when a free-game payline pays through a wild; it makes
		/// landing reels roll and stamp the multiplier.
		/// </summary>
		private bool _bIsPayLineHasWild;
		/// <summary>
		/// Multiplier applied to landed wilds in free games; PreSpinCleanUp resets it to 1.
		/// </summary>
		private int _iRandomMultiplier;
		private PhantomPoint _clickPoint;
		/// <summary>
		/// False while a trans-in plays, so HandleDraggingReels ignores drags until the intro hands
		/// control back.
		/// </summary>
		private bool _bCanDraggReels = true;
		/// <summary>
		/// _MultiCheatIndex from 1 to 7 forces a multiplier; 0 or below leaves the roll to the math
		/// model. The button ID is kept so the label can be changed.
		/// </summary>
		private int _MultiCheatIndex, _iCheatMysteryButtonID;
		/// <summary>
		/// Button indices of the five reel cheats (-1 until registered), and the symbol each
		/// forces. A value of 9 means off, because the first press moves it to 10.
		/// </summary>
		private int[] _iFLCheatsButton, _iFLCheatsIndex;
		private PhantomSprite _sprite_FreeGame_BG, _sprite_FreeGame_ReelFrame, _sprite_FreeGame_Meter, _sprite_FreeGame_Meter_Anim, _sprite_FreeGame_Title, _sprite_FreeGame_Press, _sprite_FreeGame_You_Won,
		                      _sprite_FreeGame_TallyText, _sprite_FreeGame_CurrentCountText, _sprite_FreeGame_TotalCountText;
		/// <summary>
		/// Counts the free-game win up on _sprite_FreeGame_TallyText.
		/// </summary>
		private CreditAccumulator _accum_FreeGameTally;
		/// <summary>
		/// Each timer calls the method passed to its constructor in InitPhantomSprites, and
		/// UpdateGameOverlayLayer ticks them all.
		/// </summary>
		private HydraTimer _timer_FG_Press, _timer_Trans_In, _timer_FG_Meter_Sheen, _timer_InfoText, _timer_AmbientAnimation, _timer_FL_Press, _timer_FL_FeatureComplete,
		                   _timer_FL_WinnerText;
		/// <summary>
		/// Set when the current free spin retriggers; while set, the end-of-round tally and
		/// trans-out are not queued.
		/// </summary>
		private bool _bRetriggered;
		private PhantomSprite[] _sprite_FireBallMultiplierText;
		private PhantomSprite[] _sprite_FireLinkMeter_BonusImage;
		private PhantomSprite _sprite_FireBallIntro, _sprite_FireLinkMeter, _sprite_FireLinkMeterText, _sprite_FireLinkCompleteText, _sprite_FireLinkWinnerText, _sprite_FireLinkBlastParticle;
		private HydraTimer _timer_PayAnimation;
		/// <summary>
		/// Three target points on the fire-link meter; each tallied prize's blur flies to one of
		/// them picked at random.
		/// </summary>
		private PhantomPoint[] _point_MeterBlastPos;
		/// <summary>
		/// Cycles 0 to 3 over samples_FireLink_Landing during the fire-link tally.
		/// </summary>
		private int _iTallySoundArrayIndex;
		/// <summary>
		/// Running fire-link tally shown on the meter while cells are counted.
		/// </summary>
		private long _lFireLinkWinAmount;
		/// <summary>
		/// Start and end points of the fire-link intro fireball's flight, both outside the 0 to 1
		/// range of the other mid points.
		/// </summary>
		private PhantomPoint _point_FireBall_StartPoint, _point_FireBall_EndPoint;
		/// <summary>
		/// Fire-link cells whose prize layer was dimmed during the tally, kept so the reset can
		/// paint them white again.
		/// </summary>
		private List<HydraSymbol> _symbols_FireLinkLocked;
		private PhantomSprite[] _sprite_BigWin_Particle;
		/// <summary>
		/// Reels landed in the current spin. The first landing rolls the multiplier, and the
		/// landing that matches the reel count finishes free-game handling.
		/// </summary>
		private int _iNumReelsLanded;
		/// <summary>
		/// Extra wait before the tally outro sound, set once the last cell is reached; 0 means
		/// nothing is pending.
		/// </summary>
		private float _fLastSoundDelay;
		protected HydraVelranexPortraitAssetMap assetMap_HydraVelranex;

		/// <summary>
		/// Builds both asset maps from bundles looked up by exact key after the base class has
		/// loaded its own; a missing key makes the dictionary indexer throw.
		/// </summary>
		public override void InitAssetBundles(Dictionary<string, PhantomAssetBundle> pLoadedBundles, int stageWidth, int stageHeight)
		{
			base.InitAssetBundles(pLoadedBundles, stageWidth, stageHeight);
			assetmap_UFLCS = new UltimateFireLinkChinaStreetAssetMap(pLoadedBundles["UltimateFireLinkChinaStreet.unity3d"], stageWidth, stageHeight);
			assetMap_HydraVelranex = new HydraVelranexPortraitAssetMap(pLoadedBundles["VelranexPortrait.unity3d"], stageWidth, stageHeight);
		}

		public override void InitPostAssetVariables()
		{
			base.InitPostAssetVariables();
			// The five per-reel flags start cleared.
			_bReelCheckedAfterStopping = new bool[5];
			for (int iReelNum = 0; iReelNum < _bReelCheckedAfterStopping.Length; iReelNum++)
			{
				_bReelCheckedAfterStopping[iReelNum] = false;
			}
			// Top meter first; UpdateReelPlateLayer multiplies each entry by bet per line when
			// drawing it.
			_lProgMeterMultipers = new long[4];
			_lProgMeterMultipers[0] = 1000000;
			_lProgMeterMultipers[1] = 50000;
			_lProgMeterMultipers[2] = 5000;
			_lProgMeterMultipers[3] = 1500;
			_iFireLinkCounter = 0;
			// The intro fireball flies from just outside one edge of the screen to beyond the
			// opposite one.
			_point_FireBall_StartPoint = new PhantomPoint(0.5f, -0.25f);
			_point_FireBall_EndPoint = new PhantomPoint(0.5f, 1.5f);
		}

		/// <summary>
		/// Sets 50 paylines, bets all of them, and allocates the 29-entry symbol table that
		/// InitSymbolLists fills.
		/// </summary>
		public override void InitPreAssetVariables()
		{
			base.InitPreAssetVariables();
			m_iNumberOfPaylines = 50;

			m_iPaylinesBetCount = m_iNumberOfPaylines;
			_symbols_Main = new HydraSymbol[29];
		}

		/// <summary>
		/// Allocates the lists and arrays that InitSymbolAnimationLists and InitPhantomSprites
		/// fill, so InitPhantomSprites calls it first.
		/// </summary>
		void InitAllList()
		{
			_symbols_FireLinkLocked = new List<HydraSymbol>();
			_sprites_Winning_Animations = new PhantomSprite[10][];
			_sprites_Symbol_Animations_List = new List<PhantomSprite>();
			_symbols_FadedList = new List<HydraSymbol>();
			_sprites_Sym_Bonus = new PhantomSprite[3];
			_sprites_Sym_BonusLanded = new PhantomSprite[3];
			_sprites_Sym_BonusTriggered = new PhantomSprite[3];
			_point_MeterBlastPos = new PhantomPoint[3];
			// Three meter spots at the same height, left, centre and right, used as blur targets
			// in UpdateFireLinkWinMeter.
			_point_MeterBlastPos[0].x = 0.3263889f;
			_point_MeterBlastPos[0].y = 0.25065103f;
			_point_MeterBlastPos[1].x = 0.5f;
			_point_MeterBlastPos[1].y = 0.25065103f;
			_point_MeterBlastPos[2].x = 0.6996528f;
			_point_MeterBlastPos[2].y = 0.25065103f;
			// Meter images for fire-link symbols 24 to 27, made from prize textures 14 to 17;
			// UpdateFireLinkWinMeter shows the image at symbol index minus 24.
			_sprite_FireLinkMeter_BonusImage = new PhantomSprite[4];
			_sprite_FireLinkMeter_BonusImage[0] = PhantomSpriteFactory.CreateTextureSprite(assetmap_UFLCS.textures_FLSymbol_Text[14], UltimateFirelinkEnums5x8.pWorld_Mid_Point, 0);
			_sprite_FireLinkMeter_BonusImage[1] = PhantomSpriteFactory.CreateTextureSprite(assetmap_UFLCS.textures_FLSymbol_Text[15], UltimateFirelinkEnums5x8.pWorld_Mid_Point, 0);
			_sprite_FireLinkMeter_BonusImage[2] = PhantomSpriteFactory.CreateTextureSprite(assetmap_UFLCS.textures_FLSymbol_Text[16], UltimateFirelinkEnums5x8.pWorld_Mid_Point, 0);
			_sprite_FireLinkMeter_BonusImage[3] = PhantomSpriteFactory.CreateTextureSprite(assetmap_UFLCS.textures_FLSymbol_Text[17], UltimateFirelinkEnums5x8.pWorld_Mid_Point, 0);
			// Reel cheat buttons start unregistered; InitCheatWindow stores their indices.
			_iFLCheatsButton = new int[5];
			for (int i = 0; i < _iFLCheatsButton.Length; i++)
			{
				_iFLCheatsButton[i] = -1;
			}
			_iFLCheatsIndex = new int[5];
			for (int i = 0; i < _iFLCheatsIndex.Length; i++)
			{
				// Forced symbols start at 9, which means off; CheatReels turns the first press
				// into 10.
				_iFLCheatsIndex[i] = 9;
			}
			_fireLinkSymPositions = new List<SlotSymbolPosition>();
		}

		/// <summary>
		/// Builds every sprite, font, timer and particle of the game, after InitAllList and
		/// InitSymbolAnimationLists have allocated the arrays used here. Text and particles are
		/// attached by replacing numbered layers of AE comps, so the layer numbers must match the
		/// assets.
		/// </summary>
		public override void InitPhantomSprites()
		{
			base.InitPhantomSprites();
			InitAllList();
			InitSymbolAnimationLists();
			int iCount = 0;
			_sprite_BG = PhantomSpriteFactory.CreateAnimatingAECompSprite(assetmap_UFLCS.aeComp_Bkg, UltimateFirelinkEnums5x8.pWorld_Mid_Point, 1);
			_sprite_ReelFrame = PhantomSpriteFactory.CreateAnimatingAECompSprite(assetmap_UFLCS.aeComp_ReelFrame, assetmap_UFLCS.coordLoader_UFLOS.GetMidPoint(0), 1);
			_sprite_WhiteFlash = PhantomSpriteFactory.CreateTextureSprite(assetMap_HydraBase.pTexture_whiteBox, assetmap_UFLCS.coordLoader_UFLOS.GetMidPoint(0), 0);
			// The white box is enlarged 50x; PlayWhiteFlash later changes only its fade.
			_sprite_WhiteFlash.SetScale(50.0f);
			_sprite_FreeGame_BG = PhantomSpriteFactory.CreateAnimatingAECompSprite(assetmap_UFLCS.aeComp_FreeGame_BG, UltimateFirelinkEnums5x8.pWorld_Mid_Point, 0);
			_sprite_FreeGame_ReelFrame = PhantomSpriteFactory.CreateAnimatingAECompSprite(assetmap_UFLCS.aeComp_FreeGame_ReelFrame, assetmap_UFLCS.coordLoader_UFLOS.GetMidPoint(0), 0);
			_sprite_FreeGame_Meter = PhantomSpriteFactory.CreateAnimatingAECompSprite(assetmap_UFLCS.aeComp_FreeGame_Meter, UltimateFirelinkEnums5x8.pWorld_Mid_Point, 0);
			_sprite_FreeGame_Title = PhantomSpriteFactory.CreateAnimatingAECompSprite(assetmap_UFLCS.aeComp_FreeGame_Title, UltimateFirelinkEnums5x8.pWorld_Mid_Point, 0);
			_sprite_FreeGame_Press = PhantomSpriteFactory.CreateAnimatingAECompSprite(assetmap_UFLCS.aeComp_FreeGame_Press_To_Start, UltimateFirelinkEnums5x8.pWorld_Mid_Point, 0);
			_sprite_FreeGame_You_Won = PhantomSpriteFactory.CreateAnimatingAECompSprite(assetmap_UFLCS.aeComp_FreeGame_You_Won, UltimateFirelinkEnums5x8.pWorld_Mid_Point, 0);
			_sprite_FreeGame_Meter_Anim = PhantomSpriteFactory.CreateAnimatingAECompSprite(assetmap_UFLCS.aeComp_FreeGame_Meter_Anim, UltimateFirelinkEnums5x8.pWorld_Mid_Point, 0);
			_sprite_FreeGame_TallyText = PhantomSpriteFactory.CreateFontSprite(assetmap_UFLCS.font_Tally, UltimateFirelinkEnums5x8.pWorld_Zero_Point, 1, string.Empty, 1);
			// Tally, current-count and total-count fonts replace layers 18, 17 and 16 of the meter
			// comp, so SetText on them changes the numbers inside the meter.
			_sprite_FreeGame_Meter.GetAEComp().ReplaceLayerWithPhantomSprite(18, _sprite_FreeGame_TallyText, false);
			_sprite_FreeGame_TallyText.SetScale(1);
			_sprite_FreeGame_CurrentCountText = PhantomSpriteFactory.CreateFontSprite(assetmap_UFLCS.font_FS_Count, UltimateFirelinkEnums5x8.pWorld_Zero_Point, 1, string.Empty, 1);
			_sprite_FreeGame_Meter.GetAEComp().ReplaceLayerWithPhantomSprite(17, _sprite_FreeGame_CurrentCountText, false);
			_sprite_FreeGame_CurrentCountText.SetScale(1);
			_sprite_FreeGame_TotalCountText = PhantomSpriteFactory.CreateFontSprite(assetmap_UFLCS.font_FS_Count, UltimateFirelinkEnums5x8.pWorld_Zero_Point, 1, string.Empty, 1);
			_sprite_FreeGame_Meter.GetAEComp().ReplaceLayerWithPhantomSprite(16, _sprite_FreeGame_TotalCountText, false);
			_sprite_FreeGame_TotalCountText.SetScale(1);
			_sprite_BGLogo = PhantomSpriteFactory.CreateAnimatingAECompSprite(assetmap_UFLCS.aeComp_GameLogo_Base, UltimateFirelinkEnums5x8.pWorld_Mid_Point, 1);
			_sprite_OlveraLogo = PhantomSpriteFactory.CreateAnimatingAECompSprite(assetmap_UFLCS.aeComp_Base_ChinaStreetLogo, UltimateFirelinkEnums5x8.pWorld_Mid_Point, 1);
			_sprite_InfoText_1 = PhantomSpriteFactory.CreateTextureSprite(assetmap_UFLCS.texture_InfoText_1, assetmap_UFLCS.coordLoader_UFLOS.GetMidPoint(50), 0);
			_sprite_InfoText_2 = PhantomSpriteFactory.CreateTextureSprite(assetmap_UFLCS.texture_InfoText_2, assetmap_UFLCS.coordLoader_UFLOS.GetMidPoint(51), 0);
			_sprites_JpMeters = new PhantomSprite[4];
			_sprites_JpFonts = new PhantomSprite[4];
			for (iCount = 0; iCount < _sprites_JpMeters.Length; iCount++)
			{
				_sprites_JpMeters[iCount] = PhantomSpriteFactory.CreateAnimatingAECompSprite(assetmap_UFLCS.aeComps_JackpotMeter[iCount], UltimateFirelinkEnums5x8.pWorld_Top_Point, 0);
				_sprites_JpFonts[iCount] = PhantomSpriteFactory.CreateFontSprite(assetmap_UFLCS.font_JackpotMeter, UltimateFirelinkEnums5x8.pWorld_Top_Point, 1, string.Empty, 1);
				// Each jackpot meter shows its own font sprite on layer 5, and
				// UpdateReelPlateLayer rewrites the text every frame.
				_sprites_JpMeters[iCount].GetAEComp().ReplaceLayerWithPhantomSprite(5, _sprites_JpFonts[iCount], false);
			}
			_sprite_DummyTimer = new PhantomSprite();
			// Timer callbacks: sheen loops, trans-in cleanup, info text, ambient flights, the
			// tally step, feature-complete text and winner pulse.
			_timer_FG_Press = new HydraTimer(new Action(PlayFGPressToStartSheen));
			_timer_Trans_In = new HydraTimer(new Action(ClearSymbolAnimationLists));
			_timer_FG_Meter_Sheen = new HydraTimer(new Action(PlayFGMeterSheen));
			_timer_InfoText = new HydraTimer(new Action(PlayInfoTextAnimations));
			_timer_AmbientAnimation = new HydraTimer(new Action(AmbientAnimationMovement));
			_timer_PayAnimation = new HydraTimer(new Action(UpdateFireLinkWinMeter));
			_timer_FL_Press = new HydraTimer(new Action(PlayFLPressToStartSheen));
			_timer_FL_FeatureComplete = new HydraTimer(new Action(PlayFeatureCompleteAnimation));
			_timer_FL_WinnerText = new HydraTimer(new Action(PlayWinnerAnimation));
			// The accumulator writes abbreviated money strings into the tally text; the text is
			// sized to coordinate rect 69 and limited to its width.
			_accum_FreeGameTally = new CreditAccumulator(_sprite_FreeGame_TallyText);
			_accum_FreeGameTally.SetUsesAbbreviatedMoneyString(true);
			_accum_FreeGameTally.ShowAsCash = ShowAsCash;
			PhantomRect tallyrect = assetmap_UFLCS.coordLoader_UFLOS.GetRect(69);
			_sprite_FreeGame_TallyText.SetDesiredDimensions(tallyrect.w, tallyrect.h);
			_sprite_FreeGame_TallyText.SetDrawWithinWidth(tallyrect.w);
			// One prize-text sprite for each of the 18 fireball prize textures.
			_sprite_Firelink_Pay_Font = new PhantomSprite[18];
			_sprite_FireBallIntro = PhantomSpriteFactory.CreateAnimatingAECompSprite(assetmap_UFLCS.aeComp_FireLink_Fireball_Intro, UltimateFirelinkEnums5x8.pWorld_Mid_Point, 0);
			// Enlarged 10x and parked at the flight's start point until FireLinkFireBall moves it.
			_sprite_FireBallIntro.SetScale(10);
			_sprite_FireBallIntro.SetMidPosition(0.5f, -0.25f);
			for (iCount = 0; iCount < 18; iCount++)
			{
				_sprite_Firelink_Pay_Font[iCount] = PhantomSpriteFactory.CreateTextureSprite(assetmap_UFLCS.textures_FLSymbol_Text[iCount], UltimateFirelinkEnums5x8.pWorld_Mid_Point, 1);
			}
			_sprite_FireLinkMeter = PhantomSpriteFactory.CreateAnimatingAECompSprite(assetmap_UFLCS.aeComp_FireLink_Meter, UltimateFirelinkEnums5x8.pWorld_Mid_Point, 0);
			_sprite_FireLinkMeterText = PhantomSpriteFactory.CreateFontSprite(assetmap_UFLCS.font_Tally, UltimateFirelinkEnums5x8.pWorld_Zero_Point, 1, string.Empty, 1);
			PhantomRect tallyfirelinkrect = assetmap_UFLCS.coordLoader_UFLOS.GetRect(70);
			_sprite_FireLinkMeterText.SetDesiredDimensions(tallyfirelinkrect.w, tallyfirelinkrect.h);
			_sprite_FireLinkMeterText.SetDrawWithinWidth(tallyfirelinkrect.w);
			// Layer 3 of the fire-link meter shows the running win and layer 7 a looping particle,
			// animated together with the comp.
			_sprite_FireLinkMeter.GetAEComp().ReplaceLayerWithPhantomSprite(3, _sprite_FireLinkMeterText, false);
			_sprite_FireLinkMeter.SetScale(1);
			PhantomSprite temp_FireLinkMeter = PhantomSpriteFactory.CreateParticleSprite(assetmap_UFLCS.particle_FL_Meter, UltimateFirelinkEnums5x8.pWorld_Mid_Point, 1, true, true);
			_sprite_FireLinkMeter.GetAEComp().ReplaceLayerWithPhantomSprite(7, temp_FireLinkMeter, false);
			_sprite_FireLinkMeter.GetAEComp().SetAttachedLayersToAnimateSimultaneously(true);
			_sprite_FireLinkBlastParticle = PhantomSpriteFactory.CreateParticleSprite(assetmap_UFLCS.particle_FL_MeterBlast, UltimateFirelinkEnums5x8.pWorld_Mid_Point, 1, true, true);
			_sprite_FL_Tally_Border = PhantomSpriteFactory.CreateAnimatingAECompSprite(assetmap_UFLCS.aeComp_FireLink_Tally_Border, UltimateFirelinkEnums5x8.pWorld_Mid_Point, 0);
			_sprite_FL_Tally_Blur = PhantomSpriteFactory.CreateTextureSprite(assetmap_UFLCS.texture_FireBall_Blur, UltimateFirelinkEnums5x8.pWorld_Mid_Point, 0);
			_sprite_FL_Tally_Blur.SetScale(2.5f);
			EnableJackpotMeters();
			_sprite_FL_PressToStart = PhantomSpriteFactory.CreateAnimatingAECompSprite(assetmap_UFLCS.aeComp_FireLink_Press_To_Start, UltimateFirelinkEnums5x8.pWorld_Mid_Point, 0);
			_sprite_FireLinkCompleteText = PhantomSpriteFactory.CreateTextureSprite(assetmap_UFLCS.texture_FL_Complete_Text, new PhantomPoint(0.5f, 0.27f), 0);
			_sprite_FireLinkWinnerText = PhantomSpriteFactory.CreateTextureSprite(assetmap_UFLCS.texture_FL_Winner_Text, new PhantomPoint(0.5f, 0.12f), 0);
			_sprite_FireLinkWinnerText.SetAdditive(true);
			// The expanded-reel comp gets five particles on layers 28, 27, 25, 24 and 26;
			// LockingReels later disables layers 20 and 21 of it.
			sprite_FL_ExpandedReel = PhantomSpriteFactory.CreateAnimatingAECompSprite(assetmap_UFLCS.aeComp_FireLink_Expanededreel, UltimateFirelinkEnums5x8.pWorld_Mid_Point, 0);
			PhantomSprite[] temp_FL_ExpReelParticles = new PhantomSprite[5];
			for (iCount = 0; iCount < 5; iCount++)
			{
				temp_FL_ExpReelParticles[iCount] = PhantomSpriteFactory.CreateParticleSprite(assetmap_UFLCS.particles_FL_ExpReel[iCount], UltimateFirelinkEnums5x8.pWorld_Mid_Point, 1, false, true);
			}
			sprite_FL_ExpandedReel.GetAEComp().ReplaceLayerWithPhantomSprite(28, temp_FL_ExpReelParticles[0], false);
			sprite_FL_ExpandedReel.GetAEComp().ReplaceLayerWithPhantomSprite(27, temp_FL_ExpReelParticles[1], false);
			sprite_FL_ExpandedReel.GetAEComp().ReplaceLayerWithPhantomSprite(25, temp_FL_ExpReelParticles[2], false);
			sprite_FL_ExpandedReel.GetAEComp().ReplaceLayerWithPhantomSprite(24, temp_FL_ExpReelParticles[3], false);
			sprite_FL_ExpandedReel.GetAEComp().ReplaceLayerWithPhantomSprite(26, temp_FL_ExpReelParticles[4], false);
			sprite_FL_ExpandedReel.GetAEComp().SetAttachedLayersToAnimateSimultaneously(true);
			_sprite_BigWin_Particle = new PhantomSprite[2];
			// Both big-win particles loop and are handed to the celebration manager with the
			// big-win comp in InitCelebrations.
			_sprite_BigWin_Particle[0] = PhantomSpriteFactory.CreateParticleSprite(assetMap_HydraVelranex.particle_GlowCoins, UltimateFirelinkEnums5x8.pWorld_Mid_Point, 0f, true, true);
			_sprite_BigWin_Particle[0].GetParticleSystem().SetLoopFlag(true);
			_sprite_BigWin_Particle[1] = PhantomSpriteFactory.CreateParticleSprite(assetMap_HydraVelranex.particle_CoinsAndGems, UltimateFirelinkEnums5x8.pWorld_Mid_Point, 0f, true, true);
			_sprite_BigWin_Particle[1].GetParticleSystem().SetLoopFlag(true);
			_sprite_BigWin = PhantomSpriteFactory.CreateAnimatingAECompSprite(assetmap_UFLCS.aeComp_BigWin, UltimateFirelinkEnums5x8.pWorld_Mid_Point, 0);

			_pickem_ClickRects = new PhantomRect[6];
			_sprites_PickEm_FrontCard = new PhantomSprite[6];
			_sprites_PickEm_Intro = new PhantomSprite[6];
			_sprites_PickEm_BackCard = new PhantomSprite[6];
			_sprites_PickEm_FadeCard = new PhantomSprite[6];
			_iFreeSpinCount = new int[5];
			_sprites_Pick_Mystery_FGCount = new PhantomSprite[5];
			_sprites_Pick_Mystery_Multiplier = new PhantomSprite[5];
			// The five fixed card configurations come from the math model; the cast expects the
			// model set in InitMathModel.
			_list_NormalFreeSpinConfig = (mathModel as UltimateFireLinkChinaStreetMathModel).GetPossibleNormalFreeSpinsConfigurations();
			// Each card gets a tap rect (74 plus its index), front, back and fade sprites, and its
			// own clone of the intro comp with card faces and two particle layers, so the six
			// intros animate independently.
			for (iCount = 0; iCount < _sprites_PickEm_FrontCard.Length; iCount++)
			{
				PhantomSprite temp_AnnouncementLight = PhantomSpriteFactory.CreateTextureSprite(assetmap_UFLCS.texture_Pic_Cards_Front[iCount], UltimateFirelinkEnums5x8.pWorld_Mid_Point, 0).Clone();
				PhantomSprite temp_ShimmerDustLayer = PhantomSpriteFactory.CreateTextureSprite(assetmap_UFLCS.texture_Pic_Cards_Back[iCount], UltimateFirelinkEnums5x8.pWorld_Mid_Point, 0).Clone();
				_pickem_ClickRects[iCount] = assetmap_UFLCS.coordLoader_UFLOS.GetRect(74 + iCount);
				_sprites_PickEm_FrontCard[iCount] = PhantomSpriteFactory.CreateTextureSprite(assetmap_UFLCS.texture_Pic_Cards_Front[iCount], UltimateFirelinkEnums5x8.pWorld_Mid_Point, 0);
				_sprites_PickEm_BackCard[iCount] = PhantomSpriteFactory.CreateTextureSprite(assetmap_UFLCS.texture_Pic_Cards_Back[iCount], UltimateFirelinkEnums5x8.pWorld_Mid_Point, 0);
				_sprites_PickEm_FadeCard[iCount] = PhantomSpriteFactory.CreateTextureSprite(assetmap_UFLCS.texture_Pic_Cards_Fade[iCount], UltimateFirelinkEnums5x8.pWorld_Mid_Point, 0);
				AnimatingAEComposition temp_Logo_AEComp1 = assetmap_UFLCS.aeComp_FreeGame_Pic_Intro.Clone();
				PhantomSprite temp_FreeGame_Pic_Intro_Burst = PhantomSpriteFactory.CreateParticleSprite(assetmap_UFLCS.particle_Pick_Introcard.Clone(), UltimateFirelinkEnums5x8.pWorld_Mid_Point, 1, false, false);
				PhantomSprite temp_FreeGame_Pic_Intro_Cloud = PhantomSpriteFactory.CreateParticleSprite(assetmap_UFLCS.particle_Pick_Introcard.Clone(), UltimateFirelinkEnums5x8.pWorld_Mid_Point, 1, false, false);
				temp_Logo_AEComp1.ReplaceLayerWithPhantomSprite(0, temp_AnnouncementLight, false);
				temp_Logo_AEComp1.ReplaceLayerWithPhantomSprite(1, temp_ShimmerDustLayer, false);
				temp_Logo_AEComp1.ReplaceLayerWithPhantomSprite(2, temp_FreeGame_Pic_Intro_Burst, false);
				temp_Logo_AEComp1.ReplaceLayerWithPhantomSprite(3, temp_FreeGame_Pic_Intro_Cloud, false);
				temp_Logo_AEComp1.SetAttachedLayersToAnimateSimultaneously(true);
				_sprites_PickEm_Intro[iCount] = PhantomSpriteFactory.CreateAnimatingAECompSprite(temp_Logo_AEComp1, UltimateFirelinkEnums5x8.pWorld_Mid_Point, 0);
			}
			// Five mystery-card count sprites and five multiplier sprites, one for each spin count
			// and multiplier row.
			for (iCount = 0; iCount < _iFreeSpinCount.Length; iCount++)
			{
				_sprites_Pick_Mystery_FGCount[iCount] = PhantomSpriteFactory.CreateTextureSprite(assetmap_UFLCS.texture_Mystery_FGCount[iCount], UltimateFirelinkEnums5x8.pWorld_Mid_Point, 0).Clone();
				_sprites_Pick_Mystery_Multiplier[iCount] = PhantomSpriteFactory.CreateTextureSprite(assetmap_UFLCS.texture_Mystery_Multiplier[iCount], UltimateFirelinkEnums5x8.pWorld_Mid_Point, 0).Clone();
			}
			_sprite_FreeGame_PickEm_BG = PhantomSpriteFactory.CreateAnimatingAECompSprite(assetmap_UFLCS.aeComp_FreeGame_Pic_BG, UltimateFirelinkEnums5x8.pWorld_Mid_Point, 0);
			_sprite_PickEm_Card = PhantomSpriteFactory.CreateAnimatingAECompSprite(assetmap_UFLCS.aeComp_FreeGame_Pic_Reveal, UltimateFirelinkEnums5x8.pWorld_Mid_Point, 0);
			_sprite_PickEm_MysteryCard = PhantomSpriteFactory.CreateAnimatingAECompSprite(assetmap_UFLCS.aeComp_FreeGame_Pic_MysteryCard.Clone(), UltimateFirelinkEnums5x8.pWorld_Mid_Point, 0);
			_sprite_Particle_PickEm_Selct = PhantomSpriteFactory.CreateParticleSprite(assetmap_UFLCS.particle_Pick_Select.Clone(), UltimateFirelinkEnums5x8.pWorld_Mid_Point, 0, true, true);
			_sprite_Particle_PickEm_Award = PhantomSpriteFactory.CreateParticleSprite(assetmap_UFLCS.particle_Pick_award.Clone(), UltimateFirelinkEnums5x8.pWorld_Mid_Point, 0, true, true);
			_sprite_Particle_PickEm_Mystery = PhantomSpriteFactory.CreateParticleSprite(assetmap_UFLCS.particle_Pick_Mystery_Award.Clone(), UltimateFirelinkEnums5x8.pWorld_Mid_Point, 0, true, true);
			_sprite_FreeGame_PickEm_Lantern = PhantomSpriteFactory.CreateAnimatingAECompSprite(assetmap_UFLCS.aeComp_FreeGame_Pic_Lanthern, UltimateFirelinkEnums5x8.pWorld_Mid_Point, 0);
			_sprite_FreeGame_PickEm_Multiplier = PhantomSpriteFactory.CreateAnimatingAECompSprite(assetmap_UFLCS.aeComp_FreeGame_Pic_Multi_Count, UltimateFirelinkEnums5x8.pWorld_Mid_Point, 0);
			_sprite_Particle_PickEm_Multiplier = PhantomSpriteFactory.CreateParticleSprite(assetmap_UFLCS.particle_Pick_multiplier.Clone(), UltimateFirelinkEnums5x8.pWorld_Mid_Point, 1, false, false);
			_sprite_FreeGame_PickEm_Multi_count = PhantomSpriteFactory.CreateFontSprite(assetmap_UFLCS.font_FS_Multiplier, UltimateFirelinkEnums5x8.pWorld_Mid_Point, 0, string.Empty, 1);

			// Spin counts in sprite order, used by MysteryCardSelection to find the count sprite.
			_iFreeSpinCount[0] = 20;
			_iFreeSpinCount[1] = 15;
			_iFreeSpinCount[2] = 10;
			_iFreeSpinCount[3] = 7;
			_iFreeSpinCount[4] = 5;

			//ambient start pos
			_points_AmbientBall_Startpos = new PhantomPoint[3];
			_points_AmbientBall_Endpos = new PhantomPoint[8];
			_sprite_AmbientFireBalls = new PhantomSprite[3];
			// Three ambient fireballs start off screen with their animation running;
			// AmbientAnimationMovement queues their flights.
			_sprite_AmbientFireBalls[0] = PhantomSpriteFactory.CreateAnimatingAECompSprite(assetmap_UFLCS.aeComp_FireLink, new PhantomPoint(-1, -1), 1);
			_sprite_AmbientFireBalls[1] = PhantomSpriteFactory.CreateAnimatingAECompSprite(assetmap_UFLCS.aeComp_FireLink, new PhantomPoint(-1, -1), 1);
			_sprite_AmbientFireBalls[2] = PhantomSpriteFactory.CreateAnimatingAECompSprite(assetmap_UFLCS.aeComp_FireLink, new PhantomPoint(-1, -1), 1);
			_sprite_AmbientFireBalls[0].StartAnimation();
			_sprite_AmbientFireBalls[1].StartAnimation();
			_sprite_AmbientFireBalls[2].StartAnimation();
			// Start points lie just outside the top range (y below 0) at three x positions.
			_points_AmbientBall_Startpos[0] = new PhantomPoint(0.5f, -0.15f);
			_points_AmbientBall_Startpos[1] = new PhantomPoint(0.3f, -0.11f);
			_points_AmbientBall_Startpos[2] = new PhantomPoint(0.7f, -0.2f);
			//end pos
			_points_AmbientBall_Endpos[0] = new PhantomPoint(-0.07f, 0.30f);
			_points_AmbientBall_Endpos[1] = new PhantomPoint(-0.07f, 0.15f);
			_points_AmbientBall_Endpos[2] = new PhantomPoint(-0.07f, 0.25f);
			_points_AmbientBall_Endpos[3] = new PhantomPoint(-0.07f, 0.20f);
			_points_AmbientBall_Endpos[4] = new PhantomPoint(1.10f, 0.30f);
			_points_AmbientBall_Endpos[5] = new PhantomPoint(1.10f, 0.15f);
			_points_AmbientBall_Endpos[6] = new PhantomPoint(1.10f, 0.25f);
			_points_AmbientBall_Endpos[7] = new PhantomPoint(1.10f, 0.20f);
			// Queues the first flights at once; StartGameIntro then repeats them every
			// _fAmbient_LoopTime.
			AmbientAnimationMovement();

			// A 90% opaque black box behind the base reels; MoveReelFrame restores its fade and
			// fire-link start hides it.
			_sprite_DummyReelFrame = PhantomSpriteFactory.CreateTextureSprite(assetMap_HydraBase.pTexture_whiteBox, UltimateFirelinkEnums5x8.pWorld_Mid_Point, 1);
			PhantomColor reelDummyFrameColor = new PhantomColor(0, 0, 0, 0.9f);
			_sprite_DummyReelFrame.SetColor(reelDummyFrameColor);
			_sprite_DummyReelFrame.SetMidPosition(new PhantomPoint(0.4982699f, 0.7005208f));
			_sprite_DummyReelFrame.SetDesiredDimensions(0.71280277f, 0.29101562f);
			// Layer 0 of the base reel frame stays off; MoveReelFrame's reset turns it off again.
			_sprite_ReelFrame.GetAEComp().SetLayerDisabled(0, true);
			_sprite_FGDummyReelFrame = PhantomSpriteFactory.CreateAnimatingAECompSprite(assetmap_UFLCS.aeComp_FreeGame_ReelFrame.Clone(), assetmap_UFLCS.coordLoader_UFLOS.GetMidPoint(0), 0);
			// One free-game frame comp is split between two sprites. The clone drawn in the reel
			// plate layer loses layers 5 to 16, and the original drawn in the symbol overlay layer
			// loses layers 0 to 4.
			for (int i = 5; i < 17; i++)
			{
				_sprite_FGDummyReelFrame.GetAEComp().SetLayerDisabled(i, true);
			}
			// The loop bound reuses the length of _iFreeSpinCount, 5, to disable layers 0 to 4.
			for (iCount = 0; iCount < _iFreeSpinCount.Length; iCount++)
			{
				_sprite_FreeGame_ReelFrame.GetAEComp().SetLayerDisabled(iCount, true);
			}
		}

		public override void InitPaylineRenderer()
		{
			base.InitPaylineRenderer();
			// Payline shapes come from the game's asset map and are used by InitReelSets.
			pPaylineConfigData = assetmap_UFLCS.paylineConfigData;
		}

		/// <summary>
		/// Draws the plate in this order: background, dummy frame, logos, info text, ambient
		/// fireballs, jackpot meters, then free-game and fire-link plate items.
		/// </summary>
		public override void RenderReelPlateLayer()
		{
			base.RenderReelPlateLayer();
			int iCount = 0;
			_sprite_BG.Draw();
			_sprite_DummyReelFrame.Draw();
			_sprite_BGLogo.Draw();
			_sprite_OlveraLogo.Draw();
			_sprite_InfoText_1.Draw();
			_sprite_InfoText_2.Draw();
			// Ambient fireballs are drawn only in the idle base game: not in free games or fire
			// link, not on the paycharts, and not during the trans-in (100) or click-to-start
			// (101) bonuses.
			if (!IsDoingFreeSpin() && !IsDoingFireLink() && m_eRenderState != RenderStates.SHOWING_PAYCHARTS && GetCurrentBonusID() != 100 && GetCurrentBonusID() != 101)
			{
				for (iCount = 0; iCount < _sprite_AmbientFireBalls.Length; iCount++)
				{
					_sprite_AmbientFireBalls[iCount].Draw();
				}
			}
			for (iCount = 0; iCount < _sprites_JpMeters.Length; iCount++)
			{
				_sprites_JpMeters[iCount].Draw();
			}
			_sprite_FreeGame_BG.Draw();
			_sprite_FGDummyReelFrame.Draw();
			_sprite_FreeGame_Meter.Draw();
			_sprite_FreeGame_Meter_Anim.Draw();
			_sprite_FreeGame_Title.Draw();
			sprite_FL_ExpandedReel.Draw();
			_sprite_FireLinkMeter.Draw();
			_sprite_FireLinkWinnerText.Draw();
		}

		/// <summary>
		/// Mirrors RenderReelPlateLayer, except that ambient fireballs keep updating even when they
		/// are not drawn.
		/// </summary>
		public override void UpdateReelPlateLayer()
		{
			base.UpdateReelPlateLayer();
			int iCount = 0;
			_sprite_BG.Update();
			_sprite_DummyReelFrame.Update();
			_sprite_BGLogo.Update();
			_sprite_OlveraLogo.Update();
			_sprite_InfoText_1.Update();
			_sprite_InfoText_2.Update();
			for (iCount = 0; iCount < _sprite_AmbientFireBalls.Length; iCount++)
			{
				_sprite_AmbientFireBalls[iCount].Update();
			}
			for (iCount = 0; iCount < _sprites_JpMeters.Length; iCount++)
			{
				_sprites_JpMeters[iCount].Update();
				_sprites_JpFonts[iCount].Update();
				// The text is recomputed every frame, so a bet change shows at once; for example,
				// 50 per line makes the top meter 1000000 x 50 = 50000000, formatted from pennies.
				_sprites_JpFonts[iCount].SetText(HydraUtil.GetFormattedNumberStringFromPennies(_lProgMeterMultipers[iCount] * m_iBetPerLine, false, m_iBetPerLine >= 100, false, 1, ShowAsCash));
			}
			_sprite_FreeGame_BG.Update();
			_sprite_FGDummyReelFrame.Update();
			_sprite_FreeGame_Meter.Update();
			_sprite_FreeGame_Meter_Anim.Update();
			_sprite_FreeGame_Title.Update();
			_sprite_FireLinkWinnerText.Update();
			sprite_FL_ExpandedReel.Update();
			_sprite_FireLinkMeter.Update();
		}

		/// <summary>
		/// Overlays above the reels, with the white flash drawn last of them.
		/// </summary>
		public override void RenderGameOverlay()
		{
			base.RenderGameOverlay();
			int iCount = 0;
			_sprite_FreeGame_You_Won.Draw();
			_sprite_FreeGame_Press.Draw();
			_sprite_FireBallIntro.Draw();
			_sprite_BigWin.Draw();
			_sprite_FL_PressToStart.Draw();
			sprite_FireLink_RemainingSpins.Draw();
			_sprite_FireLinkCompleteText.Draw();
			_sprite_FL_Tally_Border.Draw();
			sprites_Sym_FireLink_Landing.Draw();
			for (iCount = 0; iCount < sprites_FireLink_ReelLock.Length; iCount++)
			{
				sprites_FireLink_ReelLock[iCount].Draw();
				sprites_FL_Reel_Lock_particle[iCount].Draw();
			}
			sprite_OrnaBorder.Draw();
			_sprite_FL_Tally_Blur.Draw();
			_sprite_FireLinkBlastParticle.Draw();
			_sprite_FreeGame_PickEm_BG.Draw();
			for (iCount = 0; iCount < _sprites_PickEm_Intro.Length; iCount++)
			{
				_sprites_PickEm_Intro[iCount].Draw();
			}
			for (iCount = 0; iCount < _sprites_PickEm_FadeCard.Length; iCount++)
			{
				_sprites_PickEm_FadeCard[iCount].Draw();
			}
			for (iCount = 0; iCount < _sprites_PickEm_FrontCard.Length; iCount++)
			{
				_sprites_PickEm_FrontCard[iCount].Draw();
			}
			_sprite_PickEm_Card.Draw();
			_sprite_Particle_PickEm_Selct.Draw();
			_sprite_Particle_PickEm_Mystery.Draw();
			_sprite_PickEm_MysteryCard.Draw();
			_sprite_FreeGame_PickEm_Lantern.Draw();
			_sprite_FreeGame_PickEm_Multiplier.Draw();
			_sprite_Particle_PickEm_Award.Draw();
			_sprite_WhiteFlash.Draw();
		}

		public override void UpdateGameOverlayLayer()
		{
			base.UpdateGameOverlayLayer();
			int iCount = 0;
			// The tally counts up here, and every HydraTimer fires its callback from its Update
			// call below.
			_accum_FreeGameTally.Update(SlotMachineDenominations.PENNY, ShowAsCash, m_iBetPerLine);
			_timer_FG_Press.Update();
			_timer_Trans_In.Update();
			_timer_FG_Meter_Sheen.Update();
			_timer_InfoText.Update();
			_timer_AmbientAnimation.Update();
			_timer_PayAnimation.Update();
			_timer_FL_Press.Update();
			_timer_FL_FeatureComplete.Update();
			_timer_FL_WinnerText.Update();
			_sprite_FL_PressToStart.Update();
			_sprite_FreeGame_You_Won.Update();
			_sprite_FreeGame_Press.Update();
			for (iCount = 0; iCount < sprites_FireLink_ReelLock.Length; iCount++)
			{
				sprites_FireLink_ReelLock[iCount].Update();
				sprites_FL_Reel_Lock_particle[iCount].Update();
			}
			sprite_OrnaBorder.Update();
			_sprite_FireBallIntro.Update();
			_sprite_WhiteFlash.Update();
			sprite_FireLink_RemainingSpins.Update();
			_sprite_FireLinkCompleteText.Update();
			_sprite_FL_Tally_Border.Update();
			_sprite_FL_Tally_Blur.Update();
			_sprite_FireLinkBlastParticle.Update();
			sprites_Sym_FireLink_Landing.Update();
			_sprite_BigWin.Update();
			for (iCount = 0; iCount < _sprites_PickEm_Intro.Length; iCount++)
			{
				_sprites_PickEm_Intro[iCount].Update();
			}
			_sprite_FreeGame_PickEm_BG.Update();
			_sprite_PickEm_Card.Update();
			_sprite_Particle_PickEm_Selct.Update();
			_sprite_Particle_PickEm_Award.Update();
			_sprite_Particle_PickEm_Mystery.Update();
			_sprite_PickEm_MysteryCard.Update();
			_sprite_FreeGame_PickEm_Lantern.Update();
			_sprite_FreeGame_PickEm_Multiplier.Update();
			for (iCount = 0; iCount < _sprites_PickEm_FrontCard.Length; iCount++)
			{
				_sprites_PickEm_FrontCard[iCount].Update();
			}
			for (iCount = 0; iCount < _sprites_PickEm_FadeCard.Length; iCount++)
			{
				_sprites_PickEm_FadeCard[iCount].Update();
			}
		}

		/// <summary>
		/// Reel frames first, then bonus landing overlays and the active symbol overlays on top.
		/// </summary>
		public override void RenderSymbolOverlayLayer()
		{
			base.RenderSymbolOverlayLayer();
			_sprite_ReelFrame.Draw();
			_sprite_FreeGame_ReelFrame.Draw();
			int iCount = 0;
			for (iCount = 0; iCount < _sprites_Sym_BonusLanded.Length; iCount++)
			{
				_sprites_Sym_BonusLanded[iCount].Draw();
			}
			for (iCount = 0; iCount < _sprites_Symbol_Animations_List.Count; iCount++)
			{
				_sprites_Symbol_Animations_List[iCount].Draw();
			}
		}

		/// <summary>
		/// Ticks the same sprites that RenderSymbolOverlayLayer draws.
		/// </summary>
		public override void UpdateSymbolOverlayLayer()
		{
			base.UpdateSymbolOverlayLayer();
			int iCount = 0;
			_sprite_ReelFrame.Update();
			_sprite_FreeGame_ReelFrame.Update();
			for (iCount = 0; iCount < _sprites_Sym_BonusLanded.Length; iCount++)
			{
				_sprites_Sym_BonusLanded[iCount].Update();
			}
			for (iCount = 0; iCount < _sprites_Symbol_Animations_List.Count; iCount++)
			{
				_sprites_Symbol_Animations_List[iCount].Update();
			}
		}

		public override bool CollectablesEnabled()
		{
			// Turns on collectables for this game.
			return true;
		}

		/// <summary>
		/// Plays the intro sound and starts the repeating info-text and ambient timers.
		/// </summary>
		protected override void StartGameIntro()
		{
			assetmap_UFLCS.sample_UFOS_Intro.Play();
			_timer_InfoText.StartTimer(_fInfoTextLoopTime, true);
			_timer_AmbientAnimation.StartTimer(_fAmbient_LoopTime, true);
		}

		protected override void SetupCollectablesInfo(CollectablesSlotInfo collectableInfo)
		{
			// Registers reel set 0 and, tied to bonus ID 102, reel set 1, each with 20; it then
			// adds one filter entry for each of the 40 cells of reel set 2.
			base.SetupCollectablesInfo(collectableInfo);
			//reelset 0 = base, reelset1 free
			collectableInfo.SetReelSetInfo(0, 20, -1);
			collectableInfo.SetReelSetInfo(1, 20, 102);
			for (int i = 0; i < 40; i++)
			{
				pSlotCollectablesManager.filterTableController.ReelFilterAdd(2, i, 0);
			}
		}

		/// <summary>
		/// Builds all 29 symbols with pays from the math model, sized to mask rect 6. Each fireball
		/// symbol gets its own fireball comp clone with prize text on layer 7. The text is taken in
		/// order of fireball index: the first fireball uses texture 0, the next texture 1, and so
		/// on.
		/// </summary>
		protected override void InitSymbolLists()
		{
			base.InitSymbolLists();
			int kk = 0;
			int spriteCount = 0;
			HydraSymbol temp;
			PhantomRect symbolMaskRect = assetmap_UFLCS.coordLoader_UFLOS.GetRect(6);
			for (kk = 0; kk < 29; kk++)
			{
				temp = new HydraSymbol(kk, assetmap_UFLCS.animTileMaps_BaseSymbols[kk], symbolMaskRect.w, symbolMaskRect.h);
				temp.SetSymbolPay((mathModel as UltimateFireLinkChinaStreetMathModel).GetHydraSymbolPays(kk));
				_symbols_Main[kk] = temp;
				if (IsFireBallSymbol(kk))
				{
					PhantomSprite temp_fireballtext = PhantomSpriteFactory.CreateTextureSprite(assetmap_UFLCS.textures_FLSymbol_Text[spriteCount], UltimateFirelinkEnums5x8.pWorld_Mid_Point, 1);
					AnimatingAEComposition firelinkanim = assetmap_UFLCS.aeComp_FireLink.Clone();
					firelinkanim.ReplaceLayerWithPhantomSprite(7, temp_fireballtext, false);
					temp.SetAECompAsSymbolAnimation(firelinkanim);
					spriteCount++;
				}
			}
			// Symbol 28 is the free-game scatter; its pay array is all zeros, because its award
			// comes through the bonus queue.
			_symbols_Main[28].SetIsBonusSymbol(true);
			_symbols_Main[28].SetIsScatterSymbol(true);
			_symbols_Main[28].SetSymbolPay(new int[5]);
			// Symbol 0 acts as wild.
			_symbols_Main[0].SetWildBehavior(true, true);
		}

		protected override void InitReelSets()
		{
			// All three reel sets share the symbol table and payline shapes but take their own
			// probabilities from the math model.
			base.InitReelSets();
			for (int iset = 0; iset < 3; iset++)
			{
				InitReelSet(iset, m_iBetPerLine, _symbols_Main, pPaylineConfigData.GetPaylineShapes(), null, (mathModel as UltimateFireLinkChinaStreetMathModel).GetReelProbsForSet(iset));
			}
		}

		/// <summary>
		/// Creates the game's math model. Other methods cast mathModel to
		/// UltimateFireLinkChinaStreetMathModel, so any other model type makes those casts return
		/// null.
		/// </summary>
		public override void InitMathModel()
		{
			base.InitMathModel();
			mathModel = new UltimateFireLinkChinaStreetMathModel();
			mathModel.SetMathLoader(assetmap_UFLCS.mathLoader_UFLOS);
			mathModel.InitMathVars();
		}

		/// <summary>
		/// Sets up the celebration manager and its big-win assets.
		/// </summary>
		public override void InitCelebrations()
		{
			base.InitCelebrations();
			pSlotCelebrationManager = new UltimateFireLinkChinaStreetCelebration(true);
			// Paired arrays: each win amount has its count-up duration in ms at the same index.
			int[] winamounts = new[] {0, 10, 100, 1000, 10000};
			float[] countupdurations = new[] {360f, 1500f, 5640f, 14110f, 76240f};
			pSlotCelebrationManager.SetWinAmountsAndCountupDurations(winamounts, countupdurations);
			pSlotCelebrationManager.SetAllowBangUpIndexToChangeBecauseOfBetLevel(false);
			pSlotCelebrationManager.InitBaseSamples(assetmap_UFLCS.samples_BaseGame_BangUps, null);
			pSlotCelebrationManager.InitFreeSpinSamples(assetmap_UFLCS.sample_FG_FSLoop, assetmap_UFLCS.sample_FG_BANGUP, assetmap_UFLCS.sample_FG_STINGER);
			// Celebration thresholds 1 and 2 are set to 25 and 50.
			pSlotCelebrationManager.SetThreshold(1, 25.0f);
			pSlotCelebrationManager.SetThreshold(2, 50.0f);
			pSlotCelebrationManager.SetPlayTrailingAudioForBangups(true);
			(pSlotCelebrationManager as UltimateFireLinkChinaStreetCelebration).SetBigWinAssets(assetmap_UFLCS.aeComp_BigWin, assetmap_UFLCS.sample_BIGWIN, _sprite_BigWin_Particle);
		}

		public override void OnBounceFinished(int iReelSetID, int iReelID)
		{
			// After the base bounce, adds the free-game landing effect for the reel.
			base.OnBounceFinished(iReelSetID, iReelID);
			PlaySymbolLandedAnimation(iReelSetID, iReelID);
		}

		/// <summary>
		/// Resolves a spin without animation: it spins the active sets, builds post-spin data, then
		/// fires each reel's landed and bounce events directly for sets 0 and 1. Set 2 has stacked
		/// reels: every sub-reel is landed, and each stacked reel not locked goes through
		/// LockingFirelinkSymbol.
		/// </summary>
		public override void InstaSpinReels(bool bBroadcastSpinStarted)
		{
			// The broadcast marks the spin as free when in free spins or when it was not paid for.
			if (bBroadcastSpinStarted)
				SlotEventDispatcher.Broadcast(new SlotEventSpinStarted(
					                              m_iPaylinesBetCount, m_iNumberOfPaylines, m_iBetPerLine, m_iMaxBetPerLine, GetTotalBetAmount(true), GetMaxTotalBetAmount(true), IsDoingFreeSpins || !PaidForSpin(),
					                              GetTotalFeatureBet(), m_iLinesPerBet));
			SpinActiveReels();
			SetupPostSpinVariables();
			for (int iCount = 0; iCount < pListReelSets.Size(); iCount++)
			{
				if (pListReelSets[iCount].GetIsActive())
				{
					for (int iActiveReels = 0; iActiveReels < pListReelSets[iCount].GetNumberOfReels(); iActiveReels++)
					{
						// Indices 0 and 1 are plain reel sets; index 2 is the fire-link set of
						// stacked reels.
						if (iCount < 2)
						{
							pListReelSets[iCount].GetReel(iActiveReels).InstaSpinHandleReelLandedEvent(iActiveReels);
							pListReelSets[iCount].HandleReelLandedEvent(iActiveReels);
							pListReelSets[iCount].OnBounceFinished(iActiveReels);
						}
						else
						{
							HydraStackedSlotReel temp = pListReelSets[iCount].GetReel(iActiveReels) as HydraStackedSlotReel;
							if (temp != null)
							{
								int jj;
								for (jj = 0; jj < temp.GetNumberOfStackedReels(); jj++)
								{
									temp.GetSubReel(jj).InstaSpinHandleReelLandedEvent(iActiveReels);
								}
								if (!temp.GetIsReelLocked())
								{
									LockingFirelinkSymbol(2, iActiveReels);
								}
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Handles one landed reel. Each landing stops the next reel, so the stops chain left to
		/// right. In free games outside fire link, the first landing rolls the wild multiplier,
		/// each landing stamps it on that reel's wilds in set 1, and the last landing adds the
		/// scatter pay line and the multiplier reveal.
		/// </summary>
		public override void HandleReelLandedEvent(int reelSetID, int reelID)
		{
			_iNumReelsLanded++;
			assetmap_UFLCS.sample_Set3_ReelStop_3.Play();
			if (!IsDoingFireLink())
			{
				// Free-game symbols and fireballs are counted only outside fire link.
				SetBonusSymbolCounts(reelSetID, reelID);
			}
			// For example, free-game symbols on reels 1 and 2 make the count 2 when reel 2 lands,
			// so reel 3 waits 2000 ms instead of 250.
			if ((iFreeGameSymbolCount >= 2) && (reelID == 2))
			{
				pListReelSets[reelSetID].GetReel(reelID + 1).Stop(_fAnticipationDuration);
				_isDoingAnticipation = true;
			}
			else if (reelID <= 3)
			{
				pListReelSets[reelSetID].GetReel(reelID + 1).Stop(250);
			}
			if (IsDoingFreeSpin() && !IsDoingFireLink())
			{
				if (_bIsPayLineHasWild)
				{
					if (_iNumReelsLanded == 1)
					{
						// A cheat value of 1 to 7 is replaced by the multiplier it forces (1 gives
						// 2, 4 gives 8, 7 gives 25), and that multiplier is used.
						if (_MultiCheatIndex > 0)
						{
							switch (_MultiCheatIndex)
							{
								case 1:
									_MultiCheatIndex = 2;
									break;
								case 2:
									_MultiCheatIndex = 3;
									break;
								case 3:
									_MultiCheatIndex = 5;
									break;
								case 4:
									_MultiCheatIndex = 8;
									break;
								case 5:
									_MultiCheatIndex = 10;
									break;
								case 6:
									_MultiCheatIndex = 15;
									break;
								case 7:
									_MultiCheatIndex = 25;
									break;
							}
							_iRandomMultiplier = _MultiCheatIndex;
						}
						else
						{
							// Otherwise the math model rolls it from the card type and the row
							// chosen in the pick-em.
							_iRandomMultiplier = (mathModel as UltimateFireLinkChinaStreetMathModel).GetWildMultiplier(_bDoingNormalFreeSpins, _pickemConfig[1]);
						}
					}
					// Marks the multiplier on the wilds of set 1's matching reel from row 1,
					// skipping row 0 like the other row scans here; the dirty flag makes the
					// symbol redraw with it.
					HydraSlotReel temp_Reel = pListReelSets[1].GetReel(reelID);
					for (int i = 1; i <= ((int)UltimateFirelinkEnums5x8.REEL_ROW.NUM_VISIBLE_PLUS_BUFFER - 2); i++)
					{
						if (temp_Reel.GetReelSymbol(i).GetIndex() == (int)UltimateFirelinkEnums5x8.SYM.WILD)
						{
							temp_Reel.GetReelSymbol(i).SetPaylineMultiplierBehavior(_iRandomMultiplier, false);
							temp_Reel.GetReelSymbol(i).SetWildOnlyMultiplierBehavior(_iRandomMultiplier, false);
							temp_Reel.GetReelSymbol(i).SetSymbolAsDirty();
						}
					}
				}

				// Runs once all reels have landed.
				if (_iNumReelsLanded == (int)UltimateFirelinkEnums5x8.REELS.NUM)
				{
					// More than two free-game symbols add a 'Bonus Pays' line worth 2x total bet;
					// for example, a total bet of 100 shows 200.
					if (iFreeGameSymbolCount > 2)
					{
						WinningLineInfo temp = new WinningLineInfo();
						UpdateWinningLine(temp, GetAppropriateReelSetID());
						temp.creditsWon = 2 * GetTotalBetAmount(false);
						temp.text = "Bonus Pays " + HydraUtil.GetFormattedNumberStringFromPennies(temp.creditsWon, true, m_iBetPerLine >= 100, false, 1, ShowAsCash);
					}
					if (_bIsPayLineHasWild)
					{
						// Shows the multiplier text and plays the reveal whose slot in the card's
						// row holds the rolled value; a value not in the row shows nothing.
						_sprite_FreeGame_PickEm_Multi_count.SetText(_iRandomMultiplier + "x");
						for (int i = 0; i < 3; i++)
						{
							if (_FG_MultiReveal[_pickemConfig[1]][i] == _iRandomMultiplier)
							{
								_sprite_FreeGame_PickEm_Multiplier.SetFadeLevel(1);
								_sprite_FreeGame_PickEm_Multiplier.GetAEComp().ReplaceLayerWithPhantomSprite(0, _sprite_FreeGame_PickEm_Multi_count.Clone(), false);
								_sprite_FreeGame_PickEm_Multiplier.GetAEComp().ReplaceLayerWithPhantomSprite(1, _sprite_Particle_PickEm_Multiplier, false);
								_sprite_FreeGame_PickEm_Multiplier.GetAEComp().SetAttachedLayersToAnimateSimultaneously(true);
								_sprite_FreeGame_PickEm_Multiplier.StartAnimation();
								assetmap_UFLCS.samples_FG_MultiReaveal[i].Play();
							}
						}
					}
				}
			}
		}

		protected override HydraPaychart GetNewHydraPaychart()
		{
			// Paycharts load on demand from the game's paychart folder.
			return new HydraOnDemandPaychart(SlotInfo.PaychartFolderName);
		}

		public override void InitPaycharts()
		{
			base.InitPaycharts();
			// No sound on opening; the pay glass uses coordinate rect 49.
			m_pPaychartObject.SetPaychartOpenSound(null);
			m_pPaychartObject.SetPayglassDrawRect(assetmap_UFLCS.coordLoader_UFLOS.GetRect(49));
		}

		public override void HandleShowPaycharts(SlotEvent e)
		{
			// Paychart open, next, previous and return all play the same button click.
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
		}

		/// <summary>
		/// Fire link shows only reel set 2. Plain free games show only set 1 and snapshot the
		/// awarded spins for the meter.
		/// </summary>
		public override void CalibrateFreeSpins()
		{
			base.CalibrateFreeSpins();
			if (IsDoingFireLink())
			{
				SetReelSetState(pListReelSets[0], false);
				SetReelSetState(pListReelSets[1], false);
				SetReelSetState(pListReelSets[2], true);
			}
			else
			{
				_iTotalFreeSpinsAwarded = m_iNumberOfFreeSpins;
				SetReelSetState(pListReelSets[0], false);
				SetReelSetState(pListReelSets[1], true);
				SetReelSetState(pListReelSets[2], false);
			}
		}

		/// <summary>
		/// Stops the symbol on row 1 of the first sub-reel of each of the 40 stacked reels, where
		/// fire-link symbols sit.
		/// </summary>
		void StopFireLinkSymAnimations()
		{
			HydraStackedReelsReelSet _stackedReelSet = pListReelSets.At(2) as HydraStackedReelsReelSet;
			for (int i = 0; i < 40; i++)
			{
				HydraStackedSlotReel _stackedReel = _stackedReelSet.GetReel(i) as HydraStackedSlotReel;
				HydraSlotReel reel = _stackedReel.GetSubReel(0);
				HydraSymbol _fireballSym = reel.GetReelSymbol(1);

				_fireballSym.StopAnimation();
			}
		}

		/// <summary>
		/// Returns to the base game: reel set 0 alone, pick-em and free-game art hidden, fire-link
		/// locks, prizes and win cleared, frames and background restored, and info text restarted.
		/// Set 2 is randomised first, so StopFireLinkSymAnimations acts on the new symbols.
		/// </summary>
		public override void CalibrateNormalSpins()
		{
			base.CalibrateNormalSpins();
			pListReelSets[2].RandomizeReels();
			float fTime = PhantomUtil.PhantomGetTimeMS();
			StopFireLinkSymAnimations();
			SetReelSetState(pListReelSets[1], false);
			SetReelSetState(pListReelSets[0], true);
			SetReelSetState(pListReelSets[2], false);
			_sprite_PickEm_Card.SetFadeLevel(0);
			_sprite_PickEm_MysteryCard.SetFadeLevel(0);
			FireLinkClear();
			// Paints dimmed prize layers white again and zeroes all 40 locked-symbol indices.
			FireLinkPayoutAnimations(true);
			ResetFireLinkAnimations();
			FLTransInAnim(fTime, true);
			ResetLockedSubreels();
			ResetWinnerAnimation();
			FreeGameElements(true);
			_accum_FreeGameTally.Reset();
			PlayFSMeterAnimation(true);
			MoveReelFrame(fTime, true);
			BackgroundScaleAnimation(fTime, true);
			ResetInfoTextAnimations();
			PlayInfoTextAnimations();
			_timer_InfoText.StartTimer(_fInfoTextLoopTime, true);
			// This fade-in is queued after the 1-to-0 fade that BackgroundScaleAnimation queued
			// for the same moment, so it comes later in the queue.
			SetReelSymbolsVisible(fTime, 0, 0, 1);
			pListReelSets[1].EndPaylineCycle();
			// Set 1 ends its line cycling and is reshuffled before the next free games.
			pListReelSets[1].RandomizeReels();
		}

		/// <summary>
		/// Scans rows 1 to 4 of the landed reel. It counts free-game symbols, animates fireballs
		/// and, outside free games, records their cells. The fireball sound plays on reels 0 to 2,
		/// on reel 3 only once more than one fireball is recorded, and on reel 4 only with more
		/// than three: fireballs on reels 0 and 3 give two sounds, one alone on reel 4 gives none.
		/// </summary>
		private void SetBonusSymbolCounts(int reelSetID, int reelID)
		{
			int i = 0;
			int symid = 0;
			HydraReelSet reelSet = pListReelSets.At(reelSetID);
			bool showfireball = false;
			bool hasWildOnline = false;
			for (i = 1; i < 5; i++)
			{
				HydraSymbol symbol = reelSet.GetReel(reelID).GetReelSymbol(i);
				symid = symbol.GetIndex();
				if (IsFreeGameSymbol(symid))
				{
					iFreeGameSymbolCount++;
				}
				else if (IsFireBallSymbol(symid))
				{
					if (!IsDoingFreeSpin())
					{
						_fireLinkSymPositions.Add(symbol.SymbolPosition.Clone());
					}
					//firebals that land in normal reelsets
					symbol.StartAnimation(WinningLineTypes.NORMAL_PAYLINE, false);
					showfireball = true;
					// The got-4 sound plays when the recorded count is exactly 4 at this symbol.
					if (!IsDoingFreeSpin() && _fireLinkSymPositions.Count == 4)
					{
						assetmap_UFLCS.sample_UFOS_BG_Fireball_Got4.Play();
					}
				}
				if (!hasWildOnline) hasWildOnline = symbol.SymbolIsWild();
			}
			if (showfireball)
			{
				if (reelID == 3 && _fireLinkSymPositions.Count > 1)
				{
					assetmap_UFLCS.samples_Fireball_Sounds[_iFireballHitSoundCounter].Play();
				}
				else if (reelID == 4 && _fireLinkSymPositions.Count > 3)
				{
					assetmap_UFLCS.samples_Fireball_Sounds[_iFireballHitSoundCounter].Play();
				}
				else if (reelID <= 2)
				{
					assetmap_UFLCS.samples_Fireball_Sounds[_iFireballHitSoundCounter].Play();
				}
				// One sound slot per reel with fireballs, not per fireball.
				_iFireballHitSoundCounter++;
			}
			// In free games, any wild on the reel plays the wild stack sound.
			if (IsDoingFreeSpin() && hasWildOnline)
			{
				assetmap_UFLCS.sample_FG_WildStack.Play();
			}
		}

		private bool IsFreeGameSymbol(int symbolID)
		{
			// Only symbol 28 counts as a free-game symbol.
			if (symbolID == 28)
			{
				return true;
			}
			return false;
		}

		private bool WillTriggerBigWin()
		{
			// Tested against the dummy total of the spin just resolved.
			return BigWinThresholdMet(GetDummyTotalWinAmount());
		}

		private bool BigWinThresholdMet(long winAmount)
		{
			// The threshold is 50x total bet; a total bet of 100 needs a win of 5000 or more.
			return (winAmount >= (GetTotalBetAmount(true)*50));
		}

		public void PayInitialAmount()
		{
			// On trigger it pays 2x total bet, for example 200 at a bet of 100. The pay goes into
			// iFreeSpinWinOffset and is also held for the meter and the final total.
			long payout = 2 * GetTotalBetAmount(false);
			_lFreeGameTriggeredAmount += payout;
			iFreeSpinWinOffset += payout;
		}

		/// <summary>
		/// Queues the bonuses that run before payout. Their order is the order in which they play.
		/// </summary>
		protected override void AddPrePayBonusRoundsToQueue(PhantomArrayList<BonusInformation> theQueue)
		{
			// A base-game big win plays before anything else queued here, but never during fire
			// link.
			if (!IsDoingFireLink() && WillTriggerBigWin())
			{
				AddBigWinToQueue(theQueue);
			}
			if (IsDoingFireLink())
			{
				// A full grid ends fire link by zeroing its spins; otherwise each fire-link spin
				// is preceded by the press-to-start pause.
				if (AreAllReelsLocked())
				{
					SetNumberOfFreeSpins(0);
				}
				else
				{
					AddFLPressToStartToQueue(theQueue);
				}
			}
			if (!IsDoingFreeSpin())
			{
				// A trigger queues the up-front pay, then the pick-em trans-in (100),
				// click-to-start (101) and the free games (102).
				if (FreeSpinConditionMet())
				{
					PayInitialAmount();
					AddTransInToQueue(theQueue);
					AddClickToStartQueue(theQueue);
					AddFreeGamesToQueue(theQueue);
				}
				// A fire-link trigger in the same spin is queued after those: trans-in (105),
				// click-to-start (106) and the fire-link spins (107).
				if ((mathModel as UltimateFireLinkChinaStreetMathModel).TriggerHoldAndPlayFeature(_fireLinkSymPositions))
				{
					AddFLTransInToQueue(theQueue);
					AddFLClickToStartToQueue(theQueue);
					AddFireLinkToQueue(theQueue);
				}
				// Queued every base spin; InitBigWinAfterFS does something only when _bIsBigWinFS
				// is set.
				AddBigWinAfterFSToQueue(theQueue);
			}
			else
			{
				// A free spin with no paying lines still gets a 200 ms pause.
				if (dummyLines.Count == 0)
				{
					AddFreeSpinEndDelayToQueue(theQueue);
				}
				if (FreeSpinConditionMet())
				{
					// The flag keeps AddPostPayBonusRoundsToQueue from ending the round on this
					// spin.
					_bRetriggered = true;
					AddRetriggerToQueue(theQueue);
				}
				else
				{
					_bRetriggered = false;
				}
			}
		}

		protected override void AddPostPayBonusRoundsToQueue(PhantomArrayList<BonusInformation> theQueue)
		{
			// Queues the closing bonuses once the last spin is used.
			base.AddPostPayBonusRoundsToQueue(theQueue);
			//Post FS end of game functions goes here
			if (IsDoingFireLink() && m_iNumberOfFreeSpins == 0)
			{
				AddFLFeatureCompleteToQueue(theQueue);
				AddFLTallyToQueue(theQueue);
				AddTransOutFireLinkToQueue(theQueue);
			}
			else if (IsDoingFreeSpin() && m_iNumberOfFreeSpins == 0 && !_bRetriggered)
			{
				AddFreeGameTallyToQueue(theQueue);
				AddTransOutToQueue(theQueue);
			}
		}

		public override void PreSpinCleanUp()
		{
			// Resets the multiplier state, sound counters, overlays and landed count, and hides
			// the multiplier display from the last spin.
			base.PreSpinCleanUp();
			_bIsPayLineHasWild = false;
			_iRandomMultiplier = 1;
			_ibonusHitSoundCounter = 0;
			_iFireballHitSoundCounter = 0;
			ClearSymbolAnimationLists();
			_iNumReelsLanded = 0;
			if (IsDoingFireLink())
			{
				_sprite_FL_PressToStart.SetFadeLevel(0);
			}
			_sprite_FreeGame_PickEm_Multi_count.SetFadeLevel(0);
			_sprite_FreeGame_PickEm_Multiplier.SetFadeLevel(0);
			_sprite_Particle_PickEm_Multiplier.ClearActionsQueue();
			_sprite_Particle_PickEm_Multiplier.KillParticles();
		}

		protected override void DoPaylinePayouts()
		{
			// Fire-link spins (107) skip payline payouts; their win is the prize sum set by
			// AddFirelinkAmountToReward.
			if (GetCurrentBonusID() != 107)
			{
				base.DoPaylinePayouts();
			}
		}

		// Data Reset Methods)
		protected override void ResetSpinBasedVariables()
		{
			// Clears per-spin counts and stops the second bonus sound.
			base.ResetSpinBasedVariables();
			if (assetmap_UFLCS.samples_Bonus_Sounds[1].IsPlaying())
			{
				assetmap_UFLCS.samples_Bonus_Sounds[1].Stop();
			}
			iFreeGameSymbolCount = 0;
			_iFreeGameSymbolBounceCount = 0;
			// Advances the free-spin number and flushes the tally before the new spin.
			ResetFreeSpinBasedVariables();
			_ibonusHitSoundCounter = 0;
			// Outside free games the recorded fireball cells are dropped. During free games they
			// are kept, and no new ones are recorded.
			if (!IsDoingFreeSpin())
			{
				_fireLinkSymPositions.Clear();
			}
		}

		public override bool OkayToDoSkillStop()
		{
			// A skill stop is refused while reel 3 runs its anticipation stop. When the base
			// refuses it during free games, the tally finishes counting at once.
			bool skillstop = base.OkayToDoSkillStop();
			if (skillstop)
			{
				if (_isDoingAnticipation)
				{
					skillstop = false;
				}
			}
			else if (IsDoingFreeSpin() && !IsDoingFireLink())
			{
				_accum_FreeGameTally.AwardRemainingCredits();
			}
			return skillstop;
		}

		protected override void PostSpinCleanup()
		{
			// Resets cheat state after every spin, so each cheat applies to one spin.
			base.PostSpinCleanup();
			//calculate index for next JP meters
			JackpotMeterIndexUpdate();
			_isDoingAnticipation = false;
			if (assetmap_UFLCS.samples_Bonus_Sounds[1].IsPlaying())
			{
				assetmap_UFLCS.samples_Bonus_Sounds[1].Stop();
			}
			_MultiCheatIndex = -1;
			ResetCheat();
		}

		// Win Line Methods)
		private void SetWinningLinesForBonus(BonusInformation pBonusInfo, int iSetIDToQuery)
		{
			// Builds a specific-symbols line of the visible free-game symbols, but only for bonus
			// 102; for any other ID, such as 107, the line has no symbols. It is added to the reel
			// set only when the bonus shows payline info, but it is always stored on the bonus.
			PhantomArrayList<HydraSymbol> filteredSymbols = new PhantomArrayList<HydraSymbol>();
			HydraSymbol sym = null;
			int reelSetID = iSetIDToQuery;

			WinningLineInfo line = new WinningLineInfo();

			line.winningLineType = WinningLineTypes.SPECIFIC_SYMBOLS;

			for (int reelsToCheck = 0; reelsToCheck < pListReelSets[reelSetID].GetNumberOfReels(); reelsToCheck++)
			{
				// Visible rows run from 1 to the visible count, skipping row 0.
				for (int rowInReel = 1; rowInReel < pListReelSets[reelSetID].GetNumberOfVisibleRowsForReel(reelsToCheck) + 1; rowInReel++)
				{
					sym = pListReelSets[reelSetID].GetHydraSymbolImage(reelsToCheck, rowInReel);

					if (IsFreeGameSymbol(sym.GetIndex()) && (pBonusInfo.iUniqueID == 102))
					{
						line.AddSymbolOfInterest(reelsToCheck, rowInReel);
						line.SetWinningHydraSymbol(sym);
						filteredSymbols.Add(sym);
					}
				}
			}

			line.winningSymbolCount = filteredSymbols.Size();
			line.SetSymbolsInPayline(filteredSymbols);
			line.payboxColor = new PhantomColor(253f / 255f, 140f / 255f, 0, 1);

			if (pBonusInfo.bNeedsToShowPaylineInfo)
			{
				pListReelSets[reelSetID].AddWinningLine(line);
			}

			pBonusInfo.line = line;
		}

		private void UpdateWinningLine(WinningLineInfo tempLineInfo, int iSetIDToQuery)
		{
			// Same scan as SetWinningLinesForBonus, with no bonus ID check, and the line is always
			// added to the reel set.
			PhantomArrayList<HydraSymbol> filteredSymbols = new PhantomArrayList<HydraSymbol>();
			HydraSymbol sym = null;
			int reelSetID = iSetIDToQuery;

			tempLineInfo.winningLineType = WinningLineTypes.SPECIFIC_SYMBOLS;

			for (int reelsToCheck = 0; reelsToCheck < pListReelSets[reelSetID].GetNumberOfReels(); reelsToCheck++)
			{
				for (int rowInReel = 1; rowInReel < pListReelSets[reelSetID].GetNumberOfVisibleRowsForReel(reelsToCheck) + 1; rowInReel++)
				{
					sym = pListReelSets[reelSetID].GetHydraSymbolImage(reelsToCheck, rowInReel);

					if (IsFreeGameSymbol(sym.GetIndex()))
					{
						tempLineInfo.AddSymbolOfInterest(reelsToCheck, rowInReel);
						tempLineInfo.SetWinningHydraSymbol(sym);
						filteredSymbols.Add(sym);
					}
				}
			}

			tempLineInfo.winningSymbolCount = filteredSymbols.Size();
			tempLineInfo.SetSymbolsInPayline(filteredSymbols);
			tempLineInfo.payboxColor = new PhantomColor(253f / 255f, 140f / 255f, 0, 1);

			pListReelSets[reelSetID].AddWinningLine(tempLineInfo);
		}

		// Win Line Methods)

		// Win Calculated)
		protected override void HandleWinningSpin(long lWinAmount)
		{
			// In free games, each win is also counted up on the tally meter.
			base.HandleWinningSpin(lWinAmount);

			if (IsDoingFreeSpin())
			{
				UpdateToFreeGameTallyMeter(lWinAmount);
			}
		}

		private void UpdateToFreeGameTallyMeterMultiplier()
		{
			// Adds the up-front trigger pay to the tally with no count-up time.
			float fTime = PhantomUtil.PhantomGetTimeMS();
			_accum_FreeGameTally.Add(_lFreeGameTriggeredAmount, 0, fTime);
		}

		private void UpdateToFreeGameTallyMeter(long lWinAmount)
		{
			// Counts a free-game win up over a duration the celebration manager derives from the
			// bet and the win.
			float fTime = PhantomUtil.PhantomGetTimeMS();
			float out_DurationBettingPeriod = (pSlotCelebrationManager as UltimateFireLinkChinaStreetCelebration).GetRackingDuration(GetTotalBetAmount(false), lWinAmount);
			_accum_FreeGameTally.Add(lWinAmount, out_DurationBettingPeriod, fTime);
		}

		private int GetAwardedFreeSpinCount()
		{
			// Returns the awarded total, retriggers included.
			return _iTotalFreeSpinsAwarded;
		}

		private void UpdateFreeSpinCounts()
		{
			// For example, 10 awarded with 7 left shows 3 of 10. Outside free games the current
			// count shows 0, and a negative difference leaves the old text.
			int currentSpin = _iTotalFreeSpinsAwarded - m_iNumberOfFreeSpins;
			if (!IsDoingFreeSpin())
			{
				currentSpin = 0;
			}
			if (currentSpin >= 0)
			{
				_sprite_FreeGame_CurrentCountText.SetText(currentSpin.ToString());
			}
			_sprite_FreeGame_TotalCountText.SetText(_iTotalFreeSpinsAwarded.ToString());
		}

		private bool FreeSpinConditionMet()
		{
			// Exactly three free-game symbols trigger.
			if (iFreeGameSymbolCount == 3)
			{
				return true;
			}
			return false;
		}

		// Win Calculated)

		private void ResetFreeSpinBasedVariables()
		{
			// Runs at each new free spin: it flushes the tally outside fire link, clears the
			// retrigger flag and advances the spin counter and meter.
			if (IsDoingFreeSpin())
			{
				if (!IsDoingFireLink())
				{
					_accum_FreeGameTally.AwardRemainingCredits();
				}
				_bRetriggered = false;
				_iCurrentFreeSpinNO++;
				UpdateFreeSpinCounts();
			}
		}

		private void FreeGameCleanUp()
		{
			// Clears round state after free games end.
			_iTotalFreeSpinsAwarded = 0;
			_iCurrentFreeSpinNO = 0;
			_bIspickem_Selected = false;
			_timer_FG_Meter_Sheen.StopTimer(false);
			_pickem_SelectedIndex = 0;
		}

		private void AddOffsetAmountToReward()
		{
			// Folds the up-front pay into the free-game total and checks the big-win threshold.
			// For example, 4000 from spins plus 200 up front gives 4200, which is under 5000 at a
			// total bet of 100, so no big win is flagged.
			m_i64FreeSpinWinAmount += _lFreeGameTriggeredAmount;
			_lFreeGameTriggeredAmount = 0;
			if (m_i64FreeSpinWinAmount >= (GetTotalBetAmount(true)*50))
			{
				_bIsBigWinFS = true;
			}
		}

		public override void InitBonus()
		{
			// Starts the bonus with the current ID; 102 and 107, the free-spin tasks, have no case
			// here.
			base.InitBonus();
			switch (GetCurrentBonusID())
			{
				case 100:
					InitTransInBonus();
					break;
				case 101:
					InitClickToStartBonus();
					break;
				case 103:
					InitFreeGameTallyBonus();
					break;
				case 104:
					InitTransOutBonus();
					break;
				case 105:
					InitFLTransIn();
					break;
				case 106:
					InitFLClickToStart();
					break;
				case 108:
					InitFLTally();
					break;
				case 109:
					InitTransoutFireLink();
					break;
				case 110:
					InitRetriggerBonus();
					break;
				case 111:
					InitFLPressToStart();
					break;
				case 112:
					InitFLComplete();
					break;
				case 99:
					InitBigWin();
					break;
				case 98:
					InitBigWinAfterFS();
					break;
				case 113:
					InitDummyDelay();
					break;
			}
		}

		public override void UpdateBonus()
		{
			// Game layers update first and the dummy timer ticks before the dispatch, so
			// ActionsComplete checks in the Update methods see this frame's progress.
			UpdateGameLayers();
			base.UpdateBonus();
			_sprite_DummyTimer.Update();
			switch (GetCurrentBonusID())
			{
				case 100:
					UpdateTransInBonus();
					break;
				case 101:
					UpdateClickToStartBonus();
					break;
				case 103:
					UpdateFreeGameTallyBonus();
					break;
				case 104:
					UpdateTransOutBonus();
					break;
				case 105:
					UpdateFLTransIn();
					break;
				case 106:
					UpdateFLClickToStart();
					break;
				case 108:
					UpdateFLTally();
					break;
				case 109:
					UpdateFireLinkTransOut();
					break;
				case 110:
					UpdateRetriggerBonus();
					break;
				case 111:
					UpdateFLPressToStart();
					break;
				case 112:
					UpdateFLComplete();
					break;
				case 99:
					UpdateBigWin();
					break;
				case 98:
					UpdateBigWinAfterFS();
					break;
				case 113:
					UpdateDummyDelay();
					break;
			}
		}

		public override void RenderBonusRound()
		{
			// Draws game layers under the base bonus rendering.
			RenderGameLayers();
			base.RenderBonusRound();
			if (IsDoingFireLink())
				RenderFireLinkTransout();
		}

		void RenderFireLinkTransout()
		{
		}

		private void AddBigWinToQueue(PhantomArrayList<BonusInformation> theQueue)
		{
			// Queues the base-game big win, 99. Each Add...ToQueue method builds a
			// BonusInformation whose iUniqueID chooses the Init and Update pair.
			BonusInformation temp = new BonusInformation();

			temp.bHideHUDItems = false;
			temp.bNeedsToShowPaylineInfo = false;
			temp.bNeedToShowTriggeredText = true;
			temp.eTaskType = BonusRoundTasks.BONUS;
			temp.iUniqueID = 99;
			temp.fTimeToShowTriggered = 0;
			temp.fTimeToTransitionOutOf = 0;
			temp.m_bUsePayoutTaskQueue = false;
			AddBonusToQueue(temp, theQueue);
		}

		private void InitBigWin()
		{
			// Holds the bonus for the full length of the big-win comp through the dummy timer.
			float fTime = PhantomUtil.PhantomGetTimeMS();
			assetmap_UFLCS.sample_BIGWIN.Play();
			_sprite_BigWin.SetFadeLevel(1);
			_sprite_BigWin.QueueStartAnimation(fTime);
			_sprite_DummyTimer.QueueDummyAction(fTime, _sprite_BigWin.GetAEComp().GetAnimationDuration(-1, -1, -1));
		}

		private void UpdateBigWin()
		{
			// Ends when that wait runs out, stopping the big-win sound.
			if (_sprite_DummyTimer.ActionsComplete())
			{
				assetmap_UFLCS.sample_BIGWIN.Stop();
				CheckPayoutStatus();
			}
		}

		//big win AFTER free spin
		private void AddBigWinAfterFSToQueue(PhantomArrayList<BonusInformation> theQueue)
		{
			// Queues bonus 98, the big win after a free-games or fire-link total.
			BonusInformation temp = new BonusInformation();

			temp.bHideHUDItems = false;
			temp.bNeedsToShowPaylineInfo = false;
			temp.bNeedToShowTriggeredText = true;
			temp.eTaskType = BonusRoundTasks.BONUS;
			temp.iUniqueID = 98;
			temp.fTimeToShowTriggered = 0;
			temp.fTimeToTransitionOutOf = 0;
			temp.m_bUsePayoutTaskQueue = false;
			AddBonusToQueue(temp, theQueue);
		}

		private void InitBigWinAfterFS()
		{
			// Without the flag, nothing is played and nothing is queued on the dummy timer.
			if (_bIsBigWinFS)
			{
				assetmap_UFLCS.sample_BIGWIN.Play();
				_bIsBigWinFS = false;
				float fTime = PhantomUtil.PhantomGetTimeMS();
				_sprite_BigWin.SetFadeLevel(1);
				_sprite_BigWin.QueueStartAnimation(fTime);
				_sprite_DummyTimer.QueueDummyAction(fTime, _sprite_BigWin.GetAEComp().GetAnimationDuration(-1, -1, -1));
			}
		}

		private void UpdateBigWinAfterFS()
		{
			// Ends once any queued wait has run out.
			if (_sprite_DummyTimer.ActionsComplete())
			{
				assetmap_UFLCS.sample_BIGWIN.Stop();
				CheckPayoutStatus();
			}
		}

		//free game tranisition into the game 
		private void AddTransInToQueue(PhantomArrayList<BonusInformation> theQueue)
		{
			// Queues bonus 100, the trans-in that holds the pick-em.
			BonusInformation temp = new BonusInformation();

			temp.bHideHUDItems = false;
			temp.bNeedsToShowPaylineInfo = false;
			temp.bNeedToShowTriggeredText = true;
			temp.eTaskType = BonusRoundTasks.BONUS;
			temp.iUniqueID = 100;
			temp.fTimeToShowTriggered = 0;
			temp.fTimeToTransitionOutOf = 0;
			temp.m_bUsePayoutTaskQueue = false;
			AddBonusToQueue(temp, theQueue);
		}

		private List<SlotSymbolPosition> GetBonusSymbolsInReelSet(HydraReelSet reelSet)
		{
			// Collects the cells of symbol 28 in rows 1 to 4 of five reels, in reel-then-row
			// order.
			List<SlotSymbolPosition> positions = new List<SlotSymbolPosition>();
			int reels;
			int rows;
			for (reels = 0; reels < 5; reels++)
			{
				for (rows = 1; rows <= 4; rows++)
				{
					//row start at 1, by reelset ending at 4 
					HydraSymbol temp = reelSet.GetReel(reels).GetReelSymbol(rows);
					if (temp.GetIndex() == 28)
					{
						positions.Add(temp.SymbolPosition.Clone());
					}
				}
			}
			return positions;
		}

		void InitTransInBonus()
		{
			// Timeline from init, with d the alarm-bell length. Trigger symbols animate at once
			// and are cleared at d. At d the base symbols fade out over 200 ms and the pick-em
			// background appears. At d + 750 the six cards fade in and animate with the trans-in
			// sound, and at d + 1000 the wait loop starts. Picks are accepted after the dummy wait
			// of about 1000 ms from d.
			int iCount = 0;
			_bCanDraggReels = false;
			float fTime = PhantomUtil.PhantomGetTimeMS();
			float duration = assetmap_UFLCS.sample_Set3_AlarmBell.GetSampleLength();
			PlayFSTriggerSymbolAnimation();
			_timer_Trans_In.StartTimer(duration, false); //Clearing all the symbolAnimationsLists
			assetmap_UFLCS.sample_Set3_AlarmBell.Play();
			fTime += duration;
			SetReelSymbolsVisible(fTime, 0, 1, 0, 200);
			ResetInfoTextAnimations();
			_sprite_FreeGame_PickEm_BG.QueueFade(fTime, 0, 1, 0);
			for (iCount = 0; iCount < _sprites_PickEm_Intro.Length; iCount++)
			{
				_sprites_PickEm_Intro[iCount].QueueFade(fTime + 750, 0, 1, 0);
				// Each card sits 0.03 off its tap rect's centre on the y axis.
				_sprites_PickEm_Intro[iCount].SetMidPosition(assetmap_UFLCS.coordLoader_UFLOS.GetMidPoint(74 + iCount).x, assetmap_UFLCS.coordLoader_UFLOS.GetMidPoint(74 + iCount).y + 0.03f);
				_sprites_PickEm_Intro[iCount].QueueStartAnimation(fTime + 750);
			}
			_sprite_FreeGame_PickEm_BG.QueuePlaySound(fTime + 750, assetmap_UFLCS.sample_FG_TransIN);
			_sprite_DummyTimer.QueuePlaySound(fTime + 1000, assetmap_UFLCS.sample_FG_WaitLoop, true);
			_sprite_DummyTimer.QueueDummyAction(fTime, 1000);
		}

		void CardMovement()
		{
			//THIS LOOP HANDLES THE BOUNCING EFFECT OF THE CARDS
			int iCount = 0;
			// Bobs the six cards 0.007 back and forth every 1500 ms, using the pick-em
			// background's action queue as the clock. When its dummy wait ends, the direction
			// flips and new moves are queued. Once a card is picked, it hides the intros and does
			// nothing else.
			float fTime = PhantomUtil.PhantomGetTimeMS();
			if (_bIspickem_Selected)
			{
				for (iCount = 0; iCount < _sprites_PickEm_Intro.Length; iCount++)
				{
					_sprites_PickEm_Intro[iCount].SetFadeLevel(0);
				}
				return;
			}
			if (_bIsBounceUp)
			{
				if (_sprite_FreeGame_PickEm_BG.ActionsComplete())
				{
					_bIsBounceUp = false;
					_sprite_FreeGame_PickEm_BG.ClearActionsQueue();
					for (iCount = 0; iCount < _sprites_PickEm_Intro.Length; iCount++)
					{
						_sprites_PickEm_Intro[iCount]
							.QueueMove(fTime, new PhantomPoint(_sprites_PickEm_Intro[iCount].GetMidPositionX(), _sprites_PickEm_Intro[iCount].GetMidPositionY() + 0.007f), 1500);
						_sprite_FreeGame_PickEm_BG.QueueDummyAction(fTime, 1500);
					}
				}
			}
			else
			{
				if (_sprite_FreeGame_PickEm_BG.ActionsComplete())
				{
					_sprite_FreeGame_PickEm_BG.ClearActionsQueue();
					_bIsBounceUp = true;
					for (iCount = 0; iCount < _sprites_PickEm_Intro.Length; iCount++)
					{
						_sprites_PickEm_Intro[iCount]
							.QueueMove(fTime, new PhantomPoint(_sprites_PickEm_Intro[iCount].GetMidPositionX(), _sprites_PickEm_Intro[iCount].GetMidPositionY() - 0.007f), 1500);
						_sprite_FreeGame_PickEm_BG.QueueDummyAction(fTime, 1500);
					}
				}
			}
		}

		void UpdateTransInBonus()
		{
			// Runs the pick-em every frame until a pick has been shown for 2000 ms.
			int iCount = 0;
			int id = 0;
			float fTime = PhantomUtil.PhantomGetTimeMS();
			// Input counts only after the intro's dummy wait. Under insta-spins no tap is needed,
			// and the first loop pass takes the pick.
			if (PhantomUtil.IsMouseButtonUp() || bInstaSpinsEnabled)
			{
				if (_sprite_DummyTimer.ActionsComplete())
				{
					_clickPoint = PhantomUtil.GetCurrentMouseCoord();
					for (iCount = 0; iCount < 6; iCount++)
					{
						if (_pickem_ClickRects[iCount].Contains(_clickPoint) || (bInstaSpinsEnabled))
						{
							if (!_bIspickem_Selected)
							{
								if (bInstaSpinsEnabled)
								{
									// Successive insta-spin picks go 0, 1, 2, 3, 4, 5 and then
									// wrap to 0.
									_pickem_SelectedIndex = _iMathPick;
									_iMathPick++;
									_iMathPick %= 6;
								}
								else
									_pickem_SelectedIndex = iCount;
								for (id = 0; id < 6; id++)
								{
									_sprites_PickEm_FadeCard[id].SetFadeLevel(1);
									_sprites_PickEm_FadeCard[id].SetMidPosition(assetmap_UFLCS.coordLoader_UFLOS.GetMidPoint(74 + id));
									_sprites_PickEm_Intro[iCount].SetFadeLevel(0);
								}
								// Every card but the chosen one shows its faded face. The chosen
								// front card flies to the centre of rect 80 over 1000 ms, and the
								// select particle follows it.
								_sprites_PickEm_FadeCard[_pickem_SelectedIndex].SetFadeLevel(0);
								_bIspickem_Selected = true;
								_sprites_PickEm_FrontCard[_pickem_SelectedIndex].SetFadeLevel(1);
								_sprites_PickEm_FrontCard[_pickem_SelectedIndex].SetMidPosition(_pickem_ClickRects[_pickem_SelectedIndex].Center());
								_sprites_PickEm_FrontCard[_pickem_SelectedIndex].QueueFade(fTime + 500, 1f, 0f);
								_sprites_PickEm_FrontCard[_pickem_SelectedIndex].QueueFade(fTime + 1200, 0f, 0f);
								_sprites_PickEm_FrontCard[_pickem_SelectedIndex].QueueMoveFromCurrentPosition(fTime, assetmap_UFLCS.coordLoader_UFLOS.GetRect(80).Center(), 1000f);
								_sprite_Particle_PickEm_Selct.SetMidPosition(_pickem_ClickRects[_pickem_SelectedIndex].Center());
								_sprite_Particle_PickEm_Selct.QueueFade(fTime, 1, 0);
								_sprite_Particle_PickEm_Selct.QueueStartAnimation(fTime);
								_sprite_Particle_PickEm_Selct.QueueMoveFromCurrentPosition(fTime, assetmap_UFLCS.coordLoader_UFLOS.GetRect(80).Center(), 1000f);
								_sprite_Particle_PickEm_Selct.QueueFade(fTime + 1200, 1f, 0f, 0f);
								// Clearing the dummy timer drops the intro wait, so the 2000 ms
								// wait queued below decides when the bonus ends.
								_sprite_DummyTimer.ClearActionsQueue();
								assetmap_UFLCS.sample_FG_WaitLoop.Stop();
								assetmap_UFLCS.sample_FG_Touch.Play();
								// The reveal comp shows the chosen card's front and back and
								// starts 1200 ms after the tap, with the flip sound at 1000 ms.
								_sprite_PickEm_Card.GetAEComp().ReplaceLayerWithPhantomSprite(1, _sprites_PickEm_FrontCard[_pickem_SelectedIndex].Clone(), false);
								_sprite_PickEm_Card.GetAEComp().ReplaceLayerWithPhantomSprite(2, _sprites_PickEm_BackCard[_pickem_SelectedIndex].Clone(), false);
								_sprite_PickEm_Card.GetAEComp().SetAttachedLayersToAnimateSimultaneously(true);
								_sprite_PickEm_Card.QueueFade(fTime + 1200, 0, 1, 0);
								_sprite_PickEm_Card.QueuePlaySound(fTime + 1000, assetmap_UFLCS.sample_FG_CardFlipTransition);
								_sprite_PickEm_Card.QueueStartAnimation(fTime + 1200);
								_sprite_Particle_PickEm_Award.QueueFade(fTime + 500, 0, 1, 0);
								_sprite_Particle_PickEm_Award.QueueStartAnimation(fTime + 500);
								_sprite_FreeGame_PickEm_Lantern.QueueFadeFromCurrent(fTime + 2600, 1, 0);
								_sprite_FreeGame_PickEm_Lantern.StartAnimation();
								// Card 5 is the mystery card, whose spins and multiplier row come
								// from the math model; cards 0 to 4 use the fixed configuration
								// list.
								if (_pickem_SelectedIndex == 5)
								{
									MysteryCardSelection();
								}
								else
								{
									_pickemConfig = _list_NormalFreeSpinConfig[_pickem_SelectedIndex];
									_bDoingNormalFreeSpins = true;
								}
								_sprite_Particle_PickEm_Mystery.QueueFade(fTime + 3000, 1, 500);
								_sprite_Particle_PickEm_Mystery.QueueStartAnimation(fTime + 3000);
								// The meter shows the chosen count before the spins begin.
								_iTotalFreeSpinsAwarded = _pickemConfig[0];
								UpdateFreeSpinCounts();
								_sprite_DummyTimer.QueueDummyAction(fTime, 2000);
								break;
							}
						}
					}
				}
			}
			CardMovement();
			// After the 2000 ms wait, the pick-em art is hidden, dragging is allowed again and the
			// bonus ends.
			if (_sprite_DummyTimer.ActionsComplete() && _bIspickem_Selected)
			{
				for (iCount = 0; iCount < _sprites_PickEm_Intro.Length; iCount++)
				{
					_sprites_PickEm_FadeCard[iCount].SetFadeLevel(0);
				}
				_sprite_FreeGame_PickEm_BG.SetFadeLevel(0);
				_sprites_PickEm_FrontCard[_pickem_SelectedIndex].SetFadeLevel(0);
				_sprite_Particle_PickEm_Award.SetFadeLevel(1);
				_bCanDraggReels = true;
				CheckPayoutStatus();
			}
		}

		public override void InitFreeSpinsTriggered()
		{
			// Outside fire link, the free-spin count is the one chosen in the pick-em.
			base.InitFreeSpinsTriggered();
			if (!IsDoingFireLink())
			{
				SetNumberOfFreeSpins(_pickemConfig[0]);
			}
		}

		private void MysteryCardSelection()
		{
			// Maps the rolled spin count to its count sprite in _iFreeSpinCount order; for
			// example, 10 spins uses sprite 2. A count not listed falls back to sprite 0. The
			// multiplier sprite is taken straight from the row index. Both fade in 3000 ms after
			// the pick.
			float fTime = PhantomUtil.PhantomGetTimeMS();
			int selection = 0;
			_pickemConfig = (mathModel as UltimateFireLinkChinaStreetMathModel).GetMysteryFreeSpinsConfigurations();
			switch (_pickemConfig[0])
			{
				case 20:
					selection = 0;
					break;
				case 15:
					selection = 1;
					break;
				case 10:
					selection = 2;
					break;
				case 7:
					selection = 3;
					break;
				case 5:
					selection = 4;
					break;
			}
			_sprite_PickEm_MysteryCard.GetAEComp().ReplaceLayerWithPhantomSprite(2, _sprites_Pick_Mystery_Multiplier[_pickemConfig[1]], false);
			_sprite_PickEm_MysteryCard.GetAEComp().ReplaceLayerWithPhantomSprite(1, _sprites_Pick_Mystery_FGCount[selection], false);
			_sprite_PickEm_MysteryCard.GetAEComp().SetAttachedLayersToAnimateSimultaneously(true);
			_sprite_PickEm_MysteryCard.QueueFade(fTime + 3000, 1, 500);
			_sprite_Particle_PickEm_Mystery.QueueFade(fTime + 3000, 1, 500);
		}

		//intro to free game
		private void AddClickToStartQueue(PhantomArrayList<BonusInformation> theQueue)
		{
			// Queues bonus 101, shown after the pick-em.
			BonusInformation temp = new BonusInformation();

			temp.bHideHUDItems = false;
			temp.bNeedsToShowPaylineInfo = false;
			temp.bNeedToShowTriggeredText = true;
			temp.eTaskType = BonusRoundTasks.BONUS;
			temp.iUniqueID = 101;
			temp.fTimeToShowTriggered = 0;
			temp.fTimeToTransitionOutOf = 0;
			temp.m_bUsePayoutTaskQueue = false;
			AddBonusToQueue(temp, theQueue);
		}

		private void InitClickToStartBonus()
		{
			// Switches to reel set 1, shows the free-game art and meter, starts the free-game
			// music, then waits 1500 ms; no input is read.
			float fTime = PhantomUtil.PhantomGetTimeMS();
			float duration = 1500f;
			SetReelSetState(pListReelSets.At(0), false);
			SetReelSetState(pListReelSets.At(1), true);
			FreeGameElements();
			pSlotCelebrationManager.StartFreeSpinMusic();
			_sprite_DummyTimer.QueueDummyAction(fTime + duration, 0);
		}

		private void UpdateClickToStartBonus()
		{
			if (_sprite_DummyTimer.ActionsComplete())
			{
				CheckPayoutStatus();
			}
		}

		private void AddFreeGamesToQueue(PhantomArrayList<BonusInformation> theQueue)
		{
			// Queues the free-spins task, 102. Its line marks the triggering scatters in the reel
			// set that GetAppropriateReelSetID gives when this is queued.
			BonusInformation temp = new BonusInformation();

			temp.bHideHUDItems = false;
			temp.bNeedsToShowPaylineInfo = true;
			temp.bNeedToShowTriggeredText = true;
			temp.eTaskType = BonusRoundTasks.FREE_SPINS;
			temp.iUniqueID = 102;
			temp.fTimeToShowTriggered = 0;
			temp.fTimeToTransitionOutOf = 0;
			temp.m_bUsePayoutTaskQueue = true;
			temp.line.winningLineType = WinningLineTypes.NORMAL_PAYLINE;
			SetWinningLinesForBonus(temp, GetAppropriateReelSetID());
			AddBonusToQueue(temp, theQueue);
		}

		//freegametally
		private void AddFreeGameTallyToQueue(PhantomArrayList<BonusInformation> theQueue)
		{
			// Queues bonus 103, the end-of-round meter tally.
			BonusInformation temp = new BonusInformation();

			temp.bHideHUDItems = false;
			temp.bNeedsToShowPaylineInfo = false;
			temp.bNeedToShowTriggeredText = false;
			temp.eTaskType = BonusRoundTasks.BONUS;
			temp.iUniqueID = 103;
			temp.fTimeToShowTriggered = 0;
			temp.fTimeToTransitionOutOf = 0;
			temp.m_bUsePayoutTaskQueue = false;
			temp.line.winningLineType = WinningLineTypes.SPECIFIC_SYMBOLS;
			AddBonusToQueue(temp, theQueue);
		}

		private void InitFreeGameTallyBonus()
		{
			// Stops the free-game music, plays the meter burst (which first finishes any counting
			// credits) and waits 2700 ms.
			float fTime = PhantomUtil.PhantomGetTimeMS();
			float delay = (2600f + 100f);
			pSlotCelebrationManager.StopFreeSpinMusic(0.0f);
			assetmap_UFLCS.sample_FG_TransOUT.Play();
			PlayFSMeterAnimation(false);
			_sprite_DummyTimer.QueueDummyAction(fTime + delay, 0);
		}

		private void UpdateFreeGameTallyBonus()
		{
			// Ends once the 2700 ms wait runs out.
			if (_sprite_DummyTimer.ActionsComplete())
			{
				CheckPayoutStatus();
			}
		}

		//transitional out of FreeGame to normal game 
		private void AddTransOutToQueue(PhantomArrayList<BonusInformation> theQueue)
		{
			// Queues bonus 104, the trans-out from free games.
			BonusInformation temp = new BonusInformation();

			temp.bHideHUDItems = false;
			temp.bNeedsToShowPaylineInfo = false;
			temp.bNeedToShowTriggeredText = false;
			temp.eTaskType = BonusRoundTasks.BONUS;
			temp.iUniqueID = 104;
			temp.fTimeToShowTriggered = 0;
			temp.fTimeToTransitionOutOf = 0;
			temp.m_bUsePayoutTaskQueue = false;
			AddBonusToQueue(temp, theQueue);
		}

		void InitTransOutBonus()
		{
			// The flash starts 600 ms before the base class's trans-out duration ends and lasts
			// 1200 ms.
			float fTime = PhantomUtil.PhantomGetTimeMS();
			float flashlightDelay = 600;
			PlayWhiteFlash(fTime + GetTransitionOutOfFreeSpinModeDuration() - flashlightDelay);
			iLastBonusInformation = GetCurrentBonusID();
			_pickem_SelectedIndex = 0;
		}

		void UpdateTransOutBonus()
		{
			// Folds in the up-front pay, clears round state and ends the bonus on its first
			// update.
			AddOffsetAmountToReward();
			FreeGameCleanUp();
			CheckPayoutStatus();
			_bDoingNormalFreeSpins = false;
		}

		//retrigger animation 
		private void AddRetriggerToQueue(PhantomArrayList<BonusInformation> theQueue)
		{
			// Queues bonus 110, the retrigger.
			BonusInformation temp = new BonusInformation();

			temp.bHideHUDItems = false;
			temp.bNeedsToShowPaylineInfo = false;
			temp.bNeedToShowTriggeredText = false;
			temp.eTaskType = BonusRoundTasks.BONUS;
			temp.iUniqueID = 110;
			temp.fTimeToShowTriggered = 0;
			temp.fTimeToTransitionOutOf = 0;
			AddBonusToQueue(temp, theQueue);
		}

		private void InitRetriggerBonus()
		{
			// A retrigger adds the count the pick-em chose; a 10-spin card, for example, raises
			// the awarded total from 10 to 20. The retrigger sound plays after the alarm bell, and
			// the bonus ends 500 ms after that.
			float fTime = PhantomUtil.PhantomGetTimeMS();
			float duration = assetmap_UFLCS.sample_Set3_AlarmBell.GetSampleLength();
			fTime += duration;
			assetmap_UFLCS.sample_Set3_AlarmBell.Play();
			PlayFSTriggerSymbolAnimation();
			_sprite_DummyTimer.QueuePlaySound(fTime, assetmap_UFLCS.sample_FG_ReTrigger);
			int reFreeSpinCounts = _pickemConfig[0];
			_iTotalFreeSpinsAwarded += reFreeSpinCounts;
			AdjustNumberOfFreeSpins(reFreeSpinCounts, true);
			UpdateFreeSpinCounts();
			_sprite_DummyTimer.QueueDummyAction(fTime, 500);
		}

		void UpdateRetriggerBonus()
		{
			// Ends once the wait after the bell runs out.
			if (_sprite_DummyTimer.ActionsComplete())
			{
				CheckPayoutStatus();
			}
		}

		//firelink 
		private void AddFLPressToStartToQueue(PhantomArrayList<BonusInformation> theQueue)
		{
			// Queues bonus 111, the pause before each fire-link spin.
			BonusInformation temp = new BonusInformation();

			temp.bHideHUDItems = false;
			temp.bNeedsToShowPaylineInfo = false;
			temp.bNeedToShowTriggeredText = false;
			temp.eTaskType = BonusRoundTasks.BONUS;
			temp.iUniqueID = 111;
			temp.fTimeToShowTriggered = 0;
			temp.fTimeToTransitionOutOf = 0;
			temp.m_bUsePayoutTaskQueue = false;
			AddBonusToQueue(temp, theQueue);
		}

		void InitFLPressToStart()
		{
			// Waits 1000 ms with three spins left, 500 ms with one or two, and not at all with
			// none.
			float fTime = PhantomUtil.PhantomGetTimeMS();
			float duration = 0.0f;
			if (m_iNumberOfFreeSpins == 3)
			{
				duration = 1000.0f;
			}
			else if (m_iNumberOfFreeSpins != 0)
			{
				duration = 500.0f;
			}
			_sprite_DummyTimer.QueueDummyAction(fTime, duration);
		}

		void UpdateFLPressToStart()
		{
			// Sets the remaining-spin display from spins left minus one, and plays the got-4 sound
			// unless no spins remain.
			if (_sprite_DummyTimer.ActionsComplete())
			{
				ResetRemainingSpinsLayers(m_iNumberOfFreeSpins - 1, true);
				if (m_iNumberOfFreeSpins != 0)
				{
					assetmap_UFLCS.sample_UFOS_BG_Fireball_Got4.Play();
				}
				CheckPayoutStatus();
			}
		}

		//firelink transition in the animation
		private void AddFLTransInToQueue(PhantomArrayList<BonusInformation> theQueue)
		{
			// Queues bonus 105, the fire-link trans-in.
			BonusInformation temp = new BonusInformation();

			temp.bHideHUDItems = false;
			temp.bNeedsToShowPaylineInfo = false;
			temp.bNeedToShowTriggeredText = true;
			temp.eTaskType = BonusRoundTasks.BONUS;
			temp.iUniqueID = 105;
			temp.fTimeToShowTriggered = 0;
			temp.fTimeToTransitionOutOf = 0;
			temp.m_bUsePayoutTaskQueue = false;
			AddBonusToQueue(temp, theQueue);
		}

		void InitFLTransIn()
		{
			// Timeline from init: the bell at once, the fireball flight at 2500 ms, the expanded
			// reel at 5400 ms (its animation starting 1000 ms later), and the bonus ends at 11000
			// ms. Dragging stays off until the click-to-start.
			_bCanDraggReels = false;
			float fTime = PhantomUtil.PhantomGetTimeMS();
			assetmap_UFLCS.sample_Set3_AlarmBell.Play();
			float itemntranseDelay = 2900; //duration
			float delay = itemntranseDelay + 5600; //this is the total amount for duration
			float delayBuffer = 2500;
			fTime += delayBuffer;
			FireLinkFireBall(fTime);
			FLTransInAnim(fTime + itemntranseDelay);
			_sprite_DummyTimer.QueueDummyAction(fTime + delay, 0);
		}

		void UpdateFLTransIn()
		{
			// Ends once the 11000 ms wait runs out.
			if (_sprite_DummyTimer.ActionsComplete())
			{
				CheckPayoutStatus();
			}
		}

		//firelink click to start
		private void AddFLClickToStartToQueue(PhantomArrayList<BonusInformation> theQueue)
		{
			// Queues bonus 106, the prompt before fire-link spins.
			BonusInformation temp = new BonusInformation();

			temp.bHideHUDItems = false;
			temp.bNeedsToShowPaylineInfo = false;
			temp.bNeedToShowTriggeredText = true;
			temp.eTaskType = BonusRoundTasks.BONUS;
			temp.iUniqueID = 106;
			temp.fTimeToShowTriggered = 0;
			temp.fTimeToTransitionOutOf = 0;
			temp.m_bUsePayoutTaskQueue = false;
			AddBonusToQueue(temp, theQueue);
		}

		void InitFLClickToStart()
		{
			// Starts the looping wait sound at 250 ms, locks the triggering fireballs into reel
			// set 2 and shows it. The prompt fades in and starts its sheen loop at 1500 ms; taps
			// count after that.
			float fTime = PhantomUtil.PhantomGetTimeMS();
			_sprite_FL_PressToStart.QueuePlaySound(fTime + 250, assetmap_UFLCS.sample_HAP_WaitLoop, true);
			float sndOfSet = assetmap_UFLCS.sample_HAP_WaitLoop.GetAssetDuration(); //total amount for loop
			float resetDelay = 1500f;
			// The reset branch of FireLinkFireBall ignores its time, so the intro fireball is
			// hidden now.
			FireLinkFireBall(fTime + sndOfSet, true);
			LockingReels();
			SetReelSetState(pListReelSets[2], true);
			_sprite_FL_PressToStart.QueueFade(fTime + resetDelay, 0, 1, 1);
			_timer_FL_Press.StartTimer(resetDelay, false);
			_sprite_DummyTimer.QueueDummyAction(fTime, resetDelay);
		}

		void UpdateFLClickToStart()
		{
			// On a tap or under insta-spins, it stops the prompt and wait sound, hides the base
			// frames and symbols, starts the fire-link music and ends the bonus.
			if (_sprite_DummyTimer.ActionsComplete())
			{
				if (PhantomUtil.IsMouseButtonUp() || bInstaSpinsEnabled)
				{
					_timer_FL_Press.StopTimer(false);
					_sprite_FL_PressToStart.SetFadeLevel(0);
					assetmap_UFLCS.sample_HAP_WaitLoop.Stop();
					assetmap_UFLCS.sample_UFOS_BG_Fireball_Got4.Play();
					FireLinkLockSymbolAtStart();
					_bCanDraggReels = true;
					CheckPayoutStatus();
					assetmap_UFLCS.sample_HAP_Loop.Loop();
					ResetRemainingSpinsLayers(m_iNumberOfFreeSpins - 1, true);
				}
			}
		}

		//firelink gameplay 
		private void AddFireLinkToQueue(PhantomArrayList<BonusInformation> theQueue)
		{
			// Queues the fire-link spins, 107.
			BonusInformation temp = new BonusInformation();

			temp.bHideHUDItems = false;
			temp.bNeedsToShowPaylineInfo = true; //Need this to get the width of the paylines so the firlelink word can show
			temp.bNeedToShowTriggeredText = true;
			temp.eTaskType = BonusRoundTasks.FREE_SPINS;
			temp.iUniqueID = 107;
			temp.fTimeToShowTriggered = 0;
			temp.fTimeToTransitionOutOf = 0;
			temp.m_bUsePayoutTaskQueue = true;
			// Fire link starts with 3 spins.
			temp.iFreeSpinCount = 3;
			SetWinningLinesForBonus(temp, GetAppropriateReelSetID());
			AddBonusToQueue(temp, theQueue);
		}

		private void AddFLTallyToQueue(PhantomArrayList<BonusInformation> theQueue)
		{
			// Queues bonus 108, the prize tally.
			BonusInformation temp = new BonusInformation();

			temp.eTaskType = BonusRoundTasks.BONUS;
			temp.iUniqueID = 108;
			temp.fTimeToShowTriggered = 0;
			temp.fTimeToTransitionOutOf = 0;
			AddBonusToQueue(temp, theQueue);
		}

		void InitFLTally()
		{
			// Starts counting the locked prizes and the pulsing winner text 100 ms later.
			FireLinkPayoutAnimations();
			_timer_FL_WinnerText.StartTimer(100.0f, false);
		}

		void UpdateFLTally()
		{
			// Waits until all 40 cells are counted (or insta-spins are on). Once per tally, it
			// queues the outro sound after _fLastSoundDelay and holds the dummy timer for the
			// outro length minus the trans-out duration plus that delay; zeroing the delay keeps
			// this from repeating.
			if ((iReelAmtIndex == 40) || bInstaSpinsEnabled)
			{
				if (_fLastSoundDelay != 0)
				{
					float fTime = PhantomUtil.PhantomGetTimeMS();
					_sprite_DummyTimer.QueuePlaySound(fTime + _fLastSoundDelay, assetmap_UFLCS.sample_FL_Tally_Outro);
					_sprite_DummyTimer.QueueDummyAction(fTime, assetmap_UFLCS.sample_FL_Tally_Outro.GetSampleLength() - GetTransitionOutOfFreeSpinModeDuration() + _fLastSoundDelay);
					_fLastSoundDelay = 0;
				}
				if (_sprite_DummyTimer.ActionsComplete())
				{
					CheckPayoutStatus();
				}
			}
		}

		//firelink tranisiton out to normal 
		private void AddTransOutFireLinkToQueue(PhantomArrayList<BonusInformation> theQueue)
		{
			// Queues bonus 109, the trans-out from fire link.
			BonusInformation temp = new BonusInformation();

			temp.eTaskType = BonusRoundTasks.BONUS;
			temp.iUniqueID = 109;
			temp.fTimeToShowTriggered = 0;
			temp.fTimeToTransitionOutOf = 0;
			AddBonusToQueue(temp, theQueue);
		}

		void InitTransoutFireLink()
		{
			// The flash starts 600 ms before the trans-out duration ends; the fire-link counter
			// and recorded cells are cleared.
			float fTime = PhantomUtil.PhantomGetTimeMS();
			float delay = 600;
			PlayWhiteFlash(fTime + GetTransitionOutOfFreeSpinModeDuration() - delay);
			_iFireLinkCounter = 0;
			_fireLinkSymPositions.Clear();
			iLastBonusInformation = GetCurrentBonusID();
		}

		void UpdateFireLinkTransOut()
		{
			// Sets the fire-link total as the win, hides the remaining-spin display and ends the
			// bonus.
			AddFirelinkAmountToReward();
			ResetRemainingSpinsLayers(3, false);
			CheckPayoutStatus();
		}

		//firelink feature complete
		private void AddFLFeatureCompleteToQueue(PhantomArrayList<BonusInformation> theQueue)
		{
			// Queues bonus 112, the fire-link complete text.
			BonusInformation temp = new BonusInformation();

			temp.bHideHUDItems = false;
			temp.bNeedsToShowPaylineInfo = false;
			temp.bNeedToShowTriggeredText = false;
			temp.eTaskType = BonusRoundTasks.BONUS;
			temp.iUniqueID = 112;
			temp.fTimeToShowTriggered = 0;
			temp.fTimeToTransitionOutOf = 0;
			temp.m_bUsePayoutTaskQueue = false;
			AddBonusToQueue(temp, theQueue);
		}

		void InitFLComplete()
		{
			// Stops the fire-link music and plays its outro. With outro length O and fanfare
			// length F, the fanfare and the looping complete text start at O, and the bonus ends
			// at O + F.
			float fTime = PhantomUtil.PhantomGetTimeMS();
			float duration = 0;
			sprite_FireLink_RemainingSpins.SetFadeLevel(0);
			assetmap_UFLCS.sample_HAP_Loop.Stop();
			assetmap_UFLCS.sample_HAP_TransOut.Play();
			float outroDuration = assetmap_UFLCS.sample_HAP_TransOut.GetSampleLength();
			duration = outroDuration;
			_sprite_DummyTimer.QueuePlaySound(fTime + outroDuration, assetmap_UFLCS.sample_HAP_FanFare);
			_timer_FL_FeatureComplete.StartTimer(outroDuration, false);
			duration += assetmap_UFLCS.sample_HAP_FanFare.GetSampleLength();
			_sprite_DummyTimer.QueueDummyAction(fTime, duration);
		}

		void UpdateFLComplete()
		{
			// Hides the complete text and stops its loop before moving on.
			if (_sprite_DummyTimer.ActionsComplete())
			{
				ResetFeatureCompleteAnimation();
				CheckPayoutStatus();
			}
		}

		//FreeSpinEndDelay
		private void AddFreeSpinEndDelayToQueue(PhantomArrayList<BonusInformation> theQueue)
		{
			// Queues bonus 113, a short pause after a free spin with no paying lines.
			BonusInformation temp = new BonusInformation();

			temp.bHideHUDItems = false;
			temp.bNeedsToShowPaylineInfo = false;
			temp.bNeedToShowTriggeredText = false;
			temp.eTaskType = BonusRoundTasks.BONUS;
			temp.iUniqueID = 113;
			temp.fTimeToShowTriggered = 0;
			temp.fTimeToTransitionOutOf = 0;
			temp.m_bUsePayoutTaskQueue = false;
			AddBonusToQueue(temp, theQueue);
		}

		void InitDummyDelay()
		{
			// A 200 ms pause.
			float fTime = PhantomUtil.PhantomGetTimeMS();
			_sprite_DummyTimer.QueueDummyAction(fTime, 200f);
		}

		void UpdateDummyDelay()
		{
			if (_sprite_DummyTimer.ActionsComplete())
			{
				CheckPayoutStatus();
			}
		}

		// Monitor Events)
		public override void DoSkillStop()
		{
			base.DoSkillStop();
			// A skill stop in free games outside fire link silences the multiplier reveal samples.
			if (IsDoingFreeSpin() && !IsDoingFireLink())
			{
				for (int i = 0; i < assetmap_UFLCS.samples_FG_MultiReaveal.Length; i++)
				{
					assetmap_UFLCS.samples_FG_MultiReaveal[i].Stop();
				}
			}
		}

		// Misc Util
		private void SetReelSetState(HydraReelSet pSet, bool state)
		{
			// Active, visible and line broadcasting change together for a reel set.
			pSet.SetIsActive(state);
			pSet.SetIsVisible(state);
			pSet.SetDoBroadcastLineInfo(state);
		}

		public int GetAppropriateReelSetID()
		{
			// Reel set 1 whenever IsDoingFreeSpins is true, set 0 otherwise.
			if (IsDoingFreeSpin())
			{
				return 1;
			}
			return 0;
		}

		public HydraReelSet GetAppropriateReelSet()
		{
			return pListReelSets[GetAppropriateReelSetID()];
		}

		private bool IsDoingFreeSpin()
		{
			return IsDoingFreeSpins;
		}

		void SetReelSymbolsVisible(float fTime, int reelSetNo, float startFade, float endFade, float fadeDuration = 0)
		{
			// Queues the same fade on rows 0 to 5 of the first five reels of a set, two rows more
			// than the 1 to 4 scanned elsewhere. A fadeDuration of 0 makes the fade a jump at
			// fTime.
			HydraSymbol tempsym = null;
			HydraReelSet tempSet = pListReelSets[reelSetNo];
			for (int r = 0; r < 5; r++)
			{
				for (int row = 0; row < 6; row++)
				{
					tempsym = tempSet.GetHydraSymbolImage(r, row);
					tempsym.pSprite_Controller.QueueFade(fTime, startFade, endFade, fadeDuration);
				}
			}
		}

		// Misc Util

		private float MoveReelFrame(float fTime, bool Reset = false)
		{
			// Returns 0. Only the reset branch acts: it puts the base frame back at mid point 0
			// with layer 0 off, and the dummy frame at 0.9 fade.
			float totalMoveTime = 0;
			if (Reset)
			{
				_sprite_ReelFrame.ClearActionsQueue();
				_sprite_ReelFrame.SetMidPosition(assetmap_UFLCS.coordLoader_UFLOS.GetMidPoint(0)); //midpoint
				_sprite_ReelFrame.SetFadeLevel(1);
				_sprite_DummyReelFrame.SetFadeLevel(0.9f);
				_sprite_ReelFrame.GetAEComp().SetLayerDisabled(0, true);
			}
			return totalMoveTime;
		}

		private void FreeGameElements(bool reset = false)
		{
			// Reset hides the free-game and pick-em art. Otherwise it shows the free-game
			// background, both frame sprites and the meter, puts the up-front pay on the tally and
			// refreshes the counts.
			if (reset)
			{
				_sprite_FreeGame_BG.SetFadeLevel(0);
				_sprite_FreeGame_ReelFrame.SetFadeLevel(0);
				_sprite_FreeGame_Meter.SetFadeLevel(0);
				_sprite_FreeGame_Title.SetFadeLevel(0);
				_sprite_FreeGame_PickEm_Multiplier.SetFadeLevel(0);
				_sprite_FreeGame_PickEm_Lantern.SetFadeLevel(0);
				_sprite_PickEm_MysteryCard.SetFadeLevel(0);
				_sprite_FGDummyReelFrame.SetFadeLevel(0);
			}
			else
			{
				_sprite_FreeGame_BG.SetFadeLevel(1);
				_sprite_FreeGame_ReelFrame.SetFadeLevel(1);
				_sprite_FGDummyReelFrame.SetFadeLevel(1);
				_sprite_FreeGame_Meter.SetFadeLevel(1);
				UpdateToFreeGameTallyMeterMultiplier();
				UpdateFreeSpinCounts();
			}
		}

		private float BackgroundScaleAnimation(float fTime, bool Reset = false, float extraDelay = 0)
		{
			// Returns 0. The reset restores background and logo scale and position, hides jackpot
			// meters and free-game art, and then EnableJackpotMeters shows the first two meters
			// and zeroes the switch counter.
			float totalMoveTime = 0;
			int jp = 0;
			if (Reset)
			{
				_sprite_BG.ClearActionsQueue();
				_sprite_FreeGame_BG.ClearActionsQueue();
				_sprite_FreeGame_ReelFrame.ClearActionsQueue();
				_sprite_BG.SetPosition(UltimateFirelinkEnums5x8.pWorld_Mid_Point.x, UltimateFirelinkEnums5x8.pWorld_Mid_Point.y);
				_sprite_BG.SetScale(1);
				_sprite_BG.SetFadeLevel(1);
				for (jp = 0; jp < _sprites_JpMeters.Length; jp++)
				{
					_sprites_JpMeters[jp].ClearActionsQueue();
					_sprites_JpMeters[jp].SetFadeLevel(0);
					_sprites_JpMeters[jp].SetScale(1);
				}
				EnableJackpotMeters();
				SetReelSymbolsVisible(fTime, 0, 1, 0);
				_sprite_BGLogo.ClearActionsQueue();
				_sprite_BGLogo.SetScale(1);
				_sprite_BGLogo.SetPosition(UltimateFirelinkEnums5x8.pWorld_Mid_Point.x, UltimateFirelinkEnums5x8.pWorld_Mid_Point.y);
				_sprite_BGLogo.SetFadeLevel(1);
				_sprite_FreeGame_BG.SetFadeLevel(0);
				_sprite_FreeGame_ReelFrame.SetFadeLevel(0);
				_sprite_FreeGame_Meter.SetFadeLevel(0);
				_sprite_FreeGame_Title.SetFadeLevel(0);
				_sprite_FreeGame_You_Won.SetFadeLevel(0);
				_sprite_FreeGame_Press.SetFadeLevel(0);
			}
			return totalMoveTime;
		}

		private float PlayFSMeterAnimation(bool reset = false)
		{
			// Returns the burst duration, or 0 on reset. The burst first finishes any counting
			// credits, so the final amount shows when layer 15 is turned off and the burst plays.
			float fTime = 0;
			if (reset)
			{
				_sprite_FreeGame_Meter.GetAEComp().GetLayer(15).SetDisabled(false);
				_sprite_FreeGame_Meter_Anim.SetFadeLevel(0);
				_sprite_FreeGame_Meter_Anim.StopAnimation();
			}
			else
			{
				_accum_FreeGameTally.AwardRemainingCredits();
				_sprite_FreeGame_Meter.GetAEComp().GetLayer(15).SetDisabled(true);
				_sprite_FreeGame_Meter_Anim.SetFadeLevel(1);
				_sprite_FreeGame_Meter_Anim.StartAnimation();
				fTime += _sprite_FreeGame_Meter_Anim.GetAEComp().GetAnimationDuration(-1, -1, -1);
			}
			return fTime;
		}

		private float PlayWhiteFlash(float fTime)
		{
			// 500 ms in, 200 ms hold, 500 ms out, so it returns 1200; clearing first drops any
			// flash still queued.
			float defaultTime = 500;
			float delay = 200;
			_sprite_WhiteFlash.ClearActionsQueue();
			_sprite_WhiteFlash.QueueFade(fTime, 0, 1, defaultTime);
			_sprite_WhiteFlash.QueueFade(fTime + defaultTime + delay, 1, 0, defaultTime);

			return (defaultTime*2) + delay;
		}

		private void PlayFGPressToStartSheen()
		{
			// Each firing plays the sheen and rearms the timer for 1500 ms.
			_sprite_FreeGame_Press.StartAnimation();
			_timer_FG_Press.StopTimer(false);
			_timer_FG_Press.StartTimer(1500.0f, true);
		}

		private void PlayFLPressToStartSheen()
		{
			// Same loop for the fire-link prompt.
			_sprite_FL_PressToStart.StartAnimation();
			_timer_FL_Press.StopTimer(false);
			_timer_FL_Press.StartTimer(1500.0f, true);
		}

		private void PlayFGMeterSheen()
		{
			// The meter sheen plays, then the title after the meter's animation length.
			float fTime = PhantomUtil.PhantomGetTimeMS();
			_sprite_FreeGame_Meter.StartAnimation();
			float meterduration = _sprite_FreeGame_Meter.GetAEComp().GetAnimationDuration(-1, -1, -1);
			_sprite_FreeGame_Title.QueueStartAnimation(fTime + meterduration);
		}

		private void PlayInfoTextAnimations()
		{
			// With L the logo animation length plus 2000 ms: the logo plays until L, text 1 fades
			// and grows in at L over 500 ms, text 2 replaces it at 2L, and text 2 hides at 3L.
			float fTime = PhantomUtil.PhantomGetTimeMS();
			float delayincrementincrement = 0;
			float fadeInOutDuration = 500;
			float curanimationLength = _sprite_OlveraLogo.GetAEComp().GetAnimationDuration(-1, -1, -1) + 2000;
			_sprite_OlveraLogo.StartAnimation();
			_sprite_OlveraLogo.SetFadeLevel(1);
			delayincrementincrement += curanimationLength;
			_sprite_OlveraLogo.QueueFade(fTime + delayincrementincrement, 1, 0, 0);
			_sprite_InfoText_1.QueueFade(fTime + delayincrementincrement, 0, 1, fadeInOutDuration);
			_sprite_InfoText_1.QueueScale(fTime + delayincrementincrement, 0.75f, 1, fadeInOutDuration);
			delayincrementincrement += curanimationLength;
			_sprite_InfoText_1.QueueFade(fTime + delayincrementincrement, 1, 0, 0);
			_sprite_InfoText_2.QueueFade(fTime + delayincrementincrement, 0, 1, fadeInOutDuration);
			_sprite_InfoText_2.QueueScale(fTime + delayincrementincrement, 0.5f, 1, fadeInOutDuration);
			delayincrementincrement += curanimationLength;
			_sprite_InfoText_2.QueueFade(fTime + delayincrementincrement, 1, 0, 0);
			// The first run, at the 3000 ms loop time, switches the timer to repeat every 15000
			// ms.
			if (_fInfoTextLoopTime == 3000)
			{
				_fInfoTextLoopTime = 15000;
				_timer_InfoText.StopTimer(false);
				_timer_InfoText.StartTimer(_fInfoTextLoopTime, true);
			}
		}

		private void ResetInfoTextAnimations(float fTime = 0)
		{
			// With no time given, it hides the logo and texts at once; otherwise it queues the
			// hide at fTime. Both paths stop the repeat timer.
			if (fTime == 0)
			{
				_timer_InfoText.StopTimer(false);
				_sprite_OlveraLogo.StopAnimation();
				_sprite_OlveraLogo.SetFadeLevel(0);
				_sprite_InfoText_1.ClearActionsQueue();
				_sprite_InfoText_1.SetFadeLevel(0);
				_sprite_InfoText_1.SetScale(1);
				_sprite_InfoText_2.ClearActionsQueue();
				_sprite_InfoText_2.SetFadeLevel(0);
				_sprite_InfoText_2.SetScale(1);
			}
			else
			{
				_timer_InfoText.StopTimer(false);
				_sprite_OlveraLogo.ClearActionsQueue();
				_sprite_OlveraLogo.QueueFade(fTime, 1, 0, 0);
				_sprite_InfoText_1.ClearActionsQueue();
				_sprite_InfoText_1.QueueFade(fTime, 1, 0, 0);
				_sprite_InfoText_2.ClearActionsQueue();
				_sprite_InfoText_2.QueueFade(fTime, 1, 0, 0);
			}
		}

		//JP
		private void JackpotMeterIndexUpdate()
		{
			// If the free-games check holds the switch back at count 3, the counter passes 3 and
			// no switch happens until EnableJackpotMeters zeroes it.
			_iJPSpinCount++;
			if ((_iJPSpinCount == 3) && (!FreeSpinConditionMet()))
				// If FS about to get trigged here, then logo switch under jackpot meter which overlaps FS counter animation on clearly the screen
			{
				JackpotMetersSwitching();
				_iJPSpinCount = 0;
			}
		}

		private void EnableJackpotMeters()
		{
			// Shows meter 0 at the top and meter 1 at the second spot at 0.9 scale, and restarts
			// the three-spin count.
			_iJPSpinCount = 0;
			_iCurrentJpMeter = 0;
			_iNextJpMeter = 1;
			_sprite_BGLogo.StartAnimation();
			_sprites_JpMeters[_iCurrentJpMeter].SetMidPosition(UltimateFirelinkEnums5x8.pWorld_Top_Point);
			_sprites_JpMeters[_iCurrentJpMeter].SetFadeLevel(1);
			_sprites_JpMeters[_iNextJpMeter].SetMidPosition(UltimateFirelinkEnums5x8.pWorld_Top2_Point);
			_sprites_JpMeters[_iNextJpMeter].SetScale(0.9f);
			_sprites_JpMeters[_iNextJpMeter].SetFadeLevel(1);
		}

		private void JackpotMetersSwitching()
		{
			// Hides the current meter, slides the waiting one to the top with an overshoot to
			// 1.03, then fades the following meter into the second spot. Indices wrap after 3:
			// showing 2 with 3 waiting leads to 3 shown and 0 waiting.
			_sprite_BGLogo.StartAnimation();
			float fTime = PhantomUtil.PhantomGetTimeMS();
			_sprites_JpMeters[_iCurrentJpMeter].SetFadeLevel(0);
			_sprites_JpMeters[_iNextJpMeter].QueueMove(fTime, UltimateFirelinkEnums5x8.pWorld_Top2_Point, UltimateFirelinkEnums5x8.pWorld_Top_Point, 1000);
			_sprites_JpMeters[_iNextJpMeter].QueueScale(fTime, 0.8f, 1.03f, 600);
			_sprites_JpMeters[_iNextJpMeter].QueueScale(fTime + 650, 1.03f, 1, 350);
			_iCurrentJpMeter = _iNextJpMeter;
			if (_iCurrentJpMeter == 3)
				_iNextJpMeter = 0;
			else
				_iNextJpMeter++;
			_sprites_JpMeters[_iNextJpMeter].QueueFade(fTime + 250, 0, 1, 1000);
			_sprites_JpMeters[_iNextJpMeter].QueueScale(fTime + 250, 0.5f, 0.9f, 750);
			_sprites_JpMeters[_iNextJpMeter].SetMidPosition(UltimateFirelinkEnums5x8.pWorld_Top2_Point);
		}

		//Ambient
		private void AmbientAnimationMovement()
		{
			// Alternates on each call, sending ball 0 to one side and balls 1 and 2 to the other.
			int iCount = 0;
			int ranNum = 0;
			float fTime = PhantomUtil.PhantomGetTimeMS();
			for (iCount = 0; iCount < _sprite_AmbientFireBalls.Length; iCount++)
			{
				// Ball scales are 1, 0.8 and 0.6.
				_sprite_AmbientFireBalls[iCount].SetScale(1 - iCount*0.2f);
			}
			if (!bAmbientRight)
			{
				bAmbientRight = true;
				// Random.Range with ints excludes its upper bound, so this is 5 to 7: ball 1 ends
				// at point 5, 6 or 7 and ball 2 at 4, 5 or 6, all past the right edge.
				ranNum = UnityEngine.Random.Range(5, 8);
				_sprite_AmbientFireBalls[0].QueueMove(fTime + 1000, _points_AmbientBall_Startpos[0], _points_AmbientBall_Endpos[0], 5000);
				_sprite_AmbientFireBalls[0].SetRotation(30);
				_sprite_AmbientFireBalls[1].QueueMove(fTime + 3000, _points_AmbientBall_Startpos[1], _points_AmbientBall_Endpos[ranNum], 5000);
				_sprite_AmbientFireBalls[1].SetRotation(-30);
				ranNum = UnityEngine.Random.Range(5, 8);
				_sprite_AmbientFireBalls[2].QueueMove(fTime + 2000, _points_AmbientBall_Startpos[2], _points_AmbientBall_Endpos[ranNum-1], 5000);
				_sprite_AmbientFireBalls[2].SetRotation(-30);
			}
			else
			{
				bAmbientRight = false;
				// Range(1, 3) gives 1 or 2: ball 1 ends at point 2 or 3 and ball 2 at 1 or 2, past
				// the left edge, while ball 0 goes right to point 4.
				ranNum = UnityEngine.Random.Range(1, 3);
				_sprite_AmbientFireBalls[0].QueueMove(fTime + 1000, _points_AmbientBall_Startpos[0], _points_AmbientBall_Endpos[4], 5000);
				_sprite_AmbientFireBalls[0].SetRotation(-30);
				_sprite_AmbientFireBalls[1].QueueMove(fTime + 3000, _points_AmbientBall_Startpos[1], _points_AmbientBall_Endpos[ranNum+1], 6500);
				_sprite_AmbientFireBalls[1].SetRotation(30);
				ranNum = UnityEngine.Random.Range(1, 3);
				_sprite_AmbientFireBalls[2].QueueMove(fTime + 2500, _points_AmbientBall_Startpos[2], _points_AmbientBall_Endpos[ranNum], 6000);
				_sprite_AmbientFireBalls[2].SetRotation(30);
			}
		}

		//cheat
		protected override void InitCheatWindow()
		{
			// Registers the custom cheats and stores the button indices that later code uses to
			// relabel them.
			base.InitCheatWindow();
			pCheatWindow.AddCustomCheat("Kill Free Spins", new HydraPhantomButton.HandleButtonEvent(Cheat_KillFreeSpins), true);
			pCheatWindow.AddCustomCheat("Trigger FireLink", new HydraPhantomButton.HandleButtonEvent(TriggerFireLink), true);
			pCheatWindow.AddCustomCheat("Trigger FG & FireLink", new HydraPhantomButton.HandleButtonEvent(TriggerFgAndFireLink), true);
			pCheatWindow.AddCustomCheat("Multiplier", new HydraPhantomButton.HandleButtonEvent(MysteryCheat), true);
			_iCheatMysteryButtonID = pCheatWindow.GetLastCustomButtonIndex();
			pCheatWindow.AddCustomCheat("Reel 1", new HydraPhantomButton.HandleButtonEvent(CheatReels), true);
			_iFLCheatsButton[0] = pCheatWindow.GetLastCustomButtonIndex();
			pCheatWindow.AddCustomCheat("Reel 2", new HydraPhantomButton.HandleButtonEvent(CheatReels), true);
			_iFLCheatsButton[1] = pCheatWindow.GetLastCustomButtonIndex();
			pCheatWindow.AddCustomCheat("Reel 3", new HydraPhantomButton.HandleButtonEvent(CheatReels), true);
			_iFLCheatsButton[2] = pCheatWindow.GetLastCustomButtonIndex();
			pCheatWindow.AddCustomCheat("Reel 4", new HydraPhantomButton.HandleButtonEvent(CheatReels), true);
			_iFLCheatsButton[3] = pCheatWindow.GetLastCustomButtonIndex();
			pCheatWindow.AddCustomCheat("Reel 5", new HydraPhantomButton.HandleButtonEvent(CheatReels), true);
			_iFLCheatsButton[4] = pCheatWindow.GetLastCustomButtonIndex();

			// Two stop tables of five reels each are passed to the free-spin cheat.
			int[][][] theReelStops = HydraUtil.CreateActiveReelStops(2, 5);
			//normal freespinTrigger
			theReelStops[0][0][0] = 5582;
			theReelStops[0][1][0] = 26;
			theReelStops[0][2][0] = 1;
			theReelStops[0][3][0] = 9993;
			theReelStops[0][4][0] = 4921;
			//retrigger freespin read set 2
			theReelStops[1][0][0] = 5582;
			theReelStops[1][1][0] = 0;
			theReelStops[1][2][0] = 6;
			theReelStops[1][3][0] = 48;
			theReelStops[1][4][0] = 4921;

			pCheatWindow.ActivateFreeSpinCheat(theReelStops);
		}

		private void TriggerFgAndFireLink(ButtonEvent e)
		{
			// Forces fixed stops on the current reel set, both by placing the reels now and by
			// setting them as the cheat for the next spin.
			int ii = 0;
			int[][] theReelStops = new int[5][];
			theReelStops[0] = new int[1];
			theReelStops[1] = new int[1];
			theReelStops[2] = new int[1];
			theReelStops[3] = new int[1];
			theReelStops[4] = new int[1];
			HydraReelSet tempSet = GetAppropriateReelSet();
			theReelStops[0][0] = 5747;
			theReelStops[1][0] = 4894;
			theReelStops[2][0] = 5434;
			theReelStops[3][0] = 6169;
			theReelStops[4][0] = 7149;
			for (ii = 0; ii < tempSet.GetNumberOfReels(); ii++)
			{
				tempSet.GetReel(ii).SetReelPosition(theReelStops[ii][0]);
			}
			GetAppropriateReelSet().CheatAllReels(theReelStops);
			GetAppropriateReelSet().SetReelsToCheat();
		}

		void CheatReels(ButtonEvent e)
		{
			// Ignored during bonuses, fire link and free games. Each press steps the reel's forced
			// symbol from 10 up to 27, and one more press turns it off (-1) and restores the
			// label.
			if (GetCurrentBonusID() != -1 || IsDoingFireLink() || IsDoingFreeSpin())
			{
				return;
			}
			int reelid = e.eventID - _iFLCheatsButton[0];
			reelid -= 1;
			_iFLCheatsIndex[reelid]++;
			if (_iFLCheatsIndex[reelid] > 27)
			{
				_iFLCheatsIndex[reelid] = 9;
				(mathModel as UltimateFireLinkChinaStreetMathModel).iCheatReels[reelid] = -1;
				pCheatWindow.SetCheatTextColor(_iFLCheatsButton[reelid], false);
				pCheatWindow.SetCheatText(_iFLCheatsButton[reelid], "Reel " + (reelid + 1));
			}
			else
			{
				(mathModel as UltimateFireLinkChinaStreetMathModel).iCheatReels[reelid] = _iFLCheatsIndex[reelid];
				pCheatWindow.SetCheatTextColor(_iFLCheatsButton[reelid], true);
				pCheatWindow.SetCheatText(_iFLCheatsButton[reelid], "sym - " + (mathModel as UltimateFireLinkChinaStreetMathModel).iCheatReels[reelid]);
			}
		}

		private void ResetCheat()
		{
			// Clears every reel cheat after each spin: labels back to 'Reel n', colour off, forced
			// symbol -1 and index back to 9.
			for (int i = 0; i < 5; i++)
			{
				int reelIndex = i + 1;
				pCheatWindow.SetCheatText(_iFLCheatsButton[i], "Reel " + reelIndex);
				pCheatWindow.SetCheatTextColor(_iFLCheatsButton[i], false);
				(mathModel as UltimateFireLinkChinaStreetMathModel).iCheatReels[i] = -1;
				_iFLCheatsIndex[i] = 9;
			}
		}

		private void TriggerFireLink(ButtonEvent e)
		{
			// Same approach as TriggerFgAndFireLink, with a different stop table.
			int ii = 0;
			int[][] theReelStops = new int[5][];
			theReelStops[0] = new int[1];
			theReelStops[1] = new int[1];
			theReelStops[2] = new int[1];
			theReelStops[3] = new int[1];
			theReelStops[4] = new int[1];
			HydraReelSet tempSet = GetAppropriateReelSet();
			theReelStops[0][0] = 2628;
			theReelStops[1][0] = 4945;
			theReelStops[2][0] = 6854;
			theReelStops[3][0] = 7710;
			theReelStops[4][0] = 1174;
			for (ii = 0; ii < tempSet.GetNumberOfReels(); ii++)
			{
				tempSet.GetReel(ii).SetReelPosition(theReelStops[ii][0]);
			}
			GetAppropriateReelSet().CheatAllReels(theReelStops);
			GetAppropriateReelSet().SetReelsToCheat();
		}

		private void TriggerFS(ButtonEvent e)
		{
			// Chooses between two fixed stop tables, depending on whether free spins are running.
			int ii = 0;
			int[][] theReelStops = new int[5][];
			theReelStops[0] = new int[1];
			theReelStops[1] = new int[1];
			theReelStops[2] = new int[1];
			theReelStops[3] = new int[1];
			theReelStops[4] = new int[1];
			HydraReelSet tempSet = GetAppropriateReelSet();
			if (IsDoingFreeSpin())
			{
				theReelStops[0][0] = 5582;
				theReelStops[1][0] = 0;
				theReelStops[2][0] = 6;
				theReelStops[3][0] = 48;
				theReelStops[4][0] = 4921;
			}
			else
			{
				theReelStops[0][0] = 5582;
				theReelStops[1][0] = 26;
				theReelStops[2][0] = 1;
				theReelStops[3][0] = 9993;
				theReelStops[4][0] = 4921;
			}
			for (ii = 0; ii < tempSet.GetNumberOfReels(); ii++)
			{
				tempSet.GetReel(ii).SetReelPosition(theReelStops[ii][0]);
			}
			GetAppropriateReelSet().CheatAllReels(theReelStops);
			GetAppropriateReelSet().SetReelsToCheat();
		}

		private void Cheat_KillFreeSpins(ButtonEvent e)
		{
			// While reels spin, zero spins ends the round after this spin; when the reels are
			// idle, one spin is left to play.
			if (AreAnyReelsSpinning())
			{
				SetNumberOfFreeSpins(0);
			}
			else
			{
				SetNumberOfFreeSpins(1);
			}
		}

		private void MysteryCheat(ButtonEvent e)
		{
			// Steps from 1 to 7, then wraps to 0 with the plain label; HandleReelLandedEvent turns
			// the step into a multiplier.
			_MultiCheatIndex++;
			pCheatWindow.SetCheatTextColor(_iCheatMysteryButtonID, true);
			pCheatWindow.SetCheatText(_iCheatMysteryButtonID, "Multiplier Cheat " + _MultiCheatIndex);
			if (_MultiCheatIndex > 7)
			{
				_MultiCheatIndex = 0;
				pCheatWindow.SetCheatText(_iCheatMysteryButtonID, "Multiplier");
				pCheatWindow.SetCheatTextColor(_iCheatMysteryButtonID, false);
			}
		}

		public override void SetAllReelsToSpin()
		{
			// The multiplier cheat label returns to plain at each spin start.
			base.SetAllReelsToSpin();
			pCheatWindow.SetCheatText(_iCheatMysteryButtonID, "Multiplier ");
			pCheatWindow.SetCheatTextColor(_iCheatMysteryButtonID, false);
		}

		#region Symbol Animation

		private void InitSymbolAnimationLists()
		{
			// Builds ten rows of five overlay sprites, one row per symbol ID and one column per
			// payline position. Row 1 gets its own comp clone with a box particle on layer 1,
			// while the other rows use the asset map's comp. It also makes three each of bonus,
			// triggered (looping with a particle) and landed sprites.
			int reelSetID;
			int reelID;
			// winning animation of base game winning symbols
			for (reelSetID = 0; reelSetID < 10; reelSetID++)
			{
				_sprites_Winning_Animations[reelSetID] = new PhantomSprite[5];
				for (reelID = 0; reelID < 5; reelID++)
				{
					if (reelSetID == 1) //for blue triangle
					{
						_sprites_Winning_Animations[reelSetID][reelID] = PhantomSpriteFactory.CreateAnimatingAECompSprite(assetmap_UFLCS.aeComps_Symbols[reelSetID].Clone(),
						                                                                                                  UltimateFirelinkEnums5x8.pWorld_Mid_Point, 0);
						PhantomSprite tempparticlebox = PhantomSpriteFactory.CreateParticleSprite(assetmap_UFLCS.particle_Sym_Box.Clone(), UltimateFirelinkEnums5x8.pWorld_Mid_Point, 1, true, true);
						_sprites_Winning_Animations[reelSetID][reelID].GetAEComp().ReplaceLayerWithPhantomSprite(1, tempparticlebox, false);
						_sprites_Winning_Animations[reelSetID][reelID].GetAEComp().SetAttachedLayersToAnimateSimultaneously(true);
					}
					else
					{
						_sprites_Winning_Animations[reelSetID][reelID] = PhantomSpriteFactory.CreateAnimatingAECompSprite(assetmap_UFLCS.aeComps_Symbols[reelSetID],
						                                                                                                  UltimateFirelinkEnums5x8.pWorld_Mid_Point, 0);
					}
				}
			}
			// bonus
			for (reelID = 0; reelID < 3; reelID++)
			{
				_sprites_Sym_Bonus[reelID] = PhantomSpriteFactory.CreateAnimatingAECompSprite(assetmap_UFLCS.aeComp_Bonus_Sym, UltimateFirelinkEnums5x8.pWorld_Mid_Point, 0);
				_sprites_Sym_Bonus[reelID].GetAEComp().SetAttachedLayersToAnimateSimultaneously(true);
				_sprites_Sym_BonusTriggered[reelID] = PhantomSpriteFactory.CreateAnimatingAECompSprite(assetmap_UFLCS.aecomp_BonusTriggered.Clone(), UltimateFirelinkEnums5x8.pWorld_Mid_Point, 0);
				PhantomSprite tempparticle = PhantomSpriteFactory.CreateParticleSprite(assetmap_UFLCS.particle_Sym_FG_Trig.Clone(), UltimateFirelinkEnums5x8.pWorld_Mid_Point, 1, false, true);
				tempparticle.GetParticleSystem().SetLoops(true);
				_sprites_Sym_BonusTriggered[reelID].GetAEComp().SetLoops(true);
				_sprites_Sym_BonusTriggered[reelID].GetAEComp().ReplaceLayerWithPhantomSprite(1, tempparticle, false);
				_sprites_Sym_BonusTriggered[reelID].GetAEComp().SetAttachedLayersToAnimateSimultaneously(true);
				_sprites_Sym_BonusLanded[reelID] = PhantomSpriteFactory.CreateAnimatingAECompSprite(assetmap_UFLCS.aecomp_BonusLanding.Clone(), UltimateFirelinkEnums5x8.pWorld_Mid_Point, 0);
			}

		}

		private void ClearSymbolAnimationLists()
		{
			// Hides and stops landed and listed overlays, then sets every faded reel symbol back
			// to full fade; both lists end empty.
			int iCount = 0;
			for (iCount = 0; iCount < _sprites_Sym_BonusLanded.Length; iCount++)
			{
				_sprites_Sym_BonusLanded[iCount].SetFadeLevel(0);
				_sprites_Sym_BonusLanded[iCount].StopAnimation();
			}
			for (iCount = 0; iCount < _sprites_Symbol_Animations_List.Count; iCount++)
			{
				_sprites_Symbol_Animations_List[iCount].SetFadeLevel(0);
				_sprites_Symbol_Animations_List[iCount].StopAnimation();
			}
			_sprites_Symbol_Animations_List.Clear();
			for (iCount = 0; iCount < _symbols_FadedList.Count; iCount++)
			{
				_symbols_FadedList[iCount].pSprite_Controller.SetFadeLevel(1);
			}
			_symbols_FadedList.Clear();
		}

		////free game video trigger animation for reels 
		private void PlayFSTriggerSymbolAnimation()
		{
			// Uses one triggered sprite per bonus symbol found, in scan order, after clearing
			// older overlays.
			ClearSymbolAnimationLists();
			HydraReelSet tempSet = GetAppropriateReelSet();
			PhantomSprite _tempSprite;
			List<SlotSymbolPosition> temppositions = GetBonusSymbolsInReelSet(tempSet);
			int index = 0;
			for (index = 0; index < temppositions.Count; index++)
			{
				_tempSprite = _sprites_Sym_BonusTriggered[index];
				_tempSprite.SetMidPosition(tempSet.GetReel(temppositions[index].reel).GetReelSymbol(temppositions[index].row).GetMidPosition());
				_tempSprite.SetFadeLevel(1);
				_tempSprite.StartAnimation();
				_sprites_Symbol_Animations_List.Add(_tempSprite);
			}
		}

		// free game  landed animation reel by reel 
		private void PlaySymbolLandedAnimation(int reelSetID, int reelID)
		{
			// Counts free-game symbols as reels bounce, and plays the landing effect only when the
			// reel number equals the running count. With symbols on reels 1, 2 and 3, the counts
			// 1, 2, 3 match and all three play. If reel 2 has none, the reel 3 symbol makes count
			// 2, which does not match, so it does not play.
			int rowInReel = 0;
			int symid = 0;
			HydraReelSet reelSet = pListReelSets.At(reelSetID);
			for (rowInReel = 1; rowInReel < 5; rowInReel++)
			{
				HydraSymbol symbol = reelSet.GetReel(reelID).GetReelSymbol(rowInReel);
				symid = symbol.GetIndex();
				if (IsFreeGameSymbol(symid))
				{
					_iFreeGameSymbolBounceCount++;
					if ((reelID >= 1) && (reelID == _iFreeGameSymbolBounceCount))
					{
						assetmap_UFLCS.samples_Bonus_Sounds[_ibonusHitSoundCounter++].Play();
						symbol.pSprite_Controller.SetFadeLevel(0);
						_symbols_FadedList.Add(symbol);
						_sprites_Sym_BonusLanded[_iFreeGameSymbolBounceCount - 1].SetMidPosition(reelSet.GetSymbolMidPosition(reelID, rowInReel));
						_sprites_Sym_BonusLanded[_iFreeGameSymbolBounceCount - 1].StartAnimation();
						_sprites_Sym_BonusLanded[_iFreeGameSymbolBounceCount - 1].SetFadeLevel(1);
					}
				}
			}
		}

		public override void ClearWinningLines()
		{
			// Clearing lines also clears the symbol overlays.
			base.ClearWinningLines();
			ClearSymbolAnimationLists();
		}

		protected override void EndPaylineCycling()
		{
			// Ending payline cycling also clears the overlays.
			base.EndPaylineCycling();
			ClearSymbolAnimationLists();
		}

		protected override void HandleDraggingReels(PhantomPoint mousePos)
		{
			// Dragging is ignored while a trans-in holds it off. A drag clears overlays and, in
			// free games, finishes the tally count.
			if (!_bCanDraggReels)
			{
				return;
			}
			base.HandleDraggingReels(mousePos);
			ClearSymbolAnimationLists();
			if (IsDoingFreeSpin())
			{
				_accum_FreeGameTally.AwardRemainingCredits();
			}
		}

		public override void SetupPostSpinVariables()
		{
			// Dummy paylines always come from reel set 1. In free spins, any line paying through a
			// wild sets the multiplier flag for the landing reels.
			base.SetupPostSpinVariables();
			dummyLines = pListReelSets[1].GetDummyPaylines(GetTotalBetAmount(false), m_iBetPerLine, IsDoingFreeSpins);
			if (IsDoingFreeSpins)
			{
				for (int i = 0; i < dummyLines.Count; i++)
				{
					if (dummyLines[i].ContainsAPayingWildSymbol())
					{
						_bIsPayLineHasWild = true;
					}
				}
			}
		}

		/// <summary>
		/// Replaces paying symbols of the shown line with overlay animations, fading the reel
		/// symbol and recording it so ClearSymbolAnimationLists can restore it. Symbols with index
		/// up to 10 use the winning overlay for their ID and payline position; free-game symbols
		/// use the bonus overlay.
		/// </summary>
		protected override void HandleShowWinningLine(SlotEvent e) //special sym overlay anim to apper on top of money
		{
			base.HandleShowWinningLine(e);
			ClearSymbolAnimationLists();
			int iCount, symid;
			SlotEventShowWinningLine tempEvent = (SlotEventShowWinningLine) e;
			int gettingLineID = tempEvent.currentShowingIndex;
			WinningLineInfo lineInfo = tempEvent.winningLines[gettingLineID];
			for (iCount = 0; iCount < lineInfo.GetPayingSymbolsInPayline().Count; iCount++)
			{
				HydraSymbol currSym = lineInfo.GetPayingSymbolsInPayline()[iCount];
				symid = currSym.GetIndex();
				if (currSym.GetIndex() <= 10)
				{
					currSym.pSprite_Controller.SetFadeLevel(0);
					_symbols_FadedList.Add(currSym);
					_sprites_Winning_Animations[symid][iCount].SetMidPosition(currSym.GetMidPosition().Clone());
					_sprites_Winning_Animations[symid][iCount].SetFadeLevel(1);
					_sprites_Winning_Animations[symid][iCount].StartAnimation();
					_sprites_Symbol_Animations_List.Add(_sprites_Winning_Animations[symid][iCount]);
				}
					//free game symbol overlay on top of winning pays
				else if (IsFreeGameSymbol(currSym.GetIndex()))
				{
					currSym.pSprite_Controller.SetFadeLevel(0);
					_symbols_FadedList.Add(currSym);
					_sprites_Sym_Bonus[iCount].SetMidPosition(currSym.GetMidPosition().Clone());
					_sprites_Sym_Bonus[iCount].SetFadeLevel(1);
					_sprites_Sym_Bonus[iCount].StartAnimation();
					_sprites_Symbol_Animations_List.Add(_sprites_Sym_Bonus[iCount]);
				}
			}
		}

		#endregion

		#region FireLink

		private void AddFirelinkAmountToReward()
		{
			// Sums the prize of each locked cell from iReelStartIndex, the first cell the tally
			// counted, and sets (not adds) m_i64FreeSpinWinAmount to it. For example, prizes of
			// 500, 1000 and 2500 give 4000, which at a total bet of 50 passes 2500 (50x), so big
			// win is flagged.
			long totalWin = 0;
			int i = 0;
			for (i = iReelStartIndex; i < iLockedSymbolIndexInReel.Length; i++)
			{
				int symbolindex = iLockedSymbolIndexInReel[i];
				if (symbolindex != 0)
				{
					long currentAmount = GetAppropriateAmountForSymbol(symbolindex);
					totalWin += currentAmount;
				}
			}
			m_i64FreeSpinWinAmount = totalWin;
			_lFireLinkWinAmount = 0;
			if (m_i64FreeSpinWinAmount >= (GetTotalBetAmount(true)*50))
			{
				_bIsBigWinFS = true;
			}
		}

		private void LockingReels()
		{
			// Starts fire link on reel set 2: it clears stray fireballs, locks each recorded cell
			// with its base symbol, shrinks the row counters by the fireballs beyond four, and
			// queues the lock sprites and row sounds 300 ms apart.
			int j;
			HydraReelSet tempSet = pListReelSets[2];
			HydraStackedSlotReel _stackedReel;
			float fTime = PhantomUtil.PhantomGetTimeMS();
			float delay = 300f;
			RandomizeFireLinkSymbols();
			for (j = 0; j < _fireLinkSymPositions.Count; j++)
			{
				// list_BaseReelMap turns a base reel and row into one of the 40 stacked reels, and
				// the base symbol's ID becomes that cell's locked symbol.
				int reelIndex = list_BaseReelMap[_fireLinkSymPositions[j].reel][_fireLinkSymPositions[j].row];
				_stackedReel = tempSet.GetReel(reelIndex) as HydraStackedSlotReel;
				_stackedReel.SetReelLocked(true);
				int determinesym = pListReelSets[0].GetReel(_fireLinkSymPositions[j].reel).GetReelSymbol(_fireLinkSymPositions[j].row).GetIndex();
				iLockedSymbolIndexInReel[reelIndex] = determinesym;
				GetApparopriateAttachmentLayer(determinesym, _stackedReel, reelIndex);
			}
			for (j = 0; j < iFirelinkCounts.Length; j++)
			{
				if (iFirelinkCounts[j] > 0)
				{
					// Each counter still above 0 drops by the number of fireballs beyond four; 6
					// fireballs, for example, take 2 off each such counter.
					iFirelinkCounts[j] -= (_fireLinkSymPositions.Count - 4);
					sprites_FirelinkCount[j].SetText(iFirelinkCounts[j].ToString());
					sprites_FireLink_ReelLock[j].GetAEComp().ReplaceLayerWithPhantomSprite(6, sprites_FirelinkCount[j], false);
					// Lock sprite j belongs to counter j; they fade in in reverse order, from 3
					// down to 0, each 300 ms after the previous one.
					int reverseJ = 3 - j;
					sprites_FireLink_ReelLock[reverseJ].QueueFade(fTime + delay, 0, 1, 0);
					sprites_FireLink_ReelLock[reverseJ].QueuePlaySound(fTime+delay, assetmap_UFLCS.samples_FL_RowLock[j]);
					if (reverseJ == 0)
					{
						sprite_FL_ExpandedReel.QueueDisableAECompLayer(fTime + delay, 20, true);
						sprite_FL_ExpandedReel.QueueDisableAECompLayer(fTime + delay, 21, true);
					}
					delay += 300;
					// This row is now open. Its lock sprite is cleared after this loop, once every
					// fade is queued, so the fade queued for it never shows.
					if (iFirelinkCounts[j] < 1)
					{

						bReelCanUnlocks[j] = true;
						CalculateFireLinkCountToUnlock(j);
					}
				}
			}
			// Rows whose counter reached 0 lose their lock sprite and any fade queued on it.
			for (j = 0; j < iFirelinkCounts.Length; j++)
			{
				if (iFirelinkCounts[j] < 1)
				{
					sprites_FireLink_ReelLock[j].ClearActionsQueue();
					sprites_FireLink_ReelLock[j].SetFadeLevel(0);
				}
			}
			// Shows the ornate border and sets the remaining-spin display to 3.
			sprite_OrnaBorder.SetFadeLevel(1);
			ResetRemainingSpinsLayers(3, true);
		}

		private bool AreAllReelsLocked()
		{
			// Checks the first sub-reel of each of the 40 stacked reels; the first unlocked one
			// returns false.
			int i;
			int subreelIndex = 0;
			HydraStackedReelsReelSet tempSet = pListReelSets.At(2) as HydraStackedReelsReelSet;
			for (i = 0; i < 40; i++)
			{
				HydraStackedSlotReel _stackedReel = tempSet.GetReel(i) as HydraStackedSlotReel;
				if (!_stackedReel.GetSubReel(subreelIndex).GetIsReelLocked())
				{
					return false;
				}
			}
			return true;
		}

		private void RandomizeFireLinkSymbols()
		{
			// Turns any fireball on row 1 of each stacked reel's first sub-reel into symbol 1, so
			// at the start only the cells set by LockingReels show fireballs.
			for (int i = 0; i < 40; i++)
			{
				HydraStackedSlotReel _stackedReel = pListReelSets[2].GetReel(i) as HydraStackedSlotReel;
				HydraSlotReel reel = _stackedReel.GetSubReel(0);
				iFireLinkSymCount = 0;
				int type = reel.GetSymbolImageIndex(1);
				HydraSymbol sym = reel.GetHydraSymbolOnRow(1);
				if (IsFireBallSymbol(type))
				{
					reel.SetSymbolType(1, 1);
					sym.SetSymbolAsDirty();
				}
			}
		}

		//Fireball spin in firlelink animation
		private void FireLinkFireBall(float fTime, bool reset = false)
		{
			// Reset hides the intro fireball at its start point. Otherwise, from fTime, the
			// fireball flies for 4500 ms with the trans-in sound; the info text and logo hide at
			// 2000 ms, and the base frames and symbols at 2900 ms.
			float spinCycleTime = 4500f;
			if (reset)
			{
				_sprite_FireBallIntro.SetPosition(_point_FireBall_StartPoint.x, _point_FireBall_StartPoint.y);
				_sprite_FireBallIntro.ClearActionsQueue();
				_sprite_FireBallIntro.SetFadeLevel(0);
				_sprite_FireBallIntro.StopAnimation();
			}
			else
			{
				ResetInfoTextAnimations(fTime + 2000);
				_sprite_BGLogo.QueueFade(fTime + 2000, 1, 0, 0);
				_sprite_DummyReelFrame.QueueFade(fTime + 2900, 1, 0, 0);
				_sprite_ReelFrame.QueueFade(fTime + 2900, 1, 0, 0);
				SetReelSymbolsVisible(fTime + 2900, 0, 1, 0);
				_sprite_FireBallIntro.QueuePlaySound(fTime, assetmap_UFLCS.sample_HAP_TransIn);
				_sprite_FireBallIntro.QueueStartAnimation(fTime);
				_sprite_FireBallIntro.QueueFade(fTime, 0, 1, 0);
				_sprite_FireBallIntro.QueueMove(fTime, _sprite_FireBallIntro.GetMidPosition(), _point_FireBall_EndPoint, spinCycleTime);
				_sprite_FireBallIntro.QueueFade(fTime + spinCycleTime, 1, 0, 0);
			}
		}

		void FLTransInAnim(float fTime, bool reset = false)
		{
			// Reset hides and stops the expanded reel. Otherwise it appears at fTime and starts
			// animating 1000 ms later.
			float delay = 1000.0f;
			if (reset)
			{
				sprite_FL_ExpandedReel.ClearActionsQueue();
				sprite_FL_ExpandedReel.SetFadeLevel(0);
				sprite_FL_ExpandedReel.StopAnimation();
			}
			else
			{
				sprite_FL_ExpandedReel.QueueFade(fTime, 0, 1, 0);
				sprite_FL_ExpandedReel.QueueStartAnimation(fTime + delay);
			}
		}

		void FireLinkLockSymbolAtStart()
		{
			// Hides the frames and base symbols (200 ms fade) and parks the logo at scale 0 with
			// full fade.
			_sprite_FreeGame_ReelFrame.SetFadeLevel(0);
			_sprite_FGDummyReelFrame.SetFadeLevel(0);
			_sprite_BGLogo.ClearActionsQueue();
			_sprite_BGLogo.SetScale(0);
			_sprite_BGLogo.SetPosition(UltimateFirelinkEnums5x8.pWorld_Mid_Point.x, UltimateFirelinkEnums5x8.pWorld_Mid_Point.y);
			_sprite_BGLogo.SetFadeLevel(1);
			_sprite_ReelFrame.SetFadeLevel(0);
			_sprite_DummyReelFrame.SetFadeLevel(0);
			SetReelSymbolsVisible(0, 0, 1, 0, 200);
		}

		void FireLinkClear()
		{
			// Zeroes the running tally and the fire-link counts.
			_lFireLinkWinAmount = 0;
			ResetFireLinkCount();
		}

		void FireLinkPayoutAnimations(bool reset = false)
		{
			// Reset hides the meter and tally art, paints dimmed prize layers white again and
			// zeroes all 40 locked indices. Otherwise it hides the jackpot meters, shows the meter
			// at 0 and starts stepping cells after 1000 ms.
			int i = 0;
			if (reset)
			{
				iReelAmtIndex = 0;
				iReelStartIndex = 0;
				_sprite_FireLinkMeter.SetFadeLevel(0);
				_sprite_FL_Tally_Border.SetFadeLevel(0);
				_sprite_FL_Tally_Blur.SetFadeLevel(0);
				_sprite_FL_Tally_Border.StopAnimation();
				for (i = iReelStartIndex; i < _symbols_FireLinkLocked.Count; i++)
				{
					PhantomColor white = new PhantomColor(1, 1, 1, 1);
					_symbols_FireLinkLocked[i].GetAECompSymbolAnimations()[0].GetAEComp().GetLayer(7).SetColorForLayer(white);
				}
				_symbols_FireLinkLocked.Clear();
				for (i = 0; i < 40; i++)
				{
					iLockedSymbolIndexInReel[i] = 0;
				}
			}
			else
			{
				int collectedReelNos = 0;
				int unlockcount = 0;
				for (i = 0; i < _sprites_JpMeters.Length; i++)
				{
					_sprites_JpMeters[i].ClearActionsQueue();
					_sprites_JpMeters[i].SetFadeLevel(0);
				}
				_sprite_FireLinkWinnerText.SetFadeLevel(1);
				_sprite_FireLinkMeter.SetFadeLevel(1);
				for (collectedReelNos = 0; collectedReelNos < 4; collectedReelNos++)
				{
					if (iFirelinkCounts[collectedReelNos] > 0) unlockcount++;
				}
				_sprite_FireLinkMeterText.SetText(HydraUtil.GetFormattedNumberStringFromPennies(0, false, m_iBetPerLine >= 100, false, 1, ShowAsCash));
				// Rows still locked (counter above 0) are skipped at 5 cells each, so two locked
				// rows start the tally at cell 10.
				iReelStartIndex = unlockcount*5;
				iReelAmtIndex = iReelStartIndex;
				_timer_PayAnimation.StartTimer(1000, false);
			}
		}

		//fire link win amount meter based on the amount that was won in freeGame
		void UpdateFireLinkWinMeter()
		{
			// Counts one cell per timer firing. A locked cell has its prize layer dimmed, its
			// amount added and shown, and its border and blur moved to it. The blur then flies to
			// a random meter spot. The next firing waits the delay GetPayTimerDelay chooses, or 10
			// ms for an empty cell.
			_timer_PayAnimation.StopTimer(false);
			float timerDelay = 10.0f;
			float fTime = PhantomUtil.PhantomGetTimeMS();
			int LockedSymbolIndex = iLockedSymbolIndexInReel[iReelAmtIndex];
			if (LockedSymbolIndex != 0)
			{
				HydraSymbol tempSym = pListReelSets[2].GetHydraSymbolImage(iReelAmtIndex, 1);
				PhantomColor temp = new PhantomColor(0.7f, 0.7f, 0.7f, 0.65f);
				tempSym.GetAECompSymbolAnimations()[0].GetAEComp().GetLayer(7).SetColorForLayer(temp);
				_symbols_FireLinkLocked.Add(tempSym);
				long _appropriateAmount = GetAppropriateAmountForSymbol(LockedSymbolIndex);
				timerDelay = GetPayTimerDelay(LockedSymbolIndex);
				_lFireLinkWinAmount += _appropriateAmount;
				string tempString = HydraUtil.GetFormattedNumberStringFromPennies(_lFireLinkWinAmount, true, m_iBetPerLine >= 100, false, 1, ShowAsCash);
				PhantomPoint mid = GetMidPointForReel(iReelAmtIndex); //marks the value only
				_sprite_FL_Tally_Border.SetMidPosition(mid);
				_sprite_FL_Tally_Border.SetFadeLevel(1);
				_sprite_FL_Tally_Border.StartAnimation();
				_sprite_FL_Tally_Blur.SetMidPosition(mid);
				_sprite_FL_Tally_Blur.SetFadeLevel(1);
				// Symbols 24 and up also show bonus image (index minus 24) on meter layer 8 for
				// 2500 ms.
				if (LockedSymbolIndex > 23)
				{
					int iBonus = LockedSymbolIndex - 24;
					_sprite_FireLinkMeter.GetAEComp().ReplaceLayerWithPhantomSprite(8, _sprite_FireLinkMeter_BonusImage[iBonus], false);
					_sprite_FireLinkMeter_BonusImage[iBonus].QueueFade(fTime, 0, 1, 100);
					_sprite_FireLinkMeter_BonusImage[iBonus].QueueFade(fTime + 2500, 1, 0, 100);
				}
				int blastpointIndex = UnityEngine.Random.Range(0, 3);
				_sprite_FL_Tally_Blur.QueueMove(fTime, _sprite_FL_Tally_Blur.GetMidPosition(), _point_MeterBlastPos[blastpointIndex], 100);
				_sprite_FireLinkBlastParticle.SetMidPosition(_point_MeterBlastPos[blastpointIndex]);
				_sprite_FL_Tally_Blur.QueueFade(fTime + 100, 1, 0, 0);
				_sprite_FireLinkMeterText.SetText(tempString);
				_sprite_FireLinkBlastParticle.QueueStartAnimation(fTime);
				_sprite_FireLinkMeter.QueueStartAnimation(fTime);
			}
			// An empty last cell still sets a 10 ms delay, so UpdateFLTally queues the outro.
			if (LockedSymbolIndex == 0 && iReelAmtIndex == 39)
			{
				_fLastSoundDelay = 10;
			}
			// Stops after cell 39; UpdateFLTally waits for the index to reach 40.
			iReelAmtIndex++;
			if (iReelAmtIndex < 40)
				_timer_PayAnimation.StartTimer(timerDelay, false);
		}

		private float GetPayTimerDelay(int symbolindex)
		{
			// Picks tally sounds and the wait before the next cell. Symbols 18 to 20 play one of
			// two sounds and a bell and wait 1500 ms. Symbols 24 and up play the jackpot blast and
			// alarm bell and wait the bell's length. Others wait 1500 ms with a rotating landing
			// sound, plus a bell at a multiplier of 250 or more.
			float delay = 10;
			int relativeSym = symbolindex - 10;
			long sym = GetAppropriateMultiplier(symbolindex);
			if (relativeSym == 8 || relativeSym == 9 || relativeSym == 10)
			{
				int iRan = UnityEngine.Random.Range(0, 2);
				assetmap_UFLCS.samples_FL_TallyL2[iRan].Play();
				assetmap_UFLCS.sample_FL_TallyBell.Play();
				delay = 1500;
			}
			else if (relativeSym > 13)
			{
				assetmap_UFLCS.sample_FL_Tally_JPBlast.Play();
				assetmap_UFLCS.sample_Set3_AlarmBell.Play();
				delay = assetmap_UFLCS.sample_Set3_AlarmBell.GetSampleLength();
			}
			else
			{
				delay = 1500;
				assetmap_UFLCS.samples_FireLink_Landing[_iTallySoundArrayIndex].Play();
				if (sym >= 250) assetmap_UFLCS.sample_FL_TallyBell.Play(); //250 * 50 = 12500
				if (_iTallySoundArrayIndex < 3) _iTallySoundArrayIndex++;
				else _iTallySoundArrayIndex = 0;
			}
			// At the last cell, the chosen delay is kept for the outro in UpdateFLTally.
			if (delay != 10 && iReelAmtIndex == 39)
			{
				_fLastSoundDelay = delay;
			}
			return delay;
		}

		private void ResetFireLinkAnimations()
		{
			// Hides the lock sprites and border, and turns layer 6 of the lock sprites back on,
			// which PlayFeatureCompleteAnimation had turned off.
			int i = 0;
			for (i = 0; i < sprites_FireLink_ReelLock.Length; i++)
			{
				sprites_FireLink_ReelLock[i].SetFadeLevel(0);
			}
			for (i = 0; i < iFirelinkCounts.Length; i++)
			{
				sprites_FireLink_ReelLock[i].GetAEComp().SetLayerDisabled(6, false);
			}
			sprite_OrnaBorder.SetFadeLevel(0);
		}

		void PlayFeatureCompleteAnimation()
		{
			// Turns off layer 6 of the lock sprites, fades the complete text in over 300 ms and
			// out from 500 ms, then rearms the timer at 1100 ms to repeat.
			float fTime = PhantomUtil.PhantomGetTimeMS();
			float delayduration = 300;
			int i = 0;
			for (i = 0; i < iFirelinkCounts.Length; i++)
			{
				sprites_FireLink_ReelLock[i].GetAEComp().SetLayerDisabled(6, true);
			}
			_sprite_FireLinkCompleteText.QueueFade(fTime, 0, 1, delayduration);
			_sprite_FireLinkCompleteText.QueueFade(fTime + 500, 1, 0, delayduration);
			_timer_FL_FeatureComplete.StartTimer(500 + delayduration * 2, false);
		}

		void ResetFeatureCompleteAnimation()
		{
			// Stops the complete text loop and hides it.
			_sprite_FireLinkCompleteText.ClearActionsQueue();
			_sprite_FireLinkCompleteText.StopAnimation();
			_sprite_FireLinkCompleteText.SetFadeLevel(0);
			_timer_FL_FeatureComplete.StopTimer(false);
		}

		void PlayWinnerAnimation()
		{
			// Pulses the winner text 1.2 to 1.25 and back over 1200 ms, then rearms the timer at
			// 1200 ms to repeat.
			float fTime = PhantomUtil.PhantomGetTimeMS();
			float delayduration = 300;
			_sprite_FireLinkWinnerText.QueueScale(fTime, 1.2f, 1.25f, delayduration * 2);
			_sprite_FireLinkWinnerText.QueueScale(fTime + delayduration * 2, 1.25f, 1.2f, delayduration * 2);
			_timer_FL_WinnerText.StartTimer(delayduration * 4, false);
		}

		void ResetWinnerAnimation()
		{
			// Stops the pulse, hides the text and restores its scale to 1.2.
			_sprite_FireLinkWinnerText.ClearActionsQueue();
			_sprite_FireLinkWinnerText.StopAnimation();
			_sprite_FireLinkWinnerText.SetFadeLevel(0);
			_sprite_FireLinkWinnerText.SetScale(1.2f);
			_timer_FL_WinnerText.StopTimer(false);
		}

		protected override void GetApparopriateAttachmentLayer(int symId, HydraStackedSlotReel stackedReel, int iReelSymPos)
		{
			// Sets row 1 of the stacked reel's first sub-reel to the locked symbol, marks it dirty
			// so it redraws, starts its animation and counts it.
			HydraSlotReel reel = stackedReel.GetSubReel(0);
			HydraSymbol sym = reel.GetHydraSymbolOnRow(1);
			reel.SetSymbolType(1, symId);
			sym.SetSymbolAsDirty();
			reel.GetReelSymbol(1).StartAnimation(WinningLineTypes.NORMAL_PAYLINE, false);
			_iFireLinkCounter++;
		}

		void ResetLockedSubreels()
		{
			// Unlocks the first sub-reel of all 40 stacked reels.
			for (int i = 0; i < 40; i++)
			{
				HydraStackedSlotReel _stackedReel = pListReelSets[2].GetReel(i) as HydraStackedSlotReel;
				HydraSlotReel reel = _stackedReel.GetSubReel(0);
				reel.SetReelLocked(false);
			}
		}

		#endregion

		public override void HandleToggleCheating(SlotEvent e)
		{
			// Passes the game's cheating setting on to the math model when one exists.
			base.HandleToggleCheating(e);
			if (mathModel != null)
			{
				(mathModel as UltimateFireLinkChinaStreetMathModel).IsCheatingEnabled = PhantomGame.CONFIG_IsCheatingEnabled;
			}
		}
	}
}
