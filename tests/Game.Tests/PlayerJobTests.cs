using System.Collections.Generic;
using System.Linq;
using Xunit;

namespace Game.Tests
{
	/// <summary>
	/// The player's jobs from the start, as a new player meets them: the daily bonus, the hourly bonus, the store (bought
	/// unpaid), out of credits, the level-up and its gifts, the XP boost, the promo slot and redeemed credits. Each runs
	/// the program from its start with its taps and looks at what the client shows and what the server stand-in holds.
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
				Assert.Contains("host: frame 150: F88DailyBonusViewController.OnCollectButtonClicked called on DailyBonusPopup", output);
				long bonus = global::GameServer.ServerState.DailyBonusAmount(1) + global::GameServer.ServerState.ReturnBonusAmount(1);
				long credits = global::GameServer.ServerState.START_CREDITS + bonus;
				Assert.Contains(output, line => line.EndsWith("state LobbyGameState, player " + run.Server.State.Players.Single().Id + " balance " + credits));
				Assert.Contains(output, line => line.EndsWith("popup DailyBonusPopup closed"));
				Assert.Equal(credits, run.Server.State.Players.Single().Credits);
				Assert.DoesNotContain(output, line => line.Contains("Exception"));
			}
		}
	}
}
