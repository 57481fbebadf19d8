/*
 * Builds a lookup automaton for payline wins and then walks it for each payline. The constructor
 * seeds one head state holding every combo and expands each non-leaf state once per symbol.
 * MakeChild keeps the combos whose symbol at that reel the child symbol matches. FindChild reuses
 * an equal state or appends a new one, and AddChild records that index under the symbol's int
 * value. PerformLookup follows these indices reel by reel from index 0 until it reaches a leaf.
 */
using System;

namespace RENNOTIA.Foundation.Slot
{

	/*************************************************************************************/
	
	/// <summary>
	/// Phantom payout evaluator state machine.
	/// </summary>
	public class PhantomPayoutEvaluatorStateMachine
	{
	
	    /// <summary>
        /// Constructor
	    /// </summary>
	    /// <param name="pComboSet"></param>
	    /// <param name="pSymbolSet"></param>
		public PhantomPayoutEvaluatorStateMachine(PhantomPaylineComboSet pComboSet, PhantomSymbolSet pSymbolSet)
		{
			PhantomPayoutEvaluatorState headState = new PhantomPayoutEvaluatorState();
			PhantomArrayList<PhantomPaylineCombo> pAllPossibleMatches = pComboSet.GetListCombos();
			PhantomArrayList<PhantomMathSymbol> pAllSymbols = pSymbolSet.GetListSymbols();
			
			for(int i = 0; i < pAllPossibleMatches.Size(); ++i) {
				headState.AddMatch(pAllPossibleMatches[i]);
			}
			
			this.pListStateTree.Add(headState);
			// FindChild appends new states while this loop runs, so the list works as a worklist
			// and each appended state is also visited.
			for(int i = 0; i < this.pListStateTree.Size(); ++i) {
				if(!(this.pListStateTree[i].IsLeaf())) {
					for(int j = 0; j < pAllSymbols.Size(); ++j) {
						PhantomPayoutEvaluatorState newChild = this.pListStateTree[i].MakeChild(pAllSymbols[j]);
						int childLocation = FindChild(newChild);
						this.pListStateTree[i].AddChild(pAllSymbols[j], childLocation);						
					}
				}
			}
		}

		#region Methods
		/// <summary>
		/// Printing state machine information.
		/// </summary>
		/// <returns></returns>
		public override string ToString()
		{
			string str_stateTree = string.Empty;
			for(int stateNum = 0; stateNum < this.pListStateTree.Size(); ++ stateNum) {
				str_stateTree += "NODE " + stateNum.ToString() + " \n" + this.pListStateTree[stateNum].ToString() + "\n";
			}
			return ("The State Tree: \n" + str_stateTree);
		}
		
		/// <summary>
		/// Adds the new child.
		/// </summary>
		/// <returns>Index location in tree.</returns>
		/// <param name="child">Child.</param>
		public int FindChild(PhantomPayoutEvaluatorState child)
		{
			int i;
			for(i = 0; i < this.pListStateTree.Size(); ++i) {
				if(this.pListStateTree[i].Equals(child)) {
					return (i);
				}
			}
			this.pListStateTree.Add(child);
			// On a miss, i equals the old size, which is the index the appended child now holds.
			return (i);
		}
		
		/// <summary>
		/// Performs the lookup.
		/// </summary>
		/// <returns>The lookup.</returns>
		/// <param name="screen">Screen.</param>
		/// <param name="lineNum">Line number.</param>
		public PhantomPaylineCombo PerformLookup(PhantomScreen screen, int lineNum)
		{
			int treeLocation = 0;
			while(true) {
				treeLocation = this.pListStateTree[treeLocation].GetChild(screen.GetSymbolForPayline(lineNum, this.pListStateTree[treeLocation].GetReel()));
								
				// A child left with no matching combos stays a leaf from its reel constructor, and
				// GetMatch then returns the sentinel combo with id -1. A state whose reel equals a
				// combo's symbol count is also a leaf, for example reel 5 for a five-symbol combo.
				if(this.pListStateTree[treeLocation].IsLeaf()) {
					return (this.pListStateTree[treeLocation].GetMatch());
				}
			}
		}
		#endregion
		
		#region Members
		#endregion
	
		private PhantomArrayList<PhantomPayoutEvaluatorState> pListStateTree = new PhantomArrayList<PhantomPayoutEvaluatorState>();
	}
}
