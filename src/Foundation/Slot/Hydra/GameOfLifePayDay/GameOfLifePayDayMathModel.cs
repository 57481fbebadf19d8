/*
 * Supplies this game's math. The constructor registers the XML keys under which the base model
 * reads reel strips, weight tables and integer values, and the feature methods draw prizes from
 * those tables. Each spin, SetWheelOutcomeInMathModel stores a wheel outcome from 0 to 4, plus an
 * upgrade rank for outcome 1 or a wild-reel pattern for outcome 2. The frame generator then calls
 * HasWheelTriggered and ChangeReelsForOnReelFeatures, which edit the main frame's window using
 * that stored outcome. Cheat values set through the properties replace random draws; the upgrade
 * and wild-reel cheats apply only while IsCheatingEnabled.
 */
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.Xml.Serialization;
using NorbeLia.Janus;

namespace RENNOTIA.Foundation.Slot.Hydra.GameOfLifePayDay
{
	public partial class GameOfLifePayDayMathModel : HydraPhantomMathModel 
	{
		#region key definitions we use to read the reel probabilities from the XML
		/// <summary>
		/// Keys under which the base model reads reel strips; the constructor registers them in
		/// this order.
		/// </summary>
		private const string    STR_MAIN = "Main";
		private const string    STR_FREE = "Free";
		private const string    STR_WATERMARK_MAIN = "MainWatermark";
		private const string    STR_WATERMARK_FREE = "FreeWatermark";
		#endregion
		
		#region key definitions we use to read the constants from the XML
		private const string    STR_CONST_CREDIT_PRIZE					= "CreditPrize";
		private const string    STR_CONST_CAREER_MATCH_PRIZE			= "MatchBoardSquarePrize";
		private const string    STR_CONST_SPIN_MULTIPLIER				= "SpinMultiplier";
		private const string    STR_CONST_WILD_REEL_STATE				= "WildReelState";
		private const string    STR_CONST_CAREER_DAY_COMP_CREDITS		= "CareerDayCompletionCredits"; 
		private const string    STR_CONST_CAREER_DAY_COMP_MULT			= "CareerDayCompletionMultipliers"; 
		private const string    STR_CONST_CAREER_DAY_CARD_WEIGHTS		= "CareerDayCardWeights";
		private const string    STR_CONST_SYMBOL_UPGRADE				= "SymbolUpgrade";
		private const string    STR_CONST_WHICH_CAREER_CARD_WEIGHTS		= "WhichCardWeights";

		private const string    STR_CONST_NUM_FS						= "Free_Spins_Award"; 
		private const string    STR_CONST_NUM_RETRIG_FS					= "Free_Spin_Retriggers_For_Bonus_Code_1";

		private const string    STR_CONST_OPP_BONUS_CODES				= "OpportunityBonusCodes";
		private const string    STR_CONST_OPP_RESET_VALS				= "OpportunityResetValue";

		/// <summary>
		/// These four arrays line up by index. Career Day pairs strCareerCardWeights[i] with
		/// strCareerCardValues[i] for cards 0 to 3. The payday methods take reel ids 1 to 4 and
		/// read strOpportunityBaseCredits and strCashOutWeights at reel id minus one.
		/// </summary>
		private string[]		 strCashOutWeights						= { "Opportunity_11_Cashout", "Opportunity_12_Cashout", "Opportunity_13_Cashout", "Opportunity_14_Cashout" };
		private string[]		 strCareerCardWeights					= { "Low_CardValueWeights", "Medium1_CardValueWeights", "Medium2_CardValueWeights", "High_CardValueWeights" };
		private string[]		 strOpportunityBaseCredits				= { "Opportunity_11_BaseCredits", "Opportunity_12_BaseCredits", "Opportunity_13_BaseCredits", "Opportunity_14_BaseCredits" };
		private string[]		 strCareerCardValues					= { "Low_CardCreditValues", "Medium1_CardCreditValues", "Medium2_CardCreditValues", "High_CardCreditValues" };

		private const string    STR_CONST_CAREER_DAY_PAY				= "CareerDay_Pay";
		private const string    STR_CONST_CAREER_DAY_FINAL_PRIZES		= "CareerDay_FinalPrizes";

		#endregion

		/// <summary>
		/// Cards in the Career Day pick: one carries the winning value and each of the other three
		/// gets its own random value.
		/// </summary>
		private const int		NUM_CAEERDAY_CARDS						= 4;

		/// <summary>
		/// Per-spin state written by SetWheelOutcome, -1 until first set. The upgrade rank and wild
		/// pattern are redrawn only on outcomes 1 and 2 respectively, so on other spins they keep
		/// their last values.
		/// </summary>
		private int				iFirstClassUpgradeRank = -1;
		private int				iWildReelConfig = -1;
		private int				iRandomWheelOutcome = -1;

		public bool				IsCheatingEnabled { get; set; }

		/// <summary>
		/// Fixed tables exposed through the iCheat properties. This class itself reads only
		/// iCheatCashoutThresholds, as the per-reel-id upper bound on a cheat cashout multiple.
		/// </summary>
		private int[]			iCheatPegginiPrizes =			{ 100, 200, 300, 400, 1000 };
		private int[]			iCheatCareerMatchPrizes =		{ 50, 100, 200, 400, 500 };
		private int[]			iCheatMultipliers =				{ 3, 5, 7, 10};
		private int[]			iCheatCashoutThresholds = 		{ -1, 20, 5, 2, 1 };
		
		/// <summary>
		/// -1 means no cheat is requested; each is set through its matching property.
		/// </summary>
		private int				iCheatDesiredWheelOutcome = -1;
		private int				iCheatDesiredSymbolUpgrade = -1;
		private int				iCheatDesiredWildReelConfig = -1;

		/// <summary>
		/// The base model looks up entries by these keys, so each name array is registered in full
		/// and the four-entry arrays add four keys each.
		/// </summary>
		public GameOfLifePayDayMathModel()
		{
			// add keys for reel probabilities
			ReelProbKeys.Add( STR_MAIN );
			ReelProbKeys.Add( STR_FREE );
			ReelProbKeys.Add( STR_WATERMARK_MAIN );
			ReelProbKeys.Add( STR_WATERMARK_FREE );
			// add keys for weighted sets
			WeightKeys.Add( STR_CONST_CREDIT_PRIZE );
			WeightKeys.Add( STR_CONST_CAREER_MATCH_PRIZE );
			WeightKeys.Add( STR_CONST_SPIN_MULTIPLIER );
			WeightKeys.Add( STR_CONST_WILD_REEL_STATE );
			WeightKeys.Add( STR_CONST_CAREER_DAY_COMP_CREDITS );
			WeightKeys.Add( STR_CONST_CAREER_DAY_COMP_MULT );
			WeightKeys.Add( STR_CONST_CAREER_DAY_CARD_WEIGHTS );
			WeightKeys.Add( STR_CONST_SYMBOL_UPGRADE );
			WeightKeys.Add( STR_CONST_WHICH_CAREER_CARD_WEIGHTS );

			foreach ( string weight in strCashOutWeights )
			{
				WeightKeys.Add( weight );
			}
			foreach ( string weight in strCareerCardWeights )
			{
				WeightKeys.Add( weight );
			}
			// add keys for integer values
			ValueKeys.Add( STR_CONST_NUM_FS );
			ValueKeys.Add( STR_CONST_NUM_RETRIG_FS );
			ValueKeys.Add( STR_CONST_OPP_BONUS_CODES );
			ValueKeys.Add( STR_CONST_OPP_RESET_VALS );
			ValueKeys.Add( STR_CONST_CAREER_DAY_PAY );
			ValueKeys.Add( STR_CONST_CAREER_DAY_FINAL_PRIZES );
			foreach ( string val in strOpportunityBaseCredits )
			{
				ValueKeys.Add( val );
			}
			foreach ( string val in strCareerCardValues )
			{
				ValueKeys.Add( val );
			}
		}

		/// <summary>
		/// After base initialisation, selects set 0 as the main reels and set 2 as the free reels.
		/// </summary>
		public override void InitMathVars()
		{
			base.InitMathVars();
			ChangeActiveReelSets( 0 );
		}

		public int iWheelOutcome
		{
			// Outcome from the latest SetWheelOutcome call; the setter ignores its value.
			get { return iRandomWheelOutcome; }
			set { }
		}
		public int iCheatWheelOutcome
		{
			// Any negative stored value reads back as -1. Unlike the upgrade and wild-reel cheats,
			// this getter does not check IsCheatingEnabled.
			get { return iCheatDesiredWheelOutcome > -1 ? iCheatDesiredWheelOutcome : -1; }
			set { iCheatDesiredWheelOutcome = value; }
		}
		public int[] iCheatPegginiCreditPrizes
		{
			get { return iCheatPegginiPrizes; }
			set { }
		}
		public int[] iCheatCareerMatchBoardSquarePrize
		{
			get { return iCheatCareerMatchPrizes; }
			set { }
		}
        public int[] iCashoutThresholds
        {
            get { return iCheatCashoutThresholds; }
            set { }
        }
		public int[] iCheatAllBunniesMultipliers
		{
			get { return iCheatMultipliers; }
			set { }
		}
		public int iCheatFirstClassSymbolUpgrade
		{
			// Returns -1 when cheating is off. SetWheelOutcome uses a cheat rank only if it is
			// above 0, so both 0 and -1 fall back to the weight table.
			get { return IsCheatingEnabled ? iCheatDesiredSymbolUpgrade : -1; }
			set { iCheatDesiredSymbolUpgrade = value; }
		}
		public int iCheatWildReelConfig
		{
			get { return IsCheatingEnabled ? iCheatDesiredWildReelConfig : -1; }
			set { iCheatDesiredWildReelConfig = value; }
		}

		/// <summary>
		/// Both counts ignore nBonusSymbols and return the first integer stored under their key.
		/// </summary>
		public override int GetNumberOfInitialFreeSpins( int nBonusSymbols )
		{
			return GetArrayListValueAt( STR_CONST_NUM_FS, 0 );
		}
		public override int GetNumberOfRetriggerFreeSpins( int nBonusSymbols )
		{
			return GetArrayListValueAt( STR_CONST_NUM_RETRIG_FS, 0 );
		}

		//
		// ON-REEL FEATURES - Wheel (A.K.A. Opportunity) Symbol Features
		//
		public bool HasWheelTriggered( List<Frame> framesIn )
		{
			// Looks only at spin frames on the active main set, ActiveSets[0], and sets the result
			// when any line pay lists symbol 12 among its pay positions. The break leaves only
			// that frame's line loop; later frames are still checked but cannot reset the flag to
			// false.
			int reelID = 0;
			bool bWheelTriggered = false;
			foreach ( Frame frame in framesIn )
			{
				if ( frame is SpinFrame )
				{
					SpinFrame spinFrame = frame as SpinFrame;
					// Only interested in main game frame here
					if ( spinFrame.ReelSetId == ActiveSets[0] )
					{
						reelID = 0;
						for ( ; reelID < spinFrame.GetLinePay().Count; reelID++ )
						{
							if ( spinFrame.GetLinePay()[reelID].lsppPayPositions.Exists( x => x.iSymbol == 12 ) )
							{
								bWheelTriggered = true;
								break;
							}
						}
					}
				}
			}
			return bWheelTriggered;
		}

		/// <summary>
		/// Relies on SetWheelOutcome having run this spin. Outcome 1 upgrades symbols and outcome 2
		/// writes wild reels; any other outcome returns the frame untouched.
		/// </summary>
		public Frame ChangeReelsForOnReelFeatures( Frame lFrameIn )
		{
			Frame lFrameOut = lFrameIn;
			switch ( iRandomWheelOutcome )
			{
				case 1:
				lFrameOut = UpgradeSymbols( lFrameIn );
				break;
				case 2:
				lFrameOut = ChangeWildReels( lFrameIn );
				break;
				default:
				break;
			}
			return lFrameOut;
		}

		/// <summary>
		/// For every reel whose flag is true in the five-entry vector decoded from iWildReelConfig,
		/// all rows are set to symbol 0. The frame's own pay window is edited; no copy is made.
		/// </summary>
		private Frame ChangeWildReels( Frame lFrameIn )
		{
			Frame newSpinFrame = lFrameIn;
			// Change wild reels to blank
			PayWindow newPW = (lFrameIn as SpinFrame).FramePayWindow;
			List<bool> bVec = GetFreeThrowContestWildReels();
			for ( int i = 0; i < newPW.Window.Length; i++ )
			{
				if ( bVec[i] == true )
				{
					for ( int j = 0; j < newPW.Window[i].Length; j++ )
					{
						newPW.Window[i][j] = 0;
					}
				}
			}
			(newSpinFrame as SpinFrame).FramePayWindow = newPW;
			return newSpinFrame;
		}

		/// <summary>
		/// Every symbol id strictly between the upgrade rank and 10 becomes the rank, while ids at
		/// or below the rank and ids of 10 or more stay. For example, with rank 3, symbols 5 and 9
		/// become 3, and 2, 3 and 10 are unchanged.
		/// </summary>
		private Frame UpgradeSymbols( Frame lFrameIn )
		{
			Frame newSpinFrame = lFrameIn;
			PayWindow newPW = (lFrameIn as SpinFrame).FramePayWindow;
			int upgradeRank = iFirstClassUpgradeRank;
			for ( int i = 0; i < newPW.Window.Length; i++ )
			{
				for ( int j = 0; j < newPW.Window[i].Length; j++ )
				{
					// Upgrade symbol, excepting if they are already a First Class or higher-ranked symbol
					if ( newPW.Window[i][j] > upgradeRank && newPW.Window[i][j] < 10 )
					{
						newPW.Window[i][j] = upgradeRank;
					}
				}
			}
			(newSpinFrame as SpinFrame).FramePayWindow = newPW;
			return newSpinFrame;
		}
		

		//
		// ON-REEL FEATURE INITIALIZATIONS (Called at start of game spin before reel frames are generated)
		//
		public void SetWheelOutcomeInMathModel()
		{
			SetWheelOutcome( iCheatWheelOutcome, iCheatFirstClassSymbolUpgrade, iCheatWildReelConfig );
		}

		private void SetWheelOutcome( int iDesiredCheatOutcome = -1, 
										int iCheatSymbolUpgradeID = -1,
										int iCheatWildReelConfig = -1 )
		{
			// A cheat outcome from 0 to 4 is used as given; anything else falls back to
			// SDRandomSingleton's IntRange(0, 5).
			iRandomWheelOutcome = iDesiredCheatOutcome >= 0 && iDesiredCheatOutcome < 5 ? iDesiredCheatOutcome : SDRandomSingleton.Instance.IntRange( 0, 5 );
			switch ( iRandomWheelOutcome )
			{
				case 1:		// Upgrade symbols
				iFirstClassUpgradeRank = iCheatSymbolUpgradeID > 0 ? iCheatSymbolUpgradeID : GetWeightTable( STR_CONST_SYMBOL_UPGRADE ).GetWeightedRandomID();
				break;
				case 2:		// A wild reel pattern
				iWildReelConfig = iCheatWildReelConfig > 0 ? iCheatWildReelConfig : GetWeightTable( STR_CONST_WILD_REEL_STATE ).GetWeightedRandomID();
				break;
				default:
				break;
			}
		}

		//
		// CALLED AT BASE GAME START to tell the math model which reel to refer to...
		//

		public void ChangeActiveReelSets( int iSetID )
		{
			// Ids outside 0 to 3 are ignored, so the previous pair of sets stays active.
			if ( iSetID < 0 || iSetID > 3 ) return;
			ActiveSets.Clear();
			ActiveSets.Add( iSetID );		// Main game reels
			ActiveSets.Add( iSetID + 2 );	// Free game reels
		}

		/// Peggini

		public int GetPegginiCreditPrizeValue()
		{
			// The drawn weight-table id is returned directly as the prize value; the Career Match
			// and multiplier methods work the same way.
			return GetWeightTable( STR_CONST_CREDIT_PRIZE ).GetWeightedRandomID();
		}

		/// Career Match

		public int GetCareerMatchBoardSquarePrize()
		{
			return GetWeightTable( STR_CONST_CAREER_MATCH_PRIZE ).GetWeightedRandomID();
		}

		/// All Bunnies Must Go

		public int GetAllBunniesMustGoMultiplier()
		{
			return GetWeightTable( STR_CONST_SPIN_MULTIPLIER ).GetWeightedRandomID();
		}
		
		/// Free Throw Contest

		public List<bool> GetFreeThrowContestWildReels()
		{			
			// Decodes the last pattern stored for outcome 2 into one flag per reel for five reels.
			return IntToBoolVector( iWildReelConfig, 5, true);
		}

		/// Career Day

		public PhantomPickemPrizeList GetCareerDayPickField( bool bCheatCardValues, int[] iCheatCardValueIndices, int iCheatWinningCardIndex = -1 )
		{
			int i = 0;
			PhantomPickemPrizeList prizeList = new PhantomPickemPrizeList();
			PhantomPickemPrizeList prizeFields = new PhantomPickemPrizeList();
			// The winning card comes from the cheat only for indices 1 to 3; 0 or -1 draws it from
			// the weight table. With bCheatCardValues set, iCheatCardValueIndices[cardHigh] picks
			// the position in that card's value list; otherwise a weighted draw picks it.
			int cardHigh = iCheatWinningCardIndex > 0 && iCheatWinningCardIndex < 4 ? iCheatWinningCardIndex : GetWeightTable( STR_CONST_WHICH_CAREER_CARD_WEIGHTS ).GetWeightedRandomID();
			int highPrizeValue = bCheatCardValues ? GetArrayListValueAt( strCareerCardValues[cardHigh], iCheatCardValueIndices[cardHigh] ) : GetArrayListValueAt( strCareerCardValues[cardHigh], GetWeightTable( strCareerCardWeights[cardHigh] ).GetWeightedRandomID() );
			prizeFields.AddPrize( highPrizeValue, 0 );	// The only prize we are interested in at this point is the starting winning card value
			
			for ( i = 0; i < NUM_CAEERDAY_CARDS; i++ )
			{
				if ( i != cardHigh )
				{
					// insert a random prize to this array
					prizeList.AddPrize( GetArrayListValueAt( strCareerCardValues[i], GetWeightTable( strCareerCardWeights[i] ).GetWeightedRandomID() ), 0 );
				}
			}
			// Only the three losing values are shuffled, so the winning value stays at index 0 of
			// prizeFields.
			prizeList.Shuffle();
			for( int j = 0; j < prizeList.prizes.Count; j++ )
			{
				prizeFields.Add( prizeList.GetNext() );
			}
			// return the prize
			return prizeFields;
		}

		//
		// Other on-reel game features
		//
		/// Paydays

		public long GetPaydayIncrement( int iReelID )
		{
			// Reel ids are 1-based here, so reel 1 reads the first base-credit key.
			return GetArrayListValueAt( strOpportunityBaseCredits[ iReelID - 1 ], 0 );
		}

		public long GetPaydayCashoutValueForReel( int iReelID, int iDesiredCheatCashoutMultiple = -1 )
		{
			// A cheat multiple is used only if it is below this reel id's threshold; for example,
			// reel 3 has threshold 2, so only 0 or 1 apply. Otherwise the drawn weight id is the
			// multiple, so an increment of 50 with a drawn id of 4 pays 200.
			if ( iDesiredCheatCashoutMultiple > -1 && iDesiredCheatCashoutMultiple < iCheatCashoutThresholds[iReelID] )
			{
				// we can cheat
                return GetPaydayIncrement(iReelID) * iDesiredCheatCashoutMultiple;
			}
			return GetPaydayIncrement( iReelID ) * GetWeightTable( strCashOutWeights[iReelID - 1] ).GetWeightedRandomID();
		}

		public int UpgradeToFirstClassSymbolReplacement()
		{
			// Rank from the latest outcome-1 draw, or -1 before any.
			return iFirstClassUpgradeRank;
		}

	}
}
