/*
 * Runs a slot bonus as a state machine on _iSubState. InitBonus builds the meters, the credit
 * sprites and a crate pick-em. UpdateBonus then takes one step each time the dummy timer sprite's
 * queued wait ends, while Update ticks the sprites and sub-features and Draw layers them. The
 * pick-em sets the meerkat count, and each meerkat draws a prize whose destination type selects a
 * path of sub-states: croc bounces raise the credit multiplier, and hit and grab points lead to a
 * platform, the water, the whale or a mystery feature. Each landing adds credits times the line
 * bet to an accumulator. After the last meerkat the total, doubled when wild 2x is on, goes to the
 * payout delegate and the state ends at 100.
 */
using System;
using Unity.IL2CPP.CompilerServices;

namespace RENNOTIA.Foundation.Slot.Hydra.LuckyMeerkats
{
    /// <summary>
    /// In IL2CPP builds these attributes drop the generated null, array-bounds and divide-by-zero
    /// checks for this class, so a bad index into the coord or path arrays here is not caught by
    /// those checks.
    /// </summary>
    [Il2CppSetOption(Option.NullChecks, false)]
    [Il2CppSetOption(Option.ArrayBoundsChecks, false)]
    [Il2CppSetOption(Option.DivideByZeroChecks, false)]
    public class LuckyMeerkatsBonus
    {
        /// <summary>
        /// Stores the asset map, the insta-spin flag and the transition callback, and fills the
        /// fixed coord tables. Most game sprites, including the meters, pond and mystery hole, are
        /// created only in InitBonus, so InitBonus must run before Update or Draw, which touch them
        /// unconditionally.
        /// </summary>
        public LuckyMeerkatsBonus(LuckyMeerkatsAssetMap assetmap, bool bInstaSpinsEnabled, Action<float, float, bool> transitionMethod, bool bShowAsCash)
        {
            this.AssetMap = assetmap;
            this._bInstaSpinsEnabled = bInstaSpinsEnabled;
            // GetNextIndex results from these two pickers index samples_DangleNEW (states 11 to
            // 14) and samples_CrocMeerkatBounce (states 6, 7 and 22 to 24), so their ranges must
            // stay within those arrays.
            this._rwor_DangleSample = new RandomWithoutRepeat(0, 3);
            this._rwor_CrocBounceSample = new RandomWithoutRepeat(0, 9);
            this._delegate_ScreenTransition = transitionMethod;
            this._list_Transition = new System.Collections.Generic.List<PhantomSprite>();
            this._sprite_SoundTimer = new PhantomSprite();
            this._sprite_DummyTimer = new PhantomSprite();
            this._sprite_Meerkat = new PhantomSprite();
            this._sprite_Whale = new PhantomSprite();
            // -1 means InitBonus has not run yet; InitBonus sets 0, and 100 is the value
            // IsFinished looks for.
            this._iSubState = -1;
            // Center is the mid point of coord 3 and anchors most full-screen compositions; the
            // croc multiplier badge is moved back here whenever the bounce count returns to 0.
            this.Center = this.AssetMap.Coords.GetMidPoint(3);
            this.BounceCounter = 0;
            // Landing coord per slot index, parallel to _iCreditCoords. Slot 14 is the water and
            // slot 15 the mystery hole, so _iBurrowTarget 15 lands at coord 50, and slot 14 maps
            // to coord 66, the same end point states 8 to 10 use for a splash.
            this._iPlatformCoords = new int[]
            {
                36,
                38,
                40,
                42,
                44,
                46,
                48,
                52,
                54,
                56,
                58,
                60,
                62,
                64,
                66,
                50
            };
            // Position of each sprite in _sprites_PlatformCredit, by the same slot index as
            // _iPlatformCoords; the sprite at index 14 shows the straight-to-water value.
            this._iCreditCoords = new int[]
            {
                35,
                37,
                39,
                41,
                43,
                45,
                47,
                51,
                53,
                55,
                57,
                59,
                61,
                63,
                65,
                49
            };
            // Hit points indexed by sub-state minus 6: state 6 gives 71, 7 gives 70, 8 gives 69
            // and 9 gives 68. The chosen coord is stored in _iLandingCoord as the start of the
            // next rebound.
            this._iHitCoords = new int[]
            {
                71,
                70,
                69,
                68
            };
            // Grab points indexed by _iLandingCoord, which states 22 to 24 set to sub-state minus
            // 11, so states 11 to 14 map to coords 72 to 75.
            this._iGrabCoords = new int[]
            {
                72,
                73,
                74,
                75
            };
            this.ShowingAsCash = bShowAsCash;
        }

        public LuckyMeerkatsAssetMap AssetMap { get; private set; }

        /// <summary>
        /// Assigned by InitBonus and null before it.
        /// </summary>
        public LuckyMeerkatsMathModel Math { get; private set; }

        /// <summary>
        /// Prize of the meerkat now in play. State 2 replaces it; the path choice, the features and
        /// the cheat overrides read it and may change its fields in place.
        /// </summary>
        public LuckyMeerkatsPrize CurrentMeerkatPrize { get; private set; }

        public PhantomPoint Center { get; private set; }

        /// <summary>
        /// Reads the accumulator's current value, which may still be counting up during a bang-up.
        /// The accumulator exists only after InitBonus.
        /// </summary>
        public long BonusWon
        {
            get
            {
                return this._accumulator_Credits.GetCurrentValue();
            }
        }

        public long TotalBetAmount { get; private set; }

        public long BetPerLine { get; private set; }

        /// <summary>
        /// Balance shown on the credits meter at InitBonus; nothing in this class changes it
        /// afterwards.
        /// </summary>
        public long Credits { get; private set; }

        /// <summary>
        /// Croc bounces of the current meerkat. It is reset to 0 in states 2 and 98 and raised once
        /// per pass through state 4. It acts as the multiplier minus one for slot values and
        /// selects the credit font.
        /// </summary>
        public int BounceCounter { get; private set; }

        public bool ShowingAsCash { get; private set; }

        /// <summary>
        /// Value of one slot in credits at the current bounce count. Slot 14 reads the first
        /// straight-to-water value instead of the burrow list. Example: a burrow value of 20 with
        /// BounceCounter 2 gives 20 × 3 = 60; MeerkatJumpFinished later multiplies that by the line
        /// bet.
        /// </summary>
        private long GetPlatformCreditValue(int platformCoord)
        {
            long lBaseValue;
            if (platformCoord != 14)
            {
                lBaseValue = this._list_PlatformCredits[platformCoord];
            }
            else
            {
                lBaseValue = this._list_StraightToWaterCredits[0];
            }
            return lBaseValue * (long)(this.BounceCounter + 1);
        }

        /// <summary>
        /// Runs the outer screen transition, then brings in every sprite in _list_Transition: each
        /// fades from 0 to 1 at fTime and gets a queued move between a shifted point and its own
        /// mid position over fDuration, and the pond animation starts. The crate feature receives
        /// this method as its transition callback, and state 0 calls it directly when the crate
        /// pick-em is skipped.
        /// </summary>
        private void BonusScreenTransition(float fTime, float fDuration, bool bToBonus)
        {
            this._delegate_ScreenTransition(fTime, fDuration, bToBonus);
            PhantomPoint midPoint = this.AssetMap.Coords.GetMidPoint(1);
            for (int i = 0; i < this._list_Transition.Count; i++)
            {
                PhantomSprite phantomSprite = this._list_Transition[i];
                // The shift is mid(1).x − 0.5 on x only. For example, if that mid point had x 1.5,
                // a sprite at x 0.3 would use x 1.3 with y unchanged.
                PhantomPoint targetPosition = new PhantomPoint(midPoint.x + (phantomSprite.MidPosition.x - 0.5f), phantomSprite.MidPosition.y);
                phantomSprite.QueueFade(fTime, 0f, 1f, 0f);
                phantomSprite.QueueMove(fTime, targetPosition, phantomSprite.MidPosition, fDuration);
            }
            this._sprite_Pond.QueueStartAnimation(fTime);
        }

        /// <summary>
        /// Prepares a bonus from the math model. It picks the meerkat count, stores the bet and
        /// credit values, and builds the crate pick-em, one credit sprite per burrow plus one, the
        /// meters, croc, pond, wild 2x badge, mystery hole and credit accumulator, then sets
        /// _iSubState to 0. Sprites that take part in the screen slide are gathered in
        /// _list_Transition here, so BonusScreenTransition depends on this having run.
        /// </summary>
        public void InitBonus(LuckyMeerkatsMathModel mathModel, int triggerCount, long tba, long bpl, long credits, bool wild2x)
        {
            this._bWild2xEnabled = wild2x;
            this.Math = mathModel;
            PhantomPickemPrizeList cratePickemPickList = this.Math.GetCratePickemPickList(triggerCount);
            // The first pick of the crate list gives the meerkat count; the list is then passed to
            // the crate feature after this GetNext call.
            this._iNumOfMeerkats = (int)cratePickemPickList.GetNext().iPrizeValue;
            // With cheats on and preset prizes, the model's prize list is rebuilt, and the count
            // becomes the value returned by the last CheatAddMeerkatPrize call.
            if (this.Math.IsCheatingEnabled && LuckyMeerkatsSlotGame.CheatMeerkatPrizes.Count > 0)
            {
                this.Math.CheatClearMeerkatPrizes();
                for (int i = 0; i < LuckyMeerkatsSlotGame.CheatMeerkatPrizes.Count; i++)
                {
                    this._iNumOfMeerkats = this.Math.CheatAddMeerkatPrize(LuckyMeerkatsSlotGame.CheatMeerkatPrizes[i]);
                }
            }
            this._iSubState = 0;
            this.TotalBetAmount = tba;
            this.BetPerLine = bpl;
            this.Credits = credits;
            // Insta-spin mode never uses the delayed credit refresh, so the timer is created only
            // when it is off; state 4 makes the same split.
            if (!this._bInstaSpinsEnabled)
            {
                this._iChangeCreditsTimerID = HydraTime.InitializeTimer(this._iChangeCreditsTimerID, new Action(this.SetPlatformCreditsAndFont));
            }
            // Prizes are taken one per meerkat, in order, in state 2.
            this._meerkatPrizes = mathModel.GetMeerkatPrizeList();
            int[] buttonCoords = this.GetButtonCoords(0);
            this._feature_PickACrate = new LuckyMeerkatsFeaturePickACrate(this.AssetMap, buttonCoords, cratePickemPickList, this._iNumOfMeerkats, 1100f, new Action<float, float, bool>(this.BonusScreenTransition));
            this._pickem_PickACrate = new HydraPickemBonus(this._feature_PickACrate, this.GetButtonPalette(buttonCoords), this._bInstaSpinsEnabled, this._bInstaSpinsEnabled);
            this._list_PlatformCredits = this.Math.GetBurrowValues();
            this._list_StraightToWaterCredits = this.Math.GetStraightToWaterValues();
            // One sprite per burrow value plus one. GetPlatformCreditValue reads index 14 from the
            // straight-to-water list, and SetPlatformCreditsAndFont leaves out the last sprite.
            this._sprites_PlatformCredit = new PhantomSprite[this._list_PlatformCredits.Count + 1];
            for (int j = 0; j < this._sprites_PlatformCredit.Length; j++)
            {
                // BounceCounter is 0 here, so each sprite starts with its unmultiplied value.
                this._sprites_PlatformCredit[j] = PhantomSpriteFactory.CreateFontSprite(this.AssetMap.pFont_Winstack_Small_Grey, this.AssetMap.Coords.GetMidPoint(this._iCreditCoords[j]), 0f, this.GetPlatformCreditValue(j).ToString(), this.AssetMap.Coords.GetRect(this._iCreditCoords[j]).w);
                this._list_Transition.Add(this._sprites_PlatformCredit[j]);
            }
            this._sprite_Meter_LineBet = PhantomSpriteFactory.CreateFontSprite(this.AssetMap.pFont_Meters_Yellow, this.AssetMap.Coords.GetMidPoint(81), 0f, HydraUtil.GetFormattedNumberStringFromPennies(this.BetPerLine, true, this.BetPerLine >= 100L, false, 1, this.ShowingAsCash), this.AssetMap.Coords.GetRect(81).w);
            this._list_Transition.Add(this._sprite_Meter_LineBet);
            PhantomRect rect = this.AssetMap.Coords.GetRect(83);
            // The bonus-won meter is right-aligned at the lower-right x of coord 83 and starts
            // empty; the credit accumulator writes into it.
            this._sprite_Meter_BonusWon = PhantomSpriteFactory.CreateFontSprite(this.AssetMap.pFont_Meters_Yellow, new PhantomPoint(rect.LowerRight.x, rect.Center().y), 0f, string.Empty, this.AssetMap.Coords.GetRect(83).w);
            this._sprite_Meter_BonusWon.SetRightAligned();
            this._list_Transition.Add(this._sprite_Meter_BonusWon);
            PhantomRect rect2 = this.AssetMap.Coords.GetRect(82);
            // The credits meter passes TotalBetAmount ≥ 100 as its formatter flag, while the line
            // bet meter passes BetPerLine ≥ 100.
            this._sprite_Meter_Credits = PhantomSpriteFactory.CreateFontSprite(this.AssetMap.pFont_Meters_Yellow, new PhantomPoint(rect2.LowerRight.x, rect2.Center().y), 0f, HydraUtil.GetFormattedNumberStringFromPennies(this.Credits, true, this.TotalBetAmount >= 100L, false, 1, this.ShowingAsCash), this.AssetMap.Coords.GetRect(82).w);
            this._sprite_Meter_Credits.SetRightAligned();
            this._list_Transition.Add(this._sprite_Meter_Credits);
            this._sprite_MeerkatCount = PhantomSpriteFactory.CreateFontSprite(this.AssetMap.pFont_Meters_Red, this.AssetMap.Coords.GetMidPoint(84), 0f, this._iNumOfMeerkats.ToString(), this.AssetMap.Coords.GetRect(84).w);
            this._list_Transition.Add(this._sprite_MeerkatCount);
            this._sprite_CrocMultiplier = PhantomSpriteFactory.CreateAnimatingAECompSprite(this.AssetMap.pAEComp_Bonus_Multiplier, this.Center, 0f);
            this._sprite_Pond = PhantomSpriteFactory.CreateAnimatingAECompSprite(this.AssetMap.pAEComp_Bonus_Pond, this.Center, 0f);
            this._list_Transition.Add(this._sprite_Pond);
            // The croc uses a fixed screen point and scale instead of a coord entry.
            PhantomPoint midPoint = new PhantomPoint(0.2397461f, 0.7795139f);
            this._sprite_Croc = PhantomSpriteFactory.CreateTextureSprite(this.AssetMap.pTexture_Bonus_Croc, midPoint, 0f);
            this._sprite_Croc.SetScale(1.98f);
            this._list_Transition.Add(this._sprite_Croc);
            this._sprite_Wild2x = PhantomSpriteFactory.CreateTextureSprite(this.AssetMap.pTexture_Bonus_Wild2x, this.AssetMap.Coords.GetMidPoint(29), 0f);
            // The wild 2x badge joins the slide only when the option is on. It is created either
            // way because Update and Draw call it unconditionally.
            if (this._bWild2xEnabled)
            {
                this._list_Transition.Add(this._sprite_Wild2x);
            }
            this._sprite_Wild2xTally = PhantomSpriteFactory.CreateAnimatingAECompSprite(this.AssetMap.pAEComp_LuckyMeerkats[20], this.Center, 0f);
            this._sprite_MysteryHole = PhantomSpriteFactory.CreateAnimatingAECompSprite(this.AssetMap.pAEComp_LuckyMeerkats[4], this.Center, 0f);
            this._list_Transition.Add(this._sprite_MysteryHole);
            // The accumulator drives the bonus-won meter. It is set up for cash mode, abbreviated
            // strings and the penny denomination with the line bet, then reset, so BonusWon starts
            // from the reset value.
            this._accumulator_Credits = new CreditAccumulator(this._sprite_Meter_BonusWon);
            this._accumulator_Credits.ShowAsCash = this.ShowingAsCash;
            this._accumulator_Credits.SetUsesAbbreviatedMoneyString(true);
            this._accumulator_Credits.Update(SlotMachineDenominations.PENNY, this.ShowingAsCash, this.BetPerLine);
            this._accumulator_Credits.Reset();
        }

        /// <summary>
        /// Returns coord indexes for pick buttons: 0 gives the three crate buttons, and any other
        /// value gives the ten whale-belly buttons used by state 17.
        /// </summary>
        private int[] GetButtonCoords(int coords)
        {
            int[] result;
            if (coords != 0)
            {
                int[] iBellyCoords = new int[10];
                iBellyCoords[0] = 113;
                iBellyCoords[1] = 116;
                iBellyCoords[2] = 119;
                iBellyCoords[3] = 122;
                iBellyCoords[4] = 125;
                iBellyCoords[5] = 128;
                iBellyCoords[6] = 131;
                iBellyCoords[7] = 134;
                iBellyCoords[8] = 137;
                result = iBellyCoords;
                iBellyCoords[9] = 140;
            }
            else
            {
                result = new int[]
                {
                    22,
                    24,
                    26
                };
            }
            return result;
        }

        /// <summary>
        /// Builds one button per coord, using its rect and centre, with an event ID equal to its
        /// position in the array, so a pick reports 0 to n−1 in the order GetButtonCoords gives.
        /// </summary>
        private HydraPhantomButtonPalette GetButtonPalette(int[] coords)
        {
            HydraPhantomButtonPalette hydraPhantomButtonPalette = new HydraPhantomButtonPalette();
            for (int i = 0; i < coords.Length; i++)
            {
                PhantomRect rect = this.AssetMap.Coords.GetRect(coords[i]);
                HydraPhantomButton hydraPhantomButton = new HydraPhantomButton(rect, rect.Center(), null, null, null, null);
                hydraPhantomButton.SetEventID(i);
                hydraPhantomButtonPalette.AddButton(hydraPhantomButton, false);
            }
            return hydraPhantomButtonPalette;
        }

        /// <summary>
        /// Returns the next sub-state of the current meerkat's path. Called while _iSubState is
        /// still 2, it chooses a new path and returns its first entry. Called from any other state,
        /// it advances _iMeerkatPathIndex and returns that entry. Callers store the result in
        /// _iSubState, so each call uses up one path entry, and two calls in one step would skip an
        /// entry.
        /// </summary>
        private int MeerkatStateMachine()
        {
            if (this._iSubState != 2)
            {
                this._iMeerkatPathIndex++;
            }
            else
            {
                // The builder only assembles a debug line naming the destination and path; it does
                // not affect play.
                System.Text.StringBuilder stringBuilder = new System.Text.StringBuilder("** ");
                // Destination type 6 uses the splash paths and type 4 the moto path. The remaining
                // types get the bounce cheat, then type 5 uses the whale paths, type 0 a burrow's
                // paths, and any other type the mystery paths.
                if (this.CurrentMeerkatPrize.iDestinationBurrowType == 6)
                {
                    stringBuilder.Append("Straight Into " + this.CurrentMeerkatPrize.ToString());
                    this._iMeerkatPath = this.SplashPaths;
                }
                else if (this.CurrentMeerkatPrize.iDestinationBurrowType == 4)
                {
                    stringBuilder.Append("Moto Madness " + this.CurrentMeerkatPrize.ToString());
                    this._iMeerkatPath = this.MotoPaths;
                }
                else
                {
                    // The bounce cheat applies only to whale, burrow and mystery prizes, because
                    // splash and moto prizes leave the branch above.
                    if (this.Math.IsCheatingEnabled && LuckyMeerkatsSlotGame.iCheatBounceMultiplier > 0)
                    {
                        this.CurrentMeerkatPrize.iBounces = LuckyMeerkatsSlotGame.iCheatBounceMultiplier;
                    }
                    if (this.CurrentMeerkatPrize.iDestinationBurrowType == 5)
                    {
                        stringBuilder.Append("Whale Belly " + this.CurrentMeerkatPrize.ToString());
                        this._iMeerkatPath = this.WhalePaths;
                    }
                    else if (this.CurrentMeerkatPrize.iDestinationBurrowType == 0)
                    {
                        stringBuilder.Append(this.CurrentMeerkatPrize.ToString());
                        // A burrow prize goes to a random burrow whose value equals the prize
                        // credits. The cheat index is 1-based, so 3 forces burrow 2.
                        this._iBurrowTarget = this.MapCreditsToHole();
                        if (this.Math.IsCheatingEnabled && LuckyMeerkatsSlotGame.iCheatBurrowIndex > 0)
                        {
                            this._iBurrowTarget = LuckyMeerkatsSlotGame.iCheatBurrowIndex - 1;
                        }
                        // BurrowPaths is indexed by burrow, so each burrow has its own routes, all
                        // ending in state 15.
                        this._iMeerkatPath = this.BurrowPaths[this._iBurrowTarget];
                    }
                    else
                    {
                        stringBuilder.Append("Mystery Hole " + this.CurrentMeerkatPrize.ToString());
                        // Mystery prizes target slot 15, which state 15 recognises as the mystery
                        // hole.
                        this._iBurrowTarget = 15;
                        this._iMeerkatPath = this.MysteryPath;
                    }
                }
                if (this.Math.IsCheatingEnabled && LuckyMeerkatsSlotGame.iCheatPathIndex > 0)
                {
                    // The 1-based cheat index wraps to the path count: with three paths, index 5
                    // gives (5 − 1) % 3 = 1.
                    this._iMeerkatPathId = (LuckyMeerkatsSlotGame.iCheatPathIndex - 1) % this._iMeerkatPath.Length;
                }
                else
                {
                    this._iMeerkatPathId = UnityEngine.Random.Range(0, this._iMeerkatPath.Length);
                }
                // A whale prize with more than one bounce skips path 0. That is the only whale
                // path that starts with state 5 instead of croc take-off state 3, where bounces
                // happen. This choice overrides the cheat path.
                if (this.CurrentMeerkatPrize.iBounces > 1 && this.CurrentMeerkatPrize.iDestinationBurrowType == 5)
                {
                    this._iMeerkatPathId = UnityEngine.Random.Range(1, this._iMeerkatPath.Length);
                }
                // Resetting to 0 makes the return below give the path's first state.
                this._iMeerkatPathIndex = 0;
                stringBuilder.Append(" Path:");
                for (int i = 0; i < this._iMeerkatPath[this._iMeerkatPathId].Length; i++)
                {
                    stringBuilder.Append(" " + this._iMeerkatPath[this._iMeerkatPathId][i].ToString());
                }
                PhantomLog.Debug(stringBuilder.ToString(), new object[0]);
            }
            return this._iMeerkatPath[this._iMeerkatPathId][this._iMeerkatPathIndex];
        }

        /// <summary>
        /// Picks a burrow for the current prize, which must be a LuckyMeerkatsBurrowPrize. It
        /// collects every index whose burrow value equals the prize's iCredits and chooses one at
        /// random; for example, values [10, 20, 10] with 10 credits give indexes 0 and 2. At least
        /// one match is required: with none the list is empty and indexing it throws.
        /// </summary>
        private int MapCreditsToHole()
        {
            System.Collections.Generic.List<int> burrowValues = this.Math.GetBurrowValues();
            System.Collections.Generic.List<int> holeIndexes = new System.Collections.Generic.List<int>();
            for (int i = 0; i < burrowValues.Count; i++)
            {
                if (burrowValues[i] == (this.CurrentMeerkatPrize as LuckyMeerkatsBurrowPrize).iCredits)
                {
                    holeIndexes.Add(i);
                }
            }
            return holeIndexes[UnityEngine.Random.Range(0, holeIndexes.Count)];
        }

        /// <summary>
        /// Returns the mid point of a coord moved by −0.052083332 on y. Arc ends use this point so
        /// the meerkat is offset from the coord's centre.
        /// </summary>
        private PhantomPoint GetEndPointWithOffset(int coord)
        {
            PhantomPoint midPoint = this.AssetMap.Coords.GetMidPoint(coord);
            midPoint.y -= 0.052083332f;
            return midPoint;
        }

        /// <summary>
        /// Main per-step driver. It does nothing until the dummy timer's queued action finishes, so
        /// every state that queues a dummy action sets the pacing of the next step. fTimeMS is the
        /// current time in milliseconds, and fWaitMS is the wait before the next step (100 ms unless a
        /// state replaces it).
        /// </summary>
        public void UpdateBonus()
        {
            float fTimeMS = PhantomUtil.PhantomGetTimeMS();
            float fWaitMS = 100f;
            if (this._sprite_DummyTimer.ActionsComplete())
            {
                switch (this._iSubState)
                {
                    // With the skip-crate cheat, the music switches, the screen slides in at once,
                    // and meerkat play starts after 1100 ms. Otherwise the crate pick-em is reset
                    // and runs in state 1.
                    case 0:
                        if (this.Math.IsCheatingEnabled && LuckyMeerkatsSlotGame.bCheatSkipCratePickem)
                        {
                            this._sprite_SoundTimer.QueueStopSound(fTimeMS, this.AssetMap.sample_BonusPickingTune);
                            this._sprite_SoundTimer.QueuePlaySound(fTimeMS, this.AssetMap.sample_BonusMusic, true);
                            this.BonusScreenTransition(fTimeMS, 1100f, true);
                            this._sprite_DummyTimer.QueueDummyAction(fTimeMS, 1100f);
                            this._iSubState = 2;
                        }
                        else
                        {
                            this._pickem_PickACrate.ResetState();
                            this._sprite_DummyTimer.QueueDummyAction(fTimeMS, fWaitMS);
                            this._iSubState = 1;
                        }
                        break;
                    // Runs the crate pick-em each step until it reports finished, then releases
                    // it. Update and Draw stop touching it once _iSubState reaches 2, even when
                    // the cheat left it allocated.
                    case 1:
                        this._pickem_PickACrate.UpdateBonus();
                        if (this._pickem_PickACrate.IsFinished())
                        {
                            this._pickem_PickACrate.DeInit();
                            this._feature_PickACrate = null;
                            this._pickem_PickACrate = null;
                            this._sprite_SoundTimer.QueueStopSound(fTimeMS, this.AssetMap.sample_BonusPickingTune);
                            this._sprite_SoundTimer.QueuePlaySound(fTimeMS, this.AssetMap.sample_BonusMusic, true);
                            this._sprite_DummyTimer.QueueDummyAction(fTimeMS, fWaitMS);
                            this._iSubState = 2;
                        }
                        break;
                    // Start of one meerkat. Landing, bounce count and credit texts are reset here
                    // so that multiplied values or the splash font from the previous meerkat never
                    // carry over.
                    case 2:
                        this.CurrentMeerkatPrize = this._meerkatPrizes.GetNext();
                        // Cheat overrides change the prize fields in place before the path is
                        // chosen.
                        if (this.Math.IsCheatingEnabled)
                        {
                            if (this.CurrentMeerkatPrize.GetType() == typeof(LuckyMeerkatsHowHighPrize))
                            {
                                if (LuckyMeerkatsSlotGame.iCheatHowHighScenario > 0)
                                {
                                    (this.CurrentMeerkatPrize as LuckyMeerkatsHowHighPrize).iFlyCredits = this.Math.GetHowHighValues()[LuckyMeerkatsSlotGame.iCheatHowHighScenario - 1];
                                    (this.CurrentMeerkatPrize as LuckyMeerkatsHowHighPrize).iBirdsCredits = this.Math.GetBirdsCredits(LuckyMeerkatsSlotGame.iCheatHowHighScenario - 1);
                                }
                                if (LuckyMeerkatsSlotGame.iCheatHowHighBirdCount > 0)
                                {
                                    PhantomWeightTable howHighBirdTable = this.Math.GetHowHighBirdTable(LuckyMeerkatsSlotGame.iCheatHowHighScenario - 1);
                                    if (howHighBirdTable.GetWeightForUniqueID(LuckyMeerkatsSlotGame.iCheatHowHighBirdCount) > 0)
                                    {
                                        // Re-rolls the bird credits until their count equals the
                                        // cheat bird count. The loop runs only when the bird table
                                        // gives that count a non-zero weight.
                                        while ((this.CurrentMeerkatPrize as LuckyMeerkatsHowHighPrize).iBirdsCredits.Count != LuckyMeerkatsSlotGame.iCheatHowHighBirdCount)
                                        {
                                            (this.CurrentMeerkatPrize as LuckyMeerkatsHowHighPrize).iBirdsCredits = this.Math.GetBirdsCredits(LuckyMeerkatsSlotGame.iCheatHowHighScenario - 1);
                                        }
                                    }
                                }
                            }
                            else if (this.CurrentMeerkatPrize.GetType() == typeof(LuckyMeerkatsMotorCyclePrize) && LuckyMeerkatsSlotGame.bCheatMotoClear)
                            {
                                (this.CurrentMeerkatPrize as LuckyMeerkatsMotorCyclePrize).iCredits = 2500;
                                (this.CurrentMeerkatPrize as LuckyMeerkatsMotorCyclePrize).bCleared = true;
                            }
                        }
                        this._iLandingCoord = -1;
                        this.BounceCounter = 0;
                        this.SetSplashCreditAndFont(null);
                        this.SetPlatformCreditsAndFont();
                        // The count drops as each meerkat starts, so MeerkatJumpFinished sees 0 on
                        // the last meerkat and moves to tally state 98.
                        this._iNumOfMeerkats--;
                        this._sprite_MeerkatCount.SetText(this._iNumOfMeerkats.ToString());
                        this._sprite_Meerkat = PhantomSpriteFactory.CreateAnimatingAECompSprite(this.AssetMap.pAEComp_LuckyMeerkats[13], this.Center, 1f);
                        this._sprite_Meerkat.StartAnimation();
                        // The next step waits for the full length of the entry animation.
                        fWaitMS = this._sprite_Meerkat.GetAEComp().GetAnimationDuration(-1, -1, -1f);
                        this._sprite_SoundTimer.QueuePlaySound(fTimeMS, this.AssetMap.samples_LimbEntrance[UnityEngine.Random.Range(0, this.AssetMap.samples_LimbEntrance.Length)]);
                        this._sprite_SoundTimer.QueuePlaySound(fTimeMS, this.AssetMap.sample_MeerkatEnter3);
                        // The jump-off sound is timed to the end of the entry animation, at fTimeMS +
                        // fWaitMS, so it lines up with the meerkat leaving the ledge.
                        this._sprite_SoundTimer.QueuePlaySound(fTimeMS + fWaitMS, this.AssetMap.samples_LimbJumpOff[UnityEngine.Random.Range(0, this.AssetMap.samples_LimbJumpOff.Length)]);
                        this._sprite_DummyTimer.QueueDummyAction(fTimeMS, fWaitMS);
                        // _iSubState is still 2 at this call, so it picks the path and returns its
                        // first state.
                        this._iSubState = this.MeerkatStateMachine();
                        break;
                    // Croc take-off hides the croc texture while its animation plays. With more
                    // than one bounce it moves to state 4 without advancing the path; the path
                    // advances only when bouncing ends.
                    case 3:
                        this.ToggleCroc(fTimeMS, true, true);
                        this._sprite_Meerkat = PhantomSpriteFactory.CreateAnimatingAECompSprite(this.AssetMap.pAEComp_LuckyMeerkats[8], this.Center, 1f);
                        this._sprite_Meerkat.StartAnimation();
                        fWaitMS = this._sprite_Meerkat.GetAEComp().GetAnimationDuration(-1, -1, -1f);
                        this._sprite_SoundTimer.QueuePlaySound(fTimeMS, this.AssetMap.sample_DiverGoodDiveTakeoff);
                        this._sprite_SoundTimer.QueuePlaySound(fTimeMS + this.AssetMap.sample_DiverGoodDiveTakeoff.GetSampleLength(), this.AssetMap.sample_MeerkatJumpShort);
                        this._sprite_SoundTimer.QueueFadeOutSound(fTimeMS + fWaitMS, 100f, this.AssetMap.sample_MeerkatJumpShort, false);
                        this._sprite_DummyTimer.QueueDummyAction(fTimeMS, fWaitMS);
                        if (this.CurrentMeerkatPrize.iBounces > 1)
                        {
                            this._iSubState = 4;
                        }
                        else
                        {
                            this._iSubState = this.MeerkatStateMachine();
                        }
                        break;
                    case 4:
                        {
                            // Each pass adds one bounce, which raises every slot value: counter 1
                            // shows ×2, 2 shows ×3 and 3 shows ×4.
                            this.BounceCounter++;
                            this._sprite_Meerkat = PhantomSpriteFactory.CreateAnimatingAECompSprite(this.AssetMap.pAEComp_LuckyMeerkats[12], this.Center, 1f);
                            this._sprite_Meerkat.StartAnimation();
                            fWaitMS = this._sprite_Meerkat.GetAEComp().GetAnimationDuration(-1, -1, -1f);
                            this._sprite_SoundTimer.QueuePlaySound(fTimeMS, this.AssetMap.sample_CrocBoingWithMultiplier);
                            // The multiplier callout and the credit refresh both fire 350 ms into
                            // the bounce. The line below subtracts those 350 ms again, so the next
                            // step still waits the full animation length (fTimeMS + fWaitMS overall).
                            fTimeMS += 350f;
                            if (this.BounceCounter == 1)
                            {
                                this._sprite_SoundTimer.QueuePlaySound(fTimeMS, this.AssetMap.sample_Double);
                            }
                            else if (this.BounceCounter == 2)
                            {
                                this._sprite_SoundTimer.QueuePlaySound(fTimeMS, this.AssetMap.sample_Triple);
                            }
                            else if (this.BounceCounter == 3)
                            {
                                this._sprite_SoundTimer.QueuePlaySound(fTimeMS, this.AssetMap.sample_Quadruple);
                            }
                            // In insta-spin mode the credits change at once; otherwise the shared
                            // timer applies them 350 ms later, in step with the callout.
                            if (!this._bInstaSpinsEnabled)
                            {
                                HydraTime.StartTimer(350f, false, this._iChangeCreditsTimerID, new Action(this.SetPlatformCreditsAndFont));
                            }
                            else
                            {
                                this.SetPlatformCreditsAndFont();
                            }
                            fTimeMS += fWaitMS - 350f;
                            // A 1 ms dummy placed at the end of the animation holds the next step
                            // until that point.
                            this._sprite_DummyTimer.QueueDummyAction(fTimeMS, 1f);
                            // Bouncing stops when the counter reaches iBounces − 1, so iBounces
                            // includes the take-off. For example, iBounces 3 gives two passes
                            // here, ending at BounceCounter 2 and a ×3 value.
                            if (this.BounceCounter < this.CurrentMeerkatPrize.iBounces - 1)
                            {
                                this._iSubState = 4;
                            }
                            else
                            {
                                this._iSubState = this.MeerkatStateMachine();
                            }
                            break;
                        }
                    // Jump from coord 67 to a hit point: state 6 uses _iHitCoords[0] (71) and
                    // state 7 uses [1] (70), and the croc shows again at once. The next state is
                    // set to 10 directly rather than taken from the path, and state 10's
                    // MeerkatStateMachine call then moves past this entry.
                    case 6:
                    case 7:
                        {
                            this.ToggleCroc(fTimeMS, false, false);
                            PhantomPoint midPoint = this.AssetMap.Coords.GetMidPoint(67);
                            this._sprite_Meerkat = PhantomSpriteFactory.CreateAnimatingAECompSprite(this.AssetMap.pAEComp_LuckyMeerkats[11], midPoint, 1f);
                            this._sprite_Meerkat.StartAnimation();
                            fWaitMS = this._sprite_Meerkat.GetAEComp().GetAnimationDuration(-1, -1, -1f);
                            this._iLandingCoord = this._iHitCoords[this._iSubState - 6];
                            PhantomPoint endPointWithOffset = this.GetEndPointWithOffset(this._iLandingCoord);
                            this._sprite_Meerkat.StartAnimation();
                            this._sprite_Meerkat.QueueSkewedParabolaFromCurrentPos(fTimeMS, endPointWithOffset, -0.39f, fWaitMS);
                            this._sprite_SoundTimer.QueuePlaySound(fTimeMS, this.AssetMap.samples_CrocMeerkatBounce[this._rwor_CrocBounceSample.GetNextIndex()]);
                            this._sprite_DummyTimer.QueueDummyAction(fTimeMS, fWaitMS);
                            this._iSubState = 10;
                            break;
                        }
                    // Rebound from the hit point in _iLandingCoord; the bounce sound cycles
                    // through its samples in order. The next path state sets the arc end: 15 is
                    // the target slot (and _iLandingCoord becomes that slot index), 16 and 17 are
                    // coord 66, and 8 or 9 are the next hit point (69 or 68), which becomes the
                    // start of the following rebound.
                    case 8:
                    case 9:
                    case 10:
                        {
                            float bulgeHeight = -0.2f;
                            this._sprite_SoundTimer.QueuePlaySound(fTimeMS, this.AssetMap.samples_BurrowBounce[this._iBurrowBounceSampleIndex]);
                            this._iBurrowBounceSampleIndex = (this._iBurrowBounceSampleIndex + 1) % this.AssetMap.samples_BurrowBounce.Length;
                            PhantomPoint endPointWithOffset2 = this.GetEndPointWithOffset(this._iLandingCoord);
                            this._sprite_Meerkat = PhantomSpriteFactory.CreateAnimatingAECompSprite(this.AssetMap.pAEComp_LuckyMeerkats[18], endPointWithOffset2, 1f);
                            fWaitMS = this._sprite_Meerkat.GetAEComp().GetAnimationDuration(-1, -1, -1f);
                            this._iSubState = this.MeerkatStateMachine();
                            int iCoord = 0;
                            switch (this._iSubState)
                            {
                                case 15:
                                    iCoord = this._iPlatformCoords[this._iBurrowTarget];
                                    this._iLandingCoord = this._iBurrowTarget;
                                    break;
                                case 16:
                                    iCoord = 66;
                                    break;
                                case 8:
                                    iCoord = 69;
                                    this._iLandingCoord = this._iHitCoords[this._iSubState - 6];
                                    break;
                                case 9:
                                    iCoord = 68;
                                    this._iLandingCoord = this._iHitCoords[this._iSubState - 6];
                                    break;
                                case 17:
                                    iCoord = 66;
                                    break;
                            }
                            PhantomPoint endPointWithOffset3 = this.GetEndPointWithOffset(iCoord);
                            // Flips the sprite when the end x is at or right of the start x.
                            this._sprite_Meerkat.SetHorizontalFlip(endPointWithOffset2.x <= endPointWithOffset3.x);
                            this._sprite_Meerkat.StartAnimation();
                            // A whale ending uses a higher arc, shifts the end point by −0.1 on y,
                            // and starts the whale halfway through the jump.
                            if (this._iSubState == 17)
                            {
                                bulgeHeight = -0.39f;
                                this.WhaleAppears(fTimeMS + fWaitMS / 2f, true);
                                endPointWithOffset3.y -= 0.1f;
                            }
                            this._sprite_Meerkat.QueueSkewedParabolaFromCurrentPos(fTimeMS, endPointWithOffset3, bulgeHeight, fWaitMS);
                            this._sprite_DummyTimer.QueueDummyAction(fTimeMS, fWaitMS);
                            break;
                        }
                    // State 5 begins paths that have no croc take-off. It advances the path first,
                    // so it can show the whale-belly composition when the next state is 17, with
                    // the whale starting a quarter of the way in; on a splash path it plays the
                    // regular composition and then goes to 16.
                    case 5:
                        this._iSubState = this.MeerkatStateMachine();
                        {
                            bool bWhaleNext = this._iSubState == 17;
                            AnimatingAEComposition animatingAEComposition = bWhaleNext ? this.AssetMap.pAEComp_WhaleBelly[1] : this.AssetMap.pAEComp_LuckyMeerkats[17];
                            this._sprite_Meerkat = PhantomSpriteFactory.CreateAnimatingAECompSprite(animatingAEComposition, this.Center, 1f);
                            this._sprite_Meerkat.StartAnimation();
                            fWaitMS = this._sprite_Meerkat.GetAEComp().GetAnimationDuration(-1, -1, -1f);
                            if (bWhaleNext)
                            {
                                this.WhaleAppears(fTimeMS + fWaitMS / 4f, true);
                            }
                            this._sprite_DummyTimer.QueueDummyAction(fTimeMS, fWaitMS);
                            break;
                        }
                    // Splash into the water. _iLandingCoord 14 makes Draw put the credit sprites
                    // above the meerkat. The water credit shows in the medium font and is paid as
                    // GetPlatformCreditValue(14), so croc bounces multiply it too.
                    case 16:
                        this._iLandingCoord = 14;
                        this._sprite_Meerkat = PhantomSpriteFactory.CreateAnimatingAECompSprite(this.AssetMap.pAEComp_LuckyMeerkats[15], this.Center, 1f);
                        this._sprite_Meerkat.StartAnimation();
                        this._sprite_SoundTimer.QueuePlaySound(fTimeMS, this.AssetMap.sample_BurrowSplash);
                        // The wait covers the splash animation plus the 1500 ms credit bang-up.
                        fWaitMS = this._sprite_Meerkat.GetAEComp().GetAnimationDuration(-1, -1, -1f) + 1500f;
                        this.SetSplashCreditAndFont(this.AssetMap.pFont_Winstack_Medium);
                        // Insta-spin mode pays at once with no bang-up; otherwise the payment
                        // counts up over fWaitMS starting now. MeerkatJumpFinished also sets the
                        // next state.
                        this.MeerkatJumpFinished(this._bInstaSpinsEnabled ? 0f : fTimeMS, this._bInstaSpinsEnabled ? 0f : fWaitMS, this.GetPlatformCreditValue(this._iLandingCoord));
                        this._sprite_DummyTimer.QueueDummyAction(fTimeMS, fWaitMS);
                        break;
                    // Dangle from grab point _iGrabCoords[_iLandingCoord]. If the target slot's
                    // end point has a greater y than the grab point, the next state is 26 (a
                    // straight move); otherwise it is 25 (an arc). The state is set here directly,
                    // and 25 or 26 then advance the path.
                    case 11:
                    case 12:
                    case 13:
                    case 14:
                        {
                            PhantomPoint midPoint2 = this.AssetMap.Coords.GetMidPoint(this._iGrabCoords[this._iLandingCoord]);
                            PhantomPoint endPointWithOffset4 = this.GetEndPointWithOffset(this._iPlatformCoords[this._iBurrowTarget]);
                            this._sprite_Meerkat = PhantomSpriteFactory.CreateAnimatingAECompSprite(this.AssetMap.pAEComp_LuckyMeerkats[5], midPoint2, 1f);
                            this._sprite_Meerkat.SetHorizontalFlip(midPoint2.x <= endPointWithOffset4.x);
                            this._sprite_Meerkat.StartAnimation();
                            this._sprite_SoundTimer.QueuePlaySound(fTimeMS, this.AssetMap.samples_DangleNEW[this._rwor_DangleSample.GetNextIndex()]);
                            if (endPointWithOffset4.y > midPoint2.y)
                            {
                                this._iSubState = 26;
                            }
                            else
                            {
                                this._iSubState = 25;
                            }
                            // The full dangle length is added to the start time and a 1 ms dummy
                            // is queued there, so the next step waits out the whole animation.
                            fTimeMS += this._sprite_Meerkat.GetAEComp().GetAnimationDuration(-1, -1, -1f);
                            this._sprite_DummyTimer.QueueDummyAction(fTimeMS, 1f);
                            break;
                        }
                    // Runs the whale-belly pick-em until it finishes, then pays its total,
                    // releases it, and brings the croc and pond back.
                    case 18:
                        this._pickem_WhaleBelly.UpdateBonus();
                        if (this._pickem_WhaleBelly.IsFinished())
                        {
                            // Restores the wild 2x badge, which Draw sets to fade 0 every frame
                            // while the whale feature is active.
                            this._sprite_Wild2x.SetFadeLevel(this._bWild2xEnabled ? 1f : 0f);
                            float delay = this._bInstaSpinsEnabled ? 0f : fTimeMS;
                            // Pays at once with zero duration. This call sets _iSubState to 2 or
                            // 98, and the check below reads it to resume the music only if another
                            // meerkat follows.
                            this.MeerkatJumpFinished(delay, 0f, this._feature_WhaleBelly.TotalCreditsWon);
                            this._feature_WhaleBelly.DeInit();
                            this._feature_WhaleBelly = null;
                            this._pickem_WhaleBelly = null;
                            this.WhaleTransition(fTimeMS, false);
                            if (this._iSubState == 2)
                            {
                                this._sprite_SoundTimer.QueuePlaySound(fTimeMS, this.AssetMap.sample_BonusMusic, true);
                            }
                            this._sprite_DummyTimer.QueueDummyAction(fTimeMS, fWaitMS);
                        }
                        break;
                    // Starts the mystery or moto feature built in state 15 or 21 and fades the
                    // meerkat out at the end of the wait. For destination type 1 the mystery hole
                    // is also hidden at that time.
                    case 19:
                        this._sprite_Meerkat.QueueFade(fTimeMS + fWaitMS, 1f, 0f, 0f);
                        if (this.CurrentMeerkatPrize.iDestinationBurrowType == 1)
                        {
                            this.MysterySymbolActivated(fTimeMS + fWaitMS, false, false);
                        }
                        this._feature_BonusGame.InitBonus();
                        this._sprite_DummyTimer.QueueDummyAction(fTimeMS, fWaitMS);
                        this._iSubState = 20;
                        break;
                    // Runs the feature until it finishes, then pays its total at once and releases
                    // it; the music resumes only if another meerkat follows. The mystery hole is
                    // shown again without animating.
                    case 20:
                        this._feature_BonusGame.UpdateBonus();
                        if (this._feature_BonusGame.IsFinished())
                        {
                            this.MeerkatJumpFinished(this._bInstaSpinsEnabled ? 0f : fTimeMS, 0f, this._feature_BonusGame.TotalCreditsWon);
                            this._feature_BonusGame.DeInit();
                            this._feature_BonusGame = null;
                            if (this._iSubState == 2)
                            {
                                this._sprite_SoundTimer.QueuePlaySound(fTimeMS, this.AssetMap.sample_BonusMusic, true);
                            }
                            this.MysterySymbolActivated(fTimeMS, true, false);
                            this._sprite_DummyTimer.QueueDummyAction(fTimeMS, fWaitMS);
                        }
                        break;
                    // A moto prize's path is this single state. It builds the feature with the
                    // first motorcycle big value and goes to 19 to start it.
                    case 21:
                        this._feature_BonusGame = new LuckyMeerkatsFeatureMotoMadness(this, this._bWild2xEnabled, this.Math.GetMotorCycleBigValues()[0]);
                        this._sprite_SoundTimer.QueueStopSound(fTimeMS, this.AssetMap.sample_BonusMusic);
                        this._iSubState = 19;
                        break;
                    // Reached after the whale arc. It builds the whale-belly pick-em with the ten
                    // belly buttons and gives the feature the current prize, the wild 2x flag and
                    // WhaleTransition as its transition callback. It then hides the meerkat and
                    // stops the music.
                    case 17:
                        {
                            int[] buttonCoords = this.GetButtonCoords(1);
                            this._feature_WhaleBelly = new LuckyMeerkatsFeatureWhaleBelly(this, buttonCoords);
                            this._pickem_WhaleBelly = new HydraPickemBonus(this._feature_WhaleBelly, this.GetButtonPalette(buttonCoords), this._bInstaSpinsEnabled, this._bInstaSpinsEnabled);
                            this._feature_WhaleBelly.Init(this.CurrentMeerkatPrize, this._bWild2xEnabled, new Action<float, bool>(this.WhaleTransition));
                            this._pickem_WhaleBelly.ResetState();
                            this._sprite_Meerkat.QueueFade(fTimeMS, 1f, 0f, 0f);
                            this._sprite_SoundTimer.QueueStopSound(fTimeMS, this.AssetMap.sample_BonusMusic);
                            this._sprite_DummyTimer.QueueDummyAction(fTimeMS, fWaitMS);
                            this._iSubState = 18;
                            break;
                        }
                    // Croc launch from coord 67, with a higher arc for higher states: 22 uses
                    // −0.39, 23 uses −0.52 and 24 uses −0.64. A next state of 15 ends on the
                    // target slot; states 11 to 14 end at grab index state − 11, so state 12 gives
                    // _iLandingCoord 1 and coord 73.
                    case 22:
                    case 23:
                    case 24:
                        {
                            float bulgeHeight2 = 0f;
                            if (this._iSubState == 22)
                            {
                                bulgeHeight2 = -0.39f;
                            }
                            else if (this._iSubState == 23)
                            {
                                bulgeHeight2 = -0.52f;
                            }
                            else if (this._iSubState == 24)
                            {
                                bulgeHeight2 = -0.64f;
                            }
                            this.ToggleCroc(fTimeMS, false, false);
                            PhantomPoint midPoint3 = this.AssetMap.Coords.GetMidPoint(67);
                            this._iSubState = this.MeerkatStateMachine();
                            PhantomPoint endPoint;
                            if (this._iSubState == 15)
                            {
                                this._iLandingCoord = this._iBurrowTarget;
                                endPoint = this.GetEndPointWithOffset(this._iPlatformCoords[this._iLandingCoord]);
                            }
                            else
                            {
                                this._sprite_SoundTimer.QueuePlaySound(fTimeMS, this.AssetMap.sample_MeerkatScrabble);
                                this._iLandingCoord = this._iSubState - 11;
                                endPoint = this.AssetMap.Coords.GetMidPoint(this._iGrabCoords[this._iLandingCoord]);
                            }
                            this._sprite_Meerkat = PhantomSpriteFactory.CreateAnimatingAECompSprite(this.AssetMap.pAEComp_LuckyMeerkats[10], midPoint3, 1f);
                            fWaitMS = this._sprite_Meerkat.GetAEComp().GetAnimationDuration(-1, -1, -1f);
                            this._sprite_Meerkat.StartAnimation();
                            this._sprite_Meerkat.QueueSkewedParabolaFromCurrentPos(fTimeMS, endPoint, bulgeHeight2, fWaitMS);
                            this._sprite_SoundTimer.QueuePlaySound(fTimeMS, this.AssetMap.samples_CrocMeerkatBounce[this._rwor_CrocBounceSample.GetNextIndex()]);
                            this._sprite_DummyTimer.QueueDummyAction(fTimeMS, fWaitMS);
                            break;
                        }
                    // Landing on a platform or in the mystery hole. The wait covers the landing
                    // animation plus 1500 ms.
                    case 15:
                        fWaitMS = this.AssetMap.pAEComp_LuckyMeerkats[0].GetAnimationDuration(-1, -1, -1f) + 1500f;
                        this._sprite_SoundTimer.QueuePlaySound(fTimeMS, this.AssetMap.sample_BurrowHitshort);
                        this._sprite_DummyTimer.QueueDummyAction(fTimeMS, fWaitMS);
                        // Slot 15 is the mystery hole. The music stops and the feature for
                        // destination type 3, 2 or 1 is built, then the hole animates, the meerkat
                        // fades, and state 19 starts the feature.
                        if (this._iLandingCoord == 15)
                        {
                            this._sprite_SoundTimer.QueueStopSound(fTimeMS, this.AssetMap.sample_BonusMusic);
                            if (this.CurrentMeerkatPrize.iDestinationBurrowType == 3)
                            {
                                this._feature_BonusGame = new LuckyMeerkatsFeatureDaringDive(this, new Action<float, bool>(this.ToggleWaterCreditFont), new Action<float, float, bool>(this.CrocMultiplierAction));
                            }
                            else if (this.CurrentMeerkatPrize.iDestinationBurrowType == 2)
                            {
                                // These two features start with the multiplier badge faded out at
                                // the end of the wait. The dive feature instead receives
                                // CrocMultiplierAction to move and fade the badge itself.
                                this.CrocMultiplierAction(fTimeMS + fWaitMS, 0f, false);
                                this._feature_BonusGame = new LuckyMeerkatsFeatureHowHighCanYouFly(this, new Action<float, bool, bool>(this.ToggleCroc));
                            }
                            else if (this.CurrentMeerkatPrize.iDestinationBurrowType == 1)
                            {
                                this.CrocMultiplierAction(fTimeMS + fWaitMS, 0f, false);
                                this._feature_BonusGame = new LuckyMeerkatsFeatureCantTouchThis(this, this._iPlatformCoords, new Action<int>(this.SetPlatformWinCreditAndFont), new Action<int>(this.ResetCreditFonts));
                            }
                            this.MysterySymbolActivated(fTimeMS, true, true);
                            this._iSubState = 19;
                        }
                        else
                        {
                            // Platform win: plays the landing animation, shows the value in the
                            // medium font on that platform, and pays it with the same insta-spin
                            // split as the splash.
                            this.SetPlatformWinCreditAndFont(this._iLandingCoord);
                            this.MeerkatJumpFinished(this._bInstaSpinsEnabled ? 0f : fTimeMS, this._bInstaSpinsEnabled ? 0f : fWaitMS, this.GetPlatformCreditValue(this._iLandingCoord));
                        }
                        break;
                    // Arc with bulge −0.2 from the grab point onto the target slot. It advances
                    // the path, normally to 15, and sets _iLandingCoord back to the burrow index
                    // so state 15 pays that burrow.
                    case 25:
                        {
                            PhantomPoint midPoint4 = this.AssetMap.Coords.GetMidPoint(this._iGrabCoords[this._iLandingCoord]);
                            this._iSubState = this.MeerkatStateMachine();
                            this._iLandingCoord = this._iBurrowTarget;
                            PhantomPoint endPointWithOffset5 = this.GetEndPointWithOffset(this._iPlatformCoords[this._iLandingCoord]);
                            this._sprite_Meerkat = PhantomSpriteFactory.CreateAnimatingAECompSprite(this.AssetMap.pAEComp_LuckyMeerkats[6], midPoint4, 1f);
                            this._sprite_Meerkat.SetHorizontalFlip(midPoint4.x <= endPointWithOffset5.x);
                            this._sprite_Meerkat.StartAnimation();
                            this._sprite_SoundTimer.QueuePlaySound(fTimeMS, this.AssetMap.samples_MeerKatPullUp[UnityEngine.Random.Range(0, this.AssetMap.samples_MeerKatPullUp.Length)]);
                            fWaitMS = this._sprite_Meerkat.GetAEComp().GetAnimationDuration(-1, -1, -1f);
                            this._sprite_Meerkat.QueueSkewedParabolaFromCurrentPos(fTimeMS, endPointWithOffset5, -0.2f, fWaitMS);
                            this._sprite_DummyTimer.QueueDummyAction(fTimeMS, fWaitMS);
                            break;
                        }
                    // Works like state 25, but uses a different composition and sound and a
                    // straight move instead of an arc.
                    case 26:
                        {
                            PhantomPoint midPoint5 = this.AssetMap.Coords.GetMidPoint(this._iGrabCoords[this._iLandingCoord]);
                            this._iSubState = this.MeerkatStateMachine();
                            this._iLandingCoord = this._iBurrowTarget;
                            PhantomPoint endPointWithOffset6 = this.GetEndPointWithOffset(this._iPlatformCoords[this._iLandingCoord]);
                            this._sprite_Meerkat = PhantomSpriteFactory.CreateAnimatingAECompSprite(this.AssetMap.pAEComp_LuckyMeerkats[7], midPoint5, 1f);
                            this._sprite_Meerkat.SetHorizontalFlip(midPoint5.x <= endPointWithOffset6.x);
                            this._sprite_Meerkat.StartAnimation();
                            this._sprite_SoundTimer.QueuePlaySound(fTimeMS, this.AssetMap.samples_LimbEntrance[UnityEngine.Random.Range(0, this.AssetMap.samples_LimbEntrance.Length)]);
                            fWaitMS = this._sprite_Meerkat.GetAEComp().GetAnimationDuration(-1, -1, -1f);
                            this._sprite_Meerkat.QueueMoveFromCurrentPosition(fTimeMS, endPointWithOffset6, fWaitMS);
                            this._sprite_DummyTimer.QueueDummyAction(fTimeMS, fWaitMS);
                            break;
                        }
                    // Final tally after the last meerkat. It reads the total won and resets the
                    // multiplier and credit texts. One second later it hides the pond, fades the
                    // wild 2x badge, and plays the tally composition with the total placed in its
                    // layer 38.
                    case 98:
                        {
                            long currentValue = this._accumulator_Credits.GetCurrentValue();
                            this._iLandingCoord = -1;
                            this.BounceCounter = 0;
                            this.SetPlatformCreditsAndFont();
                            fTimeMS += 1000f;
                            this.ToggleCroc(fTimeMS, true, true);
                            this._sprite_Pond.QueueFadeFromCurrent(fTimeMS, 0f, 0f);
                            PhantomSprite phantomSprite = PhantomSpriteFactory.CreateFontSprite(this.AssetMap.pFont_Winstack_Medium, this.Center, 1f, string.Empty, this.AssetMap.Coords.GetRect(143).w);
                            this._sprite_Meerkat = PhantomSpriteFactory.CreateAnimatingAECompSprite(this.AssetMap.pAEComp_LuckyMeerkats[19], this.Center, 0f);
                            this._sprite_Meerkat.GetAEComp().ReplaceLayerWithPhantomSprite(38, phantomSprite, false);
                            phantomSprite.SetText(HydraUtil.GetFormattedNumberStringFromPennies(currentValue, true, this.BetPerLine >= 100L, false, 1, this.ShowingAsCash));
                            this._sprite_Meerkat.QueueFade(fTimeMS, 0f, 1f, 0f);
                            this._sprite_Meerkat.QueueStartAnimation(fTimeMS);
                            this._sprite_Wild2x.QueueFadeFromCurrent(fTimeMS, 0f, 0f);
                            this._sprite_SoundTimer.QueueStopSound(fTimeMS, this.AssetMap.sample_BonusMusic);
                            this._sprite_SoundTimer.QueuePlaySound(fTimeMS, this.AssetMap.sample_FinalBonusTallyScreenFINAL);
                            fWaitMS = this.AssetMap.sample_FinalBonusTallyScreenFINAL.GetSampleLength();
                            // With wild 2x, the total is doubled and the doubled value is shown in
                            // a second step. Example: a step at 10000 ms moves to 11000, the tally
                            // badge fades in at 15000, and with a 2000 ms badge animation the
                            // doubled text replaces layer 38 at 17000, after which the badge fades
                            // out at 18500.
                            if (this._bWild2xEnabled)
                            {
                                float fTallyTime = fTimeMS;
                                float fTallyDelay = 4000f;
                                float animationDuration = this._sprite_Wild2xTally.GetAEComp().GetAnimationDuration(-1, -1, -1f);
                                currentValue *= 2L;
                                fTallyTime += fTallyDelay;
                                this._sprite_Wild2xTally.QueueFade(fTallyTime, 0f, 1f, 0f);
                                this._sprite_Wild2xTally.QueueStartAnimation(fTallyTime);
                                fTallyTime += animationDuration;
                                PhantomSprite phantomSprite2 = PhantomSpriteFactory.CreateFontSprite(this.AssetMap.pFont_Winstack_Large, this.Center, 1f, string.Empty, this.AssetMap.Coords.GetRect(143).w);
                                phantomSprite2.QueueChangeText(fTallyTime, HydraUtil.GetFormattedNumberStringFromPennies(currentValue, true, this.BetPerLine >= 100L, false, 1, this.ShowingAsCash));
                                this._sprite_Meerkat.QueueReplaceAECompLayerWithPhantomSprite(fTallyTime, 38, phantomSprite2);
                                fTallyTime += 1500f;
                                this._sprite_Wild2xTally.QueueFade(fTallyTime, 1f, 0f, 0f);
                            }
                            // The end is tied to the end of the tally sample: the sample fades out
                            // over 500 ms, the composition and wild 2x badge fade, the croc
                            // returns, and the wild 2x flag is cleared.
                            fTimeMS += fWaitMS;
                            this._sprite_SoundTimer.QueueFadeOutSound(fTimeMS, 500f, this.AssetMap.sample_FinalBonusTallyScreenFINAL, true);
                            this._sprite_Meerkat.QueueFade(fTimeMS, 0f, 0f);
                            if (this._bWild2xEnabled)
                            {
                                this._sprite_Wild2x.QueueFade(fTimeMS, 1f, 0f);
                                this._bWild2xEnabled = false;
                            }
                            this.ToggleCroc(fTimeMS, false, true);
                            this._sprite_DummyTimer.QueueDummyAction(fTimeMS, 500f);
                            this._iSubState = 99;
                            // The payout is made now with the final, possibly doubled, value. A
                            // delegate must be attached before this state, since invoking a null
                            // delegate throws.
                            this.delegatePayOut(currentValue);
                            break;
                        }
                    // Adds one more step after the 500 ms wait before IsFinished turns true.
                    case 99:
                        this._iSubState = 100;
                        break;
                }
            }
        }

        /// <summary>
        /// Transition callback for the whale-belly feature. transIn hides the whale, pond, croc and
        /// multiplier at once; otherwise it queues the croc and pond to fade back in at fTime, and
        /// the whale sprite is left as is.
        /// </summary>
        private void WhaleTransition(float fTime, bool transIn)
        {
            if (transIn)
            {
                this._sprite_Whale.SetFadeLevel(0f);
                this._sprite_Pond.SetFadeLevel(0f);
                this._sprite_Croc.SetFadeLevel(0f);
                this._sprite_CrocMultiplier.SetFadeLevel(0f);
            }
            else
            {
                this.ToggleCroc(fTime, false, true);
                this._sprite_Pond.QueueFadeFromCurrent(fTime, 1f, 0f);
            }
        }

        /// <summary>
        /// Creates a new whale composition on each call, fades it in and starts it at fTime, and
        /// plays its sounds 175 and 450 ms later. It also sets _iLandingCoord to 14 so Draw puts
        /// the credit sprites above the whale.
        /// </summary>
        private void WhaleAppears(float fTime, bool enabled)
        {
            if (enabled)
            {
                this._sprite_Whale = PhantomSpriteFactory.CreateAnimatingAECompSprite(this.AssetMap.pAEComp_WhaleBelly[12], this.Center, 0f);
                this._sprite_Whale.QueueFade(fTime, 0f, 1f, 0f);
                this._sprite_Whale.QueueStartAnimation(fTime);
                this._sprite_SoundTimer.QueuePlaySound(fTime + 175f, this.AssetMap.sample_WhaleAppearsREV);
                this._sprite_SoundTimer.QueuePlaySound(fTime + 450f, this.AssetMap.sample_WhaleGulp);
                this._iLandingCoord = 14;
            }
            else
            {
                this._sprite_Whale.QueueFade(fTime, 1f, 0f, 0f);
            }
        }

        /// <summary>
        /// Must be called before the bonus reaches state 98, which invokes the delegate.
        /// </summary>
        public void AttachPayoutDelegate(LuckyMeerkatsBonus.DelegatePayOutAmout delegateMethod)
        {
            this.delegatePayOut = delegateMethod;
        }

        /// <summary>
        /// Font for credit values by bounce count: 0 uses grey, 1 uses ×2, 2 uses ×3 and 3 uses ×4;
        /// any other count uses grey.
        /// </summary>
        private PhantomFont GetCreditFont()
        {
            switch (this.BounceCounter)
            {
                case 0:
                    return this.AssetMap.pFont_Winstack_Small_Grey;
                case 1:
                    return this.AssetMap.pFont_Winstack_Multiplier_X2;
                case 2:
                    return this.AssetMap.pFont_Winstack_Multiplier_X3;
                case 3:
                    return this.AssetMap.pFont_Winstack_Multiplier_X4;
                default:
                    return this.AssetMap.pFont_Winstack_Small_Grey;
            }
        }

        /// <summary>
        /// Resets the water credit sprite at index 14 to its current value at full fade, in the
        /// given font, or grey when none is given.
        /// </summary>
        private void SetSplashCreditAndFont(PhantomFont font = null)
        {
            if (font == null)
            {
                font = this.AssetMap.pFont_Winstack_Small_Grey;
            }
            this._sprites_PlatformCredit[14].SetFont(font);
            this._sprites_PlatformCredit[14].SetText(this.GetPlatformCreditValue(14).ToString());
            this._sprites_PlatformCredit[14].SetFadeLevel(1f);
        }

        /// <summary>
        /// Refreshes the burrow credit texts for the current BounceCounter. With bounces, the
        /// multiplier badge fades in; from the second bounce on it first plays frames 20 to 23 at
        /// 30 fps, and the rest waits for those four frames. Then only the layer for the current
        /// count stays on (layer 0 for ×2, 1 for ×3, 2 for ×4) and frames 0 to 19 play. With no
        /// bounces the badge is hidden, moved back to Center and stopped.
        /// </summary>
        private void SetPlatformCreditsAndFont()
        {
            PhantomFont creditFont = this.GetCreditFont();
            if (this.BounceCounter > 0)
            {
                float fTimeMS = PhantomUtil.PhantomGetTimeMS();
                this._sprite_CrocMultiplier.QueueFadeFromCurrent(fTimeMS, 1f, 0f);
                if (this.BounceCounter > 1)
                {
                    this._sprite_CrocMultiplier.QueueSetPlaybackInfo(fTimeMS, 20, 23, 30f, false, 0f, 0, 0);
                    this._sprite_CrocMultiplier.QueueStartAnimation(fTimeMS);
                    fTimeMS += HydraTime.CalculateDurationOverFrames(4f, 30f);
                }
                this._sprite_CrocMultiplier.QueueDisableAECompLayer(fTimeMS, 0, this.BounceCounter != 1);
                this._sprite_CrocMultiplier.QueueDisableAECompLayer(fTimeMS, 1, this.BounceCounter != 2);
                this._sprite_CrocMultiplier.QueueDisableAECompLayer(fTimeMS, 2, this.BounceCounter != 3);
                this._sprite_CrocMultiplier.QueueSetPlaybackInfo(fTimeMS, 0, 19, 30f, false, 0f, 0, 0);
                this._sprite_CrocMultiplier.QueueStartAnimation(fTimeMS);
            }
            else
            {
                this._sprite_CrocMultiplier.SetFadeLevel(0f);
                this._sprite_CrocMultiplier.SetMidPosition(this.Center);
                this._sprite_CrocMultiplier.StopAnimation();
            }
            // The last sprite is left out of this refresh.
            for (int i = 0; i < this._sprites_PlatformCredit.Length - 1; i++)
            {
                this._sprites_PlatformCredit[i].SetText(this.GetPlatformCreditValue(i).ToString());
                this._sprites_PlatformCredit[i].SetFont(creditFont);
                this._sprites_PlatformCredit[i].SetFadeLevel(1f);
            }
        }

        /// <summary>
        /// Shows a win at slot index coord: it plays the landing composition there and sets that
        /// credit sprite to the medium font and current value. The type 1 mystery feature also
        /// receives this method.
        /// </summary>
        private void SetPlatformWinCreditAndFont(int coord)
        {
            PhantomPoint midPoint = this.AssetMap.Coords.GetMidPoint(this._iPlatformCoords[coord]);
            this._sprite_Meerkat = PhantomSpriteFactory.CreateAnimatingAECompSprite(this.AssetMap.pAEComp_LuckyMeerkats[0], midPoint, 1f);
            this._sprite_Meerkat.StartAnimation();
            this._sprites_PlatformCredit[coord].SetFont(this.AssetMap.pFont_Winstack_Medium);
            this._sprites_PlatformCredit[coord].SetText(this.GetPlatformCreditValue(coord).ToString());
        }

        /// <summary>
        /// enabled fades the mystery hole in from frame 0, and with animate it also plays the hole
        /// and fades the meerkat out; otherwise the hole fades out.
        /// </summary>
        private void MysterySymbolActivated(float fTime, bool enabled, bool animate = false)
        {
            if (enabled)
            {
                this._sprite_MysteryHole.QueueFadeFromCurrent(fTime, 1f, 0f);
                this._sprite_MysteryHole.GetAEComp().SetCurrentFrame(0);
                if (animate)
                {
                    this._sprite_MysteryHole.QueueStartAnimation(fTime);
                    this._sprite_Meerkat.QueueFadeFromCurrent(fTime, 0f, 0f);
                }
            }
            else
            {
                this._sprite_MysteryHole.QueueFadeFromCurrent(fTime, 0f, 0f);
            }
        }

        /// <summary>
        /// Callback for the type 1 feature. It makes every credit sprite fully visible and restores
        /// one sprite's font and value for the current bounce count.
        /// </summary>
        private void ResetCreditFonts(int coord)
        {
            for (int i = 0; i < this._sprites_PlatformCredit.Length; i++)
            {
                this._sprites_PlatformCredit[i].SetFadeLevel(1f);
            }
            this._sprites_PlatformCredit[coord].SetFont(this.GetCreditFont());
            this._sprites_PlatformCredit[coord].SetText(this.GetPlatformCreditValue(coord).ToString());
        }

        /// <summary>
        /// Adds credits × BetPerLine to the won accumulator, counting up over fDuration from fTime;
        /// for example, 60 credits at a 5-penny line bet add 300. A positive duration also plays
        /// the bang-up loop and ends it with a stinger. The next state becomes 2 if meerkats
        /// remain, otherwise 98 for the tally.
        /// </summary>
        private void MeerkatJumpFinished(float fTime, float fDuration, long credits = 0L)
        {
            this._accumulator_Credits.Add(credits * this.BetPerLine, fDuration, fTime);
            if (fDuration > 0f)
            {
                this._sprite_SoundTimer.QueuePlaySound(fTime, this.AssetMap.sample_lmngs_bangup_loop, true);
                this._sprite_SoundTimer.QueueStopSound(fTime + fDuration, this.AssetMap.sample_lmngs_bangup_loop);
                this._sprite_SoundTimer.QueuePlaySound(fTime + fDuration, this.AssetMap.sample_lmngs_bangup_stinger);
            }
            if (this._iNumOfMeerkats > 0)
            {
                this._iSubState = 2;
            }
            else
            {
                this._iSubState = 98;
            }
        }

        /// <summary>
        /// bIsDisabled true hides the croc (fade 0) and false shows it (fade 1), either queued from
        /// fTime or set at once.
        /// </summary>
        private void ToggleCroc(float fTime, bool bIsDisabled, bool bQueued = true)
        {
            if (bQueued)
            {
                this._sprite_Croc.QueueFadeFromCurrent(fTime, bIsDisabled ? 0f : 1f, 0f);
            }
            else
            {
                this._sprite_Croc.SetFadeLevel(bIsDisabled ? 0f : 1f);
            }
        }

        /// <summary>
        /// Called in state 15 and given to the dive feature. bMove arcs the multiplier badge by
        /// +0.14 on x and −0.35 on y over 600 ms; in every case the badge then fades to the given
        /// level over 150 ms. SetPlatformCreditsAndFont moves it back to Center when the count
        /// returns to 0.
        /// </summary>
        private void CrocMultiplierAction(float fTime, float fade, bool bMove)
        {
            if (bMove)
            {
                PhantomPoint targetPosition = new PhantomPoint(this._sprite_CrocMultiplier.MidPosition.x + 0.14f, this._sprite_CrocMultiplier.MidPosition.y - 0.35f);
                this._sprite_CrocMultiplier.QueueSkewedParabolaFromCurrentPos(fTime, targetPosition, -0.2f, 600f);
            }
            this._sprite_CrocMultiplier.QueueFadeFromCurrent(fTime, fade, 150f);
        }

        /// <summary>
        /// bIsDisabled true fades the water credit from 1 to 0; false fades it from 0 to 1.
        /// </summary>
        private void ToggleWaterCreditFont(float fTime, bool bIsDisabled)
        {
            this._sprites_PlatformCredit[14].QueueFade(fTime, bIsDisabled ? 1f : 0f, bIsDisabled ? 0f : 1f, 0f);
        }

        /// <summary>
        /// Per-frame tick. UpdateBonus waits on _sprite_DummyTimer, which is updated here. The
        /// crate pick-em is ticked only before state 2, and the whale pick-em only while its
        /// feature is enabled.
        /// </summary>
        public void Update()
        {
            this._sprite_DummyTimer.Update();
            this._sprite_SoundTimer.Update();
            if (this._pickem_PickACrate != null && this._iSubState < 2)
            {
                this._pickem_PickACrate.Update();
            }
            if (this._feature_WhaleBelly != null && this._feature_WhaleBelly.FeatureEnabled)
            {
                this._pickem_WhaleBelly.Update();
            }
            if (this._feature_BonusGame != null)
            {
                this._feature_BonusGame.Update();
            }
            this._sprite_MysteryHole.Update();
            this._sprite_Meerkat.Update();
            this._sprite_Meter_LineBet.Update();
            this._sprite_Meter_BonusWon.Update();
            this._sprite_Meter_Credits.Update();
            this._sprite_MeerkatCount.Update();
            this._sprite_Pond.Update();
            this._sprite_CrocMultiplier.Update();
            this._sprite_Whale.Update();
            this._sprite_Croc.Update();
            this._sprite_Wild2x.Update();
            this._sprite_Wild2xTally.Update();
            this._accumulator_Credits.Update(SlotMachineDenominations.PENNY, this.ShowingAsCash, this.BetPerLine);
            for (int i = 0; i < this._sprites_PlatformCredit.Length; i++)
            {
                this._sprites_PlatformCredit[i].Update();
            }
        }

        /// <summary>
        /// The same test Update uses before ticking the whale pick-em.
        /// </summary>
        private bool WhaleFeatureActive()
        {
            return this._feature_WhaleBelly != null && this._feature_WhaleBelly.FeatureEnabled;
        }

        /// <summary>
        /// Call order sets the layers: the mystery hole and pond at the back, then the credit
        /// sprites, crate pick-em, meters, whale pick-em, meerkat and whale, then the tally badge,
        /// multiplier, croc, wild 2x badge and the active feature on top.
        /// </summary>
        public void Draw()
        {
            this._sprite_MysteryHole.Draw();
            this._sprite_Pond.Draw();
            // Credit sprites are drawn below the meerkat normally, above the meerkat and whale
            // after a splash or whale landing (_iLandingCoord 14), and not at all while the whale
            // feature is active.
            if (this._iLandingCoord != 14 && !this.WhaleFeatureActive())
            {
                for (int i = 0; i < this._sprites_PlatformCredit.Length; i++)
                {
                    this._sprites_PlatformCredit[i].Draw();
                }
            }
            if (this._pickem_PickACrate != null && this._iSubState < 2)
            {
                this._pickem_PickACrate.Draw();
            }
            this._sprite_Meter_LineBet.Draw();
            this._sprite_Meter_BonusWon.Draw();
            this._sprite_Meter_Credits.Draw();
            this._sprite_MeerkatCount.Draw();
            if (this.WhaleFeatureActive())
            {
                // Hides the wild 2x badge every frame while the whale pick-em is drawn; state 18
                // restores it.
                this._sprite_Wild2x.SetFadeLevel(0f);
                this._pickem_WhaleBelly.Draw();
            }
            this._sprite_Meerkat.Draw();
            this._sprite_Whale.Draw();
            if (this._iLandingCoord == 14 && !this.WhaleFeatureActive())
            {
                for (int i = 0; i < this._sprites_PlatformCredit.Length; i++)
                {
                    this._sprites_PlatformCredit[i].Draw();
                }
            }
            this._sprite_Wild2xTally.Draw();
            this._sprite_CrocMultiplier.Draw();
            this._sprite_Croc.Draw();
            this._sprite_Wild2x.Draw();
            if (this._feature_BonusGame != null)
            {
                this._feature_BonusGame.Draw();
            }
        }

        /// <summary>
        /// Becomes true after state 99 has run.
        /// </summary>
        public bool IsFinished()
        {
            return this._iSubState == 100;
        }

        /// <summary>
        /// Matches the 1500 ms added to the landing waits in states 15 and 16.
        /// </summary>
        private const float PLATFORM_CREDIT_TALLY_DURATION = 1500f;

        private const float SCREEN_TRANSITION_DURATION = 1100f;

        /// <summary>
        /// Slot index that GetPlatformCreditValue, state 16, WhaleAppears and Draw treat as the
        /// water.
        /// </summary>
        private const int STRAIGHT_TO_WATER_COORD = 14;

        /// <summary>
        /// Slot index of the mystery hole; mystery prizes target it and state 15 tests for it.
        /// </summary>
        private const int MYSTERY_HOLE_COORD = 15;

        /// <summary>
        /// Same value as the arc bulge used by state 22 and by the whale arc; states 23 and 24 use
        /// the two heights below.
        /// </summary>
        private const float ARC_TOP_HEIGHT = -0.39f;

        private const float ARC_MID_HEIGHT = -0.52f;

        private const float ARC_BOT_HEIGHT = -0.64f;

        private const float ARC_SWING_HEIGHT = 0.1f;

        private const float ARC_BOUNCE_HEIGHT = -0.2f;

        private bool _bWild2xEnabled;

        private bool _bInstaSpinsEnabled;

        private int[] _iPlatformCoords;

        private int[] _iCreditCoords;

        private int[] _iHitCoords;

        private int[] _iGrabCoords;

        /// <summary>
        /// Where the meerkat is: −1 for none, 14 for the water or whale (used by Draw), a slot
        /// index after a platform landing, a hit coord during rebounds in states 6 to 10, or a grab
        /// index 0 to 3 in states 11 to 14, 25 and 26.
        /// </summary>
        private int _iLandingCoord;

        /// <summary>
        /// Target slot for the current prize, set in MeerkatStateMachine; 15 for mystery prizes.
        /// </summary>
        private int _iBurrowTarget;

        private int _iSubState;

        /// <summary>
        /// Stays −1 unless InitBonus creates the credit-refresh timer, which it skips in insta-spin
        /// mode.
        /// </summary>
        private int _iChangeCreditsTimerID = -1;

        /// <summary>
        /// Meerkats left to start; _sprite_MeerkatCount shows this value.
        /// </summary>
        private int _iNumOfMeerkats;

        /// <summary>
        /// Position in samples_BurrowBounce, wrapping at its length and carried over between
        /// meerkats.
        /// </summary>
        private int _iBurrowBounceSampleIndex;

        private PhantomSprite[] _sprites_PlatformCredit;

        private PhantomSprite _sprite_Meerkat;

        private PhantomSprite _sprite_Meter_LineBet;

        private PhantomSprite _sprite_Meter_BonusWon;

        private PhantomSprite _sprite_Meter_Credits;

        private PhantomSprite _sprite_MeerkatCount;

        private PhantomSprite _sprite_Croc;

        private PhantomSprite _sprite_CrocMultiplier;

        private PhantomSprite _sprite_Whale;

        private PhantomSprite _sprite_Wild2x;

        private PhantomSprite _sprite_Wild2xTally;

        private PhantomSprite _sprite_MysteryHole;

        private PhantomSprite _sprite_Pond;

        /// <summary>
        /// Carries only the dummy actions that pace UpdateBonus.
        /// </summary>
        private PhantomSprite _sprite_DummyTimer;

        /// <summary>
        /// Carries queued sounds so they can be scheduled at later times.
        /// </summary>
        private PhantomSprite _sprite_SoundTimer;

        /// <summary>
        /// Sprites brought in by BonusScreenTransition.
        /// </summary>
        private System.Collections.Generic.List<PhantomSprite> _list_Transition;

        private Action<float, float, bool> _delegate_ScreenTransition;

        private RandomWithoutRepeat _rwor_DangleSample;

        private RandomWithoutRepeat _rwor_CrocBounceSample;

        private CreditAccumulator _accumulator_Credits;

        private HydraPickemBonus _pickem_PickACrate;

        private HydraPickemBonus _pickem_WhaleBelly;

        private LuckyMeerkatsFeature _feature_BonusGame;

        private LuckyMeerkatsFeaturePickACrate _feature_PickACrate;

        private LuckyMeerkatsFeatureWhaleBelly _feature_WhaleBelly;

        /// <summary>
        /// Receives the final total in state 98.
        /// </summary>
        public LuckyMeerkatsBonus.DelegatePayOutAmout delegatePayOut;

        /// <summary>
        /// Prizes in play order, one per meerkat.
        /// </summary>
        private PhantomPrizeList<LuckyMeerkatsPrize> _meerkatPrizes;

        private System.Collections.Generic.List<int> _list_PlatformCredits;

        private System.Collections.Generic.List<int> _list_StraightToWaterCredits;

        /// <summary>
        /// Each path table lists the sub-states a meerkat goes through after entering. Splash paths
        /// end in 16, reached either from state 5 or from a croc take-off followed by one or three
        /// hit points (6, or 7, 8 and 9).
        /// </summary>
        private int[][] SplashPaths = new int[][]
        {
            new int[] { 5, 16 },
            new int[] { 3, 6, 16 },
            new int[] { 3, 7, 8, 9, 16 }
        };

        /// <summary>
        /// Whale paths end in 17 then 18. Path 0 has no take-off, so it is skipped for prizes with
        /// more than one bounce.
        /// </summary>
        private int[][] WhalePaths = new int[][]
        {
            new int[] { 5, 17, 18 },
            new int[] { 3, 6, 17, 18 },
            new int[] { 3, 7, 8, 9, 17, 18 }
        };

        /// <summary>
        /// A moto prize goes straight to state 21 without a jump.
        /// </summary>
        private int[][] MotoPaths = new int[][]
        {
            new int[] { 21 }
        };

        /// <summary>
        /// Mystery paths end in 15 with _iBurrowTarget 15, reached through a launch (22 or 23), hit
        /// points (7 and 8), or a grab (11).
        /// </summary>
        private int[][] MysteryPath = new int[][]
        {
            new int[] { 3, 23, 15 },
            new int[] { 3, 7, 15 },
            new int[] { 3, 7, 8, 15 },
            new int[] { 3, 22, 11, 15 }
        };

        /// <summary>
        /// One set of paths per burrow index, each ending in 15; the launch state (22, 23 or 24)
        /// and grab states (11 to 14) differ by burrow.
        /// </summary>
        private int[][][] BurrowPaths = new int[][][]
        {
            new int[][]
            {
                new int[] { 3, 22, 15 },
                new int[] { 3, 22, 11, 15 },
                new int[] { 3, 7, 15 }
            },
            new int[][]
            {
                new int[] { 3, 22, 15 },
                new int[] { 3, 22, 12, 15 },
                new int[] { 3, 7, 15 }
            },
            new int[][]
            {
                new int[] { 3, 22, 15 },
                new int[] { 3, 22, 11, 15 }
            },
            new int[][]
            {
                new int[] { 3, 22, 15 },
                new int[] { 3, 7, 15 }
            },
            new int[][]
            {
                new int[] { 3, 23, 15 },
                new int[] { 3, 7, 15 },
                new int[] { 3, 7, 8, 15 }
            },
            new int[][]
            {
                new int[] { 3, 23, 15 },
                new int[] { 3, 7, 15 },
                new int[] { 3, 7, 8, 15 },
                new int[] { 3, 23, 13, 15 }
            },
            new int[][]
            {
                new int[] { 3, 23, 15 },
                new int[] { 3, 7, 15 },
                new int[] { 3, 7, 8, 15 },
                new int[] { 3, 23, 14, 15 }
            },
            new int[][]
            {
                new int[] { 3, 23, 15 },
                new int[] { 3, 7, 15 },
                new int[] { 3, 7, 8, 15 },
                new int[] { 3, 23, 14, 15 }
            },
            new int[][]
            {
                new int[] { 3, 24, 15 },
                new int[] { 3, 7, 8, 15 },
                new int[] { 3, 23, 13, 15 }
            },
            new int[][]
            {
                new int[] { 3, 24, 15 },
                new int[] { 3, 7, 8, 15 }
            },
            new int[][]
            {
                new int[] { 3, 24, 15 },
                new int[] { 3, 7, 8, 15 },
                new int[] { 3, 7, 8, 9, 15 },
                new int[] { 3, 23, 14, 15 }
            },
            new int[][]
            {
                new int[] { 3, 24, 15 },
                new int[] { 3, 7, 8, 15 },
                new int[] { 3, 7, 8, 9, 15 }
            },
            new int[][]
            {
                new int[] { 3, 24, 15 },
                new int[] { 3, 7, 15 },
                new int[] { 3, 7, 8, 15 }
            },
            new int[][]
            {
                new int[] { 3, 24, 15 },
                new int[] { 3, 7, 8, 15 },
                new int[] { 3, 7, 8, 9, 15 },
                new int[] { 3, 23, 14, 15 }
            }
        };

        /// <summary>
        /// The chosen path set; with _iMeerkatPathId and _iMeerkatPathIndex it is changed only by
        /// MeerkatStateMachine.
        /// </summary>
        private int[][] _iMeerkatPath;

        private int _iMeerkatPathId;

        private int _iMeerkatPathIndex;

        /// <summary>
        /// Signature of the payout callback. The value is in accumulator units (credits × line
        /// bet), doubled when wild 2x is on.
        /// </summary>
        public delegate void DelegatePayOutAmout(long value);
    }
}
