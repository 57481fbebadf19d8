/*
 * Runs a short staged sequence that dims a lower-screen column and plays one of two randomly
 * chosen celebration animations with sound. It then fades in full-reel wild overlays on the reels
 * flagged in WildReelsForSpin and hides the real reels underneath. The owner sets CurrentSpin and
 * WildReelsForSpin, then calls InitBonus, which builds the animation and enters the intro
 * substate; the enter and update handlers registered in the constructor then drive the intro and
 * placement substates in turn. Each substate ends when the shared dummy timer finishes its queued
 * actions. The placement substate then stops reel 0, frees the animation and switches to -1. The
 * owner draws through the three Render methods and releases the overlays with ClearWildReels.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.MichaelJacksonIconLeaveMeAlone
{
	using Unity.IL2CPP.CompilerServices;

	[Il2CppSetOption(Option.NullChecks, false)]
	[Il2CppSetOption(Option.ArrayBoundsChecks, false)]
	[Il2CppSetOption(Option.DivideByZeroChecks, false)]
    public class MichaelJacksonIconLeaveMeAloneLMAWildPlacementBonus : MichaelJacksonIconLeaveMeAloneBonus
    {
        #region Constants

        /// <summary>
        /// Substate IDs used as keys into the enter and update tables; the placement update handler
        /// finishes by switching to -1 rather than to one of these.
        /// </summary>
        private const int SUBSTATE_INTRO = 100;
        private const int SUBSTATE_PLACE_WILD_REELS = 101;
        private const int SUBSTATE_OUTRO = 102;

        #endregion

        #region Private Variables

        private MichaelJacksonIconLeaveMeAloneAssetMap _assetMap_Game;
        //Phantom Point for the MidPoint of the whole screen
        private PhantomPoint _point_CenterScreen;
        //Reference to ReelSet_LMA that is created in AssetMap
        private HydraReelSet _reelSet_LeaveMeAlone;
        //Phantom Sprite WhooHoo.
        private PhantomSprite _sprite_WhooHoo;
        //Phantom Sprite for Black Background between spins.
        private PhantomSprite _sprite_BlackBackground;
        //Phantom Sprites for Added Full Reel Wilds Dictionary.
        private Dictionary<int, PhantomSprite> _sprites_LMAAddedFullReelWilds;
        //Dictionary of Wild reels and their RS_MidPoints.
        private Dictionary<int, PhantomPoint> _points_WildReelMidPoints;
        //Variable to Store which type of Whoo Hoo to play.
        private int _iWhooHooType;
        //Variable to Store positions for Ordered Guitar sounds.
        private int _iCurrentWildReeldForFullReelWildCreation;
        /// <summary>
        /// Each timer callback reads the reel at its counter and then advances it, so the Nth
        /// firing of TurnOnWildReels or TurnOffReels handles reel N; InitBonus resets both counters
        /// to 0.
        /// </summary>
        private int _iCurrentWildReeldForReelsTurningOff;
        //Phantom Rect for _sprite_BlackBackground -- this is the entire unburied center lower Screen.
        private PhantomRect _rect_WhooHoo;

        #endregion

        #region Constructor


        public MichaelJacksonIconLeaveMeAloneLMAWildPlacementBonus(MichaelJacksonIconLeaveMeAloneAssetMap assetMap_game, HydraReelSet reelSet_LeaveMeAlone, PhantomSprite blackBkg)
        {

            _assetMap_Game = assetMap_game;
            _reelSet_LeaveMeAlone = reelSet_LeaveMeAlone;

            // The lower-screen column mask rect is the area the dimmer covers and the clip area
            // used by RenderGameOverlay.
            _rect_WhooHoo = _assetMap_Game.Coords.GetRect((int)MichaelJacksonIconLeaveMeAloneAssetMap.MichaelJacksonIconRectCoordEnum.Rect_LowerScreenReelLMAColumnMask);
            _sprite_BlackBackground = blackBkg;
            _sprite_BlackBackground.SetFadeLevel(0f);
            _sprite_BlackBackground.SetMidPosition(_rect_WhooHoo.Center());
            // Scales the texture to fill the rect exactly, e.g. a 100-wide texture and a 400-wide
            // rect give an X scale of 4; the sprite starts fully transparent until the intro fades
            // it in.
            float fXScale = _rect_WhooHoo.w / blackBkg.GetPhantomTexture().GetWidth();
            _sprite_BlackBackground.SetXScale(fXScale);
            float fYScale = _rect_WhooHoo.h / blackBkg.GetPhantomTexture().GetHeight();
            _sprite_BlackBackground.SetYScale(fYScale);
            _point_CenterScreen = _assetMap_Game.Coords.GetMidPoint((int)MichaelJacksonIconLeaveMeAloneAssetMap.MichaelJacksonIconMidPointEnum.Point_CENTERSCREEN);
            _sprites_LMAAddedFullReelWilds = new Dictionary<int, PhantomSprite>();
            _points_WildReelMidPoints = new Dictionary<int, PhantomPoint>();

            // Midpoints exist for reels 0, 1, 3 and 4 only, so AddFullReelWildTexture must never
            // look up reel 2.
            _points_WildReelMidPoints.Add(0, _assetMap_Game.Coords.GetMidPoint((int)MichaelJacksonIconLeaveMeAloneAssetMap.MichaelJacksonIconMidPointEnum.Point_REEL_0_LMA));
            _points_WildReelMidPoints.Add(1, _assetMap_Game.Coords.GetMidPoint((int)MichaelJacksonIconLeaveMeAloneAssetMap.MichaelJacksonIconMidPointEnum.Point_REEL_1_LMA));
            _points_WildReelMidPoints.Add(3, _assetMap_Game.Coords.GetMidPoint((int)MichaelJacksonIconLeaveMeAloneAssetMap.MichaelJacksonIconMidPointEnum.Point_REEL_3_LMA));
            _points_WildReelMidPoints.Add(4, _assetMap_Game.Coords.GetMidPoint((int)MichaelJacksonIconLeaveMeAloneAssetMap.MichaelJacksonIconMidPointEnum.Point_REEL_4_LMA));

            // Every reel key 0–4 is preseeded with null so UpdateBonus, ClearWildReels and the
            // Render methods can index any reel without a missing key.
            for (int i = 0; i < 5; ++i)
                _sprites_LMAAddedFullReelWilds.Add(i, null);

            // Each enter handler receives a start time and queues timed actions; the matching
            // update handler polls the dummy timer to decide when to move on.
            bonusEnterFuncs.Add(SUBSTATE_INTRO, EnterLMAWildPlacementIntroSubstate);
            bonusEnterFuncs.Add(SUBSTATE_PLACE_WILD_REELS, EnterLMAWildPlacementPlaceWildReelsSubstate);
            bonusUpdateFuncs.Add(SUBSTATE_INTRO, UpdateLMAWildPlacementIntroSubstate);
            bonusUpdateFuncs.Add(SUBSTATE_PLACE_WILD_REELS, UpdateLMAWildPlacementPlaceWildReelsSubstate);
        }
        #endregion

        #region Public Properties
        /// <summary>
        /// WildReelsForSpin holds one flag per reel, where 1 marks a reel to turn wild; both must
        /// be set before InitBonus because the substates read them.
        /// </summary>
        public int CurrentSpin { get; set; }
        public List<int> WildReelsForSpin { get; set; }
        #endregion

        #region Public Methods


		public override void InitBonus()
		{
            base.InitBonus();

            // The integer overload of Random.Range excludes the upper bound, so this picks 0 or 1,
            // which selects the composition, its sound sample and its timing.
            _iWhooHooType = UnityEngine.Random.Range(0, 2);

            AnimatingAEComposition lma_aeComp = _assetMap_Game._aeComps_LMAWhooHoo[_iWhooHooType];
            
            PhantomSprite SWAPPER_composition;
            // Type 0 swaps layer 5 of its composition for a particle sprite and type 1 swaps layer
            // 0. The placement update kills particles on the same layer per type, so the two
            // indices must stay in step.
            if (_iWhooHooType == 0) { SWAPPER_composition = PhantomSpriteFactory.CreateParticleSprite(_assetMap_Game._particle_LMA_DogSparks, new PhantomPoint(), 1, false, true);
                lma_aeComp.ReplaceLayerWithPhantomSprite(5, SWAPPER_composition);
            }
            else { SWAPPER_composition = PhantomSpriteFactory.CreateParticleSprite(_assetMap_Game._particle_LMA_WhooHoo_Rocket, new PhantomPoint(), 1, false, true);
                lma_aeComp.ReplaceLayerWithPhantomSprite(0, SWAPPER_composition); //Rocket should only be added in Background layer.
            }
            // Created at screen centre; the intro makes it visible with an instant fade at the
            // moment its animation starts.
            _sprite_WhooHoo = PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetMap_Game._aeComps_LMAWhooHoo[_iWhooHooType], _point_CenterScreen, 0);            
            

            // Reset so the callbacks started in the placement substate begin again from reel 0 on
            // each run of the bonus.
            _iCurrentWildReeldForFullReelWildCreation = 0;
            _iCurrentWildReeldForReelsTurningOff = 0;

            SwitchToSubstate(SUBSTATE_INTRO);

        }

        /// <summary>
        /// Advances queued fades and animations every frame for the dimmer, for the animation while
        /// it exists and for each overlay created so far; null slots are skipped.
        /// </summary>
        public override void UpdateBonus()
        {
            base.UpdateBonus();

            _sprite_BlackBackground.Update();

            if (_sprite_WhooHoo != null)
            {
                _sprite_WhooHoo.Update();
            }

            foreach (int reelIndex in _sprites_LMAAddedFullReelWilds.Keys)
                if (_sprites_LMAAddedFullReelWilds[reelIndex] != null)
                    _sprites_LMAAddedFullReelWilds[reelIndex].Update();
        }

		/// <summary>
		/// Builds the intro timeline from fStartTime: a delay of 4467 on spin 1 or 1000 otherwise,
		/// then a 500 fade of the dimmer to half opacity, then the animation is shown, started and
		/// sounded together, then a 200 or 300 tail. For spin 1 with type 0, the dummy action lands
		/// at start + 4467 + 500 + 200 = start + 5167.
		/// </summary>
		void EnterLMAWildPlacementIntroSubstate(float fStartTime)
		{
			float fMillisec = fStartTime;

            if (CurrentSpin == 1)
                fMillisec += 4350+117; //countdown time + Timing correction as per Sound Checklist
            else
                fMillisec += 500+500; //As per sound checklist. Timing correction.

			float fFadeTime = 500f;
			
            float fWhooHooTime;

            if (_iWhooHooType == 0)
                fWhooHooTime = 200; 
            else fWhooHooTime = 300;

			_sprite_BlackBackground.QueueFade(fMillisec, 0f, 0.5f, fFadeTime);
			fMillisec += fFadeTime;
            _sprite_WhooHoo.QueueFade(fMillisec, 0, 1, 0);
        	_sprite_WhooHoo.QueueStartAnimation(fMillisec);
            _sprite_WhooHoo.QueuePlaySound(fMillisec, _assetMap_Game._samples_LMA_WhooHoos[_iWhooHooType]);
			fMillisec += fWhooHooTime;

			_sprite_BonusDummyTimer.QueueDummyAction(fMillisec, 0);

		}
		
		/// <summary>
		/// The dummy action queued at the end of the intro timeline marks when the placement
		/// substate may begin.
		/// </summary>
		void UpdateLMAWildPlacementIntroSubstate()
		{
			if (_sprite_BonusDummyTimer.ActionsComplete())
                SwitchToSubstate(SUBSTATE_PLACE_WILD_REELS);
		}


		/// <summary>
		/// Waits 1000, fades the dimmer from half to zero over 1000, and queues the dummy action at
		/// start + 2000 to end the substate. One timer of each kind is started per entry in
		/// WildReelsForSpin, so the counter-driven callbacks step through the reels in firing
		/// order.
		/// </summary>
		void EnterLMAWildPlacementPlaceWildReelsSubstate(float fStartTime)
		{
			float fMillisec = fStartTime;
            
            float fTimeBeforeStart = 1000;
            fMillisec += fTimeBeforeStart;

			float fFadeTime = 1000f;
			_sprite_BlackBackground.QueueFade(fMillisec, 0.5f, 0f, fFadeTime);
            fMillisec += fFadeTime;

            float fWildReelReelOffSound = 0;

            for (int i = 0; i < WildReelsForSpin.Count; ++i)
            {
                // Type 0 adds the overlays straight away and starts one TurnOffReels timer per
                // reel, all at 500.
                if (_iWhooHooType == 0)
                {
                    HydraTime.StartTimer(500, false, -1, TurnOffReels); // We need to start it at Wampy impact.

                    if (WildReelsForSpin[i] == 1)
                        AddFullReelWildTexture(i);
                    
                }
                else
                {
                    // Type 1 staggers the reels by 100 each, with the reel turned off 250 after
                    // its overlay appears; e.g. reel 3 gets its overlay at 300 and is hidden at
                    // 550.
                    HydraTime.StartTimer(fWildReelReelOffSound, false, -1, TurnOnWildReels);
                    HydraTime.StartTimer(fWildReelReelOffSound+250, false, -1, TurnOffReels);
                }
                fWildReelReelOffSound += 100;
            }
			_sprite_BonusDummyTimer.QueueDummyAction(fMillisec, 0);
		}

        /// <summary>
        /// Type 1 callback: the reel comes from the counter rather than a parameter, so it adds the
        /// overlay for the next reel in sequence if that reel is flagged.
        /// </summary>
        void TurnOnWildReels()
        {
            if (WildReelsForSpin[_iCurrentWildReeldForFullReelWildCreation] == 1)
                 AddFullReelWildTexture(_iCurrentWildReeldForFullReelWildCreation);

            ++_iCurrentWildReeldForFullReelWildCreation;
        }

        /// <summary>
        /// Hides the real reel under a flagged overlay so only the overlay shows there; unflagged
        /// reels stay visible but still advance the counter.
        /// </summary>
        void TurnOffReels()
        {
            if (WildReelsForSpin[_iCurrentWildReeldForReelsTurningOff] == 1)
                 _reelSet_LeaveMeAlone.GetReel(_iCurrentWildReeldForReelsTurningOff).SetInvisible();

            ++_iCurrentWildReeldForReelsTurningOff;
        }

        /// <summary>
        /// Reel 2 is skipped because it has no entry in the midpoint map. A new overlay replaces
        /// any earlier sprite at that key and fades from 0 to 1 over 1000, starting at the current
        /// time.
        /// </summary>
        void AddFullReelWildTexture(int reelId)
        {
            if (reelId != (int)MichaelJacksonIconLeaveMeAloneMidReels.Reel_2)
            {
                float fPhantomTime1 = PhantomUtil.PhantomGetTimeMS();
                _sprites_LMAAddedFullReelWilds[reelId] = PhantomSpriteFactory.CreateTextureSprite(_assetMap_Game._texture_LeaveMeAloneFullReelWild, _points_WildReelMidPoints[reelId], 1);
                _sprites_LMAAddedFullReelWilds[reelId].QueueFade(fPhantomTime1, 0f, 1f, 1000f);
            }
        }

        /// <summary>
        /// Releases every overlay and sets its slot back to null so the update and draw loops skip
        /// it; the keys stay in place for the next run.
        /// </summary>
        public void ClearWildReels()
        {
           for (int index = 0; index < 5; ++index)
           {
                if (_sprites_LMAAddedFullReelWilds[index] != null)
                {
                    _sprites_LMAAddedFullReelWilds[index].nullPointers();
                    _sprites_LMAAddedFullReelWilds[index] = null;
                }
           }
           GC.Collect();
        }
        
		/// <summary>
		/// Once the placement timeline finishes, this stops reel 0 and kills the particles on the
		/// layer that InitBonus replaced for the chosen type. It then frees the animation and nulls
		/// the field so UpdateBonus and RenderGameOverlay skip it, and ends the bonus.
		/// </summary>
		void UpdateLMAWildPlacementPlaceWildReelsSubstate()
		{
			if (_sprite_BonusDummyTimer.ActionsComplete())
			{
                _reelSet_LeaveMeAlone.StopReel(0, 0);

                if (_sprite_WhooHoo != null)
                {
                
                    if (_iWhooHooType == 0)
                    {
                        _sprite_WhooHoo.GetAEComp().GetLayer(5).GetReplacementSprite().KillParticles();
                        _sprite_WhooHoo.GetAEComp().GetLayer(5).GetReplacementSprite().nullPointers();
                    }
                    else
                    {
                        _sprite_WhooHoo.GetAEComp().GetLayer(0).GetReplacementSprite().KillParticles();
                        _sprite_WhooHoo.GetAEComp().GetLayer(0).GetReplacementSprite().nullPointers();
                    }
                
                    _sprite_WhooHoo.nullPointers();
                    _sprite_WhooHoo = null;
                }

				SwitchToSubstate(-1);	// done with bonus.		Time to exit
			}
		}

        /// <summary>
        /// Draws reels below Reel_2 only, while RenderFullReelWildsLastTwoReels draws Reel_3 up to
        /// NumReels, so the two halves can be drawn in separate passes and reel 2 is never drawn.
        /// </summary>
        public void RenderFullReelWildsFirstTwoReels()
        {
            for (int iReel = 0; iReel < (int)MichaelJacksonIconLeaveMeAloneMidReels.Reel_2; ++iReel)
            {
                if (_sprites_LMAAddedFullReelWilds[iReel] != null)
                    _sprites_LMAAddedFullReelWilds[iReel].Draw();
            }
        }

        public void RenderFullReelWildsLastTwoReels()
        {
            for (int iReel = (int)MichaelJacksonIconLeaveMeAloneMidReels.Reel_3; iReel < (int)MichaelJacksonIconLeaveMeAloneMidReels.NumReels; ++iReel)
            {
                if (_sprites_LMAAddedFullReelWilds[iReel] != null)
                    _sprites_LMAAddedFullReelWilds[iReel].Draw();
            }
        }

        /// <summary>
        /// Clips the dimmer and animation to the lower-screen column rect; the clip is unset
        /// afterwards so later draws are not confined to it.
        /// </summary>
        public void RenderGameOverlay()
        {
            DrawUtils.SetClipRect(_rect_WhooHoo);
            _sprite_BlackBackground.Draw();

            if (_sprite_WhooHoo != null)
            {
                _sprite_WhooHoo.Draw();
            }

            DrawUtils.UnSetClipRect();
        }

        #endregion

    }
}
