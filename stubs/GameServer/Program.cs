// Stand-in of the game's server: the start. Listens on 127.0.0.1 at the port given on the command line
// (default 5088) and answers the endpoints the client's request classes name, from the request's fields and
// the player state it keeps in memory. Each request answered is logged: method, path and the answer's status.
//   dotnet run --project stubs/GameServer -- [port] [--purchase-key=KEY] [--start-credits=PENNIES] [--offer=FEATURE,…] [--feature=NAME …] [--can-cheat]
//     --start-credits: a new player's credits (default ServerState.START_CREDITS), e.g. few enough that a spin can't be covered
//     --can-cheat: login grants the client's cheats (config.can_cheat: a slot's cheat window and reel cheat); off by default
//     --feature=NAME: switches on a feature of www/world.json's "features" that is off there (e.g. soft_update), any number of times
//     --offer: features of www/world.json's offers to send (gdpr_privacy_policy, notifications_request, email_collection,
//       rate_us), each until the player answers it; without, none is sent (each opens a popup in front of the player)
//   kill -TSTP PID stops it (connections to its port are refused) and kill -CONT PID starts it again on its port with the
//   players it had, as a server restarted; Ctrl+C or SIGTERM ends it.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using System.Threading;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Hosting.Server;
using Microsoft.AspNetCore.Hosting.Server.Features;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Hosting;
using Microsoft.Extensions.Logging;

namespace GameServer
{
	public static class Program
	{
		public const int DEFAULT_PORT = 5088;

		public static int Main(string[] args)
		{
			int port = DEFAULT_PORT;
			string purchaseKey = ServerState.DEFAULT_PURCHASE_KEY;
			long startCredits = ServerState.START_CREDITS;
			List<string> features = new List<string>();
			List<string> offers = new List<string>();
			bool canCheat = false;
			foreach (string arg in args)
			{
				int p;
				if (int.TryParse(arg, out p))
				{
					port = p;
				}
				else if (arg.StartsWith("--purchase-key="))
				{
					purchaseKey = arg.Substring("--purchase-key=".Length);
				}
				else if (arg.StartsWith("--start-credits="))
				{
					startCredits = long.Parse(arg.Substring("--start-credits=".Length));
				}
				else if (arg.StartsWith("--feature="))
				{
					features.Add(arg.Substring("--feature=".Length));
				}
				else if (arg.StartsWith("--offer="))
				{
					offers.AddRange(arg.Substring("--offer=".Length).Split(','));
				}
				else if (arg == "--can-cheat")
				{
					canCheat = true;
				}
				else
				{
					Console.Error.WriteLine("usage: GameServer [port] [--purchase-key=KEY] [--start-credits=PENNIES] [--offer=FEATURE,…] [--feature=NAME …] [--can-cheat]");
					return 2;
				}
			}

			StandInServer server = StandInServer.Start(port, purchaseKey);
			ServerState state = server.State;
			state.StartCredits = startCredits;
			state.Offered.UnionWith(offers);
			state.CanCheat = canCheat;
			state.FeaturesSwitchedOn.UnionWith(features);
			state.Log = Console.WriteLine;
			Console.WriteLine("Game server stand-in listening on " + server.Url + " (assets from " + state.Assets.Root + ")");
			// Stopped and started again by signals (see the top).
			object gate = new object();
			using (ManualResetEventSlim end = new ManualResetEventSlim())
			using (PosixSignalRegistration.Create(PosixSignal.SIGINT, c => end.Set()))
			using (PosixSignalRegistration.Create(PosixSignal.SIGTERM, c => end.Set()))
			using (PosixSignalRegistration.Create(PosixSignal.SIGTSTP, c =>
			{
				c.Cancel = true;
				lock (gate)
				{
					server?.Dispose();
					server = null;
					Console.WriteLine("Game server stand-in stopped");
				}
			}))
			using (PosixSignalRegistration.Create(PosixSignal.SIGCONT, c =>
			{
				lock (gate)
				{
					server = server ?? StandInServer.Start(port, state);
					Console.WriteLine("Game server stand-in listening on " + server.Url + " again");
				}
			}))
			{
				end.Wait();
				lock (gate)
				{
					server?.Dispose();
				}
			}
			return 0;
		}
	}

	/// <summary>
	/// One running stand-in: its address and its state. Tests start it in-process on a free port (0).
	/// </summary>
	public sealed class StandInServer : IDisposable
	{
		private readonly WebApplication m_App;

		private StandInServer(WebApplication app, ServerState state)
		{
			m_App = app;
			State = state;
		}

		public string Url { get; private set; }

		public ServerState State { get; private set; }

		/// <summary>
		/// Port 0: a free one (see Url). The purchase key must be the client's [Server] ServerPurchaseKey.
		/// </summary>
		public static StandInServer Start(int port, string purchaseKey = null)
		{
			return Start(port, new ServerState(purchaseKey ?? ServerState.DEFAULT_PURCHASE_KEY, new AssetStore(AssetStore.FindDefaultRoot())));
		}

		/// <summary>
		/// A server on the port given that answers from the state given (the players of a server run before).
		/// </summary>
		public static StandInServer Start(int port, ServerState state)
		{
			WebApplicationBuilder builder = WebApplication.CreateBuilder(new WebApplicationOptions { ContentRootPath = AppContext.BaseDirectory });
			builder.Logging.ClearProviders();
			builder.WebHost.UseUrls("http://127.0.0.1:" + port);
			WebApplication app = builder.Build();

			SessionEndpoints.Map(app, state);
			GameEndpoints.Map(app, state);
			ShopEndpoints.Map(app, state);
			BonusEndpoints.Map(app, state);
			PlayerEndpoints.Map(app, state);
			FeatureEndpoints.Map(app, state);
			SocialEndpoints.Map(app, state);
			AssetEndpoints.Map(app, state);
			app.MapFallback(ctx => Reply.Send(ctx, Reply.Error("unknown_endpoint")));

			app.StartAsync().GetAwaiter().GetResult();

			StandInServer server = new StandInServer(app, state);
			IServerAddressesFeature addresses = app.Services.GetRequiredService<IServer>().Features.Get<IServerAddressesFeature>();
			server.Url = addresses.Addresses.First().Replace("[::1]", "127.0.0.1").TrimEnd('/');
			return server;
		}

		public void Dispose()
		{
			m_App.StopAsync().GetAwaiter().GetResult();
			((IDisposable)m_App).Dispose();
		}
	}
}
