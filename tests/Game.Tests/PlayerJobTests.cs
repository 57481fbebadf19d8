using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading;
using Xunit;

namespace Game.Tests
{
	/// <summary>
	/// The player's jobs from the start, as a new player meets them: the daily bonus, the hourly bonus and its boost, the
	/// store and its special offer (bought unpaid), out of credits, the level-up, its gifts and their claim-all, the
	/// level-up boost, the XP boost, the promo slot and redeemed credits. Each runs the program from its start with its
	/// taps and looks at what the client shows and what the server stand-in holds.
	/// </summary>
	public class PlayerJobTests
	{
		/// <summary>
		/// Login's daily_bonus feature opens the DailyBonus popup; its claim button collects the level's and the day's
		/// bonus, which the client shows and the server holds, and the popup closes.
		/// </summary>
		[Fact]
		public void DailyBonus_ClaimRaisesTheBalance_AndThePopupCloses()
		{
			using (HostRun run = new HostRun())
			{
				List<string> output = run.Run(260, "--guest", "--tap", "ClaimButton@150");

				Assert.Contains(output, line => line.EndsWith("popup DailyBonusPopup shown"));
				Assert.Contains(output, line => line.EndsWith(": F88DailyBonusViewController.OnCollectButtonClicked called on DailyBonusPopup"));
				long bonus = global::GameServer.ServerState.DailyBonusAmount(1) + global::GameServer.ServerState.ReturnBonusAmount(1);
				long credits = global::GameServer.ServerState.START_CREDITS + bonus;
				Assert.Contains(output, line => line.EndsWith("state LobbyGameState, player " + run.Server.State.Players.Single().Id + " balance " + credits));
				Assert.Contains(output, line => line.EndsWith("popup DailyBonusPopup closed"));
				Assert.Equal(credits, run.Server.State.Players.Single().Credits);
				Assert.DoesNotContain(output, line => line.Contains("Exception"));
			}
		}

		/// <summary>
		/// A new player's hourly bonus is ready: once the daily bonus popup is gone, the lobby's hourly bonus button
		/// collects the level's hourly bonus, and the lobby bar counts down to the next one.
		/// </summary>
		[Fact]
		public void HourlyBonus_CollectRaisesTheBalance_AndTheBarCountsToTheNext()
		{
			using (HostRun run = new HostRun())
			{
				List<string> output = run.Run(400, "--guest", "--tap", "ClaimButton@150", "--tap", "HourlyBonusButton@250", "--read", "HourlyBonusTimer@390");

				Assert.Contains(output, line => line.EndsWith(": F88HourlyBonusViewController.OnHourlyBonusButtonPress called on HourlyBonus"));
				global::GameServer.Player player = run.Server.State.Players.Single();
				long credits = global::GameServer.ServerState.START_CREDITS + global::GameServer.ServerState.DailyBonusAmount(1)
					+ global::GameServer.ServerState.ReturnBonusAmount(1) + global::GameServer.ServerState.HourlyBonusAmount(1);
				Assert.Contains(output, line => line.EndsWith("state LobbyGameState, player " + player.Id + " balance " + credits));
				Assert.Contains(output, line => line.Contains(": HourlyBonusTimer reads 00:59:5"));
				Assert.Equal(credits, player.Credits);
				Assert.True(player.HourlySecondsLeft > 0);
				Assert.DoesNotContain(output, line => line.Contains("Exception"));
			}
		}

		/// <summary>
		/// The lobby's buy button opens the buy_coins store (its ThreeItemStore layout); buying an item goes to the
		/// Google billing stand-in, which answers unpaid: no verification reaches the server, the balance stays, and the
		/// store closes from its close button.
		/// </summary>
		[Fact]
		public void Store_PurchaseUnpaid_LeavesTheBalance()
		{
			using (HostRun run = new HostRun())
			{
				List<string> output = run.Run(420, "--guest", "--tap", "ClaimButton@150", "--tap", "BuyButton@250", "--tap", "Slot0/Item/BuyButton@300", "--tap", "CloseButton@350");

				Assert.Contains(output, line => line.EndsWith("popup buy_coins shown"));
				Assert.Contains(output, line => line.EndsWith(": F88BaseStoreItem.OnStoreItemClicked called on Item"));
				Assert.Contains(output, line => line.EndsWith(": F88BaseStoreController.OnCloseButtonClicked called on buy_coins"));
				Assert.Contains(output, line => line.EndsWith("popup buy_coins closed"));
				global::GameServer.Player player = run.Server.State.Players.Single();
				long credits = global::GameServer.ServerState.START_CREDITS + global::GameServer.ServerState.DailyBonusAmount(1) + global::GameServer.ServerState.ReturnBonusAmount(1);
				Assert.EndsWith("balance " + credits, output.Last(line => line.Contains("state LobbyGameState")));
				Assert.Equal(credits, player.Credits);
				Assert.Equal(0, player.TotalPurchaseCount);
				Assert.DoesNotContain(output, line => line.Contains("Exception"));
			}
		}

		/// <summary>
		/// The special offer (world.json's special_offer store, for a day from the first login) shows the buy button's
		/// special offer button, which opens its store with the offer's timer; its offer bought ends unpaid (the billing
		/// stand-in), the balance unchanged.
		/// </summary>
		[Fact]
		public void SpecialOffer_ButtonOpensItsStore_PurchaseUnpaid()
		{
			using (HostRun run = new HostRun())
			{
				List<string> output = run.Run(420, "--guest", "--tap", "ClaimButton@150", "--tap", "BuyButton/SpecialOffer@250", "--read", "special_offer/Timer@290",
					"--tap", "Slot0/Item/BuyButton@300", "--tap", "CloseButton@350");

				Assert.Contains(output, line => line.EndsWith(": BuyButtonViewController.HandleSpecialOfferButtonClicked called on BuyButton"));
				Assert.Contains(output, line => line.EndsWith("popup special_offer shown"));
				Assert.Contains(output, line => Regex.IsMatch(line, @": special_offer/Timer reads 23:59:5\d$"));
				Assert.Contains(output, line => line.EndsWith(": F88BaseStoreItem.OnStoreItemClicked called on Item"));
				Assert.Contains(output, line => line.EndsWith("popup special_offer closed"));
				global::GameServer.Player player = run.Server.State.Players.Single();
				long credits = global::GameServer.ServerState.START_CREDITS + global::GameServer.ServerState.DailyBonusAmount(1) + global::GameServer.ServerState.ReturnBonusAmount(1);
				Assert.EndsWith("balance " + credits, output.Last(line => line.Contains("state LobbyGameState")));
				Assert.Equal(credits, player.Credits);
				Assert.Equal(0, player.TotalPurchaseCount);
				Assert.DoesNotContain(output, line => line.Contains("Exception"));
			}
		}

		/// <summary>
		/// A player of few credits (the server stand-in's start credits set low) raises slot 1's bet beyond the balance:
		/// the spin is refused as insufficient funds and the out_of_coins store (its SpecialOffer layout) comes up; its
		/// offer bought ends unpaid, the balance unchanged and no spin charged.
		/// </summary>
		[Fact]
		public void OutOfCredits_SpinOpensTheOutOfCoinsStore()
		{
			using (HostRun run = new HostRun())
			{
				run.Server.State.StartCredits = 100000;
				List<string> output = run.Run(720, "--guest", "--tap", "ClaimButton@150", "--tap", "lobby-slot:1@250", "--tap", "TotalBet/Increase@400",
					"--tap", "TotalBet/Increase@410", "--tap", "spin@500", "--tap", "Slot0/Item/BuyButton@600", "--tap", "CloseButton@650");

				global::GameServer.Player player = run.Server.State.Players.Single();
				long credits = 100000 + global::GameServer.ServerState.DailyBonusAmount(1) + global::GameServer.ServerState.ReturnBonusAmount(1);
				Assert.Contains(output, line => line.EndsWith("state SlotGameState, player " + player.Id + " balance " + credits + ", total bet 1000000"));
				Assert.Contains(output, line => line.EndsWith(": popup out_of_coins shown"));
				Assert.Contains(output, line => line.EndsWith(": F88BaseStoreItem.OnStoreItemClicked called on Item"));
				Assert.Contains(output, line => line.EndsWith("popup out_of_coins closed"));
				Assert.EndsWith("balance " + credits + ", total bet 1000000", output.Last(line => line.Contains("state SlotGameState")));
				Assert.Equal(credits, player.Credits);
				Assert.Equal(0, player.TotalLifetimeSpins);
				Assert.Equal(0, player.TotalPurchaseCount);
				Assert.DoesNotContain(output, line => line.Contains("Exception"));
			}
		}

		/// <summary>
		/// Slot 1's first spin gains a level: the LevelUp popup shows the new level and its credit bonus and closes after
		/// its rewards; the level offers the world's level-up gifts, whose drawer comes up in the lobby, and claiming the
		/// open gift pays its coins on the client and the server. The seed fixes the spin; a second spin tap would skip a
		/// long win count-up.
		/// </summary>
		[Fact]
		public void LevelUp_PopupShowsTheLevel_AndItsGiftClaimPays()
		{
			using (HostRun run = new HostRun())
			{
				List<string> output = run.Run(1000, "--seed", "2", "--guest", "--tap", "ClaimButton@150", "--tap", "lobby-slot:1@240", "--tap", "spin@330", "--tap", "spin@620",
					"--read", "LevelUpPopup/Level@690", "--tap", "ContinueButton@700", "--read", "CreditBonus/Amount@720", "--tap", "ContinueButton@740",
					"--tap", "HomeButton@800", "--tap", "GiftsLabel@900", "--read", "Gifts/Gift0/Reward@910", "--tap", "Gift0@920");

				Assert.Contains(output, line => line.EndsWith("popup LevelUpPopup shown"));
				Assert.Contains(output, line => line.EndsWith(": LevelUpPopup/Level reads 2"));
				Assert.Contains(output, line => line.EndsWith(": CreditBonus/Amount reads 1,000"));
				Assert.Contains(output, line => line.EndsWith("popup LevelUpPopup closed"));
				Assert.Contains(output, line => line.EndsWith(": Gifts/Gift0/Reward reads 5K"));
				Assert.Contains(output, line => line.EndsWith(": F88LevelupGiftsChestView.GiftClicked called on Gift0"));
				List<long> lobby = output.Select(line => Regex.Match(line, @"^host: frame (\d+): state LobbyGameState, player \d+ balance (\d+)$"))
					.Where(m => m.Success && int.Parse(m.Groups[1].Value) > 800).Select(m => long.Parse(m.Groups[2].Value)).ToList();
				global::GameServer.Player player = run.Server.State.Players.Single();
				Assert.Equal(lobby.First() + run.Server.State.World.LevelUpGifts.Gifts[0].Coins, lobby.Last());
				Assert.Equal(lobby.Last(), player.Credits);
				Assert.Equal(2, player.Level);
				Assert.Equal(new[] { 1 }, player.ClaimedGifts);
				Assert.DoesNotContain(output, line => line.Contains("Exception"));
			}
		}

		/// <summary>
		/// The slot bar's XP bar counts up to a new fill for the part of its fill time that the fill grows by: after slot 1's
		/// level-up (the bar at 50), the next spin's experience fills it, and a read meanwhile finds it counting.
		/// </summary>
		[Fact]
		public void XpBar_SpinAfterTheLevelUp_CountsUpToTheNewFill()
		{
			using (HostRun run = new HostRun())
			{
				List<string> args = new List<string> { "--seed", "2", "--guest", "--tap", "ClaimButton@150", "--tap", "lobby-slot:1@240", "--tap", "spin@330",
					"--tap", "ContinueButton@700", "--tap", "ContinueButton@740", "--tap", "spin@850" };
				for (int frame = 840; frame < 900; frame++)
				{
					args.Add("--read");
					args.Add("XpBar/Label@" + frame);
				}
				List<string> output = run.Run(960, args.ToArray());

				List<int> reads = output.Select(line => Regex.Match(line, @": XpBar/Label reads (\d+)$")).Where(m => m.Success).Select(m => int.Parse(m.Groups[1].Value)).ToList();
				Assert.Equal(50, reads.First());
				Assert.Equal(100, reads.Last());
				Assert.Contains(reads, value => value > 50 && value < 100);
				Assert.DoesNotContain(output, line => line.Contains("Exception"));
			}
		}

		/// <summary>
		/// A set of level-up gifts that ends (world.json's level_up_gifts_claim: 10 seconds) with its level-2 gift open and
		/// unclaimed: the next login offers it to be claimed all at once, in the LevelUpGiftsClaim popup, whose claim pays it
		/// on the client and the server.
		/// </summary>
		[Fact]
		public void LevelUpGifts_SetEndsWithAGiftLeft_TheNextLoginsClaimAllPaysIt()
		{
			using (HostRun run = new HostRun())
			{
				run.Server.State.FeaturesSwitchedOn.Add("level_up_gifts_claim");
				run.Run(700, "--seed", "2", "--guest", "--tap", "ClaimButton@150", "--tap", "lobby-slot:1@240", "--tap", "spin@330");
				global::GameServer.Player player = run.Server.State.Players.Single();
				Assert.Equal(2, player.Level);
				while (player.LevelUpGiftsOffered)
				{
					Thread.Sleep(100);
				}
				long credits = player.Credits + run.Server.State.World.LevelUpGifts.Gifts[0].Coins;
				List<string> output = run.Run(300, "--guest", "--read", "LevelUpGiftsClaimPopup/Reward@200", "--tap", "ClaimButton@210");

				Assert.Contains(output, line => line.EndsWith("popup LevelUpGiftsClaimPopup shown"));
				Assert.Contains(output, line => line.EndsWith(": LevelUpGiftsClaimPopup/Reward reads 5,000"));
				Assert.Contains(output, line => line.EndsWith("popup LevelUpGiftsClaimPopup closed"));
				Assert.EndsWith("balance " + credits, output.Last(line => line.Contains("state LobbyGameState")));
				Assert.Equal(credits, player.Credits);
				Assert.Equal(new[] { 1 }, player.ClaimedGifts);
				Assert.DoesNotContain(output, line => line.Contains("Exception"));
			}
		}

		/// <summary>
		/// The hourly bonus boost (world.json's hourly_bonus_boost, X2): the lobby's hourly bonus shows the boosted amount,
		/// and its tutorial, at the first start, collects it: twice the level's bonus on the client and the server; the bar's
		/// timer then shows the boost.
		/// </summary>
		[Fact]
		public void HourlyBonusBoost_TutorialCollectsTheBonusTimesTheBoost()
		{
			using (HostRun run = new HostRun())
			{
				run.Server.State.FeaturesSwitchedOn.Add(global::GameServer.BonusEndpoints.HOURLY_BONUS_BOOST);
				List<string> output = run.Run(420, "--guest", "--tap", "ClaimButton@150", "--read", "HourlyBonus/CollectPanel/Amount@250",
					"--read", "HourlyBonusButton/Label@250", "--tap", "SelectionButton@300", "--read", "FreeCoinsText@400");

				Assert.Contains(output, line => line.EndsWith(": HourlyBonus/CollectPanel/Amount reads 2,200"));
				Assert.Contains(output, line => line.EndsWith(": HourlyBonusButton/Label reads COLLECT X2 BONUS"));
				Assert.Contains(output, line => line.EndsWith(": F88BasePopupController.Hide called on TutorialPopup"));
				global::GameServer.Player player = run.Server.State.Players.Single();
				long credits = global::GameServer.ServerState.START_CREDITS + global::GameServer.ServerState.DailyBonusAmount(1)
					+ global::GameServer.ServerState.ReturnBonusAmount(1) + 2 * global::GameServer.ServerState.HourlyBonusAmount(1);
				Assert.Contains(output, line => line.EndsWith("state LobbyGameState, player " + player.Id + " balance " + credits));
				Assert.Equal(credits, player.Credits);
				Assert.Contains(output, line => line.EndsWith(": FreeCoinsText reads X2 FREE COINS!"));
				Assert.DoesNotContain(output, line => line.Contains("Exception"));
			}
		}

		/// <summary>
		/// The level-up boost (world.json's level_up_boost, X2): its tutorial, at the first start, opens the lobby bar's
		/// boost tooltip, and in the slot the bar's boost button opens its own; the spin's level-up pays twice its credits,
		/// which the level-up popup shows under its boosted prize title, and the server holds what the client shows.
		/// </summary>
		[Fact]
		public void LevelUpBoost_BarsShowItsTooltip_AndTheLevelUpPaysItsCreditsTimesTheBoost()
		{
			using (HostRun run = new HostRun())
			{
				run.Server.State.FeaturesSwitchedOn.Add(global::GameServer.GameEndpoints.LEVEL_UP_BOOST);
				List<string> output = run.Run(1000, "--seed", "2", "--guest", "--tap", "ClaimButton@150", "--tap", "SelectionButton@300",
					"--read", "LevelUpBoostText@330", "--tap", "lobby-slot:1@340", "--tap", "LevelUpBoostButton@420", "--read", "LevelUpBoostText@425",
					"--tap", "spin@430", "--tap", "spin@720", "--tap", "ContinueButton@800", "--read", "LevelUpPopup/Title@820", "--read", "CreditBonus/Amount@820");

				string tooltip = (string)run.Server.State.World.Features["level_up_boost"]["tooltip"];
				Assert.Equal(2, output.Count(line => line.EndsWith(": LevelUpBoostText reads " + tooltip)));
				Assert.Contains(output, line => line.EndsWith(": F88BaseBottomBarViewController.OnLevelUpTooltipButtonPress called on SlotBottomBar"));
				Assert.Contains(output, line => line.EndsWith(": LevelUpPopup/Title reads YOUR PRIZE X2"));
				Assert.Contains(output, line => line.EndsWith(": CreditBonus/Amount reads 2,000"));
				global::GameServer.Player player = run.Server.State.Players.Single();
				Assert.Equal(2, player.Level);
				Assert.EndsWith("balance " + player.Credits + ", total bet 200000", output.Last(line => line.Contains("state SlotGameState")));
				Assert.DoesNotContain(output, line => line.Contains("Exception"));
			}
		}

		/// <summary>
		/// Login's xp_boost feature (slot 2's XP twice) starts the XP boost: in slot 2 the bottom bar shows it, and the
		/// spin's experience counts twice on the server (1800 points, a level gained, where 900 would not reach it).
		/// </summary>
		[Fact]
		public void XpBoost_SlotBarShowsIt_AndTheSpinCountsItsXpTwice()
		{
			using (HostRun run = new HostRun())
			{
				List<string> output = run.Run(600, "--seed", "2", "--guest", "--tap", "ClaimButton@150", "--tap", "lobby-slot:2@240", "--read", "XpBoostText@300",
					"--tap", "spin@330", "--tap", "spin@560");

				Assert.Contains(output, line => line.EndsWith(": XpBoostText reads X2"));
				global::GameServer.Player player = run.Server.State.Players.Single();
				Assert.Equal(1, player.TotalLifetimeSpins);
				Assert.Equal(2, player.Level);
				Assert.Equal(800, player.Xp);
				Assert.Contains(output, line => line.EndsWith("popup LevelUpPopup shown"));
				Assert.DoesNotContain(output, line => line.Contains("Exception"));
			}
		}

		/// <summary>
		/// Login's featured_slots feature (world.json's promo slot, game 2) turns the lobby bar's promo button into that
		/// game's, with its banner and timer; the button opens the game.
		/// </summary>
		[Fact]
		public void PromoSlot_ButtonShowsThePromo_AndOpensItsSlot()
		{
			using (HostRun run = new HostRun())
			{
				List<string> output = run.Run(300, "--guest", "--tap", "ClaimButton@150", "--read", "PromoButton/ScrollText@230", "--read", "PromoButton/Timer/Text@230",
					"--tap", "PromoButton@240");

				Assert.Contains(output, line => line.EndsWith(": PromoButton/ScrollText reads " + run.Server.State.World.Promo.Text));
				Assert.Contains(output, line => line.Contains(": PromoButton/Timer/Text reads Play 23:59:"));
				Assert.Contains(output, line => line.EndsWith(": PromoButtonViewController.OnPromoButtonClicked called on PromoButton"));
				Assert.Contains(output, line => Regex.IsMatch(line, @"^host: frame \d+: state SlotGameState"));
				Assert.Equal(run.Server.State.World.Promo.GameId, run.Server.State.Players.Single().LastGameId);
				Assert.DoesNotContain(output, line => line.Contains("Exception"));
			}
		}

		/// <summary>
		/// Game of Life Pay Day's spin (the seed fixes it) lands the PayDay symbol, which opens a payday award; leaving
		/// the game by its home button cashes it out as a special award, which F88SlotGameService redeems
		/// (/player/redeem/credits): the balance rises by it on the client and the server.
		/// </summary>
		[Fact]
		public void RedeemedCredits_PaydayAwardRedeemedOnLeavingTheSlot()
		{
			using (HostRun run = new HostRun())
			{
				List<string> output = run.Run(1100, "--seed", "5", "--guest", "--tap", "ClaimButton@150", "--tap", "lobby-slot:300@240", "--tap", "spin@400",
					"--tap", "spin@650", "--tap", "ContinueButton@900", "--tap", "ContinueButton@940", "--tap", "HomeButton@1050");

				Assert.Contains(output, line => line.EndsWith(": F88SlotBottomBarViewController.HandleHomeButtonPressed called on SlotBottomBar"));
				long inSlot = long.Parse(Regex.Match(output.Last(line => line.Contains("state SlotGameState")), @"balance (\d+),").Groups[1].Value);
				long inLobby = long.Parse(Regex.Match(output.Last(line => line.Contains("state LobbyGameState")), @"balance (\d+)$").Groups[1].Value);
				global::GameServer.Player player = run.Server.State.Players.Single();
				// The award: the first career's payday increment (1) times its cash-out multiple (1) times the bet per line.
				Assert.Equal(inSlot + 10000, inLobby);
				Assert.Equal(inLobby, player.Credits);
				Assert.Equal(300, player.LastGameId);
				Assert.DoesNotContain(output, line => line.Contains("Exception"));
			}
		}
	}
}
