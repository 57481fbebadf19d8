// Stand-in of the game's server: the social zone — friends' gifts and invites (F88SocialZoneRequest, answered by the
// social_zone feature, F88SocialZoneFeatureData, whose request_type names the request answered: F88SocialRequestType).
// What it offers is www/world.json's social_zone: the cards' display configuration and the gifts a new player has
// waiting from friends (Facebook ids of the Facebook stand-in's friends), each worth gift_coins, up to
// gift_collects_a_day collected a day. Collecting a gift pays it; sending one to a friend (or collecting with a send)
// excludes that friend from gifts, an invite sent excludes the friend from invites. It offers no hermit or system gifts
// and no accepted invites: claiming one is refused ("not_offered") or collects nothing.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text.Json.Nodes;
using Microsoft.AspNetCore.Builder;

namespace GameServer
{
	public static class SocialEndpoints
	{
		// F88SocialRequestType
		public const int LOGIN = 1;
		public const int GIFTS_COLLECT = 2;
		public const int GIFTS_SEND = 3;
		public const int GIFTS_SEND_AND_COLLECT = 4;
		public const int SEND_AND_COLLECT_ALL = 5;
		public const int INVITES_SEND = 8;
		public const int COLLECT_TAB_SELECTED = 10;

		public static void Map(WebApplication app, ServerState state)
		{
			app.Answer(state, "/social/gift/collect/{player_id}/{gift_index}", f => Collect(state, f, GIFTS_COLLECT, false));
			app.Answer(state, "/social/gift/send_and_collect/{player_id}/{gift_index}/{gifted}", f => Collect(state, f, GIFTS_SEND_AND_COLLECT, true));
			app.Answer(state, "/social/gift/send/{player_id}", f => Send(state, f));
			app.Answer(state, "/social/send_and_collect_all/{player_id}", f => SendAndCollectAll(state, f));
			app.Answer(state, "/social/invite/send/{player_id}", f => Invite(state, f));
			app.Answer(state, "/social/tab/collect/{player_id}", f => Answer(state, f, COLLECT_TAB_SELECTED));
			app.Answer(state, "/social/hermit/collect/{player_id}/{gift_index}", f => BonusEndpoints.NotOffered(state, f, "player_id"));
			app.Answer(state, "/social/system/collect/{player_id}/{gift_index}", f => BonusEndpoints.NotOffered(state, f, "player_id"));
			app.Answer(state, "/social/invite/collect/{player_id}", f => BonusEndpoints.Nothing(state, f, "player_id"));
		}

		/// <summary>
		/// At login: the social zone's cards and the player's gifts (request_type LOGIN), when the world has a social zone.
		/// </summary>
		public static void AddSocialZone(ServerState state, Player p, JsonObject reply)
		{
			if (state.World.Social != null)
			{
				reply.Feature("social_zone", Feature(state, p, LOGIN, 0));
			}
		}

		/// <summary>
		/// A gift received and not collected, while the day's collects last: its coins are paid; with a send, the friend
		/// it goes back to is excluded from gifts.
		/// </summary>
		private static JsonObject Collect(ServerState state, Fields f, int requestType, bool send)
		{
			string reason;
			Player p = state.Authorize(f, "player_id", out reason);
			if (p == null)
			{
				return Reply.Error(reason);
			}
			int index = f.Int("gift_index", -1);
			if (state.World.Social == null || index < 0 || index >= p.SocialGifts.Count || p.SocialGifts[index].CollectedAt != null)
			{
				return Reply.Error(BonusEndpoints.NOT_OFFERED);
			}
			if (CollectsLeft(state, p) == 0)
			{
				return Reply.Error("no_gift_collects_left");
			}
			p.SocialGifts[index].CollectedAt = state.Now;
			p.Credits += state.World.Social.GiftCoins;
			if (send)
			{
				Exclude(p.GiftedFriends, f["gifted"]);
			}
			return Answer(state, p, requestType, state.World.Social.GiftCoins);
		}

		private static JsonObject Send(ServerState state, Fields f)
		{
			string reason;
			Player p = state.Authorize(f, "player_id", out reason);
			if (p == null)
			{
				return Reply.Error(reason);
			}
			if (string.IsNullOrEmpty(f["gifted"]))
			{
				return Reply.Error("missing_gifted");
			}
			Exclude(p.GiftedFriends, f["gifted"]);
			return Answer(state, p, GIFTS_SEND, 0);
		}

		/// <summary>
		/// Collect all: every gift not collected, while the day's collects last, and a gift sent to each friend given.
		/// </summary>
		private static JsonObject SendAndCollectAll(ServerState state, Fields f)
		{
			string reason;
			Player p = state.Authorize(f, "player_id", out reason);
			if (p == null)
			{
				return Reply.Error(reason);
			}
			long coins = 0;
			JsonArray collected = new JsonArray();
			for (int i = 0; i < p.SocialGifts.Count && state.World.Social != null && CollectsLeft(state, p) > 0; i++)
			{
				if (p.SocialGifts[i].CollectedAt == null)
				{
					p.SocialGifts[i].CollectedAt = state.Now;
					coins += state.World.Social.GiftCoins;
					collected.Add(i);
				}
			}
			p.Credits += coins;
			Exclude(p.GiftedFriends, f["gifted"]);
			JsonObject reply = Answer(state, p, SEND_AND_COLLECT_ALL, coins);
			reply["features"]["social_zone"]["collected_gifts"] = collected;
			return reply;
		}

		private static JsonObject Invite(ServerState state, Fields f)
		{
			string reason;
			Player p = state.Authorize(f, "player_id", out reason);
			if (p == null)
			{
				return Reply.Error(reason);
			}
			Exclude(p.InvitedFriends, f["invites"]);
			return Answer(state, p, INVITES_SEND, 0);
		}

		private static JsonObject Answer(ServerState state, Fields f, int requestType)
		{
			string reason;
			Player p = state.Authorize(f, "player_id", out reason);
			return p == null ? Reply.Error(reason) : Answer(state, p, requestType, 0);
		}

		private static JsonObject Answer(ServerState state, Player p, int requestType, long creditsCollected)
		{
			JsonObject reply = Reply.Ok(p);
			reply.Feature("social_zone", Feature(state, p, requestType, creditsCollected));
			return reply;
		}

		/// <summary>
		/// The friends' ids (comma-separated) added to the list, once each.
		/// </summary>
		private static void Exclude(List<string> list, string ids)
		{
			foreach (string id in (ids ?? string.Empty).Split(','))
			{
				if (id.Length > 0 && !list.Contains(id))
				{
					list.Add(id);
				}
			}
		}

		/// <summary>
		/// The gifts the player may still collect today.
		/// </summary>
		public static int CollectsLeft(ServerState state, Player p)
		{
			int today = p.SocialGifts.Count(g => g.CollectedAt != null && g.CollectedAt.Value.Date == state.Now.Date);
			return Math.Max(0, state.World.Social.GiftCollectsADay - today);
		}

		/// <summary>
		/// F88SocialZoneFeatureData: the request answered, the cards' configuration, the player's gifts (each with its
		/// sender and whether collected), what was collected now, and the friends excluded from gifts and invites.
		/// </summary>
		private static JsonObject Feature(ServerState state, Player p, int requestType, long creditsCollected)
		{
			World.SocialZone social = state.World.Social;
			JsonArray display = new JsonArray();
			foreach (KeyValuePair<int, int> card in social != null ? social.Display : new List<KeyValuePair<int, int>>())
			{
				display.Add(new JsonObject { ["type"] = card.Key, ["amount"] = card.Value });
			}
			JsonArray gifts = new JsonArray();
			foreach (Player.SocialGift g in p.SocialGifts)
			{
				gifts.Add(new JsonObject
				{
					["collected"] = g.CollectedAt != null,
					["friend_id"] = long.Parse(g.FriendId, CultureInfo.InvariantCulture),
					["created_at"] = p.Created.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture)
				});
			}
			JsonObject o = new JsonObject();
			o["request_type"] = requestType;
			o["display_configuration"] = display;
			o["accepted_invites_bonus"] = social != null ? social.AcceptedInvitesBonus : 0;
			o["remaining_gift_collects"] = social != null ? CollectsLeft(state, p) : 0;
			o["gifts"] = gifts;
			o["expired_gifts"] = new JsonArray();
			o["accepted_invitations"] = new JsonArray();
			o["hermit_gifts"] = new JsonArray();
			o["system_gifts"] = new JsonArray();
			o["excluded_gift_ids"] = new JsonArray(p.GiftedFriends.Select(id => (JsonNode)long.Parse(id, CultureInfo.InvariantCulture)).ToArray());
			o["excluded_invite_ids"] = new JsonArray(p.InvitedFriends.Select(id => (JsonNode)id).ToArray());
			o["credits_collected"] = creditsCollected;
			o["collected_gifts"] = new JsonArray();
			o["collected_accepted_invitations"] = new JsonArray();
			o["collected_hermit_gifts"] = new JsonArray();
			return o;
		}
	}
}
