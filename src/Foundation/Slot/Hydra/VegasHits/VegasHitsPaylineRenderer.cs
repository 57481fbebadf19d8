/*
 * Draws win highlights for VegasHits paylines on top of the base payline renderer. For each
 * winning symbol of a line, it creates an animated paybox sprite from a clone of one template
 * composition and records the symbol in a second list at the same index. Draw renders each
 * recorded symbol's background, then the base drawing, then each paybox followed by its symbol,
 * and finally a text sprite showing the credits of the latest paying line passed to CreateBoxes.
 * Boxes build up across CreateBoxes calls until Reset releases the sprites and empties both lists.
 */
namespace RENNOTIA.Foundation.Slot.Hydra.VegasHits
{
    using System;

    using UnityEngine;
    using RENNOTIA.Lib;
    using RENNOTIA.Foundation.Desktop.Slot.Hydra.VegasHits;
    using RENNOTIA.Foundation.Slot;
    using RENNOTIA.Foundation.Slot.Hydra;

    using Wager;
    using Unity.IL2CPP.CompilerServices;

    [Il2CppSetOption(Option.NullChecks, false)]
    [Il2CppSetOption(Option.ArrayBoundsChecks, false)]
    [Il2CppSetOption(Option.DivideByZeroChecks, false)]
    public class VegasHitsPaylineRenderer : HydraPaylineRendererHD
    {
        /// <summary>
        /// Hidden at fade level 0 with empty text until CreateBoxes shows a line's credits; Reset
        /// empties the text again.
        /// </summary>
        private PhantomSprite pSprite_CelebrationFont = new PhantomSprite();
        /// <summary>
        /// Template only: it is never drawn itself, and every paybox gets its own clone.
        /// </summary>
        private AnimatingAEComposition aeComp_Paybox;
        /// <summary>
        /// Set through SetBetPerLine and read when CreateBoxes formats the credit text, where the
        /// format depends on whether it is 100 or more.
        /// </summary>
        private long m_iBetPerLine;

        /// <summary>
        /// Parallel lists: paybox i highlights symbol i. CreateBox adds to both and Reset clears
        /// both. Draw walks the symbol list using the paybox list's size, so the two must keep
        /// equal length.
        /// </summary>
        private PhantomArrayList<PhantomSprite> pList_Payboxes = new PhantomArrayList<PhantomSprite>();
        private PhantomArrayList<HydraSymbol> pList_Symbols = new PhantomArrayList<HydraSymbol>();

        /// <summary>
        /// The composition passed in is cloned, so this renderer's template is separate from the
        /// caller's object.
        /// </summary>
        public VegasHitsPaylineRenderer(PhantomTexture paylineDrawable, PhantomTexture payboxDrawable, AnimatingAEComposition aeComp_Paybox, PhantomFont pFont_Celebration)
            : base(paylineDrawable, payboxDrawable)
        {
            this.pSprite_CelebrationFont.CreateFromText(String.Empty, pFont_Celebration);
            this.pSprite_CelebrationFont.SetFadeLevel(0f);
            this.aeComp_Paybox = aeComp_Paybox.Clone();
        }

        /// <summary>
        /// The colour argument is not used. Each box is a fresh clone of the template, centred on
        /// the symbol, with its animation queued to start at the current time.
        /// </summary>
        protected override void CreateBox(HydraSymbol pSymbol, PhantomColor color)
        {
            float fNowMS = PhantomUtil.PhantomGetTimeMS();
            PhantomSprite phantomSprite = new PhantomSprite();
            phantomSprite.CreateFromAnimatingAEComposition(this.aeComp_Paybox.Clone());
            phantomSprite.QueueStartAnimation(fNowMS);
            phantomSprite.SetMidPosition(pSymbol.GetMidPosition());
            this.pList_Payboxes.Add(phantomSprite);
            this.pList_Symbols.Add(pSymbol);
        }

        /// <summary>
        /// Does nothing without a paybox texture. Boxes are made for the first winningSymbolCount
        /// symbols of the line. The local list here holds the line's symbols and hides the field of
        /// the same name.
        /// </summary>
        public override void CreateBoxes(WinningLineInfo payline)
        {
            PhantomArrayList<HydraSymbol> pList_Symbols = payline.GetSymbolsInPayline();
            PhantomColor payboxColor = payline.payboxColor;

            if (this.pTexture_Paybox != null)
            {
                for (int i = 0; i < payline.winningSymbolCount; i++)
                {
                    // The credit text goes on the line's first symbol, and only when the line paid
                    // credits; a later paying line replaces the text.
                    if (i == 0 && payline.creditsWon > 0L)
                    {
                        // Scale is reset to 1 before the text, position and width are set, then
                        // reduced to 0.3, so layout is done at full size each time.
                        this.pSprite_CelebrationFont.SetScale(1f);
                        this.pSprite_CelebrationFont.SetFadeLevel(1f);
                        this.pSprite_CelebrationFont.SetText(HydraUtil.GetFormattedNumberStringFromPennies(payline.creditsWon, true, m_iBetPerLine >= 100L, true, 1, true));
                        this.pSprite_CelebrationFont.SetMidPosition(pList_Symbols.At(i).GetMidPosition());
                        // The text is limited to the width of three symbols.
                        this.pSprite_CelebrationFont.SetDrawWithinWidth(pList_Symbols.At(i).GetSymbolWidth() * 3f);
                        this.pSprite_CelebrationFont.SetScale(0.3f);
                    }
                    CreateBox(pList_Symbols.At(i), payboxColor);
                }
            }
        }
        /// <summary>
        /// Paybox sprites are updated in Draw, so only the celebration text is advanced here.
        /// </summary>
        public override void Update()
        {
            base.Update();
            this.pSprite_CelebrationFont.Update();
        }

        /// <summary>
        /// Backgrounds of all highlighted symbols go under the base drawing. Each paybox and its
        /// symbol go over it, box first so the symbol sits on top. The casts expect every recorded
        /// symbol to be a VegasHitsSymbol.
        /// </summary>
        public override void Draw()
        {
            int i = 0;
            for (i = 0; i < this.pList_Payboxes.Size(); i++)
            {
                ((pList_Symbols.At(i) as VegasHitsSymbol)).RenderBackground(null);
            }


            base.Draw();
            for (i = 0; i < this.pList_Payboxes.Size(); i++)
            {
                this.pList_Payboxes.At(i).Update();
                this.pList_Payboxes.At(i).Draw();
                ((pList_Symbols.At(i) as VegasHitsSymbol)).RenderSymbol(null);
            }
            this.pSprite_CelebrationFont.Draw();
        }

        /// <summary>
        /// Only the celebration text sprite is released here; paybox sprites are released by Reset.
        /// </summary>
        public override void DeInit()
        {
            base.DeInit();
            this.pSprite_CelebrationFont.nullPointers();
        }

        public void SetBetPerLine(long m_iBetPerLine)
        {
            this.m_iBetPerLine = m_iBetPerLine;
        }

        /// <summary>
        /// Paybox sprites are released one by one before both lists are cleared. The text is
        /// emptied, but its fade level and scale are left as they were.
        /// </summary>
        public override void Reset()
        {
            base.Reset();
            int i = 0;
            for (i = 0; i < this.pList_Payboxes.Size(); i++)
            {
                this.pList_Payboxes.At(i).nullPointers();
            }
            this.pList_Payboxes.Clear();
            this.pList_Symbols.Clear();
            this.pSprite_CelebrationFont.SetText(String.Empty);
        }
    }
}
