namespace RENNOTIA.Foundation.Slot.Hydra.OriginalIP2015HD.BeatItMegaMoneyburst
{
	/// <summary>
	/// Symbol ids the slot game names, those of BeatItMegaMoneyburstSlotEnums: MICHEAEL and GANGNAM
	/// the feature reels' symbols, MICHEAEL_2G and GRASS2 the top and bottom halves of the big 2x2
	/// Michael, NUMBER the blank the big Michael reel shows elsewhere, NONE the last plain line
	/// symbol (the symbols up to it turn wild by parity, odd with Michael and even with the Gang).
	/// </summary>
	public enum MoneyBurstSymbols
	{
		WILD = BeatItMegaMoneyburstSlotEnums.SYMBOL_WILD,
		NONE = BeatItMegaMoneyburstSlotEnums.SYMBOL_L,
		MICHEAEL = BeatItMegaMoneyburstSlotEnums.SYMBOL_MICHAEL,
		GANGNAM = BeatItMegaMoneyburstSlotEnums.SYMBOL_GANG,
		MICHEAEL_2G = BeatItMegaMoneyburstSlotEnums.SYMBOL_BIG_MICHAEL_TOP,
		GRASS2 = BeatItMegaMoneyburstSlotEnums.SYMBOL_BIG_MICHAEL_BOTTOM,
		NUMBER = BeatItMegaMoneyburstSlotEnums.SYMBOL_BLANK,
		BONUS = BeatItMegaMoneyburstSlotEnums.SYMBOL_BONUS,
		NUMBER_OF_MONEYBURST_SYMBOLS = BeatItMegaMoneyburstSlotEnums.SYMBOL_COUNT
	}

	/// <summary>
	/// Layer indices of the game's compositions: the LAYERS_ constant of BeatItMegaMoneyburstSlotEnums
	/// for the particle or font the game puts on each layer; the free-spin intro's masks are its
	/// first three layers, above the spin-count layers 42 to 44.
	/// </summary>
	public enum BeatItMegaMoneyBurstAEIDs
	{
		INTRO_NULL_MASK = 0,
		INTRO_BULLET_MASK = 1,
		INTRO_WILD_MASK_BULLET = 2,
		GANG_LDG_GANGSYMBOL_LANDING = BeatItMegaMoneyburstSlotEnums.LAYERS_BG_Feature_Land_BG_Feature_Land_ATTACH_BG_Feature_Land_GangEFX,
		MJLDG_MGSYMBOL_LANDING = BeatItMegaMoneyburstSlotEnums.LAYERS_BG_Feature_Land_BG_Feature_Land_ATTACH_BG_Feature_Land_MJEFX,
		PAYING_2X2_BONUS_SYMBOL_FX = BeatItMegaMoneyburstSlotEnums.LAYERS_BG_SymBonus_Pay_BG_SymBonus_Pay_ATTACH_BG_Sym_Bonus_PayEFX,
		FRONT_GRUNGE_EXIT = BeatItMegaMoneyburstSlotEnums.LAYERS_FG_TransIntro_v1_08_FG_TransIntro_ATTACH_FG_TransIntro_FallingDirt_ExitEFX,
		TRANSITIONINTO_FALLINGDIRT = BeatItMegaMoneyburstSlotEnums.LAYERS_FG_TransIntro_v1_08_FG_TransIntro_ATTACH_FG_TransIntro_FallingDirtEFX,
		TRANSITIONINTO_SPRAYPARTICLES = BeatItMegaMoneyburstSlotEnums.LAYERS_FG_TransIntro_v1_08_FG_TransIntro_ATTACH_FG_TransIntro_SprayEFX,
		TALLY_TEXT_FONT = BeatItMegaMoneyburstSlotEnums.LAYERS_FG_TransOutro_v1_04_FG_TransOutro_ATTACH_TallyFontRect,
		TRANSITIONOUT_FALLINGDIRT = BeatItMegaMoneyburstSlotEnums.LAYERS_FG_TransOutro_v1_04_FG_TransOutro_ATTACH_FG_TransOutro_FallingDirtEFX,
		TRANSITIONOUT_SPRAYPARTICLES = BeatItMegaMoneyburstSlotEnums.LAYERS_FG_TransOutro_v1_04_FG_TransOutro_ATTACH_FG_TransOutro_SprayEFX,
		INTROMOVIE_FALLINGDIRT = BeatItMegaMoneyburstSlotEnums.LAYERS_IntroMovie_IntroMovie_ATTACH_IM_FallingDirtEFX,
		INTROMOVIE_SPRAY = BeatItMegaMoneyburstSlotEnums.LAYERS_IntroMovie_IntroMovie_ATTACH_IM_SprayEFX
	}

	/// <summary>
	/// Coordinate indices of BeatItMegaMoneyburstSlotEnums the game reads its rects from: the two
	/// stacked halves of reels 1 and 2, reels 3 to 5, the clip rects of the Michael and Gang reels
	/// and of the big 2x2 Michael, the symbol size and the paytable glass.
	/// </summary>
	public enum BeatItMegaMoneyBurstTextureArtToEnums
	{
		REEL_5_CLIP = BeatItMegaMoneyburstSlotEnums.COORDS_Reel5,
		REEL_4_CLIP = BeatItMegaMoneyburstSlotEnums.COORDS_Reel4,
		REEL_3_CLIP = BeatItMegaMoneyburstSlotEnums.COORDS_Reel3,
		SYMBOLS_MAIN = BeatItMegaMoneyburstSlotEnums.COORDS_SymbolSize,
		REEL_2_CLIP_BOTTOM = BeatItMegaMoneyburstSlotEnums.COORDS_Reel2_2,
		REEL_2_CLIP_TOP = BeatItMegaMoneyburstSlotEnums.COORDS_Reel2_1,
		REEL_1_CLIP_BOTTOM = BeatItMegaMoneyburstSlotEnums.COORDS_Reel1_2,
		REEL_1_CLIP_TOP = BeatItMegaMoneyburstSlotEnums.COORDS_Reel1,
		BIG_MICHAEL_REEL_CLIP = BeatItMegaMoneyburstSlotEnums.COORDS_2x2Symbol,
		GANG_REEL_CLIP = BeatItMegaMoneyburstSlotEnums.COORDS_LargeSymbol2Clip,
		MJ_REEL_CLIP = BeatItMegaMoneyburstSlotEnums.COORDS_LargeSymbol1Clip,
		PAYCHART_GLASS = BeatItMegaMoneyburstSlotEnums.COORDS_Paytables
	}
}
