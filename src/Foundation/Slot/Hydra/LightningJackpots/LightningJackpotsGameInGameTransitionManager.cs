/*
 * Drives the visuals of the game-in-game (GIG) feature on a 5-reel by 3-row base grid. As GIG
 * symbols land, it records their cells and IDs, plays escalating sounds, sets the slow-down and
 * trigger flags, and starts per-cell payline particles. The caller ticks UpdateGraphics and
 * UpdateControlSprite every frame and calls the Draw methods in its own layer order.
 * UpdateBonusStates then runs a short timed state machine that grows the first landed GIG's reel
 * set from its cell to the large reel position. ResetSpinBasedGraphics must run between spins so
 * the per-spin lists and the landing counter start empty.
 */
using UnityEngine;
using System.Linq;
using System.Collections.Generic;

namespace RENNOTIA.Foundation.Slot.Hydra.LightningJackpots
{
    public class LightningJackpotsGameInGameTransitionManager
    {
        private const int _STATE_INIT = 0;
        private const int _STATE_SCALE_IN_REELSET = 1;
        private const int _STATE_REELFRAME_DISPLAYED = 2;
        private const int _STATE_END = 3;
        private const int _STATE_FINISH = 4;
        private int _iState;
        private PhantomArrayList<HydraReelSet> _reelSets;
        private LightningJackpotsAssetMap _assetMap_Game;
        private HydraReelSet _reelSet_Main;
        private LightningJackpotsTools _lightningJackpotsTools;
        private PhantomSprite _sprite_TransitionBackground;
        private bool _hasGameInGameFeatureTriggered;
        private bool _bShouldSlowDownReels;
        private int _iNumberOfGIGSymbolsLanded;
        /// <summary>
        /// Base reel symbols that landed as GIGs this spin; this class updates them and draws them
        /// above the transition background.
        /// </summary>
        private System.Collections.Generic.List<HydraSymbol> _symbols_GIG_Overlays = new List<HydraSymbol>();
        /// <summary>
        /// Indexed [reel][row]; InitGraphics replaces this with the asset map's arrays, which need
        /// at least 5 by 3 entries.
        /// </summary>
        private PhantomSprite[][] _sprites_Payline = new PhantomSprite[5][];
		private PhantomSprite[][] _sprites_WebLightning = new PhantomSprite[5][];
		/// <summary>
		/// Draws nothing; its queued dummy actions supply the waits that UpdateBonusStates polls
		/// through ActionsComplete.
		/// </summary>
		private PhantomSprite _sprite_DummyTimer = new PhantomSprite();
		private PhantomSprite _sprite_GIG_ReelLightning;
        /// <summary>
        /// Schedules sounds at future times through its action queue.
        /// </summary>
        private PhantomSprite _sprite_SFX_Dummy = new PhantomSprite();
        private PhantomSprite[] _sprites_Control_ReelScaling;
        private ReelsetMoverList _reelSetMovers;
        private List<SlotSymbolPosition> _slotSymbolPositions_GameInGameSymbolLocations = new List<SlotSymbolPosition>();
        /// <summary>
        /// Each ID is reel + row * 5, so 0..14 on the 5x3 grid, kept in landing order.
        /// </summary>
        private List<int> _iGigIDsLandedThisSpin = new List<int>();
        /// <summary>
        /// Length of the reel-lightning move and of the web-lightning delay on scale out, in the
        /// same units as HydraTime.Time.
        /// </summary>
        private float _fDurationOfTransitionScaling = 1000.0f;
        /// <summary>
        /// Indexed [GIG reel set ID][reel 0..2] to give the Coords rect ID of that reel when its
        /// reel set is minimized. Row 0 stays -1 and is not read, because the cell table below
        /// yields IDs from 1 upward; for example, ID 8 gives rects 63, 64 and 65.
        /// </summary>
        private readonly int[][] _iReelRectCoordMiniSizeIDs = new int[][] {   new int[] { -1, -1, -1 },         // Main Reel Set GIG Reel Sets             
                                                                              new int[] { 42, 43, 44 },         // Lightning Jackpots  GIG 0
                                                                              new int[] { 45, 46, 47 },         // Lighting Line       GIG 1
                                                                              new int[] { 48, 49, 50 },         // Double Jackpots     GIG 2
                                                                              new int[] { 51, 52, 53 },         // Triple Jackpots     GIG 3
                                                                              new int[] { 54, 55, 56 },         // Max Lightning       GIG 4
                                                                              new int[] { 57, 58, 59 },         // Lightning Sevens    GIG 5
                                                                              new int[] { 60, 61, 62 },         // Lightning Reels     GIG 6
                                                                              new int[] { 63, 64, 65 },         // Lightning Spins     GIG 7
                                                                              new int[] { 66, 67, 68 },         // Lightning Wins      GIG 8
                                                                              new int[] { 69, 70, 71 },         // White Lightning     GIG 9
                                                                              new int[] { 72, 73, 74 },         // Thunder Bolt        GIG 10
                                                                              new int[] { 75, 76, 77 },         // Silver Lining       GIG 11
                                                                              new int[] { 78, 79, 80 },         // 2 Diagonal Bolts    GIG 12
                                                                              new int[] { 81, 82, 83 },         // 3 Diagonal Bolts    GIG 13
                                                                              new int[] { 84, 85, 86 } };       // Max Thunder         GIG 14 
        /// <summary>
        /// Indexed [row][reel] of the base grid to give the GIG reel set ID 1..15; for example, row
        /// 1, reel 2 gives 8, which then indexes both _reelSets and the table above.
        /// </summary>
        private readonly int[][] _iReelRectIDsFromSymbolPositions = new int[][] {  new int[] { 1,  2,   3,  4,  5  },      
																				   new int[] { 6,  7,   8,  9,  10  },      
																				   new int[] { 11, 12, 13, 14, 15 }};       

                                                                   
        /// <summary>
        /// Indexed [row][reel] to give the Coords rect whose centre is where the reel lightning
        /// leaves on scale in and arrives on scale out; for example, row 2, reel 0 gives 12.
        /// </summary>
        private readonly int[][] _iReelFrameScalingIntroRects = new int[][] {  new int[] { 2, 3,  4,  5,  6  },            // Position 0
																			   new int[] { 7, 8,  9,  10, 11 },            // Position 1
																			   new int[] { 12, 13, 14, 15, 16 } };         // Position 2
        

        
        /// <summary>
        /// sprites_Control_ReelScaling needs at least 16 entries, since UpdateControlSprite reads
        /// indices 0..15; InitGraphics reads base symbol positions from lightningJackpotsTools, so
        /// those must already be laid out.
        /// </summary>
        public LightningJackpotsGameInGameTransitionManager(LightningJackpotsAssetMap assetMap_SlotGame, LightningJackpotsTools lightningJackpotsTools, HydraReelSet reelSet_Main, PhantomSprite[] sprites_Control_ReelScaling, PhantomArrayList<HydraReelSet> pListReelSets) 
        {
            _assetMap_Game = assetMap_SlotGame;
            _reelSet_Main = reelSet_Main;
            _lightningJackpotsTools = lightningJackpotsTools;
            _sprites_Control_ReelScaling = sprites_Control_ReelScaling;
            _reelSets = pListReelSets;

            InitGraphics();
        }

        public bool ShouldSlowDownReels
        {
            get { return _bShouldSlowDownReels; }
            set { _bShouldSlowDownReels = value; }
        }

        public bool HasGameInGameBeenTriggered
        {
            get { return _hasGameInGameFeatureTriggered; }
            set { _hasGameInGameFeatureTriggered = value; }
        }

        /// <summary>
        /// Places every payline and web-lightning sprite on the midpoint of the base symbol at the
        /// same reel and row, so per-cell effects line up with the grid.
        /// </summary>
        private void InitGraphics()
        {
            _sprite_TransitionBackground = _assetMap_Game.CreateSpriteGIGTransition();
            _sprites_Payline = _assetMap_Game.CreateSpritesPaylineParticle();
            _sprites_WebLightning = _assetMap_Game.CreateSpritesWebLightning();

            _sprite_GIG_ReelLightning = _assetMap_Game.CreateSpriteForGIGLightning();      

            for(int iReel = 0; iReel < 5; iReel++)
            {
                for(int iSubReel = 0; iSubReel < 3; iSubReel++)
                {
                    _sprites_Payline[iReel][iSubReel].SetMidPosition(_lightningJackpotsTools.GetBaseReelSetSymbolAt(iReel,iSubReel).GetMidPosition());
                    _sprites_WebLightning[iReel][iSubReel].SetMidPosition(_lightningJackpotsTools.GetBaseReelSetSymbolAt(iReel, iSubReel).GetMidPosition()); 
                }
            }

            _reelSetMovers = new ReelsetMoverList(false);
        }

        public void StartTransitionBackgroundAnimation(float fDelayTime, bool bFlipPlayback)
        {     
           // A flipped playback pairs with the transition-out sound, and a forward one with the
           // power-up sound; both the sound and the animation start at now + fDelayTime.
           _sprite_TransitionBackground.SetAnimationFlipped(bFlipPlayback); 
           
           if(bFlipPlayback) { _sprite_SFX_Dummy.QueuePlaySound(HydraTime.Time + fDelayTime, _assetMap_Game.sample_trans_out,false); }
           else { _sprite_SFX_Dummy.QueuePlaySound(HydraTime.Time + fDelayTime, _assetMap_Game.sample_power_up_gig,false); }
           // A fade of duration 0 snaps from the current level to fully visible at the delayed
           // start.
           _sprite_TransitionBackground.QueueFade(HydraTime.Time + fDelayTime, _sprite_TransitionBackground.GetFadeLevel(), 1.0f, 0); 
           _sprite_TransitionBackground.QueueStartAnimation(HydraTime.Time + fDelayTime);
        }

        public float GetTransitionBackgroundAnimationDuration()
        {
            return _sprite_TransitionBackground.GetAEComp().GetAnimationDuration(-1, -1, -1.0f);
        }

        /// <summary>
        /// Midpoint of rect 38 with rect 87's height subtracted from y; the reel lightning ends
        /// here on scale in and starts here on scale out.
        /// </summary>
        private PhantomPoint FixedPoint()
        {
            PhantomPoint point = _assetMap_Game.Coords.GetMidPoint(38);
            point.y -= _assetMap_Game.Coords.GetRect(87).h;
            
            return point;
        }

        /// <summary>
        /// Starts a mover for the cell's GIG reel set immediately, with bScalingUp true meaning
        /// minimized to large. It also queues the same start-to-end scale on every control sprite
        /// after fDelayMove.
        /// </summary>
        public void ScaleGameInGameReelSetToLocationAtSpeed(SlotSymbolPosition slotSymbolPositon_TargetGig, float fScaleStartValue, float fScaleEndValue, bool bScalingUp, float fDelayMove,  float fDuration)
        {
            MoveGigReelSet(GetGigReelSetIDFromSlotSymbolPosition(slotSymbolPositon_TargetGig), GetReelFrameScalingIntroRect(slotSymbolPositon_TargetGig), bScalingUp, fDuration);

            for (int i = 0; i < _sprites_Control_ReelScaling.Count(); i++)
            {
                _sprites_Control_ReelScaling[i].QueueScale(HydraTime.Time + fDelayMove, fScaleStartValue, fScaleEndValue, fDuration); 
            }
        }

        /// <summary>
        /// Fires web lightning at the cell, fades its payline out over 250, hides the base symbol
        /// there and sends the reel lightning from the cell to FixedPoint.
        /// </summary>
        public void ScaleInGameInGameFrameAtLocation(SlotSymbolPosition slotSymbolPosition, float fFadeDelay)
        {
            float fCurrentTime     = HydraTime.Time;
           
 
            StartWebLightningParticleAnimation(slotSymbolPosition.reel,slotSymbolPosition.row, 0.0f);
            _sprites_Payline[slotSymbolPosition.reel][slotSymbolPosition.row].QueueFadeFromCurrent(fCurrentTime, 0.0f, 250.0f);
            
            _lightningJackpotsTools.GetBaseReelSetSymbolAt(slotSymbolPosition.reel, slotSymbolPosition.row).SetVisibility(false);
            
            _sprite_GIG_ReelLightning.QueueMove(fCurrentTime + fFadeDelay, GetReelFrameScalingIntroRect(slotSymbolPosition).Center(), FixedPoint(), _fDurationOfTransitionScaling);
            _sprite_GIG_ReelLightning.QueueStartAnimation(fCurrentTime + fFadeDelay);

            // The reel set always follows the first landed GIG, not the argument, so at least one
            // landing must be recorded or First throws. This zero-duration call snaps it minimized
            // and the controls to 0.28 before the next call grows both back over 1000.
            ScaleGameInGameReelSetToLocationAtSpeed(GetGameInGameSymbolPositions().First(),1.0f,0.28f,false, 0, 0);
            _assetMap_Game.sample_power_up_gig.Play(); 
            ScaleGameInGameReelSetToLocationAtSpeed (GetGameInGameSymbolPositions().First(),0.28f,1.0f,true, 0, 1000.0f);
            _sprite_SFX_Dummy.QueuePlaySound(fCurrentTime + fFadeDelay,_assetMap_Game.sample_move_sound,false);
        }

        /// <summary>
        /// Reverses the scale-in lightning path (FixedPoint back to the cell) and fades the cell's
        /// payline back to full over 250.
        /// </summary>
        public void ScaleOutGameInGameFrameToLocation(SlotSymbolPosition slotSymbolPosition, float fFadeDelay)
        {
  
            float fCurrentTime     = HydraTime.Time;
			// Held back by the move's duration so the web lightning fires as the reel lightning
			// arrives at the cell.
			StartWebLightningParticleAnimation(slotSymbolPosition.reel,slotSymbolPosition.row, _fDurationOfTransitionScaling);

			_sprites_Payline[slotSymbolPosition.reel][slotSymbolPosition.row].QueueFadeFromCurrent(fCurrentTime, 1.0f, 250.0f);     

            _sprite_GIG_ReelLightning.QueueMove(fCurrentTime + fFadeDelay, FixedPoint(), GetReelFrameScalingIntroRect(slotSymbolPosition).Center(), _fDurationOfTransitionScaling);
            _sprite_GIG_ReelLightning.QueueStartAnimation (fCurrentTime + fFadeDelay);
            _sprite_SFX_Dummy.QueuePlaySound(fCurrentTime + fFadeDelay,_assetMap_Game.sample_gig_zaps_rotates,false);
        }
        
        private void AddingGigSymbolsToGigOverlayList(int iReel, int iSubReel)
        {         
            _symbols_GIG_Overlays.Add(_lightningJackpotsTools.GetBaseReelSetSymbolAt(iReel,iSubReel));
        }

        public void PlayLandingAnimationOnGameInGameSymbol(int iReel, int iSubReel)
        {   
            // True when the symbol sits on the last reel of the main reel set.
            bool baseReelBonusSymbol = _reelSet_Main.GetNumberOfReels() - 1 == iReel;
            _iNumberOfGIGSymbolsLanded++;
            // The landing count picks the trigger sound, so the first landing plays index 0;
            // samples_GigBonusTrigs needs an entry for every landing that can occur in one spin.
            _assetMap_Game.samples_GigBonusTrigs[_iNumberOfGIGSymbolsLanded-1].Play();
            // For example, reel 3, row 2 gives 13.
            _iGigIDsLandedThisSpin.Add(iReel + iSubReel * 5);
            _slotSymbolPositions_GameInGameSymbolLocations.Add(new SlotSymbolPosition (iReel,iSubReel));
            AddingGigSymbolsToGigOverlayList(iReel,iSubReel);
            
            // A second GIG asks the caller to slow the remaining reels; a third or later one
            // clears the request.
            if (_iNumberOfGIGSymbolsLanded == 2)
            {
                _bShouldSlowDownReels = true;
            }
            else if (_iNumberOfGIGSymbolsLanded >= 3)
            {
                _bShouldSlowDownReels = false;
            }                                       

            // Only the third landing sets the trigger and plays the sound; a fourth leaves the
            // flag set and stays silent.
            if (_iNumberOfGIGSymbolsLanded == 3) 
            {
                _hasGameInGameFeatureTriggered = true;
                _assetMap_Game.sample_ant5.Play();
            }

            // On the last reel, particles start only when the landing count exceeds the row: a
            // first GIG at row 2 gives 1 > 2, so none start, while a third gives 3 > 2. Every
            // other reel always starts them.
            if(baseReelBonusSymbol == false || (_iNumberOfGIGSymbolsLanded > iSubReel)) //subReel and symbolRow are equivalent, only last reel is on last subReel
            {
                StartPaylineParticleAnimation(iReel,iSubReel);
            }
 
            
        }

        private void StartPaylineParticleAnimation(int iReel, int iSubReel)
        {
                    _sprites_Payline[iReel][iSubReel].StartAnimation();
        }
       
        /// <summary>
        /// Kills every payline particle at once and drops pending actions, whereas
        /// ResetSpinBasedGraphics queues the kill.
        /// </summary>
        public void KillPaylineParticleAnimation()
        {
            for (int iReel = 0; iReel < 5; iReel++)
            {
                 for (int iSubReel = 0; iSubReel < 3; iSubReel++)
                 {
                      _sprites_Payline[iReel][iSubReel].ClearActionsQueue();
                      _sprites_Payline[iReel][iSubReel].KillParticles();  
                 }
            }
        }

        private void StartWebLightningParticleAnimation(int iReel,int iSubReel,float fDelayTime)
        {    
            _sprites_WebLightning[iReel][iSubReel].QueueStartAnimation(HydraTime.Time + fDelayTime);
        }

        public int GetGigCount() 
        {
            return _iGigIDsLandedThisSpin.Count;
        }

        /// <summary>
        /// Returns the live list, so later dequeues and resets show through to the holder.
        /// </summary>
        public List<int> GetGigIDList()
        {
            return _iGigIDsLandedThisSpin;
        }

        /// <summary>
        /// Hands out IDs oldest first: landings 2 then 13 return 2, then 13, then -1.
        /// </summary>
        public int GetNextGigIDToDisplay() 
        {
            if(_iGigIDsLandedThisSpin.Count == 0) 
            {
                return -1;
            }
                        
            int iGigID = _iGigIDsLandedThisSpin[0];
            _iGigIDsLandedThisSpin.RemoveAt(0);
            return iGigID;
        }

        /// <summary>
        /// Zeroing the count restarts the trigger-sound index at 0 for the next spin. Payline
        /// particles die through an action queued at the current time, web lightning at once, and
        /// the background is hidden by setting its fade to 0.
        /// </summary>
        public void ResetSpinBasedGraphics()
        {
            float fCurrentTime     = HydraTime.Time;  
            _iGigIDsLandedThisSpin.Clear();
            _iNumberOfGIGSymbolsLanded = 0;
            _bShouldSlowDownReels = false;
            _hasGameInGameFeatureTriggered = false;
            _symbols_GIG_Overlays.Clear();
            _slotSymbolPositions_GameInGameSymbolLocations.Clear();
            
            for (int iReel = 0; iReel < 5; iReel++)
            {
                 for (int iSubReel = 0; iSubReel < 3; iSubReel++)
                 {
                      _sprites_Payline[iReel][iSubReel].ClearActionsQueue();
                      _sprites_Payline[iReel][iSubReel].QueueKillParticles(fCurrentTime);
					_sprites_WebLightning[iReel][iSubReel].ClearActionsQueue();
					_sprites_WebLightning[iReel][iSubReel].KillParticles();                      
                 }
            }

            _sprite_TransitionBackground.ClearActionsQueue();
            _sprite_TransitionBackground.SetFadeLevel(0.0f);
        }

        /// <summary>
        /// Also ticks the dummy timer, whose queued actions UpdateBonusStates polls, and every
        /// overlay symbol.
        /// </summary>
        public void UpdateGraphics()
        {
           _sprite_DummyTimer.Update();
           _sprite_SFX_Dummy.Update();
           _sprite_TransitionBackground.Update();       
           _sprite_GIG_ReelLightning.Update(); 

            for (int iReel = 0; iReel < 5; iReel++)
            {
                 for (int iSubReel = 0; iSubReel < 3; iSubReel++)
                 {
                     _sprites_Payline[iReel][iSubReel].Update();
					 _sprites_WebLightning[iReel][iSubReel].Update();
                 }
            }

            for (int i = 0; i < _symbols_GIG_Overlays.Count; i++)
            {
                _symbols_GIG_Overlays[i].Update();
            }
        }
        
        /// <summary>
        /// Advances the reel set movers and drops finished ones, then copies the x, y and global
        /// scale of control sprites 0..15 into the matching transforms.
        /// renderTransform_ControlSprite needs at least 16 entries; if the control sprites are
        /// null, only the movers advance.
        /// </summary>
        public void UpdateControlSprite(RenderTransform[] renderTransform_ControlSprite)
        {
            _reelSetMovers.Update();
            _reelSetMovers.RemoveFinishedMoves();

            for (int i = 0; i < 16; i++)
            {
                if (_sprites_Control_ReelScaling != null)
                {
                    _sprites_Control_ReelScaling[i].Update();
                    renderTransform_ControlSprite[i].xScale = _sprites_Control_ReelScaling[i].GetXScale();
                    renderTransform_ControlSprite[i].yScale = _sprites_Control_ReelScaling[i].GetYScale();
                    renderTransform_ControlSprite[i].globalScale = _sprites_Control_ReelScaling[i].GetScale();
                }                
            }
        }

        /// <summary>
        /// Reel i of a GIG reel set uses rect 34 + i as its large position and its entry in
        /// _iReelRectCoordMiniSizeIDs when minimized; the direction decides which is start and
        /// which is end. iGigID must be 1..15 to read a real rect.
        /// </summary>
        public void MoveGigReelSet (int iGigID, PhantomRect rect_For_Target_Gig, bool isMovingToLargePosition, float fDuration)
        {
            var initList = new List<PhantomRect>();
            var destList = new List<PhantomRect>();    
            
            for(int i = 0;i < 3; i++)
            {
                var rectLargeReelPosition       = _assetMap_Game.Coords.GetRect(34  + i);              
                var rectMinimisedReelPosition   = GetGIGReelSetRectsMinimumSize(iGigID, i);    
                var rect                        = _assetMap_Game.Coords.GetRect(i);
                            
                if (isMovingToLargePosition)
                {
                    initList.Add(rectMinimisedReelPosition);
                    destList.Add(rectLargeReelPosition);
                }
                else
                {
                     initList.Add(rectLargeReelPosition);
                     destList.Add(rectMinimisedReelPosition);
                }
            }
            
            // The mover starts now for fDuration and is advanced each frame by
            // UpdateControlSprite.
            ReelsetMover reelsetMover = new ReelsetMover(_reelSets.At(iGigID), initList, destList);   
            _reelSetMovers.AddMover (reelsetMover);
            reelsetMover.Start (HydraTime.Time, fDuration);
        }

        public void DrawGigReelLightning()
        {
            _sprite_GIG_ReelLightning.Draw();
        }

        public void DrawGigSymbolOverlaysAndTransitionBackground()
        {   
            // Drawn first so the GIG overlay symbols appear on top of it.
            _sprite_TransitionBackground.Draw();

            for (int iGigSymbol = 0; iGigSymbol < _symbols_GIG_Overlays.Count; iGigSymbol++)
            {
                _symbols_GIG_Overlays[iGigSymbol].Draw(_symbols_GIG_Overlays[iGigSymbol].GetRenderTransform());
            }
        }

        public void DrawTopLayerGraphics()
        {
            for (int iReel = 0; iReel < 5; iReel++)
            {
                for (int iSubReel = 0; iSubReel < 3; iSubReel++)
                {
                     _sprites_Payline[iReel][iSubReel].Draw();  
                }
            }
        }
		public void DrawWebLightning()
		{
			for (int iReel = 0; iReel < 5; iReel++)
			{
				for (int iSubReel = 0; iSubReel < 3; iSubReel++)
				{
					_sprites_WebLightning[iReel][iSubReel].Draw();  
				}
			}
		}

        public List<SlotSymbolPosition> GetGameInGameSymbolPositions()
        {
            return _slotSymbolPositions_GameInGameSymbolLocations;
        }

        private PhantomRect GetGIGReelSetRectsMinimumSize(int iGigReelSetID, int iReelID)
        {
            return(_assetMap_Game.Coords.GetRect(_iReelRectCoordMiniSizeIDs[iGigReelSetID][iReelID]));
        }

        private int GetGigReelSetIDFromSlotSymbolPosition(SlotSymbolPosition slotSymbolPosition)
        {
            return _iReelRectIDsFromSymbolPositions[slotSymbolPosition.row][slotSymbolPosition.reel];
        }
        private PhantomRect GetReelFrameScalingIntroRect(SlotSymbolPosition slotSymbolPosistion)
        {
            return _assetMap_Game.Coords.GetRect(_iReelFrameScalingIntroRects[slotSymbolPosistion.row][slotSymbolPosistion.reel]);
        }

        public void InitBonus()
        {
            _iState = _STATE_INIT;
        }

        /// <summary>
        /// Each step runs only once the dummy timer has no pending actions. INIT queues an empty
        /// wait, SCALE_IN starts the scale-in at the first GIG, REELFRAME_DISPLAYED holds for 1000,
        /// and END moves to FINISH. From then on nothing happens until InitBonus or EndBonus resets
        /// to INIT.
        /// </summary>
        public void UpdateBonusStates()
        {
            if (_sprite_DummyTimer.ActionsComplete() == true)
            {
                if (_iState == _STATE_INIT)
                {
                    _sprite_DummyTimer.QueueDummyAction(HydraTime.Time, 0);
                    _iState = _STATE_SCALE_IN_REELSET;
                }
                else if (_iState == _STATE_SCALE_IN_REELSET)
                {
                    ScaleInGameInGameFrameAtLocation(GetGameInGameSymbolPositions().First(),  0);
                    _sprite_DummyTimer.QueueDummyAction(HydraTime.Time, 0);
                    _iState = _STATE_REELFRAME_DISPLAYED;
                }
                else if (_iState == _STATE_REELFRAME_DISPLAYED)
                {
                    _sprite_DummyTimer.QueueDummyAction(HydraTime.Time + 1000, 0);
                    _iState = _STATE_END;
                }
                else if (_iState == _STATE_END)
                {
                    _iState = _STATE_FINISH;
                }
            }
        }

        /// <summary>
        /// True only after the whole sequence in UpdateBonusStates has run.
        /// </summary>
        public bool IsFinished()
        {
            if (_iState == _STATE_FINISH)
            {
                return true;
            }
            return false;
        }

        public void EndBonus()
        {
            _iState = _STATE_INIT;
        }

    }
}
