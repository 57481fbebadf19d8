/*
 * Runs the Gold Gears feature's closing transition, showing a tally in an outro pop-up between the
 * door animations. It follows the same enter and exit phases as the entry transition: each Init
 * queues sprite and sound actions plus a door-length dummy action on a hidden timer sprite, and
 * each Update polls that timer before calling back. The enter phase waits for a mouse release or
 * insta spins. The exit phase hides the visuals, restarts ambient and storyboard music with a 250
 * fade-in time, and then runs the pay-out check. UpdateSprites and Draw must run each frame for
 * the queued actions to play and appear.
 */
using UnityEngine;
using RENNOTIA.Foundation.Slot.Hydra.OriginalIP2015;
using Phantom;
using RENNOTIA.Foundation.Slot.Hydra.Common.SpinAllocationCalc;
using Unity.IL2CPP.CompilerServices;

namespace RENNOTIA.Foundation.Slot.Hydra.LockItLink.GoldGears
{
    [Il2CppSetOption(Option.DivideByZeroChecks, false)]
    [Il2CppSetOption(Option.NullChecks, false)]
    [Il2CppSetOption(Option.ArrayBoundsChecks, false)]
    public class LockItLinkGoldGearsTransOut
    {
        public delegate void CheckPayOutStatusDelegate();
        private CheckPayOutStatusDelegate _checkPayOutStatusDelegate;

        public delegate void ResetSymbolAnimationsDelegate();
        private ResetSymbolAnimationsDelegate _resetSymbolAnimationsDeletegate;

        /// <summary>
        /// This delegate receives a fade-in time. It is only invoked from UpdateTransOutExit, with
        /// 250.
        /// </summary>
        public delegate void StartAmbientAndStoryboardMusicDelegate(float fFadeInTime);
        private StartAmbientAndStoryboardMusicDelegate _startAmbientAndStoryboardMusicDelegate;

        private PhantomSprite _sprite_FG_Trans_Out_Door;
        private PhantomSprite _sprite_FG_Outro_PopUp;

        private PhantomSprite _sprite_FG_Outro_Efx;
        private PhantomSprite _sprite_FG_Outro_Idle_Efx;

        private PhantomSprite _sprite_FG_Outro_Exit_Efx;

        /// <summary>
        /// The timer is updated but never drawn, and it serves only as a clock for the two Update
        /// methods.
        /// </summary>
        private PhantomSprite _sprite_Timer;
        private OriginalIP2015AssetMap _assetMap_OIPBase;
        private LockItLinkGoldGearsAssetMap _assetMap_Game;
        private bool _bInstaSpinsEnabled;

        public LockItLinkGoldGearsTransOut(OriginalIP2015AssetMap assetMap_OIPBase, LockItLinkGoldGearsAssetMap assetMap_Game, ResetSymbolAnimationsDelegate resetSymbolAnimationsDeletegate, CheckPayOutStatusDelegate checkPayOutStatusDelegate, StartAmbientAndStoryboardMusicDelegate startAmbientAndStoryboardMusicDelegate, bool bInstaSpinsEnabledIn)
        {
            _assetMap_OIPBase = assetMap_OIPBase;
            _assetMap_Game = assetMap_Game;
            _checkPayOutStatusDelegate = checkPayOutStatusDelegate;
            _resetSymbolAnimationsDeletegate = resetSymbolAnimationsDeletegate;
            _startAmbientAndStoryboardMusicDelegate = startAmbientAndStoryboardMusicDelegate;
            InitPhantomSprites();
            _bInstaSpinsEnabled = bInstaSpinsEnabledIn;
        }

        /// <summary>
        /// Every sprite is placed at midpoint 0 of the Gold Gears coordinate loader. The doors use
        /// the same composition data as the entry transition, and the pop-up and particles are the
        /// outro ones.
        /// </summary>
        void InitPhantomSprites()
        {
            _sprite_Timer = new PhantomSprite();
            _sprite_FG_Outro_Efx = PhantomSpriteFactory.CreateParticleSprite(_assetMap_Game._particle_FG_Outro, _assetMap_Game.coordLoader_GoldGears.GetMidPoint(0));
            _sprite_FG_Outro_Idle_Efx = PhantomSpriteFactory.CreateParticleSprite(_assetMap_Game._particle_FG_Outro_Idle, _assetMap_Game.coordLoader_GoldGears.GetMidPoint(0));
            _sprite_FG_Trans_Out_Door = PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetMap_Game._aeComp_FG_Doors_AECompData, _assetMap_Game.coordLoader_GoldGears.GetMidPoint(0), 0f);
            _sprite_FG_Outro_PopUp = PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetMap_Game._aeComp_FG_Outro_PopUp_AECompData, _assetMap_Game.coordLoader_GoldGears.GetMidPoint(0), 0f);
            _sprite_FG_Outro_Exit_Efx = PhantomSpriteFactory.CreateParticleSprite(_assetMap_Game._particle_FG_Outro_Exit, _assetMap_Game.coordLoader_GoldGears.GetMidPoint(0));
        }

        public void Draw()
        {
            _sprite_FG_Trans_Out_Door.Draw();
            _sprite_FG_Outro_PopUp.Draw();
            _sprite_FG_Outro_Efx.Draw();
            _sprite_FG_Outro_Idle_Efx.Draw();
            _sprite_FG_Outro_Exit_Efx.Draw();
        }

        public void UpdateSprites()
        {
            _sprite_Timer.Update();
            _sprite_FG_Trans_Out_Door.Update();
            _sprite_FG_Outro_PopUp.Update();
            _sprite_FG_Outro_Efx.Update();
            _sprite_FG_Outro_Idle_Efx.Update();
            _sprite_FG_Outro_Exit_Efx.Update();
        }

        public void InitTransOutEnter(string _sTally)
        {
            float fCurrTime = PhantomUtil.PhantomGetTimeMS();

            // The tally is written as given into the replacement sprite on layer 4 of the outro
            // pop-up, before the pop-up is queued to start, so any formatting must be done by the
            // caller.
            _sprite_FG_Outro_PopUp.GetAEComp().GetLayer(4).GetReplacementSprite().SetText(_sTally);

            _assetMap_Game.sample_GGFeatureIntroSteam.Play();
            _assetMap_Game.sample_GGBonusTransIntro.Play();
            _sprite_FG_Trans_Out_Door.SetAnimationFlipped(false);
            _sprite_FG_Trans_Out_Door.QueueFade(fCurrTime, 0f, 1f, 0f);
            _sprite_FG_Trans_Out_Door.QueueStartAnimation(fCurrTime);
            _sprite_FG_Outro_PopUp.SetAnimationFlipped(false);
            _sprite_FG_Outro_PopUp.QueueFade(fCurrTime, 0f, 1f, 0f);
            _sprite_FG_Outro_PopUp.QueueStartAnimation(fCurrTime);

            _sprite_FG_Outro_Efx.QueueStartAnimation(fCurrTime);
            _sprite_FG_Outro_Idle_Efx.QueueStartAnimation(fCurrTime);

            // The outro sample is queued for the end of the door animation, for example 1500 ms
            // plus a 2000 ms door gives 3500 ms. It passes false where the entry's intro sample
            // passes true.
            _sprite_FG_Outro_PopUp.QueueFadeInSound(fCurrTime + _sprite_FG_Trans_Out_Door.GetAEComp().GetAnimationDuration(), 100, _assetMap_Game.sample_GGBonusOutro, false, 100);
            _sprite_Timer.QueueDummyAction(fCurrTime, _sprite_FG_Trans_Out_Door.GetAEComp().GetAnimationDuration());
        }

        public void UpdateTransOutEnter()
        {
            // Until the timer finishes, releases are ignored. With insta spins on, the phase ends
            // as soon as the timer completes.
            if ((true == PhantomUtil.IsMouseButtonUp()) || _bInstaSpinsEnabled)
            {
                if (_sprite_Timer.ActionsComplete())
                {
                    _assetMap_OIPBase.pSample_ClickToStart.Play();
                    _checkPayOutStatusDelegate.Invoke();
                }
            }
        }

        public void InitTransOutExit()
        {
            float fCurrTime = PhantomUtil.PhantomGetTimeMS();

            // Symbol animations are reset through the owner first, then the outro particles are
            // stopped at the current time.
            _resetSymbolAnimationsDeletegate.Invoke();

            _sprite_FG_Outro_Efx.QueueStopAnimation(fCurrTime);
            _sprite_FG_Outro_Idle_Efx.QueueStopAnimation(fCurrTime);

            _sprite_FG_Outro_PopUp.SetAnimationFlipped(true);
            _sprite_FG_Outro_PopUp.QueueStartAnimation(fCurrTime);

            // Instead of the direct Stop used on entry, the outro sample is stopped through a
            // fade-out queued on the pop-up at the current time with a 0 argument.
            _sprite_FG_Outro_PopUp.QueueFadeOutSound(fCurrTime, 0, _assetMap_Game.sample_GGBonusOutro, false);

            _assetMap_Game.sample_GGBonusTransExit.Play();
            _sprite_FG_Trans_Out_Door.SetAnimationFlipped(true);
            _sprite_FG_Trans_Out_Door.QueueStartAnimation(fCurrTime);

            _sprite_FG_Outro_Exit_Efx.QueueStartAnimation(fCurrTime);

            // The exit phase is gated by another dummy action lasting the door animation, so
            // UpdateTransOutExit waits for the flipped door to play.
            _sprite_Timer.QueueDummyAction(fCurrTime, _sprite_FG_Trans_Out_Door.GetAEComp().GetAnimationDuration());
        }

        public void UpdateTransOutExit()
        {
            float fCurrTime = PhantomUtil.PhantomGetTimeMS();

            // Once the timer completes, the music delegate runs before the pay-out delegate. Both
            // repeat on every call while the timer stays complete, so the owner has to stop
            // calling this method.
            if (_sprite_Timer.ActionsComplete())
            {
                _sprite_FG_Outro_PopUp.QueueFade(fCurrTime, 1f, 0f, 0f);
                _sprite_FG_Outro_PopUp.QueueStopAnimation(fCurrTime);
                _sprite_FG_Trans_Out_Door.QueueFade(fCurrTime, 1f, 0f, 0f);
                _sprite_FG_Trans_Out_Door.QueueStopAnimation(fCurrTime);

                _sprite_FG_Outro_Exit_Efx.QueueStopAnimation(fCurrTime);

                _startAmbientAndStoryboardMusicDelegate.Invoke(250f);
                _checkPayOutStatusDelegate.Invoke();
            }
        }
    }
}
