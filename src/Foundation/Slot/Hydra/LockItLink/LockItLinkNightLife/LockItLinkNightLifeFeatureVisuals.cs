/*
 * Builds and runs the sprite sequence for the lock-it feature: hearts moving to their clump
 * positions, heart backgrounds, pulsing hearts and the rope animation. AddNewLockits either builds
 * the opening sequence from a ClumpingReport, timing every sprite against one clock, or adds
 * visuals for new cells of clumps with at least three cells. Update must run each frame to advance
 * all lists, the rope and a hidden timer sprite, whose last queued action marks the end that
 * IsCompleted reports. Drawing is split across Draw, DrawRope, DrawHeartBackgrounds and
 * DrawHeartPulseAnimations, so the caller chooses the layer order.
 */
namespace RENNOTIA.Foundation.Slot.Hydra.LockItLink.LockItLinkNightLife
{
	using UnityEngine;
    using System.Collections.Generic;
	using Unity.IL2CPP.CompilerServices;

	[Il2CppSetOption(Option.NullChecks, false)]
	[Il2CppSetOption(Option.ArrayBoundsChecks, false)]
	[Il2CppSetOption(Option.DivideByZeroChecks, false)]
	public class LockItLinkNightLifeFeatureVisuals : ILockitBonusVisuals
	{
		private LockItLinkNightLifeAssetMap assetMap_Game = null;
		private LockItLinkRopeAnimationHandler ropeAnimHandler = null;
		/// <summary>
		/// Symbol centres of the main reel set indexed [reel][row]; rows run from 1 to the visible
		/// count, and the extra first and last slots of each reel stay null.
		/// </summary>
		private PhantomPoint[][] positions = null;
		private List<PhantomSprite> lockitSprites;
		private List<PhantomSprite> sprites_HeartBackgrounds;
		private List<PhantomSprite> sprites_HeartsPulsing;
		/// <summary>
		/// Never drawn; its queued dummy actions land at the end of the rope animation, and
		/// IsCompleted polls them.
		/// </summary>
		private PhantomSprite pSprite_DummyTimer;
        private PhantomSprite pSprite_Transition;
        private PhantomSprite pSprite_LongTransition;
        /// <summary>
        /// Cells that already have heart visuals, so AddAdditionalLockits does not add them twice;
        /// only ClearHeartAnimations clears this list.
        /// </summary>
        private List<SlotSymbolPosition> slotpositions_CellLocations;
        /// <summary>
        /// When true, the opening sequence does not show the transition sprite.
        /// </summary>
        private bool bComingFromSelection = false;
        private HydraReelSet reelsetMain = null;
        private HydraReelSet reelsetLockItLink = null;


        //-----------------------------------------
        public LockItLinkNightLifeFeatureVisuals(HydraReelSet reelset_Main, HydraReelSet reelSet_LockItLink, HydraReelSet reelSet_LockItLinkGuarantee, LockItLinkNightLifeAssetMap assetMap, PhantomSprite transition, PhantomSprite longTransition, PhantomSprite transoutParticle, LockItLinkRopeAnimationHandler ropeAnimHandler)
		{
			assetMap_Game = assetMap;
			reelsetMain = reelset_Main;
			reelsetLockItLink = reelSet_LockItLink;
			
			positions = new PhantomPoint[reelsetMain.GetNumberOfReels()][];
			
			for(int iReel = 0; iReel < reelsetMain.GetNumberOfReels(); iReel++)
			{
				// Two extra slots are allocated per reel, but only rows 1 to the visible count get
				// positions.
				positions[iReel] = new PhantomPoint[reelsetMain.GetNumberOfVisibleRowsForReel(iReel) + 2];								
				for(int iRow = 1; iRow <= reelsetMain.GetNumberOfVisibleRowsForReel(iReel); iRow++)
				{
					positions[iReel][iRow] = reelsetMain.GetSymbolMidPosition(iReel, iRow);
				}
			}
            pSprite_Transition = transition;
            pSprite_LongTransition = longTransition;
            lockitSprites = new List<PhantomSprite>();
			sprites_HeartBackgrounds = new List<PhantomSprite>();
			sprites_HeartsPulsing = new List<PhantomSprite>();
			pSprite_DummyTimer = new PhantomSprite();
			slotpositions_CellLocations = new List<SlotSymbolPosition>();
            this.ropeAnimHandler = ropeAnimHandler;
		}//LockItLinkNightLifeFeatureVisuals()

        public bool ComingFromSelection
        {
            get{ return bComingFromSelection; }
            set{ bComingFromSelection = value; }
        }

        public HydraReelSet ReelsetMain
        {
            get{ return reelsetMain; }
            set{ reelsetMain = value; }
        }

        public HydraReelSet ReelsetLockItLink
        {
            get{ return reelsetLockItLink; }
            set{ reelsetLockItLink = value; }
        }
		//-----------------------------------------
		public void Reset()
		{
            // Clears only the moving lockit sprites; ClearHeartAnimations clears the heart lists
            // and recorded cells, and ResetRopeAnim resets the rope.
            lockitSprites.Clear();
        }//Reset()
		
		//-----------------------------------------
		public void ResetRopeAnim() 
		{
			ropeAnimHandler.ResetRopeSprites();
		}//ResetRopeAnim()
		
		//-----------------------------------------
		public void AddNewLockits(List<CellContainer> addedCells, List<CellContainer> allClumps, ClumpingReport initialClumpReport)
        {
            // A report means the feature is starting and hearts move to their clump positions;
            // without one, only the added cells are handled.
            if (initialClumpReport != null)
                CreateInitialLockitVisuals(initialClumpReport, allClumps);
            else
                AddAdditionalLockits(addedCells, allClumps);
		}//AddNewLockits()

        //-----------------------------------------
        private void CreateInitialLockitVisuals(ClumpingReport initialClumpReport, List<CellContainer> allClumps)
        {
            PhantomSprite news, transition;
            bool bNeedsLongTransition = false;
            HydraSymbol tSymbol;
            int tSymbol_ID;
            float fSpacing = 0.0f;

            //Timings
            float forwardTransitionBase = 250.0f;
            // All times here are milliseconds on one clock, and the sequence starts 250 ms from
            // now.
            float transitionStart = PhantomUtil.PhantomGetTimeMS() + forwardTransitionBase;
            // Captured before transitionStart is shifted later, so every moving sprite fades in at
            // this earlier time, at its starting cell, before its move begins.
            float transitionEndFadeIn = transitionStart;
            float fParticleMoveDuration = 750;
            assetMap_Game.ResetAntiLeakObjectsForLockitFeature();

            PhantomPoint t_from, t_to;

            // Any heart that changes column (a different x) selects the long transition; moves
            // within a column keep the short one.
            for (int i = 0; i < initialClumpReport.OldPositions.Count; i++)
            {
                t_from = positions[initialClumpReport.OldPositions[i].XIndex][initialClumpReport.OldPositions[i].YIndex];
                t_to = positions[initialClumpReport.NewPositions[i].XIndex][initialClumpReport.NewPositions[i].YIndex];

                if (t_from.x != t_to.x)
                    bNeedsLongTransition = true;
            }

            transition = bNeedsLongTransition ? pSprite_LongTransition : pSprite_Transition;

            float transitionOffset = bNeedsLongTransition ? 0f : 600.0f;

            // Coming from the selection screen, the transition is skipped. Otherwise it starts at
            // start + offset and fades 3300 ms after start. Example with now = T and the short
            // transition: it starts at T + 850 and fades at T + 3550.
            if (!ComingFromSelection)
            {
                transition.SetFadeLevel(1.0f);
                transition.QueueStartAnimation(transitionStart + transitionOffset);
                transition.QueueFade(transitionStart + 3300.0f, 1.0f, 0.0f, 0.0f);
            }
			
			//Small delay between transition start and particle start
            transitionStart += 800.0f;
            //Split out Positions
            for (int i = 0; i < initialClumpReport.OldPositions.Count; i++)
            {
                t_from = positions[initialClumpReport.OldPositions[i].XIndex][initialClumpReport.OldPositions[i].YIndex];
                t_to = positions[initialClumpReport.NewPositions[i].XIndex][initialClumpReport.NewPositions[i].YIndex];

                // Records the destination cell, so AddAdditionalLockits will not create a second
                // background or pulse for it.
                slotpositions_CellLocations.Add(new SlotSymbolPosition(initialClumpReport.NewPositions[i].XIndex, initialClumpReport.NewPositions[i].YIndex));

                news = new PhantomSprite();
                // The background waits, invisible, at the destination until the fade queued after
                // this loop.
                news = assetMap_Game.GetHeartSymbolBackgroundSprite();
                news.SetMidPosition(t_to);
                news.SetFadeLevel(0.0f);
                sprites_HeartBackgrounds.Add(news);

                //Show the static heart on top
                news = new PhantomSprite();
                // The heart starts at its old cell and moves for 750 ms from transitionStart,
                // which is now 800 ms later. Example with now = T: visible from T + 250, moving
                // from T + 1050 to T + 1800.
                news = assetMap_Game.GetHeartSymbolSprite();
                news.SetMidPosition(t_from);
                news.QueueMove(transitionStart, t_from, t_to, fParticleMoveDuration);
                news.SetFadeLevel(0.0f);
                news.QueueFade(transitionEndFadeIn + fSpacing, 0.0f, 1.0f, 0.0f);
                lockitSprites.Add(news);

                // Read from the main reel set at the heart's old cell; its index picks the pulse
                // animation and decides between the text and animation copies below.
                tSymbol = GetSymbolFromCell(true, initialClumpReport.OldPositions[i].XIndex, initialClumpReport.OldPositions[i].YIndex);
                tSymbol_ID = tSymbol.GetIndex();

                //Add the heartsprite (Pulsing)
                news = new PhantomSprite();
                // The pulse starts at transitionStart but stays at fade 0 until the fade queued
                // after this loop.
                news = assetMap_Game.GetHeartPulseAnimationForLockItFeature(tSymbol_ID, true);
                news.SetMidPosition(t_to);
                news.SetFadeLevel(0.0f);
                news.QueueStartAnimation(transitionStart);
                sprites_HeartsPulsing.Add(news);
				
				// Symbol 11 carries its value as text, copied from its decorator font and fitted
				// to the symbol width. Other symbols get a copy of their first AE composition
				// animation, or nothing if they have none.
				if(tSymbol_ID == 11){
                    news = assetMap_Game.GetFeatureTransitionFont();
                    news.SetText((tSymbol as LockItLinkDecoratedSymbol).GetDecoratorFontSprite().GetText());
                    news.SetDrawWithinWidth(tSymbol.GetSymbolWidth());
                    news.SetMidPosition(t_from);
                    news.QueueMove(transitionStart, t_from, t_to, fParticleMoveDuration);
                    news.SetFadeLevel(0.0f);
                    news.QueueFade(transitionEndFadeIn + fSpacing, 0.0f, 1.0f, 0.0f);
                    lockitSprites.Add(news);
                }
                else
                {
                    PhantomArrayList<PhantomSprite> aniComps = (tSymbol as LockItLinkDecoratedSymbol).GetAECompSymbolAnimations();
                    if (aniComps.Size() > 0)
                    {
                        PhantomSprite pSprite = aniComps.At(0);

                        //Add Start Position Sprite
                        news = new PhantomSprite();
                        news.CreateFromAnimatingAEComposition(pSprite.GetAEComp());
                        news.SetMidPosition(t_from);
                        news.QueueMove(transitionStart, t_from, t_to, fParticleMoveDuration);
                        news.SetFadeLevel(0.0f);
                        news.QueueFade(transitionEndFadeIn + fSpacing, 0.0f, 1.0f, 0.0f);
                        lockitSprites.Add(news);
                    }
                }
            }

            //Time until the clump explodes and we have the Net sprites fade out
            transitionStart += bNeedsLongTransition ? 3300f : 2000f;


            // Backgrounds and pulses fade from their current level toward 1.0 at 500 ms before
            // this point, and the moving sprites toward 0.0 at 1500 ms after it. Example with now
            // = T and the short transition: transitionStart is T + 3050, hearts show at T + 2550
            // and moving sprites fade at T + 4550.
            for (int i = 0; i < sprites_HeartBackgrounds.Count; i++)
            {
                sprites_HeartBackgrounds[i].QueueFadeFromCurrent(transitionStart - 500, 1.0f, 0.0f);
            }

            for (int i = 0; i < sprites_HeartsPulsing.Count; i++) 
            {
                sprites_HeartsPulsing[i].QueueFadeFromCurrent(transitionStart - 500, 1.0f, 0.0f);
            }

            for (int i = 0; i < lockitSprites.Count; i++)
            {
                lockitSprites[i].QueueFadeFromCurrent(transitionStart + 1500f, 0.0f, 0.0f);
            }
            // The rope starts 250 ms later, at T + 3300 in the example.
            transitionStart += forwardTransitionBase;

            ropeAnimHandler.ResetRopeSprites();
            // The return value of StartRopeAnimation is added as a duration, and the dummy action
            // at the resulting time is what IsCompleted waits for.
            transitionStart += ropeAnimHandler.StartRopeAnimation(transitionStart, allClumps);

            pSprite_DummyTimer.QueueDummyAction(transitionStart, 0.0f);
            initialClumpReport = null;
        }

        //-----------------------------------------
        private void AddAdditionalLockits(List<CellContainer> addedCells, List<CellContainer> allClumps)
        {
            bool bTriggerRopeAnimation = false;
            PhantomSprite news;
            foreach (CellContainer clump in allClumps)
            {
                foreach (Cell cell in clump.Cells)
                {
                    // Only clumps of three or more get hearts, and recorded cells are skipped.
                    // Contains with a new instance finds a match only if SlotSymbolPosition
                    // compares by reel and row.
                    if (clump.CellCount >= 3 && !slotpositions_CellLocations.Contains(new SlotSymbolPosition(cell.XIndex, cell.YIndex)))
                    {
                        // Read from the lock-it reel set, whereas the opening sequence reads the
                        // main one.
                        HydraSymbol tSymbol = GetSymbolFromCell(false, cell.XIndex, cell.YIndex);
                        int tSymbol_ID = tSymbol.GetIndex();
                        slotpositions_CellLocations.Add(new SlotSymbolPosition(cell.XIndex, cell.YIndex));

                        news = new PhantomSprite();
                        news = assetMap_Game.GetHeartSymbolBackgroundSprite();
                        news.SetMidPosition(tSymbol.GetMidPosition());
                        // Shown at once at the symbol's own position instead of being moved in.
                        news.QueueFadeFromCurrent(HydraTime.Time, 1.0f, 0.0f);
                        sprites_HeartBackgrounds.Add(news);

                        // sprite positioning
                        news = new PhantomSprite();
                        news = assetMap_Game.GetHeartPulseAnimationForLockItFeature(tSymbol_ID, true);
                        news.SetMidPosition(tSymbol.GetMidPosition());
                        news.QueueFadeFromCurrent(HydraTime.Time, 1.0f, 0.0f);
                        sprites_HeartsPulsing.Add(news);
                    }
                }
            }

            // Restarts the pulse on every pulsing heart, old and new, at the same moment.
            StartHeartPulseAnimations();

            // The rope restarts at most once: the first added cell found in a clump of three or
            // more triggers it, and the flag breaks out of all three loops.
            foreach (CellContainer addedCell in addedCells)
            {
                foreach (CellContainer clump in allClumps)
                {
                    if (clump.CellCount >= 3)
                    {
                        foreach (Cell cell in addedCell.Cells)
                        {
                            if (clump.ContainsCell(cell))
                            {
                                //Start it if the clump has at least 3 cells.
                                float transitionStart = PhantomUtil.PhantomGetTimeMS();

                                ropeAnimHandler.ResetRopeSprites();
                                transitionStart += ropeAnimHandler.StartRopeAnimation(transitionStart, allClumps);

                                // Adds another completion marker at the rope's end; IsCompleted
                                // reports done only after it.
                                pSprite_DummyTimer.QueueDummyAction(transitionStart, 0.0f);
                                bTriggerRopeAnimation = true;
                                break;
                            }
                        }
                    }
                    if (bTriggerRopeAnimation)
                        break;
                }
                if (bTriggerRopeAnimation)
                    break;
            }
        }
		//-----------------------------------------
		public void Update()
		{
            // The timer sprite must be updated for its queued actions to complete.
            pSprite_DummyTimer.Update();
			
			for(int h = 0; h < lockitSprites.Count; h++)
			{
				lockitSprites[h].Update();
			}
			
			for(int h = 0; h < sprites_HeartBackgrounds.Count; h++)
			{
				sprites_HeartBackgrounds[h].Update();	
			}
			for (int h = 0; h < sprites_HeartsPulsing.Count; h++)
            {
                sprites_HeartsPulsing[h].Update();	
            }
			ropeAnimHandler.Update();
        }//Update()
		
        //-----------------------------------------
        public void Draw()
		{
			// Draws only the moving lockit sprites; the other layers have their own draw methods.
			for(int h = 0; h < lockitSprites.Count; h++)
			{
				lockitSprites[h].Draw();
			}
			
		}//Draw()
		
        //-----------------------------------------
        public void DrawRope()
		{
			ropeAnimHandler.Draw();
		}//DrawRope()
		
        //-----------------------------------------
		public void DrawHeartBackgrounds()
		{
			for (int h = 0; h < sprites_HeartBackgrounds.Count; h++)
			{
				sprites_HeartBackgrounds[h].Draw();
			}
			
			
		}//DrawHeartBackgrounds()
		
        //-----------------------------------------
		public void DrawHeartPulseAnimations()
		{
			for (int h = 0; h < sprites_HeartsPulsing.Count; h++)
			{
				sprites_HeartsPulsing[h].Draw();
			}
			
			
		}//DrawHeartPulseAnimations()

        //-----------------------------------------
        public void ClearHeartAnimations()
        {
            // Recorded cells are cleared too, so a later AddAdditionalLockits call rebuilds hearts
            // for every qualifying cell.
            sprites_HeartBackgrounds.Clear();
            sprites_HeartsPulsing.Clear();
            slotpositions_CellLocations.Clear();
        }//ClearHeartAnimations()

        //-----------------------------------------
        public void StartHeartPulseAnimations()
		{
			// All pulses share one start time, so they stay in step.
			float fTime = PhantomUtil.PhantomGetTimeMS();
			for(int i = 0; i < sprites_HeartsPulsing.Count; i++) 
			{
				sprites_HeartsPulsing[i].QueueStartAnimation(fTime);
			}
		}//StartHeartPulseAnimations()
		
        //-----------------------------------------
		public void StopHeartPulseAnimations()
		{
			float fTime = PhantomUtil.PhantomGetTimeMS();
			for(int i = 0; i < sprites_HeartsPulsing.Count; i++) 
			{
				sprites_HeartsPulsing[i].QueueStopAnimation(fTime);
			}
		}//StopHeartPulseAnimations()
		
        //-----------------------------------------
        public bool IsCompleted()
		{
			// True once the hidden timer has run every queued action, the last of which is set at
			// the end of the rope animation.
			return pSprite_DummyTimer.ActionsComplete();
		}//IsCompleted()

        //-----------------------------------------
        private HydraSymbol GetSymbolFromCell(bool bMainReelSet, int x, int y)
        {
            // true reads the main reel set; false reads the lock-it reel set.
            if(bMainReelSet)
                return reelsetMain.GetHydraSymbolImage(x, y);
            else
                return ReelsetLockItLink.GetHydraSymbolImage(x, y);
        }

	}//LockItLinkNightLifeFeatureVisuals
	
}//RENNOTIA.Foundation.Slot.Hydra.LockItLink.LockItLinkNightLife
