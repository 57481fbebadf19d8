/*
 * Plays the diving bonus feature: it builds its sprites once, then queues timed fades, animation
 * starts and sounds so the intro, dive, judging, winner and outro play in sequence. InitBonus must
 * run before the Action methods, Update or Draw, because they all use the arrays and tally sprite
 * it creates. Each Action method receives a start time, schedules its events at offsets from that
 * time, and returns how much time it adds. The two delegates passed to the constructor let the
 * caller switch the credit font and run its multiplier at scheduled times. Update and Draw then
 * advance and render whatever was queued.
 */
namespace RENNOTIA.Foundation.Slot.Hydra.LuckyMeerkats
{
    using Unity.IL2CPP.CompilerServices;
    using UnityEngine;

    [Il2CppSetOption(Option.NullChecks, false)]
    [Il2CppSetOption(Option.ArrayBoundsChecks, false)]
    [Il2CppSetOption(Option.DivideByZeroChecks, false)]
    public partial class LuckyMeerkatsFeatureDaringDive : LuckyMeerkatsFeature
    {
        private const int iNUM_JUDGES = 3;
        private const float fVOICEOVER_OFFSET = 250f;
        /// <summary>
        /// Offsets from the start of the judge animation at which the three score sounds play; the
        /// drum roll runs from the second to the third.
        /// </summary>
        private const float fJUDGE_SCORE_DELAY_1 = 933.3333f;
        private const float fJUDGE_SCORE_DELAY_2 = 1833.3334f;
        private const float fJUDGE_SCORE_DELAY_3 = 2966.6667f;

        private PhantomSprite[] _sprites_Animations;
        private PhantomSprite[] _sprites_Grades;
        private PhantomSprite _sprite_Tally;
        private System.Action<float, bool> _delegate_ToggleCreditFont;
        /// <summary>
        /// Arguments are time, multiplier and queue: called with 1 and true once the anticipation
        /// ends, and with 0 and false 400 ms into the winner animation.
        /// </summary>
        private System.Action<float, float, bool> _delegate_MultiplierAction;			//Time, Multiplier, Queue
        /// <summary>
        /// Never drawn; it only carries the queued sound events, so it must still be updated every
        /// frame.
        /// </summary>
        private PhantomSprite _sprite_SoundTimer;

        private LuckyMeerkatsDivePrize Prize
        {
            // The `as` cast yields null if the current prize is not a dive prize, so the bonus
            // must hold one before InitBonus reads it.
            get { return BonusGame.CurrentMeerkatPrize as LuckyMeerkatsDivePrize; }
        }

        public LuckyMeerkatsFeatureDaringDive(LuckyMeerkatsBonus bonus, System.Action<float, bool> toggleFontMethod, System.Action<float, float, bool> multiplierMethod) : base(bonus)
        {
            _sprite_SoundTimer = new PhantomSprite();
            _delegate_ToggleCreditFont = toggleFontMethod;
            _delegate_MultiplierAction = multiplierMethod;
        }

        public override void InitBonus()
        {
            base.InitBonus();

            _sprites_Animations = new PhantomSprite[8];
            for (int i = 0; i < 8; i++)
            {
                _sprites_Animations[i] = PhantomSpriteFactory.CreateAnimatingAECompSprite(this.AssetMap.pAEComp_DaringDive[i].Clone(), BonusGame.Center, 0f);
            }

            _sprites_Grades = new PhantomSprite[iNUM_JUDGES];
            // The credit total's digits are reversed so judge i shows the i-th digit from the
            // right; for 425 the judges show 5, 2 and 4.
            char[] iPointStrings = Prize.iTotalCredits.ToString().ToCharArray();
            System.Array.Reverse(iPointStrings);
            for (int i = 0; i < iNUM_JUDGES; i++)
            {
                _sprites_Grades[i] =
                PhantomSpriteFactory.CreateFontSprite(
                this.AssetMap.pFont_Meters_Yellow,
                    BonusGame.Center,
                    1f,
                    string.Empty,
                    1f);

                _sprites_Grades[i].SetColor(new PhantomColor(0f, 0f, 0f, 1f));
                _sprites_Grades[i].SetText(iPointStrings[i].ToString());
            }

            // The tally sprite is centred on coordinate entry 104 and takes that rect's width.
            _sprite_Tally = PhantomSpriteFactory.CreateFontSprite(this.AssetMap.pFont_Bonus, this.AssetMap.Coords.GetMidPoint(104), 0f, string.Empty, this.AssetMap.Coords.GetRect(104).w);
        }

        protected override float ActionPlayIntro(float fTime)
        {
            // INTRO stays visible after the intro ends and is only faded out when the dive starts
            // in ActionPlayFeature.
            _sprites_Animations[(int)DAIVING_AEC.INTRO].QueueFade(fTime, 0f, 1f, 0f);
            _sprites_Animations[(int)DAIVING_AEC.INTRO].QueueStartAnimation(fTime);
            _sprite_SoundTimer.QueuePlaySound(fTime, this.AssetMap.sample_MeerkatChange);

            // About 666.7 ms: the change sound fades out over 200 ms from here, and the voice-over
            // animation starts at the same moment.
            float fTimeNow = 2000f / 3f;
            fTime += fTimeNow;
            _sprite_SoundTimer.QueueFadeOutSound(fTime, 200f, this.AssetMap.sample_MeerkatChange, false);

            _sprites_Animations[(int)DAIVING_AEC.VO_INTRO].QueueFade(fTime, 0f, 1f, 0f);
            _sprites_Animations[(int)DAIVING_AEC.VO_INTRO].QueueStartAnimation(fTime);
            // The voice-over and the drum roll both start 250 ms after the voice-over animation;
            // the drum roll runs until the dive starts.
            _sprite_SoundTimer.QueuePlaySound(fTime + fVOICEOVER_OFFSET, this.AssetMap.sample_VOMeerkosDaringDive);            
			_sprite_SoundTimer.QueuePlaySound(fTime + fVOICEOVER_OFFSET, this.AssetMap.sample_DiverDrumRoll, true);

            float fVODuration = _sprites_Animations[(int)DAIVING_AEC.VO_INTRO].GetAEComp().GetAnimationDuration(-1, -1, -1);
            fTime += fVODuration;

            _sprites_Animations[(int)DAIVING_AEC.VO_INTRO].QueueFade(fTime, 1f, 0f, 0f);

            _delegate_ToggleCreditFont(fTime, true);

            // Returns the elapsed time rather than the absolute end time: for a 3000 ms
            // voice-over, 666.7 + 3000 = 3666.7 ms.
            return fTimeNow + fVODuration;
        }

        protected override float ActionPlayFeature(float fTime)
        {
            float fTimeTotal = 0f;
            float fTimeDuration = 0f;

            //Start the crit DIVE
            fTimeDuration = _sprites_Animations[(int)DAIVING_AEC.DRIVE_ANTICIPATION].GetAEComp().GetAnimationDuration(-1, -1, -1);
            _sprites_Animations[(int)DAIVING_AEC.DRIVE_ANTICIPATION].QueueFade(fTime, 0f, 1f, 0f);
            _sprites_Animations[(int)DAIVING_AEC.DRIVE_ANTICIPATION].QueueStartAnimation(fTime);
            // The three judge sounds are timed against the anticipation animation's start, not its
            // end.
            _sprite_SoundTimer.QueuePlaySound(fTime + 400f, this.AssetMap.samples_DiveJudge[0]);
            _sprite_SoundTimer.QueuePlaySound(fTime + 666.6667f, this.AssetMap.samples_DiveJudge[1]);
            _sprite_SoundTimer.QueuePlaySound(fTime + 866.6667f, this.AssetMap.samples_DiveJudge[2]);

            fTime += fTimeDuration;
            fTimeTotal += fTimeDuration;

            _delegate_MultiplierAction(fTime, 1f, true);

            //Start the crit UNDER CRIT
            int iChosenDiveID = UnityEngine.Random.Range(0, 2) == 0 ? 4 : 5;
            fTimeDuration = _sprites_Animations[iChosenDiveID].GetAEComp().GetAnimationDuration(-1, -1, -1);
            _sprites_Animations[(int)DAIVING_AEC.INTRO].QueueFade(fTime, 1f, 0f, 0f);
            _sprites_Animations[iChosenDiveID].QueueFade(fTime, 0f, 1f, 0f);
            _sprites_Animations[iChosenDiveID].QueueStartAnimation(fTime);
            _sprites_Animations[iChosenDiveID].QueueFade(fTime + fTimeDuration, 1f, 0f, 0f);
            _sprite_SoundTimer.QueueStopSound(fTime, this.AssetMap.sample_DiverDrumRoll);

            _sprite_SoundTimer.QueuePlaySound(fTime, this.AssetMap.sample_DiverMusic, true);
            _sprite_SoundTimer.QueuePlaySound(fTime, this.AssetMap.sample_MeerkoDivingBoard);

            if (iChosenDiveID == (int)DAIVING_AEC.SPLASH_CRIT)
            {
                _sprite_SoundTimer.QueuePlaySound(fTime, this.AssetMap.sample_DiverGoodDiveTakeoff);
                // The splash sound comes about 1.27 s after takeoff in this branch and 4 s after
                // it in the other.
                _sprite_SoundTimer.QueuePlaySound(fTime + 1266.6666f, this.AssetMap.sample_DiverSplashCrash);
            }
            else
            {
                _sprite_SoundTimer.QueuePlaySound(fTime, this.AssetMap.sample_DiverBadDiveTakeoff);
                _sprite_SoundTimer.QueuePlaySound(fTime + 4000f, this.AssetMap.sample_DiverSplashCrash);
            }

            fTime += fTimeDuration;
            fTimeTotal += fTimeDuration;

            if (iChosenDiveID == (int)DAIVING_AEC.SPLASH_CRIT)
            {
                _sprite_SoundTimer.QueuePlaySound(fTime, this.AssetMap.sample_CrowdWow);
            }

            //Play the under animation
            fTimeDuration = _sprites_Animations[(int)DAIVING_AEC.DIVE_JUDGE].GetAEComp().GetAnimationDuration(-1, -1, -1) + 1000f;
            // The anticipation animation stays on screen under the dive and is only faded out once
            // the dive has ended.
            _sprites_Animations[(int)DAIVING_AEC.DRIVE_ANTICIPATION].QueueFade(fTime, 1f, 0f, 0f);

            _sprites_Animations[(int)DAIVING_AEC.DIVE_JUDGE].QueueFade(fTime, 0f, 1f, 0f);
            _sprites_Animations[(int)DAIVING_AEC.DIVE_JUDGE].QueueStartAnimation(fTime);
            _sprites_Animations[(int)DAIVING_AEC.DIVE_JUDGE].QueueFade(fTime + fTimeDuration, 1f, 0f, 0f);

            // The same three grade sprites are placed into layers of both the judge and winner
            // comps, so the digits set in InitBonus appear in both.
            _sprites_Animations[(int)DAIVING_AEC.DIVE_JUDGE].GetAEComp().ReplaceLayerWithPhantomSprite(19, _sprites_Grades[0], false);
            _sprites_Animations[(int)DAIVING_AEC.DIVE_JUDGE].GetAEComp().ReplaceLayerWithPhantomSprite(20, _sprites_Grades[1], false);
            _sprites_Animations[(int)DAIVING_AEC.DIVE_JUDGE].GetAEComp().ReplaceLayerWithPhantomSprite(21, _sprites_Grades[2], false);
            _sprites_Animations[(int)DAIVING_AEC.WINNER].GetAEComp().ReplaceLayerWithPhantomSprite(13, _sprites_Grades[0], false);
            _sprites_Animations[(int)DAIVING_AEC.WINNER].GetAEComp().ReplaceLayerWithPhantomSprite(14, _sprites_Grades[1], false);
            _sprites_Animations[(int)DAIVING_AEC.WINNER].GetAEComp().ReplaceLayerWithPhantomSprite(15, _sprites_Grades[2], false);

            //play the first judge score
            _sprite_SoundTimer.QueuePlaySound(fTime + fJUDGE_SCORE_DELAY_1, this.AssetMap.samples_DiveScore[0]);
            _sprite_SoundTimer.QueuePlaySound(fTime + fJUDGE_SCORE_DELAY_2, this.AssetMap.samples_DiveScore[1]);
            _sprite_SoundTimer.QueuePlaySound(fTime + fJUDGE_SCORE_DELAY_2, this.AssetMap.sample_DiverDrumRoll);
            _sprite_SoundTimer.QueuePlaySound(fTime + fJUDGE_SCORE_DELAY_3, this.AssetMap.samples_DiveScore[2]);
            _sprite_SoundTimer.QueueStopSound(fTime + fJUDGE_SCORE_DELAY_3, this.AssetMap.sample_DiverDrumRoll);

            fTime += fTimeDuration;
            fTimeTotal += fTimeDuration;

            // A total of 400 or more always gets cheers; below that, only the WATER_CRIT dive gets
            // boos, and the other dive gets no crowd sound.
            if (Prize.iTotalCredits >= 400)
            {
                _sprite_SoundTimer.QueuePlaySound(fTime, this.AssetMap.sample_CrowdYay);
            }
            else if (iChosenDiveID == (int)DAIVING_AEC.WATER_CRIT)
            {
                _sprite_SoundTimer.QueuePlaySound(fTime, this.AssetMap.sample_CrowdBoo);
            }

            fTimeDuration = _sprites_Animations[(int)DAIVING_AEC.WINNER].GetAEComp().GetAnimationDuration(-1, -1, -1);
            _sprites_Animations[(int)DAIVING_AEC.WINNER].QueueFade(fTime, 0f, 1f, 0f);
            _sprites_Animations[(int)DAIVING_AEC.WINNER].QueueStartAnimation(fTime);
            _delegate_MultiplierAction(fTime + 400f, 0f, false);

            fTime += fTimeDuration;
            fTimeTotal += fTimeDuration;

            _sprites_Animations[(int)DAIVING_AEC.WINNER].QueueFade(fTime, 1f, 0f, 0f);

            fTimeDuration = _sprites_Animations[(int)DAIVING_AEC.WINNING_SPLASH].GetAEComp().GetAnimationDuration(-1, -1, -1);
            _sprites_Animations[(int)DAIVING_AEC.WINNING_SPLASH].QueueFade(fTime, 0f, 1f, 0f);
            _sprites_Animations[(int)DAIVING_AEC.WINNING_SPLASH].QueueStartAnimation(fTime);
            _sprite_SoundTimer.QueueStopSound(fTime, this.AssetMap.sample_DiverMusic);
            _sprite_SoundTimer.QueuePlaySound(fTime, this.AssetMap.sample_DiverEndFanfareREV2);

            // The tally text appears 500 ms before the splash ends, so it overlaps the last part
            // of the splash.
            fTime += fTimeDuration - 500f;
            // The returned total here follows the fanfare length rather than fTime: with a 5000 ms
            // fanfare and a 1000 ms splash it adds 3000 ms.
            fTimeTotal += this.AssetMap.sample_DiverEndFanfareREV2.GetSampleLength() - 2f * fTimeDuration;

            // The prize is scaled by BounceCounter + 1; for example, 425 credits with a counter of
            // 1 gives 850, shown as "850x LINE BET".
            long iWinTotal = Prize.iTotalCredits * (this.BonusGame.BounceCounter + 1);
            TotalCreditsWon += iWinTotal;
            _sprite_Tally.QueueChangeText(fTime, iWinTotal.ToString() + "x LINE BET");
            _sprite_Tally.QueueFade(fTime, 0f, 1f, 0f);

            // The multiplier text stays on screen for 2000 ms and fades out over 100 ms. The tally
            // then switches to the running total times the line bet and fades back in.
            fTime += 2000f;
            _sprite_Tally.QueueFade(fTime, 1f, 0f, 100f);
            fTime += 100f;

            _sprite_Tally.QueueChangeText(fTime, HydraUtil.GetFormattedNumberStringFromPennies(TotalCreditsWon * BonusGame.BetPerLine, true, BonusGame.BetPerLine >= 100, false, 1, ShowingAsCash));
            _sprite_Tally.QueueFade(fTime, 0f, 1f, 100f);

            return fTimeTotal;
        }

        protected override float ActionPlayOutro(float fTime)
        {
            _delegate_ToggleCreditFont(fTime, false);

            float fTimeDuration = _sprites_Animations[(int)DAIVING_AEC.WINNING_SPLASH].GetAEComp().GetAnimationDuration(-1, -1, -1);
            //Flip the Playback on the winning splash and replay
            _sprites_Animations[(int)DAIVING_AEC.WINNING_SPLASH].GetAEComp().FlipPlayback();
            _sprites_Animations[(int)DAIVING_AEC.WINNING_SPLASH].QueueStartAnimation(fTime);
            _sprites_Animations[(int)DAIVING_AEC.WINNING_SPLASH].QueueFade(fTime + fTimeDuration, 1f, 0f, 0f);

            _sprite_Tally.QueueFade(fTime + 500f, 1f, 0f, 0f);
            return fTimeDuration;
        }

        public override bool Update()
        {
            // Children are advanced only when the base reports no pause, so queued events wait out
            // a pause instead of running during it.
            bool bUpdatePause = base.Update();
            if (!bUpdatePause)
            {
                for (int i = 0; i < _sprites_Animations.Length; i++)
                {
                    if (_sprites_Animations[i] != null)
                    {
                        _sprites_Animations[i].Update();
                    }
                }

                _sprite_Tally.Update();
                _sprite_SoundTimer.Update();
            }

            return bUpdatePause;
        }

        public override bool Draw()
        {
            // Animations are drawn in index order, so higher indices draw on top, with the tally
            // drawn last over all of them.
            bool bDrawPause = base.Draw();
            if (!bDrawPause)
            {
                for (int i = 0; i < _sprites_Animations.Length; i++)
                {
                    if (_sprites_Animations[i] != null)
                    {
                        _sprites_Animations[i].Draw();
                    }
                }

                _sprite_Tally.Draw();
            }

            return bDrawPause;
        }

        public override void DeInit()
        {
            base.DeInit();
            // Dropping these references means InitBonus must run again before this feature is
            // updated, drawn or played.
            _sprites_Animations = null;
            _sprites_Grades = null;
            _sprite_Tally = null;
            _sprite_SoundTimer = null;
            _delegate_ToggleCreditFont = null;
            _delegate_MultiplierAction = null;
        }
    }
}
