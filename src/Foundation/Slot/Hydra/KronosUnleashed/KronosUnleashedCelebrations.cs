/*
 * Builds and runs the big-win celebrations for three win levels. SetBigWinAssets creates particle,
 * font and animated composition sprites, places them into each other's composition layers, and
 * keeps the background overlay and info-text sprites passed in. When the base class sets a
 * celebration level, HandleMainAreaCelebrations calls a routine for that level. The routine queues
 * fades, layer toggles, animation starts and sounds at the current millisecond time. Update and
 * DrawMainAreaCelebrations then advance and draw those queues each frame, and StopCelebrations
 * clears them, stops the repeating fireworks timer, fades the sounds out and brings the info text
 * back. SetBigWinAssets must run before any of these, because they dereference the sprites it
 * creates.
 */
using UnityEngine;
using System;
using Unity.IL2CPP.CompilerServices;

namespace RENNOTIA.Foundation.Slot.Hydra.KronosUnleashed
{
	/// <summary>
	/// IL2CPP build options remove the generated null, array-bounds and divide-by-zero checks from
	/// this class's methods.
	/// </summary>
	[Il2CppSetOption(Option.NullChecks, false)]
	[Il2CppSetOption(Option.ArrayBoundsChecks, false)]
	[Il2CppSetOption(Option.DivideByZeroChecks, false)]
	public class KronosUnleashedCelebrations : HydraSlotCelebrations
	{
		//	assets
		private KronosUnleashedAssetMap				_assetMap_KU;

		//	phantom valuse
		private PhantomPoint						_point_CenterScreen;

		//	phantom sprites
		private PhantomSprite						_sprite_TransToFG;
		private PhantomSprite						_sprite_TransToFGFrameStack;
		private PhantomSprite						_sprite_BigWinIntroFramestack;
		private PhantomSprite						_sprite_BigWinOverlay;
		private PhantomSprite						_sprite_BigWinTallyText;
		private PhantomSprite						_sprite_BigWinSideSpark;
		private PhantomSprite						_sprite_BigWinFontLightning;
		private PhantomSprite						_sprite_BigWinBlue;
		private PhantomSprite						_sprite_BigWinPurple;
		private PhantomSprite						_sprite_BigWinOrange;
		private PhantomSprite						_sprite_BigWinGreen;
		private PhantomSprite						_sprite_BigWinWhite;
		private PhantomSprite						_sprite_BigWinParticle;

		private PhantomSprite						_sprite_Sounds; //	utility sprite for sound payback

		//	own celebration sprites
		private PhantomSprite						_sprite_BigWinBkgOverlay;
		private PhantomSprite						_sprite_BigWinIntro;
		private PhantomSprite						_sprite_BigWinLoop;
		private PhantomSprite						_sprite_BigWinTrails;
		private PhantomSprite						_sprite_BigWinCoinSpray;

		//	references to other celebration sprites
		private PhantomSprite[]						_sprites_InfoTexts;

		//	celebration sample
		private PhantomSample						_sample_Celebration;

		//	winning text
		private int									_iCurrentInfoText;

		//	timings
		private float								_fTransInFramestackDuration =	400f;
		/// <summary>
		/// Read from the big-win particle asset in SetBigWinAssets and used as the interval of the
		/// fireworks timer in FadeInFireworks.
		/// </summary>
		private float								_fRepeatBigWinParticleDuration; //	set after loading in correct asset
		/// <summary>
		/// Timings are milliseconds added to PhantomGetTimeMS; the start delays offset sounds from
		/// the moment a level begins, e.g. fanfare at +1000 and speech at +1500.
		/// </summary>
		private float								_fFanfareStartDelay =			1000f;
		private float								_fFlyBy3KDipStartDelay =		1000f;
		private float								_fThePowerOfKronosStartDelay =	1500f;
		private float								_fInfoTextFadeDuration =		500f;
		private float								_fSoundFadeDuration =			1000f;
		private float								_fBangupFadeUpDuration =		5000f;
		private float								_fBigWinTallyLingerDuration =	2000f;

		//	BigWin words (one is picked at random)
		private string[]							_strings_BigWinWords;

		/// <summary>
		/// Only stores the asset map and the info-text index; no sprite exists until
		/// SetBigWinAssets is called.
		/// </summary>
		public KronosUnleashedCelebrations(bool showingCash, KronosUnleashedAssetMap assets, int iCurrentInfoText) : base( showingCash )
		{
			_assetMap_KU						= assets;
			_iCurrentInfoText					= iCurrentInfoText;
		}

		public void SetBigWinAssets( PhantomSprite sprite_BigWinBkgOverlay, PhantomSprite[] sprites_InfoTexts )
		{
			// Every sprite built below is centred on this point.
			_point_CenterScreen =						_assetMap_KU.Coords.GetMidPoint( 0 );
			_fRepeatBigWinParticleDuration =			_assetMap_KU._particle_BigWin_Particle.GetAssetDuration();

			//	create sprites
			_sprite_TransToFG =							PhantomSpriteFactory.CreateAnimatingAECompSprite( _assetMap_KU._aeComp_Trans_To_FG_AECompData, _point_CenterScreen, 1f );
			// One framestack instance is created and later placed in layers 0 to 3 of the
			// transition composition, so all four layers show the same sprite.
			_sprite_TransToFGFrameStack =				new PhantomSprite( _assetMap_KU._animTilemap_Framestack );
			_sprite_TransToFGFrameStack.SetMidPosition(	_point_CenterScreen );
			_sprite_TransToFGFrameStack.SetFadeLevel(	1f );

			_sprite_BigWinIntroFramestack =				new PhantomSprite( _assetMap_KU._animTilemap_Framestack_Loop );
			_sprite_BigWinIntroFramestack.SetMidPosition( _point_CenterScreen );
			_sprite_BigWinIntroFramestack.SetFadeLevel(	1f );

			// Both font sprites start with empty text; the overlay gets a random word in
			// FadeInBigWinIntro and the tally text is filled by UpdateWinAmount.
			_sprite_BigWinOverlay =						PhantomSpriteFactory.CreateFontSprite( _assetMap_KU.font_BigWinOverlay,		_point_CenterScreen, 1f, "",	1f );
			_sprite_BigWinTallyText =					PhantomSpriteFactory.CreateFontSprite( _assetMap_KU.font_RespinTallyFont,	_point_CenterScreen, 1f, "",	1f );

			_sprite_BigWinSideSpark =					PhantomSpriteFactory.CreateParticleSprite( _assetMap_KU._particle_BigWinSideSpark, _point_CenterScreen, 1f, true, true );
			_sprite_BigWinFontLightning =				PhantomSpriteFactory.CreateParticleSprite( _assetMap_KU._particle_BigWin_FontLightning, _point_CenterScreen, 1f, true, true );

			// These trail particles act as templates; only their clones are placed in the trails
			// composition.
			_sprite_BigWinBlue =						PhantomSpriteFactory.CreateParticleSprite( _assetMap_KU._particle_ATTACH_BigWinTrail_Blue, _point_CenterScreen, 1f, false, true );
			_sprite_BigWinPurple =						PhantomSpriteFactory.CreateParticleSprite( _assetMap_KU._particle_ATTACH_BigWinTrail_Purple, _point_CenterScreen, 1f, false, true );
			_sprite_BigWinOrange =						PhantomSpriteFactory.CreateParticleSprite( _assetMap_KU._particle_ATTACH_BigWinTrail_Orange, _point_CenterScreen, 1f, false, true );
			_sprite_BigWinGreen =						PhantomSpriteFactory.CreateParticleSprite( _assetMap_KU._particle_ATTACH_BigWinTrail_Green, _point_CenterScreen, 1f, false, true );
			_sprite_BigWinWhite =						PhantomSpriteFactory.CreateParticleSprite( _assetMap_KU._particle_ATTACH_BigWinTrail_White, _point_CenterScreen, 1f, false, true );

			_sprite_BigWinParticle =					PhantomSpriteFactory.CreateParticleSprite( _assetMap_KU._particle_BigWin_Particle, _point_CenterScreen, 1f, true, true );


			// Has no asset and is never drawn; its action queue is used only to schedule sound
			// playback and fades.
			_sprite_Sounds =							new PhantomSprite();

			//	assign passed in references
			_sprite_BigWinBkgOverlay =					sprite_BigWinBkgOverlay;

			//	build aecomps
			_sprite_TransToFG.GetAEComp().ReplaceLayerWithPhantomSprite( 0, _sprite_TransToFGFrameStack, false );
			_sprite_TransToFG.GetAEComp().ReplaceLayerWithPhantomSprite( 1, _sprite_TransToFGFrameStack, false );
			_sprite_TransToFG.GetAEComp().ReplaceLayerWithPhantomSprite( 2, _sprite_TransToFGFrameStack, false );
			_sprite_TransToFG.GetAEComp().ReplaceLayerWithPhantomSprite( 3, _sprite_TransToFGFrameStack, false );

			_sprite_TransToFG.GetAEComp().SetAttachedLayersToAnimateSimultaneously( true );


			// The intro starts at fade 0 and embeds the whole transition composition as layer 1,
			// with the loop framestack in layers 2 to 4, the word overlay in 5 and the tally text
			// in 6.
			_sprite_BigWinIntro =						PhantomSpriteFactory.CreateAnimatingAECompSprite( _assetMap_KU._aeComp_CEL_Intro_AECompData, _point_CenterScreen, 0f );
			_sprite_BigWinIntro.GetAEComp().ReplaceLayerWithPhantomSprite( 1, _sprite_TransToFG, false );
			_sprite_BigWinIntro.GetAEComp().ReplaceLayerWithPhantomSprite( 2, _sprite_BigWinIntroFramestack, false );
			_sprite_BigWinIntro.GetAEComp().ReplaceLayerWithPhantomSprite( 3, _sprite_BigWinIntroFramestack, false );
			_sprite_BigWinIntro.GetAEComp().ReplaceLayerWithPhantomSprite( 4, _sprite_BigWinIntroFramestack, false );
			_sprite_BigWinIntro.GetAEComp().ReplaceLayerWithPhantomSprite( 5, _sprite_BigWinOverlay,	true );
			_sprite_BigWinIntro.GetAEComp().ReplaceLayerWithPhantomSprite( 6, _sprite_BigWinTallyText, false );

			_sprite_BigWinIntro.GetAEComp().SetAttachedLayersToAnimateSimultaneously( true );


			_sprite_BigWinLoop =						PhantomSpriteFactory.CreateAnimatingAECompSprite( _assetMap_KU._aeComp_CEL_Loop_AECompData, _point_CenterScreen, 0f );
			// The width of the original layer 2 is read before that layer is replaced, so it can
			// become the drawing limit for the tally text placed there.
			float fLoopLayer2LimitX =					_sprite_BigWinLoop.GetAEComp().GetLayer( 2 ).GetWidth();
			// Clones give the loop its own particle instances, separate from the template sprites.
			_sprite_BigWinLoop.GetAEComp().ReplaceLayerWithPhantomSprite( 0, _sprite_BigWinSideSpark.Clone(), false );
			_sprite_BigWinLoop.GetAEComp().ReplaceLayerWithPhantomSprite( 1, _sprite_BigWinFontLightning.Clone(), false );
			// The same tally text instance is used as intro layer 6, so one SetText updates both
			// compositions.
			_sprite_BigWinLoop.GetAEComp().ReplaceLayerWithPhantomSprite( 2, _sprite_BigWinTallyText, false );
			_sprite_BigWinLoop.GetAEComp().GetLayer( 2 ).GetReplacementSprite().SetDrawWithinWidth( fLoopLayer2LimitX );

			_sprite_BigWinLoop.GetAEComp().SetAttachedLayersToAnimateSimultaneously( true );


			_sprite_BigWinTrails =						PhantomSpriteFactory.CreateAnimatingAECompSprite( _assetMap_KU._aeComp_BigWin_Trails_AECompData, _point_CenterScreen, 1f );
			// Ten layers are filled from five colour templates, each with its own clone; blue
			// appears at 0, 4 and 7, white at 5 and 6.
			_sprite_BigWinTrails.GetAEComp().ReplaceLayerWithPhantomSprite( 0, _sprite_BigWinBlue.Clone(), false );
			_sprite_BigWinTrails.GetAEComp().ReplaceLayerWithPhantomSprite( 1, _sprite_BigWinPurple.Clone(), false );
			_sprite_BigWinTrails.GetAEComp().ReplaceLayerWithPhantomSprite( 2, _sprite_BigWinOrange.Clone(), false );
			_sprite_BigWinTrails.GetAEComp().ReplaceLayerWithPhantomSprite( 3, _sprite_BigWinGreen.Clone(), false );
			_sprite_BigWinTrails.GetAEComp().ReplaceLayerWithPhantomSprite( 4, _sprite_BigWinBlue.Clone(), false );
			_sprite_BigWinTrails.GetAEComp().ReplaceLayerWithPhantomSprite( 5, _sprite_BigWinWhite.Clone(), false );
			_sprite_BigWinTrails.GetAEComp().ReplaceLayerWithPhantomSprite( 6, _sprite_BigWinWhite.Clone(), false );
			_sprite_BigWinTrails.GetAEComp().ReplaceLayerWithPhantomSprite( 7, _sprite_BigWinBlue.Clone(), false );
			_sprite_BigWinTrails.GetAEComp().ReplaceLayerWithPhantomSprite( 8, _sprite_BigWinOrange.Clone(), false );
			_sprite_BigWinTrails.GetAEComp().ReplaceLayerWithPhantomSprite( 9, _sprite_BigWinPurple.Clone(), false );

			_sprite_BigWinTrails.GetAEComp().SetAttachedLayersToAnimateSimultaneously( true );


			_sprite_BigWinCoinSpray =					PhantomSpriteFactory.CreateParticleSprite( _assetMap_KU._particle_BigWin_CoinSpray, _point_CenterScreen, 1f, true, true );


			//	BigWin word strings from the asset map
			_strings_BigWinWords =						_assetMap_KU.string_BigWinWords;


			//	need this later
			_sprites_InfoTexts =						sprites_InfoTexts;
		}

		/// <summary>
		/// Keeps the index used by FadeOutInfoText and StopCelebrations on the info text that is
		/// currently shown.
		/// </summary>
		public void SetCurrentInfoText( int iCurrentInfoText )
		{
			_iCurrentInfoText = iCurrentInfoText; // Need to update this, because this class holds its own value
		}

		protected override void InitThresholdLevels()
		{
			// Entries 1 to 4 are set here; the huge value at 4 cannot be reached by any realistic
			// value, and the handlers in this class treat every level of 3 and up the same.
			fThresholds[1] = 10.0f;
			fThresholds[2] = 25.0f;
			fThresholds[3] = 50.0f;
			fThresholds[4] = 1e+19f;
		}

		/// <summary>
		/// Only forwards to the base accumulator.
		/// </summary>
		protected override void AddToAccumulator( long credits, float fDuration, float fStartTime )
		{
			base.AddToAccumulator( credits, fDuration, fStartTime );
		}

		/// <summary>
		/// Integer division truncates the win to whole multiples of the total bet. The loop scans
		/// from the highest entry down and returns the first index whose amount x strictly exceeds,
		/// or 0 if none does. With entries {0, 10, 25}, x = 30 gives 2, and x = 25 gives 1.
		/// </summary>
		protected override int GetBangupSampleIndex( long lBetAmount, long lTotalWinAmount )
		{
			int iReplayLoopLevel = 0;
			long x = lTotalWinAmount / GetTotalBetAmount();
			for( int i = iWinAmounts.Length - 1; i >= 0; --i )
			{
				if( x > iWinAmounts[i] )
				{
					iReplayLoopLevel = i;
					break;
				}
			}
			return iReplayLoopLevel;
		}

		/// <summary>
		/// HasStingerPlayed is reset on every call, even when there is no sample.
		/// </summary>
		protected override void PlayCelebrationSample()
		{
			float fTime = PhantomUtil.PhantomGetTimeMS();

			PhantomSample sample = GetCelebrationSample( iCurrentCelebrationLevel );

			HasStingerPlayed = false;

			if( sample != null )
			{
				if( ShouldPlayCelebrationSample( sample ) )
				{
					// Levels 3 and up ramp the sample in over the 5000 ms bang-up fade toward
					// level 100 instead of starting it at once.
					if( iCurrentCelebrationLevel >= 3 ) // if top award epic
					{
						sample.SetFadeIn( _fBangupFadeUpDuration, 100f, 1 );
					}
					else
					{
						sample.Play();
					}
				}

				// The counter and stinger controllers are touched only when a sample exists for
				// the level.
				if( pSprite_BaseCountersController != null )
				{
					//	clear previous actions
					pSprite_BaseCountersController.ClearActionsQueue();

					if( pSprite_BaseStingersController != null )
					{
						pSprite_BaseStingersController.ClearActionsQueue();
					}

					//	this needs to be after queue is cleared
					pSprite_BaseCountersController.QueueDummyAction( fTime, fCurrentCountUpDuration );
				}
			}
		}


		protected override void HandleMainAreaCelebrations()
		{
			// Each level has its own routine, and the base handling always runs afterwards.
			if( iCurrentCelebrationLevel >= 3 )
			{
				HandleLevelThreeBigWinCelebration();
			}
			else if( iCurrentCelebrationLevel >= 2 )
			{
				HandleLevelTwoBigWinCelebration();
			}
			else if( iCurrentCelebrationLevel >= 1 )
			{
				HandleLevelOneBigWinCelebration();
			}

			base.HandleMainAreaCelebrations();
		}

		/// <summary>
		/// Level 1 shows only the loop, with side sparks off and font lightning on, and queues no
		/// intro, fireworks or fanfare.
		/// </summary>
		private void HandleLevelOneBigWinCelebration()
		{
			float fTime = PhantomUtil.PhantomGetTimeMS();

			FadeInAmbientBackground( fTime );
			FadeOutInfoText( fTime );
			FadeInBigWinLoop( fTime, true, false );
		}

		/// <summary>
		/// Level 2 hides the intro's framestack layers (true) and keeps both loop particle layers
		/// on.
		/// </summary>
		private void HandleLevelTwoBigWinCelebration()
		{
			float fTime = PhantomUtil.PhantomGetTimeMS();

			FadeInAmbientBackground( fTime );
			FadeOutInfoText( fTime );

			_sprite_Sounds.QueuePlaySound( fTime + _fFanfareStartDelay,				_assetMap_KU.sample_BIGWIN_FANFARE);
			_sprite_Sounds.QueuePlaySound( fTime + _fThePowerOfKronosStartDelay,	_assetMap_KU.sample_spch_thepowerofkronos);

			FadeInBigWinIntro( fTime, true );
			FadeInBigWinLoop( fTime, false, false );
			FadeInFireworks( fTime );
			FadeInCoinSpray( fTime );

			// The intro fades from 1 to 0 once its composition animation has run its full length.
			_sprite_BigWinIntro.QueueFade( fTime + _sprite_BigWinIntro.GetAEComp().GetAnimationDuration(), 1f, 0f );
		}

		/// <summary>
		/// Level 3 adds the Kronos effect and a fly-by sound, and shows the intro's framestack
		/// layers (false).
		/// </summary>
		private void HandleLevelThreeBigWinCelebration()
		{
			float fTime = PhantomUtil.PhantomGetTimeMS();

			FadeInAmbientBackground( fTime );
			FadeOutInfoText( fTime );

			// Transition layers 0 to 3 are turned on at start and turned off again 400 ms later,
			// so the framestack transition shows only briefly.
			_sprite_TransToFG.QueueDisableAECompLayer( fTime, 0, false );
			_sprite_TransToFG.QueueDisableAECompLayer( fTime, 1, false );
			_sprite_TransToFG.QueueDisableAECompLayer( fTime, 2, false );
			_sprite_TransToFG.QueueDisableAECompLayer( fTime, 3, false );

			_sprite_Sounds.QueuePlaySound( fTime,									_assetMap_KU.sample_BIGWIN_SFX_KRONOS );
			_sprite_Sounds.QueuePlaySound( fTime + _fFlyBy3KDipStartDelay,			_assetMap_KU.sample_Liquid_BigWinFlyby3B_3kDip);

			_sprite_Sounds.QueuePlaySound( fTime + _fFanfareStartDelay,				_assetMap_KU.sample_BIGWIN_FANFARE);
			_sprite_Sounds.QueuePlaySound( fTime + _fThePowerOfKronosStartDelay,	_assetMap_KU.sample_spch_thepowerofkronos);

			FadeInBigWinIntro( fTime, false );
			FadeInBigWinLoop( fTime, false, false );
			FadeInFireworks( fTime );
			FadeInCoinSpray( fTime );

			_sprite_TransToFG.QueueDisableAECompLayer( fTime + _fTransInFramestackDuration, 0, true );
			_sprite_TransToFG.QueueDisableAECompLayer( fTime + _fTransInFramestackDuration, 1, true );
			_sprite_TransToFG.QueueDisableAECompLayer( fTime + _fTransInFramestackDuration, 2, true );
			_sprite_TransToFG.QueueDisableAECompLayer( fTime + _fTransInFramestackDuration, 3, true );

			// fTime is advanced past the intro animation, so the fade from 1 to 0 starts when the
			// intro finishes.
			fTime += _sprite_BigWinIntro.GetAEComp().GetAnimationDuration();
			_sprite_BigWinIntro.QueueFade( fTime, 1f, 0f );
		}

		//	Background overlay
		private void FadeInAmbientBackground( float fTime )
		{
			// Clearing first drops any actions still pending from an earlier celebration.
			_sprite_BigWinBkgOverlay.ClearActionsQueue();
			_sprite_BigWinBkgOverlay.QueueStartAnimation( fTime );
		}

		private void FadeOutInfoText( float fTime )
		{
			// Fades the current info text from whatever level it has to 0 over 500 ms.
			_sprites_InfoTexts[_iCurrentInfoText].ClearActionsQueue();
			_sprites_InfoTexts[_iCurrentInfoText].QueueFadeFromCurrent( fTime, 0f, _fInfoTextFadeDuration );
		}

		private void FadeInBigWinIntro( float fTime, bool bIntroFramestackDisabled )
		{
			// The int overload of Random.Range excludes the upper bound, so any index from 0 to
			// Length-1 can be picked; the word is shown in upper case.
			int iRandomWordIndex = UnityEngine.Random.Range(0, _strings_BigWinWords.Length);
			_sprite_BigWinIntro.GetAEComp().GetLayer( 5 ).GetReplacementSprite().SetText( _strings_BigWinWords[iRandomWordIndex].ToUpper() );

			_sprite_BigWinIntro.QueueDisableAECompLayer( fTime, 1, bIntroFramestackDisabled );
			_sprite_BigWinIntro.QueueDisableAECompLayer( fTime, 2, bIntroFramestackDisabled );
			_sprite_BigWinIntro.QueueDisableAECompLayer( fTime, 3, bIntroFramestackDisabled );
			_sprite_BigWinIntro.QueueDisableAECompLayer( fTime, 4, bIntroFramestackDisabled );
			// Tally text layer 6 is always hidden in the intro, so the tally shows only in the
			// loop.
			_sprite_BigWinIntro.QueueDisableAECompLayer( fTime, 6, true );

			_sprite_BigWinIntro.QueueFade( fTime, 0f, 1f );
			_sprite_BigWinIntro.QueueStartAnimation( fTime );
		}

		private void FadeInCoinSpray( float fTime )
		{
			_sprite_BigWinCoinSpray.ClearActionsQueue();
			_sprite_BigWinCoinSpray.QueueStartAnimation( fTime );

			// Queues the coins loop sound to fade in from fTime, with 3000 as the fade time.
			_sprite_Sounds.QueueFadeInSound( fTime, 3000f, _assetMap_KU.sample_Liquid_BigWinCoinsLoop, true, 100 );
		}


		private void FadeInBigWinLoop( float fTime, bool bSideSparksDisabled, bool bFontLightningDisabled )
		{
			_sprite_BigWinLoop.ClearActionsQueue();
			// The fade is set to 0 at once, so a loop left visible by a previous celebration does
			// not show before the queued fade-in.
			_sprite_BigWinLoop.SetFadeLevel( 0f );

			_sprite_BigWinLoop.QueueDisableAECompLayer( fTime, 0, bSideSparksDisabled );
			_sprite_BigWinLoop.QueueDisableAECompLayer( fTime, 1, bFontLightningDisabled );

			_sprite_BigWinLoop.QueueFade( fTime, 0f, 1f );
			_sprite_BigWinLoop.QueueStartAnimation( fTime );

			_sprite_Sounds.QueueFadeInSound( fTime, 3000f, _assetMap_KU.sample_Liquid_BigWinElectricityMono, true, 100 );
		}

		private void FadeInFireworks( float fTime )
		{
			_sprite_BigWinTrails.ClearActionsQueue();
			_sprite_BigWinTrails.QueueStartAnimation( fTime );
			_sprite_BigWinParticle.ClearActionsQueue();
			_sprite_BigWinParticle.QueueStartAnimation( fTime );

			// Timer id 106 calls StartFireworksAnimation at intervals of the particle asset's
			// duration; StopCelebrations stops the timer by the same id, so the two ids must
			// match.
			HydraTime.StartTimer( _fRepeatBigWinParticleDuration, true, 106, StartFireworksAnimation );
		}
		
		/// <summary>
		/// Restarts the trails and particles from the beginning: each is stopped, its queue
		/// cleared, and a new start queued at the current time.
		/// </summary>
		private void StartFireworksAnimation()
		{
			float fTime = PhantomUtil.PhantomGetTimeMS();

			_sprite_BigWinTrails.StopAnimation();
			_sprite_BigWinParticle.StopAnimation();

			_sprite_BigWinTrails.ClearActionsQueue();
			_sprite_BigWinTrails.QueueStartAnimation( fTime );
			_sprite_BigWinParticle.ClearActionsQueue();
			_sprite_BigWinParticle.QueueStartAnimation( fTime );
		}

		/// <summary>
		/// Runs after the base stop, and only for level 1 and up.
		/// </summary>
		public override void StopCelebrations()
		{
			base.StopCelebrations();

			if( iCurrentCelebrationLevel >= 1 ) //	Big Win and up
			{
				float fTime = PhantomUtil.PhantomGetTimeMS();

				_sprite_BigWinBkgOverlay.ClearActionsQueue();
				_sprite_BigWinBkgOverlay.KillParticles();
				_sprite_BigWinBkgOverlay.StopAnimation();

				_sprite_BigWinIntro.ClearActionsQueue();
				_sprite_BigWinIntro.SetFadeLevel( 0f );

				_sprite_BigWinLoop.ClearActionsQueue();
				// The loop is held at full fade with its spark and lightning layers off, so only
				// the tally lingers for 2000 ms. It then fades over 500 ms and stops.
				_sprite_BigWinLoop.SetFadeLevel( 1f );
				_sprite_BigWinLoop.QueueDisableAECompLayer( fTime, 0, true );
				_sprite_BigWinLoop.QueueDisableAECompLayer( fTime, 1, true );
				_sprite_BigWinLoop.QueueFade( fTime	+ _fBigWinTallyLingerDuration, 1f, 0f, _fInfoTextFadeDuration );
				_sprite_BigWinLoop.QueueStopAnimation( fTime + _fBigWinTallyLingerDuration );

				_sprites_InfoTexts[_iCurrentInfoText].ClearActionsQueue();
				// The info text is hidden at once and fades back to 1 from fTime + 2500, after the
				// loop has fully faded out, finishing at fTime + 3000.
				_sprites_InfoTexts[_iCurrentInfoText].SetFadeLevel( 0f );
				_sprites_InfoTexts[_iCurrentInfoText].QueueFadeFromCurrent( fTime
					+ _fBigWinTallyLingerDuration
					+ _fInfoTextFadeDuration,
					1f,
					_fInfoTextFadeDuration );

				HydraTime.StopTimer( 106 );
				
				_sprite_BigWinTrails.ClearActionsQueue();
				_sprite_BigWinTrails.StopAnimation();
				_sprite_BigWinParticle.ClearActionsQueue();
				_sprite_BigWinParticle.StopAnimation();
				_sprite_BigWinCoinSpray.ClearActionsQueue();
				_sprite_BigWinCoinSpray.StopAnimation();

				// Clearing the sound queue also drops plays not yet started, such as speech queued
				// 1500 ms after the level began.
				_sprite_Sounds.ClearActionsQueue();
				_sprite_Sounds.QueueFadeOutSound( fTime, _fSoundFadeDuration, _assetMap_KU.sample_BIGWIN_FANFARE );
				_sprite_Sounds.QueueFadeOutSound( fTime, _fSoundFadeDuration, _assetMap_KU.sample_BIGWIN_SFX_KRONOS );
				_sprite_Sounds.QueueFadeOutSound( fTime, _fSoundFadeDuration, _assetMap_KU.sample_Liquid_BigWinCoinsLoop );
				_sprite_Sounds.QueueFadeOutSound( fTime, _fSoundFadeDuration, _assetMap_KU.sample_Liquid_BigWinElectricityMono );
			}
		}

		/// <summary>
		/// Exposes the base count-up duration as a float.
		/// </summary>
		public float GetCountUpDurationFromBase( long betAmount, long totalWinAmount )
		{
			return (float)GetCountupDuration( betAmount, totalWinAmount );
		}

		public void DoCelebrationActionsForFakePayout( long lTotalBetAmount, long lCreditsWon )
		{
			// The level must be set first, because the celebration handlers that follow read it.
			iCurrentCelebrationLevel = GetPayoutThreshold( lTotalBetAmount, lCreditsWon );
			DoPrePayCountup( lCreditsWon, GetCountupDuration( lTotalBetAmount, lCreditsWon ), PhantomUtil.PhantomGetTimeMS() );
			if( GetShowCelebrations() )
			{
				HandleMainAreaCelebrations();
				HandleWinMeterCelebrations();
			}
			PlayPayingOutSound( false );
		}

		public override void Update()
		{
			// Only the sprites created in SetBigWinAssets are updated here, plus the sound queue;
			// the passed-in overlay and info-text sprites are not.
			base.Update();

			//	Update KU foreground sprites
			_sprite_BigWinIntro.Update();
			_sprite_BigWinLoop.Update();
			_sprite_BigWinTrails.Update();
			_sprite_BigWinParticle.Update();
			_sprite_BigWinCoinSpray.Update();
			_sprite_Sounds.Update();
		}

		protected override void UpdateWinAmount()
		{
			// A current value of 0 leaves the previous text in place; the text is shared by the
			// intro and loop compositions.
			if( _sprite_BigWinTallyText != null && m_Accumulator_winAmount.GetCurrentValue() > 0 )
			{
				_sprite_BigWinTallyText.SetText( HydraUtil.GetFormattedNumberStringFromPennies( m_Accumulator_winAmount.GetCurrentValue(), true, m_iBetPerLine >= 100, true, 1, m_bShowWinAsCash ) );
			}
		}

		public override void DrawMainAreaCelebrations()
		{
			// Only these five foreground sprites are drawn here; the sounds sprite is updated but
			// never drawn.
			base.DrawMainAreaCelebrations();

			//	Draw KU foreground sprites
			_sprite_BigWinCoinSpray.Draw();
			_sprite_BigWinLoop.Draw();
			_sprite_BigWinTrails.Draw();
			_sprite_BigWinParticle.Draw();
			_sprite_BigWinIntro.Draw();
		}

	}
}
