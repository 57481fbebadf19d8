/*
 * Defines index constants for the cheat window's buttons and layout rectangles, plus a portrait
 * subclass of HydraCheatWindow. The subclass sets the design resolution to 1152 by 1536. In
 * InitCheatCoords it fills the pRect_CheatCoords table by passing each rectangle, written in
 * design coordinates, to the base helper GetStageDimensionAdjustedRect along with the target and
 * stage sizes.
 */
using UnityEngine;

namespace RENNOTIA.Foundation.Slot
{
    public class HydraCheatWindowEnums
    {
        /// <summary>
        /// Button indices run 0 to 6, and BUTTON_COUNT is one past the last, so it can size
        /// per-button arrays or bound loops over them.
        /// </summary>
        public const int BUTTON_StartFreeSpins = 0;
        public const int BUTTON_ShowReelStops = 1;
        public const int BUTTON_FreeSpinPause = 2;
        public const int BUTTON_RepeatLastSpin = 3;
        public const int BUTTON_ShowSpinHistory = 4;
        public const int BUTTON_EnableSpinHistory = 5;
        public const int BUTTON_CheatPickem = 6;
        public const int BUTTON_COUNT = 7;

        /// <summary>
        /// These indices address slots of pRect_CheatCoords, and RECT_COUNT sizes that array, so
        /// any new index must stay below RECT_COUNT or RECT_COUNT must grow with it.
        /// </summary>
        public const int RECT_ButtonUpperLeft = 0;
        public const int RECT_HistoryTextLineOne = 1;
        public const int RECT_PickemTextLineOne = 2;
        public const int RECT_ActivateWindowButton = 3;
        public const int RECT_HideCheatsButton = 4;
        public const int RECT_CheatButtonDistance = 5;
        public const int RECT_PickemNavButton = 7;
        public const int RECT_PickemPickButton = 8;
        public const int RECT_PickemButtonDistance = 9;
        public const int RECT_PickemTextWindowMid = 10;
        public const int RECT_ButtonSize = 11;
        public const int RECT_COUNT = 12;

        public const int INPUT_CheatWindowToggleID = 104;
    }

    /**
     * Portrait-specific scaffolding for <code>HydraCheatWindow</code>.
     **/
    public class HydraCheatWindowPortrait : HydraCheatWindow
    {
		public HydraCheatWindowPortrait (HydraBaseAssetMap passedMap, PhantomArrayList<HydraReelSet> newReels)
				: base(passedMap, newReels)
		{
		}

		/// <summary>
		/// Design-space resolution: every rectangle in InitCheatCoords is written in these 1152 by
		/// 1536 coordinates before adjustment to the stage size.
		/// </summary>
		protected override float TARGET_SCREEN_WIDTH
		{
			get { return 1152; }
		}

		protected override float TARGET_SCREEN_HEIGHT
		{
			get { return 1536; }
		}

		protected override void InitCheatCoords()
		{
			Vector2 targetScreenSize = new Vector2(TARGET_SCREEN_WIDTH, TARGET_SCREEN_HEIGHT);
			Vector2 stageSize = new Vector2(STAGE_SCREEN_WIDTH, STAGE_SCREEN_HEIGHT);
			// Base button size in design pixels, reused by most of the rectangles below.
			Vector2 painfulButtonSize = new Vector2(156, 42);

			pRect_CheatCoords = new PhantomRect[HydraCheatWindowEnums.RECT_COUNT];

			// 768 is half of the 1536 target height, so the next three buttons sit at the vertical
			// midpoint and differ only in x. The hide button at x 846 ends at 846 + 156 = 1002,
			// inside the 1152 width.
			pRect_CheatCoords[HydraCheatWindowEnums.RECT_ButtonSize] = GetStageDimensionAdjustedRect(new Rect(100, 768 + 0, painfulButtonSize.x, painfulButtonSize.y), targetScreenSize, stageSize);

			pRect_CheatCoords[HydraCheatWindowEnums.RECT_ActivateWindowButton] = GetStageDimensionAdjustedRect(new Rect(150, 768 + 0, painfulButtonSize.x, painfulButtonSize.y), targetScreenSize, stageSize);

			pRect_CheatCoords[HydraCheatWindowEnums.RECT_HideCheatsButton] = GetStageDimensionAdjustedRect(new Rect(846, 768 + 0, painfulButtonSize.x, painfulButtonSize.y), targetScreenSize, stageSize);
			
			// The first cheat button is padded by 16 by 8, the same amounts the next entry stores
			// as spacing.
			pRect_CheatCoords[HydraCheatWindowEnums.RECT_ButtonUpperLeft] = GetStageDimensionAdjustedRect(new Rect(150, 150, painfulButtonSize.x + 16, painfulButtonSize.y + 8), targetScreenSize, stageSize);
			
			// Only width and height matter here: they hold the gap between cheat buttons, adjusted
			// like any other rectangle.
			pRect_CheatCoords[HydraCheatWindowEnums.RECT_CheatButtonDistance] = GetStageDimensionAdjustedRect(new Rect(0, 0, 16, 8), targetScreenSize, stageSize);

			pRect_CheatCoords[HydraCheatWindowEnums.RECT_HistoryTextLineOne] = GetStageDimensionAdjustedRect(new Rect(720, 150, 576, 24), targetScreenSize, stageSize);
			pRect_CheatCoords[HydraCheatWindowEnums.RECT_PickemTextLineOne] = GetStageDimensionAdjustedRect(new Rect(400, 850, 345, 24), targetScreenSize, stageSize);

			pRect_CheatCoords[HydraCheatWindowEnums.RECT_PickemPickButton] = GetStageDimensionAdjustedRect(new Rect(650, 150, painfulButtonSize.x, painfulButtonSize.y), targetScreenSize, stageSize);

			pRect_CheatCoords[HydraCheatWindowEnums.RECT_PickemNavButton] = GetStageDimensionAdjustedRect(new Rect(650, 1250, painfulButtonSize.x, painfulButtonSize.y), targetScreenSize, stageSize);
		}
	}
}
