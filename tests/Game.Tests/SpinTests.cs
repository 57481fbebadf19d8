using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.IO.Compression;
using System.Runtime.CompilerServices;
using System.Threading;
using RENNOTIA.Client;
using RENNOTIA.Client.F88;
using RENNOTIA.Foundation;
using RENNOTIA.Foundation.SD;
using RENNOTIA.Foundation.Slot;
using UnityEngine;
using UnityEngine.Events;
using Xunit;

namespace Game.Tests
{
	/// <summary>
	/// A slot opened and spun through the real classes: the game of Assets/Resources/slots_clean.bytes with id 1
	/// loads its bundles (the server stand-in's www/slots folders, zipped as the AssetBundle stand-in reads them)
	/// through SGSlotGameInterface.DoLoad, spins once with a fixed seed, and the spin is submitted to /spin as
	/// F88SlotGameService does. The balance moves by the bet and the evaluated win, on the client and the server.
	/// </summary>
	[Collection("Resources")]
	public partial class SpinTests : IDisposable
	{
		private const int GAME_ID = 1;

		private readonly global::GameServer.StandInServer m_Server;
		private readonly string m_PreviousRoot;
		private readonly string m_Base;
		private readonly TestClient m_Client;
		private SGSlotGameInterface m_Slot;

		/// <summary>
		/// Always the same seed, as a test needs.
		/// </summary>
		private class FixedSeedProvider : ISlotMathSeedProvider
		{
			public Seed GetSeedFromPlayerBet(long lPlayerBetPerLine) { return new Seed(12345, 67890); }
			public string GetLastSeedUsed() { return "12345,67890"; }
		}

		public SpinTests()
		{
			m_Server = global::GameServer.StandInServer.Start(0);
			m_PreviousRoot = Resources.RootPath;
			m_Base = Path.Combine(Path.GetTempPath(), "spintests_" + Guid.NewGuid().ToString("N"));
			string root = Path.Combine(m_Base, "Assets", "Resources");
			HostRun.WriteConfig(root, m_Server.Url);
			File.Copy(Path.Combine(RepoRoot(), "Assets", "Resources", "slots_clean.bytes"), Path.Combine(root, "slots_clean.bytes"));
			Resources.RootPath = root;

			m_Client = TestClient.Create();
			F88Client.SetupSingleton(m_Client.Proxy);
		}

		public void Dispose()
		{
			// Unloads the slot's bundles (a PhantomAssetBundle left loaded throws when collected).
			if (m_Slot != null)
			{
				m_Slot.Unload();
			}
			PhantomAssetBundle.HasAssetBundleNamed = null;
			PhantomAssetBundle.GetAssetBundlePath = null;
			PhantomAssetBundle.GetAssetBundleSizeFunc = null;
			m_Server.Dispose();
			Resources.RootPath = m_PreviousRoot;
			try
			{
				Directory.Delete(m_Base, true);
			}
			catch (IOException)
			{
			}
		}

		[Fact]
		public void OpenAndSpin_MovesTheBalanceByBetAndWin()
		{
			F88LoginResponse login = Login();
			long credits = login.Player.Credits.ValueLong;
			Exception failed = null;
			SGSlotGameInterface slot = Open(GAME_ID, login, new FixedSeedProvider(), e => failed = e);
			Assert.Null(failed);
			Assert.True(slot.Enabled);
			UnityEngine.Engine.RunFrame();
			Assert.Equal(credits, slot.Slot.GetBankroll());

			// The spin is submitted as F88SlotGameService.broadcastSubmitSpin does.
			F88SpinResponse submitted = null;
			long totalBet = 0;
			long won = 0;
			slot.OnDoSubmitSpin.AddListener(done =>
			{
				F88SpinRequest request = ScriptableObject.CreateInstance<F88SpinRequest>();
				request.Player = login.Player.ID;
				request.Game = GAME_ID;
				request.CreditsBet = totalBet = slot.TotalBet;
				request.CreditsWon = won = slot.AccumulatedPayout;
				request.LineBet = slot.BetPerLine;
				request.LifetimeSpins = login.Player.TotalLifetimeSpins;
				submitted = Send<F88SpinResponse>(request);
				done(true);
			});

			// The win the game's pays evaluated, as it reports it.
			long paid = 0;
			slot.OnPayout.AddListener(payout => paid += payout.Credits);

			slot.Spin();
			for (int frame = 0; frame < 60 * 60 && (submitted == null || slot.SpinState != SGSlotGameSpinState.Idle) && failed == null; frame++)
			{
				UnityEngine.Engine.RunFrame();
			}
			Assert.Null(failed);
			Assert.NotNull(submitted);
			Assert.True(totalBet > 0);
			Assert.True(submitted.IsValidSpin);
			Assert.True(won > 0, "the fixed seed lands a win");
			Assert.Equal(paid, won);
			Assert.Equal(credits - totalBet + won, slot.Slot.GetBankroll());
			// The server adds the credits of a level the bet's experience gained.
			F88LevelupFeatureData levelUp = submitted.Feature != null ? submitted.Feature.Get<F88LevelupFeatureData>() : null;
			long levelUpCredits = levelUp != null ? levelUp.GainedLevels * global::GameServer.GameEndpoints.LEVEL_UP_CREDITS : 0;
			Assert.Equal(credits - totalBet + won + levelUpCredits, submitted.Player.Credits.ValueLong);
		}

		/// <summary>
		/// Heidi's Bier Haus (44) opened: the two halves of its tall wild (symbols 0 and 1) each name the other as
		/// their tall piece, as its other tall symbols do.
		/// </summary>
		[Fact]
		public void HeidisBierHausWildHalvesAreLinkedAsAPair()
		{
			F88LoginResponse login = Login();
			Exception failed = null;
			SGSlotGameInterface slot = Open(44, login, new FixedSeedProvider(), e => failed = e);
			Assert.Null(failed);
			HydraSymbol[] symbols = (HydraSymbol[])typeof(RENNOTIA.Foundation.Slot.Hydra.HeidisBierHaus.HeidisBierHausSlotGame)
				.GetField("_symbols_Main", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(slot.Slot);
			Assert.True(symbols[0].SymbolIsTallSymbol(1));
			Assert.True(symbols[1].SymbolIsTallSymbol(0));
		}

		/// <summary>
		/// Battleship Colossal Reels (556) opened: a reel its battle board turns into full-reel wilds shows its own
		/// symbols again once the next spin resets the board.
		/// </summary>
		[Fact]
		public void BattleshipBattleBoardWildsRevertAtTheNextSpinReset()
		{
			const int FULL_REEL_WILD = 46;
			const int REEL = 2;
			F88LoginResponse login = Login();
			Exception failed = null;
			SGSlotGameInterface slot = Open(556, login, new FixedSeedProvider(), e => failed = e);
			Assert.Null(failed);
			RENNOTIA.Foundation.Slot.Hydra.HydraReelSlotGame game = (RENNOTIA.Foundation.Slot.Hydra.HydraReelSlotGame)slot.Slot;
			HydraReelSet reels = game.GetReelSet(0);
			Func<int[]> reelSymbols = () =>
			{
				int[] ids = new int[reels.GetNumberOfVisibleRowsForReel(REEL)];
				for (int row = 1; row <= ids.Length; row++)
				{
					ids[row - 1] = reels.GetSymbolImageIndex(REEL, row);
				}
				return ids;
			};
			int[] landed = reelSymbols();
			Assert.Contains(landed, id => id != FULL_REEL_WILD);

			System.Reflection.BindingFlags flags = System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic;
			Type battleship = typeof(RENNOTIA.Foundation.Slot.Hydra.ColossalHD.BattleshipColossalReels.BattleshipColossalReelsSlotGame);
			battleship.GetMethod("ChangeAllSymbolsToFullWildSymbol", flags).Invoke(game, new object[] { reels, REEL });
			Assert.All(reelSymbols(), id => Assert.Equal(FULL_REEL_WILD, id));

			battleship.GetMethod("ResetSpinBasedVariables", flags).Invoke(game, null);
			Assert.Equal(landed, reelSymbols());
		}

		/// <summary>
		/// Butterfly Sword (52) opened: a main area celebration registered from tile maps starts and stops, its
		/// animations timed by the tile maps' own length as the game's compositions are by theirs.
		/// </summary>
		[Fact]
		public void ButterflySwordTileMapCelebrationStartsAndStops()
		{
			F88LoginResponse login = Login();
			Exception failed = null;
			SGSlotGameInterface slot = Open(52, login, new FixedSeedProvider(), e => failed = e);
			Assert.Null(failed);
			var celebrations = (RENNOTIA.Foundation.Slot.Hydra.Velranex.ButterflySwordHD.ButterflySwordHDCelebrations)((RENNOTIA.Foundation.Slot.Hydra.HydraReelSlotGame)slot.Slot).pSlotCelebrationManager;
			celebrations.AddMainAreaAnimatingTileMap(new AnimatingTileMap(null, 0, 9, 20f), new AnimatingTileMap(null, 0, 9, 20f),
				new AnimatingTileMap(null, 0, 9, 20f), new PhantomPoint(), 1);

			System.Reflection.BindingFlags flags = System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic;
			typeof(HydraSlotCelebrations).GetField("iCurrentCelebrationLevel", flags).SetValue(celebrations, 1);
			Type type = celebrations.GetType();
			Assert.Null(Record.Exception(() => type.GetMethod("HandleMainAreaCelebrations", flags).Invoke(celebrations, null)));
			Assert.Null(Record.Exception(() => type.GetMethod("StopMainAreaCelebrations", flags).Invoke(celebrations, null)));
		}

		/// <summary>
		/// Michael Jackson Icon Leave Me Alone (504) and Black or White (38) opened: the transition into free games
		/// ends once the wipe has closed and faded, not as soon as the wipe starts to close.
		/// </summary>
		[Theory]
		[InlineData(504)]
		[InlineData(38)]
		public void MichaelJacksonFreeGamesTransitionEndsAfterItsWipe(int gameId)
		{
			F88LoginResponse login = Login();
			Exception failed = null;
			SGSlotGameInterface slot = Open(gameId, login, new FixedSeedProvider(), e => failed = e);
			Assert.Null(failed);
			System.Reflection.BindingFlags flags = System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic;
			dynamic transIn = slot.Slot.GetType().GetField("_bonus_FreeGamesTransIn", flags).GetValue(slot.Slot);
			transIn.FreeGamesType = 0;
			transIn.SetRecordGraphicsBasedOnFreeGameType();
			PhantomSprite wipe = (PhantomSprite)((object)transIn).GetType().GetField("_sprite_TransitionWipe", flags).GetValue(transIn);

			transIn.InitBonus();
			for (int i = 0; i < 1200 && !transIn.IsBonusComplete; i++)
			{
				UnityEngine.Engine.RunFrame();
				transIn.UpdateBonusGameObjects();
				transIn.UpdateBonus();
			}
			Assert.True(transIn.IsBonusComplete);
			Assert.Equal(0f, wipe.GetFadeLevel());
		}

		/// <summary>
		/// Tree of Wealth Jade Eternity (211) opened: picking the first card of the free-spin pick shows that card's
		/// glow (the layer holding pickem_CardClickGlows[0]) and leaves the last card's glow hidden.
		/// </summary>
		[Fact]
		public void TreeOfWealthPickedCardLightsItsOwnGlow()
		{
			F88LoginResponse login = Login();
			Exception failed = null;
			SGSlotGameInterface slot = Open(211, login, new FixedSeedProvider(), e => failed = e);
			Assert.Null(failed);
			System.Reflection.BindingFlags flags = System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic;
			Type tree = typeof(RENNOTIA.Foundation.Slot.Hydra.Velranex.GARRETRA.TreeOfWealthJadeEternity.TreeOfWealthJadeEternitySlotGame);
			tree.GetMethod("InitFSTransIn", flags).Invoke(slot.Slot, null);
			tree.GetMethod("HandlePickCardClick", flags).Invoke(slot.Slot, new object[] { 1, PhantomUtil.PhantomGetTimeMS() });

			AnimatingAEComposition cards = ((PhantomSprite)tree.GetField("pickem_Cards", flags).GetValue(slot.Slot)).GetAEComp();
			PhantomSprite[] glows = (PhantomSprite[])tree.GetField("pickem_CardClickGlows", flags).GetValue(slot.Slot);
			PhantomAfterEffectsLayer shown = Assert.Single(cards.GetLayers(), layer => !layer.IsDisabled() && Array.IndexOf(glows, layer.GetReplacementSprite()) >= 0);
			Assert.Same(glows[0], shown.GetReplacementSprite());
		}

		/// <summary>
		/// Quick Hit Volcano (506) opened: with bonus symbols landed on reels 1, 2 and 3 of the base game, each
		/// reel's triggered animation is placed on that reel's bonus symbol.
		/// </summary>
		[Fact]
		public void QuickHitVolcanoTriggeredBonusesSitOnTheirOwnReels()
		{
			const int ROW = 2;
			F88LoginResponse login = Login();
			Exception failed = null;
			SGSlotGameInterface slot = Open(506, login, new FixedSeedProvider(), e => failed = e);
			Assert.Null(failed);
			RENNOTIA.Foundation.Slot.Hydra.HydraReelSlotGame game = (RENNOTIA.Foundation.Slot.Hydra.HydraReelSlotGame)slot.Slot;
			System.Reflection.BindingFlags flags = System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic;
			Type volcano = typeof(RENNOTIA.Foundation.Slot.Hydra.Velranex.QuickHitVolcano.QuickHitVolcanoSlotGame);
			for (int reel = 1; reel <= 3; reel++)
			{
				volcano.GetMethod("PlayBonusHitAnimation", flags).Invoke(game, new object[] { reel, ROW });
			}
			volcano.GetMethod("PlayBonusTriggeredAnimation", flags).Invoke(game, new object[] { 3, ROW });

			PhantomSprite[] triggered = (PhantomSprite[])volcano.GetField("pSprites_BonusTriggered", flags).GetValue(game);
			for (int reel = 1; reel <= 3; reel++)
			{
				PhantomPoint expected = game.GetSymbolMidPosition(0, reel, ROW);
				Assert.Equal(expected.x, triggered[reel].GetMidPosition().x);
				Assert.Equal(expected.y, triggered[reel].GetMidPosition().y);
			}
		}

		/// <summary>
		/// Heidi's Bier Haus (44) opened: extra spins a wheel wins on a retrigger are added at once and are not added
		/// again when the next free spins are calibrated; a wheel before free spins still adds its spins to the award.
		/// </summary>
		[Fact]
		public void HeidisBierHausRetriggerWheelSpinsAreAddedOnce()
		{
			F88LoginResponse login = Login();
			Exception failed = null;
			SGSlotGameInterface slot = Open(44, login, new FixedSeedProvider(), e => failed = e);
			Assert.Null(failed);
			RENNOTIA.Foundation.Slot.Hydra.HydraReelSlotGame game = (RENNOTIA.Foundation.Slot.Hydra.HydraReelSlotGame)slot.Slot;
			System.Reflection.BindingFlags flags = System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic;
			Type heidi = typeof(RENNOTIA.Foundation.Slot.Hydra.HeidisBierHaus.HeidisBierHausSlotGame);
			RENNOTIA.Foundation.Slot.Hydra.HeidisBierHaus.HeidisBierHausWheelBonus wheel = (RENNOTIA.Foundation.Slot.Hydra.HeidisBierHaus.HeidisBierHausWheelBonus)heidi.GetField("_HBH_Wheel_Bonus", flags).GetValue(game);
			System.Reflection.PropertyInfo doingFreeSpins = typeof(RENNOTIA.Foundation.Slot.Hydra.HydraReelSlotGame).GetProperty("IsDoingFreeSpins", flags);
			Func<int> freeSpins = () => (int)typeof(RENNOTIA.Foundation.Slot.Hydra.HydraReelSlotGame).GetProperty("m_iNumberOfFreeSpins", flags).GetValue(game);

			// A retrigger's wheel in free spins wins 3 extra spins.
			doingFreeSpins.SetValue(game, true);
			game.SetNumberOfFreeSpins(5);
			wheel.iExtraspinval = 3;
			heidi.GetMethod("SetWheelExtraSpinCount", flags).Invoke(game, null);
			Assert.Equal(8, freeSpins());

			// A later trigger without a wheel: the award (10) is set and the free spins calibrated.
			doingFreeSpins.SetValue(game, false);
			game.SetNumberOfFreeSpins(10);
			game.CalibrateFreeSpins();
			Assert.Equal(10, freeSpins());

			// A trigger with a wheel: its 3 spins join the award set after the wheel.
			wheel.iExtraspinval = 3;
			heidi.GetMethod("SetWheelExtraSpinCount", flags).Invoke(game, null);
			game.SetNumberOfFreeSpins(10);
			game.CalibrateFreeSpins();
			Assert.Equal(13, freeSpins());
		}

		/// <summary>
		/// Opens game gameId as the slot service does: the server's game load, the slot's bundles (the server stand-in's
		/// www/slots folders, zipped as the AssetBundle stand-in reads them, named as the manifest names them) and
		/// SGSlotGameInterface.DoLoad with the player's credits and bets; its exceptions go to onException.
		/// </summary>
		private SGSlotGameInterface Open(int gameId, F88LoginResponse login, ISlotMathSeedProvider seeds, Action<Exception> onException)
		{
			Send<F88GameLoadResponse>(Enabled(new F88GameLoadServerRequest(gameId)));

			string bundles = Path.Combine(m_Base, "bundles");
			Directory.CreateDirectory(bundles);
			foreach (string dir in Directory.GetDirectories(Path.Combine(RepoRoot(), "stubs", "GameServer", "www", "slots")))
			{
				ZipFile.CreateFromDirectory(dir, Path.Combine(bundles, Path.GetFileName(dir).ToLowerInvariant()));
			}
			Func<string, string> file = name => Path.Combine(bundles, name.ToLowerInvariant().Replace(".unity3d", string.Empty));
			PhantomAssetBundle.HasAssetBundleNamed = name => File.Exists(file(name));
			PhantomAssetBundle.GetAssetBundlePath = file;
			PhantomAssetBundle.GetAssetBundleSizeFunc = name => new FileInfo(file(name)).Length;
			PhantomAssetBundle.IsAssetBundleCachedFunc = null;

			UnityEngine.Engine.Reset();
			SGSlotGameInterface slot = m_Slot = new SGSlotGameInterface();
			slot.SlotSeedProvider = seeds;
			slot.OnLoadException.AddListener(e => onException(e));
			slot.OnPlayingException.AddListener(e => onException(e));
			Run(slot.DoLoad(gameId, login.Player.Credits.ValueLong, login.Player.BetAmounts[0], login.Player.BetAmounts));
			return slot;
		}

		/// <summary>
		/// The folder holding Assets/ and stubs/, found upward from the current folder, the test's own folder or its
		/// source file.
		/// </summary>
		private static string RepoRoot([CallerFilePath] string source = "")
		{
			foreach (string start in new[] { Directory.GetCurrentDirectory(), AppContext.BaseDirectory, Path.GetDirectoryName(source) })
			{
				for (DirectoryInfo d = new DirectoryInfo(start); d != null; d = d.Parent)
				{
					if (Directory.Exists(Path.Combine(d.FullName, "stubs", "GameServer", "www")) && Directory.Exists(Path.Combine(d.FullName, "Assets")))
					{
						return d.FullName;
					}
				}
			}
			throw new DirectoryNotFoundException("repository root");
		}

		/// <summary>
		/// Runs a coroutine of the slot to its end over the stand-in's frames.
		/// </summary>
		private static void Run(IEnumerator routine)
		{
			Stack<IEnumerator> stack = new Stack<IEnumerator>();
			stack.Push(routine);
			while (stack.Count > 0)
			{
				IEnumerator top = stack.Peek();
				if (!top.MoveNext())
				{
					stack.Pop();
					continue;
				}
				if (top.Current is IEnumerator)
				{
					stack.Push((IEnumerator)top.Current);
				}
				UnityEngine.Engine.RunFrame();
			}
		}

		/// <summary>
		/// As ConfigurationState and LoginState do: game settings give the device its uuid, login the player.
		/// </summary>
		private F88LoginResponse Login()
		{
			Device.SaveUUID(string.Empty);
			F88GameSettingsResponse settings = Send<F88GameSettingsResponse>(ScriptableObject.CreateInstance<F88GameSettingsRequest>());
			Device.SaveUUID(settings.GameSettingsData.UUID);
			m_Client.GameSettings = settings.GameSettingsData;
			HydraOnDemandPaychart.CONFIG_StreamingAssetServer = settings.GameSettingsData.SlotStreamingAssetUri;
			F88LoginResponse login = Send<F88LoginResponse>(ScriptableObject.CreateInstance<F88GuestLoginRequest>());
			m_Client.Player = login.Player;
			return login;
		}

		/// <summary>
		/// Through the client's SGServerService, pumping its coroutines as the frame loop would.
		/// </summary>
		private T Send<T>(ISGServerRequest request) where T : class, ISGServerResponse
		{
			Exception raised = null;
			bool done = false;
			request.OnComplete.AddListener(() => done = true);
			request.OnException.AddListener(e => { raised = e; done = true; });
			m_Client.Coroutines.Add(m_Client.Server.Run(request));
			Stopwatch watch = Stopwatch.StartNew();
			while (!done && watch.Elapsed < TimeSpan.FromMinutes(1))
			{
				m_Client.Frame();
				Thread.Sleep(1);
			}
			Assert.True(done, "no answer to " + request.EndPoint);
			Assert.Null(raised);
			return request.Response as T;
		}

		private static T Enabled<T>(T request) where T : SGAsyncRequest
		{
			typeof(SGAsyncRequest).GetMethod("OnEnable", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Public).Invoke(request, null);
			return request;
		}

		public sealed class TestServerService : SGServerService
		{
			public TestServerService(ISGClient client) : base(client)
			{
			}

			public IEnumerator Run(ISGServerRequest request)
			{
				return DoHandleServerRequest(request);
			}
		}

		/// <summary>
		/// The client as the requests reach it (F88Client.Instance): its player, version, serializer, WWW and
		/// server services, and the coroutines they start. Everything else answers its default.
		/// </summary>
		public class TestClient : System.Reflection.DispatchProxy
		{
			public IF88Client Proxy;
			public F88Player Player = new F88Player();
			public F88GameSettingsData GameSettings;
			public SGJsonSerializationService Serializer = new SGJsonSerializationService();
			public List<IEnumerator> Coroutines = new List<IEnumerator>();
			private SGWWWService m_WWW;
			private TestServerService m_Server;
			private ISGAdjustService m_Adjust;

			public TestServerService Server { get { return m_Server; } }

			public static TestClient Create()
			{
				IF88Client proxy = System.Reflection.DispatchProxy.Create<IF88Client, TestClient>();
				TestClient client = (TestClient)(object)proxy;
				client.Proxy = proxy;
				client.m_WWW = new SGWWWService(proxy);
				client.m_Server = new TestServerService(proxy);
				client.m_Adjust = System.Reflection.DispatchProxy.Create<ISGAdjustService, DefaultsProxy>();
				return client;
			}

			public void Frame()
			{
				for (int i = 0; i < Coroutines.Count; i++)
				{
					if (!Coroutines[i].MoveNext())
					{
						Coroutines.RemoveAt(i--);
					}
				}
			}

			protected override object Invoke(System.Reflection.MethodInfo method, object[] args)
			{
				switch (method.Name)
				{
					case "get_F88Player": return Player;
					case "set_F88Player": Player = (F88Player)args[0]; return null;
					case "get_GameSettings": return GameSettings;
					case "set_GameSettings": GameSettings = (F88GameSettingsData)args[0]; return null;
					case "get_Version": return "1.0.0";
					case "get_UniqueId": return "test";
					case "get_Serializer": return Serializer;
					case "get_WWW": return m_WWW;
					case "get_Server": return m_Server;
					case "get_AdjustService": return m_Adjust;
					case "Broadcast": return true;
					case "StartCoroutine":
						if (args[0] is IEnumerator)
						{
							Coroutines.Add((IEnumerator)args[0]);
						}
						return null;
				}
				return DefaultsProxy.Default(method.ReturnType);
			}
		}

		public class DefaultsProxy : System.Reflection.DispatchProxy
		{
			public static object Default(Type type)
			{
				return type.IsValueType && type != typeof(void) ? Activator.CreateInstance(type) : null;
			}

			protected override object Invoke(System.Reflection.MethodInfo method, object[] args)
			{
				return Default(method.ReturnType);
			}
		}
	}
}
