/*
 * Drives the random outcomes of a slot game with a grid of 20 cells, 5 reels by 4 rows. On a base
 * spin it rolls how many random wilds appear and builds the whole pick bonus in advance, including
 * how many free spins it awards. It also chooses which free spin will be the scripted room spin.
 * During free spins it advances a spin counter and rolls the room wheel multiplier, and
 * GetNextReelStop substitutes fixed stops on reel set 3 for the scripted spin. Suspect, weapon and
 * room cards come from weight tables whose entries are removed as they are drawn and restored when
 * each new bonus is built.
 */
using UnityEngine;
using System.Collections.Generic;
using Unity.IL2CPP.CompilerServices;

namespace RENNOTIA.Foundation.Slot.Hydra.OriginalIP2015HD.ClueConfidential
{
    [Il2CppSetOption(Option.NullChecks, false)]
    [Il2CppSetOption(Option.ArrayBoundsChecks, false)]
    [Il2CppSetOption(Option.DivideByZeroChecks, false)]
    public class ClueConfidentialMathModel : HydraPhantomMathModel
    {
        /// <summary>
        /// Names of weight and value tables registered with the base class in the constructor and
        /// fetched by name through GetWeightTable and GetArrayList.
        /// </summary>
        private const string BG_RANDOM_WILDS_TABLE = "BG_Random_Wilds";
        private const string FS_ROOM_WHEEL_TABLE = "FS_Room_Wheel";
        private const string PICKEM_SCENARIO_TABLE = "Pick_Scenario";
        private const string PICKEM_BONUS_SPINS_TABLE = "Pick_Bonus_Spin_Weights";
        private const string ROOM_SCRIPTED_SPIN_TABLE = "Scripted_Room_Top_Spin_Stops";
        private const string BONUS_PICK_QUANTITIES = "Pick_Field_Quantities";

        /// <summary>
        /// Set only by RollRoomWheelMultiplier; it is true for the one free spin whose reel stops
        /// come from pScriptedStops.
        /// </summary>
        public bool bScriptedSpin;

        private int numRandomWilds;
        /// <summary>
        /// Decimal code read by GetFirstPicksForScenario; each of its five digits can force one
        /// first pick.
        /// </summary>
        private int iPickemScenario;
        private int iWheelMultiplier;
        private int numFreeSpins;
        /// <summary>
        /// Zero-based index of the scripted free spin, compared with iCurrentFSIndex, which starts
        /// at -1 and rises by one per free spin.
        /// </summary>
        private int iRoomScriptedIndex;
        private int iCurrentFSIndex;
        
        /// <summary>
        /// One stop per reel, unpacked from a single base-64 number in RollRoomWheelMultiplier.
        /// </summary>
        private int[] pScriptedStops = new int[5];
        /// <summary>
        /// Ordered prize sequence for the pick bonus, built in full on the base spin before the
        /// bonus is played.
        /// </summary>
        private PhantomPickemPrizeList ppplBonusResult = new PhantomPickemPrizeList();
        private List<SlotSymbolPosition> list_RandomWildPositions = new List<SlotSymbolPosition>();
        /// <summary>
        /// Holds IDs 0–19, one per grid cell as numbered by SymbolPositionToID.
        /// </summary>
        private PhantomWeightTable randomPositions = new PhantomWeightTable();
        private PhantomWeightTable randomSuspects = new PhantomWeightTable();
        private PhantomWeightTable randomWeapons = new PhantomWeightTable();
        private PhantomWeightTable randomRooms = new PhantomWeightTable();

        /// <summary>
        /// Each override takes effect only when it is 0 or more; -1 leaves the weighted roll in
        /// place.
        /// </summary>
        public int CHEAT_numRandomWilds = -1;
        public int CHEAT_iPrizeToWin = -1;
        public int CHEAT_iWheelMultiplier = -1;
        public int CHEAT_numFreeSpins = -1;

        public ClueConfidentialMathModel()
        {
            ReelProbKeys.Add("Main");
            ReelProbKeys.Add("Free_Suspect");
            ReelProbKeys.Add("Free_Weapon");
            ReelProbKeys.Add("Free_Room");
            ReelProbKeys.Add("Free_Weapon_Overlay");
            WeightKeys.Add(BG_RANDOM_WILDS_TABLE);
            WeightKeys.Add(FS_ROOM_WHEEL_TABLE);
            WeightKeys.Add(PICKEM_SCENARIO_TABLE);
            WeightKeys.Add(PICKEM_BONUS_SPINS_TABLE);
            WeightKeys.Add(ROOM_SCRIPTED_SPIN_TABLE);
            ValueKeys.Add(BONUS_PICK_QUANTITIES);
            // Fills the card tables so prizes can be drawn before the first SetUpPickemPrizeList.
            ResetCardTables();
        }

        /// <summary>
        /// Gives every card ID weight 1: suspects 3–8, weapons 9–14 and rooms 15–23. Each ID is
        /// removed and re-added, which puts back IDs that GetPrizeForType removed.
        /// </summary>
        protected void ResetCardTables()
        {
            for (var i = 0; i < 6; ++i)
            {
                randomSuspects.RemoveWeight(3 + i);
                randomSuspects.AddWeightPair(3 + i, 1);
                
                randomWeapons.RemoveWeight(9 + i);
                randomWeapons.AddWeightPair(9 + i, 1);
            }
            
            for (var i = 0; i < 9; ++i)
            {
                randomRooms.RemoveWeight(15 + i);
                randomRooms.AddWeightPair(15 + i, 1);
            }
        }

        /// <summary>
        /// Uses the same remove-then-add reset for the 20 cell IDs, so wild positions can be drawn
        /// without repeats.
        /// </summary>
        protected void ResetRandomPositionTable()
        {
            for (var i = 0; i < 20; ++i)
            {
                randomPositions.RemoveWeight(i);
                randomPositions.AddWeightPair(i, 1);
            }
        }

        public override int GetNextReelStop(int iReelSetId, int iReel)
        {
            // Reel set 3 on the scripted free spin uses the stops unpacked by
            // RollRoomWheelMultiplier; every other spin defers to the base class.
            if(iReelSetId == 3 && iCurrentFSIndex == iRoomScriptedIndex)
            {
                return pScriptedStops[iReel];
            }
        
            return base.GetNextReelStop(iReelSetId, iReel);
        }

        protected override int[][][] SetMysteryReplacementSymbols(bool bDoingFreeSpins)
        {
            if(!bDoingFreeSpins)
            {
                // On a base spin the wilds and the bonus are rolled first, so the scripted index
                // below is drawn from the numFreeSpins just computed.
                SetUpRandomWilds();
                SetUpPickemPrizeList();
                // Set to -1 so the first free spin's increment yields index 0.
                iCurrentFSIndex = -1;
                iRoomScriptedIndex = SDRandomSingleton.Instance.IntRange(0, numFreeSpins);
            }
            else
            {
                // The increment comes before the roll so that RollRoomWheelMultiplier compares
                // against this spin's index.
                iCurrentFSIndex++;
                RollRoomWheelMultiplier();
            }

            return base.SetMysteryReplacementSymbols(bDoingFreeSpins);
        }

        protected void RollRoomWheelMultiplier()
        {
            bScriptedSpin = false;
            
            // Skipped when numFreeSpins is 0.
            if(iCurrentFSIndex == iRoomScriptedIndex && numFreeSpins != 0)
            {
                // The scripted spin always gets multiplier 50, and the wheel override does not
                // apply to it.
                iWheelMultiplier = 50;
                
                var stops = GetWeightTable(ROOM_SCRIPTED_SPIN_TABLE).GetWeightedRandomID();
                
                for(var i = 0; i < 5; ++i)
                {
                    // The table ID packs five base-64 digits, reel 0 highest. Example: 2*64^4 + 5
                    // = 33554437 gives stops 2, 0, 0, 0, 5.
                    pScriptedStops[i] = (stops / (int)Mathf.Pow(64, 4 - i)) % 64;
                }
                
                bScriptedSpin = true;
            }
            else
            {
                iWheelMultiplier = CHEAT_iWheelMultiplier > -1 ? CHEAT_iWheelMultiplier : GetWeightTable(FS_ROOM_WHEEL_TABLE).GetWeightedRandomID();
            }
        }

        protected void SetUpRandomWilds()
        {
            // Sets the count of cells GetListOfRandomWilds returns, including the starting cell.
            numRandomWilds = CHEAT_numRandomWilds > -1 ? CHEAT_numRandomWilds : GetWeightTable(BG_RANDOM_WILDS_TABLE).GetWeightedRandomID();
        }

        /// <summary>
        /// Splits a number into five decimal digits, most significant first. Example: 12030 gives
        /// 1, 2, 0, 3, 0. A sixth digit would stay in the first element.
        /// </summary>
        protected int[] GetFirstPicksForScenario(int iScenario)
        {
            var iScenarios = new int[5];
            var iMod = 10000;
            var iPS = iScenario;
            for (var i = 0; i < 5; ++i)
            {
                iScenarios[i] = iPS / iMod;
                iPS = iPS % iMod;
                iMod /= 10;
            }

            return iScenarios;
        }

        protected void SetUpPickemPrizeList()
        {
            ppplBonusResult.Clear();
            ResetCardTables();
            var ppltTempPrizeList = new PhantomPickemPrizeList();
            
            iPickemScenario = GetWeightTable(PICKEM_SCENARIO_TABLE).GetWeightedRandomID();
            
            // A digit d above 0 forces a prize of type d − 1 to the front of the bonus; a 0 adds
            // nothing.
            var iMand = GetFirstPicksForScenario(iPickemScenario);
            for (var i = 0; i < iMand.Length; ++i)
            {
                if(iMand[i] > 0)
                {
                    ppplBonusResult.AddPrize(PhantomPickemPrize.Mystery,iMand[i] - 1);
                }
            }
            // Only the forced picks are shuffled here, so they stay ahead of everything taken from
            // the field.
            ppplBonusResult.Shuffle();
            
            // Element i is how many prizes of group i go into the field: 0 free spins, 1 suspects,
            // 2 weapons and 3 rooms, drawn through GetPrizeForType.
            var iFieldQtys = GetArrayList(BONUS_PICK_QUANTITIES).ToArray();
            for(var i = 0; i < iFieldQtys.Length; ++i)
            {
                for(var j = 0; j < iFieldQtys[i]; ++j)
                {
                    ppltTempPrizeList.AddPrize(PhantomPickemPrize.Mystery, GetPrizeForType(i));
                }
            }
            
            ppltTempPrizeList.Shuffle();
            // Replaces the shuffled field with a list of spin prizes that ends in one card.
            if(CHEAT_numFreeSpins > -1)
            {
                SetUpCheatedPicks(ppltTempPrizeList);
            }

            // Counts five base spins plus type+1 for each spin prize (types 0–2 give 1–3 spins)
            // taken before the field's first card, which ends the bonus. The forced picks above
            // are not counted here.
            numFreeSpins = 5;
            while(ppltTempPrizeList.CheckNext().iPrizeType <= 2)
            {
                numFreeSpins += ppltTempPrizeList.CheckNext().iPrizeType + 1;
                ppplBonusResult.Add(ppltTempPrizeList.GetNext().Clone());
            }
            // The closing card is either the override prize or the next field prize, which the
            // loop above left unconsumed.
            if(CHEAT_iPrizeToWin > -1)
            {
                ppplBonusResult.AddPrize(PhantomPickemPrize.Mystery, CHEAT_iPrizeToWin);
            }
            else
            {
                ppplBonusResult.Add(ppltTempPrizeList.GetNext().Clone());
            }
        }

        /// <summary>
        /// Group 0 returns the spin table ID less one. Groups 1–3 draw a card and remove it, so it
        /// cannot come up again until ResetCardTables runs. Any other group returns -1.
        /// </summary>
        protected int GetPrizeForType(int iType)
        {
            switch (iType)
            {
                case 0:
                    return GetWeightTable(PICKEM_BONUS_SPINS_TABLE).GetWeightedRandomID() - 1;
                case 1:
                    var iSuspectResult = randomSuspects.GetWeightedRandomID();
                    randomSuspects.RemoveWeight(iSuspectResult);
                    return iSuspectResult;
                case 2:
                    var iWeaponResult = randomWeapons.GetWeightedRandomID();
                    randomWeapons.RemoveWeight(iWeaponResult);
                    return iWeaponResult;
                case 3:
                    var iRoomResult = randomRooms.GetWeightedRandomID();
                    randomRooms.RemoveWeight(iRoomResult);
                    return iRoomResult;
            }

            return -1;
        }

        /// <summary>
        /// Rebuilds listIn so that its spin prizes add CHEAT_numFreeSpins − 5 spins. It acts only
        /// when that remainder is between 0 and three times the spin field quantity; otherwise
        /// listIn is left as it is.
        /// </summary>
        protected void SetUpCheatedPicks(PhantomPickemPrizeList listIn)
        {
            var iCheatsRemaining = CHEAT_numFreeSpins - 5;
            var myArr = new int[3];
            
            if(0 <= iCheatsRemaining && iCheatsRemaining <= GetArrayListValueAt(BONUS_PICK_QUANTITIES, 0) * 3)
            {
                listIn.Clear();
                
                for(var i = 2; i >= 0; --i)
                {
                    // Splits the remainder greedily into 3s, then 2s, then 1s. Example: a
                    // remainder of 7 gives two type-2 prizes (6 spins) and one type-0 prize.
                    myArr[i] = iCheatsRemaining / (i + 1);
                    iCheatsRemaining -= myArr[i] * (i + 1);
                    for(var j = 0; j < myArr[i]; ++j)
                    {
                        listIn.AddPrize(PhantomPickemPrize.Mystery, i);
                    }
                }
                listIn.Shuffle();
                
                // The card is added after the shuffle so it stays last and ends the loop in
                // SetUpPickemPrizeList. Its group comes from IntRange(1, 4) among the card groups.
                listIn.AddPrize(PhantomPickemPrize.Mystery, GetPrizeForType(SDRandomSingleton.Instance.IntRange(1, 4)));
            }
        }

        protected int SymbolPositionToID(SlotSymbolPosition ssp)
        {
            // Rows run from 1 to 4, so reel 2, row 3 gives 2*4 + 3 − 1 = 10.
            return ( ssp.reel * 4 ) + ssp.row - 1;
        }

        protected SlotSymbolPosition IDToSymbolPosition(int iD)
        {
            // Reverses SymbolPositionToID: 10 gives reel 2, row 3.
            return new SlotSymbolPosition(iD / 4, (iD % 4) + 1);
        }

        /// <summary>
        /// The given cell always comes first, followed by numRandomWilds − 1 further cells drawn
        /// without repeats. When numRandomWilds is 0 or 1 the list holds only the given cell.
        /// </summary>
        public List<SlotSymbolPosition> GetListOfRandomWilds(SlotSymbolPosition ssp)
        {
            ResetRandomPositionTable();
            list_RandomWildPositions = new List<SlotSymbolPosition>();
            list_RandomWildPositions.Add(ssp);
            randomPositions.RemoveWeight(SymbolPositionToID(ssp));
            
            for(var i = 1; i < numRandomWilds; ++i)
            {
                var p = randomPositions.GetWeightedRandomID();
                var ssp2 = IDToSymbolPosition(p);
                list_RandomWildPositions.Add(ssp2);
                randomPositions.RemoveWeight(p);
            }

            return list_RandomWildPositions;
        }

        public PhantomPickemPrizeList GetBonusPickemPrizeList()
        {
            // Returns a copy, so callers can walk it without advancing the model's own list.
            return ppplBonusResult.Clone();
        }

        public int GetRoomWheelBonusMultiplier()
        {
            return iWheelMultiplier;
        }
    }
}
