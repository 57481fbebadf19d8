/*
 * Holds one static custom classic reel layout and answers, for any slot type, how many rows it
 * shows and which shape and colour each payline has. Callers set the layout piece by piece through
 * the setters and then call RecalibrateCustomClassicClipRect, which derives the clip rectangle
 * from the stored position, sizes, spacing and counts. ResetCustomClassicVariables puts every
 * field back to its default. GetPaylineShape and GetPaylineColor first pick a table: the custom
 * classic one when the custom flag is on or the type is the generic classic, otherwise a per-type
 * table or a fallback by row and line count. They then index that table through HydraUtil.Mod with
 * the table length.
 */
namespace RENNOTIA.Foundation.Slot
{
    public partial class SlotUtilityFunctions
    {
        #region Custom classic layout (OBDEREL_CLASSIC_GENERIC)

        /// <summary>
        /// None of these setters refresh rectCCClipRect, so after changing the position, symbol
        /// size, reel spacing or the reel and row counts, call RecalibrateCustomClassicClipRect or
        /// the clip keeps the old geometry.
        /// </summary>
        public static void SetCustomClassicTopLeftSymbolMidposition(PhantomPoint topLeftSymbolMid)
        {
            ppCCTopLeftSymbolMid = topLeftSymbolMid;
        }

        public static void SetCustomClassicDistanceBetweenReels(float fDistance)
        {
            fCCDistanceBetweenReels = fDistance;
        }

        public static void SetCustomClassicSymbolHeight(float fHeight)
        {
            fCCSymbolHeight = fHeight;
        }

        public static void SetCustomClassicSymbolWidth(float fWidth)
        {
            fCCSymbolWidth = fWidth;
        }

        public static void SetCustomClassicPayboxHeight(float fHeight)
        {
            fCCPayboxHeight = fHeight;
        }

        public static void SetCustomClassicPayboxWidth(float fWidth)
        {
            fCCPayboxWidth = fWidth;
        }

        public static void SetCustomClassicReelPlateHeight(float fHeight)
        {
            fCCReelPlateHeight = fHeight;
        }

        public static void SetCustomClassicReelPlateWidth(float fWidth)
        {
            fCCReelPlateWidth = fWidth;
        }

        public static void SetCustomClassicRowCount(int iRows)
        {
            iCCRowCount = iRows;
        }

        public static void SetCustomClassicReelCount(int iReels)
        {
            iCCReelCount = iReels;
        }

        /// <summary>
        /// The array reference is stored, not copied, so later changes to the caller's array show
        /// up in every lookup; a null array makes GetPaylineShape throw when it reads the length.
        /// </summary>
        public static void SetCustomClassicPaylineShapes(PaylineShape[] shapes)
        {
            obderelCustomClassicPaylineShapes = shapes;
        }

        public static void SetCustomClassicPaylineColors(PhantomColor[] colors)
        {
            obderelCustomClassicPaylineColors = colors;
        }

        /// <summary>
        /// Makes the custom classic clip rectangle cover the visible symbols: every reel, and the
        /// rows from the top-left symbol (row 1) down.
        /// </summary>
        public static void RecalibrateCustomClassicClipRect()
        {
            // Example: top-left middle (100, 50), symbols 80 wide and 60 high, reels 90 apart, 5
            // reels and 3 rows give x 60, y 20, width 4 * 90 + 80 = 440 and height 3 * 60 = 180.
            // Rows are taken to touch, one symbol height apart. With no reels the width falls back
            // to one symbol instead of going negative.
            rectCCClipRect = new PhantomRect(
                ppCCTopLeftSymbolMid.x - fCCSymbolWidth / 2f,
                ppCCTopLeftSymbolMid.y - fCCSymbolHeight / 2f,
                (iCCReelCount > 0 ? iCCReelCount - 1 : 0) * fCCDistanceBetweenReels + fCCSymbolWidth,
                iCCRowCount * fCCSymbolHeight);
        }

        /// <summary>
        /// Back to the defaults: no layout, the 100 5x4 lines and their colours, no custom paylines.
        /// </summary>
        public static void ResetCustomClassicVariables()
        {
            ppCCTopLeftSymbolMid = new PhantomPoint(0f, 0f);
            fCCDistanceBetweenReels = 0f;
            fCCSymbolHeight = 0f;
            fCCSymbolWidth = 0f;
            fCCPayboxHeight = 0f;
            fCCPayboxWidth = 0f;
            // Unlike the other sizes, the reel plate size is not reset to zero but to these fixed
            // fractions.
            fCCReelPlateHeight = 416.66666667f / 500f;
            fCCReelPlateWidth = 312.5f / 500f;
            iCCRowCount = 0;
            iCCReelCount = 0;
            rectCCClipRect = new PhantomRect(0f, 0f, 0f, 0f);
            // The defaults are the shared 100-line shape table and 5x4 colour table themselves,
            // the same pair the 4-row fallback picks, until other tables are set.
            obderelCustomClassicPaylineShapes = obderel100LinePaylineShapes;
            obderelCustomClassicPaylineColors = obderel5x4PaylineColors;
            bUseCustomPaylines = false;
        }

        /// <summary>
        /// Whether paylines come from the custom classic tables whatever the slot type.
        /// </summary>
        public static void UseCustomPaylines(bool bUse)
        {
            // Both GetPaylineShapes and GetPaylineColors read this flag before their switch, so
            // while it is on it overrides every slot type; it stays on until it is set false or
            // reset.
            bUseCustomPaylines = bUse;
        }

        /// <summary>
        /// Which payline structure a game uses when its slot type has several (-1: the default).
        /// </summary>
        public static void SetUniqueIdentifierID(int iIdentifier)
        {
            iUniquePaylineStructureIdentifier = iIdentifier;
        }

        #endregion

        #region Paybox colours

        public static PhantomColor GetScatterPayboxColor(SlotTypes slotType)
        {
            return scatterPayboxColor;
        }

        public static PhantomColor GetBonusPayboxColor(SlotTypes slotType)
        {
            return bonusPayboxColor;
        }

        #endregion
    
        #region Rows and paylines by slot type

        /// <summary>
        /// Visible rows of the slot type: the custom classic count for the generic classic, 4 for
        /// the 5x4 types, otherwise 3.
        /// </summary>
        public static int GetSlotRowCount(SlotTypes slotType)
        {
            if (slotType == SlotTypes.OBDEREL_CLASSIC_GENERIC)
            {
                return iCCRowCount;
            }
            // Goes by the enum member name: any member whose name contains "5X4" (case-sensitive)
            // counts as 4 rows, e.g. UNITY_5X4, while OBDEREL_MECHANICAL_3X3 gets 3, so renaming a
            // member can change its row count.
            return slotType.ToString().Contains("5X4") ? 4 : 3;
        }

        /// <summary>
        /// The shape (row on each reel) of a payline, from the payline table of the slot type; the
        /// custom classic table when custom paylines are on.
        /// </summary>
        public static PaylineShape GetPaylineShape(int payline, SlotTypes slotType)
        {
            PaylineShape[] shapes = GetPaylineShapes(slotType);
            // The shape table and the colour table are chosen separately and may differ in length,
            // so the same payline number can land on different entries in each.
            return shapes[HydraUtil.Mod(payline, shapes.Length)];
        }

        /// <summary>
        /// The colour of a payline, from the colour table of the slot type and its line count.
        /// </summary>
        public static PhantomColor GetPaylineColor(int payline, SlotTypes slotType, int numberOfLines)
        {
            PhantomColor[] colors = GetPaylineColors(slotType, numberOfLines);
            return colors[HydraUtil.Mod(payline, colors.Length)];
        }

        private static PaylineShape[] GetPaylineShapes(SlotTypes slotType)
        {
            if (bUseCustomPaylines || slotType == SlotTypes.OBDEREL_CLASSIC_GENERIC)
            {
                return obderelCustomClassicPaylineShapes;
            }
            switch (slotType)
            {
                case SlotTypes.OBDEREL_MONEYBURST_WIDE:
                case SlotTypes.OBDEREL_MONEYBURST_NARROW:
                    return obderelMoneyBurstPaylineShapes;
                case SlotTypes.OBDEREL_5X3_WIDE_CASE_SPINSTREAK:
                    return obderel30LineSpinStreakPaylineShapes;
                case SlotTypes.OBDEREL_G_PLUS_DELUXE:
                case SlotTypes.OBDEREL_G_PLUS_DELUXE_BS:
                case SlotTypes.OBDEREL_G_PLUS_DELUXE_5OAKU:
                    return obderel50Lines5x3GPlusDeluxePaylineShapes;
                case SlotTypes.OBDEREL_UNITY_5X3_CASCADE:
                case SlotTypes.OBDEREL_UNITY_5X3_CASCADE_CF:
                case SlotTypes.OBDEREL_UNITY_5X3_CASCADE_v2:
                    return obderelCascade30LinePaylineShapes;
                case SlotTypes.OBDEREL_MECHANICAL_3X3:
                    return obderel3x3MechanicalPaylineShapes;
                case SlotTypes.OBDEREL_COLOSSAL_REELS:
                case SlotTypes.OBDEREL_COLOSSAL_KISS:
                    return obderelColossalReelsPaylineShapes;
                case SlotTypes.PHANTOM_HEX:
                    return phantomHexPaylineShapes;
                case SlotTypes.UNITY_5X3:
                    return unity5x3PaylineShapes;
                case SlotTypes.UNITY_5X4:
                    return unity5x4PaylineShapes;
            }
            // Types not listed here fall back by row count: 4 rows take the 100-line shapes and
            // all others the 40-line shapes. This includes OBDEREL_5X3_SJP_RETAIL and
            // OBDEREL_5X3_WRAP_AROUND, which do have their own colours.
            return GetSlotRowCount(slotType) == 4 ? obderel100LinePaylineShapes : obderel40LinePaylineShapes;
        }

        private static PhantomColor[] GetPaylineColors(SlotTypes slotType, int numberOfLines)
        {
            if (bUseCustomPaylines || slotType == SlotTypes.OBDEREL_CLASSIC_GENERIC)
            {
                return obderelCustomClassicPaylineColors;
            }
            switch (slotType)
            {
                case SlotTypes.OBDEREL_5X3_WIDE_CASE_SPINSTREAK:
                    return obderel30LinePaylineColorsSpinStreak;
                case SlotTypes.OBDEREL_G_PLUS_DELUXE:
                case SlotTypes.OBDEREL_G_PLUS_DELUXE_BS:
                case SlotTypes.OBDEREL_G_PLUS_DELUXE_5OAKU:
                    // Only exactly 40 lines picks the 40-line colours; any other count, say 30 or
                    // 50, gets the 50-line table.
                    return numberOfLines == 40 ? obderelGPlusDeluxe40LinePaylineColors : obderel50Lines5x3GPlusDeluxePaylineColors;
                case SlotTypes.OBDEREL_UNITY_5X3_CASCADE:
                case SlotTypes.OBDEREL_UNITY_5X3_CASCADE_CF:
                case SlotTypes.OBDEREL_UNITY_5X3_CASCADE_v2:
                    return obderel20LineCascadePaylineColors;
                case SlotTypes.OBDEREL_5X3_SJP_RETAIL:
                    return obderelSJPRetailPaylineColors;
                case SlotTypes.OBDEREL_5X3_WRAP_AROUND:
                    return obderel5x3WrapAroundPaylineColors;
                case SlotTypes.PHANTOM_HEX:
                    return phantomHexPaylineColors;
                case SlotTypes.UNITY_5X3:
                    return unity5x3PaylineColors;
                case SlotTypes.UNITY_5X4:
                    return unity5x4PaylineColors;
            }
            // The 4-row fallback ignores numberOfLines. The 3-row fallback picks by line count: up
            // to 20 lines the 20-line colours, 21 to 30 (e.g. 25) the 30-line ones, and anything
            // above that the 40-line ones.
            if (GetSlotRowCount(slotType) == 4)
            {
                return obderel5x4PaylineColors;
            }
            if (numberOfLines <= 20)
            {
                return obderel20LinePaylineColors;
            }
            return numberOfLines <= 30 ? obderel30LinePaylineColors : obderel40LinePaylineColors;
        }

        #endregion
    }
}
