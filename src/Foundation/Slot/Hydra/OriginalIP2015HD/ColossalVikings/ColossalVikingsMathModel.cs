/*
 * Math model that registers its reel probability, weight, value and free-spin keys with the
 * HydraPhantomMathModel base, then fills mystery clump placeholders on the reels.
 * SetMysteryReplacementSymbols draws one small-set and one colossal-set choice from weight tables
 * picked by free-spin state and stores them in two fields. GetMysteryReplacementSymbol reads those
 * fields, so the draws must happen before it is asked for a replacement. A placeholder becomes
 * either the drawn symbol itself or, when the draw is the A or B multi-piece symbol, the piece for
 * that placeholder's position from one of four dictionaries filled in the constructor.
 * InitMathVars copies the scatter pay list into an array for GetScatterPayout.
 */
using System.Collections.Generic;

using RENNOTIA.Games.Slot.Hydra;
using RENNOTIA.Games.Slot.SGSlotGame;
using RENNOTIA.Logging;

namespace RENNOTIA.Foundation.Slot.Hydra.OriginalIP2015HD.ColossalVikings
{
	public class ColossalVikingsMathModel : HydraPhantomMathModel
	{
        private const string STR_CONST_MAIN = "Main";
        private const string STR_CONST_FREE = "Free";

        private const string STR_CONST_BASE_SMALL_CLUMP_CHOICE = "BaseSmallReelSetClumpChoice";
        private const string STR_CONST_BASE_COLOSSAL_CLUMP_CHOICE = "BaseColossalReelSetClumpChoice";
        private const string STR_CONST_FS_SMALL_CLUMP_CHOICE = "FSSmallReelSetClumpChoice";
        private const string STR_CONST_FS_COLOSSAL_CLUMP_CHOICE = "FSColossalReelSetClumpChoice";

        private const string STR_CONST_SCATTER_PAY = "BonusScatterPay";

        private const string STR_CONST_FS_AWARDED = "InitialFreeSpinsAwarded";

        // Arrays
        int[]  iTriggerPay = null;

        /// <summary>
        /// Holds the ID drawn from the small-set clump weight table. Before the first draw its
        /// initial value matches neither MAIN_SYMBOL_A_4 nor MAIN_SYMBOL_B_4, so
        /// iMainClumpIndexToPlace would return that value unchanged.
        /// </summary>
        private int iMainClump = -1;
        /// <summary>
        /// Holds the ID drawn from the colossal-set clump weight table. It is handled the same way
        /// as iMainClump, but checked against COLOSSAL_SYMBOL_A_8 and COLOSSAL_SYMBOL_B_8.
        /// </summary>
        private int iColossalClump = -10;
        /// <summary>
        /// Map each clump placeholder ID to the symbol piece for that position. For example,
        /// MAIN_SYMBOL_CLUMP_C (21) maps to MAIN_SYMBOL_A_3 (3) here, and to MAIN_SYMBOL_B_3 (7) in
        /// the B map.
        /// </summary>
        private Dictionary<int, int> MainSymbolAClumpMapping = new Dictionary<int, int>();
        private Dictionary<int, int> MainSymbolBClumpMapping = new Dictionary<int, int>();
        private Dictionary<int, int> ColossalSymbolAClumpMapping = new Dictionary<int, int>();
        private Dictionary<int, int> ColossalSymbolBClumpMapping = new Dictionary<int, int>();

        public ColossalVikingsMathModel()
		{
            // Prob Keys
            ReelProbKeys.Add(STR_CONST_MAIN);
            ReelProbKeys.Add(STR_CONST_FREE);

			// Weights
            WeightKeys.Add(STR_CONST_BASE_SMALL_CLUMP_CHOICE);
            WeightKeys.Add(STR_CONST_BASE_COLOSSAL_CLUMP_CHOICE);
            WeightKeys.Add(STR_CONST_FS_SMALL_CLUMP_CHOICE);
            WeightKeys.Add(STR_CONST_FS_COLOSSAL_CLUMP_CHOICE);
            
            // Values
            ValueKeys.Add(STR_CONST_SCATTER_PAY);

            // Free Spins
            FreeSpinKeys.Add(STR_CONST_FS_AWARDED);
            FreeSpinKeys.Add(STR_CONST_FS_AWARDED);
            
            // The mappings are built once here so lookups work from the first spin. Dictionary.Add
            // throws on a duplicate key, so running InitClumpDictionaries a second time on the
            // same instance would throw.
            InitClumpDictionaries();
        }

        public override void InitMathVars()
        {
	    	base.InitMathVars(); // Make sure that this gets called !
	    	
	    	// SCATTER PAY
            int i = 0;
	    	List<int> validListScatterPay = GetArrayList(STR_CONST_SCATTER_PAY);
            // The array is rebuilt on every call, sized to the current list, and replaces whatever
            // array GetScatterPayout handed out before.
            iTriggerPay = new int[validListScatterPay.Count];
	    	for (i = 0; i < validListScatterPay.Count; i++)
		    {
		    	iTriggerPay[i] = validListScatterPay[i];
            }
        }

        /// <summary>
        /// Returns the field itself rather than a copy. It is null until InitMathVars has run.
        /// </summary>
        public int[] GetScatterPayout()
        {
            return this.iTriggerPay;
        }

        /// <summary>
        /// Both IDs are drawn on every call, even if a spin holds no clump of one kind. They are
        /// stored before the base call, so any replacement lookup made after the assignments sees
        /// this spin's choices.
        /// </summary>
        protected override int[][][] SetMysteryReplacementSymbols(bool bDoingFreeSpins)
        {
            string SmallClump = bDoingFreeSpins ? STR_CONST_FS_SMALL_CLUMP_CHOICE : STR_CONST_BASE_SMALL_CLUMP_CHOICE;
            string ColossalClump = bDoingFreeSpins ? STR_CONST_FS_COLOSSAL_CLUMP_CHOICE : STR_CONST_BASE_COLOSSAL_CLUMP_CHOICE;
            this.iMainClump = this.GetWeightTable(SmallClump).GetWeightedRandomID();
            this.iColossalClump = this.GetWeightTable(ColossalClump).GetWeightedRandomID();

            return base.SetMysteryReplacementSymbols(bDoingFreeSpins);
        }

        /// <summary>
        /// Symbols that are not clump placeholders pass through unchanged. Example: placeholder 21
        /// with iMainClump 4 (MAIN_SYMBOL_A_4) gives MainSymbolAClumpMapping[21] = 3. With
        /// iMainClump 9 (MAIN_SYMBOL_C) it gives 9.
        /// </summary>
        protected override int GetMysteryReplacementSymbol(int iClumpIndex, int iReelSetId, int iReel)
        {
            int iReplacementSymbol = iClumpIndex;

            if (IsMainClump(iClumpIndex))
            {                
                iReplacementSymbol = this.iMainClumpIndexToPlace(iClumpIndex);
            }
            else if (IsColossalClump(iClumpIndex))
            {
                iReplacementSymbol = this.iColossalClumpToPlace(iClumpIndex);
            }

            return iReplacementSymbol;
        }

        /// <summary>
        /// True only for the four small-set placeholder IDs 19 to 22. These are exactly the keys of
        /// both main mapping dictionaries.
        /// </summary>
        private bool IsMainClump(int iSymbolIndex)
        {
            if (ColossalVikingsSlotEnums.MAIN_SYMBOL_CLUMP_A == iSymbolIndex ||
                ColossalVikingsSlotEnums.MAIN_SYMBOL_CLUMP_B == iSymbolIndex ||
                ColossalVikingsSlotEnums.MAIN_SYMBOL_CLUMP_C == iSymbolIndex ||
                ColossalVikingsSlotEnums.MAIN_SYMBOL_CLUMP_D == iSymbolIndex)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// True only for the eight colossal placeholder IDs 50 to 57. These are exactly the keys of
        /// both colossal mapping dictionaries.
        /// </summary>
        private bool IsColossalClump(int iSymbolIndex)
        {
            if (ColossalVikingsSlotEnums.COLOSSAL_SYMBOL_CLUMP_A == iSymbolIndex ||
                ColossalVikingsSlotEnums.COLOSSAL_SYMBOL_CLUMP_B == iSymbolIndex ||
                ColossalVikingsSlotEnums.COLOSSAL_SYMBOL_CLUMP_C == iSymbolIndex ||
                ColossalVikingsSlotEnums.COLOSSAL_SYMBOL_CLUMP_D == iSymbolIndex ||
                ColossalVikingsSlotEnums.COLOSSAL_SYMBOL_CLUMP_E == iSymbolIndex ||
                ColossalVikingsSlotEnums.COLOSSAL_SYMBOL_CLUMP_F == iSymbolIndex ||
                ColossalVikingsSlotEnums.COLOSSAL_SYMBOL_CLUMP_G == iSymbolIndex ||
                ColossalVikingsSlotEnums.COLOSSAL_SYMBOL_CLUMP_H == iSymbolIndex)
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// Only a draw of MAIN_SYMBOL_A_4 or MAIN_SYMBOL_B_4 makes the result depend on position,
        /// giving pieces 1 to 4 across placeholders A to D. Any other draw puts the same symbol on
        /// every placeholder. The indexer would throw for an unknown key, but callers only pass IDs
        /// that IsMainClump accepted.
        /// </summary>
        private int iMainClumpIndexToPlace(int iClumpIndexOnReel)
        {
            int iClump = iClumpIndexOnReel;

            if (iMainClump == ColossalVikingsSlotEnums.MAIN_SYMBOL_A_4)
            {
                iClump = this.MainSymbolAClumpMapping[iClumpIndexOnReel];
            }
            else if (iMainClump == ColossalVikingsSlotEnums.MAIN_SYMBOL_B_4)
            {
                iClump = this.MainSymbolBClumpMapping[iClumpIndexOnReel];
            }
            else
            {
                iClump = this.iMainClump;
            }
            return iClump;
        }
        /// <summary>
        /// This is the colossal counterpart, triggered by COLOSSAL_SYMBOL_A_8 (31) or
        /// COLOSSAL_SYMBOL_B_8 (39). For example, placeholder COLOSSAL_SYMBOL_CLUMP_E (54) with a
        /// draw of 39 gives COLOSSAL_SYMBOL_B_5 (36).
        /// </summary>
        private int iColossalClumpToPlace(int iClumpIndexOnReel)
        {
            int iClump = iClumpIndexOnReel;

            if (iColossalClump == ColossalVikingsSlotEnums.COLOSSAL_SYMBOL_A_8)
            {
                iClump = this.ColossalSymbolAClumpMapping[iClumpIndexOnReel];
            }
            else if (iColossalClump == ColossalVikingsSlotEnums.COLOSSAL_SYMBOL_B_8)
            {
                iClump = this.ColossalSymbolBClumpMapping[iClumpIndexOnReel];
            }
            else
            {
                iClump = this.iColossalClump;
            }
            return iClump;
        }
        /// <summary>
        /// Each main map gets four entries and each colossal map eight, in placeholder order.
        /// Adding a placeholder ID to IsMainClump or IsColossalClump without adding it here would
        /// make the lookup throw.
        /// </summary>
        private void InitClumpDictionaries()
        {
            this.MainSymbolAClumpMapping.Add(ColossalVikingsSlotEnums.MAIN_SYMBOL_CLUMP_A, ColossalVikingsSlotEnums.MAIN_SYMBOL_A_1);
            this.MainSymbolAClumpMapping.Add(ColossalVikingsSlotEnums.MAIN_SYMBOL_CLUMP_B, ColossalVikingsSlotEnums.MAIN_SYMBOL_A_2);
            this.MainSymbolAClumpMapping.Add(ColossalVikingsSlotEnums.MAIN_SYMBOL_CLUMP_C, ColossalVikingsSlotEnums.MAIN_SYMBOL_A_3);
            this.MainSymbolAClumpMapping.Add(ColossalVikingsSlotEnums.MAIN_SYMBOL_CLUMP_D, ColossalVikingsSlotEnums.MAIN_SYMBOL_A_4);

            this.MainSymbolBClumpMapping.Add(ColossalVikingsSlotEnums.MAIN_SYMBOL_CLUMP_A, ColossalVikingsSlotEnums.MAIN_SYMBOL_B_1);
            this.MainSymbolBClumpMapping.Add(ColossalVikingsSlotEnums.MAIN_SYMBOL_CLUMP_B, ColossalVikingsSlotEnums.MAIN_SYMBOL_B_2);
            this.MainSymbolBClumpMapping.Add(ColossalVikingsSlotEnums.MAIN_SYMBOL_CLUMP_C, ColossalVikingsSlotEnums.MAIN_SYMBOL_B_3);
            this.MainSymbolBClumpMapping.Add(ColossalVikingsSlotEnums.MAIN_SYMBOL_CLUMP_D, ColossalVikingsSlotEnums.MAIN_SYMBOL_B_4);

            this.ColossalSymbolAClumpMapping.Add(ColossalVikingsSlotEnums.COLOSSAL_SYMBOL_CLUMP_A, ColossalVikingsSlotEnums.COLOSSAL_SYMBOL_A_1);
            this.ColossalSymbolAClumpMapping.Add(ColossalVikingsSlotEnums.COLOSSAL_SYMBOL_CLUMP_B, ColossalVikingsSlotEnums.COLOSSAL_SYMBOL_A_2);
            this.ColossalSymbolAClumpMapping.Add(ColossalVikingsSlotEnums.COLOSSAL_SYMBOL_CLUMP_C, ColossalVikingsSlotEnums.COLOSSAL_SYMBOL_A_3);
            this.ColossalSymbolAClumpMapping.Add(ColossalVikingsSlotEnums.COLOSSAL_SYMBOL_CLUMP_D, ColossalVikingsSlotEnums.COLOSSAL_SYMBOL_A_4);
            this.ColossalSymbolAClumpMapping.Add(ColossalVikingsSlotEnums.COLOSSAL_SYMBOL_CLUMP_E, ColossalVikingsSlotEnums.COLOSSAL_SYMBOL_A_5);
            this.ColossalSymbolAClumpMapping.Add(ColossalVikingsSlotEnums.COLOSSAL_SYMBOL_CLUMP_F, ColossalVikingsSlotEnums.COLOSSAL_SYMBOL_A_6);
            this.ColossalSymbolAClumpMapping.Add(ColossalVikingsSlotEnums.COLOSSAL_SYMBOL_CLUMP_G, ColossalVikingsSlotEnums.COLOSSAL_SYMBOL_A_7);
            this.ColossalSymbolAClumpMapping.Add(ColossalVikingsSlotEnums.COLOSSAL_SYMBOL_CLUMP_H, ColossalVikingsSlotEnums.COLOSSAL_SYMBOL_A_8);

            this.ColossalSymbolBClumpMapping.Add(ColossalVikingsSlotEnums.COLOSSAL_SYMBOL_CLUMP_A, ColossalVikingsSlotEnums.COLOSSAL_SYMBOL_B_1);
            this.ColossalSymbolBClumpMapping.Add(ColossalVikingsSlotEnums.COLOSSAL_SYMBOL_CLUMP_B, ColossalVikingsSlotEnums.COLOSSAL_SYMBOL_B_2);
            this.ColossalSymbolBClumpMapping.Add(ColossalVikingsSlotEnums.COLOSSAL_SYMBOL_CLUMP_C, ColossalVikingsSlotEnums.COLOSSAL_SYMBOL_B_3);
            this.ColossalSymbolBClumpMapping.Add(ColossalVikingsSlotEnums.COLOSSAL_SYMBOL_CLUMP_D, ColossalVikingsSlotEnums.COLOSSAL_SYMBOL_B_4);
            this.ColossalSymbolBClumpMapping.Add(ColossalVikingsSlotEnums.COLOSSAL_SYMBOL_CLUMP_E, ColossalVikingsSlotEnums.COLOSSAL_SYMBOL_B_5);
            this.ColossalSymbolBClumpMapping.Add(ColossalVikingsSlotEnums.COLOSSAL_SYMBOL_CLUMP_F, ColossalVikingsSlotEnums.COLOSSAL_SYMBOL_B_6);
            this.ColossalSymbolBClumpMapping.Add(ColossalVikingsSlotEnums.COLOSSAL_SYMBOL_CLUMP_G, ColossalVikingsSlotEnums.COLOSSAL_SYMBOL_B_7);
            this.ColossalSymbolBClumpMapping.Add(ColossalVikingsSlotEnums.COLOSSAL_SYMBOL_CLUMP_H, ColossalVikingsSlotEnums.COLOSSAL_SYMBOL_B_8);
        }
    }
}
