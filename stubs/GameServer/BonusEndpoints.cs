// Stand-in of the game's server: bonuses and claims — daily and hourly bonus (F88DailyCollectRequest/-Response,
// F88HourlyCollectRequest/-Response), level-up gifts (F88LevelupGiftModel, F88LevelupGiftsController), challenges
// (F88ChallengesClaimRequest), milestones (F88MilestoneClaimRequest), featured-slot previews
// (F88ClaimPreviewPopupRequest), in-app message actions (IAMRequest/IAMResponse) and social gifts
// (F88SocialZoneRequest). A claim is answered from what the stand-in offered the player: it offers no level-up
// gifts, challenges, milestones, previews, messages or friends' gifts, so claiming one is refused ("not_offered").
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text.Json.Nodes;
using Microsoft.AspNetCore.Builder;

namespace GameServer
{
	public static class BonusEndpoints
	{
		public const string NOT_OFFERED = "not_offered";

		public static void Map(WebApplication app, ServerState state)
		{
			app.Answer(state, "/daily_bonus/collect/{player_id}", f => Daily(state, f));
			app.Answer(state, "/hourly_bonus/collect/{player_id}", f => Hourly(state, f));

			app.Answer(state, "/level_up_gifts/claim/gift/{player_id}/{set_id}/{gift_id}", f => NotOffered(state, f, "player_id"));
			app.Answer(state, "/level_up_gifts/claim/all_gifts/{player_id}", f => Nothing(state, f, "player_id"));
			app.Answer(state, "/challenges/claim/challenge/{player_id}/{challenge_set_id}/{challenge_id}", f => NotOffered(state, f, "player_id"));
			app.Answer(state, "/challenges/claim/challenge_set/{player_id}/{challenge_set_id}", f => NotOffered(state, f, "player_id"));
			app.Answer(state, "/milestone/claim/{player_id}/{milestone_id}", f => NotOffered(state, f, "player_id"));
			app.Answer(state, "/featured_slots/preview/claim/{game_id}/{phase}/{player_id}", f => NotOffered(state, f, "player_id"));
			app.Answer(state, "/message/action/{player_id}/{message_id}/{button_id}", f => NotOffered(state, f, "player_id"));

			app.Answer(state, "/social/gift/collect/{player_id}/{gift_index}", f => NotOffered(state, f, "player_id"));
			app.Answer(state, "/social/gift/send_and_collect/{player_id}/{gift_index}/{gifted}", f => NotOffered(state, f, "player_id"));
			app.Answer(state, "/social/hermit/collect/{player_id}/{gift_index}", f => NotOffered(state, f, "player_id"));
			app.Answer(state, "/social/system/collect/{player_id}/{gift_index}", f => NotOffered(state, f, "player_id"));
			app.Answer(state, "/social/gift/send/{player_id}", f => Remember(state, f, "gifts_sent", "gifted"));
			app.Answer(state, "/social/invite/send/{player_id}", f => Remember(state, f, "invites_sent", "invites"));
			app.Answer(state, "/social/send_and_collect_all/{player_id}", f => Remember(state, f, "gifts_sent", "gifted"));
			app.Answer(state, "/social/invite/collect/{player_id}", f => Nothing(state, f, "player_id"));
			app.Answer(state, "/social/tab/collect/{player_id}", f => Nothing(state, f, "player_id"));
		}

		/// <summary>
		/// Once a day (UTC): the daily bonus the login offered is added to the credits.
		/// </summary>
		private static JsonObject Daily(ServerState state, Fields f)
		{
			string reason;
			Player p = state.Authorize(f, "player_id", out reason);
			if (p == null)
			{
				return Reply.Error(reason);
			}
			if (!p.DailyBonusAvailable)
			{
				return Reply.Error("daily_bonus_collected");
			}
			p.Credits += p.DailyBonusTotal;
			p.LastCollectDaily = state.Now;
			JsonObject reply = Reply.Ok(p);
			reply["daily_bonus"] = new JsonObject { ["bankroll"] = Player.Bankroll(p.Credits), ["credits"] = p.Credits };
			return reply;
		}

		/// <summary>
		/// Once the hour since the last collect has passed: the level's hourly bonus is added to the credits.
		/// </summary>
		private static JsonObject Hourly(ServerState state, Fields f)
		{
			string reason;
			Player p = state.Authorize(f, "player_id", out reason);
			if (p == null)
			{
				return Reply.Error(reason);
			}
			if (p.HourlySecondsLeft > 0)
			{
				return Reply.Error("hourly_bonus_not_ready");
			}
			p.Credits += ServerState.HourlyBonusAmount(p.Level);
			p.LastCollectHourly = state.Now;
			JsonObject reply = Reply.Ok(p);
			reply["hourly_bonus"] = new JsonObject
			{
				["last_collect_time"] = p.LastCollectHourly.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture),
				["bankroll"] = Player.Bankroll(p.Credits),
				["credits"] = p.Credits
			};
			reply.Feature("hourly_bonus", SessionEndpoints.HourlyFeature(p));
			return reply;
		}

		private static JsonObject NotOffered(ServerState state, Fields f, string idField)
		{
			string reason;
			Player p = state.Authorize(f, idField, out reason);
			return Reply.Error(p == null ? reason : NOT_OFFERED);
		}

		/// <summary>
		/// "Collect all" of something never offered: nothing to collect, nothing changes.
		/// </summary>
		private static JsonObject Nothing(ServerState state, Fields f, string idField)
		{
			string reason;
			Player p = state.Authorize(f, idField, out reason);
			return p == null ? Reply.Error(reason) : Reply.Ok(p);
		}

		/// <summary>
		/// Keeps the comma-separated ids the player sent something to.
		/// </summary>
		private static JsonObject Remember(ServerState state, Fields f, string flag, string field)
		{
			string reason;
			Player p = state.Authorize(f, "player_id", out reason);
			if (p == null)
			{
				return Reply.Error(reason);
			}
			if (string.IsNullOrEmpty(f[field]))
			{
				return Reply.Error("missing_" + field);
			}
			string before;
			p.Flags.TryGetValue(flag, out before);
			p.Flags[flag] = string.IsNullOrEmpty(before) ? f[field] : before + "," + f[field];
			return Reply.Ok(p);
		}
	}
}
