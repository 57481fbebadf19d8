using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Threading;
using RENNOTIA.Client;
using RENNOTIA.Client.F88;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
	/// <summary>
	/// The client's own request and response classes against the game server stand-in (stubs/GameServer), started
	/// in-process on a free loopback port: game settings and login, a spin moving the balance, an unpaid purchase
	/// refused and a paid one credited.
	/// </summary>
	[Collection("Resources")]
	public class GameServerTests : IDisposable
	{
		private readonly global::GameServer.StandInServer m_Server;
		private readonly string m_PreviousRoot;
		private readonly string m_Base;
		private readonly TestClient m_Client;

		public GameServerTests()
		{
			m_Server = global::GameServer.StandInServer.Start(0);

			m_PreviousRoot = Resources.RootPath;
			m_Base = Path.Combine(Path.GetTempPath(), "gameserver_" + Guid.NewGuid().ToString("N"));
			string root = Path.Combine(m_Base, "Assets", "Resources");
			Directory.CreateDirectory(Path.Combine(root, "Configuration"));
			File.WriteAllText(Path.Combine(root, "Configuration", "InitialConfig.txt"),
				"[Startup]\nuniqueId=test\nversion=1.0.0\nbuild=1\n[Server]\nUrl=" + m_Server.Url +
				"\nServerPurchaseKey=" + global::GameServer.ServerState.DEFAULT_PURCHASE_KEY + "\n[Adjust]\nEnvironment=Sandbox\n");
			Resources.RootPath = root;

			m_Client = TestClient.Create();
			F88Client.SetupSingleton(m_Client.Proxy);
		}

		public void Dispose()
		{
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
		public void Login_GivesPlayerSessionAndLobby()
		{
			F88LoginResponse login = Login();

			Assert.True(login.IsOk);
			Assert.True(login.Player.ID > 0);
			Assert.False(string.IsNullOrEmpty(login.Player.SessionToken));
			Assert.Equal(global::GameServer.ServerState.START_CREDITS, login.Player.Credits.ValueLong);
			Assert.NotNull(login.Config);
			Assert.NotEmpty(login.MainLobbyChaptersData.ChapterData.LobbiesListData);
			Assert.True(login.Feature.Has<F88HourlyBonusFeatureData>());

			F88LobbyRequest lobby = Enabled(new F88LobbyRequest(login.MainLobbyChaptersData.ChapterData.LobbiesListData[0].ID));
			F88LobbyResponse lobbyResponse = Send<F88LobbyResponse>(lobby);
			Assert.NotEmpty(lobbyResponse.LobbyData.SlotData);
		}

		[Fact]
		public void Spin_MovesTheBalanceByBetAndWin()
		{
			F88LoginResponse login = Login();
			long before = login.Player.Credits.ValueLong;
			int gameId = login.MainLobbyChaptersData.ChapterData.LobbiesListData[0].Games[0];

			F88GameLoadServerRequest load = Enabled(new F88GameLoadServerRequest(gameId));
			F88GameLoadResponse loaded = Send<F88GameLoadResponse>(load);
			Assert.Equal(gameId, loaded.GameData.GameID);

			long bet = login.Player.BetAmounts[0];
			F88SpinRequest spin = ScriptableObject.CreateInstance<F88SpinRequest>();
			spin.Player = login.Player.ID;
			spin.Game = gameId;
			spin.CreditsBet = bet;
			spin.CreditsWon = bet * 3;
			spin.LineBet = bet;
			spin.LifetimeSpins = login.Player.TotalLifetimeSpins;
			F88SpinResponse response = Send<F88SpinResponse>(spin);

			Assert.True(response.IsValidSpin);
			Assert.Equal(before - bet + bet * 3, response.Player.Credits.ValueLong);
			Assert.Equal(1, response.Player.TotalLifetimeSpins);
		}

		[Fact]
		public void DailyBonus_OfferedAtLogin_RaisesCredits_Once()
		{
			F88LoginResponse login = Login();
			long before = login.Player.Credits.ValueLong;
			F88DailyBonusFeatureData offered = login.Feature.Get<F88DailyBonusFeatureData>();
			Assert.NotNull(offered);

			F88DailyCollectResponse collected = Send<F88DailyCollectResponse>(ScriptableObject.CreateInstance<F88DailyCollectRequest>());
			Assert.Equal(before + offered.TotalAmount, collected.Player.Credits.ValueLong);

			Exception refused;
			Send<F88DailyCollectResponse>(ScriptableObject.CreateInstance<F88DailyCollectRequest>(), out refused);
			Assert.IsType<SGServerErrorException>(refused);
		}

		[Fact]
		public void Purchase_Unpaid_IsRefused_Paid_IsCredited()
		{
			F88LoginResponse login = Login();
			long before = login.Player.Credits.ValueLong;

			F88StoreDataServerResponse shop = Send<F88StoreDataServerResponse>(Enabled(new F88StoreDataServerRequest()));
			F88StoreItemModel item = shop.Stores[0].Items[0];

			Exception refused;
			Send<F88PurchaseVerificationResponse>(Verification(item, "receipt-never-paid"), out refused);
			SGServerErrorException error = Assert.IsType<SGServerErrorException>(refused);
			Assert.Equal("unpaid", error.Error.Error);

			m_Server.State.MarkPaid("receipt-paid-by-test");
			F88PurchaseVerificationResponse paid = Send<F88PurchaseVerificationResponse>(Verification(item, "receipt-paid-by-test"));
			Assert.Equal(before + item.Credits, paid.Player.Credits.ValueLong);

			// A receipt pays once.
			Send<F88PurchaseVerificationResponse>(Verification(item, "receipt-paid-by-test"), out refused);
			Assert.IsType<SGServerErrorException>(refused);
		}

		private static F88PurchaseVerificationRequest Verification(F88StoreItemModel item, string receipt)
		{
			F88PurchaseVerificationRequest request = ScriptableObject.CreateInstance<F88PurchaseVerificationRequest>();
			request.ShopKey = item.ShopKey;
			request.Token = item.Token;
			request.Receipt = new F88PurchaseVerificationReceipt(item.ProductId, item.Token, item.ToString(), receipt, "signature");
			return request;
		}

		/// <summary>
		/// As ConfigurationState and LoginState do: game settings give the device its uuid, login the player.
		/// </summary>
		private F88LoginResponse Login()
		{
			Device.SaveUUID(string.Empty);
			F88GameSettingsResponse settings = Send<F88GameSettingsResponse>(ScriptableObject.CreateInstance<F88GameSettingsRequest>());
			Assert.False(string.IsNullOrEmpty(settings.GameSettingsData.UUID));
			Assert.StartsWith(m_Server.Url, settings.GameSettingsData.ClientAssetURI);
			Device.SaveUUID(settings.GameSettingsData.UUID);
			m_Client.GameSettings = settings.GameSettingsData;

			F88LoginResponse login = Send<F88LoginResponse>(ScriptableObject.CreateInstance<F88GuestLoginRequest>());
			m_Client.Player = login.Player;
			return login;
		}

		private T Send<T>(ISGServerRequest request) where T : class, ISGServerResponse
		{
			Exception error;
			T response = Send<T>(request, out error);
			if (error != null)
			{
				throw new Xunit.Sdk.XunitException("request " + request.EndPoint + " failed: " + error.Message);
			}
			return response;
		}

		/// <summary>
		/// Through the client's SGServerService and SGWWWService, pumping their coroutines as the frame loop would.
		/// </summary>
		private T Send<T>(ISGServerRequest request, out Exception error) where T : class, ISGServerResponse
		{
			Exception raised = null;
			bool done = false;
			request.OnComplete.AddListener(() => done = true);
			request.OnException.AddListener(e => { raised = e; done = true; });
			m_Client.Coroutines.Add(m_Client.Server.Run(request));
			Stopwatch watch = Stopwatch.StartNew();
			while (!done && watch.Elapsed < TimeSpan.FromSeconds(20))
			{
				m_Client.Frame();
				Thread.Sleep(1);
			}
			Assert.True(done, "no answer to " + request.EndPoint);
			error = raised;
			return request.Response as T;
		}

		/// <summary>
		/// Requests made with a constructor get the events that ScriptableObject.CreateInstance would give them.
		/// </summary>
		private static T Enabled<T>(T request) where T : SGAsyncRequest
		{
			typeof(SGAsyncRequest).GetMethod("OnEnable", BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).Invoke(request, null);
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
		public class TestClient : DispatchProxy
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
				IF88Client proxy = DispatchProxy.Create<IF88Client, TestClient>();
				TestClient client = (TestClient)(object)proxy;
				client.Proxy = proxy;
				client.m_WWW = new SGWWWService(proxy);
				client.m_Server = new TestServerService(proxy);
				client.m_Adjust = DispatchProxy.Create<ISGAdjustService, DefaultsProxy>();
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

			protected override object Invoke(MethodInfo method, object[] args)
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

		public class DefaultsProxy : DispatchProxy
		{
			public static object Default(Type type)
			{
				return type.IsValueType && type != typeof(void) ? Activator.CreateInstance(type) : null;
			}

			protected override object Invoke(MethodInfo method, object[] args)
			{
				return Default(method.ReturnType);
			}
		}
	}
}
