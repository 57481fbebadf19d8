/*
 * Holds the game's math data: twelve symbol names and pay entries, reel weights for two reel sets,
 * bonus weights, pick-prize tables, and the per-reel forced outcomes written into the inherited
 * cheat tables. SetReelProb fills reel weights, bonus weights and pays from one loader in a single
 * pass, and InitSymbolPays runs last in it. The game reads the data back through GetSymbolPays,
 * GetReelProbsForSet and GetFreeSpinPicks. DetermineIfBonusIsTriggered runs the base check first
 * and then an extra trigger that can only set bFreeSpinsTriggered. The game's debug buttons call
 * cheatSetMysterySymbolOnReel and ClearCheat, which write and clear the same cheat slots.
 */
using UnityEngine;

namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.PreciousJade
{
    public class PreciousJadeMathModel : HydraPhantomMathModel
    {
        protected int symbol_Count = NUM_SYMBOLS; //number of UNIQUE symbols (including scatter and bonus)
        /// <summary>
        /// Matches the 50 paylines that the game sets in InitPreAssetVariables.
        /// </summary>
        protected int payline_Count = 50;
        protected int iCheatMysteryValue_Reel0;
        protected int iCheatMysteryValue_Reel1;
        protected int iCheatMysteryValue_Reel2;
        protected int iCheatMysteryValue_Reel3;
        protected int iCheatMysteryValue_Reel4;

        /// <summary>
        /// The index order here is the symbol id used throughout the game: 0 is the wild, 7 to 10
        /// are the four ids the game treats as royal, and 11 is the scatter. The array is replaced
        /// after the base call, so any names the base set are dropped.
        /// </summary>
        protected override void DeclareSymbolNames()
        {
            base.DeclareSymbolNames();
            symbolNames = new string[symbol_Count];
            symbolNames[0] = "Dragon (WILD)";
            symbolNames[1] = "Knocker";
            symbolNames[2] = "Tree";
            symbolNames[3] = "Coins";
            symbolNames[4] = "Fan";
            symbolNames[5] = "White Flower";
            symbolNames[6] = "Blue Flower";
            symbolNames[7] = "Ace";
            symbolNames[8] = "King";
            symbolNames[9] = "Queen";
            symbolNames[10] = "Jack";
            symbolNames[11] = "Butterfly (SCATTER)";
        }

        private enum PreciousJadeBonus
        {
            FreeSpins = 2,
            RetriggerBonus = 4,
            PickEm = 6,
            TransOutTally = 8
        }

        /// <summary>
        /// Loads reel weights for both sets (0 main, 1 free spins) and the bonus weights, then the
        /// pay table. InitSymbolPays runs last and replaces payPerSymbol as a whole.
        /// </summary>
        public void SetReelProb(PreciousJadeMathLoader loadedFile)
        {
            int id = 0;
            reelProbs[id] = loadedFile.ReadReelProbsOnUICoreView(id);
            reelProbs[1] = loadedFile.ReadReelProbsOnUICoreView(1);
            bonusProbs = loadedFile.ReadSpecialProbsOnUICoreView();
            InitSymbolPays(loadedFile);
        }

        /// <summary>
        /// The names passed must match the loader's entries exactly, bracketed suffixes included,
        /// and the index argument equals the slot in payPerSymbol. Only the wild (four extra flags)
        /// and the scatter (one extra flag) pass more than a name and an index.
        /// </summary>
        protected void InitSymbolPays(PreciousJadeMathLoader loadedFile)
        {
            payPerSymbol = new HydraSymbolPays[symbol_Count];

            payPerSymbol[0] = loadedFile.LoadHydraPhantomSymbolPaysOnUICoreView("Dragon (WILD)", 0, false, true, true, true); // wild
            payPerSymbol[1] = loadedFile.LoadHydraPhantomSymbolPaysOnUICoreView("Knocker", 1);
            payPerSymbol[2] = loadedFile.LoadHydraPhantomSymbolPaysOnUICoreView("Tree", 2);
            payPerSymbol[3] = loadedFile.LoadHydraPhantomSymbolPaysOnUICoreView("Coins", 3);
            payPerSymbol[4] = loadedFile.LoadHydraPhantomSymbolPaysOnUICoreView("Fan", 4);
            payPerSymbol[5] = loadedFile.LoadHydraPhantomSymbolPaysOnUICoreView("White Flower", 5);
            payPerSymbol[6] = loadedFile.LoadHydraPhantomSymbolPaysOnUICoreView("Blue Flower", 6);
            payPerSymbol[7] = loadedFile.LoadHydraPhantomSymbolPaysOnUICoreView("Ace", 7);
            payPerSymbol[8] = loadedFile.LoadHydraPhantomSymbolPaysOnUICoreView("King", 8);
            payPerSymbol[9] = loadedFile.LoadHydraPhantomSymbolPaysOnUICoreView("Queen", 9);
            payPerSymbol[10] = loadedFile.LoadHydraPhantomSymbolPaysOnUICoreView("Jack", 10);
            payPerSymbol[11] = loadedFile.LoadHydraPhantomSymbolPaysOnUICoreView("Butterfly (SCATTER)", 11, true);
        }

        public override HydraSymbolPays[] GetSymbolPays()
        {
            return payPerSymbol;
        }

        protected override void DetermineIfRandomBonusIsTriggered()
        {
            // The cast to byte keeps only the low eight bits of iBonusSumValue, so a sum of 0x1D4
            // reduces to 0xD4 and matches as well.
            byte iPosSumValue = (byte) iBonusSumValue;

            // Free spins are flagged only in the PRIZE_WIN_BONUS state, and only when that byte
            // equals one of these eight values. Nothing here ever clears bFreeSpinsTriggered, so a
            // flag set by the base check stays set.
            if (eState == EState.PRIZE_WIN_BONUS && ((iPosSumValue == 0xd4) || (iPosSumValue == 0xd7) ||
                                                     (iPosSumValue == 0xd9) || (iPosSumValue == 0xd1) ||
                                                     (iPosSumValue == 0xb4) || (iPosSumValue == 0xb7) ||
                                                     (iPosSumValue == 0xb9) || (iPosSumValue == 0xb1)))
            {
                // Mathf.Abs on an int returns an int, so a win amount of -50 passes this test just
                // as 50 does.
                if (Mathf.Abs(iWinAmount) >= 50)
                {
                    bFreeSpinsTriggered = true;
                }
            }
        }

        protected override void DetermineIfBonusIsTriggered()
        {
            // The base check runs first, so the random trigger here can only add to the base
            // result and cannot undo it.
            base.DetermineIfBonusIsTriggered();

            DetermineIfRandomBonusIsTriggered();
        }

        public override int[][] GetReelProbsForSet(int reelSet)
        {
            // Returns the stored jagged array for the set: 0 is the main set and 1 the free-spin
            // set, as filled by SetReelProb.
            return reelProbs[reelSet];
        }

        public PreciousJadePrizeList GetFreeSpinPicks(int activeJwelBoxCount)
        {
            // Prize tables start at three boxes: a count of 3 reads pjPrizeListTable[0] and a
            // count of 4 reads [1]. The game passes the scatter count it stored after finding at
            // least three scatters, so on that path the index is never negative.
            PreciousJadePrizeList psPrizeListTotal =
                new PreciousJadePrizeList(pjPrizeListTable[activeJwelBoxCount - 3]);
            return psPrizeListTotal;
        }

        public void cheatSetMysterySymbolOnReel(int symbolId, int reelId) {

            // A negative id clears this reel's two cheat slots (reelId and reelId + 5) and its
            // phantom stop. This is how the game's reel button reaches its OFF step.
            if (symbolId < 0) {
                cheats.Clear(reelId);
                cheats.Clear(reelId + 5);
                phantomCheats.Clear(reelId);
                return;
            }

            // One fixed stop per reel, so reelId must be 0 to 4. InitCheatWindow uses the same
            // stops for its drag test.
            int[] row1Stops = new int[5] { 136, 143, 121, 123, 0 };
            int symbolId2 = symbolId;
            // Ids 7 to 10 are shifted down by two (7 becomes 5, 10 becomes 8) before they are
            // stored. Ids 0 to 6 and 11 pass through unchanged.
            if (symbolId == 7) {
                symbolId2 = 5;
            } else if (symbolId == 8) {
                symbolId2 = 6;
            } else if (symbolId == 9) {
                symbolId2 = 7;
            } else if (symbolId == 10) {
                symbolId2 = 8;
            }

            // Slot reelId + 5 is set to 1 and slot reelId to the mapped symbol. The phantom cheat
            // gets this reel's fixed stop.
            cheats.Set(reelId + 5, cheats.CreateEntry(1U));
            cheats.Set(reelId, cheats.CreateEntry((uint)(symbolId2)));
            phantomCheats.Set(reelId, phantomCheats.CreateEntry((uint)(row1Stops[reelId])));
        }

        /// <summary>
        /// Clears the slots that cheatSetMysterySymbolOnReel writes for all five reels (cheat slots
        /// 0 to 9 and phantom slots 0 to 4), and also cheat slots 10 and 11.
        /// </summary>
        public void ClearCheat() {
            for (int i = 0; i < 5; i++) {
                cheats.Clear(i);
                cheats.Clear(i+5);
                phantomCheats.Clear(i);
            }
            cheats.Clear(10);
            cheats.Clear(11);
        }
    }
}
