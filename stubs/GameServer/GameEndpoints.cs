// Stand-in of the game's server: lobbies, game load, spins and credit redeems. Names follow F88LobbyRequest/
// F88LobbyResponse (F88LobbyData, F88SlotData), F88GameLoadServerRequest/F88GameLoadResponse
// (F88CollectibleGameData), F88SpinRequest/F88SpinResponse (SpinResponesData), F88RedeemRequest/F88RedeemResponse,
// and the level-up feature (F88LevelupFeatureData).
using System.Text.Json.Nodes;
using Microsoft.AspNetCore.Builder;

namespace GameServer
{
	public static class GameEndpoints
	{
		public const long LEVEL_UP_CREDITS = 100000;

		public static void Map(WebApplication app, ServerState state)
		{
			app.Answer(state, "/lobby/get/{player_id}/{lobby_id}", f => Lobby(state, f));
			app.Answer(state, "/game/load/{player}/{game}", f => GameLoad(state, f));
			app.Answer(state, "/spin/{player}/{game}", f => Spin(state, f));
			app.Answer(state, "/player/redeem/credits/{player_id}", f => Redeem(state, f));
		}

		private static JsonObject Lobby(ServerState state, Fields f)
		{
			string reason;
			Player p = state.Authorize(f, "player_id", out reason);
			if (p == null)
			{
				return Reply.Error(reason);
			}
			int lobbyId = f.Int("lobby_id");
			World.Lobby lobby = state.World.Lobbies.Find(l => l.Id == lobbyId);
			if (lobby == null)
			{
				return Reply.Error("unknown_lobby");
			}
			p.LastLobbyId = lobby.Id;

			JsonObject data = SessionEndpoints.BaseLobby(lobby, p);
			data["level"] = lobby.Level;
			JsonArray games = new JsonArray();
			foreach (World.Game g in lobby.Games)
			{
				JsonObject game = new JsonObject();
				game["name"] = g.Name;
				game["id"] = g.Id;
				game["status"] = p.Level >= g.MinRank && !FeatureEndpoints.EventLocked(state, p, g.Id) ? "Open" : "Locked";
				game["min_rank"] = g.MinRank;
				games.Add(game);
			}
			data["games"] = games;
			data["collectibles"] = new JsonArray();
			data["milestones"] = new JsonArray();

			JsonObject reply = Reply.Ok(p);
			FeatureEndpoints.AddLobby(state, p, lobby.Id, data, reply);
			JackpotEndpoints.AddLobby(state, reply);
			reply["lobby"] = data;
			reply["main_lobby"] = SessionEndpoints.MainLobby(state, p);
			if (lobby.HiddenSlot != null)
			{
				// The hidden gate stays locked (its info button and tooltip show) until the player's level opens its game.
				JsonObject hidden = new JsonObject();
				hidden["id"] = lobby.HiddenSlot.Id;
				hidden["status"] = p.Level >= lobby.HiddenSlot.MinRank ? "Open" : "Locked";
				hidden["name"] = lobby.HiddenSlot.Name;
				hidden["scroll_tooltip_text"] = "Reach level " + lobby.HiddenSlot.MinRank + " to find " + lobby.HiddenSlot.Name;
				reply.Feature("hidden_slot", hidden);
			}
			return reply;
		}

		/// <summary>
		/// A game the world offers and the player's level has opened, and no slot event holds locked.
		/// </summary>
		private static World.Game OpenGame(ServerState state, Player p, Fields f, out string reason)
		{
			World.Game g = state.World.FindGame(f.Int("game"));
			reason = g == null ? "unknown_game" : p.Level < g.MinRank || FeatureEndpoints.EventLocked(state, p, g.Id) ? "game_locked" : null;
			return reason == null ? g : null;
		}

		private static JsonObject GameLoad(ServerState state, Fields f)
		{
			string reason;
			Player p = state.Authorize(f, "player", out reason);
			if (p == null)
			{
				return Reply.Error(reason);
			}
			World.Game g = OpenGame(state, p, f, out reason);
			if (g == null)
			{
				return Reply.Error(reason);
			}
			p.LastGameId = g.Id;

			JsonObject game = new JsonObject();
			game["id"] = g.Id;
			game["collectibles_enabled"] = false;
			game["is_collectibles_enabled"] = false;
			game["collectible_id"] = 0;
			game["collectible_current_amount"] = 0;
			game["collectible_total_amount"] = 0;
			game["collectible_chances"] = new JsonObject();
			game["milestones"] = new JsonArray();
			FeatureEndpoints.AddCollectibles(state, p, g.Id, game);

			JsonObject reply = Reply.Ok(p);
			reply["player"]["lines"] = g.Lines;
			FeatureEndpoints.AddTournament(state, p, reply);
			reply["game"] = game;
			JackpotEndpoints.AddGameLoad(state, g.Id, reply);
			return reply;
		}

		/// <summary>
		/// The outcome is the client's: the balance moves by creditsWon - creditsBet. A spin with a wrong key, a bet
		/// the player cannot cover or a negative win is a bad spin and moves nothing. The bet gives experience
		/// (one point per coin, times the game's XP boost while it runs); a level gained is sent as the level_up feature with its credit reward
		/// (times the level-up boost's multiplier while it runs), and with the level-up gifts (offered from the first level gained, see
		/// BonusEndpoints).
		/// </summary>
		private static JsonObject Spin(ServerState state, Fields f)
		{
			string reason;
			Player p = state.Authorize(f, "player", out reason);
			if (p == null)
			{
				return Reply.Error(reason);
			}
			World.Game g = OpenGame(state, p, f, out reason);
			if (g == null)
			{
				return Reply.Error(reason);
			}
			long bet = f.Long("creditsBet");
			long won = f.Long("creditsWon");
			long collectibles = f.Long("collectiblesWon");
			long lifetimeSpins = f.Long("life_time_spins");
			string key = ServerState.Md5(ServerState.REQUEST_KEY_SECRET + f["player"] + bet + won + collectibles + lifetimeSpins);
			bool bad = key != f["key"] || bet <= 0 || bet > p.Credits || won < 0;

			JsonObject spin = new JsonObject();
			spin["bad_spin"] = bad;
			spin["milestones"] = new JsonArray();
			int gained = 0;
			if (!bad)
			{
				p.Credits += won - bet;
				p.TotalLifetimeSpins++;
				p.SessionSpins++;
				p.LastGameId = g.Id;
				gained = p.AddXp((long)(bet / 100 * p.XpMultiplier(g.Id)));
				p.Credits += LevelUpCredits(p, gained);
			}

			JsonObject reply = Reply.Ok(p);
			reply["spin"] = spin;
			if (!bad)
			{
				FeatureEndpoints.Spun(state, p, g.Id, bet, reply);
				JackpotEndpoints.Spun(state, p, g.Id, bet, f.Long("lineBet"), reply);
				FeatureEndpoints.Collected(state, p, g.Id, collectibles, spin);
			}
			if (gained > 0)
			{
				reply.Feature("level_up", LevelUp(p, gained));
				BonusEndpoints.AddLevelUpGifts(state, p, reply);
			}
			return reply;
		}

		/// <summary>The level-up boost of www/world.json's features (see Player.Boost).</summary>
		public const string LEVEL_UP_BOOST = "level_up_boost";

		/// <summary>The credits of the levels gained, times the level-up boost's multiplier while it runs.</summary>
		private static long LevelUpCredits(Player p, int gained)
		{
			return (long)(gained * LEVEL_UP_CREDITS * p.BoostMultiplier(LEVEL_UP_BOOST));
		}

		/// <summary>
		/// F88LevelUpBoostData while the level-up boost runs for the player: its multiplier, seconds left and the bars'
		/// tooltip, with its tutorial until the player's first level gained (the boost runs from the first login); else null.
		/// </summary>
		private static JsonObject LevelUpBoost(Player p)
		{
			long secondsLeft;
			JsonObject boost = p.Boost(LEVEL_UP_BOOST, out secondsLeft);
			if (boost == null)
			{
				return null;
			}
			return new JsonObject { ["multiplier"] = boost["multiplier"].DeepClone(), ["seconds_left"] = secondsLeft, ["tooltip"] = boost["tooltip"].DeepClone(), ["tutorial"] = p.MaxLevel == 1 };
		}

		/// <summary>At login, while the level-up boost runs: the level_up feature with its boost alone (no level gained).</summary>
		public static void AddLevelUpBoost(Player p, JsonObject reply)
		{
			JsonObject boost = LevelUpBoost(p);
			if (boost != null)
			{
				reply.Feature("level_up", new JsonObject { ["boost"] = boost });
			}
		}

		private static JsonObject LevelUp(Player p, int gained)
		{
			JsonArray bets = new JsonArray();
			foreach (long b in ServerState.BetAmountsForLevel(p.Level))
			{
				bets.Add(b);
			}
			JsonObject rewards = new JsonObject();
			rewards["credits"] = new JsonObject { ["priority"] = 1, ["value"] = LevelUpCredits(p, gained) };
			JsonObject o = new JsonObject();
			o["level"] = p.Level;
			o["gained_levels"] = gained;
			o["bet_amounts"] = bets;
			o["rewards"] = rewards;
			JsonObject boost = LevelUpBoost(p);
			if (boost != null)
			{
				o["boost"] = boost;
			}
			o["boosted"] = boost != null;
			return o;
		}

		/// <summary>
		/// Credits the client's slot hands out on its own (amount in the request); a non-positive amount is a bad redeem.
		/// </summary>
		private static JsonObject Redeem(ServerState state, Fields f)
		{
			string reason;
			Player p = state.Authorize(f, "player_id", out reason);
			if (p == null)
			{
				return Reply.Error(reason);
			}
			long amount = f.Long("amount");
			bool bad = amount <= 0;
			if (!bad)
			{
				p.Credits += amount;
			}
			JsonObject reply = Reply.Ok(p);
			reply["bad_redeem"] = bad;
			return reply;
		}
	}
}
