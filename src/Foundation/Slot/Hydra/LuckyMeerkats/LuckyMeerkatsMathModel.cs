/*
 * Generates the random outcomes for the meerkat bonus from the weight tables and value arrays
 * named in the constructor. A caller first asks GetCratePickemPickList for the shuffled crate
 * picks. That call also sets the meerkat count and rebuilds the shared meerkatPrizes list, so
 * GetMeerkatPrizeList reflects only the most recent call. Each meerkat draws a bounce count and a
 * destination, and AddPrize turns the destination into one of seven destination cases, each with
 * its own draws. The Cheat methods rewrite the same list and count directly, and InitMathVars
 * fills the whale pick list that whale prizes draw from.
 */
using System.Collections.Generic;
using UnityEngine;
using Unity.IL2CPP.CompilerServices;

namespace RENNOTIA.Foundation.Slot.Hydra.LuckyMeerkats
{
	[Il2CppSetOption(Option.DivideByZeroChecks, false)]
	[Il2CppSetOption(Option.NullChecks, false)]
	[Il2CppSetOption(Option.ArrayBoundsChecks, false)]
	public class LuckyMeerkatsMathModel : HydraPhantomMathModel
	{
		#region Constant Strings
		// Weights
		private const string WILD_MULT				= "WildMult";
		private const string MEERKAT_BOUNCES		= "MeerkatBounces";
		private const string DESTINATION_WEIGHTS	= "DestinationWeights";
		private const string CRATE_WEIGHTS_PREFIX	= "CrateWeights_";
		private const string NORMAL_BURROW_WEIGHTS	= "Normal_Burrow_Weights";
		private const string HAMMER_BURROW_WEIGHTS	= "Hammer_Burrow_Weights";
		private const string HAMMER_TIMES			= "Hammer_Times";
		private const string DIVE_HUNDREDS			= "Dive_Hundreds";
		private const string DIVE_TENS				= "Dive_Tens";
		private const string DIVE_ONES				= "Dive_Ones";
		private const string MOTOR_CYCLE_CLEAR		= "MotorCycleClear";
		private const string MOTOR_CYCLE_MULT		= "MotorCycleMult";
		private const string MOTOR_CYCLE_SMALL_VAL	= "MotorCycleSmallVal";
		private const string HOW_HIGH_INDEX			= "HowHighIndex";
		private const string HOW_HIGH_NUM_BIRDS_PREFIX	= "HowHighNumBirds";
		private const string HOW_HIGH_BIRD_VAL_PREFIX	= "HowHighBirdVal";
		// Values
		private const string BURROW_VALUES			= "Burrow_Values";
		private const string MOTOR_CYCLE_BIG_VAL	= "MotorCycleBigVal";
		private const string HOW_HIGH_VALS			= "HowHighVals";
		private const string BELLY_VALUES			= "BellyValues";
		private const string STRAIGHT_TO_WATER		= "StraightToWater";

		/// <summary>
		/// Triggering bonus symbol counts run from 3 to 5, each with CRATE_COUNT crate tables;
		/// WHALE_PRIZE_COUNT is how many BELLY_VALUES entries become whale picks.
		/// </summary>
		private const int MIN_BONUS_LANDED			= 3;
		private const int MAX_BONUS_LANDED			= 5;
		private const int CRATE_COUNT				= 3;
		private const int MAX_BIRDS					= 5;
		private const int WHALE_PRIZE_COUNT			= 10;
		#endregion

		#region Member Variables
		/// <summary>
		/// Meerkat count set by the last crate draw or cheat call; GenerateMeerkatPrizes builds
		/// this many prizes.
		/// </summary>
		private int iMeerkatsInBonus;

		/// <summary>
		/// Prizes of the current bonus, rebuilt in place and handed out only through Clone.
		/// </summary>
		private PhantomPrizeList<LuckyMeerkatsPrize> meerkatPrizes;
		/// <summary>
		/// Whale picks built in InitMathVars and reshuffled for every whale prize.
		/// </summary>
		private PhantomPickemPrizeList				 prizeList_WhalePrizes;
		#endregion

		public LuckyMeerkatsMathModel ()
		{
			// Set up reel probabilities
			ReelProbKeys.Add("Main");

			// Set up the list of Weights this game uses, there should be a one to one relationship between these and the array of weights in the math file
			WeightKeys.Add(WILD_MULT);
			WeightKeys.Add(MEERKAT_BOUNCES);
			WeightKeys.Add(DESTINATION_WEIGHTS);
			// Registers one crate table per trigger count and crate, CrateWeights_3_0 through
			// CrateWeights_5_2, nine keys in all; GetCratePickemPickList rebuilds the same names.
			for (int iPickNum = MIN_BONUS_LANDED; iPickNum <= MAX_BONUS_LANDED; ++iPickNum)
			{
				for ( int iPickIndex = 0; iPickIndex < CRATE_COUNT; ++iPickIndex )
				{
					WeightKeys.Add(CRATE_WEIGHTS_PREFIX + iPickNum + "_" + iPickIndex);
				}
			}
			WeightKeys.Add(NORMAL_BURROW_WEIGHTS);
			WeightKeys.Add(HAMMER_BURROW_WEIGHTS);
			WeightKeys.Add(HAMMER_TIMES);
			WeightKeys.Add(DIVE_HUNDREDS);
			WeightKeys.Add(DIVE_TENS);
			WeightKeys.Add(DIVE_ONES);
			WeightKeys.Add(MOTOR_CYCLE_CLEAR);
			WeightKeys.Add(MOTOR_CYCLE_MULT);
			WeightKeys.Add(MOTOR_CYCLE_SMALL_VAL);
			WeightKeys.Add(HOW_HIGH_INDEX);
			// The inclusive bound gives six key pairs with suffixes 0 to 5; GetBirdsCredits reads
			// the bird value tables by bird number starting at 1.
			for ( int iPickIndex = 0; iPickIndex <= MAX_BIRDS; ++iPickIndex )
			{
				WeightKeys.Add(HOW_HIGH_NUM_BIRDS_PREFIX + iPickIndex);
				WeightKeys.Add(HOW_HIGH_BIRD_VAL_PREFIX + iPickIndex);
			}

			// Set up the list of Values this game uses, there should be a one to one relationship between these and the array of weights in the math file
			ValueKeys.Add(BURROW_VALUES);
			ValueKeys.Add(MOTOR_CYCLE_BIG_VAL);
			ValueKeys.Add(HOW_HIGH_VALS);
			ValueKeys.Add(BELLY_VALUES);
			ValueKeys.Add(STRAIGHT_TO_WATER);

			// Create all the prize lists we need
			meerkatPrizes = new PhantomPrizeList<LuckyMeerkatsPrize>();
			prizeList_WhalePrizes = new PhantomPickemPrizeList();
		}

		public bool IsCheatingEnabled { get; set; }

		public override void InitMathVars()
		{
			base.InitMathVars();

			for ( int iIndex = 0; iIndex < WHALE_PRIZE_COUNT; ++iIndex )
			{
				// Wraps the first ten BELLY_VALUES entries; the first gets 0 as its second
				// argument and the other nine get 1.
				prizeList_WhalePrizes.Add(new PhantomPickemPrize(GetArrayListValueAt(BELLY_VALUES, iIndex), (iIndex == 0 ? 0 : 1)));
			}
		}

		#region Bonus
		public PhantomPickemPrizeList GetCratePickemPickList(int iTriggeringBonusSymbols)
		{
			PhantomPickemPrizeList outList = new PhantomPickemPrizeList();

			for ( int iIndex = 0; iIndex < CRATE_COUNT; ++iIndex )
			{
				// The weight table's drawn ID is itself the crate value, and -1 is passed as the
				// second argument for every crate.
				outList.Add(new PhantomPickemPrize(GetWeightTable(CRATE_WEIGHTS_PREFIX + iTriggeringBonusSymbols + "_" + iIndex).GetWeightedRandomID(), -1));
			}

			outList.Shuffle();

			// Get number of meerkats triggered
			iMeerkatsInBonus = (int)outList.CheckNext().iPrizeValue;

			// Must follow the count assignment above, since the prize loop runs iMeerkatsInBonus
			// times; after the shuffle, the crate reported by CheckNext decides that count.
			GenerateMeerkatPrizes();

			return outList;
		}

		public PhantomPrizeList<LuckyMeerkatsPrize> GetMeerkatPrizeList()
		{
			// Hands out the result of Clone rather than the stored list, which later crate draws
			// and cheat calls rebuild.
			return meerkatPrizes.Clone();
		}

		public int GetWildMultiplier()
		{
			// The drawn weight ID is used directly as the multiplier.
			return GetWeightTable(WILD_MULT).GetWeightedRandomID();
		}

		private void GenerateMeerkatPrizes()
		{
			meerkatPrizes.Clear();

			for ( int iMeerkat = 0; iMeerkat < iMeerkatsInBonus; ++iMeerkat )
			{
				// Each meerkat makes two independent draws; with a count of 0 the list stays
				// empty.
				int iBounceMult = GetWeightTable(MEERKAT_BOUNCES).GetWeightedRandomID();
				int iBurrowId = GetWeightTable(DESTINATION_WEIGHTS).GetWeightedRandomID();

				AddPrize(iBounceMult, iBurrowId);
			}
		}

		// Needed to ensure no meerkat prize is computed and added to the list
		// Needed for the free jump bonus to award water on landing on any burrow
		public int CheatClearMeerkatPrizes()
		{
			meerkatPrizes.Clear();
			iMeerkatsInBonus = 0;

			return iMeerkatsInBonus;
		}

		// Needed to allow the free jump bonus to award prizes on landing on any burrow
		public int CheatAddMeerkatPrize(int iBurrowId)
		{
			// Unlike the normal path, the caller chooses the burrow and only the bounce count is
			// drawn. Returns the count after incrementing, so a count of 2 before the call returns
			// 3.
			int iBounceMult = GetWeightTable(MEERKAT_BOUNCES).GetWeightedRandomID();
			AddPrize(iBounceMult, iBurrowId);

			return ++iMeerkatsInBonus;
		}
		
		private void AddPrize(int iBounceMult, int iBurrowId)
		{
			// Burrow IDs outside 0 to 6 fall to default and add no prize.
			switch ( iBurrowId )
			{
				case 0: // Normal Burrow
				{
					// The NORMAL_BURROW_WEIGHTS draw picks an index into BURROW_VALUES rather than
					// a credit amount.
					meerkatPrizes.Add(new LuckyMeerkatsBurrowPrize(){iDestinationBurrowType = iBurrowId, iBounces = iBounceMult,
						iCredits = GetArrayListValueAt(BURROW_VALUES, GetWeightTable(NORMAL_BURROW_WEIGHTS).GetWeightedRandomID())});
				} break;

				case 1: // Hammer Time
				{
					meerkatPrizes.Add(new LuckyMeerkatsHammerTimePrize(){iDestinationBurrowType = iBurrowId, iBounces = iBounceMult,
						burrows_JumpOrder = GetBurrowsJumpOrder()});
				} break;

				case 2: // How High
				{
					// One index draw picks both the fly credits from HOW_HIGH_VALS and the bird
					// count table that GetBirdsCredits uses.
					int iIndex = GetWeightTable(HOW_HIGH_INDEX).GetWeightedRandomID();
					meerkatPrizes.Add(new LuckyMeerkatsHowHighPrize(){iDestinationBurrowType = iBurrowId, iBounces = iBounceMult,
						iFlyCredits = GetArrayListValueAt(HOW_HIGH_VALS, iIndex), iBirdsCredits = GetBirdsCredits(iIndex)});
				} break;

				case 3: // Dive
				{
					// Credits are built digit by digit from three tables; drawing 2, 3 and 4 gives
					// 200 + 10 × 3 + 4 = 234, since WHALE_PRIZE_COUNT is 10.
					meerkatPrizes.Add(new LuckyMeerkatsDivePrize(){iDestinationBurrowType = iBurrowId, iBounces = iBounceMult,
						iTotalCredits = 100 * GetWeightTable(DIVE_HUNDREDS).GetWeightedRandomID()
									  + WHALE_PRIZE_COUNT * GetWeightTable(DIVE_TENS).GetWeightedRandomID()
									  + GetWeightTable(DIVE_ONES).GetWeightedRandomID()});
				} break;

				case 4: // Motor Cycle
				{
					// A cleared ride pays the first MOTOR_CYCLE_BIG_VAL entry; otherwise the
					// small-value draw ID is the credit amount. Bounces are fixed at 1, so the
					// drawn bounce count is not applied.
					bool bCleared = GetWeightTable(MOTOR_CYCLE_CLEAR).GetWeightedRandomID() == 1;
					meerkatPrizes.Add(new LuckyMeerkatsMotorCyclePrize(){iDestinationBurrowType = iBurrowId, iBounces = 1,
						iCredits = (bCleared ? GetArrayListValueAt(MOTOR_CYCLE_BIG_VAL, 0) : GetWeightTable(MOTOR_CYCLE_SMALL_VAL).GetWeightedRandomID()),
						iMultiplier = GetWeightTable(MOTOR_CYCLE_MULT).GetWeightedRandomID(), bCleared = bCleared});
				} break;

				case 5: // Whale
				{
					meerkatPrizes.Add(new LuckyMeerkatsWhalePrize(){iDestinationBurrowType = iBurrowId, iBounces = iBounceMult,
						prizes_WhalePickList = GetWhalePrizeList()});
				} break;

				case 6: // Straight To Water
				{
					meerkatPrizes.Add(new LuckyMeerkatsBurrowPrize(){iDestinationBurrowType = iBurrowId, iBounces = 1,		// straight to water should have 1 bounce by default
						iCredits = GetArrayListValueAt(STRAIGHT_TO_WATER, 0)});
				} break;

				default: break;
			}
		}

		private List<LuckyMeerkatsPrize> GetBurrowsJumpOrder()
		{
			List<LuckyMeerkatsPrize> outlist = new List<LuckyMeerkatsPrize>();

			// The jump count comes from HAMMER_TIMES, and a draw of 0 returns an empty list. Each
			// jump is a normal burrow (type 0) with bounces -1, its credits found by indexing
			// BURROW_VALUES with a HAMMER_BURROW_WEIGHTS draw.
			int iJumps = GetWeightTable(HAMMER_TIMES).GetWeightedRandomID();

			for ( int iIndex = 0; iIndex < iJumps; ++iIndex )
			{
				outlist.Add(new LuckyMeerkatsBurrowPrize(){iDestinationBurrowType = 0, iBounces = -1,
					iCredits = GetArrayListValueAt(BURROW_VALUES, GetWeightTable(HAMMER_BURROW_WEIGHTS).GetWeightedRandomID())} as LuckyMeerkatsPrize);
			}

			return outlist;
		}

		public List<int> GetBirdsCredits(int iHowHighId)
		{
			List<int> outList = new List<int>();
			// The how-high index selects the bird count table. For 3 birds, the values come from
			// HowHighBirdVal1, HowHighBirdVal2 and HowHighBirdVal3, and each drawn ID is that
			// bird's credit.
			int iNumBirds = GetWeightTable(HOW_HIGH_NUM_BIRDS_PREFIX + iHowHighId).GetWeightedRandomID();

			for ( int iBird = 1; iBird <= iNumBirds; ++iBird )
			{
				outList.Add(GetWeightTable(HOW_HIGH_BIRD_VAL_PREFIX + iBird).GetWeightedRandomID());
			}

			return outList;
		}

		private PhantomPickemPrizeList GetWhalePrizeList()
		{
			// Shuffles the shared list in place, so the order carries over between calls, then
			// hands out a clone.
			prizeList_WhalePrizes.Shuffle();
			return prizeList_WhalePrizes.Clone();
		}

		/// <summary>
		/// This getter and the ones below return value arrays by key without making any draw.
		/// </summary>
		public List<int> GetBurrowValues()
		{
			return GetArrayList(BURROW_VALUES);
		}

		public List<int> GetMotorCycleBigValues()
		{
			return GetArrayList(MOTOR_CYCLE_BIG_VAL);
		}

		public List<int> GetHowHighValues()
		{
			return GetArrayList(HOW_HIGH_VALS);
		}

		/// <summary>
		/// Returns the bird count table, the same one GetBirdsCredits draws from.
		/// </summary>
		public PhantomWeightTable GetHowHighBirdTable(int iHowHighId)
		{
			return GetWeightTable(HOW_HIGH_NUM_BIRDS_PREFIX + iHowHighId);
		}

		public List<int> GetStraightToWaterValues()
		{
			return GetArrayList(STRAIGHT_TO_WATER);
		}
		#endregion
	}
}
