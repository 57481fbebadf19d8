namespace RENNOTIA.Foundation.Slot
{
    public partial class SlotUtilityFunctions
    {
        #region Custom classic layout (OBDEREL_CLASSIC_GENERIC)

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
            fCCReelPlateHeight = 416.66666667f / 500f;
            fCCReelPlateWidth = 312.5f / 500f;
            iCCRowCount = 0;
            iCCReelCount = 0;
            rectCCClipRect = new PhantomRect(0f, 0f, 0f, 0f);
            obderelCustomClassicPaylineShapes = obderel100LinePaylineShapes;
            obderelCustomClassicPaylineColors = obderel5x4PaylineColors;
            bUseCustomPaylines = false;
        }

        /// <summary>
        /// Whether paylines come from the custom classic tables whatever the slot type.
        /// </summary>
        public static void UseCustomPaylines(bool bUse)
        {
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
    }
}
