/*
 * Reports one spin result, including bet, win, line bet, collectibles and lifetime spin count,
 * plus a check key over most of them.
 */
using Newtonsoft.Json;


namespace RENNOTIA.Client.F88
{
    public class F88SpinRequest : F88ServerRequest<F88SpinResponse>
	{
		public const string END_POINT = "/spin/{player}/{game}";


        public F88SpinRequest(int playerId, int gameId, long creditsBet, long creditsWon, long lineBet, long lifetimeSpins, long CollectiblesWon)
        {
			EndPoint = END_POINT;
			Player = playerId;
            Game = gameId;
            CreditsBet = creditsBet;
            CreditsWon = creditsWon;
			LineBet = lineBet;
			LifetimeSpins = lifetimeSpins;
			// The parameter has the same name as the property, so this. is needed to assign the
			// property.
			this.CollectiblesWon = CollectiblesWon;
		}

		public F88SpinRequest()
		{
			EndPoint = END_POINT;
		}

		[JsonProperty("key", Order = 3)]
        protected string Key
		{
			get
			{
				// Game and LineBet are left out of the hash. Player 7 with a bet of 100, a win of
				// 250, no collectibles and 42 lifetime spins appends "7100250042" to the fixed
				// prefix.
				var s = "YOUR_REQUEST_KEY_SECRET" + Player.ToString() + CreditsBet.ToString() + CreditsWon.ToString() + CollectiblesWon.ToString() + LifetimeSpins;
				return s.Md5Sum();
			}
		}

		[JsonProperty("player")]
		public int Player { get; set; }

		[JsonProperty("game")]
		public int Game { get; set; }

		[JsonProperty("creditsBet", Order = 0)]
		public long CreditsBet { get; set; }

		[JsonProperty("creditsWon", Order = 1)]
		public long CreditsWon { get; set; }

		[JsonProperty("lineBet", Order = 2)]
		public long LineBet { get; set; }

		[JsonProperty("collectiblesWon", Order = 3)]
		public long CollectiblesWon { get; set; }

		[JsonProperty("life_time_spins", Order = 4)]
		public long LifetimeSpins { get; set; }
    }
}
