namespace RENNOTIA.Foundation.Slot.Hydra.LockItLink.LockItLinkNightLifeValentine
{
	// Layer ids of the game's AE compositions that the asset map replaces with its own sprites.
	// The values are the LAYERS_* attach points of LockItLinkNightLifeValentineSlotEnums for the same
	// composition and the same kind of sprite (banner, particle, font, heart).

	public enum Sym_HeartPulse_AECompData_Layers
	{
		SymbolSprite = LockItLinkNightLifeValentineSlotEnums.LAYERS_Sym_HeartPulse_Attach_HeartSym,
		InsideHeartSprite1 = LockItLinkNightLifeValentineSlotEnums.LAYERS_Sym_HeartPulse_Attach_HeartInside,
		InsideHeartSprite2 = LockItLinkNightLifeValentineSlotEnums.LAYERS_Sym_HeartPulse_Attach_HeartInsideAdditive
	}

	public enum Sym_RedHeartIntro_AECompData_Layers
	{
		FontSprite = LockItLinkNightLifeValentineSlotEnums.LAYERS_Sym_RedHeartIntro_Attach_HeartFontRect
	}

	/// <summary>
	/// The layer takes the jackpot banner texture.
	/// </summary>
	public enum Sym_GoldHeartIntro_AECompData_Layers
	{
		BannerParticles = LockItLinkNightLifeValentineSlotEnums.LAYERS_Sym_GoldHeartIntro_Attach_HeartBanner
	}

	/// <summary>
	/// The layer takes the jackpot banner texture.
	/// </summary>
	public enum SymHeartGoldStatic_AECompData_Layers
	{
		BannerParticles = LockItLinkNightLifeValentineSlotEnums.LAYERS_Sym_SymHeartGoldStatic_Attach_HeartBanner
	}

	/// <summary>
	/// The same layer is used for the grand and the major loop (both 19).
	/// </summary>
	public enum Banners_GrandLoop_AECompData_Layers
	{
		BannerParticles = LockItLinkNightLifeValentineSlotEnums.LAYERS_Banners_GrandLoop_Attach_BannerEFX
	}

	public enum Sym_HeartLand_Layers
	{
		GlowParticles = LockItLinkNightLifeValentineSlotEnums.LAYERS_Sym_HeartLand_Attach_HeartLandEFX
	}

	/// <summary>
	/// The layer takes the transition particle; used for the short and the long transition.
	/// </summary>
	public enum LI_Transition_AECompData_Layers
	{
		NINA_FILLER = LockItLinkNightLifeValentineSlotEnums.LAYERS_LI_Transition_Attach_LITransEFX
	}

	/// <summary>
	/// ASPIN is the first of the five spin meter number layers (ASPIN + 0 to ASPIN + 4); PARTICLES
	/// the meter's particle layer.
	/// </summary>
	public enum Current_GamesRemain_Intro_AECompData_Layers
	{
		ASPIN = LockItLinkNightLifeValentineSlotEnums.LAYERS_Current_GamesRemain_Intro_Attach_SpinMeterOneSmal,
		PARTICLES = LockItLinkNightLifeValentineSlotEnums.LAYERS_Current_GamesRemain_Intro_Attach_SpinMeterEFX
	}
}
