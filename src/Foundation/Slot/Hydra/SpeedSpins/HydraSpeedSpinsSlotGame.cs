/*
 * Runs a slot game whose reels are split into a base-game reel set at index 0 and a free-spin reel
 * set at index 1. Exactly one of the two is active, visible and broadcasting at a time, and
 * GetAppropriateMasterReelSet picks it from IsDoingFreeSpins. A spin starts on that set.
 * Reel-landed callbacks move it forward, and UpdateSpinningReelsState either queues a payout and
 * asks for a post-spin shift to the next mini set, or ends the spin and queues post-pay bonuses.
 * The transition, retrigger and jackpot-landing bonuses go into the task queue as BonusInformation
 * entries. InitBonus and UpdateBonus then dispatch on their unique ID, and most steps wait on the
 * Timer sprite's queued actions before calling CheckPayoutStatus.
 */
using System;
using System.Collections.Generic;

using UnityEngine;

using RENNOTIA.Foundation.Slot.Hydra.Blade;

namespace RENNOTIA.Foundation.Slot.Hydra.SpeedSpins
{
    /// <summary>
    /// Abstract base for the speed-spins games. Subclasses must supply the jackpot reel, bonus and
    /// jackpot symbol indices, the bonus symbol and the free-spin award count, because the base
    /// versions either throw or return -1 or null.
    /// </summary>
    public abstract class HydraSpeedSpinsSlotGame : HydraReelSlotGame
    {
        // ****************************
        // Protected variables
        // ****************************

        protected RENNOTIA.Foundation.Slot.Hydra.Blade.HydraBladeAssetMap pAssetMap_Blade;
        protected HydraSpeedSpinsAssetMap assetMap_SpeedSpins;

        /// <summary>
        /// Never gets a texture and is never drawn. Its queued dummy actions act as a timer whose
        /// ActionsComplete gates the transition bonuses, and RenderReelPlateLayer advances it by
        /// calling Update.
        /// </summary>
        protected PhantomSprite pSprite_Timer = new PhantomSprite();
        protected PhantomSprite pSprite_NineLines;
        protected PhantomSprite pSprite_Anticipation;
        protected PhantomSprite pSprite_DarkenedOverlay;
        protected PhantomSprite pSprite_FreeSpinTrans;
        protected PhantomSprite pSprite_TouchToStart;
        protected PhantomSprite pSprite_Retrigger;
        protected PhantomSprite pSprite_FreeSpinAwardedFont;
        protected PhantomSprite pSprite_BonusGuarantee;

        /// <summary>
        /// Added to the free-spin win before that win is compared with ten times the total bet. A
        /// larger offset makes the bonus guarantee less likely to apply and lowers the amount it
        /// tops the win up to.
        /// </summary>
        protected long i64BonusGuaranteeOffset;
        
        /// <summary>
        /// Set in InitTransOutBonus when the free-spin win plus the offset falls short of ten times
        /// the total bet.
        /// </summary>
        protected bool bUseBonusGuarantee;
        /// <summary>
        /// Latches the first mouse-up during the trans-in A bonus so that later clicks do not queue
        /// its fades again. It is cleared for each spin in ResetSpinBasedVariables.
        /// </summary>
        protected bool bUserHasClicked;
        /// <summary>
        /// Set when a retrigger is queued, so that AddPostPayBonusRoundsToQueue does not also queue
        /// the transition out on the same spin. It is cleared for each spin.
        /// </summary>
        protected bool bHasRetriggered;
        
        public HydraReelSet.DelegateHandleReelLandedEvent handler;
        
        /// <summary>
        /// Turned off by CalibrateFreeSpins and back on by ResetSpinBasedVariables during free
        /// spins. While it is off, NeedToDoPostSpinEvent returns false.
        /// </summary>
        protected bool bFSPostSpinEventEnabled;
        /// <summary>
        /// Once set, FirePostSpinEvent does nothing and NeedToDoPostSpinEvent answers false for the
        /// last mini sets. It is set on the first final-set check and by CalibrateNormalSpins, and
        /// cleared for each spin.
        /// </summary>
        protected bool bFinalCheckPayoutStatusToFinishSpin;

        protected long[] i64CurrentJackpotValues = new long[3];
        /// <summary>
        /// Meter and font sprites are paired by index 0 to 2, and that same index is the
        /// progressive level passed to GetJackpotValue when the fonts are filled in.
        /// </summary>
        protected PhantomSprite[] pSprites_JackpotMeter = new PhantomSprite[3];
        protected PhantomSprite[] pSprites_JackpotFonts = new PhantomSprite[3];

        // ****************************
        // Constructors
        // ****************************

        protected HydraSpeedSpinsSlotGame()
        {
        }

        // ****************************
        // Public methods
        // ****************************

        public override void InitAssetBundles(Dictionary<string, PhantomAssetBundle> pLoadedBundles, int stageWidth, int stageHeight)
        {
            // Both bundle keys must be present, or the dictionary indexer throws
            // KeyNotFoundException. The coords, sprites, celebrations and reel sets set up later
            // in this class all read these two maps, so this must run before them.
            base.InitAssetBundles(pLoadedBundles, stageWidth, stageHeight);

            assetMap_SpeedSpins = new HydraSpeedSpinsAssetMap(pLoadedBundles["HydraSpeedSpins.unity3d"], stageWidth, stageHeight);
            pAssetMap_Blade = new HydraBladeAssetMap(pLoadedBundles["HydraBlade.unity3d"], stageWidth, stageHeight);
        }

        protected override void InitBaseGameCoords()
        {
            base.InitBaseGameCoords();

            // Swaps the first base coordinate for rect 0 of the speed-spins coordinate loader,
            // leaving the rest of the base list unchanged.
            pList_HydraBaseCoords.ReplaceAt(0, assetMap_SpeedSpins.cl_SpeedSpinsCoords.GetRect(0));
        }

        public override void InitPhantomSprites()
        {
            base.InitPhantomSprites();

            CoordLoader cl = assetMap_SpeedSpins.cl_SpeedSpinsCoords;

            // anything that moves over the reel plate goes here first, because the order in which
            // we create these sprites determines their rendering pass order

            pSprite_NineLines = new PhantomSprite();
            pSprite_NineLines.CreateFromPhantomTexture(assetMap_SpeedSpins.pTexture_NineLinesText);
            pSprite_NineLines.SetMidPosition(cl.GetRect(112).Center());

            pSprite_Anticipation = new PhantomSprite();
            pSprite_Anticipation.CreateFromAnimatingTileMap(assetMap_SpeedSpins.pAnim_Anticipation);
            // Starts hidden. HandleReelLandedEvent moves it onto the next reel and raises it to
            // full fade only when picture-pay anticipation occurs.
            pSprite_Anticipation.SetFadeLevel(0.0f);         

            pSprite_DarkenedOverlay = new PhantomSprite();
            pSprite_DarkenedOverlay.CreateFromPhantomTexture(assetMap_HydraBase.pTexture_coloredBox);
            pSprite_DarkenedOverlay.SetMidPositionXY(0.5f, 0.5f); // This should cover the whole stage
            pSprite_DarkenedOverlay.SetScale(20.0f);
            pSprite_DarkenedOverlay.SetFadeLevel(0.0f);

            pSprite_FreeSpinTrans = new PhantomSprite();
            pSprite_FreeSpinTrans.CreateFromPhantomTexture(assetMap_HydraBase.pTexture_whiteBox);
            pSprite_FreeSpinTrans.SetMidPositionXY(0.5f, 0.5f); // This should cover the whole stage
            pSprite_FreeSpinTrans.SetScale(20.0f);
            pSprite_FreeSpinTrans.SetFadeLevel(0.0f);

            pSprite_TouchToStart = new PhantomSprite();
            pSprite_TouchToStart.CreateFromPhantomTexture(assetMap_SpeedSpins.pTexture_TouchToStart);
            pSprite_TouchToStart.SetMidPosition(assetMap_SpeedSpins.cl_SpeedSpinsCoords.GetRect(115).Center());
            pSprite_TouchToStart.SetFadeLevel(0.0f);

            pSprite_Retrigger = new PhantomSprite();
            pSprite_Retrigger.CreateFromPhantomTexture(assetMap_SpeedSpins.pTexture_Retrigger);
            pSprite_Retrigger.SetMidPosition(assetMap_SpeedSpins.cl_SpeedSpinsCoords.GetRect(115).Center());
            pSprite_Retrigger.SetFadeLevel(0.0f);

            pSprite_FreeSpinAwardedFont = new PhantomSprite();
            pSprite_FreeSpinAwardedFont.CreateFromText(String.Empty, assetMap_SpeedSpins.pFont_FSAwarded);
            pSprite_FreeSpinAwardedFont.SetMidPosition(assetMap_SpeedSpins.cl_SpeedSpinsCoords.GetRect(117).Center());
            pSprite_FreeSpinAwardedFont.SetFadeLevel(0.0f);

            // Creates the meters and fonts fully visible. The fonts start with empty text, which
            // RenderReelPlateLayer fills in every frame.
            for (int i = 0; i < 3; i++)
            {
                pSprites_JackpotMeter[i] = new PhantomSprite();
                pSprites_JackpotMeter[i].CreateFromPhantomTexture(assetMap_SpeedSpins.pTextures_JackpotMeters[i]);
                pSprites_JackpotMeter[i].SetFadeLevel(1.0f);

                pSprites_JackpotFonts[i] = new PhantomSprite();
                pSprites_JackpotFonts[i].CreateFromText(String.Empty, assetMap_SpeedSpins.pFont_Meter);
                pSprites_JackpotFonts[i].SetFadeLevel(1.0f);
            }

            pSprites_JackpotMeter[0].SetMidPosition(cl.GetRect(119).Center());
            pSprites_JackpotFonts[0].SetMidPosition(cl.GetRect(123).Center());
            // SetDrawWithinWidth limits each jackpot string to the width of its coordinate rect,
            // so long values stay inside the meter.
            pSprites_JackpotFonts[0].SetDrawWithinWidth(cl.GetRect(123).w);

            pSprites_JackpotMeter[1].SetMidPosition(cl.GetRect(118).Center());
            pSprites_JackpotFonts[1].SetMidPosition(cl.GetRect(124).Center());
            pSprites_JackpotFonts[1].SetDrawWithinWidth(cl.GetRect(124).w);

            pSprites_JackpotMeter[2].SetMidPosition(cl.GetRect(116).Center());
            pSprites_JackpotFonts[2].SetMidPosition(cl.GetRect(125).Center());
            pSprites_JackpotFonts[2].SetDrawWithinWidth(cl.GetRect(125).w);

            // Unlike the other sprites, this one is centered on a rect given inline rather than
            // one read from the coordinate loader. It stays hidden until ShowBonusGuaranteeAsset
            // queues its fades.
            PhantomRect bonusGuarantee = new PhantomRect(0.32265624f, 0.08888889f, 0.3546875f, 0.6097222f);
            pSprite_BonusGuarantee = new PhantomSprite();
            pSprite_BonusGuarantee.CreateFromPhantomTexture(pAssetMap_Blade.pTexture_BonusGuarantee);
            pSprite_BonusGuarantee.SetMidPosition(bonusGuarantee.Center());
            pSprite_BonusGuarantee.SetFadeLevel(0.0f);
        }

        public override void InitCelebrations()
        {
            base.InitCelebrations();

            // The blade map's coordinates are initialised before the blade celebrations are
            // created from it. The resulting manager replaces the one the base class set up.
            pAssetMap_Blade.InitCoords();

            pSlotCelebrationManager = pAssetMap_Blade.CreateBladeCelebrations(HydraReelSlotGame.CONFIG_UsingInGameDashboard, false, true,
                assetMap_SpeedSpins.cl_SpeedSpinsCoords.GetRect(4), assetMap_SpeedSpins.cl_SpeedSpinsCoords.GetRect(8), assetMap_HydraBase);
        }

        protected override void InitReelSet(int reelSetID, long betPerLine, HydraSymbol[] symbols,
                                            int[][] paylines, PhantomColor[] paylineColors, int[][] reelProbs)
        {
            CoordLoader cl = assetMap_SpeedSpins.cl_SpeedSpinsCoords;

            int iCurrentReel = 0;

            HydraSpeedSpinsReelSet reelSet = new HydraSpeedSpinsReelSet();
            // The reel set calls back into this game when a reel lands and to get payout
            // multipliers. It also calls the two render hooks between its symbol layers, so
            // subclasses can draw there.
            reelSet.AttachHandleReelLandedEventDelegate(HandleReelLandedEvent);
            reelSet.AttachGetMultiplierForPayoutDelegate(GetMultiplierForPayout);
            reelSet.AttachPaylineShapes(paylines); // coords of paylines (dummy data for ol' fashione games)
            reelSet.SetReelSetID(reelSetID);
            reelSet.SetBetPerLine(betPerLine);
            reelSet.SetPaylinesBetCount(m_iPaylinesBetCount);

            reelSet.SetUseConstantPaylineCycleRate(true);
            
            reelSet.SetCoordinateArraysForReels(assetMap_SpeedSpins.pList_ReelSetCoords);
            reelSet.SetCoordinateArraysForReelFrames(assetMap_SpeedSpins.pList_ReelFrameCoords);

            reelSet.SetFinalReelGraphics(assetMap_SpeedSpins.pTexture_FinalReelBackground);
            reelSet.SetShiftSoundEffects(assetMap_SpeedSpins.pSamples_SlideSFX, assetMap_SpeedSpins.pSamples_SlideNotes);
            
            reelSet.AttachRenderAfterFirstSymbolsLayerDelegate(RenderAfterFirstSymbolsLayer);
            reelSet.AttachRenderAfterSecondSymbolsLayerDelegate(RenderAfterSecondSymbolsLayer);

            // Reel set 0 gets the base-game frame, skinny frame, arrow and multiplier animations.
            // Any other ID gets the free-spin versions, while the frame position and tenth-reel
            // overlay are the same for both.
            if (reelSetID == 0)
            {
                reelSet.AttachUnderlayTexture(assetMap_SpeedSpins.pTexture_BSReelFrame);
                reelSet.SetReelFramePosition(cl.GetRect(12).Center());
                
                reelSet.AttachSpeedSpinReelFrameAssets(assetMap_SpeedSpins.pTexture_SpeedSpinReels, // all textures
                                                       assetMap_HydraBase.pTexture_coloredBox,
                                                       assetMap_SpeedSpins.pTexture_SkinnyFrame,
                                                       assetMap_SpeedSpins.pTexture_SkinnyFrameArrow,
                                                       assetMap_SpeedSpins.cl_SpeedSpinsCoords.GetNewRect(111).Center(), // where the skinny frame should be placed
                                                       assetMap_SpeedSpins.pTexture_SkinnyFrameBackground,
                                                       assetMap_SpeedSpins.pFont_Meter,
                                                       assetMap_SpeedSpins.pList_BaseMultiplierAnims,
                                                       assetMap_SpeedSpins.pTileMap_MiniInfoText);
                reelSet.AttachTenthReelOverlay(assetMap_SpeedSpins.pTexture_Reel10Top,
                                               assetMap_SpeedSpins.pTexture_Reel10Bottom);
            }
            else
            {
                reelSet.AttachUnderlayTexture(assetMap_SpeedSpins.pTexture_FSReelFrame);
                reelSet.SetReelFramePosition(cl.GetRect(12).Center());

                reelSet.AttachSpeedSpinReelFrameAssets(assetMap_SpeedSpins.pTexture_BonusSpeedSpinReels, // all textures
                                                       assetMap_HydraBase.pTexture_coloredBox,
                                                       assetMap_SpeedSpins.pTexture_BonusSkinnyFrame,
                                                       assetMap_SpeedSpins.pTexture_FSSkinnyFrameArrow,
                                                       assetMap_SpeedSpins.cl_SpeedSpinsCoords.GetNewRect(111).Center(), // where the skinny frame should be placed
                                                       assetMap_SpeedSpins.pTexture_SkinnyFrameBackground,
                                                       assetMap_SpeedSpins.pFont_Meter,
                                                       assetMap_SpeedSpins.pList_FSMultiplierAnims,
                                                       assetMap_SpeedSpins.pTileMap_MiniInfoText);
                reelSet.AttachTenthReelOverlay(assetMap_SpeedSpins.pTexture_Reel10Top,
                                               assetMap_SpeedSpins.pTexture_Reel10Bottom);
            }

            PhantomPoint falsePayCoords = cl.GetRect(25).Center();
            PhantomPoint masterWinCoords = cl.GetRect(26).Center();
            // Each offset is a difference between rect centers measured from rect 25. For example,
            // if rect 25 is centered at (0.4, 0.5) and rect 26 at (0.45, 0.6), falsePayGraphic
            // becomes (0.05, 0.1).
            PhantomPoint falsePayGraphic = new PhantomPoint(masterWinCoords.x - falsePayCoords.x, masterWinCoords.y - falsePayCoords.y);

            masterWinCoords = cl.GetRect(28).Center();
            PhantomPoint picturePayOffset = new PhantomPoint(masterWinCoords.x - falsePayCoords.x, masterWinCoords.y - falsePayCoords.y);

            masterWinCoords = cl.GetRect(27).Center();
            PhantomPoint instaSpinOffset = new PhantomPoint(masterWinCoords.x - falsePayCoords.x, masterWinCoords.y - falsePayCoords.y);

            PhantomPoint picturePayDesiredPositive = picturePayOffset;
            // The two "desired positive" points take the picture-pay and insta-spin offsets with
            // 0.0390625 added to x.
            picturePayDesiredPositive.x += 0.0390625f;

            PhantomPoint instaSpinDesiredPositive = instaSpinOffset;
            instaSpinDesiredPositive.x += 0.0390625f;

            reelSet.SetGraphicOffsets(cl.GetRect(28).w, picturePayOffset, instaSpinOffset, falsePayGraphic, picturePayDesiredPositive, instaSpinDesiredPositive);

            // Every probability strip except the last becomes an ordinary reel with 3 visible
            // rows. With 10 strips this builds reels 0 to 8, and the tenth reel comes from
            // GetJackpotReel.
            for (iCurrentReel = 0; iCurrentReel < reelProbs.Length - 1; iCurrentReel++)
            {
                HydraSlotReel reel = new HydraSlotReel(iCurrentReel, symbols, reelProbs[iCurrentReel], 3,
                                                       GetRectForReel(reelSetID, iCurrentReel), true);
                reel.SetClipRectTiedToGlobalScale(false);
                reelSet.Add(reel);
            }

            // The jackpot reel is added last, so its index is reelProbs.Length - 1.
            // UpdateSpinningReelsState reads reel 9, row 2 when it checks for a jackpot symbol.
            reelSet.Add(GetJackpotReel(reelSetID, reelProbs));

            // Only the base-game set starts active, visible and broadcasting line info.
            // CalibrateFreeSpins and CalibrateNormalSpins swap these three flags between sets 0
            // and 1.
            if (reelSetID == 0)
            {
                reelSet.SetIsActive(true);
                reelSet.SetIsVisible(true);
                reelSet.SetDoBroadcastLineInfo(true);
            }
            else
            {
                reelSet.SetIsActive(false);
                reelSet.SetIsVisible(false);
                reelSet.SetDoBroadcastLineInfo(false);
            }

            reelSet.SetPaylineCycleRate(GetPaylineCycleInterval());
            
            // The same five-entry multiplier list (1, 2, 3, 5, 1) goes to every reel set this
            // method builds.
            PhantomArrayList<int> pMultipliersList = new PhantomArrayList<int>();
            pMultipliersList.Add(1);
            pMultipliersList.Add(2);
            pMultipliersList.Add(3);
            pMultipliersList.Add(5);
            pMultipliersList.Add(1);
            reelSet.SetMultipliersList(pMultipliersList);

            // The set is initialised after all its reels are added. The list position it takes
            // becomes its index, so the base set must be built first to sit at 0 and the free-spin
            // set second to sit at 1.
            reelSet.Init();
            pListReelSets.Add(reelSet);
        }

        protected virtual HydraSlotReel GetJackpotReel(int reelSetID, int[][] reelProbs)
        {
            // The base version throws InvalidOperationException, so every subclass must override
            // it, or InitReelSet fails while adding the last reel.
            throw new InvalidOperationException();
        }

        // ****************************
        // Protected Methods
        // ****************************

        protected PhantomRect GetRectForReel(int iSetID, int iReelID)
        {
            // Reels 0 to 9 map to coordinate rects 15 to 24 in order, so reel 3 gets rect 18. Any
            // other reel ID gets a rect spanning 0 to 1 on both axes. iSetID is not used, so both
            // reel sets share one layout.
            switch (iReelID)
            {
                case 0: { return assetMap_SpeedSpins.cl_SpeedSpinsCoords.GetNewRect(15); }
                case 1: { return assetMap_SpeedSpins.cl_SpeedSpinsCoords.GetNewRect(16); }
                case 2: { return assetMap_SpeedSpins.cl_SpeedSpinsCoords.GetNewRect(17); }
                case 3: { return assetMap_SpeedSpins.cl_SpeedSpinsCoords.GetNewRect(18); }
                case 4: { return assetMap_SpeedSpins.cl_SpeedSpinsCoords.GetNewRect(19); }
                case 5: { return assetMap_SpeedSpins.cl_SpeedSpinsCoords.GetNewRect(20); }
                case 6: { return assetMap_SpeedSpins.cl_SpeedSpinsCoords.GetNewRect(21); }
                case 7: { return assetMap_SpeedSpins.cl_SpeedSpinsCoords.GetNewRect(22); }
                case 8: { return assetMap_SpeedSpins.cl_SpeedSpinsCoords.GetNewRect(23); }
                case 9: { return assetMap_SpeedSpins.cl_SpeedSpinsCoords.GetNewRect(24); }
                default:
                {
                    return new PhantomRect(0.0f, 0.0f, 1.0f, 1.0f);
                }
            }
        }

        public override void HandleReelLandedEvent(int iSetID, int iReelID)
        {
            base.HandleReelLandedEvent(iSetID, iReelID);

            // The reel-landed time is captured once, so the anticipation animation and its sound
            // are queued for the same moment.
            float fTimeOfEvent = PhantomUtil.PhantomGetTimeMS();

            HydraSpeedSpinsReelSet masterSet = GetAppropriateMasterReelSet();

            pSprite_Anticipation.SetFadeLevel(0.0f); // to make it blatently visible when it triggers

            if (bInstaSpinsEnabled == false)
            {
                // The subclass hook runs for every landed reel outside insta-spins, even before
                // the master set decides whether to handle the event.
                PlayBonusLandingAnimation(iSetID, iReelID);
            }

            // When the master set declines the event outside insta-spins, the stop sound is played
            // with an argument of 50 and the method returns without calling Proceed. The reel set
            // does not advance from this landing.
            if (!masterSet.ShouldHandleReelLandedEvent() && !bInstaSpinsEnabled)
            {                
                assetMap_HydraBase.pSample_reelstop.Play(50.0f);
                return;
            }
            else
            {
                assetMap_HydraBase.pSample_reelstop.Play();
            }

            float fDelayBeforeMovingOn = 0.0f;

            // An odd reel with picture-pay anticipation pending, and no skill stop, puts the
            // anticipation over reel iReelID + 1 and holds the next step for 1500 ms. For example,
            // reel 3 landing centers the effect on reel 4's clip rect.
            if (iReelID % 2 == 1 && masterSet.GetShouldPicturePayAnticipationOccur() && !m_bDoingSkillStop)
            {
                if (bInstaSpinsEnabled == false)
                {
                    pSprite_Anticipation.SetMidPosition(masterSet.GetReel(iReelID + 1).GetClipRect().Center());
                    pSprite_Anticipation.QueueStartAnimation(fTimeOfEvent);
                    pSprite_Anticipation.QueuePlaySound(fTimeOfEvent, assetMap_SpeedSpins.pSample_ExpandAnticipation);
                    pSprite_Anticipation.SetFadeLevel(1.0f);

                    fDelayBeforeMovingOn += 1500.0f;
                }
            } 
            else if (iReelID % 2 == 0 && bInstaSpinsEnabled == false)
            {
                // An even reel landing cancels any queued anticipation and stops its sound, ending
                // the effect started by the odd reel before it.
                pSprite_Anticipation.ClearActionsQueue();
                pSprite_Anticipation.QueueStopSound(fTimeOfEvent, assetMap_SpeedSpins.pSample_ExpandAnticipation);
            }

            // Always reached once the event is handled. The delay is 0 unless anticipation was
            // just started.
            masterSet.Proceed(iReelID, fDelayBeforeMovingOn);
            
        }

        protected virtual void PlayBonusLandingAnimation(int iSetID, int iReelID)
        {
        }

        protected HydraSpeedSpinsReelSet GetAppropriateMasterReelSet()
        {
            // Index 0 is the base-game set and index 1 the free-spin set. The cast gives null if
            // the entry is not a HydraSpeedSpinsReelSet.
            return pListReelSets.At(IsDoingFreeSpins == false ? 0 : 1) as HydraSpeedSpinsReelSet;
        }

        public override void RenderReelPlateLayer()
        {
            base.RenderReelPlateLayer();

            // Updating the Timer here is what advances its dummy actions, so the transition
            // bonuses that wait on it depend on this layer being rendered.
            pSprite_Timer.Update();

            pSprite_NineLines.Update();
            pSprite_NineLines.Draw();

            for (int i = 0; i < 3; i++)
            {
                pSprites_JackpotMeter[i].Update();
                pSprites_JackpotMeter[i].Draw();

                // Values below 100000000 are shown through the denomination-aware credit
                // formatter. Larger values use the abbreviated money string with one decimal
                // place, so the text fits the meter.
                if (GetJackpotValue(i) < 100000000L)
                {
                    pSprites_JackpotFonts[i].SetText(PhantomSlotUtil.GetCreditsString(GetJackpotValue(i), (SlotMachineDenominations)m_eCurrentDenomination, ShowAsCash, false, (m_iBetPerLine < 100), m_iBetPerLine));
                }
                else
                {
                    pSprites_JackpotFonts[i].SetText(PhantomUtil.GetAbbreviatedMoneyStringFromPennies(GetJackpotValue(i), (m_iBetPerLine >= 100), true, 1));
                }

                pSprites_JackpotFonts[i].Update();
                pSprites_JackpotFonts[i].Draw();
            }
        }

        protected virtual void RenderAfterFirstSymbolsLayer()
        {
            // no op, for subclasses
        }

        protected virtual void RenderAfterSecondSymbolsLayer()
        {
            // no op, for subclasses
        }

        public override void RenderGameOverlay()
        {
            base.RenderGameOverlay();
            
            // Drawn in this order, the white transition flash comes last and covers everything
            // beneath it, including the darkened overlay and the bonus guarantee banner.
            pSprite_Anticipation.Update();
            pSprite_Anticipation.Draw();

            pSprite_DarkenedOverlay.Update();
            pSprite_DarkenedOverlay.Draw();

            pSprite_TouchToStart.Update();
            pSprite_TouchToStart.Draw();

            pSprite_Retrigger.Update();
            pSprite_Retrigger.Draw();

            pSprite_FreeSpinAwardedFont.Update();
            pSprite_FreeSpinAwardedFont.Draw();

            pSprite_BonusGuarantee.Update();
            pSprite_BonusGuarantee.Draw();

            pSprite_FreeSpinTrans.Update();
            pSprite_FreeSpinTrans.Draw();
        }

        public override void SpinActiveReels()
        {
            HydraReelSet reelSet = this.pListReelSets[IsDoingFreeSpins ? 1 : 0];
            // The insta-spin flag is copied onto the set before spinning, so the set can change
            // how it animates. Analytics are recorded after the spin call.
            reelSet.m_bInstaSpinsEnabled = this.bInstaSpinsEnabled;

            reelSet.SpinAllReels(-1.0f, mathModel);

            RecordSlotAnalyticsThisSpin();
        }

        public override void InstaSpinReels(bool bBroadcastSpinStarted)
        {
            if (bBroadcastSpinStarted)
            {
                // The spin counts as free when it happens during free spins or when it was not
                // paid for.
                SlotEventDispatcher.Broadcast(new SlotEventSpinStarted(m_iPaylinesBetCount, m_iNumberOfPaylines,
                    m_iBetPerLine, m_iMaxBetPerLine, GetTotalBetAmount(true),
                    GetMaxTotalBetAmount(true), IsDoingFreeSpins || !PaidForSpin(), GetTotalFeatureBet(), m_iLinesPerBet));
            }

            SpinActiveReels();
            // Insta-spins land every reel of the active mini set right after spinning, instead of
            // waiting for the reels to stop.
            DoInstaspinHandleReelLandedEventOnActiveMiniSet();
        }

        public virtual void DoInstaspinHandleReelLandedEventOnActiveMiniSet()
        {
            //We have to call instaspin here on the corresponding master reelset because
            //the state machine for normal spinning will not be updated !!
            HydraReelSet masterReelSet = pListReelSets[IsDoingFreeSpins ? 1 : 0];
            HydraSpeedSpinsReelSet p = masterReelSet as HydraSpeedSpinsReelSet;
            HydraReelSet activeMiniSet = p.GetActiveMiniSet();

            // Calls the mini set's own landed handler for reel 0 up to its reel count, in order.
            for (int reelid = 0; reelid < activeMiniSet.GetNumberOfReels(); reelid++ )
            {
                activeMiniSet.HandleReelLandedEvent(reelid);
            }
        }

        protected override void ResetSpinBasedVariables()
        {
            base.ResetSpinBasedVariables();
            // Clears the per-spin flags. SetStateOfBonusQueue(false) marks the pre-payout queue
            // and payout as already done for a base-game spin, so the normal bonus flow does not
            // fill them again.
            bFinalCheckPayoutStatusToFinishSpin = false;
            
            SetStateOfBonusQueue(false);

            bUserHasClicked = false;
            bHasRetriggered = false;

            if (IsDoingFreeSpins)
            {
                // Turns the free-spin post-spin event back on, which CalibrateFreeSpins switched
                // off when the free-spin set was activated.
                bFSPostSpinEventEnabled = true;
            }

            // Clears the "just left free spins" mark that CalibrateNormalSpins sets on the base
            // set.
            GetAppropriateMasterReelSet().SetJustLeftFS(false);
        }

        public override void UpdateSpinningReelsState()
        {
            HydraSpeedSpinsReelSet masterSet = GetAppropriateMasterReelSet();

            // While the master set waits on a mini set, a paying result queues a payout and starts
            // processing it. A non-paying result stops all reels, so the next frame takes the "no
            // reel spinning" branch.
            if (masterSet.GetIsWaitingForPayout())
            {
                if (CurrentMiniSetNeedsToPay(masterSet))
                {
                    // A jackpot landing bonus is queued only while active set index 4 is showing
                    // and the jackpot reel (reel 9) has the jackpot symbol in row 2. It goes into
                    // the queue before the payout event, so it runs first.
                    bool bIsInFirstTidbit = GetAppropriateMasterReelSet().GetActiveSetIndex() == 4;
                    bool bIsJackpotSymbolAtTimeOfStop = GetAppropriateMasterReelSet().GetHydraSymbolImage(9, 2).GetIndex() == GetJackpotSymbolIndex();
                    if (bIsInFirstTidbit && bIsJackpotSymbolAtTimeOfStop)
                    {
                        AddJackpotLandingBonusToQueue();
                    }

                    AddPayoutEventToQueue(true);
                    CheckPayoutStatus();
                }
                else
                {
                    masterSet.StopAllReels();
                }
            }
            else if (!masterSet.AnyReelIsSpinning())
            {
                // During insta-spins, the spin is not finished until the master set's control
                // sprite actions are done, so the check is simply repeated next frame.
                if (bInstaSpinsEnabled == true && masterSet.GetControlSpriteActionsComplete() == false)
                {
                    return;
                }
                else
                {
                    // Only base-game spins request a payout status check here.
                    if (!IsDoingFreeSpins)
                    {
                        m_bNeedToCheckPayoutStatus = true;
                    }

                    GetAppropriateMasterReelSet().GetActiveMiniSet().EndPaylineCycle();
                    PostSpinCleanup();
                    SlotEventDispatcher.Broadcast(new SlotEventSpinEnded());
                    
                    if (bInstaSpinsEnabled == false)
                    {
                        StopStoryboardMusic(250.0f);
                    }

                    // The bonus queue is enabled before the post-pay bonuses are added, and
                    // winning lines are cleared first, so the scatter and bonus lines built below
                    // start from an empty list.
                    SetStateOfBonusQueue(true);

                    m_eGameState = GameStates.SHOWING_PAYOUTS;

                    ClearWinningLines();

                    // When bonus rounds are bypassed by config, the spin still finishes through
                    // CheckPayoutStatus but queues no trigger, retrigger or transition.
                    if (!CONFIG_byPassBonusRounds)
                    {
                        AddPostPayBonusRoundsToQueue(GetRelevantTaskQueue());
                    }
                    CheckPayoutStatus();
                }
            }
        }

        protected virtual HydraSymbol GetBonusSymbol()
        {
            // The base returns null, so GetBonusTriggeredPay needs a subclass override before it
            // can run.
            return null;
        }

        protected override void AddPostPayBonusRoundsToQueue(PhantomArrayList<BonusInformation> theQueue)
        {
            base.AddPostPayBonusRoundsToQueue(theQueue);

            // Three or more bonus symbols trigger this. A scatter line is built first, but only
            // when there are four or more.
            if (TriggerConditionsForFreeSpinsMet())
            {
                CreateScatterPayline();

                if (IsDoingFreeSpins == false)
                {
                    // The celebration's current value is taken as the triggering spin's win before
                    // the set's lines are cleared. For example, a value of 500 adds an "Initiating
                    // Spin Win" line and stores 500 on the set, while a value of 0 adds neither.
                    long initiatingSpinWin = pSlotCelebrationManager.GetCurrentValue();
                    iFreeSpinWinOffset = GetBonusTriggeredPay();

                    // for now, the only win we track per set (winningLines list) is the spin winnings, so clear it when the spin is done
                    GetAppropriateMasterReelSet().ClearWinningLines();

                    if (initiatingSpinWin > 0)
                    {
                        WinningLineInfo line = new WinningLineInfo();
                        line.text = "Initiating Spin Win: " + PhantomSlotUtil.GetCreditsString(initiatingSpinWin, SlotMachineDenominations.PENNY, ShowAsCash, false, !CONFIG_usingCredits, m_iBetPerLine);
                        GetAppropriateMasterReelSet().AddWinningLine(line);

                        GetAppropriateMasterReelSet().SetInitiatingSpinValue(initiatingSpinWin);
                    }

                    // A base-game trigger queues, in order, the trans-in A bonus, the free-spin
                    // bonus (which carries trans-in B in its own task queue) and a payout event
                    // with paylines disabled.
                    AddTransInABonusToQueue();
                    AddFreeSpinBonusToQueue();
                    AddPayoutEventToQueue(false);
                }
                else
                {
                    // In free spins a trigger becomes a retrigger. A payout event with paylines
                    // off is queued only with four or more bonus symbols, the same count that
                    // builds a scatter line.
                    AddRetriggerBonusToQueue();
                    GetAppropriateMasterReelSet().ClearWinningLines();

                    int numberOfBonusSymbols = GetNumberOfSymbols(GetAppropriateMasterReelSet().GetReelSetID(), GetBonusSymbolIndex(), true);
                    if (numberOfBonusSymbols >= 4)
                        AddPayoutEventToQueue(false);
                }
            }
            
            // This runs after the retrigger branch above, so when the last free spin also
            // retriggers, bHasRetriggered is already true and no transition out is queued.
            if (IsDoingFreeSpins && m_iNumberOfFreeSpins == 0 && bHasRetriggered == false)
            {
                AddTransOutBonusToQueue();
            }
        }

        protected virtual long GetBonusTriggeredPay()
        {
            // Pays the bonus symbol's pay for its count on the reels times the total bet. For
            // example, a pay of 2 with a total bet of 70 returns 140.
            return GetBonusSymbol().GetSymbolPay(GetAppropriateMasterReelSet().GetTotalNumberOfSymbolsOnReels(GetBonusSymbol().GetIndex(), false)) *
                        GetTotalBetAmount(false);
        }

        private void CreateScatterPayline()
        {
            // Counts bonus-index symbols to decide whether the line is built, but the scan below
            // collects every visible symbol that reports IsScatterSymbol.
            int iNumBonusSymbols = GetNumberOfSymbols(GetAppropriateMasterReelSet().GetReelSetID(), GetBonusSymbolIndex(), true);

            if (iNumBonusSymbols >= 4)
            {
                PhantomArrayList<HydraSymbol> symbolInPayline = new PhantomArrayList<HydraSymbol>();

                int iCurrentReel = 0;
                int iCurrentRow = 0;

                HydraSymbol currentSymbol;
                WinningLineInfo line = new WinningLineInfo();
                line.winningLineType = WinningLineTypes.SPECIFIC_SYMBOLS;

                for (iCurrentReel = 0; iCurrentReel < GetAppropriateMasterReelSet().GetNumberOfReels(); iCurrentReel++)
                {
                    // Rows run from 1 through the visible row count, so a reel with 3 visible rows
                    // is scanned at rows 1, 2 and 3.
                    for (iCurrentRow = 1; iCurrentRow < GetAppropriateMasterReelSet().GetNumberOfVisibleRowsForReel(iCurrentReel) + 1; iCurrentRow++)
                    {
                        currentSymbol = GetAppropriateMasterReelSet().GetHydraSymbolImage(iCurrentReel, iCurrentRow);

                        if (currentSymbol.IsScatterSymbol())
                        {
                            line.AddSymbolOfInterest(iCurrentReel, iCurrentRow);
                            line.SetWinningHydraSymbol(currentSymbol);
                            symbolInPayline.Add(currentSymbol);
                        }
                    }
                }

                line.winningSymbolCount = symbolInPayline.Size();
                line.SetSymbolsInPayline(symbolInPayline);
                // Index -1 marks a line that is not tied to a payline shape.
                line.paylineIndex = -1;
                line.payboxColor = new PhantomColor(0.98f, 0.0f, 0.482f, 1.0f);

                // The scatter pay comes from the math model's table for the bonus-symbol count,
                // times the total bet. For example, a pay of 5 with a total bet of 350 gives 1750.
                line.creditsWon = (mathModel as HydraSpeedSpinsMathModel).GetScatterPay(iNumBonusSymbols) * GetTotalBetAmount(true);

                line.text = "Scatter Pays: " + HydraUtil.GetFormattedNumberStringFromPennies(line.creditsWon, true, m_iBetPerLine >= 100, true, 1, true);
                GetAppropriateMasterReelSet().AddWinningLine(line);
            }
        }

        private void AddTransInABonusToQueue()
        {
            BonusInformation preBonus = new BonusInformation();
            preBonus.bHideHUDItems = false;
            preBonus.bNeedsToShowPaylineInfo = false;
            preBonus.bNeedToShowTriggeredText = true;
            preBonus.eTaskType = BonusRoundTasks.BONUS;
            preBonus.iUniqueID = (int)SpeedSpinBonuses.TRANS_IN_A_BONUS;
            // Holds the triggered text for 2000 outside insta-spins and only 5 during them.
            preBonus.fTimeToShowTriggered = bInstaSpinsEnabled ? 5.0f : 2000.0f;
            preBonus.m_bUsePayoutTaskQueue = false;
            preBonus.line.winningLineType = WinningLineTypes.SPECIFIC_SYMBOLS;

            CreateWinningLineForBonus(preBonus);
            AddBonusToQueue(preBonus, GetRelevantTaskQueue());
        }

        /// <summary>
        /// Unlike the other bonus builders, this one takes the target queue as a parameter.
        /// AddFreeSpinBonusToQueue passes in the free-spin bonus's own task queue.
        /// </summary>
        protected virtual void AddTransInBBonusToQueue(PhantomArrayList<BonusInformation> theQueue)
        {
            BonusInformation preBonus = new BonusInformation();
            preBonus.eTaskType = BonusRoundTasks.BONUS;
            preBonus.iUniqueID = (int)SpeedSpinBonuses.TRANS_IN_B_BONUS;
            preBonus.fTimeToShowTriggered = 0.0f;
            preBonus.fTimeToTransitionOutOf = 0.0f;
            preBonus.m_bUsePayoutTaskQueue = false;
            preBonus.bNeedsToShowPaylineInfo = false;

            AddBonusToQueue(preBonus, theQueue);
        }

        private void AddFreeSpinBonusToQueue()
        {
            BonusInformation freeSpin = new BonusInformation();
            freeSpin.bHideHUDItems = false;
            freeSpin.bNeedsToShowPaylineInfo = true;
            freeSpin.bNeedToShowTriggeredText = true;
            freeSpin.eTaskType = BonusRoundTasks.FREE_SPINS;
            freeSpin.iUniqueID = (int)SpeedSpinBonuses.FREE_SPIN_BONUS;
            freeSpin.fTimeToShowTriggered = 0.0f;
            freeSpin.fTimeToTransitionOutOf = 0.0f;
            freeSpin.m_bUsePayoutTaskQueue = true;
            // Copies the award count from the subclass into the bonus. With the base's -1 this
            // gives an invalid count, so subclasses override GetNumberOfFreeSpinsAwarded.
            freeSpin.iFreeSpinCount = GetNumberOfFreeSpinsAwarded();
            freeSpin.line.winningLineType = WinningLineTypes.SPECIFIC_SYMBOLS;

            CreateWinningLineForBonus(freeSpin);
            // Trans-in B is nested inside the free-spin bonus's task queue instead of the main
            // queue. It runs within that bonus, after trans-in A has played from the main queue.
            AddTransInBBonusToQueue(freeSpin.m_TaskQueue);

            AddBonusToQueue(freeSpin, GetRelevantTaskQueue());
        }

        protected virtual void AddRetriggerBonusToQueue()
        {
            BonusInformation reTrigger = new BonusInformation();
            reTrigger.eTaskType = BonusRoundTasks.BONUS;
            reTrigger.iUniqueID = (int)SpeedSpinBonuses.RE_TRIGGER_BONUS;
            reTrigger.fTimeToShowTriggered = 0.0f;
            reTrigger.fTimeToTransitionOutOf = 0.0f;
            reTrigger.m_bUsePayoutTaskQueue = false;
            reTrigger.bNeedsToShowPaylineInfo = false;

            AddBonusToQueue(reTrigger, GetRelevantTaskQueue());
            // Marks the spin as retriggered, which keeps AddPostPayBonusRoundsToQueue from
            // queueing the transition out for it.
            bHasRetriggered = true;

            (pListReelSets.At(1) as HydraSpeedSpinsReelSet).SetNeedToCycleMasterSetPaylines();
        }

        protected virtual void AddTransOutBonusToQueue()
        {
            BonusInformation transOut = new BonusInformation();
            transOut.eTaskType = BonusRoundTasks.BONUS;
            transOut.iUniqueID = (int)SpeedSpinBonuses.TRANS_OUT_BONUS;
            transOut.fTimeToShowTriggered = 0.0f;
            transOut.fTimeToTransitionOutOf = 0.0f;
            transOut.m_bUsePayoutTaskQueue = false;
            transOut.bNeedsToShowPaylineInfo = false;

            AddBonusToQueue(transOut, GetRelevantTaskQueue());
        }

        protected virtual void AddJackpotLandingBonusToQueue()
        {
            BonusInformation jackpotLanding = new BonusInformation();
            jackpotLanding.eTaskType = BonusRoundTasks.BONUS;
            jackpotLanding.iUniqueID = (int)SpeedSpinBonuses.JACKPOT_LANDING_BONUS;
            jackpotLanding.fTimeToShowTriggered = 0.0f;
            jackpotLanding.fTimeToTransitionOutOf = 0.0f;
            jackpotLanding.m_bUsePayoutTaskQueue = false;
            jackpotLanding.bNeedsToShowPaylineInfo = false;

            AddBonusToQueue(jackpotLanding, GetRelevantTaskQueue());
        }

        protected virtual int GetNumberOfFreeSpinsAwarded()
        {
            return -1;
        }

        private bool TriggerConditionsForFreeSpinsMet()
        {
           int numBonus = GetNumberOfSymbols(GetAppropriateMasterReelSet().GetReelSetID(), GetBonusSymbolIndex(), true);
           // True for three or more bonus symbols, so two gives no trigger and three or more does.
           return numBonus > 2;
        }

        protected virtual int GetBonusSymbolIndex()
        {
            return -1;
        }

        protected virtual int GetJackpotSymbolIndex()
        {
            return -1;
        }

        protected virtual void CreateWinningLineForBonus(BonusInformation pBonusInfo)
        {
            // Collects every visible symbol reporting IsBonusSymbol into one specific-symbols
            // line. It stores that line on the bonus, and adds it to the master set only when the
            // bonus shows payline info.
            PhantomArrayList<HydraSymbol> symbolInPayline = new PhantomArrayList<HydraSymbol>();

            int iCurrentReel = 0;
            int iCurrentRow = 0;

            HydraSymbol currentSymbol;
            WinningLineInfo line = new WinningLineInfo();
            line.winningLineType = WinningLineTypes.SPECIFIC_SYMBOLS;

            for (iCurrentReel = 0; iCurrentReel < GetAppropriateMasterReelSet().GetNumberOfReels(); iCurrentReel++)
            {
                for (iCurrentRow = 1; iCurrentRow < GetAppropriateMasterReelSet().GetNumberOfVisibleRowsForReel(iCurrentReel) + 1; iCurrentRow++)
                {
                    currentSymbol = GetAppropriateMasterReelSet().GetHydraSymbolImage(iCurrentReel, iCurrentRow);

                    if (currentSymbol.IsBonusSymbol())
                    {
                        line.AddSymbolOfInterest(iCurrentReel, iCurrentRow);
                        line.SetWinningHydraSymbol(currentSymbol);
                        symbolInPayline.Add(currentSymbol);
                    }
                }
            }

            line.winningSymbolCount = symbolInPayline.Size();
            line.SetSymbolsInPayline(symbolInPayline);

            if (pBonusInfo.bNeedsToShowPaylineInfo)
            {
                GetAppropriateMasterReelSet().AddWinningLine(line);
            }

            pBonusInfo.line = line;
        }

        protected void AddPayoutEventToQueue(bool bPaylinesEnabled)
        {
            BonusInformation preresult = new BonusInformation();
            preresult.eTaskType = BonusRoundTasks.PAYOUT;
            preresult.bAddPaylinePayoutsEvent = bPaylinesEnabled;
            preresult.bAddScatterPayoutsEvent = false;
            preresult.bAddBonusOnlyPayoutEvent = false;

            // Pushed straight onto the back of the queue, without going through AddBonusToQueue.
            // Scatter and bonus-only payouts are switched off, so only paylines can be enabled
            // here.
            GetRelevantTaskQueue().PushBack(preresult);
        }

        protected void SetStateOfBonusQueue(bool bEnable)
        {
            // In the base game, disabling marks the pre-payout queue and payout as done, and the
            // post-payout queue is marked filled either way.
            if (IsDoingFreeSpins == false)
            {
                if (bEnable == false)
                {
                    m_bFilledPrepayoutBonusQueueThisSpin = !bEnable;
                    m_bPaidOutThisSpin = !bEnable;
                }

                m_bFilledPostpayoutBonusQueueThisSpin = true;
            }

            if (IsDoingFreeSpins == true)
            {
                // In free spins, the top of the bonus stack is marked as having its payout tasks
                // set. This needs a non-empty bonus stack.
                m_CurrentBonusStack.Last().m_bSetPayoutTasks = true;
            }
        }

        private bool CurrentMiniSetNeedsToPay(HydraSpeedSpinsReelSet pMasterSet)
        {
            // A mini set needs to pay when its dummy paylines for the current bet are not empty,
            // or when the master set has an eligible picture pay.
            return pMasterSet.GetActiveMiniSet().GetDummyPaylines(GetTotalBetAmount(true), m_iBetPerLine, IsDoingFreeSpins).Size() > 0 ||
                   GetAppropriateMasterReelSet().GetEligiblePicturePay() != null;
        }

        protected override bool NeedToDoPostSpinEvent()
        {
            // The first spin after CalibrateFreeSpins gets no post-spin event, because the flag
            // stays off until the next spin reset.
            if (IsDoingFreeSpins && bFSPostSpinEventEnabled == false)
            {
                return false;
            }

            HydraSpeedSpinsReelSet masterSet = GetAppropriateMasterReelSet();
            if (!CurrentMiniSetNeedsToPay(masterSet))
            {
                return false;
            }

            int iCurrentSetID = masterSet.GetActiveMiniSet().GetReelSetID();
            // The final mini sets of the base game and of free spins get one special pass. The
            // first call puts the game back into SPINNING_REELS and sets the final flag. Free
            // spins still fire the event, while the base game cancels the payout check and fires
            // nothing. Later calls return false.
            if (iCurrentSetID == (int)SpeedSpinReelSets.TIDBIT_REEL_SET_2 || iCurrentSetID == (int)SpeedSpinReelSets.FREE_SPIN_7)
            {
                if (bFinalCheckPayoutStatusToFinishSpin == false)
                {
                    m_eGameState = GameStates.SPINNING_REELS;
                    bFinalCheckPayoutStatusToFinishSpin = true;
                    if (IsDoingFreeSpins)
                    {
                        return true;
                    }
                    else
                    {
                        m_bNeedToCheckPayoutStatus = false;
                        return false;
                    }
                }
                else
                {
                    return false;
                }
            }

            // Otherwise the post-spin event is needed exactly when the active mini set pays.
            return CurrentMiniSetNeedsToPay(masterSet);
        }

        public override void UpdatePayingOutState()
        {
            // Insta-spins skip the payline walk and the post-pay delay by marking every line as
            // shown and resetting the state timer.
            if (bInstaSpinsEnabled == true)
            {
                // There is no reason to go through all winning lines, when instaspinning
                m_bShownAllWinningPaylines = true;
                m_fStateUpdateTimer = 0;
            }

            long currentCelebrationValue = pSlotCelebrationManager.GetCurrentValue();

            if (bInstaSpinsEnabled == false)
            {
                pSlotCelebrationManager.UpdateAccumulator();

                if (IsDoingFreeSpins)
                {
                    m_i64FreeSpinWinAmount = pSlotCelebrationManager.GetCurrentValue();
                }
                else
                {
                    // In the base game, each accumulator step is paid into credits as the
                    // difference in the celebration value. For example, 200 before and 250 after
                    // adds 50. In free spins the value is only copied into the free-spin win
                    // amount.
                    long pennyDifference = pSlotCelebrationManager.GetCurrentValue() - currentCelebrationValue;
                    m_iCredits += pennyDifference;
                }
            }

            // Payout finishes once the celebration stops adjusting, or at once during insta-spins.
            // The finished-payout event is broadcast at most once, and never during insta-spins,
            // although the broadcast flag is still set.
            if (pSlotCelebrationManager.IsWinAmountAdjusting() == false || bInstaSpinsEnabled)
            {
                if (m_bBroadcastedFinishedPayout == false)
                {
                    if (bInstaSpinsEnabled == false)
                    {
                        SlotEventDispatcher.Broadcast(new SlotEventFinishedPayout(
                            -1,
                            pSlotCelebrationManager.GetCurrentValue(),
                            GetTotalBetAmount(true),
                            m_eCurrentDenomination,
                            bDreamWorld,
                            IsDoingFreeSpins,
                            PaidForSpin(),
                            SlotMathSeedProvider.GetLastSeedUsed()
                        ));
                    }

                    m_bBroadcastedFinishedPayout = true;
                }

                if (m_bShownAllWinningPaylines == false)
                {
                    m_fStateUpdateTimer = PhantomUtil.PhantomGetTimeMS();
                }

                if (m_bNeedToCheckPayoutStatus)
                {
                    float fDelay = GetPostPayDelayTime();

                    if (bInstaSpinsEnabled)
                        fDelay = 0f;

                    // Moves on when the queue is empty, when the next task is a payout and every
                    // line has been shown, or when the post-pay delay has passed. In all three
                    // cases it still needs every line shown before calling CheckPayoutStatus.
                    if (m_BonusQueue.Size() == 0 ||
                        (m_BonusQueue.First().eTaskType == BonusRoundTasks.PAYOUT && m_bShownAllWinningPaylines) ||
                        (PhantomUtil.PhantomGetTimeMS() - m_fStateUpdateTimer > fDelay))
                    {
                        if (m_bShownAllWinningPaylines)
                        {
                            CheckPayoutStatus();
                        }
                    }
                }
            }
        }

        protected override void FirePostSpinEvent()
        {
            // After the final check or a return to normal spins, no shift is done, so the spin
            // ends on the current mini set.
            if (bFinalCheckPayoutStatusToFinishSpin) {
                return;
            }

            HydraSpeedSpinsReelSet masterSet = GetAppropriateMasterReelSet();

            SlotEventDispatcher.Broadcast(new SlotEventSetDashText(String.Empty));

            // Shifts the master set to its next mini set and goes back to SPINNING_REELS.
            // Insta-spins land that set's reels at once, because normal landing would not drive
            // the state machine.
            masterSet.Shift();
            m_eGameState = GameStates.SPINNING_REELS;

            if (bInstaSpinsEnabled == true)
            {
                DoInstaspinHandleReelLandedEventOnActiveMiniSet();
            }
        }

        public override void DoSkillStop()
        {
            HydraSpeedSpinsReelSet masterSet = GetAppropriateMasterReelSet();

            // Both the game and the master set must allow it. The flag set here also stops
            // HandleReelLandedEvent from starting picture-pay anticipation.
            if (OkayToDoSkillStop() && masterSet.OkToDoSkillStop())
            {
                m_bDoingSkillStop = true;
                masterSet.DoSpeedSpinSkillStop(m_fSkillStopDelay);
            }
        }

        protected override bool IsCountupAndSpinCompleted()
        {
            // Adds to the base check that every reel of the current master set has stopped.
            return base.IsCountupAndSpinCompleted() && GetAppropriateMasterReelSet().AllReelsHaveStopped();
        }

        private long GetJackpotValue(int iProgressiveLevel)
        {
            return (mathModel as HydraSpeedSpinsMathModel).GetJackpotPrizeValue(iProgressiveLevel) * m_iBetPerLine;
        }

        public override void InitBonusTriggered()
        {
            base.InitBonusTriggered();

            if (GetCurrentBonusID() == (int)SpeedSpinBonuses.TRANS_IN_A_BONUS)
            {
                pAssetMap_Blade.pSample_Bells.Play();
            }
        }

        public override void InitBonus()
        {
            base.InitBonus();

            // Each known bonus ID runs its own init. Unknown IDs get only the base init.
            if (GetCurrentBonusID() == (int)SpeedSpinBonuses.TRANS_IN_A_BONUS) {
                InitTransInABonus();
            }
            else if (GetCurrentBonusID() == (int)SpeedSpinBonuses.TRANS_IN_B_BONUS) {
                InitTransInBBonus();
            }
            else if (GetCurrentBonusID() == (int)SpeedSpinBonuses.TRANS_OUT_BONUS) {
                InitTransOutBonus();
            }
            else if (GetCurrentBonusID() == (int)SpeedSpinBonuses.RE_TRIGGER_BONUS) {
                InitRetriggerBonus();
            }
            else if (GetCurrentBonusID() == (int)SpeedSpinBonuses.JACKPOT_LANDING_BONUS) {
                InitJackpotLandingBonus();
            }
        }

        protected virtual void InitJackpotLandingBonus()
        {
            // No op for the base class
        }

        protected virtual void UpdateJackpotLandingBonus()
        {
            // No op for the base class
        }

        protected virtual void InitTransInABonus()
        {
            float fTimeOfEvent = PhantomUtil.PhantomGetTimeMS();
            int i;
            int j;

            HydraSpeedSpinsReelSet masterSetIGuess = GetAppropriateMasterReelSet();
            HydraSpeedSpinsReelSet fakeMasterSet = pListReelSets.At(1) as HydraSpeedSpinsReelSet;
            // Resets the free-spin set to default before free spins start. The bonus symbols are
            // then animated on the current master set, which is still the base set during this
            // bonus.
            fakeMasterSet.ResetToDefault();

            for (i = 0; i < masterSetIGuess.GetNumberOfReels(); i++)
            {
                for (j = 1; j < masterSetIGuess.GetReel(i).GetNumberOfVisibleRows() + 1; j++)
                {
                    if (masterSetIGuess.GetSymbolImageIndex(i, j) == GetBonusSymbolIndex())
                    {
                        if (!bInstaSpinsEnabled)
                        {
                            masterSetIGuess.GetHydraSymbolImage(i, j).StartAnimation(WinningLineTypes.NORMAL_PAYLINE, false);
                        }
                    }
                }
            }

            if (bInstaSpinsEnabled == false)
            {
                // Shows the awarded count, the touch-to-start prompt and the darkened overlay (to
                // 0.3) over 250 ms. UpdateFSTransInA then waits for a click.
                pSprite_FreeSpinAwardedFont.SetText(GetNumberOfFreeSpinsAwarded().ToString());
                pSprite_FreeSpinAwardedFont.QueueFade(fTimeOfEvent, 0.0f, 1.0f, 250.0f);
                pSprite_TouchToStart.QueueFade(fTimeOfEvent, 0.0f, 1.0f, 250.0f);
                pSprite_DarkenedOverlay.QueueFade(fTimeOfEvent, 0.0f, 0.3f, 250.0f);
            }
        }

        protected virtual void InitTransInBBonus()
        {
            float fTimeOfEvent = PhantomUtil.PhantomGetTimeMS();
            int l;
            int j;

            HydraSpeedSpinsReelSet masterSetIGuess = GetAppropriateMasterReelSet();
            for (l = 0; l < masterSetIGuess.GetNumberOfReels(); l++)
            {
                for (j = 1; j < masterSetIGuess.GetReel(l).GetNumberOfVisibleRows() + 1; j++)
                {
                    if (masterSetIGuess.GetSymbolImageIndex(l, j) == GetBonusSymbolIndex())
                    {
                        // Stops the bonus symbol animations started in InitTransInABonus before
                        // the reel plate fades to the free-spin version.
                        masterSetIGuess.GetHydraSymbolImage(l, j).StopAnimation();
                    }
                }
            }

            FadeToFreeSpinReelPlate(1.0f);

            if (bInstaSpinsEnabled == false)
            {
                // The 2000 ms dummy action makes UpdateFSTransInB wait before calling
                // CheckPayoutStatus. In insta-spins nothing is queued, so it can move on at once.
                pSprite_Timer.QueueDummyAction(fTimeOfEvent, 2000.0f);
            }
        }

        protected virtual void InitTransOutBonus()
        {
            float fTimeOfEvent = PhantomUtil.PhantomGetTimeMS();

            if (bInstaSpinsEnabled == false)
            {
                pSprite_FreeSpinTrans.QueueFade(fTimeOfEvent, 0.0f, 1.0f, 250.0f);
                pSprite_Timer.QueueDummyAction(fTimeOfEvent + 250.0f, 1.0f);
                pSprite_FreeSpinTrans.QueueFade(fTimeOfEvent + 1000.0f, 1.0f, 0.0f, 250.0f);
            }

            // For example, with a total bet of 70 the threshold is 700. A free-spin win of 300
            // with an offset of 0 uses the guarantee, which is shown starting 4500 ms after this
            // event.
            bUseBonusGuarantee = m_i64FreeSpinWinAmount + i64BonusGuaranteeOffset < 10 * GetTotalBetAmount(false);
            if (bUseBonusGuarantee)
            {
                float fDurationToShow = bInstaSpinsEnabled ? 5.0f : 2500.0f;
                // The 5 ms insta-spin duration is passed on, but ShowBonusGuaranteeAsset queues
                // nothing while insta-spins are on.
                ShowBonusGuaranteeAsset(fTimeOfEvent + 4500.0f, fDurationToShow);
            }

            if (bInstaSpinsEnabled == false)
            {
                pSprite_Timer.QueueDummyAction(fTimeOfEvent, 1.0f);
            }
        }

        protected void InitRetriggerBonus()
        {
            float fTimeOfEvent = PhantomUtil.PhantomGetTimeMS();

            if (bInstaSpinsEnabled == false)
            {
                // Fades in the retrigger banner and count over 500 ms and fades them out 1500 ms
                // later. UpdateRetrigger waits on the banner's queue.
                pSprite_Retrigger.QueueFade(fTimeOfEvent, 0.0f, 1.0f, 500.0f);
                pSprite_FreeSpinAwardedFont.SetText(GetNumberOfFreeSpinsAwarded().ToString());
                pSprite_FreeSpinAwardedFont.QueueFade(fTimeOfEvent, 0.0f, 1.0f, 500.0f);
                fTimeOfEvent = fTimeOfEvent + 1500.0f;
                pSprite_Retrigger.QueueFade(fTimeOfEvent, 1.0f, 0.0f, 500.0f);
                pSprite_FreeSpinAwardedFont.QueueFade(fTimeOfEvent, 1.0f, 0.0f, 500.0f);
            }

            // The awarded spins are added whether or not insta-spins are on.
            AdjustNumberOfFreeSpins(GetNumberOfFreeSpinsAwarded(), true);
        }

        public override void UpdateBonus()
        {
            base.UpdateBonus();

            if (GetCurrentBonusID() == (int)SpeedSpinBonuses.TRANS_IN_A_BONUS) {
                UpdateFSTransInA();
            }
            else if (GetCurrentBonusID() == (int)SpeedSpinBonuses.TRANS_IN_B_BONUS) {
                UpdateFSTransInB();
            }
            else if (GetCurrentBonusID() == (int)SpeedSpinBonuses.TRANS_OUT_BONUS) {
                UpdateFSTransOut();
            }
            else if (GetCurrentBonusID() == (int)SpeedSpinBonuses.RE_TRIGGER_BONUS) {
                UpdateRetrigger();
            }
            else if (GetCurrentBonusID() == (int)SpeedSpinBonuses.JACKPOT_LANDING_BONUS) {
                UpdateJackpotLandingBonus();
            }
        }

        protected virtual void UpdateFSTransInA()
        {
            float fTimeOfEvent = PhantomUtil.PhantomGetTimeMS();

            // A mouse-up that has not been handled yet, or any frame during insta-spins, starts
            // the exit. A white flash fades in and out around fades of the overlay, prompt and
            // count, and the Timer gets a 1 ms action 400 ms later.
            if ((PhantomUtil.IsMouseButtonUp() && bUserHasClicked == false) || bInstaSpinsEnabled)
            {
                if (bInstaSpinsEnabled == false)
                {
                    pSprite_FreeSpinTrans.QueueFade(fTimeOfEvent, 0.0f, 1.0f, 250.0f);
                    pSprite_DarkenedOverlay.QueueFade(fTimeOfEvent + 400.0f, 1.0f, 0.0f, 1.0f);
                    pSprite_TouchToStart.QueueFade(fTimeOfEvent + 400.0f, 1.0f, 0.0f, 1.0f);
                    pSprite_FreeSpinAwardedFont.QueueFade(fTimeOfEvent + 400.0f, 1.0f, 0.0f, 1.0f);
                    pSprite_FreeSpinTrans.QueueFade(fTimeOfEvent + 500.0f, 1.0f, 0.0f, 250.0f);
                    pSprite_Timer.QueueDummyAction(fTimeOfEvent + 400.0f, 1.0f);
                }

                bUserHasClicked = true;
            }

            // The bonus ends only after the click has been taken and the Timer's queued action has
            // finished.
            if (bUserHasClicked && pSprite_Timer.ActionsComplete())
            {
                CheckPayoutStatus();
            }
        }

        protected virtual void UpdateFSTransInB()
        {
            if (pSprite_Timer.ActionsComplete())
            {
                CheckPayoutStatus();
            }
        }

        protected virtual void UpdateFSTransOut()
        {
            if (pSprite_Timer.ActionsComplete())
            {
                // Once the Timer is done, the reel plate fades back to the base version and the
                // base set is switched back in before the bonus ends.
                FadeBackToBaseReelPlate(1.0f);
                CalibrateNormalSpins();
                CheckPayoutStatus();
            }
        }

        protected override float GetTransitionOutOfFreeSpinsFadeDuration()
        {
            return 100.0f;
        }

        protected virtual void UpdateRetrigger()
        {
            // Ends when the retrigger banner's fade-in and fade-out are complete.
            if (pSprite_Retrigger.ActionsComplete())
            {
                CheckPayoutStatus();
            }
        }

        public override void RenderBonusRound()
        {
            // Game layers are updated and rendered before the base bonus rendering, so the reels
            // stay visible under the bonus visuals.
            UpdateGameLayers();
            RenderGameLayers();

            base.RenderBonusRound();
        }

        private void ShowBonusGuaranteeAsset(float fTimeToStartShowing, float fDurationToShow)
        {
            if (bInstaSpinsEnabled == false)
            {
                // Both fades take zero time, so the banner appears at the start time and
                // disappears fDurationToShow later.
                pSprite_BonusGuarantee.QueueFade(fTimeToStartShowing, 0.0f, 1.0f, 0.0f);
                fTimeToStartShowing += fDurationToShow;
                pSprite_BonusGuarantee.QueueFade(fTimeToStartShowing, 1.0f, 0.0f, 0.0f);
            }
        }

        protected override void AddFreeSpinWinInfoToRelevantPaylineList(WinningLineInfo line)
        {
            // Raises a short free-spin win so the win plus the offset equals ten times the total
            // bet. For example, a total bet of 70, an offset of 0 and a win of 300 becomes 700.
            if (m_i64FreeSpinWinAmount + i64BonusGuaranteeOffset < 10 * GetTotalBetAmount(false))
            {
                m_i64FreeSpinWinAmount = 10 * GetTotalBetAmount(false) - i64BonusGuaranteeOffset;
            }

            line.creditsWon = m_i64FreeSpinWinAmount;
            line.text = GetFreeSpinsPaidText(line.creditsWon);
        }

        public override void CalibrateFreeSpins()
        {
            base.CalibrateFreeSpins();

            // Starts free-spin music, then hands the active, visible and broadcast flags from set
            // 0 to set 1 and randomizes set 1's reels.
            pSlotCelebrationManager.StartFreeSpinMusic();

            pListReelSets.At(0).SetIsActive(false);
            pListReelSets.At(0).SetIsVisible(false);
            pListReelSets.At(0).SetDoBroadcastLineInfo(false);

            pListReelSets.At(1).SetIsActive(true);
            pListReelSets.At(1).SetIsVisible(true);
            pListReelSets.At(1).SetDoBroadcastLineInfo(true);
            pListReelSets.At(1).RandomizeReels();

            bFSPostSpinEventEnabled = false;
        }

        public override void CalibrateNormalSpins()
        {
            base.CalibrateNormalSpins();

            // Marks the spin as final, so no further shift happens after leaving free spins. The
            // base set is then reactivated and marked as just having left free spins.
            bFinalCheckPayoutStatusToFinishSpin = true;

            pListReelSets.At(1).SetIsActive(false);
            pListReelSets.At(1).SetIsVisible(false);
            pListReelSets.At(1).SetDoBroadcastLineInfo(false);

            pListReelSets.At(0).SetIsActive(true);
            pListReelSets.At(0).SetIsVisible(true);
            pListReelSets.At(0).SetDoBroadcastLineInfo(true);
            (pListReelSets.At(0) as HydraSpeedSpinsReelSet).SetNeedToCycleMasterSetPaylines();
            GetAppropriateMasterReelSet().SetJustLeftFS(true);
        }

        public override long GetTotalWinAmount()
        {
            int iCurrentLine, iCurrentReelSet;

            long totalCredits = 0;

            // Sums the credits of the current winning lines on active reel sets only, so the
            // inactive set's lines are left out.
            for (iCurrentReelSet = 0; iCurrentReelSet < pListReelSets.Size(); iCurrentReelSet++)
            {
                if (pListReelSets[iCurrentReelSet].GetIsActive())
                {
                   
                    WinningLineInfo currentLine;
                    PhantomArrayList<WinningLineInfo> winningLines = pListReelSets[iCurrentReelSet].GetCurrentWinningLines();

                    for (iCurrentLine = 0; iCurrentLine < winningLines.Size(); iCurrentLine++)
                    {
                        currentLine = winningLines[iCurrentLine];
                        totalCredits += currentLine.creditsWon;
                    }
                }
            }


            return totalCredits;
        }

        public override long GetTotalBetAmount(bool includeFeatureBet)
        {
            // Always bet per line times 35, whatever includeFeatureBet is. For example, a bet per
            // line of 2 gives 70.
            return m_iBetPerLine * 35;
        }

        public override long GetMaxTotalBetAmount(bool includeFeatureBet)
        {
            return GetMaxBetPerLine() * 35;
        }

        public override void SetBetPerLine(long lNewBetPerLineAmount)
        {
            base.SetBetPerLine(lNewBetPerLineAmount);

            // The new bet is passed on to the mini sets of each reel set, and then to the jackpot
            // reel through the subclass hook.
            for (int iReelSet = 0; iReelSet < pListReelSets.Size(); iReelSet++)
            {
                (pListReelSets.At(iReelSet) as HydraSpeedSpinsReelSet).SetBetPerLineOnMiniSets(lNewBetPerLineAmount);
            }

            SetBetPerLineOnJackpotReel();
        }

        protected virtual void SetBetPerLineOnJackpotReel()
        {
            // No op on this class
        }

    }
}
