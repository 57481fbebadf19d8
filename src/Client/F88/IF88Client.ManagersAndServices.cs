/*
 * Part of the F88 client interface that exposes the managers, services and controllers the client
 * builds, each as a property of its concrete or interface type. Members with only a getter can be
 * read through this interface but not replaced through it. Members with a setter can be assigned
 * by any holder of an IF88Client, so code that reads one cannot assume it stays the same object
 * across calls.
 */
using System;
using UnityEngine;
using RENNOTIA.Services;
using SimpleJSON;
using RENNOTIA.Client.SGTeak;
using RENNOTIA.Platform.TeakServer.Response;
using RENNOTIA.Platform.TeakServer.Request;
using RENNOTIA.Foundation;
using RENNOTIA.Client.F88.Services;

using Object = UnityEngine.Object;

namespace RENNOTIA.Client.F88
{
	/// <summary>
	/// The managers and services F88Client builds and holds.
	/// </summary>
	public partial interface IF88Client
	{
		/// <summary>
		/// Get-only, like Crittercism, Facebook, Store, AdjustService, FeatureControllers,
		/// AssetRequestFactory, MessagingService, GameActionsService and UpsightRestService below.
		/// </summary>
		F88ClientLoadingScreen LoadingScreen { get; }
		F88LobbyManager LobbyManager { get; set; }
		F88QuestMapManager QuestMapManager { get; set; }
		F88FeatureManager FeatureManager { get; set; }
		F88LevelUpManager LevelUpManager { get; set; }
		F88XpBoostManager XpBoostManager { get; set; }
		F88HourlyBonusManager HourlyBonusManager { get; set; }
		F88CollectibleManager CollectibleManager { get; set; }
		F88SettingsManager SettingsManager { get; set; }
		F88FacebookManager FacebookManager { get; set; }
		F88PopupManager PopupManager { get; set; }
		F88SlotFeatureManager SlotFeatureManager { get; set; }
		/// <summary>
		/// The property name differs from its type name: SocialZone holds an F88SocialZoneManager.
		/// </summary>
		F88SocialZoneManager SocialZone { get; set; }
		F88ScreenEffects ScreenEffects { get; set; }
		IF88StoreManager StoreManager { get; set; }
		IF88ChallengeManager ChallengeManager { get; set; }
		IF88TimerManager TimerManager { get; set; }
		F88TickerManager TickerManager { get; set; }
		F88CrittercismService Crittercism { get; }
		F88NotificationService NotificationsService { get; set; }
		RENNOTIA.Client.F88.Analytics.AnalyticsService AnalyticsService { get; set; }
		IF88FacebookService Facebook { get; }
		F88StoreService Store { get; }
		ISGAdjustService AdjustService { get; }
		F88FeatureControllers FeatureControllers { get; }
		IF88PollingService PollingService { get; set; }
		F88CountingService CountingService { get; set; }
		F88AssetRequestFactory AssetRequestFactory { get; }
		IAM.IInAppMessagingService MessagingService { get; }
		IGameActionsService GameActionsService { get; }
		F88GdprController GdprController { get; set; }
		SGUpsightRestAPIService UpsightRestService { get; }
	}
}
