/*
 * Scores one cascade of an exploding-pays slot grid held as [reel][row] arrays whose rows run from
 * 1 to nRows, with row 0 allocated but skipped by the search and pay loops. InitializeSearch
 * flood-fills orthogonally connected matching symbols and keeps groups of four or more in the
 * matched-group grid. InitializeWildSearch then turns each matched wild into its own cross,
 * diagonal or 3x3 destruction grid, and CalculateManualDestructionArray settles overlaps with
 * cells the caller flagged. CalculateWinningsForThisPass pays the matched, manual and wild grids
 * in that order, pricing each cell from a tier chosen by how many cells have been paid since the
 * last reset. Running totals, the per-cell pay grid and the paid-cell count persist across passes
 * until ResetWinningsRelatedVariables, while match flags are rebuilt by each InitializeSearch.
 */
using UnityEngine;

namespace RENNOTIA.Foundation.Slot.Hydra.Cascading.ExplodingPays {
    /// <summary>
    /// Created to calculate winnings for an exploding-pays game. Uses a 2D array to 
    /// store matching symbols and then determines the total pay value for each cascade.
    /// </summary>
    public class HydraExplodingPaysPayCalculator { 
        
        /// <summary>
        /// Signature of the game's callback for large groups: it receives the master symbol's index
        /// and the number of cells in the group.
        /// </summary>
        public delegate void TellGameToBroadcastAchievementForSymbolID(int iSymbolID, int iNumberDestroyed);
        /// <summary>
        /// PossiblyBroadcastAchievement invokes this directly, so it has to be attached through
        /// AttachAchievementBroadcastDelegate before any search can find a group of five or more
        /// cells.
        /// </summary>
        public TellGameToBroadcastAchievementForSymbolID TellGameToBroadcastAchievement;

        /// <summary>
        /// Grid sizes; every per-cell array is nReels wide and nRows + 1 deep so that rows can be
        /// addressed as 1 through nRows.
        /// </summary>
        protected int nReels;
        protected int nRows;
        /// <summary>
        /// Set false at the start of each InitializeSearch and only ever raised afterwards by
        /// CheckIfWeHaveAnyMatchingGroups; callers read it through NeedsToAddExplodingPaysBonus.
        /// </summary>
        protected bool bHaveAtLeastOneMatchingGroup;
        /// <summary>
        /// Clone of the cell that seeded the current flood fill; SymbolsMatch compares candidates
        /// against its index, so a group stays one symbol type even when it passes through wilds.
        /// </summary>
        protected HydraSymbol pCurrentMasterSymbol;
        /// <summary>
        /// Supplies the base pay for a tier index from GetCurrentThresholdForPayPerSymbol; every
        /// payout multiplies that base by the bet per line.
        /// </summary>
        protected HydraExplodingPaysMathClass pMathModel;
        /// <summary>
        /// True for every cell of a group of four or more found by the last InitializeSearch;
        /// activated wild cells are later cleared here and moved into their own wild grid.
        /// </summary>
        protected bool[][] bArray_SymbolIsPartOfMatchedGroup;
        /// <summary>
        /// Cells flagged by the caller through AddPositionToManualDestructionArray; they are paid
        /// as their own phase and trimmed where they overlap the other grids.
        /// </summary>
        protected bool[][] bArray_ManualDestructionGroup;
        /// <summary>
        /// Replaced by reference with the caller's grid in InitializeSearch, then read by the
        /// search, SetupMultipliedSymbolArray and every pay method to look up the symbol at a cell.
        /// </summary>
        protected HydraSymbol[][] hsArray_EndingSpinSymbolIDs;

        /// <summary>
        /// 0 = not evaluated
        /// 1 = evaluated, but failed test
        /// 2 = evaluated, passed test
        /// </summary>
        protected int[][] iArray_SearchStatus;
        /// <summary>
        /// IDs of the three wild shapes; InitializeWildSearch tests a symbol against them in cross,
        /// X, square order, so the first ID that equals the symbol decides the shape.
        /// </summary>
        protected int iCrossWildID;
        protected int iXWildID;
        protected int iSquareWildID;
        /// <summary>
        /// Symbol ID whose cells CalculateMultipliedSymbols pays at ten times the plain amount, on
        /// top of any payline multiplier they carry.
        /// </summary>
        protected int iMultipliedSymbol;
        /// <summary>
        /// Running sum of every pass since the last ResetWinningsRelatedVariables;
        /// lWinningsForThisCascade holds only the latest pass.
        /// </summary>
        protected long lWinnings;
        protected long lWinningsForThisCascade;
        /// <summary>
        /// Number of cells paid since the last reset; it rises by one per paid cell and selects the
        /// pay tier, so cells paid later in the same or a later pass can use higher tiers.
        /// </summary>
        protected int iTotalNumberOfDestroyedSymbols;
        /// <summary>
        /// One grid per activated wild, appended in reel-then-row scan order; once a cell is marked
        /// in one of them, later wild grids skip it.
        /// </summary>
        protected PhantomArrayList<bool[][]> pList_WildDestructionArrays;
        /// <summary>
        /// Last amount paid for each cell; only ResetWinningsRelatedVariables zeroes it, so a cell
        /// not paid this pass keeps its value from an earlier pass.
        /// </summary>
        protected long[][] iArray_PayPerSymbolAmounts;
        /// <summary>
        /// Symbol index of each wild that activated at a cell, -1 elsewhere;
        /// CalculateManualDestructionArray uses it to decide which grid keeps an overlapping cell.
        /// </summary>
        protected int[][] iArray_WildsThatActivate;
        /// <summary>
        /// Indexed by symbol index: an entry of 0 or more is the wild ID whose shape that symbol
        /// triggers, and -1 means none. SymbolIndexIsInUniqueIDList reads it with At, so it needs
        /// an entry for every symbol index it is asked about.
        /// </summary>
        protected PhantomArrayList<int> pList_UniqueIDToWildIndex;

        protected int iNumberOfTimesEntered8x;
        /// ***************************************************************************
        /// Hydra Exploding Pays Pay Calculator Constructor
        /// ***************************************************************************
        public HydraExplodingPaysPayCalculator(int nReelsInGame, int nVisibleRows, HydraExplodingPaysMathClass hepMathModel){
            // Stores the grid sizes and math model and zeroes the winnings and paid-cell count
            // before the per-cell arrays are allocated.
            nReels = nReelsInGame;
            nRows = nVisibleRows;
            pMathModel = hepMathModel;
            bHaveAtLeastOneMatchingGroup = false;
            lWinnings = 0;
            lWinningsForThisCascade = 0;
            pCurrentMasterSymbol = new HydraSymbol(-1, null, 0.0f, 0.0f);
            iTotalNumberOfDestroyedSymbols = 0;
            
            //  Init arrays
            bArray_SymbolIsPartOfMatchedGroup = new bool[nReels][];
            bArray_ManualDestructionGroup = new bool[nReels][];
            hsArray_EndingSpinSymbolIDs = new HydraSymbol[nReels][];
            iArray_SearchStatus = new int[nReels][];
            pList_WildDestructionArrays = new PhantomArrayList<bool[][]>();
            pList_UniqueIDToWildIndex = new PhantomArrayList<int>();
            iArray_PayPerSymbolAmounts = new long[nReels][];
            iArray_WildsThatActivate = new int[nReels][];

            // Each reel gets nRows + 1 entries because the search and pay loops address rows 1
            // through nRows, which leaves entry 0 spare.
            for (int a = 0; a < nReels; a++){            
                bArray_SymbolIsPartOfMatchedGroup[a] = new bool[nRows + 1];
                bArray_ManualDestructionGroup[a] = new bool[nRows + 1];
                hsArray_EndingSpinSymbolIDs[a] = new HydraSymbol[nRows + 1];
                iArray_PayPerSymbolAmounts[a] = new long[nRows + 1];
                iArray_SearchStatus[a] = new int[nRows + 1];
                iArray_WildsThatActivate[a] = new int[nRows + 1];
            }

            // Runs after the loop above because it writes defaults into the inner arrays that the
            // loop creates.
            InitializeArrays();
        }

        /// ***************************************************************************
        /// AttachAchievementBroadcastDelegate
        /// ***************************************************************************
        public virtual void AttachAchievementBroadcastDelegate(TellGameToBroadcastAchievementForSymbolID tellGameToBroadcast) {
            // Replaces any previously attached callback, so only one receiver is kept.
            TellGameToBroadcastAchievement = tellGameToBroadcast;
            return;
        }

        /// ***************************************************************************
        /// InitializeArrays. Sets default values in our internal arrays
        /// ***************************************************************************
        protected virtual void InitializeArrays(){
            // Defaults: nothing matched or manually flagged, search status 0, no wild activation
            // (-1), and a -1 placeholder symbol per cell until InitializeSearch swaps in the real
            // grid.
            for (int a = 0; a < nReels; a++){
                for (int b = 0; b < nRows; b++){
                    bArray_SymbolIsPartOfMatchedGroup[a][b] = false;
                    bArray_ManualDestructionGroup[a][b] = false;
                    hsArray_EndingSpinSymbolIDs[a][b] = new HydraSymbol(-1, null, 0.0f, 0.0f);
                    iArray_SearchStatus[a][b] = 0;
                    iArray_WildsThatActivate[a][b] = -1;
                }
            }
        }
        
        /// ***************************************************************************
        /// ResetSearchStatus
        /// ***************************************************************************
        protected virtual void ResetSearchStatus(){
            // Puts every status back to 0, row 0 included, so the next seed's flood fill starts
            // with no visited cells; InitializeSearch calls it after every cell.
            for (int a = 0; a < nReels; a++){
                for (int b = 0; b < nRows + 1; b++){
                    iArray_SearchStatus[a][b] = 0;
                }
            }
        }

        /// ***************************************************************************
        /// ResetMatchingSymbols
        /// ***************************************************************************
        protected virtual void ResetMatchingSymbols(){
            // Drops the groups from the previous search so that no cell starts out as already
            // claimed.
            for (int a = 0; a < nReels; a++){
                for (int b = 0; b < nRows + 1; b++){
                    bArray_SymbolIsPartOfMatchedGroup[a][b] = false;
                }
            }
        }

        /// ***************************************************************************
        /// Search. Plain and simple search.
        /// ***************************************************************************
        public virtual void InitializeSearch(HydraSymbol[][] iEndSymbolIDs){
            // The flag is lowered here and raised again only by CheckIfWeHaveAnyMatchingGroups at
            // the end, so it reflects this search plus any manual flags.
            bHaveAtLeastOneMatchingGroup = false;
            ResetMatchingSymbols();
            // Keeps the caller's array by reference, so changes the caller makes to it afterwards
            // are seen by the wild search and the pay methods.
            hsArray_EndingSpinSymbolIDs = iEndSymbolIDs;
            for (int a = 0; a < nReels; a++){
                for (int b = 1; b < nRows + 1; b++){
                    // A cell already claimed by an earlier group is not used as a seed again, so
                    // each group is found once, from its first cell in reel-then-row order.
                    if (!bArray_SymbolIsPartOfMatchedGroup[a][b]){
                        //  Initialize with new current "master" symbol
                        pCurrentMasterSymbol = hsArray_EndingSpinSymbolIDs[a][b].Clone(false);
                        // Status 2 on the seed makes it count toward the four-cell minimum.
                        iArray_SearchStatus[a][b] = 2;

                        //  Evaluate all neighbors (unless already evaluated). Results saved in iArray_SearchStatus
                        EvaluateThisSymbolsNeighbors(a, b);
                        // Status is cleared after every seed, so the status-2 cells counted here
                        // are exactly this seed's group. A group of four is kept, and a group of
                        // five or more also fires the achievement.
                        if (SearchStatusArrayContainsEnoughMatches()){
                            SyncSearchStatusAndMatchingGroupArrays();
                            PossiblyBroadcastAchievement(pCurrentMasterSymbol.GetIndex());
                        }
                    }
                    // Runs after every cell, claimed or not, so no status carries over from one
                    // seed to the next.
                    ResetSearchStatus();
                }
            }
            // Sets the exploding-pays flag from the final matched grid and from any manual flags
            // still set.
            CheckIfWeHaveAnyMatchingGroups();
        }

        /// ***************************************************************************
        /// SymbolsMatch. Symbol matching
        /// ***************************************************************************
        protected virtual bool SymbolsMatch(HydraSymbol pCurrentSymbol, HydraSymbol pTargetSymbol){
            // pCurrentSymbol is the cell the flood is spreading from, and pTargetSymbol is its
            // neighbour.
            bool bMatch = false;

            //  Base Match
            if (pCurrentSymbol.GetIndex() == pTargetSymbol.GetIndex() && pCurrentMasterSymbol.GetIndex() == pTargetSymbol.GetIndex()){
                // Plain match: both cells equal the master, for example master 3, current 3 and
                // target 3.
                bMatch = true;

                //  Symbol match or has a wild
            } else if (pCurrentSymbol.SymbolIsWild() && (pCurrentMasterSymbol.GetIndex() == pTargetSymbol.GetIndex()) || pTargetSymbol.SymbolIsWild()){
                // && binds tighter than ||, so this reads (current is wild and target equals
                // master) or target is wild. Any wild neighbour therefore joins, and a wild passes
                // the group on only to cells equal to the master. With master 3 and a wild current
                // cell, target 5 fails and a wild target matches. A wild seed makes the master a
                // wild, so it grows only through other wilds.
                bMatch = true;
            } 
            return bMatch;
        }

        /// ***************************************************************************
        /// EvaluateThisSymbolsNeighbors
        /// ***************************************************************************
        protected virtual void EvaluateThisSymbolsNeighbors(int iReel, int iRow){
            int a;
            int iRecursiveReel = 0, iRecursiveRow = 0;
            HydraSymbol pSymbol = new HydraSymbol(-1, null, 0.0f, 0.0f);
            // Directions 0 to 3 are up, down, left and right, and each maps to a reel and row
            // offset through GetDirectionalModifiersForDirection.
            for (a = 0; a < 4; a++){               
                //  Only evaluate valid directions
                if (IsDirectionValid(a, iReel, iRow)){
                    iRecursiveReel = iReel + GetDirectionalModifiersForDirection(a)[0];			
                    iRecursiveRow = iRow + GetDirectionalModifiersForDirection(a)[1];
                    pSymbol = hsArray_EndingSpinSymbolIDs[iRecursiveReel][iRecursiveRow];
                    // Skips -1 placeholder cells and any cell this flood has already given a
                    // status, which ends the recursion; a cell marked 1 is not tested again from
                    // another neighbour.
                    if (pSymbol.GetIndex() != -1 && iArray_SearchStatus[iRecursiveReel][iRecursiveRow] == 0){
                        //  If symbols match, evaluate neighbors.
                        if (SymbolsMatch(hsArray_EndingSpinSymbolIDs[iReel][iRow], pSymbol)){	
                            iArray_SearchStatus[iRecursiveReel][iRecursiveRow] = 2;   //  Matches                 
                            // Depth-first recursion whose depth can reach the size of the group,
                            // so at most nReels * nRows.
                            EvaluateThisSymbolsNeighbors(iRecursiveReel, iRecursiveRow);

                        } else {
                        //  If symbols don't match, we need to mark the iArraySearchStatus
                        //  to indicate that we have evaluated this position. We know it
                        //  does not match.
                            iArray_SearchStatus[iRecursiveReel][iRecursiveRow] = 1;   //  Fails
                        }
                    }						
                }
            }
        }

        /// ***************************************************************************
        /// PossiblyBroadcastAchievement
        /// ***************************************************************************
        protected virtual void PossiblyBroadcastAchievement(int iTargetSymbolID){
            int a, b;
            int iTotalSize = 0;
            for (a = 0; a < nReels; a++){
                for (b = 1; b < nRows + 1; b++){
                    if (iArray_SearchStatus[a][b] == 2){
                        iTotalSize++;
                    }
                }
            }
            // Counts the whole group, seed included. For example, five connected cells of symbol 3
            // call the delegate with (3, 5), while a four-cell group is paid but not broadcast.
            if (iTotalSize >= 5){
                //  Tell game about achievement. Have the game determine
                //  what to do about it
                TellGameToBroadcastAchievement(iTargetSymbolID, iTotalSize);
            }
        }

        /// ***************************************************************************
        /// SearchStatusArrayContainsEnoughMatches
        /// ***************************************************************************
        protected virtual bool SearchStatusArrayContainsEnoughMatches(){
            int a, b;
            int iTotalSize = 0;
            bool bEnoughMathes = false;
            for (a = 0; a < nReels; a++){
                for (b = 1; b < nRows + 1; b++){
                    if (iArray_SearchStatus[a][b] == 2){
                        iTotalSize++;
                    }
                }
            }

            // The count includes the seed, so a seed plus three connected matches is enough.
            if (iTotalSize >= 4){
                bEnoughMathes = true;
            }
            return bEnoughMathes;
        }

        /// ***************************************************************************
        /// SyncSearchStatusAndMatchingGroupArrays
        /// ***************************************************************************
        protected virtual void SyncSearchStatusAndMatchingGroupArrays(){
            // Copies the current group into the persistent matched grid; without this step the
            // group would be lost when ResetSearchStatus runs.
            for (int a = 0; a < nReels; a++){
                for (int b = 1; b < nRows + 1; b++){
                    if (iArray_SearchStatus[a][b] == 2){
                        bArray_SymbolIsPartOfMatchedGroup[a][b] = true;
                    }
                }
            }
        }

        /// ***************************************************************************
        /// IsDirectionValid.
        /// ***************************************************************************
        protected virtual bool IsDirectionValid(int iDirection, int iReel, int iRow){
            bool bDirectionValid = false;
            switch (iDirection){
                case 0:
                    //  Up
                    if (iRow - 1 != 0){
                        // Rows start at 1, so up is allowed only from row 2 downward; from row 1
                        // the step would land on the spare row 0.
                        bDirectionValid = true;
                    }
                    break;

                case 1:
                    //  Down
                    if (iRow + 1 < nRows + 1){
                        // Down stops at row nRows, the last allocated row.
                        bDirectionValid = true;
                    }
                    break;

                case 2:
                    //  Left
                    if (iReel != 0){
                        // Left is allowed from every reel except reel 0.
                        bDirectionValid = true;
                    }
                    break;

                case 3:
                    //  Right
                    if (iReel + 1 != nReels){
                        // Right is allowed from every reel except the last one, nReels - 1.
                        bDirectionValid = true;
                    }
                    break;
            }
            // Any direction outside 0 to 3 is reported invalid.
            return bDirectionValid;
        }

        /// ***************************************************************************
        /// GetDirectionalModifiersForDirection
        /// ***************************************************************************
        protected virtual int[] GetDirectionalModifiersForDirection(int iDirection){
            // Builds a new {reel offset, row offset} pair on each call; a direction outside 0 to 3
            // yields {0, 0}.
            int[] iModifiers = new int[2];
            switch (iDirection){
                case 0:
                    //  UP
                    iModifiers[0] = 0;
                    iModifiers[1] = -1;
                    break;
                case 1:
                    //  DOWN
                    iModifiers[0] = 0;
                    iModifiers[1] = 1;
                    break;
                case 2:
                    //  LEFT
                    iModifiers[0] = -1;
                    iModifiers[1] = 0;
                    break;
                case 3:
                    //  RIGHT
                    iModifiers[0] = 1;
                    iModifiers[1] = 0;
                    break;
            }
            return iModifiers;
        }

        /// ***************************************************************************
        /// GetBoolArrayOfMatchingSymbols
        /// ***************************************************************************
        public bool[][] GetBoolArrayOfMatchingSymbols(){
            // Returns the live internal grid rather than a copy, so the caller's writes change
            // what the wild search and the payout see.
            return bArray_SymbolIsPartOfMatchedGroup;
        }


        ////////////////////////////////////////////////////
        //
        //      WILD CALCULATIONS
        ////////////////////////////////////////////////////

        /// ***************************************************************************
        /// SetCrossWildID.
        /// ***************************************************************************
        public virtual void SetCrossWildID(int iSymbolID){
            // The wild IDs are compared as plain symbol indexes by InitializeWildSearch and
            // CalculateEffectForUniqueSymbolIndexInList, so they are set before a wild search.
            iCrossWildID = iSymbolID;
        }

        /// ***************************************************************************
        /// SetXWildID.
        /// ***************************************************************************
        public virtual void SetXWildID(int iSymbolID){
            iXWildID = iSymbolID;
        }

        /// ***************************************************************************
        /// SetSquareWildID.
        /// ***************************************************************************
        public virtual void SetSquareWildID(int iSymbolID){
            iSquareWildID = iSymbolID;
        }

        /// ***************************************************************************
        /// GetCrossWildID.
        /// ***************************************************************************
        protected virtual int GetCrossWildID(){
            // Every wild test in this class reads the IDs through these getters rather than the
            // fields, so an override here changes all of those tests at once.
            return iCrossWildID;
        }

        /// ***************************************************************************
        /// GetXWildID.
        /// ***************************************************************************
        protected virtual int GetXWildID(){
            return iXWildID;
        }

        /// ***************************************************************************
        /// GetSquareWildID.
        /// ***************************************************************************
        protected virtual int GetSquareWildID(){
            return iSquareWildID;
        }

        /// ***************************************************************************
        /// CreateNewFalseArray.
        /// ***************************************************************************
        protected virtual bool[][] CreateNewFalseArray(){
            int a, b;
            // Builds a fresh nReels x (nRows + 1) grid on each call so that every wild's path is
            // stored and paid on its own; a new bool array in C# already starts all false.
            bool[][] bNewFalseArray = new bool[nReels][];
            for (a = 0; a < bNewFalseArray.Length; a++){
                bNewFalseArray[a] = new bool[nRows + 1];
                for (b = 1; b < bNewFalseArray[a].Length; b++){
                    bNewFalseArray[a][b] = false;
                }
            }
            return bNewFalseArray;
        }

        /// ***************************************************************************
        /// PositionInPreviousWildArrayAlreadyMarked.
        /// ***************************************************************************
        protected virtual bool PositionInPreviousWildArrayAlreadyMarked(int iReel, int iRow){
            bool bAlreadyMarked = false;
            // True when any stored wild grid marks the cell, or when the cell is in the matched
            // group; with no wild grids stored yet it returns false even for matched cells.
            if (pList_WildDestructionArrays.Size() > 0){
                for (int a = 0; !bAlreadyMarked && (a < pList_WildDestructionArrays.Size()); a++){
                    if (pList_WildDestructionArrays.At(a)[iReel][iRow] || bArray_SymbolIsPartOfMatchedGroup[iReel][iRow]){
                        bAlreadyMarked = true;
                    }
                }
            }
            return bAlreadyMarked;
        }

        /// ***************************************************************************
        /// TargetSymbolIsNotAWild.
        /// ***************************************************************************
        protected virtual bool TargetSymbolIsNotAWild(int iSymbolID){
            bool bNotAWild = false;
            // True exactly when the ID equals the cross, X or square wild ID; the unique-ID list
            // is not consulted.
            if (iSymbolID == GetCrossWildID() || iSymbolID == GetXWildID() || iSymbolID == GetSquareWildID()){
                bNotAWild = true;
            }
            return bNotAWild;
        }

        /// ***************************************************************************
        /// EvaluateSymbolAtThisPositionForWildDestruction.
        /// ***************************************************************************
        protected virtual void EvaluateSymbolAtThisPositionForWildDestruction(bool[][] bWildArray, int iReel, int iRow, int iTargetSymbolID){

            //  May be already marked as destroyed on our wild array or
            //  the iArray_SymbolIsPartOfMatchGroup array. We shouldn't
            //  evaluate the symbol if that's the case. That can happen
            //  if a wild is caught in another wild's destruction path
           if (!bWildArray[iReel][iRow] && !bArray_SymbolIsPartOfMatchedGroup[iReel][iRow]
           && !PartOfPreviousWildArray(iReel, iRow) && !PositionInPreviousWildArrayAlreadyMarked(iReel,iRow)) {
                				// The cell is claimed only when no other grid has it: not this
                				// wild's own grid, not the matched group and not any earlier wild.
                				// Earlier wilds in scan order therefore win overlaps, and no cell
                				// is added to both the matched grid and a wild grid.
                				bWildArray[iReel][iRow] = true;	
            }

        }
        
        
        /// ***************************************************************************
        /// PartOfPreviousWildArray. Used to prevent a position that is already in
        /// another wild's destruction path from being marked again.
        /// ***************************************************************************
        protected virtual bool PartOfPreviousWildArray(int iReel, int iRow){
        	// Checks every stored wild grid without stopping early; unlike
        	// PositionInPreviousWildArrayAlreadyMarked it ignores the matched grid.
        	bool rst = false;
        	
        	int wc = 0;
        	if(pList_WildDestructionArrays.Size() > 0){
        		wc = 0;
	        	while(wc < pList_WildDestructionArrays.Size()){
	        		if(pList_WildDestructionArrays.At(wc)[iReel][iRow]){
	        			rst = true;
					}
					wc +=1;
				}
			}
			return rst;
		}

        
        /// ***************************************************************************
        /// ResetWildActivationArray.
        /// ***************************************************************************
        protected virtual void ResetWildActivationArray(){
            // Sets rows 1 through nRows back to -1 so activations from an earlier wild search do
            // not remain; row 0 is left as it is.
            for (int a = 0; a < iArray_WildsThatActivate.Length; a++){
                for (int b = 1; b < iArray_WildsThatActivate[a].Length; b++){
                    iArray_WildsThatActivate[a][b] = -1;
                }
            }
        }

        /// ***************************************************************************
        /// InitializeWildSearch.
        /// ***************************************************************************
        public virtual void InitializeWildSearch(HydraSymbol[][] iEndSymbolIDs){
            // Starts from an empty wild list on each call, so the wild grids reflect only the
            // current matched groups.
            ResetWildActivationArray();
            pList_WildDestructionArrays.Clear();
            // Reads the matched grid that InitializeSearch filled, so it runs after that search;
            // only wilds that belong to a matched group activate.
            for (int a = 0; a < iEndSymbolIDs.Length; a++){
                for (int b = 1; b < iEndSymbolIDs[a].Length; b++){
                    HydraSymbol pReferenceSymbol = iEndSymbolIDs[a][b];
                    int iSymbolIndex = pReferenceSymbol.GetIndex();
                    if (bArray_SymbolIsPartOfMatchedGroup[a][b]){

                        //  Check if symbol is a currently recognized unique wild
                        if (iSymbolIndex == GetCrossWildID() || iSymbolIndex == GetXWildID() || iSymbolIndex == GetSquareWildID() || SymbolIndexIsInUniqueIDList(pReferenceSymbol.GetIndex())){
                            // Short-circuiting means the unique-ID list is consulted only for
                            // symbols that equal none of the three wild IDs.
                            iArray_WildsThatActivate[a][b] = pReferenceSymbol.GetIndex();
                        }
                        // Takes this wild's cell out of every earlier wild grid, so the wild is
                        // paid in its own grid and not as part of another wild's path.
                        RemoveWildFromAnyOtherCurrentWildGroups(a, b);

                        // The shape is chosen by the first equal ID: cross, then X, then square,
                        // then the unique-ID mapping. For example, if the X and square IDs were
                        // both 12, symbol 12 would explode as an X.
                        if (iSymbolIndex == GetCrossWildID()){
                            CalculateCrossWildDestruction(iEndSymbolIDs, a, b);
                        } else if (iSymbolIndex == GetXWildID()){
                            CalculateXWildDestruction(iEndSymbolIDs, a, b);
                        } else if (iSymbolIndex == GetSquareWildID()){
                            CalculateSquareWildDestruction(iEndSymbolIDs, a, b);
                        } else if (SymbolIndexIsInUniqueIDList(pReferenceSymbol.GetIndex())) {
                            CalculateEffectForUniqueSymbolIndexInList(iSymbolIndex, iEndSymbolIDs, a, b);
                        }
                    }
                }
            }
        }

        /// ***************************************************************************
        /// RemoveWildFromAnyOtherCurrentWildGroups.
        /// ***************************************************************************
        protected virtual void RemoveWildFromAnyOtherCurrentWildGroups(int iReel, int iRow){
            // Clears this cell in every stored grid, including any grid the wild may already own.
            for (int a = 0; a < pList_WildDestructionArrays.Size(); a++){
                pList_WildDestructionArrays.At(a)[iReel][iRow] = false;
            }
        }

        /// ***************************************************************************
        /// GetWildDestructionArrayList.
        /// ***************************************************************************
        public PhantomArrayList<bool[][]> GetWildDestructionArrayList(){
            // Returns the live list; CalculateWinningsForThisPass pays each of its grids as a
            // separate phase.
            return pList_WildDestructionArrays;
        }

        /// ***************************************************************************
        /// CalculateCrossWildDestruction.
        /// ***************************************************************************
        protected virtual void CalculateCrossWildDestruction(HydraSymbol[][] iEndSymbolIDs, int iReel, int iRow){
            // Marks the wild's whole row and whole reel (rows 1 through nRows), except cells that
            // another grid already owns. On 5 reels x 3 rows with the wild at (reel 2, row 2), it
            // marks reels 0, 1, 3 and 4 on row 2, rows 1 and 3 on reel 2, and the centre.
            bool[][] bWildArray = CreateNewFalseArray();
            HydraSymbol pReferenceSymbol, pReferenceSymbol1, pReferenceSymbol2, pReferenceSymbol3;
            int iLeftReel, iRightReel, iUpRow, iDownRow;
            bool bLeftReelEnded, bRightReelEnded, bUpRowEnded, bDownRowEnded;
            iLeftReel = iReel;
            iRightReel = iReel;
            iUpRow = iRow;
            iDownRow = iRow;
            bLeftReelEnded = false;
            bRightReelEnded = false;
            bUpRowEnded = false;
            bDownRowEnded = false;
            // The centre leaves the matched group and is owned by this wild's grid instead, so it
            // is paid once.
            bArray_SymbolIsPartOfMatchedGroup[iReel][iRow] = false;
            bWildArray[iReel][iRow] = true;
            // iLeftReel walks toward higher reel indexes and iRightReel toward lower ones; iUpRow
            // walks toward higher rows and iDownRow toward lower rows, stopping above row 0. At an
            // edge a cursor stays on the centre, and re-evaluating the centre changes nothing
            // because it is already marked.
            if (iLeftReel + 1 < bWildArray.Length){
                iLeftReel++;
            }
            if (iRightReel - 1 >= 0){
                iRightReel--;
            }
            if (iUpRow + 1 < bWildArray[iReel].Length){
                iUpRow++;
            }
            if (iDownRow - 1 > 0){
                iDownRow--;
            }
            // Each arm advances one cell per pass and ends on its own, so the loop runs until the
            // longest arm reaches the edge. A blocked cell is skipped, but its arm keeps going
            // past it.
            do{
                if (!bLeftReelEnded){
                    pReferenceSymbol = iEndSymbolIDs[iLeftReel][iRow];
                    EvaluateSymbolAtThisPositionForWildDestruction(bWildArray, iLeftReel, iRow, pReferenceSymbol.GetIndex());
                    iLeftReel++;
                    if (iLeftReel >= bWildArray.Length){
                        bLeftReelEnded = true;
                    }
                }
                if (!bRightReelEnded){
                    pReferenceSymbol1 = iEndSymbolIDs[iRightReel][iRow];
                    EvaluateSymbolAtThisPositionForWildDestruction(bWildArray, iRightReel, iRow, pReferenceSymbol1.GetIndex());
                    iRightReel--;
                    if (iRightReel < 0){
                        bRightReelEnded = true;
                    }
                }
                if (!bUpRowEnded){
                    pReferenceSymbol2 = iEndSymbolIDs[iReel][iUpRow];
                    EvaluateSymbolAtThisPositionForWildDestruction(bWildArray, iReel, iUpRow, pReferenceSymbol2.GetIndex());
                    iUpRow++;
                    if (iUpRow >= bWildArray[iReel].Length){
                        bUpRowEnded = true;
                    }
                }
                if (!bDownRowEnded){
                    pReferenceSymbol3 = iEndSymbolIDs[iReel][iDownRow];
                    EvaluateSymbolAtThisPositionForWildDestruction(bWildArray, iReel, iDownRow, pReferenceSymbol3.GetIndex());
                    iDownRow--;
                    // Using <= 0 keeps the downward arm off the spare row 0.
                    if (iDownRow <= 0){
                        bDownRowEnded = true;
                    }
                }
            } while (!bRightReelEnded || !bLeftReelEnded || !bUpRowEnded || !bDownRowEnded);
            pList_WildDestructionArrays.Add(bWildArray);
        }

        /// ***************************************************************************
        /// CalculateXWildDestruction.
        /// ***************************************************************************
        protected virtual void CalculateXWildDestruction(HydraSymbol[][] iEndSymbolIDs, int iReel, int iRow){
            // Marks the diagonals through the wild. A diagonal cell is tried only while both its
            // reel cursor and its row cursor are live, so the diagonals stop once the nearer edge
            // in either direction is reached.
            bool[][] bWildArray = CreateNewFalseArray();
            HydraSymbol pReferenceSymbol;
            HydraSymbol pReferenceSymbol1;
            HydraSymbol pReferenceSymbol2;
            HydraSymbol pReferenceSymbol3;
            int iLeftReel, iRightReel, iUpRow, iDownRow;
            bool bLeftReelEnded, bRightReelEnded, bUpRowEnded, bDownRowEnded;
            iLeftReel = iReel;
            iRightReel = iReel;
            iUpRow = iRow;
            iDownRow = iRow;
            bLeftReelEnded = false;
            bRightReelEnded = false;
            bUpRowEnded = false;
            bDownRowEnded = false;
            bArray_SymbolIsPartOfMatchedGroup[iReel][iRow] = false;
            bWildArray[iReel][iRow] = true;
            // Unlike the cross, an arm with no room to move is ended at once, so no diagonal is
            // formed against a missing neighbour.
            if (iLeftReel + 1 < bWildArray.Length){
                iLeftReel++;
            } else {
                bLeftReelEnded = true;
            }
            if (iRightReel - 1 >= 0){
                iRightReel--;
            } else {
                bRightReelEnded = true;
            }
            if (iUpRow + 1 < bWildArray[iReel].Length){
                iUpRow++;
            } else {
                bUpRowEnded = true;
            }
            if (iDownRow - 1 > 0){
                iDownRow--;
            } else {
                bDownRowEnded = true;
            }
            do{
                if (!bLeftReelEnded && !bUpRowEnded){
                    pReferenceSymbol = iEndSymbolIDs[iLeftReel][iUpRow];
                    EvaluateSymbolAtThisPositionForWildDestruction(bWildArray, iLeftReel, iUpRow, pReferenceSymbol.GetIndex());
                }
                if (!bRightReelEnded && !bUpRowEnded){
                    pReferenceSymbol1 = iEndSymbolIDs[iRightReel][iUpRow];
                    EvaluateSymbolAtThisPositionForWildDestruction(bWildArray, iRightReel, iUpRow, pReferenceSymbol1.GetIndex());
                }
                if (!bRightReelEnded && !bDownRowEnded){
                    pReferenceSymbol2 = iEndSymbolIDs[iRightReel][iDownRow];
                    EvaluateSymbolAtThisPositionForWildDestruction(bWildArray, iRightReel, iDownRow, pReferenceSymbol2.GetIndex());
                }
                if (!bDownRowEnded && !bLeftReelEnded){
                    pReferenceSymbol3 = iEndSymbolIDs[iLeftReel][iDownRow];
                    EvaluateSymbolAtThisPositionForWildDestruction(bWildArray, iLeftReel, iDownRow, pReferenceSymbol3.GetIndex());
                }
                //  Make sure our boundaries don't go over limits
                if (iDownRow - 1 <= 0){
                    // The ending checks come before the cursors step, so no cursor moves past the
                    // grid. On 5 reels x 3 rows with the wild at (reel 2, row 2), the first pass
                    // marks (3,3), (1,3), (1,1) and (3,1). Both row cursors then end, so later
                    // passes only run out the reel cursors and mark nothing more.
                    bDownRowEnded = true;
                }
                if (iLeftReel + 1 >= bWildArray.Length){
                    bLeftReelEnded = true;
                }
                if (iRightReel - 1 < 0){
                    bRightReelEnded = true;
                }
                if (iUpRow + 1 >= bWildArray[iReel].Length){
                    bUpRowEnded = true;
                }
                if (!bLeftReelEnded){
                    iLeftReel++;
                }
                if (!bRightReelEnded){
                    iRightReel--;
                }
                if (!bUpRowEnded){
                    iUpRow++;
                }
                if (!bDownRowEnded){
                    iDownRow--;
                }
            } while (!bRightReelEnded || !bLeftReelEnded || !bUpRowEnded || !bDownRowEnded);
            pList_WildDestructionArrays.Add(bWildArray);
        }

        /// ***************************************************************************
        /// CalculateSquareWildDestruction.
        /// ***************************************************************************
        protected virtual void CalculateSquareWildDestruction(HydraSymbol[][] iEndSymbolIDs, int iReel, int iRow){
            // Marks the 3x3 block around the wild. At an edge a cursor stays on the centre's reel
            // or row, so the block shrinks. For example, a wild at (reel 0, row 1) marks only
            // (1,1), (0,2) and (1,2) besides itself, and the repeated cells change nothing.
            bool[][] bWildArray = CreateNewFalseArray();
            HydraSymbol pReferenceSymbol;
            int iLeftReel, iRightReel, iUpRow, iDownRow;
            iLeftReel = iReel;
            iRightReel = iReel;
            iUpRow = iRow;
            iDownRow = iRow;
            bArray_SymbolIsPartOfMatchedGroup[iReel][iRow] = false; // Wild already added to destruction array
            bWildArray[iReel][iRow] = true;
            if (iLeftReel + 1 < bWildArray.Length){
                iLeftReel++;
            }
            if (iRightReel - 1 >= 0){
                iRightReel--;
            }
            if (iUpRow + 1 < bWildArray[iReel].Length){
                iUpRow++;
            }
            if (iDownRow - 1 > 0){
                iDownRow--;
            }
            pReferenceSymbol = iEndSymbolIDs[iLeftReel][iRow];
            EvaluateSymbolAtThisPositionForWildDestruction(bWildArray, iLeftReel, iRow, pReferenceSymbol.GetIndex());
            pReferenceSymbol = iEndSymbolIDs[iRightReel][iRow];
            EvaluateSymbolAtThisPositionForWildDestruction(bWildArray, iRightReel, iRow, pReferenceSymbol.GetIndex());
            pReferenceSymbol = iEndSymbolIDs[iReel][iUpRow];
            EvaluateSymbolAtThisPositionForWildDestruction(bWildArray, iReel, iUpRow, pReferenceSymbol.GetIndex());
            pReferenceSymbol = iEndSymbolIDs[iReel][iDownRow];
            EvaluateSymbolAtThisPositionForWildDestruction(bWildArray, iReel, iDownRow, pReferenceSymbol.GetIndex());
            pReferenceSymbol = iEndSymbolIDs[iLeftReel][iUpRow];
            EvaluateSymbolAtThisPositionForWildDestruction(bWildArray, iLeftReel, iUpRow, pReferenceSymbol.GetIndex());
            pReferenceSymbol = iEndSymbolIDs[iRightReel][iUpRow];
            EvaluateSymbolAtThisPositionForWildDestruction(bWildArray, iRightReel, iUpRow, pReferenceSymbol.GetIndex());
            pReferenceSymbol = iEndSymbolIDs[iLeftReel][iDownRow];
            EvaluateSymbolAtThisPositionForWildDestruction(bWildArray, iLeftReel, iDownRow, pReferenceSymbol.GetIndex());
            pReferenceSymbol = iEndSymbolIDs[iRightReel][iDownRow];
            EvaluateSymbolAtThisPositionForWildDestruction(bWildArray, iRightReel, iDownRow, pReferenceSymbol.GetIndex());
            pList_WildDestructionArrays.Add(bWildArray);
        }

        /// ***************************************************************************
        /// GetArrayWithWildIDAndLocation.
        /// ***************************************************************************
        public int[][] GetArrayWithWildIDAndLocation(){
            // Returns the live grid: the wild's symbol index where a wild activated, and -1
            // elsewhere in rows 1 through nRows.
            return iArray_WildsThatActivate;
        }

        /// ***************************************************************************
        /// SymbolIndexIsInUniqueIDList.
        /// ***************************************************************************
        protected virtual bool SymbolIndexIsInUniqueIDList(int iSymbolID){
            bool bSymbolIsInList = false;
            // At is called with the raw symbol index, so the list needs an entry for it, which
            // SetTotalNumberOfUniqueIDs or AddUniqueIDAndCorrespondingWildType provide; any entry
            // of 0 or above counts as mapped.
            if (pList_UniqueIDToWildIndex.At(iSymbolID) >= 0){
                bSymbolIsInList = true;
            }
            return bSymbolIsInList;
        }

        /// ***************************************************************************
        /// CalculateEffectForUniqueSymbolIndexInList.
        /// ***************************************************************************
        protected virtual void CalculateEffectForUniqueSymbolIndexInList(int iSymbolID, HydraSymbol[][] iEndSymbolIDs, int iReel, int iRow){
            // Chooses the shape from the mapped wild ID. A mapping equal to none of the three IDs
            // adds no wild grid, and the cell then stays in the matched group.
            if (pList_UniqueIDToWildIndex.At(iSymbolID) == GetCrossWildID()){
                CalculateCrossWildDestruction(iEndSymbolIDs, iReel, iRow);
            } else if (pList_UniqueIDToWildIndex.At(iSymbolID) == GetXWildID()){
                CalculateXWildDestruction(iEndSymbolIDs, iReel, iRow);
            } else if (pList_UniqueIDToWildIndex.At(iSymbolID) == GetSquareWildID()){
                CalculateSquareWildDestruction(iEndSymbolIDs, iReel, iRow);
            }
        }

        /// ***************************************************************************
        /// CalculateManualDestructionArray.
        /// ***************************************************************************
        public virtual void CalculateManualDestructionArray(){
            int a, b;
            // The first pass removes manual flags from cells the matched group already pays, so
            // those cells are not paid twice.
            for (a = 0; a < bArray_SymbolIsPartOfMatchedGroup.Length; a++){
                for (b = 1; b < bArray_SymbolIsPartOfMatchedGroup[a].Length; b++){
                    if (bArray_SymbolIsPartOfMatchedGroup[a][b] && bArray_ManualDestructionGroup[a][b]){
                        bArray_ManualDestructionGroup[a][b] = false;
                    }
                }
            }
            // The second pass settles overlaps with each wild grid. An ordinary cell stays manual
            // and leaves the wild grid, while a cell where a wild activated stays in the wild grid
            // and loses its manual flag. For example, a manual flag on a plain cell inside a cross
            // path removes that cell from the cross grid.
            for (int c = 0; c < pList_WildDestructionArrays.Size(); c++){
                for (a = 0; a < pList_WildDestructionArrays.At(c).Length; a++){
                    for (b = 1; b < pList_WildDestructionArrays.At(c)[a].Length; b++){
                        if (pList_WildDestructionArrays.At(c)[a][b] && bArray_ManualDestructionGroup[a][b]){
                            if (iArray_WildsThatActivate[a][b] < 0){
                                pList_WildDestructionArrays.At(c)[a][b] = false;
                            } else {
                                bArray_ManualDestructionGroup[a][b] = false;
                            }
                        }
                    }
                }
            }
            // Rechecks the flag so that manual flags alone can raise it; nothing here lowers it.
            CheckIfWeHaveAnyMatchingGroups();
        }

        /// ***************************************************************************
        /// AddPositionToManualDestructionArray.
        /// ***************************************************************************
        public virtual void AddPositionToManualDestructionArray(int iReel, int iRow, bool bManuallyDestroy){
            // Only records the flag; overlaps with the matched or wild grids remain until
            // CalculateManualDestructionArray runs.
            bArray_ManualDestructionGroup[iReel][iRow] = bManuallyDestroy;
        }

        /// ***************************************************************************
        /// CheckIfWeHaveAnyMatchingGroups.
        /// ***************************************************************************
        protected virtual void CheckIfWeHaveAnyMatchingGroups(){
            int a, b;
            int iTotalCount = 0;
            bool bManualDestruction = false;
            for (a = 0; a < bArray_SymbolIsPartOfMatchedGroup.Length; a++){
                for (b = 1; b < bArray_SymbolIsPartOfMatchedGroup[a].Length; b++){
                    if (bArray_SymbolIsPartOfMatchedGroup[a][b]){
                        iTotalCount++;
                    }
                }
            }
            for (a = 0; a < bArray_ManualDestructionGroup.Length; a++){
                for (b = 1; b < bArray_ManualDestructionGroup[a].Length; b++){
                    if (bArray_ManualDestructionGroup[a][b] == true){
                        bManualDestruction = true;
                    }
                }
            }
            // Four matched cells anywhere, counted across all groups, or any single manual flag
            // raises the flag. A lower count does not clear it, so otherwise it keeps the value
            // InitializeSearch gave it.
            if (iTotalCount >= 4 || bManualDestruction == true){
                bHaveAtLeastOneMatchingGroup = true;
            }
        }

        /// ***************************************************************************
        /// NeedsToAddExplodingPaysBonus
        /// ***************************************************************************
        public virtual bool NeedsToAddExplodingPaysBonus(){
            // True after a search found a group of four or more cells, or after manual flags were
            // checked in.
            return bHaveAtLeastOneMatchingGroup;
        }

        /// ***************************************************************************
        /// CalculateWinningsForThisPass
        /// ***************************************************************************
        public virtual void CalculateWinningsForThisPass(long m_iBetPerLine){
            int a;
            // Scratch grid for cells paid through CalculateMultipliedSymbols; each phase fills it,
            // pays it and leaves it empty, so all phases can share it.
            bool[][] bArrayMultipliedSymbols = new bool[bArray_SymbolIsPartOfMatchedGroup.Length][];
            for (int c = 0; c < bArrayMultipliedSymbols.Length; c++){
                bArrayMultipliedSymbols[c] = new bool[bArray_SymbolIsPartOfMatchedGroup[c].Length];
                for (int d = 1; d < bArrayMultipliedSymbols[c].Length; d++){
                    bArrayMultipliedSymbols[c][d] = false;
                }
            }
            // Only the latest pass is held here, while lWinnings keeps the running sum.
            lWinningsForThisCascade = 0;
            // The phases run in order: matched group, manual flags, then each wild grid. Within a
            // phase, multiplier cells are moved into the scratch grid first so the plain pass
            // skips them, and then they are paid separately.
            SetupMultipliedSymbolArray(bArrayMultipliedSymbols, bArray_SymbolIsPartOfMatchedGroup);
            CalculateWinningsForThisDestructionArray(bArray_SymbolIsPartOfMatchedGroup, bArrayMultipliedSymbols, m_iBetPerLine);       
            CalculateMultipliedSymbols(bArrayMultipliedSymbols, m_iBetPerLine);
            SetupMultipliedSymbolArray(bArrayMultipliedSymbols, bArray_ManualDestructionGroup);
            CalculateWinningsForThisDestructionArray(bArray_ManualDestructionGroup, bArrayMultipliedSymbols, m_iBetPerLine);
            CalculateMultipliedSymbols(bArrayMultipliedSymbols, m_iBetPerLine);
            // Snapshot of the matched plus manual pay, so the difference after the wild phases is
            // what the wilds alone added.
            long lEliminateWinningsForThis = lWinningsForThisCascade;

            for (a = 0; a < pList_WildDestructionArrays.Size(); a++){
                SetupMultipliedSymbolArray(bArrayMultipliedSymbols, pList_WildDestructionArrays.At(a));
                CalculateWinningsForThisDestructionArray(pList_WildDestructionArrays.At(a), bArrayMultipliedSymbols, m_iBetPerLine);
                CalculateMultipliedSymbols(bArrayMultipliedSymbols, m_iBetPerLine);
            }
            // For example, if the matched and manual phases pay 40 and the wilds add 25,
            // lWinningsForThisCascade ends at 65 and the bonus is 25.
            long lTotalCascadeBonus = lWinningsForThisCascade - lEliminateWinningsForThis;
            lWinnings += lWinningsForThisCascade;
            // Broadcasts the wild-only amount, narrowed to int, with event code -245.
            SlotEventDispatcher.Broadcast(new SlotEventSlotSpecialEvent(-245, (int)(lTotalCascadeBonus)));
        }

        /// ***************************************************************************
        /// CalculateWinningsForThisDestructionArray
        /// ***************************************************************************
        protected virtual void CalculateWinningsForThisDestructionArray(bool[][] bArray_DestructionArray, bool[][] bArrayMultipliedSymbols, long m_iBetPerLine){
            int a, b;
            int iCurrentSymbolMultiplier = 1;
            HydraSymbol pCurrentSymbol;
            long lWinningsFoundForThisSet = 0;
            for (a = 0; a < bArray_DestructionArray.Length; a++){
                for (b = 1; b < bArray_DestructionArray[a].Length; b++){
                    // Skips cells reserved in the scratch grid, because CalculateMultipliedSymbols
                    // pays those instead.
                    if (bArray_DestructionArray[a][b] && !bArrayMultipliedSymbols[a][b]){
                        pCurrentSymbol = hsArray_EndingSpinSymbolIDs[a][b];
                        iCurrentSymbolMultiplier = pCurrentSymbol.GetPaylineMultiplier();
                        // Only multiplier-1 symbols pay here; a cell whose multiplier is not 1 and
                        // that is not in the scratch grid earns nothing in this phase.
                        if (iCurrentSymbolMultiplier == 1){
                            // Symbols mapped in the unique-ID list pay only when they sit in the
                            // last row (row nRows); all other symbols pay in any row.
                            if ((SymbolIndexIsInUniqueIDList(pCurrentSymbol.GetIndex()) && b == bArray_DestructionArray[a].Length - 1) || !SymbolIndexIsInUniqueIDList(pCurrentSymbol.GetIndex())){
                                // Pay is the tier pay from the math model times the bet per line;
                                // for example, tier pay 2 at bet 50 gives 100. The tier is read
                                // before the count rises, so the order in which cells are paid
                                // affects the amounts.
                                lWinningsFoundForThisSet = pMathModel.GetPayPerSymbolForIndex(GetCurrentThresholdForPayPerSymbol(a, b)) * m_iBetPerLine;
                                lWinningsForThisCascade += lWinningsFoundForThisSet;
                                // Overwrites this cell's entry in the per-cell pay grid; the count
                                // increase below moves later cells toward higher tiers.
                                iArray_PayPerSymbolAmounts[a][b] = lWinningsFoundForThisSet;
                                iTotalNumberOfDestroyedSymbols++;
                            }
                        }
                    }
                }
            }
        }

        /// ***************************************************************************
        /// SetupMultipliedSymbolArray
        /// ***************************************************************************
        protected virtual void SetupMultipliedSymbolArray(bool[][] bArray_MasterArray, bool[][] b_ComparisonArray){
            // Marks in the scratch grid every cell of b_ComparisonArray that holds the multiplied
            // symbol or has a payline multiplier above 1. It only sets entries and never clears
            // them, relying on the previous phase having emptied the grid.
            for (int a = 0; a < bArray_MasterArray.Length; a++){
                for (int b = 1; b < bArray_MasterArray[a].Length; b++){
                    HydraSymbol pReferenceSymbol = hsArray_EndingSpinSymbolIDs[a][b];
                    if (pReferenceSymbol.GetIndex() == iMultipliedSymbol || pReferenceSymbol.GetPaylineMultiplier() > 1){
                        if (b_ComparisonArray[a][b]){
                            bArray_MasterArray[a][b] = true;
                        }
                    }
                }
            }
        }

        
        /// ***************************************************************************
        /// CalculateMultipliedSymbols
        /// ***************************************************************************
        protected virtual void CalculateMultipliedSymbols(bool[][] pList_MultipliedSymbols, long m_iBetPerLine){
            int a, b;
            
            int iCurrentSymbolMultiplier = 1;
            HydraSymbol pCurrentSymbol;

            long lWinningsFoundForThisSet = 0;
            long lCascadeWinningsFromMultiplierSymbols = 0;

            // Three sweeps pay the scratch cells in a fixed order and clear each one they pay. The
            // first sweep takes cells with a payline multiplier above 1 that are not the
            // multiplied symbol, paying tier pay x bet x multiplier, for example 2 x 50 x 3 = 300.
            for (a = 0; a < pList_MultipliedSymbols.Length; a++){
                for (b = 1; b < pList_MultipliedSymbols[a].Length; b++){
                    pCurrentSymbol = hsArray_EndingSpinSymbolIDs[a][b];
                    if (pList_MultipliedSymbols[a][b]){
                        iCurrentSymbolMultiplier = pCurrentSymbol.GetPaylineMultiplier();
                        if (iCurrentSymbolMultiplier > 1 && pCurrentSymbol.GetIndex() != iMultipliedSymbol){
                            // Clearing the entry stops the later sweeps from paying the same cell
                            // again.
                            pList_MultipliedSymbols[a][b] = false;
                            lWinningsFoundForThisSet = pMathModel.GetPayPerSymbolForIndex(GetCurrentThresholdForPayPerSymbol(a, b)) * m_iBetPerLine * iCurrentSymbolMultiplier;
                            lWinningsForThisCascade += lWinningsFoundForThisSet;
                            lCascadeWinningsFromMultiplierSymbols += lWinningsFoundForThisSet;
                            iArray_PayPerSymbolAmounts[a][b] = lWinningsFoundForThisSet;
                            iTotalNumberOfDestroyedSymbols++;
                        }
                    }                   
                }
            }
            
            // Calculate all symbols with multipler == 1
            for (a = 0; a < pList_MultipliedSymbols.Length; a++){          
                for (b = 1; b < pList_MultipliedSymbols[a].Length; b++){
                    pCurrentSymbol = hsArray_EndingSpinSymbolIDs[a][b];
                    if (pList_MultipliedSymbols[a][b]){

                        iCurrentSymbolMultiplier = pCurrentSymbol.GetPaylineMultiplier();
                        if (iCurrentSymbolMultiplier == 1){
                            
                            pList_MultipliedSymbols[a][b] = false;
                            // After the first sweep, a scratch cell with multiplier 1 can only be
                            // the multiplied symbol, because the setup admits only that symbol or
                            // multipliers above 1. It pays ten times the plain amount, for example
                            // 10 x 2 x 50 = 1000.
                            lWinningsFoundForThisSet = 10 * (pMathModel.GetPayPerSymbolForIndex(GetCurrentThresholdForPayPerSymbol(a, b)) * m_iBetPerLine);
                            lWinningsForThisCascade += lWinningsFoundForThisSet;
                            lCascadeWinningsFromMultiplierSymbols += lWinningsFoundForThisSet;
                            iArray_PayPerSymbolAmounts[a][b] = lWinningsFoundForThisSet;
                            iTotalNumberOfDestroyedSymbols++;
                        }
                    }   
                }
            }
            
            // Calculate all multiplied symbols
            for (a = 0; a < pList_MultipliedSymbols.Length; a++){
                for (b = 1; b < pList_MultipliedSymbols[a].Length; b++){
                    pCurrentSymbol = hsArray_EndingSpinSymbolIDs[a][b];
                    iCurrentSymbolMultiplier = pCurrentSymbol.GetPaylineMultiplier();
                    if (pList_MultipliedSymbols[a][b]){
                        // The remaining scratch cells are the multiplied symbol with a multiplier
                        // other than 1, paid at ten times plain pay times their multiplier; for
                        // example, multiplier 2 gives 10 x 2 x 50 x 2 = 2000. After this sweep the
                        // scratch grid is empty.
                        if (pCurrentSymbol.GetIndex() == iMultipliedSymbol){
                            pList_MultipliedSymbols[a][b] = false;
                            lWinningsFoundForThisSet = 10 * (pMathModel.GetPayPerSymbolForIndex(GetCurrentThresholdForPayPerSymbol(a, b)) * m_iBetPerLine * iCurrentSymbolMultiplier);
                            lWinningsForThisCascade += lWinningsFoundForThisSet;
                            lCascadeWinningsFromMultiplierSymbols += lWinningsFoundForThisSet;
                            iArray_PayPerSymbolAmounts[a][b] = lWinningsFoundForThisSet;
                            iTotalNumberOfDestroyedSymbols++;
                        }
                    }
                }
            }
            
            // Sent on every call, even when the amount is 0, so each phase produces one event; the
            // amount is narrowed to int and paired with code -244.
            SlotEventDispatcher.Broadcast(new SlotEventSlotSpecialEvent(-244, (int)(lCascadeWinningsFromMultiplierSymbols)));                    
        }
        
        /// ***************************************************************************
        /// SetMultipliedSymbol
        /// ***************************************************************************
        public virtual void SetMultipliedSymbol(int iSymbolID){
            // Read by SetupMultipliedSymbolArray and CalculateMultipliedSymbols when they pick out
            // and price the ten-times cells.
            iMultipliedSymbol = iSymbolID;
        }

        /// ***************************************************************************
        /// GetTotalWinnings
        /// ***************************************************************************
        public virtual long GetTotalWinnings(){
            // Sum of every CalculateWinningsForThisPass since the last
            // ResetWinningsRelatedVariables.
            return lWinnings;
        }

        /// ***************************************************************************
        /// GetWinningsForLastCascade
        /// ***************************************************************************
        public virtual long GetWinningsForLastCascade(){
            // Amount of the latest pass, with the matched, manual and wild phases together.
            return lWinningsForThisCascade;
        }

        /// ***************************************************************************
        /// GetMasterLongArrayPayPerSymbolAmounts
        /// ***************************************************************************
        public virtual long[][] GetMasterLongArrayPayPerSymbolAmounts(){
            // Returns the live grid of the last amount paid per cell; cells not paid this pass
            // keep their earlier values until the next reset.
            return iArray_PayPerSymbolAmounts;
        }

        /// ***************************************************************************
        /// ResetWinningsRelatedVariables
        /// ***************************************************************************
        public virtual void ResetWinningsRelatedVariables(){
            // Also zeroes the paid-cell count, so the next pass prices from tier 0 again; match
            // flags and wild grids are left unchanged.
            lWinnings = 0;
            lWinningsForThisCascade = 0;
            iTotalNumberOfDestroyedSymbols = 0;
            for (int a = 0; a < iArray_PayPerSymbolAmounts.Length; a++){
                for (int b = 1; b < iArray_PayPerSymbolAmounts[a].Length; b++){
                    iArray_PayPerSymbolAmounts[a][b] = 0;
                }
            }
        }

        /// ***************************************************************************
        /// GetCurrentThresholdForPayPerSymbol.
        /// ***************************************************************************
        protected virtual int GetCurrentThresholdForPayPerSymbol(int iReel, int iRow){
            // Maps the paid-cell count to a tier index for the math model: 0-5 gives 0, 6-13 gives
            // 1, 14-23 gives 2, 24-35 gives 3, 36-50 gives 4, and each further band of 15 adds
            // one, up to 11 from 141 on. For example, the seventh paid cell sees count 6 and uses
            // tier 1.
            int iDivider = -1;
            if (iTotalNumberOfDestroyedSymbols < 6){
                iDivider= 0;
            } else if (iTotalNumberOfDestroyedSymbols >= 6 && iTotalNumberOfDestroyedSymbols < 14){
                iDivider= 1;
            } else if (iTotalNumberOfDestroyedSymbols >= 14 && iTotalNumberOfDestroyedSymbols < 24){
                iDivider= 2;
            } else if (iTotalNumberOfDestroyedSymbols >= 24 && iTotalNumberOfDestroyedSymbols < 36){
                iDivider= 3;
            } else if (iTotalNumberOfDestroyedSymbols >= 36 && iTotalNumberOfDestroyedSymbols < 51){
                iDivider= 4;
            } else if (iTotalNumberOfDestroyedSymbols >= 51 && iTotalNumberOfDestroyedSymbols < 66){
                iDivider= 5;
            } else if (iTotalNumberOfDestroyedSymbols >= 66 && iTotalNumberOfDestroyedSymbols < 81){
                iDivider= 6;
            } else if (iTotalNumberOfDestroyedSymbols >= 81 && iTotalNumberOfDestroyedSymbols < 96){
                iDivider= 7;
            } else if (iTotalNumberOfDestroyedSymbols >= 96 && iTotalNumberOfDestroyedSymbols < 111){
                iDivider= 8;
            } else if (iTotalNumberOfDestroyedSymbols >= 111 && iTotalNumberOfDestroyedSymbols < 126){
                iDivider= 9;
            } else if (iTotalNumberOfDestroyedSymbols >= 126 && iTotalNumberOfDestroyedSymbols < 141){
                iDivider= 10;
            } else if (iTotalNumberOfDestroyedSymbols >= 141){
                iDivider= 11;
            }
            return iDivider;
        }

        /// ***************************************************************************
        /// GetManualDestructionArray
        /// ***************************************************************************
        public bool[][] GetManualDestructionArray(){
            // Returns the live manual grid rather than a copy.
            return bArray_ManualDestructionGroup;
        }

        /// ***************************************************************************
        /// SetThisPositionFromAllDestructionArrays
        /// ***************************************************************************
        public virtual void SetThisPositionFromAllDestructionArrays(int iReelPos, int iRowPos, bool bSetBool){
            // Writes the same value into the matched grid, the manual grid and every stored wild
            // grid; for example, false removes the cell from every payout of the next pass.
            bArray_SymbolIsPartOfMatchedGroup[iReelPos][iRowPos] = bSetBool;
            bArray_ManualDestructionGroup[iReelPos][iRowPos] = bSetBool;
            for (int a = 0; a < pList_WildDestructionArrays.Size(); a++){
                pList_WildDestructionArrays.At(a)[iReelPos][iRowPos] = bSetBool;
            }
        }

        /// ***************************************************************************
        /// AddUniqueIDAndCorrespondingWildType.
        /// ***************************************************************************
        public virtual void AddUniqueIDAndCorrespondingWildType(int iSymbolIndex, int iCorrespondingWildIndex){
            // Grows the list with -1 padding where needed. For example, with size 3, mapping
            // symbol 5 to wild 12 appends -1, -1, 12, so entries 3 and 4 stay unmapped.
            if (iSymbolIndex < pList_UniqueIDToWildIndex.Size()){
                pList_UniqueIDToWildIndex.ReplaceAt(iSymbolIndex, iCorrespondingWildIndex);
            } else {
                for (int a = pList_UniqueIDToWildIndex.Size(); a < iSymbolIndex; a++){
                    pList_UniqueIDToWildIndex.Add(-1);
                }
                pList_UniqueIDToWildIndex.Add(iCorrespondingWildIndex);
            }
        }

        /// ***************************************************************************
        /// SetTotalNumberOfUniqueIDs.
        /// ***************************************************************************
        /// <summary>
        /// Fills the unique ID list with -1 entries, one per symbol.
        /// </summary>
        /// <param name="iNumberOfSymbols">Number of symbols.</param>
        public virtual void SetTotalNumberOfUniqueIDs(int iNumberOfSymbols){
            // Appends entries instead of replacing existing ones, so calling it after mappings
            // were added makes the list longer with further -1 entries.
            for (int a = 0; a < iNumberOfSymbols; a++){
                pList_UniqueIDToWildIndex.Add(-1);
            }
        }

        /// ***************************************************************************
        /// ResetManualDestructionArray
        /// ***************************************************************************
        public void ResetManualDestructionArray(){
            // Clears every row, row 0 included.
            for (int a = 0; a < nReels; a++){
                for (int b = 0; b < nRows + 1; b++){
                    bArray_ManualDestructionGroup[a][b] = false;
                }
            }            
        }

        /// ***************************************************************************
        /// IsSpotPartOfADestructionArray
        /// ***************************************************************************
        public bool IsSpotPartOfADestructionArray(int iReel, int iRow){
            // Consults the matched grid and the wild grids only, so a cell flagged only in the
            // manual grid reports false.
            bool rst = false;
            if (bArray_SymbolIsPartOfMatchedGroup[iReel][iRow]){
                rst = true;
            } else {
                for (int a = 0; a < pList_WildDestructionArrays.Size (); a ++) {
                    if(pList_WildDestructionArrays.At(a)[iReel][iRow]){
                        rst = true;
                    }
                }
            }
            return rst;
        }
    }
}
