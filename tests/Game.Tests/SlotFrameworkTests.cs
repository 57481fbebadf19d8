using System;
using System.Collections.Generic;
using RENNOTIA.Foundation;
using RENNOTIA.Foundation.Slot;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
	/// <summary>
	/// The slot framework's rules the games rest on: the controller runs its game every frame and
	/// hands it the frame's mouse, a pick'em object is picked by a click over it, a pick'em reveals
	/// the picked prize and then the others, a timer calls its handler, a wheel lands on the wedge
	/// asked for, the win panel shows a bonus line's symbols in the places it has, celebrations
	/// stopped before their first count-up look up no bangup.
	/// </summary>
	[Collection("Resources")]
	public class SlotFrameworkTests
	{
		/// <summary>
		/// A slot game that only counts the frame calls it gets.
		/// </summary>
		public class CountingSlotGame : SlotGame
		{
			public int iUpdates;
			public int iInputs;
			public int iDraws;
			public int iMouseReleases;

			public override void UpdateGame() { iUpdates++; iMouseReleases += PhantomUtil.IsMouseButtonUp() ? 1 : 0; }
			public override void HandleInput() { base.HandleInput(); iInputs++; }
			public override void Draw() { iDraws++; }

			public override void SetCustomGameSettings() { }
			public override void SetBetPerLineAmounts(PhantomArrayList<long> amountsArray, long newDefaultBetPerLine) { }
			public override void AddBetPerLineAmount(long amount) { }
			public override bool IsAMaxBetSpin() { return false; }
			public override long GetBankroll() { return 0; }
			protected override void InitSlotAnalytics() { }
			protected override void RecordSlotAnalyticsThisSpin() { }
			public override void InitAssetBundles(Dictionary<string, PhantomAssetBundle> pLoadedBundles, int stageWidth, int stageHeight) { }
		}

		public class CountingGameController : SGSlotGameController<CountingSlotGame>
		{
		}

		[Fact]
		public void ControllerRunsItsGameEveryFrameOnceTheInterfaceIsEnabled()
		{
			UnityEngine.Engine.Reset();
			GameObject go = new GameObject("Slot");
			CountingSlotGame game = go.AddComponent<CountingSlotGame>();
			CountingGameController controller = go.AddComponent<CountingGameController>();
			UnityEngine.Engine.RunFrame();
			Assert.Equal(0, game.iUpdates);

			SGSlotGameInterface slotInterface = new SGSlotGameInterface(game);
			controller.SlotInterface = slotInterface;
			slotInterface.Enabled = true;
			slotInterface.Visible = true;
			UnityEngine.Engine.RunFrame();
			UnityEngine.Engine.RunFrame();
			UnityEngine.Engine.RunFrame();

			Assert.Same(game, controller.Slot);
			Assert.Equal(3, game.iUpdates);
			Assert.Equal(3, game.iInputs);
			Assert.Equal(3, game.iDraws);

			// Hidden: the game still runs but is not drawn.
			slotInterface.Visible = false;
			UnityEngine.Engine.RunFrame();
			Assert.Equal(4, game.iUpdates);
			Assert.Equal(3, game.iDraws);
		}

		[Fact]
		public void ControllerHandsTheGameEachMouseReleaseForOneFrame()
		{
			UnityEngine.Engine.Reset();
			GameObject go = new GameObject("Slot");
			CountingSlotGame game = go.AddComponent<CountingSlotGame>();
			CountingGameController controller = go.AddComponent<CountingGameController>();
			SGSlotGameInterface slotInterface = new SGSlotGameInterface(game);
			controller.SlotInterface = slotInterface;
			slotInterface.Enabled = true;
			try
			{
				Input.SetMouseButton(0, true);
				UnityEngine.Engine.RunFrame();
				Input.SetMouseButton(0, false);
				UnityEngine.Engine.RunFrame();
				UnityEngine.Engine.RunFrame();
				UnityEngine.Engine.RunFrame();
				Assert.Equal(1, game.iMouseReleases);
			}
			finally
			{
				Input.ResetInput();
				PhantomUtil.ResetInputData();
			}
		}

		[Fact]
		public void PickemObjectIsPickedByAReleaseOverIt()
		{
			int iPicked = -1;
			HydraPickemObject pickem = new HydraPickemObject(new PhantomRect(0f, 0f, 1f, 1f), (iID, iValue, fDuration) => iPicked = iID, 5, 2);
			pickem.SetButtonEnabled(true);
			try
			{
				Input.SetMousePosition(new Vector3(Screen.width * 0.5f, Screen.height * 0.5f, 0f));
				PhantomUtil.SetMouseButtonIsUp();
				pickem.Update();
				Assert.Equal(2, iPicked);
			}
			finally
			{
				Input.ResetInput();
				PhantomUtil.ResetInputData();
			}
		}

		[Fact]
		public void TimerStartedWithoutAHandlerCallsTheOneItWasMadeWith()
		{
			UnityEngine.Engine.Reset();
			int iCalls = 0;
			int iTimer = HydraTime.InitializeTimer(-1, () => iCalls++);
			HydraTime.StartTimer(100f, false, iTimer, null);
			for (int i = 0; i < 20; i++)
			{
				UnityEngine.Engine.RunFrame();
				HydraTime.Update();
			}
			HydraTime.StopTimer(iTimer);
			Assert.Equal(1, iCalls);
		}

		/// <summary>
		/// Plays every step at once and writes down what it was asked to show.
		/// </summary>
		private class RecordingMediaController : IPickemBonusMediaController
		{
			public readonly List<string> steps = new List<string>();
			public int iPicksWanted = 1;

			public void Update() { }
			public void Draw() { }
			public void ResetGFX() { steps.Clear(); }
			public float PlayIntro(float fTime) { steps.Add("intro"); return 0f; }
			public float PlayActivateButtons(float fTime) { steps.Add("activate"); return 0f; }
			public float PlayShowPicked(float fTime, int iWinningID) { steps.Add("picked " + iWinningID); return 0f; }
			public float PlayShowUnpicked(float fTime) { steps.Add("unpicked"); return 0f; }
			public float PlayOutro(float fTime) { steps.Add("outro"); return 0f; }
			public float PlayPayAndLeave(float fTime) { steps.Add("pay"); return 0f; }
			public void DeInit() { }
			public bool ShouldPickAgain(int iWinningID) { return --iPicksWanted > 0; }
		}

		private static HydraPhantomButtonPalette CreatePalette(int iButtons)
		{
			HydraPhantomButtonPalette palette = new HydraPhantomButtonPalette();
			for (int i = 0; i < iButtons; i++)
			{
				HydraPhantomButton button = new HydraPhantomButton(new PhantomRect(0.1f * i, 0f, 0.1f, 0.1f), new PhantomPoint(0.1f * i + 0.05f, 0.05f), null, null, null, null);
				button.SetEnabled(true);
				palette.AddButton(button, false);
			}
			return palette;
		}

		/// <summary>
		/// Turning the prompt flash off stops every button, those of a hidden palette and the
		/// disabled ones too.
		/// </summary>
		[Fact]
		public void PromptFlashTurnedOffStopsHiddenAndDisabledButtons()
		{
			HydraPhantomButtonPalette palette = CreatePalette(2);
			palette.SetVisible(true);
			palette.SetActive(true);
			palette.SetFlashesForPrompt(true, 500f);
			palette.StartFlashing();
			palette.SetChildActive(1, false);
			palette.SetVisible(false);
			palette.SetFlashesForPrompt(false, 500f);
			Assert.False(palette.GetChild(0).GetButtonFlashing());
			Assert.False(palette.GetChild(1).GetButtonFlashing());
		}

		[Fact]
		public void PickemRevealsEachPickedPrizeThenTheRest()
		{
			RecordingMediaController media = new RecordingMediaController { iPicksWanted = 2 };
			HydraPhantomButtonPalette palette = CreatePalette(3);
			HydraPickemBonus bonus = new HydraPickemBonus(media, palette, false, false);
			bonus.ResetState();

			for (int i = 0; i < 5; i++)
			{
				bonus.UpdateBonus();
			}
			// Waiting for the player: nothing is revealed before a pick.
			Assert.Equal(new[] { "intro", "activate" }, media.steps);
			Assert.False(bonus.IsFinished());

			palette.GetChild(2).buttonEventHandler(null);
			bonus.UpdateBonus();
			bonus.UpdateBonus();
			palette.GetChild(0).buttonEventHandler(null);
			for (int i = 0; i < 10 && !bonus.IsFinished(); i++)
			{
				bonus.UpdateBonus();
			}

			Assert.True(bonus.IsFinished());
			Assert.Equal(new[] { "intro", "activate", "picked 2", "picked 0", "unpicked", "outro", "pay" }, media.steps);
		}

		[Fact]
		public void TimedPickemPicksForThePlayer()
		{
			RecordingMediaController media = new RecordingMediaController();
			HydraPickemBonus bonus = new HydraPickemBonus(media, CreatePalette(2), isTimed: true, hasMultipleRounds: false);
			bonus.ResetState();
			for (int i = 0; i < 20 && !bonus.IsFinished(); i++)
			{
				bonus.UpdateBonus();
			}
			Assert.True(bonus.IsFinished());
			Assert.Contains("picked 0", media.steps);
		}

		[Theory]
		[InlineData(5, false)]
		[InlineData(2, true)]
		public void WheelStopsOnTheChosenWedge(int iWedge, bool bInstaSpins)
		{
			UnityEngine.Engine.Reset();
			HydraWheelv2 wheel = new HydraWheelv2();
			for (int i = 0; i < 8; i++)
			{
				wheel.AddWedge(new HydraWheelWedge(i * 45f, (i + 1) * 45f, i, (i + 1) * 100));
			}
			wheel.SetInstaSpinsEnabled(bInstaSpins);
			wheel.SetControlVariables(200f, 300f, 1000f, 540f);
			wheel.SetNeedleLocationOffset(90f);
			wheel.SetRotationToDegree(10f);

			wheel.SpinToWedgeID(iWedge);
			Assert.False(wheel.IsStopped());
			int iFrames = 0;
			while (!wheel.IsStopped() && iFrames < 1000)
			{
				UnityEngine.Engine.RunFrame();
				wheel.Update();
				iFrames++;
			}

			Assert.True(wheel.IsStopped());
			Assert.Equal(iWedge, wheel.GetCurrentWedgeID());
			Assert.Equal((iWedge + 1) * 100, wheel.GetCurrentWedgeValue());
			if (!bInstaSpins)
			{
				// Ramp up, top speed and slow down take their time (about 1.5 s at 60 frames a second).
				Assert.True(iFrames > 60);
			}
		}

		/// <summary>
		/// A payout finished before any count-up (as a game's start brings) stops the celebrations
		/// without a bangup: the bangup index is not worked out yet. Kronos Unleashed's setup, one
		/// bangup and one stinger for each of its 21 win bands; Diamond Eternity's, which picks its
		/// own bangup from its 18.
		/// </summary>
		[Theory]
		[InlineData(false)]
		[InlineData(true)]
		public void CelebrationsStoppedBeforeAnyCountupLookUpNoBangup(bool bDiamondEternity)
		{
			PhantomSample[] samples = new PhantomSample[21];
			for (int i = 0; i < samples.Length; i++)
			{
				samples[i] = new PhantomSample();
			}
			var diamondEternity = bDiamondEternity ? new RENNOTIA.Foundation.Slot.Hydra.Velranex.DiamondEternity.DiamondEternityCelebrations(false) : null;
			HydraSlotCelebrations celebrations = diamondEternity ?? new HydraSlotCelebrations(false);
			diamondEternity?.SetBangups(samples);
			celebrations.InitBaseSamples(samples, samples);
			celebrations.SetWinAmountsAndCountupDurations(new int[21], new float[21]);
			try
			{
				VetoResult heard = VetoResult.NO_LISTENERS;
				Assert.Null(Record.Exception(() => heard = SlotEventDispatcher.Broadcast(new SlotEventFinishedPayout(-1, 0, 100, 1, false, false, true, string.Empty))));
				Assert.Equal(VetoResult.ALLOWED, heard);
			}
			finally
			{
				celebrations.RemoveSlotEventListeners();
			}
		}

		/// <summary>
		/// A counter loop stopped while looping and started again with no loop sample waits out its
		/// beat and goes idle without throwing.
		/// </summary>
		[Fact]
		public void CounterLoopRestartedWithoutALoopSampleEndsItsBeat()
		{
			UnityEngine.Engine.Reset();
			SlotCounterLoop counterLoop = new SlotCounterLoop();
			counterLoop.Start(new PhantomSample(), null, 125f);
			counterLoop.Stop();
			counterLoop.Start(null, null, 125f);
			for (int i = 0; i < 10; i++)
			{
				UnityEngine.Engine.RunFrame();
			}
			Assert.Null(Record.Exception(() => counterLoop.Update()));
		}

		/// <summary>
		/// Lock It Link's clumping: where two containers each share a cell with the pivot, the first is the anchor
		/// and the other is pulled next to it, so every cell the report moves stands in the result; with no
		/// containers at all the largest-container rule clumps nothing.
		/// </summary>
		[Fact]
		public void LockItLinkClumpHoldsEveryCellItReportsMoved()
		{
			CellContainer pivot = new CellContainer();
			pivot.AddCell(new Cell(1, 1));
			pivot.AddCell(new Cell(2, 1));
			CellContainer first = new CellContainer();
			first.AddCell(new Cell(1, 1));
			CellContainer second = new CellContainer();
			second.AddCell(new Cell(2, 1));
			second.AddCell(new Cell(3, 1));

			var report = new RENNOTIA.Foundation.Slot.Hydra.LockItLink.ClumpTowardsCellContainerBehavior(pivot).ClumpCells(new List<CellContainer> { first, second });
			Assert.NotNull(report.ResultContainer);
			Assert.NotEmpty(report.NewPositions);
			Assert.All(report.NewPositions, cell => Assert.True(report.ResultContainer.ContainsCell(cell), cell + " is in the result"));

			var none = new RENNOTIA.Foundation.Slot.Hydra.LockItLink.ClumpTowardsLargestContainerBehavior().ClumpCells(new List<CellContainer>());
			Assert.Null(none.ResultContainer);
		}

		/// <summary>
		/// A win panel of five mini-symbol places, its cells on five reels of four rows.
		/// </summary>
		private class FivePlaceWinstackAssets : RENNOTIA.Foundation.Slot.Hydra.IWinstackAssets
		{
			public readonly PhantomSprite[] pSprites_MiniSymbols = { new PhantomSprite(), new PhantomSprite(), new PhantomSprite(), new PhantomSprite(), new PhantomSprite() };

			private static PhantomSprite Textured() { return new PhantomSprite(new PhantomTexture(new Texture2D(1, 1))); }
			public PhantomSprite GetWinstackLogo() { return new PhantomSprite(); }
			public PhantomSprite GetWinstackPanel() { return new PhantomSprite(); }
			public PhantomSprite GetWinstackCellBackground() { return new PhantomSprite(); }
			public PhantomSprite GetWinstackPaysGraphic() { return new PhantomSprite(); }
			public PhantomSprite GetWinstackPaysFont() { return new PhantomSprite(); }
			public PhantomSprite GetWinstackLineIndexFont() { return new PhantomSprite(); }
			public PhantomSprite[] GetWinstackLineType() { return new[] { new PhantomSprite(), new PhantomSprite(), new PhantomSprite() }; }
			public PhantomSprite[] GetWinstackMiniSymbols() { return pSprites_MiniSymbols; }
			public PhantomRect GetWinstackMiniSymbolOriginRect() { return new PhantomRect(0.1f, 0.1f, 0.05f, 0.05f); }
			public RENNOTIA.Foundation.Slot.Hydra.WinstackGridCell[][] GetWinstackCells()
			{
				var cells = new RENNOTIA.Foundation.Slot.Hydra.WinstackGridCell[5][];
				for (int reel = 0; reel < 5; reel++)
				{
					cells[reel] = new RENNOTIA.Foundation.Slot.Hydra.WinstackGridCell[4];
					for (int row = 0; row < 4; row++)
					{
						cells[reel][row] = new RENNOTIA.Foundation.Slot.Hydra.WinstackGridCell(Textured(), Textured());
					}
				}
				return cells;
			}
		}

		private class ShowingWinstack : RENNOTIA.Foundation.Slot.Hydra.NewWinstack
		{
			public ShowingWinstack(RENNOTIA.Foundation.Slot.Hydra.IWinstackAssets assets) : base(assets) { }
			public void Show(WinningLineInfo line)
			{
				PhantomArrayList<WinningLineInfo> lines = new PhantomArrayList<WinningLineInfo>();
				lines.Add(line);
				HandleShowWinningLine(new SlotEventShowWinningLine(lines, 0));
			}
		}

		[Fact]
		public void BonusLineShowsAsManyMiniSymbolsAsThePanelHasPlaces()
		{
			// A scatter line of three four-row symbols (twelve symbols, as Dragon's Fire pays its
			// dragons) on a panel of five places: the first five fill them, the rest are left out.
			FivePlaceWinstackAssets assets = new FivePlaceWinstackAssets();
			ShowingWinstack winstack = new ShowingWinstack(assets);
			winstack.BonusPaylineSymbolSearch = new RENNOTIA.Foundation.Slot.Hydra.SymbolsInPaylineSearch();
			PhantomArrayList<HydraSymbol> symbols = new PhantomArrayList<HydraSymbol>();
			for (int i = 0; i < 12; i++)
			{
				symbols.Add(new HydraSymbol(i, new AnimatingTileMap(), 0.1f, 0.1f));
			}
			WinningLineInfo line = new WinningLineInfo();
			line.winningLineType = WinningLineTypes.SCATTER;
			line.SetSymbolsInPayline(symbols);
			line.SetWinningHydraSymbol(symbols.At(0));
			line.winningSymbolCount = symbols.Size();

			try
			{
				winstack.Show(line);
				for (int i = 0; i < 5; i++)
				{
					assets.pSprites_MiniSymbols[i].Update();
					Assert.Equal(1f, assets.pSprites_MiniSymbols[i].GetFadeLevel());
				}
			}
			finally
			{
				winstack.Destroy();
			}
		}

		/// <summary>
		/// A reel whose slow-down starts a second from now still spins at its standard speed when
		/// its spin speed is set; a second into a two-second slow-down it has lost half of its
		/// slow-down amount.
		/// </summary>
		[Theory]
		[InlineData("RENNOTIA.Foundation.Slot.Hydra.Velranex.AztecDawn.AztecDawnSlotReel")]
		[InlineData("RENNOTIA.Foundation.Slot.Hydra.Velranex.DragonSpin.DragonSpinSlotReel")]
		public void SpinSpeedSetBeforeTheSlowDownIsTheStandardSpeed(string reelType)
		{
			UnityEngine.Engine.Reset();
			HydraSymbol[] symbols = { new HydraSymbol(0, new AnimatingTileMap(), 0.1f, 0.1f), new HydraSymbol(1, new AnimatingTileMap(), 0.1f, 0.1f) };
			HydraSlotReel reel = (HydraSlotReel)Activator.CreateInstance(typeof(HydraSlotReel).Assembly.GetType(reelType),
				0, symbols, new int[] { 0, 1, 0, 1 }, 3, new PhantomRect(0f, 0f, 100f, 300f), true);
			System.Reflection.MethodInfo setSpinSpeed = reel.GetType().GetMethod("SetSpinSpeed");
			reel.fSlowDownAmount = 0.002f;
			reel.fReelSlowDownDuration = 2000f;

			reel.fReelSlowDownStartTime = PhantomUtil.PhantomGetTimeMS() + 1000f;
			setSpinSpeed.Invoke(reel, new object[] { 0.004f });
			Assert.Equal(0.004f, reel.fSpinPixelsPerSecond, 6);

			reel.fReelSlowDownStartTime = PhantomUtil.PhantomGetTimeMS() - 1000f;
			setSpinSpeed.Invoke(reel, new object[] { 0.004f });
			Assert.Equal(0.003f, reel.fSpinPixelsPerSecond, 6);
		}

		/// <summary>
		/// A three-reel mechanical game with only its nine line sounds and a bet set.
		/// </summary>
		public class ThreeReelBetGame : OBDERELThreeReelMechanicalSlotGame
		{
			public void SetBet(long iBetPerLine, long iLines)
			{
				m_iNumberOfPaylines = 9;
				m_pLineBetSound = new PhantomSample[9];
				m_iBetPerLine = iBetPerLine;
				m_iPaylinesBetCount = iLines;
			}
			public long Lines { get { return m_iPaylinesBetCount; } }
		}

		/// <summary>
		/// The three-reel mechanical game's bet buttons step the bet with the line count clamped
		/// to its nine lines, and play that line count's sound without running off the nine.
		/// </summary>
		[Fact]
		public void ThreeReelBetButtonsStayInsideTheNineLineSounds()
		{
			UnityEngine.Engine.Reset();
			GameObject go = new GameObject("Slot");
			ThreeReelBetGame game = go.AddComponent<ThreeReelBetGame>();
			game.SetBet(5, 5);
			Assert.Null(Record.Exception(() => game.HandleIncreaseBetButton(null)));
			Assert.Equal(9, game.Lines);
			game.SetBet(5, 30);
			Assert.Null(Record.Exception(() => game.HandleDecreaseBetButton(null)));
			Assert.Equal(9, game.Lines);
		}
	}
}
