// Stand-in of the game's server: what it holds — the players (by id, uuid and session); the lobbies, games, popups
// and store catalogue it offers (www/world.json); the receipts a test has marked paid; and the rules by which
// credits, experience and levels move. Credits are kept in pennies (100 per coin), as the client reads them.
using System;
using System.Collections.Generic;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using System.Text.Json.Nodes;

namespace GameServer
{
	public sealed class ServerState
	{
		public const string DEFAULT_PURCHASE_KEY = "stand-in-purchase-key";
		/// <summary>The secret the client's spin, redeem and rate-us keys are made with (see F88SpinRequest.Key).</summary>
		public const string REQUEST_KEY_SECRET = "YOUR_REQUEST_KEY_SECRET";

		public const long START_CREDITS = 10000000;
		public const int HOURLY_BONUS_SECONDS = 3600;
		public const int POLL_INTERVAL_SECONDS = 60;
		public static readonly long[] BET_LADDER = { 10000, 20000, 50000, 100000, 200000, 500000, 1000000, 2000000, 5000000, 10000000 };

		private readonly Dictionary<int, Player> m_ById = new Dictionary<int, Player>();
		private readonly Dictionary<string, Player> m_ByUuid = new Dictionary<string, Player>();
		private readonly HashSet<string> m_PaidReceipts = new HashSet<string>();
		private int m_NextPlayerId = 1001;
		private long m_NextTicketId = 1;

		public ServerState(string purchaseKey, AssetStore assets)
		{
			PurchaseKey = purchaseKey;
			Assets = assets;
			World = World.Load(assets.Root);
		}

		public string PurchaseKey { get; private set; }

		/// <summary>
		/// The features of world.json's offers the server sends (its option --offer): each opens a popup in front of
		/// the player, so none is sent unless asked for.
		/// </summary>
		public HashSet<string> Offered { get; private set; } = new HashSet<string>();

		/// <summary>Where each request answered is logged (method, path, status), or null: the command line logs to the console.</summary>
		public Action<string> Log { get; set; }

		/// <summary>A new player's credits (START_CREDITS unless the server was started with another amount).</summary>
		public long StartCredits { get; set; } = START_CREDITS;

		/// <summary>Whether login grants the client's cheats (config.can_cheat); off unless the server was started with --can-cheat.</summary>
		public bool CanCheat { get; set; }

		public AssetStore Assets { get; private set; }

		/// <summary>The features of world.json that are off there ("on": false) and switched on for this server (--feature=NAME).</summary>
		public HashSet<string> FeaturesSwitchedOn { get; private set; } = new HashSet<string>();

		public World World { get; private set; }

		/// <summary>The jackpot set of world.json's feature "jackpots" as its pools stand now (JackpotEndpoints), made at first use.</summary>
		public JsonObject Jackpots { get; set; }

		public DateTime Now { get { return DateTime.UtcNow; } }

		public IEnumerable<Player> Players { get { return m_ById.Values; } }

		/// <summary>
		/// Billing: a store receipt (the purchase's data, token or receipt string) counts as paid only once a
		/// test's own call marks it so; verification answers unpaid otherwise.
		/// </summary>
		public void MarkPaid(string receipt)
		{
			lock (this)
			{
				m_PaidReceipts.Add(receipt);
			}
		}

		/// <summary>Takes a paid receipt (each pays once).</summary>
		public bool TakePaid(string receipt)
		{
			return receipt != null && m_PaidReceipts.Remove(receipt);
		}

		public long NextTicketId()
		{
			return m_NextTicketId++;
		}

		public Player FindByUuid(string uuid)
		{
			Player p;
			return uuid != null && m_ByUuid.TryGetValue(uuid, out p) ? p : null;
		}

		public Player FindById(int id)
		{
			Player p;
			return m_ById.TryGetValue(id, out p) ? p : null;
		}

		public Player Create(string uuid)
		{
			Player p = new Player(this, m_NextPlayerId++, uuid);
			m_ById.Add(p.Id, p);
			m_ByUuid.Add(uuid, p);
			return p;
		}

		/// <summary>
		/// The player a request is made for: the id in the given field, and the session token that login gave.
		/// </summary>
		public Player Authorize(Fields f, string idField, out string reason)
		{
			int id;
			if (!int.TryParse(f[idField], out id) || FindById(id) == null)
			{
				reason = "unknown_player";
				return null;
			}
			Player p = FindById(id);
			if (p.SessionToken == null || f["session_token"] != p.SessionToken)
			{
				reason = "invalid_session";
				return null;
			}
			reason = null;
			return p;
		}

		public static string Md5(string s)
		{
			return Md5Bytes(Encoding.UTF8.GetBytes(s ?? string.Empty));
		}

		public static string Md5Bytes(byte[] data)
		{
			return Convert.ToHexString(MD5.HashData(data)).ToLowerInvariant();
		}

		/// <summary>Experience needed to pass a level.</summary>
		public static long XpForLevel(int level)
		{
			return 1000L * level;
		}

		public static long[] BetAmountsForLevel(int level)
		{
			int count = Math.Min(BET_LADDER.Length, 3 + level / 2);
			long[] bets = new long[count];
			Array.Copy(BET_LADDER, bets, count);
			return bets;
		}

		public static long DailyBonusAmount(int level)
		{
			return 500000 + 50000L * level;
		}

		/// <summary>The return bonus for the n-th day in a row (1 to RETURN_BONUS_DAYS).</summary>
		public static int ReturnBonusAmount(int day)
		{
			return 100000 * day;
		}

		public const int RETURN_BONUS_DAYS = 7;
		/// <summary>Friends-bonus tiers: friends playing, bonus.</summary>
		public static readonly int[,] FRIENDS_BONUS = { { 1, 50000 }, { 5, 100000 }, { 10, 200000 }, { 20, 400000 }, { 50, 1000000 } };

		public static long HourlyBonusAmount(int level)
		{
			return 100000 + 10000L * level;
		}
	}

	public sealed class Player
	{
		private readonly ServerState m_State;

		public Player(ServerState state, int id, string uuid)
		{
			m_State = state;
			Id = id;
			Uuid = uuid;
			Credits = state.StartCredits;
			Level = 1;
			MaxLevel = 1;
			IsNew = true;
			StoreLevel = 1;
			// A new player starts in the world's first lobby (the client asks for its last lobby by id).
			LastLobbyId = state.World.Lobbies.Count > 0 ? state.World.Lobbies[0].Id : 0;
			Created = state.Now;
			// The hourly bonus is there at once for a new player.
			LastCollectHourly = state.Now.AddSeconds(-ServerState.HOURLY_BONUS_SECONDS);
			Flags = new Dictionary<string, string>();
			ExcludedFriends = new Dictionary<string, HashSet<string>>();
			ClaimedGifts = new HashSet<int>();
			SocialGifts = new List<SocialGift>();
			foreach (string friend in state.World.Social != null ? state.World.Social.Gifts : new List<string>())
			{
				SocialGifts.Add(new SocialGift { FriendId = friend });
			}
			GiftedFriends = new List<string>();
			InvitedFriends = new List<string>();
		}

		/// <summary>A gift a friend sent the player (the friend's Facebook id), and when the player collected it.</summary>
		public sealed class SocialGift
		{
			public string FriendId;
			public DateTime? CollectedAt;
		}

		/// <summary>The friends' gifts the player has received (www/world.json's social_zone gifts, from the start).</summary>
		public List<SocialGift> SocialGifts { get; private set; }
		/// <summary>The friends the player has sent a gift to, and those invited (Facebook ids).</summary>
		public List<string> GiftedFriends { get; private set; }
		public List<string> InvitedFriends { get; private set; }

		public int Id { get; private set; }
		public string Uuid { get; private set; }
		public string SessionToken { get; set; }
		public long SessionId { get; set; }
		public long Credits { get; set; }
		public int Level { get; set; }
		public int MaxLevel { get; set; }
		public long Xp { get; set; }
		public bool IsNew { get; set; }
		public int StoreLevel { get; set; }
		public long TotalLifetimeSpins { get; set; }
		public long SessionSpins { get; set; }
		public int LastGameId { get; set; }
		public int LastLobbyId { get; set; }
		public int LifetimeSessions { get; set; }
		public int TotalPurchaseCount { get; set; }
		public string Email { get; set; }
		public string FacebookToken { get; set; }
		public DateTime? LastCollectDaily { get; set; }
		public DateTime? LastLoginDay { get; set; }
		/// <summary>Days in a row the player logged in, today included.</summary>
		public int ConsecutiveDays { get; set; }
		public DateTime LastCollectHourly { get; set; }
		/// <summary>What the player told the server once: gdpr version, rating, notifications, adjust fields …</summary>
		public Dictionary<string, string> Flags { get; private set; }
		public Dictionary<string, HashSet<string>> ExcludedFriends { get; private set; }
		/// <summary>Until when the world's level-up gifts are offered to the player (from the first level gained); null: never.</summary>
		public DateTime? LevelUpGiftsUntil { get; set; }
		/// <summary>The level the player reached while the level-up gifts were offered: the gifts it opened.</summary>
		public int LevelUpGiftsLevel { get; set; }
		/// <summary>When the player was made (the first login): the world's XP boost and promo slot run from then.</summary>
		public DateTime Created { get; private set; }

		/// <summary>The seconds left of something that runs for the seconds given from the player's first login (0: over).</summary>
		public long SecondsLeftFromStart(int seconds)
		{
			return Math.Max(0, (long)Math.Ceiling((Created.AddSeconds(seconds) - m_State.Now).TotalSeconds));
		}

		/// <summary>The XP multiplier of a game while the player's XP boost runs; 1 otherwise.</summary>
		public float XpMultiplier(int gameId)
		{
			float multiplier;
			return SecondsLeftFromStart(m_State.World.XpBoostSeconds) > 0 && m_State.World.XpBoostGames.TryGetValue(gameId, out multiplier) ? multiplier : 1f;
		}

		/// <summary>
		/// A boost of www/world.json's features (hourly_bonus_boost, level_up_boost) while it runs for the player: switched
		/// on (--feature=NAME), for its "seconds" from the first login; null otherwise, or once it is over.
		/// </summary>
		public JsonObject Boost(string name, out long secondsLeft)
		{
			JsonObject boost = FeatureEndpoints.Feature(m_State, name);
			secondsLeft = boost != null ? SecondsLeftFromStart((int)boost["seconds"]) : 0;
			return secondsLeft > 0 ? boost : null;
		}

		/// <summary>The multiplier of a boost while it runs for the player (see Boost); 1 otherwise.</summary>
		public float BoostMultiplier(string name)
		{
			long secondsLeft;
			JsonObject boost = Boost(name, out secondsLeft);
			return boost != null ? (float)boost["multiplier"] : 1f;
		}

		/// <summary>The player's own copy of each feature of world.json's "features" (its progress and claims), by name (see FeatureEndpoints).</summary>
		public JsonObject Features { get; private set; } = new JsonObject();

		/// <summary>The jackpot events that wait for the player's next poll (JackpotEndpoints: another player's win).</summary>
		public List<JsonObject> JackpotEvents { get; private set; } = new List<JsonObject>();

		/// <summary>The ids of the level-up gifts the player has claimed.</summary>
		public HashSet<int> ClaimedGifts { get; private set; }

		public bool LevelUpGiftsOffered
		{
			get { return LevelUpGiftsUntil != null && LevelUpGiftsUntil.Value > m_State.Now; }
		}

		public long DefaultBet { get { return ServerState.BetAmountsForLevel(Level)[0]; } }

		/// <summary>
		/// A login on the day after the last one continues the run of days; a later one starts it again.
		/// </summary>
		public void CountLoginDay()
		{
			DateTime today = m_State.Now.Date;
			if (LastLoginDay == today)
			{
				return;
			}
			ConsecutiveDays = LastLoginDay == today.AddDays(-1) ? ConsecutiveDays + 1 : 1;
			LastLoginDay = today;
		}

		public int ReturnBonusDay { get { return Math.Max(1, Math.Min(ConsecutiveDays, ServerState.RETURN_BONUS_DAYS)); } }

		/// <summary>The daily bonus: the level's part and the part for the days in a row.</summary>
		public long DailyBonusTotal
		{
			get { return ServerState.DailyBonusAmount(Level) + ServerState.ReturnBonusAmount(ReturnBonusDay); }
		}

		public bool DailyBonusAvailable
		{
			get { return LastCollectDaily == null || LastCollectDaily.Value.Date < m_State.Now.Date; }
		}

		public double HourlySecondsLeft
		{
			get { return Math.Max(0, ServerState.HOURLY_BONUS_SECONDS - (m_State.Now - LastCollectHourly).TotalSeconds); }
		}

		/// <summary>
		/// Adds experience; returns the levels gained.
		/// </summary>
		public int AddXp(long xp)
		{
			int gained = 0;
			Xp += xp;
			while (Xp >= ServerState.XpForLevel(Level))
			{
				Xp -= ServerState.XpForLevel(Level);
				Level++;
				gained++;
			}
			MaxLevel = Math.Max(MaxLevel, Level);
			return gained;
		}

		public static JsonObject Bankroll(long credits)
		{
			JsonObject b = new JsonObject();
			b["tokens"] = credits / 100;
			b["pennies"] = credits % 100;
			b["token_decimal_shift"] = 2;
			return b;
		}

		/// <summary>The name other players see (first_name).</summary>
		public string FirstName => "Guest " + Id;

		/// <summary>
		/// The player as F88Player reads it ([JsonProperty] names of F88BasePlayer and F88Player).
		/// </summary>
		public JsonObject ToJson()
		{
			JsonObject o = new JsonObject();
			o["id"] = Id;
			o["uuid"] = Uuid;
			o["credits"] = Credits;
			o["bankroll"] = Bankroll(Credits);
			o["default_bet"] = DefaultBet;
			JsonArray bets = new JsonArray();
			foreach (long b in ServerState.BetAmountsForLevel(Level))
			{
				bets.Add(b);
			}
			o["bet_amounts"] = bets;
			o["first_name"] = FirstName;
			if (Email != null)
			{
				o["email"] = Email;
			}
			o["level"] = Level;
			o["max_level"] = MaxLevel;
			o["experience"] = Xp;
			o["next_level_xp"] = ServerState.XpForLevel(Level);
			o["is_new_player"] = IsNew;
			o["store_level"] = StoreLevel;
			o["session_token"] = SessionToken;
			o["session_id"] = SessionId;
			o["total_lifetime_spins"] = TotalLifetimeSpins;
			o["session_spins"] = SessionSpins;
			o["last_game_id"] = LastGameId;
			o["last_lobby_id"] = LastLobbyId;
			o["lifetime_sessions"] = LifetimeSessions;
			o["total_purchase_count"] = TotalPurchaseCount;
			o["lines"] = 1;
			JsonObject attributes = new JsonObject();
			attributes["player_id"] = Id;
			attributes["login_type"] = FacebookToken != null ? "facebook" : "guest";
			attributes["level"] = Level;
			attributes["is_spender"] = TotalPurchaseCount > 0;
			attributes["purchases"] = TotalPurchaseCount;
			attributes["store_level"] = StoreLevel;
			o["user_attributes"] = attributes;
			return o;
		}
	}

	/// <summary>
	/// The lobbies and games the stand-in offers, and its store catalogue: www/world.json.
	/// </summary>
	public sealed class World
	{
		public sealed class Game
		{
			public int Id;
			public string Name;
			public int MinRank;
			public int Lines;
		}

		public sealed class Lobby
		{
			public int Id;
			public string Name;
			public int Level;
			public List<Game> Games = new List<Game>();
			/// <summary>The lobby's hidden slot (F88HiddenSlotData): a game behind the lobby's hidden gate, or null.</summary>
			public Game HiddenSlot;
		}

		public sealed class Item
		{
			public int Id;
			public string ProductId;
			public string Token;
			public float Cost;
			public long Credits;
		}

		public sealed class Store
		{
			public int Id;
			public string Type;
			public string ShopKey;
			/// <summary>The store's look, "Structure_Skin" (F88StoreModel.Theme): the structure names its prefab.</summary>
			public string Theme;
			/// <summary>How long the store is offered from a player's first login (a special offer's timer); 0: always.</summary>
			public int Seconds;
			public List<Item> Items = new List<Item>();
		}

		/// <summary>
		/// The level-up gifts: offered for Seconds from a player's first level gained; a gift opens at its level and
		/// pays its coins (pennies) once claimed.
		/// </summary>
		public sealed class GiftSet
		{
			public int Id;
			public int Seconds;
			public List<Gift> Gifts = new List<Gift>();
		}

		public sealed class Gift
		{
			public int Id;
			public int UnlockLevel;
			public long Coins;
		}

		/// <summary>The game the lobby's promo button offers each player for Seconds from the first login.</summary>
		public sealed class PromoSlot
		{
			public int GameId;
			public string Text;
			public int Seconds;
		}

		public sealed class Popup
		{
			public string Name;
			public int Layer;
			public int Priority;
		}

		/// <summary>
		/// The social zone: the cards shown (card type, how many; -1 all), the gifts a new player has waiting (the
		/// senders' Facebook ids), each gift's coins, the gifts collectable a day and the bonus of an accepted invite.
		/// </summary>
		public sealed class SocialZone
		{
			public List<KeyValuePair<int, int>> Display = new List<KeyValuePair<int, int>>();
			public List<string> Gifts = new List<string>();
			public long GiftCoins;
			public int GiftCollectsADay;
			public long AcceptedInvitesBonus;
		}

		public List<Popup> Popups = new List<Popup>();
		public List<Lobby> Lobbies = new List<Lobby>();
		public List<Store> Stores = new List<Store>();
		/// <summary>The level-up gifts offered, or null.</summary>
		public GiftSet LevelUpGifts;
		/// <summary>The XP boost each player gets for XpBoostSeconds from the first login: game id, XP multiplier.</summary>
		public Dictionary<int, float> XpBoostGames = new Dictionary<int, float>();
		public int XpBoostSeconds;
		/// <summary>The promo slot offered, or null.</summary>
		public PromoSlot Promo;
		/// <summary>The features of world.json's "features" (challenges, tournaments …), as written there (see FeatureEndpoints).</summary>
		public JsonObject Features = new JsonObject();
		/// <summary>The social zone offered, or null.</summary>
		public SocialZone Social;
		/// <summary>The features the server sends when asked to (ServerState.Offered), by name: the feature as sent.</summary>
		public Dictionary<string, JsonObject> Offers = new Dictionary<string, JsonObject>();

		public Game FindGame(int id)
		{
			foreach (Lobby l in Lobbies)
			{
				foreach (Game g in l.Games)
				{
					if (g.Id == id)
					{
						return g;
					}
				}
			}
			return null;
		}

		public Item FindItemByToken(string token)
		{
			foreach (Store s in Stores)
			{
				foreach (Item i in s.Items)
				{
					if (i.Token == token)
					{
						return i;
					}
				}
			}
			return null;
		}

		public static World Load(string root)
		{
			World w = new World();
			string path = Path.Combine(root, "world.json");
			if (!File.Exists(path))
			{
				return w;
			}
			JsonNode doc = JsonNode.Parse(File.ReadAllText(path), null, new System.Text.Json.JsonDocumentOptions { CommentHandling = System.Text.Json.JsonCommentHandling.Skip, AllowTrailingCommas = true });
			foreach (JsonNode pop in (JsonArray)doc["popups"] ?? new JsonArray())
			{
				w.Popups.Add(new Popup { Name = (string)pop["name"], Layer = (int?)pop["layer"] ?? 0, Priority = (int?)pop["priority"] ?? 0 });
			}
			foreach (JsonNode l in (JsonArray)doc["lobbies"] ?? new JsonArray())
			{
				Lobby lobby = new Lobby { Id = (int)l["id"], Name = (string)l["name"], Level = (int?)l["level"] ?? 1 };
				foreach (JsonNode g in (JsonArray)l["games"] ?? new JsonArray())
				{
					lobby.Games.Add(new Game { Id = (int)g["id"], Name = (string)g["name"], MinRank = (int?)g["min_rank"] ?? 1, Lines = (int?)g["lines"] ?? 1 });
				}
				JsonNode h = l["hidden_slot"];
				if (h != null)
				{
					lobby.HiddenSlot = new Game { Id = (int)h["id"], Name = (string)h["name"], MinRank = (int?)h["min_rank"] ?? 1, Lines = (int?)h["lines"] ?? 1 };
				}
				w.Lobbies.Add(lobby);
			}
			foreach (JsonNode s in (JsonArray)doc["stores"] ?? new JsonArray())
			{
				Store store = new Store { Id = (int)s["id"], Type = (string)s["type"], ShopKey = (string)s["shop_key"], Theme = (string)s["theme_name"], Seconds = (int?)s["seconds"] ?? 0 };
				foreach (JsonNode i in (JsonArray)s["items"] ?? new JsonArray())
				{
					store.Items.Add(new Item { Id = (int)i["id"], ProductId = (string)i["product_id"], Token = (string)i["token"], Cost = (float)i["cost"], Credits = (long)i["credits"] });
				}
				w.Stores.Add(store);
			}
			JsonNode boost = doc["xp_boost"];
			if (boost != null)
			{
				w.XpBoostSeconds = (int)boost["seconds"];
				foreach (KeyValuePair<string, JsonNode> g in (JsonObject)boost["games"])
				{
					w.XpBoostGames[int.Parse(g.Key)] = (float)g.Value;
				}
			}
			JsonNode promo = doc["promo_slot"];
			if (promo != null)
			{
				w.Promo = new PromoSlot { GameId = (int)promo["game_id"], Text = (string)promo["text"], Seconds = (int)promo["seconds"] };
			}
			w.Features = doc["features"] as JsonObject ?? w.Features;
			JsonNode gifts = doc["level_up_gifts"];
			if (gifts != null)
			{
				w.LevelUpGifts = new GiftSet { Id = (int)gifts["id"], Seconds = (int)gifts["seconds"] };
				foreach (JsonNode g in (JsonArray)gifts["gifts"] ?? new JsonArray())
				{
					w.LevelUpGifts.Gifts.Add(new Gift { Id = (int)g["id"], UnlockLevel = (int)g["unlock_level"], Coins = (long)g["coins"] });
				}
			}
			foreach (KeyValuePair<string, JsonNode> offer in (JsonObject)doc["offers"] ?? new JsonObject())
			{
				w.Offers[offer.Key] = (JsonObject)offer.Value;
			}
			JsonNode social = doc["social_zone"];
			if (social != null)
			{
				w.Social = new SocialZone { GiftCoins = (long)social["gift_coins"], GiftCollectsADay = (int)social["gift_collects_a_day"], AcceptedInvitesBonus = (long?)social["accepted_invites_bonus"] ?? 0 };
				foreach (JsonNode card in (JsonArray)social["display_configuration"])
				{
					w.Social.Display.Add(new KeyValuePair<int, int>((int)card["type"], (int)card["amount"]));
				}
				foreach (JsonNode g in (JsonArray)social["gifts"] ?? new JsonArray())
				{
					w.Social.Gifts.Add((string)g["friend_id"]);
				}
			}
			return w;
		}
	}
}
