/*
 * Holds the Mermaid's Dream slot game's fixed indices for reel sets, base and free-spin symbols
 * and layout rectangles, a money formatter, and a winstack panel that shows one winning line at a
 * time. SetPaylineToDisplay clears the previous line's graphics, then picks a grid layout and text
 * frame by payline index and win type, builds one symbol sprite per reel, and fills the pays area
 * through GetStringForPay. That text comes from MermaidsDreamUtil.GetMoneyStringFromPennies, which
 * abbreviates large amounts to k or M and otherwise defers to HydraUtil. For small amounts its
 * format depends on the bet per line that SetBetPerLine stores, so that value must be set before a
 * line is shown.
 */
using UnityEngine;
using RENNOTIA.Foundation.Hydra;
using RENNOTIA.Foundation.Entities;
using RENNOTIA.Foundation.Hydra.Session.SlotServerGameLogic.Messages;
using RENNOTIA.Foundation.ServerConnectivity;

namespace RENNOTIA.Foundation.Slot.Hydra.BladeHD.MermaidsDream
{
    /// <summary>
    /// Symbol ids form one range: base symbols are 0 to 20 (SYMBOL_BASE_COUNT 21), and free-spin
    /// symbols continue from 21 to 43. SYMBOL_FREE_COUNT (44) is therefore the total of both sets,
    /// not the 23 free symbols alone. Inserting a symbol means renumbering every later id.
    /// </summary>
    public class MermaidsDreamSlotGameEnums
    {
        /// <summary>
        /// Reel set ids; REELSET_COUNT is one past the last id.
        /// </summary>
        public const int REELSET_MAIN = 0;
        public const int REELSET_FREE = 1;
        public const int REELSET_COUNT = 2;

        public const int SYMBOL_BASE_SHIPA = 0;
        public const int SYMBOL_BASE_SHIPB = 1;
        public const int SYMBOL_BASE_MERMAIDA = 2;
        public const int SYMBOL_BASE_MERMAIDB = 3;
        public const int SYMBOL_BASE_MERMAIDC = 4;
        public const int SYMBOL_BASE_MERMAIDD = 5;
        public const int SYMBOL_BASE_MERMAIDE = 6;
        public const int SYMBOL_BASE_MERMAIDF = 7;
        public const int SYMBOL_BASE_MERMAIDG = 8;
        public const int SYMBOL_BASE_MERMAIDH = 9;
        public const int SYMBOL_BASE_PARROT = 10;
        public const int SYMBOL_BASE_CLOWNFISH = 11;
        public const int SYMBOL_BASE_WATERLILIES = 12;
        public const int SYMBOL_BASE_CONCH = 13;
        public const int SYMBOL_BASE_A = 14;
        public const int SYMBOL_BASE_K = 15;
        public const int SYMBOL_BASE_Q = 16;
        public const int SYMBOL_BASE_J = 17;
        public const int SYMBOL_BASE_10 = 18;
        public const int SYMBOL_BASE_WATERFALLA = 19;
        public const int SYMBOL_BASE_WATERFALLB = 20;
        public const int SYMBOL_BASE_COUNT = 21;

        public const int SYMBOL_FREE_SHIPA = 21;
        public const int SYMBOL_FREE_SHIPB = 22;
        public const int SYMBOL_FREE_MERMAIDA = 23;
        public const int SYMBOL_FREE_MERMAIDB = 24;
        public const int SYMBOL_FREE_MERMAIDC = 25;
        public const int SYMBOL_FREE_MERMAIDD = 26;
        public const int SYMBOL_FREE_MERMAIDE = 27;
        public const int SYMBOL_FREE_MERMAIDF = 28;
        public const int SYMBOL_FREE_MERMAIDG = 29;
        public const int SYMBOL_FREE_MERMAIDH = 30;

        public const int SYMBOL_FREE_PARROTA = 31;
        public const int SYMBOL_FREE_PARROTB = 32;
        public const int SYMBOL_FREE_CLOWNFISHA = 33;
        public const int SYMBOL_FREE_CLOWNFISHB = 34;

        public const int SYMBOL_FREE_WATERLILIES = 35;
        public const int SYMBOL_FREE_CONCH = 36;
        public const int SYMBOL_FREE_A = 37;
        public const int SYMBOL_FREE_K = 38;
        public const int SYMBOL_FREE_Q = 39;
        public const int SYMBOL_FREE_J = 40;
        public const int SYMBOL_FREE_10 = 41;
        public const int SYMBOL_FREE_WATERFALLA = 42;
        public const int SYMBOL_FREE_WATERFALLB = 43;
        public const int SYMBOL_FREE_COUNT = 44;
		
        /// <summary>
        /// Each COORDS id is the previous one plus one, so inserting an entry shifts every later id
        /// and COORDS_COUNT. COORDS_ClipGuide ends at 65, which makes COORDS_COUNT 66, the number
        /// of entries.
        /// </summary>
        public const int COORDS_Background = 0;
        public const int COORDS_ReelFrame = COORDS_Background + 1;
        public const int COORDS_Reel1 = COORDS_ReelFrame + 1;
        public const int COORDS_Reel2 = COORDS_Reel1 + 1;
        public const int COORDS_Reel3 = COORDS_Reel2 + 1;
        public const int COORDS_Reel4 = COORDS_Reel3 + 1;
        public const int COORDS_Reel5 = COORDS_Reel4 + 1;
        public const int COORDS_Symbol_272x180 = COORDS_Reel5 + 1;
        public const int COORDS_FSAwardedTally_TransCorners = COORDS_Symbol_272x180 + 1;
        public const int COORDS_FSAwardedFont_ = COORDS_FSAwardedTally_TransCorners + 1;
        public const int COORDS_FSBackground = COORDS_FSAwardedFont_ + 1;
        public const int COORDS_FSReelFrame = COORDS_FSBackground + 1;
        public const int COORDS_FSReel1 = COORDS_FSReelFrame + 1;
        public const int COORDS_FSReel2 = COORDS_FSReel1 + 1;
        public const int COORDS_FSReel3 = COORDS_FSReel2 + 1;
        public const int COORDS_FSReel4 = COORDS_FSReel3 + 1;
        public const int COORDS_FSReel5 = COORDS_FSReel4 + 1;
        public const int COORDS_Symbol_272x90 = COORDS_FSReel5 + 1;
        public const int COORDS_RetriggerAwarded = COORDS_Symbol_272x90 + 1;
        public const int COORDS_AdditionalFS_FontRect = COORDS_RetriggerAwarded + 1;
        public const int COORDS_FSMermaidsDreamlogo = COORDS_AdditionalFS_FontRect + 1;
        public const int COORDS_WinstackPanel = COORDS_FSMermaidsDreamlogo + 1;
        public const int COORDS_WinstackReelFrame = COORDS_WinstackPanel + 1;
        public const int COORDS_WinStackReel1 = COORDS_WinstackReelFrame + 1;
        public const int COORDS_WinStackReel2 = COORDS_WinStackReel1 + 1;
        public const int COORDS_WinStackReel3 = COORDS_WinStackReel2 + 1;
        public const int COORDS_WinStackReel4 = COORDS_WinStackReel3 + 1;
        public const int COORDS_WinStackReel5 = COORDS_WinStackReel4 + 1;
        public const int COORDS_WinStackBonus1 = COORDS_WinStackReel5 + 1;
        public const int COORDS_WinStackBonus2 = COORDS_WinStackBonus1 + 1;
        public const int COORDS_WinStackBonus3 = COORDS_WinStackBonus2 + 1;
        public const int COORDS_WinStackBonus4 = COORDS_WinStackBonus3 + 1;
        public const int COORDS_WinStackBonus5 = COORDS_WinStackBonus4 + 1;
        /// <summary>
        /// The mini-symbol rectangles run from _19 down to _00 as the ids ascend.
        /// </summary>
        public const int COORDS_WinstackMiniSymbol_19 = COORDS_WinStackBonus5 + 1;
        public const int COORDS_WinstackMiniSymbol_18 = COORDS_WinstackMiniSymbol_19 + 1;
        public const int COORDS_WinstackMiniSymbol_17 = COORDS_WinstackMiniSymbol_18 + 1;
        public const int COORDS_WinstackMiniSymbol_16 = COORDS_WinstackMiniSymbol_17 + 1;
        public const int COORDS_WinstackMiniSymbol_15 = COORDS_WinstackMiniSymbol_16 + 1;
        public const int COORDS_WinstackMiniSymbol_14 = COORDS_WinstackMiniSymbol_15 + 1;
        public const int COORDS_WinstackMiniSymbol_13 = COORDS_WinstackMiniSymbol_14 + 1;
        public const int COORDS_WinstackMiniSymbol_12 = COORDS_WinstackMiniSymbol_13 + 1;
        public const int COORDS_WinstackMiniSymbol_11 = COORDS_WinstackMiniSymbol_12 + 1;
        public const int COORDS_WinstackMiniSymbol_10 = COORDS_WinstackMiniSymbol_11 + 1;
        public const int COORDS_WinstackMiniSymbol_09 = COORDS_WinstackMiniSymbol_10 + 1;
        public const int COORDS_WinstackMiniSymbol_08 = COORDS_WinstackMiniSymbol_09 + 1;
        public const int COORDS_WinstackMiniSymbol_07 = COORDS_WinstackMiniSymbol_08 + 1;
        public const int COORDS_WinstackMiniSymbol_06 = COORDS_WinstackMiniSymbol_07 + 1;
        public const int COORDS_WinstackMiniSymbol_05 = COORDS_WinstackMiniSymbol_06 + 1;
        public const int COORDS_WinstackMiniSymbol_04 = COORDS_WinstackMiniSymbol_05 + 1;
        public const int COORDS_WinstackMiniSymbol_03 = COORDS_WinstackMiniSymbol_04 + 1;
        public const int COORDS_WinstackMiniSymbol_02 = COORDS_WinstackMiniSymbol_03 + 1;
        public const int COORDS_WinstackMiniSymbol_01 = COORDS_WinstackMiniSymbol_02 + 1;
        public const int COORDS_WinstackMiniSymbol_00 = COORDS_WinstackMiniSymbol_01 + 1;
        public const int COORDS_LinesFont_FontRect = COORDS_WinstackMiniSymbol_00 + 1;
        public const int COORDS_WinstackPays = COORDS_LinesFont_FontRect + 1;
        public const int COORDS_MinireelText_ = COORDS_WinstackPays + 1;
        public const int COORDS_LinesFont_FiftyPercent_FontRect = COORDS_MinireelText_ + 1;
        public const int COORDS_WinstackGoodluck = COORDS_LinesFont_FiftyPercent_FontRect + 1;
        public const int COORDS_MermaidsDreamlogo = COORDS_WinstackGoodluck + 1;
        public const int COORDS_WinstackCenterText_ = COORDS_MermaidsDreamlogo + 1;
        public const int COORDS_WSFSTotal_FontRect = COORDS_WinstackCenterText_ + 1;
        public const int COORDS_BonusAwardedText = COORDS_WSFSTotal_FontRect + 1;
        public const int COORDS_TouchAnyButtonToStart = COORDS_BonusAwardedText + 1;
        public const int COORDS_FSAwardedText = COORDS_TouchAnyButtonToStart + 1;
        public const int COORDS_HelpPages = COORDS_FSAwardedText + 1;
        public const int COORDS_ClipGuide = COORDS_HelpPages + 1;
        public const int COORDS_COUNT = COORDS_ClipGuide + 1;

    }

    public static class MermaidsDreamUtil
    {
        /// <summary>
        /// Turns an amount in cents into display text. Whole dollars are first rounded with the "#"
        /// format. With bAbbreviate set, seven or more digits take the millions branch and five or
        /// six take the thousands branch. Shorter amounts, or any amount when bAbbreviate is false,
        /// go to HydraUtil.GetFormattedFromCents. significantDigitsAfterDecimal caps the digits
        /// kept after the point, and showDecimal keeps them even when they are zero.
        /// </summary>
        public static string GetMoneyStringFromPennies(long number, bool bAbbreviate, bool showDecimal, int significantDigitsAfterDecimal, long m_iBetPerLine)
        {
            double dollars = (double)number;

            string str = string.Empty;
            // Example: 1234567 cents is 12345.67 dollars, which "#" rounds to "12346" (five
            // characters), so the thousands branch runs. A zero amount formats as an empty string
            // under "#" and reaches the last branch.
            str = (dollars / 100.0f).ToString("#");
            int trailingDotPosition = 0;
            int indexOfDot = 0;
            if (str.Length >= 7 && bAbbreviate)
            {//need to convert to millions

                // Integer division by one million truncates, and the result is passed on as a cent
                // count. For example, 123456789 cents gives 123, so the formatter's text is read
                // as millions of dollars.
                long m_lPenniesForMillions = number / ((long)1000000);
                str = HydraUtil.GetFormattedFromCents(m_lPenniesForMillions, true, false, true);

                trailingDotPosition = str.IndexOf(".");
                indexOfDot = str.IndexOf(".") + 1;

                // Walks the digits after the point. The cut point moves past a digit when it is
                // non-zero or showDecimal is set, so trailing zeros are dropped, while a zero
                // followed by a kept non-zero digit stays. Extra digits are truncated, never
                // rounded.
                while (indexOfDot < str.IndexOf(".") + significantDigitsAfterDecimal + 1)
                {
                    if (str[indexOfDot] != '0' || showDecimal)
                    {
                        trailingDotPosition = indexOfDot + 1;
                    }
                    ++indexOfDot;
                }

                str = "$" + str.Substring(0, trailingDotPosition) + "M";

            }
            else if (str.Length >= 5 && bAbbreviate)
            {//need to convert to thousands

                // Puts a point three digits from the end to express thousands, so "12346" becomes
                // "12.346".
                str = str.Substring(0, str.Length - 3) + "." + str.Substring(str.Length - 3, 3);
                trailingDotPosition = str.IndexOf(".");
                indexOfDot = str.IndexOf(".") + 1;

                // With one significant digit and showDecimal false, "12.346" keeps its '3' and
                // yields "$12.3k". For "12.046", the '0' is skipped, the cut stays at the point,
                // and the result is "$12k".
                while (indexOfDot < str.IndexOf(".") + significantDigitsAfterDecimal + 1)
                {
                    if (str[indexOfDot] != '0' || showDecimal)
                    {
                        trailingDotPosition = indexOfDot + 1;
                    }
                    ++indexOfDot;
                }

                str = "$" + str.Substring(0, trailingDotPosition) + "k";

			}else{
                // (long)dollars equals the original cent count. A bet per line below 100 and one
                // at or above 100 pass different last flags to the formatter.
                if (m_iBetPerLine < 100)
                    return HydraUtil.GetFormattedFromCents((long)dollars, true, true, true);
                else
                    return HydraUtil.GetFormattedFromCents((long)dollars, true, true, false);
            }
            return str;
        }
    }

    /// <summary>
    /// Winstack panel for this game. It reads symbol ids straight from the winning line and formats
    /// pays with MermaidsDreamUtil.
    /// </summary>
    public class MermaidsDreamWinstack:HydraWinstack
    {

        protected PhantomSprite[] pSprite_Jackpots;

        public MermaidsDreamWinstack(PhantomTexture backgroundTexture, PhantomRect backgroundCoord, float cellScaleFactor) :
            base(backgroundTexture, backgroundCoord, cellScaleFactor, true)
        {
        
        }
        /// <summary>
        /// Returns, in order, the index of each of the first winningSymbolCount symbols in the
        /// line. It returns an empty list when the line has no symbol list, and that list must hold
        /// at least winningSymbolCount entries.
        /// </summary>
        protected override PhantomArrayList<int> GetSymbolIndicesFromPayline(WinningLineInfo payline)
        {
            PhantomArrayList<int> symbolIndices = new PhantomArrayList<int>();
            PhantomArrayList<HydraSymbol> symbols = payline.GetSymbolsInPayline();
            if(symbols!=null)
            {
                for(int i=0; i<payline.winningSymbolCount; i++)
                {
                    symbolIndices.Add(symbols[i].GetIndex());
                }
            }
            return symbolIndices;
        }
        public override void SetPaylineToDisplay(WinningLineInfo payline)
        {
            currentPayline = payline;

            int iPaylineIndex = currentPayline.paylineIndex;
            PhantomColor payboxColor = currentPayline.payboxColor;

            // Clears the previous line's grid, line graphics, line-type parts and pays before
            // anything new is set up, so nothing from the last line stays on screen.
            ResetGridGraphics();
            ResetWinningLineGraphics();
            ResetLineTypeComponents();

            ResetPaysArea();

            // A non-negative index that fails IsPaylineIndexValidPayline skips both branches, so
            // only the pays text is shown.
            if (IsPaylineIndexValidPayline(iPaylineIndex) && iPaylineIndex >= 0)
            {//valid payline

                SetupGridForPayline(payboxColor, pDict_PaylineSymbolPositions[iPaylineIndex], iLineMiniTextFrame);


                // Symbol ids cached for this payline index take priority over ids read from the
                // line itself.
                CreateSymbolSpritesForPayline(pDict_PaylineSymbolIndices.ContainsKey(iPaylineIndex) ? pDict_PaylineSymbolIndices[iPaylineIndex] : GetSymbolIndicesFromPayline(payline));

                SetupLineTypeComponents(pDict_PaylineTypes[iPaylineIndex], iPaylineIndex);
            }
            else if (iPaylineIndex < 0)
            {//Invalid payline. should be scatter or bonus

                // For negative indices, the grid highlights symbolsOfInterest using the bonus or
                // scatter text frame, chosen by win type. Other win types get no grid setup but
                // still get sprites.
                if (currentPayline.winningLineType == WinningLineTypes.BONUS)
                {
                    SetupGridForPayline(payboxColor, currentPayline.symbolsOfInterest, iBonusMiniTextFrame);
                }
                else if (currentPayline.winningLineType == WinningLineTypes.SPECIFIC_SYMBOLS)
                {

                    SetupGridForPayline(payboxColor, currentPayline.symbolsOfInterest, iScatterPayMiniReelTextFrame);
                }

                CreateSymbolSpritesForPayline(payline);
            }


            // Runs for every line, whichever branch was taken above.
            SetupPaysArea(GetStringForPay(currentPayline.creditsWon));
        }

        /// <summary>
        /// Builds the winning symbol sprites from symbolsOfInterest, then sets the feature-pays
        /// text and bonus-guarantee overlays.
        /// </summary>
        protected virtual void CreateSymbolSpritesForPayline(WinningLineInfo payline)
        {
			int symbolIndex, i;
			PhantomArrayList<int> symbolIndices = GetSymbolIndicesFromPayline(payline);
			
			// numSymbolsToUse decides whether the feature pays text is shown, and caps how many
			// sprites the loop creates.
			int numSymbolsToUse = UnityEngine.Mathf.Min (symbolIndices.Size(), pRects_WinningSymbolCoords.Size());

			// Starts at -1 so that the first entry, on any non-negative reel, opens a sprite.
			int reelNumberOfPrevSymbol = -1;
			int j = 0; // counts one sprite per reel, separately from i, since several symbols of interest may share a reel
			// Only consecutive entries on the same reel are collapsed into one sprite. The j-th
			// sprite uses the j-th symbol index and the j-th slot rectangle, so the loop stops
			// once either list runs out.
			for (i=0; i<payline.symbolsOfInterest.Size() && j<numSymbolsToUse;i++) {
				// Example: entries on reels 0, 0, 1, 2 with three symbol ids and five slot
				// rectangles give numSymbolsToUse 3. Entries 0, 2 and 3 make sprites j=0, 1 and 2,
				// and entry 1 is skipped as a repeat of reel 0.
				if (reelNumberOfPrevSymbol != payline.symbolsOfInterest.At(i).reel) {

					reelNumberOfPrevSymbol = payline.symbolsOfInterest.At(i).reel;
					symbolIndex = symbolIndices[j];

					PhantomSprite pSprite_Symbol = CreateSymbolSprite (symbolIndex);
					pSprite_Symbol.SetMidPosition (pRects_WinningSymbolCoords [j].Center ());
					pSprite_Symbol.SetScale (fWinningSymbolScale);

					pList_WinningSymbolSprites.Add (pSprite_Symbol);
					j++;
				}
			}

            // With no sprites to show, the feature pays text is made fully visible instead.
            if (numSymbolsToUse == 0 && pSprite_FeaturePaysText != null)
			{
                pSprite_FeaturePaysText.SetFadeLevel(1.0f);
			}

            // The bonus-guarantee overlay changes only when the game has the asset and it is meant
            // to appear. It is then shown for bonus wins and hidden for every other win type.
            if (bDoesGameHaveBonusGuaranteeAsset && bShouldBonusGuaranteeAppear)
            {
                if (payline.winningLineType == WinningLineTypes.BONUS)
                {
                    pSprite_BonusGuarantee.SetFadeLevel(1.0f);
                }
                else
                {
                    pSprite_BonusGuarantee.SetFadeLevel(0.0f);
                }
            }
			
		}

        /// <summary>
        /// Abbreviates with one digit after the point and no forced zeros, so 1234567 cents shows
        /// as "$12.3k".
        /// </summary>
        public override string GetStringForPay(long creditsWon)
        {
            
            return MermaidsDreamUtil.GetMoneyStringFromPennies(creditsWon, true, false, 1,i64BetPerLine);
        }
        /// <summary>
        /// Sets the bet per line that GetStringForPay uses to choose the formatter flag for amounts
        /// under five dollar digits. It affects text built from the next SetPaylineToDisplay on.
        /// </summary>
        public virtual void SetBetPerLine(long betPerLine)
        {
            i64BetPerLine = betPerLine;
        }

    }
}
