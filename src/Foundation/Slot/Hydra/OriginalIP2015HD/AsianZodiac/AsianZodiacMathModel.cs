/*
 * Drives the free-spin features of a five-reel, four-row slot. On a base-game spin it draws one
 * scenario. The scenario fixes the free-spin count, the multiplier and the feature type shown as
 * bonus symbols on reels 0, 2 and 4. On each free spin it draws the chosen feature's state before
 * deferring to the base model. Rabbit spins fix reel stops plus random wild cells, and each spin's
 * wild cells persist on the rabbit strips until the next rabbit trigger. Dragon spins expand a
 * bitmask into wild patterns, and horse spins force stop 0 on masked reels and force wins on
 * preselected spins. GetNextReelStop, SetReelProbs and the public getters read fields that
 * SetMysteryReplacementSymbols sets for the spin.
 */
using System;
using System.Collections.Generic;
using RENNOTIA.Utilities;
using UnityEngine;
using Random = UnityEngine.Random;

namespace RENNOTIA.Foundation.Slot.Hydra.OriginalIP2015HD.AsianZodiac
{
	public class AsianZodiacMathModel : HydraPhantomMathModel
	{		
		private const string RABBIT_TRIGGER_TABLE = "RabbitTrigger";
		private const string RABBIT_NUM_WILD_TABLE = "RabbitWilds";
		private const string DRAGON_STATE_TABLE = "DragonState";
		private const string HORSE_STACKS_TABLE = "ForcedHorseStacks";
		private const string HORSE_FORCED_WIN_TABLE = "ForcedHorseWin";
		private const string FS_SPINS_TABLE = "FS_SymbolChoice_Spins";
		private const string FS_MULT_TABLE = "FS_SymbolChoice_Multiplier";
		private const string FS_TYPE_TABLE = "FS_SymbolChoice_Type";
		private const string FS_SCENARIO_TABLE = "FS_Scenario";
		
		private const string HORSE_WINS_VALUES = "NumForcedHorseWins";
		private const string FS_COUNT_VALUES = "FSCount";
		private const string FS_MULT_VALUES = "FSMultiplier";
		
		/// <summary>
		/// Base-4 digits of the drawn FS_Scenario ID, or their cheat overrides: indexes into
		/// FSCount and FSMultiplier, and the feature type (0 rabbit, 1 dragon, 2 snake, 3 horse).
		/// </summary>
		private int iFSSpinChoice;
		private int iFSMultChoice;
		private int iFSTypeChoice;

		/// <summary>
		/// A trigger of 1 fires the rabbit feature; pRabbitReelStops holds the stops returned for
		/// reel set 1, and listRabbitWilds holds the cells made wild on the current spin.
		/// </summary>
		private int iRabbitTrigger;
		private int iNumWildsOnRabbitReels;
		private int[] pRabbitReelStops = new int[5];
		private List<SlotSymbolPosition> listRabbitWilds = new List<SlotSymbolPosition>();
		
		/// <summary>
		/// Bit j set selects DragonPattern_j; 0 means no dragon.
		/// </summary>
		private int iDragonState;
		private List<List<SlotSymbolPosition>> listDragonWilds = new List<List<SlotSymbolPosition>>();
		
		/// <summary>
		/// Five-bit mask whose highest bit belongs to reel 0; a set bit forces stop 0 on that reel
		/// in reel set 4.
		/// </summary>
		private int iHorseState;
		/// <summary>
		/// Zero-based free-spin indexes, compared with iCurrentFSID, that draw from the forced-win
		/// table.
		/// </summary>
		private int[] iWinningHorseSpinIDs;
		private int iCurrentFSID;

		private const string DRAGON_PATTERN_PREFIX = "DragonPattern_";
		private const int NUM_DRAGON_PATTERNS = 20;
		private const int NUM_DRAGONS_PER_TILING = 5;

		/// <summary>
		/// Per reel, the strip stops already turned into rabbit wilds; these accumulate over a
		/// rabbit round and are cleared when a rabbit scenario is drawn.
		/// </summary>
		private List<List<int>> listRabbitWildStops = new List<List<int>>();
		
		/// <summary>
		/// 20 cells, where position (k, j) has index (j-1)*5 + k, with k 0..4 and j 1..4; rabbit
		/// draws and dragon pattern values index into this list.
		/// </summary>
		private List<SlotSymbolPosition> listMasterSlotPositions = new List<SlotSymbolPosition>();
		/// <summary>
		/// IDs 0..19 with weight 1, drawn without replacement for rabbit wilds.
		/// </summary>
		private PhantomWeightTable randomPositionTable = new PhantomWeightTable();

		/// <summary>
		/// -1 means no override; any other value replaces the random draw.
		/// </summary>
		private int iCHEATDragonState = -1;
		private int iCHEATFSSpinChoice = -1;
		private int iCHEATFSMultChoice = -1;
		private int iCHEATFSTypeChoice = -1;
		
		public AsianZodiacMathModel()
		{
			ReelProbKeys.Add("Main");            
			ReelProbKeys.Add("Free_Rabbit");
			ReelProbKeys.Add("Free_Dragon");
			ReelProbKeys.Add("Free_Snake");
			ReelProbKeys.Add("Free_Horse");
			WeightKeys.Add(RABBIT_TRIGGER_TABLE);
			WeightKeys.Add(RABBIT_NUM_WILD_TABLE);
			WeightKeys.Add(DRAGON_STATE_TABLE);
			WeightKeys.Add(FS_SCENARIO_TABLE);
			WeightKeys.Add(HORSE_STACKS_TABLE);
			WeightKeys.Add(HORSE_FORCED_WIN_TABLE);
			ValueKeys.Add(FS_COUNT_VALUES);
			ValueKeys.Add(FS_MULT_VALUES);			
			for (int i = 0; i < NUM_DRAGON_PATTERNS; i++)
			{
				ValueKeys.Add(DRAGON_PATTERN_PREFIX+i);
			}
			ValueKeys.Add(HORSE_WINS_VALUES);

			int k = 0;
			for (; k < 5; k++)
			{
				listRabbitWildStops.Add( new List<int>() );
			}
			
			int j;
			for (j = 1; j <= 4; j++)
			{
				k = 0;
				for (; k < 5; k++)
				{
					listMasterSlotPositions.Add( new SlotSymbolPosition(k, j) );
				}
			}
		}
        
		/// <summary>
		/// Restores weight 1 for any ID 0..19 that reports weight -1 and leaves existing entries
		/// untouched, so the next rabbit draw has the full grid.
		/// </summary>
		protected void ResetRandomPositionTable()
		{
			int k;
			int j = 0;
			for (; j < 4; j++)
			{
				k = 0;
				for (; k < 5; k++)
				{
					var nID = j * 5 + k;
					if (randomPositionTable.GetWeightForUniqueID(nID) == -1)
					{
						randomPositionTable.AddWeightPair(nID, 1);
					}
				}
			}
		}
		
		/// <summary>
		/// Only exactly three bonus symbols award spins, taken from FSCount at the drawn spin
		/// choice.
		/// </summary>
		public override int GetNumberOfInitialFreeSpins(int nBonusSymbols)
		{
			return nBonusSymbols == 3 ? GetArrayListValueAt(FS_COUNT_VALUES, iFSSpinChoice) : 0;
		}
		
		public override void InitMathVars()
		{
			base.InitMathVars ();
			
			InitCheatedReels();
		}

		public override int GetNextReelStop(int iReelSetId, int iReel)
		{
			if (iReelSetId == 1)
			{
				// The rabbit stops are precomputed because the sticky wild offsets are measured
				// from these same stops.
				return pRabbitReelStops[iReel];
			}

			if (iReelSetId == 4)
			{
				// Reads bit (4 - iReel) of iHorseState: with state 9 (01001), reels 1 and 4 get
				// stop 0 and the other reels spin normally.
				return iHorseState / (int)Mathf.Pow(2, (5 - iReel - 1)) % 2 == 1 ? 0 : base.GetNextReelStop(iReelSetId, iReel);
			}
			
			return base.GetNextReelStop(iReelSetId, iReel);
		}

		//which symbol index for each bonus reel
		public int GetSymTypeForReel(int reel)
		{
			// Any reel other than 0 and 2 maps to the type symbol; for example, spin choice 2 on
			// reel 0 gives symbol 13.
			return reel == 0 ? iFSSpinChoice + 11 : reel == 2 ? iFSMultChoice + 15 : iFSTypeChoice + 19;
		}

		protected override int[][][] SetMysteryReplacementSymbols(bool bDoingFreeSpins)
		{
			if (!bDoingFreeSpins)
			{
				// Splits the scenario ID into base-4 digits: ID 27 gives spin 3, multiplier 2
				// (27/4=6, 6%4=2) and type 1 (27/16=1).
				int mysteryWeightVariable = GetWeightTable(FS_SCENARIO_TABLE).GetWeightedRandomID();
				
				iFSSpinChoice = iCHEATFSSpinChoice > -1 ? iCHEATFSSpinChoice : mysteryWeightVariable % 4;
				iFSMultChoice = iCHEATFSMultChoice > -1 ? iCHEATFSMultChoice : ((int)(mysteryWeightVariable / 4)) % 4;
				iFSTypeChoice = iCHEATFSTypeChoice > -1 ? iCHEATFSTypeChoice : ((int)(mysteryWeightVariable / 16)) % 4;

				// The first horse free spin increments this to 0.
				iCurrentFSID = -1;
				if (iFSTypeChoice == 0)
				{
					for (int i = 0; i < 5; i++)
					{
						listRabbitWildStops[i].Clear();
					}
				}

				if (iFSTypeChoice == 3)
				{
					// The forced-win count is looked up by the scenario's low digit; that many
					// distinct spin indexes are then drawn from 0..FSCount-1.
					iWinningHorseSpinIDs = new int[GetArrayListValueAt(HORSE_WINS_VALUES, mysteryWeightVariable % 4)]; //Max horse wins
					var tempTable = new PhantomWeightTable();
					for (int i = 0; i < GetNumberOfInitialFreeSpins(3); i++)
					{
						tempTable.AddWeightPair(i, 1);
					}

					for (int i = 0; i < iWinningHorseSpinIDs.Length; i++)
					{
						var id = tempTable.GetWeightedRandomID();
						iWinningHorseSpinIDs[i] = id;
						tempTable.RemoveWeight(id);
					}
				}
			}
			
			if (bDoingFreeSpins)
			{
				switch (iFSTypeChoice)
				{
					case 0: //Rabbit
						iRabbitTrigger = GetWeightTable(RABBIT_TRIGGER_TABLE).GetWeightedRandomID();
						// No wild count is drawn when the trigger ID is 0.
						iNumWildsOnRabbitReels = iRabbitTrigger == 0 ? 0 : GetWeightTable(RABBIT_NUM_WILD_TABLE).GetWeightedRandomID();
						SetRabbitWildsAndStops();
						break;
					case 1: //Dragon
						iDragonState = iCHEATDragonState > -1 ? iCHEATDragonState : GetWeightTable(DRAGON_STATE_TABLE).GetWeightedRandomID();
						// The dragon cheat applies to one free spin only.
						iCHEATDragonState = -1;
						SetDragonWilds();
						break;
					case 3: //Horse
						// Each horse spin draws a stack mask, and a preselected spin index
						// replaces it with a forced-win draw.
						iCurrentFSID++;
						iHorseState = GetWeightTable(HORSE_STACKS_TABLE).GetWeightedRandomID();
						for (int i = 0; i < iWinningHorseSpinIDs.Length; i++)
						{
							if (iCurrentFSID == iWinningHorseSpinIDs[i])
							{
								iHorseState = GetWeightTable(HORSE_FORCED_WIN_TABLE).GetWeightedRandomID();
							}
						}
						break;
				}
			}

			return base.SetMysteryReplacementSymbols(bDoingFreeSpins);
		}
        
		protected override int GetMysteryReplacementSymbol(int iClumpIndex, int iReelSetId, int iReel)
		{
			// A negative clump index places the bonus symbols on reels 0, 2 and 4; reels 1 and 3
			// get -1.
			if (iClumpIndex < 0)
			{
				switch (iReel)
				{
					case 0:
						return iFSSpinChoice + 11;
					case 2:
						return iFSMultChoice + 15;
					case 4:
						return iFSTypeChoice + 19;
					default:
						return -1;
				}
			}
			return base.GetMysteryReplacementSymbol(iClumpIndex, iReelSetId, iReel);
		}
        
		protected override void SetReelProbs(bool bDoingFreeSpins)
		{
			base.SetReelProbs(bDoingFreeSpins);

			// Writes 25 over the accumulated stops after base setup, so earlier rabbit wilds stay
			// on later spins.
			if (bDoingFreeSpins && iFSTypeChoice == 0)
			{
				for (int i = 0; i < 5; i++)
				{
					for (int j = 0; j < listRabbitWildStops[i].Count; j++)
					{
						ReelProbs[1][i][listRabbitWildStops[i][j]] = 25;
					}
				}
			}
		}

		protected void SetRabbitWildsAndStops()
		{
			// Converts the previous spin's wild cells to strip stops relative to the stops they
			// were drawn with: stop 38, row 3, strip length 40 gives (38+3)%40 = 1.
			int i = 0;
			for (; i < listRabbitWilds.Count; i++)
			{
				int reel = listRabbitWilds[i].reel;
				int row = listRabbitWilds[i].row;
				int loop = ReelProbs[1][reel].Length;
				listRabbitWildStops[reel].Add((pRabbitReelStops[reel] + row) % loop);
			}
			listRabbitWilds.Clear();
			// New stops and cells are drawn only after the old ones are recorded, because the
			// conversion needs the old pRabbitReelStops.
			ResetRandomPositionTable();

			int j = 0;
			for (; j < 5; j++)
			{
				pRabbitReelStops[j] = SpinIsCheated ? GetCheatedReelStops(1)[j] : base.GetNextReelStop(1, j);
			}
			i = 0;
			// Picks iNumWildsOnRabbitReels distinct cells.
			for (; i < iNumWildsOnRabbitReels; i++)
			{
				int rrw = randomPositionTable.GetWeightedRandomID();
				listRabbitWilds.Add(listMasterSlotPositions[rrw].Clone());
				randomPositionTable.RemoveWeight(rrw);
			}
		}
		
		protected void SetDragonWilds()
		{
			int j;
			int i = 1;
			listDragonWilds.Clear();
			if (iDragonState == 0)
			{
				return;
			}
			
			var arrayState = new int[NUM_DRAGON_PATTERNS];
			// Tests bits 0..19 of the state; state 5 adds DragonPattern_0 and DragonPattern_2 as
			// two shapes, each pattern value being an index into listMasterSlotPositions.
			for (j = 0; j < NUM_DRAGON_PATTERNS; j++)
			{
				arrayState[j] = iDragonState / i % 2;
				i *= 2;
				if (arrayState[j] == 1)
				{
					List<SlotSymbolPosition> list = new List<SlotSymbolPosition>();
					int[] dragonPattern = GetArrayList(DRAGON_PATTERN_PREFIX + j).ToArray();
					for (int k = 0; k < dragonPattern.Length; k++)
					{
						list.Add(listMasterSlotPositions[dragonPattern[k]].Clone());
					}
					listDragonWilds.Add(list);
				}
			}
		}

		/// <summary>
		/// Overrides last until set again, and -1 restores the random draw; reels other than 0, 2
		/// and 4 are ignored.
		/// </summary>
		public void CheatBonusSymbol(int iReel, int iCheatChoice)
		{
			switch (iReel)
			{
				case 0:
					iCHEATFSSpinChoice = iCheatChoice;
					break;
				case 2:
					iCHEATFSMultChoice = iCheatChoice;
					break;
				case 4:
					iCHEATFSTypeChoice = iCheatChoice;
					break;
			}
		}

		public bool ShouldRabbitTrigger()
		{
			return iRabbitTrigger == 1;
		}

		public bool ShouldDragonTrigger()
		{
			return iDragonState > 0;
		}
		
		public SlotSymbolPosition[] GetRabbitShape()
		{
			return listRabbitWilds.ToArray();
		}

		public SlotSymbolPosition[][] GetDragonShapes()
		{
			// Builds arrays of clones rather than handing out the stored positions.
			var arr = new SlotSymbolPosition[listDragonWilds.Count][];
			for (var i = 0; i < arr.Length; i++)
			{
				arr[i] = new SlotSymbolPosition[listDragonWilds[i].Count];
				for (var j = 0; j < arr[i].Length; j++)
				{
					arr[i][j] = listDragonWilds[i][j].Clone();
				}
			}
			return arr;
		}

		/// <summary>
		/// Sets numDragons distinct bits inside one block of five: block 2 with IDs 1 and 3 sets
		/// bits 11 and 13 (state 10240), selecting DragonPattern_11 and DragonPattern_13. Zero
		/// clears the override.
		/// </summary>
		public void SetCheatedDragonTrigger(int numDragons)
		{
			if (numDragons == 0)
			{
				iCHEATDragonState = -1;
			}
			else
			{
				var randomGridIndices = new PhantomWeightTable();
				for (int i = 0; i < 5; i++)
				{
					randomGridIndices.AddWeightPair(i, 1);
				}
	
				iCHEATDragonState = 0;
			
				var randomCard = SDRandomSingleton.Instance.IntRange(0, 5);
				for (int i = 0; i < numDragons; i++)
				{
					var id = randomGridIndices.GetWeightedRandomID();

					iCHEATDragonState += (int) Mathf.Pow(2, id + 5 * randomCard);
					randomGridIndices.RemoveWeight(id);
				}
			}
		}

		public int GetFSCount(int index)
		{
			return GetArrayListValueAt(FS_COUNT_VALUES, index);
		}

		public int GetFSMultiplier(int index)
		{
			return GetArrayListValueAt(FS_MULT_VALUES, index);
		}
	}
}
