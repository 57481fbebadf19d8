/*
 * Customizes a reel set's payline multiplier rules and its draw order. The two multiplier methods
 * walk the first winningSymbolCount symbols of a line and combine each symbol's multiplier unless
 * an earlier symbol on the line already covers it. Symbols 16, 17 and 18 count as a single group
 * for that test. Render draws the reels in two passes but holds back reel ANTICIPATION_REEL_NUM,
 * so that reel and its anticipation sprite land above the other reels' first pass and the first
 * callback.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

using Unity.IL2CPP.CompilerServices;

namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.MichaelJacksonKingOfPop {
    [Il2CppSetOption(Option.NullChecks, false)]
    [Il2CppSetOption(Option.ArrayBoundsChecks, false)]
    [Il2CppSetOption(Option.DivideByZeroChecks, false)]
    public class MichaelJacksonKingOfPopReelSet : HydraReelSet {

        private PhantomSprite _sprite_Anticipation;
        private PhantomRect _rect_Anticipation;
        /// <summary>
        /// Symbol indices whose non-cumulative multipliers apply at most once per line, as a group.
        /// </summary>
        private List<int> symbolsThatDoublePay;

        private const int ANTICIPATION_REEL_NUM = 3;

        public MichaelJacksonKingOfPopReelSet(PhantomSprite sprite_Anticipation = null, PhantomRect rect_anticipation = new PhantomRect()) : base(true)
        {
            symbolsThatDoublePay = new List<int>();
            symbolsThatDoublePay.Add(16);
            symbolsThatDoublePay.Add(18);
            symbolsThatDoublePay.Add(17);
            _sprite_Anticipation = sprite_Anticipation;
            _rect_Anticipation = rect_anticipation;
        }

        /// <summary>
        /// Cumulative multipliers that are multiplicative always multiply. Other cumulative ones
        /// multiply while the total is still 1 and add after that, so additive 2 then 3 give 2 and
        /// then 5. A non-cumulative multiplier applies only if no earlier symbol has the same
        /// index, no earlier symbol reports the current index as tall, and, for 16, 17 or 18, no
        /// symbol of that group came before.
        /// </summary>
        public override int GetMultiplierForPayline(PhantomArrayList<HydraSymbol> paylineSymbols, int winningSymbolCount)
        {
            int paylineMult = 1;
            int i = 0;
            int j = 0;

            List<int> previouslyFoundSymbols = new List<int>();

            for (i = 0; i < winningSymbolCount; i++)
            {
                int symbolIndex = paylineSymbols.At(i).GetIndex();

                if (paylineSymbols[i].PaylineMultiplierIsCumulative())
                {
                    if (paylineSymbols.At(i).MultiplierIsMultiplicative()) { paylineMult *= paylineSymbols.At(i).GetPaylineMultiplier(); }
                    else if (paylineMult == 1)                           { paylineMult *= paylineSymbols.At(i).GetPaylineMultiplier(); }
                    else                                              { paylineMult += paylineSymbols.At(i).GetPaylineMultiplier(); }
                }
                else
                {
                    bool runMultiplier = true;
                    // This loop does not run for the first symbol, so its non-cumulative
                    // multiplier always applies and the group test only affects later symbols. For
                    // example, 16 then 17 at ×2 each gives 2, not 4.
                    for (j = i-1; j >=0; j--)
                    {
                        int symbolIndexToCheck = paylineSymbols.At(j).GetIndex();

                        if (symbolIndexToCheck == symbolIndex || paylineSymbols[j].SymbolIsTallSymbol(paylineSymbols[i].GetIndex()) || (symbolsThatDoublePay.Contains(symbolIndex) && HaveWeAlreadyEncounteredSymbolThatDoublesPay(previouslyFoundSymbols)))
                        {
                            runMultiplier = false;
                            break;
                        }
                    }
                    if (runMultiplier) { paylineMult *= paylineSymbols[i].GetPaylineMultiplier(); }
                }
                // Recorded after the check, so a symbol never blocks itself.
                if (!previouslyFoundSymbols.Contains(symbolIndex))
                    previouslyFoundSymbols.Add(symbolIndex);
            }

            return paylineMult;
        }

        /// <summary>
        /// Follows the same rules as GetMultiplierForPayline with the wild-only values and flags,
        /// but has no tall-symbol test.
        /// </summary>
        public override int GetWildOnlyMultiplier(PhantomArrayList<HydraSymbol> paylineSymbols, int winningSymbolCount)
        {
            int paylineMult = 1;
            int i = 0;
            int j = 0;

            List<int> previouslyFoundSymbols = new List<int>();

            for (i = 0; i < winningSymbolCount; i++)
            {
                int symbolIndex = paylineSymbols.At(i).GetIndex();

                if (paylineSymbols[i].WildMultiplierIsCumulative())
                {
                    if (paylineSymbols.At(i).MultiplierIsMultiplicative()) { paylineMult *= paylineSymbols.At(i).GetWildOnlyMultiplier(); }
                    else if (paylineMult == 1)                           { paylineMult *= paylineSymbols.At(i).GetWildOnlyMultiplier(); }
                    else                                              { paylineMult += paylineSymbols.At(i).GetWildOnlyMultiplier(); }
                }
                else
                {
                    bool runMultiplier = true;
                    for (j = i - 1; j >= 0; j--)
                    {
                        int symbolIndexToCheck = paylineSymbols.At(j).GetIndex();

                        if (symbolIndexToCheck == symbolIndex || (symbolsThatDoublePay.Contains(symbolIndex) && HaveWeAlreadyEncounteredSymbolThatDoublesPay(previouslyFoundSymbols)))
                        {
                            runMultiplier = false;
                            break;
                        }
                    }
                    if (runMultiplier) { paylineMult *= paylineSymbols[i].GetWildOnlyMultiplier(); }
                }
                if (!previouslyFoundSymbols.Contains(symbolIndex))
                    previouslyFoundSymbols.Add(symbolIndex);
            }

            return paylineMult;
        }

        /// <summary>
        /// True when 16, 18 or 17 has already been recorded; these are the same indices as
        /// symbolsThatDoublePay.
        /// </summary>
        private bool HaveWeAlreadyEncounteredSymbolThatDoublesPay(List<int> previouslyEncounteredSymbols)
        {
            return previouslyEncounteredSymbols.Contains(16) || previouslyEncounteredSymbols.Contains(18) || previouslyEncounteredSymbols.Contains(17);
        }

        public override void Render() {
            // Nothing is drawn while bIsVisible is false.
            if (bIsVisible) {

                RenderAttachedSprite(pSprite_Underlay);

                // First pass: RenderSymbols(false) on every reel except the anticipation reel.
                for (int j = 0; j < pListReels.Size(); j++) {
                    if (j != ANTICIPATION_REEL_NUM) {
                        pListReels[j].RenderSymbols(false);
                    }
                }

                if (renderAfterFirstSymbolsLayer != null) {
                    renderAfterFirstSymbolsLayer();
                }

                for (int j = 0; j < pListReels.Size(); j++) {

                    // The anticipation reel draws its sprite clipped to _rect_Anticipation, then
                    // both of its passes. It therefore covers the other reels' first pass and the
                    // first callback.
                    if (j == ANTICIPATION_REEL_NUM) {
                        if (_sprite_Anticipation != null) {
                            DrawUtils.SetClipRect(_rect_Anticipation);
                            _sprite_Anticipation.Draw();
                            DrawUtils.UnSetClipRect();
                        }

                        pListReels[j].RenderSymbols(false);
                        pListReels[j].RenderSymbols(true);
                    } else {
                        pListReels[j].RenderSymbols(true);
                    }
                }

                if (renderAfterSecondSymbolsLayer != null) {
                    renderAfterSecondSymbolsLayer();
                }

                RenderAttachedSprite(pSprite_Overlay);
                // Drawn last, above the overlay sprite.
                MJRenderDashboardInformationText();
            }
        }

        /// <summary>
        /// Centers both text sprites on the first reel-set coordinate block. The stroke text is
        /// drawn first so the center text lies on top of it.
        /// </summary>
        private void MJRenderDashboardInformationText()
        {
            if (messageStrokeTextSprite != null)
            {
				messageStrokeTextSprite.SetMidPosition (pList_HydraReelSetCoords [0].Center ());
				messageStrokeTextSprite.Update ();
				messageStrokeTextSprite.Draw ();
			}
			
			if (messageCenterTextSprite != null) {
				messageCenterTextSprite.SetMidPosition (pList_HydraReelSetCoords [0].Center ());
				messageCenterTextSprite.Update ();
				messageCenterTextSprite.Draw ();
			}
        }
    }
}
