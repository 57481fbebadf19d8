using UnityEngine;
using System.Collections.Generic;
using RENNOTIA.Foundation.Slot.Hydra;
using Unity.IL2CPP.CompilerServices;

namespace RENNOTIA.Foundation.Slot.Hydra.BladeHD.FarEastFortunes
{
	[Il2CppSetOption(Option.DivideByZeroChecks, false)]
	[Il2CppSetOption(Option.NullChecks, false)]
	[Il2CppSetOption(Option.ArrayBoundsChecks, false)]
	public class FarEastFortunesMathModel : HydraPhantomMathModel
	{
		/// <summary>
		/// Initialises a new instance of the <see cref="RENNOTIA.Foundation.Slot.Hydra.BladeHD.FarEastFortunes.FarEastFortunesMathModel"/> class.
		/// Registers the keys of the reel, weight, value and free spin tables this game uses.
		/// </summary>
		public          FarEastFortunesMathModel    (  )
		{
			// The keys registered here are the only tables looked up by name in this class. A
			// table used below must appear in one of these lists.
			ReelProbKeys.Add(_STR_CONST_MAIN);
			ReelProbKeys.Add(_STR_CONST_FREE);
			
			WeightKeys.Add(_STR_CONST_WILD_FEATURE_WEIGHT);
			WeightKeys.Add(_STR_CONST_HORIZ_REEL_WEIGHTS);
			WeightKeys.Add(_STR_CONST_PROG_LEVEL_WEIGHTS);
			WeightKeys.Add(_STR_FS_WILD_MULT);
			
			ValueKeys.Add(_STR_CONST_BONUS_GUARANTEE);
			ValueKeys.Add(_STR_CONST_PROG_VALUES);
			ValueKeys.Add(_STR_CONST_HORIZ_REELSTRIP);
			
			FreeSpinKeys.Add(_STR_CONST_FS);
			FreeSpinKeys.Add(_STR_CONST_FS_RETRIGGER);
		}		

		/// <summary>
		/// Gets or sets a value indicating whether this instance is cheating
		/// </summary>
		/// <value><c>true</c> if this instance is cheating enabled; otherwise, <c>false</c>.</value>
		public bool IsCheatingEnabled
		{
			get;
			set;
		}		

		public int CheatProgLevel
		{
			// -1 means no forced level. Disabling cheating hides any stored value.
			get	{	return IsCheatingEnabled ? _iCheatProgLevel : -1;	}
			// While cheating is disabled, the setter stores -1, so a later enable does not revive
			// an old value.
			set	{	_iCheatProgLevel = IsCheatingEnabled ? value : -1;	}
		}

		private int[]	_iCurrentReelStops				=	new int[5];

		/// <summary>
		/// This holds until the first spin draws a level, so a prize requested before any spin uses
		/// index 4.
		/// </summary>
		private int 	_iCurrentProgressiveLevel		= 	4;
		private int		_iCheatProgLevel				= 	-1;

			
		private const string _STR_CONST_MAIN					= "Main"; 
		private const string _STR_CONST_FREE					= "Free";
		
		private const string _STR_CONST_WILD_FEATURE_WEIGHT		= "Wild_Feature_BaseBet_88_BetMult_1";
		private const string _STR_CONST_HORIZ_REEL_WEIGHTS		= "ProgReelStopWeights";
		private const string _STR_CONST_PROG_LEVEL_WEIGHTS		= "Progressive_Win_BaseBet_88";
		private const string _STR_FS_WILD_MULT					= "Myst1_Symbol_FS";
		
		private const string _STR_CONST_BONUS_GUARANTEE			= "BonusGuarantee";
		private const string _STR_CONST_FS						= "FreeSpins";
		private const string _STR_CONST_FS_RETRIGGER			= "Free_Spin_Retriggers_For_Bonus_Code_4";
		private const string _STR_CONST_PROG_VALUES				= "ProgValues";
		private const string _STR_CONST_HORIZ_REELSTRIP			= "ProgReelStrip";
	    public override void InitMathVars()
	    {
	        base.InitMathVars();
	        // Runs after the base setup, which is expected to have loaded the registered tables.
	        this.InitCheatedReels();
	    }
	
	    public override int GetNumberOfInitialFreeSpins(int nBonusSymbols)
	    {
	        // The award ignores the bonus symbol count and always takes the first map entry.
	        return (int)FreeSpinAwardMap[0];
	    }
	
	    public override int GetNumberOfRetriggerFreeSpins(int nBonusSymbols)
	    {
	        // Retriggers also ignore the symbol count and use the first entry only.
	        return (int)FreeSpinRetriggerAwardMap[0];
	    }
	
		
		/// <summary>
		/// Gets the symbol ID that should replace a mystery symbol for a given clump, reel set and reel
		/// </summary>
		/// <returns>The replacement symbol id for the mystery symbol.</returns>
		/// <param name="iClumpIndex">Which clump this is for the current symbol - clump 1 is the first clump of this symbol on this reel</param>
		/// <param name="iReelSetId">Which reel set is currently in play
		///  0 Is base game
		///  1 is freespins </param>
		/// <param name="iReel">Which reel is currently spinning.</param>
		protected override int GetMysteryReplacementSymbol                                  ( int iClumpIndex, int iReelSetId, int iReel ) 
		{
			// A negative clump index always becomes the special wild. Other indices defer to the
			// base rules.
			if ( iClumpIndex < 0 )			{	return FarEastFortunesSlotEnums.SYMBOL_WILD_SPECIAL;			}

			return base.GetMysteryReplacementSymbol(iClumpIndex, iReelSetId, iReel);
		}

		public override void HandleSpinStarted(SlotEvent e)
		{
			bool bDoingFreeSpins = ((SlotEventSpinStarted)e).bFreeSpin;

			// Reel set 1 is free spins and 0 is the base game. The stops are kept so that
			// GetNextReelStop and the wild-position scan read the same stops for the whole spin.
			this._iCurrentReelStops = SetReelStops((bDoingFreeSpins ? 1 : 0));

			// A forced level is used only when cheating is enabled and the value is 1 to 4.
			// Otherwise the level is drawn from the weight table, and it later indexes ProgValues
			// in GetFinalProgressivePrize.
			_iCurrentProgressiveLevel	= _iCheatProgLevel > 0 && _iCheatProgLevel < 5 && IsCheatingEnabled ? _iCheatProgLevel : GetWeightTable(_STR_CONST_PROG_LEVEL_WEIGHTS).GetWeightedRandomID();

			// The cheated flag is cleared at the start of every spin.
			this.SpinIsCheated	= false;
		}

		/// <summary>
		/// Returns the reel stop chosen for this reel when the spin started.
		/// </summary>
		/// <returns>The reel stop for this reel.</returns>
		/// <param name="iReelSetId">Which reel set we are pulling from</param>
		/// <param name="iReel">Which reel needs the stop from.</param>
		public override int GetNextReelStop (int iReelSetId, int iReel)
		{
			return this._iCurrentReelStops[iReel];
		}

		/// <summary>
		/// Handles the end of the spin by resetting whatever internal variables need to be.
		/// </summary>
		/// <param name="e">A reference to this event class.</param>
		public override void HandleSpinEnded(SlotEvent e)
		{
			base.HandleSpinEnded(e);
			// The forced level is cleared after every spin, so it applies to a single spin only.
			_iCheatProgLevel = -1;
		}
		
		/// <summary>
		/// Gets the horizontal reel probs.  There is only one per game, so no argument required.
		/// </summary>
		/// <returns>The horizontal reel probs.</returns>
		public int[] GetHorizontalReelProbs()
		{
			return this.GetArrayList(_STR_CONST_HORIZ_REELSTRIP).ToArray();
		}
		
		/// <summary>
		/// Gets the horizontal reel stop.
		/// </summary>
		/// <returns>The next horizontal reel stop.</returns>
		public int GetNextHorizontalReelStop()
		{
			// Stops are drawn by weight, independently of the strip returned by
			// GetHorizontalReelProbs.
			return this.GetWeightTable(_STR_CONST_HORIZ_REEL_WEIGHTS).GetWeightedRandomID();
		}
		
		/// <summary>
		/// Returns the number of credits guaranteed for the bonus
		/// </summary>
		/// <returns>The bonus guarantee credits.</returns>
		public int GetBonusGuaranteeCredits()
		{
			// Only the first entry of the guarantee list is used.
			return this.GetArrayListValueAt(_STR_CONST_BONUS_GUARANTEE, 0);
		}
		
		/// <summary>
		/// Gets the final progressive prize.
		/// </summary>
		/// <returns>The final progressive prize.</returns>
		public int GetFinalProgressivePrize()
		{
			return this.GetArrayListValueAt(_STR_CONST_PROG_VALUES, _iCurrentProgressiveLevel);
		}
		
		/// <summary>
		/// Gets the level of the progressive
		/// </summary>
		/// <returns>The current progressive level.</returns>
		public int GetCurrentProgressiveLevel()
		{
			// Here any positive forced value wins, with no upper bound, so the reported level can
			// differ from the one used for the prize.
			return _iCheatProgLevel > 0 && IsCheatingEnabled ? _iCheatProgLevel : _iCurrentProgressiveLevel;
		}

		
		/// <summary>
		/// Gets random wild multiplier positions 
		/// </summary>
		/// <returns>The random wild positions.</returns>
		public List<SlotSymbolPosition> GetRandomWildPositions(bool bDoingFreeSpins)
		{
			int iNumWildMultipliers = this.GetWeightTable(_STR_CONST_WILD_FEATURE_WEIGHT).GetWeightedRandomID();
			
			List<SlotSymbolPosition> lPossiblePositions = this.CreateListOfPossibleWildPositions(bDoingFreeSpins);

			List<SlotSymbolPosition> lReturnList = new List<SlotSymbolPosition>();
			
			// Each chosen position is removed from the candidates, so no position is returned
			// twice. The count drawn from the weight table must not exceed the number of
			// candidates.
			for(; iNumWildMultipliers > 0; iNumWildMultipliers--)
			{
				int iIndexOfPosition = SDRandomSingleton.Instance.IntRange(0, lPossiblePositions.Count);
				lReturnList.Add(lPossiblePositions[iIndexOfPosition]);
				lPossiblePositions.RemoveAt(iIndexOfPosition);
			}
			
			return lReturnList;
		}

		public int GetWildMultiplier()
		{
			// The weighted ID is used directly as the multiplier value.
			return this.GetWeightTable(_STR_FS_WILD_MULT).GetWeightedRandomID();
		}
		
		/// <summary>
		/// Gets the row to which the suspended wild should float on this reel.
		/// </summary>
		/// <returns>The row to which the wild should float.</returns>
		/// <param name="iReel">Which reel is going to get it's wild</param>
		public int GetRowToWhichWildShouldFloat(int iReel)
		{
			List<SlotSymbolPosition> lPossiblePositions = this.CreateListOfPossibleWildPositions(true);
			
			// This retries random picks until one falls on iReel. It returns only if that reel has
			// at least one candidate position in the free-spin layout.
			while(true)
			{
				int iIndexOfPosition = SDRandomSingleton.Instance.IntRange(0, lPossiblePositions.Count);
				if(lPossiblePositions[iIndexOfPosition].reel == iReel)
					return lPossiblePositions[iIndexOfPosition].row;
			}
		}

		public int[] GetProgressivePrizeValueArray()
		{
			return this.GetArrayList(_STR_CONST_PROG_VALUES).ToArray();
		}
		
		/// <summary>
		/// Creates the list of possible wild positions.  It returns every position on reels 1 to 4, rows 1 to 4,
		/// whose symbol is not a wild, a special wild or a pay symbol.
		/// </summary>
		/// <returns>The list of possible wild positions.</returns>
		/// <param name="bDoingFreeSpins">If set to <c>true</c> We're doing freespins.</param>
		private List<SlotSymbolPosition> CreateListOfPossibleWildPositions(bool bDoingFreeSpins)
		{
			int 	iIteratedRow							= 0;
			int		iIteratedReel							= 1;
			int		iIsDoingFreeSpinInt						= bDoingFreeSpins ? 1 : 0;
			
			List<SlotSymbolPosition> lReturnList = new List<SlotSymbolPosition>();
			
			//Iterate from 1 (left) to 4 right
			for(iIteratedReel = 1; iIteratedReel < FarEastFortunesSlotEnums.NUM_REELS; iIteratedReel++)
			{
				//We need to iterate rows from 1 to 4
				for(iIteratedRow = 1; iIteratedRow <= 4; iIteratedRow++)
				{
					// Adding the strip length before the modulo keeps the index non-negative, and
					// the modulo wraps past the strip end. For example, a 30-stop strip with stop
					// 28 at row 4 gives (28 + 4 + 30) % 30 = 2.
					int iPositionOnReel = (this._iCurrentReelStops[iIteratedReel] + iIteratedRow + ReelProbs[iIsDoingFreeSpinInt][iIteratedReel].Length) % ReelProbs[iIsDoingFreeSpinInt][iIteratedReel].Length;     
					// Positions already showing a wild, special wild or PPAY symbol are excluded,
					// so a placed wild never lands on them.
					if(ReelProbs[iIsDoingFreeSpinInt][iIteratedReel][iPositionOnReel] != FarEastFortunesSlotEnums.SYMBOL_WILD && 
					   ReelProbs[iIsDoingFreeSpinInt][iIteratedReel][iPositionOnReel] != FarEastFortunesSlotEnums.SYMBOL_WILD_SPECIAL && 
					   ReelProbs[iIsDoingFreeSpinInt][iIteratedReel][iPositionOnReel] != FarEastFortunesSlotEnums.SYMBOL_PPAY)
					{	
						lReturnList.Add(new SlotSymbolPosition(iIteratedReel, iIteratedRow));
					}
				}
			}
			
			return lReturnList;
		}
	}
}
