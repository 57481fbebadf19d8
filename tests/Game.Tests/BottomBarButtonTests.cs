using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

namespace Game.Tests
{
	/// <summary>
	/// The slot bottom bar's buttons pressed from the start, as a player's touch reaches them: the bet buttons change
	/// the bet the next spin charges, the spin button held auto-spins, the home button leads back to the lobby, from
	/// where another slot opens, and the cheat button (with the cheats the server grants) opens the game's cheat window,
	/// through which a bonus round is reached and paid.
	/// </summary>
	public class BottomBarButtonTests
	{
		/// <summary>
		/// In slot 1 the bet-up button raises the total bet up to the last bet the player's level allows (a press
		/// there does nothing); the spin then charges that bet on the client and on the server (its experience is the
		/// bet's), and the level it gains allows higher bets, which the bet-up button reaches (seeded: a spin of a
		/// quick win, for the long count-up of a big one runs past the run).
		/// </summary>
		[Fact]
		public void BetUp_IsChargedOnTheNextSpin_WithinTheLevelsBets()
		{
			using (HostRun run = new HostRun())
			{
				List<string> output = run.Run(760, "--seed", "1", "--guest", "--tap", "ClaimButton@150", "--tap", "lobby-slot:1@240",
					"--tap", "TotalBet/Increase@330", "--tap", "TotalBet/Increase@335", "--tap", "TotalBet/Increase@340", "--tap", "spin@350",
					"--tap", "ContinueButton@600", "--tap", "ContinueButton@640", "--tap", "TotalBet/Increase@700");

				Assert.Equal(3, output.Count(line => line.EndsWith("TotalBetToggle.OnIncreaseClicked called on TotalBet")));
				Assert.DoesNotContain(output, line => line.Contains("Exception"));
				// "host: frame N: state SlotGameState, player P balance B, total bet T" as the balance and the bet change
				List<Match> slot = output.Select(line => Regex.Match(line, @"^host: frame \d+: state SlotGameState, player \d+ balance (\d+), total bet (\d+)$")).Where(m => m.Success).ToList();
				List<long> bets = slot.Select(m => long.Parse(m.Groups[2].Value)).Distinct().ToList();
				// Level 1 allows three line bets: slot 1's 20 lines at 10000, 20000 and 50000; level 5 allows 100000.
				Assert.Equal(new long[] { 0, 200000, 400000, 1000000, 2000000 }, bets);
				long before = long.Parse(slot.First(m => m.Groups[2].Value == "1000000").Groups[1].Value);
				Match charged = slot.First(m => m.Groups[2].Value == "1000000" && long.Parse(m.Groups[1].Value) != before);
				Assert.Equal(before - 1000000, long.Parse(charged.Groups[1].Value));

				global::GameServer.Player player = run.Server.State.Players.Single();
				Assert.Equal(1, player.TotalLifetimeSpins);
				// One point of experience a coin bet: 10000 points take a new player from level 1 to level 5.
				Assert.Equal(5, player.Level);
				Assert.Equal(0, player.Xp);
				Assert.Equal(player.Credits, long.Parse(slot.Last().Groups[1].Value));
			}
		}

		/// <summary>
		/// The home button leaves slot 1 (its game is destroyed) for the lobby, from where slot 2 opens (the server loads it)
		/// and its spin charges its bet.
		/// </summary>
		[Fact]
		public void HomeButton_LeadsBackToTheLobby_WhereAnotherSlotOpens()
		{
			using (HostRun run = new HostRun())
			{
				List<string> output = run.Run(500, "--guest", "--tap", "ClaimButton@150", "--tap", "lobby-slot:1@240", "--tap", "HomeButton@330",
					"--tap", "lobby-slot:2@400", "--tap", "spin@480");

				Assert.Contains(output, line => line.EndsWith(": F88SlotBottomBarViewController.HandleHomeButtonPressed called on SlotBottomBar"));
				int home = output.FindIndex(line => line.EndsWith(": F88SlotBottomBarViewController.HandleHomeButtonPressed called on SlotBottomBar"));
				int lobby = output.FindIndex(home, line => line.Contains("state LobbyGameState"));
				Assert.True(lobby > home);
				Assert.Contains("Destroying Game:  Winning Times", output.Skip(home));
				Assert.Contains(output.Skip(lobby), line => line.StartsWith("host: frame ") && line.EndsWith(", total bet 90000"));
				Assert.DoesNotContain(output, line => line.Contains("Exception"));

				global::GameServer.Player player = run.Server.State.Players.Single();
				Assert.Equal(2, player.LastGameId);
				Assert.Contains(output, line => line.EndsWith("balance " + (player.Credits - 90000) + ", total bet 90000"));
			}
		}

		/// <summary>
		/// A hold on slot 20's spin button starts auto-spinning: its spins are charged and answered one after another
		/// with no tap, the level-up popup holds them until it is closed, and a tap on the spin button stops them (the
		/// spin running ends, no other follows). The client's balance is the server's.
		/// </summary>
		[Fact]
		public void SpinButtonHeld_AutoSpins_UntilATapStopsThem()
		{
			using (HostRun run = new HostRun())
			{
				List<string> output = run.Run(1500, "--seed", "2", "--guest", "--tap", "ClaimButton@150", "--tap", "lobby-slot:20@240",
					"--hold", "spin@340-420", "--tap", "ContinueButton@760", "--tap", "ContinueButton@800", "--tap", "spin@1100");

				Assert.DoesNotContain(output, line => line.Contains("Exception") || line.Contains("nothing to press"));
				int hold = output.FindIndex(line => line.StartsWith("host: hold spin at frame "));
				int popup = output.FindIndex(line => line.StartsWith("host: tap ContinueButton at frame "));
				int stop = output.FindIndex(line => line.StartsWith("host: tap spin at frame "));
				Assert.True(hold >= 0 && popup > hold && stop > popup);
				// A spin charges 50000: the balance drops by it from one state line to the next.
				List<int> charges = new List<int>();
				long? last = null;
				for (int i = 0; i < output.Count; i++)
				{
					Match m = Regex.Match(output[i], @"^host: frame \d+: state SlotGameState, player \d+ balance (\d+), total bet 50000(, AutoSpin)?$");
					if (!m.Success)
					{
						continue;
					}
					long balance = long.Parse(m.Groups[1].Value);
					if (last - 50000 == balance)
					{
						charges.Add(i);
						Assert.True(m.Groups[2].Success, "each spin is an auto-spin: " + output[i]);
					}
					else if (i > stop)
					{
						Assert.False(m.Groups[2].Success, "the tap stops the auto-spins: " + output[i]);
					}
					last = balance;
				}
				Assert.True(charges.Count(i => i > hold && i < popup) >= 2);
				Assert.True(charges.Count >= 3);
				Assert.True(charges.Last() < stop);

				global::GameServer.Player player = run.Server.State.Players.Single();
				Assert.Equal(charges.Count, player.TotalLifetimeSpins);
				Assert.Equal(player.Credits, last);
			}
		}

		/// <summary>
		/// With the server's can_cheat, the cheat button turns Kronos's cheats on; its cheat window's free-spin cheat
		/// forces the next spin's stops, the spin triggers the free spins (started by a touch on their screen), the
		/// window's Kill Free Spins ends them after the spin running, and the game returns to its base game having paid
		/// the round: the client's balance is the server's, and more than after the bet.
		/// </summary>
		[Fact]
		public void CheatWindow_ForcesFreeSpins_WhichArePaid()
		{
			using (HostRun run = new HostRun())
			{
				run.Server.State.CanCheat = true;
				List<string> output = run.Run(2150, "--seed", "1", "--guest", "--tap", "ClaimButton@150", "--tap", "lobby-slot:404@250",
					"--tap", "CheatButton@500", "--tap", "cheat:Cheats@510", "--tap", "cheat:Start Free Spins@520", "--tap", "spin@600",
					"--touch", "640,360@1600", "--tap", "cheat:Cheats@1800", "--tap", "cheat:Kill Free Spins@1810");

				Assert.Contains(output, line => line.EndsWith(": F88SlotBottomBarViewController.HandleCheatButtonPressed called on SlotBottomBar"));
				Assert.Contains(output, line => line.StartsWith("host: tap cheat:Start Free Spins at frame "));
				Assert.DoesNotContain(output, line => line.Contains("Exception:") || line.Contains("nothing to press"));
				List<Match> slot = output.Select(line => Regex.Match(line, @"^host: frame \d+: state SlotGameState, player \d+ balance (\d+), total bet 750000(, FreeSpin)?(, bonus round)?$")).Where(m => m.Success).ToList();
				int freeSpins = slot.FindIndex(m => m.Groups[2].Success);
				Assert.True(freeSpins > 0);
				Assert.False(slot.Last().Groups[2].Success || slot.Last().Groups[3].Success);
				long charged = long.Parse(slot[freeSpins].Groups[1].Value);
				Assert.True(long.Parse(slot.Last().Groups[1].Value) > charged);

				global::GameServer.Player player = run.Server.State.Players.Single();
				Assert.Equal(1, player.TotalLifetimeSpins);
				Assert.Equal(player.Credits, long.Parse(slot.Last().Groups[1].Value));
			}
		}
	}
}
