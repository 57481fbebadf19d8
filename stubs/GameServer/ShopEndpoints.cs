// Stand-in of the game's server: the store — product ids, the store's items, and purchase verification.
// Names follow ProductsListRequest/ProductsListResponse, F88StoreDataServerRequest/F88StoreDataServerResponse
// (F88StoreModel, F88StoreItemModel), F88PurchaseVerificationRequest (+ F88PurchaseVerificationReceipt as body).
// Billing: a purchase is unpaid — refused — unless a test has marked its receipt paid (ServerState.MarkPaid).
using System.Text.Json.Nodes;
using Microsoft.AspNetCore.Builder;

namespace GameServer
{
	public static class ShopEndpoints
	{
		/// <summary>The receipt fields of F88PurchaseVerificationReceipt that carry the store's proof of payment.</summary>
		private static readonly string[] RECEIPT_FIELDS = { "data", "purchase_token", "receipt" };

		public static void Map(WebApplication app, ServerState state)
		{
			app.Answer(state, "/shop/skus", f => Skus(state));
			app.Answer(state, "/shop/items/{player_id}", f => Items(state, f));
			app.Answer(state, "/shop/verify/mobile/{player_id}", f => Verify(state, f));
		}

		private static JsonObject Skus(ServerState state)
		{
			JsonArray ids = new JsonArray();
			foreach (World.Store s in state.World.Stores)
			{
				foreach (World.Item i in s.Items)
				{
					ids.Add(i.ProductId);
				}
			}
			JsonObject reply = Reply.Ok(null);
			reply["skus"] = new JsonObject { ["skus"] = ids };
			return reply;
		}

		private static JsonObject Items(ServerState state, Fields f)
		{
			string reason;
			Player p = state.Authorize(f, "player_id", out reason);
			if (p == null)
			{
				return Reply.Error(reason);
			}
			JsonObject reply = Reply.Ok(p);
			reply["shop"] = Stores(state, p);
			reply["previous_shop"] = Stores(state, p);
			return reply;
		}

		/// <summary>
		/// The stores offered to the player: a store that runs for some seconds from the first login (a special offer)
		/// comes with its timer while it runs, and no more once it is over.
		/// </summary>
		private static JsonArray Stores(ServerState state, Player p)
		{
			JsonArray stores = new JsonArray();
			foreach (World.Store s in state.World.Stores)
			{
				long secondsLeft = s.Seconds > 0 ? p.SecondsLeftFromStart(s.Seconds) : 0;
				if (s.Seconds > 0 && secondsLeft == 0)
				{
					continue;
				}
				JsonArray items = new JsonArray();
				foreach (World.Item i in s.Items)
				{
					JsonObject item = new JsonObject();
					item["id"] = i.Id;
					item["cost"] = i.Cost;
					item["type"] = 1;
					item["base_credits"] = i.Credits;
					item["credits"] = i.Credits;
					item["product_id"] = i.ProductId;
					item["token"] = i.Token;
					item["shop_key"] = s.ShopKey;
					items.Add(item);
				}
				JsonObject store = new JsonObject();
				store["id"] = s.Id;
				store["shop_key"] = s.ShopKey;
				store["theme_name"] = s.Theme;
				store["type"] = s.Type;
				store["multiplier"] = 1;
				store["is_sale"] = false;
				store["is_timer_on"] = s.Seconds > 0;
				store["seconds_left"] = secondsLeft;
				store["items"] = items;
				stores.Add(store);
			}
			return stores;
		}

		/// <summary>
		/// The request's key must be md5(purchase key + player id + token); the token names the item; the receipt
		/// must be one a test marked paid. Then the item's credits go to the player.
		/// </summary>
		private static JsonObject Verify(ServerState state, Fields f)
		{
			string reason;
			Player p = state.Authorize(f, "player_id", out reason);
			if (p == null)
			{
				return Reply.Error(reason);
			}
			string token = f["token"] ?? string.Empty;
			if (f["key"] != ServerState.Md5(state.PurchaseKey + f["player_id"] + token))
			{
				return Reply.Error("bad_key");
			}
			World.Item item = state.World.FindItemByToken(token);
			if (item == null)
			{
				return Reply.Error("unknown_item");
			}
			bool paid = false;
			foreach (string field in RECEIPT_FIELDS)
			{
				if (state.TakePaid(f.BodyString(field)))
				{
					paid = true;
					break;
				}
			}
			if (!paid)
			{
				return Reply.Error("unpaid");
			}
			p.Credits += item.Credits;
			p.TotalPurchaseCount++;
			return Reply.Ok(p);
		}
	}
}
