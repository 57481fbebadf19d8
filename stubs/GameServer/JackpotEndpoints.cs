// Stand-in of the game's server: the jackpots of www/world.json's feature "jackpots" (its "config" is login's
// jackpots_feature config, see FeatureEndpoints), sent as JackpotFeatureData (feature jackpots_feature: an event_queue of
// FeatureEvent, type and payload, read by JackpotEventFactory). The set's pools are the server's, shared by all players
// (ServerState.Jackpots, made from world.json's at first use): a spin in a slot of the set whose line bet reaches a
// pool's minimum_bet adds contribution_percent of its bet to that pool; a pool that reaches its must_hit_by is won by
// that spin's player, who is paid its current_payout, and it starts again from its seed.
//   jackpot.ongoing (JackpotsOngoingEventData): with each lobby: the set_id, theme and slots with their jackpot_pools;
//   jackpot.gameLoad (JackpotGameLoadEventData): with the load of a slot of the set: the theme, that slot and its
//     qualifying_bets_data (the bet selector popup's bets);
//   jackpot.updated (JackpotsUpdateEventData): with a spin that moved the slot's pools: the slot and its pools;
//   jackpot.selfWin (JackpotSelfWinEventData): with the spin that won a pool: the pool, its payout and how long it ran;
//   jackpot.otherWin (JackpotsOtherWinEventData): to each other player, with its next poll: the win's text (win_text,
//     the winner's name, the pool and its payout), which the slot's jackpot panel shows.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text.Json.Nodes;

namespace GameServer
{
	public static class JackpotEndpoints
	{
		public const string JACKPOTS = "jackpots";
		public const string FEATURE = "jackpots_feature";

		/// <summary>The set's slots as they stand, while the feature is on; else null.</summary>
		private static JsonArray Slots(ServerState state)
		{
			JsonObject feature = FeatureEndpoints.Feature(state, JACKPOTS);
			if (feature == null)
			{
				return null;
			}
			if (state.Jackpots == null)
			{
				state.Jackpots = (JsonObject)feature.DeepClone();
				foreach (JsonNode pool in state.Jackpots["slots"].AsArray().SelectMany(s => s["jackpot_pools"].AsArray()))
				{
					pool["started"] = Seconds(state);
				}
			}
			return state.Jackpots["slots"].AsArray();
		}

		/// <summary>The server's clock in whole seconds (when a pool started).</summary>
		private static long Seconds(ServerState state)
		{
			return new DateTimeOffset(state.Now).ToUnixTimeSeconds();
		}

		private static JsonNode Slot(ServerState state, int gameId)
		{
			return Slots(state)?.FirstOrDefault(s => (int)s["slot_id"] == gameId);
		}

		/// <summary>A slot as the client reads it (JackpotSlotData, JackpotPoolData).</summary>
		private static JsonObject ClientSlot(JsonNode slot)
		{
			JsonArray pools = new JsonArray();
			foreach (JsonNode p in slot["jackpot_pools"].AsArray())
			{
				pools.Add(new JsonObject { ["pool_id"] = (int)p["pool_id"], ["pool_type_id"] = (int)p["pool_type_id"], ["name"] = (string)p["name"],
					["current_payout"] = (long)p["current_payout"], ["rollup_per_sec"] = (long)p["rollup_per_sec"], ["minimum_bet"] = (long)p["minimum_bet"] });
			}
			return new JsonObject { ["slot_id"] = (int)slot["slot_id"], ["jackpot_type"] = (string)slot["jackpot_type"], ["pool_asset_name"] = (string)slot["pool_asset_name"], ["jackpot_pools"] = pools };
		}

		private static JsonObject Event(string type, JsonObject payload)
		{
			return new JsonObject { ["type"] = type, ["payload"] = payload };
		}

		private static void Send(JsonObject reply, params JsonObject[] events)
		{
			reply.Feature(FEATURE, new JsonObject { ["event_queue"] = new JsonArray(events) });
		}

		/// <summary>The lobby's jackpot.ongoing: the set and all its slots (the lobby's jackpot drawer).</summary>
		public static void AddLobby(ServerState state, JsonObject reply)
		{
			JsonArray slots = Slots(state);
			if (slots != null)
			{
				Send(reply, Event("jackpot.ongoing", new JsonObject { ["set_id"] = (int)state.Jackpots["set_id"], ["theme"] = state.Jackpots["theme"].DeepClone(),
					["slots"] = new JsonArray(slots.Select(s => (JsonNode)ClientSlot(s)).ToArray()) }));
			}
		}

		/// <summary>A slot of the set loaded: its jackpot.gameLoad, with the bets the bet selector offers.</summary>
		public static void AddGameLoad(ServerState state, int gameId, JsonObject reply)
		{
			JsonNode slot = Slot(state, gameId);
			if (slot != null)
			{
				Send(reply, Event("jackpot.gameLoad", new JsonObject { ["theme"] = state.Jackpots["theme"].DeepClone(), ["slot"] = ClientSlot(slot),
					["qualifying_bets_data"] = slot["qualifying_bets_data"].DeepClone() }));
			}
		}

		/// <summary>A poll: the jackpot events that wait for the player (another player's win), sent once.</summary>
		public static void AddPoll(Player p, JsonObject reply)
		{
			if (p.JackpotEvents.Count > 0)
			{
				Send(reply, p.JackpotEvents.ToArray());
				p.JackpotEvents.Clear();
			}
		}

		/// <summary>
		/// A spin in a slot of the set: the pools its line bet reaches grow by their share of its (total) bet; one at its
		/// must_hit_by is won (paid to the player, started again from its seed). The reply's player is the one after the win.
		/// </summary>
		public static void Spun(ServerState state, Player p, int gameId, long bet, long lineBet, JsonObject reply)
		{
			JsonNode slot = Slot(state, gameId);
			if (slot == null)
			{
				return;
			}
			List<JsonObject> events = new List<JsonObject>();
			bool moved = false;
			foreach (JsonNode pool in slot["jackpot_pools"].AsArray())
			{
				if (lineBet < (long)pool["minimum_bet"])
				{
					continue;
				}
				moved = true;
				pool["current_payout"] = (long)pool["current_payout"] + bet * (long)pool["contribution_percent"] / 100;
				if ((long)pool["current_payout"] >= (long)pool["must_hit_by"])
				{
					long payout = (long)pool["current_payout"];
					p.Credits += payout;
					events.Add(Event("jackpot.selfWin", new JsonObject { ["pool_id"] = (int)pool["pool_id"], ["set_id"] = (int)state.Jackpots["set_id"],
						["pool_duration"] = Seconds(state) - (long)pool["started"],
						["jackpot_type"] = (string)slot["jackpot_type"], ["payout"] = payout, ["pool_name"] = (string)pool["name"] }));
					string text = p.FirstName + " won the " + (string)pool["name"] + ": " + (payout / 100).ToString("#,##0", CultureInfo.InvariantCulture) + " coins!";
					foreach (Player other in state.Players.Where(o => o != p))
					{
						other.JackpotEvents.Add(Event("jackpot.otherWin", new JsonObject { ["win_text"] = text }));
					}
					pool["current_payout"] = (long)pool["seed"];
					pool["started"] = Seconds(state);
				}
			}
			if (moved)
			{
				events.Insert(0, Event("jackpot.updated", new JsonObject { ["slots"] = new JsonArray(ClientSlot(slot)) }));
				Send(reply, events.ToArray());
				reply["player"] = p.ToJson();
			}
		}
	}
}
