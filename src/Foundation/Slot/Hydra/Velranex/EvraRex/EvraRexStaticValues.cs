namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.EvraRex
{
	/// <summary>
	/// Symbol ids under the names the asset map and game switch on (the SYMBOL_ numbers): A/A2 and
	/// B/B2 are the top and bottom halves of the tall symbols, the _BONUS symbols the wheel
	/// variants, BNS_Trigger the scatter, JP_Trigger the wheel (jackpot) trigger.
	/// </summary>
	public static class EvraRexStaticValues
	{
		public const int SYM_WILD_IDX = EvraRexSlotEnums.SYMBOL_WILD;
		public const int SYM_A_IDX = EvraRexSlotEnums.SYMBOL_A_TOP;
		public const int SYM_A2_IDX = EvraRexSlotEnums.SYMBOL_A_BOTTOM;
		public const int SYM_B_IDX = EvraRexSlotEnums.SYMBOL_B_TOP;
		public const int SYM_B2_IDX = EvraRexSlotEnums.SYMBOL_B_BOTTOM;
		public const int SYM_C_IDX = EvraRexSlotEnums.SYMBOL_C;
		public const int SYM_C_BONUS_IDX = EvraRexSlotEnums.SYMBOL_C_WHEEL;
		public const int SYM_D_IDX = EvraRexSlotEnums.SYMBOL_D;
		public const int SYM_E_IDX = EvraRexSlotEnums.SYMBOL_E;
		public const int SYM_E_BONUS_IDX = EvraRexSlotEnums.SYMBOL_E_WHEEL;
		public const int SYM_F_IDX = EvraRexSlotEnums.SYMBOL_F;
		public const int SYM_G_IDX = EvraRexSlotEnums.SYMBOL_G;
		public const int SYM_G_BONUS_IDX = EvraRexSlotEnums.SYMBOL_G_WHEEL;
		public const int SYM_H_IDX = EvraRexSlotEnums.SYMBOL_H;
		public const int SYM_I_BONUS_IDX = EvraRexSlotEnums.SYMBOL_H_WHEEL;
		public const int SYM_I_IDX = EvraRexSlotEnums.SYMBOL_I;
		public const int SYM_J_IDX = EvraRexSlotEnums.SYMBOL_J;
		public const int SYM_J_BONUS_IDX = EvraRexSlotEnums.SYMBOL_J_WHEEL;
		public const int SYM_BNS_Trigger_IDX = EvraRexSlotEnums.SYMBOL_SCATTER;
		public const int SYM_BNS_Trigger_Wild_IDX = EvraRexSlotEnums.SYMBOL_SCATTER_WILD;
		public const int SYM_JP_Trigger_IDX = EvraRexSlotEnums.SYMBOL_WHEEL;
		public const int SYM_JP_Wild_Trigger_IDX = EvraRexSlotEnums.SYMBOL_WHEEL_WILD;
		public const int SYM_MeteorWild_IDX = EvraRexSlotEnums.SYMBOL_METEOR_WILD;
		public const int SYM_MoonWild_IDX = EvraRexSlotEnums.SYMBOL_BONUS_MOON;
	}
}
