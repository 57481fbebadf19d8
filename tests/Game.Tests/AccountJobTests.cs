using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

namespace Game.Tests
{
	/// <summary>
	/// The account's jobs from the start, as a new player meets them: settings and logout, Facebook connect, friends'
	/// gifts and invites, GDPR, email collection, rate-us, support ticket, notifications opt-in, reconnect after an
	/// error and analytics sending. Each runs the program from its start with its taps and looks at what the client
	/// shows and what the server stand-in holds.
	/// </summary>
	public class AccountJobTests
	{
		/// <summary>
		/// The bottom bar's settings button opens the Settings popup; its music and sound toggles switch off, and after a
		/// restart the popup shows them off, and they switch on again.
		/// </summary>
		[Fact]
		public void Settings_MusicAndSoundSwitchOff_AndStaySoAfterARestart()
		{
			using (HostRun run = new HostRun())
			{
				List<string> output = run.Run(360, "--guest", "--tap", "ClaimButton@150", "--tap", "SettingsButton@250", "--tap", "MusicToggle@320",
					"--tap", "SoundToggle@330", "--read", "MusicToggle@340", "--read", "SoundToggle@340");

				Assert.Contains(output, line => line.EndsWith(": F88BaseBottomBarViewController.OnSettingsButtonClicked called on LobbyBottomBar"));
				Assert.Contains(output, line => line.EndsWith("popup SettingsPopup shown"));
				Assert.Contains(output, line => line.EndsWith(": MusicToggle reads off"));
				Assert.Contains(output, line => line.EndsWith(": SoundToggle reads off"));

				output = run.Run(260, "--guest", "--tap", "SettingsButton@150", "--read", "MusicToggle@210", "--read", "SoundToggle@210",
					"--tap", "MusicToggle@220", "--tap", "SoundToggle@230", "--read", "MusicToggle@240", "--read", "SoundToggle@240");

				Assert.Contains(output, line => line.EndsWith(": MusicToggle reads off"));
				Assert.Contains(output, line => line.EndsWith(": SoundToggle reads off"));
				Assert.Contains(output, line => line.EndsWith(": MusicToggle reads on"));
				Assert.Contains(output, line => line.EndsWith(": SoundToggle reads on"));
				Assert.DoesNotContain(output, line => line.Contains("Exception"));
			}
		}

		/// <summary>
		/// The settings popup's logout restarts the game into configuration and the login screen, which waits for the
		/// player; its guest button logs the device's player in again.
		/// </summary>
		[Fact]
		public void Logout_ReturnsToTheLoginScreen()
		{
			using (HostRun run = new HostRun())
			{
				List<string> output = run.Run(560, "--tap", "GuestButton@100", "--tap", "ClaimButton@200", "--tap", "SettingsButton@300",
					"--tap", "LogoutButton@370", "--tap", "GuestButton@500");

				int logout = output.FindIndex(line => line.EndsWith(": F88SettingsPopupViewController.LogoutClicked called on SettingsPopup"));
				Assert.True(logout > 0);
				List<string> after = output.Skip(logout).ToList();
				int player = run.Server.State.Players.Single().Id;
				Assert.Contains(after, line => line.Contains("state ConfigurationState"));
				int screen = after.FindIndex(line => line.EndsWith("login screen shown"));
				Assert.True(screen > 0);
				Assert.Contains(after.Skip(screen), line => line.Contains("state LobbyGameState, player " + player));
				Assert.True(after.FindIndex(line => line.Contains("state LobbyGameState")) > after.FindIndex(line => line.EndsWith(": F88ClientLoadingScreen.OnGuestButtonClicked called on ClientLoadingScreen(Clone)")));
				Assert.DoesNotContain(output, line => line.Contains("Exception"));
			}
		}

		/// <summary>
		/// The settings popup's Facebook button signs the stand-in user in and connects the guest's account to it
		/// (/connect/facebook): the popup closes on the merge, the server holds the run's token, and the settings popup
		/// no longer offers the connection.
		/// </summary>
		[Fact]
		public void FacebookConnect_FromSettings_ConnectsThePlayer()
		{
			using (HostRun run = new HostRun())
			{
				List<string> output = run.Run(460, "--guest", "--tap", "ClaimButton@150", "--tap", "SettingsButton@250", "--tap", "FacebookConnectButton@320",
					"--tap", "SettingsButton@400", "--tap", "FacebookConnectButton@440");

				Assert.Contains(output, line => line.EndsWith(": F88SettingsPopupViewController.FacebookIncentiveClicked called on SettingsPopup"));
				Assert.Contains(output, line => line.EndsWith("popup SettingsPopup closed"));
				Assert.Contains("host: tap FacebookConnectButton@440: nothing to press", output);
				global::GameServer.Player player = run.Server.State.Players.Single();
				Assert.StartsWith("stand-in-token-", player.FacebookToken);
				Assert.Equal("facebook", (string)player.ToJson()["user_attributes"]["login_type"]);
				Assert.DoesNotContain(output, line => line.Contains("Exception"));
			}
		}

		/// <summary>
		/// A player logged in with Facebook opens the social zone from the lobby bar's gift button: the first friend's
		/// gift card collects and sends a gift back through the Facebook request dialog (/social/gift/send_and_collect),
		/// the same friend's second gift, that friend gifted already, is collected alone (/social/gift/collect), each
		/// raising the balance; the invite button invites the friends the dialog offers (/social/invite/send).
		/// </summary>
		[Fact]
		public void SocialZone_FriendsGiftsCollected_AndFriendsInvited()
		{
			using (HostRun run = new HostRun())
			{
				List<string> output = run.Run(600, "--tap", "FacebookButton@100", "--tap", "ClaimButton@200", "--tap", "GiftButton@300",
					"--tap", "Cards/SocialCard(Clone)/ActionButton@360", "--tap", "Cards/SocialCard(Clone)/ActionButton@450", "--tap", "InvitePanel/InviteButton@520");

				Assert.Contains(output, line => line.EndsWith("popup SocialZonePopup shown"));
				Assert.Contains(output, line => line.EndsWith(": F88SocialCardViewController.OnActionButtonPressed called on SocialCard(Clone)"));
				Assert.Contains(output, line => line.EndsWith(": F88SocialZoneViewController.OnInviteButtonClicked called on SocialZonePopup"));
				global::GameServer.Player player = run.Server.State.Players.Single();
				long daily = global::GameServer.ServerState.START_CREDITS + global::GameServer.ServerState.DailyBonusAmount(1) + global::GameServer.ServerState.ReturnBonusAmount(1);
				long gift = run.Server.State.World.Social.GiftCoins;
				Assert.Contains(output, line => line.EndsWith("state LobbyGameState, player " + player.Id + " balance " + (daily + gift)));
				Assert.Contains(output, line => line.EndsWith("state LobbyGameState, player " + player.Id + " balance " + (daily + 2 * gift)));
				Assert.Equal(daily + 2 * gift, player.Credits);
				Assert.Equal(new[] { true, true, false }, player.SocialGifts.Select(g => g.CollectedAt != null));
				Assert.Equal(new[] { Facebook.Unity.FB.FRIENDS[0, 0] }, player.GiftedFriends);
				Assert.Equal(new[] { Facebook.Unity.FB.INVITABLE_FRIENDS[0, 0] }, player.InvitedFriends);
				Assert.DoesNotContain(output, line => line.Contains("Exception"));
			}
		}

		/// <summary>
		/// With the server offering GDPR consent, login's gdpr_privacy_policy feature opens the Gdpr popup with its text;
		/// accept sends the consent (/gdpr_privacy_policy/accept) and closes it, and the next start asks no more.
		/// </summary>
		[Fact]
		public void Gdpr_ConsentAccepted_IsAskedNoMore()
		{
			using (HostRun run = new HostRun())
			{
				run.Server.State.Offered.Add("gdpr_privacy_policy");
				List<string> output = run.Run(200, "--guest", "--read", "GdprPopup/Body@140", "--tap", "AcceptButton@150");

				Assert.Contains(output, line => line.EndsWith("popup GdprPopup shown"));
				Assert.Contains(output, line => line.EndsWith(": GdprPopup/Body reads " + (string)run.Server.State.World.Offers["gdpr_privacy_policy"]["body_text"]));
				Assert.Contains(output, line => line.EndsWith(": F88GdprPopupViewController.OnAcceptClicked called on GdprPopup"));
				Assert.Contains(output, line => line.EndsWith("popup GdprPopup closed"));
				Assert.True(run.Server.State.Players.Single().Flags.ContainsKey("gdpr_accepted"));

				output = run.Run(150, "--guest");

				Assert.Contains(output, line => line.Contains("state LobbyGameState"));
				Assert.DoesNotContain(output, line => line.EndsWith("popup GdprPopup shown"));
				Assert.DoesNotContain(output, line => line.Contains("Exception"));
			}
		}

		/// <summary>
		/// With the server offering email collection, slot 1's winning spin (the seed fixes it) opens the EmailCollection
		/// popup once the level-up popup is gone; a malformed address is refused on the client, a good one is submitted
		/// (/email_collection/submit), earns the offered reward and closes the popup.
		/// </summary>
		[Fact]
		public void EmailCollection_AfterAWin_MalformedRefused_GoodOneRewarded()
		{
			using (HostRun run = new HostRun())
			{
				run.Server.State.Offered.Add("email_collection");
				List<string> output = run.Run(820, "--seed", "4", "--guest", "--tap", "ClaimButton@150", "--tap", "lobby-slot:1@240", "--tap", "spin@330",
					"--tap", "ContinueButton@580", "--tap", "ContinueButton@620", "--type", "EmailInput@700=not-an-email", "--tap", "SubmitButton@710",
					"--read", "EmailInput/Placeholder@720", "--type", "EmailInput@760=player@example.com", "--tap", "SubmitButton@770");

				Assert.Contains(output, line => line.EndsWith("popup EmailCollectionPopup shown"));
				Assert.Contains(output, line => line.EndsWith(": EmailInput/Placeholder reads * Invalid email address"));
				Assert.Contains(output, line => line.EndsWith("popup EmailCollectionPopup closed"));
				global::GameServer.Player player = run.Server.State.Players.Single();
				Assert.Equal("player@example.com", player.Email);
				long reward = (long)run.Server.State.World.Offers["email_collection"]["reward"];
				string won = output.Take(output.FindLastIndex(line => line.StartsWith("host: tap SubmitButton at frame "))).Last(line => line.Contains("state SlotGameState"));
				long beforeSubmit = long.Parse(Regex.Match(won, @"balance (\d+)").Groups[1].Value);
				Assert.Contains(output, line => line.EndsWith("balance " + (beforeSubmit + reward) + ", total bet 200000"));
				Assert.Equal(beforeSubmit + reward, player.Credits);
				Assert.DoesNotContain(output, line => line.Contains("Exception"));
			}
		}

		/// <summary>
		/// With the server offering rate-us, slot 1's big win (the seed fixes it: over three times the bet) opens the
		/// RateUs popup once the level-up popup is gone; five stars lead to the rating screen, whose rate button closes
		/// the popup, which claims (/rate_us/clicked/rate_us/…/5) the offered rate reward and opens the store's page.
		/// </summary>
		[Fact]
		public void RateUs_AfterABigWin_FiveStarsClaimTheRateReward()
		{
			using (HostRun run = new HostRun())
			{
				run.Server.State.Offered.Add("rate_us");
				List<string> output = run.Run(860, "--seed", "10", "--guest", "--tap", "ClaimButton@150", "--tap", "lobby-slot:1@240", "--tap", "spin@330",
					"--tap", "ContinueButton@600", "--tap", "ContinueButton@640", "--tap", "Stars/Star4@720", "--tap", "RateButton@800");

				Assert.Contains(output, line => line.EndsWith("popup RateUsPopup shown"));
				Assert.Contains(output, line => line.EndsWith(": F88RateUsViewController.OnStarClicked called on RateUsPopup"));
				Assert.Contains(output, line => line.EndsWith(": F88RateUsViewController.OnRateButtonPress called on RateUsPopup"));
				Assert.Contains(output, line => line.EndsWith("popup RateUsPopup closed"));
				global::GameServer.Player player = run.Server.State.Players.Single();
				Assert.Equal("5", player.Flags["rating"]);
				Assert.Equal("rate_us", player.Flags["rating_input"]);
				string won = output.Take(output.FindIndex(line => line.StartsWith("host: tap RateButton at frame "))).Last(line => line.Contains("state SlotGameState"));
				long reward = (long)run.Server.State.World.Offers["rate_us"]["rate_us_reward_value"];
				Assert.Equal(long.Parse(Regex.Match(won, @"balance (\d+)").Groups[1].Value) + reward, player.Credits);
				Assert.Contains(output, line => line.EndsWith("balance " + player.Credits + ", total bet 200000"));
				Assert.DoesNotContain(output, line => line.Contains("Exception"));
			}
		}

		/// <summary>
		/// A player who never paid gets "Help" from the settings popup's contact button, which opens the support page. Once
		/// the test's own call makes the player a payer (as a paid purchase's verification counts it), the popup offers
		/// "Contact Support": its contact button asks for the Support popup, which comes up once the settings popup is
		/// closed; the form with a malformed email is not sent, with a good one it sends the ticket (/zendesk/add_ticket)
		/// and shows the ticket's number.
		/// </summary>
		[Fact]
		public void SupportTicket_OnlyAPayerSendsATicket_AndSeesItsNumber()
		{
			using (HostRun run = new HostRun())
			{
				List<string> output = run.Run(400, "--guest", "--tap", "ClaimButton@150", "--tap", "SettingsButton@250", "--read", "ContactButton/Label@300",
					"--tap", "ContactButton@310");

				Assert.Contains(output, line => line.EndsWith(": ContactButton/Label reads Help"));
				Assert.Contains("Application.OpenURL: " + run.Server.Url + "/support", output);
				Assert.DoesNotContain(output, line => line.EndsWith("popup SupportPopup shown"));
				global::GameServer.Player player = run.Server.State.Players.Single();
				player.TotalPurchaseCount++;
				output = run.Run(460, "--guest", "--tap", "SettingsButton@150", "--read", "ContactButton/Label@200",
					"--tap", "ContactButton@210", "--tap", "CloseButton@230", "--type", "SubjectInput@320=Coins", "--type", "DetailsInput@325=My coins are gone",
					"--type", "NameInput@330=Player", "--type", "EmailInput@335=not-an-email", "--tap", "SubmitButton@340",
					"--type", "EmailInput@360=player@example.com", "--tap", "SubmitButton@370", "--read", "TicketNumber@440");

				Assert.Contains(output, line => line.EndsWith(": ContactButton/Label reads Contact Support"));
				Assert.Contains(output, line => line.EndsWith("popup SupportPopup shown"));
				Assert.Contains(output, line => line.EndsWith(": F88SupportPopupViewController.OnSubmitClicked called on SupportPopup"));
				Assert.Equal(new[] { "ticket_1" }, player.Flags.Keys.Where(k => k.StartsWith("ticket_")));
				Assert.Equal("Coins\nMy coins are gone", player.Flags["ticket_1"]);
				Assert.Contains(output, line => line.EndsWith(": TicketNumber reads 1"));
				Assert.DoesNotContain(output, line => line.Contains("Exception"));
			}
		}

		/// <summary>
		/// With the server offering the notifications prompt, login's notifications_request feature opens the
		/// PromoNotifications popup; yes accepts (/notifications_request/accepted), registers the player for push
		/// notifications with Teak and closes it.
		/// </summary>
		[Fact]
		public void Notifications_PromptAccepted_RegistersForPush()
		{
			using (HostRun run = new HostRun())
			{
				run.Server.State.Offered.Add("notifications_request");
				List<string> output = run.Run(300, "--guest", "--tap", "ClaimButton@150", "--tap", "YesButton@250");

				Assert.Contains(output, line => line.EndsWith("popup PromoNotificationsPopup shown"));
				int yes = output.FindIndex(line => line.EndsWith(": F88PromoNotificationsPopupViewController.OnYesButtonClicked called on PromoNotificationsPopup"));
				Assert.True(yes > 0);
				global::GameServer.Player player = run.Server.State.Players.Single();
				Assert.Contains("Teak: user " + player.Id + " identified", output.Skip(yes));
				Assert.Contains(output, line => line.EndsWith("popup PromoNotificationsPopup closed"));
				Assert.Equal("accepted", player.Flags["notifications"]);
				Assert.DoesNotContain(output, line => line.Contains("Exception"));
			}
		}

		/// <summary>
		/// The server stops after the daily bonus, so slot 1's bundle download fails and the error popup shows; once the
		/// server is back its Retry downloads the bundle again and opens the slot (/game/load), which spins.
		/// </summary>
		[Fact]
		public void Reconnect_RetryOnceTheServerIsBack_OpensTheSlot()
		{
			using (HostRun run = new HostRun())
			{
				bool stopped = false;
				run.OnLine = line =>
				{
					if (line.EndsWith("popup DailyBonusPopup closed"))
					{
						run.StopServer();
						stopped = true;
					}
					else if (stopped && line.Contains("error popup shown"))
					{
						run.StartServer();
						stopped = false;
					}
				};
				List<string> output = run.Run(520, "--guest", "--tap", "ClaimButton@150", "--tap", "lobby-slot:1@300", "--tap", "Button0@450", "--tap", "spin@500");

				Assert.Contains(output, line => line.Contains("error popup shown: Error ID: 9 - Oh No!"));
				List<string> retried = output.Skip(output.FindIndex(line => line.StartsWith("host: tap Button0 at frame "))).ToList();
				Assert.DoesNotContain(retried, line => line.Contains("error popup shown"));
				global::GameServer.Player player = run.Server.State.Players.Single();
				Assert.Equal(1, player.LastGameId);
				long daily = global::GameServer.ServerState.START_CREDITS + global::GameServer.ServerState.DailyBonusAmount(1) + global::GameServer.ServerState.ReturnBonusAmount(1);
				Assert.Contains(retried, line => line.EndsWith("balance " + (daily - 200000) + ", total bet 200000"));
				Assert.DoesNotContain(output, line => line.Contains("Exception"));
			}
		}

		/// <summary>
		/// With the server left down, each Retry of slot 1's bundle download fails again: three retries are offered, and the
		/// fourth failure offers a restart instead.
		/// </summary>
		[Fact]
		public void Reconnect_ServerStaysDown_TheFourthFailureOffersARestart()
		{
			using (HostRun run = new HostRun())
			{
				run.OnLine = line =>
				{
					if (line.EndsWith("popup DailyBonusPopup closed"))
					{
						run.StopServer();
					}
				};
				List<string> output = run.Run(1000, "--guest", "--tap", "ClaimButton@150", "--tap", "lobby-slot:1@300", "--tap", "Button0@450",
					"--tap", "Button0@500", "--tap", "Button0@550");

				List<string> popups = output.Where(line => line.Contains("error popup shown: Error ID: 9 - ")).ToList();
				Assert.Equal(4, popups.Count);
				Assert.All(popups.Take(3), line => Assert.EndsWith("Please try again shortly.", line));
				Assert.EndsWith("Please restart and try again.", popups[3]);
			}
		}

		/// <summary>
		/// With Redshift enabled by the server, the client's events reach the Kinesis Firehose stand-in as records laid out
		/// by the event configuration (the session start and the lobby's, with the player's fields); the Adjust stand-in's
		/// organic attribution is sent at login (/analytic/adjust).
		/// </summary>
		[Fact]
		public void Analytics_EventsReachFirehose_AndAdjustAttributionIsSent()
		{
			using (HostRun run = new HostRun())
			{
				List<string> output = run.Run(300, "--guest");

				global::GameServer.Player player = run.Server.State.Players.Single();
				List<string> records = output.Where(line => line.StartsWith("Kinesis Firehose: record ")).ToList();
				Assert.StartsWith("Kinesis Firehose: record {\"call_type\":\"SessionStart\"", records[0]);
				Assert.Contains(",\"player_id\":" + player.Id + ",", records[0]);
				Assert.Contains(records, line => line.Contains("\"call_type\":\"LobbyImpression\"") && line.Contains("\"event_data\":{\"lobby_phase\":"));
				Assert.Equal("Organic", player.Flags["adjust_network"]);
				Assert.DoesNotContain(output, line => line.Contains("Exception"));
			}
		}
	}
}
