namespace RENNOTIA.Foundation.Slot.Hydra.ColossalHD.ForbiddenDragonsHD
{
    using System.Collections.Generic;
    using UnityEngine;

    using Unity.IL2CPP.CompilerServices;

    /// <summary>
    /// Registers this game's table keys, then resolves the mystery clump placeholders into concrete
    /// regular or colossal symbols each spin.
    /// </summary>
    [Il2CppSetOption(Option.NullChecks, false)]
    [Il2CppSetOption(Option.ArrayBoundsChecks, false)]
    [Il2CppSetOption(Option.DivideByZeroChecks, false)]
    public class ForbiddenDragonsHDMathModel : HydraPhantomMathModel
    {
      
      /*****************************************************************************
       * CONST HELL BEGIN
       *****************************************************************************/
      // :NOTE: Reel Strip Keys
      private const string CONST_STR_REEL_KEY_MAIN = "Main";
      /// <summary>
      /// These keys are only registered in the constructor, so any table they name must exist in
      /// the loaded schema.
      /// </summary>
      private const string CONST_STR_REEL_KEY_FREE = "Free";

      // :NOTE: Free Spins Keys: For regular Free Spins | Colossal is defined outside of schema
      private const string CONST_STR_NUM_FREE_SPINS   = "FreeSpins";

      // :NOTE: Special Value Keys
      private const string CONST_STR_FREE_SPINS_LARGE_ARRAY_MULT = "FS_LargeArray_Mult";
      /// <summary>
      /// This list is copied into iTriggerPay once, in InitMathVars, and is not read again after
      /// that.
      /// </summary>
      private const string CONST_STR_FREE_SPINS_TRIG_PAY         = "FreeSpins_TrigPay";
      private const string CONST_STR_SMALL_ARRAY_SYMBOL          = "SmallArray_Symbol";
      private const string CONST_STR_LARGE_ARRAY_SYMBOL          = "LargeArray_Symbol";
      private const string CONST_STR_FS_SMALL_ARRAY_SYMBOL       = "FSSmallArray_Symbol";
      /// <summary>
      /// Each of the four symbol lists is indexed by the ID that the matching SymbolChoice weight
      /// table returns, so their entries must line up with the weight IDs.
      /// </summary>
      private const string CONST_STR_FS_LARGE_ARRAY_SYMBOL       = "FSLargeArray_Symbol";

      // :NOTE: Weight Table Keys
      private const string CONST_STR_SYMBOL_CHOICE_INDEX = "SymbolChoice_Index";
      /// <summary>
      /// The free-spin table is chosen instead of the base table whenever
      /// SetMysteryReplacementSymbols runs during free spins.
      /// </summary>
      private const string CONST_STR_FS_SYMBOL_CHOICE_INDEX = "FSSymbolChoice_Index";
      /*****************************************************************************
       * CONST HELL END
       *****************************************************************************/
      
      
      
      /*****************************************************************************
       * LOCAL GLOBAL BEGIN
       *****************************************************************************/
      
      private int[] iTempClump;
      /// <summary>
      /// Filled in InitMathVars. GetScatterPayout returns this same instance every call, so a
      /// caller that writes to it changes it for every later caller.
      /// </summary>
      private int[] iTriggerPay;
      
      /*****************************************************************************
       * LOCAL GLOBAL END
       *****************************************************************************/
      
      //Constructor
      public ForbiddenDragonsHDMathModel() : base()
      {
        // :NOTE: Assign KEYS here
        ReelProbKeys.Add(CONST_STR_REEL_KEY_MAIN);
        ReelProbKeys.Add(CONST_STR_REEL_KEY_FREE);
        FreeSpinKeys.Add(CONST_STR_NUM_FREE_SPINS);

        // :NOTE: CONST_STR_NUM_FREE_SPINS is used for a "Dragon" Colossal Fortune Game
        FreeSpinKeys.Add(CONST_STR_NUM_FREE_SPINS);

        ValueKeys.Add(CONST_STR_FREE_SPINS_LARGE_ARRAY_MULT);
        ValueKeys.Add(CONST_STR_FREE_SPINS_TRIG_PAY);
        ValueKeys.Add(CONST_STR_SMALL_ARRAY_SYMBOL);
        ValueKeys.Add(CONST_STR_LARGE_ARRAY_SYMBOL);
        ValueKeys.Add(CONST_STR_FS_SMALL_ARRAY_SYMBOL);
        ValueKeys.Add(CONST_STR_FS_LARGE_ARRAY_SYMBOL);

        WeightKeys.Add(CONST_STR_SYMBOL_CHOICE_INDEX);
        WeightKeys.Add(CONST_STR_FS_SYMBOL_CHOICE_INDEX);
      }
      
      //Init
      public override void InitMathVars()
      {
        // Slot 0 holds the regular-reel pick and slot 1 the colossal-reel pick. The array is
        // allocated before base.InitMathVars runs.
        iTempClump = new int[2];

        base.InitMathVars();

        //Additional Values
        List<int>   al = GetArrayList(CONST_STR_FREE_SPINS_TRIG_PAY);
        // An empty trigger-pay list gives a zero-length array, not null.
        iTriggerPay    = new int[al.Count];
        for (int key=0; key<al.Count; key++)
        {
          iTriggerPay[key] = al[key];
        }
      }

      /*****************************************************************************
            * Function Name: SetMysteryReplacementSymbols
            * Description: Weighted call to set up the clump weighted replacement values
            * Coder Comments: Function will make a selection with ERP compatibility enabled for base/freespin schemas
            * Assumptions: None
        *****************************************************************************/
        protected override int[][][] SetMysteryReplacementSymbols(bool bDoingFreeSpins)
        {
            //Clump Calculators
            string str = bDoingFreeSpins ? CONST_STR_FS_SYMBOL_CHOICE_INDEX : CONST_STR_SYMBOL_CHOICE_INDEX;
            // Picks the schema for the current mode: the free-spin weight table and FS symbol
            // lists in free spins, otherwise the base ones.
            PhantomWeightTable SymbolChoice = GetWeightTable(str);

            // :NOTE: This function makes the selecton
            int iSelection = SymbolChoice.GetWeightedRandomID();
            
            // One weighted ID indexes both the small and the large list. The regular and colossal
            // replacements therefore always come from the same row.
            iTempClump[0] = bDoingFreeSpins ? GetArrayListValueAt(CONST_STR_FS_SMALL_ARRAY_SYMBOL, iSelection) : GetArrayListValueAt(CONST_STR_SMALL_ARRAY_SYMBOL, iSelection);
            iTempClump[1] = bDoingFreeSpins ? GetArrayListValueAt(CONST_STR_FS_LARGE_ARRAY_SYMBOL, iSelection) : GetArrayListValueAt(CONST_STR_LARGE_ARRAY_SYMBOL, iSelection);
                        
            // The picks are kept in iTempClump rather than returned, so this must run before
            // GetMysteryReplacementSymbol reads them in the same spin.
            return null;
        }

      /*****************************************************************************
       * Function Name: GetMysteryReplacementSymbol
       * Description: Returns the replacement symbol for a clump placeholder symbol
       * Coder Comments: Function will mange array selection based on reel id number
       * Assumptions: None
       *****************************************************************************/
      protected override int GetMysteryReplacementSymbol(int iClumpIndex, int iReelSetId, int iReel)
      {
        int iSymbolID;
        int iClumpID = 0;

        //Determine which clump to choose from
        if (iReel >= 5)
        {
          // Reel indices 5 and up use the colossal pick. Reels 0 to 4 (NUM_REELS = 5) use the
          // regular pick.
          iClumpID = 1;
        }

        if (IsClumpSymbol(iClumpIndex)) //Check to see if this is a colossal symbol first
        {
          // Reads the value stored by the last SetMysteryReplacementSymbols call. Before the first
          // call both slots still hold 0.
          iSymbolID = iTempClump[iClumpID];

          if (iSymbolID == (int)ForbiddenDragonsHDSlotEnums.MAIN_SYMBOL_A_1 || iSymbolID == (int)ForbiddenDragonsHDSlotEnums.MAIN_SYMBOL_B_1)
          {
            // If the pick is the first of a main family, the clump's offset from
            // MAIN_SYMBOL_CLUMP_A selects the variant. For example, clump C (21) with A_1 (1)
            // gives 1 + 2 = 3, which is A_3. This only works while the clump IDs and the A_/B_
            // variants stay consecutive.
            iSymbolID += (iClumpIndex - 19);
          }
          else if (iSymbolID == (int)ForbiddenDragonsHDSlotEnums.COLOSSAL_SYMBOL_A_1 || iSymbolID == (int)ForbiddenDragonsHDSlotEnums.COLOSSAL_SYMBOL_B_1)
          {
            // The colossal clump offset is taken from COLOSSAL_SYMBOL_CLUMP_A (50). For example,
            // clump H (57) with B_1 (32) gives 32 + 7 = 39, which is B_8.
            iSymbolID += (iClumpIndex - 50);
          }
        }
        else //Otherwise send back what came in
        {
          // Any symbol that is not a placeholder passes through unchanged. Other picks, such as C
          // to J, are also returned without an offset.
          iSymbolID = iClumpIndex;
        }
      return iSymbolID;
      }

      /*****************************************************************************
       * Function Name: IsMainClumpSymbol
       * Description: Determines if passed in value is a main clump placeholder symbol
       * Coder Comments: :NOTE: This function will NOT work without making sure both sets of clump ID's are adjacent
       *                 CHANGE any clump symbols here
       * Called From: IsClumpSymbol()
       * Assumptions: None
       *****************************************************************************/
      protected bool IsMainClumpSymbol(int iClumpIndex)
      {
        // Matches IDs 19 to 22. It must list exactly the IDs that the offset of 19 in
        // GetMysteryReplacementSymbol assumes.
        return ((iClumpIndex == (int)ForbiddenDragonsHDSlotEnums.MAIN_SYMBOL_CLUMP_A) || (iClumpIndex == (int)ForbiddenDragonsHDSlotEnums.MAIN_SYMBOL_CLUMP_B) || (iClumpIndex == (int)ForbiddenDragonsHDSlotEnums.MAIN_SYMBOL_CLUMP_C) || (iClumpIndex == (int)ForbiddenDragonsHDSlotEnums.MAIN_SYMBOL_CLUMP_D));
      }

      /*****************************************************************************
       * Function Name: IsColossalClumpSymbol
       * Description: Determines if passed in value is a colossal clump placeholder symbol
       * Coder Comments:  :NOTE: This function will NOT work without making sure both sets of clump ID's are adjacent
       *                  CHANGE any clump symbols here
       * Called From: IsClumpSymbol()
       * Assumptions: None
       *****************************************************************************/
      protected bool IsColossalClumpSymbol(int iClumpIndex)
      {
        // Matches IDs 50 to 57, one for each colossal A_ and B_ variant. This set and the offset
        // of 50 must change together.
        return ((iClumpIndex == (int)ForbiddenDragonsHDSlotEnums.COLOSSAL_SYMBOL_CLUMP_A) ||
                (iClumpIndex == (int)ForbiddenDragonsHDSlotEnums.COLOSSAL_SYMBOL_CLUMP_B) ||
                (iClumpIndex == (int)ForbiddenDragonsHDSlotEnums.COLOSSAL_SYMBOL_CLUMP_C) ||
                (iClumpIndex == (int)ForbiddenDragonsHDSlotEnums.COLOSSAL_SYMBOL_CLUMP_D) ||
                (iClumpIndex == (int)ForbiddenDragonsHDSlotEnums.COLOSSAL_SYMBOL_CLUMP_E) ||
                (iClumpIndex == (int)ForbiddenDragonsHDSlotEnums.COLOSSAL_SYMBOL_CLUMP_F) ||
                (iClumpIndex == (int)ForbiddenDragonsHDSlotEnums.COLOSSAL_SYMBOL_CLUMP_G) ||
                (iClumpIndex == (int)ForbiddenDragonsHDSlotEnums.COLOSSAL_SYMBOL_CLUMP_H));
      }

      /*****************************************************************************
       * Function Name: IsClumpSymbol
       * Description: Determines if passed in value is a clump placeholder symbol
       * Coder Comments:  :NOTE: This function will NOT work without making sure both sets of clump ID's are adjacent
       *                  CHANGE any clump symbols here
       * Called From: GetMysteryReplacementSymbol()
       * Assumptions: None
       *****************************************************************************/
      protected bool IsClumpSymbol(int iClumpIndex)
      {
        // True for any placeholder in either set. Only placeholders receive the mystery
        // replacement.
        return (IsMainClumpSymbol(iClumpIndex) || IsColossalClumpSymbol(iClumpIndex));
      }

      public bool IsBonusSymbol(int iSymbolID)
      {
        // Bonus IDs are 17 and 18 on the regular reels and 48 and 49 on the colossal reels.
        return (IsMainBonusSymbol(iSymbolID) || IsColossalBonusSymbol(iSymbolID));
      }

      protected bool IsMainBonusSymbol(int iSymbolID)
      {
        bool bResult = false;

        // :NOTE: Modify this function to enable other symbols
        if (iSymbolID == (int)ForbiddenDragonsHDSlotEnums.MAIN_SYMBOL_BONUS_1 ||
            iSymbolID == (int)ForbiddenDragonsHDSlotEnums.MAIN_SYMBOL_BONUS_2)
        {
          bResult = true;
        }

        return bResult;
      }

      protected bool IsColossalBonusSymbol(int iSymbolID)
      {
        bool bResult = false;

        // :NOTE: Modify this function to enable other symbols
        if (iSymbolID == (int)ForbiddenDragonsHDSlotEnums.COLOSSAL_SYMBOL_BONUS_1 ||
            iSymbolID == (int)ForbiddenDragonsHDSlotEnums.COLOSSAL_SYMBOL_BONUS_2)
        {
          bResult = true;
        }

        return bResult;
      }

      /*****************************************************************************
       * Function Name: GetFreeSpinsColossalMultiplier
       * Description: Returns free spins multipler included by double wamy bonus
       * Coder Comments: :NOTE: USED FOR LOADING PAYLOAD
       * Assumptions: None
       *****************************************************************************/
      public int GetFreeSpinsColossalMultiplier()
      {
        // Only the first entry of the multiplier list is used. An empty list there leaves nothing
        // to read.
        return GetArrayListValueAt(CONST_STR_FREE_SPINS_LARGE_ARRAY_MULT, 0);
      }

      /*****************************************************************************
       * Function Name: GetScatterPayout
       * Description: Returns double wamy trigger
       * Coder Comments: :NOTE: Scatter and Bonus symbol are the same
       * Assumptions: None
       *****************************************************************************/
      public int[] GetScatterPayout(int iSymbolID)
      {
        // The symbol ID is ignored. Every bonus symbol gets the same trigger-pay array, because
        // the scatter and the bonus symbols are the same here.
        return iTriggerPay;
      }
    }
}
