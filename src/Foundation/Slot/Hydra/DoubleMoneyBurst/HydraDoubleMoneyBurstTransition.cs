/*
 * Runs a layered transition for a bonus feature. The pieces are four corner sprites, a red ball
 * with a gold ring and an optional background, a ball-opening tile map, a credits-won panel and
 * text, and a list of message text lines. InitAssets builds every sprite from two rect arrays, a
 * source set and a destination set, and snaps each sprite to its source rect. Each Start method
 * queues moves, fades, sounds and tile map animations from a given start time and returns the span
 * it needs. The closing methods move pieces from source to destination, and the opening methods
 * move them back. Update and Draw must be called every frame to advance and render the queued
 * work.
 */
namespace RENNOTIA.Foundation.Slot.Hydra.DoubleMoneyBurst
{
    public class HydraDoubleMoneyBurstTransition
    {
        private PhantomSprite pSprite_BallBackground;
        private PhantomSprite pSprite_GoldRing;
        private PhantomSprite pSprite_RedBall;
        private PhantomSprite pSprite_RedBallOpens;

        private PhantomSprite pSprite_CreditsWonPanel;
        private PhantomSprite pSprite_CreditsWonText;

        private PhantomSprite pSprite_TransitionNE;
        private PhantomSprite pSprite_TransitionNW;
        private PhantomSprite pSprite_TransitionSE;
        private PhantomSprite pSprite_TransitionSW;

        //These values hold the assets and source/destination rects
        private PhantomRect[] pRects_SourceCoords;
        /// <summary>
        /// Entries 0 and 2 to 8 place the sprites. Entries 9 to 15 also become the message line
        /// rects, so the destination array needs at least 16 entries and the source array at least
        /// 9.
        /// </summary>
        private PhantomRect[] pRects_DestinationCoords;
        /// <summary>
        /// Holds seven rects copied from destination entries 9 to 15. SetTransitionInText indexes
        /// it 0 to 6.
        /// </summary>
        protected PhantomArrayList<PhantomRect> pList_MessageLineCoordRects;
        protected PhantomFont pFont_Message;

        /// <summary>
        /// Empty after InitAssets and rebuilt by each SetTransitionInText call. Update, Draw and
        /// the fade loops only act on its current contents.
        /// </summary>
        protected PhantomArrayList<PhantomSprite> pList_MessageTextSprites;

        /// <summary>
        /// The open sample is queued by the opening methods and the close sample by the closing
        /// methods, both on the ball-opening sprite.
        /// </summary>
        private PhantomSample pSample_TransitionOpen;
        private PhantomSample pSample_TransitionClose;

        public HydraDoubleMoneyBurstTransition()
        {
            //Empty Constructor
        }

        /// <summary>
        /// Must run before any other method, since every sprite and rect field is null until it
        /// does. The tally font goes to the credits text and the transition message font to the
        /// message lines.
        /// </summary>
        public void InitAssets(HydraDoubleMoneyBurstAssetMap assetMap, PhantomRect[] sourceCoords, PhantomRect[] destinationCoords)
        {
            InitAssets(sourceCoords, destinationCoords, assetMap.pFont_Tally, assetMap.pFont_TransitionMessage,
                assetMap.pTexture_TransitionBackground, assetMap.pTexture_GoldRing, assetMap.pTexture_RedBall,
                assetMap.pTileMap_RedBallOpens, assetMap.pTexture_TransitionCreditsWon, assetMap.pTexture_TransitionNE,
                assetMap.pTexture_TransitionNW, assetMap.pTexture_TransitionSE, assetMap.pTexture_TransitionSW,
                assetMap.pSample_MoneyBurstTransitionOpen, assetMap.pSample_MoneyBurstTransCloseV4);
        }

        /// <summary>
        /// The same with the assets passed one by one, for a game whose asset map names them
        /// otherwise (HydraMoneyBurstTransition); a null ballBackground leaves the ball background out.
        /// </summary>
        protected void InitAssets(PhantomRect[] sourceCoords, PhantomRect[] destinationCoords, PhantomFont tallyFont,
            PhantomFont messageFont, PhantomTexture ballBackground, PhantomTexture goldRing, PhantomTexture redBall,
            PhantomTileMap redBallOpens, PhantomTexture creditsWon, PhantomTexture transitionNE, PhantomTexture transitionNW,
            PhantomTexture transitionSE, PhantomTexture transitionSW, PhantomSample sampleOpen, PhantomSample sampleClose)
        {
            pSample_TransitionOpen = sampleOpen;
            pSample_TransitionClose = sampleClose;

            pRects_SourceCoords = sourceCoords;
            pRects_DestinationCoords = destinationCoords;

            pList_MessageTextSprites = new PhantomArrayList<PhantomSprite>();
            pList_MessageLineCoordRects = new PhantomArrayList<PhantomRect>();
            // Copies destination rects 9 through 15 into list slots 0 to 6, so slot 2 is
            // destination rect 11. An array shorter than 16 throws here.
            for (int i = 9; i < 16; i++)
            {
                pList_MessageLineCoordRects.Add(pRects_DestinationCoords[i]);
            }

            
            // Starts with empty text and is filled by StartTransOutClosing. Its width limit comes
            // from source rect 8, the same rect it is centred on.
            pSprite_CreditsWonText = new PhantomSprite(string.Empty, tallyFont);
            pSprite_CreditsWonText.SetDrawWithinWidth(pRects_SourceCoords[8].w);

            pFont_Message = messageFont;

            // Every later use of the background goes through ?., so a null texture leaves that
            // sprite out of all moves, updates and draws.
            pSprite_BallBackground = ballBackground != null ? new PhantomSprite(ballBackground) : null;
            pSprite_GoldRing = new PhantomSprite(goldRing);
            pSprite_RedBall = new PhantomSprite(redBall);
            pSprite_RedBallOpens = new PhantomSprite(redBallOpens);
            pSprite_RedBallOpens.SetXScale(0.75f);
            pSprite_RedBallOpens.SetYScale(0.75f);

            pSprite_CreditsWonPanel = new PhantomSprite(creditsWon);
            pSprite_CreditsWonPanel.SetScale(1.2f);

            pSprite_TransitionNE = new PhantomSprite(transitionNE);
            pSprite_TransitionNW = new PhantomSprite(transitionNW);
            pSprite_TransitionSE = new PhantomSprite(transitionSE);
            pSprite_TransitionSW = new PhantomSprite(transitionSW);
            
            // A new object therefore starts at its source positions with empty action queues.
            ResetToSourcePositions();
        }

        /// <summary>
        /// Centres each ball, ring, corner, panel and text sprite on its source rect. It sets the
        /// red ball to fade level 1 and the opening sprite to 0, so the closing swap (red ball 1 to
        /// 0, opening sprite 0 to 1) starts from matching levels. The message sprites are not
        /// touched.
        /// </summary>
        public void ResetToSourcePositions()
        {
            pSprite_BallBackground?.SetMidPosition(pRects_SourceCoords[0].Center());
            pSprite_TransitionSE.SetMidPosition(pRects_SourceCoords[3].Center());
            pSprite_RedBallOpens.SetMidPosition(pRects_SourceCoords[0].Center());
            pSprite_RedBallOpens.SetFadeLevel(0.0f);
            pSprite_GoldRing.SetMidPosition(pRects_SourceCoords[2].Center());
            pSprite_RedBall.SetMidPosition(pRects_SourceCoords[0].Center());
            pSprite_RedBall.SetFadeLevel(1.0f);
            pSprite_TransitionSW.SetMidPosition(pRects_SourceCoords[6].Center());
            pSprite_TransitionNW.SetMidPosition(pRects_SourceCoords[4].Center());
            pSprite_CreditsWonPanel.SetMidPosition(pRects_SourceCoords[7].Center());
            pSprite_TransitionNE.SetMidPosition(pRects_SourceCoords[5].Center());
            pSprite_CreditsWonText.SetMidPosition(pRects_SourceCoords[8].Center());

            // Without this, actions still queued from an earlier transition would keep moving
            // sprites away from the positions just set.
            ClearActionQueuesOnAllComponents();
        }

        /// <summary>
        /// Mirrors ResetToSourcePositions using destination rects. It does not move the credits
        /// text and does not clear action queues, so any queued actions still run afterwards.
        /// </summary>
        public void ResetToDestinationPositions()
        {
            pSprite_BallBackground?.SetMidPosition(pRects_DestinationCoords[0].Center());
            pSprite_TransitionSE.SetMidPosition(pRects_DestinationCoords[3].Center());
            pSprite_RedBallOpens.SetMidPosition(pRects_DestinationCoords[0].Center());
            pSprite_RedBallOpens.SetFadeLevel(0.0f);
            pSprite_GoldRing.SetMidPosition(pRects_DestinationCoords[2].Center());
            pSprite_RedBall.SetMidPosition(pRects_DestinationCoords[0].Center());
            pSprite_RedBall.SetFadeLevel(1.0f);
            pSprite_TransitionSW.SetMidPosition(pRects_DestinationCoords[6].Center());
            pSprite_TransitionNW.SetMidPosition(pRects_DestinationCoords[4].Center());
            pSprite_CreditsWonPanel.SetMidPosition(pRects_DestinationCoords[7].Center());
            pSprite_TransitionNE.SetMidPosition(pRects_DestinationCoords[5].Center());
        }

        /// <summary>
        /// Clears the ball, ring, opening, panel and corner sprites. The credits text and the
        /// message sprites keep their queued actions.
        /// </summary>
        private void ClearActionQueuesOnAllComponents()
        {
            pSprite_BallBackground?.ClearActionsQueue();
            pSprite_TransitionSE.ClearActionsQueue();
            pSprite_RedBallOpens.ClearActionsQueue();
            pSprite_GoldRing.ClearActionsQueue();
            pSprite_RedBall.ClearActionsQueue();
            pSprite_RedBall.ClearActionsQueue();
            pSprite_TransitionSW.ClearActionsQueue();
            pSprite_TransitionNW.ClearActionsQueue();
            pSprite_CreditsWonPanel.ClearActionsQueue();
            pSprite_TransitionNE.ClearActionsQueue();
        }
        
        /// <summary>
        /// Only affects message sprites built by the next SetTransitionInText call.
        /// </summary>
        public void SetMessageFont(PhantomFont msgFont)
        {
            pFont_Message = msgFont;
        }

        /// <summary>
        /// Ticks every sprite, message lines included, once per call. Queued actions only progress
        /// while this is called.
        /// </summary>
        public void Update()
        {
            pSprite_BallBackground?.Update();
            pSprite_GoldRing.Update();

            for (int i = 0; i < pList_MessageTextSprites.Size(); i++)
            {
                pList_MessageTextSprites[i].Update();
            }

            pSprite_RedBall.Update();
            pSprite_RedBallOpens.Update();

            pSprite_CreditsWonPanel.Update();
            pSprite_CreditsWonText.Update();

            pSprite_TransitionNE.Update();
            pSprite_TransitionNW.Update();
            pSprite_TransitionSE.Update();
            pSprite_TransitionSW.Update();
        }

        /// <summary>
        /// Reverses StartTransInClosing from a start time t0. The open sound, a fade swap and a
        /// backwards tile map animation come first. From t0 + 375 the ball swaps back and the
        /// message lines fade out. The corners move back in the order SE at t0 + 375, SW at t0 +
        /// 475, NE at t0 + 550 and NW at t0 + 650. The ring and ball group also start at t0 + 650.
        /// Adding the 500 move value gives t0 + 1150, so it returns 1150.
        /// </summary>
        public float StartTransInOpening(float fStartTime)
        {
            float MoveSpeedFast = 450f;
            float MoveSpeedSlow = 450f;
            float MoveSpeedOut = 500f;
            float MoveSpeedIn = 500f;
            float MoveSpeedRing = 500f;
            float DelayInner = 75f;
            float DelayOuter = 0f;
            float DelayStageOne = 100f;
            float DelayStageTwo = 100f;

            float time = fStartTime;

            pSprite_RedBall.QueueFade(time, 1f, 0f, 0.0f);
            pSprite_RedBallOpens.QueueFade(time, 0, 1.0f, 0.0f);

            pSprite_RedBallOpens.QueuePlaySound(time, pSample_TransitionOpen);
            // Plays tile map frames 0 to 5 in reverse, undoing the forward run queued at the end
            // of the closing methods.
            pSprite_RedBallOpens.QueueBackwardsTileMapAnimation(time, 0, 5, 16.0f);

            // This 375 gap lets the backwards animation play before the opening sprite and message
            // lines fade out and the red ball returns.
            time += 375.0f;
            pSprite_RedBallOpens.QueueFade(time, 1.0f, 0.0f, 0.0f);
            for (int i = 0; i < pList_MessageTextSprites.Size(); i++)
            {
                pList_MessageTextSprites[i].QueueFade(time, 1.0f, 0.0f, 0.0f);
            }

            pSprite_RedBall.QueueFade(time, 0.0f, 1.0f, 0.0f);

            float speed;

            speed = MoveSpeedOut;
            // Moves run from destination back to source, the reverse direction of the closing
            // methods.
            pSprite_TransitionSE.QueueMove(time, pRects_DestinationCoords[3].Center(), pRects_SourceCoords[3].Center(), speed);
            
            time += DelayStageTwo;
            speed = MoveSpeedIn;
            pSprite_TransitionSW.QueueMove(time, pRects_DestinationCoords[6].Center(), pRects_SourceCoords[6].Center(),
                                            speed, PhantomSpriteInterpolationCurveTypes.EXPONENTIAL);

            time += DelayInner;

            speed = MoveSpeedSlow;
            pSprite_TransitionNE.QueueMove(time, pRects_DestinationCoords[5].Center(), pRects_SourceCoords[5].Center(), speed);

            time += DelayStageOne;

            speed = MoveSpeedFast;
            pSprite_TransitionNW.QueueMove(time, pRects_DestinationCoords[4].Center(), pRects_SourceCoords[4].Center(), speed);

            time += DelayOuter;

            speed = MoveSpeedRing;

            // The ring, red ball, background and opening sprite share one start time and value, so
            // they travel as one group.
            pSprite_GoldRing.QueueMove(time, pRects_DestinationCoords[2].Center(), pRects_SourceCoords[2].Center(), speed);

            pSprite_RedBall.QueueMove(time, pRects_DestinationCoords[0].Center(), pRects_SourceCoords[0].Center(), speed);

            pSprite_BallBackground?.QueueMove(time, pRects_DestinationCoords[0].Center(), pRects_SourceCoords[0].Center(), speed);

            pSprite_RedBallOpens.QueueMove(time, pRects_DestinationCoords[0].Center(), pRects_SourceCoords[0].Center(), speed);

            // The last move value is added as if it were a duration in the same units as time.
            // That makes the return the moment the final moves end.
            time += speed;

            return time - fStartTime; // Returns the time needed for this transition package to complete.
        }
        
        /// <summary>
        /// Resets to source positions, which also clears queues, and builds the message lines. From
        /// t0 it then queues the close sound and NW move at t0, NE and the ring and ball group at
        /// t0 + 75, SW at t0 + 175 and SE at t0 + 275. At t0 + 775 it queues the ball swap, the
        /// forward opening animation and the message fade-in, and returns 775. Work queued at t0 +
        /// 775 runs past the returned span.
        /// </summary>
        public float StartTransInClosing(float fStartTime, int iFreeSpinCount, int iBonusType)
        {
            float MoveSpeedFast = 450f;
            float MoveSpeedSlow = 450f;
            float MoveSpeedOut = 500f;
            float MoveSpeedIn = 500f;
            float MoveSpeedRing = 500f;
            float DelayInner = 75f;
            float DelayOuter = 0f;
            float DelayStageOne = 100f;
            float DelayStageTwo = 100f;

            ResetToSourcePositions();

            float time = fStartTime;

            float speed = MoveSpeedFast;

            // Must come before the loop at the end, because that loop queues fades on whatever
            // sprites the list holds at that moment. The new sprites start at fade level 0.
            SetTransitionInText(iFreeSpinCount, iBonusType);
            pSprite_RedBallOpens.QueuePlaySound(time, pSample_TransitionClose);
            // Each corner goes from its source rect to its destination rect. NW leads and SE
            // finishes last.
            pSprite_TransitionNW.QueueMove(time, pRects_SourceCoords[4].Center(), pRects_DestinationCoords[4].Center(), speed);

            time += DelayInner;

            speed = MoveSpeedSlow;
            pSprite_TransitionNE.QueueMove(time, pRects_SourceCoords[5].Center(), pRects_DestinationCoords[5].Center(), speed);

            time += DelayOuter;

            speed = MoveSpeedRing;
            pSprite_GoldRing.QueueMove(time, pRects_SourceCoords[2].Center(), pRects_DestinationCoords[2].Center(), speed);

            pSprite_RedBall.QueueMove(time, pRects_SourceCoords[0].Center(), pRects_DestinationCoords[0].Center(), speed);

            pSprite_BallBackground?.QueueMove(time, pRects_SourceCoords[0].Center(), pRects_DestinationCoords[0].Center(), speed);

            pSprite_RedBallOpens.QueueMove(time, pRects_SourceCoords[0].Center(), pRects_DestinationCoords[0].Center(), speed);

            time += DelayStageOne;

            speed = MoveSpeedIn;
            pSprite_TransitionSW.QueueMove(time, pRects_SourceCoords[6].Center(), pRects_DestinationCoords[6].Center(),
                                            speed, PhantomSpriteInterpolationCurveTypes.EXPONENTIAL);

            time += DelayStageTwo;

            speed = MoveSpeedOut;
            pSprite_TransitionSE.QueueMove(time, pRects_SourceCoords[3].Center(), pRects_DestinationCoords[3].Center(), speed);

            // Adds the SE move value, so the final swap starts once the last corner arrives at t0
            // + 775.
            time += speed;

            pSprite_RedBall.QueueFade(time, 1.0f, 0f, 0.0f);
            pSprite_RedBallOpens.QueueFade(time, 0, 1.0f, 0.0f);

            // Runs tile map frames 0 to 5 forward while the opening sprite fades in over the red
            // ball.
            pSprite_RedBallOpens.QueueTileMapAnimation(time, 0, 5, 16.0f);

            for (int i = 0; i < pList_MessageTextSprites.Size(); i++)
            {
                pList_MessageTextSprites[i].QueueFade(time, 0f, 1.0f, 0.0f);
            }

            return time - fStartTime; // Returns the time needed for this transition package to complete.
        }

        /// <summary>
        /// Matches StartTransInOpening with two differences. The open sound plays at t0 + 375
        /// rather than t0, and the credits panel and text move back instead of the ring and ball
        /// group, which stay where they are. The timings give corners at t0 + 375, 475, 550 and
        /// 650, the panel and text at t0 + 650, and a return of 1150.
        /// </summary>
        public float StartTransOutOpening(float fStartTime)
        {
            float MoveSpeedFast = 450f;
            float MoveSpeedSlow = 450f;
            float MoveSpeedOut = 500f;
            float MoveSpeedIn = 500f;
            float MoveSpeedRing = 500f;
            float DelayInner = 75f;
            float DelayOuter = 0f;
            float DelayStageOne = 100f;
            float DelayStageTwo = 100f;

            float time = fStartTime;

            pSprite_RedBall.QueueFade(time, 1f, 0f, 0.0f);
            pSprite_RedBallOpens.QueueFade(time, 0, 1.0f, 0.0f);

            pSprite_RedBallOpens.QueueBackwardsTileMapAnimation(time, 0, 5, 16.0f);

            time += 375.0f;
            pSprite_RedBallOpens.QueueFade(time, 1.0f, 0.0f, 0.0f);

            pSprite_RedBallOpens.QueuePlaySound(time, pSample_TransitionOpen);
            // Fades out whichever message sprites the last SetTransitionInText call built. If none
            // were built, the loop does nothing.
            for (int i = 0; i < pList_MessageTextSprites.Size(); i++)
            {
                pList_MessageTextSprites[i].QueueFade(time, 1.0f, 0.0f, 0.0f);
            }

            pSprite_RedBall.QueueFade(time, 0.0f, 1.0f, 0.0f);

            float speed;

            speed = MoveSpeedOut;
            pSprite_TransitionSE.QueueMove(time, pRects_DestinationCoords[3].Center(), pRects_SourceCoords[3].Center(), speed);

            time += DelayStageTwo;

            speed = MoveSpeedIn;
            pSprite_TransitionSW.QueueMove(time, pRects_DestinationCoords[6].Center(), pRects_SourceCoords[6].Center(),
                                            speed, PhantomSpriteInterpolationCurveTypes.EXPONENTIAL);

            time += DelayInner;

            speed = MoveSpeedSlow;
            pSprite_TransitionNE.QueueMove(time, pRects_DestinationCoords[5].Center(), pRects_SourceCoords[5].Center(), speed);

            time += DelayStageOne;

            speed = MoveSpeedFast;
            pSprite_TransitionNW.QueueMove(time, pRects_DestinationCoords[4].Center(), pRects_SourceCoords[4].Center(), speed);

            time += DelayOuter;

            speed = MoveSpeedRing;
            pSprite_CreditsWonPanel.QueueMove(time, pRects_DestinationCoords[7].Center(), pRects_SourceCoords[7].Center(), speed);

            pSprite_CreditsWonText.QueueMove(time, pRects_DestinationCoords[8].Center(), pRects_SourceCoords[8].Center(), speed);

            time += speed;

            return time - fStartTime; // Returns the time needed for this transition package to complete.
        }
        
        /// <summary>
        /// Follows StartTransInClosing's order, but the credits panel and text take the ring and
        /// ball group's slot at t0 + 75, and the amount text is set first. The swap, forward
        /// animation and message fade-in are queued at t0 + 775. The extra 500 afterwards makes it
        /// return 1275.
        /// </summary>
        public float StartTransOutClosing(float fStartTime, string sAmountWon)
        {
            float MoveSpeedFast = 450f;
            float MoveSpeedSlow = 450f;
            float MoveSpeedOut = 500f;
            float MoveSpeedIn = 500f;
            float MoveSpeedRing = 500f;
            float DelayInner = 75f;
            float DelayOuter = 0f;
            float DelayStageOne = 100f;
            float DelayStageTwo = 100f;

            ResetToSourcePositions();

            float time = fStartTime;

            float speed = MoveSpeedFast;
            // Sets the text before the text sprite's move is queued.
            SetTransitionOutText(sAmountWon);
            pSprite_RedBallOpens.QueuePlaySound(time, pSample_TransitionClose);
            pSprite_TransitionNW.QueueMove(time, pRects_SourceCoords[4].Center(), pRects_DestinationCoords[4].Center(), speed);

            time += DelayInner;

            speed = MoveSpeedSlow;
            pSprite_TransitionNE.QueueMove(time, pRects_SourceCoords[5].Center(), pRects_DestinationCoords[5].Center(), speed);

            time += DelayOuter;

            speed = MoveSpeedRing;
            pSprite_CreditsWonPanel.QueueMove(time, pRects_SourceCoords[7].Center(), pRects_DestinationCoords[7].Center(), speed);
            pSprite_CreditsWonText.QueueMove(time, pRects_SourceCoords[8].Center(), pRects_DestinationCoords[8].Center(), speed);

            time += DelayStageOne;

            speed = MoveSpeedIn;
            pSprite_TransitionSW.QueueMove(time, pRects_SourceCoords[6].Center(), pRects_DestinationCoords[6].Center(),
                                            speed, PhantomSpriteInterpolationCurveTypes.EXPONENTIAL);

            time += DelayStageTwo;

            speed = MoveSpeedOut;
            pSprite_TransitionSE.QueueMove(time, pRects_SourceCoords[3].Center(), pRects_DestinationCoords[3].Center(), speed);

            time += speed;

            pSprite_RedBall.QueueFade(time, 1.0f, 0f, 0.0f);
            pSprite_RedBallOpens.QueueFade(time, 0, 1.0f, 0.0f);

            pSprite_RedBallOpens.QueueTileMapAnimation(time, 0, 5, 16.0f);

            // Uses the message sprites left from the last SetTransitionInText call, because this
            // method does not rebuild them.
            for (int i = 0; i < pList_MessageTextSprites.Size(); i++)
            {
                pList_MessageTextSprites[i].QueueFade(time, 0f, 1.0f, 0.0f);
            }
            time += 500;

            return time - fStartTime; // Returns the time needed for this transition package to complete.
        }

        private void SetTransitionOutText(string sAmountWon)
        {
            // Displays the string exactly as passed, with no formatting.
            pSprite_CreditsWonText.SetText(sAmountWon);
        }

        /// <summary>
        /// Rebuilds the message lines for a bonus type. Types 1, 5, 2 and 6 get four lines, 3 and 7
        /// get seven, and 4 gets two enlarged lines. Any other value only logs a warning and leaves
        /// the list empty, so later fades and draws have no message lines. Each line ends at fade
        /// level 0, ready for the 0 to 1 fade queued at the end of the closing methods.
        /// </summary>
        protected virtual void SetTransitionInText(int iFreeSpinCount, int iBonusType)
        {
            pList_MessageTextSprites.Clear();
            switch (iBonusType)
            {
                
                case 1:

                case 5:
                    
                    // The count is joined into the first line. A count of 10 gives "10 FREE
                    // SPINS".
                    pList_MessageTextSprites.Add(new PhantomSprite(iFreeSpinCount.ToString() + " FREE SPINS", pFont_Message));
                    pList_MessageTextSprites.Add(new PhantomSprite("AWARDED WITH", pFont_Message));
                    pList_MessageTextSprites.Add(new PhantomSprite("REELS 1-4", pFont_Message));
                    pList_MessageTextSprites.Add(new PhantomSprite("HELD", pFont_Message));

                    // Line rect slots 2 to 5, which are destination rects 11 to 14, leave slots 0,
                    // 1 and 6 unused for the four-line messages.
                    pList_MessageTextSprites[0].SetMidPosition(pList_MessageLineCoordRects[2].Center());
                    pList_MessageTextSprites[1].SetMidPosition(pList_MessageLineCoordRects[3].Center());
                    pList_MessageTextSprites[2].SetMidPosition(pList_MessageLineCoordRects[4].Center());
                    pList_MessageTextSprites[3].SetMidPosition(pList_MessageLineCoordRects[5].Center());

                    pList_MessageTextSprites[0].SetXScale(0.7f);
                    pList_MessageTextSprites[0].SetYScale(1.0f);
                    pList_MessageTextSprites[1].SetXScale(0.7f);
                    pList_MessageTextSprites[1].SetYScale(1.0f);
                    pList_MessageTextSprites[2].SetXScale(0.7f);
                    pList_MessageTextSprites[2].SetYScale(1.0f);
                    pList_MessageTextSprites[3].SetXScale(0.7f);
                    pList_MessageTextSprites[3].SetYScale(1.0f);
                    break;

                case 2:

                case 6:

                    pList_MessageTextSprites.Add(new PhantomSprite(iFreeSpinCount.ToString() + " FREE SPINS", pFont_Message));
                    pList_MessageTextSprites.Add(new PhantomSprite("AWARDED WITH", pFont_Message));
                    pList_MessageTextSprites.Add(new PhantomSprite("REELS 5-8", pFont_Message));
                    pList_MessageTextSprites.Add(new PhantomSprite("HELD", pFont_Message));

                    pList_MessageTextSprites[0].SetMidPosition(pList_MessageLineCoordRects[2].Center());
                    pList_MessageTextSprites[1].SetMidPosition(pList_MessageLineCoordRects[3].Center());
                    pList_MessageTextSprites[2].SetMidPosition(pList_MessageLineCoordRects[4].Center());
                    pList_MessageTextSprites[3].SetMidPosition(pList_MessageLineCoordRects[5].Center());

                    pList_MessageTextSprites[0].SetXScale(0.7f);
                    pList_MessageTextSprites[0].SetYScale(1.0f);
                    pList_MessageTextSprites[1].SetXScale(0.7f);
                    pList_MessageTextSprites[1].SetYScale(1.0f);
                    pList_MessageTextSprites[2].SetXScale(0.7f);
                    pList_MessageTextSprites[2].SetYScale(1.0f);
                    pList_MessageTextSprites[3].SetXScale(0.7f);
                    pList_MessageTextSprites[3].SetYScale(1.0f);
                    break;

                case 3:

                case 7:

                    // With seven lines the count gets a line of its own. The text fills all seven
                    // rects, destination 9 to 15.
                    pList_MessageTextSprites.Add(new PhantomSprite(iFreeSpinCount.ToString(), pFont_Message));
                    pList_MessageTextSprites.Add(new PhantomSprite("FREE SPINS", pFont_Message));
                    pList_MessageTextSprites.Add(new PhantomSprite("AWARDED WITH", pFont_Message));
                    pList_MessageTextSprites.Add(new PhantomSprite("REELS 1-4", pFont_Message));
                    pList_MessageTextSprites.Add(new PhantomSprite("AND", pFont_Message));
                    pList_MessageTextSprites.Add(new PhantomSprite("REELS 5-8", pFont_Message));
                    pList_MessageTextSprites.Add(new PhantomSprite("HELD", pFont_Message));

                    pList_MessageTextSprites[0].SetMidPosition(pList_MessageLineCoordRects[0].Center());
                    pList_MessageTextSprites[1].SetMidPosition(pList_MessageLineCoordRects[1].Center());
                    pList_MessageTextSprites[2].SetMidPosition(pList_MessageLineCoordRects[2].Center());
                    pList_MessageTextSprites[3].SetMidPosition(pList_MessageLineCoordRects[3].Center());
                    pList_MessageTextSprites[4].SetMidPosition(pList_MessageLineCoordRects[4].Center());
                    pList_MessageTextSprites[5].SetMidPosition(pList_MessageLineCoordRects[5].Center());
                    pList_MessageTextSprites[6].SetMidPosition(pList_MessageLineCoordRects[6].Center());

                    pList_MessageTextSprites[0].SetXScale(0.8f);
                    pList_MessageTextSprites[0].SetYScale(1.0f);
                    pList_MessageTextSprites[1].SetXScale(0.8f);
                    pList_MessageTextSprites[1].SetYScale(1.0f);
                    pList_MessageTextSprites[2].SetXScale(0.7f);
                    pList_MessageTextSprites[2].SetYScale(1.0f);
                    pList_MessageTextSprites[3].SetXScale(0.8f);
                    pList_MessageTextSprites[3].SetYScale(1.0f);
                    pList_MessageTextSprites[4].SetXScale(0.8f);
                    pList_MessageTextSprites[4].SetYScale(1.0f);
                    pList_MessageTextSprites[5].SetXScale(0.8f);
                    pList_MessageTextSprites[5].SetYScale(1.0f);
                    pList_MessageTextSprites[6].SetXScale(0.8f);
                    pList_MessageTextSprites[6].SetYScale(1.0f);
                    break;

                case 4:
                    // Two lines are placed on slots 2 and 4 and scaled up, the count at 2 by 2.5
                    // and the label at 1 by 1.5.
                    pList_MessageTextSprites.Add(new PhantomSprite(iFreeSpinCount.ToString(), pFont_Message));
                    pList_MessageTextSprites.Add(new PhantomSprite("FREE SPINS", pFont_Message));

                    pList_MessageTextSprites[0].SetMidPosition(pList_MessageLineCoordRects[2].Center());
                    pList_MessageTextSprites[1].SetMidPosition(pList_MessageLineCoordRects[4].Center());

                    pList_MessageTextSprites[0].SetXScale(2f);
                    pList_MessageTextSprites[0].SetYScale(2.5f);
                    pList_MessageTextSprites[1].SetXScale(1.0f);
                    pList_MessageTextSprites[1].SetYScale(1.5f);

                    break;
                default:
                    PhantomLog.DebugWarning("invalid bonus given to transition.");
                    break;
            }
            // Sets every line built above to fade level 0 so none shows before its queued fade-in.
            for (int i = 0; i < pList_MessageTextSprites.Size(); i++)
            {
                pList_MessageTextSprites[i].SetFadeLevel(0f);
            }
        }
        
        /// <summary>
        /// Draws in a fixed order: background, message lines, the NW, SE, NE and SW corners,
        /// credits panel and text, red ball, opening animation, then gold ring. Reordering these
        /// calls changes which sprite is drawn over which.
        /// </summary>
        public void Draw()
        {
            pSprite_BallBackground?.Draw();
            for (int i = 0; i < pList_MessageTextSprites.Size(); i++)
            {
                pList_MessageTextSprites[i].Draw();
            }

            pSprite_TransitionNW.Draw();
            pSprite_TransitionSE.Draw();
            pSprite_TransitionNE.Draw();
            pSprite_TransitionSW.Draw();
            pSprite_CreditsWonPanel.Draw();
            pSprite_CreditsWonText.Draw();
            pSprite_RedBall.Draw();
            pSprite_RedBallOpens.Draw();
            pSprite_GoldRing.Draw();
        }
    }
}
