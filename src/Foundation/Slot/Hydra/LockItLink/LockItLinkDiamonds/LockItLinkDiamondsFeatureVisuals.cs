using System;
using System.Collections.Generic;

using Junktown.Data;

using P31RestKit;
using UnityEngine;

namespace RENNOTIA.Foundation.Slot.Hydra.LockItLink.LockItLinkDiamonds
{

    //Visuals handler for the Bonus Game
    public class LockItLinkDiamondsFeatureVisuals : ILockitBonusVisuals
    {
        /// <summary>
        /// Visuals for locking hearts onto the bonus reels: flying symbols, pulsing backgrounds and
        /// the rope animation.
        /// </summary>
        private LockItLinkDiamondsAssetMap assetMap_Game;
        private LockItLinkRopeAnimationHandler ropeAnimHandler;
        //Where we draw the counters and the locked instances relative to our reel set (static for the bonus game!). x then y -- must add 1 to y since 0 is clump size.
        private PhantomPoint[][] positions;
        //The sprites storing the bird and coin locked art
        private List<PhantomSprite> lockitSprites;

        private List<PhantomSprite> sprites_HeartBackgrounds;
        private List<PhantomSprite> sprites_HeartsPulsing;
        //Timer for delays, lowers animations, etc
        private PhantomSprite pSprite_DummyTimer;
        //Bird to bonus game trans.
        private PhantomSprite pSprite_Transition;
        private PhantomSprite pSprite_LongTransition;
        private PhantomTexture texture_HeartSymbol;
        private PhantomTexture texture_HeartSymbolBackground;
        private bool bInstaSpinsEnabled;

        private List<SlotSymbolPosition> slotpositions_CellLocations;

		//In some circumstances, we need to begin by showing both reelsets at once, instead of starting on the main
		private bool bComingFromSelection;

        private HydraReelSet reelsetMain;
        private HydraReelSet reelsetLockItLink;
        //Font for displaying the current award
        private PhantomFont font;


        public LockItLinkDiamondsFeatureVisuals(
             HydraReelSet reelset_Main,
             HydraReelSet reelSet_LockItLink,
             LockItLinkDiamondsAssetMap assetMap, 
            PhantomTexture texture_HeartSym,
            PhantomTexture texture_HeartBG,
             PhantomSprite transition,
             PhantomSprite longTransition,
             PhantomSprite transoutParticle,
             PhantomFont font,
             LockItLinkRopeAnimationHandler ropeAnimHandler,
             bool bInstaSpinsEnabledIn
             )
        {
            bInstaSpinsEnabled = bInstaSpinsEnabledIn;
            this.assetMap_Game = assetMap;
            this.texture_HeartSymbol = texture_HeartSym;
            this.texture_HeartSymbolBackground = texture_HeartBG;
            this.reelsetMain = reelset_Main;
            this.reelsetLockItLink = reelSet_LockItLink;
            this.font = font;

            //Cache the draw positions of the overlay so we don't need to recalculate it every draw update
            positions = new PhantomPoint[reelsetMain.GetNumberOfReels()][];
            for (int i = 0; i < reelsetMain.GetNumberOfReels(); i++)
            {
                // Two extra slots per reel; index 0 is left empty and rows are stored from index
                // 1, so callers must pass 1-based row indices.
                positions[i] = new PhantomPoint[reelsetMain.GetNumberOfVisibleRowsForReel(i) + 2];
                for (int j = 1; j <= reelsetMain.GetNumberOfVisibleRowsForReel(i); j++)
                {
                    positions[i][j] = reelsetMain.GetSymbolMidPosition(i,j);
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
        }


        public bool ComingFromSelection
        {
            get
            {
                return bComingFromSelection;
            }
            set
            {
                bComingFromSelection = value;
            }
        }

        public HydraReelSet ReelsetMain
        {
            get
            {
                return reelsetMain;
            }
            set
            {
                reelsetMain = value;
            }
        }

        public HydraReelSet ReelsetLockItLink
        {
            get
            {
                return reelsetLockItLink;
            }
            set
            {
                reelsetLockItLink = value;
            }
        }

        public void Reset()
        {
            // Clears only the flying symbol sprites; hearts and stored cell locations stay until
            // ClearHeartAnimations.
            lockitSprites.Clear();
        }

        public void ResetRopeAnim()
        {
            ropeAnimHandler.ResetRopeSprites();
        }

        //This is where the visuals are added to the 
        public void AddNewLockits(List<CellContainer> addedCells, List<CellContainer> allClumps, ClumpingReport initialClumpReport)
        {

            // A non-null initial report means the first lock from the main reels; later locks come
            // as added cells only.
            if (initialClumpReport != null)
            {
                CreateInitialLockitVisuals(initialClumpReport, allClumps);
            }
            else
            {
                AddAdditionalLockits(addedCells, allClumps);
            }
        }

        /// <summary>
        /// Builds the first lock-in: symbols fly from their main-reel cells to the new cells, then
        /// the rope animation runs.
        /// </summary>
        private void CreateInitialLockitVisuals(ClumpingReport initialClumpReport, List<CellContainer> allClumps)
        {
            PhantomSprite sprite, pSprite_Transition_Used;
            bool bShouldDoLongTransition = false;
            HydraSymbol symbol;
            int iSymbolId;

            //If we are taking the tile towards the coin wheel, we doa longer transition and instant tilt
            foreach (Cell originalPosition in initialClumpReport.OldPositions)
            {
                PhantomPoint originalPoint = positions[originalPosition.XIndex][originalPosition.YIndex];
                //NEW POINT IS ALWAYS A MAIN REEL SYMBOL
                PhantomPoint newPoint = positions[initialClumpReport.NewPositions[initialClumpReport.OldPositions.IndexOf(originalPosition)].XIndex][initialClumpReport.NewPositions[initialClumpReport.OldPositions.IndexOf(originalPosition)].YIndex];

                // Any symbol that changes column selects the long transition.
                if (originalPoint.x != newPoint.x)
                {
                    bShouldDoLongTransition = true;
                }

            }

            //Pick what intro we want to use
            pSprite_Transition_Used = bShouldDoLongTransition ? pSprite_LongTransition : pSprite_Transition;
            // The short transition waits 600 ms; the long one starts at once.
            float fDelayTranFromStart = bShouldDoLongTransition ? 0 : 600;
            float fAnimLength = 2000f;
            float fParticleStart = 500;
            float fFlyStart = 250f;


            // Example: with now = 0, the transition and tilt start at 250, symbol moves start at
            // 1050 and fades at 750.
            float fTime = PhantomUtil.PhantomGetTimeMS() + fFlyStart;

            float fZoomTiltStart = fTime;

            float fParticleLength = 750f;

            if(!bInstaSpinsEnabled)
            {
            pSprite_Transition_Used.SetFadeLevel(1f);
            pSprite_Transition_Used.QueueStartAnimation(fTime + fDelayTranFromStart);
            // The transition is hidden 3300 ms after the base time whichever transition was used.
            pSprite_Transition_Used.QueueFade(fTime + 3300, 1, 0, 0);
            }

            // Symbol moves begin 800 ms after the tilt start.
            fTime += 800;


            //Decide what sort of sprite 
            foreach (Cell originalPosition in initialClumpReport.OldPositions)
            {

                PhantomPoint cellAMidPoint = positions[originalPosition.XIndex][originalPosition.YIndex];
                //NEW POINT IS ALWAYS A MAIN REEL SYMBOL
                PhantomPoint swProjectedClumpPoint = positions[initialClumpReport.NewPositions[initialClumpReport.OldPositions.IndexOf(originalPosition)].XIndex][initialClumpReport.NewPositions[initialClumpReport.OldPositions.IndexOf(originalPosition)].YIndex];

                //Store where we already made Visuals so we don't need to do it again when more symbols are Lockit'ed
                slotpositions_CellLocations.Add(new SlotSymbolPosition(initialClumpReport.NewPositions[initialClumpReport.OldPositions.IndexOf(originalPosition)].XIndex, initialClumpReport.NewPositions[initialClumpReport.OldPositions.IndexOf(originalPosition)].YIndex));

                //Add a white circle that pulses under the symbol
                sprite = new PhantomSprite();
                if(!bInstaSpinsEnabled)
                {
                sprite.CreateFromPhantomTexture(texture_HeartSymbolBackground);
                sprite.SetMidPosition(swProjectedClumpPoint);
                sprite.SetFadeLevel(0);
                sprites_HeartBackgrounds.Add(sprite);
                }

                //Add the Symbol Image
                sprite = new PhantomSprite();
                if(!bInstaSpinsEnabled)
                {
                sprite.CreateFromPhantomTexture(texture_HeartSymbol);
                sprite.SetMidPosition(cellAMidPoint);
                sprite.QueueMove(fTime, cellAMidPoint, swProjectedClumpPoint, fParticleLength);
                sprite.SetFadeLevel(0);
                sprite.QueueFade(fZoomTiltStart + fParticleStart, 0f, 1, 0);
                lockitSprites.Add(sprite);
                }
                //Add the glow behind the symbol Image
                symbol = GetSymbolFromCell(true, originalPosition.XIndex, originalPosition.YIndex);
                // The id is read even with insta spins, so a symbol must exist at every old
                // position.
                iSymbolId = symbol.GetIndex();


                sprite = new PhantomSprite();
                if(!bInstaSpinsEnabled)
                {
                sprite = assetMap_Game.GetHeartPulseAnimationForLockItFeature(iSymbolId);
                sprite.SetMidPosition(swProjectedClumpPoint);
                sprite.SetFadeLevel(0);
                sprite.QueueStartAnimation(fTime);
                sprites_HeartsPulsing.Add(sprite);
                }

                //Add a Text int to hearts that lack art
                if (iSymbolId == 13) //heart
                {
                    // Both branches cast to LockItLinkDecoratedSymbol, which throws if the symbol
                    // is another type.
                    PhantomSprite textSprite = ((LockItLinkDecoratedSymbol)symbol).GetDecoratorFontSprite();
                    sprite = new PhantomSprite();
                    if(!bInstaSpinsEnabled)
                    {
                    sprite.CreateFromText(textSprite.GetText(), font);
                    sprite.SetDrawWithinWidth(symbol.GetSymbolWidth());
                    sprite.SetMidPosition(cellAMidPoint);
                    sprite.QueueMove(fTime, cellAMidPoint, swProjectedClumpPoint, fParticleLength);
                    sprite.SetFadeLevel(0);
                    sprite.QueueFade(fZoomTiltStart + fParticleStart, 0f, 1, 0);
                    lockitSprites.Add(sprite);
                    }
                }
                else //bonus game feature
                {
                    PhantomArrayList<PhantomSprite> arrlistAnimations = ((LockItLinkDecoratedSymbol)symbol).GetAECompSymbolAnimations();
                    if (arrlistAnimations.Size() > 0)
                    {
                        PhantomSprite firstAnimation = arrlistAnimations.At(0);

                        sprite = new PhantomSprite();
                        if(!bInstaSpinsEnabled)
                        {
                        sprite.CreateFromAnimatingAEComposition(firstAnimation.GetAEComp());
                        sprite.SetMidPosition(cellAMidPoint);
                        sprite.QueueMove(fTime, cellAMidPoint, swProjectedClumpPoint, fParticleLength);
                        sprite.SetFadeLevel(0);
                        sprite.QueueFade(fZoomTiltStart + fParticleStart, 0f, 1, 0);
                        lockitSprites.Add(sprite);
                        }
                    }
                }


            }

            //Prod wanted to cut the rope after a longer delay if we are in a tran! Get jerked!
            fTime += bShouldDoLongTransition ? 3300f : fAnimLength;
            if(!bInstaSpinsEnabled)
            {
            //Kill The bg and pulsing lockits -- well, fade it super quick so they don't disappear immediately
            foreach (PhantomSprite sprite1 in sprites_HeartBackgrounds)
            {
                // Backgrounds and pulses start fading 500 ms before the cut so they don't vanish
                // abruptly.
                sprite1.QueueFadeFromCurrent(fTime - 500, 1, 0);
            }
            //And the pulsing heart bird animations
            foreach (PhantomSprite sprite2 in sprites_HeartsPulsing)
            {
                sprite2.QueueFadeFromCurrent(fTime - 500, 1, 0);
            }

            // FADE THE LOCKIT SPINS NOW THAT THE ROPE IS CUT! >:(
            foreach (PhantomSprite sprite3 in lockitSprites)
            {
                sprite3.QueueFadeFromCurrent(fTime, 0f, 0f);
            }

            fTime += fFlyStart;

            ropeAnimHandler.ResetRopeSprites();
            // The rope start is pushed past the cut by fFlyStart, and its duration extends the
            // completion time.
            fTime += ropeAnimHandler.StartRopeAnimation(fTime, allClumps);

            // IsCompleted reports true once this zero-length action at the rope end has run.
            pSprite_DummyTimer.QueueDummyAction(fTime, 0);
            }

            initialClumpReport = null;

           }

        



        //Code that handles adding more symbols to animate throughout the bonus
        //Unlike the original lockit link, this game gives you an upgrade on every lockit.
        //The upgrades are the same, but the triggered report contains all the clumpijngs involved.
        private void AddAdditionalLockits(List<CellContainer> addedCells, List<CellContainer> allClumps)
        {
            bool bWewereInALockIt = false;

            foreach (CellContainer container in allClumps)
            {
                // Clumps under 3 cells get no visuals.
                if (container.CellCount >= 3)
                {
                    foreach (Cell cell in container.Cells)
                    {

                        //IF WE HAVENT MADE A SPRITE YET FOR THIS CELL
                        if (!slotpositions_CellLocations.Contains(new SlotSymbolPosition(cell.XIndex, cell.YIndex)))
                        {
                            // Uses the lockit reel set symbol, whose graphics differ from the main
                            // set.
                            HydraSymbol symbol = GetSymbolFromCell(false, cell.XIndex, cell.YIndex);//( symbol is prepended with Lockit link, so gets the right graphics 
                            int iSymbolId = symbol.GetIndex();


                            //Store where we already made Visuals so we don't need to do it again when more symbols are Lockit'ed
                            slotpositions_CellLocations.Add(new SlotSymbolPosition(cell.XIndex, cell.YIndex));

                            //Add a white circle that pulses under the symbol
                            if(!bInstaSpinsEnabled)
                            {
                            PhantomSprite sprite = new PhantomSprite();
                            sprite.CreateFromPhantomTexture(texture_HeartSymbolBackground);
                            sprite.SetMidPosition(symbol.GetMidPosition());
                            // New backgrounds fade in from their current level straight away.
                            sprite.QueueFadeFromCurrent(HydraTime.Time, 1f, 0);
                            sprites_HeartBackgrounds.Add(sprite);

                            //Add the glow behind the symbol Image
                            PhantomSprite spriteAnim = new PhantomSprite();
                            spriteAnim = assetMap_Game.GetHeartPulseAnimationForLockItFeature(iSymbolId);
                            spriteAnim.SetMidPosition(symbol.GetMidPosition());
                            spriteAnim.QueueFadeFromCurrent(HydraTime.Time, 1f, 0);
                            sprites_HeartsPulsing.Add(spriteAnim);
                            }
                        }
                    }
                }
            }

            // Restarts every pulsing heart, including earlier ones, not just the new ones.
            StartHeartPulseAnimations();

            //If this report has the pattern triggerers, cut the rope
            foreach (CellContainer c1 in addedCells)
            {

                // The rope is restarted at most once per call; the flag exits all three loops
                // after the first match.
                foreach (CellContainer possiblyMatching in allClumps)
                {
                    if (possiblyMatching.CellCount >= 3)
                    {

                        foreach (Cell cell in c1.Cells)
                        {
                            if (possiblyMatching.ContainsCell(cell))
                            {

                                //Reset rope and make it form a new pattern
                                float fRopeTime = PhantomUtil.PhantomGetTimeMS();
                                if(!bInstaSpinsEnabled)
                                {
                                ropeAnimHandler.ResetRopeSprites();
                                fRopeTime += ropeAnimHandler.StartRopeAnimation(fRopeTime, allClumps);
                                pSprite_DummyTimer.QueueDummyAction(fRopeTime, 0);
                                }
                                bWewereInALockIt = true;

                                break;
                            }
                        }
                    }
                    if (bWewereInALockIt)
                    {
                        break;
                    }

                }
                if (bWewereInALockIt)
                {
                    break;
                }
            }
        }


        //Actual Draw and Update Methods
        /*------------------------------------------*/

        public void Update()
        {
            // The dummy timer is updated first so IsCompleted reflects this frame.
            pSprite_DummyTimer.Update();
            foreach (PhantomSprite sprite in lockitSprites)
            {
                sprite.Update();
            }
            foreach (PhantomSprite sprite in sprites_HeartBackgrounds)
            {
                sprite.Update();
            }
            foreach (PhantomSprite sprite in sprites_HeartsPulsing)
            {
                sprite.Update();
            }
            ropeAnimHandler.Update();
        }

        //Draw all the lockit sprites
        public void Draw()
        {
            foreach (PhantomSprite sprite in lockitSprites)
            {
                sprite.Draw();
            }
            ropeAnimHandler.Draw();
        }

        public void DrawHeartBackgrounds()
        {
            foreach (PhantomSprite sprite in sprites_HeartBackgrounds)
            {
                sprite.Draw();
            }
        }

        public void DrawHeartPulseAnimations()
        {
            foreach (PhantomSprite sprite in sprites_HeartsPulsing)
            {
                sprite.Draw();
            }
        }

        public void ClearHeartAnimations()
        {
            // Also forgets recorded cells, so the next lock builds visuals for every cell again.
            sprites_HeartBackgrounds.Clear();
            sprites_HeartsPulsing.Clear();
            slotpositions_CellLocations.Clear();
        }

        public void StartHeartPulseAnimations()
        {
            float time = PhantomUtil.PhantomGetTimeMS();
            // With insta spins the pulses stay idle, though stopping still goes through.
            if (!bInstaSpinsEnabled)
            {
                foreach (PhantomSprite sprite in sprites_HeartsPulsing)
                {
                    sprite.QueueStartAnimation(time);
                }
            }
        }

        public void StopHeartPulseAnimations()
        {
            float time = PhantomUtil.PhantomGetTimeMS();
            foreach (PhantomSprite sprite in sprites_HeartsPulsing)
            {
                sprite.QueueStopAnimation(time);
            }
        }

        public bool IsCompleted()
        {
            // Also true when nothing was ever queued, e.g. with insta spins.
            return pSprite_DummyTimer.ActionsComplete();
        }

        private HydraSymbol GetSymbolFromCell(bool bMainReelSet, int x, int y)
        {
            if (bMainReelSet)
            {
                return reelsetMain.GetHydraSymbolImage(x, y);
            }
            else
            {
                return ReelsetLockItLink.GetHydraSymbolImage(x, y);
            }
        }
    }
}
