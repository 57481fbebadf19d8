/*
 * Drives the Dashing Dollars pick'em bonus screen. It creates the background, shadow, jackpot
 * prize and pick-meter sprites, plus one pick'em dollar per button rect. The bonus flow calls
 * ResetGFX, PlayIntro, PlayActivateButtons, PlayShowPicked once per pick, and PlayShowUnpicked in
 * turn; each Play method returns a duration in milliseconds. Prizes come in sequence from the
 * prize list and are multiplied by the bet per line. Jackpot prizes show the prize comp and
 * schedule the dash text and the countup through HydraTime timers, while credit prizes only
 * schedule the countup. Update and Draw do nothing until ResetGFX enables them and after DeInit
 * disables them.
 */
using System.Collections.Generic;
using System.Linq;

using UnityEngine;

namespace RENNOTIA.Foundation.Slot.Hydra.DashingDollars
{
    public class HydraDashingDollarsMediaController : IPickemBonusMediaController
    {

        protected const float _FLOAT1 = 1.00f;
        protected const float _FLOAT0 = 0.00f;
        /// <summary>
        /// Returned by PlayIntro as the intro's duration.
        /// </summary>
        protected const float _PRIZE_COUNTUP = 2000.00f;
        protected const float _SHADOW_FADE = 0.90f;
        protected const float _FADE_DURATION_MUSIC = 750.00f;
        protected const float _FADE_DURATION = 500.00f;

        /// <summary>
        /// Midpoint of coordinate rect 1; the background, shadow, jackpot prize and meter sprites
        /// are all placed here.
        /// </summary>
        protected PhantomPoint _CENTER;

        private HydraDashingDollarsAssetMap _assetMap;        
        /// <summary>
        /// Cast to HydraDashingDollarsCelebrations at each use; any other type makes the as-cast
        /// yield null and the call throw NullReferenceException.
        /// </summary>
        private HydraSlotCelebrations _celebrationManager;

        private PhantomSprite _sprite_Bkg;
        private PhantomSprite _sprite_BkgShadow;
        private PhantomSprite _sprite_JackpotPrize;
        private PhantomSprite _sprite_ThemeMusic;
        private PhantomSprite _sprite_JackpotTally;

        private PhantomSprite _sprite_PickemMeterCount;
        private PhantomSprite _sprite_PickemMeterCountFont;
        private HydraDashingDollarsPickemDollar[] _pickemDollars;

        private bool _bEnabled;
        private bool _bStarAwarded;
        private bool _bShowAsCash;
        private int _iNumPicksMax;
        /// <summary>
        /// Set to _iNumPicksMax by ResetGFX and decremented once per pick; ShouldPickAgain reads
        /// it.
        /// </summary>
        private int _iNumPicksRemainig;
        private long _lPrizeAmount;
        private string _sDashText;
        /// <summary>
        /// Timer IDs start at -1 and are passed back into HydraTime.StartTimer on each start, with
        /// the returned ID stored for the next start.
        /// </summary>
        private int _iTimerID_DashText = -1;
        private int _iTimerID_StartCountup = -1;

        /// <summary>
        /// Maps jackpot prize types -13 to -10 to layer indexes in the jackpot prize comp; the name
        /// dictionary below uses the same keys for the dash text.
        /// </summary>
        private Dictionary<int, int> _dict_JackpotPrizeLayers;
        private Dictionary<int, string> _dict_JackpotStringName;

        protected bool bInstaSpinsEnabled;

        /// <summary>
        /// Each picked prize adds to this total; nothing in this class resets it, so the owner
        /// must.
        /// </summary>
        public long TotalWinAmount { get { return _lTotalWinAmount; } set { _lTotalWinAmount = value; } }
        /// <summary>
        /// Must be set before picks: prize amounts are iPrizeValue times this value, so a value of
        /// 5 at 25 per line gives 125.
        /// </summary>
        public long BetPerLine { set { _lBetPerLine = value; } }

        private PhantomPickemPrizeList _prizeList;
        private long _lTotalWinAmount;
        private long _lBetPerLine;

        private HydraDashingDollarsSlotGame.DelegatePickemClickThrough _delegate_PickemClickTrough;

        public HydraDashingDollarsMediaController(
            HydraDashingDollarsAssetMap assetMap,
            PhantomTexture blackBox,
            PhantomRect[] buttonRects,
            int maxPicksPerRound,
            HydraSlotCelebrations celebrationManager,
            bool bInstaSpinsEnabled,
            bool bShowAsCash)
        {
            this.bInstaSpinsEnabled = bInstaSpinsEnabled;

            _CENTER = assetMap.Coords.GetMidPoint(1);
            
            _assetMap = assetMap;

            _celebrationManager = celebrationManager;

            _bShowAsCash = bShowAsCash;

            _sprite_Bkg = PhantomSpriteFactory.CreateAnimatingAECompSprite(assetMap.aeComp_PickemBG, _CENTER, _FLOAT0);

            _sprite_BkgShadow = PhantomSpriteFactory.CreateTextureSprite(blackBox, _CENTER, _FLOAT0);
            _sprite_BkgShadow.SetDesiredDimensions(_FLOAT1, _FLOAT1);

            _sprite_JackpotPrize = PhantomSpriteFactory.CreateAnimatingAECompSprite(assetMap.aeComp_PickemJackpotPrize, _CENTER, _FLOAT0);
            // The tally width comes from coordinate rect 21, and the tally replaces layer 14, so
            // the amount animates with the comp.
            _sprite_JackpotTally = PhantomSpriteFactory.CreateFontSprite(assetMap.font_JackpotTally, _CENTER, _FLOAT1, string.Empty, assetMap.Coords.GetRect(21).w);
            _sprite_JackpotPrize.GetAEComp().ReplaceLayerWithPhantomSprite(14, _sprite_JackpotTally);
            _sprite_JackpotPrize.GetAEComp().SetPlaybackInfo(0, _sprite_JackpotPrize.GetAEComp().GetEndFrame(), _sprite_JackpotPrize.GetAEComp().GetFrameRate(), true, 0.0f, 20, 20);

            // One dollar per button rect, in the same order, so a pick's iWinningID indexes this
            // array directly.
            _pickemDollars = new HydraDashingDollarsPickemDollar[buttonRects.Length];
            for (int i = 0; i < buttonRects.Length; i++)
            {
                _pickemDollars[i] = new HydraDashingDollarsPickemDollar(assetMap, buttonRects[i].Center());
            }
            _iNumPicksMax = maxPicksPerRound;

            _dict_JackpotPrizeLayers = new Dictionary<int, int>();
            _dict_JackpotPrizeLayers.Add(-13, 2);
            _dict_JackpotPrizeLayers.Add(-12, 4);
            _dict_JackpotPrizeLayers.Add(-11, 3);
            _dict_JackpotPrizeLayers.Add(-10, 5);

            _dict_JackpotStringName = new Dictionary<int, string>();
            _dict_JackpotStringName.Add(-13, "Mini");
            _dict_JackpotStringName.Add(-12, "Minor");
            _dict_JackpotStringName.Add(-11, "Major");
            _dict_JackpotStringName.Add(-10, "Grand");

            _sprite_ThemeMusic = new PhantomSprite();

            _sprite_PickemMeterCount = PhantomSpriteFactory.CreateAnimatingAECompSprite(assetMap.aeComp_PickemSelectDDMeter, _CENTER, _FLOAT1);
            // The remaining-picks text replaces layer 0 of the meter comp.
            _sprite_PickemMeterCountFont = PhantomSpriteFactory.CreateFontSprite(assetMap.font_SelectDDTally, default(PhantomPoint), _FLOAT1, string.Empty, _FLOAT1);
            _sprite_PickemMeterCount.GetAEComp().ReplaceLayerWithPhantomSprite(0, _sprite_PickemMeterCountFont);
        }

        public void SetDelegatePickemClickThrough(HydraDashingDollarsSlotGame.DelegatePickemClickThrough delegate_PickemClickTrough)
        {
            _delegate_PickemClickTrough = delegate_PickemClickTrough;
        }

        public void SetPickemPrizeList(PhantomPickemPrizeList prizeList)
        {
            _prizeList = prizeList;
        }

        #region METHODS
        //  AWAKE
        public void ResetGFX()
        {
            // Enables Update and Draw, restores the full pick count and shows it in the meter
            // text.
            _bEnabled = true;

            _iNumPicksRemainig = _iNumPicksMax;
            _sprite_PickemMeterCountFont.SetText(_iNumPicksRemainig.ToString());

            for (int i = 0; i < _pickemDollars.Length; i++)
            {
                _pickemDollars[i].ResetGFX();
            }
        }

        //  CALC_SCATTERS
        public float PlayIntro(float fTime)
        {
            //  _sprite_ThemeMusic not used until after outro
            if(_sprite_Bkg.GetFadeLevel() == _FLOAT0 && !bInstaSpinsEnabled) { _sprite_Bkg.QueueFadeFromCurrent(fTime, _FLOAT1, _FADE_DURATION); }

            _assetMap.sample_fx_dollar_appear.Play();

            if (!bInstaSpinsEnabled)
            {
                // A zero duration makes the meter appear immediately.
                _sprite_PickemMeterCount.QueueFadeFromCurrent(fTime, _FLOAT1, _FLOAT0);
                _sprite_PickemMeterCount.QueueStartAnimation(fTime);
            }

            for (int i = 0; i < _pickemDollars.Length; i++)
            {
                _pickemDollars[i].Activate(fTime);
            }

            return _PRIZE_COUNTUP;
        }

        //  PLAY_INTRO
        public float PlayActivateButtons(float fTime)
        {            
            // Click-through is disabled here and enabled again by StartCountUpJackpot; the
            // delegate must already be set or this call throws.
            _delegate_PickemClickTrough(false);
            // Clears the dash text, finishes any running countup and hides a jackpot banner left
            // over from the previous pick.
            ResetPrizeAwardCountup();
            if (ShouldFadeInThemeMusic()) { ThemeMusicFadeIn(fTime); }

            return _FLOAT0;
        }

        //  INPUT
        public float PlayShowPicked(float fTime, int iWinningID)
        {
            // Keeps the start time; fTime advances through each phase, timers are started with
            // offsets relative to the start, and the total elapsed time is returned.
            float fNonCummulativeTime = fTime;
            
            --_iNumPicksRemainig;
            // On the last pick the meter is hidden. Otherwise its text changes at once, and the
            // meter is hidden and then re-shown and replayed 100 ms later.
            if(_iNumPicksRemainig == 0)
            {

                if (!bInstaSpinsEnabled) { _sprite_PickemMeterCount.QueueFadeFromCurrent(fTime, _FLOAT0, _FLOAT0); }
            }
            else
            {
                if (!bInstaSpinsEnabled)
                {
                    _sprite_PickemMeterCountFont.QueueChangeText(fTime, _iNumPicksRemainig.ToString());
                    _sprite_PickemMeterCount.SetFadeLevel(_FLOAT0);
                    _sprite_PickemMeterCount.QueueFadeFromCurrent(fTime + 100.00f, _FLOAT1, _FLOAT0);
                    _sprite_PickemMeterCount.QueueStartAnimation(fTime + 100.00f);
                }
            }

            _assetMap.sample_fx_dollar_select.Play();
            // Each pick consumes the next prize; PlayShowUnpicked continues from the same list, so
            // the list holds the picked prizes first and then the reveals for the remaining
            // dollars.
            PhantomPickemPrize prize = _prizeList.GetNext();
            _lPrizeAmount = prize.iPrizeValue * _lBetPerLine;
            string winAmount = GetStringFromPennies(_lPrizeAmount);

            if (IsProgressiveJackpot(prize.iPrizeType))
            {
                _bStarAwarded = true;
                _assetMap.sample_fx_dollar_reveal_jackpot.Play();
                // The jackpot music is queued halfway through the reveal sample.
                _sprite_JackpotPrize.QueuePlaySound(fTime + _assetMap.sample_fx_dollar_reveal_jackpot.GetSampleLength() * 0.50f, _assetMap.samples_music_jackpot[prize.iPrizeType]);

                _pickemDollars[iWinningID].ShowPicked(fTime, prize.iPrizeType, winAmount);

                fTime += _assetMap.sample_fx_dollar_reveal_jackpot.GetSampleLength() * 0.50f;

                // Music returns at volume 25 while more than one pick remains, otherwise at full
                // volume.
                ThemeMusicFadeIn(fTime, (_iNumPicksRemainig > 1) ? 25 : 100);

                // Timeline example: with a 1000 ms reveal sample, 4000 ms of jackpot music and a
                // 3000 ms countup, the dash text fires at 1250, the countup starts at 5250 and the
                // method returns 8250.
                fTime += _FADE_DURATION_MUSIC;
                
                if(!bInstaSpinsEnabled) { _sprite_BkgShadow.QueueFade(fTime, _FLOAT0, _SHADOW_FADE, _FADE_DURATION); }
                SetJackpotPrizeSprite(prize.iPrizeType, winAmount);
                if (!bInstaSpinsEnabled)
                {
                    _sprite_JackpotPrize.QueueFade(fTime, _FLOAT0, _FLOAT1, _FLOAT0);
                    _sprite_JackpotPrize.QueueStartAnimation(fTime);
                }

                //  DASH TEXT
                _sDashText = string.Concat(_dict_JackpotStringName[prize.iPrizeType], " Jackpot ", winAmount, " Won");
                _iTimerID_DashText = HydraTime.StartTimer(fTime - fNonCummulativeTime, false, _iTimerID_DashText, SetDashboadTextTimer);

                fTime += _assetMap.samples_music_jackpot[prize.iPrizeType].GetSampleLength();

                //  START COUNTUP
                float fCountupDuration = (_celebrationManager as HydraDashingDollarsCelebrations).GetCountupDurationPublic(_lBetPerLine, _lPrizeAmount);
                _iTimerID_StartCountup = HydraTime.StartTimer(fTime - fNonCummulativeTime, false, _iTimerID_StartCountup, StartCountUpJackpot);

                fTime += fCountupDuration;

            }
            else
            {
                _assetMap.sample_fx_dollar_reveal_credit.Play();               
                // Pausing the theme makes ShouldFadeInThemeMusic true, so the next activation or
                // unpicked reveal fades it back in.
                _assetMap.sample_music_dancing_dollars_feature.Pause();

                _pickemDollars[iWinningID].ShowPicked(fTime, prize.iPrizeType, winAmount);

                // The credit countup starts 400 ms before the reveal sample ends.
                fTime += _assetMap.sample_fx_dollar_reveal_credit.GetSampleLength() - 400.00f;

                //  START COUNTUP
                float fCountupDuration = (_celebrationManager as HydraDashingDollarsCelebrations).GetCountupDurationPublic(_lBetPerLine, _lPrizeAmount);
                // Credit prizes reuse the StartCountUpJackpot callback.
                _iTimerID_StartCountup = HydraTime.StartTimer(fTime - fNonCummulativeTime, false, _iTimerID_StartCountup, StartCountUpJackpot);

                fTime += fCountupDuration;

                // After the final credit pick, an extra second is added before the flow moves on.
                if (_iNumPicksRemainig == 0) { fTime += 1000.00f; }
            }

            _lTotalWinAmount += _lPrizeAmount;
            return fTime - fNonCummulativeTime;
        }

        /// <summary>
        /// Timer callback: starts the countup from the actual current time rather than the
        /// scheduled one, with free spins off.
        /// </summary>
        private void StartCountUpJackpot()
        {
            _assetMap.sample_music_dancing_dollars_feature.Pause();
            // True enables click-through during the countup, opposite to the false set at
            // activation.
            _delegate_PickemClickTrough(true);
            (_celebrationManager as HydraDashingDollarsCelebrations).PlayCelebrationBangupAndDoCountup(PhantomUtil.PhantomGetTimeMS(), _lBetPerLine, _lPrizeAmount, false);
        }

        //  _PRIZE_COUNTUP
        public float PlayShowUnpicked(float fTime)
        {
            ResetPrizeAwardCountup();

            if (ShouldFadeInThemeMusic()) { ThemeMusicFadeIn(fTime); }

            // Only unpicked dollars draw a prize, each taking the next entry from the list.
            for (int i=0; i<_pickemDollars.Length; i++)
            {
                if(!_pickemDollars[i].Picked)
                {
                    PhantomPickemPrize prize = _prizeList.GetNext();
                    long winAmount = prize.iPrizeValue * _lBetPerLine;
                    _pickemDollars[i].ShowUnpicked(fTime, prize.iPrizeType, GetStringFromPennies(winAmount));
                }
            }

            // Fixed 3000 ms reveal time, regardless of how many dollars remain.
            return 3000.00f;
        }

        //  BONUS_GAME_COMPLETE
        public float PlayOutro(float fTime)
        {
            // Nothing is queued, so no time is reported.
            return _FLOAT0;
        }

        //  PLAY_CREDIT_WIN_COUNTUP
        public float PlayPayAndLeave(float fTime)
        {
            return _FLOAT0;
        }

        private void SetDashboadTextTimer()
        {
            SlotEventDispatcher.Broadcast(new SlotEventSetDashText(_sDashText));
        }

        private void ResetPrizeAwardCountup()
        {
            SlotEventDispatcher.Broadcast(new SlotEventSetDashText(string.Empty));
            // If a countup is still running, the remaining credits are awarded at once and every
            // bangup sample is stopped before the next step.
            if (_celebrationManager.IsWinAmountAdjusting())
            {
                _celebrationManager.AwardRemainingCredits();
                (_celebrationManager as HydraDashingDollarsCelebrations).StopAllBangups();
            }

            // Only a jackpot pick sets _bStarAwarded; the flag is cleared here so the shadow and
            // prize fade out once.
            if(!bInstaSpinsEnabled && _bStarAwarded)
            {
                _bStarAwarded = false;
                float fTime = PhantomUtil.PhantomGetTimeMS();
                _sprite_BkgShadow.QueueFade(fTime, _FLOAT1, _FLOAT0, _FADE_DURATION);
                _sprite_JackpotPrize.QueueFade(fTime, _FLOAT1, _FLOAT0, _FADE_DURATION);
            }
        }

        protected virtual void SetJackpotPrizeSprite(int jackpotType, string winAmount)
        {
            _sprite_JackpotTally.SetText(winAmount);

            // All four jackpot layers are disabled and then only the one for jackpotType is
            // re-enabled; a type missing from the dictionary throws KeyNotFoundException.
            foreach(int layerIndex in _dict_JackpotPrizeLayers.Values)
            {
                _sprite_JackpotPrize.GetAEComp().SetLayerDisabled(layerIndex, true);
            }
            _sprite_JackpotPrize.GetAEComp().SetLayerDisabled(_dict_JackpotPrizeLayers[jackpotType], false);
        }

        public void ThemeMusicFadeIn(float fTime, int volume = 100)
        {
            _sprite_ThemeMusic.QueueFadeInSound(fTime, _FADE_DURATION_MUSIC, _assetMap.sample_music_dancing_dollars_feature, true, volume);
        }

        public void ThemeMusicStart(float fTime)
        {
            _sprite_ThemeMusic.QueuePlaySound(fTime, _assetMap.sample_music_dancing_dollars_feature, true);
        }

        private bool ShouldFadeInThemeMusic()
        {
            // True when the theme is paused or below full volume, for example after a jackpot
            // brought it back at volume 25.
            return _assetMap.sample_music_dancing_dollars_feature.IsPaused() || _assetMap.sample_music_dancing_dollars_feature.GetVolume() < 100;
        }

        protected virtual bool IsProgressiveJackpot(int prizeType)
        {
            return ((prizeType == -10) ||
                    (prizeType == -11) ||
                    (prizeType == -12) ||
                    (prizeType == -13));
        }

        private string GetStringFromPennies(long winAmount)
        {
            // Amounts are shown in whole dollars when the bet per line is 100 or more.
            return HydraUtil.GetFormattedNumberStringFromPennies(winAmount, bAddDenomSpaceBeforeDollarSign: true, bWholeDollars: (_lBetPerLine >= 100), bUseCommas:true, bShowAsCash: _bShowAsCash);
        }

        //  CHANGE_STATE
        public void DeInit()
        {
            // Stops the music, hides the background and deactivates the dollars, then disables
            // Update and Draw until ResetGFX runs.
            _assetMap.sample_music_dancing_dollars_feature.Stop();

            if(!bInstaSpinsEnabled) { _sprite_Bkg.SetFadeLevel(_FLOAT0); }

            for (int i = 0; i < _pickemDollars.Length; i++)
            {
                _pickemDollars[i].DeInit();
            }

            _bEnabled = false;
        }

        /// <summary>
        /// iWinningID is ignored; the result depends only on the remaining pick count.
        /// </summary>
        public bool ShouldPickAgain(int iWinningID)
        {
            return _iNumPicksRemainig > 0;
        }

        #region LOOP
        //	UPDATE
        public void Update()
        {
            if (!_bEnabled) { return; }

            _sprite_ThemeMusic.Update();

            _sprite_Bkg.Update();
            _sprite_PickemMeterCount.Update();

            for(int i=0; i<_pickemDollars.Length; i++)
            {
                _pickemDollars[i].Update();
            }

            _sprite_BkgShadow.Update();
            _sprite_JackpotPrize.Update();
        }

        //	DRAW
        public void Draw()
        {
            if (!_bEnabled) { return; }

            // Back-to-front order: the shadow is drawn over the dollars and the jackpot prize over
            // the shadow.
            _sprite_Bkg.Draw();
            _sprite_PickemMeterCount.Draw();

            for (int i = 0; i < _pickemDollars.Length; i++)
            {
                _pickemDollars[i].Draw();
            }

            _sprite_BkgShadow.Draw();
            _sprite_JackpotPrize.Draw();
        }
        #endregion //LOOP
        #endregion //METHODS
    }
}
