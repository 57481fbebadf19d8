/*
 * Runs a slot game with a base-game reel set and a free-game reel set, adding this game's symbol
 * animations, feature wilds, precog anticipation, five-of-a-kind banners and free-game transitions
 * on top of HydraReelSlotGame. The Init overrides build the symbols, reel sets, sprites and
 * celebrations once. Spin hooks (reel landed, bounce finished, post-spin setup) queue anticipation
 * effects, and AddPrePayBonusRoundsToQueue and AddPostPayBonusRoundsToQueue enqueue bonus tasks by
 * ID. InitBonus and UpdateBonus dispatch on that ID: each Init queues a dummy action on a timer
 * sprite, each Update polls that timer and calls CheckPayoutStatus when it completes, and player
 * input can clear a timer to end it early. IsDoingFreeSpins selects which reel set and which art
 * are used, and sprites advance through the Update layer overrides and draw through the Render
 * overrides each frame.
 */
using System;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;

namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.WildLotus
{
    /// <summary>
    /// IL2CPP is told to omit null, array-bounds and divide-by-zero checks for this class, so in an
    /// IL2CPP build an out-of-range index is not guaranteed to throw; callers must keep reel, row
    /// and slot indices inside the array sizes set up here.
    /// </summary>
    [Unity.IL2CPP.CompilerServices.Il2CppSetOption (Unity.IL2CPP.CompilerServices.Option.NullChecks, false)]
    [Unity.IL2CPP.CompilerServices.Il2CppSetOption (Unity.IL2CPP.CompilerServices.Option.ArrayBoundsChecks, false)]
	[Unity.IL2CPP.CompilerServices.Il2CppSetOption (Unity.IL2CPP.CompilerServices.Option.DivideByZeroChecks, false)]
    public class WildLotusSlotGame : HydraReelSlotGame 
	{
		/// <summary>
		/// Symbol tables per reel set, filled by InitSymbolLists and handed to InitReelSet; each
		/// array size equals the loop count that fills it there (12 free-game, 13 base-game).
		/// </summary>
		private HydraSymbol[] _symbols_FreeGame = new HydraSymbol[12];
		private HydraSymbol[] _symbols_BaseGame = new HydraSymbol[13];
		/// <summary>
		/// Real reel symbols made invisible while an animation sprite plays over them. Royal ones
		/// are kept in their own list because ClearAllRoyalSymbolAnimations restores only that
		/// list; both are emptied when the next winning line is shown and in ClearWinningLines.
		/// </summary>
		private List<HydraSymbol> _symbols_HiddenRoyalSymbols = new List<HydraSymbol>();
		private List<HydraSymbol> _symbols_HiddenSymbols = new List<HydraSymbol>();

		/// <summary>
		/// Centre of this game's WORLD rect; it is set first in InitPhantomSprites because most
		/// sprites are created at this point before they are moved.
		/// </summary>
		private PhantomPoint _point_WorldMid;

		/// <summary>
		/// Multiplier drawn from the math model when the base-game centre reel becomes a feature
		/// wild; it also selects the multiplier texture as textures_Multipliers[value − 1].
		/// </summary>
		private int _iBGFeatureWildMultiplier = 1;
		/// <summary>
		/// Free-game feature wild multipliers for reels 1, 2 and 3, stored at index reel − 1;
		/// ResetSpinBasedVariables sets all three back to 1 every spin.
		/// </summary>
		private int[] _iFGFeatureWildMultipliers = new[] { 1, 1, 1};
		/// <summary>
		/// Marks which of reels 1–3 turned into a feature wild in the current free spin, at index
		/// reel − 1; it gates the free-game wild pay animation and
		/// ForceFeatureWildAnimationsToLastFrame.
		/// </summary>
		private bool[] _bFGActiveWildFeatureLocations = new bool[3];
		
		private HydraVelranexAssetMap _assetMap_Velranex;
		private WildLotusAssetMap _assetMap_WildLotus;

		/// <summary>
		/// These timer sprites are never drawn: each bonus queues a dummy action of its length on
		/// one of them, and the matching Update method polls ActionsComplete to know when to move
		/// on.
		/// </summary>
		private PhantomSprite _sprite_FeatureWildTimer;
		private PhantomSprite _sprite_BannerTimer;

		private PhantomSprite _sprite_BonusIntroEnterTimer;
		private PhantomSprite _sprite_BonusIntroExitTimer;
		private PhantomSprite _sprite_BonusOutroEnterTimer;
		private PhantomSprite _sprite_BonusOutroExitTimer;

		/// <summary>
		/// Carries queued sound plays and stops so each fires at its scheduled time;
		/// UpdateGameObjects advances it every frame.
		/// </summary>
		private PhantomSprite _sprite_Sounds;

		//Background
		private PhantomSprite _sprite_BGBackground;
		private PhantomSprite _sprite_FGBackground;
		private PhantomSprite _sprite_BG_ReelsBkgd;
		private PhantomSprite _sprite_FG_ReelsBkgd;

		//Overlay
		private PhantomSprite _sprite_BaseGameReelOverlay;
		private PhantomSprite _sprite_BaseGameInfoText;
		private PhantomSprite _sprite_BaseGameFeatureOverlayParticle;
		private PhantomSprite _sprite_FreeGameTriggeredInfoText;
		private PhantomSprite _sprite_FreeGameReelOverlay;
		private PhantomSprite _sprite_FreeGameInfoText;
		private PhantomSprite _sprite_FreeGameFeatureOveralyAnticipationParticle;
		/// <summary>
		/// Three entries each, one per reel 1–3 at index reel − 1, created in InitPhantomSprites.
		/// </summary>
		private PhantomSprite[] _sprites_FreeGameReelAnticipationParticles;
		private PhantomSprite[] _sprites_FreeGamesFeatureHitParticles;

		private PhantomSprite _sprite_Precog;
		private PhantomSprite _sprite_PrecogBackDrop;

		private PhantomSprite _sprite_TransitionIn;
		private PhantomSprite _sprite_TransitionOut;
		private PhantomSprite _sprite_TransitionDoorsIn;
		private PhantomSprite _sprite_Cel_Tally;
		private PhantomSprite _sprite_FGTallyText;
		private PhantomSprite _sprite_PressToStart;

		//Anticipation animations
		private PhantomSprite[] _sprites_RoyalAnimationSprites;
		private PhantomSprite[] _sprites_Symbol_A_Animations;
		private PhantomSprite[] _sprites_Symbol_B_Animations;
		private PhantomSprite[] _sprites_Symbol_C_Animations;
		private PhantomSprite[] _sprites_Symbol_D_Animations;
		private PhantomSprite[] _sprites_Symbol_E_Animations;
		private PhantomSprite[] _sprites_Symbol_Wild_Animations;
		private PhantomSprite[] _sprites_BannerBonus;
		private PhantomSprite[] _sprites_PayBoxes;

		private PhantomSprite[] _sprites_FeatureWildPayAnimations;
		/// <summary>
		/// Indexed [reel − 1][row − 1] for reels 1–3 and four rows; the base game only uses column
		/// 1, the centre reel.
		/// </summary>
		private PhantomSprite[][] _sprites_FeatureWildIntroAnimations;

		//Bonus tasks
		private bool _bLandedBonusOnFirstReel = false;
		private bool _bLandedBonusOnMiddleReel = false;
		/// <summary>
		/// Per-spin anticipation state written by OnBounceFinished and cleared by
		/// ResetSpinBasedVariables; _bLandedBonusOnMiddleReel also tells DoSkillStop to stop the
		/// trigger sound.
		/// </summary>
		private int _iBonusAnimationIndex = 0;
		/// <summary>
		/// True once InitFeatureWildBonus has applied multipliers this spin; it selects the wild
		/// pay animation branch and lets a free-game click end the feature early.
		/// </summary>
		private bool _bIsMultipliedBoard = false;
		private bool _bIsDoingPrecog = false;
		private bool _bPlayPrecog = false;

		//Cheat values
		private int _iCheatWindowSetMultiplerReel2 = 0;
		private int _iCheatWindowSetMultiplerReel3 = 0;
		private int _iCheatWindowSetMultiplerReel4 = 0;
		/// <summary>
		/// Current forced multiplier for reels 2, 3 and 4 at indices 0–2; 0 means no cheat is set.
		/// </summary>
		private int[] _iCheatIndices = new int[3];

		/// <summary>
		/// True from InitFiveOfAKindBonus until ResetFiveOfAKindBonus; HandleBonusInput uses it to
		/// let a click cut the banners short.
		/// </summary>
		private bool _bIsDoingFiveOAKBonus = false;

		/// <summary>
		/// Maps a reel index to its coord ID for GetRectForReel: reel 0 reads coord 4, reel 2 reads
		/// coord 6.
		/// </summary>
		private int[] _iReelRectCoordIDs = new int[5]{4, 5, 6, 7, 8};

		/// <summary>
		/// Count-up durations paired by index with the nine win amounts in InitCelebrations, so
		/// amounts[3] = 90 goes with 4391f.
		/// </summary>
		private float[] _fCountUpDurations = new float[9]{ 953f, 2177f, 2600f, 4391f, 9733f, 26239f, 34964f, 80187f, 160960f};

		public WildLotusSlotGame ()
		{

		}

		public override void InitPaycharts ()
		{
			//if you want there to be no opening sound, set it to null
			base.InitPaycharts ();
			m_pPaychartObject.SetPaychartOpenSound (null);
		}

		public override void HandleOpenPaycharts ()
		{
			// The button click sample plays after the base handler in each of these paychart
			// handlers, opening, closing and paging alike.
			base.HandleOpenPaycharts ();
			assetMap_HydraBase.pSample_ButtonClick.Play ();
		}

		public override void HandleClosePaycharts (SlotEvent e)
		{
			base.HandleClosePaycharts (e);
			assetMap_HydraBase.pSample_ButtonClick.Play ();
		}

		public override void HandleNextPaychart (SlotEvent e)
		{
			base.HandleNextPaychart (e);
			assetMap_HydraBase.pSample_ButtonClick.Play ();
		}

		public override void HandlePreviousPaychart (SlotEvent e)
		{
			base.HandlePreviousPaychart (e);
			assetMap_HydraBase.pSample_ButtonClick.Play ();
		}

		protected override void InitBaseGameCoords ()
		{
			base.InitBaseGameCoords ();
			// Replaces the base class's WORLD entry with this game's own WORLD rect from its
			// coordinate map.
			pList_HydraBaseCoords.ReplaceAt (HCoordIDs.WORLD, _assetMap_WildLotus.Coords.GetRect (HCoordIDs.WORLD));
		}

		public override void InitPhantomSprites ()
		{
			base.InitPhantomSprites ();
			int rectIndex, aeCompLayerIndex;
			// Target layer numbers for the nine celebration sprites: sprite k replaces banner
			// layer aeCompAdjustedIndices[k], so sprites 0–8 land on layers 2–10.
			int[] aeCompAdjustedIndices = new int[9]{ 2,3,4,5,6,7,8,9,10};

			// Computed before any sprite below, since most of them are created at this point.
			_point_WorldMid = _assetMap_WildLotus.Coords.GetMidPoint (HCoordIDs.WORLD);
			PhantomRect rect_Wild = _assetMap_WildLotus.Coords.GetRect (WildLotusCoordIDs.SYMBOL_WILD);
			PhantomRect rect_5OAKArea = _assetMap_WildLotus.Coords.GetRect (WildLotusCoordIDs.SYMBOL_HARDCODED_5OAK_OUTLINE);
			PhantomRect rect_SpinBtn = _assetMap_WildLotus.Coords.GetRect (HCoordIDs.SPIN_BUTTON);
			float waveWordWidth = _assetMap_WildLotus.Coords.GetRect(WildLotusCoordIDs.TALLY_WAVEHEADER).w;


			//Timers
			_sprite_FeatureWildTimer = new PhantomSprite ();
			_sprite_BannerTimer = new PhantomSprite ();

			_sprite_BonusIntroEnterTimer = new PhantomSprite ();
			_sprite_BonusIntroExitTimer = new PhantomSprite ();
			_sprite_BonusOutroEnterTimer = new PhantomSprite ();
			_sprite_BonusOutroExitTimer = new PhantomSprite ();

			_sprite_Sounds = new PhantomSprite ();

			//Background
			_sprite_BGBackground = PhantomSpriteFactory.CreateAnimatingAECompSprite (_assetMap_WildLotus.aeComp_BG_BKG_AECompData.Clone (), GetReelPlateDrawRect ().Center (), 1f);
			_sprite_FGBackground = PhantomSpriteFactory.CreateAnimatingAECompSprite (_assetMap_WildLotus.aeComp_FG_BKG_AECompData.Clone (), GetReelPlateDrawRect ().Center (), 0f);
			_sprite_BG_ReelsBkgd = PhantomSpriteFactory.CreateAnimatingAECompSprite (_assetMap_WildLotus.aeComp_BG_ReelBkg, _point_WorldMid, 1f);
			_sprite_FG_ReelsBkgd = PhantomSpriteFactory.CreateAnimatingAECompSprite (_assetMap_WildLotus.aeComp_FG_ReelBkg, _point_WorldMid, 0f);

			//Overlay
			_sprite_FGTallyText = PhantomSpriteFactory.CreateFontSprite (_assetMap_WildLotus.font_Tally, new PhantomPoint (), 0f, string.Empty, waveWordWidth);
			_sprite_FGTallyText.SetMidPosition (_assetMap_WildLotus.Coords.GetRect (WildLotusCoordIDs.TALLY_WAVEHEADER).Center ());

			_sprite_BaseGameReelOverlay = PhantomSpriteFactory.CreateAnimatingAECompSprite (_assetMap_WildLotus.aeComp_BG_FeatOverlay_AECompData.Clone (), _assetMap_WildLotus.Coords.GetRect (HCoordIDs.WORLD).Center(), 1f);
			// Base-game feature particles sit on reel 2, the only reel that can become a feature
			// wild outside free games.
			_sprite_BaseGameFeatureOverlayParticle = PhantomSpriteFactory.CreateParticleSprite (_assetMap_WildLotus.particle_BG_FeatOverlay, GetRectForReel (2).Center (), 1f, true, true);
			_sprite_BaseGameInfoText = PhantomSpriteFactory.CreateTextureSprite (_assetMap_WildLotus.texture_BaseGameInfoText, _assetMap_WildLotus.Coords.GetRect (WildLotusCoordIDs.INFOTEXT_STARTSPIN).Center (), 1f);

			_sprite_FreeGameReelOverlay = PhantomSpriteFactory.CreateAnimatingAECompSprite (_assetMap_WildLotus.aeComp_FG_FeatOverlay_AECompData.Clone (), _assetMap_WildLotus.Coords.GetRect (HCoordIDs.WORLD).Center(), 0f);
			_sprite_FreeGameInfoText = PhantomSpriteFactory.CreateTextureSprite (_assetMap_WildLotus.texture_FreeGameInfoText, _assetMap_WildLotus.Coords.GetRect (WildLotusCoordIDs.INFOTEXT_STARTSPIN).Center (), 0f);
			_sprite_FreeGameTriggeredInfoText = PhantomSpriteFactory.CreateTextureSprite (_assetMap_WildLotus.texture_FreeGamesTriggeredInfoText, _assetMap_WildLotus.Coords.GetRect (WildLotusCoordIDs.INFOTEXT_STARTSPIN).Center (), 0f);

			_sprite_FreeGameFeatureOveralyAnticipationParticle = PhantomSpriteFactory.CreateParticleSprite (_assetMap_WildLotus.particle_FG_FeatOverlayBehindReel, GetRectForReel (2).Center (), 1f, true, true);
			// One anticipation particle and one hit particle per reel 1–3: slot rectIndex sits on
			// reel rectIndex + 1, so slot 0 is centred on reel 1, and each slot gets its own clone
			// of the particle data.
			_sprites_FreeGameReelAnticipationParticles = new PhantomSprite [3];
			_sprites_FreeGamesFeatureHitParticles = new PhantomSprite [3];

			for (rectIndex = 0; rectIndex < _sprites_FreeGameReelAnticipationParticles.Length; rectIndex++) 
			{
				_sprites_FreeGameReelAnticipationParticles [rectIndex] = PhantomSpriteFactory.CreateParticleSprite (_assetMap_WildLotus.particle_FG_FeatOverlayTopReel.Clone(), GetRectForReel (rectIndex + 1).Center(), 1f, true, true);
				_sprites_FreeGamesFeatureHitParticles [rectIndex] = PhantomSpriteFactory.CreateParticleSprite (_assetMap_WildLotus.particle_FG_FeatOverlayGlow.Clone(), GetRectForReel (rectIndex + 1).Center(), 1f, true, true);
			}

			//Symbol animations
			_sprites_RoyalAnimationSprites = new PhantomSprite[HNumberConstants.MAX_REELS];
			_sprites_Symbol_A_Animations = new PhantomSprite[HNumberConstants.MAX_REELS];
			_sprites_Symbol_B_Animations = new PhantomSprite[HNumberConstants.MAX_REELS];
			_sprites_Symbol_C_Animations = new PhantomSprite[HNumberConstants.MAX_REELS];
			_sprites_Symbol_D_Animations = new PhantomSprite[HNumberConstants.MAX_REELS];
			_sprites_Symbol_E_Animations = new PhantomSprite[HNumberConstants.MAX_REELS];
			_sprites_Symbol_Wild_Animations = new PhantomSprite[HNumberConstants.MAX_REELS];
			_sprites_PayBoxes = new PhantomSprite[HNumberConstants.MAX_REELS];

			for (rectIndex = 0; rectIndex < HNumberConstants.MAX_REELS; rectIndex++) 
			{
				// Royal sprites start with a placeholder texture sized like the wild symbol;
				// ScaleWinningRoyalSymbol swaps in the winning symbol's texture before showing
				// them.
				_sprites_RoyalAnimationSprites [rectIndex] = PhantomSpriteFactory.CreateTextureSprite (_assetMap_WildLotus.textures_SymbolF[0], _point_WorldMid, 0f);
				_sprites_RoyalAnimationSprites [rectIndex].SetDesiredDimensions (rect_Wild.w, rect_Wild.h);
					
				_sprites_Symbol_A_Animations [rectIndex] = PhantomSpriteFactory.CreateAnimatingAECompSprite (_assetMap_WildLotus.aeComp_Sym_A_AECompData.Clone(), _point_WorldMid, 0f);
				// The A–E animations are clipped relative to the 5OAK outline rect, while the wild
				// animation below is clipped to the wild symbol rect.
				_sprites_Symbol_A_Animations [rectIndex].GetAEComp ().CreateRelativeClipRect (rect_5OAKArea);

				_sprites_Symbol_B_Animations [rectIndex] = PhantomSpriteFactory.CreateAnimatingAECompSprite (_assetMap_WildLotus.aeComp_Sym_B_AECompData.Clone(), _point_WorldMid, 0f);
				_sprites_Symbol_B_Animations [rectIndex].GetAEComp ().CreateRelativeClipRect (rect_5OAKArea);

				_sprites_Symbol_C_Animations [rectIndex] = PhantomSpriteFactory.CreateAnimatingAECompSprite (_assetMap_WildLotus.aeComp_Sym_C_AECompData.Clone(), _point_WorldMid, 0f);
				_sprites_Symbol_C_Animations [rectIndex].GetAEComp ().CreateRelativeClipRect (rect_5OAKArea);

				_sprites_Symbol_D_Animations [rectIndex] = PhantomSpriteFactory.CreateAnimatingAECompSprite (_assetMap_WildLotus.aeComp_Sym_D_AECompData.Clone(), _point_WorldMid, 0f);
				_sprites_Symbol_D_Animations [rectIndex].GetAEComp ().CreateRelativeClipRect (rect_5OAKArea);

				_sprites_Symbol_E_Animations [rectIndex] = PhantomSpriteFactory.CreateAnimatingAECompSprite (_assetMap_WildLotus.aeComp_Sym_E_AECompData.Clone(), _point_WorldMid, 0f);
				_sprites_Symbol_E_Animations [rectIndex].GetAEComp ().CreateRelativeClipRect (rect_5OAKArea);

				_sprites_Symbol_Wild_Animations [rectIndex] = PhantomSpriteFactory.CreateAnimatingAECompSprite (_assetMap_WildLotus.aeComp_Sym_Wild_AECompData.Clone(), _point_WorldMid, 0f);
				_sprites_Symbol_Wild_Animations [rectIndex].GetAEComp ().CreateRelativeClipRect (rect_Wild);

				_sprites_PayBoxes [rectIndex] = PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetMap_WildLotus.aeComp_Sym_Payline_AECompData, _point_WorldMid, 0f);
			}

			//Banners
			_sprites_BannerBonus = new PhantomSprite[2];
			for (rectIndex = 0; rectIndex < _sprites_BannerBonus.Length; rectIndex++) 
			{
				// Nine celebration sprites from the asset map are mounted onto banner layers 2–10
				// through aeCompAdjustedIndices; layers 11 and 12 get the five-OAK column texture.
				PhantomSprite[] celebrationSprites = _assetMap_WildLotus.CreateCelebrationSprites (rectIndex, _point_WorldMid, true);

				_sprites_BannerBonus [rectIndex] = PhantomSpriteFactory.CreateAnimatingAECompSprite (_assetMap_WildLotus.aeComp_Cel_BigWin_AECompData.Clone (), _point_WorldMid, 0f);
				_sprites_BannerBonus [rectIndex].GetAEComp ().ReplaceLayerWithPhantomSprite (11, PhantomSpriteFactory.CreateTextureSprite (_assetMap_WildLotus.texture_FiveOAKColumn, _point_WorldMid, 1f), false);
				_sprites_BannerBonus [rectIndex].GetAEComp ().ReplaceLayerWithPhantomSprite (12, PhantomSpriteFactory.CreateTextureSprite (_assetMap_WildLotus.texture_FiveOAKColumn, _point_WorldMid, 1f), false);

				for (aeCompLayerIndex = 0; aeCompLayerIndex < 9; aeCompLayerIndex++) 
				{
					_sprites_BannerBonus [rectIndex].GetAEComp ().ReplaceLayerWithPhantomSprite (aeCompAdjustedIndices [aeCompLayerIndex], celebrationSprites [aeCompLayerIndex], false);
				}

				_sprites_BannerBonus [rectIndex].GetAEComp ().SetAttachedLayersToAnimateSimultaneously (true);

				// Only the second banner has its playback flipped, so it runs its comp in reverse.
				if (rectIndex == _sprites_BannerBonus.Length - 1) 
				{
					_sprites_BannerBonus [rectIndex].GetAEComp ().FlipPlayback ();
				}
			}

			//Particles
			_sprite_Precog = PhantomSpriteFactory.CreateParticleSprite (_assetMap_WildLotus.particle_Trans_Precog, _point_WorldMid, 1f, true, true);
			// A coloured box stretched over the whole WORLD rect, starting at fade 0; PlayPrecog
			// dims the screen by fading it up to 0.35.
			_sprite_PrecogBackDrop = PhantomSpriteFactory.CreateTextureSprite (assetMap_HydraBase.pTexture_coloredBox, _point_WorldMid, 0f);
			_sprite_PrecogBackDrop.SetDesiredDimensions (_assetMap_WildLotus.Coords.GetRect (HCoordIDs.WORLD).w, _assetMap_WildLotus.Coords.GetRect (HCoordIDs.WORLD).h);
			_sprite_PrecogBackDrop.SetMidPosition (_point_WorldMid);

			//Transitions
			_sprite_TransitionDoorsIn = PhantomSpriteFactory.CreateAnimatingAECompSprite (_assetMap_WildLotus.aeComp_Trans_DoorsIn_AECompData, _assetMap_WildLotus.Coords.GetRect (HCoordIDs.WORLD).Center (), 0f);
			_sprite_PressToStart = PhantomSpriteFactory.CreateAnimatingAECompSprite (_assetMap_WildLotus.aeComp_PressToStart, _point_WorldMid, 0f);
			// Three layers of the press-to-start comp are anchored to the spin button rect.
			_sprite_PressToStart.GetAEComp ().GetLayer (7).SetAnchorClipRect (rect_SpinBtn);
			_sprite_PressToStart.GetAEComp ().GetLayer (9).SetAnchorClipRect (rect_SpinBtn);
			_sprite_PressToStart.GetAEComp ().GetLayer (10).SetAnchorClipRect (rect_SpinBtn);

			// Each helper array holds two copies: index 0 is mounted into the transition-in comp
			// and index 1 into the transition-out comp, so the two comps never share a sprite
			// instance.
			PhantomSprite[] transIn_Paybutton = new PhantomSprite[2];
			PhantomSprite[] transIn_BGBackground = new PhantomSprite[2];
			PhantomSprite[] transIn_FGBackground = new PhantomSprite[2];
			PhantomSprite[] transIn_FGLeaves = new PhantomSprite[2];
			PhantomSprite[] transIn_FGDoors = new PhantomSprite[2];
			PhantomSprite[] transIn_FGInfoText = new PhantomSprite[2];

			//Transitions intro/outro sprites
			for (rectIndex = 0; rectIndex < transIn_Paybutton.Length; rectIndex++) 
			{
				//Transition in
				transIn_Paybutton [rectIndex] = PhantomSpriteFactory.CreateAnimatingAECompSprite (_assetMap_WildLotus.aeComp_PressToStartStatic.Clone (), new PhantomPoint (), 1f);
				transIn_Paybutton [rectIndex].GetAEComp ().ReplaceLayerWithPhantomSprite (AEComp_WildLotus_PressToStartStatic.BUTTON, PhantomSpriteFactory.CreateAnimatingAECompSprite (_assetMap_WildLotus.aeComp_BG_FeatOverlay_AECompData.Clone (), new PhantomPoint (), 1f), true);

				// Only the copy used by the transition-out comp has the push button, leaf and
				// free-game text layers switched off; the transition-in copy keeps them.
				if (rectIndex != 0) 
				{
					transIn_Paybutton [rectIndex].GetAEComp ().SetLayerDisabled (AEComp_WildLotus_PressToStartStatic.PUSH_BUTTON, true);
					transIn_Paybutton [rectIndex].GetAEComp ().SetLayerDisabled (AEComp_WildLotus_PressToStartStatic.LEFTLEAF, true);
					transIn_Paybutton [rectIndex].GetAEComp ().SetLayerDisabled (AEComp_WildLotus_PressToStartStatic.TALLLEAF, true);
					transIn_Paybutton [rectIndex].GetAEComp ().SetLayerDisabled (AEComp_WildLotus_PressToStartStatic.RIGHTLEAF, true);
					transIn_Paybutton [rectIndex].GetAEComp ().SetLayerDisabled (AEComp_WildLotus_PressToStartStatic.CENTERLEAF, true);
					transIn_Paybutton [rectIndex].GetAEComp ().SetLayerDisabled (AEComp_WildLotus_PressToStartStatic.FREEGAMETEXT, true);
				}
					
				transIn_Paybutton [rectIndex].GetAEComp ().SetAttachedLayersToAnimateSimultaneously (true);

				transIn_BGBackground [rectIndex] = PhantomSpriteFactory.CreateAnimatingAECompSprite (_assetMap_WildLotus.aeComp_BG_BKG_AECompData.Clone (), new PhantomPoint (), 1f);
				transIn_FGBackground [rectIndex] = PhantomSpriteFactory.CreateAnimatingAECompSprite (_assetMap_WildLotus.aeComp_FG_BKG_AECompData.Clone (), new PhantomPoint (), 1f);
				transIn_FGLeaves [rectIndex] = PhantomSpriteFactory.CreateAnimatingAECompSprite (_assetMap_WildLotus.aeComp_Trans_Leaves.Clone (), new PhantomPoint (), 1f);
				transIn_FGDoors [rectIndex] = PhantomSpriteFactory.CreateAnimatingAECompSprite (_assetMap_WildLotus.aeComp_Trans_DoorsInStatic.Clone (), new PhantomPoint (), 1f);
				transIn_FGInfoText [rectIndex] = PhantomSpriteFactory.CreateTextureSprite (_assetMap_WildLotus.texture_FreeGameInfoText, new PhantomPoint (), 1f);
			}

			// Builds the transition into free games by replacing layers of its comp with the
			// prepared sprites, so the transition shows both the base and free-game art while it
			// animates.
			_sprite_TransitionIn = PhantomSpriteFactory.CreateAnimatingAECompSprite (_assetMap_WildLotus.aeComp_Trans_In_AECompData, _point_WorldMid, 0f);
			_sprite_TransitionIn.GetAEComp ().ReplaceLayerWithPhantomSprite (AEComp_WildLotus_Trans_In.FG_BACKGROUND, transIn_FGBackground [0], false);
			_sprite_TransitionIn.GetAEComp ().ReplaceLayerWithPhantomSprite (AEComp_WildLotus_Trans_In.FG_FEATURE_OVERLAY, PhantomSpriteFactory.CreateAnimatingAECompSprite (_assetMap_WildLotus.aeComp_FG_FeatOverlay_AECompData.Clone(), new PhantomPoint (), 1f), true);
			_sprite_TransitionIn.GetAEComp ().ReplaceLayerWithPhantomSprite (AEComp_WildLotus_Trans_In.FG_DOORS, transIn_FGDoors [0], false);
			_sprite_TransitionIn.GetAEComp ().ReplaceLayerWithPhantomSprite (AEComp_WildLotus_Trans_In.BG_BACKGROUND, transIn_BGBackground [0], false);
			_sprite_TransitionIn.GetAEComp ().ReplaceLayerWithPhantomSprite (AEComp_WildLotus_Trans_In.PAY_BUTTON, transIn_Paybutton [0], false);
			_sprite_TransitionIn.GetAEComp ().ReplaceLayerWithPhantomSprite (AEComp_WildLotus_Trans_In.FG_LEAVES, transIn_FGLeaves[0], false);
			_sprite_TransitionIn.GetAEComp ().ReplaceLayerWithPhantomSprite (AEComp_WildLotus_Trans_In.FG_INFO_TEXT, transIn_FGInfoText[0], false);
			_sprite_TransitionIn.GetAEComp ().SetAttachedLayersToAnimateSimultaneously (true);

			PhantomSprite transOut_TallyWord = PhantomSpriteFactory.CreateAnimatingAECompSprite (_assetMap_WildLotus.aeComp_Trans_Tally_Static, new PhantomPoint (), 1f);

			_sprite_TransitionOut = PhantomSpriteFactory.CreateAnimatingAECompSprite (_assetMap_WildLotus.aeComp_Trans_Out_AECompData, _point_WorldMid, 0f);
			_sprite_TransitionOut.GetAEComp ().ReplaceLayerWithPhantomSprite (AEComp_WildLotus_Trans_Out.FG_BACKGROUND, transIn_FGBackground [1], false);
			_sprite_TransitionOut.GetAEComp ().ReplaceLayerWithPhantomSprite (AEComp_WildLotus_Trans_Out.FG_FEATURE_OVERLAY, PhantomSpriteFactory.CreateAnimatingAECompSprite (_assetMap_WildLotus.aeComp_FG_FeatOverlay_AECompData.Clone (), new PhantomPoint (), 1f), true);
			_sprite_TransitionOut.GetAEComp ().ReplaceLayerWithPhantomSprite (AEComp_WildLotus_Trans_Out.TALLY_WORD, transOut_TallyWord, false);
			_sprite_TransitionOut.GetAEComp ().ReplaceLayerWithPhantomSprite (AEComp_WildLotus_Trans_Out.BG_BACKGROUND, transIn_BGBackground [1], false);
			_sprite_TransitionOut.GetAEComp ().ReplaceLayerWithPhantomSprite (AEComp_WildLotus_Trans_Out.PAY_BUTTON, transIn_Paybutton [1], false);
			_sprite_TransitionOut.GetAEComp ().ReplaceLayerWithPhantomSprite (AEComp_WildLotus_Trans_Out.BG_DOORS, transIn_FGDoors [1], false);
			_sprite_TransitionOut.GetAEComp ().ReplaceLayerWithPhantomSprite (AEComp_WildLotus_Trans_Out.BG_LEAVES, transIn_FGLeaves[1], false);
			// The base-game info text layer of the transition-out comp is switched off rather than
			// replaced.
			_sprite_TransitionOut.GetAEComp ().GetLayer (AEComp_WildLotus_Trans_Out.BG_INFO_TEXT).SetDisabled (true);
			_sprite_TransitionOut.GetAEComp ().ReplaceLayerWithPhantomSprite (AEComp_WildLotus_Trans_Out.FG_INFO_TEXT, transIn_FGInfoText[1], false);
			_sprite_TransitionOut.GetAEComp ().SetAttachedLayersToAnimateSimultaneously (true);

			//Tally
			_sprite_Cel_Tally = PhantomSpriteFactory.CreateAnimatingAECompSprite (_assetMap_WildLotus.aeCompe_Cel_Tally_AECompData.Clone (), _point_WorldMid, 0f);
			_sprite_Cel_Tally.GetAEComp ().CreateRelativeClipRect (rect_SpinBtn);

			//Init feature wild symbol animations
			InitFeatureWildSymbolAnimations ();
		}

		public override PhantomSample GetIntroMusic ()
		{
			return _assetMap_WildLotus.sample_WildLotus_BigWin;
		}

		#region Collectables
		public override bool CollectablesEnabled ()
		{
			return true;
		}

		protected override void SetupCollectablesInfo (CollectablesSlotInfo collectableInfo)
		{
			base.SetupCollectablesInfo (collectableInfo);
			collectableInfo.SetReelSetInfo (0, 20, -1);
			collectableInfo.SetReelSetInfo (1, 20, 3);
		}
		#endregion

		/// <summary>
		/// Builds three pay sprites and a 3 × 4 grid of intro sprites, one per reel 1–3 and row,
		/// each showing textures_Multipliers[0], the multiplier-1 art, until
		/// SetFeatWildAttatchLayersBaseGame or SetFeatWildAttachLayersFreeGames swaps in the drawn
		/// multiplier.
		/// </summary>
		private void InitFeatureWildSymbolAnimations()
		{
			_sprites_FeatureWildIntroAnimations = new PhantomSprite[3][];
			_sprites_FeatureWildPayAnimations = new PhantomSprite[3];

			int i, j;
			PhantomSprite featWildMulti1 = PhantomSpriteFactory.CreateTextureSprite (_assetMap_WildLotus.textures_Multipliers [0], _point_WorldMid, 1f);

			for (i = 0; i < 3; i++) 
			{
				//Create the pay animation
				_sprites_FeatureWildPayAnimations[i] = PhantomSpriteFactory.CreateAnimatingAECompSprite (_assetMap_WildLotus.aeComp_Sym_FeatWild_Pay_AECompData.Clone (), _point_WorldMid, 0f);
				// Each layer gets its own clone of the one texture sprite made above.
				_sprites_FeatureWildPayAnimations[i].GetAEComp().ReplaceLayerWithPhantomSprite (AEComp_WildLotus_Sym_Feat_Pay.MULTIPLIER, featWildMulti1.Clone (), false);
				_sprites_FeatureWildPayAnimations[i].GetAEComp().SetAttachedLayersToAnimateSimultaneously (true);

				_sprites_FeatureWildIntroAnimations [i] = new PhantomSprite[4];

				for (j = 0; j < 4; j++) 
				{
					_sprites_FeatureWildIntroAnimations [i] [j] = PhantomSpriteFactory.CreateAnimatingAECompSprite (_assetMap_WildLotus.aeComp_Sym_FeatWild_Intro_AECompData.Clone (), _point_WorldMid, 0f);
					_sprites_FeatureWildIntroAnimations [i] [j].GetAEComp().ReplaceLayerWithPhantomSprite (AEComp_WildLotus_Sym_Feat_Intro.MULTIPLIER_BEFORE, featWildMulti1.Clone(), false);
					_sprites_FeatureWildIntroAnimations [i] [j].GetAEComp().ReplaceLayerWithPhantomSprite (AEComp_WildLotus_Sym_Feat_Intro.MULTIPLIER_AFTER, featWildMulti1.Clone(), false);
					_sprites_FeatureWildIntroAnimations [i] [j].GetAEComp().SetAttachedLayersToAnimateSimultaneously (true);
				}
			}
		}

		protected override void InitSymbolLists ()
		{
			base.InitSymbolLists ();

			HydraSymbol hydraSymbol;
			PhantomRect rect_SymbolDimensions = _assetMap_WildLotus.Coords.GetRect (WildLotusCoordIDs.SYMBOL_WILD);

			// Base-game symbols: each index gets its tile map and its pays from the math model;
			// the bonus index is flagged as bonus and scatter and animates with its own comp, and
			// every other index takes SetRenderBehavior(true, true).
			for (int i = 0; i < 13; i++) 
			{
				hydraSymbol = new HydraSymbol (i, _assetMap_WildLotus.animTileMaps_BGSymbols [i], rect_SymbolDimensions.w, rect_SymbolDimensions.h);
				hydraSymbol.SetSymbolPay (mathModel.GetHydraSymbolPays (i));

				//Wild is a swap mutate. If this becomes a problem with mutations, simply write 
				//custom behaviors for this game.
				if (i == (int)WildLotusSymbols.INDEX_WILD) 
				{
					hydraSymbol.SetWildBehavior (true, true);
				}

				if (i == (int)WildLotusSymbols.INDEX_BONUS) 
				{
					hydraSymbol.SetIsBonusSymbol (true);
					hydraSymbol.SetIsScatterSymbol (true);
					hydraSymbol.SetAECompAsSymbolAnimation (_assetMap_WildLotus.aeComp_Sym_Bonus_AECompData);
				}
				else
				{
					hydraSymbol.SetRenderBehavior (true, true);
				}

				_symbols_BaseGame [i] = hydraSymbol;
			}

			// Free-game symbols reuse the same pay tables with the FG tile maps; only the wild
			// gets special behaviour, so no free-game symbol is flagged as bonus or scatter.
			for (int i = 0; i < 12; i++) 
			{
				hydraSymbol = new HydraSymbol (i, _assetMap_WildLotus.animTileMaps_FGSymbols [i], rect_SymbolDimensions.w, rect_SymbolDimensions.h);
				hydraSymbol.SetSymbolPay (mathModel.GetHydraSymbolPays (i));

				_symbols_FreeGame [i] = hydraSymbol;

				if (i == (int)WildLotusSymbols.INDEX_WILD) 
				{
					hydraSymbol.SetWildBehavior (true, true);
				}
			}

		}

		protected override void InitReelSet (int iSetID, long betPerLine, HydraSymbol[] symbols, int[][] paylines, PhantomColor[] paylineColors, int[][] reelProbs)
		{
			base.InitReelSet (iSetID, betPerLine, symbols, paylines, paylineColors, reelProbs);

			// Only the BASE set starts active, visible and broadcasting line info; the FREE set
			// stays dormant until CalibrateFreeSpins switches them.
			HydraReelSet hydraReelSet = new HydraReelSet (true);
			int reelIndex = 0;
			bool shouldSetActive = iSetID == WildLotusGameReelSetIDs.BASE;

			hydraReelSet.SetNumberOfReels (HNumberConstants.MAX_REELS);

			// These delegates route reel landing, bounce end and payout multipliers back into this
			// class, which is how HandleReelLandedEvent and OnBounceFinished get called.
			hydraReelSet.AttachHandleReelLandedEventDelegate (HandleReelLandedEvent);
			hydraReelSet.AttachOnBounceFinishedDelegate (OnBounceFinished); 
			hydraReelSet.AttachGetMultiplierForPayoutDelegate (GetMultiplierForPayout);
			hydraReelSet.SetReelSetID (iSetID);
			hydraReelSet.AttachPaylineShapes (paylines);
			hydraReelSet.AttachPaylineColors (paylineColors);
			hydraReelSet.SetBetPerLine (betPerLine);
			hydraReelSet.SetPaylinesBetCount (m_iPaylinesBetCount);
			hydraReelSet.SetShouldStopAnimationsWhenCyclingPaylines (true);

			for (reelIndex = 0; reelIndex < CVDefines.REEL_PER_GAME; reelIndex++) 
			{
				// Each reel gets the strip probabilities for its own index and the rect from
				// GetRectForReel, so reelIndex must stay within 0–4.
				HydraSlotReel slotReel_0 = new HydraSlotReel (reelIndex, symbols, reelProbs [reelIndex], 4, GetRectForReel (reelIndex), true);
				hydraReelSet.Add (slotReel_0);
			}

			hydraReelSet.SetIsActive (shouldSetActive);
			hydraReelSet.SetIsVisible (shouldSetActive);
			hydraReelSet.SetDoBroadcastLineInfo (shouldSetActive);
			hydraReelSet.Init ();

			pListReelSets.Add (hydraReelSet);
		}

		protected override void InitReelSets ()
		{
			base.InitReelSets ();

			// The math model is cast to WildLotusMathModel for per-set reel probabilities, so
			// InitMathModel must already have replaced it.
			InitReelSet (WildLotusGameReelSetIDs.BASE, m_iBetPerLine, _symbols_BaseGame, pPaylineConfigData.GetPaylineShapes(), pPaylineConfigData.GetPaylineColors(), (mathModel as WildLotusMathModel).GetReelProbsForSet(WildLotusGameReelSetIDs.BASE));
			InitReelSet (WildLotusGameReelSetIDs.FREE, m_iBetPerLine, _symbols_FreeGame, pPaylineConfigData.GetPaylineShapes(), pPaylineConfigData.GetPaylineColors(), (mathModel as WildLotusMathModel).GetReelProbsForSet(WildLotusGameReelSetIDs.FREE));
		}
			
		public override void InitMathModel ()
		{
			base.InitMathModel ();

			// The base model is replaced by this game's own; its loader must be set before
			// InitMathVars, and later code casts mathModel back to WildLotusMathModel for
			// multipliers and cheats.
			mathModel = new WildLotusMathModel ();
			mathModel.SetMathLoader (_assetMap_WildLotus.mathLoader_Game);
			mathModel.InitMathVars ();
		}

		public override void InitAssetBundles (Dictionary<string, PhantomAssetBundle> pLoadedBundles, int stageWidth, int stageHeight)
		{
			base.InitAssetBundles (pLoadedBundles, stageWidth, stageHeight);
			// Both bundles are read by key, so the Dictionary indexer throws KeyNotFoundException
			// if either name is missing from pLoadedBundles.
			_assetMap_WildLotus = new WildLotusAssetMap (pLoadedBundles ["WildLotus.unity3d"], stageWidth, stageHeight);
			_assetMap_Velranex = new HydraVelranexAssetMap (pLoadedBundles ["VelranexProView.unity3d"], stageWidth, stageHeight);
		}
			
		public override void InitPreAssetVariables ()
		{
			base.InitPreAssetVariables ();

			// All 50 paylines are bet; InitReelSet passes m_iPaylinesBetCount to every reel set.
			m_iNumberOfPaylines = 50;
			m_iPaylinesBetCount = m_iNumberOfPaylines;
		}

		public override void InitPaylineRenderer ()
		{
			base.InitPaylineRenderer ();
			pPaylineConfigData = new PaylineConfigData (_assetMap_WildLotus.GetTextAssetData ("PaylineConfiguration_50_Lines_WildLotus"));
		}
			
		//If just managing celebrations for base game using proper threshold
		//then just use this setup pSlotCelebrationManager.SetWinAmountsByThresholds
		public override void InitCelebrations ()
		{
			base.InitCelebrations ();

			// Nine win amounts paired by index with _fCountUpDurations; amounts[1] = 25 goes with
			// a 2177f count-up.
			int[] amounts = new int[9]{ 0, 25, 80, 90, 100, 120, 600, 6000, 10000000};
		
			pSlotCelebrationManager = new WildLotusSlotCelebrations (ShowAsCash, _assetMap_WildLotus);
			pSlotCelebrationManager.InitBaseSamples (_assetMap_WildLotus.samples_Set3_BG_Bangup, null);
			pSlotCelebrationManager.SetWinAmountsAndCountupDurations (amounts, _fCountUpDurations);
			// Levels 1–3 get thresholds 10, 20 and 40; each of these levels also gets a main
			// particle system and a looping sample below, with levels 2 and 3 sharing the
			// coins-and-gems assets.
			pSlotCelebrationManager.SetThreshold (1, 10f);
			pSlotCelebrationManager.SetThreshold (2, 20f);
			pSlotCelebrationManager.SetThreshold (3, 40f);

			//Particles
			pSlotCelebrationManager.AddMainParticleSystem (_assetMap_Velranex.pParticle_GlowCoins, 1);
			pSlotCelebrationManager.AddMainParticleSystem (_assetMap_Velranex.pParticle_GlowCoinsAndGems, 2);
			pSlotCelebrationManager.AddMainParticleSystem (_assetMap_Velranex.pParticle_GlowCoinsAndGems, 3);


			//Samples
			pSlotCelebrationManager.SetMainAreaParticleSystemToLoopWithDelay (1, true, 3000f, _assetMap_WildLotus.sample_Set3_Coins);
			pSlotCelebrationManager.SetMainAreaParticleSystemToLoopWithDelay (2, true, 3000f, _assetMap_WildLotus.sample_Set3_CoinsAndGems);
			pSlotCelebrationManager.SetMainAreaParticleSystemToLoopWithDelay (3, true, 3000f, _assetMap_WildLotus.sample_Set3_CoinsAndGems);
			pSlotCelebrationManager.InitFreeSpinSamples (_assetMap_WildLotus.sample_WildLotus_FGMusicLoop_01, _assetMap_WildLotus.sample_S_RackLoop, _assetMap_WildLotus.sample_S_RackEnd);

			pSlotCelebrationManager.SetPlayTrailingAudioForBangups (true);
			pSlotCelebrationManager.SetFreeSpinMusicFadeInDuration (0);
		}

		protected override HydraPaychart GetNewHydraPaychart ()
		{
			return new HydraOnDemandPaychart ("WildLotus");
		}

		public override void CalibrateFreeSpins ()
		{
			base.CalibrateFreeSpins ();

			// Swaps the visible reel set: the base set is hidden, stops broadcasting and ends its
			// payline cycle, then the free set is randomized and shown; CalibrateNormalSpins does
			// the reverse.
			HydraReelSet baseGameSet = GetReelSet (WildLotusGameReelSetIDs.BASE);
			HydraReelSet freeSpinSet = GetReelSet (WildLotusGameReelSetIDs.FREE);

			baseGameSet.SetIsActive(false);
			baseGameSet.SetIsVisible (false);
			baseGameSet.SetDoBroadcastLineInfo (false);
			baseGameSet.EndPaylineCycle (false);

			freeSpinSet.RandomizeReels ();
			freeSpinSet.SetIsActive (true);
			freeSpinSet.SetIsVisible (true);
			freeSpinSet.SetDoBroadcastLineInfo (true);
		}

		public override void CalibrateNormalSpins ()
		{
			//Base already works for this
			base.CalibrateNormalSpins ();

			//Set reel sets manually
			HydraReelSet baseGameSet = GetReelSet (WildLotusGameReelSetIDs.BASE);
			// The free set's payline cycle is ended as it is hidden, so no free-game line keeps
			// cycling over the base reels.
			HydraReelSet freeSpinSet = GetReelSet (WildLotusGameReelSetIDs.FREE);
			baseGameSet.SetIsActive(true);
			baseGameSet.SetIsVisible (true);
			baseGameSet.SetDoBroadcastLineInfo (true);

			freeSpinSet.SetIsActive (false);
			freeSpinSet.SetIsVisible (false);
			freeSpinSet.SetDoBroadcastLineInfo (false);
			freeSpinSet.EndPaylineCycle (true);
		}

		protected override void InitCheatWindow ()
		{
			base.InitCheatWindow ();

			// Cheat multipliers start unset for all three reels whenever the window is built.
			int i = 0;
			for (i = 0; i < 3; i++) 
			{
				_iCheatIndices [i] = 0;
			}
				
			GenerateFreeSpinsCheat ();
			pCheatWindow.AddCustomCheat ("Center Reel Wild", new HydraPhantomButton.HandleButtonEvent (SetCenterReelWild), true);
			pCheatWindow.AddCustomCheat ("A Symbols", e => CheatSymbol((int)WildLotusSymbols.INDEX_FARMER), true);
			pCheatWindow.AddCustomCheat ("B Symbols", e => CheatSymbol((int)WildLotusSymbols.INDEX_POTION), true);
			pCheatWindow.AddCustomCheat ("C Symbols", e => CheatSymbol((int)WildLotusSymbols.INDEX_SCROLL), true);
			pCheatWindow.AddCustomCheat ("D Symbols", e => CheatSymbol((int)WildLotusSymbols.INDEX_FAIRY), true);
			pCheatWindow.AddCustomCheat ("E Symbols", e => CheatSymbol((int)WildLotusSymbols.INDEX_ARTIFACT), true);
			pCheatWindow.AddCustomCheat ("Play Precog", ForcePlayPrecog, true);
			pCheatWindow.AddCustomCheat ("Set Free Spins to 1", CheatKillFreeSpins, true);

			pCheatWindow.AddCustomCheat ("Set Reel 2 Multiplier", ForceReelTwoMultiplier, true);
			// GetLastCustomButtonIndex is read right after each add so it returns that button's
			// index; putting another add in between would store the wrong index.
			_iCheatWindowSetMultiplerReel2 = pCheatWindow.GetLastCustomButtonIndex ();
			pCheatWindow.AddCustomCheat ("Set Reel 3 Multiplier", ForceReelThreeMultiplier, true);
			_iCheatWindowSetMultiplerReel3 = pCheatWindow.GetLastCustomButtonIndex ();
			pCheatWindow.AddCustomCheat ("Set Reel 4 Multiplier", ForceReelFourMultiplier, true);
			_iCheatWindowSetMultiplerReel4 = pCheatWindow.GetLastCustomButtonIndex ();
		}

		/// <summary>
		/// Leaves one free spin remaining; presses outside free spins do nothing.
		/// </summary>
		private void CheatKillFreeSpins (ButtonEvent e)
		{
			if (IsDoingFreeSpins) 
			{
				SetNumberOfFreeSpins (1);
			}
		}

		/// <summary>
		/// Forces every reel of the current set to stop on a random position that lands iSymbolId,
		/// moving the reel there at once and also registering the stops as the cheat result.
		/// </summary>
		private void CheatSymbol(int iSymbolId)
		{
			int i;
			int[][] cheatReelStopPositions = new int[5][];
			HydraReelSet reelSet_Current = GetReelSet (GetAppropriateReelSetID ());

			for (i = 0; i < reelSet_Current.GetNumberOfReels (); i++) 
			{
				cheatReelStopPositions [i] = new int[1];
				cheatReelStopPositions [i] [0] = reelSet_Current.GetReel (i).GetRandomReelStopForDesiredLandingSymbol (iSymbolId);
				reelSet_Current.GetReel (i).SetReelPosition (cheatReelStopPositions [i] [0]);
			}

			reelSet_Current.CheatAllReels (cheatReelStopPositions);
			reelSet_Current.SetReelsToCheat ();
		}

		/// <summary>
		/// Builds a cheat stop table for reel sets 0 and 1, every reel landing the bonus symbol,
		/// and hands it to the cheat window's free-spin cheat.
		/// </summary>
		private void GenerateFreeSpinsCheat()
		{
			int i = 0;
			int[][][] freeSpinCheat = new int[2][][];
			int freeGameId = 0;
			for (freeGameId = 0; freeGameId < 2; freeGameId++) 
			{
				freeSpinCheat [freeGameId] = new int[5][];
				for (i = 0; i < 5; i++) 
				{
					freeSpinCheat [freeGameId] [i] = new int[1];
					freeSpinCheat [freeGameId] [i] [0] = GetReelSet (freeGameId).GetReel (i).GetRandomReelStopForDesiredLandingSymbol ((int)WildLotusSymbols.INDEX_BONUS);
				}
			}
			pCheatWindow.ActivateFreeSpinCheat (freeSpinCheat);
		}

		/// <summary>
		/// Every reel except index 2 gets a random stop; index 2 is forced to stop 11.
		/// </summary>
		private void SetCenterReelWild(ButtonEvent e)
		{
			int i;
			int[][] cheatReelStopPositions = new int[5][];
			HydraReelSet reelSet_Current = GetReelSet (GetAppropriateReelSetID ());

			for (i = 0; i < cheatReelStopPositions.Length; i++) 
			{
				cheatReelStopPositions [i] = new int[1];

				if (i != 2) 
				{
					int randomReelStop = reelSet_Current.GetReel (i).GetRandomReelStop ();
					cheatReelStopPositions [i] [0] = randomReelStop;
				} 
				else 
				{
					cheatReelStopPositions [2] [0] = 11;
				}

			}

			reelSet_Current.CheatAllReels (cheatReelStopPositions);
			reelSet_Current.SetReelsToCheat ();
		}

		/// <summary>
		/// Flags a forced precog for SetupPostSpinVariables and rigs the centre-reel cheat for the
		/// next spin.
		/// </summary>
		private void ForcePlayPrecog(ButtonEvent e)
		{
			_bPlayPrecog = true;
			SetCenterReelWild (e);
		}

		/// <summary>
		/// Each press advances reel 2's forced multiplier through 1, 2, 3, 4 and 5 in math model
		/// slot 0; the sixth press pushes the index to 6, which is over 5, so the cheat is disabled
		/// and the index returns to 0. Presses outside free spins are ignored.
		/// </summary>
		private void ForceReelTwoMultiplier(ButtonEvent e)
		{
			if (IsDoingFreeSpins) 
			{
				_iCheatIndices [0]++;

				if (_iCheatIndices [0] > 5) 
				{
					(mathModel as WildLotusMathModel).DisableCheat (0);
					_iCheatIndices [0] = 0;
					pCheatWindow.SetCheatText (_iCheatWindowSetMultiplerReel2, "Reel 2 Multi Not Set");
					pCheatWindow.SetCheatTextColor (_iCheatWindowSetMultiplerReel2, false);
				} 
				else 
				{
					(mathModel as WildLotusMathModel).SetMultiplier (_iCheatIndices [0], 0);
					pCheatWindow.SetCheatText (_iCheatWindowSetMultiplerReel2, _iCheatIndices [0] + "x");
					pCheatWindow.SetCheatTextColor (_iCheatWindowSetMultiplerReel2, true);
				}
			}
		}

		/// <summary>
		/// Same cycle for reel 3 in math model slot 1, but it also works in the base game, where
		/// the cap is 2: presses give 1x, 2x, then reset to not set.
		/// </summary>
		private void ForceReelThreeMultiplier(ButtonEvent e)
		{
			int maxBonus = 5;

			if (!IsDoingFreeSpins) 
			{
				maxBonus = 2;
			}

			_iCheatIndices [1]++;
				
			if (_iCheatIndices [1] > maxBonus) 
			{
				(mathModel as WildLotusMathModel).DisableCheat (1);
				_iCheatIndices [1] = 0;
				pCheatWindow.SetCheatText (_iCheatWindowSetMultiplerReel3, "Reel 3 Multi Not Set");
				pCheatWindow.SetCheatTextColor (_iCheatWindowSetMultiplerReel3, false);
			} 
			else 
			{
				(mathModel as WildLotusMathModel).SetMultiplier (_iCheatIndices[1], 1);
				pCheatWindow.SetCheatText (_iCheatWindowSetMultiplerReel3, _iCheatIndices [1] + "x");
				pCheatWindow.SetCheatTextColor (_iCheatWindowSetMultiplerReel3, true);
			}
		}

		/// <summary>
		/// Same cycle for reel 4 in math model slot 2, free spins only, capped at 5.
		/// </summary>
		private void ForceReelFourMultiplier(ButtonEvent e)
		{
			if (IsDoingFreeSpins) 
			{
				_iCheatIndices [2]++;

				if (_iCheatIndices [2] > 5) 
				{
					(mathModel as WildLotusMathModel).DisableCheat (2);
					_iCheatIndices [2] = 0;
					pCheatWindow.SetCheatText (_iCheatWindowSetMultiplerReel4, "Reel 4 Multi Not Set");
					pCheatWindow.SetCheatTextColor (_iCheatWindowSetMultiplerReel4, false);
				} 
				else 
				{
					(mathModel as WildLotusMathModel).SetMultiplier (_iCheatIndices [2], 2);
					pCheatWindow.SetCheatText (_iCheatWindowSetMultiplerReel4, _iCheatIndices [2] + "x");
					pCheatWindow.SetCheatTextColor (_iCheatWindowSetMultiplerReel4, true);
				}
			}
		}
			
		/// <summary>
		/// Runs as each reel lands. Stops are chained: a landed reel that is not the last calls
		/// StopReel on the next reel with no delay, and the last reel plays its own stop sound.
		/// </summary>
		public override void HandleReelLandedEvent (int iSetID, int iReelID)
		{
			base.HandleReelLandedEvent (iSetID, iReelID);

			float fTime = PhantomUtil.PhantomGetTimeMS ();
			HydraReelSet reelSet_Current = GetReelSet (iSetID);
			bool bIsLastReel = (iReelID == (reelSet_Current.GetNumberOfReels() - 1));

			// Feature wild hits: in the base game only the centre reel (2) counts; in free games
			// reels 1–3 each count, killing that reel's anticipation particles and starting its
			// hit particles at index reel − 1.
			if (!IsDoingFreeSpins) 
			{
				if (iReelID == 2 && IsFeatureWildReel (reelSet_Current, iReelID)) 
				{
					_sprite_BaseGameFeatureOverlayParticle.QueueStartAnimation (fTime);
					_sprite_Sounds.QueuePlaySound (fTime, _assetMap_WildLotus.sample_WildLotus_StackHit);
				}
			}
			else
			{
				if (iReelID >= 1 && iReelID <= 3 && IsFeatureWildReel(reelSet_Current, iReelID)) 
				{
					_sprites_FreeGameReelAnticipationParticles [iReelID - 1].KillParticles ();
					_sprites_FreeGamesFeatureHitParticles [iReelID - 1].QueueStartAnimation (fTime);
					_sprite_Sounds.QueuePlaySound (fTime, _assetMap_WildLotus.sample_WildLotus_StackHit);
				}
			}
				
			if (!bIsLastReel) 
			{
				_sprite_Sounds.QueuePlaySound (fTime, _assetMap_WildLotus.sample_Set3_BG_ReelStop1_4);
				reelSet_Current.StopReel (iReelID + 1, 0);
			}
			else
			{
				_sprite_Sounds.QueuePlaySound (fTime, _assetMap_WildLotus.sample_Set3_BG_ReelStop5);
			}

		}

		/// <summary>
		/// Base-game bonus anticipation: a bonus on reel 0 sets _bLandedBonusOnFirstReel, and only
		/// then can a bonus on reel 2 play the trigger sound, set _bLandedBonusOnMiddleReel and
		/// request StopReel(4, 1500).
		/// </summary>
		public override void OnBounceFinished (int iReelSetID, int iReelID)
		{
			base.OnBounceFinished (iReelSetID, iReelID);

			float fCurrentTimeMS = PhantomUtil.PhantomGetTimeMS ();

			//Only do the first bonus stuff on base game
			int i;
			HydraSymbol reelSetSym;
			HydraReelSet reelSet_Current = GetReelSet (iReelSetID);

			//Do this for base game only
			if (!IsDoingFreeSpins) 
			{
				if (iReelID == 0) 
				{
					// Rows 1 to 4 are scanned and only the first bonus found on the reel is
					// animated.
					for (i = 1; i <= 4; i++) 
					{
						reelSetSym = reelSet_Current.GetHydraSymbolImage (iReelID, i);

						if (reelSetSym.GetIndex () == (int)WildLotusSymbols.INDEX_BONUS) 
						{
							reelSetSym.GetAECompSymbolAnimations () [0].QueueStartAnimation (fCurrentTimeMS);
							_bLandedBonusOnFirstReel = true;
							_iBonusAnimationIndex += 1;
							break;
						}
					}
				}
				else if (iReelID == 2 && _bLandedBonusOnFirstReel) 
				{
					for (i = 1; i <= 4; i++) 
					{
						reelSetSym = reelSet_Current.GetHydraSymbolImage (iReelID, i);

						if (reelSetSym.GetIndex () == (int)WildLotusSymbols.INDEX_BONUS) 
						{
							_sprite_Sounds.QueuePlaySound (fCurrentTimeMS, _assetMap_WildLotus.sample_WildLotus_FG_Trigger_Ant2);
							reelSetSym.GetAECompSymbolAnimations () [0].QueueStartAnimation (fCurrentTimeMS);
							_bLandedBonusOnMiddleReel = true;
							_iBonusAnimationIndex += 1;
							reelSet_Current.StopReel (4, 1500); 
							break;
						}
					}
				}
			}
		}

		/// <summary>
		/// Called for each winning line shown. It first undoes the previous line's effects by
		/// unhiding symbols and hiding royal sprites, then plays the animations for the current
		/// line.
		/// </summary>
		protected override void HandleShowWinningLine (SlotEvent e)
		{
			base.HandleShowWinningLine (e);
			float fCurTimeMS = PhantomUtil.PhantomGetTimeMS ();
			int countIndex = 0;

			for (countIndex = 0; countIndex < _symbols_HiddenRoyalSymbols.Count; countIndex++)
			{
				_symbols_HiddenRoyalSymbols [countIndex].SetVisibility (true);
			}

			for (countIndex = 0; countIndex < _symbols_HiddenSymbols.Count; countIndex++)
			{
				_symbols_HiddenSymbols [countIndex].SetVisibility (true);
			}

			_symbols_HiddenRoyalSymbols.Clear ();
			_symbols_HiddenSymbols.Clear ();

			for (countIndex = 0; countIndex < _sprites_RoyalAnimationSprites.Length; countIndex++) 
			{
				_sprites_RoyalAnimationSprites [countIndex].SetFadeLevel (0);
			}

			SlotEventShowWinningLine _ele = e as SlotEventShowWinningLine;
			WinningLineInfo _pWinningLineInfo = _ele.winningLines.At (_ele.currentShowingIndex);
			PhantomArrayList<HydraSymbol> symbposns = _pWinningLineInfo.GetSymbolsInPayline();
			HydraReelSet reelSet_Current = GetReelSet(GetAppropriateReelSetID());

			if (_pWinningLineInfo.winningLineType == WinningLineTypes.NORMAL_PAYLINE) 
			{
				//Always have to play this animation for all wins
				for (countIndex = 0; countIndex < _pWinningLineInfo.winningSymbolCount; countIndex++) 
				{
					// countIndex is the symbol's position in the line and picks the sprite slot;
					// the checks below also compare it with reel numbers, treating it as the reel
					// index.
					Play1DPayAnimations (fCurTimeMS, _sprites_PayBoxes, symbposns.At (countIndex).GetMidPosition (), reelSet_Current, countIndex, true);

					//We handle winning animation for royal scale and disappear
					if (symbposns.At (countIndex).GetIndex () >= (int)WildLotusSymbols.INDEX_ROYAL_START && symbposns.At (countIndex).GetIndex () <= (int)WildLotusSymbols.INDEX_ROYAL_END) 
					{
						//Hide it
						symbposns.At (countIndex).SetVisibility (false);
						// Kept so the next line or ClearAllRoyalSymbolAnimations can show it
						// again; continue skips the per-symbol checks below for royal symbols.
						_symbols_HiddenRoyalSymbols.Add (symbposns.At (countIndex));
						ScaleWinningRoyalSymbol (symbposns.At (countIndex), countIndex);
						continue;	
					}

					if (symbposns.At (countIndex).GetIndex () == (int)WildLotusSymbols.INDEX_FARMER) 
					{
						// Symbol A uses the default fade-out and stays visible underneath its
						// animation, unlike B–E.
						Play1DPayAnimations (fCurTimeMS, _sprites_Symbol_A_Animations, symbposns.At (countIndex).GetMidPosition (), reelSet_Current, countIndex);	
					}

					if (symbposns.At (countIndex).GetIndex () == (int)WildLotusSymbols.INDEX_POTION) 
					{
						// B–E pass false, so no fade-out is queued and the sprite stays at fade 1
						// over the hidden symbol until ClearWinningLines runs Stop1DAnimations.
						Play1DPayAnimations (fCurTimeMS, _sprites_Symbol_B_Animations, symbposns.At (countIndex).GetMidPosition (), reelSet_Current, countIndex, false);	
						symbposns.At (countIndex).SetVisibility (false);
						_symbols_HiddenSymbols.Add (symbposns.At (countIndex));	
					}

					if (symbposns.At (countIndex).GetIndex () == (int)WildLotusSymbols.INDEX_SCROLL) 
					{
						Play1DPayAnimations (fCurTimeMS, _sprites_Symbol_C_Animations, symbposns.At (countIndex).GetMidPosition (), reelSet_Current, countIndex, false);	
						symbposns.At (countIndex).SetVisibility (false);
						_symbols_HiddenSymbols.Add (symbposns.At (countIndex));	
					}

					if (symbposns.At (countIndex).GetIndex () == (int)WildLotusSymbols.INDEX_FAIRY) 
					{
						Play1DPayAnimations (fCurTimeMS, _sprites_Symbol_D_Animations, symbposns.At (countIndex).GetMidPosition (), reelSet_Current, countIndex, false);	
						symbposns.At (countIndex).SetVisibility (false);
						_symbols_HiddenSymbols.Add (symbposns.At (countIndex));	
					}

					if (symbposns.At (countIndex).GetIndex () == (int)WildLotusSymbols.INDEX_ARTIFACT) 
					{
						Play1DPayAnimations (fCurTimeMS, _sprites_Symbol_E_Animations, symbposns.At (countIndex).GetMidPosition (), reelSet_Current, countIndex, false);	
						symbposns.At (countIndex).SetVisibility (false);
						_symbols_HiddenSymbols.Add (symbposns.At (countIndex));	
					}

					if (symbposns.At (countIndex).GetIndex () == (int)WildLotusSymbols.INDEX_WILD) 
					{
						//Base game with no multipler
						if (!IsDoingFreeSpins && !_bIsMultipliedBoard) 
						{
							Play1DPayAnimations (fCurTimeMS, _sprites_Symbol_Wild_Animations, symbposns.At (countIndex).GetMidPosition (), reelSet_Current, countIndex, true);	
						} 

						//Base game with multiplier
						else if (!IsDoingFreeSpins && _bIsMultipliedBoard) 
						{
							// On a multiplied base-game board the wild at the centre position uses
							// feature pay sprite 1, the centre-reel slot; wilds elsewhere use the
							// plain wild animation.
							if (countIndex == CVDefines._mnReelIndex_3) 
							{
								Play1DPayAnimations (fCurTimeMS, _sprites_FeatureWildPayAnimations, symbposns.At (countIndex).GetMidPosition (), reelSet_Current, 1, true);
							}
							else
							{
								Play1DPayAnimations (fCurTimeMS, _sprites_Symbol_Wild_Animations, symbposns.At (countIndex).GetMidPosition (), reelSet_Current, countIndex, true);	
							}
						}
						//Free game with multipler
						else if (IsDoingFreeSpins && _bIsMultipliedBoard)
						{
							// Free games use pay sprite reel − 1 only where a feature wild landed;
							// in free spins without a multiplied board none of these branches
							// applies and the wild gets only its pay box.
							if (countIndex >= 1 && countIndex <= 3 && _bFGActiveWildFeatureLocations [countIndex - 1]) 
							{
								Play1DPayAnimations (fCurTimeMS, _sprites_FeatureWildPayAnimations, symbposns.At (countIndex).GetMidPosition (), reelSet_Current, countIndex - 1, true);
							}
						}
					}
				}
			} 
			else 
			{
				// Specific-symbol and bonus wins animate the bonus symbols only in the base game.
				if (!IsDoingFreeSpins) 
				{
					if (_pWinningLineInfo.winningLineType == WinningLineTypes.SPECIFIC_SYMBOLS || _pWinningLineInfo.winningLineType == WinningLineTypes.BONUS) 
					{
						PlayOrStopAllBonusSymbolAnimations ();
					}
				}
			}
		}			

		/// <summary>
		/// Decides once per spin whether to play precog and stores the result in _bIsDoingPrecog,
		/// which DoSkillStop reads to block skill stops in the base game.
		/// </summary>
		public override void SetupPostSpinVariables ()
		{
			base.SetupPostSpinVariables ();
			HydraReelSet reelSet_Current = GetReelSet (GetAppropriateReelSetID ());
			float fCurTimeMS = PhantomUtil.PhantomGetTimeMS ();

			if (WillPlayPrecog (reelSet_Current)) 
			{
				//We do free game things in here
				_bIsDoingPrecog = true;

				if (IsDoingFreeSpins) 
				{
					_sprite_FreeGameFeatureOveralyAnticipationParticle.StartAnimation ();
					int reelIndex = 0;
					float particleDelay = 0f;

					// Each full-wild reel among 1–3 gets its anticipation particle and tracer
					// sound, the first 2000 ms from now and each next one 500 ms later: with reels
					// 1 and 3 wild they start at +2000 and +2500.
					for (reelIndex = 1; reelIndex <= 3; reelIndex++) 
					{
						if (IsFeatureWildReel (reelSet_Current, reelIndex)) 
						{
							_sprites_FreeGameReelAnticipationParticles [reelIndex - 1].QueueStartAnimation (fCurTimeMS + particleDelay + 2000);
							_sprite_Sounds.QueuePlaySound (fCurTimeMS + particleDelay + 2000, _assetMap_WildLotus.sample_WildLotus_FGTracer);
							particleDelay += 500f;
						}
					}
				}

				PlayPrecog ();
			}

			// The cheat flag forces precog whatever WillPlayPrecog returned and is cleared so it
			// lasts one spin; if both apply, PlayPrecog is called twice.
			if (_bPlayPrecog) 
			{
				PlayPrecog ();
				_bPlayPrecog = false;
			}
		}

		/// <summary>
		/// Base game: a free-spins board or a full-wild centre reel triggers precog 70% of the
		/// time, since Random.Range(0, 10) on ints yields 0–9 and 0–6 pass. Free games: any
		/// full-wild reel among 1–3 triggers it every time. Within this class it is called only
		/// from SetupPostSpinVariables.
		/// </summary>
		public bool WillPlayPrecog(HydraReelSet reelSet_Current)
		{
			if (!IsDoingFreeSpins) 
			{
				if (IsFreeSpinsBoard (reelSet_Current) || IsFeatureWildReel(reelSet_Current, 2)) 
				{
					int chanceValue = UnityEngine.Random.Range (0, 10);
					return chanceValue < 7;
				}
			} 
			else 
			{
				if (IsFeatureWildReel (reelSet_Current, 1) || IsFeatureWildReel (reelSet_Current, 2) || IsFeatureWildReel (reelSet_Current, 3)) 
				{
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Clears per-spin feature state before the next spin: the multiplied-board flag, bonus
		/// anticipation flags, precog, bonus symbol animations and the free-game multipliers back
		/// to 1.
		/// </summary>
		protected override void ResetSpinBasedVariables ()
		{
			base.ResetSpinBasedVariables ();
			int i = 0;
			_bIsMultipliedBoard = false;
			_bLandedBonusOnFirstReel = false;
			_bLandedBonusOnMiddleReel = false;
			_iBonusAnimationIndex = 0;
			_bIsDoingPrecog = false;
			PlayOrStopAllBonusSymbolAnimations (true);

			//Regenerate wild multipliers
			for (i = 0; i < 3; i++) 
			{
				_iFGFeatureWildMultipliers [i] = 1;
				_bFGActiveWildFeatureLocations [i] = false;
			}

			// The base game only uses intro column 1, so only those four sprites are hidden; free
			// games hide all twelve.
			if (!IsDoingFreeSpins) 
			{
				for (i = 0; i < 4; i++) 
				{
					_sprites_FeatureWildIntroAnimations [1] [i].SetFadeLevel (0f);
				}
			} 
			else 
			{
				for (i = 0; i < _sprites_FeatureWildIntroAnimations.Length; i++) 
				{
					for (int j = 0; j < _sprites_FeatureWildIntroAnimations [i].Length; j++) 
					{
						_sprites_FeatureWildIntroAnimations [i] [j].SetFadeLevel (0f);
					}
				}
			}

			//Reset is five of a kind
			(pSlotCelebrationManager as WildLotusSlotCelebrations).SetFiveOfAKindShownFlag (false);
		}

		/// <summary>
		/// Plays one slot of a per-position sprite array over a symbol: slot iLineDepth moves to
		/// the symbol's centre, starts now and stops 1500 ms later. Sprites with an AE comp are set
		/// to fade 1 and, when bSetFadeOut is true, fade to 0 at the 1500 ms mark; texture-only
		/// sprites keep their current fade.
		/// </summary>
		private void Play1DPayAnimations(float fTime, PhantomSprite[] sprites_pSprites, PhantomPoint point_SymbolMidPosition, HydraReelSet reelSet_pSet, int iLineDepth, bool bSetFadeOut = true)
		{
			if (sprites_pSprites[iLineDepth].GetAEComp () != null) 
			{
				sprites_pSprites[iLineDepth].SetFadeLevel (1f);

				if (bSetFadeOut) 
				{
					sprites_pSprites[iLineDepth].QueueFade (fTime + 1500f, 1f, 0f, 0f);
				}
			}

			sprites_pSprites[iLineDepth].SetMidPosition (point_SymbolMidPosition);

			sprites_pSprites[iLineDepth].QueueStartAnimation (fTime);
			sprites_pSprites[iLineDepth].QueueStopAnimation (fTime + 1500f);
		}

		/// <summary>
		/// Starts or stops the first bonus symbol found on reels 0, 2 and 4 of reel set 0, scanning
		/// rows 1 to MAX_ROWS and breaking after the first match on each reel.
		/// </summary>
		private void PlayOrStopAllBonusSymbolAnimations(bool bShouldStop = false)
		{
			int i, j;
			HydraSymbol currentReelSetSymbol;
			HydraReelSet reelSet_Current = GetReelSet (0);

			//Turn off for reels 1, 3, and 5
			for (i = 0; i < HNumberConstants.MAX_REELS; i += 2) 
			{
				for (j = 1; j <= HNumberConstants.MAX_ROWS; j++) 
				{
					if (reelSet_Current.GetSymbolImageIndex (i, j) == (int)WildLotusSymbols.INDEX_BONUS) 
					{
						currentReelSetSymbol = reelSet_Current.GetHydraSymbolImage (i, j);

						if (!bShouldStop) 
						{
							currentReelSetSymbol.StartAnimation (WinningLineTypes.NORMAL_PAYLINE, false);
						}
						else
						{
							currentReelSetSymbol.StopAnimation ();
						}

						break;
					}
				}
			}
		}

		/// <summary>
		/// The free reel set during free spins, the base set otherwise; lookups of the current set
		/// in this class go through it.
		/// </summary>
		protected int GetAppropriateReelSetID()
		{
			if (IsDoingFreeSpins) 
			{
				return WildLotusGameReelSetIDs.FREE;
			}

			return WildLotusGameReelSetIDs.BASE;
		}

		/// <summary>
		/// Shows the royal sprite for position iIndex over the hidden symbol and pulses it: scale 1
		/// to 1.2 over 800 ms, then back to 1 over 400 ms starting at +800, 1200 ms in total.
		/// </summary>
		private void ScaleWinningRoyalSymbol(HydraSymbol symbol_WinningSymbol, int iIndex)
		{
			float fCurTimeMS = PhantomUtil.PhantomGetTimeMS();

			_sprites_RoyalAnimationSprites [iIndex].SetPhantomTexture (GetRoyalSymbolTexture (symbol_WinningSymbol));
			_sprites_RoyalAnimationSprites [iIndex].SetMidPosition (symbol_WinningSymbol.GetMidPosition ());
			_sprites_RoyalAnimationSprites [iIndex].SetFadeLevel (1f);

			_sprites_RoyalAnimationSprites [iIndex].QueueScale (fCurTimeMS, 1f, 1.2f, 800f);
			_sprites_RoyalAnimationSprites [iIndex].QueueScale (fCurTimeMS+800f, 1.2f, 1f, 400f);
		}

		/// <summary>
		/// Symbol IDs 6–10 map to textures F–J and any other ID falls to K; each texture array
		/// holds base-game art at index 0 and free-game art at index 1.
		/// </summary>
		private PhantomTexture GetRoyalSymbolTexture(HydraSymbol symbol_WinningSymbol)
		{
			int symbolID = symbol_WinningSymbol.GetIndex ();
			int freeGameIndex = IsDoingFreeSpins ? 1 : 0;

			switch (symbolID) 
			{
			case 6:
				return _assetMap_WildLotus.textures_SymbolF [freeGameIndex];
			case 7:
				return _assetMap_WildLotus.textures_SymbolG [freeGameIndex];
			case 8:
				return _assetMap_WildLotus.textures_SymbolH [freeGameIndex];
			case 9:
				return _assetMap_WildLotus.textures_SymbolI [freeGameIndex];
			case 10:
				return _assetMap_WildLotus.textures_SymbolJ [freeGameIndex];
			default:
				return _assetMap_WildLotus.textures_SymbolK [freeGameIndex];
			}
		}

		/// <summary>
		/// Undoes ScaleWinningRoyalSymbol: clears queued scale actions, resets scale and fade, and
		/// makes the hidden royal symbols visible again.
		/// </summary>
		private void ClearAllRoyalSymbolAnimations()
		{
			int countIndex = 0;

			for (countIndex = 0; countIndex < _sprites_RoyalAnimationSprites.Length; countIndex++) 
			{
				_sprites_RoyalAnimationSprites [countIndex].ClearActionsQueue ();
				_sprites_RoyalAnimationSprites [countIndex].SetScale (1);
				_sprites_RoyalAnimationSprites [countIndex].SetFadeLevel (0f);
			}

			if (_symbols_HiddenRoyalSymbols.Count > 0) 
			{
				for (countIndex = 0; countIndex < _symbols_HiddenRoyalSymbols.Count; countIndex++)
				{
					_symbols_HiddenRoyalSymbols [countIndex].SetVisibility (true);
				}
			}
				
			_symbols_HiddenRoyalSymbols.Clear ();
		}

		/// <summary>
		/// Makes the symbols hidden under the B–E animations visible again and empties the list.
		/// </summary>
		private void ClearHiddenSymbolList()
		{
			if (_symbols_HiddenSymbols.Count > 0) 
			{
				for (int i = 0; i < _symbols_HiddenSymbols.Count; i++) 
				{
					_symbols_HiddenSymbols [i].SetVisibility (true);
				}
			}
			_symbols_HiddenSymbols.Clear ();
		}

		/// <summary>
		/// The queue is cleared first so a pending start or fade from Play1DPayAnimations cannot
		/// show the sprite again after it is hidden.
		/// </summary>
		private void Stop1DAnimations(PhantomSprite[] sprites_SymbolAnimations)
		{
			for (int i = 0; i < sprites_SymbolAnimations.Length; i++) 
			{
				sprites_SymbolAnimations[i].ClearActionsQueue ();
				sprites_SymbolAnimations[i].StopAnimation ();
				sprites_SymbolAnimations[i].SetFadeLevel (0f);
			}
		}

		/// <summary>
		/// Resets every per-line effect of HandleShowWinningLine: royal sprites, hidden symbols,
		/// all per-position animations, pay boxes and bonus symbol animations.
		/// </summary>
		public override void ClearWinningLines ()
		{
			base.ClearWinningLines ();

			//Clear royal sprite animations
			ClearAllRoyalSymbolAnimations ();
			ClearHiddenSymbolList ();
			Stop1DAnimations (_sprites_FeatureWildPayAnimations);
			Stop1DAnimations (_sprites_Symbol_A_Animations);
			Stop1DAnimations (_sprites_Symbol_B_Animations);
			Stop1DAnimations (_sprites_Symbol_C_Animations);
			Stop1DAnimations (_sprites_Symbol_D_Animations);
			Stop1DAnimations (_sprites_Symbol_E_Animations);
			Stop1DAnimations (_sprites_Symbol_Wild_Animations);
			Stop1DAnimations (_sprites_PayBoxes); 
			PlayOrStopAllBonusSymbolAnimations (true);
		}			

		public override void DoSkillStop ()
		{			
			// Skill stop is ignored entirely in the base game while precog runs, so the precog
			// wait cannot be cut short; in free games it goes through.
			if (!IsDoingFreeSpins && _bIsDoingPrecog)
				return;
			
			base.DoSkillStop ();

			float fCurTimeMS = PhantomUtil.PhantomGetTimeMS ();

			// Only when m_bDoingSkillStop is set after the base call are the precog, trigger sound
			// and free-game anticipation effects torn down.
			if (m_bDoingSkillStop) 
			{
				CancelPrecog ();

				if (_bLandedBonusOnMiddleReel) 
				{
					_sprite_Sounds.QueueStopSound (fCurTimeMS, _assetMap_WildLotus.sample_WildLotus_FG_Trigger_Ant2);
				}

				if (IsDoingFreeSpins) 
				{
					_sprite_FreeGameFeatureOveralyAnticipationParticle.ClearActionsQueue ();
					_sprite_FreeGameFeatureOveralyAnticipationParticle.KillParticles ();

					for (int i = 0; i < 3; i++) 
					{
						_sprites_FreeGameReelAnticipationParticles [i].ClearActionsQueue ();
						_sprites_FreeGameReelAnticipationParticles [i].KillParticles ();
						_sprite_Sounds.QueueStopSound (fCurTimeMS, _assetMap_WildLotus.sample_WildLotus_FGTracer);
					}
				}
			}
		}
			
		/// <summary>
		/// Asks the reel named by CVDefines._mnReelIndex_1 to stop after 4000 ms and matches the
		/// visuals to it: the backdrop fades to 0.35 over 500 ms, holds, then fades back to 0 from
		/// +4000 over 500 ms while the precog particles and sound play.
		/// </summary>
		private void PlayPrecog()
		{
			float fCurTimeMS = PhantomUtil.PhantomGetTimeMS ();
			HydraReelSet baseReel_Set = GetReelSet (GetAppropriateReelSetID ());

			baseReel_Set.StopReel (CVDefines._mnReelIndex_1, 4000);

			_sprite_Precog.QueueStartAnimation(fCurTimeMS);
			_sprite_PrecogBackDrop.QueueFade (fCurTimeMS, 0f, 0.35f, 500f);
			_sprite_PrecogBackDrop.QueueFade (fCurTimeMS + 4000f, 0.35f, 0, 500f);
			_sprite_Sounds.QueuePlaySound (fCurTimeMS, _assetMap_WildLotus.sample_WildLotus_PreCog);
		}

		/// <summary>
		/// Kills the precog particles, fades the backdrop from its current level to 0 over 500 ms
		/// and stops the precog sound; DoSkillStop uses it.
		/// </summary>
		private void CancelPrecog()
		{
			float fCurTimeMS = PhantomUtil.PhantomGetTimeMS ();

			_sprite_Precog.ClearActionsQueue ();
			_sprite_Precog.KillParticles ();

			_sprite_PrecogBackDrop.ClearActionsQueue ();
			_sprite_PrecogBackDrop.QueueFadeFromCurrent (fCurTimeMS, 0f, 500f);
			_sprite_Sounds.QueueStopSound (fCurTimeMS, _assetMap_WildLotus.sample_WildLotus_PreCog);
		}

		/// <summary>
		/// iReelID must be 0–4, the length of _iReelRectCoordIDs.
		/// </summary>
		private PhantomRect GetRectForReel(int iReelID)
		{
			return _assetMap_WildLotus.Coords.GetRect (_iReelRectCoordIDs [iReelID]);
		}

		protected override float GetTransitionOutOfFreeSpinModeDuration ()
		{
			// Zero-length base transition and fade out of free spins; the visible outro comes from
			// the TRANSITION_OUTRO bonus tasks queued in this class.
			return 0;
		}

		protected override float GetTransitionOutOfFreeSpinsFadeDuration ()
		{
			return 0;
		}

		/// <summary>
		/// Queues bonus tasks before the spin pays. Base game: a full-wild centre reel queues the
		/// feature wild, and only otherwise does a free-spins board queue intro enter, free spins
		/// and outro exit in that order; a five-of-a-kind board adds its banner on its own. Free
		/// games: any full-wild reel among 1–3 queues the feature wild.
		/// </summary>
		protected override void AddPrePayBonusRoundsToQueue (PhantomArrayList<BonusInformation> theQueue)
		{
			base.AddPrePayBonusRoundsToQueue (theQueue);

			HydraReelSet reelSet_Current = GetReelSet(GetAppropriateReelSetID());
			float fCurTimeMS = PhantomUtil.PhantomGetTimeMS();

			if (!IsDoingFreeSpins) 
			{
				if (IsFeatureWildReel(reelSet_Current, 2)) 
				{
					AddFeatureWildToQueue (theQueue);
				}
				else if (IsFreeSpinsBoard (reelSet_Current)) 
				{
					// The base info text fades out over 1000 ms as the free-game intro music
					// starts.
					_sprite_BaseGameInfoText.QueueFade (fCurTimeMS, 1f, 0f, 1000f);
					_sprite_Sounds.QueuePlaySound (fCurTimeMS, _assetMap_WildLotus.sample_WildLotus_FGMusicIntro_01);
					AddTransitionInEnterBonus (theQueue);
					AddFreeSpinsBonusToQueue (theQueue);
					AddTransitionOutExitBonus (theQueue);
				}

				if (IsFiveOfAKindBoard ()) 
				{
					AddFiveOfAKindBonusToQueue (theQueue);
				}
			}
			else 
			{
				if (IsFeatureWildReel (reelSet_Current, 1) || IsFeatureWildReel (reelSet_Current, 2) || IsFeatureWildReel (reelSet_Current, 3)) 
				{
					AddFeatureWildToQueue (theQueue);
				}
			}
		}

		protected override void AddPostPayBonusRoundsToQueue (PhantomArrayList<BonusInformation> theQueue)
		{
			base.AddPostPayBonusRoundsToQueue (theQueue);

			// When the free-spin count reaches 0, the tally (outro enter) is queued after pays;
			// the outro exit was already queued behind the free spins when they were triggered.
			if (IsDoingFreeSpins && m_iNumberOfFreeSpins == 0) 
			{
				AddTransitionOutEnterBonus (theQueue);
			}
		}
			
		public override void InitBonus ()
		{
			// Starts the bonus named by GetCurrentBonusID; FREE_GAME and any other ID fall through
			// to the base class.
			switch (GetCurrentBonusID ()) 
			{
			case (int)WildLotusSlotBonusType.FIVEOAK:
				InitFiveOfAKindBonus ();
				break;
			case (int)WildLotusSlotBonusType.FEATURE_WILD:
				InitFeatureWildBonus ();
				break;
			case (int)WildLotusSlotBonusType.TRANSITION_INTRO_ENTER:
				InitTransIntroEnterBonus ();
				break;
			case (int)WildLotusSlotBonusType.TRANSITION_INTRO_EXIT:
				InitTransIntroExitBonus ();
				break;
			case (int)WildLotusSlotBonusType.TRANSITION_OUTRO_ENTER:
				InitTransOutroEnterBonus ();
				break;
			case (int)WildLotusSlotBonusType.TRANSITION_OUTRO_EXIT:
				InitTransOutroExitBonus ();
				break;
			default:
				base.InitBonus ();
				break;
			}
		}
			
		public override void UpdateBonus ()
		{
			// Polls the running bonus each frame with the same ID mapping as InitBonus, so the two
			// switches must stay in step.
			switch (GetCurrentBonusID ()) 
			{
			case (int)WildLotusSlotBonusType.FIVEOAK:
				UpdateFiveOfAKindBonus ();
				break;
			case (int)WildLotusSlotBonusType.FEATURE_WILD:
				UpdateFeatureWildBonus ();
				break;
			case (int)WildLotusSlotBonusType.TRANSITION_INTRO_ENTER:
				UpdateBonusIntroEnterBonus ();
				break;
			case (int)WildLotusSlotBonusType.TRANSITION_INTRO_EXIT:
				UpdateBonusIntroExitBonus ();
				break;
			case (int)WildLotusSlotBonusType.TRANSITION_OUTRO_ENTER:
				UpdateBonusOutroEnterBonus ();
				break;
			case (int)WildLotusSlotBonusType.TRANSITION_OUTRO_EXIT:
				UpdateBonusOutroExitBonus ();
				break;
			default:
				base.UpdateBonus ();
				break;
			}
		}
			
		private void AddFiveOfAKindBonusToQueue(PhantomArrayList<BonusInformation> theQueue)
		{
			// Five-of-a-kind banner task, shown at once with no triggered or transition time.
			BonusInformation fiveAKindInfo = new BonusInformation ();
			fiveAKindInfo.eTaskType = BonusRoundTasks.BONUS;
			fiveAKindInfo.iUniqueID = (int)WildLotusSlotBonusType.FIVEOAK;
			fiveAKindInfo.fTimeToShowTriggered = 0f;
			fiveAKindInfo.fTimeToTransitionOutOf = 0f;
			fiveAKindInfo.line.winningLineType = WinningLineTypes.BONUS;
			AddBonusToQueue (fiveAKindInfo, theQueue);
		}

		private void AddFeatureWildToQueue(PhantomArrayList<BonusInformation> theQueue)
		{
			// Feature wild task; unlike the five-of-a-kind task it does not set
			// line.winningLineType.
			BonusInformation fiveAKindInfo = new BonusInformation ();
			fiveAKindInfo.eTaskType = BonusRoundTasks.BONUS;
			fiveAKindInfo.iUniqueID = (int)WildLotusSlotBonusType.FEATURE_WILD;
			fiveAKindInfo.fTimeToShowTriggered = 0f;
			fiveAKindInfo.fTimeToTransitionOutOf = 0f;
			AddBonusToQueue (fiveAKindInfo, theQueue);
		}

		private void AddTransitionInEnterBonus(PhantomArrayList<BonusInformation> theQueue)
		{
			BonusInformation transitionInfo = new BonusInformation ();
			transitionInfo.bNeedsToShowPaylineInfo = false;
			transitionInfo.eTaskType = BonusRoundTasks.BONUS;
			transitionInfo.iUniqueID = (int)WildLotusSlotBonusType.TRANSITION_INTRO_ENTER;
			// The triggered state shows for 3000 ms unless insta-spins are on.
			transitionInfo.fTimeToShowTriggered = bInstaSpinsEnabled ? 0 : 3000;
			transitionInfo.fTimeToTransitionOutOf = 0f;
			transitionInfo.line.winningLineType = WinningLineTypes.BONUS;
			// Attaches a synthetic line covering the whole board so the trigger has a line to
			// show.
			SetWinningLinesForBonus (transitionInfo, GetReelSet (GetAppropriateReelSetID ()));
			AddBonusToQueue (transitionInfo, theQueue);
		}

		private void AddTransitionInExitBonus(PhantomArrayList<BonusInformation> theQueue)
		{
			BonusInformation transitionInfo = new BonusInformation ();
			transitionInfo.bNeedsToShowPaylineInfo = false;
			transitionInfo.eTaskType = BonusRoundTasks.BONUS;
			transitionInfo.iUniqueID = (int)WildLotusSlotBonusType.TRANSITION_INTRO_EXIT;
			transitionInfo.fTimeToShowTriggered = 0f;
			transitionInfo.fTimeToTransitionOutOf = 0f;
			transitionInfo.line.winningLineType = WinningLineTypes.BONUS;
			AddBonusToQueue (transitionInfo, theQueue);
		}

		//Tally Up for Feature Game Time
		private void AddTransitionOutEnterBonus(PhantomArrayList<BonusInformation> theQueue)
		{
			BonusInformation transitionInfo = new BonusInformation ();
			transitionInfo.bNeedsToShowPaylineInfo = false;
			transitionInfo.eTaskType = BonusRoundTasks.BONUS;
			transitionInfo.iUniqueID = (int)WildLotusSlotBonusType.TRANSITION_OUTRO_ENTER;
			transitionInfo.fTimeToShowTriggered = 0f;
			transitionInfo.fTimeToTransitionOutOf = 0f;
			AddBonusToQueue (transitionInfo, theQueue);
		}

		//Tally Outro
		private void AddTransitionOutExitBonus(PhantomArrayList<BonusInformation> theQueue)
		{
			BonusInformation transitionInfo = new BonusInformation ();
			transitionInfo.bNeedsToShowPaylineInfo = false;
			transitionInfo.eTaskType = BonusRoundTasks.BONUS;
			transitionInfo.iUniqueID = (int)WildLotusSlotBonusType.TRANSITION_OUTRO_EXIT;
			transitionInfo.fTimeToShowTriggered = 0f;
			transitionInfo.fTimeToTransitionOutOf = 0f;
			AddBonusToQueue (transitionInfo, theQueue);
		}

		//Free games intro quick
		private void AddFreeSpinsBonusToQueue(PhantomArrayList<BonusInformation> theQueue)
		{
			// Ten free spins, with the intro exit transition placed in this task's own payout
			// queue rather than the main queue, and the whole board set as its winning line.
			BonusInformation freeGamesInfo = new BonusInformation ();
			freeGamesInfo.bNeedsToShowPaylineInfo = true;
			freeGamesInfo.bNeedToShowTriggeredText = true;
			freeGamesInfo.eTaskType = BonusRoundTasks.FREE_SPINS;
			freeGamesInfo.iUniqueID = (int)WildLotusSlotBonusType.FREE_GAME;
			freeGamesInfo.fTimeToShowTriggered = 0f;
			freeGamesInfo.fTimeToTransitionOutOf = 0f;
			freeGamesInfo.m_bUsePayoutTaskQueue = true;
			freeGamesInfo.iFreeSpinCount = 10;
			freeGamesInfo.line.winningLineType = WinningLineTypes.BONUS;
			AddTransitionInExitBonus (freeGamesInfo.m_TaskQueue);
			SetWinningLinesForBonus (freeGamesInfo, GetReelSet (GetAppropriateReelSetID ()));
			AddBonusToQueue (freeGamesInfo, theQueue);
		}

		/// <summary>
		/// True only when every row from 1 to MAX_ROWS of the reel shows the wild; the first
		/// non-wild row returns false at once.
		/// </summary>
		private bool IsFeatureWildReel(HydraReelSet reelSet_CurrentSet, int iReelIndex)
		{
			for (int i = 1; i <= HNumberConstants.MAX_ROWS; i++) 
			{
				if (reelSet_CurrentSet.GetHydraSymbolImage (iReelIndex, i).GetIndex () != (int)WildLotusSymbols.INDEX_WILD) 
				{
					return false;
				}
			}

			return true;
		}

		/// <summary>
		/// Counts every bonus symbol on reels 0, 2 and 4, all rows, and returns true as soon as the
		/// count hits 3; one bonus each on reels 0 and 2 gives 2 and returns false.
		/// </summary>
		private bool IsFreeSpinsBoard(HydraReelSet reelSet_CurrentSet)
		{
			int reelIndex, rowIndex;
			int branchMetCounter = 0;

			//Reels 1, 3, 5 (we care about no pay reels only)
			for (reelIndex = 0; reelIndex < HNumberConstants.MAX_REELS; reelIndex += 2) 
			{
				for (rowIndex = 1; rowIndex <= HNumberConstants.MAX_ROWS; rowIndex++) 
				{
					if (reelSet_CurrentSet.GetHydraSymbolImage (reelIndex, rowIndex).GetIndex () == (int)WildLotusSymbols.INDEX_BONUS) 
					{
						branchMetCounter += 1;

						if (branchMetCounter == 3)
							return true;
					}
				}
			}

			return false;
		}

		/// <summary>
		/// Scores the current board with GetDummyPaylines and reports whether any winning line
		/// covers MAX_REELS symbols.
		/// </summary>
		private bool IsFiveOfAKindBoard()
		{
			int countIndex = 0;

			PhantomArrayList<WinningLineInfo> boardpaylines = GetReelSet(GetAppropriateReelSetID()).GetDummyPaylines(GetTotalBetAmount(true), m_iBetPerLine, IsDoingFreeSpins);

			//Get the first paylines that has a length of 5 symbols
			for (countIndex = 0; countIndex < boardpaylines.Size (); countIndex++) 
			{
				if (boardpaylines [countIndex].winningSymbolCount == HNumberConstants.MAX_REELS) 
				{
					return true;
				}
			}

			return false;
		}


		//Init two banners and alternate between them on the same timer.
		private void InitFiveOfAKindBonus()
		{
			// Timeline from now: banner 0 fades in and plays, then is cut to 0 at +2500 as banner
			// 1 fades in and plays; the 3500 ms banner timer ends the bonus, or a click clears it
			// sooner through HandleBonusInput.
			float fCurTimeMS = PhantomUtil.PhantomGetTimeMS ();
			_bIsDoingFiveOAKBonus = true;

			(pSlotCelebrationManager as WildLotusSlotCelebrations).SetFiveOfAKindShownFlag (true);

			_sprites_BannerBonus [WildLotusCelebrationIndices.FIVE_OAK].QueueFadeFromCurrent (fCurTimeMS, 1f, 0f);
			_sprites_BannerBonus [WildLotusCelebrationIndices.FIVE_OAK].QueueStartAnimation (fCurTimeMS);
			_sprites_BannerBonus [WildLotusCelebrationIndices.FIVE_OAK].QueueFade (fCurTimeMS + 2500, 1f, 0f, 0f);

			_sprites_BannerBonus [WildLotusCelebrationIndices.FIVE_OAK + 1].QueueFadeFromCurrent (fCurTimeMS + 2500, 1f, 0f);
			_sprites_BannerBonus [WildLotusCelebrationIndices.FIVE_OAK + 1].QueueStartAnimation (fCurTimeMS + 2500);

			_sprite_Sounds.QueuePlaySound(fCurTimeMS, _assetMap_WildLotus.sample_WildLotus_FiveOfKind);
			_sprite_BannerTimer.QueueDummyAction (fCurTimeMS, 3500f);
		}

		/// <summary>
		/// Stops both banners, clears their queues and the banner timer, hides them and stops the
		/// five-of-a-kind sound.
		/// </summary>
		private void ResetFiveOfAKindBonus()
		{
			_bIsDoingFiveOAKBonus = false;
			_sprite_BannerTimer.ClearActionsQueue (); 

			for (int i = 0; i < _sprites_BannerBonus.Length; i++) 
			{
				_sprites_BannerBonus [i].ClearActionsQueue ();
				_sprites_BannerBonus [i].StopAnimation ();
				_sprites_BannerBonus [i].SetFadeLevel (0f);
			}

			_sprite_Sounds.QueueStopSound(PhantomUtil.PhantomGetTimeMS (), _assetMap_WildLotus.sample_WildLotus_FiveOfKind);
		}

		/// <summary>
		/// Applies the feature wild: marks the board multiplied, gives each wild symbol on the
		/// feature reels a multiplicative payline multiplier, plays the intro sprites over them,
		/// and sets the timer to the intro length plus any stagger.
		/// </summary>
		private void InitFeatureWildBonus()
		{
			//Determine Feature Animation Duration
			float fCurTimeMS = PhantomUtil.PhantomGetTimeMS ();
			float offSetCombus = 0f;
			int reelIndex, rowIndex;

			HydraSymbol offSetSymbol;
			HydraReelSet reelSet_Current = GetReelSet (GetAppropriateReelSetID ());
			_bIsMultipliedBoard = true;
			// All intro sprites are cloned from the same comp data, so one sprite's duration is
			// used for all of them.
			float duration = _sprites_FeatureWildIntroAnimations[1][0].GetAEComp().GetAnimationDuration(-1, -1, -1f);

			if (!IsDoingFreeSpins) 
			{
				// The multiplier must be read before SetFeatWildAttatchLayersBaseGame, which picks
				// textures_Multipliers[multiplier − 1]; a multiplier of 3 shows texture 2.
				_iBGFeatureWildMultiplier = (mathModel as WildLotusMathModel).GetBaseGameWildMultiplier ();

				SetFeatWildAttatchLayersBaseGame();

				for (rowIndex = 0; rowIndex < 4; rowIndex++) 
				{
					_sprites_FeatureWildIntroAnimations [1] [rowIndex].SetMidPosition (reelSet_Current.GetHydraSymbolImage (2, rowIndex + 1).GetMidPosition());
					_sprites_FeatureWildIntroAnimations [1] [rowIndex].QueueFadeFromCurrent (fCurTimeMS, 1f, 0f);
					_sprites_FeatureWildIntroAnimations [1] [rowIndex].QueueStartAnimation (fCurTimeMS);

					// Each centre-reel symbol gets the multiplier, made multiplicative, and is
					// marked dirty.
					offSetSymbol = GetReelSet (GetAppropriateReelSetID ()).GetHydraSymbolImage (2, rowIndex + 1);
					offSetSymbol.SetPaylineMultiplierBehavior (_iBGFeatureWildMultiplier, true);
					offSetSymbol.MultiplierIsMultiplicative ();
					offSetSymbol.SetSymbolAsDirty ();
				}
			}
			else
			{
				for (reelIndex = 1; reelIndex <= 3; reelIndex++) 
				{
					if (IsFeatureWildReel (reelSet_Current, reelIndex)) 
					{
						// Reel r uses slot r − 1 but asks the math model for index r + 1: reel 1
						// requests GetFreeSpinWildMultipliers(2).
						_bFGActiveWildFeatureLocations [reelIndex - 1] = true;
						//Assign proper multiplier
						_iFGFeatureWildMultipliers [reelIndex - 1] = (mathModel as WildLotusMathModel).GetFreeSpinWildMultipliers (reelIndex + 1);
						//Assign proper attatch layers
						SetFeatWildAttachLayersFreeGames (reelIndex - 1, _iFGFeatureWildMultipliers [reelIndex - 1]);

						for (rowIndex = 0; rowIndex < 4; rowIndex++) 
						{
							_sprites_FeatureWildIntroAnimations [reelIndex - 1] [rowIndex].SetMidPosition (reelSet_Current.GetHydraSymbolImage (reelIndex, rowIndex + 1).GetMidPosition());
							_sprites_FeatureWildIntroAnimations [reelIndex - 1] [rowIndex].QueueFadeFromCurrent (fCurTimeMS + offSetCombus, 1f, 0f);
							_sprites_FeatureWildIntroAnimations [reelIndex - 1] [rowIndex].QueueStartAnimation (fCurTimeMS + offSetCombus);

							offSetSymbol = GetReelSet (GetAppropriateReelSetID ()).GetHydraSymbolImage (reelIndex, rowIndex + 1);
							offSetSymbol.SetPaylineMultiplierBehavior (_iFGFeatureWildMultipliers [reelIndex - 1], true);
							offSetSymbol.MultiplierIsMultiplicative ();
							offSetSymbol.SetSymbolAsDirty ();
						}

						// Each further feature reel starts 250 ms later; with all three reels wild
						// they start at +0, +250 and +500, and offSetCombus ends at 750, so the
						// timer runs duration + 750.
						offSetCombus += 250f;
					}
				}
			}

			_sprite_FeatureWildTimer.QueueDummyAction(fCurTimeMS, duration + offSetCombus);
			_sprite_Sounds.QueuePlaySound(fCurTimeMS, _assetMap_WildLotus.sample_WildLotus_StackTransition);
		}

		/// <summary>
		/// Shows press-to-start and the triggered text, which fades in from +500 over 750 ms, with
		/// a looping music track; the 3000 ms timer is a minimum, after which
		/// UpdateBonusIntroEnterBonus waits for a click or insta-spins.
		/// </summary>
		private void InitTransIntroEnterBonus()
		{
			float fCurTimeMS = PhantomUtil.PhantomGetTimeMS ();
			_sprite_FreeGameTriggeredInfoText.QueueFade (fCurTimeMS + 500f, 0f, 1f, 750);
			_sprite_PressToStart.QueueFadeFromCurrent (fCurTimeMS, 1f, 0f);
			_sprite_PressToStart.QueueStartAnimation (fCurTimeMS);
			_sprite_Sounds.QueuePlaySound(fCurTimeMS, _assetMap_WildLotus.sample_WildLotus_FG_GRFMusicLoop_01, true);

			_sprite_BonusIntroEnterTimer.QueueDummyAction (fCurTimeMS, 3000f);
		}

		/// <summary>
		/// Plays the transition-in comp, swaps base for free-game art 1000 ms in, and at the comp's
		/// end hides it, shows the free-game overlay and starts the doors 250 ms later; the timer
		/// of duration + 750 covers that. A 2000 ms comp gives doors at +2250 and a 2750 ms timer.
		/// </summary>
		private void InitTransIntroExitBonus()
		{
			float fCurTimeMS = PhantomUtil.PhantomGetTimeMS ();
			float duration = _sprite_TransitionIn.GetAEComp().GetAnimationDuration(-1, -1, -1f);

			//Transition sequence
			_sprite_TransitionIn.QueueFade (fCurTimeMS, 0f, 1f, 0f);
			_sprite_TransitionIn.QueueStartAnimation (fCurTimeMS);
			ToggleFreeGameAndBaseGameAssets(true, fCurTimeMS, 1000f);
			// The looping music started by InitTransIntroEnterBonus is stopped here as the
			// transition sound starts.
			_sprite_Sounds.QueueStopSound (fCurTimeMS, _assetMap_WildLotus.sample_WildLotus_FG_GRFMusicLoop_01);
			_sprite_Sounds.QueuePlaySound (fCurTimeMS, _assetMap_WildLotus.sample_WildLotus_FGTransitionIn_01);
			_sprite_PressToStart.QueueFadeFromCurrent (fCurTimeMS, 0f, 0f);

			//Wrap doors animations
			_sprite_TransitionIn.QueueFade (fCurTimeMS + duration, 1f, 0f, 0f);
			_sprite_FreeGameReelOverlay.QueueFade (fCurTimeMS + duration, 0f, 1f, 0f);
			_sprite_TransitionDoorsIn.QueueFadeFromCurrent (fCurTimeMS, 1f, 0f);
			_sprite_TransitionDoorsIn.QueueStartAnimation (fCurTimeMS + duration + 250f);
			_sprite_BonusIntroExitTimer.QueueDummyAction (fCurTimeMS, duration + 500f + 250f);
		}

		/// <summary>
		/// Shows the free-game win tally: ends the free set's payline cycle and the free-spin
		/// music, plays the tally comp, sets the total from m_i64FreeSpinWinAmount and fades it in
		/// at +1500 over 500 ms; the timer lasts as long as the outro music asset.
		/// </summary>
		private void InitTransOutroEnterBonus()
		{
			float fCurTimeMS = PhantomUtil.PhantomGetTimeMS ();
			HydraReelSet _baseSet = GetReelSet (WildLotusGameReelSetIDs.FREE);

			_baseSet.EndPaylineCycle (true);
			pSlotCelebrationManager.StopFreeSpinMusic (150f);

			_sprite_Cel_Tally.QueueFadeFromCurrent (fCurTimeMS, 1f, 0f);
			_sprite_Cel_Tally.QueueStartAnimation (fCurTimeMS);

			//Tally Animation 
			_sprite_FGTallyText.SetText(HydraUtil.GetFormattedNumberStringFromPennies(m_i64FreeSpinWinAmount, true, (m_iBetPerLine >= 100), false, 1, true));
			_sprite_FGTallyText.QueueFadeFromCurrent (fCurTimeMS + 1500f, 1f, 500f);
			_sprite_Sounds.QueuePlaySound(fCurTimeMS, _assetMap_WildLotus.sample_WildLotus_FGMusicOutro_01);
			_sprite_BonusOutroEnterTimer.QueueDummyAction (fCurTimeMS, _assetMap_WildLotus.sample_WildLotus_FGMusicOutro_01.GetAssetDuration ()); 
		}

		/// <summary>
		/// Hides the tally after 200 ms, switches back to base-game art at +200, hides every
		/// feature intro sprite, then plays transition-out from +200 and the doors when it ends;
		/// the timer covers transition-out, the doors comp and the 200 ms offset.
		/// </summary>
		private void InitTransOutroExitBonus()
		{
			int i, j;
			float fCurTimeMS = PhantomUtil.PhantomGetTimeMS ();
			float duration = _sprite_TransitionOut.GetAEComp ().GetAnimationDuration (-1, -1, -1f);

			//Fade out tally times
			_sprite_Cel_Tally.QueueFade(fCurTimeMS + 200f, 1f, 0f, 0f);
			_sprite_FGTallyText.QueueFade(fCurTimeMS, 1f, 0f, 200f);

			ToggleFreeGameAndBaseGameAssets (false, fCurTimeMS, 200f);

			for (i = 0; i < _sprites_FeatureWildIntroAnimations.Length; i++) 
			{
				for (j = 0; j < _sprites_FeatureWildIntroAnimations [i].Length; j++) 
				{
					_sprites_FeatureWildIntroAnimations [i] [j].SetFadeLevel (0f);
				}
			}

			//Transition sequence
			_sprite_TransitionOut.QueueFade (fCurTimeMS + 200f, 0f, 1f, 0f);
			_sprite_TransitionOut.QueueStartAnimation (fCurTimeMS + 200f);

			//Wrap doors animations
			_sprite_TransitionOut.QueueFade (fCurTimeMS + duration + 200f, 1f, 0f, 0f);
			_sprite_TransitionDoorsIn.QueueStartAnimation (fCurTimeMS + duration + 200f);
			_sprite_Sounds.QueuePlaySound (fCurTimeMS, _assetMap_WildLotus.sample_WildLotus_FGTransitionOut_01);
			_sprite_BonusOutroExitTimer.QueueDummyAction (fCurTimeMS, duration + _sprite_TransitionDoorsIn.GetAEComp ().GetAnimationDuration (-1, -1, -1f) + 200f); 
		}

		/// <summary>
		/// Swaps base and free-game art in one step at fTime + fDelay, with zero-length fades.
		/// Going to free games also hides the triggered text; going back also hides the free-game
		/// reel overlay that InitTransIntroExitBonus showed.
		/// </summary>
		private void ToggleFreeGameAndBaseGameAssets(bool bSwitchToFreeGames, float fTime, float fDelay)
		{
			if (bSwitchToFreeGames) 
			{
				_sprite_FreeGameTriggeredInfoText.QueueFade (fTime + fDelay, 1f, 0f, 0f);
				_sprite_BaseGameReelOverlay.QueueFade (fTime + fDelay, 1f, 0f, 0f);
				_sprite_BGBackground.QueueFade (fTime + fDelay, 1f, 0f, 0f);
				_sprite_BG_ReelsBkgd.QueueFade (fTime + fDelay, 1f, 0f, 0f);

				_sprite_FreeGameInfoText.QueueFade (fTime + fDelay, 0f, 1f, 0f);
				_sprite_FGBackground.QueueFade (fTime + fDelay, 0f, 1f, 0f);
				_sprite_FG_ReelsBkgd.QueueFade (fTime + fDelay, 0f, 1f, 0f);
			}
			else
			{
				_sprite_BaseGameReelOverlay.QueueFade (fTime + fDelay, 0f, 1f, 0f);
				_sprite_BGBackground.QueueFade (fTime + fDelay, 0f, 1f, 0f);
				_sprite_BG_ReelsBkgd.QueueFade (fTime + fDelay, 0f, 1f, 0f);

				_sprite_FGBackground.QueueFade (fTime + fDelay, 1f, 0f, 0f);
				_sprite_FreeGameInfoText.QueueFade (fTime + fDelay, 1f, 0f, 0f);
				_sprite_FG_ReelsBkgd.QueueFade (fTime + fDelay, 1f, 0f, 0f);
				_sprite_FreeGameReelOverlay.QueueFade (fTime + fDelay, 1f, 0f, 0f);
			}
		}

		/// <summary>
		/// Returns the transition sprites to their hidden start state and rewinds the doors comp to
		/// frame 0, so the next transition plays it from the start.
		/// </summary>
		private void FadeAllTransitionSprites ()
		{
			//Assets after free games, start back from base game state
			_sprite_Cel_Tally.SetFadeLevel (0f);
			_sprite_TransitionDoorsIn.ClearActionsQueue ();
			_sprite_TransitionDoorsIn.StopAnimation ();
			_sprite_TransitionDoorsIn.SetFadeLevel (0f);
			_sprite_TransitionDoorsIn.GetAEComp ().SetStartFrame (0);
			_sprite_TransitionIn.SetFadeLevel (0f);
			_sprite_TransitionOut.SetFadeLevel (0f);
		}

		/// <summary>
		/// Puts the base-game multiplier texture into the four centre-reel intro sprites as clones
		/// and into every pay sprite as the one instance.
		/// </summary>
		private void SetFeatWildAttatchLayersBaseGame()
		{
			int i;
			PhantomSprite newTextBefore = PhantomSpriteFactory.CreateTextureSprite (_assetMap_WildLotus.textures_Multipliers [_iBGFeatureWildMultiplier - 1], _point_WorldMid, 1f);

			for (i = 0; i < 4; i++) 
			{
				_sprites_FeatureWildIntroAnimations [1] [i].GetAEComp().ReplaceLayerWithPhantomSprite (AEComp_WildLotus_Sym_Feat_Intro.MULTIPLIER_BEFORE, newTextBefore.Clone(), false);
				_sprites_FeatureWildIntroAnimations [1] [i].GetAEComp().ReplaceLayerWithPhantomSprite (AEComp_WildLotus_Sym_Feat_Intro.MULTIPLIER_AFTER, newTextBefore.Clone(), false);
			}


			for (i = 0; i < _sprites_FeatureWildPayAnimations.Length; i++) 
			{
				_sprites_FeatureWildPayAnimations [i].GetAEComp().ReplaceLayerWithPhantomSprite (AEComp_WildLotus_Sym_Feat_Pay.MULTIPLIER, newTextBefore, false);
			}
		}

		/// <summary>
		/// Same swap for one free-game reel slot iIndex, using textures_Multipliers[iMultiplier −
		/// 1]; a multiplier of 2 shows texture 1.
		/// </summary>
		private void SetFeatWildAttachLayersFreeGames(int iIndex, int iMultiplier)
		{
			int i;
			PhantomSprite newTextBefore = PhantomSpriteFactory.CreateTextureSprite (_assetMap_WildLotus.textures_Multipliers [iMultiplier - 1], _point_WorldMid, 1f);

			for (i = 0; i < 4; i++) 
			{
				_sprites_FeatureWildIntroAnimations [iIndex] [i].GetAEComp().ReplaceLayerWithPhantomSprite (AEComp_WildLotus_Sym_Feat_Intro.MULTIPLIER_BEFORE, newTextBefore.Clone(), false);
				_sprites_FeatureWildIntroAnimations [iIndex] [i].GetAEComp().ReplaceLayerWithPhantomSprite (AEComp_WildLotus_Sym_Feat_Intro.MULTIPLIER_AFTER, newTextBefore.Clone(), false);
			}

			_sprites_FeatureWildPayAnimations [iIndex].GetAEComp().ReplaceLayerWithPhantomSprite (AEComp_WildLotus_Sym_Feat_Pay.MULTIPLIER, newTextBefore, false);
		}

		/// <summary>
		/// Runs when the feature wild ends: for each free-game slot marked in
		/// _bFGActiveWildFeatureLocations, halts its intro sprites, keeps them shown and sets tile
		/// 59. In the base game no slot is marked, so nothing changes.
		/// </summary>
		private void ForceFeatureWildAnimationsToLastFrame()
		{
			for (int animationIndex = 0; animationIndex < _sprites_FeatureWildIntroAnimations.Length; animationIndex++) 
			{
				for (int animationRows = 0; animationRows < _sprites_FeatureWildIntroAnimations [animationIndex].Length; animationRows++) 
				{
					if (_bFGActiveWildFeatureLocations [animationIndex]) 
					{
						_sprites_FeatureWildIntroAnimations [animationIndex] [animationRows].ClearActionsQueue ();
						_sprites_FeatureWildIntroAnimations [animationIndex] [animationRows].StopAnimation ();
						_sprites_FeatureWildIntroAnimations [animationIndex] [animationRows].SetFadeLevel (1f);
						_sprites_FeatureWildIntroAnimations [animationIndex] [animationRows].SetCurrentTile (59);
					}
				}
			}
		}

		/// <summary>
		/// When the banner timer runs out or a click clears it, the banners are reset and the bonus
		/// queue advances.
		/// </summary>
		private void UpdateFiveOfAKindBonus()
		{
			if (_sprite_BannerTimer.ActionsComplete ()) 
			{
				ResetFiveOfAKindBonus ();
				CheckPayoutStatus ();
			}
		}

		/// <summary>
		/// Clicks shorten bonuses by clearing the timer their Update method polls. The
		/// five-of-a-kind banner also yields to insta-spins; the feature wild yields to a click
		/// only in free games.
		/// </summary>
		public override void HandleBonusInput ()
		{
			base.HandleBonusInput ();

			if (_bIsDoingFiveOAKBonus) 
			{
				if (PhantomUtil.IsMouseButtonUp() || bInstaSpinsEnabled) 
				{
					//This will trigger the subsequent reaction for this timer.
					_sprite_BannerTimer.ClearActionsQueue();
					return;
				}
			}

			if (IsDoingFreeSpins && _bIsMultipliedBoard) 
			{
				if(PhantomUtil.IsMouseButtonUp())
				{
					//End the animations right away.
					_sprite_FeatureWildTimer.ClearActionsQueue();
				}
			}
		}

		/// <summary>
		/// After the intro runs out or a click clears the timer, the free-game intro sprites are
		/// parked and the queue advances.
		/// </summary>
		private void UpdateFeatureWildBonus()
		{
			if (_sprite_FeatureWildTimer.ActionsComplete ()) 
			{
				ForceFeatureWildAnimationsToLastFrame ();
				CheckPayoutStatus ();
			}
		}

		/// <summary>
		/// Needs both the 3000 ms timer done and a click or insta-spins; the click is checked only
		/// after the timer completes.
		/// </summary>
		private void UpdateBonusIntroEnterBonus()
		{
			if (_sprite_BonusIntroEnterTimer.ActionsComplete ()) 
			{
				if (PhantomUtil.IsMouseButtonUp () || bInstaSpinsEnabled) 
				{
					CheckPayoutStatus ();
				}
			}
		}

		/// <summary>
		/// Free-spin music starts only once the transition and doors have finished.
		/// </summary>
		private void UpdateBonusIntroExitBonus()
		{
			if (_sprite_BonusIntroExitTimer.ActionsComplete ()) 
			{
				pSlotCelebrationManager.StartFreeSpinMusic ();
				CheckPayoutStatus ();
			}
		}

		private void UpdateBonusOutroEnterBonus()
		{
			if (_sprite_BonusOutroEnterTimer.ActionsComplete ()) 
			{
				CheckPayoutStatus ();
			}
		}

		/// <summary>
		/// After the doors finish, the base info text fades back in over 500 ms and the transition
		/// sprites reset for the next trigger.
		/// </summary>
		private void UpdateBonusOutroExitBonus()
		{
			if (_sprite_BonusOutroExitTimer.ActionsComplete ()) 
			{
				_sprite_BaseGameInfoText.QueueFade (PhantomUtil.PhantomGetTimeMS (), 0f, 1f, 500f);
				FadeAllTransitionSprites ();
				CheckPayoutStatus ();
			}
		}

		/// <summary>
		/// Builds a synthetic winning line holding every visible symbol of the set and registers it
		/// with the set. With five reels showing four rows each, winningSymbolCount becomes 20.
		/// </summary>
		private void SetWinningLinesForBonus(BonusInformation pBonusInfo, HydraReelSet pSet)
		{
			int reelIndex = 0;
			int rowIndex = 0;
			PhantomArrayList<HydraSymbol> fakeDummyLineSymbols = new PhantomArrayList<HydraSymbol> ();
			for (reelIndex = 0; reelIndex < pSet.GetNumberOfReels (); reelIndex++) 
			{
				for (rowIndex = 1; rowIndex <= pSet.GetNumberOfVisibleRowsForReel (reelIndex); rowIndex++) 
				{
					HydraSymbol r = pSet.GetHydraSymbolImage(reelIndex, rowIndex);
					pBonusInfo.line.AddSymbolOfInterest (reelIndex, rowIndex);
					pBonusInfo.line.SetWinningHydraSymbol(r);
					fakeDummyLineSymbols.Add (r);
				}
			}
				
			pBonusInfo.line.winningSymbolCount = fakeDummyLineSymbols.Size ();
			pBonusInfo.line.SetSymbolsInPayline (fakeDummyLineSymbols);
			pBonusInfo.line.iReelSet = pSet.GetReelSetID ();
			pSet.AddWinningLine (pBonusInfo.line);
		}
			
		//Core Game Update Methods
		public override void UpdateGameObjects ()
		{
			// The timer sprites and the sound carrier must be updated every frame; without it
			// their queued dummy actions never complete and the bonuses that poll them never
			// advance.
			base.UpdateGameObjects ();

			_sprite_FeatureWildTimer.Update ();
			_sprite_BannerTimer.Update ();

			_sprite_BonusIntroEnterTimer.Update ();
			_sprite_BonusIntroExitTimer.Update ();
			_sprite_BonusOutroEnterTimer.Update ();
			_sprite_BonusOutroExitTimer.Update ();

			_sprite_Sounds.Update ();
		}

		//Symbol Overlay always goes above reels.
		public override void UpdateSymbolOverlayLayer ()
		{
			base.UpdateSymbolOverlayLayer ();

			int loopIndex;

			// Only the active mode's feature particles are advanced here; the free-game overlay
			// and info texts update in both modes.
			if (!IsDoingFreeSpins) 
			{
				_sprite_BaseGameFeatureOverlayParticle.Update ();
			} 
			else 
			{
				_sprite_FreeGameFeatureOveralyAnticipationParticle.Update ();

				for (loopIndex = 0; loopIndex < 3; loopIndex++) 
				{
					_sprites_FreeGameReelAnticipationParticles [loopIndex].Update ();
					_sprites_FreeGamesFeatureHitParticles [loopIndex].Update ();
				}
			}

			_sprite_FreeGameReelOverlay.Update ();

			_sprite_BaseGameInfoText.Update ();
			_sprite_FreeGameInfoText.Update ();
			_sprite_FreeGameTriggeredInfoText.Update ();
			_sprite_BaseGameReelOverlay.Update ();

			for (loopIndex = 0; loopIndex < 3; loopIndex++) 
			{
				_sprites_FeatureWildPayAnimations [loopIndex].Update ();

				for (int k = 0; k < 4; k++) 
				{
					_sprites_FeatureWildIntroAnimations [loopIndex] [k].Update ();	
				}
			}

			for (loopIndex = 0; loopIndex < HNumberConstants.MAX_REELS; loopIndex++) 
			{
				_sprites_RoyalAnimationSprites [loopIndex].Update ();
				_sprites_Symbol_A_Animations [loopIndex].Update ();
				_sprites_Symbol_B_Animations [loopIndex].Update ();
				_sprites_Symbol_C_Animations [loopIndex].Update ();
				_sprites_Symbol_D_Animations [loopIndex].Update ();
				_sprites_Symbol_E_Animations [loopIndex].Update ();
				_sprites_Symbol_Wild_Animations [loopIndex].Update ();
				_sprites_PayBoxes [loopIndex].Update ();
			}
				
		}

		public override void RenderBonusRound ()
		{
			// Updates and draws the game layers first, then the base bonus round render.
			UpdateGameLayers ();
			RenderGameLayers ();
			base.RenderBonusRound ();
		}

		public override void RenderSymbolOverlayLayer ()
		{
			base.RenderSymbolOverlayLayer ();

			// Draw order sets stacking: feature wild sprites first, then per-reel symbol
			// animations, the mode's feature particles, the free-game overlay, anticipation
			// particles, and the info texts and base overlay last.
			int reelIndex, rowIndex;
			PhantomRect symbolRect = _assetMap_WildLotus.Coords.GetRect (WildLotusCoordIDs.SYMBOL_WILD);

			for (reelIndex = 0; reelIndex < 3; reelIndex++) 
			{
				for (rowIndex = 0; rowIndex < 4; rowIndex++) 
				{
					//Cliprect prevents lines from rendering over special symbol reels
					symbolRect = PhantomUtil.CreateRectFromCenterCoord (_sprites_FeatureWildIntroAnimations [reelIndex] [rowIndex].GetMidPosition (), symbolRect.w, symbolRect.h);
					// Add and remove must stay paired; each intro sprite gets a symbol-sized rect
					// centred on its current position.
					DrawUtils.AddClipRect (symbolRect);
					_sprites_FeatureWildIntroAnimations [reelIndex] [rowIndex].Draw ();
					DrawUtils.RemoveLastClipRectAdded ();
				}

				_sprites_FeatureWildPayAnimations [reelIndex].Draw ();
			}

			for (reelIndex = 0; reelIndex < HNumberConstants.MAX_REELS; reelIndex++) 
			{
				_sprites_RoyalAnimationSprites [reelIndex].Draw ();
				_sprites_Symbol_A_Animations [reelIndex].Draw ();
				_sprites_Symbol_B_Animations [reelIndex].Draw ();
				_sprites_Symbol_C_Animations [reelIndex].Draw ();
				_sprites_Symbol_D_Animations [reelIndex].Draw ();
				_sprites_Symbol_E_Animations [reelIndex].Draw ();
				_sprites_Symbol_Wild_Animations [reelIndex].Draw ();
				_sprites_PayBoxes [reelIndex].Draw ();
			}

			if (!IsDoingFreeSpins) 
			{
				_sprite_BaseGameFeatureOverlayParticle.Draw ();
			} else 
			{
				for (reelIndex = 0; reelIndex < _sprites_FreeGamesFeatureHitParticles.Length; reelIndex++) 
				{
					_sprites_FreeGamesFeatureHitParticles [reelIndex].Draw ();
				}

				_sprite_FreeGameFeatureOveralyAnticipationParticle.Draw ();
			}

			_sprite_FreeGameReelOverlay.Draw ();

			// Anticipation particles are drawn in both modes but advanced only in free spins by
			// UpdateSymbolOverlayLayer.
			for (reelIndex = 0; reelIndex < _sprites_FreeGameReelAnticipationParticles.Length; reelIndex++) 
			{
				_sprites_FreeGameReelAnticipationParticles [reelIndex].Draw ();
			}

			//Overlay reel info
			_sprite_BaseGameInfoText.Draw ();
			_sprite_FreeGameInfoText.Draw ();
			_sprite_FreeGameTriggeredInfoText.Draw ();
			_sprite_BaseGameReelOverlay.Draw ();

		}

		//Misc Overlays for bonus games and/or transitions above reel set, but below the game
		//under stop buttons. 
		public override void UpdateGameOverlayLayer ()
		{
			base.UpdateGameOverlayLayer ();

			//Banner Sprites
			for (int bannerIndex = 0; bannerIndex < _sprites_BannerBonus.Length; bannerIndex++) 
			{
				_sprites_BannerBonus [bannerIndex].Update ();
			}

			//Precog Sprites
			_sprite_Precog.Update ();
			_sprite_PrecogBackDrop.Update ();

			//Press to Start Sprite
			_sprite_PressToStart.Update ();

			//Transitions Sprites
			_sprite_TransitionIn.Update ();
			_sprite_TransitionOut.Update ();
			_sprite_TransitionDoorsIn.Update ();

			//Counter Up Sprites
			_sprite_Cel_Tally.Update ();
			_sprite_FGTallyText.Update ();
		}

		//Layers that should be above game background, below reels
		public override void UpdatePreSymbolLayer ()
		{
			base.UpdatePreSymbolLayer ();

			// Both reel backgrounds update and draw each frame; their fade levels decide which one
			// shows.
			_sprite_BG_ReelsBkgd.Update ();
			_sprite_FG_ReelsBkgd.Update ();
		}

		//Do background updates of the neares layer below the PreSymbol layer.
		public override void UpdateSymbolsLayer ()
		{
			base.UpdateSymbolsLayer ();

			_sprite_FGBackground.Update ();
			_sprite_BGBackground.Update ();
		}

		public override void RenderPreSymbolLayer ()
		{
			base.RenderPreSymbolLayer ();

			_sprite_BG_ReelsBkgd.Draw ();
			_sprite_FG_ReelsBkgd.Draw ();
		}

		public override void RenderGameOverlay ()
		{
			base.RenderGameOverlay ();

			for (int countIndex = 0; countIndex < _sprites_BannerBonus.Length; countIndex++) 
			{
				_sprites_BannerBonus [countIndex].Draw ();
			}

			if (!IsDoingFreeSpins) 
			{
				// The doors comp is clipped to the alpha box of the reel area for the current
				// mode.
				DrawUtils.AddClipRect (_assetMap_WildLotus.Coords.GetRect (WildLotusCoordIDs.REEL_BASE_OVERLAY_ALPHABOX));
				_sprite_TransitionDoorsIn.Draw ();
				DrawUtils.RemoveLastClipRectAdded ();
			} 
			else 
			{
				DrawUtils.AddClipRect (_assetMap_WildLotus.Coords.GetRect (WildLotusCoordIDs.REEL_FREE_OVERLAY_ALPHABOX));
				_sprite_TransitionDoorsIn.Draw ();
				DrawUtils.RemoveLastClipRectAdded ();
			}

			// The backdrop draws before the precog particles so the dimming sits beneath them.
			_sprite_PrecogBackDrop.Draw ();
			_sprite_Precog.Draw ();

			//Tally overlays
			_sprite_PressToStart.Draw ();
			_sprite_Cel_Tally.Draw ();
			_sprite_TransitionIn.Draw ();
			_sprite_TransitionOut.Draw ();
			_sprite_FGTallyText.Draw ();
		}

		public override void RenderSymbolsLayer ()
		{
			base.RenderSymbolsLayer ();

			// Both backgrounds draw each frame; their fade levels, swapped by
			// ToggleFreeGameAndBaseGameAssets, decide which one shows.
			_sprite_BGBackground.Draw ();
			_sprite_FGBackground.Draw ();
		}
	}
}
