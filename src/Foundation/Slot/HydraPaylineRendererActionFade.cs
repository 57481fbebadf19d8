namespace RENNOTIA.Foundation.Slot
{
    /// <summary>
    /// Fades a payline renderer: at fire time it queues a fade from the start level to the end
    /// level, over the fade duration, on the renderer's controller sprite (the sprite whose fade
    /// level the paylines and payboxes draw with). The action itself lasts fDuration; the queued
    /// fade runs on even when the action ends earlier, as with HydraSymbolActionFadeSymbol.
    /// </summary>
    public class HydraPaylineRendererActionFade : HydraAction
    {
        float fStartFade;
        float fEndFade;
        float fFadeDuration;

        public HydraPaylineRendererActionFade(float fStartTime, float fDuration, float fStartFade, float fEndFade, float fFadeDuration = 0.0f)
            : base(fStartTime, fDuration)
        {
            this.fStartFade = fStartFade;
            this.fEndFade = fEndFade;
            this.fFadeDuration = fFadeDuration;
        }

        /// <summary>
        /// The fade is queued from the action's start time, so an action updated late still ends
        /// its fade when it would have ended on time.
        /// </summary>
        protected override void Fire(object pParent)
        {
            HydraPaylineRenderer pRenderer = pParent as HydraPaylineRenderer;
            if (pRenderer != null)
            {
                pRenderer.pSprite_Controller.QueueFade(fStartTime, fStartFade, fEndFade, fFadeDuration);
            }
        }

        protected override void UpdateActive(object pParent)
        {
        }

        protected override void Finish(object pParent)
        {
        }
    }
}
