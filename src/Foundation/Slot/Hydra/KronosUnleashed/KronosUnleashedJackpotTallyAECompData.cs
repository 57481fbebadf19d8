namespace RENNOTIA.Foundation.Slot.Hydra.KronosUnleashed
{
	/// <summary>
	/// Layers of the Jackpot_Tally composition.
	/// </summary>
	public static class KronosUnleashedJackpotTallyAECompData
	{
		public enum LAYER_HANDLES
		{
			// The ATTACH layer the TallyLoop particle replaces: LAYERS_Jackpot_Tally_ATTACH_TallyLoopEFX_3.
			IWM_JACKPOT_TALLY_PARTICLE = KronosUnleashedSlotEnums.LAYERS_Jackpot_Tally_ATTACH_TallyLoopEFX_3
		}
	}
}
