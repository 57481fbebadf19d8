/*
 * Runs the Gold Gears feature's entry transition in two phases, an enter phase and an exit phase,
 * driven by per-frame calls from its owner. Each phase starts with an Init method that queues
 * sprite and sound actions at the current time. It also queues a do-nothing action on a hidden
 * timer sprite that lasts as long as the door animation. The matching Update method polls that
 * timer and hands control back through the pay-out delegate once the phase may end. UpdateSprites
 * and Draw have to be called every frame for the queued actions to advance and show.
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
    public class LockItLinkGoldGearsTransIn
    {
        /// <summary>
        /// The pay-out delegate returns control to the owner: it is invoked when the enter phase is
        /// dismissed and when the exit timer has run out.
        /// </summary>
        public delegate void CheckPayOutStatusDelegate();
        private CheckPayOutStatusDelegate _checkPayOutStatusDelegate;

        public delegate void ResetSymbolAnimationsDelegate();
        private ResetSymbolAnimationsDelegate _resetSymbolAnimationsDeletegate;

        private PhantomSprite _sprite_FG_Trans_In_Enter_Door;
        private PhantomSprite _sprite_FG_Trans_In_Enter_PopUp;

        private PhantomSprite _sprite_FG_Trans_In_Enter_Intro_Efx;
        private PhantomSprite _sprite_FG_Trans_In_Enter_Idle_Efx;

        private PhantomSprite _sprite_FG_Trans_In_Exit_Efx;

        /// <summary>
        /// The timer sprite is never drawn, only updated, so it exists purely to carry the dummy
        /// action that both Update methods test.
        /// </summary>
        private PhantomSprite _sprite_Timer;
        private OriginalIP2015AssetMap _assetMap_OIPBase;
        private LockItLinkGoldGearsAssetMap _assetMap_Game;
        /// <summary>
        /// When this flag is set, the enter phase ends without a mouse release as soon as the timer
        /// has finished.
        /// </summary>
        private bool _bInstaSpinsEnabled;

        public LockItLinkGoldGearsTransIn(OriginalIP2015AssetMap assetMap_OIPBase, LockItLinkGoldGearsAssetMap assetMap_Game, ResetSymbolAnimationsDelegate resetSymbolAnimationsDeletegate, CheckPayOutStatusDelegate checkPayoutStatusDelegate, bool bInstaSpinsEnabledIn)
        {
            _assetMap_OIPBase = assetMap_OIPBase;
            _assetMap_Game = assetMap_Game;
            _checkPayOutStatusDelegate = checkPayoutStatusDelegate;
            _resetSymbolAnimationsDeletegate = resetSymbolAnimationsDeletegate;
            InitPhantomSprites();
            _bInstaSpinsEnabled = bInstaSpinsEnabledIn;
        }

        /// <summary>
        /// All five visuals sit at midpoint 0 of the Gold Gears coordinate loader, so they overlap.
        /// The door and pop-up come from AE composition data and the other three are particle
        /// sprites.
        /// </summary>
        void InitPhantomSprites()
        {
            _sprite_Timer = new PhantomSprite();
            _sprite_FG_Trans_In_Enter_Intro_Efx = PhantomSpriteFactory.CreateParticleSprite(_assetMap_Game._particle_FG_Intro, _assetMap_Game.coordLoader_GoldGears.GetMidPoint(0));
            _sprite_FG_Trans_In_Enter_Idle_Efx = PhantomSpriteFactory.CreateParticleSprite(_assetMap_Game._particle_FG_Intro_Idle, _assetMap_Game.coordLoader_GoldGears.GetMidPoint(0));
            _sprite_FG_Trans_In_Enter_Door = PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetMap_Game._aeComp_FG_Doors_AECompData, _assetMap_Game.coordLoader_GoldGears.GetMidPoint(0), 0f);
            _sprite_FG_Trans_In_Enter_PopUp = PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetMap_Game._aeComp_FG_Intro_PopUp_AECompData, _assetMap_Game.coordLoader_GoldGears.GetMidPoint(0), 0f);
            _sprite_FG_Trans_In_Exit_Efx = PhantomSpriteFactory.CreateParticleSprite(_assetMap_Game._particle_FG_Intro_Exit, _assetMap_Game.coordLoader_GoldGears.GetMidPoint(0));
        }

        public void Draw()
        {
            _sprite_FG_Trans_In_Enter_Door.Draw();
            _sprite_FG_Trans_In_Enter_PopUp.Draw();

            _sprite_FG_Trans_In_Enter_Intro_Efx.Draw();
            _sprite_FG_Trans_In_Enter_Idle_Efx.Draw();

            _sprite_FG_Trans_In_Exit_Efx.Draw();
        }

        public void UpdateSprites()
        {
            _sprite_Timer.Update();
            _sprite_FG_Trans_In_Enter_Door.Update();
            _sprite_FG_Trans_In_Enter_PopUp.Update();

            _sprite_FG_Trans_In_Enter_Intro_Efx.Update();
            _sprite_FG_Trans_In_Enter_Idle_Efx.Update();

            _sprite_FG_Trans_In_Exit_Efx.Update();
        }

        public void InitTransInEnter()
        {
            float fCurrTime = PhantomUtil.PhantomGetTimeMS();
            _assetMap_Game.sample_GGFeatureIntroSteam.Play();
            _assetMap_Game.sample_GGBonusTransIntro.Play();
            _sprite_FG_Trans_In_Enter_Door.SetAnimationFlipped(false);
            // The door and the pop-up each get a fade from 0 to 1 and an animation start at the
            // same timestamp, with the flip flag cleared.
            _sprite_FG_Trans_In_Enter_Door.QueueFade(fCurrTime, 0f, 1f, 0f);
            _sprite_FG_Trans_In_Enter_Door.QueueStartAnimation(fCurrTime);
            _sprite_FG_Trans_In_Enter_PopUp.SetAnimationFlipped(false);
            _sprite_FG_Trans_In_Enter_PopUp.QueueFade(fCurrTime, 0f, 1f, 0f);
            _sprite_FG_Trans_In_Enter_PopUp.QueueStartAnimation(fCurrTime);

            _sprite_FG_Trans_In_Enter_Intro_Efx.QueueStartAnimation(fCurrTime);
            _sprite_FG_Trans_In_Enter_Idle_Efx.QueueStartAnimation(fCurrTime);

            // The looping intro sample is queued for when the door animation ends. For example,
            // starting at 1000 ms with a 2000 ms door animation queues it for 3000 ms.
            _sprite_FG_Trans_In_Enter_PopUp.QueueFadeInSound(fCurrTime + _sprite_FG_Trans_In_Enter_Door.GetAEComp().GetAnimationDuration(), 100, _assetMap_Game.sample_GGBonusIntro, true, 100);
            // The dummy action lasts the same door duration, so ActionsComplete does not report
            // done before the door animation has had time to play.
            _sprite_Timer.QueueDummyAction(fCurrTime, _sprite_FG_Trans_In_Enter_Door.GetAEComp().GetAnimationDuration());
        }

        public void UpdateTransInEnter()
        {
            // A release that arrives while the timer is still running is ignored. The player has
            // to release again after the door duration, unless insta spins skip the input check.
            if ((true == PhantomUtil.IsMouseButtonUp()) || _bInstaSpinsEnabled)
            {
                if (_sprite_Timer.ActionsComplete())
                {
                    _assetMap_OIPBase.pSample_ClickToStart.Play();
                    _checkPayOutStatusDelegate.Invoke();
                }
            }
        }

        public void InitTransInExit()
        {
            float fCurrTime = PhantomUtil.PhantomGetTimeMS();

            // Symbol animations are reset through the owner before any exit visuals are queued.
            _resetSymbolAnimationsDeletegate.Invoke();

            _sprite_FG_Trans_In_Enter_Intro_Efx.QueueStopAnimation(fCurrTime);
            _sprite_FG_Trans_In_Enter_Idle_Efx.QueueStopAnimation(fCurrTime);

            // The pop-up and door compositions used on entry are replayed with the flip flag set.
            // The intro sample stops immediately here rather than fading out.
            _sprite_FG_Trans_In_Enter_PopUp.SetAnimationFlipped(true);
            _sprite_FG_Trans_In_Enter_PopUp.QueueStartAnimation(fCurrTime);
            _assetMap_Game.sample_GGBonusIntro.Stop();
            _assetMap_Game.sample_GGBonusTransExit.Play();
            _sprite_FG_Trans_In_Enter_Door.SetAnimationFlipped(true);
            _sprite_FG_Trans_In_Enter_Door.QueueStartAnimation(fCurrTime);

            _sprite_FG_Trans_In_Exit_Efx.QueueStartAnimation(fCurrTime);

            // A new dummy action of door length gates the exit, just as the enter phase was gated.
            _sprite_Timer.QueueDummyAction(fCurrTime, _sprite_FG_Trans_In_Enter_Door.GetAEComp().GetAnimationDuration());
        }

        public void UpdateTransInExit()
        {
            float fCurrTime = PhantomUtil.PhantomGetTimeMS();

            // Once the timer is done, this block queues fades and stops and invokes the delegate
            // on every call. Leaving this update path is therefore up to the owner's side of the
            // delegate.
            if (_sprite_Timer.ActionsComplete())
            {
                _sprite_FG_Trans_In_Enter_Door.QueueFade(fCurrTime, 1f, 0f, 0f);
                _sprite_FG_Trans_In_Enter_Door.QueueStopAnimation(fCurrTime);
                _sprite_FG_Trans_In_Enter_PopUp.QueueFade(fCurrTime, 1f, 0f, 0f);
                _sprite_FG_Trans_In_Enter_PopUp.QueueStopAnimation(fCurrTime);

                _sprite_FG_Trans_In_Exit_Efx.QueueStopAnimation(fCurrTime);

                _checkPayOutStatusDelegate.Invoke();
            }
        }
    }
}
