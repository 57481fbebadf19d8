namespace RENNOTIA.Foundation.Slot
{
    /// <summary>
    /// The payline renderer of the mechanical-reel games: instead of drawn lines, one overlay
    /// sprite per payline is flashed over the reels (clipped to the reel window), the given number
    /// of times per line, fading in and out; wins with few lines flash together.
    /// </summary>
    public class HydraPaylineRendererMechanical : HydraPaylineRenderer
    {
        protected readonly PhantomSprite[] pSprites_PaylineOverlays;
        protected readonly PhantomRect pRect_Clip;

        public HydraPaylineRendererMechanical(PhantomSprite[] pSprites, PhantomTexture paylineDrawable, PhantomTexture payboxDrawable, PhantomSprite controlSprite, PhantomRect clipRect)
            : base(paylineDrawable, payboxDrawable)
        {
            pSprites_PaylineOverlays = pSprites;
            pRect_Clip = clipRect;
            FadeDuration = 250f;
            TimesToHighlightLine = 1;
            ScaleOfPaylineOverlay = 1f;
            UseAdditive = true;
        }

        /// <summary>
        /// How long (ms) an overlay takes to fade in or out.
        /// </summary>
        public float FadeDuration { get; set; }

        /// <summary>
        /// Up to this many winning lines flash at the same time instead of one after another.
        /// </summary>
        public int FlashTogetherThreshold { get; set; }

        /// <summary>
        /// How long (ms) each line is shown before the next.
        /// </summary>
        public float PaylineCycleInterval { get; set; }

        public float ScaleOfPaylineOverlay { get; set; }

        public int TimesToHighlightLine { get; set; }

        public bool UseAdditive { get; set; }
    }
}
