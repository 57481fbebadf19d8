namespace RENNOTIA.Foundation.Slot.Hydra.LockItLink.LockItLinkEurekaReelBlast
{
	/// <summary>
	/// Base symbol ids of Eureka Reel Blast under the names the renderers use. The values are the
	/// symbol ids of LockItLinkEurekaReelBlastSlotEnums: MAN to BUCKET are symbols A to E (the asset
	/// map loads Sym_A to Sym_E for them) and A, K, Q, J are symbols F to I (Sym_F to Sym_I).
	/// </summary>
	public enum EurekaSymbols
	{
		SB_WILD_SYMBOL = LockItLinkEurekaReelBlastSlotEnums.SYMBOL_WILD,
		SB_SYM_MAN = LockItLinkEurekaReelBlastSlotEnums.SYMBOL_A,
		SB_SYM_DONKEY = LockItLinkEurekaReelBlastSlotEnums.SYMBOL_B,
		SB_SYM_CART = LockItLinkEurekaReelBlastSlotEnums.SYMBOL_C,
		SB_SYM_CAP = LockItLinkEurekaReelBlastSlotEnums.SYMBOL_D,
		SB_SYM_BUCKET = LockItLinkEurekaReelBlastSlotEnums.SYMBOL_E,
		SB_SYM_A = LockItLinkEurekaReelBlastSlotEnums.SYMBOL_F,
		SB_SYM_K = LockItLinkEurekaReelBlastSlotEnums.SYMBOL_G,
		SB_SYM_Q = LockItLinkEurekaReelBlastSlotEnums.SYMBOL_H,
		SB_SYM_J = LockItLinkEurekaReelBlastSlotEnums.SYMBOL_I,
		SB_SCATTER_A = LockItLinkEurekaReelBlastSlotEnums.SYMBOL_SCATTERA,
		SB_SCATTER_B = LockItLinkEurekaReelBlastSlotEnums.SYMBOL_SCATTERB
	}
}
