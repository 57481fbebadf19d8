/*
 * Builds this slot game's sprites and drives what happens when each reel lands. InitPhantomSprites
 * first sets up the base sprites, then the logo, the reel frames, the epic wheel, the five Epic
 * Chance cards and their buttons, and the free-spins overlays, most of them placed from
 * coords_EpicMonopoly entries and hidden at fade 0. GetHandlerFunctionForReelSet sends reel-landed
 * events either to HandleReelLandedEvent (sets 0 and 1) or to HandleReelLandedEventForSmallSet
 * (sets 2 to 4). Those handlers stop each next reel in turn, count bonus symbols, play trigger
 * sounds and start anticipation. The last reel of each small set starts the next small set, so
 * sets 2, 3 and 4 stop one after another.
 */
using UnityEngine;
using System.Runtime.CompilerServices;

namespace RENNOTIA.Foundation.Slot.Hydra.EpicMonopoly
{
    public partial class EpicMonopolySlotGame : HydraReelSlotGame
    {
        #region PHANTOM SPRITE INITS

        /// <summary>
        /// @see HydraReelSlotGame::InitPhantomSprites()
        /// </summary>
        public override void InitPhantomSprites()
        {
            // The base sprites are set up before the removables, so the base sprites already exist
            // when the removable sprites are created.
            InitBasePhantomSprites();
            InitRemovablesPhantomSprites();


        }

        /// <summary>
        /// NOTE: This lists the enabled, HydraRemovables sprites.
        /// </summary>
        public void InitRemovablesPhantomSprites()       // not usually virtual
        {
            // Unhide and initialize the logo sprite
            pSprite_Logo.CreateFromPhantomTexture(assetMap_EpicMonopoly.pTexture_Logo);
            // Coord entry 1 gives the logo's centre point.
            pSprite_Logo.SetMidPosition(assetMap_EpicMonopoly.coords_EpicMonopoly.GetMidPoint(1));

            
            // The loop counter is declared here because the Epic Chance loop further down reuses
            // it.
            int i;
            // Holds the coord entry for the current set's reel frame. It starts at -1 and is set
            // by the switch below on every iteration.
            int coordIndex = -1;

            // The reel set index is also the index into pSprites_ReelFrame and
            // pSprites_TwentyLines.
            for (i = 0; i < CONST_NUM_REEL_SETS; i++)                                   // 5 iterations
            {
                // Returns the frame texture for this set, or null for an ID outside 0 to 4.
                PhantomTexture texture = GetReelFrameImage(i);
                
                //Sets the coords in the File. This is defined by Sprite ID
                switch (i)
                {
                    // A set ID that no case covers leaves coordIndex at the value from the
                    // previous iteration.
                    default:  break;
                    // The free-spins set uses coord 40, which sits apart from the 3 to 6 range
                    // used by the other sets.
                    case 0: coordIndex = 3;  break; // Main reel set
                    case 1: coordIndex = 40; break; // Free spins reel set
                    case 2: coordIndex = 4;  break; // Reel set 2
                    case 3: coordIndex = 5;  break; // Reel set 3
                    case 4: coordIndex = 6;  break; // Reel set 4
                }
                
                //Sets Reel Frame.
                pSprites_ReelFrame[i] = new PhantomSprite();
                // Each frame gets a new sprite with its own texture and position.
                pSprites_ReelFrame[i].CreateFromPhantomTexture(texture);
                pSprites_ReelFrame[i].SetMidPosition(assetMap_EpicMonopoly.coords_EpicMonopoly.GetMidPoint(coordIndex));

                //Sets 20 line top below the reel frame.
                pSprites_TwentyLines[i] = new PhantomSprite();
                // Every set shares the same twenty-lines texture and gets its own sprite.
                pSprites_TwentyLines[i].CreateFromPhantomTexture(assetMap_EpicMonopoly.pTexture_TwentyLines);
                // The coords are consecutive per set. For example, set 0 uses entry 32 and set 4
                // uses entry 36.
                pSprites_TwentyLines[i].SetMidPosition(assetMap_EpicMonopoly.coords_EpicMonopoly.GetMidPoint(32 + i));

                // Only the free-spins frame starts invisible. The other frames keep their default
                // fade.
                if (i == 1)
                {
                    pSprites_ReelFrame[i].SetFadeLevel(0f);
                    // Places the free-spins frame at coord 40 once more, after its fade has been
                    // set.
                    pSprites_ReelFrame[i].SetMidPosition(assetMap_EpicMonopoly.coords_EpicMonopoly.GetMidPoint(40));
                }
            } //End loop


            //-----------------------------------------
            // SETTING UP EPIC WHEEL'S PHANTOM SPRITES.
            //-----------------------------------------

            //Epic border... The one for free spins version too.
            pSprite_WheelBorder.CreateFromPhantomTexture(assetMap_EpicMonopoly.pTexture_EpicWheelBorder);
            // The border, rotator, flasher and both replacement pieces share centre point 49, so
            // they are drawn stacked on the wheel's centre.
            pSprite_WheelBorder.SetMidPosition(assetMap_EpicMonopoly.coords_EpicMonopoly.GetMidPoint(49));
            // Every wheel sprite starts fully transparent, so nothing of the wheel shows until its
            // fade is raised elsewhere.
            pSprite_WheelBorder.SetFadeLevel(0f);

            //Epic banner...
            pSprite_WheelBanner.CreateFromPhantomTexture(assetMap_EpicMonopoly.pTexture_EpicWheelBanner);
            // The banner uses coord entry 51, the only wheel piece that is not centred on 49 or
            // 50.
            pSprite_WheelBanner.SetMidPosition(assetMap_EpicMonopoly.coords_EpicMonopoly.GetMidPoint(51));
            pSprite_WheelBanner.SetFadeLevel(0f);

            //Epic wheel pointer... its arrow
            pSprite_WheelPointer.CreateFromPhantomTexture(assetMap_EpicMonopoly.pTexture_EpicWheelPointer); 
            // The pointer has its own point, 50, rather than the wheel centre.
            pSprite_WheelPointer.SetMidPosition(assetMap_EpicMonopoly.coords_EpicMonopoly.GetMidPoint(50));
            pSprite_WheelPointer.SetFadeLevel(0f);

            //Default wheel rotating animation... the wheel stack, not its arrow
            pSprite_WheelRotator.CreateFromPhantomTexture(assetMap_EpicMonopoly.pTexture_EpicWheel);
            // Shares point 49 with the border, so the rotating wheel turns inside the border.
            pSprite_WheelRotator.SetMidPosition(assetMap_EpicMonopoly.coords_EpicMonopoly.GetMidPoint(49));
            pSprite_WheelRotator.SetFadeLevel(0f);

            //Epic wheels... flasher
            pSprite_WheelFlasher.CreateFromPhantomTexture(assetMap_EpicMonopoly.pTexture_EpicWheelFlasher);
            pSprite_WheelFlasher.SetMidPosition(assetMap_EpicMonopoly.coords_EpicMonopoly.GetMidPoint(49));
            pSprite_WheelFlasher.SetFadeLevel(0f);

            //Epic wheel top replacement
            pSprite_WheelTopReplacement.CreateFromPhantomTexture(assetMap_EpicMonopoly.pTexture_EpicWheelTopReplacement);
            pSprite_WheelTopReplacement.SetMidPosition(assetMap_EpicMonopoly.coords_EpicMonopoly.GetMidPoint(49));
            pSprite_WheelTopReplacement.SetFadeLevel(0f);

            //Epic wheel bot replacement
            pSprite_WheelBotReplacement.CreateFromPhantomTexture(assetMap_EpicMonopoly.pTexture_EpicWheelBotReplacement);
            pSprite_WheelBotReplacement.SetMidPosition(assetMap_EpicMonopoly.coords_EpicMonopoly.GetMidPoint(49));
            pSprite_WheelBotReplacement.SetFadeLevel(0f);


            //---------------------------------------------------
            // END OF SETTING UP EPIC WHEEL'S PHANTOM SPRITES
            //---------------------------------------------------


            //-------------------------
            // SETTING UP EPIC CHANCE!
            //--------------------------

            HydraPhantomButton chanceButton = null;

            // The intro composition is cloned before use. The layer swaps made on the cards-intro
            // composition below then act on this sprite's clone and not on the asset map's
            // composition.
            pSprite_EpicChanceBackground.CreateFromAnimatingAEComposition(assetMap_EpicMonopoly.aeComp_EpicChanceIntro.Clone());
            // The full-screen Epic Chance pieces are centred on the world mid point, not on a
            // coord entry.
            pSprite_EpicChanceBackground.SetMidPosition(pPoint_WorldMid);
            pSprite_EpicChanceBackground.SetFadeLevel(0f);

            // Layers 0 to 4 of this composition are replaced by the five displaying cards in the
            // loop below.
            pSprite_EpicChanceCardsIntro.CreateFromAnimatingAEComposition(assetMap_EpicMonopoly.aeComp_EpicChanceCardsEnter.Clone());
            pSprite_EpicChanceCardsIntro.SetMidPosition(pPoint_WorldMid);
            pSprite_EpicChanceCardsIntro.SetFadeLevel(0f);

            // The plain text and its additive copy share coord 110, so they are drawn on top of
            // each other.
            pSprite_EpicChancePickACard.CreateFromPhantomTexture(assetMap_EpicMonopoly.pTexture_PickChanceCardText);
            pSprite_EpicChancePickACard.SetMidPosition(assetMap_EpicMonopoly.coords_EpicMonopoly.GetMidPoint(110));
            pSprite_EpicChancePickACard.SetFadeLevel(0f);

            // Same position as the plain "pick a card" text. Additive blending makes this copy
            // brighten the one beneath it.
            pSprite_EpicChancePickACardADD.CreateFromPhantomTexture(assetMap_EpicMonopoly.pTexture_PickChanceCardTextADD);
            pSprite_EpicChancePickACardADD.SetMidPosition(assetMap_EpicMonopoly.coords_EpicMonopoly.GetMidPoint(110));
            // Additive mode is set only on this copy.
            pSprite_EpicChancePickACardADD.SetAdditive(true);
            pSprite_EpicChancePickACardADD.SetFadeLevel(0f);

            // Exactly five cards are built. Card i uses coord entry 104 + i, layer i of the intro
            // composition and button event ID i.
            for (i = 0; i < 5; i++)
            {
                // The prize image comes from the chance-card tile map. The winning and losing
                // cards of the same index both draw this one sprite.
                pSprites_EpicChanceCardPrizes[i] = new PhantomSprite();
                pSprites_EpicChanceCardPrizes[i].CreateFromTileMap(assetMap_EpicMonopoly.pTileMap_ChanceCard);

                // The text starts empty. It is limited to the width of coord rect 109 and scaled
                // to 90%, so it fits the card.
                pSprites_EpicChanceCardsFont[i] = new PhantomSprite();
                pSprites_EpicChanceCardsFont[i].CreateFromText(string.Empty, assetMap_EpicMonopoly.pFont_ChanceCard);
                pSprites_EpicChanceCardsFont[i].SetDrawWithinWidth(assetMap_EpicMonopoly.coords_EpicMonopoly.GetRect(109).w);
                pSprites_EpicChanceCardsFont[i].SetScale(0.9f);

                pSprites_EpicChanceWinningCard[i] = new PhantomSprite();
                // The winning card clones the winning-card composition. Its layer 0 becomes the
                // prize sprite and layer 1 becomes the text sprite.
                pSprites_EpicChanceWinningCard[i].CreateFromAnimatingAEComposition(assetMap_EpicMonopoly.aeComp_EpicChanceWinningCard.Clone());
                pSprites_EpicChanceWinningCard[i].GetAnimatingAEComp().ReplaceLayerWithPhantomSprite(0, pSprites_EpicChanceCardPrizes[i], false);
                pSprites_EpicChanceWinningCard[i].GetAnimatingAEComp().ReplaceLayerWithPhantomSprite(1, pSprites_EpicChanceCardsFont[i], false);

                pSprites_EpicChanceLosingCard[i] = new PhantomSprite();
                // The losing card is also built from the winning-card composition. Its layers are
                // replaced by the same prize and text sprites, so updating those two sprites
                // changes both cards.
                pSprites_EpicChanceLosingCard[i].CreateFromAnimatingAEComposition(assetMap_EpicMonopoly.aeComp_EpicChanceWinningCard.Clone());
                pSprites_EpicChanceLosingCard[i].GetAnimatingAEComp().ReplaceLayerWithPhantomSprite(0, pSprites_EpicChanceCardPrizes[i], false);
                pSprites_EpicChanceLosingCard[i].GetAnimatingAEComp().ReplaceLayerWithPhantomSprite(1, pSprites_EpicChanceCardsFont[i], false);

                pSprites_EpicChanceDisplayingCard[i] = new PhantomSprite();
                // The displaying card is built on the winning card's composition, as returned by
                // GetAnimatingAEComp, rather than on a new clone.
                pSprites_EpicChanceDisplayingCard[i].CreateFromAnimatingAEComposition(pSprites_EpicChanceWinningCard[i].GetAnimatingAEComp());
                // Puts the displaying card into layer i of the cards-intro animation, so the intro
                // shows all five cards.
                pSprite_EpicChanceCardsIntro.GetAnimatingAEComp().ReplaceLayerWithPhantomSprite(i, pSprites_EpicChanceDisplayingCard[i], false);

                // The button's hit rect and mid point both come from coord entry 104 + i. The four
                // image arguments are null, so the button draws nothing itself and only detects
                // clicks over the card.
                chanceButton = new HydraPhantomButton(assetMap_EpicMonopoly.coords_EpicMonopoly.GetRect(104 + i), assetMap_EpicMonopoly.coords_EpicMonopoly.GetMidPoint(104 + i), null, null, null, null);
                // The event ID tells HandleEpicChanceCardClicked which of the five cards was
                // picked.
                chanceButton.SetEventID(i);
                chanceButton.SetEnabled(true);
                chanceButton.buttonEventHandler = HandleEpicChanceCardClicked;
                // Every card's button is added to the same palette.
                pPalette_EpicChanceButtons.AddButton(chanceButton, false);
            }
            //-------------------------
            // END OF SETTING UP EPIC CHANCE!
            //--------------------------

            //-------------------------
            // SETTING UP FREE SPINS!
            //--------------------------

            pSprite_FreeSpinsIntro.CreateFromAnimatingAEComposition(assetMap_EpicMonopoly.aeComp_FreeSpinsIntro);
            // Unlike the Epic Chance compositions above, the free-spins intro, retrigger and tally
            // are built from the asset map compositions without a Clone call.
            pSprite_FreeSpinsIntro.SetMidPosition(pPoint_WorldMid);
            pSprite_FreeSpinsIntro.SetFadeLevel(0f);

            pSprite_Retrigger.CreateFromAnimatingAEComposition(assetMap_EpicMonopoly.aeComp_Retrigger);
            pSprite_Retrigger.SetMidPosition(pPoint_WorldMid);
            pSprite_Retrigger.SetFadeLevel(0f);

            // The retrigger text starts as "0" and is drawn at double scale.
            pSprite_FontForRetrigger.CreateFromText("0", assetMap_EpicMonopoly.pFont_PropertyGold);
            pSprite_FontForRetrigger.SetScale(2f);
            // The swap is made on aeComp_Retrigger in the asset map, not on a clone. Layer 1 of
            // that composition then shows pSprite_FontForRetrigger.
            assetMap_EpicMonopoly.aeComp_Retrigger.ReplaceLayerWithPhantomSprite(1, pSprite_FontForRetrigger, false);

            pSprite_Tally.CreateFromAnimatingAEComposition(assetMap_EpicMonopoly.aeComp_Tally);
            pSprite_Tally.SetMidPosition(pPoint_WorldMid);
            pSprite_Tally.SetFadeLevel(0f);

            // The tally amount starts empty. Coord 111 gives both its centre and its maximum
            // width.
            pSprite_TallyFont.CreateFromText(string.Empty, assetMap_EpicMonopoly.pFont_Tally);
            pSprite_TallyFont.SetMidPosition(assetMap_EpicMonopoly.coords_EpicMonopoly.GetMidPoint(111));
            pSprite_TallyFont.SetDrawWithinWidth(assetMap_EpicMonopoly.coords_EpicMonopoly.GetRect(111).w);
            pSprite_TallyFont.SetFadeLevel(0f);

            // The multiplier label uses coord 47, and the number drawn beside it uses coord 48.
            pSprite_FSMultiplierText.CreateFromPhantomTexture(assetMap_EpicMonopoly.pTexture_FSMultiplierText);
            pSprite_FSMultiplierText.SetMidPosition(assetMap_EpicMonopoly.coords_EpicMonopoly.GetMidPoint(47));
            pSprite_FSMultiplierText.SetFadeLevel(0f);

            pSprite_FSMultiplierFont.CreateFromText(string.Empty, assetMap_EpicMonopoly.pFont_FSMultiplierFont);
            pSprite_FSMultiplierFont.SetMidPosition(assetMap_EpicMonopoly.coords_EpicMonopoly.GetMidPoint(48));
            // The multiplier number is limited to the width of rect 48, so a long value is kept
            // inside its box.
            pSprite_FSMultiplierFont.SetDrawWithinWidth(assetMap_EpicMonopoly.coords_EpicMonopoly.GetRect(48).w);
            pSprite_FSMultiplierFont.SetFadeLevel(0f);
            //-------------------------
            // END OF SETTING UP FREE SPINS!
            //--------------------------

        }

        /// <summary>
        /// Frames= x5
        /// </summary>
        public PhantomTexture GetReelFrameImage(int iSetID)
        {
            // Sets 2 to 4 each have their own small frame texture. Any ID outside 0 to 4 gives
            // null.
            switch (iSetID)
            {
                default: return null;
                case 0:  return assetMap_EpicMonopoly.pTexture_LargeReelFrame;
                case 1:  return assetMap_EpicMonopoly.pTexture_FSReelFrame;
                case 2:  return assetMap_EpicMonopoly.pTexture_SmallReelFrameOne;
                case 3:  return assetMap_EpicMonopoly.pTexture_SmallReelFrameTwo;
                case 4:  return assetMap_EpicMonopoly.pTexture_SmallReelFrameThree;
            }
        }
        #endregion

        #region REEL ANTICIPATION/SET ANTICIPATION

        /// <summary>
        /// Returns a scale per reel set. It is 1.3386 for the main set, 2 for free spins, 0.6733
        /// for the three small sets, and 1 for any other ID.
        /// </summary>
        protected float GetAnticipationScale(int iSetID)
        {
            // The default of 1 applies to every set ID without a case.
            float retVal = 1f;
            switch (iSetID)
            {
                case 0: retVal = 1.3386f; break;

                case 1: retVal = 2f; break;

                case 2:
                case 3:
                case 4:
                retVal = 0.6733f; break;
            }

            return retVal;
        }

        /// <summary>
        /// Maps a set and a reel to a coord rect. Main-set reels are entries 7 to 11, small set 2
        /// is 12 to 16, set 3 is 17 to 21, set 4 is 22 to 26, and the free-spins set is 41 to 45.
        /// For example, set 3 reel 2 gives entry 19.
        /// </summary>
        protected PhantomRect GetRectForReel(int iSetID, int iReelID)
        {
            // If the set or reel ID has no case, the index stays at -1 and -1 is what GetRect
            // receives.
            int iCoordIndex = -1;
            switch (iSetID)
            {
                case 0:
                    switch (iReelID)
                    {
                        case 0: iCoordIndex = 7; break;
                        case 1: iCoordIndex = 8; break;
                        case 2: iCoordIndex = 9; break;
                        case 3: iCoordIndex = 10; break;
                        case 4: iCoordIndex = 11; break;
                    }
                    break;

                case 2:
                    switch (iReelID)
                    {
                        case 0: iCoordIndex = 12; break;
                        case 1: iCoordIndex = 13; break;
                        case 2: iCoordIndex = 14; break;
                        case 3: iCoordIndex = 15; break;
                        case 4: iCoordIndex = 16; break;
                    }
                    break;

                case 3:
                    switch (iReelID)
                    {
                        case 0: iCoordIndex = 17; break;
                        case 1: iCoordIndex = 18; break;
                        case 2: iCoordIndex = 19; break;
                        case 3: iCoordIndex = 20; break;
                        case 4: iCoordIndex = 21; break;
                    }
                    break;

                case 4:
                    switch (iReelID)
                    {
                        case 0: iCoordIndex = 22; break;
                        case 1: iCoordIndex = 23; break;
                        case 2: iCoordIndex = 24; break;
                        case 3: iCoordIndex = 25; break;
                        case 4: iCoordIndex = 26; break;
                    }
                    break;

                // The free-spins set sits out of numeric order because its coord entries (41 to
                // 45) come after the small sets' entries.
                case 1:
                    switch (iReelID)
                    {
                        case 0: iCoordIndex = 41; break;
                        case 1: iCoordIndex = 42; break;
                        case 2: iCoordIndex = 43; break;
                        case 3: iCoordIndex = 44; break;
                        case 4: iCoordIndex = 45; break;
                    }
                    break;
            }
            // All the rects come from the same coords table that InitRemovablesPhantomSprites
            // uses.
            return assetMap_EpicMonopoly.coords_EpicMonopoly.GetRect(iCoordIndex);
        }


        #endregion

        #region SMALL REEL SET MANIPULATION
        /// <summary>
        /// Starts stopping each small set. Every set's first reel gets the same delay, chosen by
        /// StopSmallSet.
        /// </summary>
        protected virtual void StopSmallSets()
        {
            int i;
            // Starts at 2 because sets 0 and 1 are the main and free-spins sets.
            for (i = 2; i < CONST_NUM_REEL_SETS; i++)                                                   // 3 iterations, ID's 2-4
            {
                StopSmallSet(i);
            }
        }


        /// <summary>
        /// Only reel 0 is stopped here. Every later reel is stopped by the reel-landed handler once
        /// the reel before it lands.
        /// </summary>
        protected virtual void StopSmallSet(int iSetID)
        {
            HydraReelSet set = pListReelSets.At(iSetID);
            // The delay depends on transfer symbols on set 0 (the main set), whatever iSetID is.
            // Transfers give CONST_FLOAT_SMALL_SET_STOP_DELAY, and no transfers give the normal
            // reel stop time.
            set.StopReel(0, (GetNumberOfTransferSymbolsOnSet(0) > 0) ? CONST_FLOAT_SMALL_SET_STOP_DELAY: this.fBaseReelStopTime);
        }

        /// <summary>
        /// Flags every small set as anticipating. IsAPreviousReelSetAnticipating and
        /// StopFirstSpinningReelOnSet read these flags.
        /// </summary>
        protected virtual void SetSmallSetsToAnticipate()
        {
            int i;
            for (i = 2; i < CONST_NUM_REEL_SETS; i++)                                                   // 3 iterations, ID's 2-4
            {
                bDoingAnticipationOnSet[i] = true;
            }
        }
        #endregion

        #region MULTIPLIER HANDLING CALLBACKS

        /// <summary>
        /// Returns the payout-multiplier callback for a set: the stored per-set multiplier for sets
        /// 0 and 2 to 4, the combined wheel and chance multiplier for set 1, and null for any other
        /// ID.
        /// </summary>
        private HydraReelSet.DelegateGetMultiplierForPayout MyMultiplierFunction(int iSet)
        {
            switch (iSet)
            {
                default: return null;
                case 0: return this.GetMultiplierForMain;
                case 1: return this.GetMultiplierForFreeSpins;
                case 2: return this.GetMultiplierForSmallTop;
                case 3: return this.GetMultiplierForSmallMid;
                case 4: return this.GetMultiplierForSmallBot;
            }
        }

        /// <summary>
        /// Note: the main set uses GetMultiplierForSet.
        /// </summary>
        private int GetMultiplierForMain()
        {
            // Reads iMultiplierToUse[0]. The small sets read entries 2 to 4 in the same way.
            return GetMultiplierForSet(0);
        }

        /// <summary>
        /// Note: For the freespins set, uses the wheel multiplier and the chance multiplier.
        /// </summary>
        private int GetMultiplierForFreeSpins()
        {
            // The free-spins multiplier is the product of the two bonus multipliers. For example,
            // a wheel multiplier of 3 and a chance multiplier of 2 give 6.
            return this.iWheelMultiplier * this.iEpicChanceBonusMultiplier;
        }
        private int GetMultiplierForSmallTop()
        {
            return GetMultiplierForSet(2);
        }
        private int GetMultiplierForSmallMid()
        {
            return GetMultiplierForSet(3);
        }
        private int GetMultiplierForSmallBot()
        {
            return GetMultiplierForSet(4);
        }

        private int GetMultiplierForSet(int iSet)
        {
            // No bounds check: iSet must be a valid index into iMultiplierToUse.
            return iMultiplierToUse[iSet];
        }
        #endregion

        #region REEL WILDS
        /// <summary>
        /// Draws the paychart. When the dashboard controls paycharts, the celebration win meters
        /// are drawn on top. Nothing is drawn at all when there is no paychart object.
        /// </summary>
        public override void RenderPaycharts()
        {
            if (m_pPaychartObject != null)
            {
                m_pPaychartObject.Draw();

                if (HydraReelSlotGame.CONFIG_DashboardControlsPaycharts)
                {
                    RenderCelebrationWinMeters();
                }
            }
        }

        /// <summary>
        /// In feature 1, a reel that the math model marks as an epic wild has its full-reel wild
        /// sprite reset and hidden. Each visible row is then given its own wild symbol type.
        /// </summary>
        private void SetEpicWildsSymbolTypes(int iSetID, int iReelID)
        {
            HydraReelSet set = pListReelSets.At(iSetID);
            // The cast with "as" gives null if mathModel is not an EpicMonopolyMathModel. It is
            // only dereferenced after the feature check passes, because && stops evaluating at the
            // first false condition.
            EpicMonopolyMathModel math = mathModel as EpicMonopolyMathModel;                // may be null in class context sense

            // Check for the right game mode
            if (GetCurrentFeatureID() == 1
                && math.GetEpicWildArrays()[iSetID][iReelID] == true)
            {
                // Clearing the queue before setting the fade keeps a queued action from making the
                // sprite visible again.
                pSprites_ElectricityBonus_FullReelWilds[iSetID][iReelID].ClearActionsQueue();
                pSprites_ElectricityBonus_FullReelWilds[iSetID][iReelID].SetFadeLevel(0f);

                int iRow;
                // Rows run from 1 up to the visible row count inclusive, which matches the 1-based
                // row indexing used elsewhere in this class.
                for (iRow = 1; iRow < set.GetNumberOfVisibleRowsForReel(iReelID) + 1; iRow++)
                {
                    // Each row gets a consecutive type starting at 12. For example, on a 3-row
                    // reel, rows 1, 2 and 3 become types 12, 13 and 14.
                    SetSymbolType(iSetID, iReelID, iRow, 12 + (iRow - 1));
                }
            }
        }

        #endregion

        #region REEL-LANDED EVENTS

        /// <summary>
        /// Handles a landed reel for the main and free-spins sets. It applies wilds, chains the
        /// next reel stop, counts bonus symbols, plays sounds, starts the transfer to the small
        /// sets and, on the last reel, resets the per-set counters.
        /// </summary>
        public override void HandleReelLandedEvent(int iSetID, int iReelID)
        {
            // The time is read once here, so every action queued below is measured from when this
            // reel landed.
            float fCurrentTime = PhantomUtil.PhantomGetTimeMS();
            bool bIsLastReel = (iReelID == iNumberOfReels - 1);
            int iRow;

            // Wild symbol types are set before the base handler runs, so the base handler sees the
            // wild symbols.
            SetEpicWildsSymbolTypes(iSetID, iReelID);

            //Call the base implementation
            base.HandleReelLandedEvent(iSetID, iReelID);

            // Any full-reel anticipation on this set is ended as soon as a reel lands.
            if (m_bDoingAnticipation)
            {
                this.StopReelAnticipation(iSetID, iReelID);
            }

            // Each landed reel stops the one after it, which makes the reels stop in sequence.
            if (iReelID < iNumberOfReels - 1)
            {
                pListReelSets[iSetID].StopReel(iReelID + 1, this.fBaseReelStopTime);
            }

            // Skips bonus tracking when the remaining reels plus the bonuses already landed are
            // too few. For example, with 5 reels, landing reel 3 with 0 bonuses gives 5 - 3 + 0 =
            // 2, so it is skipped.
            if (iNumberOfReels - iReelID + iNumberOfBonusSymbolsLanded > 2)
            {
                HandlePossibilityOfBonusSymbolLanding(iSetID, iReelID);
            }
            
            // A reel-stop sound plays for every landed reel of these sets.
            PlayReelStop();
            
            if (iSetID == HydraIDs.SET_ID_CASCADING_MAIN || iSetID == HydraIDs.SET_ID_CASCADING_FREESPINS)
            {
                // Transfer values are generated only once all reels of the set have landed.
                if (bIsLastReel)                    // if last reel, update all set transfer stuff here
                {
                    // Runs before GetNumberOfTransferSymbolsOnSet below, which checks the transfer
                    // count.
                    HandleTransferVariableGeneration();

                    if (iSetID == HydraIDs.SET_ID_CASCADING_MAIN)
                    {
                        if (GetNumberOfTransferSymbolsOnSet(iSetID) > 0)
                        {
                            // The transfer and its sound are both queued 162.5 ms after landing,
                            // so they start together.
                            TransferReelsToSmallSets(fCurrentTime + 162.5f);
                            PlayTransferSound(fCurrentTime + 162.5f);
                        }
                        
                        // With set anticipation, only small set 2 is started, with the longer
                        // delay. Sets 3 and 4 are started later by the small-set handler, one
                        // after another.
                        if (ShouldDoSetAnticipation())
                        {
                            bDoingSetAnticipation = true;
                            DoSetAnticipation(2);
                            pListReelSets.At(2).StopReel(0, CONST_FLOAT_SMALL_SET_STOP_DELAY);
                            SetSmallSetsToAnticipate();
                        }
                        else
                        {
                            bDoingSetAnticipation = false;
                            // Without set anticipation, all small sets start stopping at once.
                            StopSmallSets();
                        }
                    }

                    DoFinalReelAnticipationCleanup(iSetID, iReelID);
                }
            }

            // The sound logic runs before the counter is incremented, so it sees how many earlier
            // reels of this set had a bonus.
            if (GetNumberOfSymbolsOnReel(iSetID, iReelID, HydraIDs.BONUS_SYMBOL) > 0)
            {
                DoBonusLandingSounds(iSetID, iReelID);

                m_nBonusTriggerSoundsPlayedForSet[iSetID]++;
            }

            // Bonus anticipation is only set up while later reels are still spinning.
            if (!(bIsLastReel))
            {
                // Outside free spins, when reel 3 lands and two earlier reels had bonuses, reel 4
                // is anticipated once for each row of reel 2 that holds a bonus.
                if (iSetID != HydraIDs.SET_ID_CASCADING_FREESPINS && iReelID == 3 && m_nBonusTriggerSoundsPlayedForSet[iSetID] == 2)
                {
                    for (iRow = 1; iRow < CONST_NUM_VISIBLE_ROWS_PER_REEL; iRow++)
                    {
                        if (GetReelSet(iSetID).GetSymbolImageIndex(iReelID - 1, iRow) == HydraIDs.BONUS_SYMBOL)
                        {
                            DoReelAnticipation(iSetID, iReelID + 1);
                        }
                    }
                }
                else if (iSetID == HydraIDs.SET_ID_CASCADING_FREESPINS
                        && (iReelID - m_nBonusTriggerSoundsPlayedForSet[iSetID] <= 2)
                        && (m_nBonusTriggerSoundsPlayedForSet[iSetID] >= 2))
                {
                    for (iRow = 1; iRow < CONST_NUM_VISIBLE_ROWS_PER_REEL; iRow++)
                    {
                        DoReelAnticipation(iSetID, iReelID + 1);
                    }
                }


                // The bonus highlight starts 250 ms after landing. It uses the large-reel sprite
                // grid for the main set and the free-spins grid for the free-spins set.
                if (GetSymbolRowOnReel(iSetID, iReelID, HydraIDs.BONUS_SYMBOL) != -1)
                {
                    if (iSetID == HydraIDs.SET_ID_CASCADING_MAIN)
                    {
                        pSprites_AnticipationBonusLarge[iReelID][GetSymbolRowOnReel(iSetID, iReelID, HydraIDs.BONUS_SYMBOL)].QueueStartAnimation(fCurrentTime + 250f);
                    }
                    else if (iSetID == HydraIDs.SET_ID_CASCADING_FREESPINS)
                    {
                        pSprites_AnticipationBonusFS[iReelID][GetSymbolRowOnReel(iSetID, iReelID, HydraIDs.BONUS_SYMBOL)].QueueStartAnimation(fCurrentTime + 250f);
                    }
                }
            }
            else
            {
                // The last reel clears the set's bonus anticipations.
                ResetSetBonusAnticipations(iSetID);
            }

            if (bIsLastReel)
            {
                // The counter is reset on the last reel, so the next spin counts from zero.
                m_nBonusTriggerSoundsPlayedForSet[iSetID] = 0;
            }
        }

        protected void PlayReelStop()
        {
            assetMap_HydraBase.pSample_reelstop.Play();
        }

        protected void StopReelAnticipation(int iSetID, int iReelID)
        {
            // Ending the reel's anticipation sprite and particles is skipped when insta-spins are
            // enabled. The anticipation sound is stopped either way.
            float fCurrentTime = PhantomUtil.PhantomGetTimeMS();

            if (!bInstaSpinsEnabled)
            {
                // The queue is cleared first, so a queued fade-in cannot show the sprite again
                // after it is hidden.
                pSprites_FullReelAnticipation[iSetID].ClearActionsQueue();
                pSprites_FullReelAnticipation[iSetID].SetFadeLevel(0f);
                pSprites_FullReelAnticipation[iSetID].QueueStopAnimation(fCurrentTime);
                pSprites_FullReelAnticipation[iSetID].QueueKillParticles(fCurrentTime);
            }

            StopAnticipationSound();
        }

        protected void StopAnticipationSound()
        {
            // The sound is only stopped when one is returned.
            if (GetAnticipationSound() != null)
            {
                GetAnticipationSound().Stop();
            }
        }

        /// <summary>
        /// Attaches a trigger overlay to each visible bonus symbol on the reel. It picks the
        /// free-spins, large-main or per-set small overlay grid, then marks the symbol dirty so it
        /// is redrawn.
        /// </summary>
        private void AddBonusTriggerParticles(int iSetID, int iReelID)
        {
            int iRow;
            HydraReelSet reelSet = GetReelSet(iSetID);

            // Rows start at 1, the first visible row in this class's indexing.
            for (iRow = 1; iRow < CONST_NUM_VISIBLE_ROWS_PER_REEL; iRow++)
            {
                if (reelSet.GetSymbolImageIndex(iReelID, iRow) == HydraIDs.BONUS_SYMBOL)
                {
                    if (iSetID == HydraIDs.SET_ID_CASCADING_FREESPINS)
                    {
                        reelSet.GetReel(iReelID).GetReelSymbol(iRow).AddOverlayAnimationSprite(pSprites_FreeSpinsBonusTrigger[iReelID][iRow]);
                    }
                    else if (iSetID == HydraIDs.SET_ID_CASCADING_MAIN)
                    {
                        reelSet.GetReel(iReelID).GetReelSymbol(iRow).AddOverlayAnimationSprite(pSprites_BonusLargeTrigger[iReelID][iRow]);
                    }
                    else
                    {
                        // The small-set overlays are indexed by reel, row and then set ID.
                        reelSet.GetReel(iReelID).GetReelSymbol(iRow).AddOverlayAnimationSprite(pSprites_BonusSmallTrigger[iReelID][iRow][iSetID]);
                    }
                    reelSet.GetReel(iReelID).GetReelSymbol(iRow).SetSymbolAsDirty();
                }
            }
        }

        /// <summary>
        /// Plays a rising trigger sound (1, 2, then 3) as bonus symbols land, using the set's count
        /// of earlier bonus reels.
        /// </summary>
        private void DoBonusLandingSounds(int iSetID, int iReelID)
        {
            if (!IsDoingFreeSpins)                              // Main set will do this only.
            {
                // Outside free spins, a sound plays only when the bonus reels so far keep pace
                // with the even reels. Reel 0 with 0 before plays trigger 1, reel 2 with 1 plays
                // trigger 2, and reel 4 with 2 plays trigger 3. Reels 1 and 3 play nothing.
                if (iReelID / 2 == m_nBonusTriggerSoundsPlayedForSet[iSetID])
                {
                    switch (iReelID)
                    {
                        default: break;
                        case 0: assetMap_EpicMonopoly.pSample_EpicTrigger1.Play(); break;
                        case 2: assetMap_EpicMonopoly.pSample_EpicTrigger2.Play(); break;
                        case 4: assetMap_EpicMonopoly.pSample_EpicTrigger3.Play(); break;
                    }
                }
            }
            else if (iReelID - m_nBonusTriggerSoundsPlayedForSet[iSetID] <= 2)
            {
                switch (iReelID)
                {
                    default: break;
                    case 0:
                    case 1:
                        assetMap_EpicMonopoly.pSample_EpicTrigger1.Play();
                        break;
                    case 2:
                    case 3:
                        assetMap_EpicMonopoly.pSample_EpicTrigger2.Play();
                        break;
                    case 4: assetMap_EpicMonopoly.pSample_EpicTrigger3.Play(); break;
                }
            }
        }
        #endregion

        #region LANDING HELPERS
        /// <summary>
        /// Anticipates for all remaining sets, even the current one if need be.
        /// </summary>
        protected virtual void SetDoingAnticipationsOnCurrentAndFurtherSets(int iCurSetID)
        {
            // Flags every set from iCurSetID up to the last set.
            int i;
            for (i = iCurSetID; i < CONST_NUM_REEL_SETS; i++)
            {
                bDoingAnticipationOnSet[i] = true;
            }
        }

        /// <summary>
        /// Resolves the number of bonus symbols landed through "iCurReelID" reel, provided
        /// adjacent bonus triggers are not active for the game at hand.
        /// </summary>
        protected int GetNumberOfBonusSymbolsOnReelsThatWillTriggerBonusThroughReel(int iSetID, int iCurReelID)
        {
            // Sums bonus symbols on reels 0 up to iCurReelID - 1. It does not include iCurReelID
            // itself.
            int iCount = 0;
            int iReel;
            for (iReel = 0; iReel < iCurReelID; iReel++)
            {
                iCount += GetNumberOfBonusSymbolsOnReel(iSetID, iReel);
                // GameDoesAdjacentBonusTriggers returns false, so this break never happens and the
                // full sum is returned. If it returned true, counting would stop at the first reel
                // whose running total falls behind the number of reels counted.
                if (GameDoesAdjacentBonusTriggers() && iReel + 1 != iCount)
                {
                    break;
                }
            }
            return iCount;
        }

        protected bool GameDoesAdjacentBonusTriggers()
        {

            return false;
        }

        protected virtual void HandlePossibilityOfBonusSymbolLandingForSmallSets(int iSetID, int iReelID)
        {
            // Small sets only update their own per-set count, not the global
            // iNumberOfBonusSymbolsLanded.
            if (GetNumberOfBonusSymbolsOnReel(iSetID, iReelID) > 0)
            {
                iNumberOfBonusSymbolsLandedOnSet[iSetID]++;
            }
        }

        protected virtual void PlaySmallReelStop()
        {
            assetMap_EpicMonopoly.pSample_REELSTOP_GRP_REELS.Play();
        }


        /// <summary>
        /// Allows the game to continue with the next small set after a small set's reel has stopped.
        /// </summary>
        protected virtual void HandleReelLandedEventForSmallSet(int iSetID, int iReelID)
        {
            // Handles a landed reel for the small sets 2 to 4. It applies wilds, clears transfer
            // overlays, chains reels and, on the last reel, hands off to the next small set.
            HydraReelSet reelSet = pListReelSets.At(iSetID);
            bool bIsLastReel = (iReelID == iNumberOfReels - 1);
            float fTime = PhantomUtil.PhantomGetTimeMS();
            int iRow;

            SetEpicWildsSymbolTypes(iSetID, iReelID);

            // Transfer overlays are cleared and symbol types set as soon as the reel lands, before
            // bonus counting reads the symbols.
            ClearTransferOverlaysAndSetSymbolTypes(iSetID, iReelID);

            // This uses the set's own reel count, while the main-set handler uses iNumberOfReels.
            if (reelSet.GetNumberOfReels() - iReelID + iNumberOfBonusSymbolsLandedOnSet[iSetID] > 2)
            {
                HandlePossibilityOfBonusSymbolLandingForSmallSets(iSetID, iReelID);
            }

            if (ShouldPlaySmallReelStopSound(iSetID, iReelID))
            {
                PlaySmallReelStop();
            }

            // The next reel is not stopped while an earlier set is still anticipating. That set's
            // handler or StopFirstSpinningReelOnSet drives this set later.
            if (!bIsLastReel && !IsAPreviousReelSetAnticipating(iSetID))
            {
                pListReelSets.At(iSetID).StopReel(iReelID + 1, fBaseReelStopTime);
            }
            else if (bIsLastReel)
            {
                // Set 4 is the last small set, so set anticipation ends when its last reel lands.
                if (iSetID == 4 && bDoingSetAnticipation)
                {
                    bDoingSetAnticipation = false;
                    StopAllAnticipations();
                }

                if (bDoingSetAnticipation)
                {
                    // Moves set anticipation on to the next small set.
                    DoSetAnticipation(iSetID + 1);
                }

                DoFinalReelAnticipationCleanup(iSetID, iReelID);


                // Starts the next small set if its last reel is not yet cleared to stop. This is
                // what chains sets 2, 3 and 4 one after another.
                if (iSetID < 4 && !GetReelSet(iSetID + 1).GetReel(CONST_MAX_NUM_REELS_IN_SET - 1).GetOKToStopSpinning())
                {
                    StopFirstSpinningReelOnSet(iSetID + 1);
                    // Marks that the next set has begun stopping.
                    bHasStartedStopping[iSetID + 1] = true;
                }


                // The flag is cleared only once the set's last reel has landed.
                bDoingAnticipationOnSet[iSetID] = false;
            }


            if (!bIsLastReel)
            {
                for (iRow = 1; iRow < CONST_NUM_VISIBLE_ROWS_PER_REEL; iRow++)
                {
                    if (GetReelSet(iSetID).GetSymbolImageIndex(iReelID, iRow) == HydraIDs.BONUS_SYMBOL)
                    {
                        // Each visible bonus symbol gets its small-set highlight 250 ms after
                        // landing. The sprite is indexed by reel, row and set.
                        pSprites_AnticipationBonusSmall[iReelID][iRow][iSetID].QueueStartAnimation(fTime + 250f);
                    }
                }
                // Uses the same reel-3 rule as the main set: two earlier bonus reels cause reel 4
                // to be anticipated once for each row of reel 2 that holds a bonus.
                if (iReelID == 3 && m_nBonusTriggerSoundsPlayedForSet[iSetID] == 2)
                {
                    // Anticipate at the next reel.
                    for (iRow = 1; iRow < CONST_NUM_VISIBLE_ROWS_PER_REEL; iRow++)
                    {
                        if (GetReelSet(iSetID).GetSymbolImageIndex(iReelID - 1, iRow) == HydraIDs.BONUS_SYMBOL)
                        {
                            DoReelAnticipation(iSetID, iReelID + 1);
                        }
                    }
                }
            }
            else
            {
                ResetSetBonusAnticipations(iSetID);
            }

            // IF bonus symbol found, then PLAY bonus triggered sound!
            if (GetNumberOfSymbolsOnReel(iSetID, iReelID, HydraIDs.BONUS_SYMBOL) > 0)
            {
                // The sound is played before the counter is incremented, so DoBonusLandingSounds
                // sees the count of earlier bonus reels.
                DoBonusLandingSounds(iSetID, iReelID);

                //Counts the bonus symbol siren passing for this set
                m_nBonusTriggerSoundsPlayedForSet[iSetID]++;
            }

            if (bIsLastReel)
            {
                // Resets the counter for the next spin.
                m_nBonusTriggerSoundsPlayedForSet[iSetID] = 0;
            }
        }

        /// <summary>
        /// Reports whether a bonus can still be reached from this reel. It returns false for the
        /// last reel and for negative indexes. Otherwise it needs more than one bonus and no more
        /// than (reel + 1) / 2. For example, reel 3 with 2 bonuses is true (4 / 2 = 2), while reel
        /// 1 with 2 bonuses is false.
        /// </summary>
        protected virtual bool IsBonusPossible(int iSetID, int iReelID)
        {
            int iCount = 0;
            HydraReelSet set = pListReelSets.At(iSetID);
            if (iReelID >= set.GetNumberOfReels() - 1 || iReelID < 0)
            {
                return false;
            }
            
            if (iSetID == HydraIDs.SET_ID_CASCADING_MAIN || iSetID == HydraIDs.SET_ID_CASCADING_FREESPINS)
            {
                // Passing iReelID + 1 makes the count include the current reel.
                iCount = GetNumberOfBonusSymbolsOnReelsThatWillTriggerBonusThroughReel(iSetID, iReelID + 1);
            }
            else
            {
                // Small sets also count transferred bonus symbols further along the set.
                iCount = GetNumberOfVisibleBonusSymbols(iSetID, iReelID);
            }
            return (((iReelID + 1) / 2 >= iCount) && (iCount > 1));
        }

        /// <summary>
        /// Counts at most one bonus for each reel from 0 to iReelID, using the final spin symbols.
        /// For small sets it adds every transferred bonus on reels from iReelID + 2 onward. For
        /// example, with reel 1 it checks final reels 0 and 1 and transferred reels 3 and 4.
        /// </summary>
        protected virtual int GetNumberOfVisibleBonusSymbols(int iSetID, int iReelID)
        {
            int iCount = 0;
            int i, j;
            bool bThisReelHasCounted;
            HydraSymbol symbol;
            HydraReelSet set = pListReelSets.At(iSetID);
            for (i = 0; i <= iReelID; i++)
            {
                bThisReelHasCounted = false;
                // The loop stops at the first bonus found, so a reel with several bonuses still
                // counts once.
                for (j = 1; !bThisReelHasCounted && j < CONST_NUM_VISIBLE_ROWS_PER_REEL; j++)
                {
                    if (iFinalSpinSymbols[iSetID][i][j].IsBonusSymbol())
                    {
                        bThisReelHasCounted = true;
                        iCount++;
                    }
                }
            }

            // If it's a small set, also check the small side of transferred symbols
            if (iSetID != HydraIDs.SET_ID_CASCADING_MAIN && iSetID != HydraIDs.SET_ID_CASCADING_FREESPINS)
            {
                // Reel iReelID + 1 is in neither range, so its symbols are not counted.
                for (i = iReelID + 2; i < set.GetNumberOfReels(); i++)
                {
                    for (j = 1; j < CONST_NUM_VISIBLE_ROWS_PER_REEL; j++)
                    {
                        symbol = iTransferredSymbols[iSetID][i][j];
                        // Empty transfer slots hold null and are skipped.
                        if (symbol != null)
                        {
                            if (symbol.IsBonusSymbol())
                            {
                                iCount++;
                            }
                        }
                    }
                }
            }

            return iCount;
        }

        /// <summary>
        /// Updates the bonus counts for the landed reel, then either stops the next reel or, on the
        /// last reel, moves anticipation on to the next set.
        /// </summary>
        protected void HandlePossibilityOfBonusSymbolLanding(int iSetID, int iReelID)
        {
            HydraReelSet set = pListReelSets.At(iSetID);
            bool bIsLastReel = (iReelID == iNumberOfReels - 1);
            if (GetNumberOfBonusSymbolsOnReel(iSetID, iReelID) > 0)
            {
                // The global count and this set's own count are both incremented.
                iNumberOfBonusSymbolsLanded++;
                iNumberOfBonusSymbolsLandedOnSet[iSetID]++;
            }

            // The next reel stops unless an earlier set is anticipating. The exception is the
            // second-to-last reel: when iReelID + 1 is the last reel's index, the last reel is
            // still stopped.
            if (!bIsLastReel && (!IsAPreviousReelSetAnticipating(iSetID) || iReelID + 1 == CONST_MAX_NUM_REELS_IN_SET - 1))
            {
                set.StopReel(iReelID + 1, fBaseReelStopTime);
                // Returning here skips the last-reel handling below.
                return;
            }
            if (bIsLastReel)
            {
                // The final reel set ends all set anticipation.
                if (iSetID == CONST_NUM_REEL_SETS - 1)
                {
                    bDoingSetAnticipation = false;
                    StopAllAnticipations();
                }

                if (bDoingSetAnticipation)
                {
                    DoSetAnticipation(iSetID + 1);
                }

                DoFinalReelAnticipationCleanup(iSetID, iReelID);

                // Starts the next set only if that set is flagged as anticipating.
                if (bDoingAnticipationOnSet[iSetID + 1] && iSetID < CONST_NUM_REEL_SETS - 1)         
                {
                    StopFirstSpinningReelOnSet(iSetID + 1);
                    bHasStartedStopping[iSetID + 1] = true;
                }

                bDoingAnticipationOnSet[iSetID] = false;
            }
        }

        /// <summary>
        /// Stops only the lowest-indexed reel that is still spinning, then returns. Later reels are
        /// stopped as each one lands.
        /// </summary>
        protected virtual void StopFirstSpinningReelOnSet(int iSetID)
        {
            HydraReelSet set = pListReelSets.At(iSetID);
            int iIndex = 0;

            for (iIndex = 0; iIndex < set.GetNumberOfReels(); iIndex++)
            {
                if (!set.IsReelDoneSpinning(iIndex))
                {
                    // Uses the normal stop time during set anticipation or when this set is not
                    // anticipating. Otherwise it uses the anticipation delay.
                    if (bDoingSetAnticipation || !bDoingAnticipationOnSet[iSetID])
                    {
                        set.StopReel(iIndex, fBaseReelStopTime);
                    }
                    else
                    {
                        pListReelSets.At(iSetID).StopReel(iIndex, GetAnticipationStopDelay());
                    }

                    return;
                }
            }
        }

        public HydraReelSet.DelegateHandleReelLandedEvent GetHandlerFunctionForReelSet(int iSetID)
        {
            // Any set ID without a case uses the main-set handler.
            HydraReelSet.DelegateHandleReelLandedEvent retVal = this.HandleReelLandedEventForMainSet;
            switch (iSetID)
            {
                case 2: retVal = this.HandleReelLandedEventForSmallSet; break;
                case 3: retVal = this.HandleReelLandedEventForSmallSet; break;
                case 4: retVal = this.HandleReelLandedEventForSmallSet; break;
                case 0: retVal = this.HandleReelLandedEventForMainSet; break;
                case 1: retVal = this.HandleReelLandedEventForFreeSet; break;
            }
            return retVal;
        }

        protected void HandleReelLandedEventForMainSet(int iSetID, int iReelID)
        {
            // The main set and free-spins set both go through the same HandleReelLandedEvent.
            HandleReelLandedEvent(iSetID, iReelID);
        }

        protected void HandleReelLandedEventForFreeSet(int iSetID, int iReelID)
        {
            HandleReelLandedEvent(iSetID, iReelID);
        }
        #endregion
    }
}
