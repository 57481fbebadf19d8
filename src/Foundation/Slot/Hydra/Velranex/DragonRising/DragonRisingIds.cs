namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.DragonRising
{
	/// <summary>
	/// Symbol ids of the main reels (the SYMBOL_ numbers); the four blanks are the envelope
	/// symbol slots H to K, drawn blank on the static reels.
	/// </summary>
	public enum MainSymbolsReels
	{
		Wild = DragonRisingSlotEnums.SYMBOL_WILD,
		SymA = DragonRisingSlotEnums.SYMBOL_A,
		SymB = DragonRisingSlotEnums.SYMBOL_B,
		SymC = DragonRisingSlotEnums.SYMBOL_C,
		SymD = DragonRisingSlotEnums.SYMBOL_D,
		SymE = DragonRisingSlotEnums.SYMBOL_E,
		SymF = DragonRisingSlotEnums.SYMBOL_F,
		SymG = DragonRisingSlotEnums.SYMBOL_G,
		SymBlank = DragonRisingSlotEnums.SYMBOL_H_ENVELOPE_JACK_RIGHT,
		SymBlank1 = DragonRisingSlotEnums.SYMBOL_I_ENVELOPE_TEN_RIGHT,
		SymBlank2 = DragonRisingSlotEnums.SYMBOL_J_ENVELOPE_NINE_LEFT,
		SymBlank3 = DragonRisingSlotEnums.SYMBOL_K_ENVELOPE_NINE_RIGHT,
		SymScatter = DragonRisingSlotEnums.SYMBOL_SCATTER,
		Bonus = DragonRisingSlotEnums.SYMBOL_BONUS
	}

	/// <summary>
	/// Emitter layers of the red packet intro composition.
	/// </summary>
	public enum RedPacketAECompLayer
	{
		YellowSparkle1 = DragonRisingSlotEnums.LAYERS_RedEnvelope_RedPacketIntro_ATTACH_YellowSparksEFX1,
		YellowSparkle2 = DragonRisingSlotEnums.LAYERS_RedEnvelope_RedPacketIntro_ATTACH_YellowSparksEFX2,
		YellowSparkle3 = DragonRisingSlotEnums.LAYERS_RedEnvelope_RedPacketIntro_ATTACH_YellowSparksEFX3,
		YellowSparkle4 = DragonRisingSlotEnums.LAYERS_RedEnvelope_RedPacketIntro_ATTACH_YellowSparksEFX4,
		RedTrail1 = DragonRisingSlotEnums.LAYERS_RedEnvelope_RedPacketIntro_ATTACH_RedTrailEFX1,
		RedTrail2 = DragonRisingSlotEnums.LAYERS_RedEnvelope_RedPacketIntro_ATTACH_RedTrailEFX2
	}
}
