/*
 * Extends the payline renderer with one text sprite that shows a winning line's dollar amount on
 * the reels. When boxes are built for a payline, the sprite takes the line text from the first '$'
 * onward and centres on the line's first symbol. It is updated and drawn after the base renderer,
 * and its text is emptied on Reset.
 */
using HydraDLL;
using System;
using Unity.IL2CPP.CompilerServices;

namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.LuckyTreeHD
{
    [Il2CppSetOption (Option.NullChecks, false)]
    [Il2CppSetOption (Option.ArrayBoundsChecks, false)]
    [Il2CppSetOption (Option.DivideByZeroChecks, false)]
    public class LuckyTreeHDPaylineRenderer : HydraPaylineRendererHD
    {
        public LuckyTreeHDPaylineRenderer (PhantomTexture paylineDrawable, PhantomTexture payboxDrawable) : base (paylineDrawable, payboxDrawable)
        {
            this.pSprite_OnReelsWinAmount = new PhantomSprite ();
        }

        /// <summary>
        /// Creates the sprite with empty text in the given font, scales it to 0.8 and fits it
        /// within the rect's width.
        /// </summary>
        public void AddOnReelWinAmountFont (PhantomFont pFont, PhantomRect pRect_DrawWithin)
        {
            this.pSprite_OnReelsWinAmount.CreateFromText (string.Empty, pFont);
            this.pSprite_OnReelsWinAmount.SetScale (0.8f);
            this.pSprite_OnReelsWinAmount.SetDrawWithinWidth (pRect_DrawWithin.w);
        }

        public override void CreateBoxes (WinningLineInfo payline)
        {
            base.CreateBoxes (payline);
            PhantomArrayList<HydraSymbol> symbolsInPayline = payline.GetSymbolsInPayline ();
            // The amount sits at the first symbol's mid position, so the payline must hold at
            // least one symbol.
            PhantomPoint midPosition = symbolsInPayline.At (0).GetMidPosition ();
            this.pSprite_OnReelsWinAmount.SetText (ExtractWinAmountFromString (payline));
            this.pSprite_OnReelsWinAmount.SetMidPosition (midPosition);
        }

        private string ExtractWinAmountFromString (WinningLineInfo payline)
        {
            string lineText = payline.text;
            if (lineText.Contains ("$"))
            {
                return lineText.Substring (lineText.IndexOf ("$"));
            }
            return string.Empty;
        }

        public override void Update ()
        {
            base.Update ();
            this.pSprite_OnReelsWinAmount.Update ();
        }

        public override void Draw ()
        {
            base.Draw ();
            this.pSprite_OnReelsWinAmount.Draw ();
        }

        public override void Reset ()
        {
            base.Reset ();
            this.pSprite_OnReelsWinAmount.SetText (string.Empty);
        }

        protected PhantomSprite pSprite_OnReelsWinAmount;
    }
}
