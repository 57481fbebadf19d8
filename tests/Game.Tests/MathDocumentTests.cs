using System;
using RENNOTIA.Client.F88;
using RENNOTIA.Foundation;
using RENNOTIA.Foundation.SD;
using RENNOTIA.Foundation.Slot;
using RENNOTIA.Foundation.Slot.Hydra;
using Xunit;

namespace Game.Tests
{
	/// <summary>
	/// A listed game's math document drives its spins: Gauchos Gold (id 5), opened and spun through the real classes
	/// as in SpinTests, lands on the stops its math model draws from the strips of its document, pays the symbols it
	/// lands by its document's paytable, and starts its free games when its bonus symbols land.
	/// </summary>
	public partial class SpinTests
	{
		private const int GAUCHOS_GOLD = 5;
		private const int GAUCHOS_GOLD_BONUS = 10;
		private const int DRAGON_SPIN = 510;
		private const int DRAGON_SPIN_WHEEL_ICON = 10;

		// Seeds whose stops land a line win, a losing window, and three bonus symbols.
		private static readonly Seed WINNING_SEED = new Seed(24757, 314264);
		private static readonly Seed LOSING_SEED = new Seed(16838, 209535);
		private static readonly Seed FREE_GAMES_SEED = new Seed(64352, 837909);

		/// <summary>
		/// The seed of the next spin, as a test sets it.
		/// </summary>
		private class SettableSeedProvider : ISlotMathSeedProvider
		{
			public Seed Next;
			public Seed GetSeedFromPlayerBet(long lPlayerBetPerLine) { return Next; }
			public string GetLastSeedUsed() { return Next.ToString(); }
		}

		[Fact]
		public void TwoSeedsLandDifferentStopsAndTheBalanceMovesByTheBetAndThePaytablesWin()
		{
			F88LoginResponse login = Login();
			SettableSeedProvider seeds = new SettableSeedProvider { Next = LOSING_SEED };
			Exception failed = null;
			SGSlotGameInterface slot = Open(GAUCHOS_GOLD, login, seeds, e => failed = e);
			Assert.Null(failed);
			HydraReelSlotGame game = (HydraReelSlotGame)slot.Slot;
			HydraReelSet reels = game.GetReelSet(0);

			long before = game.GetBankroll();
			SpinToEnd(slot, ref failed);
			int[] losingStops = Stops(reels);
			Assert.Equal(before - slot.TotalBet, game.GetBankroll());

			seeds.Next = WINNING_SEED;
			before = game.GetBankroll();
			long reported = 0;
			slot.OnPayout.AddListener(payout => reported += payout.Credits);
			SpinToEnd(slot, ref failed);
			int[] winningStops = Stops(reels);
			Assert.NotEqual(losingStops, winningStops);

			// Each winning line pays its symbol's paytable entry for its count, per line bet, for the symbols the
			// window shows (a wild standing in for the symbol).
			long paid = 0;
			PhantomArrayList<WinningLineInfo> lines = reels.GetCurrentWinningLines();
			Assert.True(lines.Size() > 0, "the seed lands a win");
			for (int i = 0; i < lines.Size(); i++)
			{
				WinningLineInfo line = lines[i];
				int symbol = line.GetWinningSymbol();
				Assert.Equal(game.mathModel.GetHydraSymbolPays(symbol)[line.winningSymbolCount - 1] * slot.BetPerLine, line.creditsWon);
				// The line's positions from reel 1; the first count of them are the paying symbols.
				for (int n = 0; n < line.winningSymbolCount; n++)
				{
					SlotSymbolPosition position = line.GetSlotSymbolPositionForWinningSymbol(n);
					Assert.Contains(reels.GetSymbolImageIndex(position.reel, position.row), new[] { symbol, 0 });
				}
				paid += line.creditsWon;
			}
			Assert.Equal(paid, reported);
			Assert.Equal(before - slot.TotalBet + paid, game.GetBankroll());
		}

		[Fact]
		public void ThreeBonusSymbolsLandedStartTheFreeGames()
		{
			F88LoginResponse login = Login();
			SettableSeedProvider seeds = new SettableSeedProvider { Next = FREE_GAMES_SEED };
			Exception failed = null;
			SGSlotGameInterface slot = Open(GAUCHOS_GOLD, login, seeds, e => failed = e);
			Assert.Null(failed);
			HydraReelSlotGame game = (HydraReelSlotGame)slot.Slot;
			int triggered = 0;
			slot.OnFreeSpinsTriggered.AddListener(id => triggered++);

			slot.Spin();
			for (int frame = 0; frame < 60 * 60 && triggered == 0 && failed == null; frame++)
			{
				UnityEngine.Engine.RunFrame();
			}
			Assert.Null(failed);
			Assert.Equal(1, triggered);
			Assert.True(slot.IsDoingFreeSpins);
			HydraReelSet reels = game.GetReelSet(0);
			int bonus = 0;
			for (int reel = 0; reel < reels.GetNumberOfReels(); reel++)
			{
				for (int row = 1; row <= reels.GetNumberOfVisibleRowsForReel(reel); row++)
				{
					bonus += reels.GetSymbolImageIndex(reel, row) == GAUCHOS_GOLD_BONUS ? 1 : 0;
				}
			}
			Assert.True(bonus >= 3, "the bonus symbols landed");
		}

		/// <summary>
		/// Dragon Spin (510) opens, though its math model draws its stops in its own CreateReelProbs (its document's
		/// strips are loaded before it); the free-spin cheat its game gives the cheat window lands the three wheel icons
		/// of its document's strips, and a touch on the wheel starts the free games the wheel picked. Its Cycle Wheel Prize
		/// cheat, tapped twice, forces Raining Wilds, whose reels spin as long as its roar (its composition's length) and
		/// stop: the free games end.
		/// </summary>
		[Fact]
		public void DragonSpinOpens_AndItsFreeSpinCheatLandsTheWheelsFreeGames()
		{
			F88LoginResponse login = Login();
			Exception failed = null;
			SGSlotGameInterface slot = Open(DRAGON_SPIN, login, new SettableSeedProvider { Next = LOSING_SEED }, e => failed = e);
			Assert.Null(failed);
			HydraReelSlotGame game = (HydraReelSlotGame)slot.Slot;
			int triggered = 0;
			slot.OnFreeSpinsTriggered.AddListener(id => triggered++);

			HydraCheatWindow cheats = (HydraCheatWindow)typeof(HydraReelSlotGame).GetField("pCheatWindow", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(game);
			System.Reflection.MethodInfo cycleWheelPrize = game.GetType().GetMethod("CycleWheelPrize", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic);
			cycleWheelPrize.Invoke(game, new object[] { null });
			cycleWheelPrize.Invoke(game, new object[] { null });
			cheats.HandleStartFreeSpins(null);
			slot.Spin();
			// A touch (press, then release) every half second, as a player starts the wheel's free games.
			int frame = 0;
			for (; frame < 60 * 120 && triggered == 0 && failed == null; frame++)
			{
				UnityEngine.Input.SetMouseButton(0, frame % 30 == 0);
				UnityEngine.Engine.RunFrame();
			}
			UnityEngine.Input.SetMouseButton(0, false);
			Assert.Null(failed);
			Assert.Equal(1, triggered);
			HydraReelSet reels = game.GetReelSet(0);
			int wheelIcons = 0;
			for (int reel = 0; reel < reels.GetNumberOfReels(); reel++)
			{
				wheelIcons += reels.GetNumberOfSymbolsOnReel(reel, DRAGON_SPIN_WHEEL_ICON);
			}
			Assert.Equal(3, wheelIcons);
			Assert.True(slot.IsDoingFreeSpins);

			for (; frame < 60 * 300 && slot.IsDoingFreeSpins && failed == null; frame++)
			{
				UnityEngine.Input.SetMouseButton(0, frame % 30 == 0);
				UnityEngine.Engine.RunFrame();
			}
			UnityEngine.Input.SetMouseButton(0, false);
			Assert.Null(failed);
			Assert.False(slot.IsDoingFreeSpins, "the Raining Wilds free games end");
		}

		/// <summary>
		/// One spin until the slot is idle again, its submission answered at once.
		/// </summary>
		private static void SpinToEnd(SGSlotGameInterface slot, ref Exception failed)
		{
			bool submitted = false;
			UnityEngine.Events.UnityAction<UnityEngine.Events.UnityAction<bool>> submit = done => { submitted = true; done(true); };
			slot.OnDoSubmitSpin.AddListener(submit);
			slot.Spin();
			for (int frame = 0; frame < 60 * 60 && (!submitted || slot.SpinState != SGSlotGameSpinState.Idle) && failed == null; frame++)
			{
				UnityEngine.Engine.RunFrame();
			}
			slot.OnDoSubmitSpin.RemoveListener(submit);
			Assert.Null(failed);
			Assert.True(submitted);
		}

		private static int[] Stops(HydraReelSet reels)
		{
			int[] stops = new int[reels.GetNumberOfReels()];
			for (int reel = 0; reel < stops.Length; reel++)
			{
				stops[reel] = reels.GetReel(reel).GetReelPosition();
			}
			return stops;
		}
	}
}
