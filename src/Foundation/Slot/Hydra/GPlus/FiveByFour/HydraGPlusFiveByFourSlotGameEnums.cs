namespace RENNOTIA.Foundation.Slot.Hydra.GPlus.FiveByFour
{
	/// <summary>
	/// Slots of HydraGPlusFiveByFourSlotGame.pRects_GPlusFiveByFourCoords (43 of them), in the
	/// order InitCoords fills them.
	/// </summary>
	public enum GPlusFiveByFourMappedRect
	{
		kRect_BlackBox,
		kRect_CenterPanelBlackBox,
		kRect_TriggerCTAButton,
		kRect_BackToBaseCTAButton,
		kRect_2FreeSpinsBlackBox,
		kRect_BackToBaseCTABar,
		kRect_CenterPanelTransparentBarArea,
		kRect_SpinningWinNumberCreditsArea,
		kRect_MessageArea,
		kRect_TimerDigitsArea,
		kRect_TimerSeparatorArea,
		kRect_CreditBetDenomArea,
		kRect_Reel0,
		kRect_Reel1,
		kRect_Reel2,
		kRect_Reel3,
		kRect_Reel4,
		kRect_ReelLeftMostMask,
		kRect_BigWin,
		kRect_BigWinCountupRoll,
		kRect_SuperBigWin,
		kRect_SuperBigWinCountupRoll,
		kRect_MegaBigWin,
		kRect_MegaBigWinCountupRoll,
		kRect_FreeSpinsTallyPanel,
		kRect_FreeSpinsTallyText,
		kRect_FiveOfAKindSymbol,
		kRect_FiveOfAKindPlural,
		kRect_FiveOfAKindNumber,
		kRect_RetriggerSprite,
		kRect_ClickToPlay,
		kRect_FreeSpinsText,
		kRect_AwardedText,
		kRect_NumFreeSpinsNotice,
		kRect_TapPromoText,
		kRect_FreeSpinCTA,
		kRect_FreeSpinTapMeter,
		kRect_FreeSpinMiniMeter,
		kRect_MidGameTopperArea,
		kRect_BonusMessageArea,
		kRect_BonusTimerDigitsArea,
		kRect_BonusCreditsArea,
		kRect_BonusMultiplierArea
	}

	/// <summary>
	/// Slots of the five-by-four celebration coordinate list; NumCelebrationCoords sizes it.
	/// </summary>
	public enum GPlusFiveByFourCelebrationCoords
	{
		kCelebrationCoords_CelebrationBig,
		kCelebrationCoords_CelebrationWinCredits,
		kCelebrationCoords_CelebrationBigWin,
		kCelebrationCoords_CelebrationSuperBigWin,
		kCelebrationCoords_CelebrationMegaBigWin,
		kCelebrationCoords_BigWinCountup,
		kCelebrationCoords_SuperBigWinCountup,
		kCelebrationCoords_MegaBigWinCountup,
		NumCelebrationCoords
	}

	/// <summary>
	/// Celebration levels as HydraSlotCelebrations numbers them (level 0 is no celebration).
	/// </summary>
	public enum CelebrationType
	{
		kCelebrationType_BigWin = 1,
		kCelebrationType_SuperBigWin = 2,
		kCelebrationType_MegaBigWin = 3
	}

	/// <summary>
	/// Steps of the free spins "click to continue": wait for the button to be released, then for a
	/// click, then fade out; Invalid when no click to continue is running.
	/// </summary>
	public enum HydraGPlusFiveByFourFSClickToContinueSubState
	{
		kSubState_Invalid = -1,
		kSubState_WaitForMouseButtonUp,
		kSubState_WaitForClick,
		kSubState_FadeOut
	}
}
