/*
 * Runs a bonus that reveals a prize card for each gold chip, meaning each cell whose entry in the
 * shared chip feature's iUpgradedChips equals 16. Each chip is flipped in turn. Its card, either a
 * single card or a three-card spread, flies to the screen centre, holds while award sounds play,
 * and returns to its cell. InitBonus counts the chips, takes one prize per chip from the math
 * model and fades out the respin theme. The host then calls UpdateBonusStates, UpdateGraphics and
 * RenderSymbolOverlayLayer each frame until IsFeatureComplete is true, and reads
 * GetBonusWinAmount. Dummy timer sprites gate each state change, and insta-spins bypass every such
 * wait.
 */
namespace RENNOTIA.Foundation.Slot.Hydra.JamesBondCasinoRoyale
{
    using System;
    using System.Collections.Generic;
    using UnityEngine;
    using Unity.IL2CPP.CompilerServices;
    
    
    /// <summary>
    /// In IL2CPP builds these options remove the runtime null, array-bounds and divide-by-zero
    /// checks for this class, so a bad column, row or layer index here is not reported by those
    /// checks.
    /// </summary>
    [Il2CppSetOption(Option.NullChecks, false)]
    [Il2CppSetOption(Option.ArrayBoundsChecks, false)]
    [Il2CppSetOption(Option.DivideByZeroChecks, false)]
    public class JamesBondCasinoRoyaleDoubleOSevenBonus
    {
        // @Member Variables
        private int _iState;
        /// <summary>
        /// The flow is INIT, CHEAT_GOLD_CHIP, FLIP_GOLD_CHIP_AND_MOVE_CARD, HOLD_CARD_AND_WAIT,
        /// MOVE_CARD_TO_BACK_TO_SYMPOS, IS_LAST_CHIP_FLIPPED. From there it loops back to
        /// CHEAT_GOLD_CHIP for the next chip, or goes on to END and then FINISH.
        /// </summary>
        private const int _STATE_INIT = 0;
        private const int _STATE_CHEAT_GOLD_CHIP = 1;
        private const int _STATE_FLIP_GOLD_CHIP_AND_MOVE_CARD = 2;
        private const int _STATE_HOLD_CARD_AND_WAIT = 3;
        private const int _STATE_MOVE_CARD_TO_BACK_TO_SYMPOS = 4;
        private const int _STATE_IS_LAST_CHIP_FLIPPED = 5;
        private const int _STATE_END = 6;
        private const int _STATE_FINISH = 7;
        private JamesBondCasinoRoyaleAssetMap _assetMap_Game;
        private JamesBondCasinoRoyaleMathModel _mathModel;
        /// <summary>
        /// This is shared state owned elsewhere. The bonus reads its iUpgradedChips grid, flip
        /// sprites, shaker, cheat flag and starting win, and writes to its prevent-shake timer and
        /// post-bonus reset.
        /// </summary>
        private JamesBondCasinoRoyaleChipFeature _chipFeature;
        private HydraReelSet _reelSet;
        private JamesBondCasinoRoyaleCelebrations _celebrations_JBCR;
        /// <summary>
        /// Receives extra hands whenever a prize of type 3 is awarded, in place of a credit payout.
        /// </summary>
        private JamesBondCasinoRoyaleCasinoBonus _casinoBonus;
        /// <summary>
        /// Cleared by InitBonus and set only in the FINISH state.
        /// </summary>
        private bool _bIsFeatureComplete;
        /// <summary>
        /// Multiplies each raw prize value into the amount added to the total and shown on card
        /// text.
        /// </summary>
        private long _lBetPerLine;
        private bool _bShowAsCash;
        /// <summary>
        /// Fixed at construction. When true, every state gate and the prevent-shake handoff run
        /// without waiting for their timers.
        /// </summary>
        private bool _bInstaSpinsEnabled;
        /// <summary>
        /// Its queued dummy actions set how long the current state lasts. A state may advance only
        /// once ActionsComplete reports the queue is done.
        /// </summary>
        private PhantomSprite _sprite_StateDummyTimer;
        private PhantomSprite _sprite_SFXDummy;
        /// <summary>
        /// Kept separate from the effects sprite so StopDoubleOSevenMusic can clear its queue
        /// without touching queued effect sounds.
        /// </summary>
        private PhantomSprite _sprite_MusicLooper;
        /// <summary>
        /// Covers the chip flip plus 200 ms. When it finishes, UpdateGraphics queues the chip
        /// feature's own prevent-shake timer.
        /// </summary>
        private PhantomSprite _sprite_SetPreventShakeTimer;
        /// <summary>
        /// Indexed [column][row]. InitGraphics replaces it with the chip feature's flip sprite
        /// array, so both classes use the same sprites.
        /// </summary>
        private PhantomSprite[][] _sprites_SymChipFlipGold;
        /// <summary>
        /// Indexed [column][row] with 5 columns and 6 rows. Row 0 is never filled, so every loop
        /// over these grids runs rows 1 to 5.
        /// </summary>
        private PhantomSprite[][] _sprites_007_Cards;
        private PhantomSprite[][] _sprites_007_ThreeCards;
        /// <summary>
        /// Set when a type 1 prize card is prepared. At FINISH it is passed to the celebrations
        /// object together with the major flag.
        /// </summary>
        private bool _bDoingMinor;
        /// <summary>
        /// Set when a type 0 prize card is prepared. Neither flag is cleared between chips, so one
        /// such prize anywhere in the bonus keeps it set.
        /// </summary>
        private bool _bDoingMajor;
        /// <summary>
        /// Rolled again for each chip in the FLIP state. The HOLD and MOVE states and
        /// UpdateGraphics read it to pick timings and the sprite to act on.
        /// </summary>
        private bool _bGoingToUseThreeCardAnimation;
        /// <summary>
        /// This is the total number of chips in the bonus. The next field counts the chips already
        /// finished, and the bonus ends when the two are equal.
        /// </summary>
        private int _iNumberOfGoldChips;
        private int _iCurrentGoldChipToAward;
        /// <summary>
        /// Element 0 is always the prize for the chip being shown. It is removed together with
        /// element 0 of the position list, so both lists stay aligned index for index.
        /// </summary>
        public List<PhantomPickemPrize> pickemPrizes_GoldChips;
        /// <summary>
        /// Filled once in the INIT state, row by row and column by column within a row, so chips
        /// are awarded in that order.
        /// </summary>
        private List<SlotSymbolPosition> _slotSymbolPositions_GoldChips;
        /// <summary>
        /// Starts from the chip feature's win total, then grows by prize value times bet per line
        /// for every credit prize.
        /// </summary>
        private long lTotalBonusPayoutAmount;
        /// <summary>
        /// These are the cross-hair layers of the single-card composition.
        /// SetupRandomCrossHairOnCardAECompLayers leaves one of them enabled, and the MOVE state
        /// disables any still enabled before the card goes back.
        /// </summary>
        private int[] _iCrossHairLayersToAdjust = new int[] {
                11,
                12,
                13};
        /// <summary>
        /// These are the cross-hair layers of the three-card composition.
        /// Setup007ThreeCardAnimation enables one of them at random.
        /// </summary>
        private int[] _iThreeCardCrossHairLayersToAdjust = new int[] {
                14,
                15,
                16};
        /// <summary>
        /// True means no handoff is pending. The FLIP state sets it false, and UpdateGraphics sets
        /// it back once the flip-plus-shake wait ends.
        /// </summary>
        private bool _bHasSetPreventShakeTimer = true;
        /// <summary>
        /// Hold time in milliseconds for a single card. The three-card path adds 2000 ms, giving a
        /// 9000 ms hold.
        /// </summary>
        private float _fTimeToWaitAndShowPlayerCard = 7000f;
        /// <summary>
        /// The chip feature must already expose its flip sprites and its shake setters, because
        /// InitGraphics uses them right away.
        /// </summary>
        public JamesBondCasinoRoyaleDoubleOSevenBonus(JamesBondCasinoRoyaleAssetMap assetMap, JamesBondCasinoRoyaleMathModel mathModel, HydraReelSet reelSet, JamesBondCasinoRoyaleChipFeature chipFeature, JamesBondCasinoRoyaleCelebrations celebrations_JBCR, JamesBondCasinoRoyaleCasinoBonus casinoBonus, bool bInstaSpinsEnabledIn)
        {
            this._assetMap_Game = assetMap;
            this._mathModel = mathModel;
            this._reelSet = reelSet;
            this._chipFeature = chipFeature;
            this._celebrations_JBCR = celebrations_JBCR;
            this._casinoBonus = casinoBonus;
            this._bInstaSpinsEnabled = bInstaSpinsEnabledIn;
            // InitArrays must come first, since InitGraphics writes into the outer arrays
            // allocated there.
            this.InitArrays();
            this.InitGraphics();
        }
        
        private void InitArrays()
        {
            this._slotSymbolPositions_GoldChips = new List<SlotSymbolPosition>();
            this.pickemPrizes_GoldChips = new List<PhantomPickemPrize>();
            // This placeholder is replaced in InitGraphics by the chip feature's own array.
            this._sprites_SymChipFlipGold = new PhantomSprite[5][];
            this._sprites_007_Cards = new PhantomSprite[5][];
            this._sprites_007_ThreeCards = new PhantomSprite[5][];
        }
        
        private void InitGraphics()
        {
            this._sprite_StateDummyTimer = new PhantomSprite();
            this._sprite_SFXDummy = new PhantomSprite();
            this._sprite_MusicLooper = new PhantomSprite();
            this._sprite_SetPreventShakeTimer = new PhantomSprite();
            // After this line the same array object is shared, so layer changes queued here on a
            // flip sprite are also seen by the chip feature.
            this._sprites_SymChipFlipGold = this._chipFeature.sprites_ChipFlipAnimations;
            for (int iColumn = 0; (iColumn < 5); iColumn++)
            {
                // Each column has six slots, but only rows 1 to 5 are filled, matching the row
                // numbers used with GetSymbolMidPosition and with the gold-chip positions.
                this._sprites_007_Cards[iColumn] = new PhantomSprite[6];
                this._sprites_007_ThreeCards[iColumn] = new PhantomSprite[6];
                for (int iRow = 1; (iRow < 6); iRow++)
                {
                    // Each cell gets its own sprite, built from its own Clone() of the composition
                    // data, for both card styles. Per-chip layer changes later go to that cell's
                    // sprites only.
                    this._sprites_007_Cards[iColumn][iRow] = PhantomSpriteFactory.CreateAnimatingAECompSprite(this._assetMap_Game.aeComp_007Bns_AECompData.Clone(), this._reelSet.GetSymbolMidPosition(iColumn, iRow), 0f);
                    this._sprites_007_ThreeCards[iColumn][iRow] = PhantomSpriteFactory.CreateAnimatingAECompSprite(this._assetMap_Game.aeComp_007Bns_ThreeCard_AECompData.Clone(), this._reelSet.GetSymbolMidPosition(iColumn, iRow), 0f);
                }
            }
            // Hands both card grids to the chip feature so its shake can include the cards.
            this._chipFeature.SetCardSpritesForShake(this._sprites_007_Cards);
            this._chipFeature.SetThreeCardSpritesForShake(this._sprites_007_ThreeCards);
        }
        
        /// <summary>
        /// Must run before the first UpdateBonusStates of each bonus. It resets the flags and
        /// counters, seeds the total from the chip win, and picks the starting state. Example: with
        /// 3 gold chips the state is INIT and the theme fades over 2000 ms. With 0 chips it goes
        /// straight to END with a 500 ms fade, so no card is ever revealed.
        /// </summary>
        public void InitBonus(long lBetPerLine, bool bShowAsCash)
        {
            this._lBetPerLine = lBetPerLine;
            this._bShowAsCash = bShowAsCash;
            this._bIsFeatureComplete = false;
            this._bDoingMajor = false;
            this._bDoingMinor = false;
            lTotalBonusPayoutAmount = this._chipFeature.lTotalWinAmount;
            _iNumberOfGoldChips = 0;
            _iCurrentGoldChipToAward = 0;
            // Example: if three cells of iUpgradedChips hold 16, the count is 3 and the math model
            // is asked for 3 prizes. The state machine then awards them from the head of the list
            // one at a time.
            this._iNumberOfGoldChips = this.CalculateNumberOfGoldChips();
            this.pickemPrizes_GoldChips = this._mathModel.GetGoldChipPrizes(this._iNumberOfGoldChips);
            float fWaitTime;
            if ((this._iNumberOfGoldChips > 0))
            {
                this._iState = _STATE_INIT;
                fWaitTime = 2000f;
            }
            else
            {
                this._iState = _STATE_END;
                fWaitTime = 500f;
            }
            // If the first theme sample is playing it is faded. Otherwise the second theme is
            // faded, whether or not it is playing.
            if (this._assetMap_Game.sample_CHIP_RESPIN_GTR_THEME.IsPlaying())
            {
                this._sprite_SFXDummy.QueueFadeOutSound(PhantomUtil.PhantomGetTimeMS(), fWaitTime, this._assetMap_Game.sample_CHIP_RESPIN_GTR_THEME, false);
            }
            else
            {
                this._sprite_SFXDummy.QueueFadeOutSound(PhantomUtil.PhantomGetTimeMS(), fWaitTime, this._assetMap_Game.sample_CHIP_RESPIN_GTR_THEME2, false);
            }
        }
        
        /// <summary>
        /// Call once per frame. The else-if chain runs at most one state per call, and each state
        /// needs either an idle state timer or insta-spins. fTime is read once, so every action
        /// queued in a call is timed from the same moment.
        /// </summary>
        public void UpdateBonusStates()
        {
            float fTime = PhantomUtil.PhantomGetTimeMS();
            if (((this._sprite_StateDummyTimer.ActionsComplete() 
                        || this._bInstaSpinsEnabled) 
                        && (this._iState == _STATE_INIT)))
            {
                // Gathers the same cells that CalculateNumberOfGoldChips counted. The row is
                // passed zero-based to the sub-reel index but stored one-based for the sprite
                // grids. Example: column 2, row 3 reads entry 2 + 2*5 = 12 and stores (2, 3).
                for (int iRow = 1; (iRow <= 5); iRow++)
                {
                    for (int iColumn = 0; (iColumn < 5); iColumn++)
                    {
                        int iSubReelID = this.GetSubReelIDFromPosition(iColumn, (iRow - 1));
                        if ((this._chipFeature.iUpgradedChips[iSubReelID] == 16))
                        {
                            this._slotSymbolPositions_GoldChips.Add(new SlotSymbolPosition(iColumn, iRow));
                        }
                    }
                }
                // The awarded sound plays at +2000 ms and the cymbal roll at +10000 ms. The final
                // bullet music starts at +10600 ms with its last argument true, and
                // StopDoubleOSevenMusic later stops it.
                this._sprite_SFXDummy.QueuePlaySound((fTime + 2000f), this._assetMap_Game.sample_CF_CARD_SHOWER_AWARDED);
                this._sprite_MusicLooper.QueuePlaySound((fTime + 10000f), this._assetMap_Game.sample_Cym_Roll_Shorter);
                this._sprite_MusicLooper.QueuePlaySound(((fTime + 2000f) 
                                + 8600f), this._assetMap_Game.sample_CF_CARD_SHOWER_FINAL_BULLET_MUSIC, true);
                // Cards moved to the screen centre in an earlier bonus now start from their own
                // cells.
                this.ResetDoubleOSevenCardsBackToTheirSymbolPositions();
                // No timer is queued here, so CHEAT_GOLD_CHIP can run on the next frame.
                this._iState = _STATE_CHEAT_GOLD_CHIP;
            }
            else
            {
                if (((this._sprite_StateDummyTimer.ActionsComplete() 
                            || this._bInstaSpinsEnabled) 
                            && (this._iState == _STATE_CHEAT_GOLD_CHIP)))
                {
                    // The machine stays in this state, on every chip including the first, for as
                    // long as the chip feature's bIsCheatingBonus flag is true.
                    if ((this._chipFeature.bIsCheatingBonus == false))
                    {
                        this._iState = _STATE_FLIP_GOLD_CHIP_AND_MOVE_CARD;
                    }
                }
                else
                {
                    if (((this._sprite_StateDummyTimer.ActionsComplete() 
                                || this._bInstaSpinsEnabled) 
                                && (this._iState == _STATE_FLIP_GOLD_CHIP_AND_MOVE_CARD)))
                    {
                        // Element 0 of the position list is always the chip being revealed now.
                        int iReelColumn = this._slotSymbolPositions_GoldChips[0].reel;
                        int iReelRow = this._slotSymbolPositions_GoldChips[0].row;
                        this._bGoingToUseThreeCardAnimation = false;
                        float fGoldChipAnimLength;
                        // Unity's integer Random.Range excludes its upper bound, so the roll is 1
                        // to 100. Values up to 65 choose the three-card path, 65 chances in 100.
                        int iDice = UnityEngine.Random.Range(1, 101);
                        if ((iDice <= 65))
                        {
                            this._bGoingToUseThreeCardAnimation = true;
                        }
                        // Both card styles are prepared for every chip, even though only the
                        // chosen one is faded in and moved. This call is also where the minor and
                        // major flags get set.
                        this.Setup007CardLayersForVariousCardTypes(fTime, this._sprites_007_Cards[iReelColumn][iReelRow], this.pickemPrizes_GoldChips[0].iPrizeType, this.pickemPrizes_GoldChips[0].iPrizeValue);
                        this.Setup007ThreeCardAnimation(this._sprites_007_ThreeCards[iReelColumn][iReelRow], this.pickemPrizes_GoldChips[0].iPrizeType, this.pickemPrizes_GoldChips[0].iPrizeValue);
                        this.SetupRandomCrossHairOnCardAECompLayers(this._sprites_007_Cards[iReelColumn][iReelRow]);
                        // A prize type of 3 is a Freespin award type
                        if ((this.pickemPrizes_GoldChips[0].iPrizeType != 3))
                        {
                            // Example: a prize value of 50 with a bet per line of 20 adds 1000 to
                            // the total.
                            this.lTotalBonusPayoutAmount += (this.pickemPrizes_GoldChips[0].iPrizeValue * this._lBetPerLine);
                        }
                        else
                        {
                            this._casinoBonus.AddToTheTotalNumberOfHands(((int)(this.pickemPrizes_GoldChips[0].iPrizeValue)));
                        }
                        // Chooses which of flip layers 11 and 12 shows for this prize type. Both
                        // are then disabled once the flip ends.
                        this.EnableProperCardLayerOnGoldChipFlipAnimation(fTime, this._sprites_SymChipFlipGold[iReelColumn][iReelRow], this.pickemPrizes_GoldChips[0].iPrizeType);
                        // The card's fade, animation and move are all queued at fTime plus this
                        // length, so the card appears only after the chip finishes flipping.
                        fGoldChipAnimLength = this._sprites_SymChipFlipGold[iReelColumn][iReelRow].GetAEComp().GetAnimationDuration(-1, -1, -1f);
                        this._sprites_SymChipFlipGold[iReelColumn][iReelRow].SetFadeLevel(1f);
                        this._sprites_SymChipFlipGold[iReelColumn][iReelRow].QueueStartAnimation(fTime);
                        // The shake starts as the flip ends. The prevent-shake timer queued next
                        // runs 200 ms longer than the flip.
                        this._chipFeature.Shake(this._chipFeature.sprite_Shaker, (fTime + fGoldChipAnimLength), 200f, 50f, 0.005f, 0.005f);
                        this._sprite_SetPreventShakeTimer.QueueDummyAction(fTime, (fGoldChipAnimLength + 200f)); // Giving it 200 ms to let the shaking animation complete
                        // UpdateGraphics sees this as a pending handoff once the prevent-shake
                        // timer completes.
                        this._bHasSetPreventShakeTimer = false;
                        this._sprite_SFXDummy.QueuePlaySound(fTime, this._assetMap_Game.sample_CF_GOLD_CHIP_FLIP);
                        if (this._bGoingToUseThreeCardAnimation)
                        {
                            // Setup the fade animation on for the prize part of the Three 007 Card animation
                            this._sprites_007_ThreeCards[iReelColumn][iReelRow].QueueFade((fTime + fGoldChipAnimLength), 0.0f, 1f, 250f);
                            // Layer 7 of the nested sprites in layers 0 and 3, and layer 7 of the
                            // three-card sprite itself, are faded in at fTime. The outer
                            // three-card sprite fades in only when the flip ends. Null checks skip
                            // any layer without a replacement sprite.
                            if ((this._sprites_007_ThreeCards[iReelColumn][iReelRow].GetAEComp().GetLayer(0).GetReplacementSprite().GetAEComp().GetLayer(7).GetReplacementSprite() != null))
                            {
                                this._sprites_007_ThreeCards[iReelColumn][iReelRow].GetAEComp().GetLayer(0).GetReplacementSprite().GetAEComp().GetLayer(7).GetReplacementSprite().QueueFade(fTime, 0.0f, 1f, 250f);
                            }
                            if ((this._sprites_007_ThreeCards[iReelColumn][iReelRow].GetAEComp().GetLayer(3).GetReplacementSprite().GetAEComp().GetLayer(7).GetReplacementSprite() != null))
                            {
                                this._sprites_007_ThreeCards[iReelColumn][iReelRow].GetAEComp().GetLayer(3).GetReplacementSprite().GetAEComp().GetLayer(7).GetReplacementSprite().QueueFade(fTime, 0.0f, 1f, 250f);
                            }
                            if ((this._sprites_007_ThreeCards[iReelColumn][iReelRow].GetAEComp().GetLayer(7).GetReplacementSprite() != null))
                            {
                                this._sprites_007_ThreeCards[iReelColumn][iReelRow].GetAEComp().GetLayer(7).GetReplacementSprite().QueueFade(fTime, 0.0f, 1f, 250f);
                            }
                        }
                        else
                        {
                            // Single 007 card data stuff
                            this._sprites_007_Cards[iReelColumn][iReelRow].QueueFade((fTime + fGoldChipAnimLength), 0.0f, 1f, 250f);
                            // The single card's layer 4 holds the credit text only for type 2
                            // prizes. The null check skips the fade when no replacement sprite was
                            // set.
                            if ((this._sprites_007_Cards[iReelColumn][iReelRow].GetAEComp().GetLayer(4).GetReplacementSprite() != null))
                            {
                                this._sprites_007_Cards[iReelColumn][iReelRow].GetAEComp().GetLayer(4).GetReplacementSprite().QueueFade(fTime, 0.0f, 1f, 250f);
                            }
                        }
                        // Coincidence Frame Gold Chip Asset data stuff
                        this._sprites_SymChipFlipGold[iReelColumn][iReelRow].QueueDisableAECompLayer((fTime + fGoldChipAnimLength), 11, true);// Disable Cross Hair
                        this._sprites_SymChipFlipGold[iReelColumn][iReelRow].QueueDisableAECompLayer((fTime + fGoldChipAnimLength), 12, true);// Disable Credit
                        // 007 Card AECompSprite Assets Data Started over here
                        if (_bGoingToUseThreeCardAnimation)
                        {
                            // Sets layers 0, 3 and 6, which hold the left, right and centre attach
                            // sprites, so each animates its attached layers together. The outer
                            // animation starts when the flip ends.
                            this._sprites_007_ThreeCards[iReelColumn][iReelRow].GetAEComp().GetLayer(0).GetReplacementSprite().GetAEComp().SetAttachedLayersToAnimateSimultaneously(true);
                            this._sprites_007_ThreeCards[iReelColumn][iReelRow].GetAEComp().GetLayer(3).GetReplacementSprite().GetAEComp().SetAttachedLayersToAnimateSimultaneously(true);
                            this._sprites_007_ThreeCards[iReelColumn][iReelRow].GetAEComp().GetLayer(6).GetReplacementSprite().GetAEComp().SetAttachedLayersToAnimateSimultaneously(true);
                            this._sprites_007_ThreeCards[iReelColumn][iReelRow].QueueStartAnimation((fTime + fGoldChipAnimLength));
                            // Each nested layer-0 animation is started only if that layer is
                            // enabled, and at the same time as the outer card.
                            if (_sprites_007_ThreeCards[iReelColumn][iReelRow].GetAEComp().GetLayer(0).GetReplacementSprite().GetAEComp().GetLayer(0).IsDisabled() == false)
                            {
                                this._sprites_007_ThreeCards[iReelColumn][iReelRow].GetAEComp().GetLayer(0).GetReplacementSprite().GetAEComp().GetLayer(0).GetReplacementSprite().QueueStartAnimation((fTime + fGoldChipAnimLength));
                            }
                            if (this._sprites_007_ThreeCards[iReelColumn][iReelRow].GetAEComp().GetLayer(3).GetReplacementSprite().GetAEComp().GetLayer(0).IsDisabled() == false)
                            {
                                this._sprites_007_ThreeCards[iReelColumn][iReelRow].GetAEComp().GetLayer(3).GetReplacementSprite().GetAEComp().GetLayer(0).GetReplacementSprite().QueueStartAnimation((fTime + fGoldChipAnimLength));
                            }
                            if (this._sprites_007_ThreeCards[iReelColumn][iReelRow].GetAEComp().GetLayer(6).GetReplacementSprite().GetAEComp().GetLayer(0).IsDisabled() == false)
                            {
                                this._sprites_007_ThreeCards[iReelColumn][iReelRow].GetAEComp().GetLayer(6).GetReplacementSprite().GetAEComp().GetLayer(0).GetReplacementSprite().QueueStartAnimation((fTime + fGoldChipAnimLength));
                            }
                            // These steps use fixed times of 3800 and 3900 ms rather than the flip
                            // length. They fade in and start the centre attach's layer 8 particle,
                            // then disable that attach's layers 5 and 6.
                            this._sprites_007_ThreeCards[iReelColumn][iReelRow].GetAEComp().GetLayer(6).GetReplacementSprite().GetAEComp().GetLayer(8).GetReplacementSprite().QueueFade((fTime + 3800f), 0f, 1f, 10f);
                            this._sprites_007_ThreeCards[iReelColumn][iReelRow].GetAEComp().GetLayer(6).GetReplacementSprite().GetAEComp().GetLayer(8).GetReplacementSprite().QueueStartAnimation((fTime + 3800f));
                            this._sprites_007_ThreeCards[iReelColumn][iReelRow].GetAEComp().GetLayer(6).GetReplacementSprite().QueueDisableAECompLayer((fTime + 3800f), 5, true);
                            this._sprites_007_ThreeCards[iReelColumn][iReelRow].GetAEComp().GetLayer(6).GetReplacementSprite().QueueDisableAECompLayer((fTime + 3900f), 6, true);
                            // The three-card sprite moves from its cell's middle to the screen
                            // centre over 1000 ms. The single card below moves from wherever it
                            // currently is.
                            this._sprites_007_ThreeCards[iReelColumn][iReelRow].QueueMove((fTime + fGoldChipAnimLength), this._reelSet.GetSymbolMidPosition(iReelColumn, iReelRow), this._assetMap_Game.rect_CenterScreen.Center(), 1000f);
                        }
                        else
                        {
                            this._sprites_007_Cards[iReelColumn][iReelRow].QueueStartAnimation((fTime + fGoldChipAnimLength));
                            this._sprites_007_Cards[iReelColumn][iReelRow].QueueMoveFromCurrentPosition((fTime + fGoldChipAnimLength), this._assetMap_Game.rect_CenterScreen.Center(), 1000f);
                        }
                        // Two flip sounds play at +1700 and +2300 ms whichever card style was
                        // chosen.
                        this._sprite_SFXDummy.QueuePlaySound((fTime + 1700f), this._assetMap_Game.sample_CF_SHOWER_CARD_SHOWER_CANDIDATE_FLIP);
                        this._sprite_SFXDummy.QueuePlaySound((fTime + 2300f), this._assetMap_Game.sample_CF_SHOWER_CARD_SHOWER_CANDIDATE_FLIP);
                        if (this._bGoingToUseThreeCardAnimation)
                        {
                            // The two gunshots are 200 ms apart. They start 2000 ms later for
                            // three cards (6300 ms) than for one card (4300 ms).
                            float fGunShotWaitTime = 6300f;
                            this._sprite_SFXDummy.QueuePlaySound((fTime + fGunShotWaitTime), this._assetMap_Game.sample_CHIP_CARD_SHOWER_GUN_SHOT_2);
                            this._sprite_SFXDummy.QueuePlaySound(((fTime + fGunShotWaitTime) 
                                            + 200f), this._assetMap_Game.sample_CHIP_CARD_SHOWER_GUN_SHOT_2);
                        }
                        else
                        {
                            float fGunShotWaitTime = 4300f;
                            this._sprite_SFXDummy.QueuePlaySound((fTime + fGunShotWaitTime), this._assetMap_Game.sample_CHIP_CARD_SHOWER_GUN_SHOT_2);
                            this._sprite_SFXDummy.QueuePlaySound(((fTime + fGunShotWaitTime) 
                                            + 200f), this._assetMap_Game.sample_CHIP_CARD_SHOWER_GUN_SHOT_2);
                        }
                        // FLIP queues no state timer, so HOLD runs on the next frame and sets the
                        // real wait.
                        this._iState = _STATE_HOLD_CARD_AND_WAIT;
                    }
                    else
                    {
                        if (((this._sprite_StateDummyTimer.ActionsComplete() 
                                    || this._bInstaSpinsEnabled) 
                                    && (this._iState == _STATE_HOLD_CARD_AND_WAIT)))
                        {
                            // Passing the index plus 1 gives the one-based number of this chip.
                            // When it equals the chip count, QueuePlayShowerAwardSFX treats the
                            // chip as the last one. Example: three-card path, award sound at +7000
                            // ms, hold of 7000 + 2000 = 9000 ms.
                            if (_bGoingToUseThreeCardAnimation)
                            {
                                // Need extra time to wait for SFX and Animation
                                this.QueuePlayShowerAwardSFX((fTime + 7000f), this.pickemPrizes_GoldChips[0].iPrizeType, (_iCurrentGoldChipToAward + 1), _bGoingToUseThreeCardAnimation);
                                this._sprite_StateDummyTimer.QueueDummyAction(fTime, (_fTimeToWaitAndShowPlayerCard + 2000f));
                            }
                            else
                            {
                                this.QueuePlayShowerAwardSFX((fTime + 5000f), this.pickemPrizes_GoldChips[0].iPrizeType, (_iCurrentGoldChipToAward + 1), _bGoingToUseThreeCardAnimation);
                                this._sprite_StateDummyTimer.QueueDummyAction(fTime, _fTimeToWaitAndShowPlayerCard);
                            }
                            // The move back starts only when this hold timer runs out.
                            this._iState = _STATE_MOVE_CARD_TO_BACK_TO_SYMPOS;
                        }
                        else
                        {
                            if (((this._sprite_StateDummyTimer.ActionsComplete() 
                                        || this._bInstaSpinsEnabled) 
                                        && (this._iState == _STATE_MOVE_CARD_TO_BACK_TO_SYMPOS)))
                            {
                                // Disables any cross-hair layer still enabled on the chosen card,
                                // moves the card back to its cell over 650 ms, and waits 2000 ms
                                // before the chip is closed out.
                                int iReelColumn = this._slotSymbolPositions_GoldChips[0].reel;
                                int iReelRow = this._slotSymbolPositions_GoldChips[0].row;
                                if (_bGoingToUseThreeCardAnimation)
                                {
                                    for (int iIndex = 0; (iIndex < this._iThreeCardCrossHairLayersToAdjust.Length); iIndex++)
                                    {
                                        if ((this._sprites_007_ThreeCards[iReelColumn][iReelRow].GetAEComp().GetLayer(this._iThreeCardCrossHairLayersToAdjust[iIndex]).IsDisabled() == false))
                                        {
                                            this._sprites_007_ThreeCards[iReelColumn][iReelRow].QueueDisableAECompLayer(fTime, this._iThreeCardCrossHairLayersToAdjust[iIndex], true);
                                        }
                                    }
                                    this._sprites_007_ThreeCards[iReelColumn][iReelRow].QueueMoveFromCurrentPosition(fTime, this._reelSet.GetSymbolMidPosition(iReelColumn, iReelRow), 650f);
                                }
                                else
                                {
                                    for (int iIndex = 0; (iIndex < this._iCrossHairLayersToAdjust.Length); iIndex++)
                                    {
                                        if ((this._sprites_007_Cards[iReelColumn][iReelRow].GetAEComp().GetLayer(this._iCrossHairLayersToAdjust[iIndex]).IsDisabled() == false))
                                        {
                                            this._sprites_007_Cards[iReelColumn][iReelRow].QueueDisableAECompLayer(fTime, this._iCrossHairLayersToAdjust[iIndex], true);
                                        }
                                    }
                                    this._sprites_007_Cards[iReelColumn][iReelRow].QueueMoveFromCurrentPosition(fTime, this._reelSet.GetSymbolMidPosition(iReelColumn, iReelRow), 650f);
                                }
                                this._sprite_StateDummyTimer.QueueDummyAction(fTime, 2000f);
                                this._iState = _STATE_IS_LAST_CHIP_FLIPPED;
                            }
                            else
                            {
                                if (((this._sprite_StateDummyTimer.ActionsComplete() 
                                            || this._bInstaSpinsEnabled) 
                                            && (this._iState == _STATE_IS_LAST_CHIP_FLIPPED)))
                                {
                                    // Removing element 0 from both lists makes the next chip and
                                    // its prize the new element 0. Example with 3 chips: after the
                                    // third pass the index is 3, which equals the count, so the
                                    // state becomes END.
                                    this._slotSymbolPositions_GoldChips.RemoveAt(0);
                                    this.pickemPrizes_GoldChips.RemoveAt(0);
                                    this._iCurrentGoldChipToAward++;
                                    if ((this._iCurrentGoldChipToAward == this._iNumberOfGoldChips))
                                    {
                                        this._iState = _STATE_END;
                                    }
                                    else
                                    {
                                        // Returns to CHEAT_GOLD_CHIP rather than INIT, so
                                        // positions are not gathered again and the music is not
                                        // requeued.
                                        this._iState = _STATE_CHEAT_GOLD_CHIP;
                                    }
                                }
                                else
                                {
                                    if (((this._sprite_StateDummyTimer.ActionsComplete() 
                                                || this._bInstaSpinsEnabled) 
                                                && (this._iState == _STATE_END)))
                                    {
                                        // The chip feature is reset first. ResetBonus then empties
                                        // both lists, so the overlay stops drawing a current chip.
                                        this._chipFeature.ResetPostBonusVariables();
                                        this.ResetBonus();
                                        this._iState = _STATE_FINISH;
                                    }
                                    else
                                    {
                                        if (((this._sprite_StateDummyTimer.ActionsComplete() 
                                                    || this._bInstaSpinsEnabled) 
                                                    && (this._iState == _STATE_FINISH)))
                                        {
                                            // The state stays FINISH, so every later call sets the
                                            // flag and the celebration again until the host stops
                                            // calling.
                                            this._bIsFeatureComplete = true;
                                            this._celebrations_JBCR.SetMinorMajorCelebration(this._bDoingMinor, this._bDoingMajor);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }
        
        public bool IsFeatureComplete()
        {
            return this._bIsFeatureComplete;
        }
        
        /// <summary>
        /// Also clears the state timer's queue, so END moves on to FINISH on the next frame.
        /// </summary>
        private void ResetBonus()
        {
            this._slotSymbolPositions_GoldChips.Clear();
            this.pickemPrizes_GoldChips.Clear();
            this._sprite_StateDummyTimer.ClearActionsQueue();
        }
        
        /// <summary>
        /// Includes the chip feature's win that InitBonus used as the starting value, not only this
        /// bonus's credit prizes.
        /// </summary>
        public long GetBonusWinAmount()
        {
            return this.lTotalBonusPayoutAmount;
        }
        
        /// <summary>
        /// Calls Update on the helper sprites and on every card sprite. The state machine reads
        /// ActionsComplete on these helper sprites to decide when to move on.
        /// </summary>
        public void UpdateGraphics()
        {
            this._sprite_StateDummyTimer.Update();
            this._sprite_SFXDummy.Update();
            this._sprite_MusicLooper.Update();
            this._sprite_SetPreventShakeTimer.Update();
            // Runs once per flip. The chip feature's prevent-shake timer gets 7500 ms for the
            // three-card path or 5500 ms for a single card, and the flag stops the handoff from
            // repeating.
            if (((this._sprite_SetPreventShakeTimer.ActionsComplete() 
                        || this._bInstaSpinsEnabled) 
                        && (this._bHasSetPreventShakeTimer == false)))
            {
                this._bHasSetPreventShakeTimer = true;
                if (_bGoingToUseThreeCardAnimation)
                {
                    _chipFeature.sprite_PreventShakeUpdateTimer.QueueDummyAction(PhantomUtil.PhantomGetTimeMS(), 7500f);
                }
                else
                {
                    _chipFeature.sprite_PreventShakeUpdateTimer.QueueDummyAction(PhantomUtil.PhantomGetTimeMS(), 5500f);
                }
            }
            // Rows 1 to 5 only, because row 0 of each card grid is null.
            for (int iRow = 1; (iRow <= 5); iRow++)
            {
                for (int iColumn = 0; (iColumn < 5); iColumn++)
                {
                    this._sprites_007_Cards[iColumn][iRow].Update();
                    this._sprites_007_ThreeCards[iColumn][iRow].Update();
                }
            }
        }
        
        /// <summary>
        /// Draws every card sprite. While a chip is active, it then draws that chip's flip sprite
        /// and both of its card sprites a second time, so they appear above the other cells.
        /// </summary>
        public void RenderSymbolOverlayLayer()
        {
            int iReelColumn;
            int iReelRow;
            for (int iRow = 1; (iRow <= 5); iRow++)
            {
                for (int iColumn = 0; (iColumn < 5); iColumn++)
                {
                    this._sprites_007_Cards[iColumn][iRow].Draw();
                    this._sprites_007_ThreeCards[iColumn][iRow].Draw();
                }
            }
            if ((this._slotSymbolPositions_GoldChips.Count > 0))
            {
                iReelColumn = this._slotSymbolPositions_GoldChips[0].reel;
                iReelRow = this._slotSymbolPositions_GoldChips[0].row;
                this._sprites_SymChipFlipGold[iReelColumn][iReelRow].Draw();
                this._sprites_007_Cards[iReelColumn][iReelRow].Draw();
                this._sprites_007_ThreeCards[iReelColumn][iReelRow].Draw();
            }
        }
        
        /// <summary>
        /// First enables layers 0 to 16 and queues the shrapnel particle into layer 7, then
        /// branches on prize type. Type 1 puts the minor particle in layer 0. Type 0 puts the major
        /// particle there and disables layers 2 to 5. Type 2 disables layers 5 and 8 and puts the
        /// credit text in layer 4. Type 3 disables layers 3 to 5. Any other type gets only the
        /// first steps.
        /// </summary>
        private void Setup007CardLayersForVariousCardTypes(float fTime, PhantomSprite sprite_007Aecomp, int iCardTypeEnum, long lCurrentPrizeValue)
        {
            PhantomSprite sprite_MidCenter;
            // Enable all layers
            for (int i = 0; (i < 17); i++)
            {
                sprite_007Aecomp.GetAEComp().SetLayerDisabled(i, false);
            }
            PhantomSprite CardShrapSprite = PhantomSpriteFactory.CreateParticleSprite(this._assetMap_Game.particle_CardShrap.Clone(), _assetMap_Game.rect_CenterScreen.Center(), 1f, true, true);
            sprite_007Aecomp.GetAEComp().SetAttachedLayersToAnimateSimultaneously(true);
            sprite_007Aecomp.QueueReplaceAECompLayerWithPhantomSprite(fTime, 7, CardShrapSprite.Clone());
            if ((iCardTypeEnum == 1))
            {
                sprite_MidCenter = PhantomSpriteFactory.CreateParticleSprite(this._assetMap_Game.particle_Minor, _assetMap_Game.rect_CenterScreen.Center(), 1f, true, true);
                sprite_007Aecomp.QueueReplaceAECompLayerWithPhantomSprite(fTime, 0, sprite_MidCenter.Clone());
                this._bDoingMinor = true;
            }
            else if ((iCardTypeEnum == 0))
            {
                sprite_MidCenter = PhantomSpriteFactory.CreateParticleSprite(this._assetMap_Game.particle_Major, _assetMap_Game.rect_CenterScreen.Center(), 1f, true, true);
                sprite_007Aecomp.GetAEComp().SetAttachedLayersToAnimateSimultaneously(true);
                sprite_007Aecomp.QueueReplaceAECompLayerWithPhantomSprite(fTime, 0, sprite_MidCenter.Clone());
                sprite_007Aecomp.QueueDisableAECompLayer(fTime, 2, true);
                sprite_007Aecomp.QueueDisableAECompLayer(fTime, 3, true);
                sprite_007Aecomp.QueueDisableAECompLayer(fTime, 4, true);
                sprite_007Aecomp.QueueDisableAECompLayer(fTime, 5, true);
                this._bDoingMajor = true;
            }
            else if ((iCardTypeEnum == 2))
            {
                sprite_007Aecomp.QueueDisableAECompLayer(fTime, 5, true);
                sprite_007Aecomp.QueueDisableAECompLayer(fTime, 8, true);
                // Example: a prize value of 50 and a bet per line of 20 format 1000 pennies. The
                // third argument is true only when the bet per line is at least 100.
                string szCurrentPrizeValue = HydraUtil.GetFormattedNumberStringFromPennies((lCurrentPrizeValue * this._lBetPerLine), true, (this._lBetPerLine >= 100L), false, 1, this._bShowAsCash);
                // The colour is chosen from the raw prize value, before it is multiplied by the
                // bet. Up to 1999 uses the red font, anything higher uses the yellow font.
                if ((lCurrentPrizeValue <= 1999L))
                {
                    sprite_MidCenter = PhantomSpriteFactory.CreateFontSprite(this._assetMap_Game.font_CardCreditRedFont, _assetMap_Game.rect_CenterScreen.Center(), 1f, szCurrentPrizeValue, sprite_007Aecomp.GetAEComp().GetLayer(4).GetDrawWidth());
                }
                else
                {
                    sprite_MidCenter = PhantomSpriteFactory.CreateFontSprite(this._assetMap_Game.font_CardCreditYellowFont, _assetMap_Game.rect_CenterScreen.Center(), 1f, szCurrentPrizeValue, sprite_007Aecomp.GetAEComp().GetLayer(4).GetDrawWidth());
                }
                sprite_007Aecomp.QueueReplaceAECompLayerWithPhantomSprite(fTime, 4, sprite_MidCenter.Clone());
            }
            else if ((iCardTypeEnum == 3))
            {
                sprite_007Aecomp.QueueDisableAECompLayer(fTime, 3, true);
                sprite_007Aecomp.QueueDisableAECompLayer(fTime, 4, true);
                sprite_007Aecomp.QueueDisableAECompLayer(fTime, 5, true);
            }
        }
        
        /// <summary>
        /// Builds a left, a right and a centre attach sprite and puts them into layers 0, 3 and 6
        /// of the three-card composition. The centre card shows the real prize, while the left and
        /// right cards come from the math model's GetLeftAndRightPrize. Only the centre prize is
        /// ever added to the payout.
        /// </summary>
        private void Setup007ThreeCardAnimation(PhantomSprite sprite_007_ThreeCard_Aecomp, int iCenterCardTypeEnum, long lCurrentPrizeValue)
        {
            int[] iCrossHairLayerToMove = new int[] {
                    14,
                    15,
                    16};
            int[] iCenterCardLayersToDisable = new int[] {
                    1,
                    2,
                    4,
                    5,
                    10,
                    11,
                    12,
                    13};
            // Disables all three cross-hair layers, then enables one. Random.Range(14, 17) returns
            // 14, 15 or 16.
            for (int iIndex = 0; (iIndex < iCrossHairLayerToMove.Length); iIndex++)
            {
                sprite_007_ThreeCard_Aecomp.GetAEComp().SetLayerDisabled(iCrossHairLayerToMove[iIndex], true);
            }
            int iCrossHairLayerIDToEnable = UnityEngine.Random.Range(14, 17);
            sprite_007_ThreeCard_Aecomp.GetAEComp().SetLayerDisabled(iCrossHairLayerIDToEnable, false);
            // use the method in the math model to generate the other two numbers
            PhantomPickemPrize[] generatedPrizes = this._mathModel.GetLeftAndRightPrize(iCenterCardTypeEnum, ((int)(lCurrentPrizeValue)));
            int iLeftCardTypeEnum = generatedPrizes[0].iPrizeType;
            int iRightCardTypeEnum = generatedPrizes[1].iPrizeType;
            long lLeftPrizeValue = generatedPrizes[0].iPrizeValue;
            long lRightPrizeValue = generatedPrizes[1].iPrizeValue;
            // SetLayerDisabled is given false, so every layer in this list is enabled. The next
            // lines then disable layers 2, 5, 11 and 13 when their matching card is type 2.
            for (int iIndex = 0; (iIndex < iCenterCardLayersToDisable.Length); iIndex++)
            {
                sprite_007_ThreeCard_Aecomp.GetAEComp().SetLayerDisabled(iCenterCardLayersToDisable[iIndex], false);
            }
            bool isLeftCardMinor = (iLeftCardTypeEnum == 2);
            bool isRightCardMinor = (iRightCardTypeEnum == 2);
            bool isCenterCardMinor = (iCenterCardTypeEnum == 2);
            sprite_007_ThreeCard_Aecomp.GetAEComp().SetLayerDisabled(2, isLeftCardMinor);
            sprite_007_ThreeCard_Aecomp.GetAEComp().SetLayerDisabled(5, isRightCardMinor);
            sprite_007_ThreeCard_Aecomp.GetAEComp().SetLayerDisabled(11, isCenterCardMinor);
            sprite_007_ThreeCard_Aecomp.GetAEComp().SetLayerDisabled(13, isCenterCardMinor);
            PhantomSprite sprite_CardShrapPhantomSprite = PhantomSpriteFactory.CreateParticleSprite(this._assetMap_Game.particle_CardShrap.Clone(), _assetMap_Game.rect_CenterScreen.Center(), 1f, true, true);
            PhantomSprite sprite_MajorParticlePhantomSprite = PhantomSpriteFactory.CreateParticleSprite(this._assetMap_Game.particle_Major.Clone(), _assetMap_Game.rect_CenterScreen.Center(), 1f, true, true);
            PhantomSprite sprite_MinorParticlePhantomSprite = PhantomSpriteFactory.CreateParticleSprite(this._assetMap_Game.particle_Minor.Clone(), _assetMap_Game.rect_CenterScreen.Center(), 1f, true, true);
            // Every font sprite starts with this text, 1337 times the bet per line. SetText below
            // replaces it on each clone with that card's own value.
            string szFlatJackpot = HydraUtil.GetFormattedNumberStringFromPennies((1337L * this._lBetPerLine), true, (this._lBetPerLine >= 100L), false, 1, this._bShowAsCash);
            // The text width is taken from layer 7 of the card-attach template, the same layer the
            // text sprites are placed into.
            PhantomSprite sprite_YellowFlatJackpotFileTFontPhantomSprite = PhantomSpriteFactory.CreateFontSprite(this._assetMap_Game.font_CardCreditYellowFont, _assetMap_Game.rect_CenterScreen.Center(), 1f, szFlatJackpot, this._assetMap_Game.aeComp_007Bns_CardAttach_AECompData.GetLayer(7).GetDrawWidth());
            PhantomSprite sprite_RedFlatJackpotFileTFontPhantomSprite = PhantomSpriteFactory.CreateFontSprite(this._assetMap_Game.font_CardCreditRedFont, _assetMap_Game.rect_CenterScreen.Center(), 1f, szFlatJackpot, this._assetMap_Game.aeComp_007Bns_CardAttach_AECompData.GetLayer(7).GetDrawWidth());
            // Setup the left, right and center card sprites
            this._assetMap_Game.aeComp_007Bns_CardAttach_AECompData.SetAttachedLayersToAnimateSimultaneously(true);
            PhantomSprite sprite_007Bns_LeftCardAttach = PhantomSpriteFactory.CreateAnimatingAECompSprite(this._assetMap_Game.aeComp_007Bns_CardAttach_AECompData.Clone(), _assetMap_Game.rect_CenterScreen.Center(), 1f);
            PhantomSprite sprite_007Bns_RightCardAttach = PhantomSpriteFactory.CreateAnimatingAECompSprite(this._assetMap_Game.aeComp_007Bns_CardAttach_AECompData.Clone(), _assetMap_Game.rect_CenterScreen.Center(), 1f);
            PhantomSprite sprite_007Bns_CenterCardAttach = PhantomSpriteFactory.CreateAnimatingAECompSprite(this._assetMap_Game.aeComp_007Bns_CardAttach_AECompData.Clone(), _assetMap_Game.rect_CenterScreen.Center(), 1f);
            // Only the centre attach gets the shrapnel particle in its layer 8.
            sprite_007Bns_CenterCardAttach.GetAEComp().ReplaceLayerWithPhantomSprite(8, sprite_CardShrapPhantomSprite.Clone(), false);
            PhantomSprite sprite_LeftCard_Shap_Major_Minor;
            // Type 0 takes the major particle, and any other type takes the minor particle. The
            // same rule applies to all three cards.
            if ((iLeftCardTypeEnum == 0))
            {
                sprite_LeftCard_Shap_Major_Minor = sprite_MajorParticlePhantomSprite;
            }
            else
            {
                sprite_LeftCard_Shap_Major_Minor = sprite_MinorParticlePhantomSprite;
            }
            PhantomSprite sprite_RightCard_Shap_Major_Minor;
            if ((iRightCardTypeEnum == 0))
            {
                sprite_RightCard_Shap_Major_Minor = sprite_MajorParticlePhantomSprite;
            }
            else
            {
                sprite_RightCard_Shap_Major_Minor = sprite_MinorParticlePhantomSprite;
            }
            PhantomSprite sprite_CenterCard_Shap_Major_Minor;
            if ((iCenterCardTypeEnum == 0))
            {
                sprite_CenterCard_Shap_Major_Minor = sprite_MajorParticlePhantomSprite;
            }
            else
            {
                sprite_CenterCard_Shap_Major_Minor = sprite_MinorParticlePhantomSprite;
            }
            sprite_007Bns_LeftCardAttach.GetAEComp().ReplaceLayerWithPhantomSprite(0, sprite_LeftCard_Shap_Major_Minor.Clone(), false);
            sprite_007Bns_RightCardAttach.GetAEComp().ReplaceLayerWithPhantomSprite(0, sprite_RightCard_Shap_Major_Minor.Clone(), false);
            sprite_007Bns_CenterCardAttach.GetAEComp().ReplaceLayerWithPhantomSprite(0, sprite_CenterCard_Shap_Major_Minor.Clone(), false);
            PhantomSprite sprite_LeftCard_FlatJackpot_FilFont;
            PhantomSprite sprite_RightCard_FlatJackpot_FilFont;
            PhantomSprite sprite_CenterCard_FlatJackpot_FilFont;
            // Each card uses the same 1999 threshold as the single card: red up to 1999 and yellow
            // above it.
            if ((lLeftPrizeValue <= 1999))
            {
                sprite_LeftCard_FlatJackpot_FilFont = sprite_RedFlatJackpotFileTFontPhantomSprite.Clone();
            }
            else
            {
                sprite_LeftCard_FlatJackpot_FilFont = sprite_YellowFlatJackpotFileTFontPhantomSprite.Clone();
            }
            if ((lRightPrizeValue <= 1999))
            {
                sprite_RightCard_FlatJackpot_FilFont = sprite_RedFlatJackpotFileTFontPhantomSprite.Clone();
            }
            else
            {
                sprite_RightCard_FlatJackpot_FilFont = sprite_YellowFlatJackpotFileTFontPhantomSprite.Clone();
            }
            if ((lCurrentPrizeValue <= 1999))
            {
                sprite_CenterCard_FlatJackpot_FilFont = sprite_RedFlatJackpotFileTFontPhantomSprite.Clone();
            }
            else
            {
                sprite_CenterCard_FlatJackpot_FilFont = sprite_YellowFlatJackpotFileTFontPhantomSprite.Clone();
            }
            sprite_007Bns_LeftCardAttach.GetAEComp().ReplaceLayerWithPhantomSprite(7, sprite_LeftCard_FlatJackpot_FilFont, false);
            sprite_007Bns_RightCardAttach.GetAEComp().ReplaceLayerWithPhantomSprite(7, sprite_RightCard_FlatJackpot_FilFont, false);
            // The centre value goes into layer 7 of the three-card composition itself. The centre
            // attach's layer 7 gets no text.
            sprite_007_ThreeCard_Aecomp.GetAEComp().ReplaceLayerWithPhantomSprite(7, sprite_CenterCard_FlatJackpot_FilFont, false);
            sprite_LeftCard_FlatJackpot_FilFont.SetText(HydraUtil.GetFormattedNumberStringFromPennies((lLeftPrizeValue * this._lBetPerLine), true, (this._lBetPerLine >= 100L), false, 1, this._bShowAsCash));
            sprite_RightCard_FlatJackpot_FilFont.SetText(HydraUtil.GetFormattedNumberStringFromPennies((lRightPrizeValue * this._lBetPerLine), true, (this._lBetPerLine >= 100L), false, 1, this._bShowAsCash));
            sprite_CenterCard_FlatJackpot_FilFont.SetText(HydraUtil.GetFormattedNumberStringFromPennies((lCurrentPrizeValue * this._lBetPerLine), true, (this._lBetPerLine >= 100L), false, 1, this._bShowAsCash));
            // Now setup the children layers for the Left, Right and Center Card
            this.SetupThreeCardLayersForThisCardAttachSprite(sprite_007Bns_LeftCardAttach, iLeftCardTypeEnum, false);
            this.SetupThreeCardLayersForThisCardAttachSprite(sprite_007Bns_RightCardAttach, iRightCardTypeEnum, false);
            this.SetupThreeCardLayersForThisCardAttachSprite(sprite_007Bns_CenterCardAttach, iCenterCardTypeEnum, false);
            // The composition's own layer 7 text stays visible only when the centre card is type
            // 2.
            bool shouldDisableFlatJackpotInTheMiddle = false;
            if ((iCenterCardTypeEnum != 2))
            {
                shouldDisableFlatJackpotInTheMiddle = true;
            }
            sprite_007_ThreeCard_Aecomp.GetAEComp().SetLayerDisabled(7, shouldDisableFlatJackpotInTheMiddle);
            // The left, right and centre attach sprites are cloned into layers 0, 3 and 6, the
            // same layers the FLIP state starts and fades.
            sprite_007_ThreeCard_Aecomp.GetAEComp().ReplaceLayerWithPhantomSprite((0 + 0), sprite_007Bns_LeftCardAttach.Clone(), false);
            sprite_007_ThreeCard_Aecomp.GetAEComp().ReplaceLayerWithPhantomSprite((0 + 3), sprite_007Bns_RightCardAttach.Clone(), false);
            sprite_007_ThreeCard_Aecomp.GetAEComp().ReplaceLayerWithPhantomSprite((0 + 6), sprite_007Bns_CenterCardAttach.Clone(), false);
        }
        
        /// <summary>
        /// Returns a third card type based on the centre and left types, or -1 when the pair has no
        /// branch, such as both types being equal. Each roll of 25 or less picks the first option.
        /// With a range of (1, 101) that is 25 of 100 values. With (0, 101) the roll runs 0 to 100,
        /// so it is 26 of 101.
        /// </summary>
        private int CalculateWhatTheRightCardWillBe(int iCenterCardPrizeEnum, int iLeftCardPrizeEnum)
        {
            // The center card is the card that's already set
            int iRightCardEnum = -1;
            int iDice;
            // '0' is Major - (1 Player 7 Card no Game Win)
            // '1' is Minor - (1 Player 7 Card 1,337 Units Win)
            // '2' is Flat Jackpot - (Plus X Coins Win)
            // '3' is Free Spin
            if ((iCenterCardPrizeEnum == 2))// if the center card is a flat jackpot
            {
                if ((iLeftCardPrizeEnum == 1))// minor
                {
                    // need 75% chance to be a Random Jackpot
                    iDice = UnityEngine.Random.Range(1, 101);
                    if ((iDice <= 25))
                    {
                        iRightCardEnum = 3;
                    }
                    else
                    {
                        iRightCardEnum = 2;
                    }
                }
                else if ((iLeftCardPrizeEnum == 0))// major
                {
                    // need 75% chance to be a Random Jackpot
                    iDice = UnityEngine.Random.Range(1, 101);
                    if ((iDice <= 25))
                    {
                        iRightCardEnum = 1;
                    }
                    else
                    {
                        iRightCardEnum = 2;
                    }
                }
                else if ((iLeftCardPrizeEnum == 2))// Flat Jack Pot
                {
                    // This branch and the ones after it roll Range(0, 101), which includes 0. Type
                    // 0 follows for rolls from 0 to 25.
                    iDice = UnityEngine.Random.Range(0, 101);
                    if ((iDice <= 25))
                    {
                        iRightCardEnum = 0;
                    }
                    else
                    {
                        iRightCardEnum = 1;
                    }
                }
                else if ((iLeftCardPrizeEnum == 3))// Free Spins
                {
                    iDice = UnityEngine.Random.Range(0, 101);
                    if ((iDice <= 25))
                    {
                        iRightCardEnum = 0;
                    }
                    else
                    {
                        iRightCardEnum = 1;
                    }
                }
            }
            else if ((iCenterCardPrizeEnum == 1))// First card prize type is Minor
            {
                if ((iLeftCardPrizeEnum == 2))// second card prize is flat jackpot and third card will be chosen randomly
                {
                    iDice = UnityEngine.Random.Range(0, 101);
                    if ((iDice <= 25))
                    {
                        iRightCardEnum = 3;
                    }
                    else
                    {
                        iRightCardEnum = 0;
                    }
                }
                else if ((iLeftCardPrizeEnum == 0))// second card prize is Major and third card will be chosen randomly
                {
                    iDice = UnityEngine.Random.Range(0, 101);
                    if ((iDice <= 25))
                    {
                        iRightCardEnum = 3;
                    }
                    else
                    {
                        iRightCardEnum = 2;
                    }
                }
                else if ((iLeftCardPrizeEnum == 3))// second card prize is Free Spins and third card will be chosen randomly
                {
                    iDice = UnityEngine.Random.Range(0, 101);
                    if ((iDice <= 25))
                    {
                        iRightCardEnum = 0;
                    }
                    else
                    {
                        iRightCardEnum = 2;
                    }
                }
            }
            else if ((iCenterCardPrizeEnum == 0))// First card prize type is Major
            {
                if ((iLeftCardPrizeEnum == 2))// second card prize is flat jackpot and third card will be chosen randomly
                {
                    iDice = UnityEngine.Random.Range(0, 101);
                    if ((iDice <= 25))
                    {
                        iRightCardEnum = 1;
                    }
                    else
                    {
                        iRightCardEnum = 2;
                    }
                }
                else if ((iLeftCardPrizeEnum == 1))// second card prize is Minor and third card will be chosen randomly
                {
                    iDice = UnityEngine.Random.Range(0, 101);
                    if ((iDice <= 25))
                    {
                        iRightCardEnum = 3;
                    }
                    else
                    {
                        iRightCardEnum = 2;
                    }
                }
                else if ((iLeftCardPrizeEnum == 3))// second card prize is Free Spins and third card will be chosen randomly
                {
                    iDice = UnityEngine.Random.Range(0, 101);
                    if ((iDice <= 25))
                    {
                        iRightCardEnum = 1;
                    }
                    else
                    {
                        iRightCardEnum = 2;
                    }
                }
            }
            else if ((iCenterCardPrizeEnum == 3))// First card prize type is Free Spins
            {
                if ((iLeftCardPrizeEnum == 2))// second card prize is flat jackpot and third card will be chosen randomly
                {
                    iDice = UnityEngine.Random.Range(0, 101);
                    if ((iDice <= 25))
                    {
                        iRightCardEnum = 0;
                    }
                    else
                    {
                        iRightCardEnum = 1;
                    }
                }
                else// second card prize is not a flat jackpot and third card will be a flat jackpot (because we can't have too many freespins)
                {
                    // A free-spin centre paired with any left card other than type 2 gives a type
                    // 2 right card without rolling.
                    iRightCardEnum = 2;
                }
            }
            return iRightCardEnum;
        }
        
        /// <summary>
        /// Disables child layers 0 to 8, then enables a set chosen by card type. With bIsCenterCard
        /// false, type 2 enables 3, 5, 6, 7 and 8; type 3 enables 2, 5, 6 and 8; type 0 enables 0,
        /// 1, 5, 6 and 8; type 1 enables 0, 4, 5, 6 and 8. With true, layers 5 and 6 are left out.
        /// Any other type leaves all nine disabled.
        /// </summary>
        private void SetupThreeCardLayersForThisCardAttachSprite(PhantomSprite sprite_007Bns_CardAttach, int iCardTypeEnum, bool bIsCenterCard)
        {
            // child layers are:
            // '0' Shape|Major|Minor
            // '1' Shap Center_Card
            // '2' Minor
            // '3' Major
            // '7' Textfield for Flat Jackpot '5'/'10'
            // '8' Particle Card Shrap
            // Scale Factor of 1000 is a Child of 0
            // Scale Factor of 944 is a Child of 0
            // Decorative is a Child of 1
            // Border is a Child of 1
            int[] iMajor = new int[] {
                    3,
                    7,
                    8};
            int[] iMinor = new int[] {
                    2,
                    8};
            int[] iFreeSpins = new int[] {
                    0,
                    1,
                    8};
            int[] iFlatJackpot = new int[] {
                    0,
                    4,
                    8};
            int[] iMajorCenter = new int[] {
                    3,
                    5,
                    6,
                    7,
                    8};
            int[] iMinorCenter = new int[] {
                    2,
                    5,
                    6,
                    8};
            int[] iFreeSpinsCenter = new int[] {
                    0,
                    1,
                    5,
                    6,
                    8};
            int[] iFlatJackpotCenter = new int[] {
                    0,
                    4,
                    5,
                    6,
                    8};
            // First disable all child layers
            for (int i = 0; (i < 9); i++)
            {
                sprite_007Bns_CardAttach.GetAEComp().SetLayerDisabled(i, true);
            }
            if ((iCardTypeEnum == 2))// Random Jackpot
            {
                if (bIsCenterCard)
                {
                    this.EnableProperLayersOnDoubleOSevenAttachSprites(sprite_007Bns_CardAttach, iMajor);
                }
                else
                {
                    this.EnableProperLayersOnDoubleOSevenAttachSprites(sprite_007Bns_CardAttach, iMajorCenter);
                }
            }
            else if ((iCardTypeEnum == 3))// Free Spins
            {
                if (bIsCenterCard)
                {
                    this.EnableProperLayersOnDoubleOSevenAttachSprites(sprite_007Bns_CardAttach, iMinor);
                }
                else
                {
                    this.EnableProperLayersOnDoubleOSevenAttachSprites(sprite_007Bns_CardAttach, iMinorCenter);
                }
            }
            else if ((iCardTypeEnum == 0))// Major
            {
                if (bIsCenterCard)
                {
                    this.EnableProperLayersOnDoubleOSevenAttachSprites(sprite_007Bns_CardAttach, iFreeSpins);
                }
                else
                {
                    this.EnableProperLayersOnDoubleOSevenAttachSprites(sprite_007Bns_CardAttach, iFreeSpinsCenter);
                }
            }
            else if ((iCardTypeEnum == 1))// Minor
            {
                if (bIsCenterCard)
                {
                    this.EnableProperLayersOnDoubleOSevenAttachSprites(sprite_007Bns_CardAttach, iFlatJackpot);
                }
                else
                {
                    this.EnableProperLayersOnDoubleOSevenAttachSprites(sprite_007Bns_CardAttach, iFlatJackpotCenter);
                }
            }
        }
        
        /// <summary>
        /// Only enables the listed layers. Layers not in the list keep whatever state they already
        /// had.
        /// </summary>
        private void EnableProperLayersOnDoubleOSevenAttachSprites(PhantomSprite sprite_007Bns_CardAttach, int[] iLayersToTurnOn)
        {
            for (int iIndex = 0; (iIndex < iLayersToTurnOn.Length); iIndex++)
            {
                sprite_007Bns_CardAttach.GetAEComp().SetLayerDisabled(iLayersToTurnOn[iIndex], false);
            }
        }
        
        /// <summary>
        /// Maps a column and a zero-based row to a flat index into the 25-entry chip grid. Example:
        /// column 4, row 4 gives 4 + 4*5 = 24, the last entry.
        /// </summary>
        private int GetSubReelIDFromPosition(int iReelID, int iRowID)
        {
            return (iReelID 
                        + (iRowID * 5));
        }
        
        /// <summary>
        /// Uses the same scan as the INIT state, so the count always matches the number of
        /// positions INIT collects from the same grid. Example: two cells holding 16 return 2.
        /// </summary>
        private int CalculateNumberOfGoldChips()
        {
            int iCount = 0;
            for (int iRow = 1; (iRow <= 5); iRow++)
            {
                for (int iColumn = 0; (iColumn < 5); iColumn++)
                {
                    int iSubReelID = this.GetSubReelIDFromPosition(iColumn, (iRow - 1));
                    if ((this._chipFeature.iUpgradedChips[iSubReelID] == 16))
                    {
                        iCount = (iCount + 1);
                    }
                }
            }
            return iCount;
        }
        
        /// <summary>
        /// Sets positions directly with no animation, for both card styles in every cell.
        /// </summary>
        private void ResetDoubleOSevenCardsBackToTheirSymbolPositions()
        {
            for (int iReelColumn = 0; (iReelColumn < 5); iReelColumn++)
            {
                for (int iReelRow = 1; (iReelRow < 6); iReelRow++)
                {
                    this._sprites_007_Cards[iReelColumn][iReelRow].SetMidPosition(this._reelSet.GetSymbolMidPosition(iReelColumn, iReelRow));
                    this._sprites_007_ThreeCards[iReelColumn][iReelRow].SetMidPosition(this._reelSet.GetSymbolMidPosition(iReelColumn, iReelRow));
                }
            }
        }
        
        /// <summary>
        /// The list repeats three patterns nine times, one per cross-hair layer, for 27 entries.
        /// The second loop applies entries 0 to n-1 to the same sprite, so the last one wins and
        /// the outcome depends only on the gold-chip count n. Example: 1 chip enables layer 11, 2
        /// enables 12, 3 enables 13, and 4 enables 11 again.
        /// </summary>
        private void SetupRandomCrossHairOnCardAECompLayers(PhantomSprite sprite_007Aecomp)
        {
            bool[] abEnable012 = new bool[] {
                    true,
                    false,
                    false};
            bool[] abEnable345 = new bool[] {
                    false,
                    true,
                    false};
            bool[] abEnable678 = new bool[] {
                    false,
                    false,
                    true};
            List<bool[]> lCrossHairArrayPermutations = new List<bool[]>();
            for (int iIndex = 0; (iIndex < 9); iIndex++)
            {
                lCrossHairArrayPermutations.Add(abEnable012);
                lCrossHairArrayPermutations.Add(abEnable345);
                lCrossHairArrayPermutations.Add(abEnable678);
            }
            // Disables all three cross-hair layers. Repeating it n times gives the same result as
            // doing it once.
            for (int iIndex = 0; (iIndex < this._iNumberOfGoldChips); iIndex++)
            {
                for (int iLayerCount = 0; (iLayerCount < this._iCrossHairLayersToAdjust.Length); iLayerCount++)
                {
                    sprite_007Aecomp.GetAEComp().SetLayerDisabled(this._iCrossHairLayersToAdjust[iLayerCount], true);
                }
            }
            for (int iIndex = 0; (iIndex < this._iNumberOfGoldChips); iIndex++)
            {
                for (int iLayerCount = 0; (iLayerCount < this._iCrossHairLayersToAdjust.Length); iLayerCount++)
                {
                    sprite_007Aecomp.GetAEComp().SetLayerDisabled(this._iCrossHairLayersToAdjust[iLayerCount], (lCrossHairArrayPermutations[iIndex][iLayerCount] == false));
                }
            }
        }
        
        /// <summary>
        /// Queued at fTime, before the flip starts. Type 2 shows layer 11 and hides layer 12, and
        /// every other type shows 12 and hides 11.
        /// </summary>
        private void EnableProperCardLayerOnGoldChipFlipAnimation(float fTime, PhantomSprite sprite_SymGoldChipFlip, int iPrizeType)
        {
            if ((iPrizeType == 2))
            {
                sprite_SymGoldChipFlip.QueueDisableAECompLayer(fTime, 11, false);
                sprite_SymGoldChipFlip.QueueDisableAECompLayer(fTime, 12, true);
            }
            else
            {
                sprite_SymGoldChipFlip.QueueDisableAECompLayer(fTime, 11, true);
                sprite_SymGoldChipFlip.QueueDisableAECompLayer(fTime, 12, false);
            }
        }
        
        /// <summary>
        /// For every chip but the last, plays the award sample indexed by prize type. For the last
        /// chip it plays the final sample and starts a timer that calls StopDoubleOSevenMusic.
        /// Example: 3 chips with the last on the three-card path gives 5000 + 2000 = 7000 ms, while
        /// a single chip on one card gives 9500 ms. Both sample arrays must have an entry at each
        /// prize type that is awarded.
        /// </summary>
        private void QueuePlayShowerAwardSFX(float fTime, int iPrizeTypeEnum, int iCurrentGoldChip, bool bIsThreeCardAnimation)
        {
            if ((iCurrentGoldChip < this._iNumberOfGoldChips))
            {
                this._sprite_SFXDummy.QueuePlaySound(fTime, this._assetMap_Game.samples_CardShowerAwards[iPrizeTypeEnum], false);
            }
            else
            {
                float fMusicFadeOutTime;
                // We have an awesome fading bumper for the music based on a bunch of factors it seems
                if ((this._iNumberOfGoldChips > 1))
                {
                    fMusicFadeOutTime = 5000f;// 5 Seconds for all but last minor
                }
                else
                {
                    fMusicFadeOutTime = 9500f;// 9.5 Seconds for last minor
                }
                if (bIsThreeCardAnimation)
                {
                    fMusicFadeOutTime = (fMusicFadeOutTime + 2000f);
                }
                HydraTime.StartTimer(fMusicFadeOutTime, false, -1, new System.Action(this.StopDoubleOSevenMusic));
                this._sprite_SFXDummy.QueuePlaySound(fTime, this._assetMap_Game.samples_CardShowerAwardsFinal[iPrizeTypeEnum], false);
            }
        }
        
        /// <summary>
        /// Clears the looper's queue first so no music action still waiting there plays after the
        /// stop. It then stops the cymbal roll and fades the final bullet music over 500 ms.
        /// </summary>
        private void StopDoubleOSevenMusic()
        {
            float fTime = PhantomUtil.PhantomGetTimeMS();
            this._sprite_MusicLooper.ClearActionsQueue();
            this._sprite_MusicLooper.QueueStopSound(fTime, this._assetMap_Game.sample_Cym_Roll_Shorter, false);
            float fFadeOutTime = 500f;
            this._sprite_MusicLooper.QueueFadeOutSound(fTime, fFadeOutTime, this._assetMap_Game.sample_CF_CARD_SHOWER_FINAL_BULLET_MUSIC, false);
        }
        
        /// <summary>
        /// Shows or hides every card sprite. When bFadeOutOpacity is true it also clears each
        /// card's queued actions and sets its fade to 0, so moves or fades left from the last bonus
        /// do not play again. Flip sprites and helper timers are left unchanged.
        /// </summary>
        public void ClearLingeringGraphicsBeforeAnotherSpin(bool bVisible, bool bFadeOutOpacity)
        {
            int iRow;
            for (int iColumn = 0; (iColumn < 5); iColumn++)
            {
                for (iRow = 1; (iRow < 6); iRow++)
                {
                    this._sprites_007_Cards[iColumn][iRow].SetVisible(bVisible);
                    this._sprites_007_ThreeCards[iColumn][iRow].SetVisible(bVisible);
                }
            }
            if (bFadeOutOpacity)
            {
                for (int iColumn = 0; (iColumn < 5); iColumn++)
                {
                    for (iRow = 1; (iRow < 6); iRow++)
                    {
                        this._sprites_007_Cards[iColumn][iRow].ClearActionsQueue();
                        this._sprites_007_Cards[iColumn][iRow].SetFadeLevel(0f);
                        this._sprites_007_ThreeCards[iColumn][iRow].ClearActionsQueue();
                        this._sprites_007_ThreeCards[iColumn][iRow].SetFadeLevel(0f);
                    }
                }
            }
        }
    }
}
