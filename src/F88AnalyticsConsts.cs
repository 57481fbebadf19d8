/// <summary>
/// Collects the string names of analytics events together with the property keys, origin values and
/// data values sent with them, all as public compile-time constants grouped by feature under //@
/// headings. Event names, mostly under EVENT_ and a few under ANALYTICS_, are largely PascalCase,
/// while property keys, origins and data values are lowercase snake case. Because each member is
/// const, its text is copied at compile time into every assembly that reads it, so a changed value
/// reaches only code rebuilt against the new one. Several constants hold identical strings, so
/// distinct constant names do not guarantee distinct keys once logged. The class holds no state and
/// has no methods.
/// </summary>
public class F88AnalyticsConsts
{
    /// <summary>
	/// Spin started.
	/// </summary>
    public const string EVENT_SPIN_STARTED = "SpinStarted";

	/// <summary>
	/// Spin failed.
	/// </summary>
	public const string EVENT_SPIN_FAILED = "SpinFailed";

	/// <summary>
	/// Spin completed.
	/// </summary>
	public const string EVENT_SPIN_COMPLETED = "SpinCompleted";
	
	/// <summary>
	/// Bonus game started.
	/// </summary>
	public const string EVENT_SPIN_BONUS_STARTED = "SpinBonusStarted";
	
	/// <summary>
	/// Bonus game completed. Contains total win for the full bonus.
	/// </summary>
	public const string EVENT_SPIN_BONUS_COMPLETED = "SpinBonusCompleted";
	
	/// <summary>
	/// Free spins started.
	/// </summary>
	public const string EVENT_SPIN_FREE_STARTED = "SpinFreeStarted";
	
	/// <summary>
	/// Free spins completed. Contains total win for the full free spins.
	/// </summary>
	public const string EVENT_SPIN_FREE_COMPLETED = "SpinFreeCompleted";
	
	/// <summary>
	/// Spin finished with a win.
	/// </summary>
	public const string EVENT_SPIN_WIN = "SpinWin";
	
	/// <summary>
	/// Spin won with at least a big win.
	/// </summary>
	public const string EVENT_SPIN_BIG_WIN = "SpinBigWin";
	
	/// <summary>
	/// Player is low on coins.
	/// </summary>
	public const string EVENT_SPIN_LOW_COINS = "SpinLowCoins";
	
	/// <summary>
	/// Player ran out of coins.
	/// </summary>
	public const string EVENT_SPIN_OUT_OF_COINS = "SpinOutOfCoins";
	
	/// <summary>
	/// Spin attempted with a negative bet.
	/// </summary>
	public const string EVENT_SPIN_NEGATIVE_BET = "SpinNegativeBet";
	
	/// <summary>
	/// Slot has been unlocked.
	/// </summary>
	public const string EVENT_SLOT_UNLOCKED = "SlotUnlocked";
	
	/// <summary>
	/// Slot button has been clicked.
	/// </summary>
	public const string EVENT_SLOT_CLICKED = "SlotClicked";
	
	/// <summary>
	/// Slot started downloading.
	/// </summary>
	public const string EVENT_SLOT_DOWNLOAD_STARTED = "SlotDownloadStarted";

    /// <summary>
	/// Slot started downloading.
	/// </summary>
	public const string EVENT_SLOT_DOWNLOAD_ACTUAL_STARTED = "SlotDwldStartActual";
	
	/// <summary>
	/// Slot finished downloading.
	/// </summary>
	public const string EVENT_SLOT_DOWNLOAD_COMPLETED = "SlotDownloadCompleted";
	
    /// <summary>
	/// Slot finished downloading.
	/// </summary>
	public const string EVENT_SLOT_DOWNLOAD_ACTUAL_COMPLETED = "SlotDwldCmpltActual";
	/// <summary>
	/// Slot download cancelled.
	/// </summary>
	public const string EVENT_SLOT_DOWNLOAD_CANCELLED = "SlotDownloadCancelled";
	
	/// <summary>
	/// Slot download failed.
	/// </summary>
	public const string EVENT_SLOT_DOWNLOAD_FAILED = "SlotDownloadFailed";
	
	/// <summary>
	/// Slot loading started.
	/// </summary>
	public const string EVENT_SLOT_LOAD_STARTED = "SlotLoadStarted";
	
	/// <summary>
	/// Slot loading completed.
	/// </summary>
	public const string EVENT_SLOT_LOAD_COMPLETED = "SlotLoadCompleted";
	
	/// <summary>
	/// Slot lobby button clicked.
	/// </summary>
	public const string EVENT_SLOT_SELECTED = "SlotSelected";
	
	/// <summary>
	/// Store popup opened.
	/// </summary>
	public const string EVENT_STORE_IMPRESSION = "StoreImpression";
	
	/// <summary>
	/// Store purchase initiated.
	/// </summary>
	public const string EVENT_STORE_PURCHASE_INITIATED = "StorePurchaseInitiated";
	
	/// <summary>
	/// Store purchase completed.
	/// </summary>
	public const string EVENT_STORE_PURCHASE_COMPLETED = "StorePurchaseCompleted";
	
	/// <summary>
	/// Store purchase failed.
	/// </summary>
	public const string EVENT_STORE_PURCHASE_FAILED = "StorePurchaseFailed";
	
	/// <summary>
	/// Store purchase cancelled.
	/// </summary>
	public const string EVENT_STORE_PURCHASE_CANCELLED = "StorePurchaseCancelled";
	
	//--------------------------------
	//@ Errors
	//--------------------------------
	
	public const string EVENT_ERROR_CONNECTION = "ErrorConnection";
	/// <summary>
	/// ErrorNegativeBankroll is a different string from the spin-level SpinNegativeBet event, so
	/// the two never merge once logged.
	/// </summary>
	public const string EVENT_ERROR_NEGATIVE_BANKROLL = "ErrorNegativeBankroll";
	public const string EVENT_ERROR_POPUP_SLOW = "ErrorPopupSlow";
	
	//--------------------------------
	//@ Coin sources
	//--------------------------------
	public const string EVENT_COIN_SOURCE_COINS_PURCHASES = "CoinSourceCoinsPurchases";
	/// <summary>
	/// Coin-source events here all begin with CoinSource. The Facebook connect source declared
	/// further down keeps that prefix, but RateUsCoinSource and IAMPopupCoinSource do not, so a
	/// prefix match on CoinSource finds only some coin sources.
	/// </summary>
	public const string EVENT_COIN_SOURCE_LEVELUP = "CoinSourceLevelUp";
	public const string EVENT_COIN_SOURCE_NEWPLAYER = "CoinSourceNewPlayer";
	public const string EVENT_COIN_SOURCE_SPIN_WIN = "CoinSourceSpinWin";
	public const string EVENT_COIN_SOURCE_HOURLY_BONUS = "CoinSourceHourlyBonus";
	public const string EVENT_COIN_SOURCE_SLOT_COLLECTIBLES = "CoinSourceSlotCollectibles";
	
	//--------------------------------
	//@ app loading
	//--------------------------------
	
	/// <summary>
	/// Intended use: loading from load shell. contains noting
	/// </summary>
	public const string EVENT_GAME_LOAD_START = "GameLoadStart";

    /// <summary>
	/// Intended use: loading
	/// contains PROPERTY_PARAMETER and PROPERTY_PARAMETER2.
	/// </summary>
	public const string EVENT_GAME_LOAD_COMPLETE = "GameLoadComplete";

	/// <summary>
	/// Lobby impressions have their own event string, distinct from SlotImpression, which is
	/// declared among the bottom-bar slot button events.
	/// </summary>
	public const string EVENT_LOBBY_IMPRESSION = "LobbyImpression";

	//--------------------------------
	//@ login
	//--------------------------------

	public const string EVENT_RELOGIN_PROCEDURE_INIT = "ReLoginProcedureInit";
	
	/// <summary>
	/// Contains: PROPERTY_IS_FB. true- facebook, false - upgraded guest, no value - guest
	/// </summary>
	public const string EVENT_GAME_LOBBY_UNLOCKED = "GameLobbyUnlocked";
	/// <summary>
	/// SettingsClicked sits among the login events, while Logout and the other settings events are
	/// grouped under Settings below. All of them are plain strings, so the grouping has no effect
	/// on what is sent.
	/// </summary>
	public const string EVENT_SETTINGS_CLICKED = "SettingsClicked";
	
	//--------------------------------
	//@ quest
	//--------------------------------
	
	/// <summary>
	/// Occurs when a quest started popup is shown.
	/// </summary>
	public const string EVENT_QUEST_STARTED_SHOWN = "QuestStartedShown";
	
	/// <summary>
	/// Ocurs when a phase completed popup is shown.
	/// </summary>
	public const string EVENT_QUEST_PHASE_SHOWN = "QuestPhaseShown"; 
	
	/// <summary>
	/// Ocurs when a quest ended popup is shown.
	/// </summary>
	public const string EVENT_QUEST_ENDED_SHOWN = "QuestEndedShown";

	/// <summary>
	/// Occurs when a quest started popup is clicked.
	/// </summary>
	public const string EVENT_QUEST_STARTED_CLICKED = "QuestStartedClicked";
	
	/// <summary>
	/// Ocurs when a phase completed popup is clicked.
	/// </summary>
	public const string EVENT_QUEST_PHASE_CLICKED = "QuestPhaseClicked"; 
	
	/// <summary>
	/// Ocurs when a quest ended popup is clicked.
	/// </summary>
	public const string EVENT_QUEST_ENDED_CLICKED = "QuestEndedClicked";
	
	//--------------------------------
	//@ Login funnel
	//--------------------------------
	
	
	/// <summary>
	/// Facebook loginCompleted.
	/// </summary>
	public const string EVENT_FACEBOOK_LOGIN = "FacebookLogin";
	
	/// <summary>
	/// Returned Guest Login Complete.
	/// </summary>
	public const string EVENT_GUEST_LOGIN = "GuestLogin";
	
	/// <summary>
	/// Impression of login screen
	/// </summary>
	public const string EVENT_LOGIN_SCREEN_IMPRESSION = "LoginScreenImpression";
	
	
	//--------------------------------
	//@ Daily Bonus
	//--------------------------------
	
	/// <summary>
	/// Click on Impression of daily bonus screen
	/// </summary>
	public const string EVENT_DAILY_BONUS_IMPRESSION = "DailyBonusImpression";
	/// <summary>
	/// Collect from a daily bonus
	/// </summary>
	public const string EVENT_DAILY_BONUS_COLLECT = "DailyBonusCollected";
	
	/// <summary>
	/// Level gained.
	/// </summary>
	public const string EVENT_LEVEL_UP = "LevelUp";

	/// <summary>
	/// XP Tooltip clicked
	/// </summary>
	public const string EVENT_XP_TOOLTIP_CLICKED = "XpTooltipClicked";

	public const string EVENT_HIDDEN_SLOT_CLICKED = "HiddenSlotClicked";



	//--------------------------------
	//@ Settings
	//--------------------------------

	public const string EVENT_LOGOUT = "Logout";
	/// <summary>
	/// The value shortens Button to Btn, and the next value ends in Click rather than Clicked.
	/// Searches in logged data have to use these exact strings, not the constant names.
	/// </summary>
	public const string EVENT_SETTINGS_MUSIC_BUTTON_CLICKED = "SettingsMusicBtnClicked";
	public const string EVENT_SETTINGS_URL_BASED_BTN_CLICKED = "SettingsUrlBasedBtnClick";
	/// <summary>
	/// FacebookPageClicked is a different event from FBConnectClicked, FBConnectComplete and
	/// FacebookLogin.
	/// </summary>
	public const string EVENT_FACEBOOK_PAGE_CLICKED = "FacebookPageClicked";


	//--------------------------------
	//@ Facebook login on lobby
	//--------------------------------

	public const string EVENT_FB_CONNECT = "FBConnectClicked";


	//--------------------------------
	//@ Bet sizes
	//--------------------------------

	/// <summary>
	/// LOGGING - Bet change.
	/// </summary>
	public const string EVENT_BET_CHANGED = "BottomBarSlotBetChangeClicked"; 

	/// <summary>
	/// Spin Started - Bet change.
	/// </summary>
	public const string EVENT_BET_CHANGED_SPIN_STARTED = "bet_change";

	/// <summary>
	/// Spin Started - Up/Down
	/// </summary>
	public const string EVENT_BET_CHANGED_UP_DOWN = "up/down";

	/// <summary>
	/// Spin Started - Whether the selected bet was eligible for jackpot (major or quest).
	/// </summary>
	public const string EVENT_BET_CHANGED_JACKPOT_ELIGIBLE = "jackpot_eligible";

	//--------------------------------
	//@ Slot collectibles
	//--------------------------------

	//Slot Collectibles
	public const string EVENT_SLOT_COLLECTIBLES_COMPLETED = "SlotCollectiblesCompleted";

	/// <summary>
	/// FBConnectComplete shares the FBConnect prefix with FBConnectClicked, while FacebookLogin and
	/// FacebookLoginDone are separate strings. None of the four is derived from another, so each
	/// needs its own constant.
	/// </summary>
	public const string EVENT_FACEBOOK_LOGIN_COMPLETE = "FBConnectComplete";

	/// <summary>
	/// Carries the CoinSource prefix like the coin-source events declared earlier, so it falls into
	/// the same prefix group even though it is declared apart from them.
	/// </summary>
	public const string EVENT_COIN_SOURCE_FACEBOOK_CONNECT = "CoinSourceFacbookConnect";
	
	
	//@ Misc
	
	public const string EVENT_SILENT_ERROR = "SilentError";
	
	
	//--------------------------------
	//@ Spin Tutorial - Conversion Optimization
	//--------------------------------
	
	public const string EVENT_SPIN_TUTORIAL_STARTED = "SpinTutorialStarted";
	
	/// <summary>
	/// SpinTutorialCompleted is distinct from TutorialCompleted, which is declared near the GDPR
	/// events. The two differ only by the Spin prefix, so choosing the wrong constant sends the
	/// other event.
	/// </summary>
	public const string EVENT_SPIN_TUTORIAL_COMPLETED = "SpinTutorialCompleted";	
	
	
	//--------------------------------
	//@ SocialZone
	//--------------------------------
	
	public const string EVENT_SOCIAL_CENTER_EXIT = "SocialCenterExit";
	/// <summary>
	/// Invite sent.
	/// </summary>
	public const string EVENT_INVITE_SENT = "InviteSent";
		
	/// <summary>
	/// The value ends in Click, not Clicked. ORIGIN_LOBBY_PATH, lobby_path, is a separate lowercase
	/// origin string and is not derived from this event name.
	/// </summary>
	public const string EVENT_LOBBY_PATH_FRIEND_ICON_CLICKED = "LobbyPathFriendIconClick";

	//--------------------------------
	//@ Special Offers - Promotions
	//--------------------------------
	
	public const string EVENT_SPECIAL_OFFER_CHEST_TAP = "SpecialOfferTapToOpenClicked";
	/// <summary>
	/// Values do not mirror names here: the chest tap constant sends SpecialOfferTapToOpenClicked,
	/// while the key constant sends SpecialOfferKeyClicked.
	/// </summary>
	public const string EVENT_SPECIAL_OFFER_KEY_CLICKED = "SpecialOfferKeyClicked";

	//---------------------------------------
	//@ Upsight Rate Us
	//---------------------------------------
	public const string EVENT_RATE_US_IMPRESSION = "RateUsImpression";
	/// <summary>
	/// The rate-us property keys are the PROPERTY_RATE_US_ constants further down.
	/// PROPERTY_RATE_US_REASON sends plain reason, the same string as PROPERTY_REASON.
	/// </summary>
	public const string EVENT_RATE_US_CLICKED = "RateUsClicked";
	public const string EVENT_FEEDBACK_CLICKED = "FeedbackClicked";
	/// <summary>
	/// RateUsCoinSource puts the feature first and CoinSource last, the reverse of the
	/// CoinSource-prefixed events.
	/// </summary>
	public const string EVENT_RATE_US_COIN_SOURCE = "RateUsCoinSource";

	//---------------------------------------
	//@ Must update popup
	//---------------------------------------

	public const string EVENT_MUST_UPDATE_IMPRESSION = "MustUpdateImpression";
	/// <summary>
	/// The keys listed under the Must Update Popup heading, new_version and time_to_tap, are
	/// declared among the property keys below.
	/// </summary>
	public const string EVENT_MUST_UPDATE_ACTION = "MustUpdateAction";

	//---------------------------------------
	//@ Support ticket
	//---------------------------------------
	public const string EVENT_SUPPORT_POPUP_IMPRESSION = "SupportPopupImpression";
	public const string EVENT_SUPPORT_POPUP_CLICKED = "SupportPopupClicked";
	/// <summary>
	/// SupportTicketEvent ends in Event, unlike the Impression and Clicked pair before it.
	/// ticket_id and result are declared among the property keys.
	/// </summary>
	public const string EVENT_SUPPORT_TICKET_EVENT = "SupportTicketEvent";

	//---------------------------------------
	//@ Preview Slots
	//---------------------------------------
	public const string EVENT_PREVIEW_SLOT_POPUP_IMPRESSION = "PreviewSlotPopupImpression";
	public const string EVENT_PREVIEW_SLOT_POPUP_CLICKED = "PreviewSlotPopupClicked";
	/// <summary>
	/// ORIGIN_PREVIEW_ICON and PROPERTY_PREVIEW_ICON both hold preview_icon, one as an origin value
	/// and one as a key, so the same text can appear on both sides of a logged key and value pair.
	/// </summary>
	public const string EVENT_PREVIEW_SLOT_ICON_CLICKED = "PreviewSlotIconClicked";

	//---------------------------------------
	//@ GDPR soft prompt
	//---------------------------------------
	public const string EVENT_SOFT_PROMPT_POPUP_IMPRESSION = "SoftPromptPopupImpression";
	/// <summary>
	/// Soft prompt and GDPR popup events end differently, SoftPromptPopupClicked against
	/// GDPRPopupClick, so click suffixes cannot be assumed uniform.
	/// </summary>
	public const string EVENT_SOFT_PROMPT_POPUP_CLICKED = "SoftPromptPopupClicked";

	/// <summary>
	/// TutorialCompleted differs from SpinTutorialCompleted. Both exist, and swapping them sends a
	/// different event name.
	/// </summary>
	public const string EVENT_TUTORIAL_COMPLETED = "TutorialCompleted";

	/// <summary>
	/// The keys failure_cause and login_failure_cause are separate property constants declared
	/// among the property keys.
	/// </summary>
	public const string EVENT_LOGIN_FAILED = "LoginFailed";

	public const string EVENT_GDPR_POPUP_IMPRESSION = "GDPRPopupImpression";
	public const string EVENT_GDPR_POPUP_CLICKED = "GDPRPopupClick";

	//q32016
	public const string EVENT_ELEMENT_AMOUNT = "element_amount";
	/// <summary>
	/// Despite the EVENT_ prefix, element_amount and element_count are lowercase snake case like
	/// the property keys, as are bet_change, up/down and jackpot_eligible declared earlier.
	/// </summary>
	public const string EVENT_ELEMENT_COUNT = "element_count";

	//---------------------------------------
	//@ In-App Messages
	//---------------------------------------
	public const string EVENT_IAM_POPUP_IMPRESSION = "IAMPopupImpression";
	public const string EVENT_IAM_POPUP_CLICKED = "IAMPopupClicked";
	/// <summary>
	/// IAMPopupCoinSource is another coin source outside the CoinSource prefix. The message_id,
	/// message_type and popup keys listed under In-App Messages sit with the properties.
	/// </summary>
	public const string EVENT_IAM_POPUP_COIN_SOURCE = "IAMPopupCoinSource";

	//---------------------------------------
	//@ Challenges
	//---------------------------------------
	public const string EVENT_CHALLENGES_WIDGET_CLICKED = "ChallengesWidgetClicked";
	/// <summary>
	/// ChallengesPopupEvent ends in Event, while its neighbours end in Impression, Clicked or
	/// ClaimEvent. Several values repeat the word, as in ChallengesChallengeClicked.
	/// </summary>
	public const string EVENT_CHALLENGES_POPUP_EVENT = "ChallengesPopupEvent";
	public const string EVENT_CHALLENGES_POPUP_IMPRESSION = "ChallengesPopupImpression";
	public const string EVENT_CHALLENGES_CHALLENGE_CLICKED = "ChallengesChallengeClicked";
	/// <summary>
	/// The value reads ChallengesChallengeCompleteImpression, while the constant name shortens it
	/// to COMPLETED_IMPRESSION.
	/// </summary>
	public const string EVENT_CHALLENGES_COMPLETED_IMPRESSION = "ChallengesChallengeCompleteImpression";
	public const string EVENT_CHALLENGES_CHALLENGE_CLAIMED = "ChallengesChallengeClaimEvent";
	/// <summary>
	/// The name says REWARD_CLAIMED, but the value adds Big: ChallengesBigRewardClaimEvent.
	/// </summary>
	public const string EVENT_CHALLENGES_REWARD_CLAIMED = "ChallengesBigRewardClaimEvent";

#region challenges_defaults
	/// <summary>
	/// This challenges_defaults region and the one around the bonus challenge keys only fold code
	/// in an editor. #region has no effect on what is compiled or sent.
	/// </summary>
	public const string EVENT_CHALLENGES_BONUS_CHALLENGE_CLAIMED = "ChallengesBonusChallengeClaimEvent";
#endregion
	//---------------------------------------
	//@ Upsight
	//---------------------------------------
	public const string EVENT_UPSIGHT_INITIATE = "UpsightInitiate";
	/// <summary>
	/// The values in this block do not carry the word used in the constant names. They are bare
	/// names such as GameSettingsResponse and LoginResponse, so a filter built from the constant
	/// prefix does not match logged data.
	/// </summary>
	public const string EVENT_UPSIGHT_GAME_SETTINGS_RESPONSE = "GameSettingsResponse";
	public const string EVENT_UPSIGHT_DOWNLOAD_MANIFEST = "DownloadManifest";//Happening More than once
	public const string EVENT_UPSIGHT_DOWNLOAD_UPDATED_BUNDLES = "DownloadUpdatedBundles";//Happening More than once
	/// <summary>
	/// FacebookLoginDone is separate from FacebookLogin and FBConnectComplete, and all three stay
	/// distinct once logged.
	/// </summary>
	public const string EVENT_UPSIGHT_FACEBOOK_LOGIN_DONE = "FacebookLoginDone";
	public const string EVENT_UPSIGHT_LOGIN_RESPONSE = "LoginResponse";
	public const string EVENT_UPSIGHT_LOBBY_RESPONSE = "LobbyResponse";
	public const string EVENT_UPSIGHT_STORE_RESPONSE = "StoreResponse";
	public const string EVENT_UPSIGHT_SLOT_RESPONSE = "SlotResponse";




	/// <summary>
	/// The constant is named for going to the lobby, but the logged value is LobbyIconClicked.
	/// </summary>
	public const string EVENT_GOTO_LOBBY = "LobbyIconClicked";


	public const string EVENT_SLOT_IMPRESSION = "SlotImpression";
	/// <summary>
	/// Both bottom-bar info values spell Button as Bttn. The bet change event shares the same
	/// BottomBarSlot prefix.
	/// </summary>
	public const string EVENT_SLOT_INFO_CLICKED = "BottomBarSlotInfoBttnClicked";
	public const string EVENT_SLOT_INFO_BACK_BTN_CLICKED = "BottomBarSlotInfoBackBttnClicked";
	/// <summary>
	/// These four use an ANALYTICS_ prefix instead of EVENT_, yet their values are event names in
	/// the same PascalCase style. A search for EVENT_ constants misses them.
	/// </summary>
	public const string ANALYTICS_QUEST_MAP_CLICKED = "BottomBarMapClicked";
	public const string ANALYTICS_QUEST_MAP_IMPRESSION = "MapImpression";
	public const string ANALYTICS_FLEXIBLE_POPUP_IMPRESSION = "FlexiblePopupImpression";
	public const string ANALYTICS_FLEXIBLE_POPUP_CLICKED = "FlexiblePopupClicked";

	/// <summary>
	/// The value ends in TechnicalEvent, unlike the Error-prefixed names in the Errors group, so
	/// HTTP errors do not share a prefix with ErrorConnection.
	/// </summary>
	public const string EVENT_ERROR_HTTP = "HttpErrorTechnicalEvent";	//P31 FW
	public const string EVENT_ERROR_HANDLING_IMPRESSION = "ErrorHandlingPopupImpression";
	/// <summary>
	/// ErrorHandlingPopupImpression and ErrorHandlingPopupClicked follow the Impression and Clicked
	/// suffix pair that most popups here use.
	/// </summary>
	public const string EVENT_ERROR_HANDLING_CLICKED = "ErrorHandlingPopupClicked";

	//--------------------------------
	//@ Properties KEYS
	//--------------------------------
	public const string PROPERTY_CATEGORY = "category";
	/// <summary>
	/// Several keys differ only by an error_ prefix, such as reason and error_reason or category
	/// and error_category. Each pair is two separate keys.
	/// </summary>
	public const string PROPERTY_ERROR_CATEGORY = "error_category";
	public const string PROPERTY_REASON_DATA = "reason_data";
    public const string PROPERTY_ERROR_ID = "error_id";
	public const string PROPERTY_ERROR_TYPE = "error_type";
	public const string PROPERTY_URL = "url";
	/// <summary>
	/// PROPERTY_RATE_US_REASON holds this same reason string, so values set through either constant
	/// land under one key.
	/// </summary>
	public const string PROPERTY_REASON = "reason";
	public const string PROPERTY_ERROR_REASON = "error_reason";
	public const string PROPERTY_STATE = "state";
	public const string PROPERTY_GAME_STATE = "game_state";
	
	public const string PROPERTY_FAILURE_CAUSE = "failure_cause";
	/// <summary>
	/// login_failure_cause is a separate key from failure_cause. A reader of logged data must look
	/// under whichever of the two the sending code used.
	/// </summary>
	public const string PROPERTY_LOGIN_FAILURE_CAUSE = "login_failure_cause";
	
	// General Purpose
	public const string PROPERTY_EMPTY_VALUE = "_";
    public const string PROPERTY_LOBBY_ID = "lobby_id";

	public const string PROPERTY_POPUP_UNIQUE_ID = "popup_unique_id";

	// Error Properties
	public const string PROPERTY_EVENT_TYPE = "event_type";
	
	public const string PROPERTY_LOBBY_TYPE = "lobby_type";
	public const string PROPERTY_SPIN_TYPE = "spin_type";
	
	/// <summary>
	/// lobby_type_chosen is a separate key from lobby_type, not a value of it.
	/// </summary>
	public const string PROPERTY_LOBBY_TYPE_CHOSEN = "lobby_type_chosen";
					
	public const string PROPERTY_NEW_DAILY_BONUS = "new_daily_bonus";
	
	public const string PROPERTY_LEVEL_UP_BONUS = "level_up_bonus";
	public const string PROPERTY_NEW_STORE_LEVEL = "new_store_level";
	
	//q32016 multipliers
	public const string PROPERTY_TOTAL_MULTIPLIER = "total_multiplier";

	public const string PROPERTY_NEW_HOURLY_BONUS = "new_hourly_bonus";
	
	public const string PROPERTY_HIGHER_MAX_BET = "higher_max_bet";
	
	public const string PROPERTY_SLOT_TYPE = "slot_type";
	public const string PROPERTY_SLOT_NAME = "slot_name";
	public const string PROPERTY_UNLOCKED_SLOT_NAME = "unlocked_slot_name";
	/// <summary>
	/// PROPERTY_SPIN_FUNNEL_ORIGIN, declared further down, holds this same origin string, so both
	/// constants write under one key.
	/// </summary>
	public const string PROPERTY_ORIGIN = "origin";
	public const string PROPERTY_FACEBOOK_CLICK_ORIGIN = "fb_click_origin";
	
	//q12017 new lobby+trigger strings.
	public const string PROPERTY_TRIGGER = "trigger";
	public const string PROPERTY_THEME = "theme";
	public const string PROPERTY_LOBBY_PHASE = "lobby_phase";
	/// <summary>
	/// lobby_phase and lobby_change are separate keys. PROPERTY_LOBBY_ORIGIN adds a third lobby
	/// key, lobby_origin, further down.
	/// </summary>
	public const string PROPERTY_LOBBY_CHANGE = "lobby_change";
	//q12017 timer
	public const string PROPERTY_TIME_SINCE_LAST_SPIN_STARTS = "time_since_last_spin_starts";

	/// <summary>
	/// PROPERTY_LOADING_TIME, among the flexible popup keys, holds the same loading_time string.
	/// slot_loading_time is a different key.
	/// </summary>
	public const string PROPERTY_LOAD_TIME = "loading_time";
	public const string PROPERTY_CLICK_TIME = "click_time";
	public const string PROPERTY_TIME_IN_SCREEN = "time_in_screen";

	public const string PROPERTY_LOBBY_LOAD_COUNTER = "lobby_load_counter";
	/// <summary>
	/// These keys spell out completed and started in full, unlike time_since_last_spin_starts just
	/// above, which uses starts.
	/// </summary>
	public const string PROPERTY_TIME_SINCE_LAST_SPIN_COMPLETED = "time_since_last_spin_completed";
	public const string PROPERTY_TIME_SINCE_LAST_FREE_SPIN_STARTED = "time_since_last_free_spin_started";
	public const string PROPERTY_TIME_SINCE_LAST_FREE_SPIN_COMPLETED = "time_since_last_free_spin_completed";
	public const string PROPERTY_FREE_SPIN = "free_spin";
	public const string PROPERTY_AUTO_SPIN = "auto_spin";
	public const string PROPERTY_REGULAR_SPIN = "regular_spin";
	
	public const string PROPERTY_IMPRESSION_ID = "impression_id";
	public const string PROPERTY_COINS = "coins";
	public const string PROPERTY_XP_REWARD = "xp_reward";
	
	public const string PROPERTY_COINS_AWARDED = "coins_awarded";
	public const string PROPERTY_OLD_LEVEL = "old_level";
	public const string PROPERTY_LEVEL_UP_MAX_BET_CHANGED = "max_bet_changed";
	/// <summary>
	/// The value drops the level_up part and is just level_boost, and the neighbouring key sends
	/// max_bet_changed with no level prefix at all.
	/// </summary>
	public const string PROPERTY_LEVEL_UP_BOOST = "level_boost";
	
	public const string PROPERTY_PURCHASE_METHOD = "purchase_method";
	public const string PROPERTY_ITEM_ID = "item_id";
	
	//q32017
	public const string PROPERTY_PURCHASE_ITEM_ID = "purchase_item_id";
	/// <summary>
	/// purchase_item_id and purchase_item_cost are separate from the plain item_id key above.
	/// </summary>
	public const string PROPERTY_PURCHASE_ITEM_COST = "purchase_item_cost";
	//q32016 purchase ftd
	public const string PROPERTY_PURCHASE_FTD = "ftd";
	/// <summary>
	/// last_hourly_collect, hourly_boost and xp_boost are keys of their own, separate from
	/// new_hourly_bonus declared earlier.
	/// </summary>
	public const string PROPERTY_LAST_HOURLY_COLLECT = "last_hourly_collect";
	//q32016 hourly boost
	public const string PROPERTY_HOURLY_BOOST = "hourly_boost";
	//q32016 xp boost
	public const string PROPERTY_XP_BOOST = "xp_boost";
	
    public const string PROPERTY_OTHER_PARAMS = "other_params";

	public const string PROPERTY_AMOUNT_WON = "amount_won";
	public const string PROPERTY_AMOUNT = "amount";
	public const string PROPERTY_CHEST_CLOSE = "chest_close"; 
	/// <summary>
	/// multiplier is a separate key from total_multiplier, which is declared earlier.
	/// </summary>
	public const string PROPERTY_MULTIPLIER = "multiplier";
	
	public const string PROPERTY_COLLECTABLE_AMOUNT = "collectable_amount";
	
	public const string PROPERTY_GIFTS_WAITING = "gifts_waiting";
	public const string PROPERTY_HERMIT_GIFTS_WAITING = "hermit_gifts_waiting";
	public const string PROPERTY_INVITE_ACCEPTED_WAITING = "invite_accepted_waiting";
	public const string PROPERTY_INVITE_ACCEPTED_LEFT = "invite_accepted_left";
	public const string PROPERTY_GIFTS_EXPIRED = "gifts_expired";
	public const string PROPERTY_ELIGABLE_GIFTS_LEFT = "eligible_gifts_left";
	public const string PROPERTY_TOTAL_GIFTS_LEFT = "total_gifts_left";
	public const string PROPERTY_INVITES_SENT = "invites_sent";
	/// <summary>
	/// invite_sent differs from invites_sent just above by one letter. They are two separate keys.
	/// </summary>
	public const string PROPERTY_INVITE_SENT = "invite_sent";
	public const string PROPERTY_GIFTS_COLLECTED = "gifts_collected";
	public const string PROPERTY_HERMIT_GIFTS_COLLECTED = "hermit_gifts_collected";
	public const string PROPERTY_GIFTS_SENT = "gifts_sent";
	public const string PROPERTY_SENT_TO = "sent_to";
	public const string PROPERTY_IS_ALL = "is_all";
	public const string PROPERTY_INVITE_ACCEPTED_COLLECTED = "invite_accepted_collected";
	public const string PROPERTY_TIME_IN_SOCIAL = "time_in_social";
	
	public const string PROPERTY_FRIENDS_COUNT = "friends_count";

	public const string PROPERTY_VALUE = "value";
	
	/// <summary>
	/// This key uses a PARAMETER_ prefix rather than PROPERTY_, and its value facebook_incentive
	/// differs from the constant name.
	/// </summary>
	public const string PARAMETER_FACEBOOK_INCENTIVE_AMOUNT = "facebook_incentive";
	
	public const string PROPERTY_RECEIVED_FROM = "received_from";
	public const string PROPERTY_COLLECT_INVITE_ACCEPTED = "collect_invite_accepted";
	
	public const string PROPERTY_CARD_TYPE = "card_type";
	
	public const string PROPERTY_ACTION = "action";
	public const string PROPERTY_LOCATION = "location";
	/// <summary>
	/// location is also the value of PROPERTY_FLEXIBLE_LOCATION, so flexible popup and general
	/// location data share one key.
	/// </summary>
	public const string PROPERTY_PREVIOUS_LOCATION = "previous_location";
	
	//q22017 Rate us popup
	public const string PROPERTY_RATE_US_RATING = "rating";
	public const string PROPERTY_RATE_US_LAST_BET = "last_bet_amount";

	public const string PROPERTY_RATE_US_LAST_WIN = "last_win_amount";
	/// <summary>
	/// win_amount is separate from last_win_amount above and from amount_won among the spin keys.
	/// </summary>
	public const string PROPERTY_WIN_AMOUNT = "win_amount";
	public const string PROPERTY_BUTTON_TYPE = "button_type";
	public const string PROPERTY_RATE_US_CLICKED_TYPE = "clicked_types";
	public const string PROPERTY_RATE_US_TOTAL_COINS = "total_coins";
	public const string PROPERTY_RATE_US_REASON = "reason";
	
	//Must Update Popup
	public const string PROPERTY_MUST_UPDATE_NEW_VERSION = "new_version";
	public const string PROPERTY_TIME_TO_TAP = "time_to_tap";
	public const string PROPERTY_TICKET_ID = "ticket_id";
	public const string PROPERTY_RESULT = "result";

	public const string PROPERTY_PREVIEW_ICON = "preview_icon";
	public const string PROPERTY_PREVIEW_SLOT_TYPE = "preview_slot_type";

	public const string PROPERTY_PHASE = "phase";
	public const string PROPERTY_TITLE = "title";
	public const string PROPERTY_TYPE = "type";
	public const string PROPERTY_CLICK_TARGET = "click_target";
	public const string PROPERTY_HERMIT_COLLECT = "hermit_collect";
	public const string PROPERTY_IS_FB = "is_fb";
	/// <summary>
	/// The login_type string is also held by a second constant among the response event keys, so
	/// both constants write the same key.
	/// </summary>
	public const string PROPERTY_LOGIN_TYPE = "login_type";

	/// <summary>
	/// on_launch is also held by PROPERTY_FLEXIBLE_ON_LAUNCH, so both constants write the same key.
	/// </summary>
	public const string PROPERTY_ON_LAUNCH = "on_launch";
	public const string PROPERTY_ON_LOGIN = "on_login";
	public const string PROPERTY_FEATURE_SPECIFIC = "feature_specific";

	/// <summary>
	/// These are the two keys named in the GameLoadComplete summary. The strings themselves say
	/// nothing about what is sent under them.
	/// </summary>
	public const string PROPERTY_PARAMETER = "parameter";
	public const string PROPERTY_PARAMETER2 = "parameter2";
	public const string PROPERTY_APP_LAUNCH = "app_launch";

	public const string PROPERTY_TIMER = "timer";
	public const string PROPERTY_BUTTON = "button";

	public const string PROPERTY_LOBBY_ORIGIN = "lobby_origin";

	/// <summary>
	/// The value is pricepoint, with no separator, unlike the snake case keys around it.
	/// </summary>
	public const string PROPERTY_PRICE_POINT_NO_UNDERSCORE = "pricepoint";

	public const string PROPERTY_FEATURE_NAME = "feature_name";
	public const string PROPERTY_TOTAL_COINS_COLLECTED = "total_coins_collected";
	public const string PROPERTY_ADVERTISER_ID = "advertiser_id";
	public const string PROPERTY_BUTTON_CLICK = "button_click";
	public const string PROPERTY_LOBBY_LOAD_MARK = "load_mark";
	/// <summary>
	/// This is the same origin string as PROPERTY_ORIGIN, so a spin funnel origin and any other
	/// origin set on one event land under the same key.
	/// </summary>
	public const string PROPERTY_SPIN_FUNNEL_ORIGIN = "origin";
	public const string PROPERTY_TEAK_LAUNCH = "teak_launch";
	public const string PROPERTY_SAFE_MODE = "safe_mode";

	//Slots tutorial
	public const string PROPERTY_SLOT_INTERACTION_ID = "slot_interaction_unique_id";
	public const string PROPERTY_TIME_IN_POPUP = "time_in_popup";
	public const string PROPERTY_LEVEL = "level";
	/// <summary>
	/// The value is ongoing_objective, and it differs from the plain objective key on the next
	/// line.
	/// </summary>
	public const string PROPERTY_SLOT_EVENT_OBJECTIVE = "ongoing_objective";
	public const string PROPERTY_OBJECTIVE = "objective";
	public const string PROPERTY_TARGET = "target";

	//Profiling
	public const string PROPERTY_MS_SINCE_PREVIOUS = "ms_since_previous";
	public const string PROPERTY_MS_TO_LOAD = "ms_to_load";
	public const string PROPERTY_MS_SINCE_START = "ms_since_start";

	//Q12017
	public const string PROPERTY_NEW_PLAYER = "new_player";
	public const string PROPERTY_EXISTING_PLAYER = "existing_player";

	public const string PROPERTY_IS_JACKPOT = "is_jackpot";
	public const string PROPERTY_SLOT_TIMER = "slot_timer";
	public const string PROPERTY_INFLOW_OUTFLOW = "inflow_outflow";

	public const string PROPERTY_INFLOW = "inflow";
	public const string PROPERTY_OUTFLOW = "outflow";

	//Q22018
	public const string SLOT_ORIGIN_UNIQUE_ID = "slot_origin_unique_id";
	public const string PROPERTY_BOOSTER = "booster";	//teak_launch: contains boost native offer
	public const string PROPERTY_ORIGIN_ID = "origin_id"; //contains hour bonus context names
	public const string PROPERTY_LOAD_TARGET = "load_target";

	//In-App Messages.
	public const string PROPERTY_IAM_MESSAGE_ID = "message_id";
	public const string PROPERTY_IAM_MESSAGE_TYPE = "message_type";
	public const string PROPERTY_POPUP_TYPE = "popup_type";
	public const string PROPERTY_POPUP_ACTION = "popup_action";
	public const string PROPERTY_REDIRECT_TYPE = "redirect_type";
	public const string PROPERTY_UPDATE_APP = "update_app";
	public const string PROPERTY_LINK = "link";

	public const string PROPERTY_SECONDS_LEFT = "seconds_left";

	//Challenges.
	public const string PROPERTY_ACTIVE_CHALLENGES = "active_challenges";
	public const string PROPERTY_CHALLENGE = "challenge";
#region challenges_defaults
	/// <summary>
	/// These two keys sit inside the second challenges_defaults region. The value
	/// active_progress_bonus does not follow the constant name.
	/// </summary>
	public const string PROPERTY_BONUS_CHALLENGE_ACTIVE = "active_progress_bonus";
	public const string PROPERTY_PROG_BONUS_CHALLENGE = "prog_bonus_challenge";
#endregion
	public const string PROPERTY_CHALLENGE_SET_TYPE = "challenge_set_type";
	public const string PROPERTY_CHALLENGE_SET = "challenge_set";
	public const string PROPERTY_CHALLENGE_TYPE = "challenge_type";
	public const string PROPERTY_CHALLENGE_STATE = "challenge_state";
	public const string PROPERTY_CHALLENGE_PROGRESS = "challenge_progress";

	/// <summary>
	/// These are format strings. string.Format(PROPERTY_CHALLENGE_X_TYPE_FORMAT, 2) yields
	/// challenge_2_type, and the state and progress formats give challenge_2_state and
	/// challenge_2_progress. These keys are distinct from the unnumbered challenge_type family
	/// above.
	/// </summary>
	public const string PROPERTY_CHALLENGE_X_TYPE_FORMAT = "challenge_{0}_type";
	public const string PROPERTY_CHALLENGE_X_STATE_FORMAT = "challenge_{0}_state";
	public const string PROPERTY_CHALLENGE_X_PROGRESS_FORMAT = "challenge_{0}_progress";

	public const string PROPERTY_BIG_REWARD_STATE = "big_reward_state";
	public const string PROPERTY_BIG_REWARD = "big_reward";

	public const string PROPERTY_IMPRESSION_ORIGIN = "impression_origin";
	public const string PROPERTY_REWARD_TYPE = "reward_type";

	public const string PROPERTY_CHALLENGE_SET_ID = "challenge_set_id";
	public const string PROPERTY_CHALLENGE_ID = "challenge_id";

	//Upsight
	public const string PROPERTY_UPSIGHT_UPDATE = "update";
	/// <summary>
	/// This holds login_type, the same string as PROPERTY_LOGIN_TYPE, so the two constants are
	/// interchangeable as keys.
	/// </summary>
	public const string PROPERTY_UPSIGHT_LOGIN_TYPE = "login_type";
	/// <summary>
	/// With string.Format, slot_{0} and 3 give slot_3, and lobby_{0} with 3 gives lobby_3. An empty
	/// string argument leaves just slot_ or lobby_.
	/// </summary>
	public const string PROPERTY_SLOT_FORMAT = "slot_{0}";
	public const string PROPERTY_LOBBY_FORMAT = "lobby_{0}";

	//FlexiblePopup
	public const string PROPERTY_FLEXIBLE_CLICKED_BUTTON = "clicked_button";
	/// <summary>
	/// location here is the same key as PROPERTY_LOCATION.
	/// </summary>
	public const string PROPERTY_FLEXIBLE_LOCATION = "location";
	public const string PROPERTY_FLEXIBLE_REDIRECT_TO = "redirects_to";
	public const string PROPERTY_FLEXIBLE_ON_LAUNCH = "on_launch";
	public const string PROPERTY_FLEXIBLE_SECONDS_TO_OPEN = "seconds_to_open";
	/// <summary>
	/// This is the same string as PROPERTY_LOAD_TIME. loading_sequence_time on the next line is a
	/// separate key.
	/// </summary>
	public const string PROPERTY_LOADING_TIME = "loading_time";
	public const string PROPERTY_LOADING_SEQUENCE_TIME = "loading_sequence_time";

  	/// <summary>
  	/// The slot variants of the two loading keys add a slot_ prefix, giving slot_loading_time and
  	/// slot_loading_sequence_time.
  	/// </summary>
  	public const string PROPERTY_SLOT_LOADING_TIME = "slot_loading_time";
	public const string PROPERTY_SLOT_LOADING_SEQUENCE_TIME = "slot_loading_sequence_time";
	public const string PROPERTY_POPUP_VALUE = "popup_value";
	public const string PROPERTY_SLOT_ID = "slot_id";
	//--------------------------------
	//@ events origin keys
	//--------------------------------
	
	public const string PROPERTY_COIN_SOURCE = "coin_source";
    /// <summary>
    /// Impression keys are not uniformly prefixed: the quest keys begin with impression_, while the
    /// daily bonus key is just daily_bonus and the purchase funnel key is store_impression.
    /// </summary>
    public const string IMPRESSION_QUEST_STARTED = "impression_quest_started";
    public const string IMPRESSION_QUEST_ENDED = "impression_quest_ended";

    /// <summary>
    /// daily_bonus is also the value of ORIGIN_DAILY_BONUS, so the same text serves as an
    /// impression key and as an origin.
    /// </summary>
    public const string IMPRESSION_KEY_DAILY_BONUS = "daily_bonus";
    public const string IMPRESSION_KEY_PURCHASE_FUNNEL = "store_impression";

	public const string ORIGIN_SETTINGS = "settings";
    public const string ORIGIN_SETTINGS_BUTTON = "settings_button";

    /// <summary>
    /// ORIGIN_CHALLENGES further down also holds challenges, so either constant produces the same
    /// origin value.
    /// </summary>
    public const string ORIGIN_TYPE_FROM_CHALLENGES = "challenges";
	public const string ORIGIN_SOCIAL = "social_zone";
	public const string ORIGIN_SLOT = "slot";
    public const string ORIGIN_LOBBY = "lobby";
	public const string ORIGIN_PATH = "path";
    public const string ORIGIN_POPUP = "popup";
    /// <summary>
    /// The login origin is login_screen. after_login on the next line is a separate origin, not a
    /// suffix of it.
    /// </summary>
    public const string ORIGIN_LOGIN = "login_screen";
    public const string ORIGIN_AFTER_LOGIN = "after_login";

	public const string ORIGIN_DAILY_BONUS = "daily_bonus";
	public const string ORIGIN_OUT_OF_COINS = "out_of_coins";
	public const string ORIGIN_GIFT_ICON = "gift";
	public const string ORIGIN_ENVELOP_ICON = "envelop";
	public const string ORIGIN_COLLECT = "collect";
	public const string ORIGIN_INVITE = "invite";
	public const string ORIGIN_LOBBY_PATH = "lobby_path";
	
	public const string ORIGIN_AFTER_BUY_COINS = "after_buy_coins";
	/// <summary>
	/// string.Format(ORIGIN_BUY_BUTTON_PREFIX, 3) yields buy_button_3. Passing the constant
	/// unformatted would send the literal {0} format item.
	/// </summary>
	public const string ORIGIN_BUY_BUTTON_PREFIX = "buy_button_{0}"; //use with string.format.
    public const string ORIGIN_QUEST_MAP = "map_icon";
	public const string ORIGIN_GATE = "gate";

	public const string ORIGIN_CHALLENGES = "challenges";

	//Challenges 2.0
	public const string ORIGIN_FEATURE = "feature";

	//q32016 preview (trailers)
	public const string ORIGIN_PREVIEW_ICON = "preview_icon";
	/// <summary>
	/// preview_popup has no key counterpart, while ORIGIN_PREVIEW_ICON above matches the
	/// PROPERTY_PREVIEW_ICON key.
	/// </summary>
	public const string ORIGIN_PREVIEW_POPUP = "preview_popup";
	public const string ORIGIN_SLOT_BACK_TO_LOBBY = "slot_backtolobby_button";
	public const string ORIGIN_BOTTOM_BAR_BUTTON = "bottom_bar_button";

	public const string ORIGIN_SLOT_EVENT_POPUP = "slot_event_popup";
	
	public const string ORIGIN_GENERIC_BUTTON = "generic_button";

	//--------------------------------
	//@ Data keys
	//--------------------------------
	
	
	public const string FACEBOOK_TYPE = "facebook";
	/// <summary>
	/// guest and facebook form a two-value pair with FACEBOOK_TYPE. No other kind has a constant
	/// here.
	/// </summary>
	public const string GUEST_TYPE = "guest";
	
	/// <summary>
	/// Two boolean vocabularies exist, yes and no against true and false, plus dismiss. A reader
	/// comparing logged strings has to know which pair a given key was sent with.
	/// </summary>
	public const string DATA_YES = "yes";
	public const string DATA_NO = "no";
	public const string DATA_TRUE = "true";
	public const string DATA_FALSE = "false";
	public const string DATA_DISMISS = "dismiss";

	/// <summary>
	/// clicked and impression are lowercase values, distinct from the PascalCase Clicked and
	/// Impression suffixes inside event names.
	/// </summary>
	public const string VALUE_CLICKED = "clicked";
	public const string VALUE_IMPRESSION = "impression";

	/// <summary>
	/// default is a plain word, not an empty string.
	/// </summary>
	public const string VALUE_DEFAULT = "default";
}
