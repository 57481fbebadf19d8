/*
 * Gives FireBallIIAfterBurnMathModel constant bonus ids under the names its game code uses. Each
 * id copies one BONUS_ number from FireballIIAfterburnSlotEnums.
 */
namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.FireballIIAfterburn
{
	/// <summary>
	/// Bonus ids of the bonus queue under the names the game uses (the BONUS_ numbers of
	/// FireballIIAfterburnSlotEnums). The five game-in-game bonuses are gigs 1 to 5.
	/// </summary>
	public partial class FireBallIIAfterBurnMathModel
	{
		/// <summary>
		/// These are const, so each value is compiled into the code that reads it. A change to the
		/// source constant reaches another assembly only when that assembly is rebuilt.
		/// </summary>
		public const int FIREBALL_BONUS_COLLECT_ANIMATION = FireballIIAfterburnSlotEnums.BONUS_LAUNCHING_FIREBALLS;
		public const int BALLOON_CLUSTER_BONUS = FireballIIAfterburnSlotEnums.BONUS_GIG1;
		public const int ASTRO_BOY_BONUS = FireballIIAfterburnSlotEnums.BONUS_GIG2;
		public const int PIXIE_BONUS = FireballIIAfterburnSlotEnums.BONUS_GIG3;
		public const int LUCKY_STAR_BONUS = FireballIIAfterburnSlotEnums.BONUS_GIG4;
		/// <summary>
		/// CAT_KAROUSEL is the fifth gig and, unlike the other four gig names, has no _BONUS
		/// suffix.
		/// </summary>
		public const int CAT_KAROUSEL = FireballIIAfterburnSlotEnums.BONUS_GIG5;
		/// <summary>
		/// There are three wheel ids, for the credit, jackpot and free-game wheels, each tied to
		/// its own constant.
		/// </summary>
		public const int WHEEL_BONUS_CREDIT_WHEEL = FireballIIAfterburnSlotEnums.BONUS_CREDIT_WHEEL;
		public const int WHEEL_BONUS_JACKPOT_WHEEL = FireballIIAfterburnSlotEnums.BONUS_JACKPOT_WHEEL;
		public const int FREE_GAME_WHEEL_BONUS_ID = FireballIIAfterburnSlotEnums.BONUS_FREEGAME_WHEEL;
		public const int FADE_IN_BG_METER_ID = FireballIIAfterburnSlotEnums.BONUS_BG_METER;
		public const int FEATURE_TRANS_OUT_BONUS = FireballIIAfterburnSlotEnums.BONUS_FIREBALL_BANNERS_TRANS_OUT;
		public const int FREE_SPIN_TRANS_IN_BONUS = FireballIIAfterburnSlotEnums.BONUS_FG_TRANS_IN;
		public const int FREE_SPIN_TRANS_OUT_BONUS = FireballIIAfterburnSlotEnums.BONUS_FG_TRANS_OUT;
		public const int FREE_SPIN_RETRIGGER = FireballIIAfterburnSlotEnums.BONUS_RETRIGGER;
		/// <summary>
		/// FG_TALLY_BANNER takes the free-game banner transition-out number,
		/// BONUS_FREEGAME_BANNER_TRANS_OUT.
		/// </summary>
		public const int FG_TALLY_BANNER = FireballIIAfterburnSlotEnums.BONUS_FREEGAME_BANNER_TRANS_OUT;
		public const int WIN_AMOUNT_RESET = FireballIIAfterburnSlotEnums.BONUS_RESET_PAYOUT;
		public const int FIVE_OF_A_KIND = FireballIIAfterburnSlotEnums.BONUS_FIVE_OF_A_KIND;
		public const int FG_DUMMY_DELAY_BONUS_ID = FireballIIAfterburnSlotEnums.BONUS_DELAY_DUMMY;
	}
}
