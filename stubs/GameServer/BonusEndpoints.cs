// Stand-in of the game's server: bonuses and claims — daily and hourly bonus (F88DailyCollectRequest/-Response,
// F88HourlyCollectRequest/-Response), level-up gifts (F88LevelupGiftModel, F88LevelupGiftsController: the
// level_up_gifts feature, F88LevelupGiftsFeatureData). A claim is answered from what the stand-in offered the player:
// the level-up gifts of www/world.json from the player's first level gained, while their time lasts; once it is over,
// the gifts left open and unclaimed are offered at login to be claimed all at once (claim). The claims of the
// features of world.json's "features" (challenges, milestones, previews, in-app messages) are FeatureEndpoints'; friends'
// gifts: SocialEndpoints.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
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

			app.Answer(state, "/level_up_gifts/claim/gift/{player_id}/{set_id}/{gift_id}", f => ClaimGift(state, f));
			app.Answer(state, "/level_up_gifts/claim/all_gifts/{player_id}", f => ClaimAllGifts(state, f));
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

		/// <summary>The hourly bonus boost of www/world.json's features (see Player.Boost).</summary>
		public const string HOURLY_BONUS_BOOST = "hourly_bonus_boost";

		/// <summary>
		/// Once the hour since the last collect has passed: the level's hourly bonus is added to the credits, times the
		/// hourly bonus boost's multiplier while it runs.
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
			p.Credits += (long)(ServerState.HourlyBonusAmount(p.Level) * p.BoostMultiplier(HOURLY_BONUS_BOOST));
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

		/// <summary>
		/// A level-up gift offered and open (the player's level has reached it): its coins are added to the credits and it
		/// is claimed; the reply's level_up_gifts progress gives the gifts' states.
		/// </summary>
		private static JsonObject ClaimGift(ServerState state, Fields f)
		{
			string reason;
			Player p = state.Authorize(f, "player_id", out reason);
			if (p == null)
			{
				return Reply.Error(reason);
			}
			World.GiftSet set = state.World.LevelUpGifts;
			World.Gift gift = set != null && p.LevelUpGiftsOffered && f.Int("set_id") == set.Id ? set.Gifts.Find(g => g.Id == f.Int("gift_id")) : null;
			if (gift == null)
			{
				return Reply.Error(NOT_OFFERED);
			}
			if (GiftState(p, gift) != GIFT_OPEN)
			{
				return Reply.Error("gift_" + GiftState(p, gift));
			}
			p.Credits += gift.Coins;
			p.ClaimedGifts.Add(gift.Id);
			JsonObject reply = Reply.Ok(p);
			reply.Feature("level_up_gifts", new JsonObject { ["progress"] = GiftSetJson(state, p) });
			return reply;
		}

		/// <summary>
		/// The gifts of a set that is over, left open and unclaimed (F88LevelupGiftsController's claim-all popup): their
		/// coins are added to the credits and they are claimed. The reply leaves the player out: the client adds the
		/// reward itself once it is answered (F88LevelupGiftsController.OnClaimAllResponse).
		/// </summary>
		private static JsonObject ClaimAllGifts(ServerState state, Fields f)
		{
			string reason;
			Player p = state.Authorize(f, "player_id", out reason);
			if (p == null)
			{
				return Reply.Error(reason);
			}
			List<World.Gift> unclaimed = UnclaimedGifts(state, p);
			if (unclaimed.Count == 0)
			{
				return Reply.Error(NOT_OFFERED);
			}
			foreach (World.Gift gift in unclaimed)
			{
				p.Credits += gift.Coins;
				p.ClaimedGifts.Add(gift.Id);
			}
			return Reply.Ok(null);
		}

		/// <summary>
		/// The gifts of the set offered to the player once its time is over, that were open then (the level the player
		/// reached while it was offered) and are not claimed.
		/// </summary>
		private static List<World.Gift> UnclaimedGifts(ServerState state, Player p)
		{
			World.GiftSet set = state.World.LevelUpGifts;
			if (set == null || p.LevelUpGiftsUntil == null || p.LevelUpGiftsOffered)
			{
				return new List<World.Gift>();
			}
			return set.Gifts.FindAll(g => !p.ClaimedGifts.Contains(g.Id) && p.LevelUpGiftsLevel >= g.UnlockLevel);
		}

		/// <summary>
		/// How long the level-up gifts are offered: the set's seconds, or those of www/world.json's feature
		/// level_up_gifts_claim while it is switched on (a set that ends within a run).
		/// </summary>
		private static int GiftSetSeconds(ServerState state)
		{
			JsonObject shortSet = FeatureEndpoints.Feature(state, "level_up_gifts_claim");
			return shortSet != null ? (int)shortSet["seconds"] : state.World.LevelUpGifts.Seconds;
		}

		public const string GIFT_CLOSED = "closed";
		public const string GIFT_OPEN = "open";
		public const string GIFT_CLAIMED = "claimed";

		private static string GiftState(Player p, World.Gift gift)
		{
			return p.ClaimedGifts.Contains(gift.Id) ? GIFT_CLAIMED : p.Level >= gift.UnlockLevel ? GIFT_OPEN : GIFT_CLOSED;
		}

		/// <summary>
		/// After levels gained: the first offers the world's level-up gifts (gift_set); later ones, while they are offered,
		/// send the gifts' states (progress).
		/// </summary>
		public static void AddLevelUpGifts(ServerState state, Player p, JsonObject reply)
		{
			if (state.World.LevelUpGifts == null)
			{
				return;
			}
			string section = "progress";
			if (p.LevelUpGiftsUntil == null)
			{
				p.LevelUpGiftsUntil = state.Now.AddSeconds(GiftSetSeconds(state));
				section = "gift_set";
			}
			if (p.LevelUpGiftsOffered)
			{
				p.LevelUpGiftsLevel = p.Level;
				reply.Feature("level_up_gifts", new JsonObject { [section] = GiftSetJson(state, p) });
			}
		}

		/// <summary>
		/// At login: the gifts still offered, while one is left to claim; once their time is over, those left open and
		/// unclaimed, to be claimed all at once (F88LevelupGiftsUnclaimedData).
		/// </summary>
		public static void AddOfferedLevelUpGifts(ServerState state, Player p, JsonObject reply)
		{
			World.GiftSet set = state.World.LevelUpGifts;
			if (set != null && p.LevelUpGiftsOffered && set.Gifts.Exists(g => !p.ClaimedGifts.Contains(g.Id)))
			{
				reply.Feature("level_up_gifts", new JsonObject { ["gift_set"] = GiftSetJson(state, p) });
			}
			List<World.Gift> unclaimed = UnclaimedGifts(state, p);
			if (unclaimed.Count > 0)
			{
				JsonObject claim = new JsonObject();
				claim["event_timestamp"] = EventTimestamp(state, p);
				claim["total_reward"] = unclaimed.Sum(g => g.Coins);
				claim["total_gifts"] = set.Gifts.Count;
				claim["total_unclaimed_gifts"] = unclaimed.Count;
				reply.Feature("level_up_gifts", new JsonObject { ["claim"] = claim });
			}
		}

		/// <summary>When the set was offered to the player (its first level gained).</summary>
		private static string EventTimestamp(ServerState state, Player p)
		{
			return p.LevelUpGiftsUntil.Value.AddSeconds(-GiftSetSeconds(state)).ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture);
		}

		/// <summary>
		/// F88LevelupGiftsSetData: the set, its seconds left and each gift with its state and coins (get_coins).
		/// </summary>
		private static JsonObject GiftSetJson(ServerState state, Player p)
		{
			World.GiftSet set = state.World.LevelUpGifts;
			JsonArray gifts = new JsonArray();
			foreach (World.Gift g in set.Gifts)
			{
				JsonArray rewards = new JsonArray();
				rewards.Add(new JsonObject { ["type"] = "get_coins", ["value"] = g.Coins });
				gifts.Add(new JsonObject { ["id"] = g.Id, ["unlock_level"] = g.UnlockLevel, ["state"] = GiftState(p, g), ["rewards"] = rewards });
			}
			JsonObject o = new JsonObject();
			o["id"] = set.Id;
			o["seconds_left"] = (long)Math.Ceiling((p.LevelUpGiftsUntil.Value - state.Now).TotalSeconds);
			o["event_timestamp"] = EventTimestamp(state, p);
			o["gifts"] = gifts;
			return o;
		}

		public static JsonObject NotOffered(ServerState state, Fields f, string idField)
		{
			string reason;
			Player p = state.Authorize(f, idField, out reason);
			return Reply.Error(p == null ? reason : NOT_OFFERED);
		}

		/// <summary>
		/// "Collect all" of something never offered: nothing to collect, nothing changes.
		/// </summary>
		public static JsonObject Nothing(ServerState state, Fields f, string idField)
		{
			string reason;
			Player p = state.Authorize(f, idField, out reason);
			return p == null ? Reply.Error(reason) : Reply.Ok(p);
		}
	}
}
