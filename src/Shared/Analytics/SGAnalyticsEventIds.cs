/*
 * Gives each analytics event name a fixed integer, grouped by feature: loading, slot, spin, store,
 * settings, social, popups, challenges, tournaments, jackpots and coin sources. Every value is
 * explicit, so declaration order is not numeric order and moving a line changes nothing, while
 * renumbering changes the id an event carries. Two names alias existing members, and for such
 * shared values Enum.ToString may return either name. None, at 10000, stands well above the
 * assigned range.
 */
namespace RENNOTIA.Shared.Analytics
{
    /// <summary>
    /// Global Analytics Event Ids
    /// </summary>
    public enum SGAnalyticsEventIds
    {
        /// <summary>
        /// Value 2 is not assigned; numbering resumes at 3.
        /// </summary>
        SessionStart = 1,
        LoadingLoginCompleted = 3,
        LoadingLobbyReponse = 4,
        LoadingStoreResponse = 5,
        ReLoginProcedureInit = 6,
        /// <summary>
        /// Listed with the loading events but numbered 142, out of sequence with its neighbours.
        /// </summary>
        LoadingSlotResponse = 142,
        /// <summary>
        /// Value 7 is not assigned either; apart from 2 and 7, every integer from 1 to 145 is used.
        /// </summary>
        SlotClicked = 8,
        SlotDownloadStarted = 9,
        SlotDownloadCancelled = 10,
        SlotDownloaded = 11,
        SlotLoadStarted = 12,
        SlotLoaded = 13,
        SlotImpression = 14,
        /// <summary>
        /// These two take 139 and 140, apart from the 9 to 11 download ids.
        /// </summary>
        SlotDwldStartActual = 139,
        SlotDwldCmpltActual = 140,
        SpinStarted = 15,
        SpinFailed = 16,
        SpinBigWin = 17,
        SpinCompleted = 18,
        StoreImpression = 19,
        StoreItemClicked = 20,
        StorePurchasedStarted = 21,
        StorePurchaseCanceled = 22,
        StorePurchaseFailed = 23,
        StorePurchasedBilled = 24,
        StorePurchaseFailedInServer = 25,
        StorePurchaseCompleted = 26,
        /// <summary>
        /// 145 is the highest assigned id, so a new event needs 146 or above; reusing a number
        /// silently aliases an existing member.
        /// </summary>
        StoreDismiss = 145,
        HTTPError = 27,
        ErrorHandlingInstance = 28,
        SilentError = 137,
        SlotEventInit = 29,
        SlotEventPopupImpression = 30,
        SlotEventPopupClick = 31,
        BottomBarFeaturedSlotButton = 32,
        SlotEventWidgetClick = 33,
        SlotEventMissionCompleted = 135,
        SingleMissionsMissionStarted = 34,
        SingleMissionsWidgetInit = 35,
        SingleMissionsWidgetClicked = 36,
        SingleMissionsMissionCompleted = 37,
        LobbyUnlocked = 38,
        LobbyIconClicked = 39,
        LobbyImpression = 40,
        DailyBonusImpression = 41,
        DailyBonusClaim = 42,
        HourlyBonusClaim = 43,
        SlotUnlocked = 44,
        BottomBarSocialzoneButtonClicked = 45,
        BottomBarMapClicked = 46,
        BottomBarSettingButtonClicked = 47,
        BottomBarMessageButtonClicked = 48,
        BottomBarSlotInfoBttnClicked = 49,
        BottomBarSlotInfoBackBttnClicked = 50,
        BottomBarSlotBetChangeClicked = 51,
        BottomBarMessageButtonTooltip = 52,
        BottomBarRightButtonClicked = 53,
        SettingsLogoutBttnClick = 54,
        SettingsMusicBttnClick = 55,
        /// <summary>
        /// The alias below shares 56, so a switch cannot list both names as separate cases.
        /// </summary>
        SettingsFXBttnClick = 56,
        /// <summary>
        /// The sound-effects toggle's click: the same event as SettingsFXBttnClick.
        /// </summary>
        SettingsSoundBttnClick = SettingsFXBttnClick,
        SettingsVisitUsClick = 57,
        SettingsHelpBttnClick = 58,
        SettingsPrivacyBttnClick = 59,
        SettingsTermsofServiceBttnClick = 60,
        SettingsScreenImpression = 134,
        SocialZoneImpression = 61,
        SocialZoneClickFBConnect = 62,
        SocialZoneClickSendInvite = 63,
        SocialZoneClickGift = 64,
        SocialZoneClickHermitGift = 65,
        SocialZoneClickDragonGift = 66,
        SocialZoneClickCollectSendAll = 67,
        SocialZoneClickExit = 68,
        LobbyPathFriendIconClick = 69,
        SendMisteryGiftPopupClick = 70,
        SocialZoneGiftsSent = 71,
        SocialZoneGiftsCollected = 72,
        SocialZoneInvitesSent = 73,
        SocialZoneInvitesCollected = 74,
        SocialZoneInviteAccepted = 75,
        RateUsPopupInteraction = 76,
        PushSoftPromptPopupInteraction = 77,
        ErrorHandlingPopupInteraction = 78,
        ZendeskPopupInteraction = 79,
        MysteryGiftPopupInteraction = 80,
        IAMPopupInteraction = 81,
        PreviewSlotPopupInteraction = 82,
        PromoSlotPopupInteraction = 83,
        RedirectToURL = 141,
        LUG_Init = 84,
        LUG_Tutorial_Cmplt = 85,
        LUG_BarOpened = 86,
        LUG_BoxClicked = 87,
        LUG_BoxClaimed = 88,
        LUG_BarClosed = 89,
        LUG_Unclaimed_popup_IMP = 90,
        LUG_BoxOpened = 117,
        LUG_Unclaimed_popup_click = 138,
        FBconnectClick = 91,
        InGameLoginFailed = 92,
        LevelUp = 93,
        LoginScreenImpression = 94,
        ChallengesInit = 136,
        ChallengesWidgetClicked = 95,
        ChallengesPopupImp = 96,
        /// <summary>
        /// The alias below shares 97, so a dictionary keyed by this enum treats both names as one
        /// key.
        /// </summary>
        ChallengesPopupClicked = 97,
        /// <summary>
        /// A challenge card clicked in the challenges popup: the same event as ChallengesPopupClicked.
        /// </summary>
        ChallengesChallengeClicked = ChallengesPopupClicked,
        ChallengesCompletedImp = 98,
        ChallengesCompletedClicked = 99,
        ChallengesBigRewardClaimed = 100,
        ChallengesProgRewardClaimed = 101,
        TournamentsInit = 102,
        TournamentsPanelOpened = 103,
        TournamentsPanelClosed = 104,
        TournamentsPanelClicked = 105,
        TournamentWinner = 106,
        TournamentsPopupInteraction = 118,
        JackpotInit = 107,
        JackpotDrawerOpened = 108,
        JackpotDrawerClosed = 109,
        JackpotDrawerClicked = 110,
        BetSelectorImpression = 111,
        BetSelectClicked = 112,
        JackpotWinnerFeature = 113,
        JackpotsPopupInteraction = 119,
        Email_collection_imp = 114,
        Email_collection_click = 115,
        Email_field_validation = 116,
        CoinSourceRedeem = 120,
        CoinSourceLevelUp = 121,
        CoinSourceDailyBonus = 122,
        CoinSourceHourlyBonus = 123,
        CoinSourcePurchase = 124,
        CoinSourceSocialEvent = 125,
        CoinSourceRateUs = 126,
        CoinSourcePromotion = 127,
        CoinSourceSingleMissions = 128,
        CoinSourceChallenges = 129,
        CoinSourceLevelUpGifts = 130,
        CoinSourceJackpots = 131,
        CoinSourceTournaments = 132,
        CoinSourceEmailCollection = 133,
        /// <summary>
        /// The spin tutorial pair takes 143 and 144.
        /// </summary>
        SpinTutorialStart = 143,
        SpinTutorialCompleted = 144,

        // Special Purpose
        None = 10000
    }
}
