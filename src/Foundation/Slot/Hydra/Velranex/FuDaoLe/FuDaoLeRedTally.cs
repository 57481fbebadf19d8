/*
 * Plays the red-envelope win presentation as a timed state machine: an intro composition with
 * particle effects, a hold composition with the win amount, then an out composition.
 * SetupGraphicsForBonus builds every sprite once from the asset map, puts particle sprites into
 * composition layers, and leaves all of them invisible at fade level 0. InitTallyVariables stores
 * the amount and bet, StartTally resets the state, and each UpdateTallyStates call then runs at
 * most one state branch; each transition queues a wait on a timer sprite that gates the next
 * branch. UpdateGraphics and DrawBonusGraphics run the queued actions and render, and IsFinished
 * reports the last state.
 */
using UnityEngine;
using DG.Tweening;
using Unity.IL2CPP.CompilerServices;

namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.FuDaoLe
{
    /// <summary>
    /// IL2CPP leaves out divide-by-zero, null and array-bounds checks for this class, so every
    /// index into the effect arrays has to stay within their declared sizes.
    /// </summary>
    [Il2CppSetOption(Option.DivideByZeroChecks, false)]
    [Il2CppSetOption(Option.NullChecks, false)]
    [Il2CppSetOption(Option.ArrayBoundsChecks, false)]
    public class FuDaoLeRedTally
    {       
        // Assets
        private FuDaoLeAssetMap           assetMap_FDL;

        // States
        private int                     _iState;
        /// <summary>
        /// State values run in order from 0 to 7, and each UpdateTallyStates branch handles one of
        /// them and sets the next. Only the _STATE_TALLY_COUNTUP_UPDATE branch tests the timer
        /// inside its body rather than in its condition.
        /// </summary>
        private const int               _STATE_INIT                 = 0;
        private const int               _STATE_TALLY_INTRO          = 1;
        private const int               _STATE_TALLY_COUNTUP        = 2;
        private const int               _STATE_TALLY_COUNTUP_UPDATE = 3;
        private const int               _STATE_TALLY_COUNTUP_DONE   = 4;
        private const int               _STATE_TALLY_OUT            = 5;
        private const int               _STATE_TALLY_END            = 6;
        private const int               _STATE_FINISH               = 7;
        /// <summary>
        /// Win amount shown on the envelope. It is written into the label at its full value in
        /// _STATE_TALLY_INTRO rather than counted up in steps.
        /// </summary>
        public long lWinAmountToCountup;
        /// <summary>
        /// Only compared against 100, to choose one formatting flag for the win text.
        /// </summary>
        public long lBetPerLine;

        /// <summary>
        /// Holds no graphic. Its queued dummy actions serve as waits, and ActionsComplete on it
        /// gates every state change.
        /// </summary>
        private PhantomSprite pSprite_DummyTimer = new PhantomSprite();
        private PhantomSprite pSprite_AEC_RedPacketIntro = new PhantomSprite();
        private PhantomSprite pSprite_AEC_RedPacketWait = new PhantomSprite();
        private PhantomSprite pSprite_AEC_RedPacketOut = new PhantomSprite();

        // Effects
        private PhantomSprite[] pSprite_EFX_IntroYellowSparks = new PhantomSprite[4] { null, null, null, null };
        /// <summary>
        /// Array slots start null and are filled in SetupGraphicsForBonus. The yellow array's
        /// length of 4 also sets the intro layers it fills, 0 to 3.
        /// </summary>
        private PhantomSprite[] pSprite_EFX_IntroRedSparks = new PhantomSprite[2] { null, null };
        private PhantomSprite pSprite_EFX_IntroShower = new PhantomSprite();
        private PhantomSprite pSprite_EFX_IntroGreenFireworks = new PhantomSprite();
        private PhantomSprite pSprite_EFX_Outro = new PhantomSprite();
        /// <summary>
        /// Text sprite for the win amount. It starts as "$0" and is centred in, and limited to the
        /// width of, the COORDS_RedPacketFontRect rectangle.
        /// </summary>
        private PhantomSprite pSprite_FONT_RedPacket = new PhantomSprite();
        /// <summary>
        /// The asset map is stored before SetupGraphicsForBonus runs, because that method reads
        /// every particle system, composition and font from it.
        /// </summary>
        public FuDaoLeRedTally(FuDaoLeAssetMap pAMap)
        {
            assetMap_FDL = pAMap;
            SetupGraphicsForBonus();
        }

        /// <summary>
        /// Each particle sprite is created from Clone() of an asset-map particle system and then
        /// put into a composition layer by index. All layer replacements happen before the
        /// compositions are wrapped into sprites further down.
        /// </summary>
        public void SetupGraphicsForBonus()
        {
            // Yellow spark i goes into intro-composition layer i, so the four sparks fill layers 0
            // to 3.
            for (int i = 0; i < pSprite_EFX_IntroYellowSparks.Length; i++)
            {
                pSprite_EFX_IntroYellowSparks[i] = new PhantomSprite();
                pSprite_EFX_IntroYellowSparks[i].CreateFromParticleSystem(assetMap_FDL.pParticleSystem_YellowSparks.Clone());
                pSprite_EFX_IntroYellowSparks[i].SetFadeLevel(0.0f);
                assetMap_FDL.pAEComp_RedEnvelope_RedPacketIntro_AECompData.ReplaceLayerWithPhantomSprite(i, pSprite_EFX_IntroYellowSparks[i], false);
            }

            for (int i = 0; i < pSprite_EFX_IntroRedSparks.Length; i++)
            {
                pSprite_EFX_IntroRedSparks[i] = new PhantomSprite();
                pSprite_EFX_IntroRedSparks[i].CreateFromParticleSystem(assetMap_FDL.pParticleSystem_RedTrail.Clone());
                pSprite_EFX_IntroRedSparks[i].SetFadeLevel(0.0f);
            }
            // The two red trail sprites take intro layers 4 and 5, right after the yellow sparks.
            assetMap_FDL.pAEComp_RedEnvelope_RedPacketIntro_AECompData.ReplaceLayerWithPhantomSprite(4, pSprite_EFX_IntroRedSparks[0], false);
            assetMap_FDL.pAEComp_RedEnvelope_RedPacketIntro_AECompData.ReplaceLayerWithPhantomSprite(5, pSprite_EFX_IntroRedSparks[1], false);

            pSprite_EFX_IntroShower.CreateFromParticleSystem(assetMap_FDL.pParticleSystem_EnvelopeShower.Clone());
            pSprite_EFX_IntroShower.SetFadeLevel(0.0f);

            pSprite_EFX_IntroGreenFireworks.CreateFromParticleSystem(assetMap_FDL.pParticleSystem_GreenFireWorks.Clone());
            pSprite_EFX_IntroGreenFireworks.SetFadeLevel(0.0f);

            // The shower and the green fireworks take intro layers 14 and 15. The outro effect
            // below goes into layer 6 of the out composition instead.
            assetMap_FDL.pAEComp_RedEnvelope_RedPacketIntro_AECompData.ReplaceLayerWithPhantomSprite(14, pSprite_EFX_IntroShower, false);
            assetMap_FDL.pAEComp_RedEnvelope_RedPacketIntro_AECompData.ReplaceLayerWithPhantomSprite(15, pSprite_EFX_IntroGreenFireworks, false);

            pSprite_EFX_Outro.CreateFromParticleSystem(assetMap_FDL.pParticleSystem_EnvelopeOutro.Clone());
            pSprite_EFX_Outro.SetFadeLevel(0.0f);
            assetMap_FDL.pAEComp_RedEnvelope_RedPacketOut_AECompData.ReplaceLayerWithPhantomSprite(6, pSprite_EFX_Outro, false);

            // The three compositions are anchored at their centre (0.5, 0.5) and stay hidden until
            // a state sets or fades their level up.
            pSprite_AEC_RedPacketIntro.CreateFromAnimatingAEComposition(assetMap_FDL.pAEComp_RedEnvelope_RedPacketIntro_AECompData);
            pSprite_AEC_RedPacketIntro.SetFadeLevel(0.0f);
            pSprite_AEC_RedPacketIntro.SetMidPosition(0.5f, 0.5f);

            pSprite_AEC_RedPacketWait.CreateFromAnimatingAEComposition(assetMap_FDL.pAEComp_RedEnvelope_RedPacketWait_AECompData);
            pSprite_AEC_RedPacketWait.SetFadeLevel(0.0f);
            pSprite_AEC_RedPacketWait.SetMidPosition(0.5f, 0.5f);

            pSprite_AEC_RedPacketOut.CreateFromAnimatingAEComposition(assetMap_FDL.pAEComp_RedEnvelope_RedPacketOut_AECompData);
            pSprite_AEC_RedPacketOut.SetFadeLevel(0.0f);
            pSprite_AEC_RedPacketOut.SetMidPosition(0.5f, 0.5f);

            // The label is centred on the red packet font rect's mid point and drawn within that
            // rect's width.
            pSprite_FONT_RedPacket.CreateFromText("$0", assetMap_FDL.pFont_RedPacketFont);
            pSprite_FONT_RedPacket.SetMidPosition(assetMap_FDL.pSlotCoords.GetMidPoint(FuDaoLeSlotEnums.COORDS_RedPacketFontRect));
            pSprite_FONT_RedPacket.SetDrawWithinWidth(assetMap_FDL.pSlotCoords.GetRect(FuDaoLeSlotEnums.COORDS_RedPacketFontRect).w);
            pSprite_FONT_RedPacket.SetFadeLevel(0.0f);
        }

        /// <summary>
        /// Has to run before the tally reaches _STATE_TALLY_INTRO, because that branch formats
        /// lWinAmountToCountup into the label. It starts nothing by itself.
        /// </summary>
        public void InitTallyVariables(long iWinAmountToCountup, long lBPLine)
        {
            lWinAmountToCountup = iWinAmountToCountup;
            lBetPerLine = lBPLine;
        }

        /// <summary>
        /// Resets the label to "$0" and the state to _STATE_INIT. The INIT branch still waits until
        /// the timer reports its actions complete before it moves on.
        /// </summary>
        public void StartTally()
        {
            pSprite_FONT_RedPacket.SetText("$0");
            _iState = _STATE_INIT;
        }
        /// <summary>
        /// Each call reads the time in milliseconds once and runs at most one branch, so the state
        /// advances by at most one step per call. Inside a branch, fBaseActionTime is pushed
        /// forward to schedule later actions relative to that reading.
        /// </summary>
        public void UpdateTallyStates()
        {
            float fBaseActionTime = PhantomUtil.PhantomGetTimeMS();
            
            if (_iState == _STATE_INIT && pSprite_DummyTimer.ActionsComplete())
            {

                _iState = _STATE_TALLY_INTRO;
                // A 25 ms wait before the intro begins.
                pSprite_DummyTimer.QueueDummyAction(fBaseActionTime, 25.0f);
            }
            else if (_iState == _STATE_TALLY_INTRO && pSprite_DummyTimer.ActionsComplete())
            {
                // The intro effects and composition fade in over 250 ms, the particles start 500
                // ms from now, and the intro composition starts at once.
                FadeInIntroGraphics(250.0f);

                StartParticlesOnIntroGraphics(fBaseActionTime + 500);

                pSprite_AEC_RedPacketIntro.QueueStartAnimation(fBaseActionTime);
                // Example: if the current time is T, the label fades in from T+3500 over 250 ms
                // and the timer waits from T+3500 for 500 ms, so this state hands over at about
                // T+4000.
                fBaseActionTime += 3500.0f;
                pSprite_DummyTimer.QueueDummyAction(fBaseActionTime, 500f);
                // The text is set to the full amount in one step. The third formatting argument is
                // true when lBetPerLine is 100 or more.
                pSprite_FONT_RedPacket.SetText(HydraUtil.GetFormattedNumberStringFromPennies(lWinAmountToCountup, true, (lBetPerLine >= 100), false, 1 , true));
                pSprite_FONT_RedPacket.QueueFade(fBaseActionTime, pSprite_FONT_RedPacket.GetFadeLevel(), 1.0f, 250.0f);
                _iState = _STATE_TALLY_COUNTUP;
            }
            else if (_iState == _STATE_TALLY_COUNTUP && pSprite_DummyTimer.ActionsComplete())
            {
                // The intro effects are cut off at once, not faded: their queues are cleared and
                // their fade level is set to zero. The wait composition appears at full level in
                // the same step.
                FadeOutIntroGraphics();

                pSprite_AEC_RedPacketWait.SetFadeLevel(1.0f);
                pSprite_AEC_RedPacketWait.QueueStartAnimation(fBaseActionTime);
                // The wait composition plays for 1500 ms, and then a 10 ms wait runs before the
                // update state sees the timer as done.
                fBaseActionTime += 1500.0f;
                pSprite_DummyTimer.QueueDummyAction(fBaseActionTime, 10f);
                _iState = _STATE_TALLY_COUNTUP_UPDATE;
            } 
            else if (_iState == _STATE_TALLY_COUNTUP_UPDATE)
            {
                // No new wait is queued when this moves on, so _STATE_TALLY_COUNTUP_DONE, which
                // also checks the timer, can run on the next call.
                if (pSprite_DummyTimer.ActionsComplete())
                {
                    _iState = _STATE_TALLY_COUNTUP_DONE;
                }
                else
                {

                }
            }
            else if (_iState == _STATE_TALLY_COUNTUP_DONE && pSprite_DummyTimer.ActionsComplete())
            {
                // The label fades out over 250 ms, and a 250 ms wait starts when that fade ends,
                // about 500 ms in total.
                pSprite_FONT_RedPacket.QueueFade(fBaseActionTime, pSprite_FONT_RedPacket.GetFadeLevel(), 0.0f, 250.0f);
                fBaseActionTime += 250.0f;
                _iState = _STATE_TALLY_OUT;
                pSprite_DummyTimer.QueueDummyAction(fBaseActionTime, 250f);
            }
            else if (_iState == _STATE_TALLY_OUT && pSprite_DummyTimer.ActionsComplete())
            {
                // The wait composition is hidden outright, and the outro effect and the out
                // composition start together at full level.
                pSprite_AEC_RedPacketWait.ClearActionsQueue(); //just to be sure
                pSprite_AEC_RedPacketWait.SetFadeLevel(0.0f);

                pSprite_EFX_Outro.SetFadeLevel(1.0f);
                pSprite_EFX_Outro.QueueStartAnimation(fBaseActionTime);

                pSprite_AEC_RedPacketOut.SetFadeLevel(1.0f);
                pSprite_AEC_RedPacketOut.QueueStartAnimation(fBaseActionTime);
                // The out composition gets 3000 ms plus a 1000 ms wait, about 4000 ms in total,
                // before cleanup.
                fBaseActionTime += 3000f;

                pSprite_DummyTimer.QueueDummyAction(fBaseActionTime, 1000.0f);
                _iState = _STATE_TALLY_END;
            }
            else if (_iState == _STATE_TALLY_END && pSprite_DummyTimer.ActionsComplete())
            {
                //fade effect out
                pSprite_EFX_Outro.ClearActionsQueue();
                pSprite_EFX_Outro.SetFadeLevel(0.0f);
                pSprite_AEC_RedPacketOut.ClearActionsQueue();
                pSprite_AEC_RedPacketOut.SetFadeLevel(0.0f);
                // Rewinding the out composition to tile 0 leaves it at its first frame for the
                // next StartTally.
                pSprite_AEC_RedPacketOut.SetCurrentTile(0);
                // IsFinished returns true as soon as this state is set, without waiting for the 10
                // ms action queued next.
                _iState = _STATE_FINISH;
                pSprite_DummyTimer.QueueDummyAction(fBaseActionTime, 10f);
            }
            else if (_iState == _STATE_FINISH && pSprite_DummyTimer.ActionsComplete())
            {
                //done
            }
        }

        private void FadeInIntroGraphics(float fFadeInTime)
        {
            float fBaseActionTime = PhantomUtil.PhantomGetTimeMS();
            for (int i = 0; i < pSprite_EFX_IntroYellowSparks.Length; i++)
            {
                pSprite_EFX_IntroYellowSparks[i].QueueFade(fBaseActionTime,
                    pSprite_EFX_IntroYellowSparks[i].GetFadeLevel(), 1.0f, fFadeInTime);
            }
            for (int i = 0; i < pSprite_EFX_IntroRedSparks.Length; i++)
            {
                pSprite_EFX_IntroRedSparks[i].QueueFade(fBaseActionTime,
                    pSprite_EFX_IntroRedSparks[i].GetFadeLevel(), 1.0f, fFadeInTime);
            }
            pSprite_EFX_IntroShower.QueueFade(fBaseActionTime,
                pSprite_EFX_IntroShower.GetFadeLevel(), 1.0f, fFadeInTime);
            pSprite_EFX_IntroGreenFireworks.QueueFade(fBaseActionTime,
                pSprite_EFX_IntroGreenFireworks.GetFadeLevel(), 1.0f, fFadeInTime);
            pSprite_AEC_RedPacketIntro.QueueFade(fBaseActionTime, pSprite_AEC_RedPacketIntro.GetFadeLevel(), 1.0f, fFadeInTime);
        }

        private void StartParticlesOnIntroGraphics(float fTime)
        {
            for (int i = 0; i < pSprite_EFX_IntroYellowSparks.Length; i++)
            {
                pSprite_EFX_IntroYellowSparks[i].QueueStartAnimation(fTime);
            }
            for (int i = 0; i < pSprite_EFX_IntroRedSparks.Length; i++)
            {
                pSprite_EFX_IntroRedSparks[i].QueueStartAnimation(fTime);
            }
            pSprite_EFX_IntroShower.QueueStartAnimation(fTime);
            pSprite_EFX_IntroGreenFireworks.QueueStartAnimation(fTime);
        }
        private void FadeOutIntroGraphics()
        {
            for (int i = 0; i < pSprite_EFX_IntroYellowSparks.Length; i++)
            {
                pSprite_EFX_IntroYellowSparks[i].ClearActionsQueue();
                pSprite_EFX_IntroYellowSparks[i].SetFadeLevel(0.0f);
            }
            for (int i = 0; i < pSprite_EFX_IntroRedSparks.Length; i++)
            {
                pSprite_EFX_IntroRedSparks[i].ClearActionsQueue();
                pSprite_EFX_IntroRedSparks[i].SetFadeLevel(0.0f);
            }
            pSprite_EFX_IntroShower.ClearActionsQueue();
            pSprite_EFX_IntroGreenFireworks.ClearActionsQueue();
            pSprite_EFX_IntroShower.SetFadeLevel(0.0f);
            pSprite_EFX_IntroGreenFireworks.SetFadeLevel(0.0f);

            pSprite_AEC_RedPacketIntro.ClearActionsQueue();
            pSprite_AEC_RedPacketIntro.ClearActionsQueue();
            pSprite_AEC_RedPacketIntro.SetFadeLevel(0.0f);
            pSprite_AEC_RedPacketIntro.SetFadeLevel(0.0f);
        }

        /// <summary>
        /// True only in _STATE_FINISH. EndTally moves the state back, after which this returns
        /// false again.
        /// </summary>
        public bool IsFinished()
        {
            if (_iState == _STATE_FINISH)
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// Only resets the state. Sprite fade levels and the label text stay as they are until
        /// StartTally or the next run's states change them.
        /// </summary>
        public void EndTally()
        {
            _iState = _STATE_INIT;
        }
        /// <summary>
        /// The effect sprites are not updated here. They were placed into composition layers in
        /// SetupGraphicsForBonus.
        /// </summary>
        public void UpdateGraphics()
        {
            pSprite_DummyTimer.Update();
            pSprite_AEC_RedPacketIntro.Update();
            pSprite_AEC_RedPacketWait.Update();
            pSprite_AEC_RedPacketOut.Update();
            pSprite_FONT_RedPacket.Update();
        }

        /// <summary>
        /// Drawing in this order puts the label over all three compositions. Hidden compositions
        /// still get Draw calls while at fade level 0.
        /// </summary>
        public void DrawBonusGraphics()
        {
            pSprite_AEC_RedPacketIntro.Draw();
            pSprite_AEC_RedPacketWait.Draw();
            pSprite_AEC_RedPacketOut.Draw();
            pSprite_FONT_RedPacket.Draw();
        }        
    }
}
