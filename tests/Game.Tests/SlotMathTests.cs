using System.Collections.Generic;
using System.IO;
using RENNOTIA.Foundation;
using RENNOTIA.Foundation.SD;
using RENNOTIA.Foundation.Slot;
using RENNOTIA.Foundation.Slot.MathFoundation.PayoutEvaluator;
using RENNOTIA.Foundation.Slot.PRNG;
using Xunit;

namespace Game.Tests
{
	/// <summary>
	/// The client-side spin: the seeded Mersenne twister, reel stops picked through a math model
	/// from a math document, and the line and scatter pays found in the landed window.
	/// </summary>
	[Collection("Resources")]
	public class SlotMathTests
	{
		// Symbols of the test document.
		private const int WILD = 0;
		private const int CHERRY = 1;
		private const int BAR = 2;
		private const int SCATTER = 3;

		[Fact]
		public void MersenneTwisterMatchesTheReferenceOutputsForSeed5489()
		{
			// An unseeded generator starts as init_genrand(5489), the reference default.
			RandomMT19937 random = new RandomMT19937();

			uint[] expected = { 3499211612u, 581869302u, 3890346734u, 3586334585u, 545404204u };
			foreach (uint value in expected)
			{
				Assert.Equal(value, random.ExtractU32());
			}
		}

		[Fact]
		public void SameSeedGivesTheSameReelStops()
		{
			TestMathModel model = CreateModel();
			ContractedFrameSequenceGenerator generator = new ContractedFrameSequenceGenerator(model);

			SDRandomSingleton.Instance.Implementation = new RandomMT19937();
			SDRandomSingleton.Instance.Seed(new Seed(12345, 67890));
			int[] first = ((SpinFrame)generator.GetNextFrameSequence(true).Frames[0]).ReelStops;
			SDRandomSingleton.Instance.Seed(new Seed(12345, 67890));
			int[] second = ((SpinFrame)generator.GetNextFrameSequence(true).Frames[0]).ReelStops;

			Assert.Equal(first, second);
		}

		[Fact]
		public void WeightedReelStopsLandThreeCherriesAndPayTheLine()
		{
			TestMathModel model = CreateModel();
			ContractedFrameSequenceGenerator generator = new ContractedFrameSequenceGenerator(model);

			FrameSequence sequence = generator.GetNextFrameSequence(false);

			SpinFrame spin = Assert.IsType<SpinFrame>(Assert.Single(sequence.Frames));
			// Only one stop of each reel has weight: ids 1, 2, 3 with row offset -1.
			Assert.Equal(new[] { 0, 1, 2 }, spin.ReelStops);
			// The window shows the strip one below the stop (pay window offset 1).
			Assert.Equal(new[] { CHERRY, CHERRY, CHERRY }, new[] { spin.FramePayWindow.Window[0][0], spin.FramePayWindow.Window[1][0], spin.FramePayWindow.Window[2][0] });

			// Cherry-cherry-cherry (20) beats cherry-cherry-any (5).
			HydraPhantomPay pay = Assert.Single(spin.GetLinePay());
			Assert.Equal(20L, pay.pay);
			Assert.Equal(0, pay.payline);
			Assert.Equal(3, pay.lsppPayPositions.Count);
			Assert.Equal(1, pay.lsppPayPositions[2].iRow);
			Assert.Equal(20L, sequence.TotalPay);
		}

		[Fact]
		public void TwoScattersOnTheOuterReelsPayTheirCombination()
		{
			CombinationMathLoader loader = new CombinationMathLoader("test", "test", BuildMathDocument());
			CombinationPayoutEvaluator evaluator = new CombinationPayoutEvaluator(loader, new List<PaylineConfigData> { BuildPaylineConfig() });
			PayWindow window = new PayWindow(new[] { 1, 1, 1 }, 0);
			window.Window[0][0] = SCATTER;
			window.Window[1][0] = BAR;
			window.Window[2][0] = SCATTER;

			HydraPhantomPay pay = Assert.Single(evaluator.EvaluateScatterPays(window));

			Assert.Equal(10L, pay.pay);
			Assert.Equal(-1, pay.payline);
			Assert.Equal(new[] { 0, 2 }, new[] { pay.lsppPayPositions[0].iReel, pay.lsppPayPositions[1].iReel });
			Assert.Empty(evaluator.EvaluateLinePays(window));
		}

		[Fact]
		public void FreeSpinUsesTheFreeReelSetAndItsAwardTable()
		{
			TestMathModel model = CreateModel();
			ContractedFrameSequenceGenerator generator = new ContractedFrameSequenceGenerator(model);

			// Three scatters award the entry at index 3 of the free spin table.
			Assert.Equal(10, generator.GetNumberFreeSpinsAwarded(3, false));
			Assert.Equal(5, generator.GetNumberFreeSpinsAwarded(3, true));

			FrameSequence sequence = generator.GetNextFrameSequence(true);

			SpinFrame spin = Assert.IsType<SpinFrame>(Assert.Single(sequence.Frames));
			Assert.Equal(1, spin.ReelSetId);
			Assert.Equal(FrameTypes.FREE_SPINS, spin.FrameTypeId);
			// The free reels hold only bars and wilds, so every free spin pays bar-bar-bar.
			Assert.Equal(40L, sequence.TotalPay);
		}

		#region Test math

		private class TestMathModel : HydraPhantomMathModel
		{
			public TestMathModel()
			{
				ReelProbKeys.Add("Main");
				ReelProbKeys.Add("Free");
				FreeSpinKeys.Add("FreeSpins");
				FreeSpinKeys.Add("FreeSpinsRetrigger");
			}
		}

		private static TestMathModel CreateModel()
		{
			TestMathModel model = new TestMathModel();
			model.SetMathLoader(new CombinationMathLoader("test", "test", BuildMathDocument()));
			model.AddPaylineConfig(BuildPaylineConfig());
			model.AddPaylineConfig(BuildPaylineConfig());
			model.InitMathVars();
			return model;
		}

		/// <summary>
		/// Three reels of one visible row and one payline through it; rows on the reel start at
		/// 1 (pay window offset 1).
		/// </summary>
		private static PaylineConfigData BuildPaylineConfig()
		{
			using (MemoryStream ms = new MemoryStream())
			using (BinaryWriter w = new BinaryWriter(ms))
			{
				w.Write(new byte[] { (byte)'S', (byte)'G', (byte)BinaryFileType.PaylineConfigDataDef });
				w.Write(PaylineConfigDataDef.VERSION);
				w.Write((short)1);
				WriteInt16Array(w, new[] { 1, 1, 1 });
				w.Write((short)1);
				w.Write(0x00FF00FF);
				WriteInt16Array(w, new[] { 1, 1, 1 });
				WriteInt16Array(w, new[] { 1, 1, 1 });
				w.Write(short.MinValue);
				w.Flush();
				return new PaylineConfigData(new PaylineConfigDataDef(ms.ToArray()));
			}
		}

		/// <summary>
		/// A CombinationMathLoader document in the layout described at the top of MathLoader.
		/// </summary>
		private static byte[] BuildMathDocument()
		{
			using (MemoryStream ms = new MemoryStream())
			using (BinaryWriter w = new BinaryWriter(ms))
			{
				w.Write(new byte[] { (byte)'S', (byte)'G', (byte)BinaryFileType.MathLoader });
				w.Write(CombinationMathLoader.VERSION);

				// Reel sets.
				w.Write((short)2);
				w.Write("Main");
				w.Write((short)3);
				WriteInt16Array(w, new[] { BAR, CHERRY, SCATTER, CHERRY, BAR });
				WriteInt16Array(w, new[] { BAR, BAR, CHERRY, SCATTER, BAR });
				WriteInt16Array(w, new[] { SCATTER, SCATTER, SCATTER, CHERRY, BAR });
				w.Write("Free");
				w.Write((short)3);
				WriteInt16Array(w, new[] { BAR, WILD, BAR });
				WriteInt16Array(w, new[] { BAR, BAR });
				WriteInt16Array(w, new[] { WILD, BAR, BAR, BAR });

				// Pay table (symbol by count).
				Write2DIntArray(w, new[] { new[] { 0, 0, 0, 40 }, new[] { 0, 0, 0, 20 }, new[] { 0, 0, 0, 40 }, new[] { 0, 0, 10, 50 } });
				// Line combinations by category per reel: cherry x3, bar x3, cherry cherry any.
				Write2DByteArray(w, new[] { new[] { 0, 0, 0 }, new[] { 1, 1, 1 }, new[] { 0, 0, 2 } });
				// Categories: cherry or wild, bar or wild, any.
				Write2DByteArray(w, new[] { new[] { CHERRY, WILD }, new[] { BAR, WILD }, new[] { WILD, CHERRY, BAR, SCATTER } });
				w.Write(short.MinValue);
				w.Write(short.MinValue);

				// Weight tables.
				w.Write((short)0);
				// Weighted reels: only one stop of each Main reel can land.
				w.Write((short)1);
				w.Write("Main");
				w.Write(-1);
				w.Write((short)3);
				Write2DIntArray(w, new[] { new[] { 0, 0 }, new[] { 1, 10 } });
				Write2DIntArray(w, new[] { new[] { 2, 7 } });
				Write2DIntArray(w, new[] { new[] { 3, 1 }, new[] { 4, 0 } });
				// Long value tables.
				w.Write((short)0);
				// Value tables.
				w.Write((short)5);
				WriteValueTable(w, "LinePayValues", new[] { 20, 40, 5 });
				WriteValueTable(w, "TotalPaylineMultiplier", new[] { 1, 1, 1 });
				WriteValueTable(w, "ExcludedSymbolCategories", new[] { 2 });
				WriteValueTable(w, "FreeSpins", new[] { 0, 0, 0, 10, 15 });
				WriteValueTable(w, "FreeSpinsRetrigger", new[] { 0, 0, 0, 5, 5 });

				// Scatter: one category (the scatter) paying by scatters per reel.
				Write2DByteArray(w, new[] { new[] { SCATTER } });
				Write2DIntArray(w, new[] { new[] { 50, 10, 10, 10 } });
				w.Write((short)1);
				Write2DByteArray(w, new[] { new[] { 1, 1, 1 }, new[] { 1, 0, 1 }, new[] { 0, 1, 1 }, new[] { 1, 1, 0 } });

				// No payout data, no custom data.
				w.Write(short.MinValue);
				w.Write(short.MinValue);
				w.Flush();
				return ms.ToArray();
			}
		}

		private static void WriteValueTable(BinaryWriter w, string key, int[] values)
		{
			w.Write(key);
			w.Write(values.Length);
			foreach (int value in values)
			{
				w.Write(value);
			}
		}

		private static void WriteInt16Array(BinaryWriter w, int[] values)
		{
			w.Write((short)values.Length);
			foreach (int value in values)
			{
				w.Write((short)value);
			}
		}

		private static void Write2DIntArray(BinaryWriter w, int[][] rows)
		{
			w.Write(rows.Length);
			foreach (int[] row in rows)
			{
				w.Write(row.Length);
				foreach (int value in row)
				{
					w.Write(value);
				}
			}
		}

		private static void Write2DByteArray(BinaryWriter w, int[][] rows)
		{
			w.Write((short)rows.Length);
			foreach (int[] row in rows)
			{
				w.Write((short)row.Length);
				foreach (int value in row)
				{
					w.Write((byte)value);
				}
			}
		}

		#endregion
	}
}
