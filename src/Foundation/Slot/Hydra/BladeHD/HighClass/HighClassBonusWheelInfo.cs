/*
 * Describes the five bonus wheel strips, indexed 0 to 4 in the order mini, minor, major, grand,
 * mega: their tint colours, coin symbol ids, coordinate lookups and composition lookups. Each
 * stop's meaning comes from the math model's strip value. A value equal to the reel's jackpot
 * value means a jackpot, certain other values mean an upgrade to a higher jackpot, and anything
 * else pays a prize. The constructor turns this into a table of display text per reel and stop, so
 * the math model must be ready when this is built.
 */
namespace RENNOTIA.Foundation.Slot.Hydra.BladeHD.HighClass
{
	using Unity.IL2CPP.CompilerServices;

	[Il2CppSetOption( Option.NullChecks, false )]
	[Il2CppSetOption( Option.ArrayBoundsChecks, false )]
	[Il2CppSetOption( Option.DivideByZeroChecks, false )]
	public class HighClassBonusWheelInfo
	{
		private const int NUM_WEDGES = 42;

		private HighClassAssetMap pAssetMap;
		private HighClassMathModel pMathModel;

		private readonly PhantomColor[] pReelColors = { 
			new PhantomColor(0.0f, 1.0f, 0.0f, 1.0f), // Mini
			new PhantomColor(1.0f, 0.0f, 1.0f, 1.0f), // Minor
			new PhantomColor(0.0f, 1.0f, 1.0f, 1.0f), // Major
			new PhantomColor(1.0f, 1.0f, 0.0f, 1.0f), // Grand
			new PhantomColor(1.0f, 0.0f, 0.0f, 1.0f)  // Mega
		};

		private readonly int[] pCoinSymbolIds = {
			19,
			20,
			21,
			22,
			23
		};

		/// <summary>
		/// A stop is a jackpot when its strip value equals this entry for its reel; for example, on
		/// reel 2 a value of 18 is a jackpot.
		/// </summary>
		private readonly int[] pJackpotValueOnWheelStrips = {
			0,
			9,
			18,
			27,
			36
		};

		private string[][] pArray_BonusWheelTextStrips;

		public HighClassBonusWheelInfo( HighClassAssetMap assetMap, HighClassMathModel mathModel )
		{
			pAssetMap = assetMap;
			pMathModel = mathModel;

			InitializeWheelStripTextArray();
		}

		public PhantomColor GetColorForReel( int reelId )
		{
			// reelId indexes a five-entry table, so it must be 0 to 4.
			return pReelColors[reelId];
		}

		public int GetCoinSymbolIdForReel( int reelId )
		{
			return pCoinSymbolIds[reelId];
		}

		public PhantomPoint GetCoinTriggerMidPoint( int coin )
		{
			int[] coinTriggers = new int[] 
			{ 
				21, 22, 23, 24 
			};
			// coin is 1-based: coin 1 reads coordinate 21 and coin 4 reads 24.
			return pAssetMap.coordLoader.GetMidPoint( coinTriggers[coin - 1] );
		}

		public PhantomPoint GetCoinToFrameMidPoint( int total, int currentCount )
		{
			PhantomPoint point;

			int[] coinsToFrame1D = new int[] 
			{
				25
			};
			int[] coinsToFrame2D = new int[] 
			{
				26, 27
			};
			int[] coinsToFrame3D = new int[] 
			{
				28, 29, 30
			};
			int[] coinsToFrame4D = new int[] 
			{
				31, 32, 33, 34
			};

			// total picks the layout, and currentCount, which is 1-based, picks the slot in it.
			// For example, total 3 with count 2 reads coordinate 29. Totals outside 1 to 4 give a
			// default point.
			switch ( total )
			{
				case 1:
				{
					point = pAssetMap.coordLoader.GetMidPoint( coinsToFrame1D[currentCount - 1] );
				}
				break;
				case 2:
				{
					point = pAssetMap.coordLoader.GetMidPoint( coinsToFrame2D[currentCount - 1] );
				}
				break;
				case 3:
				{
					point = pAssetMap.coordLoader.GetMidPoint( coinsToFrame3D[currentCount - 1] );
				}
				break;
				case 4:
				{
					point = pAssetMap.coordLoader.GetMidPoint( coinsToFrame4D[currentCount - 1] );
				}
				break;
				default:
				{
					point = new PhantomPoint();
				}
				break;
			}

			return point;
		}

		public AnimatingAEComposition GetCoinBounceAEForReel( int reelId )
		{
			return pAssetMap.ae_Sym_CoinBounces[reelId];
		}

		public AnimatingAEComposition GetFrameAppearAEForCoins( int numCoins )
		{
			// numCoins is 1-based, so one coin reads element 0.
			return pAssetMap.ae_Wheel_Frame_Appears[numCoins - 1];
		}

		public AnimatingAEComposition GetFrameGlowAEForCoins( int numCoins )
		{
			return pAssetMap.ae_Wheel_Frame_Glows[numCoins - 1];
		}

		public bool IsWheelStopAJackpot( int reelId, int wheelStop )
		{
			int[] reelStrip = pMathModel.GetWheelStripArray( reelId );
			return ( reelStrip[wheelStop] == pJackpotValueOnWheelStrips[reelId] );
		}

		public int GetWheelStopUpgradeNextJackpot( int reelId, int wheelStop )
		{
			// Returns an index into the jackpot headers, or -1 when the stop is no upgrade. For
			// example, value 5 on reel 0 gives 2, which is shown as MAJOR UP. Reel 4 has no
			// upgrade values.
			int upgrade = -1;

			int[] reelStrip = pMathModel.GetWheelStripArray( reelId );
			int val = reelStrip[wheelStop];
			switch( reelId )
			{
				case 0: // Mini
				{
					if ( val == 4 ) { upgrade = 1; }
					else if ( val == 5 ) { upgrade = 2; }
					else if ( val == 6 ) { upgrade = 3; }
					else if ( val == 7 ) { upgrade = 4; }
				} break;
				case 1: // Minor
				{
					if ( val == 14 ) { upgrade = 2; }
					else if ( val == 15 ) { upgrade = 3; }
					else if ( val == 16 ) { upgrade = 4; }
				} break;
				case 2: // Major
				{
					if ( val == 24 ) { upgrade = 3; }
					else if ( val == 25 ) { upgrade = 4; }
				} break;
				case 3: // Grand
				{
					if ( val == 34 ) { upgrade = 4; }
				} break;
				default:
				{
				} break;
			}

			return upgrade;
		}

		public int GetNumberOfWedgesOnWheel()
		{
			return NUM_WEDGES;
		}

		public int GetNextWheelStop( int wheelStop )
		{
			int nextStop = wheelStop + 1;
			// Wraps around, so stop 41 is followed by stop 0.
			if ( nextStop >= NUM_WEDGES ) { nextStop = 0; }
			return nextStop;
		}

		public string[] GetBonusWheelTextStrip( int reelId )
		{
			return ( pArray_BonusWheelTextStrips[reelId] );
		}

		public string GetWheelStopPrizeText( int reelId, int wheelStop )
		{
			return ( pArray_BonusWheelTextStrips[reelId][wheelStop] );
		}

		private void InitializeWheelStripTextArray()
		{
			// Text for each stop is JACKPOT, a header plus UP, or CR with the prize, checked in
			// that order.
			string[] strJPHeaders = new string [5] { "MINI", "MINOR", "MAJOR", "GRAND", "MEGA" };
			pArray_BonusWheelTextStrips = new string[5][];
			
			for ( int reelId = 0; reelId < 5; ++reelId )
			{
				pArray_BonusWheelTextStrips[reelId] = new string[NUM_WEDGES];
				for ( int i = 0; i < NUM_WEDGES; ++i )
				{
					if ( IsWheelStopAJackpot( reelId, i ) ) 
					{
						pArray_BonusWheelTextStrips[reelId][i] = "JACKPOT";
					}
					else
					{
						int upgradeLevel = GetWheelStopUpgradeNextJackpot( reelId, i );
						if ( upgradeLevel != -1 )
						{
							pArray_BonusWheelTextStrips[reelId][i] = strJPHeaders[upgradeLevel] + " UP";
						}
						else
						{
							pArray_BonusWheelTextStrips[reelId][i] = "CR " + pMathModel.GetPrizeForWheelStop( reelId, i ).ToString();
						}
					}
				}
			}
		}
	}
}
