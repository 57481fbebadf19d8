/*
 * Rolls the random outcomes for a slot game's bonus features and hands them out as prize lists. On
 * each base-game spin, SetMysteryReplacementSymbols first rolls the tycoon bonus and the free-spin
 * pick order. The tycoon bonus covers train cards, owned properties and hotel guests. The results
 * are stored in fields that the GetTycoon getters, GetListOfOwnedProperties and the free-spin
 * count methods read later, so they reflect the latest base spin. Tables and value lists are
 * looked up by the names the constructor registers, and cheat properties can force outcomes only
 * while IsCheatingEnabled is true.
 */
using UnityEngine;
using System.Collections.Generic;
using Unity.IL2CPP.CompilerServices;
namespace RENNOTIA.Foundation.Slot.Hydra.MonopolySuperGrandHotel
{
	[Il2CppSetOption(Option.DivideByZeroChecks, false)]
	[Il2CppSetOption(Option.NullChecks, false)]
	[Il2CppSetOption(Option.ArrayBoundsChecks, false)]
	public class MonopolySuperGrandHotelMathModel : HydraPhantomMathModel
	{
		#region Elements that are given a default value
		/// <summary>
		/// Backing fields for the cheat properties below; each keeps its value while cheating is
		/// off, and then the getters return -1, 0, 1, null or false instead.
		/// </summary>
		private bool _bCheatWinCrazyTrain = false;
		private PhantomPickemPrizeList _prizes_CheatGuests = null;
		private PhantomPickemPrizeList _prizes_CheatPropertyPicks = null;

		private int _iCheatElevatorBonusFinalRoom = -1;
		private int _iCheatElevatorBonusFinalFloor = 0;
		private int _iCheatCommunityChestPick = -1;
		private int _iCheatChancePick = -1;
		private int _iCheatChanceMultiplier = 1;
		/// <summary>
		/// Owned property IDs in pick order, refilled by GetListOfOwnedProperties;
		/// GetTycoonChancePickemList indexes it with the chance pick cheat.
		/// </summary>
		private List<int> iCurrentlyOwnedProperties = new List<int>();
		#endregion

		#region Keys and Pseudo Keys
		/// <summary>
		/// Weight table names read through GetWeightTable and registered in WeightKeys; floor
		/// tables are named prefix + floor + suffix for floors 1 to 6.
		/// </summary>
		private const string FS_LIGHTBOX_INDEX_TABLE = "FS_LightBox_Index";
		private const string FS_LIGHTBOX_FLOOR_PREFIX = "FS_LightBox_Floor_";
		private const string FS_LIGHTBOX_FLOOR_SUFFIX = "_Index";
		private const int FS_LIGHTBOX_NUM_FLOORS = 6;
		private const string FS_COUNT_TABLE = "FS_Count";
		private const string TB_CRAZYTRAIN_TRIGGER_TABLE = "TB_Crazy_Train_Trigger";
		private const string TB_CRAZYTRAIN_RICH_TABLE = "TB_Crazy_Train_Rich_Count";
		private const string TB_CRAZYTRAIN_BILLIONAIRE_TABLE = "TB_Crazy_Train_Billionaire_Count";
		private const string TB_RAILROAD_CARD_SET_TABLE = "TB_Railroad_Card_Set_Start_Index";
		private const string TB_GUEST_NORMAL_DESTINATION_TABLE = "TB_Guest_Destination_Normal";
		private const string TB_GUEST_RICH_DESTINATION_TABLE = "TB_Guest_Destination_Rich";
		private const string TB_GUEST_BILLIONAIRE_DESTINATION_TABLE = "TB_Guest_Destination_Billionaire";
		private const string TB_GUEST_RAILROAD_DESTINATION_TABLE = "TB_Guest_Destination_Railroad";
		private const string TB_GUEST_DESTINATION_SPECIAL_TABLE = "TB_Special_Property_Destination";
		private const string TB_RAILROAD_NEW_GUESTS_TABLE = "TB_LandRailRoad_Guests";
		private const string TB_FREEPARKING_CARD_PREFIX = "TB_FreeParking_Card_";
		private const int TB_FREEPARKING_NUM_CARDS = 4;
		private const string TB_WATERWORKS_CARD_PREFIX = "TB_WaterWorks_Card_";
		private const int TB_WATERWORKS_NUM_CARDS = 4;
		private const string TB_COMMUNITYCHEST_CARD_PREFIX = "TB_CommunityChest_Card_";
		private const int TB_COMMUNITYCHEST_NUM_CARDS = 4;

		/// <summary>
		/// Value list names read through GetArrayList and GetArrayListValueAt; property pays use
		/// one key per property ID, 0 to 39.
		/// </summary>
		private const string FS_LIGHTBOX_VALUES = "FS_LightBox_Values";
		private const string TB_PROPERTY_PAYS_PREFIX = "TB_Property_Pays_";
		private const int TB_NUM_PROPERTIES = 40;
		private const string TB_RAILROAD_CARD_VALUES = "TB_Railroad_Cards";
		private const string TB_CHANCE_CARD_VALUES = "TB_Chance_Cards";
		private const string TB_PROPERTY_CARD_VALUES = "TB_Pickable_Property_List";
		#endregion

		private const int FS_SYMBOL_TRIGGER_COUNT = 3;

		/// <summary>
		/// Free spins awarded per trigger, set by SetUpFSPickem to the first entry of
		/// prizes_FreeSpinPickem.
		/// </summary>
		private int iFSCount = 0;

		/// <summary>
		/// Registers every reel, weight table and value list name this model looks up, then creates
		/// the prize lists that SetUpTycoonBonus clears and refills.
		/// </summary>
		public MonopolySuperGrandHotelMathModel() : base()
		{
			int i = 0;

			ReelProbKeys.Add("Main");
			ReelProbKeys.Add("Free");

			WeightKeys.Add(FS_LIGHTBOX_INDEX_TABLE);
			for (i=1; i<=FS_LIGHTBOX_NUM_FLOORS; i++)
			{
				WeightKeys.Add(GetLightBoxFloorKey(i));
			}
			WeightKeys.Add(FS_COUNT_TABLE);
			WeightKeys.Add(TB_CRAZYTRAIN_TRIGGER_TABLE);
			WeightKeys.Add(TB_CRAZYTRAIN_RICH_TABLE);
			WeightKeys.Add(TB_CRAZYTRAIN_BILLIONAIRE_TABLE);
			WeightKeys.Add(TB_RAILROAD_CARD_SET_TABLE);
			WeightKeys.Add(TB_GUEST_NORMAL_DESTINATION_TABLE);
			WeightKeys.Add(TB_GUEST_RICH_DESTINATION_TABLE);
			WeightKeys.Add(TB_GUEST_BILLIONAIRE_DESTINATION_TABLE);
			WeightKeys.Add(TB_GUEST_RAILROAD_DESTINATION_TABLE);
			WeightKeys.Add(TB_GUEST_DESTINATION_SPECIAL_TABLE);
			WeightKeys.Add(TB_RAILROAD_NEW_GUESTS_TABLE);
			// One loop covers all three card sets, which relies on Free Parking, Water Works and
			// Community Chest each having four cards.
			for (i=0; i<TB_FREEPARKING_NUM_CARDS; i++)
			{
				WeightKeys.Add(TB_FREEPARKING_CARD_PREFIX+i);
				WeightKeys.Add(TB_WATERWORKS_CARD_PREFIX+i);
				WeightKeys.Add(TB_COMMUNITYCHEST_CARD_PREFIX+i);
			}

			ValueKeys.Add(FS_LIGHTBOX_VALUES);
			ValueKeys.Add(TB_RAILROAD_CARD_VALUES);
			ValueKeys.Add(TB_CHANCE_CARD_VALUES);
			ValueKeys.Add(TB_PROPERTY_CARD_VALUES);
			for (i=0; i<TB_NUM_PROPERTIES; i++)
			{
				ValueKeys.Add(TB_PROPERTY_PAYS_PREFIX + i);
			}

			prizes_TycoonBonusGuestList = new PhantomPickemPrizeList();
			prizes_TrainPicks = new PhantomPickemPrizeList();
			prizes_AllProperties = new PhantomPickemPrizeList();
			prizes_OwnedProperties = new PhantomPickemPrizeList();
		}

		#region Cheat setters and getters
		/// <summary>
		/// Master switch: every cheat getter below returns its neutral default unless this is true.
		/// </summary>
		public bool IsCheatingEnabled
		{
			get;
			set;
		}
		public bool bCheatWinCrazyTrain
		{
			get { return IsCheatingEnabled && _bCheatWinCrazyTrain; }
			set { _bCheatWinCrazyTrain = value; }
		}
		public PhantomPickemPrizeList prizes_CheatGuests
		{
			get { return IsCheatingEnabled ? _prizes_CheatGuests : null; }
			set { _prizes_CheatGuests = value; }
		}
		public PhantomPickemPrizeList prizes_CheatPropertyPicks
		{
			get { return IsCheatingEnabled ? _prizes_CheatPropertyPicks : null; }
			set { _prizes_CheatPropertyPicks = value; }
		}
		public int iCheatElevatorBonusFinalRoom
		{
			get { return IsCheatingEnabled ? _iCheatElevatorBonusFinalRoom : -1; }
			set { _iCheatElevatorBonusFinalRoom = value; }
		}
		public int iCheatElevatorBonusFinalFloor
		{
			get { return IsCheatingEnabled ? _iCheatElevatorBonusFinalFloor : 0; }
			set { _iCheatElevatorBonusFinalFloor = value; }
		}
		public int iCheatCommunityChestPick
		{
			get { return IsCheatingEnabled ? _iCheatCommunityChestPick : -1; }
			set { _iCheatCommunityChestPick = value; }
		}
		public int iCheatChancePick
		{
			get { return IsCheatingEnabled ? _iCheatChancePick : -1; }
			set { _iCheatChancePick = value; }
		}
		public int iCheatChanceMultiplier
		{
			get { return IsCheatingEnabled ? _iCheatChanceMultiplier : 1; }
			set { _iCheatChanceMultiplier = value; }
		}
		#endregion

		private string GetLightBoxFloorKey(int iFloor)
		{
			return FS_LIGHTBOX_FLOOR_PREFIX + iFloor.ToString() + FS_LIGHTBOX_FLOOR_SUFFIX;
		}

		/// <summary>
		/// Uses iFSCount from the latest SetUpFSPickem, so 3 or more bonus symbols award iFSCount
		/// spins and 2 award none; retriggers follow the same rule.
		/// </summary>
		public override int GetNumberOfInitialFreeSpins(int nBonusSymbols)
		{
			return (nBonusSymbols >= FS_SYMBOL_TRIGGER_COUNT) ? iFSCount : 0;
		}

		public override int GetNumberOfRetriggerFreeSpins(int nBonusSymbols)
		{
			return GetNumberOfInitialFreeSpins(nBonusSymbols);
		}

		protected override int[][][] SetMysteryReplacementSymbols(bool bDoingFreeSpins)
		{
			// Bonus outcomes are rolled only on base spins, so during free spins the tycoon and
			// free-spin data from the triggering spin stay in place.
			if (!bDoingFreeSpins)
			{
				SetUpTycoonBonus();
				SetUpFSPickem();
			}
			return base.SetMysteryReplacementSymbols(bDoingFreeSpins);
		}

		private PhantomPickemPrizeList prizes_TycoonBonusGuestList;
		private PhantomPickemPrizeList prizes_TrainPicks;
		private PhantomPickemPrizeList prizes_AllProperties;
		private PhantomPickemPrizeList prizes_OwnedProperties;
		private PhantomWeightTable weightTable_UnownedProperties;
		private PhantomWeightTable weightTable_OwnedProperties;

		/// <summary>
		/// Railroad card values pack three guest counts as base-11 digits, and destination codes 0,
		/// 1 and 2 match the IDs of the guest destination tables.
		/// </summary>
		private const int NUM_RAILROAD_CARDS = 4;
		private const int BASE_RAILROAD_ENCODED = 11;
		private const int DESTINATION_OWNED = 0;
		private const int DESTINATION_UNOWNED = 1;
		private const int DESTINATION_SPECIAL = 2;
		private const int NUM_PROPERTY_PICKS = 5;

		/// <summary>
		/// Decodes four railroad cards and may turn one into the crazy train. Shuffles the train
		/// picks so that the first one picks the guest counts, picks five owned properties, then
		/// gives each guest a destination.
		/// </summary>
		private void SetUpTycoonBonus()
		{
			int[][] railroadCardDestinations = new int[NUM_RAILROAD_CARDS][];
			int i, j, k;
			int iTrainCardSetStartIndex = GetWeightTable(TB_RAILROAD_CARD_SET_TABLE).GetWeightedRandomID();
			bool bIsCrazyTrain;
			int crazyTrainCard = -1;
			int pickComboValue;
			// True only when cheating is on and a cheat guest list is set; that list then sets the
			// chosen card's counts and the guest prizes.
			bool bCheatingEnabled = (prizes_CheatGuests != null);
			int cheatedCrazyCard = 0;

			// reset variables
			weightTable_UnownedProperties = new PhantomWeightTable();
			weightTable_OwnedProperties = new PhantomWeightTable();
	
			prizes_TycoonBonusGuestList.Clear();
			prizes_AllProperties.Clear();
			prizes_OwnedProperties.Clear();
			prizes_TrainPicks.Clear();

			for (i=0; i<NUM_RAILROAD_CARDS; i++)
			{
				// Cards are read one after another from the rolled start index, so the card list
				// needs at least start + 4 entries.
				int cardIndex = GetArrayListValueAt(TB_RAILROAD_CARD_VALUES, i + iTrainCardSetStartIndex);
				int currentBase = 1;
				railroadCardDestinations[i] = new int[3];
				// Digits come out most significant first into index 0 (normal), 1 (rich) and 2
				// (billionaire); for example 134 = 1*121 + 1*11 + 2 decodes to [1, 1, 2].
				for (j=railroadCardDestinations[i].Length-1; j >= 0; j--)
				{
					railroadCardDestinations[i][j] = (cardIndex / currentBase) % BASE_RAILROAD_ENCODED; // this is how we extract out which destinations are stored
					currentBase *= BASE_RAILROAD_ENCODED;
				}
			}

			// The crazy-win cheat forces the crazy train; otherwise a trigger table ID of 1 sets
			// it off.
			bIsCrazyTrain = bCheatWinCrazyTrain || (GetWeightTable(TB_CRAZYTRAIN_TRIGGER_TABLE).GetWeightedRandomID() == 1);
			if (bIsCrazyTrain)
			{
				crazyTrainCard = SDRandomSingleton.Instance.IntRange(0,4); // don't quite yet know which one it is
				// A crazy-train card gets no normal guests, and its rich and billionaire counts
				// come from their own tables.
				railroadCardDestinations[crazyTrainCard][0] = 0;
				railroadCardDestinations[crazyTrainCard][1] = GetWeightTable(TB_CRAZYTRAIN_RICH_TABLE).GetWeightedRandomID();
				railroadCardDestinations[crazyTrainCard][2] = GetWeightTable(TB_CRAZYTRAIN_BILLIONAIRE_TABLE).GetWeightedRandomID();
				if (bCheatWinCrazyTrain && bCheatingEnabled)
				{
					cheatedCrazyCard = crazyTrainCard;
				}
			}
	
			// The cheated card is the crazy card under the crazy-win cheat and card 0 otherwise.
			// Its counts are rebuilt by tallying each cheat guest's iPrizeType, so types 0, 1, 1
			// give [1, 2, 0]. Reset rewinds the list for the guest step below.
			if (bCheatingEnabled) // override everything
			{
				for (j=0; j<railroadCardDestinations[cheatedCrazyCard].Length; j++)
				{
					railroadCardDestinations[cheatedCrazyCard][j] = 0;
				}
				while (prizes_CheatGuests.CheckNext() != null)
				{
					railroadCardDestinations[cheatedCrazyCard][prizes_CheatGuests.GetNext().iPrizeType]++;
				}

				prizes_CheatGuests.Reset();
			}
		
			for (i=0; i<NUM_RAILROAD_CARDS; i++)
			{
				// For example counts [1, 2, 0] score 1 + 4 + 0 = 5.
				int iRailroadValue = 0;
				for (j=0; j<railroadCardDestinations[i].Length; j++)
				{
					iRailroadValue += (j == 1 ? 2 : 1) * railroadCardDestinations[i][j]; // it counts double for rich guests
				}
				// The crazy card is tagged with type -1 and the other cards keep their card index;
				// the shuffle loop maps -1 back to the crazy card.
				prizes_TrainPicks.AddPrize(iRailroadValue, ((crazyTrainCard == i) ? -1 : i));
			}

			// Only the first entry after shuffling matters, since it picks which card's counts
			// become guests; with cheats on, shuffling repeats until that entry is the crazy or
			// cheated card.
			do
			{
				do
				{
					prizes_TrainPicks.Shuffle();
					pickComboValue = (prizes_TrainPicks.CheckNext().iPrizeType == -1 ? crazyTrainCard : prizes_TrainPicks.CheckNext().iPrizeType);
				}
				while (bCheatWinCrazyTrain && (pickComboValue != crazyTrainCard));
			}
			while (bCheatingEnabled && (pickComboValue != cheatedCrazyCard));

			//set up the weight tables of ownership
			for (i=0; i<GetArrayList(TB_PROPERTY_CARD_VALUES).Count; i++)
			{
				// Every pickable property starts unowned with weight 1 and enters the full list
				// with value 0; the shuffled list order is the property pick order.
				weightTable_UnownedProperties.AddWeightPair(GetArrayListValueAt(TB_PROPERTY_CARD_VALUES, i), 1);
				prizes_AllProperties.AddPrize(0, GetArrayListValueAt(TB_PROPERTY_CARD_VALUES, i));
			}
			prizes_AllProperties.Shuffle();
			 
			// Cheat picks go first and the rest follow in a weighted random order drawn without
			// replacement. The unowned table, drained by those draws, is then refilled from the
			// rebuilt list. Reset rewinds the list so the five picks below start at its front.
			if(prizes_CheatPropertyPicks != null)
			{
				prizes_AllProperties.Clear();
				while(prizes_CheatPropertyPicks.CheckNext() != null)
				{
					var clonePrize = prizes_CheatPropertyPicks.GetNext().Clone();
					prizes_AllProperties.Add(clonePrize);
					weightTable_UnownedProperties.RemoveWeight(clonePrize.iPrizeType);
				}
				while(weightTable_UnownedProperties.GetTotalWeight() > 0)
				{
					var itemweight = weightTable_UnownedProperties.GetWeightedRandomID();
					prizes_AllProperties.AddPrize(0,itemweight);
					weightTable_UnownedProperties.RemoveWeight(itemweight);
				}
				while(prizes_AllProperties.CheckNext() != null)
				{
					weightTable_UnownedProperties.AddWeightPair(prizes_AllProperties.GetNext().iPrizeType, 1);
				}
				prizes_AllProperties.Reset();
			}

			// The first five list entries become owned: they join the owned list and table and
			// leave the unowned table, which splits the properties between the two tables.
			for (i=0; i<NUM_PROPERTY_PICKS; i++)
			{
				int iPropertyID = prizes_AllProperties.GetNext().iPrizeType;
				prizes_OwnedProperties.AddPrize(0, iPropertyID);
				weightTable_OwnedProperties.AddWeightPair(iPropertyID, 1);
				weightTable_UnownedProperties.RemoveWeight(iPropertyID);
			}
			prizes_AllProperties.Reset();

			// Refreshes iCurrentlyOwnedProperties in pick order for the chance pick cheat.
			GetListOfOwnedProperties();

			// Each guest type takes its count from the chosen card and rolls a destination kind
			// from its own table. Owned and unowned kinds pick a property, and the special kind
			// picks from the special table. The destination becomes the prize value and the guest
			// type the prize type.
			for (i=0; i<3; i++)
			{
				int iDestinationTypeCount = railroadCardDestinations[pickComboValue][i];
				for (j=0; j<iDestinationTypeCount; j++)
				{
					int iDestinationType = GetWeightTable(GetKeyForGuestDestinationTypeWeightTable(i)).GetWeightedRandomID();
					int iGuestPrizeValue = 0;
					switch (iDestinationType)
					{
					case DESTINATION_SPECIAL: // special
						iGuestPrizeValue = GetWeightTable(TB_GUEST_DESTINATION_SPECIAL_TABLE).GetWeightedRandomID();
						break;
					case DESTINATION_OWNED: // owned
						iGuestPrizeValue = weightTable_OwnedProperties.GetWeightedRandomID();
						break;
					case DESTINATION_UNOWNED: // unowned
						iGuestPrizeValue = weightTable_UnownedProperties.GetWeightedRandomID();
						break;
					}

					// In cheat mode the cheat guests are copied in order instead; their number
					// matches the loop because the chosen card's counts were tallied from that
					// same list.
					if (bCheatingEnabled)
					{
						//assume that each prize list's start position is reset
						prizes_TycoonBonusGuestList.Add(_prizes_CheatGuests.GetNext().Clone());
					}
					else
					{
						prizes_TycoonBonusGuestList.AddPrize(iGuestPrizeValue, i);
					}
				}
			}
			prizes_TycoonBonusGuestList.Shuffle();
		}

		/// <summary>
		/// Maps guest types 0, 1 and 2 to their destination tables; any other ID gives no table
		/// name.
		/// </summary>
		private string GetKeyForGuestDestinationTypeWeightTable(int iGuestTypeID)
		{
			switch(iGuestTypeID)
			{
			case 0:
				return TB_GUEST_NORMAL_DESTINATION_TABLE;
			case 1:
				return TB_GUEST_RICH_DESTINATION_TABLE;
			case 2:
				return TB_GUEST_BILLIONAIRE_DESTINATION_TABLE;
			default:
				return string.Empty;
			}
		}

		private PhantomPickemPrizeList prizes_FreeSpinPickem = new PhantomPickemPrizeList();
		/// <summary>
		/// Drains the free-spin count table by drawing without replacement, giving a weighted
		/// random order of every count; the first becomes iFSCount and the whole order is the
		/// free-spin pick-em.
		/// </summary>
		private void SetUpFSPickem()
		{
			int id;
			PhantomWeightTable table = Loader.GetWeightTable(FS_COUNT_TABLE);
			prizes_FreeSpinPickem.Clear();
			while(table.GetTotalWeight() > 0)
			{
				id = table.GetWeightedRandomID();
				prizes_FreeSpinPickem.AddPrize(id, 0);
				table.RemoveWeight(id);
			}
			iFSCount = (int)prizes_FreeSpinPickem.CheckNext().iPrizeValue;
		}

		/// <summary>
		/// Each lightbox is drawn from the current floor's table. A negative value moves up one
		/// floor, zero stays on the floor, and the first positive value ends the list. Cheats can
		/// fix the floor and the first room.
		/// </summary>
		public PhantomPickemPrizeList GetElevatorBonusPrizeList(int iStartingFloor)
		{
			int value = 0;
			int floor = iStartingFloor;
			int lightboxid = 0;
			PhantomPickemPrizeList prizelist = new PhantomPickemPrizeList();

			if (iCheatElevatorBonusFinalFloor > 0)
			{
				floor = iCheatElevatorBonusFinalFloor;
			}

			if (iCheatElevatorBonusFinalRoom != -1)
			{
				int iRoom;
				if(iCheatElevatorBonusFinalFloor > 0) // selected floor and room, so we don't need to roll floor
				{
					// Seven slots per floor: floor 2, room 3 gives 7*1 + 3 = 10, wrapped into the
					// 40 values.
					iRoom = ((FS_LIGHTBOX_NUM_FLOORS + 1) * (iCheatElevatorBonusFinalFloor-1) + iCheatElevatorBonusFinalRoom) % TB_NUM_PROPERTIES;
				}
				else
				{
					// With no cheat floor, the floor is rolled at random before the room is placed
					// on it.
					floor = SDRandomSingleton.Instance.IntRange(1,FS_LIGHTBOX_NUM_FLOORS + 1);
					iRoom = ((FS_LIGHTBOX_NUM_FLOORS + 1) * (floor-1) + iCheatElevatorBonusFinalRoom) % TB_NUM_PROPERTIES;
				}
				value = GetArrayListValueAt(FS_LIGHTBOX_VALUES, iRoom);
				if (value < 0)
				{
					floor++;
				}
				prizelist.AddPrize(value, iRoom);
			}
		
			// Stops at the first positive value; a cheat room with a positive value skips the loop
			// and ends the bonus on that room.
			while (value < 1)
			{
				// Floor 0 draws from the index table across all floors and takes the floor from
				// the ID, so ID 15 gives 1 + 15/7 = floor 3.
				if (floor == 0) // first lightbox of the elevator bonus
				{
					lightboxid = GetWeightTable(FS_LIGHTBOX_INDEX_TABLE).GetWeightedRandomID();
					floor = 1 + (lightboxid / (FS_LIGHTBOX_NUM_FLOORS + 1));
				}
				else
				{
					lightboxid = GetWeightTable(GetLightBoxFloorKey(floor)).GetWeightedRandomID();
				}

				value = GetArrayListValueAt(FS_LIGHTBOX_VALUES, lightboxid);
				// Non-positive values are stored as 0, but the raw value still decides whether the
				// floor goes up.
				prizelist.AddPrize((value > 0) ? value : 0, lightboxid);
				if (value < 0)
				{
					floor++;
				}
			}

			return prizelist;
		}
	
		public PhantomPickemPrizeList GetFreeSpinsPickemPrizeList()
		{
			return prizes_FreeSpinPickem.Clone();
		}

		/// <summary>
		/// Pays exist only for the property IDs registered in the constructor, 0 to 39.
		/// </summary>
		public int[] GetPayArrayForProperty(int iPropertyID)
		{
			return GetArrayList(TB_PROPERTY_PAYS_PREFIX + iPropertyID).ToArray();
		}
		
		public PhantomPickemPrizeList GetTycoonTrainPickemList()
		{
			return prizes_TrainPicks.Clone();
		}

		public PhantomPickemPrizeList GetTycoonPropertiesPickemList()
		{
			return prizes_AllProperties.Clone();
		}

		public PhantomPickemPrizeList GetTycoonHotelGuestsList()
		{
			return prizes_TycoonBonusGuestList.Clone();
		}

		/// <summary>
		/// Pairs each chance card with the next owned property in shuffled order, so it needs at
		/// least as many owned properties as chance cards. The multiplier cheat replaces every
		/// value when it is above 1. The pick cheat reshuffles until the first card's property
		/// matches that index of iCurrentlyOwnedProperties.
		/// </summary>
		public PhantomPickemPrizeList GetTycoonChancePickemList()
		{
			PhantomPickemPrizeList prizeList = new PhantomPickemPrizeList();
			int iPrizeValue;
			int iPropertyID;

			prizes_OwnedProperties.Shuffle();
			for (int i=0; i < GetArrayList(TB_CHANCE_CARD_VALUES).Count; i++)
			{
				iPrizeValue = iCheatChanceMultiplier > 1 ? iCheatChanceMultiplier:GetArrayListValueAt(TB_CHANCE_CARD_VALUES, i);
				iPropertyID = prizes_OwnedProperties.GetNext().iPrizeType;
				prizeList.AddPrize(iPrizeValue, iPropertyID);
			}
			prizes_OwnedProperties.Reset();
			do
			{
				prizeList.Shuffle();
			}
			while(iCheatChancePick != -1 && iCurrentlyOwnedProperties[iCheatChancePick] != prizeList.CheckNext().iPrizeType);

			return prizeList;
		}
	
		/// <summary>
		/// Draws how many new guests arrive, then a destination kind per guest: 0 picks an owned
		/// property, 1 an unowned one, and any other kind leaves -1; every guest gets the given
		/// guest type.
		/// </summary>
		public PhantomPickemPrizeList GetTycoonRailroadNewGuestsList(int iGuestType)
		{
			PhantomPickemPrizeList prizeList = new PhantomPickemPrizeList();
			int guestCount = GetWeightTable(TB_RAILROAD_NEW_GUESTS_TABLE).GetWeightedRandomID();
			int guestDestinationType = -1;

			for (int i=0; i<guestCount; i++)
			{
				guestDestinationType = GetWeightTable(TB_GUEST_RAILROAD_DESTINATION_TABLE).GetWeightedRandomID();
				int iGuestPrizeValue = -1;
				if (guestDestinationType == 0)
				{
					iGuestPrizeValue = weightTable_OwnedProperties.GetWeightedRandomID();
				}
				else if (guestDestinationType == 1)
				{
					iGuestPrizeValue = weightTable_UnownedProperties.GetWeightedRandomID();
				}
				prizeList.AddPrize(iGuestPrizeValue, iGuestType);
			}
			prizeList.Shuffle();
			return prizeList;
		}
	
		/// <summary>
		/// Each of the four cards rolls its own table, and the drawn ID becomes the prize value
		/// before the list is shuffled.
		/// </summary>
		public PhantomPickemPrizeList GetTycoonFreeParkingPickemList()
		{
			PhantomPickemPrizeList prizeList = new PhantomPickemPrizeList();
			int iRandom;

			for (int i=0; i<TB_FREEPARKING_NUM_CARDS; i++)
			{
				iRandom = GetWeightTable(TB_FREEPARKING_CARD_PREFIX + i).GetWeightedRandomID();
				prizeList.AddPrize(iRandom, 0);
			}
			prizeList.Shuffle();
			return prizeList;
		}

		/// <summary>
		/// Same pattern as Free Parking, using the Water Works tables.
		/// </summary>
		public PhantomPickemPrizeList GetTycoonWaterWorksPickemList()
		{
			PhantomPickemPrizeList prizeList = new PhantomPickemPrizeList();
			int iRandom;

			for (int i=0; i<TB_WATERWORKS_NUM_CARDS; i++)
			{
				iRandom = GetWeightTable(TB_WATERWORKS_CARD_PREFIX + i).GetWeightedRandomID();
				prizeList.AddPrize(iRandom, 0);
			}
			prizeList.Shuffle();
			return prizeList;
		}

		/// <summary>
		/// The drawn ID serves as both value and type. With the pick cheat, card 0 takes the cheat
		/// value and the shuffle is skipped so it stays first, though card 0's table is still
		/// drawn.
		/// </summary>
		public PhantomPickemPrizeList GetTycoonCommunityChestPickemList()
		{
			PhantomPickemPrizeList prizeList = new PhantomPickemPrizeList();
			int iRandom;

			for (int i=0; i<TB_COMMUNITYCHEST_NUM_CARDS; i++)
			{
				iRandom = GetWeightTable(TB_COMMUNITYCHEST_CARD_PREFIX + i).GetWeightedRandomID();
				if (iCheatCommunityChestPick != -1 && i == 0)
				{
					prizeList.AddPrize(iCheatCommunityChestPick, iCheatCommunityChestPick);
				}
				else
				{
					prizeList.AddPrize(iRandom, iRandom);
				}
			}
			if (iCheatCommunityChestPick == -1)
			{
				prizeList.Shuffle();
			}
			return prizeList;
		}

		public int[] GetListOfPickableProperties()
		{
			return GetArrayList(TB_PROPERTY_CARD_VALUES).ToArray();
		}

		/// <summary>
		/// Rebuilds the shared list from the owned prize list and rewinds its cursor; it returns
		/// the field itself, so a caller's list changes on the next call.
		/// </summary>
		public List<int> GetListOfOwnedProperties()
		{
			iCurrentlyOwnedProperties.Clear();
			while (prizes_OwnedProperties.CheckNext() != null)
			{
				iCurrentlyOwnedProperties.Add(prizes_OwnedProperties.GetNext().iPrizeType);
			}
			prizes_OwnedProperties.Reset();
			return iCurrentlyOwnedProperties;
		}
	}
}
