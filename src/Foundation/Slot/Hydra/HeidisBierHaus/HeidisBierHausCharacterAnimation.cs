/*
 * Drives a slot character built from animated compositions: several idle variants, a set of tap
 * animations (the fixed-index methods assume six), a second character sprite, and a separate
 * three-part big-win sequence of intro, clap and outro. Every change is either an immediate fade
 * level or an action queued on a sprite at an absolute time taken from
 * PhantomUtil.PhantomGetTimeMS, so nothing moves unless the owner keeps calling Update and Draw.
 * Each sequence hides the other idle sprites, shows its own sprite, and queues idle 0 to come back
 * at its end. The big-win sprites are outside Update/Draw and need UpdateClapCelebration and
 * DrawClapCelebration.
 */
using UnityEngine;
using Unity.IL2CPP.CompilerServices;

namespace RENNOTIA.Foundation.Slot.Hydra.HeidisBierHaus
{
	[Il2CppSetOption(Option.NullChecks, false)]
	[Il2CppSetOption(Option.ArrayBoundsChecks, false)]
	[Il2CppSetOption(Option.DivideByZeroChecks, false)]
    public class HeidisBierHausCharacterAnimation
    {
        #region instance-fields
        /// <summary>
        /// Idle variants. Index 0 is the one shown by default and restored after every sequence; 1
        /// and 2 are the alternates SetRandomHeidisIdleAnimation can pick.
        /// </summary>
        PhantomSprite[] _sprites_heidis_idle;
        /// <summary>
        /// One sprite per tap comp in the asset map, indexed by tap number.
        /// </summary>
        PhantomSprite[] _sprites_heidis_tapper;
        PhantomSprite _sprite_heidis_hans;
        PhantomSprite _sprite_BigWin_Heidi_Intro;
        PhantomSprite _sprite_BigWin_Heidi_Clap;
        PhantomSprite _sprite_BigWin_Heidi_Outro;
        /// <summary>
        /// Length of the intro comp, read once at construction. It sets when the clap replaces the
        /// intro, and it also feeds the delay in StopHeidiClapCelebration.
        /// </summary>
        private float _fIntroDuration;
        /// <summary>
        /// Frame-rate multiplier per tap, indexed like _sprites_heidis_tapper. It has six entries,
        /// so tap numbers must be 0–5.
        /// </summary>
        private float[] _fTapAnimFrameRateMod;
        HeidisBierHausAssetMap _assetMap_HBH;

        #endregion

        #region constructor

        /// <summary>
        /// The asset map is stored before the init calls because both of them read it.
        /// </summary>
        public HeidisBierHausCharacterAnimation(HeidisBierHausAssetMap pAssetMap_HBH)
        {
            _assetMap_HBH = pAssetMap_HBH;
            // Must run first: InitPhantomSprite fills the arrays sized here.
            InitAllLists();
            InitPhantomSprite();
        }

        #endregion 
        #region initialization
        void InitAllLists()
        {
            _sprites_heidis_idle = new PhantomSprite[_assetMap_HBH.aeComp_Heidis_Idle.Length];
            _sprites_heidis_tapper = new PhantomSprite[_assetMap_HBH.aeComp_Heidis_Tap.Length];
            _fTapAnimFrameRateMod = new float[6];
            // Tap 0 gets 1.2, taps 1–3 get 1.45 and taps 4–5 get 1.25.
            _fTapAnimFrameRateMod[0] = 1.2f;
            _fTapAnimFrameRateMod[1] = 1.45f;
            _fTapAnimFrameRateMod[2] = 1.45f;
            _fTapAnimFrameRateMod[3] = 1.45f;
            _fTapAnimFrameRateMod[4] = 1.25f;
            _fTapAnimFrameRateMod[5] = 1.25f;
        }

        void InitPhantomSprite()
        {
            for (int i = 0; i < _sprites_heidis_idle.Length; i++)
            {
                PhantomSprite holderIdle = PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetMap_HBH.aeComp_Heidis_Idle[i], HeidisBierHausSlotEnums.point_Center, 0f);
                _sprites_heidis_idle[i] = holderIdle;
            }

            for (int i = 0; i < _sprites_heidis_tapper.Length; i++)
            {
                PhantomSprite holderTapper = PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetMap_HBH.aeComp_Heidis_Tap[i], HeidisBierHausSlotEnums.point_Center, 0f);
                _sprites_heidis_tapper[i] = holderTapper;
            }

            _sprite_heidis_hans = PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetMap_HBH.aeComp_Hans_Heidis, HeidisBierHausSlotEnums.point_Center, 0f);

            // Runs only after the tap sprites exist, and only once: each call multiplies the
            // current frame rate again. For example, tap 1 at 24 fps becomes 24 × 1.45 = 34.8.
            SetTapAnimationsFrameRate();
            // Leaves only idle 0 visible, so the character starts in its default state.
            HeidiIdleAnimation();

            // The duration comes from the asset-map comp itself, not from the sprite built on the
            // next line.
            _fIntroDuration = _assetMap_HBH.aeComp_BigWin_Heidi_Intro.GetAnimationDuration();
            _sprite_BigWin_Heidi_Intro = PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetMap_HBH.aeComp_BigWin_Heidi_Intro, HeidisBierHausSlotEnums.point_Center, 0f);
            _sprite_BigWin_Heidi_Clap = PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetMap_HBH.aeComp_BigWin_Heidi_Clap, HeidisBierHausSlotEnums.point_Center, 0f);
            _sprite_BigWin_Heidi_Outro = PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetMap_HBH.aeComp_BigWin_Heidi_Outro, HeidisBierHausSlotEnums.point_Center, 0f);
        }

        void SetTapAnimationsFrameRate()
        {
            for (int i = 0; i < _sprites_heidis_tapper.Length; i++)
            {
                float fFrameRate = _sprites_heidis_tapper[i].GetAEComp().GetFrameRate();
                _sprites_heidis_tapper[i].GetAEComp().SetFrameRate(fFrameRate * _fTapAnimFrameRateMod[i]);
            }
        }

        #endregion
        #region update-draw

        /// <summary>
        /// Updates the tap sprites, then the idle sprites, then the second character. Draw uses the
        /// same order, so the second character is drawn last, on top.
        /// </summary>
        public void Update()
        {
            for (int i = 0; i < _sprites_heidis_tapper.Length; i++)
            {
                _sprites_heidis_tapper[i].Update();
            }
            for (int i = 0; i < _sprites_heidis_idle.Length; i++)
            {
                _sprites_heidis_idle[i].Update();
            }
            _sprite_heidis_hans.Update();
        }

        public void Draw()
        {
            for (int i = 0; i < _sprites_heidis_tapper.Length; i++)
            {
                _sprites_heidis_tapper[i].Draw();
            }
            for (int i = 0; i < _sprites_heidis_idle.Length; i++)
            {
                _sprites_heidis_idle[i].Draw();
            }
            _sprite_heidis_hans.Draw();
        }

        #endregion 

        #region character-animations

        /// <summary>
        /// Clears queued actions on idle 0–2 so that no pending fade from an earlier sequence fires
        /// later. It then hides all idle and tap sprites and shows idle 0. Needs at least three
        /// idle sprites.
        /// </summary>
        public void HeidiIdleAnimation()
        {
            _sprites_heidis_idle[0].ClearActionsQueue();
            _sprites_heidis_idle[1].ClearActionsQueue();
            _sprites_heidis_idle[2].ClearActionsQueue();
            FadeHieidisAnimation(0f);
            _sprites_heidis_idle[0].SetFadeLevel(1f);
        }

        public void SetRandomHeidisIdleAnimation()
        {
            float fCurrentTime = PhantomUtil.PhantomGetTimeMS();
            float fDelay = 0f;
            // Random.Range with ints excludes the upper bound, so pingPongId is 0–4. Only 1 or 2
            // (two chances in five) play an alternate; 0, 3 and 4 leave the idle as it is.
            int pingPongId = Random.Range(0, 5);
            if (pingPongId > 0 && pingPongId < 3)
            {
                // Idle 0 is hidden and the alternate is shown and started right away. After the
                // alternate's duration D, the alternate hides and idle 0 returns, so with D = 2000
                // the swap runs from now to now + 2000.
                _sprites_heidis_idle[0].QueueFade(fCurrentTime + fDelay, 0f, 0f);

                _sprites_heidis_idle[pingPongId].QueueFade(fCurrentTime + fDelay, 1f, 0f);
                _sprites_heidis_idle[pingPongId].QueueStartAnimation(fCurrentTime + fDelay);
                _sprites_heidis_idle[pingPongId].QueueFade(fCurrentTime + fDelay
                                                        + _sprites_heidis_idle[pingPongId].GetAEComp().GetAnimationDuration(), 0f, 0f);

                _sprites_heidis_idle[0].QueueFade(fCurrentTime + fDelay
                                                + _sprites_heidis_idle[pingPongId].GetAEComp().GetAnimationDuration(), 1f, 0f);
            }
        }


        /// <summary>
        /// Queues a tap starting at now + pF_DelayTime. All three idle sprites hide, the chosen tap
        /// starts and shows, and after the scaled duration the tap hides and idle 0 returns.
        /// Example: delay 300, comp duration 1000 and tap 0 (×1.2) show the tap from now + 300 to
        /// now + 1500.
        /// </summary>
        public void HiediTapAnimation(int pI_Tapno, float  pF_DelayTime)
        {
            float fCurrentTime = PhantomUtil.PhantomGetTimeMS();
            // The comp's reported duration is scaled by the same factor that was applied to its
            // frame rate.
            float fAnimationDuration = _sprites_heidis_tapper[pI_Tapno].GetAEComp().GetAnimationDuration() * _fTapAnimFrameRateMod[pI_Tapno];

            fCurrentTime = fCurrentTime + pF_DelayTime;
            _sprites_heidis_idle[0].QueueFade(fCurrentTime, 0f, 0f);
            _sprites_heidis_idle[1].QueueFade(fCurrentTime, 0f, 0f);
            _sprites_heidis_idle[2].QueueFade(fCurrentTime, 0f, 0f);

            _sprites_heidis_tapper[pI_Tapno].QueueStartAnimation(fCurrentTime);
            _sprites_heidis_tapper[pI_Tapno].QueueFade(fCurrentTime, 1f, 0f);
            fCurrentTime = fCurrentTime + fAnimationDuration;
            _sprites_heidis_tapper[pI_Tapno].QueueFade(fCurrentTime, 0f, 0f);
            _sprites_heidis_idle[0].QueueFade(fCurrentTime, 1f, 0f);

        }

        /// <summary>
        /// Plays one of nine voice samples (Random.Range(0, 9) gives 0–8), so sample_HansVoice
        /// needs at least nine entries. It starts the second character now, then flips its playback
        /// and restarts it at now + delayvar. At now + 2 × duration + delayvar the character hides,
        /// a second flip restores the playback direction, and idle 0 returns. Returns that absolute
        /// end time; for example, duration 800 and delayvar 1500 give now + 3100.
        /// </summary>
        public float HansAnimation(float delayvar)
        {
            float fCurrentTime = PhantomUtil.PhantomGetTimeMS();
            int pingPongId = Random.Range(0, 9);
			_assetMap_HBH.sample_HansVoice[pingPongId].Play();
            float fAnimDelay = delayvar;
            float fAnimDuration = _sprite_heidis_hans.GetAEComp().GetAnimationDuration() * 2f + fAnimDelay;

            float totalDuration = fCurrentTime + fAnimDuration;

            _sprites_heidis_idle[0].QueueFade(fCurrentTime, 0f, 0f);
            _sprite_heidis_hans.QueueStartAnimation(fCurrentTime);
            _sprite_heidis_hans.QueueFade(fCurrentTime, 1f, 0f);
            _sprite_heidis_hans.QueueFlipAnimationPlayback(fCurrentTime + fAnimDelay);

            _sprite_heidis_hans.QueueStartAnimation(fCurrentTime + fAnimDelay);

            _sprite_heidis_hans.QueueFade(totalDuration, 0f, 0f);
            _sprite_heidis_hans.QueueFlipAnimationPlayback(totalDuration);
            _sprites_heidis_idle[0].QueueFade(totalDuration, 1f, 0f);

            return totalDuration;
        }

        /// <summary>
        /// Sets every idle and tap sprite to fade 0 at once and leaves their queued actions in
        /// place.
        /// </summary>
        public void FadeHieidisAnimation(float val)
        {
            for(int i = 0 ; i < _sprites_heidis_idle.Length; i++)
            {
                _sprites_heidis_idle[i].SetFadeLevel(0f);
            }

            for (int i = 0; i < _sprites_heidis_tapper.Length; i++)
            {
                _sprites_heidis_tapper[i].SetFadeLevel(0f);
            }
        }

        /// <summary>
        /// Snaps idle 0 and taps 0–5 to the centre point, discarding any offset left by MoveBGOut
        /// or MoveBGBack. The other idle sprites and the second character are not moved.
        /// </summary>
        public void ResetBG()
        {
            _sprites_heidis_idle[0].SetMidPosition(HeidisBierHausSlotEnums.point_Center);
            for (int i = 0; i < 6; i++)
            {
                PhantomSprite temp = _sprites_heidis_tapper[i];
                temp.SetMidPosition(HeidisBierHausSlotEnums.point_Center);
            }
        }

        /// <summary>
        /// Queues, at the current time, a move of idle 0 and taps 0–5 from their current mid
        /// positions by (−1, +1). MoveBGBack applies (+1, −1), so one call of each nets zero once
        /// both moves have finished.
        /// </summary>
        public void MoveBGOut()
        {
            float currtime = PhantomUtil.PhantomGetTimeMS();
            PhantomPoint tempPos = _sprites_heidis_idle[0].GetMidPosition();
            tempPos.x -= 1;
            tempPos.y += 1;
            _sprites_heidis_idle[0].QueueMove(currtime, tempPos, 500f);
            for (int i = 0; i < 6; i++)
            {
                PhantomSprite temp = _sprites_heidis_tapper[i];
                tempPos = temp.GetMidPosition();
                tempPos.x -= 1;
                tempPos.y += 1;
                temp.QueueMove(currtime, tempPos, 500f);
            }
        }

        public void MoveBGBack()
        {
            float currtime = PhantomUtil.PhantomGetTimeMS();
            PhantomPoint tempPos = _sprites_heidis_idle[0].GetMidPosition();
            tempPos.x += 1;
            tempPos.y -= 1;
            _sprites_heidis_idle[0].QueueMove(currtime, tempPos, 500f);
            for (int i = 0; i < 6; i++)
            {
                PhantomSprite temp = _sprites_heidis_tapper[i];
                tempPos = temp.GetMidPosition();
                tempPos.x += 1;
                tempPos.y -= 1;
                temp.QueueMove(currtime, tempPos, 500f);
            }
        }

        /// <summary>
        /// Passing true only raises idle 0 and leaves the other sprites as they are. Passing false
        /// hides all idle and tap sprites.
        /// </summary>
        public void ShowHeidiCharecter(bool status)
        {
            if (status)
                _sprites_heidis_idle[0].SetFadeLevel(1f);
            else
                FadeHieidisAnimation(0f);
        }

        #endregion

        #region clapCelebration

        /// <summary>
        /// Timeline from now: the intro fades in and starts. At now + intro duration the intro
        /// stops and fades out while the clap fades in and starts. The outro fades in and starts at
        /// now + CurrentCountUpDuration. Each queue is cleared first, so a repeat call replaces the
        /// schedule instead of stacking. Example: intro 2000 and count-up 8000 give the intro from
        /// 0 to 2000, the clap from 2000 and the outro from 8000.
        /// </summary>
        public void PlayHeidiClapCelebration(float CurrentCountUpDuration)
        {
            float fcurrentTime = PhantomUtil.PhantomGetTimeMS();

            ShowHeidiCharecter(false);

            _sprite_BigWin_Heidi_Intro.ClearActionsQueue();
            _sprite_BigWin_Heidi_Intro.QueueFade(fcurrentTime, 0f, 1f, 0f);
            _sprite_BigWin_Heidi_Intro.QueueStartAnimation(fcurrentTime);

            _sprite_BigWin_Heidi_Outro.ClearActionsQueue();
            _sprite_BigWin_Heidi_Outro.QueueFade(fcurrentTime + CurrentCountUpDuration, 0f, 1f, 0f);
            _sprite_BigWin_Heidi_Outro.QueueStartAnimation(fcurrentTime + CurrentCountUpDuration);

            _sprite_BigWin_Heidi_Intro.QueueStopAnimation(fcurrentTime + _fIntroDuration);
            _sprite_BigWin_Heidi_Intro.QueueFade(fcurrentTime + _fIntroDuration, 1f, 0f, 0f);

            _sprite_BigWin_Heidi_Clap.ClearActionsQueue();
            _sprite_BigWin_Heidi_Clap.QueueFade(fcurrentTime + _fIntroDuration, 0f, 1f, 0f);
            _sprite_BigWin_Heidi_Clap.QueueStartAnimation(fcurrentTime + _fIntroDuration);
        }


        /// <summary>
        /// Stops and hides the intro and clap at once. A skill stop also cancels the outro and
        /// shows idle 0 immediately. Otherwise the outro keeps its queue, and
        /// SetCharecterAfterBigWin ends it after intro duration + 700, which is now + 2700 for a
        /// 2000 intro.
        /// </summary>
        public void StopHeidiClapCelebration(bool bIsSkillStop = false)
        {
            _sprite_BigWin_Heidi_Intro.StopAnimation();
            _sprite_BigWin_Heidi_Intro.SetFadeLevel(0f);
            _sprite_BigWin_Heidi_Intro.ClearActionsQueue();
            _sprite_BigWin_Heidi_Clap.StopAnimation();
            _sprite_BigWin_Heidi_Clap.SetFadeLevel(0f);
            _sprite_BigWin_Heidi_Clap.ClearActionsQueue();

            if (bIsSkillStop)
            {
                _sprite_BigWin_Heidi_Outro.ClearActionsQueue();
                _sprite_BigWin_Heidi_Outro.SetFadeLevel(0f);
                _sprite_BigWin_Heidi_Outro.StopAnimation();
                _sprites_heidis_idle[0].SetFadeLevel(1f);
            }
            else
            {
                SetCharecterAfterBigWin(_fIntroDuration + 700f);
            }
        }


        /// <summary>
        /// At now + time the outro fades out and stops while idle 0 fades in.
        /// </summary>
        private void SetCharecterAfterBigWin(float time)
        {
            float fcurrentTime = PhantomUtil.PhantomGetTimeMS();
            _sprite_BigWin_Heidi_Outro.QueueFade(fcurrentTime + time, 1f, 0f, 0f);
            _sprite_BigWin_Heidi_Outro.QueueStopAnimation(fcurrentTime + time);
            _sprites_heidis_idle[0].QueueFade(fcurrentTime + time, 0f, 1f, 0f);
        }

        /// <summary>
        /// These sprites are not part of Update/Draw, so the owner must call this and
        /// DrawClapCelebration while a celebration can be showing.
        /// </summary>
        public void UpdateClapCelebration()
        {
            _sprite_BigWin_Heidi_Intro.Update();
            _sprite_BigWin_Heidi_Clap.Update();
            _sprite_BigWin_Heidi_Outro.Update();
        }

        public void DrawClapCelebration()
        {
            _sprite_BigWin_Heidi_Intro.Draw();
            _sprite_BigWin_Heidi_Clap.Draw();
            _sprite_BigWin_Heidi_Outro.Draw();
        }

        #endregion
    }
}//namespace
