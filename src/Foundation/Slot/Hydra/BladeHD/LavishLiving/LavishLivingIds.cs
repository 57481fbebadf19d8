namespace RENNOTIA.Foundation.Slot.Hydra.BladeHD.LavishLiving
{
	// Ids the game's files name, from LavishLivingSlotEnums: the asset map loads the same
	// coordinate file, compositions and textures as the Bull Elephant layout, and these are the
	// places in them the slot game reads.

	public partial class LavishLivingAssetMap
	{
		/// <summary>Slots of the coordinate file (the COORDS_ numbers).</summary>
		public new enum Coords
		{
			INF_BL = LavishLivingSlotEnums.COORDS_Coord_MiniReelFrame,
			INF_FS_BL = LavishLivingSlotEnums.COORDS_Coord_MiniReel_ScatterPay,
			INF_FS_LineNumber = LavishLivingSlotEnums.COORDS_Coord_MiniReel_ScatterPay_Tally,
			INF_FS_WIN = LavishLivingSlotEnums.COORDS_Coord_Winstack_PaysTally,
			INF_FS_Pays = LavishLivingSlotEnums.COORDS_Coord_Winstack_Pays,
			INF_FS_BIG = LavishLivingSlotEnums.COORDS_Coord_Winstack_MiniSYM1,
			INF_FS_XTimesAwarded = LavishLivingSlotEnums.COORDS_Coord_Winstack_FreeSpinsText,
			INF_FS_FreeSpinsAwarded = LavishLivingSlotEnums.COORDS_Coord_Winstack_BonusTriggered,
			INF_XX_Touch_To_Start = LavishLivingSlotEnums.COORDS_Coord_Winstack_TouchToStart,
			FRM_XX_05 = LavishLivingSlotEnums.COORDS_FRM_XX_05,
			FRM_XX_04 = LavishLivingSlotEnums.COORDS_FRM_XX_04,
			FRM_XX_03 = LavishLivingSlotEnums.COORDS_FRM_XX_03,
			FRM_XX_02 = LavishLivingSlotEnums.COORDS_FRM_XX_02,
			FRM_XX_01 = LavishLivingSlotEnums.COORDS_FRM_XX_01,
			FRM_XX_00 = LavishLivingSlotEnums.COORDS_FRM_XX_00,
			SYM_MaskOut = LavishLivingSlotEnums.COORDS_Symbol_Rect,
			INF_FS_Free = LavishLivingSlotEnums.COORDS_Coord_Winstack_FS_Tally,
			INF_FS_Time = LavishLivingSlotEnums.COORDS_Retrigger_Tally_Rect
		}

		/// <summary>Places in aeCompAnims (the AECOMP_ numbers).</summary>
		public enum AECompAnims
		{
			Frame_Glow_Idle = LavishLivingSlotEnums.AECOMP_PLT_BACKGROUND,
			All_Symbol_Scatter = LavishLivingSlotEnums.AECOMP_SYM_FS_ELEPHANT_ANIM,
			All_Symbol_Wild = LavishLivingSlotEnums.AECOMP_SYM_FS_HEART_ANIM,
			FRE_S_Lighting_Normal_HIT = LavishLivingSlotEnums.AECOMP_SYM_XX_ELEPHANT_HIT_ANIM,
			FRE_S_Lighting_Transition = LavishLivingSlotEnums.AECOMP_TRN_XX_FLASH,
			INF_Ribbon_Text_Info_Line_Anim = LavishLivingSlotEnums.AECOMP_INF_XX_BE,
			FRE_Bonus_Retrigger_PopInText = LavishLivingSlotEnums.AECOMP_FS_RETRIGGER,
			ALL_Bonus_Guarantee_Text = LavishLivingSlotEnums.AECOMP_BONUS_GUARANTEE
		}

		/// <summary>Places in pTextures: the feature graph behind the win stack, the touch-to-start text.</summary>
		public enum Textures
		{
			INF_BL_RibbonFrameStatic = 1,
			Touch_To_Start = 2
		}

		/// <summary>Symbol ids: the heart wild and the elephant scatter that triggers free spins.</summary>
		public enum AnimBaseSymbolIDs_New
		{
			Wild = LavishLivingSlotEnums.SYM_WILD,
			Scatter = LavishLivingSlotEnums.SYM_BONUS_ELEPHANT
		}
	}

	public partial class LavishLivingSlotGame
	{
		/// <summary>The Blade free-spin bonus ids (HydraBladeSlotGameHD queues them with these numbers).</summary>
		private enum BonusIDs
		{
			FREE = 92,
			TRANSIN = 93,
			TRANSOUT = 94,
			RETRIGGER = 95,
			MIDBONUS = 97
		}

		/// <summary>Places in pList_HydraBaseCoords: the dashboard message rect.</summary>
		private enum HydraBaseCoords
		{
			DASHBOARD = 1
		}
	}
}
