// Stand-in of the game's server: the features of www/world.json's "features", each sent in the plainest form the
// client's own classes read, and their claims. A feature is on while its "on" is not false, or when the server is told
// to switch it on (--feature=NAME, ServerState.FeaturesSwitchedOn); its "config" goes into login's config under its
// config key. Each player keeps a copy of a feature's data (Player.Features) in which progress moves and claims are
// marked, so a claim pays what was offered to that player, once.
//   challenges (F88ChallengesFeatureData, F88ChallengeSetData; F88ChallengesClaimRequest): the challenge_set, for
//     "seconds" from the player's first login; a challenge counts the spins in the game its enter_slot action names,
//     is completed at its objective_value and pays its reward when claimed; all claimed, the set's reward unlocks. Once
//     that is claimed, the bonus_challenge counts the spins in its game and pays its reward at each objective_value.
//   slot_events (SlotEventsFeatureData: slot_event_feature; config slot_event_feature): the slot events, for "seconds"
//     from the first login; a locked one's task counts the spins (or the bets, bet_driven) in the slots its location
//     names, and opens it at its target (till then its slot is locked: its lobby gate, its load and spins).
//   single_mission (SingleMissionFeatureData: single_mission_feature's event_queue; config single_mission_feature): the
//     mission, for "seconds" from the first login: sent at login (mission_started, or mission_ongoing once it moved); a
//     spin in the slot its task_location names moves its progress (by the bet if bet_driven_mission), sent as
//     mission_progress_updated; at its target it pays its reward (mission_completed) and is not sent again.
//   tournaments (TournamentsFeatureData: tournament's event_queue; config tournament): the tournament, for "seconds" from
//     the first login, in every slot: a slot's load sends it (tournament.start until the player joins, then
//     tournament.ongoing); a spin adds its bet to the player's score (tournament.join at the first, then
//     tournament.ongoing), with the leaders and players, the world's players and the player by score. Once its time is
//     over, the next answer (the client polls as its timer ends) sends tournament.ended and tournament.winner, and, to a
//     player ranked within prize_pool_distribution, its winner_message (an in-app message: messages.messages_queue)
//     with the winners and the player's prize, which its button's collect_coins pays (/message/action). Off unless
//     switched on: it runs for seconds only, so that a run sees it end.
//   preview_slot (F88SlotFeatureData's preview_slot; F88ClaimPreviewPopupRequest): the featured slot whose preview popup
//     comes at login until it is claimed; off unless switched on (it takes the place of the promo slot).
//   collectibles (F88LobbyData's collectibles and milestones, F88MilestonesData; F88CollectibleGameData of a slot's load;
//     the spin's collectiblesWon and milestones; F88MilestoneClaimRequest): each lobby's collectibles and milestones, by
//     lobby id. A game of the lobby's collectibles collects its collectible on spins (the client rolls for each reel
//     symbol by the collectible_chances its load sends; the spin adds what it collected, up to the total); a milestone of
//     AllGameCollectiblesCollected is offered (sent, claimable) only once its game's (event_value) are all collected. An
//     unclaimed milestone offered pays its credits when claimed; off unless switched on (a milestone's popup comes up at
//     every lobby load until it is claimed).
//   in_app_messages (MessagesQueueSystemData: messages.messages_queue; IAMRequest): the player's queue of messages, sent
//     at login; a button's action takes its message out of the queue and pays its collect_coins; off unless switched on
//     (its popup comes up at every start). Its images are served from www/streaming.
//   in_app_message_config: the in-app messages' config alone (in_app_message_feature: the service on), so that a
//     message other features send (the tournament's winners) comes up without the welcome queue.
//   quest_map (F88QuestMapConfig): only its config (the lobby bar's quest map button; no tutorial at login).
//   quest_map_tutorial: the same config asking for the quest map's tutorial at the first login; off unless switched on.
//   soft_update (F88SoftUpdateFeatureData), spin_tutorial (SpinTutorialFeatureData): their "login" features, sent as
//     they are (the spin tutorial's show while the player has not spun); off unless switched on, since their popups
//     come up at every start (a slot's load).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json.Nodes;
using Microsoft.AspNetCore.Builder;

namespace GameServer
{
	public static class FeatureEndpoints
	{
		public const string CHALLENGES = "challenges";
		public const string PREVIEW_SLOT = "preview_slot";
		public const string COLLECTIBLES = "collectibles";
		public const string IN_APP_MESSAGES = "in_app_messages";
		public const string SLOT_EVENTS = "slot_events";
		public const string SINGLE_MISSION = "single_mission";
		public const string TOURNAMENTS = "tournaments";

		public static void Map(WebApplication app, ServerState state)
		{
			app.Answer(state, "/challenges/claim/challenge/{player_id}/{challenge_set_id}/{challenge_id}", f => ClaimChallenge(state, f));
			app.Answer(state, "/challenges/claim/challenge_set/{player_id}/{challenge_set_id}", f => ClaimChallengeSet(state, f));
			app.Answer(state, "/featured_slots/preview/claim/{game_id}/{phase}/{player_id}", f => ClaimPreview(state, f));
			app.Answer(state, "/milestone/claim/{player_id}/{milestone_id}", f => ClaimMilestone(state, f));
			app.Answer(state, "/message/action/{player_id}/{message_id}/{button_id}", f => MessageAction(state, f));
		}

		/// <summary>The feature of world.json while it is on, else null.</summary>
		public static JsonObject Feature(ServerState state, string name)
		{
			JsonObject feature = state.World.Features[name] as JsonObject;
			if (feature == null || ((bool?)feature["on"] == false && !state.FeaturesSwitchedOn.Contains(name)))
			{
				return null;
			}
			return feature;
		}

		/// <summary>The player's copy of a part of a feature that is on, made from world.json the first time.</summary>
		private static JsonObject Own(ServerState state, Player p, string name, string part)
		{
			JsonObject feature = Feature(state, name);
			if (feature == null || feature[part] == null)
			{
				return null;
			}
			if (p.Features[name] == null)
			{
				p.Features[name] = feature[part].DeepClone();
			}
			return (JsonObject)p.Features[name];
		}

		/// <summary>Login's config: each feature that is on gives its "config" under its "config_key" (else its name).</summary>
		public static void AddConfig(ServerState state, JsonObject config)
		{
			foreach (KeyValuePair<string, JsonNode> f in state.World.Features)
			{
				if (Feature(state, f.Key) != null && f.Value["config"] != null)
				{
					config[(string)f.Value["config_key"] ?? f.Key] = f.Value["config"].DeepClone();
				}
			}
		}

		/// <summary>Login's layout_config: each feature that is on places its "widget" (object_name, priority) on its "bar".</summary>
		public static void AddLayout(ServerState state, JsonObject layout)
		{
			foreach (KeyValuePair<string, JsonNode> f in state.World.Features)
			{
				JsonNode widget = f.Value["widget"];
				if (Feature(state, f.Key) != null && widget != null)
				{
					((JsonArray)layout[(string)widget["bar"]]).Add(new JsonObject { ["object_name"] = widget["object_name"].DeepClone(), ["priority"] = widget["priority"].DeepClone() });
				}
			}
		}

		/// <summary>Login's features: each feature's "login" features as they are (merged into one the stand-in sends already), and the challenges.</summary>
		public static void AddLogin(ServerState state, Player p, JsonObject reply)
		{
			foreach (KeyValuePair<string, JsonNode> f in state.World.Features)
			{
				if (Feature(state, f.Key) != null && f.Value["login"] != null)
				{
					Merge(reply, (JsonObject)f.Value["login"]);
				}
			}
			if (reply["features"]["spin_button_tutorial"] is JsonObject tutorial)
			{
				// The spin tutorial is shown until the player's first spin.
				tutorial["show"] = p.TotalLifetimeSpins == 0;
			}
			JsonObject set = ChallengeSet(state, p);
			if (set != null)
			{
				reply.Feature(CHALLENGES, new JsonObject { ["challenge_set"] = set.DeepClone() });
			}
			JsonObject slotEvents = SlotEvents(state, p);
			if (slotEvents != null)
			{
				reply.Feature("slot_event_feature", slotEvents.DeepClone());
			}
			JsonObject mission = SingleMission(state, p);
			if (mission != null)
			{
				reply.Feature("single_mission_feature", EventQueue(QueueEvent((long)mission["progress"] > 0 ? "mission_ongoing" : "mission_started", mission.DeepClone())));
			}
			JsonObject messages = Own(state, p, IN_APP_MESSAGES, "messages");
			if (messages != null && ((JsonArray)messages["messages_queue"]).Count > 0)
			{
				reply.Feature("messages", messages.DeepClone());
			}
			JsonObject preview = Own(state, p, PREVIEW_SLOT, PREVIEW_SLOT);
			if (preview != null)
			{
				Merge(reply, new JsonObject { ["featured_slots"] = new JsonObject { [PREVIEW_SLOT] = preview.DeepClone() } });
			}
		}

		/// <summary>
		/// The lobby's collectibles and milestones (F88LobbyData), the player's copy of those of world.json's feature for that
		/// lobby; the slot events (their lobby button is made in the lobby).
		/// </summary>
		public static void AddLobby(ServerState state, Player p, int lobbyId, JsonObject lobby, JsonObject reply)
		{
			JsonObject slotEvents = SlotEvents(state, p);
			if (slotEvents != null)
			{
				reply.Feature("slot_event_feature", slotEvents.DeepClone());
			}
			JsonObject lobbies = Own(state, p, COLLECTIBLES, "lobbies");
			JsonNode own = lobbies != null ? lobbies[lobbyId.ToString()] : null;
			if (own != null)
			{
				lobby["collectibles"] = own["collectibles"].DeepClone();
				lobby["milestones"] = Milestones(own);
			}
		}

		/// <summary>The player's copy of the collectibles' lobby that holds the game given, while collectibles are on; else null.</summary>
		private static JsonNode GameLobby(ServerState state, Player p, int gameId)
		{
			JsonObject lobbies = Own(state, p, COLLECTIBLES, "lobbies");
			World.Lobby lobby = state.World.Lobbies.FirstOrDefault(l => l.Games.Any(g => g.Id == gameId));
			return lobbies != null && lobby != null ? lobbies[lobby.Id.ToString()] : null;
		}

		private static JsonNode Collectible(JsonNode lobby, int gameId)
		{
			return ((JsonArray)lobby["collectibles"]).FirstOrDefault(c => (int)c["slot_id"] == gameId);
		}

		/// <summary>The lobby's milestones as offered: one of AllGameCollectiblesCollected only once its game's (event_value) collectibles are all collected.</summary>
		private static IEnumerable<JsonNode> Offered(JsonNode lobby)
		{
			return ((JsonArray)lobby["milestones"]).Where(m => (string)m["event_type"] != "AllGameCollectiblesCollected"
				|| Collectible(lobby, (int)m["event_value"]) is JsonNode c && (long)c["current_amount"] >= (long)c["total_amount"]);
		}

		private static JsonArray Milestones(JsonNode lobby)
		{
			return new JsonArray(Offered(lobby).Select(m => m.DeepClone()).ToArray());
		}

		/// <summary>
		/// A slot's load (F88CollectibleGameData) while collectibles are on: the offered milestones of the game's lobby, and for
		/// a game of that lobby's collectibles, its collectible with the player's amount and its chances by total bet
		/// (collectible_chances of the lobby, by game id: about the items a spin lands).
		/// </summary>
		public static void AddCollectibles(ServerState state, Player p, int gameId, JsonObject game)
		{
			JsonNode lobby = GameLobby(state, p, gameId);
			if (lobby == null)
			{
				return;
			}
			game["milestones"] = Milestones(lobby);
			JsonNode collectible = Collectible(lobby, gameId);
			if (collectible != null)
			{
				game["collectibles_enabled"] = true;
				game["is_collectibles_enabled"] = true;
				game["collectible_id"] = collectible["id"].DeepClone();
				game["collectible_name"] = collectible["name"].DeepClone();
				game["collectible_current_amount"] = collectible["current_amount"].DeepClone();
				game["collectible_total_amount"] = collectible["total_amount"].DeepClone();
				game["collectible_chances"] = lobby["collectible_chances"][gameId.ToString()].DeepClone();
			}
		}

		/// <summary>
		/// A spin's collectiblesWon (the client's outcome, as its creditsWon) while collectibles are on: added to the game's
		/// collectible up to its total; the spin carries the milestones of the game's lobby as offered after it.
		/// </summary>
		public static void Collected(ServerState state, Player p, int gameId, long won, JsonObject spin)
		{
			JsonNode lobby = GameLobby(state, p, gameId);
			JsonNode collectible = lobby != null ? Collectible(lobby, gameId) : null;
			if (collectible != null && won > 0)
			{
				collectible["current_amount"] = Math.Min((long)collectible["total_amount"], (long)collectible["current_amount"] + won);
			}
			if (lobby != null)
			{
				spin["milestones"] = Milestones(lobby);
			}
		}

		/// <summary>An unclaimed milestone the player's lobbies offer: its credits are paid and it is claimed.</summary>
		private static JsonObject ClaimMilestone(ServerState state, Fields f)
		{
			string reason;
			Player p = state.Authorize(f, "player_id", out reason);
			if (p == null)
			{
				return Reply.Error(reason);
			}
			JsonNode milestone = null;
			foreach (KeyValuePair<string, JsonNode> lobby in Own(state, p, COLLECTIBLES, "lobbies") ?? new JsonObject())
			{
				foreach (JsonNode m in Offered(lobby.Value))
				{
					milestone = (int)m["id"] == f.Int("milestone_id") ? m : milestone;
				}
			}
			if (milestone == null)
			{
				return Reply.Error(BonusEndpoints.NOT_OFFERED);
			}
			if ((bool)milestone["claimed"])
			{
				return Reply.Error("milestone_claimed");
			}
			milestone["claimed"] = true;
			p.Credits += (long)milestone["credits"];
			return Reply.Ok(p);
		}

		/// <summary>
		/// A button of a message in the player's queue (button 0: the layout's own dismiss): the message leaves the queue,
		/// and the button's collect_coins actions pay their value (MessageClaimReponse: message_response).
		/// </summary>
		private static JsonObject MessageAction(ServerState state, Fields f)
		{
			string reason;
			Player p = state.Authorize(f, "player_id", out reason);
			if (p == null)
			{
				return Reply.Error(reason);
			}
			JsonArray queue = (JsonArray)Own(state, p, IN_APP_MESSAGES, "messages")?["messages_queue"];
			JsonArray won = (JsonArray)Own(state, p, TOURNAMENTS, "tournament")?["messages_queue"];
			JsonNode message = null;
			foreach (JsonNode m in (queue ?? new JsonArray()).Concat(won ?? new JsonArray()))
			{
				message = (int)m["id"] == f.Int("message_id") ? m : message;
			}
			JsonNode button = null;
			foreach (JsonNode b in (JsonArray)message?["content"]["buttons"] ?? new JsonArray())
			{
				button = (int)b["id"] == f.Int("button_id") ? b : button;
			}
			if (message == null || (button == null && f.Int("button_id") != 0))
			{
				return Reply.Error(BonusEndpoints.NOT_OFFERED);
			}
			((JsonArray)message.Parent).Remove(message);
			foreach (JsonNode action in (JsonArray)button?["actions"] ?? new JsonArray())
			{
				if ((string)action["type"] == "collect_coins")
				{
					p.Credits += long.Parse((string)action["value"]);
				}
			}
			JsonObject reply = Reply.Ok(p);
			reply["message_response"] = new JsonObject { ["message_id"] = (int)message["id"] };
			return reply;
		}

		/// <summary>The preview popup of the player's preview slot, its game and phase: claimed (it is not offered again).</summary>
		private static JsonObject ClaimPreview(ServerState state, Fields f)
		{
			string reason;
			Player p = state.Authorize(f, "player_id", out reason);
			if (p == null)
			{
				return Reply.Error(reason);
			}
			JsonObject preview = Own(state, p, PREVIEW_SLOT, PREVIEW_SLOT);
			if (preview == null || (int)preview["game_id"] != f.Int("game_id") || (string)preview["game_phase"] != f["phase"])
			{
				return Reply.Error(BonusEndpoints.NOT_OFFERED);
			}
			preview["claimed"] = true;
			return Reply.Ok(p);
		}

		/// <summary>Adds the features given to the reply's, each field of one the reply has already added to it.</summary>
		private static void Merge(JsonObject reply, JsonObject features)
		{
			JsonObject to = (JsonObject)reply["features"];
			foreach (KeyValuePair<string, JsonNode> f in features)
			{
				if (to[f.Key] is JsonObject existing)
				{
					foreach (KeyValuePair<string, JsonNode> field in (JsonObject)f.Value)
					{
						existing[field.Key] = field.Value.DeepClone();
					}
				}
				else
				{
					to[f.Key] = f.Value.DeepClone();
				}
			}
		}

		/// <summary>A spin of the game given, its bet: the features' progress.</summary>
		public static void Spun(ServerState state, Player p, int gameId, long bet, JsonObject reply)
		{
			JsonObject set = ChallengeSet(state, p);
			if (set != null)
			{
				JsonArray moved = new JsonArray();
				foreach (JsonNode c in (JsonArray)set["challenges"])
				{
					if ((string)c["state"] == "started" && (int)c["action"]["value"][0] == gameId)
					{
						c["current_value"] = (long)c["current_value"] + 1;
						if ((long)c["current_value"] >= (long)c["objective_value"])
						{
							c["state"] = "completed";
						}
						moved.Add(c.DeepClone());
					}
				}
				JsonObject bonus = BonusProgress(set, p, gameId);
				if (moved.Count > 0 || bonus != null)
				{
					JsonObject progress = ChallengeProgress(set, moved, null);
					progress["progress"]["bonus_challenge"] = bonus;
					reply.Feature(CHALLENGES, progress);
					// The bonus challenge's pay at its objective is in this answer's balance.
					reply["player"] = p.ToJson();
				}
			}
			JsonObject slotEvents = SlotEvents(state, p);
			if (slotEvents != null)
			{
				bool progressed = false;
				foreach (JsonNode e in (JsonArray)slotEvents["slots"])
				{
					JsonNode task = e["task"];
					if ((string)e["status"] == "Locked" && InSlot(task["location"], gameId))
					{
						task["progress"] = (long)task["progress"] + ((bool)task["bet_driven"] ? bet : 1);
						if ((long)task["progress"] >= (long)task["target"])
						{
							e["status"] = "Open";
						}
						progressed = true;
					}
				}
				if (progressed)
				{
					reply.Feature("slot_event_feature", slotEvents.DeepClone());
				}
			}
			JsonObject mission = SingleMission(state, p);
			if (mission != null && InSlot(mission["task_location"], gameId))
			{
				mission["progress"] = Math.Min((long)mission["target"], (long)mission["progress"] + ((bool)mission["bet_driven_mission"] ? bet : 1));
				JsonObject events = EventQueue(QueueEvent("mission_progress_updated", new JsonObject { ["seconds_left"] = mission["seconds_left"].DeepClone(), ["progress"] = mission["progress"].DeepClone() }));
				if ((long)mission["progress"] >= (long)mission["target"])
				{
					p.Credits += (long)mission["rewards"][0]["value"];
					reply["player"] = p.ToJson();
					((JsonArray)events["event_queue"]).Add(QueueEvent("mission_completed", new JsonObject { ["rewards"] = mission["rewards"].DeepClone() }));
				}
				reply.Feature("single_mission_feature", events);
			}
			AddTournament(state, p, reply, bet);
		}

		/// <summary>
		/// The tournament's events for an answer: while it runs, start (or ongoing once joined), or for a spin (its bet
		/// given) join or ongoing with the bet added to the score; once over, ended and winner, the first time.
		/// </summary>
		public static void AddTournament(ServerState state, Player p, JsonObject reply, long bet = 0)
		{
			JsonObject t = Own(state, p, TOURNAMENTS, "tournament");
			if (t == null || (bool)t["ended"])
			{
				return;
			}
			t["seconds_left"] = p.SecondsLeftFromStart((int)Feature(state, TOURNAMENTS)["seconds"]);
			JsonArray events = new JsonArray();
			if ((long)t["seconds_left"] > 0)
			{
				string type = (bool)t["joined"] ? "tournament.ongoing" : bet > 0 ? "tournament.join" : "tournament.start";
				t["joined"] = (bool)t["joined"] || bet > 0;
				t["contribution"] = (long)t["contribution"] + bet;
				events.Add(QueueEvent(type, TournamentPayload(state, p, t)));
			}
			else
			{
				t["ended"] = true;
				JsonObject payload = TournamentPayload(state, p, t);
				events.Add(QueueEvent("tournament.ended", payload));
				events.Add(QueueEvent("tournament.winner", new JsonObject { ["id"] = t["id"].DeepClone(), ["theme"] = t["theme"].DeepClone() }));
				JsonArray leaders = (JsonArray)payload["leaders"];
				JsonArray prizes = (JsonArray)t["prize_pool_distribution"];
				int rank = leaders.Select(l => (int)l["player_id"]).ToList().IndexOf(p.Id) + 1;
				if (rank > 0 && rank <= prizes.Count)
				{
					JsonNode message = Feature(state, TOURNAMENTS)["winner_message"].DeepClone();
					JsonArray winners = new JsonArray(leaders.Take(prizes.Count).Select(l => l.DeepClone()).ToArray());
					message["content"]["payload"] = new JsonObject { ["tournament_id"] = t["id"].DeepClone(), ["bracket_id"] = t["bracket_id"].DeepClone(), ["prize"] = prizes[rank - 1].DeepClone(), ["winners"] = winners };
					message["content"]["buttons"][0]["actions"][0]["value"] = ((long)prizes[rank - 1]).ToString();
					t["messages_queue"] = new JsonArray(message);
					reply.Feature("messages", new JsonObject { ["messages_queue"] = new JsonArray(message.DeepClone()) });
				}
			}
			reply.Feature("tournament", new JsonObject { ["event_queue"] = events });
		}

		/// <summary>The payload of the tournament's events: the tournament, the player's contribution, its leaders and players (the world's players and the player, by score).</summary>
		private static JsonObject TournamentPayload(ServerState state, Player p, JsonObject t)
		{
			JsonObject payload = (JsonObject)t.DeepClone();
			List<JsonNode> players = ((JsonArray)Feature(state, TOURNAMENTS)["players"]).Select(o => o.DeepClone()).ToList();
			if ((bool)t["joined"])
			{
				players.Add(new JsonObject { ["player_id"] = p.Id, ["first_name"] = "You", ["score"] = t["contribution"].DeepClone() });
			}
			JsonArray board = new JsonArray(players.OrderByDescending(o => (long)o["score"]).ToArray());
			for (int i = 0; i < board.Count; i++)
			{
				board[i]["position"] = i + 1;
			}
			payload["leaders"] = board;
			payload["players"] = board.DeepClone();
			return payload;
		}

		/// <summary>Whether a task's location (type "slot", its values the slots' ids) names the game given.</summary>
		private static bool InSlot(JsonNode location, int gameId)
		{
			return (string)location["type"] == "slot" && ((JsonArray)location["value"]).Any(v => (string)v == gameId.ToString());
		}

		/// <summary>The player's single mission while it runs and is not completed, its seconds_left counted from the first login.</summary>
		private static JsonObject SingleMission(ServerState state, Player p)
		{
			JsonObject mission = Own(state, p, SINGLE_MISSION, "mission");
			if (mission == null)
			{
				return null;
			}
			mission["seconds_left"] = p.SecondsLeftFromStart((int)Feature(state, SINGLE_MISSION)["seconds"]);
			return (long)mission["seconds_left"] > 0 && (long)mission["progress"] < (long)mission["target"] ? mission : null;
		}

		/// <summary>An event of a feature's event_queue (FeatureEvent), and the feature holding a queue of it.</summary>
		private static JsonObject QueueEvent(string type, JsonNode payload)
		{
			return new JsonObject { ["type"] = type, ["payload"] = payload };
		}

		private static JsonObject EventQueue(JsonObject first)
		{
			return new JsonObject { ["event_queue"] = new JsonArray(first) };
		}

		/// <summary>Whether a slot event of the player's that runs holds the game given locked (until its task opens it).</summary>
		public static bool EventLocked(ServerState state, Player p, int gameId)
		{
			JsonObject events = SlotEvents(state, p);
			return events != null && ((JsonArray)events["slots"]).Any(e => (int)e["slot_id"] == gameId && (string)e["status"] == "Locked");
		}

		/// <summary>The player's slot events while they run, each one's seconds_left counted from the first login.</summary>
		private static JsonObject SlotEvents(ServerState state, Player p)
		{
			JsonObject events = Own(state, p, SLOT_EVENTS, "slot_event_feature");
			if (events == null)
			{
				return null;
			}
			long secondsLeft = p.SecondsLeftFromStart((int)Feature(state, SLOT_EVENTS)["seconds"]);
			foreach (JsonNode e in (JsonArray)events["slots"])
			{
				e["seconds_left"] = secondsLeft;
			}
			return secondsLeft > 0 ? events : null;
		}

		/// <summary>A progress update (F88ChallengesFeatureData.ProgressUpdate): the set's id and seconds left, and only the challenges and rewards that changed.</summary>
		private static JsonObject ChallengeProgress(JsonObject set, JsonArray challenges, JsonArray rewards)
		{
			JsonObject progress = new JsonObject { ["id"] = set["id"].DeepClone(), ["seconds_left"] = set["seconds_left"].DeepClone(), ["challenges"] = challenges };
			if (rewards != null)
			{
				progress["rewards"] = rewards;
			}
			return new JsonObject { ["progress"] = progress };
		}

		/// <summary>
		/// A spin of the game given, while the set's reward is claimed: the bonus challenge counts it; at its objective it
		/// pays its reward and starts again (sent with its state, which the client takes as the objective reached). Null
		/// when it doesn't count the spin.
		/// </summary>
		private static JsonObject BonusProgress(JsonObject set, Player p, int gameId)
		{
			JsonNode bonus = set["bonus_challenge"];
			if (bonus == null || (string)set["rewards"][0]["state"] != "claimed" || (int)bonus["action"]["value"][0] != gameId)
			{
				return null;
			}
			bonus["current_value"] = (long)bonus["current_value"] + 1;
			JsonObject update = new JsonObject { ["id"] = bonus["id"].DeepClone(), ["current_value"] = bonus["current_value"].DeepClone() };
			if ((long)bonus["current_value"] >= (long)bonus["objective_value"])
			{
				p.Credits += (long)bonus["rewards"][0]["value"];
				bonus["current_value"] = 0L;
				bonus["state"] = "started";
				update["state"] = "started";
			}
			return update;
		}

		/// <summary>The player's challenge set while it runs, its seconds_left counted from the first login.</summary>
		private static JsonObject ChallengeSet(ServerState state, Player p)
		{
			JsonObject set = Own(state, p, CHALLENGES, "challenge_set");
			if (set == null)
			{
				return null;
			}
			long secondsLeft = p.SecondsLeftFromStart((int)Feature(state, CHALLENGES)["seconds"]);
			set["seconds_left"] = secondsLeft;
			return secondsLeft > 0 ? set : null;
		}

		/// <summary>A completed challenge of the set offered: its reward is paid and it is claimed; all claimed, the set's reward unlocks.</summary>
		private static JsonObject ClaimChallenge(ServerState state, Fields f)
		{
			string reason;
			Player p = state.Authorize(f, "player_id", out reason);
			if (p == null)
			{
				return Reply.Error(reason);
			}
			JsonObject set = ChallengeSet(state, p);
			JsonNode challenge = null;
			if (set != null && (int)set["id"] == f.Int("challenge_set_id"))
			{
				foreach (JsonNode c in (JsonArray)set["challenges"])
				{
					challenge = (int)c["id"] == f.Int("challenge_id") ? c : challenge;
				}
			}
			if (challenge == null)
			{
				return Reply.Error(BonusEndpoints.NOT_OFFERED);
			}
			if ((string)challenge["state"] != "completed")
			{
				return Reply.Error("challenge_" + (string)challenge["state"]);
			}
			challenge["state"] = "claimed";
			p.Credits += (long)challenge["rewards"][0]["value"];
			bool allClaimed = true;
			foreach (JsonNode c in (JsonArray)set["challenges"])
			{
				allClaimed &= (string)c["state"] == "claimed";
			}
			JsonArray rewards = null;
			if (allClaimed && (string)set["rewards"][0]["state"] == "locked")
			{
				set["rewards"][0]["state"] = "unlocked";
				rewards = new JsonArray(set["rewards"][0].DeepClone());
			}
			JsonObject reply = Reply.Ok(p);
			reply.Feature(CHALLENGES, ChallengeProgress(set, new JsonArray(challenge.DeepClone()), rewards));
			return reply;
		}

		/// <summary>The set's reward once unlocked: paid and claimed.</summary>
		private static JsonObject ClaimChallengeSet(ServerState state, Fields f)
		{
			string reason;
			Player p = state.Authorize(f, "player_id", out reason);
			if (p == null)
			{
				return Reply.Error(reason);
			}
			JsonObject set = ChallengeSet(state, p);
			if (set == null || (int)set["id"] != f.Int("challenge_set_id"))
			{
				return Reply.Error(BonusEndpoints.NOT_OFFERED);
			}
			JsonNode reward = set["rewards"][0];
			if ((string)reward["state"] != "unlocked")
			{
				return Reply.Error("reward_" + (string)reward["state"]);
			}
			reward["state"] = "claimed";
			p.Credits += (long)reward["value"];
			JsonObject reply = Reply.Ok(p);
			reply.Feature(CHALLENGES, ChallengeProgress(set, new JsonArray(), new JsonArray(reward.DeepClone())));
			return reply;
		}
	}
}
