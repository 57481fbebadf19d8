/*
 * Holds the integer constants the progressive spin-streak slot uses as ids: reel set indices,
 * bonus state ids, sub-state ids for the streak meter and the gem and free-spin pick'em flows, gem
 * kinds, ids of screen coordinate quads, and extra event ids. Each group numbers its members from
 * its own start, so the same value recurs across groups (SSGB_INIT, GEM_SUBSTATE_INIT and
 * FS_PICKEM_SUBSTATE_INIT are all 0). A value therefore has meaning only within its group. A group
 * that ends in a COUNT entry gives the number of members before it, suited to an array size or a
 * loop bound.
 */
using UnityEngine;
using RENNOTIA.Foundation.Slot.Hydra.SpinStreak.Progressive;


namespace RENNOTIA.Foundation.Slot.Hydra.SpinStreak.Progressive {
/// <summary>
/// Holds only const fields, so members are read through the class name and no instance is needed.
/// </summary>
public class HydraSpinStreakProgressiveSlotEnums {
	///------------------ Reel Sets ------------------
		public const int REEL_SET_MAIN	= 0 ;
		public const int REEL_SET_FREE	= 1 ;
		public const int REEL_SET_COUNT	= 2 ;

	///------------------ Bonus States ------------------
		public const int BONUS_FREE_SPINS			= 17 + 75 ;
		public const int BONUS_TRANS_IN				= 18 + 75 ;
		public const int BONUS_TRANS_OUT			= 19 + 75 ;
		public const int BONUS_TALLY				= 20 + 75 ;
		public const int BONUS_CLICK_TO_CONTINUE	= 21 + 75 ;
		public const int BONUS_GIFT_BOX_PICKEM		= 22 + 75 ;
		public const int BONUS_GEM_PICKEM			= 23 + 75 ;
		public const int BONUS_RETRIGGER			= 24 + 75 ;
		public const int BONUS_FS_PICKEM			= 25 + 75 ;

	///------------------ Streaks States ------------------
		public const int SSGB_INIT					= 0 ;
		public const int SSGB_WAIT_FOR_INPUT		= 1 ;
		public const int SSGB_SHOW_PRIZE			= 2 ;
		public const int SSGB_SHOW_LOST_PRIZES		= 3 ;
		public const int SSGB_APPEND_METER			= 4 ;
		public const int SSGB_APPEND_METER_TIME		= 5 ;
		public const int SSGB_APPEND_METER_END		= 6 ;
		public const int SSGB_END_PICKEM			= 7 ;

	///------------------ Streaks Info ------------------
		public const int SPINSTREAK_PROG_GIFTBOX_BUTTON_COUNT	= 10 ;
		
	///------------------ Streaks Parts ------------------
		public const int SSPM_PARTS_BOTTOM_CORNER 	= 0 ;
		public const int SSPM_PARTS_MID_BOT			= 1 ;
		public const int SSPM_PARTS_MID_TOP			= 2 ;
		public const int SSPM_PARTS_TOP				= 3 ;

	///------------------ Pick Em Sub States------------------
		public const int GEM_SUBSTATE_INIT 					= 0 ;
		public const int GEM_SUBSTATE_PERFORMING_INTRO		= 1 ;
		public const int GEM_SUBSTATE_WAIT_FOR_PICK			= 2 ;
		public const int GEM_SUBSTATE_REVEALING_PRIZES		= 3 ;
		public const int GEM_SUBSTATE_MOVE_PANEL_DOWN		= 4 ;
		public const int GEM_SUBSTATE_END					= 5 ;

	///------------------ Pick Em FS Sub States------------------
		public const int FS_PICKEM_SUBSTATE_INIT 				= 0 ;
		public const int FS_PICKEM_SUBSTATE_WAIT_FOR_CLICK			= 1 ;
		public const int FS_PICKEM_SUBSTATE_EVALUATE_PRIZE			= 2 ;
		public const int FS_PICKEM_SUBSTATE_REVEAL_OTHER_PRIZES		= 3 ;
		public const int FS_PICKEM_SUBSTATE_APPEND_STREAK_METER		= 4 ;
		public const int FS_PICKEM_SUBSTATE_END_BONUS				= 5 ;
		
	///------------------ Pick Em Gems------------------
		public const int GEM_PICKEM_RUBY		= 0 ;
		public const int GEM_PICKEM_EMERALD		= 1 ;
		public const int GEM_PICKEM_SAPPHIRE	= 2 ;
		public const int GEM_PICKEM_DIAMOND		= 3 ;
		public const int GEM_PICKEM_COUNT		= 4 ;
		public const int GEM_PICKEM_PICKEM_COUNT	= 5 ;
		
	///------------------ Quad IDs ------------------
		public const int COORDS_Background					= 0 ;
		public const int COORDS_Symbol1						= 1 ;
		public const int COORDS_Symbol2						= 2 ;
		public const int COORDS_Symbol3						= 3 ;
		public const int COORDS_Symbol4						= 4 ;
		public const int COORDS_Symbol5						= 5 ;
		public const int COORDS_Symbol6						= 6 ;
		public const int COORDS_Symbol7						= 7 ;
		public const int COORDS_Symbol8						= 8 ;
		public const int COORDS_Symbol9						= 9 ;
		public const int COORDS_Symbol10					= 10 ;
		public const int COORDS_Symbol11					= 11 ;
		public const int COORDS_Symbol12					= 12 ;
		public const int COORDS_Symbol13					= 13 ;
		public const int COORDS_Symbol14					= 14 ;
		public const int COORDS_Symbol15					= 15 ;
		/// <summary>
		/// The bar frame and flash bar pieces alternate left then right, except the three flash bar
		/// rects, which list all left ids, 24 to 26, before the right ids, 27 to 29.
		/// </summary>
		public const int COORDS_BarFrame_Left				= 16 ;
		public const int COORDS_BarFrame_Right				= 17 ;
		public const int COORDS_FlashBarStatic_Left			= 18 ;
		public const int COORDS_FlashBarStatic_Right		= 19 ;
		public const int COORDS_FlashBarFlames_Left			= 20 ;
		public const int COORDS_FlashBarFlames_Right		= 21 ;
		public const int COORDS_FlashBarWhiteL_Left			= 22 ;
		public const int COORDS_FlashBarWhiteL_Right		= 23 ;
		public const int COORDS_FlashBarRect1_Left			= 24 ;
		public const int COORDS_FlashBarRect2_Left			= 25 ;
		public const int COORDS_FlashBarRect3_Left			= 26 ;
		public const int COORDS_FlashBarRect1_Right			= 27 ;
		public const int COORDS_FlashBarRect2_Right			= 28 ;
		public const int COORDS_FlashBarRect3_Right			= 29 ;
		public const int COORDS_DashPanel					= 30 ;
		public const int COORDS_StreakMeter					= 31 ;
		public const int COORDS_ProgressiveStreaks			= 32 ;
		public const int COORDS_CreditsMeter				= 33 ;
		public const int COORDS_HelpButton					= 34 ;
		public const int COORDS_WinMeter					= 35 ;
		public const int COORDS_TotalBetMeter				= 36 ;
		public const int COORDS_ReelFrame					= 37 ;
		public const int COORDS_ProgressiveWinPanel			= 38 ;
		public const int COORDS_CreditsWonPanel				= 39 ;
		public const int COORDS_ProgressiveWinFontRect		= 40 ;
		public const int COORDS_CreditsWonPanelFontRect		= 41 ;
		public const int COORDS_MessageBarFontRect			= 42 ;
		public const int COORDS_CreditsFontRect				= 43 ;
		public const int COORDS_ProgressiveStreaksFontRect	= 44 ;
		public const int COORDS_TotalBetFontRect			= 45 ;
		public const int COORDS_WinFontRect					= 46 ;
		/// <summary>
		/// The free-spin credits and total bet meters have their own ids, 47 and 49, apart from the
		/// main-game ids 33 and 36.
		/// </summary>
		public const int COORDS_CreditsMeter_FS				= 47 ;
		public const int COORDS_FSRemaining					= 48 ;
		public const int COORDS_TotalBetMeter_FS			= 49 ;
		public const int COORDS_FSCreditsFontRect			= 50 ;
		public const int COORDS_FSTotalBetFontRect			= 51 ;
		public const int COORDS_FSRemainingFontRect			= 52 ;
		public const int COORDS_AdditionalFS				= 53 ;
		public const int COORDS_AdditonalFSFontRect			= 54 ;
		public const int COORDS_GiftBoxPanel				= 55 ;
		public const int COORDS_GemBox1						= 56 ;
		public const int COORDS_GemBox2						= 57 ;
		public const int COORDS_GemBox3						= 58 ;
		public const int COORDS_GemBox4						= 59 ;
		public const int COORDS_GemBox5						= 60 ;
		public const int COORDS_GemBox6						= 61 ;
		public const int COORDS_GemBox7						= 62 ;
		public const int COORDS_GemBox8						= 63 ;
		public const int COORDS_GemBox9						= 64 ;
		public const int COORDS_GemBox10					= 65 ;
		public const int COORDS_Streaks1					= 66 ;
		public const int COORDS_Streaks2					= 67 ;
		public const int COORDS_Streaks3					= 68 ;
		public const int COORDS_Streaks4					= 69 ;
		public const int COORDS_Streaks5					= 70 ;
		public const int COORDS_Streaks6					= 71 ;
		public const int COORDS_Streaks7					= 72 ;
		public const int COORDS_Streaks8					= 73 ;
		public const int COORDS_Streaks9					= 74 ;
		public const int COORDS_Streaks10					= 75 ;
		public const int COORDS_GiftBoxInfo					= 76 ;
		public const int COORDS_GiftBoxFontRect1			= 77 ;
		public const int COORDS_GiftBoxFontRect2			= 78 ;
		public const int COORDS_GiftBoxFontRect3			= 79 ;
		public const int COORDS_GiftBoxFontRect4			= 80 ;
		public const int COORDS_GiftBoxFontRect5			= 81 ;
		public const int COORDS_GiftBoxFontRect6			= 82 ;
		public const int COORDS_GiftBoxFontRect7			= 83 ;
		public const int COORDS_GiftBoxFontRect8			= 84 ;
		public const int COORDS_GiftBoxFontRect9			= 85 ;
		public const int COORDS_GiftBoxFontRect10			= 86 ;
		public const int COORDS_GemPanel					= 87 ;
		public const int COORDS_PanelPopUp					= 88 ;
		public const int COORDS_PanelPopUpFontRect			= 89 ;
		public const int COORDS_GemWonIntro					= 90 ;
		public const int COORDS_GemWon_Left					= 91 ;
		public const int COORDS_GemWon_Right				= 92 ;
		/// <summary>
		/// Five-entry runs, each in order: GemSpin n is 92 + n, GemSpinClickRect n is 97 + n,
		/// GemBurst n is 102 + n, Credits n is 107 + n, GemCreditsFontRect n is 112 + n,
		/// ProgressivePlus n is 117 + n, and GemZoom n is 122 + n, so GemBurst3 is 105.
		/// </summary>
		public const int COORDS_GemSpin1					= 93 ;
		public const int COORDS_GemSpin2					= 94 ;
		public const int COORDS_GemSpin3					= 95 ;
		public const int COORDS_GemSpin4					= 96 ;
		public const int COORDS_GemSpin5					= 97 ;
		public const int COORDS_GemSpinClickRect1			= 98 ;
		public const int COORDS_GemSpinClickRect2			= 99 ;
		public const int COORDS_GemSpinClickRect3			= 100 ;
		public const int COORDS_GemSpinClickRect4			= 101 ;
		public const int COORDS_GemSpinClickRect5			= 102 ;
		public const int COORDS_GemBurst1					= 103 ;
		public const int COORDS_GemBurst2					= 104 ;
		public const int COORDS_GemBurst3					= 105 ;
		public const int COORDS_GemBurst4					= 106 ;
		public const int COORDS_GemBurst5					= 107 ;
		public const int COORDS_Credits1					= 108 ;
		public const int COORDS_Credits2					= 109 ;
		public const int COORDS_Credits3					= 110 ;
		public const int COORDS_Credits4					= 111 ;
		public const int COORDS_Credits5					= 112 ;
		public const int COORDS_GemCreditsFontRect1			= 113 ;
		public const int COORDS_GemCreditsFontRect2			= 114 ;
		public const int COORDS_GemCreditsFontRect3			= 115 ;
		public const int COORDS_GemCreditsFontRect4			= 116 ;
		public const int COORDS_GemCreditsFontRect5			= 117 ;
		public const int COORDS_ProgressivePlus1			= 118 ;
		public const int COORDS_ProgressivePlus2			= 119 ;
		public const int COORDS_ProgressivePlus3			= 120 ;
		public const int COORDS_ProgressivePlus4			= 121 ;
		public const int COORDS_ProgressivePlus5			= 122 ;
		public const int COORDS_GemZoom1					= 123 ;
		public const int COORDS_GemZoom2					= 124 ;
		public const int COORDS_GemZoom3					= 125 ;
		public const int COORDS_GemZoom4					= 126 ;
		public const int COORDS_GemZoom5					= 127 ;
		public const int COORDS_PanelPopUpText				= 128 ;
		public const int COORDS_IsWorth						= 129 ;
		public const int COORDS_SelectAGem					= 130 ;
		public const int COORDS_GemAwardedText				= 131 ;

		/// <summary>
		/// Bonus meters come as a gems set and a gift box set, win then credits in each, and their
		/// font rects at 136 to 139 follow the same order as the meters at 132 to 135.
		/// </summary>
		public const int COORDS_BonusWinMeter_Gems		= 132 ;
		public const int COORDS_BonusCreditsMeter_Gems		= 133 ;
		public const int COORDS_BonusWinMeter_GiftBox		= 134 ;
		public const int COORDS_BonusCreditsMeter_GiftBox	= 135 ;
		public const int COORDS_BonusWinFontRect_Gems		= 136 ;
		public const int COORDS_BonusCreditsFontRect_Gems	= 137 ;
		public const int COORDS_BonusWinFontRect_GiftBox	= 138 ;
		public const int COORDS_BonusCreditsFontRect_GiftBox	= 139 ;
		public const int COORDS_Flare						= 140 ;
		public const int COORDS_BigWinPanel				= 141 ;
		public const int COORDS_BigWinText				= 142 ;
		public const int COORDS_BigWinFontRect			= 143 ;
		public const int COORDS_ReturnToGameButton			= 144 ;
		public const int COORDS_NextButton					= 145 ;
		public const int COORDS_BackButton					= 146 ;

		/// <summary>
		/// COORDS_COUNT is one more than the last id, 146, so it can size a table indexed by every
		/// coordinate id; an id added after 146 needs this value raised to match.
		/// </summary>
		public const int COORDS_COUNT = 147 ;

	///------------------ Additional Events ------------------
		public const int EVENT_GEM_PICKEM_BEGIN = 0 ;
		public const int EVENT_GEM_PICKEM_END = 1 ;
		public const int EVENT_TRANS_IN_BEGIN = 2 ;
		public const int EVENT_TRANS_IN_END = 3 ;
} ;
} //end namespace RENNOTIA.Foundation.Slot.Hydra.SpinStreak.Progressive
