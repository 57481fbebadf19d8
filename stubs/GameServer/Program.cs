// Stand-in of the game's server: the start. Listens on 127.0.0.1 at the port given on the command line
// (default 5088) and answers the endpoints the client's request classes name, from the request's fields and
// the player state it keeps in memory.
//   dotnet run --project stubs/GameServer -- [port] [--purchase-key=KEY] [--start-credits=PENNIES]
//     --start-credits: a new player's credits (default ServerState.START_CREDITS), e.g. few enough that a spin can't be covered
using System;
using System.Linq;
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
				else
				{
					Console.Error.WriteLine("usage: GameServer [port] [--purchase-key=KEY] [--start-credits=PENNIES]");
					return 2;
				}
			}

			using (StandInServer server = StandInServer.Start(port, purchaseKey))
			{
				server.State.StartCredits = startCredits;
				Console.WriteLine("Game server stand-in listening on " + server.Url + " (assets from " + server.State.Assets.Root + ")");
				// Ctrl+C or SIGTERM stops it.
				server.WaitForShutdown();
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
			ServerState state = new ServerState(purchaseKey ?? ServerState.DEFAULT_PURCHASE_KEY, new AssetStore(AssetStore.FindDefaultRoot()));

			WebApplicationBuilder builder = WebApplication.CreateBuilder(new WebApplicationOptions { ContentRootPath = AppContext.BaseDirectory });
			builder.Logging.ClearProviders();
			builder.WebHost.UseUrls("http://127.0.0.1:" + port);
			WebApplication app = builder.Build();

			SessionEndpoints.Map(app, state);
			GameEndpoints.Map(app, state);
			ShopEndpoints.Map(app, state);
			BonusEndpoints.Map(app, state);
			PlayerEndpoints.Map(app, state);
			AssetEndpoints.Map(app, state);
			app.MapFallback(ctx => Reply.Send(ctx, Reply.Error("unknown_endpoint")));

			app.StartAsync().GetAwaiter().GetResult();

			StandInServer server = new StandInServer(app, state);
			IServerAddressesFeature addresses = app.Services.GetRequiredService<IServer>().Features.Get<IServerAddressesFeature>();
			server.Url = addresses.Addresses.First().Replace("[::1]", "127.0.0.1").TrimEnd('/');
			return server;
		}

		public void WaitForShutdown()
		{
			m_App.WaitForShutdown();
		}

		public void Dispose()
		{
			m_App.StopAsync().GetAwaiter().GetResult();
			((IDisposable)m_App).Dispose();
		}
	}
}
