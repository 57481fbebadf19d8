using System.Collections.Generic;
using System.Linq;
using System.Text.Json.Nodes;
using System.Text.RegularExpressions;
using Xunit;

namespace Game.Tests
{
	/// <summary>
	/// The features' jobs from the start: challenges, tournaments, jackpots, slot events, single mission, quest
	/// map, collectibles and milestones, featured-slot preview, in-app messages, soft update, spin tutorial, and the
	/// lobby's hidden gate. Each runs the program from its start with its taps, the feature sent by the server stand-in
	/// from www/world.json's "features" (the hidden gate from its lobby's), and looks at what the client shows and what
	/// the server stand-in holds.
	/// </summary>
	public class FeatureJobTests
	{
		/// <summary>The balances the host printed in the state given, in order.</summary>
		private static List<long> Balances(List<string> output, string state)
		{
			return output.Select(line => Regex.Match(line, @"^host: frame \d+: state " + state + @", player \d+ balance (\d+)")).Where(m => m.Success)
				.Select(m => long.Parse(m.Groups[1].Value)).ToList();
		}

		private static long Coins(JsonNode feature, string path)
		{
			JsonNode n = feature;
			foreach (string part in path.Split('/'))
			{
				n = int.TryParse(part, out int i) ? n[i] : n[part];
			}
			return (long)n;
		}

		/// <summary>
		/// Login's challenges feature: the lobby's challenges widget opens the challenges popup; a spin in the game the
		/// challenge names completes it (the slot widget's bar reads COMPLETED) and opens the completed popup, whose card
		/// claims its reward; the set's reward, unlocked then, is claimed from the popup the slot widget opens. Both pay
		/// on the client and the server.
		/// </summary>
		[Fact]
		public void Challenges_SpinCompletesTheChallenge_AndItsClaimsPay()
		{
			using (HostRun run = new HostRun())
			{
				List<string> output = run.Run(960, "--seed", "2", "--guest", "--tap", "ClaimButton@150", "--tap", "ChallengesButton@240", "--tap", "CloseButton@270",
					"--tap", "lobby-slot:4@300", "--tap", "spin@390", "--tap", "spin@680", "--read", "Bars/Challenge0/Amount@750", "--tap", "SelectionAreaButton@760",
					"--tap", "InfoButton@800", "--tap", "RewardButton@860");

				Assert.Contains(output, line => line.EndsWith(": F88ChallengeLobbyIndicatorVC.OnIndicatorClick called on ChallengeLobbyIndicator"));
				Assert.Contains(output, line => line.EndsWith("popup ChallengesPopup shown"));
				Assert.Contains(output, line => line.EndsWith("popup ChallengeCompletedPopup shown"));
				Assert.Contains(output, line => line.EndsWith(": Bars/Challenge0/Amount reads COMPLETED"));
				Assert.Contains(output, line => line.EndsWith(": F88ChallengeCardVC.OnClick called on ChallengeCard"));
				Assert.Contains(output, line => line.EndsWith("popup ChallengeCompletedPopup closed"));
				Assert.Contains(output, line => line.EndsWith(": F88ChallengeRewardCardVC.OnClick called on RewardCard(Clone)"));
				global::GameServer.Player player = run.Server.State.Players.Single();
				JsonNode set = run.Server.State.World.Features["challenges"]["challenge_set"];
				List<long> balances = Balances(output, "SlotGameState");
				Assert.Equal(balances[balances.Count - 3] + Coins(set, "challenges/0/rewards/0/value"), balances[balances.Count - 2]);
				Assert.Equal(balances[balances.Count - 2] + Coins(set, "rewards/0/value"), balances.Last());
				Assert.Equal(balances.Last(), player.Credits);
				Assert.Equal("claimed", (string)player.Features["challenges"]["challenges"][0]["state"]);
				Assert.Equal("claimed", (string)player.Features["challenges"]["rewards"][0]["state"]);
				Assert.DoesNotContain(output, line => line.Contains("Exception"));
			}
		}

		/// <summary>
		/// The set's bonus challenge (spins in its game once the set's reward is claimed): the spin that reaches its
		/// objective opens the completed popup (its card reads 2/2), and that spin's answer carries its pay, so the client's
		/// balance is the server's.
		/// </summary>
		[Fact]
		public void Challenges_BonusChallengePaysWithTheSpinThatReachesIt()
		{
			using (HostRun run = new HostRun())
			{
				List<string> output = run.Run(2000, "--seed", "2", "--guest", "--tap", "ClaimButton@150", "--tap", "ChallengesButton@240", "--tap", "CloseButton@270",
					"--tap", "lobby-slot:4@300", "--tap", "spin@390", "--tap", "spin@680", "--tap", "SelectionAreaButton@760", "--tap", "InfoButton@800",
					"--tap", "RewardButton@860", "--tap", "CloseButton@950", "--tap", "spin@1000", "--tap", "ContinueButton@1250", "--tap", "ContinueButton@1260",
					"--tap", "spin@1400", "--read", "BonusCard/Progress/Amount@1750");

				Assert.Contains(output, line => line.EndsWith(": BonusCard/Progress/Amount reads 2/2"));
				global::GameServer.Player player = run.Server.State.Players.Single();
				Assert.Equal(Balances(output, "SlotGameState").Last(), player.Credits);
				Assert.DoesNotContain(output, line => line.Contains("Exception"));
			}
		}

		/// <summary>
		/// With soft_update switched on, login's soft_update feature names a version above the client's: the SoftUpdate
		/// popup comes up beside the daily bonus; its update button goes to the store's page and closes it.
		/// </summary>
		[Fact]
		public void SoftUpdate_PopupShownAtLogin_AndItsUpdateButtonClosesIt()
		{
			using (HostRun run = new HostRun())
			{
				run.Server.State.FeaturesSwitchedOn.Add("soft_update");
				List<string> output = run.Run(260, "--guest", "--tap", "UpdateButton@200");

				Assert.Contains(output, line => line.EndsWith("popup SoftUpdatePopup shown"));
				Assert.Contains(output, line => line.EndsWith(": F88SoftUpdateViewController.OnUpdateButtonPress called on SoftUpdatePopup"));
				Assert.Contains(output, line => line.EndsWith("popup SoftUpdatePopup closed"));
				Assert.DoesNotContain(output, line => line.Contains("Exception"));
			}
		}

		/// <summary>
		/// With spin_tutorial switched on, the SpinTutorial popup comes up as a slot finishes loading; its spin button
		/// closes it and spins (the spin button skips the win's count-up): the server holds the spin. The next start, the
		/// player having spun, shows it no more.
		/// </summary>
		[Fact]
		public void SpinTutorial_PopupShownInTheSlot_AndItsButtonSpins()
		{
			using (HostRun run = new HostRun())
			{
				run.Server.State.FeaturesSwitchedOn.Add("spin_tutorial");
				List<string> output = run.Run(800, "--seed", "2", "--guest", "--tap", "ClaimButton@150", "--tap", "lobby-slot:4@240", "--tap", "TutorialSpinButton@400", "--tap", "spin@700");

				Assert.Contains(output, line => line.EndsWith("popup SpinTutorialPopup shown"));
				Assert.Contains(output, line => line.EndsWith(": SpinTutorialView.OnSpinButtonClicked called on SpinTutorialPopup"));
				Assert.Contains(output, line => line.EndsWith("popup SpinTutorialPopup closed"));
				Assert.Equal(1, run.Server.State.Players.Single().TotalLifetimeSpins);
				Assert.DoesNotContain(output, line => line.Contains("Exception"));
				List<string> again = run.Run(400, "--guest", "--tap", "lobby-slot:4@150");
				Assert.Contains(again, line => line.Contains(": state SlotGameState"));
				Assert.DoesNotContain(again, line => line.EndsWith("popup SpinTutorialPopup shown"));
			}
		}

		/// <summary>
		/// With preview_slot switched on, login's featured_slots preview_slot opens the PreviewSlot popup after the daily
		/// bonus, with its title; its close button claims it (/featured_slots/preview/claim), which the server holds.
		/// </summary>
		[Fact]
		public void PreviewSlot_PopupShownAtLogin_AndItsClaimAnswersOk()
		{
			using (HostRun run = new HostRun())
			{
				run.Server.State.FeaturesSwitchedOn.Add("preview_slot");
				List<string> output = run.Run(340, "--guest", "--tap", "ClaimButton@150", "--read", "Title@250", "--tap", "CloseButton@260");

				Assert.Contains(output, line => line.EndsWith("popup PreviewSlotPopup shown"));
				Assert.Contains(output, line => line.EndsWith(": Title reads " + (string)run.Server.State.World.Features["preview_slot"]["preview_slot"]["text"]["title"]));
				Assert.Contains(output, line => line.EndsWith(": PreviewSlotPopupController.OnCloseButtonClicked called on PreviewSlotPopup"));
				Assert.Contains(output, line => line.EndsWith("popup PreviewSlotPopup closed"));
				Assert.True((bool)run.Server.State.Players.Single().Features["preview_slot"]["claimed"]);
				Assert.DoesNotContain(output, line => line.Contains("Exception"));
			}
		}

		/// <summary>
		/// The preview popup's Play button (phase "preview") claims it and opens the previewed slot, with the impression
		/// the popup's impression event made.
		/// </summary>
		[Fact]
		public void PreviewSlot_PlayButtonOpensThePreviewedSlot()
		{
			using (HostRun run = new HostRun())
			{
				run.Server.State.FeaturesSwitchedOn.Add("preview_slot");
				List<string> output = run.Run(420, "--guest", "--tap", "ClaimButton@150", "--tap", "ActionButton@260");

				Assert.Contains(output, line => line.EndsWith(": PreviewSlotPopupController.OnActionButtonClicked called on PreviewSlotPopup"));
				Assert.Contains(output, line => line.Contains(": state SlotGameState"));
				Assert.Contains(output, line => line.EndsWith("popup PreviewSlotPopup closed"));
				global::GameServer.Player player = run.Server.State.Players.Single();
				Assert.Equal((int)run.Server.State.World.Features["preview_slot"]["preview_slot"]["game_id"], player.LastGameId);
				Assert.True((bool)player.Features["preview_slot"]["claimed"]);
				Assert.DoesNotContain(output, line => line.Contains("Exception"));
			}
		}

		/// <summary>
		/// With collectibles switched on, the lobby's milestones open lobby 1's milestone popup, whose claim button pays the
		/// quest start's credits. Winning Times' spins collect the lobby's collectible (the slot's counter and the lobby's gate
		/// count them); its done milestone's popup does not come before they are all collected, then the spin
		/// that completes them brings it and its popup claims it as it opens. Both claims pay on the client and the server.
		/// </summary>
		[Fact]
		public void Milestones_SpinsCollectTheCollectibles_AndOnlyThenTheDoneMilestonePays()
		{
			using (HostRun run = new HostRun())
			{
				run.Server.State.FeaturesSwitchedOn.Add("collectibles");
				List<string> output = run.Run(2600, "--seed", "3", "--guest", "--tap", "ClaimButton@150", "--tap", "ClaimButton@260", "--read", "CollectibleHolder_1/Counter@380",
					"--tap", "lobby-slot:1@400", "--tap", "spin@600", "--tap", "ContinueButton@1200", "--tap", "ContinueButton@1240", "--read", "CollectibleBar/Counter@1300",
					"--tap", "HomeButton@1350", "--read", "CollectibleHolder_1/Counter@1450", "--tap", "lobby-slot:1@1500", "--tap", "spin@1700", "--tap", "ContinueButton@2100",
					"--tap", "ContinueButton@2140", "--read", "Credits@2200", "--tap", "CloseButton@2250");

				int twoOfThree = output.FindIndex(line => line.EndsWith(": CollectibleHolder_1/Counter reads 2/3"));
				Assert.True(twoOfThree > 0);
				Assert.True(output.FindIndex(line => line.EndsWith("popup HermitCollectibleDonePopup shown")) > twoOfThree);
				Assert.Contains(output, line => line.EndsWith(": F88HermitMilestonePopup.ClaimMilestone called on HermitMilestonePopup"));
				Assert.Contains(output, line => line.EndsWith(": CollectibleHolder_1/Counter reads 0/3"));
				Assert.Contains(output, line => line.EndsWith(": CollectibleBar/Counter reads 2"));
				Assert.Contains(output, line => line.EndsWith(": Credits reads 5,000"));
				Assert.Contains(output, line => line.EndsWith("popup HermitCollectibleDonePopup closed"));
				global::GameServer.Player player = run.Server.State.Players.Single();
				JsonNode milestones = run.Server.State.World.Features["collectibles"]["lobbies"]["1"]["milestones"];
				List<long> lobby = Balances(output, "LobbyGameState");
				Assert.Equal(lobby[1] + Coins(milestones, "0/credits"), lobby[2]);
				List<long> slot = Balances(output, "SlotGameState");
				Assert.Equal(slot[slot.Count - 2] + Coins(milestones, "1/credits"), slot.Last());
				Assert.Equal(slot.Last(), player.Credits);
				Assert.Equal(3L, (long)player.Features["collectibles"]["1"]["collectibles"][0]["current_amount"]);
				Assert.True((bool)player.Features["collectibles"]["1"]["milestones"][1]["claimed"]);
				Assert.DoesNotContain(output, line => line.Contains("Exception"));
			}
		}

		/// <summary>
		/// With in_app_messages switched on, login's messages queue brings its message up in the High_IAM popup, in the
		/// layout its asset_name names, with the image its relative_asset_url serves; its button's collect_coins action
		/// (/message/action) pays on the client and the server, takes the message out of the queue and closes the popup.
		/// </summary>
		[Fact]
		public void InAppMessage_ShownAtLogin_AndItsButtonCollectsTheCoins()
		{
			using (HostRun run = new HostRun())
			{
				run.Server.State.FeaturesSwitchedOn.Add("in_app_messages");
				List<string> output = run.Run(360, "--guest", "--tap", "ClaimButton@150", "--read", "Layout/IAMLayout_Basic/Title@260", "--tap", "ActionButton0@280");

				Assert.Contains(output, line => line.EndsWith("popup High_IAMPopup shown"));
				Assert.Contains(output, line => line.EndsWith(": Layout/IAMLayout_Basic/Title reads Welcome!"));
				Assert.Contains(output, line => line.EndsWith("popup High_IAMPopup closed"));
				global::GameServer.Player player = run.Server.State.Players.Single();
				List<long> balances = Balances(output, "LobbyGameState");
				Assert.Equal(balances[balances.Count - 2] + 500000, balances.Last());
				Assert.Equal(balances.Last(), player.Credits);
				Assert.Empty((JsonArray)player.Features["in_app_messages"]["messages_queue"]);
				Assert.DoesNotContain(output, line => line.Contains("Exception"));
			}
		}

		/// <summary>
		/// The in-app message's X button (the layout's own close, button 0) reaches /message/action: the message leaves the
		/// player's queue, so the next start doesn't bring it up again.
		/// </summary>
		[Fact]
		public void InAppMessage_CloseButtonTakesItOutOfTheQueue_SoTheNextStartHasNone()
		{
			using (HostRun run = new HostRun())
			{
				run.Server.State.FeaturesSwitchedOn.Add("in_app_messages");
				List<string> output = run.Run(360, "--guest", "--tap", "ClaimButton@150", "--tap", "XButton@280");
				List<string> again = run.Run(300, "--guest");

				Assert.Contains(output, line => line.EndsWith(": MessageLayout.OnCloseAction called on IAMLayout_Basic"));
				Assert.Contains(output, line => line.EndsWith("popup High_IAMPopup closed"));
				Assert.Empty((JsonArray)run.Server.State.Players.Single().Features["in_app_messages"]["messages_queue"]);
				Assert.Contains(again, line => line.EndsWith(": lobby Lobby_1 shown"));
				Assert.DoesNotContain(again, line => line.EndsWith("popup High_IAMPopup shown"));
				Assert.DoesNotContain(output.Concat(again), line => line.Contains("Exception"));
			}
		}

		/// <summary>
		/// Login's quest_map config turns the lobby bar's quest map button on; it opens the QuestMap popup (preloaded at
		/// login), which holds a card for each lobby of the main lobby (the first: Episode 1).
		/// </summary>
		[Fact]
		public void QuestMap_ButtonOpensTheMap_WithACardForEachLobby()
		{
			using (HostRun run = new HostRun())
			{
				List<string> output = run.Run(340, "--guest", "--tap", "ClaimButton@150", "--tap", "QuestMapButton@250", "--read", "Cards/QuestMapCard/BannerText@320");

				Assert.Contains(output, line => line.EndsWith(": F88LobbyBottomBarViewController.HandleQuestMapButtonClicked called on LobbyBottomBar"));
				Assert.Contains(output, line => line.EndsWith("popup QuestMapPopup shown"));
				Assert.Contains(output, line => line.EndsWith(": Cards/QuestMapCard/BannerText reads Episode 1"));
				Assert.DoesNotContain(output, line => line.Contains("Exception"));
			}
		}

		/// <summary>
		/// Lobby 1's hidden gate (world.json's hidden_slot: a game of lobby 2) is locked below its level: it shows its info
		/// button with the level and the game it leads to, and the button reaches its handler.
		/// </summary>
		[Fact]
		public void HiddenGate_LockedBelowItsLevel_ItsInfoButtonShowsWhatOpensIt()
		{
			using (HostRun run = new HostRun())
			{
				List<string> output = run.Run(300, "--guest", "--tap", "ClaimButton@150", "--read", "InfoButton/ScrollText@240", "--tap", "InfoButton@250");

				global::GameServer.World.Game hidden = run.Server.State.World.Lobbies[0].HiddenSlot;
				Assert.True(run.Server.State.Players.Single().Level < hidden.MinRank);
				Assert.Contains(output, line => line.EndsWith(": InfoButton/ScrollText reads Reach level " + hidden.MinRank + " to find " + hidden.Name));
				Assert.Contains(output, line => line.EndsWith(": HiddenSlotGateViewController.OnToolTipButtonPress called on Slot_" + hidden.Id));
				Assert.DoesNotContain(output, line => line.Contains("Exception"));
			}
		}

		/// <summary>
		/// Login's quest_map config asking for its tutorial: the TutorialPopup comes up at the first login, and its button
		/// opens the quest map.
		/// </summary>
		[Fact]
		public void QuestMap_TutorialAtFirstLogin_OpensTheMap()
		{
			using (HostRun run = new HostRun())
			{
				run.Server.State.FeaturesSwitchedOn.Add("quest_map_tutorial");
				List<string> output = run.Run(420, "--guest", "--tap", "ClaimButton@150", "--tap", "SelectionButton@320");

				Assert.Contains(output, line => line.EndsWith("popup TutorialPopup shown"));
				Assert.Contains(output, line => line.EndsWith("popup QuestMapPopup shown"));
				Assert.DoesNotContain(output, line => line.Contains("Exception"));
			}
		}

		/// <summary>
		/// Login's and the lobby's slot_event_feature: the lobby button (under the bar's BottomBarRightButton) shows the event;
		/// in the slot its task names, the mission widget counts the spins (0%, then 100%); the second opens the event's slot
		/// on the server, which opens the SlotEvents popup, whose play button goes to that slot. Till then the lobby's gate
		/// of that slot is locked: its tap opens nothing.
		/// </summary>
		[Fact]
		public void SlotEvents_SpinsOpenTheEventsSlot_AndItsPopupGoesThere()
		{
			using (HostRun run = new HostRun())
			{
				List<string> output = run.Run(1000, "--seed", "2", "--guest", "--tap", "ClaimButton@150", "--read", "RightButtonHolder/SlotEventsLobbyButton/ScrollText@230",
					"--tap", "lobby-slot:6@235", "--tap", "lobby-slot:15@240", "--read", "SlotEventsMissionWidget/Progress/Label@330", "--tap", "spin@340", "--tap", "spin@630", "--read", "SlotEventsMissionWidget/Progress/Label@900",
					"--tap", "PlayButton@910");

				JsonNode slotEvent = run.Server.State.World.Features["slot_events"]["slot_event_feature"]["slots"][0];
				Assert.Contains(output, line => line.EndsWith(": RightButtonHolder/SlotEventsLobbyButton/ScrollText reads " + (string)slotEvent["title_text"]));
				int slot15 = output.FindIndex(line => line.StartsWith("host: tap lobby-slot:15 at frame"));
				Assert.Contains(output.Take(slot15), line => line.StartsWith("host: tap lobby-slot:6 at frame"));
				Assert.DoesNotContain(output.Take(slot15), line => line.Contains(": state SlotGameState"));
				Assert.Contains(output, line => line.EndsWith(": SlotEventsMissionWidget/Progress/Label reads 0%"));
				Assert.Contains(output, line => line.EndsWith("popup SlotEventsPopup shown"));
				Assert.Contains(output, line => line.EndsWith(": SlotEventsMissionWidget/Progress/Label reads 100%"));
				Assert.Contains(output, line => line.EndsWith(": SlotEventsInfoPopup.OnButtonClicked called on SlotEventsPopup"));
				global::GameServer.Player player = run.Server.State.Players.Single();
				Assert.Equal("Open", (string)player.Features["slot_events"]["slots"][0]["status"]);
				Assert.Equal((int)slotEvent["slot_id"], player.LastGameId);
				Assert.DoesNotContain(output, line => line.Contains("Exception"));
			}
		}

		/// <summary>
		/// The lobby's jackpot.ongoing: the lobby drawer shows the set's pools (Mini, 50,000 coins); its slot widget goes to
		/// the slot, whose jackpot.gameLoad opens the bet selector; its second bet's button sets that bet (the Major's). The
		/// spin grows the pools the bet reaches (jackpot.updated: the slot's Major reads 501,000) and takes the Mini to its
		/// must_hit_by: the player wins it (jackpot.selfWin), paid on the server and the client; the pool starts again.
		/// </summary>
		[Fact]
		public void Jackpots_BetSelectorSetsTheBet_AndASpinWinsThePool()
		{
			using (HostRun run = new HostRun())
			{
				List<string> output = run.Run(820, "--seed", "2", "--guest", "--tap", "ClaimButton@150", "--read", "Pool0/PoolWidget/Amount@230",
					"--tap", "JackpotLobbyWidget/ClickArea@240", "--read", "Bets/Bet1/Amount@390", "--tap", "Bets/Bet1@400", "--tap", "spin@450", "--tap", "spin@740",
					"--read", "WinPanel/Amount@790", "--read", "Pool1/PoolWidget/Amount@800");

				JsonNode world = run.Server.State.World.Features["jackpots"]["slots"][0];
				JsonNode pools = run.Server.State.Jackpots["slots"][0]["jackpot_pools"];
				Assert.Contains(output, line => line.EndsWith(": Pool0/PoolWidget/Amount reads 50,000"));
				Assert.Contains(output, line => line.EndsWith("popup JackpotBetSelectorPopup shown"));
				Assert.Contains(output, line => line.EndsWith(": Bets/Bet1/Amount reads 10,000"));
				Assert.Contains(output, line => line.EndsWith("popup JackpotBetSelectorPopup closed"));
				Assert.Contains(output, line => line.EndsWith(": Pool1/PoolWidget/Amount reads 501,000"));
				global::GameServer.Player player = run.Server.State.Players.Single();
				Assert.Equal((int)world["slot_id"], player.LastGameId);
				Assert.Equal(Coins(world, "jackpot_pools/0/seed"), (long)pools[0]["current_payout"]);
				List<long> balances = Balances(output, "SlotGameState");
				long bet = 1000000;
				long payout = Coins(world, "jackpot_pools/0/current_payout") + bet * Coins(world, "jackpot_pools/0/contribution_percent") / 100;
				long won = 100 * long.Parse(output.Single(line => line.Contains(": WinPanel/Amount reads ")).Split(' ').Last());
				Assert.Equal(balances[balances.Count - 2] + won + (player.Level - 1) * global::GameServer.GameEndpoints.LEVEL_UP_CREDITS + payout, balances.Last());
				Assert.Equal(player.Credits, balances.Last());
				Assert.DoesNotContain(output, line => line.Contains("Exception"));
			}
		}

		/// <summary>
		/// Two players of one server, each from its own folder: while the first sits in Aloha Island, the second's spin there
		/// wins the Mini; the first's next poll brings jackpot.otherWin, and the slot's jackpot panel shows its win_text.
		/// </summary>
		[Fact]
		public void Jackpots_AnotherPlayersWin_ShowsInTheSlotAtThePoll()
		{
			using (HostRun run = new HostRun())
			{
				System.Threading.Tasks.Task<List<string>> first = System.Threading.Tasks.Task.Run(() =>
					run.Run(4200, "--guest", "--tap", "ClaimButton@150", "--tap", "lobby-slot:7@240", "--read", "WinnerText@4100"));
				List<string> second = run.RunIn("second", 1000, "--guest", "--tap", "ClaimButton@150", "--tap", "lobby-slot:7@240", "--tap", "Bets/Bet1@400", "--tap", "spin@450");
				List<string> output = first.Result;

				JsonNode world = run.Server.State.World.Features["jackpots"]["slots"][0];
				string winner = Regex.Match(second.First(line => line.Contains("state LobbyGameState, player ")), @"player (\d+)").Groups[1].Value;
				long payout = Coins(world, "jackpot_pools/0/current_payout") + 1000000 * Coins(world, "jackpot_pools/0/contribution_percent") / 100;
				Assert.Contains(second, line => line.EndsWith("total bet 1000000"));
				Assert.Contains(output, line => line.EndsWith(": WinnerText reads Guest " + winner + " won the Mini: " + (payout / 100).ToString("#,##0", System.Globalization.CultureInfo.InvariantCulture) + " coins!"));
				Assert.DoesNotContain(output.Concat(second), line => line.Contains("Exception"));
			}
		}

		/// <summary>
		/// Login's single_mission_feature (mission_started): in the slot its task_location names, the SingleMissionWidget in the
		/// layout, whose button opens its tooltip, counts the spins (0%, 50%); the second completes it (mission_completed): the
		/// timer reads COMPLETED, the reward counts up and is paid on the server and the client.
		/// </summary>
		[Fact]
		public void SingleMission_SpinsCompleteTheMission_AndItsRewardIsPaid()
		{
			using (HostRun run = new HostRun())
			{
				List<string> output = run.Run(910, "--seed", "2", "--guest", "--tap", "ClaimButton@150", "--tap", "lobby-slot:15@240",
					"--read", "SingleMissionWidget/Progress/Label@330", "--tap", "TooltipButton@330", "--tap", "spin@340", "--read", "SingleMissionWidget/Progress/Label@620",
					"--tap", "spin@630", "--read", "SingleMissionWidget/Timer@900", "--read", "SingleMissionWidget/Reward@905");

				JsonNode mission = run.Server.State.World.Features["single_mission"]["mission"];
				Assert.Contains(output, line => line.EndsWith(": SingleMissionWidget/Progress/Label reads 0%"));
				Assert.Contains(output, line => line.EndsWith(": SingleMissionWidget.WidgetClickedEvent called on SingleMissionWidget"));
				Assert.Contains(output, line => line.EndsWith(": SingleMissionWidget/Progress/Label reads 50%"));
				Assert.Contains(output, line => line.EndsWith(": SingleMissionWidget/Timer reads COMPLETED"));
				Assert.Contains(output, line => line.EndsWith(": SingleMissionWidget/Reward reads " + (Coins(mission, "rewards/0/value") / 100).ToString("N0")));
				global::GameServer.Player player = run.Server.State.Players.Single();
				Assert.Equal(Coins(mission, "target"), (long)player.Features["single_mission"]["progress"]);
				List<long> balances = Balances(output, "SlotGameState");
				Assert.Equal(player.Credits, balances.Last());
				Assert.True(balances.Last() - balances[balances.Count - 2] >= Coins(mission, "rewards/0/value"));
				Assert.DoesNotContain(output, line => line.Contains("Exception"));
			}
		}

		/// <summary>
		/// The tournament (switched on: it runs for seconds from the first login): a slot's load brings its widget into the
		/// layout (tournament.start, rank 0); a spin joins it (tournament.join: the player second of the leaders, the
		/// leaderboard's first row the best score); as its time ends the client polls and gets tournament.ended and winner
		/// and the winner message, whose High_IAM popup shows the player's prize and whose button pays it on the client and
		/// the server.
		/// </summary>
		[Fact]
		public void Tournament_SpinJoinsTheLeaderboard_AndTheWinnerMessagePaysThePrize()
		{
			using (HostRun run = new HostRun())
			{
				run.Server.State.FeaturesSwitchedOn.Add("tournaments");
				List<string> output = run.Run(1500, "--seed", "2", "--guest", "--tap", "ClaimButton@150", "--tap", "lobby-slot:15@240", "--read", "OpenTabButton/Rank@330",
					"--tap", "spin@340", "--read", "OpenTabButton/Rank@620", "--tap", "LeaderboardButton@630", "--read", "Leaderboard/Players/TournamentPlayer_default/Score@640",
					"--read", "TournamentsWinnersLayout/Prize@1000", "--tap", "ActionButton0@1000");

				JsonNode tournament = run.Server.State.World.Features["tournaments"];
				long prize = Coins(tournament, "tournament/prize_pool_distribution/1");
				Assert.Contains(output, line => line.EndsWith(": OpenTabButton/Rank reads 0"));
				Assert.Contains(output, line => line.EndsWith(": OpenTabButton/Rank reads #2"));
				Assert.Contains(output, line => line.EndsWith(": TournamentsWidget.OnButtonClicked called on TournamentSlotWidget_default"));
				Assert.Contains(output, line => line.EndsWith(": Leaderboard/Players/TournamentPlayer_default/Score reads " + (Coins(tournament, "players/0/score") / 100).ToString("N0")));
				Assert.Contains(output, line => line.EndsWith("popup High_IAMPopup shown"));
				Assert.Contains(output, line => line.EndsWith("TournamentsWinnersLayout/Prize reads " + (prize / 100).ToString("N0")));
				global::GameServer.Player player = run.Server.State.Players.Single();
				Assert.True((bool)player.Features["tournaments"]["ended"]);
				Assert.Empty((JsonArray)player.Features["tournaments"]["messages_queue"]);
				List<long> balances = Balances(output, "SlotGameState");
				Assert.Equal(balances[balances.Count - 2] + prize, balances.Last());
				Assert.Equal(player.Credits, balances.Last());
				Assert.DoesNotContain(output, line => line.Contains("Exception"));
			}
		}

		/// <summary>
		/// The quest map's card of lobby 2 (the second lobby of world.json, open to a new player) goes to that lobby: the
		/// lobby state loads lobby 2's view (Lobby_2_Phase_0, as LobbyDefinitions names it) with its slot gates, from which
		/// its slot 50 opens; the server keeps lobby 2 as the player's last lobby.
		/// </summary>
		[Fact]
		public void QuestMap_CardGoesToTheNextLobby_WhoseSlotOpens()
		{
			using (HostRun run = new HostRun())
			{
				List<string> output = run.Run(420, "--guest", "--tap", "ClaimButton@150", "--tap", "QuestMapButton@250", "--tap", "QuestMapCard/GoToLobbyButton@320", "--tap", "lobby-slot:50@340");

				Assert.Contains(output, line => line.EndsWith(": lobby Lobby_1 shown"));
				Assert.Contains(output, line => line.EndsWith(": popup QuestMapPopup closed"));
				int lobby2 = output.FindIndex(line => line.EndsWith(": lobby Lobby_2_Phase_0 shown"));
				Assert.True(lobby2 >= 0);
				Assert.Contains(output.Skip(lobby2), line => line.StartsWith("host: tap lobby-slot:50 at frame"));
				Assert.Contains(output.Skip(lobby2), line => line.Contains(": state SlotGameState"));
				Assert.Equal(2, run.Server.State.Players.Single().LastLobbyId);
				Assert.DoesNotContain(output, line => line.Contains("Exception"));
			}
		}
	}
}
