namespace RENNOTIA.Foundation.Slot.Hydra.KronosUnleashed
{
	/// <summary>
	/// Layers of the Respin_PU_Text_Jackpot composition (the jackpot text of the power-up).
	/// </summary>
	public static class KronosUnleashedJackpotIncreaseAECompData
	{
		public enum LAYER_HANDLES
		{
			// The ATTACH layer the particle replaces: LAYERS_Respin_PU_Text_Jackpot_ATTACH_Respin_PU_Text_Jackpot_EFX_2.
			IWM_JACKPOT_TEXT_AE_PARTICLE = KronosUnleashedSlotEnums.LAYERS_Respin_PU_Text_Jackpot_ATTACH_Respin_PU_Text_Jackpot_EFX_2
		}
	}
}
