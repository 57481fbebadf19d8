using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

namespace Game.Tests
{
	/// <summary>
	/// The bottom bars' buttons pressed from the start, as a player's touch reaches them: each calls the handler its
	/// prefab wires it to.
	/// </summary>
	public class BottomBarButtonTests
	{
		/// <summary>
		/// In the lobby the buy button reaches BuyButtonViewController.HandleBuyButtonClicked (the bar is on); in slot 1
		/// the bet-up button raises the slot's total bet.
		/// </summary>
		[Fact]
		public void LobbyBuyButtonReachesItsHandler_AndSlotBetUpRaisesTheTotalBet()
		{
			using (HostRun run = new HostRun())
			{
				List<string> output = run.Run(1400, "--guest", "--tap", "BuyButton@600", "--tap", "lobby-slot:1@650", "--tap", "TotalBet/Increase@1300");

				Assert.Contains("host: frame 600: BuyButtonViewController.HandleBuyButtonClicked called on BuyButton", output);
				Assert.Contains("host: frame 1300: TotalBetToggle.OnIncreaseClicked called on TotalBet", output);
				Assert.DoesNotContain(output, line => line.Contains("Exception"));
				// "host: frame N: state SlotGameState, player P balance B, total bet T" as the bet changes
				List<Match> bets = output.Select(line => Regex.Match(line, @"^host: frame (\d+): state SlotGameState.*, total bet (\d+)$")).Where(m => m.Success).ToList();
				long before = long.Parse(bets.Last(m => int.Parse(m.Groups[1].Value) <= 1300).Groups[2].Value);
				long after = long.Parse(bets.Last().Groups[2].Value);
				Assert.True(before > 0 && after > before, "total bet " + before + " then " + after);
			}
		}
	}
}
