// Stand-in of the game's server: what the player tells the server — GDPR consent (F88GdprServerRequest), email
// collection (F88EmailCollectionShow/SubmitServerRequest), rate-us (F88RateUsClaimRequest), support tickets
// (F88ZendeskTicketRequest/F88ZendeskTicketResponse), notification consent (F88PromoNotificationsServerRequest),
// excluded friends (F88UpdateExcludedFriendsRequest), Adjust attribution (F88AdjustDataSubmitRequest) and share
// info (F88ShareDataRequest). Each is kept on the player.
using System.Collections.Generic;
using System.Text.Json.Nodes;
using Microsoft.AspNetCore.Builder;

namespace GameServer
{
	/// <summary>
	/// Each route authorizes the caller by its player_id path field and, on success, records the
	/// answer on that player (a flag, the email or the excluded friend ids) before replying with
	/// the player; the facebook_post routes answer with no player and keep nothing. AddOffers sends
	/// an offer's feature until Answered finds the record its route writes, and the first valid
	/// email or rating also pays that offer's reward while the server offers it.
	/// </summary>
	public static class PlayerEndpoints
	{
		private static readonly string[] ADJUST_FIELDS = { "adjust_campaign", "adjust_network", "adjust_platform" };

		public static void Map(WebApplication app, ServerState state)
		{
			app.Answer(state, "/gdpr_privacy_policy/accept/{player_id}", f => Flag(state, f, "gdpr_accepted", state.Now.ToString("o")));
			app.Answer(state, "/notifications_request/accepted/{player_id}", f => Flag(state, f, "notifications", "accepted"));
			app.Answer(state, "/email_collection/show_popup/{player_id}", f => Flag(state, f, "email_popup_shown", state.Now.ToString("o")));
			app.Answer(state, "/email_collection/submit/{player_id}", f => Email(state, f));
			app.Answer(state, "/rate_us/clicked/{UserInput}/{player_id}/{rating}", f => RateUs(state, f));
			app.Answer(state, "/zendesk/add_ticket/{player_id}", f => Ticket(state, f));
			app.Answer(state, "/friend/{request}/{player_id}", f => Friends(state, f));
			app.Answer(state, "/analytic/adjust/{player_id}", f => Adjust(state, f));
			app.Answer(state, "/facebook_post/info/{id}", f => Reply.Ok(null));
			app.Answer(state, "/facebook_post/info/{id}/{type}", f => Reply.Ok(null));
		}

		/// <summary>
		/// The features of world.json's offers named, each when the server offers it (ServerState.Offered) and the player
		/// has not answered it yet: GDPR consent accepted, an email given, a rating given, notifications accepted.
		/// </summary>
		public static void AddOffers(ServerState state, Player p, JsonObject reply, params string[] names)
		{
			foreach (string name in names)
			{
				JsonObject feature;
				if (state.Offered.Contains(name) && state.World.Offers.TryGetValue(name, out feature) && !Answered(p, name))
				{
					reply.Feature(name, feature.DeepClone());
				}
			}
		}

		private static bool Answered(Player p, string offer)
		{
			switch (offer)
			{
				case "gdpr_privacy_policy":
					return p.Flags.ContainsKey("gdpr_accepted");
				case "email_collection":
					return p.Email != null;
				case "rate_us":
					return p.Flags.ContainsKey("rating");
				case "notifications_request":
					return p.Flags.ContainsKey("notifications");
			}
			return false;
		}

		private static JsonObject Flag(ServerState state, Fields f, string flag, string value)
		{
			string reason;
			Player p = state.Authorize(f, "player_id", out reason);
			if (p == null)
			{
				return Reply.Error(reason);
			}
			p.Flags[flag] = value;
			return Reply.Ok(p);
		}

		private static JsonObject Email(ServerState state, Fields f)
		{
			string reason;
			Player p = state.Authorize(f, "player_id", out reason);
			if (p == null)
			{
				return Reply.Error(reason);
			}
			string email = f.BodyString("email");
			if (string.IsNullOrEmpty(email) || email.IndexOf('@') <= 0)
			{
				return Reply.Error("invalid_email");
			}
			// The first address given earns the reward the email_collection feature offered.
			JsonObject offer;
			if (p.Email == null && state.Offered.Contains("email_collection") && state.World.Offers.TryGetValue("email_collection", out offer))
			{
				p.Credits += (long)offer["reward"];
			}
			p.Email = email;
			return Reply.Ok(p);
		}

		private static JsonObject RateUs(ServerState state, Fields f)
		{
			string reason;
			Player p = state.Authorize(f, "player_id", out reason);
			if (p == null)
			{
				return Reply.Error(reason);
			}
			int rating = f.Int("rating");
			if (rating < 1 || rating > 5)
			{
				return Reply.Error("invalid_rating");
			}
			// The first rating earns what the rate_us feature offered: the rate reward from the rating screen (five stars),
			// the feedback reward from the feedback screen.
			JsonObject offer;
			if (!p.Flags.ContainsKey("rating") && state.Offered.Contains("rate_us") && state.World.Offers.TryGetValue("rate_us", out offer))
			{
				p.Credits += (long)offer[f["UserInput"] == "rate_us" ? "rate_us_reward_value" : "feedback_reward_value"];
			}
			p.Flags["rating"] = rating.ToString();
			p.Flags["rating_input"] = f["UserInput"];
			return Reply.Ok(p);
		}

		private static JsonObject Ticket(ServerState state, Fields f)
		{
			string reason;
			Player p = state.Authorize(f, "player_id", out reason);
			if (p == null)
			{
				return Reply.Error(reason);
			}
			if (string.IsNullOrEmpty(f.BodyString("subject")) && string.IsNullOrEmpty(f.BodyString("body")))
			{
				return Reply.Error("empty_ticket");
			}
			long id = state.NextTicketId();
			p.Flags["ticket_" + id] = f.BodyString("subject") + "\n" + f.BodyString("body");
			JsonObject reply = Reply.Ok(p);
			reply["zen_desk"] = new JsonObject { ["ticket_id"] = id };
			return reply;
		}

		private static JsonObject Friends(ServerState state, Fields f)
		{
			string reason;
			Player p = state.Authorize(f, "player_id", out reason);
			if (p == null)
			{
				return Reply.Error(reason);
			}
			HashSet<string> ids;
			if (!p.ExcludedFriends.TryGetValue(f["request"], out ids))
			{
				ids = new HashSet<string>();
				p.ExcludedFriends[f["request"]] = ids;
			}
			foreach (string id in (f["ids"] ?? string.Empty).Split(','))
			{
				if (id.Length > 0)
				{
					ids.Add(id);
				}
			}
			return Reply.Ok(p);
		}

		private static JsonObject Adjust(ServerState state, Fields f)
		{
			string reason;
			Player p = state.Authorize(f, "player_id", out reason);
			if (p == null)
			{
				return Reply.Error(reason);
			}
			foreach (string field in ADJUST_FIELDS)
			{
				string value = f.BodyString(field);
				if (value != null)
				{
					p.Flags[field] = value;
				}
			}
			return Reply.Ok(p);
		}
	}
}
