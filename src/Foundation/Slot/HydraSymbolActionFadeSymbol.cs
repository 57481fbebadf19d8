namespace RENNOTIA.Foundation.Slot
{
    /// <summary>
    /// Fades a symbol: at fire time it queues a fade from the start level to the end level, over
    /// the fade duration, on the symbol's controller sprite (the sprite whose fade level the symbol
    /// draws with). The action itself lasts fDuration; the queued fade runs on even when the
    /// action ends earlier, so a 0 duration with a 250 ms fade still fades over 250 ms.
    /// </summary>
    public class HydraSymbolActionFadeSymbol : HydraSymbolAction
    {
        float fStartFade;
        float fEndFade;
        float fFadeDuration;

        public HydraSymbolActionFadeSymbol(float fStartTime, float fDuration, float fStartFade, float fEndFade, float fFadeDuration = 0.0f)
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
        protected override void FireAction(HydraSymbol pParent)
        {
            pParent.pSprite_Controller.QueueFade(fStartTime, fStartFade, fEndFade, fFadeDuration);
        }

        protected override void UpdateAction(HydraSymbol pParent)
        {
        }

        protected override void EndAction(HydraSymbol pParent)
        {
        }
    }
}
