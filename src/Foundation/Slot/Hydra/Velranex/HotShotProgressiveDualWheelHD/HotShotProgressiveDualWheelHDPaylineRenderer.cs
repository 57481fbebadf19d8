/*
 * Draws this game's paylines, putting a looping paybox on each symbol and a fading win-amount
 * label on the first symbol of the line. SetPayboxAssets must run first, because CreatePayline,
 * Draw and Reset all use the sprites it creates. For each payline, CreatePayline sets
 * bUseFirePayBox before calling the base, so any CreateBox call made while the line is built picks
 * the fire or the yellow composition for that line. Draw restarts boxes whose actions have
 * finished, then draws the glow and the label. Reset empties the label and cancels any queued
 * fades.
 */
namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.HotShotProgressiveDualWheelHD
{
    using System;
    using System.Runtime.CompilerServices;
    using UnityEngine;
    using Unity.IL2CPP.CompilerServices;

    /// <summary>
    /// Paybox choice is shared state: CreatePayline writes bUseFirePayBox and CreateBox reads it.
    /// </summary>
    [Il2CppSetOption(Option.NullChecks, false), Il2CppSetOption(Option.ArrayBoundsChecks, false), Il2CppSetOption(Option.DivideByZeroChecks, false)]
    public class HotShotProgressiveDualWheelHDPaylineRenderer : HydraPaylineRendererHD
    {
        /// <summary>
        /// The default paybox composition, used whenever bUseFirePayBox is false.
        /// </summary>
        private AnimatingAEComposition aeComp_PayboxYellow;
        /// <summary>
        /// Used in place of the yellow composition when the win is above the threshold, and tinted
        /// red in CreateBox.
        /// </summary>
        private AnimatingAEComposition aeComp_PayboxFire;

        private PhantomSprite pSprite_WinAmount;
        private PhantomSprite pSprite_WinAmountGlow;

        /// <summary>
        /// Recomputed on every CreatePayline call, so it only reflects the payline currently being
        /// built.
        /// </summary>
        private bool bUseFirePayBox = false;
        /// <summary>
        /// With the default of 0, every win above zero gets the fire box until
        /// WinThresholdForFireBox is assigned.
        /// </summary>
        private long lWinThresholdForFireBox = 0L;

        public HotShotProgressiveDualWheelHDPaylineRenderer(PhantomTexture paylineDrawable, PhantomTexture payboxDrawable) : base(paylineDrawable, payboxDrawable)
        {
        }

        /// <summary>
        /// Write-only. The value is read only by the comparison in CreatePayline.
        /// </summary>
        public long WinThresholdForFireBox
        {
            set
            {
                this.lWinThresholdForFireBox = value;
            }
        }

        /// <summary>
        /// The label starts with empty text at a default point and is limited to textDrawWidth. The
        /// glow starts fully faded, so nothing shows until CreatePayline places and reveals both.
        /// </summary>
        public void SetPayboxAssets(PhantomFont fontCreditsWon, AnimatingAEComposition aePayboxYellow, AnimatingAEComposition aePayboxFire, PhantomTexture fontGlow, float textDrawWidth)
        {
            this.aeComp_PayboxYellow = aePayboxYellow;
            this.aeComp_PayboxFire = aePayboxFire;

            this.pSprite_WinAmount = PhantomSpriteFactory.CreateFontSprite(fontCreditsWon, new PhantomPoint(), 1.0f, string.Empty, 1f);
            this.pSprite_WinAmount.SetDrawWithinWidth(textDrawWidth);

            this.pSprite_WinAmountGlow = PhantomSpriteFactory.CreateTextureSprite(fontGlow, new PhantomPoint(), 1.0f);
            this.pSprite_WinAmountGlow.SetFadeLevel(0f);
        }

        public override void CreatePayline(WinningLineInfo payline)
        {
            // The comparison is strict. With a threshold of 500, a win of 500 gets the yellow box
            // and a win of 501 gets the fire box.
            this.bUseFirePayBox = payline.creditsWon > this.lWinThresholdForFireBox;
            base.CreatePayline(payline);

            //	Create Paybox Text
            if (!this.IsGIGSymbol(payline.GetWinningSymbol()))
            {
                // The five GIG scatter symbols get boxes but no label. For other wins the amount
                // is cut out of the payline text, and it may come back empty.
                this.pSprite_WinAmount.SetText(this.ExtractWinAmountFromString(payline.text));
                // Centres the label on the first symbol of the payline, so the payline must hold
                // at least one symbol.
                this.pSprite_WinAmount.SetMidPosition(payline.GetSymbolsInPayline().At(0).GetMidPosition());
                this.pSprite_WinAmount.SetFadeLevel(1.0f);

                // This runs after SetText so the width matches the new text. A 200-wide label gets
                // a 240-wide glow, and the glow keeps its texture height.
                this.pSprite_WinAmountGlow.SetDesiredDimensions(this.pSprite_WinAmount.GetCurrentTextWidth() * 1.2f, this.pSprite_WinAmountGlow.GetPhantomTexture().GetHeight());
                this.pSprite_WinAmountGlow.SetFadeLevel(1.0f);
                this.pSprite_WinAmountGlow.SetMidPosition(payline.GetSymbolsInPayline().At(0).GetMidPosition());

                // Times here are in milliseconds from PhantomGetTimeMS.
                float fStartTime = PhantomUtil.PhantomGetTimeMS();

                // start fade after 2 seconds
                fStartTime += 2000f;
                // Both sprites get the same start time and fade from 1 to 0, so the label and the
                // glow disappear together.
                this.pSprite_WinAmount.QueueFade(fStartTime, 1f, 0f, 0f);
                this.pSprite_WinAmountGlow.QueueFade(fStartTime, 1f, 0f, 0f);
            }
        }

        /// <summary>
        /// True only for the five scatter ids 8 to 12 in HotShotProgressiveDualWheelHDSlotEnums.
        /// </summary>
        bool IsGIGSymbol(int symbolID)
        {
            return symbolID == HotShotProgressiveDualWheelHDSlotEnums.SYMBOL_SCATTER_BLAZING_SEVENS ||
            symbolID == HotShotProgressiveDualWheelHDSlotEnums.SYMBOL_SCATTER_DIAMOND_LINE ||
            symbolID == HotShotProgressiveDualWheelHDSlotEnums.SYMBOL_SCATTER_DOUBLE_JP_TRIPLE_BLAZING_SEVENS ||
            symbolID == HotShotProgressiveDualWheelHDSlotEnums.SYMBOL_SCATTER_TRIPLE_JP_TRIPLE_BLAZING_SEVENS ||
            symbolID == HotShotProgressiveDualWheelHDSlotEnums.SYMBOL_SCATTER_BLAZING_SEVENS_SEVEN_TIMES_PAY;
        }

        /// <summary>
        /// Extracting Win Amount from the payline Text
        /// I don't want to make it too dependant on Hydra Blob data however, 
        /// it's difficult to generically pass Win Amount via the Payline Info
        /// </summary>
        string ExtractWinAmountFromString(string winAmount)
        {
            char[] markers = { ':' };
            string amountString = string.Empty;

            // Empty input skips the split and returns the empty default.
            if (winAmount != string.Empty)
            {
                string[] parts = winAmount.Split(markers);
                // Any count of parts other than two falls through to the empty default.
                if (parts.Length == 2)
                {
                    amountString = parts[1].Trim();
                }
            }

            return amountString;
        }

        /// <summary>
        /// The color argument has no effect here. Fire boxes get a fixed red tint instead, and each
        /// box starts animating at once and joins pSpriteList_Payboxes for Draw to loop.
        /// </summary>
        protected override void CreateBox(HydraSymbol pSymbol, PhantomColor color)
        {
            PhantomSprite pSprite_Paybox;

            if (this.bUseFirePayBox == true)
            {
                pSprite_Paybox = PhantomSpriteFactory.CreateAnimatingAECompSprite(this.aeComp_PayboxFire, pSymbol.GetMidPosition(), 1f);
            }
            else
            {
                pSprite_Paybox = PhantomSpriteFactory.CreateAnimatingAECompSprite(this.aeComp_PayboxYellow, pSymbol.GetMidPosition(), 1f);
            }

            // Pure red (1, 0, 0, 1) is applied after creation, so only fire boxes are tinted.
            if (this.bUseFirePayBox == true)
            {
                pSprite_Paybox.SetColor(new PhantomColor(1f, 0f, 0f, 1f));
            }

            pSprite_Paybox.StartAnimation();

            this.pSpriteList_Payboxes.Add(pSprite_Paybox);
        }

        public override void Draw()
        {
            base.Draw();

            // The time is read once, so every box restarted in this frame shares the same start
            // time.
            float fCurrentTimeMS = PhantomUtil.PhantomGetTimeMS();

            // look through all the payboxes and animate them if they need it
            int iNumSprites = this.pSpriteList_Payboxes.Size();
            for (int i = 0; i < iNumSprites; i++)
            {
                // A box whose actions are all complete gets a new start queued at the current
                // time, which makes each paybox animation repeat for as long as the payline is
                // shown.
                if (this.pSpriteList_Payboxes[i].ActionsComplete())
                {
                    this.pSpriteList_Payboxes[i].QueueStartAnimation(fCurrentTimeMS);
                }
            }

            // Update text
            this.pSprite_WinAmountGlow.Update();
            // The glow is drawn before the label so the label renders on top of it.
            this.pSprite_WinAmountGlow.Draw();

            //	Update text
            this.pSprite_WinAmount.Update();
            this.pSprite_WinAmount.Draw();
        }

        public override void Reset()
        {
            base.Reset();

            // Clearing the queue stops a fade left over from the last payline from acting on the
            // next one.
            this.pSprite_WinAmount.ClearActionsQueue();
            this.pSprite_WinAmount.SetText(string.Empty);

            this.pSprite_WinAmountGlow.ClearActionsQueue();
            // The label's fade level is left alone. CreatePayline sets it back to 1 before the
            // label is shown again.
            this.pSprite_WinAmountGlow.SetFadeLevel(0f);
        }
    }
}
