namespace RENNOTIA.Foundation.Slot.Hydra.GPlusDeluxe.FireIsland
{
	/// <summary>
	/// Bonus round ids of Fire Island. The free-spin rounds use the ids that HydraCommonSlotGame
	/// queues (the GPlus ids); the trigger transition and the delay are Fire Island's own.
	/// </summary>
	public enum FireIslandBonuses
	{
		kBonuses_TriggerTransition		= FireIslandSlotEnums.BONUS_TRIGGER,
		kBonuses_BonusRoundTrigger		= RENNOTIA.Foundation.Slot.Hydra.GPlus.HydraGPlusSlotEnums.BONUS_FREE_SPINS,
		kBonuses_FreeSpinTransIn		= RENNOTIA.Foundation.Slot.Hydra.GPlus.HydraGPlusSlotEnums.BONUS_TRANS_IN,
		kBonuses_FreeSpinTransOut		= RENNOTIA.Foundation.Slot.Hydra.GPlus.HydraGPlusSlotEnums.BONUS_TRANS_OUT,
		kBonuses_Retrigger				= RENNOTIA.Foundation.Slot.Hydra.GPlus.HydraGPlusSlotEnums.BONUS_RETRIGGER,
		kBonuses_ClickToContinue		= RENNOTIA.Foundation.Slot.Hydra.GPlus.HydraGPlusSlotEnums.BONUS_CLICK_TO_CONTINUE,
		kBonuses_FiveOfAKind			= RENNOTIA.Foundation.Slot.Hydra.GPlus.HydraGPlusSlotEnums.BONUS_FIVE_OF_A_KIND,
		kBonuses_Delay_Dummy			= FireIslandSlotEnums.BONUS_DELAY_DUMMY
	}

	/// <summary>
	/// The sub-states of HydraCommonSlotGame's eSubGameState that Fire Island sets and tests:
	/// 1 and 2 in the click-to-continue, 3 in the trans out.
	/// </summary>
	public enum FIFreeSpinBonusStates
	{
		kBonusStates_PlayingFreespinAwarded			= 1,
		kBonusStates_FadingUpSpinsRemainingBoxTransIn	= 2,
		kBonusStates_DoingClickToStopStuff			= 3
	}

	/// <summary>
	/// Symbol indexes; both scatters sit after the twelve pay symbols, the multiplier (green) one
	/// just before the free-spin (red) one.
	/// </summary>
	public enum FireIslandSymbols
	{
		kSymbols_WILD				= FireIslandSlotEnums.SYMBOL_WILD,
		kSymbols_ScatterMultiplier	= FireIslandSlotEnums.SYMBOL_GREENBONUS,
		kSymbols_ScatterFreeSpin	= FireIslandSlotEnums.SYMBOL_REDBONUS,
		kSymbols_Main_Length		= FireIslandSlotEnums.SYMBOL_COUNT,
		kSymbols_Free_Length		= FireIslandSlotEnums.SYMBOL_COUNT
	}

	public enum FireIslandReelSets
	{
		kReelSets_Main		= 0,
		kReelSets_Free		= 1,
		kReelSets_Length	= 2
	}

	/// <summary>
	/// Indexes into the FireIsland_Coords rects.
	/// </summary>
	public enum FireIslandCoordinates
	{
		COORD_IDX_WILD_SYBOL_ANIM_CLIP			= FireIslandSlotEnums.COORDS_SymbolSize,
		COORD_IDX_PAYCHART_PAYIMAGE_BOUNDS		= FireIslandSlotEnums.COORDS_Help
	}

	/// <summary>
	/// Layers of the free-spin header composition (BG_FreeSpinMlti) that take the count fonts.
	/// </summary>
	public enum FireIsland_DT_Header
	{
		Layer_Remainingfreespins_Text_Number	= FireIslandSlotEnums.LAYERS_BG_FreeSpinMlti_ATTACH_FreeSpinCount_1,
		Layer_Multiplier_Text_Number			= FireIslandSlotEnums.LAYERS_BG_FreeSpinMlti_ATTACH_FreeSpinMlti_2
	}
}
