/*
 * Runs the five game-in-game (GIG) bonuses. It builds one GIG per reel set, each with its
 * pay-chart help page, then drives the triggered GIG through a timed state machine: intro, spins,
 * win racking, countup and outro. InitGIGBonus stores the bonus ID and bets, fills that GIG's pay
 * chart and starts the intro. UpdateBonus must then run every frame, and IsFinished returns true
 * once the outro has played out. Each state waits on one dummy timer sprite that CreateDummyAction
 * rearms. The GIGs call back into OnReelLandedCallBack, which ends the spinning phase, and into
 * OnSpinCompleted, while SetupGIGForSpin pulls each spin's results from the reel set interpreters'
 * queues.
 */
using System;
using System.Collections.Generic;

namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.FireballIIAfterburn
{
    /// <summary>
    /// Bonus IDs 101, 102, 103, 104 and 15 pick GIG slots 0 to 4. Every per-spin lookup goes
    /// through that mapping, not through the reel set ID.
    /// </summary>
    public class FireBallIIAfterBurnGIGManager
    {
        //Object to store GIGS
        FireBallIIAfterBurnGIG[] _GIGS_fb2ab;

        //Object to Store the new asset Map
        FireballIIAfterburnAssetMap _assetmap_fb2ab;

        //Object to store persistence of Top Screen Background
        FireBallIIAfterBurnTopScreenBkg _topScreenHandler_fb2ab;

        //Celebration object for counting up win amounts
        FireBallIIAfterBurnCelebrations _celebration_fb2ab;

        //For calculating next GIG spins
        FireBallIIAfterBurnMathModel _mathModel;

        //object to store GIG ReelSets
        List<HydraReelSet> _reelsets_GIG;

        // Sprite to Store black Background
        PhantomSprite _sprite_BlackBg;

        // To store the spin help pages of each GIG
        PhantomSprite[] _sprites_GIGHelpPages;

        // The fonts to store the pay texts for each GIGs
        PhantomSprite[][] _sprites_GIGPaysFonts;

        //other helper points
        PhantomPoint _point_HelpPageStartPoint;
        /// <summary>
        /// Normalized screen centre. Help pages move between this point and the start point (0.5,
        /// 1.0) on intro and outro.
        /// </summary>
        PhantomPoint _point_MidScreen;

        //A dummy timer sprite to control timing of the Gigs
        PhantomSprite _sprite_DummyTimer;

        //A dummy sprite to SFX play between the states
        PhantomSprite _sprite_DummySound;

        //Background Text for the spin meter so the font is better suited to its BG this time
        PhantomSprite _sprite_RackingMeterBG;

        //Starting and ending position
        PhantomSprite _sprite_RackingMeterText;
        /// <summary>
        /// The final point is the start point shifted 0.5 to the right in x. The outro slides the
        /// meter between the two over 500 ms.
        /// </summary>
        PhantomPoint _point_RackingMeterInitPoint;
        PhantomPoint _point_RackingMeterFinalPoint;

        //For adding up the spin accumulations
        CreditAccumulator _accumulator_RackingMeter;

        //Store the ID of the chosen gIG bonus
        int _iTriggeredActiveGIG;

        /// <summary>
        /// Total bet is the base for every pay-chart value and for the countup duration. Bet per
        /// line decides one formatting flag of the pay texts (true at 100 or more) and is passed to
        /// the meter update.
        /// </summary>
        long _lBetPerLine;
        long _lTotalBet;

        //For keeping track of the finanl GIG wins to decide the countup speed
        long _lCurrentGIGWinAmount;

        //To toggle between credits and money
        bool _bShowAsCash;

        //To know if auto-click is currently enabled
        bool _bAutoClickEnabled;

        //FSM for Gigs
        int _iGIG_SubState;

        //Stored to manage the pay charts
        int[][] _iPayChartMultipliers;

        //handle instablle spins
        bool _bInstaSpinsEnabled;

        /// <summary>
        /// STATE_GIG_SPINING has no case in UpdateBonus, so nothing happens while it is set until
        /// OnReelLandedCallBack for reel 2 sets STATE_GIG_POST_SPIN. LIMBO is the resting state
        /// that IsFinished checks.
        /// </summary>
        const int STATE_GIG_INTIAL = 0;
        const int STATE_GIG_PRE_SPIN = 1;
        const int STATE_GIG_SPINING = 2;
        const int STATE_GIG_POST_SPIN = 3;
        const int STATE_GIG_RACKING = 4;
        const int STATE_GIG_COUNTUP = 5;
        const int STATE_GIG_OUTRO = 6;
        const int STATE_GIG_LIMBO = 7;

        //Constructor to Initalize All Necessary Variables
        public FireBallIIAfterBurnGIGManager(bool ShowAsCash, FireballIIAfterburnAssetMap assetmap, List<HydraReelSet> ListGigReels, 
                                            HydraPhantomMathModel mathModel, FireBallIIAfterBurnTopScreenBkg topScreenHandler,
                                            PhantomTexture BlackBg, FireBallIIAfterBurnCelebrations celebration, bool bInstaSpinsEnabled)
        {
            _bShowAsCash = ShowAsCash;
            _assetmap_fb2ab = assetmap;
            _topScreenHandler_fb2ab = topScreenHandler;
            _reelsets_GIG = ListGigReels;

            // Both arrays are fixed at five. ListGigReels must hold at least five reel sets, since
            // the loop below indexes 0 to 4.
            _sprites_GIGHelpPages = new PhantomSprite[5];
            _GIGS_fb2ab = new FireBallIIAfterBurnGIG[5];
            _point_MidScreen = new PhantomPoint(0.5f, 0.5f);
            _point_HelpPageStartPoint = new PhantomPoint(0.5f, 1.0f);

            _bInstaSpinsEnabled = bInstaSpinsEnabled;

            // Runs before the help-page sprites are created, so the pay text sprites are already
            // swapped into the chart comps' layers when those comps become sprites. It relies on
            // _assetmap_fb2ab and _point_MidScreen being assigned above.
            InitalizeHelpPagePayTexts();

            // Each GIG takes the entry at its own index.
            int[] rand_anticipation = { 8, 14, 23, 30, 37 };
            // Initalize Each GIG
            for (int i = 0; i < 5; i++)
            {
                // GIG i gets reel set i, the shared math model, and this manager's OnSpinCompleted
                // and OnReelLandedCallBack. Reel landings on the GIG therefore drive this
                // manager's state.
                _GIGS_fb2ab[i] = new FireBallIIAfterBurnGIG(ListGigReels[i], mathModel, OnSpinCompleted,
                                        PhantomUtil.bInstaSpinsEnabled, rand_anticipation[i], 1000, OnReelLandedCallBack);
                // Help page i is built from pay chart comp i and waits at the start point until
                // the intro moves it.
                _sprites_GIGHelpPages[i] = PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetmap_fb2ab.aeComps_GigPayCharts[i],
                                        _point_HelpPageStartPoint, 0.0f);
            }

            //Initalize Black Bg
            _sprite_BlackBg = PhantomSpriteFactory.CreateTextureSprite(BlackBg, _point_MidScreen, 0.0f);
            _sprite_BlackBg.SetScale(50); //The screen must be covered to prevent being able to click other buttons.
            // Starts as fully transparent black. InitGIGBonus fades it in to 0.7, and the outro
            // fades it back to 0.
            _sprite_BlackBg.SetColor(new PhantomColor(0.0f, 0.0f, 0.0f, 0.0f));

            // Neither sprite draws anything. The timer holds the timed dummy actions that states
            // wait on, and the sound sprite holds delayed sound plays.
            _sprite_DummyTimer = new PhantomSprite();
            _sprite_DummySound = new PhantomSprite();

            // The top-screen handler receives this same GIG array, so both objects act on the same
            // GIG instances.
            _topScreenHandler_fb2ab.AssignAppropriateGIG(_GIGS_fb2ab);

            //celebration object
            _celebration_fb2ab = celebration;

            // Both points start from the same midpoint; only the final point is shifted below.
            _point_RackingMeterInitPoint = _assetmap_fb2ab.Coords.GetMidPoint(21);
            _point_RackingMeterFinalPoint = _assetmap_fb2ab.Coords.GetMidPoint(21);
            _point_RackingMeterFinalPoint.x = _point_RackingMeterFinalPoint.x + 0.5f;  // i think for some reason finalpoint.x has to be 0.5 offset bigger

            _sprite_RackingMeterText = PhantomSpriteFactory.CreateFontSprite(_assetmap_fb2ab.font_PaychartsPaysText, new PhantomPoint(), 1f);
            _sprite_RackingMeterText.SetScale(0.5f);
            // Text width is limited to twice the width of GetRect(36).
            _sprite_RackingMeterText.SetDrawWithinWidth(_assetmap_fb2ab.Coords.GetRect(36).w * 2f);

            // The text sprite replaces layer 1 before the comp is turned into the meter sprite, so
            // the meter comp shows the accumulator's text in that layer.
            _assetmap_fb2ab.aeComp_GIG_RackingMeter.ReplaceLayerWithPhantomSprite(1, _sprite_RackingMeterText);

            _sprite_RackingMeterBG = PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetmap_fb2ab.aeComp_GIG_RackingMeter,
                                        _point_RackingMeterInitPoint, 0.0f);

            // The accumulator writes its running value into the meter text, abbreviated, and as
            // cash or credits according to the constructor flag.
            _accumulator_RackingMeter = new CreditAccumulator(_sprite_RackingMeterText);
            _accumulator_RackingMeter.ShowAsCash = _bShowAsCash;
            _accumulator_RackingMeter.SetUsesAbbreviatedMoneyString(true);

            // The as-cast yields null if the model passed in is another type. OnSpinCompleted
            // depends on it being this type.
            _mathModel = mathModel as FireBallIIAfterBurnMathModel;
        }

        //Initialize the Pay Text based on the GIG Math And Assets
        private void InitalizeHelpPagePayTexts()
        {
            // Row n holds GIG n's pay-chart multipliers, in the same order as that chart's font
            // sprites. Row lengths 7, 10, 9, 9 and 9 match the sprite counts built below.
            _iPayChartMultipliers = new int[5][];
            
            _iPayChartMultipliers[0] = new int[] { 15, 10, 5, 2, 4, 3, 1 };
            _iPayChartMultipliers[1] = new int[] { 75, 25, 15, 10, 5, 5, 4, 3, 2, 1 };
            _iPayChartMultipliers[2] = new int[] { 200, 25, 20, 15, 3, 10, 5, 2, 1 };
            _iPayChartMultipliers[3] = new int[] { 1000, 20, 15, 10, 3, 5, 4, 2, 1 };
            _iPayChartMultipliers[4] = new int[] { 10000 ,25, 15, 10, 5, 3, 2, 1, 1 };

            _sprites_GIGPaysFonts = new PhantomSprite[5][];
            PhantomSprite sprite_Temp;


            // Chart 0's pay texts occupy comp layers 11 to 17 inclusive, which gives 7 sprites.
            // Sprite k is placed in layer startIndex + k.
            int startIndex = 11, endIndex = 17;

            _sprites_GIGPaysFonts[0] = new PhantomSprite[endIndex - startIndex + 1];

            for (int i = startIndex; i <= endIndex; i++)
            {
                sprite_Temp = PhantomSpriteFactory.CreateFontSprite(_assetmap_fb2ab.font_PaychartsPaysText, _point_MidScreen, fScale: 1.0f);
                sprite_Temp.SetScale(0.35f);
                // The new sprite takes the place of comp layer i, so the chart animation carries
                // the text with it.
                _assetmap_fb2ab.aeComps_GigPayCharts[0].ReplaceLayerWithPhantomSprite(i, sprite_Temp);

                _sprites_GIGPaysFonts[0][i - startIndex] = sprite_Temp;

                // The first pay entry takes its width from GetRect(35) and every later one from
                // GetRect(34), each multiplied by 2.7.
                if (i == startIndex)
                {
                    _sprites_GIGPaysFonts[0][i - startIndex].SetDrawWithinWidth(_assetmap_fb2ab.Coords.GetRect(35).w * 2.7f);
                }
                else
                {
                    _sprites_GIGPaysFonts[0][i - startIndex].SetDrawWithinWidth(_assetmap_fb2ab.Coords.GetRect(34).w * 2.7f);
                }
            }
            
            // Chart 1 uses layers 11 to 20 (10 sprites), chart 2 layers 12 to 20, chart 3 layers
            // 13 to 21 and chart 4 layers 12 to 20 (9 each). The loops differ only in chart index
            // and range.
            startIndex = 11;
            endIndex = 20;
            _sprites_GIGPaysFonts[1] = new PhantomSprite[endIndex - startIndex + 1];

            for (int i = startIndex; i <= endIndex; i++)
            {
                sprite_Temp = PhantomSpriteFactory.CreateFontSprite(_assetmap_fb2ab.font_PaychartsPaysText, _point_MidScreen, fScale: 1.0f);
                sprite_Temp.SetScale(0.35f);
                _assetmap_fb2ab.aeComps_GigPayCharts[1].ReplaceLayerWithPhantomSprite(i, sprite_Temp);

                _sprites_GIGPaysFonts[1][i - startIndex] = sprite_Temp;

                if (i == startIndex)
                {
                    _sprites_GIGPaysFonts[1][i - startIndex].SetDrawWithinWidth(_assetmap_fb2ab.Coords.GetRect(35).w * 2.7f);
                }
                else
                {
                    _sprites_GIGPaysFonts[1][i - startIndex].SetDrawWithinWidth(_assetmap_fb2ab.Coords.GetRect(34).w * 2.7f);
                }
            }

            
            startIndex = 12;
            endIndex = 20;
            _sprites_GIGPaysFonts[2] = new PhantomSprite[endIndex - startIndex + 1];

            for (int i = startIndex; i <= endIndex; i++)
            {
                sprite_Temp = PhantomSpriteFactory.CreateFontSprite(_assetmap_fb2ab.font_PaychartsPaysText, _point_MidScreen, fScale: 1f);
                sprite_Temp.SetScale(0.35f);
                _assetmap_fb2ab.aeComps_GigPayCharts[2].ReplaceLayerWithPhantomSprite(i, sprite_Temp);

                _sprites_GIGPaysFonts[2][i - startIndex] = sprite_Temp;

                if (i == startIndex)
                {
                    _sprites_GIGPaysFonts[2][i - startIndex].SetDrawWithinWidth(_assetmap_fb2ab.Coords.GetRect(35).w * 2.7f);
                }
                else
                {
                    _sprites_GIGPaysFonts[2][i - startIndex].SetDrawWithinWidth(_assetmap_fb2ab.Coords.GetRect(34).w * 2.7f);
                }
            }

            startIndex = 13;
            endIndex = 21;
            _sprites_GIGPaysFonts[3] = new PhantomSprite[endIndex - startIndex + 1];

            for (int i = startIndex; i <= endIndex; i++)
            {
                sprite_Temp = PhantomSpriteFactory.CreateFontSprite(_assetmap_fb2ab.font_PaychartsPaysText, _point_MidScreen, fScale: 1f);
                sprite_Temp.SetScale(0.35f);
                _assetmap_fb2ab.aeComps_GigPayCharts[3].ReplaceLayerWithPhantomSprite(i, sprite_Temp);

                _sprites_GIGPaysFonts[3][i - startIndex] = sprite_Temp;

                if (i == startIndex)
                {
                    _sprites_GIGPaysFonts[3][i - startIndex].SetDrawWithinWidth(_assetmap_fb2ab.Coords.GetRect(35).w * 2.7f);
                }
                else
                {
                    _sprites_GIGPaysFonts[3][i - startIndex].SetDrawWithinWidth(_assetmap_fb2ab.Coords.GetRect(34).w * 2.7f);
                }
            }

            startIndex = 12;
            endIndex = 20;
            _sprites_GIGPaysFonts[4] = new PhantomSprite[endIndex - startIndex + 1];

            for (int i = startIndex; i <= endIndex; i++)
            {
                sprite_Temp = PhantomSpriteFactory.CreateFontSprite(_assetmap_fb2ab.font_PaychartsPaysText, _point_MidScreen, fScale: 1f);
                sprite_Temp.SetScale(0.35f);
                _assetmap_fb2ab.aeComps_GigPayCharts[4].ReplaceLayerWithPhantomSprite(i, sprite_Temp);

                _sprites_GIGPaysFonts[4][i - startIndex] = sprite_Temp;

                if (i == startIndex)
                {
                    _sprites_GIGPaysFonts[4][i - startIndex].SetDrawWithinWidth(_assetmap_fb2ab.Coords.GetRect(35).w * 2.7f);
                }
                else
                {
                    _sprites_GIGPaysFonts[4][i - startIndex].SetDrawWithinWidth(_assetmap_fb2ab.Coords.GetRect(34).w * 2.7f);
                }
            }
        }

        // Update all the sprites
        public void Update()
        {
            // Help pages for all five GIGs are updated each frame, even though only the triggered
            // one is moved in.
            _sprite_BlackBg.Update();

            for (int i = 0; i < _sprites_GIGHelpPages.Length; i++)
            {
                _sprites_GIGHelpPages[i].Update();
            }

            _sprite_RackingMeterBG.Update();
            // Advances the racking meter's countup in pennies, using the stored bet per line.
            _accumulator_RackingMeter.Update(SlotMachineDenominations.PENNY, _bShowAsCash, _lBetPerLine);
        }

        // Draw all the sprites
        public void Draw()
        {
            // Draw order sets layering: black backdrop first, then help pages, then the top-screen
            // GIG content, with the racking meter last and therefore on top.
            _sprite_BlackBg.Draw();

            for (int i = 0; i < _sprites_GIGHelpPages.Length; i++)
            {
                _sprites_GIGHelpPages[i].Draw();
            }
            _topScreenHandler_fb2ab.DrawGIGOnBonusLayer();

            _sprite_RackingMeterBG.Draw();
        }

        // Initalize 1 of the GIG Bonus
        public void InitGIGBonus(int CurrentBonusID, int NumOfSpins, long BetPerLine, long TotalBet, bool IsAutoClick)
        {
            // Must be 101, 102, 103, 104 or 15. For any other ID, the GIG and help page lookups
            // return null, and the pay chart falls back to chart 0.
            _iTriggeredActiveGIG = CurrentBonusID;             

            // Pre-Store Bet Information for later use
            _lBetPerLine = BetPerLine;
            _lTotalBet = TotalBet;
            _bAutoClickEnabled = IsAutoClick;

            // Initalize Pay Chart
            UpdateGIGPayCharts();
            _topScreenHandler_fb2ab.InitGIGIntro(CurrentBonusID);

            // Update Sprites
            float fCurPhantomTime = PhantomUtil.PhantomGetTimeMS();
            // The 0 to 0.7 fade and the following 1000 ms dummy action last the same time, so
            // STATE_GIG_INTIAL acts once the backdrop is fully in.
            _sprite_BlackBg.QueueFade(fCurPhantomTime, 0.0f, 0.7f, 1000f);

            // Create dummy Action for 1000ms
            CreateDummyAction(fCurPhantomTime, 1000f);

            // Set the State
            _iGIG_SubState = STATE_GIG_INTIAL;
        }

        // Get the current active GIG
        private FireBallIIAfterBurnGIG GetAppropriateGIG()
        {
            // Any other ID returns null, and callers use the result without a check, so the
            // triggered ID must be set to one of these before they run.
            switch (_iTriggeredActiveGIG)
            {
                case 101:
                    return _GIGS_fb2ab[0];
                case 102:
                    return _GIGS_fb2ab[1];
                case 103:
                    return _GIGS_fb2ab[2];
                case 104:
                    return _GIGS_fb2ab[3];
                case 15:
                    return _GIGS_fb2ab[4];
                default:
                    return null;
            }
        }
        public int GetCurrenActiveGIGID()
        {
            // Returns the reel set ID, not the bonus ID. UpdateBonus subtracts 2 from it to index
            // the intro sounds, so reel set ID 2 plays sample 0.
            return GetAppropriateGIG().ReelSetForGameInGame.GetReelSetID();
        }

        // Get the current active Help Page
        private PhantomSprite GetAppropriateHelpPage()
        {
            // Uses the same ID mapping as GetAppropriateGIG, applied to the help pages.
            switch (_iTriggeredActiveGIG)
            {
                case 101:
                    return _sprites_GIGHelpPages[0];
                case 102:
                    return _sprites_GIGHelpPages[1];
                case 103:
                    return _sprites_GIGHelpPages[2];
                case 104:
                    return _sprites_GIGHelpPages[3];
                case 15:
                    return _sprites_GIGHelpPages[4];
                default:
                    return null;
            }
        }

        //Update Texts of the GIG Pay Charts
        private void UpdateGIGPayCharts()
        {
            // Stays at chart 0 when the ID matches none of the cases.
            int ind = 0;
            switch (_iTriggeredActiveGIG)
            {
                case 101:
                    ind = 0;
                    break;
                case 102:
                    ind = 1;
                    break;
                case 103:
                    ind = 2;
                    break;
                case 104:
                    ind = 3;
                    break;
                case 15:
                    ind = 4;
                    break;
            }

            for (int i = 0; i < _sprites_GIGPaysFonts[ind].Length; i++)
            {
                // Each text is total bet times that entry's multiplier, in pennies. For example, a
                // total bet of 50 on chart 0 shows 50 × 15 = 750 for the first entry.
                _sprites_GIGPaysFonts[ind][i].SetText(
                    HydraUtil.GetFormattedNumberStringFromPennies(_lTotalBet * _iPayChartMultipliers[ind][i],
                                                        true,
                                                        _lBetPerLine >= 100,
                                                        false,
                                                        1,
                                                        _bShowAsCash));
            }

        }

        //// Main function to swich states based on possesing and current time
        public void UpdateBonus(int CurrentGIGBonusID, bool IsPausedBetweenSpins, bool IsDoingFreeSpins)
        {
            // Called every frame after InitGIGBonus. Each state waits on the dummy timer (or
            // input), does its work once, then switches state.
            float fCurTime = PhantomUtil.PhantomGetTimeMS();

            // Both helper sprites must be updated every frame for their queued actions to advance
            // and complete.
            _sprite_DummyTimer.Update();
            _sprite_DummySound.Update();
            // The game-in-game's reels, and its reel-landed and spin-complete callbacks once they stop.
            GetAppropriateGIG().UpdateReelSetOwnedByGameInGame();
            switch (_iGIG_SubState)
            {
                case STATE_GIG_INTIAL:
                    if (_sprite_DummyTimer.ActionsComplete())
                    {
                        // Hides the symbols layer and slides the help page to screen centre over
                        // 800 ms. Its fade level is set back to 1 because the previous outro faded
                        // it to 0. The intro sound plays 1000 ms later, and a further 1000 ms wait
                        // precedes the first spin.
                        _topScreenHandler_fb2ab.SetSymbolsLayerState(CurrentGIGBonusID, false);
                        GetAppropriateHelpPage().QueueMove(fCurTime, _point_HelpPageStartPoint, _point_MidScreen, 800f);
                        GetAppropriateHelpPage().SetFadeLevel(1f);

                        GetAppropriateGIG().EnableGIG();

                        _sprite_DummySound.QueuePlaySound(fCurTime + 1000f, 
                            _assetmap_fb2ab.samples_GIG_IntroSounds[GetCurrenActiveGIGID() - 2]);

                        CreateDummyAction(fCurTime, 1000f);

                        _iGIG_SubState = STATE_GIG_PRE_SPIN;
                    }
                    break;
                case STATE_GIG_PRE_SPIN:
                    // Spinning also waits while the caller reports a pause between spins; an
                    // elapsed timer alone is not enough.
                    if (_sprite_DummyTimer.ActionsComplete() 
                        && !IsPausedBetweenSpins)
                    {
                        _assetmap_fb2ab.sample_GIG_ReelSpin.Loop();
                        // Old stats and winning lines are cleared before the next queued results
                        // are loaded and the reels spin.
                        GetAppropriateGIG().ResetGIGStats();
                        GetAppropriateGIG().ClearWinningLines();
                        SetupGIGForSpin();
                        GetAppropriateGIG().Spin(500); //Swapping to a 500ms delay to GIG's anticipation routine starting so it matches the approximate landing moment of the previous base game reel spin frames.

                        _topScreenHandler_fb2ab.DecrementGIGSpinCounter(CurrentGIGBonusID);

                        // With insta spins, the state stays PRE_SPIN, and the next change comes
                        // from OnReelLandedCallBack setting POST_SPIN when reel 2 lands.
                        if(_bInstaSpinsEnabled == false)
                            _iGIG_SubState = STATE_GIG_SPINING;
                    }
                    break;
                case STATE_GIG_POST_SPIN:
                    if (_sprite_DummyTimer.ActionsComplete())
                    {
                        // This spin's win is kept for the racking and countup states and added to
                        // the GIG's running total.
                        _lCurrentGIGWinAmount = GetAppropriateGIG().CalculateAndGetWinnings();
                        GetAppropriateGIG().CreditsWon += _lCurrentGIGWinAmount;

                        // With insta spins, outside free spins, the bonus-ended event is broadcast
                        // here with this spin's win and the triggering bonus ID.
                        if(_bInstaSpinsEnabled && !IsDoingFreeSpins)
                        {
                            SlotEventDispatcher.Broadcast(new SlotEventBonusEnded(_lCurrentGIGWinAmount, 0, false, false, _iTriggeredActiveGIG));
                        }

                        float countupDuration = 0f;
                        // The duration comes from the celebration rules for this win against the
                        // total bet. It drives the top-screen payout, the meter accumulator and
                        // the state timer alike.
                        countupDuration = _celebration_fb2ab.GetCountupDurationPublic(_lTotalBet, _lCurrentGIGWinAmount);

                        if (_lCurrentGIGWinAmount != 0) //There are some win credits to count up in the Racking Meter. 
                        {
                            if (GetAppropriateGIG().IsHighPayingPayline)
                            {
                                _assetmap_fb2ab.sample_ProgressiveWinBell.Play();
                            }

                            _topScreenHandler_fb2ab.FadeInTotalBonusWinBanner(fCurTime);
                            _topScreenHandler_fb2ab.StartDummyPayout(_lCurrentGIGWinAmount, countupDuration, fCurTime);

                            //GIG wins can break into the millions. The way Gigs works, GIGS should basically work exactly like Gameinspace top 25 countup
                            _topScreenHandler_fb2ab.AddCreditsToAccumulator(_lCurrentGIGWinAmount, fCurTime, countupDuration);

                            // The meter is put back at its start point, since a previous outro
                            // moved it to the final point.
                            _sprite_RackingMeterBG.SetMidPosition(_point_RackingMeterInitPoint);
                            _sprite_RackingMeterBG.QueueFade(fCurTime, _sprite_RackingMeterBG.GetFadeLevel(), 1f, 500f); //We never really fade the Racking Meter out, but just occasionally fade it in.
                                
                            _accumulator_RackingMeter.Add(_lCurrentGIGWinAmount, countupDuration, fCurTime);

                            // Racking ends when this timer runs out, or earlier on a click or
                            // auto-click.
                            CreateDummyAction(fCurTime, countupDuration);

                            _iGIG_SubState = STATE_GIG_RACKING;
                        }
                        else
                        {
                            // A zero win skips racking and reaches COUNTUP after 100 ms.
                            CreateDummyAction(fCurTime, 100);

                            _iGIG_SubState = STATE_GIG_COUNTUP;

                        }


                    }
                    break;
                case STATE_GIG_RACKING:
                    // With auto-click on, racking ends on the first frame in this state. A
                    // mouse-up cuts the countup short.
                    if (PhantomUtil.IsMouseButtonUp() || _bAutoClickEnabled || _sprite_DummyTimer.ActionsComplete())
                    {
                        _assetmap_fb2ab.sample_ProgressiveWinBell.Stop();

                        if (_lCurrentGIGWinAmount > 0)
                            _topScreenHandler_fb2ab.StopDummyPayout(true);

                        // If the countup was cut short, the meter jumps to its final value so the
                        // shown amount matches the win.
                        if (_accumulator_RackingMeter.IsAdjusting())
                        {
                            _accumulator_RackingMeter.AwardRemainingCredits();
                        }

                        // A 1000 ms pause before COUNTUP decides whether to spin again.
                        CreateDummyAction(fCurTime, 1000);

                        _iGIG_SubState = STATE_GIG_COUNTUP;
                    }
                    break;
                case STATE_GIG_COUNTUP:
                    if (_sprite_DummyTimer.ActionsComplete())
                    {
                        // The top-screen counter is decremented at each spin start. Any spins left
                        // loop back to PRE_SPIN after 400 ms; at zero the outro begins.
                        if (_topScreenHandler_fb2ab.GetGIGSpinsCounter(CurrentGIGBonusID) > 0)
                        {
                            CreateDummyAction(fCurTime, 400);

                            _iGIG_SubState = STATE_GIG_PRE_SPIN;

                        }
                        else
                        {
                            // Outro steps: disable the GIG, slide the help page back over 1000 ms
                            // and hide it at once when that ends, fade the backdrop from 0.7 to 0
                            // over 700 ms, and slide the meter to its final point over 500 ms.
                            GetAppropriateGIG().DisableGIG();

                            _topScreenHandler_fb2ab.InitGIGOutro(CurrentGIGBonusID);
                            GetAppropriateHelpPage().QueueMove(fCurTime, _point_MidScreen, _point_HelpPageStartPoint, 1000f);
                            GetAppropriateHelpPage().QueueFade(fCurTime + 1000f, 1f, 0f, 0f);

                            _sprite_BlackBg.QueueFade(fCurTime, 0.7f, 0.0f, 700f);
                            _sprite_RackingMeterBG.QueueMove(fCurTime, _point_RackingMeterInitPoint, _point_RackingMeterFinalPoint, 500f);
                            // The fade-out depends on the last spin's win; the meter is only faded
                            // in on spins that won.
                            if (_lCurrentGIGWinAmount > 0)
                                _sprite_RackingMeterBG.QueueFade(fCurTime + 400.0f, 1f, 0f, 100f); //We never really fade the Racking Meter out, but just occasionally fade it in.

                            CreateDummyAction(fCurTime, 1000f);
                            _iGIG_SubState = STATE_GIG_OUTRO;
                        }
                    }
                    break;
                case STATE_GIG_OUTRO:
                    if (_sprite_DummyTimer.ActionsComplete())
                    {
                        // Resets the meter value so the next bonus counts up from zero.
                        _accumulator_RackingMeter.iCurrentValue = 0;
                        _iGIG_SubState = STATE_GIG_LIMBO;
                    }
                    break;
                // SPINING and LIMBO both land here and do nothing. IsFinished reports completion
                // from LIMBO.
                default: //Limbo state
                    break;
            }

        }

        
        private int GetReelSetID()
        {
            // Throws if the triggered ID matches no GIG, since the lookup then returns null.
            FireBallIIAfterBurnGIG GIG = GetAppropriateGIG();
            HydraReelSet gigReelSet = GIG.ReelSetForGameInGame;
            return (gigReelSet.GetReelSetID());
        }
        
        // Setup the GIG for the next spin
        private void SetupGIGForSpin()
        {
            // Maps the reel set ID to a list index (for example, ID 4 gives index 2); that reel
            // set's interpreter then supplies the next queued results.
            int iReelSetId = GetReelSetID();
            int gigIndex = GetGigIndex(iReelSetId);
            var interpreter = _reelsets_GIG[gigIndex].Interpreter as FireBallIIAfterBurnGigReelSetInterpreter;
            // The cheat flag must be set before the Get calls, because each of them checks it to
            // reorder its queue first.
            interpreter.SetGigCheated = _reelsets_GIG[gigIndex].GetIsCheating();
            // Each Get call dequeues one entry, so the interpreter must already hold queued frames
            // for this spin.
            _reelsets_GIG[gigIndex].ReelStops = interpreter.GetNextReelStops();
            _reelsets_GIG[gigIndex].LinePays = interpreter.GetNextLinePay();
            _reelsets_GIG[gigIndex].ScatterPays = interpreter.GetNextScatterPay();
            _reelsets_GIG[gigIndex].PatternPays = interpreter.GetNextPatternPay();
        }

        private int GetGigIndex(int iReelSetId)
        {
            // IDs 2 to 5 map to indices 0 to 3. Every other ID, including 6, maps to 4.
            if (iReelSetId == 2)
                return 0;
            else if (iReelSetId == 3)
                return 1;
            else if (iReelSetId == 4)
                return 2;
            else if (iReelSetId == 5)
                return 3;
            return 4;
        }

        private void CreateDummyAction(float fTime, float duration)
        {
            // Clearing first keeps a single pending wait, so ActionsComplete reflects only the
            // latest duration.
            _sprite_DummyTimer.ClearActionsQueue();
            _sprite_DummyTimer.QueueDummyAction(fTime, duration);
        }

        // Call back on landing
        public float OnReelLandedCallBack(HydraSlotReel pSlotReel)
        {
            // Returned to the caller as a delay in ms after each reel lands; 500 by default.
            float delay = 500;

            // The second argument is true only for bonus 102. While a bonus payline is still
            // possible, reel 1 plays the anticipation sample and returns its length as the delay.
            // Each such reel also plays its own jackpot landing sample, indexed by reel ID.
            if (GetAppropriateGIG().IsBonusPaylinePossible(pSlotReel.GetSlotReelID(), _iTriggeredActiveGIG == 102 ? true : false))
            {
                if (pSlotReel.GetSlotReelID() == 1)
                {
                    delay = _assetmap_fb2ab.sample_GIG_Anticipation.GetSampleLength();
                    _assetmap_fb2ab.sample_GIG_Anticipation.Play();
                }

                _assetmap_fb2ab.samples_GIG_JackpotSymbolsLanding[pSlotReel.GetSlotReelID()].Play();
            }
            else
            {
                _assetmap_fb2ab.sample_GIG_Stop.Play();
            }

            //If the GIG reel is the last GIG reel that is keeping track of the total credits won 
            //in the specific GIG event DO NOT CHANGE THIS LOGIC FROM THE BELOW IF STATEMENT
            //THIS WAS FOR THE REEL-IMMUNE SYMBOLS FIX MAINLY.
            //THIS LOGIC NEEDS TO BE CHANGED IF REEL-IMMUNITY IS EVER REQUESTED FOR

            if (pSlotReel.GetSlotReelID() == 2)
            {
                _assetmap_fb2ab.sample_GIG_ReelSpin.Stop();
                CreateDummyAction(PhantomUtil.PhantomGetTimeMS(), 300); //To ensure final SFX play until the reels are seen slowing to a halt.
                // Reel 2 landing is the only step that moves the state out of SPINING, or out of
                // PRE_SPIN with insta spins.
                _iGIG_SubState = STATE_GIG_POST_SPIN;
            }

            return (delay);
        }
        // Check if all the GIG is finished
        public bool IsFinished()
        {
            // Finished only in LIMBO with the timer idle. Each true result also clears the
            // interpreters' queued frames.
            if (_iGIG_SubState == STATE_GIG_LIMBO && _sprite_DummyTimer.ActionsComplete())
            {
                ClearGigQueue();
                return true;
            }
            return false;
        }

        public void ClearGigQueue()
        {
            int iReelSetId = GetReelSetID();
            int gigIndex = GetGigIndex(iReelSetId);
            // Clears interpreters 0 through the active index; for example, an active index of 2
            // clears 0, 1 and 2.
            for(int i = 0; i < gigIndex+1; i++)
            {
                var interpreter = _reelsets_GIG[i].Interpreter as FireBallIIAfterBurnGigReelSetInterpreter;
                interpreter.ClearFrameSequenceData();
            }            

        }

        public void OnSpinCompleted()
        {
            // Drops the first entry of the math model's GIG spin index list after each spin. The
            // list must not be empty here, since RemoveAt(0) throws on an empty list.
            _mathModel.CurrentGiGSpinIndex.RemoveAt(0);
        }

        public long GetWinningsForGIg(int GIGID)
        {
            // GIGID is an array index from 0 to 4, not a bonus ID such as 101.
            return _GIGS_fb2ab[GIGID].CreditsWon;
        }

        public long GetTotalWinningForCurrentGIG()
        {
            // Running total for the triggered GIG, built up in POST_SPIN.
            return GetAppropriateGIG().CreditsWon;
        }

    }
}
