/*
 * Runs a pick-em bonus in which each click on one of fifteen buttons reveals the next prize from a
 * scripted list, not a prize tied to that button. CreateBonus builds every sprite once, and
 * InitBonus starts each round by loading the script, restoring the button rects and entering the
 * intro state. Each frame the host calls UpdateBonus to drive the state machine, then
 * UpdateBonusGraphics and DrawBonusGraphics. The states run intro, then wait-for-pick and reveal
 * alternating until the script returns null, then tally and outro. Once IsFinished is true,
 * EndBonus clears the per-round state and returns the last computed prize value. Most state moves
 * wait on queued dummy actions on _sprite_Timer.
 */
using System.Collections.Generic;
using Unity.IL2CPP.CompilerServices;

namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.ZhenChan {

	/// <summary>
	/// These IL2CPP options turn off null, array-bounds and divide-by-zero checks in IL2CPP builds
	/// of this class, so an index past the three award slots may not raise the usual exception
	/// there.
	/// </summary>
	[Il2CppSetOption( Option.NullChecks, false )]
	[Il2CppSetOption( Option.ArrayBoundsChecks, false )]
	[Il2CppSetOption( Option.DivideByZeroChecks, false )]
	public class ZhenChanPicEm {

		/// <summary>
		/// Used both as fade level zero and as a zero-length duration or delay in the queued fades
		/// below.
		/// </summary>
		private float _fFLOAT0 = 0f;

		/// <summary>
		/// Normalized centre point, used as the initial position of sprites that are moved or laid
		/// into composition layers later.
		/// </summary>
		private PhantomPoint _point_CENTER = new PhantomPoint( 0.5f, 0.5f );

		/// <summary>
		/// Fade level one (fully shown), also passed as the initial fade of sprites that start
		/// visible.
		/// </summary>
		private float _fFLOAT1 = 1f;

		/// <summary>
		/// State IDs 0 to 6. SetupStates also passes 0 and 1 (through STATE_INIT and
		/// STATE_PERFORM_INTRO) and a literal 2 as its first argument, paired with the Init, Update
		/// and End callbacks respectively.
		/// </summary>
		private const int STATE_INIT = 0;
		private const int STATE_PERFORM_INTRO = 1;
		private const int STATE_WAIT_FOR_PICK = 2;
		private const int STATE_REVEAL_PICK = 3;
		private const int STATE_PERFORM_TALLY = 4;
		private const int STATE_PERFORM_OUTRO = 5;
		private const int STATE_END = 6;

		private ZhenChanAssetMap _assetMap_ZC;
		private ZhenChanMathModel _mathModel_ZC;
		/// <summary>
		/// Not drawn in this class; its queued dummy actions act as timers that UpdatePerformIntro,
		/// UpdateRevealPick, UpdatePerformTally and UpdatePerformOutro poll with ActionsComplete,
		/// and it also queues the loop sound.
		/// </summary>
		private PhantomSprite _sprite_Timer;

		private StateManager _stateManager;

		private List<PhantomSprite> _spriteList_Cords;
		/// <summary>
		/// Award sprites revealed so far this round, updated and drawn each frame and emptied by
		/// EndBonus.
		/// </summary>
		private List<PhantomSprite> _spriteList_Prizes;
		/// <summary>
		/// Updated and drawn before every other sprite list in UpdateBonusGraphics and
		/// DrawBonusGraphics.
		/// </summary>
		private List<PhantomSprite> _spriteList_UpdateRender;
		/// <summary>
		/// One shine sprite per pick button, placed at coordinate midpoints 17 to 31.
		/// </summary>
		private List<PhantomSprite> _spritesList_BtnShine;
		/// <summary>
		/// Click areas for the fifteen buttons (coordinate rects 17 to 31). A clicked rect is
		/// removed so it cannot be picked twice, and RecollectPickemRects refills the list at each
		/// InitBonus.
		/// </summary>
		private List<PhantomRect> _rectList_ButtonClick;

		/// <summary>
		/// Prize script for the current round; GetNext hands out one prize per pick and returns
		/// null when the script is used up.
		/// </summary>
		private PhantomPickemPrizeList _prizeList_MasterList;
		/// <summary>
		/// Prize that the next pick will reveal; null means the last pick has been made.
		/// </summary>
		private PhantomPickemPrize _prize_SelectedPrize;

		private PhantomSprite _sprite_IntroAE;
		private PhantomSprite _sprite_OutroAE;
		private PhantomSprite _sprite_ScoreBoard;
		private PhantomSprite _sprite_TallyIn;
		private PhantomSprite _sprite_TallyOut;
		private PhantomSprite _sprite_TallyIn_particle;
		private PhantomSprite _sprite_Intro_Particle;
		protected bool bInstaSpinsEnabled = false;
		/// <summary>
		/// Index into _rectList_ButtonClick for the next simulated pick when insta-spins are on;
		/// reset to 0 by InitBonus.
		/// </summary>
		private int iSimulationButton = 0;

		/// <summary>
		/// Three slots per prize type, indexed by how many picks of that type came before, so a
		/// round can show at most three of each type.
		/// </summary>
		private PhantomSprite[] _sprite_Pick_MiniAward;
		private PhantomSprite[] _sprite_Pick_MinorAward;
		private PhantomSprite[] _sprite_Pick_MajorAward;
		private PhantomSprite[] _sprite_Pick_MaxiAward;
		/// <summary>
		/// Checkmark sprites laid into scoreboard layers; they start at fade 0 and
		/// AddCheckmarkToScoreboard sets them to fade 1.
		/// </summary>
		private PhantomSprite[] _sprite_Pick_CheckMarkMiniAward;
		private PhantomSprite[] _sprite_Pick_CheckMarkMinorAward;
		private PhantomSprite[] _sprite_Pick_CheckMarkMajorAward;
		private PhantomSprite[] _sprite_Pick_CheckMarkMaxiAward;

		private PhantomSprite sprite_ScoreboardParticle;

		private PhantomSprite _sprite_Tally_Font;

		/// <summary>
		/// Click particles, one per award slot, attached to layer 1 of the matching award sprite
		/// when it is revealed.
		/// </summary>
		private PhantomSprite[] _sprite_Mini_particleOnClick;
		private PhantomSprite[] _sprite_Minor_particleOnClick;
		private PhantomSprite[] _sprite_Major_particleOnClick;
		private PhantomSprite[] _sprite_Maxi_particleOnClick;

		private PhantomSample _sample_Loop;
		private PhantomSprite _sprite_AwardCoin_Particle;
		/// <summary>
		/// Pick sounds indexed by prize code, so the four codes must be below the array length of
		/// 5.
		/// </summary>
		private PhantomSample[] _sample_PickProgressiveLevels;

		private long _iBetPerLine = 0;
		/// <summary>
		/// Overwritten on every pick as prize value times bet, so it ends as the last pick's value:
		/// a prize value of 50 at a bet of 10 gives 500.
		/// </summary>
		private long _fFinalPrizeVal;

		/// <summary>
		/// Counts picks per prize type this round. The count is both the slot index into the
		/// three-element award arrays and the offset for the scoreboard layer, and EndBonus resets
		/// it to zero.
		/// </summary>
		private Dictionary<int, int> _iDict_ProgressiveScoreboardTracker;
		/// <summary>
		/// Maps each revealed prize object to its sprite so the final pick can replay every sprite
		/// of the winning type. Add throws if the same prize object is revealed twice, and
		/// InitPerformTally clears it.
		/// </summary>
		private Dictionary<PhantomPickemPrize, PhantomSprite> _iDict_ProgressiveTracker;

		/// <summary>
		/// Prize type of the last pick, set only when the script runs out.
		/// </summary>
		private int _iFinalPrizeID;
		private bool _bIsPickEM_enabled;
		/// <summary>
		/// Set to true when the final pick matches revealed prizes. It is not reset in this class.
		/// </summary>
		public bool _bCanUpdateJackpotMeter;

		/// <summary>
		/// Registers the state callbacks and builds all sprites once. InitBonus must still run
		/// before UpdateBonus, because the prize script, current prize and bet are only set there.
		/// </summary>
		public ZhenChanPicEm( ZhenChanAssetMap assetMap_ZC, ZhenChanMathModel mathModel, bool bInstaSpinsEnabled ) {
			this._assetMap_ZC = assetMap_ZC;
			this._mathModel_ZC = mathModel;
			this.bInstaSpinsEnabled = bInstaSpinsEnabled;
			_stateManager = new StateManager();

			_iDict_ProgressiveScoreboardTracker = new Dictionary<int, int>();
			_iDict_ProgressiveScoreboardTracker.Add( (int)EnumPickemPrizeCode.PICK_EM_MINI_MATCH, 0 );
			_iDict_ProgressiveScoreboardTracker.Add( (int)EnumPickemPrizeCode.PICK_EM_MAJOR_MATCH, 0 );
			_iDict_ProgressiveScoreboardTracker.Add( (int)EnumPickemPrizeCode.PICK_EM_MINOR_MATCH, 0 );
			_iDict_ProgressiveScoreboardTracker.Add( (int)EnumPickemPrizeCode.PICK_EM_MAXI_MATCH, 0 );

			_iDict_ProgressiveTracker = new Dictionary<PhantomPickemPrize, PhantomSprite>();

			SetupStates();
			CreateBonus();
			_bIsPickEM_enabled = true;
		}

		public int FinalPrizeID {
			get {
				return _iFinalPrizeID;
			}
		}

		public bool IsPickEM_enabled {
			get {
				return _bIsPickEM_enabled;
			}
		}

		/// <summary>
		/// Binds Init, Update and End callbacks to each state. No callback is registered for
		/// STATE_END, and STATE_PERFORM_OUTRO has no End callback.
		/// </summary>
		private void SetupStates() {
			//Intro
			_stateManager.AddStateIDToStateType( STATE_INIT, STATE_PERFORM_INTRO, InitPerformIntro );
			_stateManager.AddStateIDToStateType( STATE_PERFORM_INTRO, STATE_PERFORM_INTRO, UpdatePerformIntro );
			_stateManager.AddStateIDToStateType( 2, STATE_PERFORM_INTRO, EndPerformIntro );

			//Wait For Selection
			_stateManager.AddStateIDToStateType( STATE_INIT, STATE_WAIT_FOR_PICK, InitWaitForPick );
			_stateManager.AddStateIDToStateType( STATE_PERFORM_INTRO, STATE_WAIT_FOR_PICK, UpdateWaitForPick );
			_stateManager.AddStateIDToStateType( 2, STATE_WAIT_FOR_PICK, EndWaitForPick );

			//Reveal Pick
			_stateManager.AddStateIDToStateType( STATE_INIT, STATE_REVEAL_PICK, InitRevealPick );
			_stateManager.AddStateIDToStateType( STATE_PERFORM_INTRO, STATE_REVEAL_PICK, UpdateRevealPick );
			_stateManager.AddStateIDToStateType( 2, STATE_REVEAL_PICK, EndRevealPick );

			//Tally
			_stateManager.AddStateIDToStateType( STATE_INIT, STATE_PERFORM_TALLY, InitPerformTally );
			_stateManager.AddStateIDToStateType( STATE_PERFORM_INTRO, STATE_PERFORM_TALLY, UpdatePerformTally );
			_stateManager.AddStateIDToStateType( 2, STATE_PERFORM_TALLY, EndPerformTally );

			//Outro
			_stateManager.AddStateIDToStateType( STATE_INIT, STATE_PERFORM_OUTRO, InitPerformOutro );
			_stateManager.AddStateIDToStateType( STATE_PERFORM_INTRO, STATE_PERFORM_OUTRO, UpdatePerformOutro );

			// The order list holds only the wait and reveal states, the pair that ShowPrize's
			// AdvanceState and UpdateRevealPick's ResetStateToFirst step between for each pick.
			var x = new List<int>() { STATE_WAIT_FOR_PICK, STATE_REVEAL_PICK };

			_stateManager.SetStateOrder( x );
		}

		/// <summary>
		/// Clones the shared compositions from the asset map so this instance can modify layers
		/// without touching the originals. It then nests particle and cord sprites into composition
		/// layers and collects the sprites that are updated and drawn together.
		/// </summary>
		private void CreateBonus() {
			//Sprites
			_sprite_Timer = new PhantomSprite();
			_spriteList_Cords = new List<PhantomSprite>();
			_spriteList_UpdateRender = new List<PhantomSprite>();
			_spriteList_Prizes = new List<PhantomSprite>();
			_spritesList_BtnShine = new List<PhantomSprite>();

			_sprite_AwardCoin_Particle = new PhantomSprite();
			_sample_PickProgressiveLevels = new PhantomSample[5];


			_sample_Loop = new PhantomSample();

			_sample_Loop = _assetMap_ZC.sample_ZNCN_Pick_Loop;
			_sample_PickProgressiveLevels[( int ) EnumPickemPrizeCode.PICK_EM_MAJOR_MATCH] = _assetMap_ZC.sample_ZNCN_PF_SFX_PickMajor;
			_sample_PickProgressiveLevels[( int ) EnumPickemPrizeCode.PICK_EM_MINI_MATCH] = _assetMap_ZC.sample_ZNCN_PF_SFX_PickMini;
			_sample_PickProgressiveLevels[( int ) EnumPickemPrizeCode.PICK_EM_MINOR_MATCH] = _assetMap_ZC.sample_ZNCN_PF_SFX_PickMinor;
			_sample_PickProgressiveLevels[( int ) EnumPickemPrizeCode.PICK_EM_MAXI_MATCH] = _assetMap_ZC.sample_ZNCN_PF_SFX_PickMaxi;
			AnimatingAEComposition aeComp_Pick_TransIn = _assetMap_ZC.aeComp_Pick_TransIn.Clone();
			AnimatingAEComposition aeComp_Pick_TransOut = _assetMap_ZC.aeComp_Pick_TransOut.Clone();
			AnimatingAEComposition aeComp_Pick_WinnerTallyIn = _assetMap_ZC.aeComp_Pick_WinnerTallyIn.Clone();
			PhantomSprite sprite;
			PhantomSprite pSprite_Particle;

			// Builds five cords. Each animated cord, with an intro particle in its layer 16, fills
			// intro layers 1 to 5, and each static cord, with an outro particle in its layer 13,
			// fills outro layers 1 to 5.
			for ( int i = 0; i < 5; i++ ) {
				sprite = PhantomSpriteFactory.CreateAnimatingAECompSprite( _assetMap_ZC.aeComp_Pick_SingleCord.Clone(), _point_CENTER, 1f );
				pSprite_Particle = PhantomSpriteFactory.CreateParticleSprite( _assetMap_ZC.particle_Pick_IntroBottom.Clone(), _point_CENTER, 1f, false, false );
				sprite.GetAEComp().ReplaceLayerWithPhantomSprite( 16, pSprite_Particle, false );
				aeComp_Pick_TransIn.ReplaceLayerWithPhantomSprite( i + 1, sprite, false );
				sprite = PhantomSpriteFactory.CreateAnimatingAECompSprite( _assetMap_ZC.aeComp_Pick_StaticCord.Clone(), _point_CENTER, 1f );
				pSprite_Particle = PhantomSpriteFactory.CreateParticleSprite( _assetMap_ZC.particle_Pick_Outro.Clone(), _point_CENTER, 1f, false, false );
				sprite.GetAEComp().ReplaceLayerWithPhantomSprite( 13, pSprite_Particle, false );
				aeComp_Pick_TransOut.ReplaceLayerWithPhantomSprite( i + 1, sprite, false );
			}
			aeComp_Pick_TransOut.SetAttachedLayersToAnimateSimultaneously( true );
			_sprite_Pick_MiniAward = new PhantomSprite[3];
			_sprite_Pick_MinorAward = new PhantomSprite[3];
			_sprite_Pick_MajorAward = new PhantomSprite[3];
			_sprite_Pick_MaxiAward = new PhantomSprite[3];
			_sprite_Mini_particleOnClick = new PhantomSprite[3];
			_sprite_Minor_particleOnClick = new PhantomSprite[3];
			_sprite_Major_particleOnClick = new PhantomSprite[3];
			_sprite_Maxi_particleOnClick = new PhantomSprite[3];
			_sprite_Pick_CheckMarkMiniAward = new PhantomSprite[3];
			_sprite_Pick_CheckMarkMinorAward = new PhantomSprite[3];
			_sprite_Pick_CheckMarkMajorAward = new PhantomSprite[3];
			_sprite_Pick_CheckMarkMaxiAward = new PhantomSprite[3];
			sprite_ScoreboardParticle = PhantomSpriteFactory.CreateParticleSprite( _assetMap_ZC.particle_Pick_ScoreboardEFX.Clone(), _point_CENTER, _fFLOAT1, true, true );
			// Builds three copies of each award, checkmark and click particle, one per possible
			// pick of that type. Award sprites start visible and checkmarks start at fade 0. Each
			// checkmark gets its own clone of the scoreboard particle in layer 1.
			for ( int i = 0; i < 3; i++ ) {
				_sprite_Pick_MiniAward[i] = PhantomSpriteFactory.CreateAnimatingAECompSprite( _assetMap_ZC.aeComp_Pick_MiniAward.Clone(), _point_CENTER, _fFLOAT1 );
				_sprite_Pick_MinorAward[i] = PhantomSpriteFactory.CreateAnimatingAECompSprite( _assetMap_ZC.aeComp_Pick_MinorAward.Clone(), _point_CENTER, _fFLOAT1 );
				_sprite_Pick_MajorAward[i] = PhantomSpriteFactory.CreateAnimatingAECompSprite( _assetMap_ZC.aeComp_Pick_MajorAward.Clone(), _point_CENTER, _fFLOAT1 );
				_sprite_Pick_MaxiAward[i] = PhantomSpriteFactory.CreateAnimatingAECompSprite( _assetMap_ZC.aeComp_Pick_MaxiAward.Clone(), _point_CENTER, _fFLOAT1 );
				_sprite_Pick_CheckMarkMiniAward[i] = PhantomSpriteFactory.CreateAnimatingAECompSprite( _assetMap_ZC.aeComp_Pick_CheckMarkMini.Clone(), _point_CENTER, _fFLOAT0 );
				_sprite_Pick_CheckMarkMinorAward[i] = PhantomSpriteFactory.CreateAnimatingAECompSprite( _assetMap_ZC.aeComp_Pick_CheckMarkMinor.Clone(), _point_CENTER, _fFLOAT0 );
				_sprite_Pick_CheckMarkMajorAward[i] = PhantomSpriteFactory.CreateAnimatingAECompSprite( _assetMap_ZC.aeComp_Pick_CheckMarkMajor.Clone(), _point_CENTER, _fFLOAT0 );
				_sprite_Pick_CheckMarkMaxiAward[i] = PhantomSpriteFactory.CreateAnimatingAECompSprite( _assetMap_ZC.aeComp_Pick_CheckMarkMaxi.Clone(), _point_CENTER, _fFLOAT0 );
				_sprite_Mini_particleOnClick[i] = PhantomSpriteFactory.CreateParticleSprite( _assetMap_ZC.particle_Pick_BtnClick.Clone(), _point_CENTER, _fFLOAT1, true, true );
				_sprite_Minor_particleOnClick[i] = PhantomSpriteFactory.CreateParticleSprite( _assetMap_ZC.particle_Pick_BtnClick.Clone(), _point_CENTER, _fFLOAT1, true, true );
				_sprite_Major_particleOnClick[i] = PhantomSpriteFactory.CreateParticleSprite( _assetMap_ZC.particle_Pick_BtnClick.Clone(), _point_CENTER, _fFLOAT1, true, true );
				_sprite_Maxi_particleOnClick[i] = PhantomSpriteFactory.CreateParticleSprite( _assetMap_ZC.particle_Pick_BtnClick.Clone(), _point_CENTER, _fFLOAT1, true, true );
				_sprite_Pick_CheckMarkMiniAward[i].GetAEComp().ReplaceLayerWithPhantomSprite( 1, sprite_ScoreboardParticle.Clone(), false );
				_sprite_Pick_CheckMarkMinorAward[i].GetAEComp().ReplaceLayerWithPhantomSprite( 1, sprite_ScoreboardParticle.Clone(), false );
				_sprite_Pick_CheckMarkMajorAward[i].GetAEComp().ReplaceLayerWithPhantomSprite( 1, sprite_ScoreboardParticle.Clone(), false );
				_sprite_Pick_CheckMarkMaxiAward[i].GetAEComp().ReplaceLayerWithPhantomSprite( 1, sprite_ScoreboardParticle.Clone(), false );

				_sprite_Pick_CheckMarkMiniAward[i].GetAEComp().SetAttachedLayersToAnimateSimultaneously( true );
				_sprite_Pick_CheckMarkMinorAward[i].GetAEComp().SetAttachedLayersToAnimateSimultaneously( true );
				_sprite_Pick_CheckMarkMajorAward[i].GetAEComp().SetAttachedLayersToAnimateSimultaneously( true );
				_sprite_Pick_CheckMarkMaxiAward[i].GetAEComp().SetAttachedLayersToAnimateSimultaneously( true );
			}
			// Coordinates 17 to 31 are the same fifteen indices RecollectPickemRects reads, so
			// each shine sits on a pick button.
			for ( int i = 17; i <= 31; i++ ) {
				PhantomPoint pPoint_CoinCoord = _assetMap_ZC.coordLoader_Zhenchan.GetMidPoint( i );
				PhantomSprite sprite_Shine = PhantomSpriteFactory.CreateAnimatingAECompSprite( _assetMap_ZC.aeComp_Pick_CoinShine, pPoint_CoinCoord, _fFLOAT0 );
				_spritesList_BtnShine.Add( sprite_Shine );
			}
			_sprite_ScoreBoard = PhantomSpriteFactory.CreateAnimatingAECompSprite( _assetMap_ZC.aeComp_Pick_ScoreBoard.Clone(), _point_CENTER, _fFLOAT1 );
			aeComp_Pick_TransIn.SetAttachedLayersToAnimateSimultaneously( true );
			_sprite_TallyIn_particle = PhantomSpriteFactory.CreateParticleSprite( _assetMap_ZC.particle_Pick_WinnerTally.Clone(), _point_CENTER, _fFLOAT1, true, true );
			_sprite_Intro_Particle = PhantomSpriteFactory.CreateParticleSprite( _assetMap_ZC.particle_Pick_IntroTop, _point_CENTER, _fFLOAT1, true, true );
			// The tally particle goes into layer 4 of the tally-in composition, and
			// InitPerformTally also starts it on its own so it plays with that composition.
			aeComp_Pick_WinnerTallyIn.ReplaceLayerWithPhantomSprite( 4, _sprite_TallyIn_particle, false );
			aeComp_Pick_WinnerTallyIn.SetAttachedLayersToAnimateSimultaneously( true );
			//Animating Assets
			_sprite_IntroAE = PhantomSpriteFactory.CreateAnimatingAECompSprite( aeComp_Pick_TransIn, _point_CENTER, _fFLOAT1 );
			_sprite_OutroAE = PhantomSpriteFactory.CreateAnimatingAECompSprite( aeComp_Pick_TransOut, _point_CENTER, _fFLOAT0 );
			_sprite_TallyIn = PhantomSpriteFactory.CreateAnimatingAECompSprite( aeComp_Pick_WinnerTallyIn, _point_CENTER, _fFLOAT0 );
			_sprite_TallyOut = PhantomSpriteFactory.CreateAnimatingAECompSprite( _assetMap_ZC.aeComp_Pick_WinnerTallyOut.Clone(), _point_CENTER, _fFLOAT0 );

			float fTallyWidth = 0;
			PhantomPoint pPoint_TallyTextPos = new PhantomPoint( 1f, 1f );
			// The tally text is centred on coordinate rect 32 and limited to that rect's width.
			pPoint_TallyTextPos = _assetMap_ZC.coordLoader_Zhenchan.GetRect( 32 ).Center();
			fTallyWidth = _assetMap_ZC.coordLoader_Zhenchan.GetRect( 32 ).w;
			_sprite_Tally_Font = PhantomSpriteFactory.CreateFontSprite( _assetMap_ZC.font_PickWin, pPoint_TallyTextPos, _fFLOAT1, string.Empty, fTallyWidth );
			_spriteList_UpdateRender.Add( _sprite_IntroAE );
			_spriteList_UpdateRender.Add( _sprite_OutroAE );
			foreach ( PhantomSprite sprite_cord in _spriteList_Cords ) {
				_spriteList_UpdateRender.Add( sprite_cord );
			}
			_spriteList_UpdateRender.Add( _sprite_ScoreBoard );
			_spriteList_UpdateRender.Add( _sprite_Intro_Particle );

			//RECTS
			_rectList_ButtonClick = new List<PhantomRect>();
			RecollectPickemRects();
		}

		/// <summary>
		/// Refills the fifteen click rects that earlier picks removed.
		/// </summary>
		private void RecollectPickemRects() {
			_rectList_ButtonClick.Clear();
			for ( int i = 17; i <= 31; i++ ) {
				_rectList_ButtonClick.Add( _assetMap_ZC.coordLoader_Zhenchan.GetRect( i ) );
			}
		}

		//STATES
		private void InitPerformIntro() {
			// Both timing values are in milliseconds. The button shines start 1000 ms before the
			// single-cord animation would end.
			float fTimeToStartCordAnimation = PhantomUtil.PhantomGetTimeMS();
			float fBonus_ShineTiming = _assetMap_ZC.aeComp_Pick_SingleCord.GetAnimationDuration( -1, -1, -1 ) - 1000f;

			_sprite_ScoreBoard.SetFadeLevel( _fFLOAT1 );

			AnimatingAEComposition aeComp_Pick_TransIn = _sprite_IntroAE.GetAnimatingAEComp();
			// Layer 6 of the intro composition carries the scoreboard's position and scale. Frame
			// 0 sets the starting pose, and UpdateBonusGraphics follows the current frame
			// afterwards.
			PhantomAfterEffectsFrameInfoDef frameInfo = aeComp_Pick_TransIn.GetLayer( 6 ).GetFrame( 0 );
			_sprite_ScoreBoard.SetMidPositionXY( frameInfo.xPos, frameInfo.yPos );
			_sprite_ScoreBoard.SetXScale( frameInfo.xScale );
			_sprite_ScoreBoard.SetYScale( frameInfo.yScale );
			foreach ( PhantomSprite sprite_cord in _spriteList_Cords ) {
				if ( !bInstaSpinsEnabled ) {
					sprite_cord.QueueStartAnimation( fTimeToStartCordAnimation );
				}
			}
			foreach ( PhantomSprite spriteBtnGlowh in _spritesList_BtnShine ) {
				if ( !bInstaSpinsEnabled ) {
					spriteBtnGlowh.QueueFade( fTimeToStartCordAnimation + fBonus_ShineTiming, _fFLOAT0, _fFLOAT1, _fFLOAT0 );
					spriteBtnGlowh.QueueStartAnimation( fTimeToStartCordAnimation + fBonus_ShineTiming );
				}
			}
			// With insta-spins on, no intro animation, sound or timer action is queued, so the
			// intro waits on no dummy action.
			if ( !bInstaSpinsEnabled ) {
				_sprite_IntroAE.QueueFade( fTimeToStartCordAnimation, _fFLOAT0, _fFLOAT1, _fFLOAT0 );
				_sprite_IntroAE.QueueStartAnimation( fTimeToStartCordAnimation );
			}
			_sprite_Intro_Particle.StartAnimation();

			// The timer gets a dummy action as long as the whole intro composition, so
			// UpdatePerformIntro moves to the pick state only when the intro has played out.
			float fDuration = _sprite_IntroAE.GetAnimatingComposition().GetAnimationDuration( -1, -1, -1 );
			if ( !bInstaSpinsEnabled ) {
				_sprite_Timer.QueueDummyAction( fTimeToStartCordAnimation, fDuration );
				_sprite_Timer.QueuePlaySound( fTimeToStartCordAnimation, _sample_Loop, true );
			}
		}

		/// <summary>
		/// Moves to STATE_WAIT_FOR_PICK once every queued timer action, including the intro-length
		/// dummy, has finished.
		/// </summary>
		private void UpdatePerformIntro() {
			if ( _sprite_Timer.ActionsComplete() ) {
				_stateManager.SetState( STATE_WAIT_FOR_PICK );
			}
		}

		private void EndPerformIntro() {
		}

		private void InitWaitForPick() {

		}

		/// <summary>
		/// With insta-spins on, a pick is simulated on every update while this state is active,
		/// with no click needed.
		/// </summary>
		private void UpdateWaitForPick() {
			if ( PhantomUtil.IsMouseButtonUp() || bInstaSpinsEnabled ) {
				PrizeWasClicked();
			}
		}

		/// <summary>
		/// Returns true when a pick was made. A real click only counts inside a remaining button
		/// rect. A simulated pick takes rects in list order and does not remove them.
		/// </summary>
		private bool PrizeWasClicked() {
			PhantomRect rect;
			if ( bInstaSpinsEnabled ) {
				// The simulated index grows by one per pick and is reset only in InitBonus, so the
				// script must hold no more picks than the fifteen rects.
				ShowPrize( _rectList_ButtonClick[iSimulationButton].Center() );
				iSimulationButton++;
				return true;
			}



			else if ( ClickIsInsideButtonRect() ) {
				rect = GetRectThatWasClicked();
				ShowPrize( rect.Center() );
				return true;
			}
			return false;
		}

		/// <summary>
		/// Checks the current mouse point against every remaining button rect.
		/// </summary>
		private bool ClickIsInsideButtonRect() {
			PhantomPoint pPoint_Mouse = PhantomUtil.GetCurrentMouseCoord();
			for ( int i = 0; i < _rectList_ButtonClick.Count; i++ ) {
				if ( _rectList_ButtonClick[i].Contains( pPoint_Mouse ) ) {
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Returns the first remaining rect that holds the mouse point and removes it from the list
		/// so that button cannot be picked again. It is called only after ClickIsInsideButtonRect
		/// has found a match.
		/// </summary>
		private PhantomRect GetRectThatWasClicked() {
			PhantomRect pRect;
			pRect = new PhantomRect();
			PhantomPoint pPoint_Mouse = PhantomUtil.GetCurrentMouseCoord();
			for ( int i = 0; i < _rectList_ButtonClick.Count; i++ ) {
				pRect = _rectList_ButtonClick[i];
				if ( pRect.Contains( pPoint_Mouse ) ) {
					// RemoveAt is followed at once by break, so the loop never reads an index
					// shifted by the removal.
					_rectList_ButtonClick.RemoveAt( i );
					break;
				}
			}
			return pRect;
		}

		/// <summary>
		/// Reveals the current scripted prize at the clicked button's centre. It records the
		/// sprite, value and scoreboard checkmark, then fetches the next prize. If none is left, it
		/// replays every revealed sprite of the last prize's type. It ends by queuing the reveal
		/// delay and advancing to the reveal state.
		/// </summary>
		private void ShowPrize( PhantomPoint pPoint_Center ) {
			float fTimeToStartAnimation = PhantomUtil.PhantomGetTimeMS();
			float queueStateDelayAfterAnimationStarted = 0;

			// The sprite is chosen from the prize type and the per-type count before this pick, so
			// it has to be made before the count goes up.
			PhantomSprite sprite = MakeSpriteFromPrizeType();
			sprite.SetMidPosition( pPoint_Center );

			if ( !bInstaSpinsEnabled ) {
				sprite.QueueStartAnimation( fTimeToStartAnimation );
				sprite.Update();
				sprite.SetFadeLevel( 1f );
			}
			// The reveal state waits this 500 ms after the last queued start time before it moves
			// on.
			queueStateDelayAfterAnimationStarted = 500f;
			_spriteList_Prizes.Add( sprite );
			_iDict_ProgressiveTracker.Add( _prize_SelectedPrize, sprite );
			// Example: a prize value of 20 at a bet per line of 25 gives 500, held in pennies as
			// used by the tally formatting.
			_fFinalPrizeVal = _prize_SelectedPrize.iPrizeValue * _iBetPerLine;
			// AddCheckmarkToScoreboard also reads the count before this pick, so it must run
			// before the increment on the next line.
			AddCheckmarkToScoreboard();
			_iDict_ProgressiveScoreboardTracker[_prize_SelectedPrize.iPrizeType] += 1;
			int iPrizeType = _prize_SelectedPrize.iPrizeType;
			// The current type is saved before this call, since the next prize replaces
			// _prize_SelectedPrize and may be null.
			_prize_SelectedPrize = _prizeList_MasterList.GetNext();
			if ( !bInstaSpinsEnabled ) {
				_sprite_AwardCoin_Particle.QueuePlaySound( fTimeToStartAnimation, _sample_PickProgressiveLevels[iPrizeType] );
			}
			// A null next prize ends the picks: the last type becomes the final prize ID, and an
			// alarm sound is queued 1000 ms later. The replay of matching sprites starts a third
			// of the alarm's duration after that.
			if ( _prize_SelectedPrize == null ) {
				_iFinalPrizeID = iPrizeType;
				if ( !bInstaSpinsEnabled ) {
					fTimeToStartAnimation = fTimeToStartAnimation + 1000;
					_sprite_AwardCoin_Particle.QueuePlaySound( fTimeToStartAnimation, _assetMap_ZC.sample_ZNCN_RPAlarm );
					fTimeToStartAnimation = fTimeToStartAnimation + ( _assetMap_ZC.sample_ZNCN_RPAlarm.GetAssetDuration() / 3f );
				}

				// The last pick is in the dictionary too, so at least one entry matches and the
				// jackpot flag is always set here.
				foreach ( KeyValuePair<PhantomPickemPrize, PhantomSprite> pPair in _iDict_ProgressiveTracker ) {
					if ( pPair.Key.iPrizeType == iPrizeType ) {
						if ( !bInstaSpinsEnabled ) {
							_iDict_ProgressiveTracker[pPair.Key].QueueStartAnimation( fTimeToStartAnimation );
						}
						_bCanUpdateJackpotMeter = true;
					}


				}
				if ( !bInstaSpinsEnabled ) {
					_sprite_AwardCoin_Particle.QueuePlaySound( fTimeToStartAnimation, _assetMap_ZC.sample_ZNCN_PF_TransOut );
				}
			}
			// The timer's dummy action ends 500 ms after the last queued start. That includes the
			// alarm delay on the final pick, so the reveal state holds until the replay has begun.
			if ( !bInstaSpinsEnabled ) {
				_sprite_Timer.QueueDummyAction( fTimeToStartAnimation + queueStateDelayAfterAnimationStarted, _fFLOAT0 );
			}
			// Moves from the wait state to the reveal state. UpdateRevealPick then decides whether
			// to return for another pick or go to the tally.
			_stateManager.AdvanceState();
		}

		/// <summary>
		/// Picks the award sprite for the current prize type at slot index equal to that type's
		/// earlier picks (0 to 2) and attaches the matching click particle to its layer 1.
		/// </summary>
		private PhantomSprite MakeSpriteFromPrizeType() {
			PhantomSprite pSprite = null;
			int iIndex_Award = 0;
			// The lookup throws for any prize type other than the four keys added in the
			// constructor.
			iIndex_Award = _iDict_ProgressiveScoreboardTracker[_prize_SelectedPrize.iPrizeType];
			switch ( _prize_SelectedPrize.iPrizeType ) {
				case ( int ) EnumPickemPrizeCode.PICK_EM_MINI_MATCH:
				_sprite_Pick_MiniAward[iIndex_Award].GetAEComp().ReplaceLayerWithPhantomSprite( 1, _sprite_Mini_particleOnClick[iIndex_Award], false );
				_sprite_Pick_MiniAward[iIndex_Award].GetAEComp().SetAttachedLayersToAnimateSimultaneously( true );
				return _sprite_Pick_MiniAward[iIndex_Award];

				case ( int ) EnumPickemPrizeCode.PICK_EM_MINOR_MATCH:
				_sprite_Pick_MinorAward[iIndex_Award].GetAEComp().ReplaceLayerWithPhantomSprite( 1, _sprite_Minor_particleOnClick[iIndex_Award], false );
				_sprite_Pick_MinorAward[iIndex_Award].GetAEComp().SetAttachedLayersToAnimateSimultaneously( true );
				return _sprite_Pick_MinorAward[iIndex_Award];

				case ( int ) EnumPickemPrizeCode.PICK_EM_MAJOR_MATCH:
				_sprite_Pick_MajorAward[iIndex_Award].GetAEComp().ReplaceLayerWithPhantomSprite( 1, _sprite_Major_particleOnClick[iIndex_Award], false );
				_sprite_Pick_MajorAward[iIndex_Award].GetAEComp().SetAttachedLayersToAnimateSimultaneously( true );
				return _sprite_Pick_MajorAward[iIndex_Award];

				case ( int ) EnumPickemPrizeCode.PICK_EM_MAXI_MATCH:
				_sprite_Pick_MaxiAward[iIndex_Award].GetAEComp().ReplaceLayerWithPhantomSprite( 1, _sprite_Maxi_particleOnClick[iIndex_Award], false );
				_sprite_Pick_MaxiAward[iIndex_Award].GetAEComp().SetAttachedLayersToAnimateSimultaneously( true );
				return _sprite_Pick_MaxiAward[iIndex_Award];
			}
			return pSprite;
		}

		/// <summary>
		/// Shows the next checkmark on the scoreboard. The layer is the type's base (Maxi 1, Major
		/// 4, Minor 7, Mini 10) plus the count of earlier picks of that type. For example, the
		/// third Mini pick reads count 2 and uses layer 12. Layers 1 to 12 are therefore the ones
		/// EndBonus blanks.
		/// </summary>
		private void AddCheckmarkToScoreboard() {
			float fTimeToStartAnimation = PhantomUtil.PhantomGetTimeMS();
			int iCurrentPrizeIndex = 0;
			// The same count serves as the checkmark slot and as the layer offset. Both are read
			// before ShowPrize increments it.
			iCurrentPrizeIndex = _iDict_ProgressiveScoreboardTracker[_prize_SelectedPrize.iPrizeType];
			int iIndexOfCheckmarkOnBoard = 0;
			if ( !bInstaSpinsEnabled ) {
				sprite_ScoreboardParticle.QueueKillParticles( fTimeToStartAnimation );
			}
			switch ( _prize_SelectedPrize.iPrizeType ) {
				case ( int ) EnumPickemPrizeCode.PICK_EM_MINI_MATCH:
				iIndexOfCheckmarkOnBoard = 10;
				_sprite_Pick_CheckMarkMiniAward[iCurrentPrizeIndex].SetFadeLevel( _fFLOAT1 );
				if ( !bInstaSpinsEnabled ) {
					_sprite_Pick_CheckMarkMiniAward[iCurrentPrizeIndex].QueueStartAnimation( fTimeToStartAnimation );
				}

				iIndexOfCheckmarkOnBoard = iIndexOfCheckmarkOnBoard + _iDict_ProgressiveScoreboardTracker[_prize_SelectedPrize.iPrizeType];
				_sprite_ScoreBoard.GetAnimatingAEComp().ReplaceLayerWithPhantomSprite( iIndexOfCheckmarkOnBoard, _sprite_Pick_CheckMarkMiniAward[iCurrentPrizeIndex], false );
				break;

				case ( int ) EnumPickemPrizeCode.PICK_EM_MINOR_MATCH:
				iIndexOfCheckmarkOnBoard = 7;
				_sprite_Pick_CheckMarkMinorAward[iCurrentPrizeIndex].SetFadeLevel( _fFLOAT1 );
				if ( !bInstaSpinsEnabled ) {
					_sprite_Pick_CheckMarkMinorAward[iCurrentPrizeIndex].QueueStartAnimation( fTimeToStartAnimation );
				}

				iIndexOfCheckmarkOnBoard = iIndexOfCheckmarkOnBoard + _iDict_ProgressiveScoreboardTracker[_prize_SelectedPrize.iPrizeType];
				_sprite_ScoreBoard.GetAnimatingAEComp().ReplaceLayerWithPhantomSprite( iIndexOfCheckmarkOnBoard, _sprite_Pick_CheckMarkMinorAward[iCurrentPrizeIndex], false );
				break;

				case ( int ) EnumPickemPrizeCode.PICK_EM_MAJOR_MATCH:
				iIndexOfCheckmarkOnBoard = 4;
				_sprite_Pick_CheckMarkMajorAward[iCurrentPrizeIndex].SetFadeLevel( _fFLOAT1 );
				if ( !bInstaSpinsEnabled ) {
					_sprite_Pick_CheckMarkMajorAward[iCurrentPrizeIndex].QueueStartAnimation( fTimeToStartAnimation );
				}

				iIndexOfCheckmarkOnBoard = iIndexOfCheckmarkOnBoard + _iDict_ProgressiveScoreboardTracker[_prize_SelectedPrize.iPrizeType];
				_sprite_ScoreBoard.GetAnimatingAEComp().ReplaceLayerWithPhantomSprite( iIndexOfCheckmarkOnBoard, _sprite_Pick_CheckMarkMajorAward[iCurrentPrizeIndex], false );
				break;

				case ( int ) EnumPickemPrizeCode.PICK_EM_MAXI_MATCH:
				iIndexOfCheckmarkOnBoard = 1;
				_sprite_Pick_CheckMarkMaxiAward[iCurrentPrizeIndex].SetFadeLevel( _fFLOAT1 );
				if ( !bInstaSpinsEnabled ) {
					_sprite_Pick_CheckMarkMaxiAward[iCurrentPrizeIndex].QueueStartAnimation( fTimeToStartAnimation );
				}

				iIndexOfCheckmarkOnBoard = iIndexOfCheckmarkOnBoard + _iDict_ProgressiveScoreboardTracker[_prize_SelectedPrize.iPrizeType];
				_sprite_ScoreBoard.GetAnimatingAEComp().ReplaceLayerWithPhantomSprite( iIndexOfCheckmarkOnBoard, _sprite_Pick_CheckMarkMaxiAward[iCurrentPrizeIndex], false );
				break;
			}

		}

		private void EndWaitForPick() {

		}

		private void InitRevealPick() {

		}

		/// <summary>
		/// Once the timer is done, it returns to the wait state if prizes remain. Otherwise it
		/// stops the loop sound and moves to the tally.
		/// </summary>
		private void UpdateRevealPick() {
			float fTimeToExitState = PhantomUtil.PhantomGetTimeMS();
			if ( _sprite_Timer.ActionsComplete() && _prize_SelectedPrize != null ) {
				_stateManager.ResetStateToFirst( true );
			}

			else if ( _sprite_Timer.ActionsComplete() && _prize_SelectedPrize == null ) {
				if ( !bInstaSpinsEnabled ) {
					_sprite_Timer.QueueStopSound( fTimeToExitState, _sample_Loop, false );
				}
				_stateManager.SetState( STATE_PERFORM_TALLY );
			}
		}

		private void EndRevealPick() {

		}

		/// <summary>
		/// The tally timeline below runs from the start time T. Example: with a tally-in duration
		/// of 4000 and an outro of 2000, the text appears at T+2750 and the swap to tally-out
		/// happens at T+5750. The text fades from T+7250 over 250 ms, and the timer ends at T+7750.
		/// </summary>
		private void InitPerformTally() {
			float fTimeToStartAnimation = PhantomUtil.PhantomGetTimeMS();
			float fFinalTallyDuration = _sprite_TallyIn.GetAEComp().GetAnimationDuration( -1, -1, -1 );
			// Per-round prize-to-sprite links are no longer needed after the reveals, and clearing
			// them lets the next round add the same prize objects again.
			_iDict_ProgressiveTracker.Clear();
			if ( !bInstaSpinsEnabled ) {
				_sprite_TallyIn.QueueFade( fTimeToStartAnimation, _fFLOAT0, _fFLOAT1, _fFLOAT0 );
				_sprite_TallyIn.QueueStartAnimation( fTimeToStartAnimation );
				_sprite_TallyIn_particle.QueueStartAnimation( fTimeToStartAnimation );


				// The amount text changes 1250 ms before the tally-in animation ends, then stays
				// for 3000 ms before tally-out takes over.
				fTimeToStartAnimation = fTimeToStartAnimation + ( fFinalTallyDuration - 1250 );

				//AMOUNTS
				_sprite_Tally_Font.SetFadeLevel( _fFLOAT1 );
				// The amount is formatted from pennies, and one of the format flags depends on
				// whether the bet per line is at least 100.
				_sprite_Tally_Font.QueueChangeText( fTimeToStartAnimation, HydraUtil.GetFormattedNumberStringFromPennies( _fFinalPrizeVal, true, _iBetPerLine >= 100, false, 1, true ) );
				fTimeToStartAnimation = fTimeToStartAnimation + 3000;
				_sprite_TallyIn.QueueFade( fTimeToStartAnimation, _fFLOAT1, _fFLOAT0, _fFLOAT0 );
				_sprite_TallyOut.QueueFade( fTimeToStartAnimation, _fFLOAT0, _fFLOAT1, _fFLOAT0 );
				_sprite_TallyOut.QueueStartAnimation( fTimeToStartAnimation );
			}
			float fOutroDuration = _sprite_TallyOut.GetAEComp().GetAnimationDuration( -1, -1, -1 );
			if ( !bInstaSpinsEnabled ) {
				// The fade starts from the font's current fade level, 500 ms before the tally-out
				// ends, and lasts 250 ms.
				_sprite_Tally_Font.QueueFade( fTimeToStartAnimation + fOutroDuration - 500, _sprite_Tally_Font.GetFadeLevel(), _fFLOAT0, 250f );
				fTimeToStartAnimation = fTimeToStartAnimation + fOutroDuration;
				_sprite_TallyOut.QueueFade( fTimeToStartAnimation, _fFLOAT1, _fFLOAT0, _fFLOAT0 );
				_sprite_Tally_Font.QueueChangeText( fTimeToStartAnimation + 0, "" );
				_sprite_Timer.QueueDummyAction( fTimeToStartAnimation, _fFLOAT0 );
			}
		}

		private void UpdatePerformTally() {
			if ( _sprite_Timer.ActionsComplete() ) {
				_stateManager.SetState( STATE_PERFORM_OUTRO );
			}
		}

		private void EndPerformTally() {

		}

		/// <summary>
		/// Fades out the board, shines, prizes and intro, and plays the outro composition. The
		/// timer waits for the outro's length.
		/// </summary>
		private void InitPerformOutro() {
			float fTimeToStartAnimation = PhantomUtil.PhantomGetTimeMS();
			// The duration comes from frames: for example, an end frame of 90 at 30 frames per
			// second gives 3000 ms.
			float fFinalOutroDuration = _sprite_OutroAE.GetAnimatingComposition().GetEndFrame() * 1000f / _sprite_OutroAE.GetAnimatingComposition().GetFrameRate();
			foreach ( PhantomSprite btnShine in _spritesList_BtnShine ) {
				if ( !bInstaSpinsEnabled ) {
					btnShine.QueueFade( fTimeToStartAnimation, _fFLOAT1, _fFLOAT0, _fFLOAT0 );
				}
				// The shine animation is stopped even with insta-spins on, where no fade is
				// queued.
				btnShine.StopAnimation();
			}
			foreach ( PhantomSprite sprite_cord in _spriteList_Cords ) {
				if ( !bInstaSpinsEnabled ) {
					sprite_cord.QueueFade( fTimeToStartAnimation, _fFLOAT1, _fFLOAT0, _fFLOAT0 );
				}
			}
			foreach ( PhantomSprite sprite_pick in _spriteList_Prizes ) {
				if ( !bInstaSpinsEnabled ) {
					sprite_pick.QueueFade( fTimeToStartAnimation, _fFLOAT1, _fFLOAT0, 50 );
				}
			}
			if ( !bInstaSpinsEnabled ) {
				_sprite_ScoreBoard.QueueFade( fTimeToStartAnimation, _fFLOAT1, _fFLOAT0, 50 );
				_sprite_IntroAE.QueueFade( fTimeToStartAnimation, _fFLOAT1, _fFLOAT0, _fFLOAT0 );
				_sprite_OutroAE.QueueFade( fTimeToStartAnimation, _fFLOAT0, _fFLOAT1, _fFLOAT0 );
				_sprite_OutroAE.QueueStartAnimation( fTimeToStartAnimation );
				_sprite_Timer.QueueDummyAction( fTimeToStartAnimation, fFinalOutroDuration );
			}
		}

		/// <summary>
		/// Enters STATE_END, which IsFinished checks and for which no callbacks are registered.
		/// </summary>
		private void UpdatePerformOutro() {
			if ( _sprite_Timer.ActionsComplete() ) {
				_stateManager.SetState( STATE_END );
			}
		}

		//PICK GAMES
		public void InitBonus( long iBet ) {
			// Each round must start here. It sets the bet, loads a new prize script and its first
			// prize, resets the simulated pick index, restores all fifteen rects and restarts the
			// state manager in the intro.
			_iBetPerLine = iBet;
			_prizeList_MasterList = _mathModel_ZC.GetJackpotMatchingPickScript();
			_prize_SelectedPrize = _prizeList_MasterList.GetNext();
			iSimulationButton = 0;
			RecollectPickemRects();
			_stateManager.ResetStateToFirst( false );
			_stateManager.SetState( STATE_PERFORM_INTRO );
		}

		/// <summary>
		/// The timer is updated before the state callbacks run, so ActionsComplete reflects this
		/// frame's time.
		/// </summary>
		public void UpdateBonus() {
			_sprite_Timer.Update();
			_stateManager.UpdateState();
		}

		public bool IsFinished() {
			return _stateManager.CurrentState == STATE_END;
		}

		public bool CanUpdateJackpotMeter() {
			return _bCanUpdateJackpotMeter;
		}

		/// <summary>
		/// Clears the per-round visuals and counts so the next InitBonus starts with empty award
		/// slots. Without the count reset, later rounds would index past the three award slots. It
		/// returns the value computed on the last pick.
		/// </summary>
		public long EndBonus() {
			_spriteList_Prizes.Clear();
			AnimatingAEComposition anim = _sprite_ScoreBoard.GetAnimatingAEComp();
			// Layers 1 to 12 are exactly the scoreboard layers that AddCheckmarkToScoreboard can
			// fill, and each is reset to a blank sprite.
			for ( int i = 1; i <= 12; i++ ) {
				anim.ReplaceLayerWithPhantomSprite( i, new PhantomSprite(), false );
			}
			_iDict_ProgressiveScoreboardTracker[(int)EnumPickemPrizeCode.PICK_EM_MINI_MATCH] = 0;
			_iDict_ProgressiveScoreboardTracker[(int)EnumPickemPrizeCode.PICK_EM_MINOR_MATCH] = 0;
			_iDict_ProgressiveScoreboardTracker[(int)EnumPickemPrizeCode.PICK_EM_MAJOR_MATCH] = 0;
			_iDict_ProgressiveScoreboardTracker[(int)EnumPickemPrizeCode.PICK_EM_MAXI_MATCH] = 0;
			return _fFinalPrizeVal;
		}

		/// <summary>
		/// Updates every sprite the bonus shows each frame, separately from the state logic in
		/// UpdateBonus.
		/// </summary>
		public void UpdateBonusGraphics() {
			int i = 0;
			for ( i = 0; i < _spriteList_UpdateRender.Count; i++ ) {
				_spriteList_UpdateRender[i].Update();
			}

			// Keeps the scoreboard on layer 6 of the intro composition at its current frame,
			// matching the pose set in InitPerformIntro.
			AnimatingAEComposition aeComp_Intro = _sprite_IntroAE.GetAnimatingAEComp();
			PhantomAfterEffectsFrameInfoDef pdef = aeComp_Intro.GetLayer( 6 ).GetFrame( aeComp_Intro.GetCurrentFrame() );
			_sprite_ScoreBoard.SetMidPositionXY( pdef.xPos, pdef.yPos );
			_sprite_ScoreBoard.SetXScale( pdef.xScale );
			_sprite_ScoreBoard.SetYScale( pdef.yScale );

			for ( i = 0; i < _spritesList_BtnShine.Count; i++ ) {
				_spritesList_BtnShine[i].Update();
			}

			for ( i = 0; i < _spriteList_Prizes.Count; i++ ) {
				_spriteList_Prizes[i].Update();
			}
			_sprite_AwardCoin_Particle.Update();
			_sprite_TallyIn.Update();
			_sprite_TallyOut.Update();
			_sprite_Tally_Font.Update();
		}

		/// <summary>
		/// Draws the sprites in this order: the render list, shines, prizes, coin-sound sprite,
		/// tally-in, tally-out, then the tally text.
		/// </summary>
		public void DrawBonusGraphics() {
			int i = 0;
			for ( i = 0; i < _spriteList_UpdateRender.Count; i++ ) {
				_spriteList_UpdateRender[i].Draw();
			}
			for ( i = 0; i < _spritesList_BtnShine.Count; i++ ) {
				_spritesList_BtnShine[i].Draw();
			}
			for ( i = 0; i < _spriteList_Prizes.Count; i++ ) {
				_spriteList_Prizes[i].Draw();
			}
			_sprite_AwardCoin_Particle.Draw();
			_sprite_TallyIn.Draw();
			_sprite_TallyOut.Draw();
			_sprite_Tally_Font.Draw();
		}
	}
}
