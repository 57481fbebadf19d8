// Stand-in of the game's server: game settings, login, polling and the Facebook connect — the session's
// start and life. Names follow F88GameSettingsRequest/-Response (F88GameSettingsData), F88BaseLoginRequest,
// F88LoginResponse (F88ConfigData, F88MainLobbyChaptersData, F88PopupsConfigObject, F88LayoutConfig,
// F88ConnectionData), F88Polling*Request/F88PollingResponse, F88FacebookMergeRequest/-Response.
using System;
using System.Text.Json.Nodes;
using Microsoft.AspNetCore.Builder;

namespace GameServer
{
	public static class SessionEndpoints
	{
		public static void Map(WebApplication app, ServerState state)
		{
			app.Answer(state, "/game/settings", f => GameSettings(state, f, null));
			app.Answer(state, "/game/settings/{uuid}", f => GameSettings(state, f, f["uuid"]));
			app.Answer(state, "/player/login/{uuid}", f => Login(state, f));
			app.Answer(state, "/poll/{player_id}", f => Poll(state, f));
			app.Answer(state, "/connect/facebook/{player_id}", f => ConnectFacebook(state, f));
		}

		private static JsonObject GameSettings(ServerState state, Fields f, string uuid)
		{
			// A device without a uuid gets a new one; the client stores it and logs in with it.
			if (string.IsNullOrEmpty(uuid))
			{
				uuid = Guid.NewGuid().ToString("N");
			}
			AssetStore.Built assets = state.Assets.Build();
			JsonObject s = new JsonObject();
			s["auto_login"] = true;
			s["facebook_safe_mode_enabled"] = false;
			s["products_list_version"] = 1;
			s["server_version"] = "stand-in";
			s["referer_active"] = false;
			s["uuid"] = uuid;
			s["store_url"] = f.BaseUrl + "/store";
			s["terms_of_service_url"] = f.BaseUrl + "/terms";
			s["privacy_policy_url"] = f.BaseUrl + "/privacy";
			s["support_page_url"] = f.BaseUrl + "/support";
			s["cdn_server"] = f.BaseUrl + AssetEndpoints.ROOT;
			s["facebook_page_url"] = f.BaseUrl + "/facebook";
			s["facebook_reg_coins_amount"] = 0;
			s["clientAssetsUri"] = f.BaseUrl + AssetEndpoints.CLIENT;
			s["clientManifest"] = assets.ClientManifestName;
			s["slotsAssetsUri"] = f.BaseUrl + AssetEndpoints.SLOTS;
			s["slotsManifest"] = assets.SlotManifestName;
			s["slotsStreamingAssetServer"] = f.BaseUrl + AssetEndpoints.STREAMING;
			s["fb_timeout_sec"] = 10;
			JsonArray timeouts = new JsonArray();
			timeouts.Add(RequestSetting("default", 10, 3));
			timeouts.Add(RequestSetting("F88AssetBundleDownloadRequest", 60, 3));
			timeouts.Add(RequestSetting("F88PurchaseVerificationRequest", 20, 2));
			s["request_settings"] = timeouts;
			s["asset_lifetime_in_hours"] = 24;
			s["loading_analytics_enabled"] = false;
			s["redshift_analytics_enabled"] = true;
			s["upsight_analytics_enabled"] = false;

			// No player here: the player and its session come with login.
			JsonObject reply = Reply.Ok(null);
			reply["game_settings"] = s;
			reply.Feature("registration_incentive", RegistrationIncentive(state, state.FindByUuid(uuid)));
			return reply;
		}

		/// <summary>
		/// F88RegistrationIncentiveData (in cents): what a guest and a Facebook registration give — a new player's
		/// credits (StartCredits) and facebook_reg_coins_amount (0) — and whether the device's player has received it already.
		/// </summary>
		private static JsonObject RegistrationIncentive(ServerState state, Player p)
		{
			JsonObject bonuses = new JsonObject();
			bonuses["facebook"] = 0;
			bonuses["guest"] = state.StartCredits;
			JsonObject o = new JsonObject();
			o["bonus_received"] = p != null ? 1 : 0;
			o["bonuses"] = bonuses;
			return o;
		}

		private static JsonObject RequestSetting(string type, int timeout, int retries)
		{
			JsonObject o = new JsonObject();
			o["type"] = type;
			o["timeout"] = timeout;
			o["retries"] = retries;
			return o;
		}

		private static JsonObject Login(ServerState state, Fields f)
		{
			string uuid = f["uuid"];
			if (string.IsNullOrEmpty(uuid))
			{
				return Reply.Error("missing_uuid");
			}
			// A Facebook login (F88FacebookLoginRequest) goes to the player that Facebook account is linked to, on
			// whichever device; a guest login (F88GuestLoginRequest) to the device's player.
			string facebook = f["access_token"];
			Player p = null;
			if (!string.IsNullOrEmpty(facebook))
			{
				foreach (Player other in state.Players)
				{
					if (other.FacebookToken == facebook)
					{
						p = other;
					}
				}
			}
			p = p ?? state.FindByUuid(uuid) ?? state.Create(uuid);
			if (!string.IsNullOrEmpty(facebook))
			{
				p.FacebookToken = facebook;
			}
			p.SessionToken = Guid.NewGuid().ToString();
			p.SessionId++;
			p.LifetimeSessions++;
			p.SessionSpins = 0;
			p.CountLoginDay();

			JsonObject reply = Reply.Ok(p);
			reply["config"] = Config(state, f);
			reply["main_lobby"] = MainLobby(state, p);
			JsonObject popups = new JsonObject();
			JsonArray popupList = new JsonArray();
			foreach (World.Popup pop in state.World.Popups)
			{
				popupList.Add(new JsonObject { ["popup_name"] = pop.Name, ["priority"] = pop.Priority, ["layer"] = pop.Layer, ["pooled"] = false });
			}
			popups["popups_config"] = popupList;
			popups["layers"] = 2;
			reply["popups_config"] = popups;
			JsonObject layout = new JsonObject();
			layout["left_bar"] = new JsonArray();
			layout["right_bar"] = new JsonArray();
			layout["bottom_bar"] = new JsonArray();
			layout["top_bar"] = new JsonArray();
			FeatureEndpoints.AddLayout(state, layout);
			reply["layout_config"] = layout;
			JsonObject connection = new JsonObject();
			connection["safe_mode"] = false;
			reply["connection_data"] = connection;
			AddBonusFeatures(reply, p);
			BonusEndpoints.AddOfferedLevelUpGifts(state, p, reply);
			GameEndpoints.AddLevelUpBoost(p, reply);
			AddXpBoost(state, p, reply);
			AddPromoSlot(state, p, reply);
			FeatureEndpoints.AddLogin(state, p, reply);
			SocialEndpoints.AddSocialZone(state, p, reply);
			PlayerEndpoints.AddOffers(state, p, reply, "gdpr_privacy_policy", "email_collection", "rate_us", "notifications_request");
			// The first login's answer says "new"; every later one does not.
			p.IsNew = false;
			return reply;
		}

		/// <summary>
		/// The switches of F88ConfigData: only the features this stand-in answers are on.
		/// </summary>
		private static JsonObject Config(ServerState state, Fields f)
		{
			JsonObject c = new JsonObject();
			c["can_cheat"] = state.CanCheat;
			c["poll_settings"] = new JsonObject { ["enabled"] = true, ["interval"] = ServerState.POLL_INTERVAL_SECONDS };
			c["daily_bonus"] = new JsonObject { ["enabled"] = true, ["play_with_friends"] = false };
			c["gdpr_privacy_policy"] = new JsonObject { ["enabled"] = true, ["version"] = 1 };
			c["zendesk"] = new JsonObject { ["enabled"] = true, ["support_url"] = f.BaseUrl + "/support" };
			c["relogin"] = new JsonObject { ["enabled"] = false, ["timeout"] = 0 };
			c["analytics"] = new JsonObject { ["redshift"] = new JsonObject { ["enabled"] = true }, ["upsight"] = new JsonObject { ["enabled"] = false } };
			c["adjust_tracking"] = new JsonObject { ["enabled"] = true };
			c["delete_asset_bundles"] = false;
			FeatureEndpoints.AddConfig(state, c);
			return c;
		}

		/// <summary>
		/// F88MainLobbyChaptersData: one chapter holding every lobby of the world.
		/// </summary>
		public static JsonObject MainLobby(ServerState state, Player p)
		{
			JsonArray list = new JsonArray();
			foreach (World.Lobby l in state.World.Lobbies)
			{
				list.Add(BaseLobby(l, p));
			}
			JsonObject chapter = new JsonObject();
			chapter["id"] = 1;
			chapter["name"] = "Chapter 1";
			chapter["lobby_list"] = list;
			return new JsonObject { ["chapter"] = chapter };
		}

		/// <summary>
		/// F88BaseLobbyData; state by the player's level (LobbyState names).
		/// </summary>
		public static JsonObject BaseLobby(World.Lobby l, Player p)
		{
			JsonObject o = new JsonObject();
			o["id"] = l.Id;
			o["name"] = l.Name;
			JsonArray ids = new JsonArray();
			foreach (World.Game g in l.Games)
			{
				ids.Add(g.Id);
			}
			o["game_ids"] = ids;
			o["state"] = p.Level >= l.Level ? "Open" : "Locked";
			o["collectibles_amount"] = 0;
			o["hidden_game_id"] = 0;
			return o;
		}

		/// <summary>
		/// Daily bonus (F88DailyBonusFeatureData: the level's part, the part for the days in a row, no friends' part)
		/// while the player has not collected today; hourly bonus
		/// (F88HourlyBonusFeatureData) always, with the seconds left until it can be collected.
		/// </summary>
		public static void AddBonusFeatures(JsonObject reply, Player p)
		{
			if (p.DailyBonusAvailable)
			{
				JsonArray returnTiers = new JsonArray();
				for (int day = 1; day <= ServerState.RETURN_BONUS_DAYS; day++)
				{
					returnTiers.Add(new JsonObject { ["threshold"] = day, ["bonus"] = ServerState.ReturnBonusAmount(day) });
				}
				JsonArray friendTiers = new JsonArray();
				for (int i = 0; i < ServerState.FRIENDS_BONUS.GetLength(0); i++)
				{
					friendTiers.Add(new JsonObject { ["threshold"] = ServerState.FRIENDS_BONUS[i, 0], ["bonus"] = ServerState.FRIENDS_BONUS[i, 1] });
				}
				JsonObject daily = new JsonObject();
				daily["total_amount"] = p.DailyBonusTotal;
				daily["level_bonus"] = new JsonObject { ["player_level"] = p.Level, ["amount"] = ServerState.DailyBonusAmount(p.Level) };
				daily["return_bonus"] = new JsonObject { ["bonuses"] = returnTiers, ["consecutive_days"] = p.ReturnBonusDay, ["amount"] = ServerState.ReturnBonusAmount(p.ReturnBonusDay) };
				// The stand-in knows no friends of the player: no friends' part.
				daily["friends_bonus"] = new JsonObject { ["bonuses"] = friendTiers, ["friends_amount"] = 0, ["amount"] = 0 };
				reply.Feature("daily_bonus", daily);
			}
			reply.Feature("hourly_bonus", HourlyFeature(p));
		}

		/// <summary>
		/// F88XpBoostFeatureData while the player's XP boost runs: its seconds left and each boosted game's multiplier.
		/// </summary>
		private static void AddXpBoost(ServerState state, Player p, JsonObject reply)
		{
			long secondsLeft = p.SecondsLeftFromStart(state.World.XpBoostSeconds);
			if (state.World.XpBoostGames.Count == 0 || secondsLeft == 0)
			{
				return;
			}
			JsonObject games = new JsonObject();
			foreach (System.Collections.Generic.KeyValuePair<int, float> g in state.World.XpBoostGames)
			{
				games[g.Key.ToString()] = new JsonObject { ["multiplier"] = g.Value };
			}
			JsonObject boost = new JsonObject { ["seconds_left"] = secondsLeft, ["games"] = games };
			reply.Feature("xp_boost", new JsonObject { ["boost"] = boost, ["tutorial"] = false });
		}

		/// <summary>
		/// F88SlotFeatureData's promo slot while it runs for the player: the game the lobby bar's promo button opens, its
		/// banner text and seconds left.
		/// </summary>
		private static void AddPromoSlot(ServerState state, Player p, JsonObject reply)
		{
			World.PromoSlot promo = state.World.Promo;
			long secondsLeft = promo != null ? p.SecondsLeftFromStart(promo.Seconds) : 0;
			if (secondsLeft == 0)
			{
				return;
			}
			JsonObject slot = new JsonObject { ["game_id"] = promo.GameId, ["text"] = promo.Text, ["seconds_left"] = secondsLeft, ["tutorial"] = false };
			reply.Feature("featured_slots", new JsonObject { ["promo_slot"] = slot });
		}

		/// <summary>
		/// F88HourlyBonusFeatureData: the seconds until the bonus can be collected, its amount and, while the hourly bonus
		/// boost runs, its multiplier and seconds left, with its tutorial until the player's first collect since it began
		/// (the tutorial collects the bonus).
		/// </summary>
		public static JsonObject HourlyFeature(Player p)
		{
			JsonObject hourly = new JsonObject();
			hourly["seconds_remaining"] = Math.Ceiling(p.HourlySecondsLeft);
			hourly["bonus_amount"] = ServerState.HourlyBonusAmount(p.Level);
			long boostSeconds;
			JsonObject boost = p.Boost(BonusEndpoints.HOURLY_BONUS_BOOST, out boostSeconds);
			if (boost != null)
			{
				hourly["boost"] = new JsonObject { ["multiplier"] = boost["multiplier"].DeepClone(), ["seconds_left"] = boostSeconds, ["tutorial"] = p.LastCollectHourly < p.Created };
			}
			return hourly;
		}

		private static JsonObject Poll(ServerState state, Fields f)
		{
			string reason;
			Player p = state.Authorize(f, "player_id", out reason);
			if (p == null)
			{
				return Reply.Error(reason);
			}
			JsonObject reply = Reply.Ok(p);
			reply["poll_settings"] = new JsonObject { ["interval"] = ServerState.POLL_INTERVAL_SECONDS };
			reply.Feature("hourly_bonus", HourlyFeature(p));
			FeatureEndpoints.AddTournament(state, p, reply);
			JackpotEndpoints.AddPoll(p, reply);
			return reply;
		}

		/// <summary>
		/// Links the Facebook access token to the player; a token another player holds already switches to
		/// that player's account (switch_account with its uuid).
		/// </summary>
		private static JsonObject ConnectFacebook(ServerState state, Fields f)
		{
			string reason;
			Player p = state.Authorize(f, "player_id", out reason);
			if (p == null)
			{
				return Reply.Error(reason);
			}
			string token = f["access_token"];
			if (string.IsNullOrEmpty(token))
			{
				return Reply.Error("missing_access_token");
			}
			Player owner = null;
			foreach (Player other in state.Players)
			{
				if (other != p && other.FacebookToken == token)
				{
					owner = other;
				}
			}
			JsonObject merge = new JsonObject();
			if (owner != null)
			{
				merge["is_switch"] = true;
				merge["new_uuid"] = owner.Uuid;
			}
			else
			{
				p.FacebookToken = token;
				merge["is_switch"] = false;
				// The client keeps the merged account's uuid as its device's.
				merge["new_uuid"] = p.Uuid;
			}
			JsonObject reply = Reply.Ok(p);
			reply["switch_account"] = merge;
			return reply;
		}
	}
}
