/*
 * Runs a five-reel slot game with eight reel sets: a main set plus three mini "super charged" sets
 * for the base game (0–3), and the same layout for free spins (4–7). Stacked full-wild reels on
 * the main set build per-slot multipliers and unlock mini sets. A spin symbol on the last main
 * reel then spins the unlocked mini sets in a chain, and a kill symbol wipes them for a
 * consolation amount. The redeem flow cashes the charged sets out early through a panel. All of
 * these stages run as numbered bonus rounds: AddPrePayBonusRoundsToQueue queues them, InitBonus
 * starts them and UpdateBonus polls them. The shared state is the wild flags, lock flags and
 * multiplier slots, which are cleared together when sets are killed or redeemed.
 */
namespace RENNOTIA.Foundation.Slot.Hydra.SuperCharged
{
    using System.Collections.Generic;

    using RENNOTIA.Foundation.Slot.Hydra.Blade;

    /// <summary>
    /// Derives from the shared reel slot game and overrides its init, render, bonus-queue and
    /// bet-handling hooks. Many virtual methods return neutral defaults (-1, 0, null, empty rects)
    /// that a subclass can replace. Reel sets are expected at indices 0–7 in pListReelSets, in the
    /// order InitReelSet adds them.
    /// </summary>
    public class HydraSuperChargedReels : HydraReelSlotGame
    {
        // Main Variables.
        protected HydraBladeAssetMap assetMap_Blade;
        /// <summary>
        /// Supplies the multiplier trigger samples and the activate, increase and spin-hit sounds
        /// used during the unlock, spin and kill bonuses; it is built in InitAssetBundles, so it is
        /// null before that runs.
        /// </summary>
        protected HydraSuperChargedReelsAssetMap pAssetMap_SuperChargedReels;

        /// <summary>
        /// Number of reels per set; used to size the reel loops, to find the last reel (iReelCount
        /// - 1 = 4) and to bound the wild-flag loops.
        /// </summary>
        protected int iReelCount = 5;
        /// <summary>
        /// Row count field; rows in this class are read through iRowCountVisible instead.
        /// </summary>
        protected int iRowCount = 4;
        /// <summary>
        /// Visible rows per reel, read as row indices 1 through 3; a reel counts as a full wild
        /// reel only when all three of these rows are wild.
        /// </summary>
        protected int iRowCountVisible = 3;

        /// <summary>
        /// Sub-state for the multi-frame bonuses: 1, 2 and 3 step the super charge spin, while 4, 6
        /// and 7 step the redeem panel; the button handlers move it to 7.
        /// </summary>
        protected int iSubGameState;

        // State Variables.
        protected bool bCountupFreeSpinsInstantly;
        /// <summary>
        /// Set when bonus symbols trigger again during free spins, which stops
        /// AddPostPayBonusRoundsToQueue from queuing the transition out on that spin; it is cleared
        /// in ResetSpinBasedVariables.
        /// </summary>
        protected bool bHasRetriggered;
        /// <summary>
        /// True when the player chose to redeem in the panel; UpdateRedeemButtonBonus reads it in
        /// sub-state 7 to decide between paying out and discarding.
        /// </summary>
        protected bool bHasPressedPanelRedeemCharge;
        /// <summary>
        /// Latches the dashboard redeem press so UpdateGame does not re-enable the button while the
        /// redeem bonus is pending; either panel button clears it.
        /// </summary>
        protected bool bHasPressedDashboardRedeemChargeButton;
        /// <summary>
        /// Becomes true once mini sets have been unlocked and false after a kill or a panel redeem;
        /// while true, the bet, max-bet and cash-out keys start the redeem bonus instead of their
        /// usual action.
        /// </summary>
        protected bool bRedeemChargeShouldBeActive;
        /// <summary>
        /// Holds the redeemed amount between sub-state 7 of the redeem bonus and bonus 86, which
        /// broadcasts it and then zeroes it.
        /// </summary>
        protected long lRedeemChargePayout;

        /// <summary>
        /// Never drawn, only updated; its queued dummy actions act as a timer that the Update*
        /// bonus methods poll through ActionsComplete before advancing.
        /// </summary>
        protected PhantomSprite pSprite_SuperChargedDummyTimer;
        /// <summary>
        /// A second sprite that is only updated and never drawn, so any actions queued on it run
        /// without showing anything.
        /// </summary>
        protected PhantomSprite pSprite_TransitionDummy;

        /// <summary>
        /// Overlay that plays on the spin symbol on reel 4 of the main set; its animation length
        /// decides when the multiplier overlay starts.
        /// </summary>
        protected PhantomSprite pSprite_SpinSymbolAnimation;
        /// <summary>
        /// Shows the spin multiplier animation over the spin symbol; it is rebuilt from a tile map
        /// only when the multiplier from the math model is above 1.
        /// </summary>
        protected PhantomSprite pSprite_SpinSymbolMultiplier;

        /// <summary>
        /// Spin-wide multiplier applied on top of each mini-set slot in the
        /// TopLeft/TopMiddle/TopRight payout getters; it is reset to 1 at the start of each spin.
        /// </summary>
        protected int iSpinMultiplier = 1;

        /// <summary>
        /// Kill symbol overlay; when all three mini sets are already locked it shows only tile 14
        /// instead of playing tiles 0 to 14.
        /// </summary>
        protected PhantomSprite pSprite_KillSymbolAnimation;
        /// <summary>
        /// Shows the consolation amount for the kill bonus just under the kill symbol, fading in
        /// after the kill animation's length.
        /// </summary>
        protected PhantomSprite pSprite_KillSymbolText;

        /// <summary>
        /// Background of the redeem panel, faded in by InitRedeemButtonBonus and faded out by
        /// either panel button.
        /// </summary>
        protected PhantomSprite pSprite_RedeemPanel;
        /// <summary>
        /// Shows the summed redeem value of the three mini sets in abbreviated money form.
        /// </summary>
        protected PhantomSprite pSprite_RedeemPanelText;

        /// <summary>
        /// Lock covers for the three mini sets, indexed 0–2 for sets 1/5, 2/6 and 3/7; they fade
        /// out on unlock and back in on kill or redeem.
        /// </summary>
        protected PhantomSprite[] pSprite_MiniSetsLockScreens = new PhantomSprite[3];
        /// <summary>
        /// Flash effects for wild reels 1, 2 and 3 (indices 0, 1, 2), played when the unlock bonus
        /// starts.
        /// </summary>
        protected PhantomSprite[] pSprite_ReelFlashes = new PhantomSprite[3];
        /// <summary>
        /// Kill effect per mini set (indices 0–2), played by KillReelSetAnimAtTarget and reset to
        /// tile 0 and hidden when the kill bonus ends.
        /// </summary>
        protected PhantomSprite[] pSprite_KillReelSetAnims = new PhantomSprite[3];
        /// <summary>
        /// Burst effects indexed through GetSetForThisMultiplier, so slots 1, 2 and 3 light indices
        /// 1, 2 and 3 and any other slot lights index 0; the array length is set outside this
        /// class's init methods.
        /// </summary>
        protected PhantomSprite[] pSprite_MultiplierBurst;

        /// <summary>
        /// Eight multiplier slots. SearchReelsForStackedWilds writes slot n for a full wild reel n.
        /// The payout getters, spin availability and win meters read slots 1–3 through
        /// GetSetForThisMultiplier, so free-spin sets 5–7 share slots 1–3.
        /// </summary>
        protected int[] iArray_SuperChargedMultipliers;
        /// <summary>
        /// One text sprite per multiplier slot showing values such as "3X"; they start empty and
        /// fully faded.
        /// </summary>
        protected PhantomSprite[] pSprite_SuperChargedMutliplierText;
        protected PhantomSprite[] pSprite_SuperChargedWinAmountText;
        protected CreditAccumulator[] pCreditAccumulatorSuperChargedSet;

        /// <summary>
        /// One flag per reel of the main set, true when all visible rows of that reel are wild; it
        /// is reset before every search and after a kill or redeem.
        /// </summary>
        protected bool[] bHasFullReelWildsLanded = new bool[5];
        /// <summary>
        /// Indexed by reel set ID 0–7; only 1–3 and 5–7 are written by the lock logic, and every
        /// entry starts locked.
        /// </summary>
        protected bool[] bIsMiniSetLocked = new bool[8];

        // Buttons Variables.
        protected HydraPhantomButton pHydraButton_RedeemChargeButton;
        /// <summary>
        /// Panel button that redeems the charged sets; handled by HandleRedeemChargesButtonEvent
        /// with control name "RedeemCharges".
        /// </summary>
        protected HydraPhantomButton pHydraButton_InPanelRedeemCharge;
        /// <summary>
        /// Panel button that closes the panel without redeeming; handled by
        /// HandleReturnToGameButtonEvent with control name "ReturnToGame".
        /// </summary>
        protected HydraPhantomButton pHydraButton_InPanelReturnToGame;

        // Sample Variables.
        protected PhantomSample pSample_KillSymbolSFX;
        /// <summary>
        /// Played with the spin-hit sound when the spin bonus has no multiplier; the play is
        /// skipped when this sample is null.
        /// </summary>
        protected PhantomSample pSample_SpinSymbolSFX;
        /// <summary>
        /// Played when the spin bonus has a multiplier above 1, provided it is not null.
        /// </summary>
        protected PhantomSample pSample_SpinSymbolWithMultiplierSFX;

        // Other Variables.
        protected PhantomPoint[] pPoints_MiddleBottomOfReelSets = new PhantomPoint[8];
        /// <summary>
        /// Rectangles indexed by position; InitCoords pads it with 31 empty entries, and
        /// InitCelebrations reads entries 15, 16, 17 and 22 to 25.
        /// </summary>
        protected PhantomArrayList<PhantomRect> pList_HydraBladeCoords = new PhantomArrayList<PhantomRect>() ;
        /// <summary>
        /// Trigger sounds indexed by spin multiplier minus 1, so only multipliers 1 to 5 have a
        /// sound; ActivateEnhancedSpinMultiplier reads it.
        /// </summary>
        protected PhantomSample[] pSample_MultiplierTrigSounds = new PhantomSample[5];

        /// <summary>
        /// Base delay passed to StopReel when chaining reel stops: 100 on mini sets, 100 + 200 on
        /// the main set, and 100 + 750 when the last main reel is slowed for a possible bonus.
        /// </summary>
        protected float fBaseReelStopTime = 100;

        /// <summary>
        /// Receives the delegate last chosen by GetHandlerFunctionForReelSet; each reel set keeps
        /// its own copy, so overwriting this field later does not affect reel sets already built.
        /// </summary>
        public HydraReelSet.DelegateHandleReelLandedEvent handler;
        /// <summary>
        /// Receives the payout multiplier delegate last chosen by
        /// GetMultiplierForPayoutFunctionForReelSet; as with handler, only the most recent choice
        /// stays here.
        /// </summary>
        public HydraReelSet.DelegateGetMultiplierForPayout multiplierForPayout;

        //------------------------------------------------------------------------------------------------//

        public HydraSuperChargedReels()
        {
        }

        //------------------------------------------------------------------------------------------------//

        protected override void Init()
        {
            base.Init();
        }

        //------------------------------------------------------------------------------------------------//

        public override void InitPreAssetVariables()
        {
            base.InitPreAssetVariables();
        }

        //------------------------------------------------------------------------------------------------//

        public override void InitPostAssetVariables()
        {
            base.InitPostAssetVariables();

            // Eight slots, one per reel set index; they start at zero, so no mini set counts as
            // available for spinning after init.
            iArray_SuperChargedMultipliers = new int[8];

            for (int i = 0; i < iArray_SuperChargedMultipliers.Length; i++)
            {
                iArray_SuperChargedMultipliers[i] = 0;
            }

            // Every wild flag and every lock flag starts in the same state the kill and redeem
            // paths restore: no wild reels and all mini sets locked.
            for (int iCurrReel = 0; iCurrReel < iReelCount; iCurrReel++)
            {
                bHasFullReelWildsLanded[iCurrReel] = false;
            }

            for (int iCurrSet = 0; iCurrSet < 8; iCurrSet++)
            {
                bIsMiniSetLocked[iCurrSet] = true;
            }
        }

        /// <summary>
        /// Both bundles are looked up by fixed key, so a missing bundle throws KeyNotFoundException
        /// here.
        /// </summary>
        public override void InitAssetBundles(Dictionary<string, PhantomAssetBundle> pLoadedBundles, int stageWidth, int stageHeight)
        {
            base.InitAssetBundles(pLoadedBundles, stageWidth, stageHeight);

            // The blade asset map supplies the reel-stop and bonus-landing sounds, celebration
            // assets and meter fonts used throughout this class.
            assetMap_Blade = new HydraBladeAssetMap(pLoadedBundles["HydraBlade.unity3d"], stageWidth, stageHeight);
            pAssetMap_SuperChargedReels = new HydraSuperChargedReelsAssetMap(pLoadedBundles["HydraSuperChargedReels.unity3d"], stageWidth, stageHeight);
        }

        /// <summary>
        /// Builds the single overlay sprites and one multiplier text sprite per slot. Each text
        /// sprite is placed at the centre of its multiplier rect, kept within that rect's width and
        /// faded to 0, so it stays hidden until IncrementMultiplierForReelSet fades it in.
        /// </summary>
        public override void InitPhantomSprites()
        {
            base.InitPhantomSprites();

            pSprite_SuperChargedDummyTimer = new PhantomSprite();
            pSprite_TransitionDummy = new PhantomSprite();
            pSprite_SpinSymbolAnimation = new PhantomSprite();
            pSprite_SpinSymbolMultiplier = new PhantomSprite();
            pSprite_KillSymbolAnimation = new PhantomSprite();
            pSprite_KillSymbolText = new PhantomSprite();
            pSprite_SuperChargedMutliplierText = new PhantomSprite[8];

            for (int i = 0; i < pSprite_SuperChargedMutliplierText.Length; i++)
            {
                pSprite_SuperChargedMutliplierText[i] = new PhantomSprite();
                pSprite_SuperChargedMutliplierText[i].CreateFromText(string.Empty, GetSuperChargedReelSetFont(i));
                pSprite_SuperChargedMutliplierText[i].SetMidPosition(GetSuperChargedMultiplierRect(i).Center());
                pSprite_SuperChargedMutliplierText[i].SetDrawWithinWidth(GetSuperChargedMultiplierRect(i).w);
                pSprite_SuperChargedMutliplierText[i].SetFadeLevel(0);
            }
        }

        /// <summary>
        /// Fills the five trigger sounds in order, so index k holds the sound for spin multiplier k
        /// + 1; this must run after InitAssetBundles has created the asset map.
        /// </summary>
        public override void InitPhantomSamples()
        {
            base.InitPhantomSamples();

            pSample_MultiplierTrigSounds[0] = pAssetMap_SuperChargedReels.pSample_Super_Charged_Reels_Multiplier_1;
            pSample_MultiplierTrigSounds[1] = pAssetMap_SuperChargedReels.pSample_Super_Charged_Reels_Multiplier_2;
            pSample_MultiplierTrigSounds[2] = pAssetMap_SuperChargedReels.pSample_Super_Charged_Reels_Multiplier_3;
            pSample_MultiplierTrigSounds[3] = pAssetMap_SuperChargedReels.pSample_Super_Charged_Reels_Multiplier_4;
            pSample_MultiplierTrigSounds[4] = pAssetMap_SuperChargedReels.pSample_Super_Charged_Reels_Multiplier_5;
        }

        /// <summary>
        /// Replaces the base paychart setup with a new paychart whose payglass draws within the
        /// reel plate rect.
        /// </summary>
        public override void InitPaycharts()
        {
            m_pPaychartObject = new HydraPaychart();
            m_pPaychartObject.SetPayglassDrawRect(GetReelPlateDrawRect());
        }

        //------------------------------------------------------------------------------------------------//

        protected virtual float GetWinningSymbolMaxScale()
        {
            // Peak scale for winning symbols; it is passed to the payline renderer built in
            // InitReelSet.
            return 1.1f;
        }
                                
        /// <summary>
        /// Passed to the renderer as a method group, so the renderer can read the frame scale
        /// whenever it needs it.
        /// </summary>
        protected float GetGlobalReelframeScale()
        {
            return 1.0f;
        }

        /// <summary>
        /// Sets 0 and 4 use this and GetBaseSymbolOutline for their renderers, while the mini sets
        /// use the Mini variants; all four return the same coloured box here.
        /// </summary>
        protected virtual PhantomTexture GetBaseSymbolShadow()
        {
            return this.assetMap_HydraBase.pTexture_coloredBox;
        }

        protected virtual PhantomTexture GetBaseSymbolOutline()
        {
            return this.assetMap_HydraBase.pTexture_coloredBox;
        }

        protected virtual PhantomTexture GetMiniSymbolShadow()
        {
            return this.assetMap_HydraBase.pTexture_coloredBox;
        }

        protected virtual PhantomTexture GetMiniSymbolOutline()
        {
            return this.assetMap_HydraBase.pTexture_coloredBox;
        }

        /// <summary>
        /// Called once per set ID 0–7, after the base version, to build that set's HydraReelSet
        /// with its own landing and payout delegates, five reels, a payline renderer and a starting
        /// active/visible state. reelProbs needs at least iReelCount entries, and the new set is
        /// appended to pListReelSets, so calls must come in ID order for later index lookups to
        /// match.
        /// </summary>
        protected override void InitReelSet(int iSetID, long betPerLine, HydraSymbol[] symbols, int[][] paylines,
            PhantomColor[] paylineColors, int[][] reelProbs)
        {
            base.InitReelSet(iSetID, betPerLine, symbols, paylines, paylineColors, reelProbs);

            HydraReelSet pReelSet;
            int i;

            pReelSet = new HydraReelSet(true);

            // Each set gets its own landing handler and payout multiplier delegate chosen by ID;
            // all landing handlers lead to HandleReelLandedEvent.
            pReelSet.AttachHandleReelLandedEventDelegate(this.GetHandlerFunctionForReelSet(iSetID));
            pReelSet.AttachGetMultiplierForPayoutDelegate(GetMultiplierForPayoutFunctionForReelSet(iSetID));
            pReelSet.SetReelSetID(iSetID);

            pReelSet.AttachPaylineShapes(paylines);
            pReelSet.AttachPaylineColors(paylineColors);
            pReelSet.SetBetPerLine(betPerLine);
            pReelSet.SetPaylinesBetCount(m_iPaylinesBetCount);

            // Mini sets (1–3, 5–7) spin at 0.0011 and the main sets at 0.0030; both use the same
            // bounce height from GetBounceHeightForMiniSymbol, with the third bounce value half
            // the first.
            for (i = 0; i < iReelCount; i++)
            {
                float fBounceHeight = 0.0f;
                float fSpeedTwo = 0.0011f;
                float fSpeedThree = 0.0030f;

                HydraSlotReel reel = new HydraSlotReel(i, symbols, reelProbs[i], this.iRowCountVisible, GetRectForReel(iSetID, i), true);

                if (IsThisSetASuperChargeSet(iSetID))
                {
                    fBounceHeight = GetBounceHeightForMiniSymbol();
                    reel.SetBounceHeight(fBounceHeight, fBounceHeight + 0.0f, fBounceHeight / 2.0f);
                    reel.SetStandardReelSpinSpeed(fSpeedTwo);
                }
                else
                {
                    fBounceHeight = GetBounceHeightForMiniSymbol();
                    reel.SetBounceHeight(fBounceHeight, fBounceHeight + 0.0f, fBounceHeight / 2.0f);
                    reel.SetStandardReelSpinSpeed(fSpeedThree);
                }

                pReelSet.Add(reel);
            }

            PhantomTexture pShadowTexture;
            PhantomTexture pOutlineTexture;
            PhantomTexture pBlinkTexture;

            // Base Game Symbols.
            if (iSetID == 0 || iSetID == 4)
            {
                // Main sets 0 and 4 take the base symbol textures and every other set takes the
                // mini ones; the shadow texture is also used as the blink texture.
                pShadowTexture = GetBaseSymbolShadow();
                pOutlineTexture = GetBaseSymbolOutline();
                pBlinkTexture = GetBaseSymbolShadow();
            }
            else
            {
                pShadowTexture = GetMiniSymbolShadow();
                pOutlineTexture = GetMiniSymbolOutline();
                pBlinkTexture = GetMiniSymbolShadow();
            }

            // The cycle rate is given as 40% of m_fPaylineCycleRate in the constructor and then
            // replaced by GetPaylineCycleInterval; the offset is 5 units on a 1024 by 576 basis.
            HydraSymbolScalingPaylineRenderer renderer = new HydraSymbolScalingPaylineRenderer(GetGlobalReelframeScale, null, GetWinningSymbolMaxScale(),
                    (m_fPaylineCycleRate * 0.4f), pPoints_MiddleBottomOfReelSets[iSetID], pShadowTexture, pOutlineTexture, pBlinkTexture,
                    new PhantomPoint(5.0f / 1024.0f, 5.0f / 576.0f));

            renderer.SetShouldAllClonedSymbolsAnimate(true);

            renderer.SetPaylineCycleRate(GetPaylineCycleInterval());

            pReelSet.AttachPaylineRenderer(renderer);

            // Free-spin sets start inactive and hidden. Of the base-game sets, only main set 0
            // spins and broadcasts line info, while mini sets 1–3 are shown but inactive until the
            // spin bonus activates them.
            if (iSetID == 4 || iSetID == 5 || iSetID == 6 || iSetID == 7)
            {
                pReelSet.SetIsActive(false);
                pReelSet.SetIsVisible(false);
                pReelSet.SetDoBroadcastLineInfo(false);
            }
            else if (iSetID == 0 || iSetID == 1 || iSetID == 2 || iSetID == 3)
            {
                if (iSetID == 0)
                {
                    pReelSet.SetIsActive(true);
                    pReelSet.SetDoBroadcastLineInfo(true);
                }
                else
                {
                    pReelSet.SetIsActive(false);
                    pReelSet.SetDoBroadcastLineInfo(false);
                }

                pReelSet.SetIsVisible(true);
            }

            pReelSet.Init();

            this.pListReelSets.Add(pReelSet);
        }

        //--------------------------------------------------//

        protected bool IsThisSetASuperChargeSet(int iSetID)
        {
            // Sets 1–3 and 5–7 are super charge sets; 0 and 4 are the main sets, and IDs outside
            // 0–7 are not super charge sets.
            bool bSetIs = false;

            if (iSetID == 5 || iSetID == 6 || iSetID == 7 || iSetID == 1 ||
                iSetID == 2 || iSetID == 3)
            {
                bSetIs = true;
            }

            return bSetIs;
        }
        
        /// <summary>
        /// Maps a set ID to its landing handler, stores it in handler and returns it; an ID outside
        /// 0–7 matches no case, so the previously stored delegate, or null, is returned.
        /// </summary>
        public virtual HydraReelSet.DelegateHandleReelLandedEvent GetHandlerFunctionForReelSet(int reelSetID)
        {
            switch (reelSetID)
            {
            case 0:
                this.handler = this.HandleReelLandedEventForMainSet;
                break;
            case 1:
                this.handler = this.HandleReelLandedEventForMainMiniLeft;
                break;
            case 2:
                this.handler = this.HandleReelLandedEventForMainMiniMiddle;
                break;
            case 3:
                this.handler = this.HandleReelLandedEventForMainMiniRight;
                break;
            case 4:
                this.handler = this.HandleReelLandedEventForFreeSet;
                break;
            case 5:
                this.handler = this.HandleReelLandedEventForFSMiniLeft;
                break;
            case 6:
                this.handler = this.HandleReelLandedEventForFSMiniMiddle;
                break;
            case 7:
                this.handler = this.HandleReelLandedEventForFSMiniRight;
                break;
            }

            return this.handler;
        }

        /// <summary>
        /// Main sets 0 and 4 use the base multiplier, while each mini set and its free-spin twin
        /// share a getter: 1/5 TopLeft, 2/6 TopMiddle, 3/7 TopRight. Unknown IDs return the last
        /// stored delegate.
        /// </summary>
        public virtual HydraReelSet.DelegateGetMultiplierForPayout GetMultiplierForPayoutFunctionForReelSet(int reelSetID)
        {
            switch (reelSetID)
            {
            case 0:
                this.multiplierForPayout = GetMultiplierForPayout;
                break;
            case 1:
                this.multiplierForPayout = GetMultiplierForPayoutTopLeft;
                break;
            case 2:
                this.multiplierForPayout = GetMultiplierForPayoutTopMiddle;
                break;
            case 3:
                this.multiplierForPayout = GetMultiplierForPayoutTopRight;
                break;
            case 4:
                this.multiplierForPayout = GetMultiplierForPayout;
                break;
            case 5:
                this.multiplierForPayout = GetMultiplierForPayoutTopLeft;
                break;
            case 6:
                this.multiplierForPayout = GetMultiplierForPayoutTopMiddle;
                break;
            case 7:
                this.multiplierForPayout = GetMultiplierForPayoutTopRight;
                break;
            }

            return this.multiplierForPayout;
        }

        //--------------------------------------------------//

        protected virtual void HandleReelLandedEventForMainSet(int iSetID, int iReelID)
        {
            // Every per-set handler forwards unchanged; being virtual, each one lets a subclass
            // react to landings on a single set.
            this.HandleReelLandedEvent(iSetID, iReelID);
        }

        protected virtual void HandleReelLandedEventForMainMiniLeft(int iSetID, int iReelID)
        {
            this.HandleReelLandedEvent(iSetID, iReelID);
        }

        protected virtual void HandleReelLandedEventForMainMiniMiddle(int iSetID, int iReelID)
        {
            this.HandleReelLandedEvent(iSetID, iReelID);
        }

        protected virtual void HandleReelLandedEventForMainMiniRight(int iSetID, int iReelID)
        {
            this.HandleReelLandedEvent(iSetID, iReelID);
        }

        protected virtual void HandleReelLandedEventForFreeSet(int iSetID, int iReelID)
        {
            this.HandleReelLandedEvent(iSetID, iReelID);
        }

        protected virtual void HandleReelLandedEventForFSMiniLeft(int iSetID, int iReelID)
        {
            this.HandleReelLandedEvent(iSetID, iReelID);
        }

        protected virtual void HandleReelLandedEventForFSMiniMiddle(int iSetID, int iReelID)
        {
            this.HandleReelLandedEvent(iSetID, iReelID);
        }

        protected virtual void HandleReelLandedEventForFSMiniRight(int iSetID, int iReelID)
        {
            this.HandleReelLandedEvent(iSetID, iReelID);
        }

        /// <summary>
        /// Chains reel stops within a set and across mini sets, and plays landing sounds for every
        /// reel on every set. On a main set, landing reel i schedules reel i+1. On a mini set,
        /// landing the last reel starts stopping the next mini set that has a multiplier. The base
        /// handler runs first.
        /// </summary>
        public override void HandleReelLandedEvent(int iSetID, int iReelID)
        {
            base.HandleReelLandedEvent(iSetID, iReelID);

            // Main set: landing reel 3 schedules the last reel (4). If reel 0 shows a bonus
            // symbol, reel 4 slows over 750 and stops at 100 + 750 = 850; otherwise it stops at
            // 100 + 200 = 300, the same delay every other reel uses.
            if (!IsThisSetASuperChargeSet(iSetID))
            {
                if (iReelID < this.iReelCount - 1)
                {
                    if (iReelID + 1 == this.iReelCount - 1)
                    {
                        if (ReelContainsBonusSymbol(iSetID, 0))
                        {
                            this.pListReelSets.At(iSetID).GetReel(iReelID + 1).StartSlowDown(750);
                            this.pListReelSets.At(iSetID).StopReel(iReelID + 1, this.fBaseReelStopTime + 750);
                        }
                        else
                        {
                            this.pListReelSets.At(iSetID).StopReel(iReelID + 1, this.fBaseReelStopTime + 200);
                        }
                    }
                    else
                    {
                        this.pListReelSets.At(iSetID).StopReel(iReelID + 1, this.fBaseReelStopTime + 200);
                    }
                }
            }
            else
            {
                // Mini set: the next reel stops after 100. When reel 4 lands, the chain moves to
                // set +1, or to set +2 if set +1 has no multiplier; from set 3 the next ID, 4, is
                // a main set and from set 7 it is 8, so the chain ends there.
                if (iReelID < this.iReelCount - 1)
                {
                    this.pListReelSets.At(iSetID).StopReel(iReelID + 1, this.fBaseReelStopTime);
                }
                else
                {
                    // Spin the next set.
                    if ((iSetID + 1) < 8)
                    {
                        if (IsThisSetASuperChargeSet(iSetID + 1))
                        {
                            // Example with slots 1=2, 2=0, 3=1: set 1's last reel lands, set 2 has
                            // no multiplier, so set 3's first reel stops after 600. If both
                            // following sets have none, nothing more is stopped.
                            if (IsSuperChargedSetAvailableForSpinning(GetSetForThisMultiplier(iSetID + 1)))
                            {
                                this.pListReelSets.At((iSetID + 1)).StopReel(0, this.fBaseReelStopTime + 500);
                            }
                            else if (IsThisSetASuperChargeSet(iSetID + 2) && IsSuperChargedSetAvailableForSpinning(GetSetForThisMultiplier(iSetID + 2)))
                            {
                                this.pListReelSets.At((iSetID + 2)).StopReel(0, this.fBaseReelStopTime + 500);
                            }
                        }
                        else
                        {
                            // Do Nothing.
                        }
                    }
                }
            }

            // Runs for every landed reel on every set, after the stop scheduling.
            PlayBonusSymbolLandingSound(iSetID, iReelID);
            PlayReelStop();
        }

        protected virtual void PlayReelStop()
        {
            this.assetMap_Blade.pSample_ReelStop.Play();
        }

        protected virtual HydraPaylineRenderer GetPaylineRenderer()
        {
            return new HydraPaylineRenderer(this.assetMap_HydraBase.paylineDrawable, this.assetMap_HydraBase.payboxDrawable);
        }

        /// <summary>
        /// Default reel rect covering the whole unit square; because it is virtual, a subclass can
        /// place each reel per set.
        /// </summary>
        protected virtual PhantomRect GetRectForReel(int iSetID, int iReelID)
        {
            return new PhantomRect(0.0f, 0.0f, 1.0f, 1.0f);
        }

        //--------------------------------------------------//

        protected override void InitCoords()
        {
            // Just creating default space.
            for (int i = 0; i < 31; i++)
            {
                // Pads the list with 31 empty rects before the base init, so indices 0 to 30 exist
                // when InitCelebrations reads entries such as 15, 17 and 25.
                this.pList_HydraBladeCoords.Add(new PhantomRect(0, 0, 0, 0));
            }

            base.InitCoords();
        }

        //--------------------------------------------------//

        public override void InitCelebrations()
        {
            // Replaces the base celebration manager with HydraSuperChargedReelsCelebrations. Every
            // cast below depends on that type. bCountupFreeSpinsInstantly is read here, so it must
            // be set before this call.
            base.InitCelebrations();
            this.pSlotCelebrationManager = new HydraSuperChargedReelsCelebrations(ShowAsCash, bCountupFreeSpinsInstantly);

            // Attach sounds and particles.
            ((HydraSuperChargedReelsCelebrations)this.pSlotCelebrationManager).SetBangups(this.assetMap_Blade.pSamples_BladeBangUps);
            ((HydraSuperChargedReelsCelebrations)this.pSlotCelebrationManager).SetStingers(this.assetMap_Blade.pSamples_BladeStingers);
            // Coin spray and jewel particle systems are added with the second arguments 3 and 4.
            this.pSlotCelebrationManager.AddMainParticleSystem(this.assetMap_Blade.pParticle_CoinSpray, 3);
            this.pSlotCelebrationManager.AddMainParticleSystem(this.assetMap_Blade.pParticle_Jewels, 4);

            // Add the lights, and add fading sprite if we should.
            ((HydraSuperChargedReelsCelebrations)this.pSlotCelebrationManager).SetUsingWinMeter(HydraReelSlotGame.CONFIG_UsingInGameDashboard);
            ((HydraSuperChargedReelsCelebrations)this.pSlotCelebrationManager).InitBigWinBeams(this.assetMap_Blade.pTexture_LightBeams, new PhantomPoint(473.0f / 1280.0f, 268.0f / 576.0f));
            ((HydraSuperChargedReelsCelebrations)this.pSlotCelebrationManager).InitBigWinFaderSprite(this.assetMap_HydraBase.pTexture_coloredBox);

            // The win meter fonts are only set when the in-game dashboard is in use; both fonts
            // and both rects are the same entry.
            if (HydraReelSlotGame.CONFIG_UsingInGameDashboard)
            {
                this.pSlotCelebrationManager.InitWinFonts(this.assetMap_Blade.pFont_Meter, this.assetMap_Blade.pFont_Meter,
                    this.pList_HydraBladeCoords[15], this.pList_HydraBladeCoords[15]);
            }

            ((HydraSuperChargedReelsCelebrations)this.pSlotCelebrationManager).SetBigWinFont(this.assetMap_Blade.pFont_BigWinFont, this.pList_HydraBladeCoords[17]);
            ((HydraSuperChargedReelsCelebrations)this.pSlotCelebrationManager).SetWinMeterFlashPositions(this.pList_HydraBladeCoords[22], this.pList_HydraBladeCoords[23]);
            ((HydraSuperChargedReelsCelebrations)this.pSlotCelebrationManager).SetWinMeterGlowPositions(this.pList_HydraBladeCoords[24], this.pList_HydraBladeCoords[25]);
            ((HydraSuperChargedReelsCelebrations)this.pSlotCelebrationManager).InitBigWinMeterGlowAndFlash(this.assetMap_Blade.pTexture_WinMeterGlow, this.assetMap_Blade.pTexture_WinMeterFlash);
            ((HydraSuperChargedReelsCelebrations)this.pSlotCelebrationManager).AddBigWinMeterBackgroundTextureAndCountupRect(this.assetMap_Blade.pTexture_BigWinMeter, this.pList_HydraBladeCoords[16], this.pList_HydraBladeCoords[17]);

            // Three mini-set win meters, where meter i uses the font and win rect of set i + 1.
            // GetTotalWinAmount fills them through the same 0–2 index.
            for (int i = 0; i < 3; i++)
            {
                (this.pSlotCelebrationManager as HydraSuperChargedReelsCelebrations).SetMiniSetWinFont(
                    GetSuperChargedReelSetFont(i + 1), GetSuperChargedWinAmountRect(i + 1), i);
            }
        }

        //--------------------------------------------------//

        public override void Draw()
        {
            // SHOWING_REELS draws the full reel screen with win meters after the paylines,
            // SHOWING_PAYCHARTS draws the paycharts inside the optional help subregion, and
            // SHOWING_BONUS goes through RenderReelStuff.
            switch (this.m_eRenderState)
            {
            case RenderStates.SHOWING_REELS:
                this.RenderReelPlateLayer();
                this.RenderGameLogoAndInfoBanners();
                this.RenderPreSymbolLayer();
                this.RenderSymbolsLayer();
                this.RenderSymbolOverlayLayer();

                this.RenderPaylineLayer();
                this.RenderPaylineOverlayLayer();

                this.RenderCelebrationWinMeters();
                this.RenderCreditAndBetInformation();
                this.RenderDashboardInformationText();
                this.RenderGameOverlay();

                this.RenderCelebrations();
                break;

            case RenderStates.SHOWING_PAYCHARTS:
                // The current region is saved first so it can be restored after drawing into the
                // help subregion.
                PhantomRect drawRect = DrawUtils.GetUnscaledDrawRegionRect();

                if (HydraReelSlotGame.CONFIG_UseHelpScreenSubregion)
                {
                    DrawUtils.SetDrawRegion(HydraReelSlotGame.CONFIG_HelpScreenSubregion);
                }

                this.RenderPaycharts();

                if (HydraReelSlotGame.CONFIG_UseHelpScreenSubregion)
                {
                    DrawUtils.SetDrawRegion(drawRect);
                }

                break;

            case RenderStates.SHOWING_BONUS:
                this.RenderBonusRound();
                break;
            }

            // The cheat window is drawn in its own subregion after every state and hidden while
            // the change-bet warning is up; the draw region is restored afterwards.
            if (!this.IsChangeBetWarningInterfaceVisible())
            {
                PhantomRect drawBack = DrawUtils.GetUnscaledDrawRegionRect();
                DrawUtils.SetDrawRegion(this.pRect_CheatSubregion);
                this.RenderCheatWindow();
                DrawUtils.SetDrawRegion(drawBack);
            }
        }
        
        /// <summary>
        /// Bonus rounds reuse the reel screen instead of a separate scene, so queued bonuses play
        /// over the reels.
        /// </summary>
        public override void RenderBonusRound()
        {
            this.RenderReelStuff();
        }

        //--------------------------------------------------//

        protected virtual void RenderReelStuff()
        {
            // Same layers as the SHOWING_REELS case in Draw, except that win meters come right
            // after the reel plate, so the logo, symbols and paylines draw on top of them.
            this.RenderReelPlateLayer();
            this.RenderCelebrationWinMeters();
            this.RenderGameLogoAndInfoBanners();
            this.RenderPreSymbolLayer();
            this.RenderSymbolsLayer();
            this.RenderSymbolOverlayLayer();

            this.RenderPaylineLayer();
            this.RenderPaylineOverlayLayer();

            this.RenderCreditAndBetInformation();
            this.RenderDashboardInformationText();
            this.RenderGameOverlay();

            this.RenderCelebrations();
        }

        /// <summary>
        /// Multiplier bursts are drawn before the base pre-symbol layer and the mini-set meters and
        /// multiplier texts after it, all before the symbols layer. Every sprite is updated in the
        /// same call that draws it, so nothing animates unless this layer is drawn.
        /// </summary>
        public override void RenderPreSymbolLayer()
        {
            for (int i = 0; i < pSprite_MultiplierBurst.Length; i++)
            {
                pSprite_MultiplierBurst[i].Update();
                pSprite_MultiplierBurst[i].Draw();
            }

            base.RenderPreSymbolLayer();

            if (pSlotCelebrationManager != null)
                (pSlotCelebrationManager as HydraSuperChargedReelsCelebrations).DrawMiniSetWinAmounts();

            for (int i = 0; i < pSprite_SuperChargedMutliplierText.Length; i++)
            {
                this.pSprite_SuperChargedMutliplierText[i].Update();
                this.pSprite_SuperChargedMutliplierText[i].Draw();
            }
        }

        /// <summary>
        /// The dashboard redeem button is drawn with the win meters, so it follows the same draw
        /// position as the meters in both render orders.
        /// </summary>
        protected override void RenderCelebrationWinMeters()
        {
            base.RenderCelebrationWinMeters();

            pHydraButton_RedeemChargeButton.Update();
            pHydraButton_RedeemChargeButton.Draw(null);
        }

        /// <summary>
        /// The two timer sprites are updated but not drawn, so their queued dummy actions keep
        /// running on every frame this overlay renders. The lock screens, reel flashes and kill
        /// effects come next. The redeem panel, its two buttons and its text go last so they sit on
        /// top.
        /// </summary>
        public override void RenderGameOverlay()
        {
            base.RenderGameOverlay();

            this.pSprite_SuperChargedDummyTimer.Update();
            this.pSprite_TransitionDummy.Update();

            for (int i = 0; i < pSprite_MiniSetsLockScreens.Length; i++)
            {
                this.pSprite_MiniSetsLockScreens[i].Update();
                this.pSprite_MiniSetsLockScreens[i].Draw();
            }

            for (int i = 0; i < this.pSprite_ReelFlashes.Length; i++)
            {
                this.pSprite_ReelFlashes[i].Update();
                this.pSprite_ReelFlashes[i].Draw();
            }

            for (int i = 0; i < this.pSprite_KillReelSetAnims.Length; i++)
            {
                this.pSprite_KillReelSetAnims[i].Update();
                this.pSprite_KillReelSetAnims[i].Draw();
            }

            pSprite_RedeemPanel.Update();
            pSprite_RedeemPanel.Draw();

            pHydraButton_InPanelRedeemCharge.Update();
            pHydraButton_InPanelRedeemCharge.Draw(null);

            pHydraButton_InPanelReturnToGame.Update();
            pHydraButton_InPanelReturnToGame.Draw(null);

            pSprite_RedeemPanelText.Update();
            pSprite_RedeemPanelText.Draw();
        }

        /// <summary>
        /// Replaces the base symbol overlay layer with the spin and kill overlays and their texts,
        /// and does not call the base version.
        /// </summary>
        public override void RenderSymbolOverlayLayer()
        {
            this.pSprite_SpinSymbolAnimation.Update();
            this.pSprite_SpinSymbolAnimation.Draw();

            this.pSprite_SpinSymbolMultiplier.Update();
            this.pSprite_SpinSymbolMultiplier.Draw();

            this.pSprite_KillSymbolAnimation.Update();
            this.pSprite_KillSymbolAnimation.Draw();

            this.pSprite_KillSymbolText.Update();
            this.pSprite_KillSymbolText.Draw();
        }

        //--------------------------------------------------//

        public override void CalibrateFreeSpins()
        {
            // Hides and stops base sets 0–3 and randomizes the free-spin sets, activating main set
            // 4. Mini sets 5–7 are shown but stay inactive, because the spin bonus activates them.
            base.CalibrateFreeSpins();

            SetFreeSpinWinOffset();

            this.pListReelSets[0].SetIsActive(false);
            this.pListReelSets[0].SetIsVisible(false);
            this.pListReelSets[0].SetDoBroadcastLineInfo(false);

            this.pListReelSets[1].SetIsActive(false);
            this.pListReelSets[1].SetIsVisible(false);
            this.pListReelSets[1].SetDoBroadcastLineInfo(false);

            this.pListReelSets[2].SetIsActive(false);
            this.pListReelSets[2].SetIsVisible(false);
            this.pListReelSets[2].SetDoBroadcastLineInfo(false);

            this.pListReelSets[3].SetIsActive(false);
            this.pListReelSets[3].SetIsVisible(false);
            this.pListReelSets[3].SetDoBroadcastLineInfo(false);

            this.pListReelSets[4].RandomizeReels();
            this.pListReelSets[4].SetIsActive(true);
            this.pListReelSets[4].SetIsVisible(true);
            this.pListReelSets[4].SetDoBroadcastLineInfo(true);

            this.pListReelSets[5].RandomizeReels();
            this.pListReelSets[5].SetIsActive(false);
            this.pListReelSets[5].SetIsVisible(true);
            this.pListReelSets[5].SetDoBroadcastLineInfo(false);

            this.pListReelSets[6].RandomizeReels();
            this.pListReelSets[6].SetIsActive(false);
            this.pListReelSets[6].SetIsVisible(true);
            this.pListReelSets[6].SetDoBroadcastLineInfo(false);

            this.pListReelSets[7].RandomizeReels();
            this.pListReelSets[7].SetIsActive(false);
            this.pListReelSets[7].SetIsVisible(true);
            this.pListReelSets[7].SetDoBroadcastLineInfo(false);
        }

        /// <summary>
        /// Reverses CalibrateFreeSpins: set 0 is active again, 1–3 are shown but inactive, and sets
        /// 4–7 end their payline cycle and are hidden.
        /// </summary>
        public override void CalibrateNormalSpins()
        {
            base.CalibrateNormalSpins();

            this.pListReelSets[0].SetIsActive(true);
            this.pListReelSets[0].SetIsVisible(true);
            this.pListReelSets[0].SetDoBroadcastLineInfo(true);

            this.pListReelSets[1].SetIsActive(false);
            this.pListReelSets[1].SetIsVisible(true);
            this.pListReelSets[1].SetDoBroadcastLineInfo(false);

            this.pListReelSets[2].SetIsActive(false);
            this.pListReelSets[2].SetIsVisible(true);
            this.pListReelSets[2].SetDoBroadcastLineInfo(false);

            this.pListReelSets[3].SetIsActive(false);
            this.pListReelSets[3].SetIsVisible(true);
            this.pListReelSets[3].SetDoBroadcastLineInfo(false);

            this.pListReelSets[4].EndPaylineCycle(true);
            this.pListReelSets[4].SetIsActive(false);
            this.pListReelSets[4].SetIsVisible(false);
            this.pListReelSets[4].SetDoBroadcastLineInfo(false);

            this.pListReelSets[5].EndPaylineCycle(true);
            this.pListReelSets[5].SetIsActive(false);
            this.pListReelSets[5].SetIsVisible(false);
            this.pListReelSets[5].SetDoBroadcastLineInfo(false);

            this.pListReelSets[6].EndPaylineCycle(true);
            this.pListReelSets[6].SetIsActive(false);
            this.pListReelSets[6].SetIsVisible(false);
            this.pListReelSets[6].SetDoBroadcastLineInfo(false);

            this.pListReelSets[7].EndPaylineCycle(true);
            this.pListReelSets[7].SetIsActive(false);
            this.pListReelSets[7].SetIsVisible(false);
            this.pListReelSets[7].SetDoBroadcastLineInfo(false);
        }

        //--------------------------------------------------//

        protected bool HasAFullReelOfWildsLanded()
        {
            // True if any of the five wild flags is set; the scan does not stop early.
            int iCurrReel;
            bool bHasWilds = false;

            for (iCurrReel = 0; iCurrReel < 5; iCurrReel++)
            {
                if (this.bHasFullReelWildsLanded[iCurrReel])
                {
                    bHasWilds = true;
                }
            }

            return bHasWilds;
        }

        /// <summary>
        /// Checks the mini sets of the current mode, 1–3 in the base game and 5–7 in free spins;
        /// all three must be locked for true.
        /// </summary>
        protected bool AreAllThreeMiniReelSetsLocked()
        {
            bool bLocked = false;

            if (!IsDoingFreeSpins)
            {
                if (this.bIsMiniSetLocked[1] && this.bIsMiniSetLocked[2] && this.bIsMiniSetLocked[3])
                {
                    bLocked = true;
                }
            }
            else
            {
                if (this.bIsMiniSetLocked[5] && this.bIsMiniSetLocked[6] && this.bIsMiniSetLocked[7])
                {
                    bLocked = true;
                }
            }

            return bLocked;
        }

        /// <summary>
        /// Main set index for the current mode: 4 during free spins, 0 otherwise.
        /// </summary>
        protected int GetMainReelSetEnum(bool bDoingFS)
        {
            if (bDoingFS)
            {
                return 4;
            }
            else
            {
                return 0;
            }
        }

        #region Bonus Functions

        /// <summary>
        /// Queues the bonuses for one spin, in this order: unlock (98), super charge spin (96),
        /// kill (97), then free spins (93 and 92) or a retrigger (95). A spin with both a spin
        /// symbol and a kill symbol on reel 4 can therefore queue both spin and kill.
        /// </summary>
        protected override void AddPrePayBonusRoundsToQueue(PhantomArrayList<BonusInformation> theQueue)
        {
            // Super Charged Reels Unlocks!
            if (HasAFullReelOfWildsLanded() && GetNumberOfSymbolsOnReel(GetMainReelSetEnum(IsDoingFreeSpins), 4,
                GetKillMultiplierSymbol()) == 0)
            {
                // Unlocking needs a full wild reel and no kill symbol on reel 4 of the main set;
                // the lock flags are recomputed before the "all locked" test reads them.
                ShouldTheMiniSetsBeLocked();

                if (!AreAllThreeMiniReelSetsLocked())
                {
                    // We should add the Lock Screens removal bonus if we should.
                    AddUnlockMinisBonusToQueue(theQueue);
                }
            }
            
            // SUPER CHARGED REELS!
            if (ShouldWeSpinOrKillSuperChargeReels(true))
            {
                // The spin bonus only queues when a spin symbol is on reel 4 and at least one of
                // multiplier slots 1–3 is above zero.
                if (IsSuperChargedSetAvailableForSpinning(1) || IsSuperChargedSetAvailableForSpinning(2) ||
                    IsSuperChargedSetAvailableForSpinning(3))
                {
                    AddSuperChargeSpinBonusToQueue(theQueue);
                }
            }

            // KILL THEM!.
            if (ShouldWeSpinOrKillSuperChargeReels(false))
            {
                // A kill symbol on reel 4 queues the kill bonus even when no mini set has a
                // multiplier.
                AddKillMiniSetsBonusToQueue(theQueue);
            }

            // FREE SPINS!
            if (HasTheFreeSpinConditionsBeenMet())
            {
                // During free spins a new trigger sets bHasRetriggered, which stops
                // AddPostPayBonusRoundsToQueue from queuing the transition out on the same spin.
                if (!IsDoingFreeSpins)
                {
                    AddTransInBonusToQueue(theQueue);
                    AddFreeSpinsBonusToQueue(theQueue);
                }
                else
                {
                    this.bHasRetriggered = true;
                    AddRetriggerBonusToQueue(theQueue);
                }
            }
        }

        protected override void AddPostPayBonusRoundsToQueue(PhantomArrayList<BonusInformation> theQueue)
        {
            // The transition out only queues on the last free spin (zero left) and only when that
            // spin did not retrigger.
            if (IsDoingFreeSpins && m_iNumberOfFreeSpins == 0 && !this.bHasRetriggered)
            {
                AddTransOutBonusToQueue(theQueue);
            }
        }
        
        //--------------------------------------------------//

        protected virtual void AddTransInBonusToQueue(PhantomArrayList<BonusInformation> theQueue)
        {
            // Transition-in bonus (93); it hides no HUD items and shows no payline, but its line
            // still collects the bonus symbols of set 0 through SetWinningLinesForBonus.
            BonusInformation pBonusInfo = new BonusInformation();

            pBonusInfo.bHideHUDItems = false;
            pBonusInfo.bNeedsToShowPaylineInfo = false;
            pBonusInfo.bNeedToShowTriggeredText = true;
            pBonusInfo.eTaskType = BonusRoundTasks.BONUS;
            pBonusInfo.iUniqueID = 93;
            pBonusInfo.fTimeToShowTriggered = GetTimeToShowTriggeredForBonus(pBonusInfo.iUniqueID);
            pBonusInfo.fTimeToTransitionOutOf = GetTimeToTransitionOutOfForBonus(pBonusInfo.iUniqueID);
            pBonusInfo.m_bUsePayoutTaskQueue = false;
            pBonusInfo.line.winningLineType = WinningLineTypes.SPECIFIC_SYMBOLS;

            SetWinningLinesForBonus(pBonusInfo, 0);
            
            AddBonusToQueue(pBonusInfo, theQueue);
        }

        protected virtual void AddTransOutBonusToQueue(PhantomArrayList<BonusInformation> theQueue)
        {
            // Transition-out bonus (94), built the same way as 93 with the bonus-symbol line read
            // from set 0.
            BonusInformation pBonusInfo = new BonusInformation();

            pBonusInfo.bHideHUDItems = false;
            pBonusInfo.bNeedsToShowPaylineInfo = false;
            pBonusInfo.bNeedToShowTriggeredText = true;
            pBonusInfo.eTaskType = BonusRoundTasks.BONUS;
            pBonusInfo.iUniqueID = 94;
            pBonusInfo.fTimeToShowTriggered = GetTimeToShowTriggeredForBonus(pBonusInfo.iUniqueID);
            pBonusInfo.fTimeToTransitionOutOf = GetTimeToTransitionOutOfForBonus(pBonusInfo.iUniqueID);
            pBonusInfo.m_bUsePayoutTaskQueue = false;
            pBonusInfo.line.winningLineType = WinningLineTypes.SPECIFIC_SYMBOLS;

            SetWinningLinesForBonus(pBonusInfo, 0);

            AddBonusToQueue(pBonusInfo, theQueue);
        }

        protected virtual void AddFreeSpinsBonusToQueue(PhantomArrayList<BonusInformation> theQueue)
        {
            // The free spins bonus (92) uses the payout task queue and shows paylines, so
            // SetWinningLinesForBonus also adds its bonus-symbol line to set 0; the spin count
            // comes from GetNumberOfFreeSpinsAwarded.
            BonusInformation pBonusInfo = new BonusInformation();

            pBonusInfo.bHideHUDItems = false;
            pBonusInfo.bNeedsToShowPaylineInfo = true;
            pBonusInfo.bNeedToShowTriggeredText = true;
            pBonusInfo.eTaskType = BonusRoundTasks.FREE_SPINS;
            pBonusInfo.iUniqueID = 92;
            pBonusInfo.fTimeToShowTriggered = GetTimeToShowTriggeredForBonus(pBonusInfo.iUniqueID);
            pBonusInfo.fTimeToTransitionOutOf = GetTimeToTransitionOutOfForBonus(pBonusInfo.iUniqueID);
            pBonusInfo.m_bUsePayoutTaskQueue = true;
            pBonusInfo.iFreeSpinCount = GetNumberOfFreeSpinsAwarded();
            pBonusInfo.line.winningLineType = WinningLineTypes.SPECIFIC_SYMBOLS;

            SetWinningLinesForBonus(pBonusInfo, 0);

            AddBonusToQueue(pBonusInfo, theQueue);
        }

        protected virtual void AddRetriggerBonusToQueue(PhantomArrayList<BonusInformation> theQueue)
        {
            // Retrigger bonus (95); it does not call SetWinningLinesForBonus, so its line keeps
            // the specific-symbols type and nothing else.
            BonusInformation pBonusInfo = new BonusInformation();

            pBonusInfo.bHideHUDItems = false;
            pBonusInfo.bNeedsToShowPaylineInfo = false;
            pBonusInfo.bNeedToShowTriggeredText = true;
            pBonusInfo.eTaskType = BonusRoundTasks.BONUS;
            pBonusInfo.iUniqueID = 95;
            pBonusInfo.fTimeToShowTriggered = GetTimeToShowTriggeredForBonus(pBonusInfo.iUniqueID);
            pBonusInfo.fTimeToTransitionOutOf = GetTimeToTransitionOutOfForBonus(pBonusInfo.iUniqueID);
            pBonusInfo.m_bUsePayoutTaskQueue = false;
            pBonusInfo.line.winningLineType = WinningLineTypes.SPECIFIC_SYMBOLS;

            AddBonusToQueue(pBonusInfo, theQueue);
        }

        protected virtual void AddSuperChargeSpinBonusToQueue(PhantomArrayList<BonusInformation> theQueue)
        {
            // Super charge spin bonus (96), driven by InitSuperChargeSpinBonus and the three
            // sub-states in UpdateSuperChargeSpinBonus.
            BonusInformation pBonusInfo = new BonusInformation();

            pBonusInfo.bHideHUDItems = false;
            pBonusInfo.bNeedsToShowPaylineInfo = true;
            pBonusInfo.bNeedToShowTriggeredText = true;
            pBonusInfo.eTaskType = BonusRoundTasks.BONUS;
            pBonusInfo.iUniqueID = 96;
            pBonusInfo.fTimeToShowTriggered = GetTimeToShowTriggeredForBonus(pBonusInfo.iUniqueID);
            pBonusInfo.fTimeToTransitionOutOf = GetTimeToTransitionOutOfForBonus(pBonusInfo.iUniqueID);
            pBonusInfo.m_bUsePayoutTaskQueue = true;
            pBonusInfo.line.winningLineType = WinningLineTypes.SPECIFIC_SYMBOLS;

            AddBonusToQueue(pBonusInfo, theQueue);
        }

        protected virtual void AddKillMiniSetsBonusToQueue(PhantomArrayList<BonusInformation> theQueue)
        {
            // Kill bonus (97); its triggered time is fixed at 10.0 rather than read from
            // GetTimeToShowTriggeredForBonus, which returns the same value.
            BonusInformation pBonusInfo = new BonusInformation();

            pBonusInfo.bHideHUDItems = false;
            pBonusInfo.bNeedsToShowPaylineInfo = true;
            pBonusInfo.bNeedToShowTriggeredText = true;
            pBonusInfo.eTaskType = BonusRoundTasks.BONUS;
            pBonusInfo.iUniqueID = 97;
            pBonusInfo.fTimeToShowTriggered = 10.0f;
            pBonusInfo.fTimeToTransitionOutOf = GetTimeToTransitionOutOfForBonus(pBonusInfo.iUniqueID);
            pBonusInfo.m_bUsePayoutTaskQueue = true;
            pBonusInfo.line.winningLineType = WinningLineTypes.SPECIFIC_SYMBOLS;

            AddBonusToQueue(pBonusInfo, theQueue);
        }

        protected virtual void AddUnlockMinisBonusToQueue(PhantomArrayList<BonusInformation> theQueue)
        {
            // Unlock bonus (98); it starts the reel flashes and then fades out the lock screens of
            // the unlocked sets.
            BonusInformation pBonusInfo = new BonusInformation();

            pBonusInfo.bHideHUDItems = false;
            pBonusInfo.bNeedsToShowPaylineInfo = true;
            pBonusInfo.bNeedToShowTriggeredText = true;
            pBonusInfo.eTaskType = BonusRoundTasks.BONUS;
            pBonusInfo.iUniqueID = 98;
            pBonusInfo.fTimeToShowTriggered = GetTimeToShowTriggeredForBonus(pBonusInfo.iUniqueID);
            pBonusInfo.fTimeToTransitionOutOf = GetTimeToTransitionOutOfForBonus(pBonusInfo.iUniqueID);
            pBonusInfo.m_bUsePayoutTaskQueue = true;
            pBonusInfo.line.winningLineType = WinningLineTypes.SPECIFIC_SYMBOLS;

            AddBonusToQueue(pBonusInfo, theQueue);
        }

        /// <summary>
        /// Builds a line from every visible kill symbol in the given set, reading rows 1 to the
        /// visible row count. When more than one kill symbol is visible, the last one found becomes
        /// the line's winning symbol. The line is attached to the set only if the bonus shows
        /// payline info, and it always replaces the bonus's own line.
        /// </summary>
        protected virtual void SetupKillSymbolLine(BonusInformation pKillLineBonus, int iSetIDToQuery)
        {
            // Sort bonus symbol winning line.
            PhantomArrayList<HydraSymbol> pList_BonusSymbols = new PhantomArrayList<HydraSymbol>();
            HydraSymbol pSymbol = null;
            int iCurrSet = iSetIDToQuery;
            int iCurrReel;
            int iCurrRow;

            WinningLineInfo line = new WinningLineInfo();
            line.winningLineType = WinningLineTypes.SPECIFIC_SYMBOLS;

            for (iCurrReel = 0; iCurrReel < this.pListReelSets.At(iCurrSet).GetNumberOfReels(); iCurrReel++)
            {
                for (iCurrRow = 1; iCurrRow < this.pListReelSets.At(iCurrSet).GetNumberOfVisibleRowsForReel(iCurrReel) + 1; iCurrRow++)
                {
                    pSymbol = this.pListReelSets.At(iCurrSet).GetHydraSymbolImage(iCurrReel, iCurrRow);

                    if (pSymbol.GetIndex() == GetKillMultiplierSymbol())
                    {
                        line.AddSymbolOfInterest(iCurrReel, iCurrRow);
                        line.SetWinningHydraSymbol(pSymbol);
                        pList_BonusSymbols.Add(pSymbol);
                    }
                }
            }

            line.winningSymbolCount = pList_BonusSymbols.Size();
            line.SetSymbolsInPayline(pList_BonusSymbols);

            if (pKillLineBonus.bNeedsToShowPaylineInfo)
            {
                this.pListReelSets.At(iCurrSet).AddWinningLine(line);
            }

            pKillLineBonus.line = line;
        }

        /// <summary>
        /// Returns null here; because it is virtual, a subclass can supply the symbol.
        /// </summary>
        protected virtual HydraSymbol GetKillSymbol()
        {
            HydraSymbol pWinningSymbol = null;

            return pWinningSymbol;
        }

        /// <summary>
        /// Every branch, including both insta-spin branches, returns 10.0.
        /// </summary>
        protected virtual float GetTimeToShowTriggeredForBonus(int iBonusID)
        {
            switch (iBonusID)
            {
            case 92: // Free Spins!
                return 10.0f;

            case 93: // Trans In
                return 10.0f;

            case 94: // Trans Out
                return 10.0f;

            case 95: // Retrigger
                return 10.0f;

            default:
                if (bInstaSpinsEnabled)
                    return 10.0f;
                else
                    return 10.0f;
            }
        }

        /// <summary>
        /// Like the triggered time, every bonus ID gets 10.0 here, including the super charge spin
        /// (96).
        /// </summary>
        protected virtual float GetTimeToTransitionOutOfForBonus(int iBonusID)
        {
            switch (iBonusID)
            {
            case 92: // Free Spins!
                return 10.0f;

            case 93: // Trans In
                return 10.0f;

            case 94: // Trans Out
                return 10.0f;

            case 95: // Retrigger
                return 10.0f;

            case 96: // Super Charge Spin
                return 10.0f;

            default:
                if (bInstaSpinsEnabled)
                    return 10.0f;
                else
                    return 10.0f;
            }
        }

        protected override float GetTransitionOutOfFreeSpinsFadeDuration()
        {
            return 10.0f;
        }

        /// <summary>
        /// Same scan as SetupKillSymbolLine, but it matches symbols whose IsBonusSymbol is true.
        /// With bonus symbols on reels 0 and 2, the line gets two symbols of interest and
        /// winningSymbolCount 2.
        /// </summary>
        protected virtual void SetWinningLinesForBonus(BonusInformation pBonusInfo, int iSetIDToQuery)
        {
            // Sort bonus symbol winning line.
            PhantomArrayList<HydraSymbol> pList_BonusSymbols = new PhantomArrayList<HydraSymbol>();
            HydraSymbol pSymbol = null;
            int iCurrSet = iSetIDToQuery;
            int iCurrReel;
            int iCurrRow;

            WinningLineInfo line = new WinningLineInfo();
            line.winningLineType = WinningLineTypes.SPECIFIC_SYMBOLS;

            for (iCurrReel = 0; iCurrReel < this.pListReelSets.At(iCurrSet).GetNumberOfReels(); iCurrReel++)
            {
                for (iCurrRow = 1; iCurrRow < this.pListReelSets.At(iCurrSet).GetNumberOfVisibleRowsForReel(iCurrReel) + 1; iCurrRow++)
                {
                    pSymbol = this.pListReelSets.At(iCurrSet).GetHydraSymbolImage(iCurrReel, iCurrRow);

                    if (pSymbol.IsBonusSymbol())
                    {
                        line.AddSymbolOfInterest(iCurrReel, iCurrRow);
                        line.SetWinningHydraSymbol(pSymbol);
                        pList_BonusSymbols.Add(pSymbol);
                    }
                }
            }

            line.winningSymbolCount = pList_BonusSymbols.Size();
            line.SetSymbolsInPayline(pList_BonusSymbols);

            if (pBonusInfo.bNeedsToShowPaylineInfo)
            {
                this.pListReelSets.At(iCurrSet).AddWinningLine(line);
            }

            pBonusInfo.line = line;
        }

        protected virtual bool HasTheFreeSpinConditionsBeenMet()
        {
            // Free spins trigger on two or more bonus symbols counted across all reel sets.
            if (GetTotalNumberOfSymbolsOnAllReelSets(GetBonusSymbol(), true) >= 2)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        public override void InitBonusTriggered()
        {
            base.InitBonusTriggered();

            // The bells play as the trigger of the transition into free spins is shown.
            if (GetCurrentBonusID() == 93)
            {
                this.assetMap_Blade.pSample_Bells.Play();
            }
        }

        /// <summary>
        /// Starts the bonus at the head of the stack by its ID: 93 transition in, 94 transition
        /// out, 95 retrigger, 96 spin, 98 unlock, 97 kill and 99 redeem panel. ID 86 pays the
        /// redeemed amount at once.
        /// </summary>
        public override void InitBonus()
        {
            base.InitBonus();

            if (GetCurrentBonusID() == 93)
            {
                // TRANS IN.
                InitFSTransIn();
            }
            else if (GetCurrentBonusID() == 94)
            {
                // TRANS OUT
                InitFSTransOut();
            }
            else if (GetCurrentBonusID() == 95)
            {
                // RE-TRIGGER
                InitFSRetrigger();
            }
            else if (GetCurrentBonusID() == 96)
            {
                InitSuperChargeSpinBonus();
            }
            else if (GetCurrentBonusID() == 98)
            {
                InitUnlockMiniReelSetsBonus();
            }
            else if (GetCurrentBonusID() == 97)
            {
                InitKillReelSetsBonus();
            }
            else if (GetCurrentBonusID() == 99)
            {
                InitRedeemButtonBonus();
            }
            else if (GetCurrentBonusID() == 86)
            {
                // Broadcasts the amount saved in sub-state 7 of the redeem bonus and zeroes it, so
                // the same amount cannot be broadcast twice; the payout check is cleared before
                // CheckPayoutStatus runs.
                SlotEventDispatcher.Broadcast(new SlotEventSpecialAward(this.lRedeemChargePayout));
                this.lRedeemChargePayout = 0;
                this.m_bNeedToCheckPayoutStatus = false;
                CheckPayoutStatus();
            }
        }

        protected virtual void InitFSTransIn()
        { }

        protected virtual void InitFSTransOut()
        { }

        protected virtual void InitFSRetrigger()
        { }

        /// <summary>
        /// Unlock bonus start: the flashes for reels 1–3 play at once, the activate sound plays and
        /// the increase-end sound follows at +850. The timer ends at +1000, after which
        /// UpdateUnlockMiniReelSetsBonus removes the lock screens.
        /// </summary>
        protected virtual void InitUnlockMiniReelSetsBonus()
        {
            int iCurrReel;
            float fTime = PhantomUtil.PhantomGetTimeMS();

            // Unlock Screens
            bool bWeShouldUnlock = false;

            // A full wild reel at index 0 or 4 still counts toward bWeShouldUnlock but has no
            // flash of its own; reels 1, 2 and 3 use flashes 0, 1 and 2.
            for (iCurrReel = 0; iCurrReel < this.iReelCount; iCurrReel++)
            {
                if (this.bHasFullReelWildsLanded[iCurrReel])
                {
                    bWeShouldUnlock = true;

                    if (iCurrReel == 1)
                    {
                        if (!this.bInstaSpinsEnabled)
                        {
                            this.pSprite_ReelFlashes[0].QueueFade(fTime, 0.0f, 1.0f, 200f);
                            this.pSprite_ReelFlashes[0].QueueTileMapAnimation(fTime, 0, 15, 16f);
                        }
                    }
                    else if (iCurrReel == 2)
                    {
                        if (!this.bInstaSpinsEnabled)
                        {
                            this.pSprite_ReelFlashes[1].QueueFade(fTime, 0.0f, 1.0f, 200f);
                            this.pSprite_ReelFlashes[1].QueueTileMapAnimation(fTime, 0, 15, 16f);
                        }
                    }
                    else if (iCurrReel == 3)
                    {
                        if (!this.bInstaSpinsEnabled)
                        {
                            this.pSprite_ReelFlashes[2].QueueFade(fTime, 0.0f, 1.0f, 200f);
                            this.pSprite_ReelFlashes[2].QueueTileMapAnimation(fTime, 0, 15, 16f);
                        }
                    }
                }
            }

            // The sounds play only when at least one full wild reel exists and insta-spins are
            // off.
            if (!this.bInstaSpinsEnabled && bWeShouldUnlock)
            {
                pAssetMap_SuperChargedReels.pSample_Super_Charged_Reels_Activate_SFX.Play();
                this.pSprite_ReelFlashes[0].QueuePlaySound(fTime + 850, pAssetMap_SuperChargedReels.pSample_Super_Charged_Reels_Increase_End);
            }

            // In insta-spin mode no timer action is queued, so the update's ActionsComplete check
            // is not held back by a delay.
            fTime += 1000.0f;

            if (!this.bInstaSpinsEnabled)
            {
                this.pSprite_SuperChargedDummyTimer.QueueDummyAction(fTime, 10.0f);
            }
        }

        /// <summary>
        /// Moves to sub-state 1 and plays the spin symbol overlay on reel 4. With a multiplier
        /// above 1, it also shows the multiplier overlay and bursts and rewrites the multiplier
        /// texts. The timer ends when these animations have had time to play, and
        /// UpdateSuperChargeSpinBonus then spins the mini sets.
        /// </summary>
        protected virtual void InitSuperChargeSpinBonus()
        {
            this.iSubGameState = 1;

            float fTime = PhantomUtil.PhantomGetTimeMS();
            bool bHasMultiplier = false;

            // The multiplier comes from GetSpinMultiplierFromMathModel and is kept in
            // iSpinMultiplier, which the mini-set payout getters multiply in until
            // ResetSpinBasedVariables sets it back to 1.
            iSpinMultiplier = GetSpinMultiplierFromMathModel(IsDoingFreeSpins);

            if (iSpinMultiplier > 1)
            {
                bHasMultiplier = true;

                pSprite_SpinSymbolMultiplier.CreateFromAnimatingTileMap(GetSpinMultiplierAnimationForMultiplier(iSpinMultiplier));
                ActivateMultiplierBursts(fTime);
            }

            // In both modes the position uses set 0's geometry for reel 4, while the row is looked
            // up on the set of the current mode.
            if (!IsDoingFreeSpins)
            {
                pSprite_SpinSymbolAnimation.SetMidPosition(GetSymbolMidPosition(0, 4, GetSymbolRowOnReel(0, 4, GetSpinSymbol())));
            }
            else
            {
                pSprite_SpinSymbolAnimation.SetMidPosition(GetSymbolMidPosition(0, 4, GetSymbolRowOnReel(4, 4, GetSpinSymbol())));
            }

            if (!bHasMultiplier && pSample_SpinSymbolSFX != null)
            {
                if (!this.bInstaSpinsEnabled)
                {
                    pSprite_SpinSymbolAnimation.QueuePlaySound(fTime, pSample_SpinSymbolSFX);
                    pSprite_SpinSymbolAnimation.QueuePlaySound(fTime, this.pAssetMap_SuperChargedReels.pSample_Super_Charged_Reels_Spin_Hit);
                }
            }
            else if (pSample_SpinSymbolWithMultiplierSFX != null)
            {
                if (!this.bInstaSpinsEnabled)
                {
                    pSprite_SpinSymbolAnimation.QueuePlaySound(fTime, pSample_SpinSymbolWithMultiplierSFX);
                }
            }

            if (!this.bInstaSpinsEnabled)
            {
                pSprite_SpinSymbolAnimation.QueueFade(fTime, 0.0f, 1.0f, 10f);
                pSprite_SpinSymbolAnimation.QueueStartAnimation(fTime);
            }

            // Moves the time past the spin animation at 16 frames per second: with an end frame of
            // 24, fTime advances 1000 * 24 / 16 = 1500.
            fTime += (1000.0f * pSprite_SpinSymbolAnimation.GetAnimatingComposition().GetEndFrame()) / 16.0f;

            // The multiplier overlay starts when the spin animation ends, and the mini-set texts
            // switch to their multiplied values at the same moment.
            if (bHasMultiplier)
            {
                if (!IsDoingFreeSpins)
                {
                    pSprite_SpinSymbolMultiplier.SetMidPosition(GetSymbolMidPosition(0, 4, GetSymbolRowOnReel(0, 4, GetSpinSymbol())));
                }
                else
                {
                    pSprite_SpinSymbolMultiplier.SetMidPosition(GetSymbolMidPosition(0, 4, GetSymbolRowOnReel(4, 4, GetSpinSymbol())));
                }

                if (!this.bInstaSpinsEnabled)
                {
                    pSprite_SpinSymbolMultiplier.QueueFade(fTime, 0.0f, 1.0f, 0.0f);
                    pSprite_SpinSymbolMultiplier.QueueStartAnimation(fTime);
                }

                ActivateEnhancedSpinMultiplier(iSpinMultiplier, fTime);
            }

            // The timer gets 250 more after the animations before sub-state 2 can start spinning
            // the mini sets.
            if (!this.bInstaSpinsEnabled)
            {
                pSprite_SuperChargedDummyTimer.QueueDummyAction(fTime, 250.0f);
            }
        }

        /// <summary>
        /// Kill bonus start: it sets the consolation amount as the bonus win, plays the kill
        /// overlay and the kill effects on each mini set with a multiplier, and then resets all
        /// mini-set state. Because of that reset, the multiplier slots are zero by the time the
        /// update runs.
        /// </summary>
        protected virtual void InitKillReelSetsBonus()
        {
            float fTime = PhantomUtil.PhantomGetTimeMS();
            int iCurrReel;

            int iSetPos = -1;

            // The consolation amount is read twice, here for the win and below for the text, so
            // both must return the same value within one bonus.
            this.m_i64BonusWinAmount = GetConsolationWinningsForKilledSets();

            if (!IsDoingFreeSpins)
            {
                iSetPos = 0;
            }
            else
            {
                iSetPos = GetMainReelSetEnum(IsDoingFreeSpins);
            }

            // The text uses 0.0390625 of the width, which equals 40 / 1024, and sits 0.08 / 1.8 ≈
            // 0.0444 lower on y than the kill symbol's centre.
            pSprite_KillSymbolText.SetText(HydraUtil.GetFormattedNumberStringFromPennies(GetConsolationWinningsForKilledSets(), true, false,
                (this.m_iBetPerLine <= 100), 1, true));
            pSprite_KillSymbolText.SetDrawWithinWidth(0.0390625f);

            pSprite_KillSymbolAnimation.SetMidPosition(GetSymbolMidPosition(iSetPos, 4, GetSymbolRowOnReel(iSetPos, 4, GetKillMultiplierSymbol())));

            PhantomPoint pMid = pSprite_KillSymbolAnimation.GetMidPosition();
            pMid = new PhantomPoint(pMid.x, pMid.y + 0.08f / 1.8f);
            pSprite_KillSymbolText.SetMidPosition(pMid);

            // If any mini set is unlocked, the full kill animation (tiles 0 to 14) plays with its
            // sound. If all are locked, only the last tile, 14, is shown without the sound.
            if (!this.bInstaSpinsEnabled)
            {
                if (!AreAllThreeMiniReelSetsLocked())
                {
                    pSprite_KillSymbolAnimation.QueueFade(fTime, 0.0f, 1.0f, 10f);
                    pSprite_KillSymbolAnimation.QueueTileMapAnimation(fTime, 0, 14, 16.0f);

                    if (pSample_KillSymbolSFX != null)
                    {
                        pSprite_KillSymbolAnimation.QueuePlaySound(fTime, pSample_KillSymbolSFX);
                    }
                }
            }

            // 937.5 = 1000 * 15 / 16, the time for 15 tiles at 16 per second, so the amount
            // appears as the 0 to 14 animation finishes.
            float fTimeToDoWinMeter = 937.5f;

            if (!this.bInstaSpinsEnabled)
            {
                if (AreAllThreeMiniReelSetsLocked())
                {
                    pSprite_KillSymbolAnimation.QueueFade(fTime, 0.0f, 1.0f, 10f);
                    pSprite_KillSymbolAnimation.QueueTileMapAnimation(fTime, 14, 14, 16.0f);
                }

                pSprite_KillSymbolText.QueueFade(fTime + fTimeToDoWinMeter, 0.0f, 1.0f, 100f);
                pSprite_KillSymbolText.QueuePlaySound(fTime + fTimeToDoWinMeter, this.pAssetMap_SuperChargedReels.pSample_Super_Charged_Reels_Increase_End, false);
            }

            // Only mini sets whose slot is above zero get the kill effect; target 0, 1 and 2 map
            // to the first, second and third mini set of the current mode.
            if (!IsDoingFreeSpins)
            {
                if (IsSuperChargedSetAvailableForSpinning(1))
                {
                    KillReelSetAnimAtTarget(0);
                }

                if (IsSuperChargedSetAvailableForSpinning(2))
                {
                    KillReelSetAnimAtTarget(1);
                }

                if (IsSuperChargedSetAvailableForSpinning(3))
                {
                    KillReelSetAnimAtTarget(2);
                }
            }
            else
            {
                if (IsSuperChargedSetAvailableForSpinning(5))
                {
                    KillReelSetAnimAtTarget(0);
                }

                if (IsSuperChargedSetAvailableForSpinning(6))
                {
                    KillReelSetAnimAtTarget(1);
                }

                if (IsSuperChargedSetAvailableForSpinning(7))
                {
                    KillReelSetAnimAtTarget(2);
                }
            }

            // The reset runs after the availability checks above, which read the multiplier slots;
            // moving it earlier would zero them first, and no kill effects would play.
            this.bRedeemChargeShouldBeActive = false;

            for (iCurrReel = 0; iCurrReel < this.iReelCount; iCurrReel++)
            {
                this.bHasFullReelWildsLanded[iCurrReel] = false;
            }

            for (int iCurrSet = 0; iCurrSet < 8; iCurrSet++)
            {
                this.bIsMiniSetLocked[iCurrSet] = true;
            }

            // Zeroes all eight slots and fades their texts, so no mini set counts as available
            // until new full wild reels land.
            ResetAndClearMultipliersForMiniSets();

            // A 2000 timer lets the kill effects, which fade out at +1000 over 250, finish before
            // UpdateKillReelSetsBonus ends the bonus.
            if (!this.bInstaSpinsEnabled)
            {
                this.pSprite_SuperChargedDummyTimer.QueueDummyAction(fTime, 2000.0f);
            }
        }

        /// <summary>
        /// Opens the redeem panel: the bonus win becomes the sum of the three mini sets' redeem
        /// values, input is disabled, and sub-state 4 waits for the 250 fade before the panel
        /// buttons are enabled.
        /// </summary>
        protected virtual void InitRedeemButtonBonus()
        {
            float fTime = PhantomUtil.PhantomGetTimeMS();

            this.pSprite_RedeemPanel.QueueFade(fTime, 0.0f, 1.0f, 250.0f);

            // The base game sums sets 1–3 and free spins sum sets 5–7; each value comes from
            // GetRedeemCreditsAwardValueOnSet, which returns 0 here.
            if (!IsDoingFreeSpins)
            {
                this.m_i64BonusWinAmount = GetRedeemCreditsAwardValueOnSet(1);
                this.m_i64BonusWinAmount += GetRedeemCreditsAwardValueOnSet(2);
                this.m_i64BonusWinAmount += GetRedeemCreditsAwardValueOnSet(3);
            }
            else
            {
                this.m_i64BonusWinAmount = GetRedeemCreditsAwardValueOnSet(5);
                this.m_i64BonusWinAmount += GetRedeemCreditsAwardValueOnSet(6);
                this.m_i64BonusWinAmount += GetRedeemCreditsAwardValueOnSet(7);
            }

            // The second argument is true when the bet per line is 100 or more.
            this.pSprite_RedeemPanelText.SetText(PhantomUtil.GetAbbreviatedMoneyStringFromPennies(this.m_i64BonusWinAmount, (this.m_iBetPerLine >= 100), true, 1));
            this.pSprite_RedeemPanelText.QueueFade(fTime, 0.0f, 1.0f, 250.0f);

            this.pSprite_SuperChargedDummyTimer.QueueDummyAction(fTime, 250.0f);

            // Input stays disabled until sub-state 7 of UpdateRedeemButtonBonus broadcasts
            // SlotEventEnableInput.
            SlotEventDispatcher.Broadcast(new SlotEventDisableInput());

            this.iSubGameState = 4;
        }

        //--------------------------------------------------//

        protected void KillReelSetAnimAtTarget(int iTarget)
        {
            // Target is 0–2; nothing is queued in insta-spin mode, so the effect and lock screen
            // stay as they were.
            float fTime = PhantomUtil.PhantomGetTimeMS();

            // The kill effect fades in over 100 and plays tiles 0 to 15, then fades out from +1000
            // over 250. The lock screen fades back in at +100, so it is in place while the effect
            // is still playing.
            if (!this.bInstaSpinsEnabled)
            {
                // Kill Screen.
                this.pSprite_KillReelSetAnims[iTarget].QueueFade(fTime, 0.0f, 1.0f, 100f);
                this.pSprite_KillReelSetAnims[iTarget].QueueTileMapAnimation(fTime, 0, 15, 16.0f);
                this.pSprite_KillReelSetAnims[iTarget].QueueFade(fTime + 1000f, 1.0f, 0.0f, 250f);

                // Mini Lock Screen.
                this.pSprite_MiniSetsLockScreens[iTarget].QueueFade(fTime + 100f, 0.0f, 1.0f, 10f);
            }
        }

        //--------------------------------------------------//

        public override void UpdateBonus()
        {
            // Polls the running bonus each frame, using the same ID dispatch as InitBonus; IDs 97,
            // 98 and 99 advance only when their timer's actions are done, and 96 has its own
            // sub-state checks.
            base.UpdateBonus();

            if (GetCurrentBonusID() == 93)
            {// TRANS IN.
                UpdateFSTransIn();
            }
            else if (GetCurrentBonusID() == 94)
            {// TRANS OUT
                UpdateFSTransOut();
            }
            else if (GetCurrentBonusID() == 95)
            {// RE-TRIGGER
                UpdateFSRetrigger();
            }
            else if (GetCurrentBonusID() == 96)
            {
                UpdateSuperChargeSpinBonus();
            }
            else if (GetCurrentBonusID() == 98)
            {
                UpdateUnlockMiniReelSetsBonus();
            }
            else if (GetCurrentBonusID() == 97)
            {
                UpdateKillReelSetsBonus();
            }
            else if (GetCurrentBonusID() == 99)
            {
                UpdateRedeemButtonBonus();
            }
        }

        //--------------------------------------------------//

        protected virtual void UpdateFSTransIn()
        { }

        protected virtual void UpdateFSTransOut()
        { }

        protected virtual void UpdateFSRetrigger()
        { }

        /// <summary>
        /// Once the timer is done, hides all three reel flashes and fades out the lock screen of
        /// each unlocked mini set. It then enables redeeming and hands control back through
        /// CheckPayoutStatus.
        /// </summary>
        protected virtual void UpdateUnlockMiniReelSetsBonus()
        {
            if (this.pSprite_SuperChargedDummyTimer.ActionsComplete())
            {
                int iCurrReel;
                float fTime = PhantomUtil.PhantomGetTimeMS();

                // Hide Reel Flashes.
                for (iCurrReel = 0; iCurrReel < 3; iCurrReel++)
                {
                    this.pSprite_ReelFlashes[iCurrReel].SetFadeLevel(0.0f);
                }

                // Sets 1 and 5 share lock screen 0, sets 2 and 6 lock screen 1, and sets 3 and 7
                // lock screen 2; each fade starts from the screen's current fade level.
                for (int iCurrSet = 0; iCurrSet < this.pListReelSets.Size(); iCurrSet++)
                {
                    if (IsThisSetASuperChargeSet(iCurrSet) && !bIsMiniSetLocked[iCurrSet])
                    {
                        if (iCurrSet == 1 || iCurrSet == 5)
                        {
                            if (!this.bInstaSpinsEnabled)
                            {
                                this.pSprite_MiniSetsLockScreens[0].QueueFade(fTime, pSprite_MiniSetsLockScreens[0].GetFadeLevel(), 0.0f, 250f);
                            }
                        }
                        else if (iCurrSet == 2 || iCurrSet == 6)
                        {
                            if (!this.bInstaSpinsEnabled)
                            {
                                this.pSprite_MiniSetsLockScreens[1].QueueFade(fTime, pSprite_MiniSetsLockScreens[1].GetFadeLevel(), 0.0f, 250f);
                            }
                        }
                        else if (iCurrSet == 3 || iCurrSet == 7)
                        {
                            if (!this.bInstaSpinsEnabled)
                            {
                                this.pSprite_MiniSetsLockScreens[2].QueueFade(fTime, pSprite_MiniSetsLockScreens[2].GetFadeLevel(), 0.0f, 250f);
                            }
                        }
                    }
                }

                // Check payout status.
                this.bRedeemChargeShouldBeActive = true;
                // From here on the dashboard redeem button can be enabled by UpdateGame and the
                // bet and cash-out keys redeem, until a kill or a panel redeem turns this off.
                CheckPayoutStatus();
            }
        }

        /// <summary>
        /// Sub-state 1 waits for the timer and moves to 2. State 2 activates and spins every mini
        /// set of the current mode that has a multiplier, then moves to 3. State 3 waits for a 100
        /// timer and for all of those sets to stop, then calls CheckPayoutStatus.
        /// </summary>
        protected virtual void UpdateSuperChargeSpinBonus()
        {
            float fTime = PhantomUtil.PhantomGetTimeMS();
            int iSetPosLow;
            int iSetPosHigh;

            if (!IsDoingFreeSpins)
            {
                iSetPosLow = 0;
                iSetPosHigh = 3;
            }
            else
            {
                iSetPosLow = 4;
                iSetPosHigh = 7;
            }

            // The same timer is checked twice: state 1 only steps to 2, so the spin starts on a
            // later update.
            if (this.iSubGameState == 1 && this.pSprite_SuperChargedDummyTimer.ActionsComplete())
            {
                this.iSubGameState = 2;
            }
            else if (this.iSubGameState == 2 && this.pSprite_SuperChargedDummyTimer.ActionsComplete())
            {
                // Only the first available mini set gets fFirstReelSpinDuration; the others get
                // -1.0. Example: with slots 1=0, 2=3 and 3=1, set 2 gets the first-set duration
                // and set 3 gets -1.
                bool bUsedFirstTiming = false;

                // The loop covers the whole range of the current mode, main set included; the
                // super charge check skips the main set.
                for (int iCurrReel = iSetPosLow; iCurrReel <= iSetPosHigh; iCurrReel++)
                {
                    if (IsThisSetASuperChargeSet(iCurrReel))
                    {
                        if (IsSuperChargedSetAvailableForSpinning(GetSetForThisMultiplier(iCurrReel)))
                        {
                            this.pListReelSets.At(iCurrReel).SetIsActive(true);

                            if (!bUsedFirstTiming)
                            {
                                bUsedFirstTiming = true;
                                this.pListReelSets.At(iCurrReel).SpinAllReels(fFirstReelSpinDuration, this.mathModel);
                            }
                            else
                            {
                                this.pListReelSets.At(iCurrReel).SpinAllReels(-1.0f, this.mathModel);
                            }
                        }
                    }
                }

                // Sub-state 3 is set right after the spin calls, so the loop runs once per bonus.
                this.iSubGameState = 3;

                if (!this.bInstaSpinsEnabled)
                {
                    this.pSprite_SuperChargedDummyTimer.QueueDummyAction(fTime, 100.0f);
                }
            }
            else if (this.iSubGameState == 3 && pSprite_SuperChargedDummyTimer.ActionsComplete() && !AreAnyReelsSpinningOnSuperChargeSets())
            {
                // Runs on every update that finds all three conditions true.
                CheckPayoutStatus();
            }
        }

        /// <summary>
        /// When the kill timer ends, clears the kill effects back to tile 0 and hidden, then builds
        /// the kill symbol line from set 0 into the current bonus before the payout check.
        /// </summary>
        protected virtual void UpdateKillReelSetsBonus()
        {
            if (this.pSprite_SuperChargedDummyTimer.ActionsComplete())
            {
                for (int i = 0; i < 3; i++)
                {
                    this.pSprite_KillReelSetAnims[i].ClearActionsQueue();
                    this.pSprite_KillReelSetAnims[i].SetFadeLevel(0.0f);
                    this.pSprite_KillReelSetAnims[i].SetCurrentTile(0);
                }

                // The line is built from set 0 in both modes and attached to the first bonus on
                // the stack.
                SetupKillSymbolLine(this.m_CurrentBonusStack.First(), 0);
                CheckPayoutStatus();
            }
        }

        /// <summary>
        /// Sub-state 4 enables and shows both panel buttons after the panel fade, then waits in 6
        /// for a button handler to move it to 7. In state 7 it pays or discards the redeem amount,
        /// then re-enables input and runs the payout check.
        /// </summary>
        protected virtual void UpdateRedeemButtonBonus()
        {
            if (iSubGameState == 4 && pSprite_SuperChargedDummyTimer.ActionsComplete())
            {
                pHydraButton_InPanelRedeemCharge.SetEnabled(true);
                pHydraButton_InPanelReturnToGame.SetEnabled(true);

                pHydraButton_InPanelReturnToGame.SetVisible(true);
                pHydraButton_InPanelRedeemCharge.SetVisible(true);

                this.iSubGameState = 6;
            }
            else if (iSubGameState == 7 && pSprite_SuperChargedDummyTimer.ActionsComplete())
            {
                if (this.bHasPressedPanelRedeemCharge)
                {
                    // The pay line is added before the amount moves into lRedeemChargePayout,
                    // because AddLinePayForRedeemPanelFunction reads m_i64BonusWinAmount, which is
                    // zeroed next.
                    AddLinePayForRedeemPanelFunction();
                    this.lRedeemChargePayout = this.m_i64BonusWinAmount;
                    this.m_i64BonusWinAmount = 0L;

                    // Clear pays, reset meters and reset the state.
                    // Also, add the special credit award event bonus.
                    if (!this.IsDoingFreeSpins)
                    {
                        // Clear pays.
                        this.pListReelSets.At(1).ClearWinningLines();
                        // Only the mini sets' lines are cleared, so the redeem pay line just added
                        // to the main set stays.
                        this.pListReelSets.At(2).ClearWinningLines();
                        this.pListReelSets.At(3).ClearWinningLines();

                        // Reset meters.
                        (this.pSlotCelebrationManager as HydraSuperChargedReelsCelebrations).ResetMiniSetWinnings();
                    }
                    else
                    {
                        // Clear pays.
                        this.pListReelSets.At(5).ClearWinningLines();
                        this.pListReelSets.At(6).ClearWinningLines();
                        this.pListReelSets.At(7).ClearWinningLines();

                        // Reset meters.
                        (this.pSlotCelebrationManager as HydraSuperChargedReelsCelebrations).ResetMiniSetWinnings();
                    }

                    // Reset State.
                    this.m_bNeedToCheckPayoutStatus = true;
                    // Bonus 86 is queued onto the relevant task queue, and its InitBonus case
                    // broadcasts lRedeemChargePayout as a special award.
                    AddBroadcastSpecialEventBonusRoundToQueue(GetRelevantTaskQueue());
                }
                else
                {
                    // Declining discards the amount and clears the lines of the main set and all
                    // three mini sets of the current mode.
                    this.m_i64BonusWinAmount = 0L;

                    if (!this.IsDoingFreeSpins)
                    {
                        this.pListReelSets.At(0).ClearWinningLines();
                        this.pListReelSets.At(1).ClearWinningLines();
                        this.pListReelSets.At(2).ClearWinningLines();
                        this.pListReelSets.At(3).ClearWinningLines();
                    }
                    else
                    {
                        this.pListReelSets.At(4).ClearWinningLines();
                        this.pListReelSets.At(5).ClearWinningLines();
                        this.pListReelSets.At(6).ClearWinningLines();
                        this.pListReelSets.At(7).ClearWinningLines();
                    }
                }

                // Matches the SlotEventDisableInput broadcast in InitRedeemButtonBonus.
                SlotEventDispatcher.Broadcast(new SlotEventEnableInput());
                // IsDoingFreeSpins is true only for this CheckPayoutStatus call and is restored
                // to its earlier value afterwards.
                bool bWasDoingFreeSpins = this.IsDoingFreeSpins;
                this.IsDoingFreeSpins = true;
                CheckPayoutStatus();
                this.IsDoingFreeSpins = bWasDoingFreeSpins;
            }
        }

        //------------------------------------------------------------------------------------------------//

        protected virtual int GetBonusSymbol()
        {
            // -1 here matches no symbol index; because it is virtual, a subclass can return a real
            // index.
            return -1;
        }

        /// <summary>
        /// With -1 the kill checks in AddPrePayBonusRoundsToQueue, IncrementMultiplierForReelSet
        /// and SetupKillSymbolLine would find no symbol, since no index matches.
        /// </summary>
        protected virtual int GetKillMultiplierSymbol()
        {
            return -1;
        }

        /// <summary>
        /// With -1, ShouldWeSpinOrKillSuperChargeReels(true) finds no spin symbol, so no spin bonus
        /// is queued.
        /// </summary>
        protected virtual int GetSpinSymbol()
        {
            return -1;
        }

        /// <summary>
        /// The value goes into iFreeSpinCount of bonus 92.
        /// </summary>
        protected virtual int GetNumberOfFreeSpinsAwarded()
        {
            return -1;
        }

        protected virtual int GetNumberOfRetriggerSpins()
        {
            return -1;
        }

        /// <summary>
        /// These Setup methods do nothing here and are virtual, so a subclass can fill them in.
        /// </summary>
        protected virtual void SetupMiniSetsLockedScreens()
        {
            // Do Nothing.
        }

        protected virtual void SetupMiniSetsReelFlashes()
        {
            // Do Nothing.
        }

        protected virtual void SetupKillReelSetAnims()
        {
            // Do Nothing.
        }

        protected virtual void SetupSpinSymbolAndKillSymbolOverlayAnims()
        {
            // Do Nothing.
        }

        protected virtual void SetupSpinAndKillSounds()
        {
            // Do Nothing.
        }

        protected virtual void SetupRedeemButtonAssets()
        {
            // Do Nothing.
        }

        protected virtual void SetupMultiplierBurstAnim()
        {
            // Do Nothing.
        }

        #endregion

        //--------------------------------------------------//

        public override void ClearOverlaysAndSetSymbolTypes()
        {
            // Runs at the start of each result: clears the spin and kill overlays and all wild
            // flags, then rescans the main set. The flags must be cleared first, or a full wild
            // reel from the previous spin would still count.
            base.ClearOverlaysAndSetSymbolTypes();

            this.pSprite_SpinSymbolAnimation.ClearActionsQueue();
            this.pSprite_SpinSymbolAnimation.SetFadeLevel(0.0f);
            this.pSprite_KillSymbolAnimation.ClearActionsQueue();
            this.pSprite_KillSymbolAnimation.SetFadeLevel(0.0f);
            this.pSprite_KillSymbolText.ClearActionsQueue();
            this.pSprite_KillSymbolText.SetFadeLevel(0.0f);

            // Reset whether or not wild symbols are on reels.
            for (int iCurrReel = 0; iCurrReel < iReelCount; iCurrReel++)
            {
                this.bHasFullReelWildsLanded[iCurrReel] = false;
            }

            // Prepare for search.
            SearchReelsForStackedWilds();
        }

        /// <summary>
        /// Scans each reel of the current main set (4 in free spins, else 0) from row 1 down,
        /// counting wilds until the first non-wild. A reel is full only when the count reaches
        /// iRowCountVisible. Example: wild, wild, gem on reel 2 counts 2, so no flag; wild, wild,
        /// wild sets flag 2 and increments slot 2.
        /// </summary>
        protected virtual void SearchReelsForStackedWilds()
        {
            float fTime = PhantomUtil.PhantomGetTimeMS();
            int iCurrReel;
            int iCurrRow;
            int iTempCount = 0;
            int iTempPos = 0;

            int iMainSet = IsDoingFreeSpins ? 4 : 0;

            HydraReelSet pCurrentSet = this.pListReelSets.At(iMainSet);

            // Check main reel wilds.
            for (iCurrReel = 0; iCurrReel < pCurrentSet.GetNumberOfReels(); iCurrReel++)
            {
                iTempCount = 0;

                for (iCurrRow = 1; iCurrRow < this.iRowCountVisible + 1; iCurrRow++)
                {
                    HydraSymbol pTempSymbol = pCurrentSet.GetHydraSymbolImage(iCurrReel, iCurrRow);

                    if (pTempSymbol.SymbolIsWild())
                    {
                        iTempCount++;
                    }
                    else
                    {
                        break;
                    }
                }

                if (iTempCount == this.iRowCountVisible)
                {
                    this.bHasFullReelWildsLanded[iCurrReel] = true;

                    iTempPos = iCurrReel;
                    // The reel index is used directly as the multiplier slot, so reels 1, 2 and 3
                    // feed the slots the three mini sets read; the returned animation time is not
                    // used here.
                    IncrementMultiplierForReelSet(iTempPos, fTime);
                }
            }
        }

        /// <summary>
        /// Recomputes the mini-set locks from the wild flags: a full wild reel 1, 2 or 3 unlocks
        /// mini set 1, 2 or 3 in the base game, or 5, 6 or 7 in free spins, and any other reel 1 to
        /// 3 relocks its set. Reels 0 and 4 never change a lock.
        /// </summary>
        protected void ShouldTheMiniSetsBeLocked()
        {
            for (int i = 0; i < iReelCount; i++)
            {
                // Example in the base game with flags [F, T, F, T, F]: set 1 is unlocked, set 2 is
                // locked, set 3 is unlocked, and sets 5 to 7 are untouched.
                if (!IsDoingFreeSpins)
                {
                    if (this.bHasFullReelWildsLanded[i])
                    {
                        switch (i)
                        {
                        case 0:
                            // Do Nothing
                            break;

                        case 1:
                            this.bIsMiniSetLocked[1] = false;
                            break;

                        case 2:
                            this.bIsMiniSetLocked[2] = false;
                            break;

                        case 3:
                            this.bIsMiniSetLocked[3] = false;
                            break;
                        }
                    }
                    else if (!this.bHasFullReelWildsLanded[i])
                    {
                        switch (i)
                        {
                        case 0:
                            // Do Nothing
                            break;

                        case 1:
                            this.bIsMiniSetLocked[1] = true;
                            break;

                        case 2:
                            this.bIsMiniSetLocked[2] = true;
                            break;

                        case 3:
                            this.bIsMiniSetLocked[3] = true;
                            break;
                        }
                    }
                }
                else
                {
                    if (this.bHasFullReelWildsLanded[i])
                    {
                        switch (i)
                        {
                        case 0:
                            // Do Nothing
                            break;

                        case 1:
                            this.bIsMiniSetLocked[5] = false;
                            break;

                        case 2:
                            this.bIsMiniSetLocked[6] = false;
                            break;

                        case 3:
                            this.bIsMiniSetLocked[7] = false;
                            break;
                        }
                    }
                    else if (!this.bHasFullReelWildsLanded[i])
                    {
                        switch (i)
                        {
                        case 0:
                            // Do Nothing
                            break;

                        case 1:
                            this.bIsMiniSetLocked[5] = true;
                            break;

                        case 2:
                            this.bIsMiniSetLocked[6] = true;
                            break;

                        case 3:
                            this.bIsMiniSetLocked[7] = true;
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Looks at the visible rows of the last reel (4) of the current main set; true asks for
        /// the spin symbol and false for the kill symbol. The result is true if any row matches.
        /// </summary>
        protected virtual bool ShouldWeSpinOrKillSuperChargeReels(bool bSearchForSpinSymbol)
        {
            int iCurrRow;
            int iPos = IsDoingFreeSpins ? 4 : 0;

            bool bSymbolFound = false;

            HydraReelSet pSet = this.pListReelSets.At(iPos);

            for (iCurrRow = 1; iCurrRow < this.iRowCountVisible + 1; iCurrRow++)
            {
                HydraSymbol pSymbol = pSet.GetHydraSymbolImage(this.iReelCount - 1, iCurrRow);

                if (bSearchForSpinSymbol)
                {
                    if (pSymbol.GetIndex() == GetSpinSymbol())
                    {
                        bSymbolFound = true;
                    }
                }
                else
                {
                    if (pSymbol.GetIndex() == GetKillMultiplierSymbol())
                    {
                        bSymbolFound = true;
                    }
                }
            }

            return bSymbolFound;
        }

        /// <summary>
        /// A set is available when its slot is above zero; callers pass slot numbers from
        /// GetSetForThisMultiplier, so only slots 1 to 3 are read that way.
        /// </summary>
        protected virtual bool IsSuperChargedSetAvailableForSpinning(int iSetID)
        {
            return (this.iArray_SuperChargedMultipliers[iSetID] > 0);
        }

        /// <summary>
        /// Adds one to a slot and animates its text, but only under the unlock rule: some reel is
        /// full wild and no kill symbol is on reel 4. Returns the time the animation uses: 0 for
        /// the first increment or in insta-spin mode, 1150 for later ones. Example: slot at 2
        /// becomes 3, swells to 1.2 over 150, switches to "3X" and shrinks back.
        /// </summary>
        protected float IncrementMultiplierForReelSet(int iSetID, float fTime)
        {
            float fInitTime = fTime;

            if (HasAFullReelOfWildsLanded() && GetNumberOfSymbolsOnReel(GetMainReelSetEnum(IsDoingFreeSpins), 4, GetKillMultiplierSymbol()) == 0)
            {
                this.iArray_SuperChargedMultipliers[iSetID]++;

                // The first increment fades the text in as "1X"; later ones only swell and change
                // the text, because it is already shown.
                if (this.iArray_SuperChargedMultipliers[iSetID] == 1)
                {
                    // Bring Up Number.
                    if (!bInstaSpinsEnabled)
                    {
                        this.pSprite_SuperChargedMutliplierText[iSetID].QueueChangeText(fTime, this.iArray_SuperChargedMultipliers[iSetID].ToString() + "X");
                        this.pSprite_SuperChargedMutliplierText[iSetID].QueueFade(fTime, 0.0f, 1.0f, 250f);
                    }
                }
                else
                {
                    // Swell and Switch.
                    if (!bInstaSpinsEnabled)
                    {
                        this.pSprite_SuperChargedMutliplierText[iSetID].QueueScale(fTime, 1.0f, 1.2f, 150f);
                        fTime += 150f;
                        this.pSprite_SuperChargedMutliplierText[iSetID].QueueChangeText(fTime, this.iArray_SuperChargedMultipliers[iSetID].ToString() + "X");
                        this.pSprite_SuperChargedMutliplierText[iSetID].QueueScale(fTime, 1.2f, 1.0f, 150f);
                        // The extra 1000 after the swap is part of the returned duration but
                        // queues nothing.
                        fTime += 1000.0f;
                    }
                }
            }

            return (fTime - fInitTime);
        }

        /// <summary>
        /// Zeroes all eight slots; the texts are set to "0X" and faded out over 200 from their
        /// current level. In insta-spin mode only the values are reset and the texts are left as
        /// they are.
        /// </summary>
        public void ResetAndClearMultipliersForMiniSets()
        {
            int iCurrSet;
            float fTime = PhantomUtil.PhantomGetTimeMS();

            for (iCurrSet = 0; iCurrSet < 8; iCurrSet++)
            {
                this.iArray_SuperChargedMultipliers[iCurrSet] = 0;

                if (!bInstaSpinsEnabled)
                {
                    this.pSprite_SuperChargedMutliplierText[iCurrSet].SetText(this.iArray_SuperChargedMultipliers[iCurrSet].ToString() + "X");
                    this.pSprite_SuperChargedMutliplierText[iCurrSet].QueueFade(fTime, this.pSprite_SuperChargedMutliplierText[iCurrSet].GetFadeLevel(), 0.0f, 200f);
                }
            }
        }

        //--------------------------------------------------//

        public override int GetMultiplierForPayout()
        {
            return base.GetMultiplierForPayout();
        }

        /// <summary>
        /// Slot 1 times the spin multiplier when that is above 1, otherwise slot 1 alone. Example:
        /// slot 1 = 2 and spin multiplier 3 give 6, while slot 1 = 0 gives 0 whatever the spin
        /// multiplier. Used by sets 1 and 5.
        /// </summary>
        public virtual int GetMultiplierForPayoutTopLeft()
        {
            int iTemp = this.iArray_SuperChargedMultipliers[1];

            if (this.iSpinMultiplier > 1)
            {
                iTemp = this.iArray_SuperChargedMultipliers[1] * this.iSpinMultiplier;
            }

            return iTemp;
        }

        /// <summary>
        /// Same rule with slot 2, for sets 2 and 6.
        /// </summary>
        public virtual int GetMultiplierForPayoutTopMiddle()
        {
            int iTemp = this.iArray_SuperChargedMultipliers[2];

            if (this.iSpinMultiplier > 1)
            {
                iTemp = this.iArray_SuperChargedMultipliers[2] * this.iSpinMultiplier;
            }

            return iTemp;
        }

        /// <summary>
        /// Same rule with slot 3, for sets 3 and 7.
        /// </summary>
        public virtual int GetMultiplierForPayoutTopRight()
        {
            int iTemp = this.iArray_SuperChargedMultipliers[3];

            if (this.iSpinMultiplier > 1)
            {
                iTemp = this.iArray_SuperChargedMultipliers[3] * this.iSpinMultiplier;
            }

            return iTemp;
        }

        /// <summary>
        /// Null here is passed as the font of every multiplier text and mini-set win meter unless a
        /// subclass overrides it.
        /// </summary>
        public virtual PhantomFont GetSuperChargedReelSetFont(int iSetID)
        {
            return null;
        }

        public virtual PhantomRect GetSuperChargedMultiplierRect(int iSetID)
        {
            return new PhantomRect(0.0f, 0.0f, 0.5f, 0.5f);
        }

        public virtual PhantomRect GetSuperChargedWinAmountRect(int iSetID)
        {
            PhantomRect pRet = new PhantomRect(0.0f, 0.0f, 1.0f, 1.0f);

            return pRet;
        }


        //--------------------------------------------------//

        protected virtual bool AreAnyReelsSpinningOnSuperChargeSets()
        {
            // True while any reel is spinning on a mini set of the current mode whose slot is
            // above zero; sets without a multiplier are not checked, since the spin bonus never
            // starts them.
            bool bReturn = false;
            int iCurrReel = 0;

            int iSetPosLow = IsDoingFreeSpins ? 5 : 1;
            int iSetPosHigh = IsDoingFreeSpins ? 7 : 3;

            for (iCurrReel = iSetPosLow; iCurrReel <= iSetPosHigh; iCurrReel++)
            {
                if (IsSuperChargedSetAvailableForSpinning(GetSetForThisMultiplier(iCurrReel)))
                {
                    if (this.pListReelSets.At(iCurrReel).AnyReelIsSpinning())
                    {
                        bReturn = true;
                    }
                }
            }

            return bReturn;
        }

        /// <summary>
        /// Deactivates every mini set before the base spin, so a normal spin only moves the main
        /// set; UpdateSuperChargeSpinBonus reactivates the available ones.
        /// </summary>
        public override void SpinActiveReels()
        {
            for (int i = 0; i < this.pListReelSets.Size(); i++)
            {
                if (IsThisSetASuperChargeSet(i))
                {
                    this.pListReelSets.At(i).SetIsActive(false);
                }
            }

            base.SpinActiveReels();
        }

        //--------------------------------------------------//

        public override long GetTotalWinAmount()
        {
            // Sends each charged mini set's line winnings to its meter, then returns the base
            // total unchanged.
            int i;
            int iCurrLine;

            long i64Amount = 0;
            WinningLineInfo pLine;

            PhantomArrayList<WinningLineInfo> pLines;

            int iSetPosLow = IsDoingFreeSpins ? 5 : 1;
            int iSetPosHigh = IsDoingFreeSpins ? 7 : 3;

            for (i = iSetPosLow; i <= iSetPosHigh; i++)
            {
                // Each mini set is summed on its own: set 2 with lines of 50 and 30 sends 80 to
                // meter 1. Sets whose slot is zero keep their meter value.
                i64Amount = 0;

                if (this.iArray_SuperChargedMultipliers[GetSetForThisMultiplier(i)] > 0)
                {
                    pLines = this.pListReelSets[i].GetCurrentWinningLines();

                    for (iCurrLine = 0; iCurrLine < pLines.Size(); iCurrLine++)
                    {
                        pLine = pLines[iCurrLine];
                        i64Amount += pLine.creditsWon;
                    }

                    (this.pSlotCelebrationManager as HydraSuperChargedReelsCelebrations).SetWinAmountForMiniSetID(i64Amount, GetSetForThisMultiplier(i) - 1);
                }
            }

            // The result is the base total alone; the mini-set sums only feed the meters.
            return base.GetTotalWinAmount();
        }

        //--------------------------------------------------//

        protected virtual int GetSetForThisMultiplier(int iReelSetID)
        {
            // Maps a reel set ID to its multiplier slot: 1 and 5 to 1, 2 and 6 to 2, 3 and 7 to 3.
            // Every other ID, including the main sets 0 and 4, maps to 0.
            int iTempPos = 0;

            switch (iReelSetID)
            {
            case 1:
            case 5:
                iTempPos = 1;
                break;

            case 2:
            case 6:
                iTempPos = 2;
                break;

            case 3:
            case 7:
                iTempPos = 3;
                break;
            }

            return iTempPos;
        }

        /// <summary>
        /// Maps a mini set to a 0 to 2 index, so 1 and 5 become 0, 2 and 6 become 1, and 3 and 7
        /// become 2; any other ID also gives 0.
        /// </summary>
        protected virtual int GetSetForRedeemPanelExcludingFSSets(int iSetOfInterest)
        {
            int iTempPos = 0;

            switch (iSetOfInterest)
            {
            case 1:
            case 5:
                iTempPos = 0;
                break;

            case 2:
            case 6:
                iTempPos = 1;
                break;

            case 3:
            case 7:
                iTempPos = 2;
                break;
            }

            return iTempPos;
        }

        //--------------------------------------------------//

        protected override void ResetSpinBasedVariables()
        {
            // Runs before each spin: clears the retrigger flag, the spin multiplier, the spin and
            // kill overlays and the bursts. It rewrites the mini-set texts and resets the mini-set
            // meters and celebrations. Multiplier slots are not cleared, so charges carry over
            // from spin to spin.
            base.ResetSpinBasedVariables();

            float fTime = PhantomUtil.PhantomGetTimeMS();

            // Restore Vars.
            this.bHasRetriggered = false;
            // Back to 1 so the mini-set payout getters return the plain slot value until a new
            // spin bonus sets a multiplier.
            this.iSpinMultiplier = 1;

            // Reset New Overlay Animations.
            ClearSpinSymbolAnimations();

            // Reset MULTIPLIER animations.
            for (int i = 0; i < this.pSprite_MultiplierBurst.Length; i++)
            {
                // Queued actions are cleared before the fade-out, so a burst that has not played
                // yet cannot start after the fade.
                this.pSprite_MultiplierBurst[i].ClearActionsQueue();
                this.pSprite_MultiplierBurst[i].QueueFade(fTime, this.pSprite_MultiplierBurst[i].GetFadeLevel(), 0.0f, 250f);
            }

            // Preserve FS winnings, etc.
            if (IsDoingFreeSpins)
            {
                // Only mini-set lines are cleared during free spins; the lines on main set 4 are
                // left as they were.
                this.pListReelSets[5].ClearWinningLines();
                this.pListReelSets[6].ClearWinningLines();
                this.pListReelSets[7].ClearWinningLines();
            }

            // Fizzle meter over.
            for (int i = 1; i < 4; i++)
            {
                // Restores the unmultiplied value on each charged text: after a spin with slot 2 =
                // 2 shown as "6X", it goes back to "2X".
                if (this.iArray_SuperChargedMultipliers[i] > 0 && !bInstaSpinsEnabled)
                    this.pSprite_SuperChargedMutliplierText[i].QueueChangeText(fTime, this.iArray_SuperChargedMultipliers[i].ToString() + "X");
            }

            // Renew meter - check winningline pics (ESP in FS).
            (this.pSlotCelebrationManager as HydraSuperChargedReelsCelebrations).ResetMiniSetWinnings();

            // Destroy celebrations.
            (this.pSlotCelebrationManager as HydraSuperChargedReelsCelebrations).StopCelebrations();
        }

        /// <summary>
        /// 1 means no spin multiplier; only values above 1 start the multiplier overlay and texts.
        /// </summary>
        protected virtual int GetSpinMultiplierFromMathModel(bool bDoingFreeSpins)
        {
            return 1;
        }

        protected virtual AnimatingTileMap GetSpinMultiplierAnimationForMultiplier(int iSpinMulti)
        {
            return null;
        }

        /// <summary>
        /// Rewrites the text of each charged mini set to slot times multiplier (2 × 3 shows "6X")
        /// and plays trigger sound multiplier - 1. The text's queued actions are cleared first,
        /// even in insta-spin mode.
        /// </summary>
        protected virtual void ActivateEnhancedSpinMultiplier(int iMultiplier, float fTime)
        {
            for (int i = 1; i < 4; i++)
            {
                if (this.iArray_SuperChargedMultipliers[i] > 0)
                {
                    this.pSprite_SuperChargedMutliplierText[i].ClearActionsQueue();

                    if (!bInstaSpinsEnabled)
                    {
                        // The sounds array has five entries, so this index is valid for
                        // multipliers 1 to 5.
                        this.pSprite_SuperChargedMutliplierText[i].QueuePlaySound(fTime, this.pSample_MultiplierTrigSounds[iMultiplier - 1]);
                        this.pSprite_SuperChargedMutliplierText[i].QueueChangeText(fTime, (this.iArray_SuperChargedMultipliers[i] * iMultiplier).ToString() + "X");
                    }
                }
            }
        }

        /// <summary>
        /// Zero here; the kill bonus uses this value as its win and as its on-screen text.
        /// </summary>
        protected virtual long GetConsolationWinningsForKilledSets()
        {
            return 0;
        }

        //--------------------------------------------------//

        protected void AddCustomRedeemButtonBonus()
        {
            // Latches the press and disables the dashboard button before queuing bonus 99, then
            // calls CheckPayoutStatus so the queued bonus can run.
            this.bHasPressedDashboardRedeemChargeButton = true;
            pHydraButton_RedeemChargeButton.SetEnabled(false);
            AddRedeemChargedReelsBonusToQueue(GetRelevantTaskQueue());
            pHydraButton_RedeemChargeButton.SetEnabled(false);
            CheckPayoutStatus();
        }

        /// <summary>
        /// Ignored while any reel spins or the win amount is still counting up.
        /// </summary>
        protected void HandleRedeemButtonEvent(ButtonEvent e)
        {
            if (e.controlName == "RedeemButton")
            {
                if (!AreAnyReelsSpinning() && !this.pSlotCelebrationManager.IsWinAmountAdjusting())
                {
                    AddCustomRedeemButtonBonus();
                }
            }
        }

        /// <summary>
        /// Panel redeem: closes the panel and its buttons and turns redeeming off. It fades out the
        /// bursts, brings the lock screens back, clears the wild and lock flags and zeroes all
        /// multipliers. It then sets sub-state 7 so UpdateRedeemButtonBonus pays out.
        /// </summary>
        protected void HandleRedeemChargesButtonEvent(ButtonEvent e)
        {
            if (e.controlName == "RedeemCharges")
            {
                int i;
                float fTime = PhantomUtil.PhantomGetTimeMS();

                this.bHasPressedPanelRedeemCharge = true;
                this.bHasPressedDashboardRedeemChargeButton = false;

                pSprite_RedeemPanel.QueueFade(fTime, pSprite_RedeemPanel.GetFadeLevel(), 0.0f, 250f);
                pSprite_RedeemPanelText.QueueFade(fTime, pSprite_RedeemPanelText.GetFadeLevel(), 0.0f, 250f);

                pHydraButton_InPanelRedeemCharge.SetEnabled(false);
                pHydraButton_InPanelRedeemCharge.SetVisible(false);

                pHydraButton_InPanelReturnToGame.SetEnabled(false);
                pHydraButton_InPanelReturnToGame.SetVisible(false);

                this.bRedeemChargeShouldBeActive = false;

                for (i = 0; i < this.pSprite_MultiplierBurst.Length; i++)
                {
                    this.pSprite_MultiplierBurst[i].ClearActionsQueue();
                    this.pSprite_MultiplierBurst[i].QueueFade(fTime, this.pSprite_MultiplierBurst[i].GetFadeLevel(), 0.0f, 250f);
                }

                // Make sure MEGA LOCKS are allowed to unlock again.
                for (i = 0; i < 3; i++)
                {
                    // The lock screens come back over 10 with no wait, and every lock flag is set
                    // below, so the next full wild reels can unlock the sets again.
                    this.pSprite_MiniSetsLockScreens[i].QueueFade(fTime, 0.0f, 1.0f, 10f);
                }

                for (i = 0; i < iReelCount; i++)
                {
                    this.bHasFullReelWildsLanded[i] = false;
                }

                for (i = 0; i < 8; i++)
                {
                    this.bIsMiniSetLocked[i] = true;
                }

                // This runs before sub-state 7 pays out, and that payout reads the amount fixed in
                // InitRedeemButtonBonus, not the multipliers.
                ResetAndClearMultipliersForMiniSets();

                this.iSubGameState = 7;
            }
        }

        /// <summary>
        /// Closes the panel without redeeming: the multipliers and locks stay, and the dashboard
        /// button is enabled again. bRedeemChargeShouldBeActive stays true, so the bet and cash-out
        /// keys still redeem.
        /// </summary>
        protected void HandleReturnToGameButtonEvent(ButtonEvent e)
        {
            if (e.controlName == "ReturnToGame")
            {
                this.bHasPressedPanelRedeemCharge = false;
                this.bHasPressedDashboardRedeemChargeButton = false;
                pHydraButton_RedeemChargeButton.SetEnabled(true);

                float fTime = PhantomUtil.PhantomGetTimeMS();

                pSprite_RedeemPanel.QueueFade(fTime, pSprite_RedeemPanel.GetFadeLevel(), 0.0f, 250f);
                pSprite_RedeemPanelText.QueueFade(fTime, pSprite_RedeemPanelText.GetFadeLevel(), 0.0f, 250f);

                pHydraButton_InPanelRedeemCharge.SetEnabled(false);
                pHydraButton_InPanelRedeemCharge.SetVisible(false);

                pHydraButton_InPanelReturnToGame.SetEnabled(false);
                pHydraButton_InPanelReturnToGame.SetVisible(false);

                this.iSubGameState = 7;
            }
        }

        protected virtual long GetRedeemCreditsAwardValueOnSet(int iSetOfInterest)
        {
            return 0;
        }

        //--------------------------------------------------//

        protected virtual void AddBroadcastSpecialEventBonusRoundToQueue(PhantomArrayList<BonusInformation> theQueue)
        {
            // Bonus 86, which pays the redeemed amount; it shows no trigger text and runs outside
            // the payout task queue.
            BonusInformation pBonusInfo = new BonusInformation();

            pBonusInfo.bHideHUDItems = false;
            pBonusInfo.bNeedsToShowPaylineInfo = true;
            pBonusInfo.bNeedToShowTriggeredText = false;
            pBonusInfo.eTaskType = BonusRoundTasks.BONUS;
            pBonusInfo.iUniqueID = 86;
            pBonusInfo.fTimeToShowTriggered = 10.0f;
            pBonusInfo.fTimeToTransitionOutOf = 10.0f;
            pBonusInfo.m_bUsePayoutTaskQueue = false;
            pBonusInfo.line.winningLineType = WinningLineTypes.SPECIFIC_SYMBOLS;

            AddBonusToQueue(pBonusInfo, theQueue);
        }

        /// <summary>
        /// Bonus 99 is flagged bAddBonusOnlyPayoutEvent, and its empty line is added to the current
        /// main set before the bonus is queued.
        /// </summary>
        protected virtual void AddRedeemChargedReelsBonusToQueue(PhantomArrayList<BonusInformation> theQueue)
        {
            BonusInformation pBonusInfo = new BonusInformation();

            pBonusInfo.bHideHUDItems = false;
            pBonusInfo.bNeedsToShowPaylineInfo = false;
            pBonusInfo.bNeedToShowTriggeredText = false;
            pBonusInfo.bAddBonusOnlyPayoutEvent = true;
            pBonusInfo.eTaskType = BonusRoundTasks.BONUS;
            pBonusInfo.iUniqueID = 99;
            pBonusInfo.fTimeToShowTriggered = 100.0f;
            pBonusInfo.fTimeToTransitionOutOf = 100.0f;
            pBonusInfo.m_bUsePayoutTaskQueue = false;
            pBonusInfo.line.winningLineType = WinningLineTypes.SPECIFIC_SYMBOLS;

            this.pListReelSets[GetMainReelSetEnum(IsDoingFreeSpins)].AddWinningLine(pBonusInfo.line);

            AddBonusToQueue(pBonusInfo, theQueue);
        }

        /// <summary>
        /// Adds a pay line to the current main set that carries the redeem amount and a text label,
        /// with no symbols and a black paybox.
        /// </summary>
        protected void AddLinePayForRedeemPanelFunction()
        {
            WinningLineInfo payLine = new WinningLineInfo();
            payLine.creditsWon = this.m_i64BonusWinAmount;
            payLine.text = "Redeem Charged Reels For: " + PhantomUtil.GetAbbreviatedMoneyStringFromPennies(this.m_i64BonusWinAmount, (this.m_iBetPerLine >= 100), true, 1);
            payLine.winningSymbolCount = 0;
            payLine.payboxColor = new PhantomColor(0.0f, 0.0f, 0.0f, 1.0f);
            this.pListReelSets.At(GetMainReelSetEnum(IsDoingFreeSpins)).AddWinningLine(payLine);
        }

        public override long GetTotalBetAmount(bool includeFeatureBet)
        {
            // The total bet is the bet per line times 40 (20 × 2), and feature bets do not change
            // it: a bet per line of 5 gives 200.
            return this.m_iBetPerLine * (20L * 2L);
        }

        /// <summary>
        /// Uses the same factor of 40 as GetTotalBetAmount, so DoMaxBet's comparison is between
        /// bets per line.
        /// </summary>
        public override long GetMaxTotalBetAmount(bool includeFeatureBet)
        {
            return GetMaxBetPerLine() * (20L * 2L);
        }

        public override void StartCountup(long winAmount)
        {
            base.StartCountup(winAmount);
            // The dashboard redeem button is disabled as soon as a countup starts; UpdateGame
            // turns it back on once the countup and spin are done.
            pHydraButton_RedeemChargeButton.SetEnabled(false);
        }

        //--------------------------------------------------//

        public override void UpdateGame()
        {
            // Only the base game manages the dashboard button: it is disabled during a bonus, a
            // spin or a countup, and enabled once those finish if redeeming is active and the
            // button has not already been pressed.
            base.UpdateGame();

            if (!IsDoingFreeSpins)
            {
                if (this.m_eGameState == GameStates.DOING_BONUS || AreAnyReelsSpinning() || this.pSlotCelebrationManager.IsWinAmountAdjusting())
                {
                    pHydraButton_RedeemChargeButton.SetEnabled(false);
                }

                if (IsCountupAndSpinCompleted() && bRedeemChargeShouldBeActive)
                {
                    if (!this.bHasPressedDashboardRedeemChargeButton)
                    {
                        pHydraButton_RedeemChargeButton.SetEnabled(true);
                    }
                }
            }
        }

        /// <summary>
        /// When redeeming is active and the bet is not yet at its maximum, the max-bet key redeems
        /// instead. At max bet it behaves as usual, so with a max bet per line of 10 and a bet of
        /// 10, 400 &gt;= 400 and the key calls base.DoMaxBet.
        /// </summary>
        public override void DoMaxBet()
        {
            bool bWasMaxBet = false;

            if (GetTotalBetAmount(true) >= GetMaxTotalBetAmount(true))
            {
                bWasMaxBet = true;
            }
            else
            {
                bWasMaxBet = false;
            }

            if (bRedeemChargeShouldBeActive && !bWasMaxBet)
            {
                AddCustomRedeemButtonBonus();
            }
            else
            {
                base.DoMaxBet();
            }
        }

        /// <summary>
        /// Finishes any running countup first by awarding the rest and stopping celebrations, then
        /// either redeems or changes the bet.
        /// </summary>
        public override void DoBetOneCredit()
        {
            if (!IsCountupAndSpinCompleted())
            {
                AwardRemainingCredits();
                this.pSlotCelebrationManager.StopCelebrations();
            }

            if (bRedeemChargeShouldBeActive)
            {
                AddCustomRedeemButtonBonus();
            }
            else
            {
                base.DoBetOneCredit();
            }
        }

        /// <summary>
        /// Same rule as DoBetOneCredit for lowering the bet.
        /// </summary>
        public override void DoBetOneLessCredit()
        {
            if (!IsCountupAndSpinCompleted())
            {
                AwardRemainingCredits();
                this.pSlotCelebrationManager.StopCelebrations();
            }

            if (bRedeemChargeShouldBeActive)
            {
                AddCustomRedeemButtonBonus();
            }
            else
            {
                base.DoBetOneLessCredit();
            }
        }

        /// <summary>
        /// Redeeming takes priority over cash out. Otherwise cash out happens only when the countup
        /// and spin are done, a celebration manager exists and the win amount is not still
        /// adjusting; in any other case the request is dropped.
        /// </summary>
        protected override void DoCashOut(bool bForceCashOut)
        {
            if (bRedeemChargeShouldBeActive)
            {
                AddCustomRedeemButtonBonus();
            }
            else
            {
                if (IsCountupAndSpinCompleted())
                {
                    if (this.pSlotCelebrationManager != null)
                    {
                        if (!this.pSlotCelebrationManager.IsWinAmountAdjusting())
                        {
                            base.DoCashOut(bForceCashOut);
                        }
                    }
                }
            }
        }

        //--------------------------------------------------//

        protected virtual float GetBounceHeightForMiniSymbol()
        {
            // Zero here, which gives every reel a bounce height of zero in InitReelSet unless a
            // subclass overrides it.
            return 0.0f;
        }

        //--------------------------------------------------//

        public override void TransitionOutOfFreeSpins()
        {
            // Clears the spin and kill overlays after the base transition, so none remain over the
            // base game.
            base.TransitionOutOfFreeSpins();
            ClearSpinSymbolAnimations();
        }

        /// <summary>
        /// Each sprite's queue is cleared before its fade is set to 0, so a queued fade-in cannot
        /// bring it back.
        /// </summary>
        protected virtual void ClearSpinSymbolAnimations()
        {
            this.pSprite_SpinSymbolMultiplier.ClearActionsQueue();
            this.pSprite_SpinSymbolAnimation.ClearActionsQueue();
            this.pSprite_SpinSymbolMultiplier.SetFadeLevel(0.0f);
            this.pSprite_SpinSymbolAnimation.SetFadeLevel(0.0f);
            this.pSprite_KillSymbolAnimation.ClearActionsQueue();
            this.pSprite_KillSymbolText.ClearActionsQueue();
            this.pSprite_KillSymbolAnimation.SetFadeLevel(0.0f);
            this.pSprite_KillSymbolText.SetFadeLevel(0.0f);
        }

        //--------------------------------------------------//

        protected virtual bool ReelContainsBonusSymbol(int iSetID, int iReelID)
        {
            // True if any visible row of the reel holds a bonus symbol; HandleReelLandedEvent
            // calls it with reel 0 to decide whether to slow down the last reel.
            bool bContainsBonus = false;

            int iCurrRow;

            HydraReelSet pSet = this.pListReelSets.At(iSetID);

            // Rows 1 to iRowCountVisible, the same visible range the other scans use.
            for (iCurrRow = 1; iCurrRow <= this.iRowCountVisible; iCurrRow++)
            {
                if (pSet.GetHydraSymbolImage(iReelID, iCurrRow).IsBonusSymbol())
                {
                    bContainsBonus = true;
                }
            }

            return bContainsBonus;
        }

        /// <summary>
        /// For each bonus symbol on the landed reel, reel 0 plays one sound and a later reel plays
        /// another, but only if reel 0 also shows a bonus symbol. The sound plays once per matching
        /// row, so two bonus symbols on one reel play it twice.
        /// </summary>
        protected virtual void PlayBonusSymbolLandingSound(int iSetID, int iReelID)
        {
            int iCurrRow;

            HydraReelSet pSet = this.pListReelSets.At(iSetID);

            for (iCurrRow = 1; iCurrRow <= this.iRowCountVisible; iCurrRow++)
            {
                if (pSet.GetHydraSymbolImage(iReelID, iCurrRow).IsBonusSymbol())
                {
                    if (iReelID > 0)
                    {
                        if (ReelContainsBonusSymbol(iSetID, 0))
                        {
                            this.assetMap_Blade.pSample_BTriggerNewBB3EQ6.Play();
                        }
                    }
                    else
                    {
                        this.assetMap_Blade.pSample_BTriggerNewBB3EQ1.Play();
                    }
                }
            }
        }

        /// <summary>
        /// Fades in and starts the burst of every slot above zero, with the burst index from
        /// GetSetForThisMultiplier, so slot 2 lights burst 2 and slot 0 or 4 lights burst 0.
        /// </summary>
        protected virtual void ActivateMultiplierBursts(float fTime)
        {
            for (int iSetID = 0; iSetID < this.iArray_SuperChargedMultipliers.Length; iSetID++)
            {
                if (iArray_SuperChargedMultipliers[iSetID] > 0)
                {
                    pSprite_MultiplierBurst[GetSetForThisMultiplier(iSetID)].QueueFade(fTime, 0.0f, 1.0f, 0.0f);
                    pSprite_MultiplierBurst[GetSetForThisMultiplier(iSetID)].QueueStartAnimation(fTime);
                }
            }
        }
    }
}
